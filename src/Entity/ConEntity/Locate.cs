/*
 * Location settings held as four strings; each starts empty rather than null.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    [Serializable]
    class Locate
    {
        public string Enable;
        public string UploadTarget;
        public string UploadInterval;
        public string LocationInterval;
        public Locate() { 
            Enable="";
            UploadTarget = "";
            UploadInterval = "";
            LocationInterval = "";
        }
    }
}

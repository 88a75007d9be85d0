/*
 * Holds one string, UploadReferenceFormat, starting empty, for custom JSON poll uploads.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    [Serializable]
    public class PollCustomJson
    {
        public string UploadReferenceFormat;
        public PollCustomJson()
        {
            UploadReferenceFormat = "";
        }
    }
}

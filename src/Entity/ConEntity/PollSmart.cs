/*
 * Adaptive polling settings: an enable flag and a minimum and maximum interval, all strings
 * starting empty.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    [Serializable]
    public class PollSmart
    {
        public string AutoOptPollingEnabled;
        public string MinInterval;
        public string MaxInterval;

        public PollSmart()
        {
            AutoOptPollingEnabled = "";
            MinInterval = "";
            MaxInterval = "";
        }
    }
}

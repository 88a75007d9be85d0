/*
 * Holds five independent channel status strings, A to E; the constructor sets each to empty so
 * none start out null.
 */
namespace MiniDtu_Pro.Entity
{
    public class ChannelStatus
    {
        public string channelAStatus;
        public string channelBStatus;
        public string channelCStatus;
        public string channelDStatus;
        public string channelEStatus;
        public ChannelStatus()
        {
            this.channelAStatus = "";
            this.channelBStatus = "";
            this.channelCStatus = "";
            this.channelDStatus = "";
            this.channelEStatus = "";
        }
    }
}

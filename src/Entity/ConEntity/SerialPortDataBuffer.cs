/*
 * Serial data cache settings: enable flag, entry count and upload interval, held as strings.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    [Serializable]
    class SerialPortDataBuffer
    {

        // 串口数据缓存模式
        // [0|1]
        public string serialPortDataBufferEnable;

        //缓存条目
        public string serialPortDataBufferCount;

        //上传时间间隔
        public string serialPortDataBufferSendInterval;
        /// <summary>
        /// Starts all three values empty, so an unread setting is "" rather than null.
        /// </summary>
        public SerialPortDataBuffer()
        {
            serialPortDataBufferEnable = "";
            serialPortDataBufferCount = "";
            serialPortDataBufferSendInterval = "";
        }
    }
}

/*
 * Heartbeat packet settings for a channel, all held as strings and starting empty.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    [Serializable]
    class JumpPackEntity
    {
        // -是否启用
        //0-不启用
        //1-启用
        public string enable = "";

        // - 发送类型
        // [TIME|DATA]
        public string sendType = "";

        // - 发送内容
        // “LTE2”
        public string data = "";

        // - 发送间隔或时间点
        public string interval = "";
        // - 数据类型
        public string data_type = "";
        // - 进制格式
        public string isHex = "";

        /// <summary>
        /// Sets the same empty strings the field initializers already gave.
        /// </summary>
        public JumpPackEntity()
        {
            enable = "";
            sendType = "";
            data = "";
            interval = "";
            data_type = "";
            isHex = "";
        }
    }
}

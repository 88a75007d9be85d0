/*
 * MQTT will message settings: enable flag, topic, QoS, retain flag and content, all strings.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    [Serializable]
    class MQTTWILL
    {
        // -是否启用
        //0-不启用
        //1-启用
        public string enable;


        // - 遗嘱主题
        // 字符串
        public string theme;

        // - 遗嘱等级
        public string qos;

        // - 遗嘱留存标志
        // 0-不留存
        // 1-留存
        public string isResv;

        // - 消息内容
        // {"key":"value"}
        public string content;

        /// <summary>
        /// Starts every field as an empty string.
        /// </summary>
        public MQTTWILL()
        {
            enable = "";
            theme = "";
            qos = "";
            isResv = "";
            content = "";
        }
    } 
}

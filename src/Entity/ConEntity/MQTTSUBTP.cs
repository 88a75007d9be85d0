/*
 * Settings for one MQTT subscribe topic slot: enable flag, topic and QoS, all starting as empty
 * strings.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    [Serializable]
    class MQTTSUBTP
    {
        // -是否启用
        //0-不启用
        //1-启用
        public string enable;

        // - 订阅主题
        // 字符串
        public string theme;

        // - 订阅等级
        public string qos;

        public MQTTSUBTP()
        {
            enable = "";
            theme = "";
            qos = "";
        }
    } 
}

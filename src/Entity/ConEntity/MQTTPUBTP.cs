/*
 * Settings for one MQTT publish topic slot, all strings starting empty.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    [Serializable]
    class MQTTPUBTP
    {

        // -是否启用
        //0-不启用
        //1-启用
        public string enable;
        // - 发布主题
        // 字符串
        public string theme;

        // - 发布等级
        public string qos;  

        // - 发布留存消息
        // 0-不留存
        // 1-留存
        public string resv; 

        /// <summary>
        /// Gives every field an empty string so none is null.
        /// </summary>
        public MQTTPUBTP()
        {
            enable = "";
            theme = "";
            qos = "";
            resv = "";
        }

    } 
}

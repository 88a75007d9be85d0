/*
 * MQTT connection settings for one channel: main and backup server, credentials, client ID, will
 * message, four subscribe and four publish topic slots, TLS switch and certificate fields, and
 * keep-alive and clean-session flags. All values are strings. The constructor builds every nested
 * object and sets every string, so none is null.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    [Serializable]
    class MqttEntity
    {
        // - mqtt服务器IP
        // AT+MQTTSVR=ip,1883,clientid,will_flag,will_retain,will_qos,will_title
        public string MQTTSVRIP;

        // - 端口
        // 取值范围1~65535，默认取值1883
        // AT+MQTTSVR=ip,1883,clientid,will_flag,will_retain,will_qos,will_title
        public string MQTTSVRPORT;

        // - 用户名
        // AT+MQTTUSER=uname
        public string MQTTUSER;
        // - 密码
        // AT+MQTTPSW=psw
        public string MQTTPSW;
        // - 客户端ID
        // AT+MQTTCID=clientid
        public string MQTTCID;
        // - 遗嘱消息
        // AT+MQTTWILL=retain,qos,keeplive,title
        public MQTTWILL MQTTWILL;

        // - 订阅主题
        // AT+MQTTSUBTP=x,theme,qos 
        public MQTTSUBTP[] MQTTSUBTP_arr;

        // - 发布主题
        // AT+MQTTPUBTP=x,retain,qos,theme
        public MQTTPUBTP[] MQTTPUBTP_arr;

        // - 是否加密
        // AT+MQTTSSLEN=x
        // 默认值0-不加密
        public string MQTTSSLEN;

        // - MQTTSSL证书
        // AT+MQTTSSLCRT
        // 走文件形式
        // 升级文件

        public string MQTTSSLCRTCACert;

        /// <summary>
        /// The TLS certificate, key and password values sit beside MQTTSSLCRTCACert and also start
        /// empty.
        /// </summary>
        public string MQTTSSLCRTClientCert;

        public string MQTTSSLCRTSecretKey;
        public string MQTTSSLCRTPassword;


        /// <summary>
        /// Unlike the other strings, this one starts as "NONE" in the constructor, not empty.
        /// </summary>
        public string MQTTSSLCRTVerificationMode;


        /*- 使用备用MQTT服务器模式
    0--关闭备用服务器功能
    1--默认使用主服务器，连接失败再使用备用服务器
    */
        public string MqttBackupEnable;

        //- 备份mqtt服务器IP
        public string MqttBackUpServerIp;

        //备用mqtt服务端口
        public string MqttBackUpPort;

        //- 保活
        public string MqttKeepLive;

        //- 清除非持久对话 
        public string MqttClearSession;

        public MqttEntity()
        {
            MQTTSVRIP = "";
            MQTTSVRPORT = "";
            MQTTUSER = "";
            MQTTPSW = "";
            MQTTCID = "";
            MQTTSSLEN = "";
            MQTTWILL = new MQTTWILL();
            // Four subscribe slots, each filled with its own MQTTSUBTP, so indices 0 to 3 never
            // return null and every slot has its own enable string.
            MQTTSUBTP_arr = new MQTTSUBTP[4];
            for (int i = 0; i < MQTTSUBTP_arr.Length; i++)
            {
                MQTTSUBTP mqttsubtp = new MQTTSUBTP();
                MQTTSUBTP_arr[i] = mqttsubtp;
            }
            // Four publish slots, filled in the same way as the subscribe array.
            MQTTPUBTP_arr = new MQTTPUBTP[4];

            for (int i = 0; i < MQTTPUBTP_arr.Length; i++)
            {
                MQTTPUBTP mqttpubtp = new MQTTPUBTP();
                MQTTPUBTP_arr[i] = mqttpubtp;
            }

            MqttBackupEnable = "";
            MqttBackUpServerIp = "";
            MqttBackUpPort = "";

            MqttKeepLive = "";

            MqttClearSession = "";
            MQTTSSLCRTCACert = "";
            MQTTSSLCRTClientCert = "";
            MQTTSSLCRTSecretKey = "";
            MQTTSSLCRTPassword = "";
            // "NONE" is the starting verification mode; every other string in this class starts
            // empty.
            MQTTSSLCRTVerificationMode = "NONE";
        }
    }
}

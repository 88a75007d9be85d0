using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    /// <summary>
    /// TCP channel settings, including keepalive and backup server values.
    /// </summary>
    [Serializable]
    class TcpEntity
    {
        // - 客户端/服务端类型
        // 0-客户端 1-服务端
        // AT+TCPTP
        public string type;
        // - 服务器IP
        // IP或域名
        // AT+TCPSV
        public string serverIp;
        // - 端口
        // 取值范围1~65535
        // AT+TCPSV
        public string port;

        // - 保活开关
        // 0:0x5A65
        // 1:\r\n
        // 2:\r
        // 3:\n
        // AT+KEEPALIVE
        public string KLEnable;

        // - 保活包发送间隔
        // 单位：秒
        // 取值范围1-59
        // AT+KEEPALIVE
        public string KLIdleTimeInSeconds;

        // - 保活包发送间隔
        // 默认1秒,
        // AT+KEEPALIVE
        public string KLSendInterval;

        // - 发送次数
        // 默认3次,
        // AT+KEEPALIVE
        public string KLSendCount;

        // - 备份域名开关
        // AT+TCPBK
        public string backUpEnable;

        // - 备份服务器类型
        // AT+TCPBK
        public string backUptype;

        // - 备份域名
        // AT+TCPBK
        public string backUpserverIp;

        // - 备份域名端口
        // AT+TCPBK
        // 取值范围1~65535
        public string backUpport;

        /// <summary>
        /// Every field starts empty; ranges such as 1 to 59 seconds are not checked here.
        /// </summary>
        public TcpEntity()
        {
            type = "";
            serverIp = "";
            port = "";
            KLEnable = "";
            KLIdleTimeInSeconds = "";
            KLSendInterval = "";
            KLSendCount = "";
            backUpEnable = "";
            backUptype = "";
            backUpserverIp = "";
            backUpport = "";
        }
    } 
}

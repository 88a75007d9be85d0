using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    /// <summary>
    /// HTTP channel settings; ports are kept as strings, so the 1 to 65535 range is not enforced
    /// here.
    /// </summary>
    [Serializable]
    class HttpEntity
    {

        // - 请求方式
        // GET, POST 默认POST
        // AT+HTPMS
        public string method;

        // - 请求URL
        // 例：“User/login”
        // AT+HTPURL
        public string URL;

        /*- 请求头
    四种格式统一为最后一位必须带“\r\n”结束，越过该必填限制。例如：
    如下四种格式均为以下请求头示例
    Accept:\* /*\r\nAccept-Encoding:gzip，deflate\r\nUser-
    Agent:CDMAHTTPClient/1.0\r\nConnection:Keep-alive\r\n
    注: AT指令最大处理长度512字节,用户在配置该参数时选择二进制格式,应当注意此格式的数据长度够用
    */
        public string head;

        // - 服务器IP
        // 例：服务器IP或域名
        // AT+HTPSV=ip,
        public string serverIp;
        // - 端口号
        // 例：端口“8080”
        // AT+DNSPRT=8080,
        // 取值范围1~65535
        public string port;

        // - 固定包头
        // 例：设备上线后，连接成功后发送固定包头“area_idXXXX”+0x0d +0x0a（XXXX为区域ID编号）到服务器，“\r\n”为换行回车（在AT固件不为其他含义）
        public string pk;

        // - 间隔时间
        // 心跳传输周期，单位：s，取值范围0-65535,默认取值0
        // AT+HTPTIM
        public string tim;

        // - 备份域名开关
        // AT+HTPBKEN=reconn,retry
        public string backUpEnable;

        // - 备用域名服务器IP
        // 例：备用服务器IP或域名
        // AT+HTPBKSV
        public string backUpServerIp;
        // - 备用域名端口
        // 例：端口“8080”
        // AT+HTPBKSV
        // 取值范围1~65535
        public string backUpPort;

        /// <summary>
        /// All fields start empty, so an unread field is "" rather than null.
        /// </summary>
        public HttpEntity()
        {
            method = "";
            URL = "";
            head = "";
            serverIp = "";
            port = "";
            pk = "";
            tim = "";
            backUpEnable="";
            backUpServerIp = "";
            backUpPort = "";
        }
    } 
}

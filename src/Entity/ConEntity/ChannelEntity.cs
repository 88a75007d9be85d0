/*
 * Configuration of one communication channel: an enable flag, the connection type string, and one
 * settings object each for TCP, HTTP, MQTT, WebSocket, registration packet and heartbeat packet.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    [Serializable]
    class ChannelEntity
    {
        // -是否启用
        //0-不启用
        //1-启用
        public string enable = "";

        // _通讯方式
        //默认：TCP
        //[TCP|HTTP|MQTT]
        public string con_type = "";

        public string send_info_enable = "";

        public TcpEntity tcpEntity = null;

        public HttpEntity httpEntity = null;

        public MqttEntity mqttEntity = null;

        public WebSocketEntity webSocketEntity = null;

        public RegisterPackEntity registerPackEntity = null;

        public JumpPackEntity jumpPackEntity = null;

        /// <summary>
        /// Replaces the null field initializers, so every sub-object exists whatever con_type says
        /// and callers can fill any of them without null checks.
        /// </summary>
        public ChannelEntity()
        {
            tcpEntity = new TcpEntity();
            httpEntity = new HttpEntity();
            mqttEntity = new MqttEntity();
            webSocketEntity = new WebSocketEntity();
            registerPackEntity = new RegisterPackEntity();
            jumpPackEntity = new JumpPackEntity();
        }
    }
}

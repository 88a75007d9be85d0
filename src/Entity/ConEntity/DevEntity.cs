/*
 * Root of one device's configuration: five channels plus UART, poll, APN, location, power-mode and
 * serial-buffer settings, with on/off flags held as strings. Every nested object is created in the
 * constructor, so a new DevEntity is a complete, serializable graph with empty values.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    [Serializable]
    class DevEntity
    {
        // 通用通道配置, 通道A, 通道B, 通道C, 通道D, 通道E
        public ChannelEntity[] channelEntityArr = null;
        // uart配置
        public Uart uart = null;
        // poll配置
        public Poll poll = null;
        // apn配置
        public APN aPN = null;
        // 定位配置
        public Locate locate = null;

        //SDP下载是否使能-必填
        // 0-关闭 1-开启
        public string sdpEnable = "";

        //网络AT指令否使能-必填  3.0以上
        // 0-关闭 1-开启
        public string netATEnable = "";
        public string uartATEnable = "";

        //电源模式配置
        public PMCONF pMCONF = null;

        //sim 卡切换模式
        public string simUseMode = "";

        //LTE2 4G 升级专用
        public string rstim = "";

        //串口数据缓存配置
        public SerialPortDataBuffer serialPortDataBuffer;

        public DevEntity()
        {
            // Five slots, one per channel A to E named above; each is filled so indexing 0 to 4
            // never returns null.
            channelEntityArr = new ChannelEntity[5];
            for (int i = 0; i < channelEntityArr.Length; i++)
            {
                channelEntityArr[i] = new ChannelEntity();
            }
            uart = new Uart();
            poll = new Poll();
            aPN = new APN();
            locate = new Locate();
            pMCONF = new PMCONF();
            sdpEnable = "";
            netATEnable = "";
            uartATEnable = "";
            simUseMode = "";
            // rstim is the only flag that starts as "0"; the other string flags start empty.
            rstim = "0";
            // serialPortDataBuffer has no field initializer, so this line is what keeps it from
            // being null.
            serialPortDataBuffer = new SerialPortDataBuffer();
        }
    }
}

using MiniDtu_Pro.Common;
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    /// <summary>
    /// Polling configuration; it holds the sub-settings and up to pollChildsQty item slots.
    /// </summary>
    [Serializable]
    public class Poll
    {

        // - 是否开启 0-不开启 1-开启
        // AT+POLLEN 
        public string enable;

        //智联
        public PollSmart pollSmart;

        //crc表格
        public PollCrc pollCrc;

        //json数据格式
        public PollCustomJson pollCustomJson;

        // - poll子项
        // AT+POLL
        //数据上传格式
        public PollChild[] pollChild;

        // - 响应超时
        // 收到数据和发送数据之间的间隔时间 单位ms
        // AT+POLL
        public string Timeout;

        // - 指令间隔
        // 单位毫秒 范围:18-3600000 最小18ms 最大一个小时
        // AT+POLL
        public string EachMessageInterval;

        // 轮询周期
        // 单位秒 范围:0-3600 最小0s 最大3600s
        // AT+POLL
        public string FullPollingInterval;

        // - json格式0:自定义 1:ModBus格式
        // AT+POLLACTIVE
        public string JsonFormat;

        // - 数据上传间隔
        // 单位秒 范围:1-3600
        // AT+POLLACTIVE
        public string UploadInterval;

        // - 轮询工作模式
        // AT+POLLEN
        public string WKMOD;

        /// <summary>
        /// Starts empty like enable and WKMOD.
        /// </summary>
        public string POLLWARN;

        /* - POLL异常时上传数值
    使能后，当对应 cmd 返回读取失败时，会对象KEY值填充上特定的浮点数
    范围[-65535.0000, 65535.0000].最小精度万分之一*/
        public string POLLERRVALUE;

        /// <summary>
        /// Defaults to "0" rather than empty, so a precision value is always present.
        /// </summary>
        public string PRECISE_NUM;

        /// <summary>
        /// pollChild is sized from UtilParam.pollChildsQty, which is 120, but its slots stay null
        /// until filled elsewhere.
        /// </summary>
        public Poll()
        {
            enable = "";
            WKMOD = "";
            POLLWARN = "";
            POLLERRVALUE = "";

            pollSmart = new PollSmart();
            // This assigns pollSmart a second time, replacing the object built on the line above.
            pollSmart = new PollSmart();
            pollCustomJson = new PollCustomJson();
            pollCrc = new PollCrc();
            EachMessageInterval = "";
            Timeout = "";
            FullPollingInterval = "";
            UploadInterval = "";
            JsonFormat = "";
            PRECISE_NUM = "0";
            // Each element is null after this line, so callers must create items before reading
            // their properties.
            pollChild = new PollChild[UtilParam.pollChildsQty];
        }
    }

    /// <summary>
    /// One polled item. Its properties have no initializers, so each is null until set.
    /// </summary>
    [Serializable]
    public class PollChild
    {
        /* - poll子项ID
        */
        public string Id { get; set; }

        /* - poll子项是否启用
        0-不启用 1-启用*/
        //AT+POLLITEM
        public string Enable { get; set; }

        /* - poll子项key
    */
        //AT+POLLITEM
        public string Key { get; set; }

        // - poll子项modbus地址
        // HEX格式 两个字节 例：0x0102
        //AT+POLLITEM
        public string SlaveAddr { get; set; }

        // - poll子项功能码
        // HEX格式 一个字节 例0x01
        //AT+POLLITEM
        public string Code { get; set; }

        // -poll子项寄存器地址
        //HEX格式 两个字节 例：0x0102
        //AT+POLLITEM
        public string RegisterAddress { get; set; }

        // -poll子项变量类型
        // 默认 1
        // 1:int32
        // 2:int16
        // 3:uint16
        // 4:复数
        // 5:bool
        // 6:Float: XXXX.000
        // AT+POLLITEM
        public string VariableType { get; set; }

        // - 公式k因子
        // AT+POLLFORMULA
        public string Formula_k { get; set; }

        // - 公式b因子
        // AT+POLLFORMULA
        public string Formula_b { get; set; }

        // - 中文对应英文
        // AT+POLLREPLAY
        public string ReplacementKey { get; set; }

        // - 替换后的值
        // AT+POLLREPLAY
        public string ReplacementVal { get; set; }

        // -键-值/value格式
        // 0:key-value
        // 1:key-value-time
        // 2:key-value-time-rssi
        // AT+POLLITEM
        public string KeyValueTemplate { get; set; }

        //预警下限
        public string Warm_Min { get; set; }

        //预警上限
        public string Warm_Max { get; set; }
    } 
}

using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    /// <summary>
    /// Power mode settings. The ranges in the comments are not checked here, since values are
    /// stored as strings.
    /// </summary>
    [Serializable]
    class PMCONF
    {
        // - 电源模式
        //例：PMMODE=0
        //0:不进入电源模式
        //1:无DTR唤醒，先唤醒再透传
        //2:DTR唤醒，先唤醒再透传
        //默认值0
        public string PMMODE;

        //- 唤醒时间
        //单位s，范围1~3600s；
        //PMSLEEPTIM!=PMWAKETIM
        //定时时间
        //PMAUTOSLEEP=1&&电源管理模式PMMODE=0才有效果
        //默认值120
        public string PMWAKETIM;

        //- 休眠延时时间
        //单位s，范围1~3600s
        //uart唤醒设备后，每收到一次uart数据则触发一次时间+1
        //PMAUTOSLEEP=1并且电源管理模式PMMODE=0则按照设定时间进入休眠，return 1,
        //PMAUTOSLEEP=1并且电源管理模式PMMODE=0则return 0
        //默认值3
        public string PMSLEEPTIM;

        //- 是否定时自动休眠
        //“1”-休眠
        //”0”-不休眠
        //默认值1
        public string PMAUTOSLEEP;

        //- 拉低DTR唤醒
        //0：禁止拉低DTR唤醒
        //1： 拉低DTR唤醒
        //默认值0 
        public string PINWAKEUP;

        //- uart唤醒
        //0：禁止uart唤醒
        //1：uart唤醒,此时uart默认为AT模式
        //PMMODE非0状态下，UARTWAKEUP可通过AT+uartat设置强制开启
        //默认值 0
        public string UARTWAKEUP;

        //- 心跳包格式
        //“LTE2”
        public string PMHEARTBEAT;

        //- 开启供电输出
        //-【1P2D】串口1 RX，4G DTU常供电；
        //0:默认值，串口1 RX，常电波动偏大；
        //1：串口1 RX，常电波动偏小
        //-【XS侧】VC，4G DTU常供电；
        //0:默认值，VC，常电初始上电会有短暂第2版封板
        //1:VC，常电初始上电不会有短暂。
        public string PMPOWEROUT;

        /// <summary>
        /// Empty strings here override the documented device defaults, such as 120 and 3, until a
        /// value is read back.
        /// </summary>
        public PMCONF()
        {
            PMMODE = "";
            PMWAKETIM = "";
            PMSLEEPTIM = "";
            PMAUTOSLEEP = "";
            PINWAKEUP = "";
            UARTWAKEUP = "";
            PMHEARTBEAT = "";
            PMPOWEROUT = "";
        }
    }
}

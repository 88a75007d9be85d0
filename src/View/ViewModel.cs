/*
 * Holds the main window's bindable state. Every property setter goes through NotifyBase.Set, which
 * stores the value and raises PropertyChanged with the calling property's name. ViewModel builds
 * two ConSerialView objects from the UtilParam serial tables: one for the PC port, whose baud list
 * starts with AUTO, and one for the device's port. It also holds a SendCustView for the send box
 * and the traffic counters. The choice lists are fixed when the object is built. Selections are
 * kept as list indexes, except the baud rate, which is kept as its text.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity.ConEntity;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Tool;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace MiniDtu_Pro.View
{
    /// <summary>
    /// Raises PropertyChanged for every value set through Set; values may be set from worker
    /// threads.
    /// </summary>
    public class NotifyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills name with the calling property, so the StatusText setter raises
        /// PropertyChanged("StatusText"). The event is raised even when the new value equals the
        /// old one. With no subscriber, the ?. skips the call.
        /// </summary>
        protected void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// The main window's data: status line, device information, the two serial settings and the
    /// send box.
    /// </summary>
    public class ViewModel : NotifyBase
    {
        private string statusText = "";
        private Brush statusTextForeground = Brushes.Black;
        /// <summary>
        /// The title starts as the Chinese title with the version appended, and changes only
        /// through the Title setter.
        /// </summary>
        private string title = LangChinese.title + " " + UtilParam.ver;
        private string groupBackground = "white";
        private string model = "";
        private string bootVer = "";
        private string sn = "";
        private string iccid = "";
        private string imei = "";
        private string csq = "";
        private ObservableCollection<PollChild> pollChildS;

        public string StatusText { get => statusText; set => Set(ref statusText, value); }
        public Brush StatusTextForeground { get => statusTextForeground; set => Set(ref statusTextForeground, value); }
        public string Title { get => title; set => Set(ref title, value); }
        public string GroupBackground { get => groupBackground; set => Set(ref groupBackground, value); }
        public string Model { get => model; set => Set(ref model, value); }
        public string BootVer { get => bootVer; set => Set(ref bootVer, value); }
        public string SN { get => sn; set => Set(ref sn, value); }
        public string ICCID { get => iccid; set => Set(ref iccid, value); }
        public string IMEI { get => imei; set => Set(ref imei, value); }
        public string CSQ { get => csq; set => Set(ref csq, value); }
        public ObservableCollection<PollChild> PollChildS { get => pollChildS; set => Set(ref pollChildS, value); }

        //连接串口(本机)
        public ConSerialView ConSerialViewE { get; }
        //设备串口(DTU)
        public ConSerialView DevConSerialView { get; }
        public SendCustView SendCustViewE { get; } = new SendCustView();

        /// <summary>
        /// The PC list puts AUTO first, ahead of every baud rate turned into text, so index 0 of
        /// its BaudRates is AUTO. The device list has no such entry and takes its rates from
        /// baudRates_set.
        /// </summary>
        public ViewModel()
        {
            // A PC port opens with 5 to 8 data bits, so its list stops before the 9.
            ConSerialViewE = new ConSerialView(new[] { "AUTO" }.Concat(UtilParam.comParam.baudRates.Select(b => b + "")),
                UtilParam.comParam.dataBitStrs.Take(2).ToArray(), UtilParam.comParam.parityStrs, UtilParam.comParam.stopBitStrs);
            // Ports are listed once here from SerialPort.GetPortNames; a port that appears later
            // shows up only when ComPort is given a new collection.
            ConSerialViewE.ComPort = new ObservableCollection<string>(Util.getComPort());
            // Unlike the PC list, the device side takes every data bit entry of its table.
            DevConSerialView = new ConSerialView(UtilParam.comParamDev.baudRates_set.Select(b => b + ""),
                UtilParam.comParamDev.dataBitStrs, UtilParam.comParamDev.parityStrs, UtilParam.comParamDev.stopBitStrs);
        }
    }

    /// <summary>
    /// One serial setting: the choice lists and the selected values (indexes into the lists,
    /// the baud rate as text).
    /// </summary>
    public class ConSerialView : NotifyBase
    {
        private ObservableCollection<string> comPort = new ObservableCollection<string>();
        /// <summary>
        /// Selections are indexes into the lists below: SelectedComPort into ComPort, the data bit
        /// into DataBits, Prity into Parities and the stop bit into StopBits. An index of 0 picks
        /// the first entry.
        /// </summary>
        private int selectedComPort = 0;
        /// <summary>
        /// The baud rate is held as text rather than an index, so it can hold AUTO as well as a
        /// number.
        /// </summary>
        private string selectedConComBaudRate = "115200";
        /// <summary>
        /// Index 1, the second data bit entry, is the starting choice for both ports.
        /// </summary>
        private int selectedConComDataBit = 1;
        private int selectedConComPrity = 0;
        private int selectedConStopBit = 0;
        private int comPackLen = 0;
        private int comPackTime = 0;

        public List<string> BaudRates { get; }
        public string[] DataBits { get; }
        public string[] Parities { get; }
        public string[] StopBits { get; }

        public ObservableCollection<string> ComPort { get => comPort; set => Set(ref comPort, value); }
        public int SelectedComPort { get => selectedComPort; set => Set(ref selectedComPort, value); }
        public string SelectedConComBaudRate { get => selectedConComBaudRate; set => Set(ref selectedConComBaudRate, value); }
        public int SelectedConComDataBit { get => selectedConComDataBit; set => Set(ref selectedConComDataBit, value); }
        public int SelectedConComPrity { get => selectedConComPrity; set => Set(ref selectedConComPrity, value); }
        public int SelectedConStopBit { get => selectedConStopBit; set => Set(ref selectedConStopBit, value); }
        //打包长度
        public int ComPackLen { get => comPackLen; set => Set(ref comPackLen, value); }
        //打包时间
        public int ComPackTime { get => comPackTime; set => Set(ref comPackTime, value); }

        public ConSerialView(IEnumerable<string> baudRates, string[] dataBits, string[] parities, string[] stopBits)
        {
            // ToList runs the query once, so BaudRates is a fixed list. The other three keep the
            // arrays passed in; for the device view these are the UtilParam.comParamDev arrays
            // themselves.
            BaudRates = baudRates.ToList();
            DataBits = dataBits;
            Parities = parities;
            StopBits = stopBits;
        }
    }

    /// <summary>
    /// The send box and the counters and display options of the serial traffic.
    /// </summary>
    public class SendCustView : NotifyBase
    {
        private string sendText = "";
        private bool showSendHex = false;
        private bool showRevHex = false;
        /// <summary>
        /// Received data starts with timestamps shown, and hex display starts off for both
        /// directions. The counters are only replaced through their setters; nothing here
        /// increments them.
        /// </summary>
        private bool showRevTimestamp = true;
        private int showSendCnt = 0;
        private int showRevCnt = 0;

        public string SendText { get => sendText; set => Set(ref sendText, value); }
        public bool ShowSendHex { get => showSendHex; set => Set(ref showSendHex, value); }
        public bool ShowRevHex { get => showRevHex; set => Set(ref showRevHex, value); }
        public bool ShowRevTimestamp { get => showRevTimestamp; set => Set(ref showRevTimestamp, value); }
        public int ShowSendCnt { get => showSendCnt; set => Set(ref showSendCnt, value); }
        public int ShowRevCnt { get => showRevCnt; set => Set(ref showRevCnt, value); }
    }
}

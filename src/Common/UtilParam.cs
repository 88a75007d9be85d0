/*
 * Holds process-wide static settings and state: the serial service, device configuration objects,
 * AT command lists, receive timeouts, ring buffers, connection and work status, save locations,
 * upgrade and baud settings, and debug record limits. Any code in the assembly reads and writes
 * these fields directly, and nothing here takes a lock. Fields created with new here exist from
 * type initialization. serialOperateService, devEntity, devEntitRecordConfig, pollChildrenCur, fs
 * and sr start null and must be assigned before use.
 */
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.ConEntity;
using MiniDtu_Pro.Entity.Queue;
using MiniDtu_Pro.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace MiniDtu_Pro.Common
{
    class UtilParam
    {
        public static SerialOperateService serialOperateService;
        public static ComParam comParam = new ComParam();
        public static ComParamDev comParamDev = new ComParamDev();
        public static DevEntity devEntity;
        public static DevEntity devEntitRecordConfig;
        public static ObservableCollection< PollChild > pollChildrenCur;

        public static List<ATOrder> ReadATOrderList = new List<ATOrder>();
        public static List<ATOrder> WriteATOrderList = new List<ATOrder>();


        /// <summary>
        /// Volatile, so a write from one thread is visible to reader threads; 4 * 1000 gives a
        /// starting value of 4000.
        /// </summary>
        public static volatile int revTimeOut = 4 * 1000;
        public static volatile int revTimeOutT = 20;

        /// <summary>
        /// Both ring buffers are built once with the argument 5120 and are shared by every user of
        /// this class.
        /// </summary>
        public static RingBufferRev ringBufferRev = new RingBufferRev(5120);
        public static RingBufferDebugRecord ringBufferDebugRecord = new RingBufferDebugRecord(5120);

        public static bool isScrollPaused = false;
        public static bool isScroll = true;

        /// <summary>
        /// Volatile status flags; conStatus starts at 0 and workStatus at -1, so -1 can be told
        /// apart from any state set later.
        /// </summary>
        public static volatile int conStatus = 0;
        public static volatile int workStatus = -1;

        public static String Local_Connection_Information_Folder = @"C:\dalvavik";

        public static String Local_Connection_Information_Folder_URL = "mini_dtu.ini";
        public static String Local_Connection_Information_OB_Folder_URL = "mini_dtu.ob";

        public static SaveSet saveSet = new SaveSet();

        public static String UpgFileUrl = "";

        public static int UpgFileUrlEackPagSize = 8192;

        public static bool isUseATCode = false;

        public static bool isUpgDefaultSet = false;

        public static bool isDebug = true;

        public static double packageIntervalPeriod = 5;
        public static string save_debug_rec_folder = "";
        public static string save_debug_rec_folder_url = "";

        public static bool isSaveDebugRec = false;

        public static int cntDebugRec = 0;
        public static int DebugMaxLines = 2000;

        public static int MaxcntDebugRec = 1000000;


        public static string ver = "V1.0.6";

        public static bool IsProductionMode = false;

        public static bool ProductTestEnable = true;

        public static bool DeviceIsLock = false;

        public static string ProductionKey = "<production-key>";

        public static FileStream fs;

        public static StreamWriter sr;

        public static int readATQty = 185;
        public static int setATQty = 78;
        public static bool is_show_progressBar_text = false;

        public static volatile bool is_uart_rev_show = true;
        /// <summary>
        /// 1024 * 40 gives 40960.
        /// </summary>
        public static int MAX_REV_LEG = 1024*40;
        public static bool isFullUpdateOnSave = true;
        public static int send_resend = 2;
        public static ChannelStatus channelStatus = new ChannelStatus();
        public static int AutoBaudIndex = 10;
        public static bool IsAutoBaud = false;
        public static bool AutoBaudStatus = false;
        public static int UpgBaudrate = 256000;
        public static bool JoinATDefaultBaud = false;


        /// <summary>
        /// Poll's constructor sizes its pollChild array from this value, so a change only affects
        /// Poll objects built afterwards; the 120 slots start null.
        /// </summary>
        public static int pollChildsQty = 120;
        public static bool is_triger_debug_rec_scroll = false;
        public static bool is_stop_work = false;
        /// <summary>
        /// A long holding 120 * 1000, which is 120000.
        /// </summary>
        public static   long max_timeout = 120 * 1000;
       
        public static string lang = "cn";
        public static bool isDelBySN = false;
        public static string delCloudSNStr = "";
    }
}

/*
 * Runs a serial firmware upgrade from a WPF window: the user picks a binary file and a packet
 * size, then starts a worker thread that takes the device through five numbered steps over the
 * shared serial port. The window loads the file into binchar, and upgBoot cuts it into packets,
 * switching the port between the baud rate captured at open time (ConBaud) and
 * UtilParam.UpgBaudrate as each step needs. The worker and the UI thread share upg_ing as a stop
 * flag and up_status as a run marker, and every control access from the worker goes through
 * Dispatcher.Invoke. Replies are read by draining UtilParam.ringBufferRev one byte at a time, and
 * this class only takes bytes out of it. The stop and close buttons set the stop flag and wait for
 * the worker to end before restoring the controls and the baud rate.
 */
using MiniDtu_Pro.Tool;
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Service;

namespace MiniDtu_Pro.Frm
{
    /// <summary>
    /// UpgFrm.xaml 的交互逻辑
    /// </summary>
    public partial class UpgFrm : Window
    {
        /// <summary>
        /// Holds the whole firmware image read by setFileUpgSize. It stays null until a file loads,
        /// and Btn_upg_Click will not start while it is null or empty. upgBoot reads it from the
        /// worker thread and copies packets out of it.
        /// </summary>
        byte[] binchar = null;
        long starttimestarp = 0;
        long endtimestarp = 0;
        /// <summary>
        /// Holds the baud rate the port had when the window was built. Each step that talks at
        /// UtilParam.UpgBaudrate switches back to this rate afterwards, and closing the window
        /// restores it.
        /// </summary>
        private int ConBaud = 0;
        public MainWindow mainWindow;
        /// <summary>
        /// Stop flag shared with the worker. Btn_upg_Click sets 1 just before the thread starts,
        /// and 2 means a stop was requested or the run is over. upgBoot polls it at the top of each
        /// pass and inside its waits, and sets 2 itself when it exits.
        /// </summary>
        int upg_ing = 0;

        /// <summary>
        /// Step numbers of the upgBoot state machine. A enters upgrade mode and sends "begin", and
        /// B sends the packets. C waits at ConBaud for "success", D repeats until
        /// MainService.InAtMode returns true, and E may send AT+CLEAR and then ends the run.
        /// </summary>
        const byte STEP_CFG_A_UPDATE = 1;
        const byte STEP_CFG_B_UPDATE = 2;
        const byte STEP_CFG_C_UPDATE = 3;
        const byte STEP_CFG_D_UPDATE = 4;
        const byte STEP_CFG_E_UPDATE = 5;
        /// <summary>
        /// upgBoot resets this to A at the start of each run and on its failure paths.
        /// </summary>
        public byte step = STEP_CFG_A_UPDATE;
        /// <summary>
        /// Zero-based index of the packet being sent in step B. It only moves on once a packet has
        /// gone out (and, for the last packet, has been acknowledged), so a retry sends the same
        /// slice again.
        /// </summary>
        UInt16 firm_cur_num = 0;
        /// <summary>
        /// Retry counter shared by steps A and B. It is cleared when a run starts, after a
        /// successful AT handshake and after each packet that gets through. A step gives up when it
        /// fails while the counter is already 3, which makes four attempts in all.
        /// </summary>
        int errorCount = 0;

        /// <summary>
        /// Worker that runs upgBoot. A new thread is created for each start, and the stop handler
        /// waits on this reference.
        /// </summary>
        System.Threading.Thread thread_upg;
        /// <summary>
        /// Run marker: upgBoot sets 1 on entry and 2 on each of its exits. Btn_upg_Click and the
        /// close handler set it back to 0.
        /// </summary>
        int up_status = 0;

        public UpgFrm()
        {
            // Fills the controls from the values kept in UtilParam, so the last file path, packet
            // size and check box states carry over each time the window opens.
            InitializeComponent();
            UpgFileUrl.Text = UtilParam.UpgFileUrl;
            UpgFileUrlEackPagSize.Text = "" + UtilParam.UpgFileUrlEackPagSize;
            this.cb_isATCodeUse.IsChecked = UtilParam.isUseATCode;
            this.cb_default_set.IsChecked = UtilParam.isUpgDefaultSet;

            // Read once here. Later code switches the rate back and forth, so this is the value
            // every restore goes back to.
            ConBaud = UtilParam.serialOperateService.Serial.BaudRate;

            // Reloads the previously chosen file so its size shows and a run can start without
            // browsing again. If that path no longer opens, binchar stays null, because
            // setFileUpgSize swallows the error.
            if (UtilParam.UpgFileUrl != null && !UtilParam.UpgFileUrl.Equals(""))
            {
                 setFileUpgSize();
            }

            lb_status.Content = "";

            // The handlers are attached after the fields are filled, so setting
            // UpgFileUrlEackPagSize.Text above does not run the parse handler.
            this.UpgFileUrlEackPagSize.TextChanged += UpgFileUrlEackPagSize_TextChanged;
            this.cb_default_set.Click += Cb_default_set_Click;
            // The test button is hidden, so Btn_test_Click is not offered in the window.
            this.btn_test.Visibility = Visibility.Collapsed;

            // Captions are set on Loaded. For any language other than "cn" or "en", the captions
            // from the XAML stay.
            this.Loaded += UpgFrm_Loaded;
        }

        /// <summary>
        /// Picks LangChinese or LangEnglish by UtilParam.lang and overwrites every caption,
        /// including the status label the constructor cleared. Errors are swallowed, such as a null
        /// UtilParam.lang, whose Equals call throws, and the XAML captions then stay as they are.
        /// </summary>
        private void UpgFrm_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (UtilParam.lang.Equals("cn"))
                {
                    this.upg_file_lang.Content = Entity.Lang.LangChinese.upg_frm_upg_file_lang;
                    this.BtnBrowerUpgFileUrl.Content = Entity.Lang.LangChinese.upg_frm_BtnBrowerUpgFileUrl;
                    this.upg_FileSize_lang.Content = Entity.Lang.LangChinese.upg_frm_upg_FileSize_lang;
                    this.cb_default_set.Content = Entity.Lang.LangChinese.upg_frm_cb_default_set;
                    this.cb_isATCodeUse.Content = Entity.Lang.LangChinese.upg_frm_cb_isATCodeUse;
                    this.upg_EackPagSize_lang.Content = Entity.Lang.LangChinese.upg_frm_upg_EackPagSize_lang;
                    this.btn_upg.Content = Entity.Lang.LangChinese.upg_frm_btn_upg;
                    this.btn_stop_upg.Content = Entity.Lang.LangChinese.upg_frm_btn_stop_upg;
                    this.lb_status.Content = Entity.Lang.LangChinese.upg_frm_lb_status;
                }
                else if (UtilParam.lang.Equals("en"))
                {
                    this.upg_file_lang.Content = Entity.Lang.LangEnglish.upg_frm_upg_file_lang;
                    this.BtnBrowerUpgFileUrl.Content = Entity.Lang.LangEnglish.upg_frm_BtnBrowerUpgFileUrl;
                    this.upg_FileSize_lang.Content = Entity.Lang.LangEnglish.upg_frm_upg_FileSize_lang;
                    this.cb_default_set.Content = Entity.Lang.LangEnglish.upg_frm_cb_default_set;
                    this.cb_isATCodeUse.Content = Entity.Lang.LangEnglish.upg_frm_cb_isATCodeUse;
                    this.upg_EackPagSize_lang.Content = Entity.Lang.LangEnglish.upg_frm_upg_EackPagSize_lang;
                    this.btn_upg.Content = Entity.Lang.LangEnglish.upg_frm_btn_upg;
                    this.btn_stop_upg.Content = Entity.Lang.LangEnglish.upg_frm_btn_stop_upg;
                    this.lb_status.Content = Entity.Lang.LangEnglish.upg_frm_lb_status;
                }
            }
            catch(Exception ex) { }
        }

        /// <summary>
        /// Copies the check box into UtilParam.isUpgDefaultSet at once. Btn_upg_Click sets the same
        /// value again before each run, and step E reads only the UtilParam value.
        /// </summary>
        private void Cb_default_set_Click(object sender, RoutedEventArgs e)
        {
            if (this.cb_default_set.IsChecked == true)
            {
                UtilParam.isUpgDefaultSet = true;
            }
            else
            {
                UtilParam.isUpgDefaultSet = false;
            }
        }

        /// <summary>
        /// Parses the packet size on every edit and stores it in UtilParam.UpgFileUrlEackPagSize.
        /// Text that Convert.ToInt32 rejects (empty, letters, outside Int32) puts the last stored
        /// value back: with 512 stored, typing "512x" turns the box back to "512". Clearing the box
        /// also reverts it at once. Setting Text in the catch raises this handler again, and that
        /// second call parses without error.
        /// </summary>
        private void UpgFileUrlEackPagSize_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                int wdef = Convert.ToInt32(this.UpgFileUrlEackPagSize.Text);
                UtilParam.UpgFileUrlEackPagSize = wdef;
            }
            catch(Exception ex)
            { 
                this.UpgFileUrlEackPagSize.Text = "" + UtilParam.UpgFileUrlEackPagSize;
            }
        }

        public void setTitle(String title)
        {
            this.windowTitle.Text = title;
        }

        private void Button_close_Click(object sender, RoutedEventArgs e)
        {
            //关闭按钮单击事件,关闭程序
            try
            {
                // Each part has its own try, so a failure while stopping or discarding still lets
                // the baud rate be restored and the window close.
                try
                {
                    // Clears the end marker and asks the worker to stop, waiting for it to end,
                    // then puts the port back to the baud rate captured when the window opened.
                    up_status = 0;
                    Btn_stop_upg_Click(null,null);
                }catch (Exception eetf) { }
                try
                {
                    // Drops any bytes still waiting to be sent before the baud rate changes.
                    UtilParam.serialOperateService.Serial.DiscardOutBuffer();
                }
                catch (Exception _eet) { }
                // The rate captured at construction is restored even when no run took place.
                UtilParam.serialOperateService.Serial.BaudRate = ConBaud;
                this.Visibility = Visibility.Hidden;
                this.Close();
            }
            catch (Exception eef) { }
        }

        /// <summary>
        /// Reads the whole file at UtilParam.UpgFileUrl into binchar in one call and shows its
        /// length in bytes. The encoding given to BinaryReader does not affect ReadBytes, which
        /// returns raw bytes, and closing the reader also closes the FileStream. On any error, such
        /// as an empty or missing path, binchar and the size label keep their earlier values, so a
        /// previously loaded file can still be sent.
        /// </summary>
        public void setFileUpgSize()
        {
            try
            {
                FileStream files = new FileStream(UtilParam.UpgFileUrl, FileMode.Open, FileAccess.Read);
                BinaryReader r = new BinaryReader(files, Encoding.UTF8);
                // The length is cast to int because ReadBytes takes an int count.
                int lens = (int)files.Length;  //获取长度
                binchar = r.ReadBytes(lens);
                r.Close();
                lbFileSize.Content = lens;
            }
            catch (Exception e1)
            {
                
            }
        }

        /// <summary>
        /// Shows a WinForms file dialog. After OK, the chosen file is opened once through OpenFile
        /// only to check that it can be read. The stream is then disposed, and setFileUpgSize reads
        /// the file again by path. Cancel changes nothing. If opening throws, the catch shows
        /// lang_ui_param264 in red, and the stored path stays as it was, because it is only set
        /// after OpenFile returns.
        /// </summary>
        private void BtnBrowerUpgFileUrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
                if (UtilParam.lang.Equals("en"))
                {
                    dlg.Filter = Entity.Lang.LangEnglish.lang_ui_param262;
                }
                else
                {
                    dlg.Filter = Entity.Lang.LangChinese.lang_ui_param262;
                }
                System.Windows.Forms.DialogResult result = dlg.ShowDialog();
                string[] filenames = null;
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    Stream myStream;

                    if ((myStream = dlg.OpenFile()) != null)
                    {

                        // Only the first selected name is used.
                        filenames = dlg.FileNames;
                        UpgFileUrl.Text = filenames[0];
                        UtilParam.UpgFileUrl = filenames[0];
                        myStream.Dispose();
                    }
                    else
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            lb_status.Content = Entity.Lang.LangEnglish.lang_ui_param264;
                        }
                        else
                        {
                            lb_status.Content = Entity.Lang.LangChinese.lang_ui_param264;
                        }
                        lb_status.Foreground = System.Windows.Media.Brushes.Red;
                        return;
                    }
                    setFileUpgSize();
                }
            }
            catch (Exception e1)
            {
                if (UtilParam.lang.Equals("en"))
                {
                    lb_status.Content = Entity.Lang.LangEnglish.lang_ui_param264;
                }
                else
                {
                    lb_status.Content = Entity.Lang.LangChinese.lang_ui_param264;
                }
                lb_status.Foreground = System.Windows.Media.Brushes.Red;
            }
        }

        /// <summary>
        /// Sends AT+INTOOTA at ConBaud and counts any reply as support: the first byte found in
        /// UtilParam.ringBufferRev ends the wait with true, whatever it says. It polls once per
        /// Util.delayMs(1) call and gives up after UtilParam.revTimeOut + 1 delays. With revTimeOut
        /// 3, it delays at counter 3, 2, 1 and 0 and returns false when the counter reaches -1. Any
        /// exception returns false.
        /// </summary>
        public Boolean isUseATCode()
        {
            try
            {
                UtilParam.serialOperateService.Serial.BaudRate = ConBaud;
                String String_722 = "AT+INTOOTA\r\n";
                UtilParam.serialOperateService.Serial.Write(String_722);
                string databack = "";
                int sizeq = 0;
                int timeout = UtilParam.revTimeOut;
                Boolean resultstr = false;
                while (true)
                {
                    sizeq = UtilParam.ringBufferRev.Count;
                    if (sizeq > 0)
                    {
                        for (int i = 0; i < sizeq; i++)
                        {
                            // Each byte is cast straight to a char without decoding, and once read
                            // it is gone from the shared buffer.
                            databack += ((char)UtilParam.ringBufferRev.Dequeue());
                        }
                    }
                    
                    if (databack.Length > 0)
                    {
                        resultstr = true;
                        break;
                    }
                    if (timeout < 0)
                    {
                        System.Console.WriteLine("超时退");
                        resultstr = false;
                        break;
                    }
                    timeout--;
                    Tool.Util.delayMs(1);
                }
                return resultstr;
            }
            catch (Exception e1)
            {
                return false;
            }
        }

        /// <summary>
        /// Worker-thread state machine for one upgrade run. Each loop pass checks the stop flag,
        /// shows lang_ui_param265 and then runs the current step. The step either sets the next
        /// step, keeps the same step for another try, or ends the run. Every exit sets upg_ing and
        /// up_status to 2, and the stop button waits for the thread to end. The outer catch turns
        /// any exception into the red lang_ui_param268 state, with the controls re-enabled and
        /// ConBaud restored.
        /// </summary>
        public void upgBoot()
        {
            up_status = 1;
            try
            {
                // pageSize holds the packet count: the file length divided by the packet size,
                // rounded up. A 10000-byte file with 1024-byte packets gives ceil(9.77) = 10
                // packets, and the last one holds 10000 - 9 * 1024 = 784 bytes. The packet size is
                // read from UtilParam again for each packet, and its box is disabled during a run,
                // so it stays the same.
                int pageSize = (int)Math.Ceiling((double)binchar.Length / UtilParam.UpgFileUrlEackPagSize);
                firm_cur_num = 0;
                errorCount = 0;
                step = STEP_CFG_A_UPDATE;
                while (true)
                {
                    // This check runs before any work on each pass, so a stop takes effect once
                    // the current step finishes its pass. Nothing is restored here: the controls
                    // are re-enabled by Btn_stop_upg_Click, and the baud rate is restored by the
                    // close handler.
                    if (upg_ing == 2)
                    {
                        upg_ing = 2;
                        up_status = 2;
                        return;
                    }

                    // The status is rewritten on every pass, so a message set by a step lasts only
                    // until the next pass.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            if (UtilParam.lang.Equals("en"))
                            {
                                lb_status.Content = Entity.Lang.LangEnglish.lang_ui_param265;
                            }
                            else
                            {
                                lb_status.Content = Entity.Lang.LangChinese.lang_ui_param265;
                            }
                            lb_status.Foreground = System.Windows.Media.Brushes.Blue;
                        }
                        catch (Exception e1) { }
                    }));
                    
                    switch (step)
                    {
                        case STEP_CFG_A_UPDATE:
                            {
                                // The AT exchange below runs at ConBaud, and only "begin" goes out
                                // at UtilParam.UpgBaudrate.
                                UtilParam.serialOperateService.Serial.BaudRate = ConBaud;
                                Boolean bs = false;
                                // The check box is read through the Dispatcher because WPF
                                // controls can only be accessed from the UI thread. Btn_upg_Click
                                // ticks and disables this box before it starts the thread, so the
                                // runs it starts take the AT branch.
                                this.Dispatcher.Invoke(new Action(() =>
                                 {
                                     try
                                     {
                                         if (this.cb_isATCodeUse.IsChecked == true)
                                         {
                                             bs = true;
                                         }
                                     }
                                     catch (Exception e1) { }
                                 }));
                                if (bs)
                                {
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            if (UtilParam.lang.Equals("en"))
                                            {
                                                lb_status.Content = Entity.Lang.LangEnglish.lang_ui_param266;
                                            }
                                            else
                                            {
                                                lb_status.Content = Entity.Lang.LangChinese.lang_ui_param266;
                                            }
                                            lb_status.Foreground = System.Windows.Media.Brushes.Blue;
                                        }
                                        catch (Exception e1) { }
                                    }));
                                    //进入AT
                                    Boolean bres = MainService.InAtMode();
                                    // The result of InAtMode is not used. A pause of
                                    // UtilParam.packageIntervalPeriod separates it from the
                                    // AT+INTOOTA exchange.
                                    Tool.Util.delayMs(UtilParam.packageIntervalPeriod);
                                    // Failures while errorCount is 0, 1 or 2 raise the count and
                                    // retry step A on the next pass. The fourth failure falls back
                                    // to sending "begin" directly.
                                    Boolean result_set = isUseATCode();
                                    if (result_set == false)
                                    {
                                        //不支持AT指令，重试3次不行则不支持
                                        if (errorCount >= 3)
                                        {
                                            // Fallback without an AT reply: "begin" is still tried
                                            // at UtilParam.UpgBaudrate, and the rate goes back to
                                            // ConBaud right after, because step B sets the upgrade
                                            // rate again itself. If writeAT reports failure, the
                                            // run ends with lang_ui_param267 in red and the inputs
                                            // re-enabled.
                                            UtilParam.serialOperateService.Serial.BaudRate = UtilParam.UpgBaudrate;
                                            string dts_resp = "";
                                            Boolean fbs = false;
                                            fbs = MainService.writeAT("begin", ref dts_resp, "begin", 600);
                                            UtilParam.serialOperateService.Serial.BaudRate = ConBaud;

                                            if (fbs)
                                            {
                                                step = STEP_CFG_B_UPDATE;
                                            }
                                            else
                                            {
                                                step = STEP_CFG_A_UPDATE;
                                                UtilParam.serialOperateService.Serial.BaudRate = ConBaud;
                                                this.Dispatcher.Invoke(new Action(() =>
                                                {
                                                    try
                                                    {
                                                        this.cb_isATCodeUse.IsEnabled = true;
                                                        this.cb_default_set.IsEnabled = true;
                                                        this.btn_upg.IsEnabled = true;
                                                        this.btn_stop_upg.IsEnabled = false;
                                                        this.BtnBrowerUpgFileUrl.IsEnabled = true;
                                                        UpgFileUrlEackPagSize.IsEnabled = true;
                                                        if (UtilParam.lang.Equals("en"))
                                                        {
                                                            lb_status.Content = Entity.Lang.LangEnglish.lang_ui_param267;
                                                        }
                                                        else
                                                        {
                                                            lb_status.Content = Entity.Lang.LangChinese.lang_ui_param267;
                                                        }
                                                        lb_status.Foreground = System.Windows.Media.Brushes.Red;
                                                    }
                                                    catch (Exception e1) { }
                                                }));
                                                upg_ing = 2;
                                                up_status = 2;
                                                return;
                                            }

                                        }
                                        else
                                        {
                                            // The next attempt comes on the following loop pass,
                                            // after the stop check and the status update.
                                            errorCount++;
                                            step = STEP_CFG_A_UPDATE;
                                            //错误3次判定失败,判定失败退出
                                        }

                                    }
                                    else
                                    {
                                        //支持AT指令，则切换到升级波特率
                                        UtilParam.serialOperateService.Serial.BaudRate = UtilParam.UpgBaudrate;
                                        string dts_resp = "";
                                        Boolean fbs = false;
                                        // After a reply, "begin" goes out at the upgrade rate, and
                                        // step B follows whatever writeAT returns.
                                        fbs = MainService.writeAT("begin", ref dts_resp, "begin", 600);
                                        UtilParam.serialOperateService.Serial.BaudRate = ConBaud;
                                        step = STEP_CFG_B_UPDATE;
                                        //进入升级模式
                                        errorCount = 0;
                                    }
                                }
                                else
                                {
                                    //不使用AT指令，直接以升级波特率发送
                                    UtilParam.serialOperateService.Serial.BaudRate = UtilParam.UpgBaudrate;
                                    string dts_resp = "";
                                    Boolean fbs = false;
                                    // Without AT, "begin" is sent at the upgrade rate and step B
                                    // follows whatever writeAT returns. The AT fallback path, by
                                    // contrast, ends the run when writeAT fails.
                                    fbs = MainService.writeAT("begin", ref dts_resp, "begin", 600);
                                    UtilParam.serialOperateService.Serial.BaudRate = ConBaud;

                                    step = STEP_CFG_B_UPDATE;

                                }
                                break;
                            }
                        case STEP_CFG_B_UPDATE:
                            {
                                // Set again on every pass through step B, because step A left the
                                // port at ConBaud.
                                UtilParam.serialOperateService.Serial.BaudRate = UtilParam.UpgBaudrate;
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    try
                                    {
                                        // Before sending, the label shows the packets already
                                        // sent, while the bar already counts the packet about to
                                        // go: at index 4 of 10 it reads "4/10" with the bar at 50.
                                        this.lb_prograss.Content = firm_cur_num+"/"+ pageSize;
                                        this.UpgFileProgressBar.Value = 100 * ((firm_cur_num + 1) / (double)pageSize);
                                    }
                                    catch (Exception e1) { }
                                }));
                                //固件升级
                                byte[] send_buff = null;
                                String descstr = "";
                                // The last packet takes what is left of the file and expects
                                // "success", and every other packet is full size. The "loading"
                                // text is never searched for, because only the last packet waits
                                // for a reply below.
                                if (firm_cur_num == (pageSize - 1))
                                {
                                    send_buff = new byte[binchar.Length - (pageSize - 1) * UtilParam.UpgFileUrlEackPagSize];
                                    descstr = "success";
                                }
                                else
                                {
                                    descstr = "loading";
                                    send_buff = new byte[UtilParam.UpgFileUrlEackPagSize];
                                }
                                for (int i = 0; i < send_buff.Length; i++)
                                {
                                    // The offset is the packet index times the packet size: index
                                    // 9 with 1024-byte packets starts copying at byte 9216.
                                    // firm_cur_num widens from UInt16 to int for the
                                    // multiplication.
                                    send_buff[i] = binchar[firm_cur_num * UtilParam.UpgFileUrlEackPagSize + i];
                                }

                                if (firm_cur_num == 0)
                                {
                                    // Only before the first packet, this pauses for 1000 delay
                                    // ticks so the device can get ready after "begin". It still
                                    // checks the stop flag on every tick, and a stop ends the run
                                    // before the first packet is sent.
                                    for (int i = 0; i < 1000; i++)
                                    {
                                        if (upg_ing == 2)
                                        {
                                            upg_ing = 2;
                                            up_status = 2;
                                            return;
                                        }
                                        Util.delayMs(1);
                                    }
                                }

                                // If the port is closed, nothing is written, yet a packet that is
                                // not the last still counts as sent. For the last packet, the
                                // reply wait below decides.
                                if ((UtilParam.serialOperateService.Serial != null) && (UtilParam.serialOperateService.Serial.IsOpen))
                                    UtilParam.serialOperateService.Serial.Write(send_buff, 0, send_buff.Length);

                                // This is the same test as firm_cur_num == pageSize - 1. Packets
                                // before the last go out one after another with no reply read.
                                if ((firm_cur_num + 1) > (pageSize - 1))
                                {
                                    String read_ = "";
                                    int sizeq = 0;
                                    // Allows about 3000 one-tick delays. "fail" from the device
                                    // ends the wait at once, and a stop request ends it with
                                    // resultstr still false.
                                    int timeout= 3000;
                                    Boolean resultstr = false;
                                    while (true)
                                    {
                                        sizeq = UtilParam.ringBufferRev.Count;
                                        if (sizeq > 0)
                                        {
                                            for (int i = 0; i < sizeq; i++)
                                            {
                                                read_ += ((char)UtilParam.ringBufferRev.Dequeue());
                                            }
                                        }
                                        if (read_.IndexOf(descstr) != -1)
                                        {
                                            resultstr = true;
                                            break;
                                        }
                                        else if(read_.IndexOf("fail")!=-1)
                                        {
                                            resultstr = false;
                                            break;
                                        }
                                        else if (timeout < 0)
                                        {
                                            System.Console.WriteLine("超时退");
                                            resultstr = false;
                                            break;
                                        }
                                        else if (upg_ing == 2)
                                        {
                                            upg_ing = 2;
                                            up_status = 2;
                                            break;
                                        }
                                        timeout--;
                                        
                                        Tool.Util.delayMs(1);
                                    }
                                    // While the counter is below 3, the last packet is sent again
                                    // on the next pass, unless a stop was requested, which the
                                    // check at the top of that pass catches. Failures at counts 0,
                                    // 1 and 2 retry, and the fourth ends the run with
                                    // lang_ui_param268 in red.
                                    if (resultstr == false)
                                    {
                                        if (errorCount >= 3)
                                        {
                                            //升级失败
                                            step = STEP_CFG_A_UPDATE;
                                            UtilParam.serialOperateService.Serial.BaudRate = ConBaud;
                                            this.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    this.cb_isATCodeUse.IsEnabled = true;
                                                    this.cb_default_set.IsEnabled = true;
                                                    btn_upg.IsEnabled = true;
                                                    this.btn_stop_upg.IsEnabled = false;
                                                    BtnBrowerUpgFileUrl.IsEnabled = true;
                                                    UpgFileUrlEackPagSize.IsEnabled = true;
                                                    if (UtilParam.lang.Equals("en"))
                                                    {
                                                        lb_status.Content = Entity.Lang.LangEnglish.lang_ui_param268;
                                                    }
                                                    else
                                                    {
                                                        lb_status.Content = Entity.Lang.LangChinese.lang_ui_param268;
                                                    }
                                                    lb_status.Foreground = System.Windows.Media.Brushes.Red;
                                                }
                                                catch (Exception e1) { }
                                            }));
                                            upg_ing = 2;
                                            up_status = 2;
                                            return;
                                        }
                                        else
                                        {
                                            errorCount++;
                                            step = STEP_CFG_B_UPDATE;
                                            //重发
                                            break;
                                        }
                                    }
                                }
                                // Reached only when the packet did not fail a reply wait, so each
                                // packet that gets through resets the retry count.
                                errorCount = 0;
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    try
                                    {
                                        // Once a packet is through, the label counts it: index 4
                                        // of 10 now reads "5/10", with the bar at 50.
                                        this.lb_prograss.Content = (firm_cur_num+1) + "/" + pageSize;
                                        this.UpgFileProgressBar.Value = 100 * ((firm_cur_num + 1) / (double)pageSize);
                                    }
                                    catch (Exception e1) { }
                                }));
                                // The last packet leads to step C instead of an increment, so
                                // firm_cur_num never passes pageSize - 1 and the copy above stays
                                // inside binchar.
                                if (firm_cur_num == (pageSize - 1))
                                {
                                    step = STEP_CFG_C_UPDATE;
                                }
                                else
                                {
                                    //小于最大的才自增加一
                                    firm_cur_num++;
                                }

                                
                                break;
                            }
                        case STEP_CFG_C_UPDATE:
                            {
                                //以原来的波特率等待设备响应
                                UtilParam.serialOperateService.Serial.BaudRate = ConBaud;
                                // Step C reads at ConBaud, the rate in use before the run.
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    try
                                    {
                                        if (UtilParam.lang.Equals("en"))
                                        {
                                            lb_status.Content = Entity.Lang.LangEnglish.lang_ui_param269;
                                        }
                                        else
                                        {
                                            lb_status.Content = Entity.Lang.LangChinese.lang_ui_param269;
                                        }
                                        lb_status.Foreground = System.Windows.Media.Brushes.Blue;
                                    }
                                    catch (Exception e1) { }
                                }));
                                //等待设备复位
                                for (int i = 0; i < 15; i++)
                                {
                                    // The short pre-wait is 15 delay ticks, and it checks for a
                                    // stop on each one.
                                    if (upg_ing == 2)
                                    {
                                        upg_ing = 2;
                                        up_status = 2;
                                        return;
                                    }
                                    Util.delayMs(1);
                                }
                                string read_ = "";
                                int sizeq = 0;
                                // Waits up to UtilParam.revTimeOut + 1 ticks for "success". read_
                                // starts empty on each pass, so text read during an earlier pass
                                // is not kept.
                                int timeout = UtilParam.revTimeOut;
                                Boolean resultstr = false;
                                string descstr = "success";
                                while (true)
                                {
                                    sizeq = UtilParam.ringBufferRev.Count;
                                    if (sizeq > 0)
                                    {
                                        for (int i = 0; i < sizeq; i++)
                                        {
                                            read_ += ((char)UtilParam.ringBufferRev.Dequeue());
                                        }
                                    }
                                    if (read_.IndexOf(descstr) != -1)
                                    {
                                        resultstr = true;
                                        break;
                                    }
                                    else if (timeout < 0)
                                    {
                                        System.Console.WriteLine("超时退");
                                        resultstr = false;
                                        break;
                                    }
                                    else if (upg_ing == 2)
                                    {
                                        upg_ing = 2;
                                        up_status = 2;
                                        break;
                                    }
                                    timeout--;
                                    
                                    Tool.Util.delayMs(1);
                                }

                                // Without "success" (timeout or stop), step stays C and the next
                                // pass waits again. There is no retry limit here, so only a reply
                                // or a stop leaves step C.
                                if (resultstr == true)
                                {
                                    //响应成功
                                    step = STEP_CFG_D_UPDATE;
                                    // A pause of UtilParam.packageIntervalPeriod comes before step
                                    // D starts.
                                    Tool.Util.delayMs(UtilParam.packageIntervalPeriod);
                                }
                                else
                                {
                                    break;
                                }
                                break;
                            }
                        case STEP_CFG_D_UPDATE:
                            {
                                //进入AT模式模式，判断模式
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    try
                                    {
                                        if (UtilParam.lang.Equals("en"))
                                        {
                                            lb_status.Content = Entity.Lang.LangEnglish.lang_ui_param270;
                                        }
                                        else
                                        {
                                            lb_status.Content = Entity.Lang.LangChinese.lang_ui_param270;
                                        }
                                        lb_status.Foreground = System.Windows.Media.Brushes.Blue;
                                    }
                                    catch (Exception e1) { }
                                }));
                                // Each try sleeps 1000 ms and then calls MainService.InAtMode. On
                                // false, the step repeats on the next pass with no limit. The
                                // sleep does not check the stop flag, so a stop here can take up
                                // to a second to act.
                                Thread.Sleep(1000);
                                Boolean bres = MainService.InAtMode();
                                if (bres)
                                {
                                    step = STEP_CFG_E_UPDATE;
                                }
                                break;
                            }
                        case STEP_CFG_E_UPDATE:
                            {
                                //是否恢复出厂设置
                                if (UtilParam.isUpgDefaultSet)
                                {
                                    string dts_resp = "";
                                    Boolean fbs_do = false;
                                    fbs_do = MainService.writeAT("AT+CLEAR\r\n", ref dts_resp, "", 0);
                                }
                                // A normal run ends here: the inputs are re-enabled,
                                // lang_ui_param271 shows in blue and both flags go to 2. The port
                                // stays at ConBaud from step C.
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    try
                                    {
                                        this.cb_isATCodeUse.IsEnabled = true;
                                        this.cb_default_set.IsEnabled = true;
                                        this.btn_upg.IsEnabled = true;
                                        this.btn_stop_upg.IsEnabled = false;
                                        this.BtnBrowerUpgFileUrl.IsEnabled = true;
                                        UpgFileUrlEackPagSize.IsEnabled = true;
                                        if (UtilParam.lang.Equals("en"))
                                        {
                                            lb_status.Content = Entity.Lang.LangEnglish.lang_ui_param271;
                                        }
                                        else
                                        {
                                            lb_status.Content = Entity.Lang.LangChinese.lang_ui_param271;
                                        }
                                        lb_status.Foreground = System.Windows.Media.Brushes.Blue;
                                    }
                                    catch (Exception e1) { }
                                }));
                                upg_ing = 2;
                                up_status = 2;
                                return;
                            }
                    }
                }
            }
            catch (Exception eq)
            {
                // Any exception from the loop lands here, such as a null binchar when pageSize is
                // computed or a port error. Exceptions inside the Dispatcher lambdas are caught
                // within them. The step is reset and the window goes back to idle with
                // lang_ui_param268 in red.
                step = STEP_CFG_A_UPDATE;
                UtilParam.serialOperateService.Serial.BaudRate = ConBaud;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        this.cb_isATCodeUse.IsEnabled = true;
                        this.cb_default_set.IsEnabled = true;
                        btn_upg.IsEnabled = true;
                        this.btn_stop_upg.IsEnabled = false;
                        BtnBrowerUpgFileUrl.IsEnabled = true;
                        UpgFileUrlEackPagSize.IsEnabled = true;
                        if (UtilParam.lang.Equals("en"))
                        {
                            lb_status.Content = Entity.Lang.LangEnglish.lang_ui_param268;
                        }
                        else
                        {
                            lb_status.Content = Entity.Lang.LangChinese.lang_ui_param268;
                        }
                        lb_status.Foreground = System.Windows.Media.Brushes.Red;
                    }
                    catch (Exception e1) { }
                }));
                up_status = 2;
                upg_ing = 2;
            }
        }
        /// <summary>
        /// Starts a run on a new thread once a file is loaded. It copies the default-settings
        /// choice into UtilParam, forces the AT check box on, disables every input except Stop and
        /// then starts upgBoot. The worker re-enables the inputs when it fails or succeeds, and
        /// Btn_stop_upg_Click does so after a stop.
        /// </summary>
        private void Btn_upg_Click(object sender, RoutedEventArgs e)
        {
            if (binchar == null || binchar.Length == 0)
            {
                if (UtilParam.lang.Equals("en"))
                {
                    lb_status.Content = Entity.Lang.LangEnglish.lang_ui_param272;
                }
                else
                {
                    lb_status.Content = Entity.Lang.LangChinese.lang_ui_param272;
                }
                lb_status.Foreground = System.Windows.Media.Brushes.Red;
                return;
            }
            else
            {
                UtilParam.isUpgDefaultSet = false;
                if (this.cb_default_set.IsChecked == true)
                {
                    UtilParam.isUpgDefaultSet = true;
                }
                UtilParam.isUseATCode = true;
                this.cb_isATCodeUse.IsChecked = true;
                this.cb_default_set.IsEnabled = true;
                lb_status.Content = "";
                lb_status.Foreground = System.Windows.Media.Brushes.Blue;
                this.cb_isATCodeUse.IsEnabled = false;
                this.cb_default_set.IsEnabled = false;
                this.btn_upg.IsEnabled = false;
                this.BtnBrowerUpgFileUrl.IsEnabled = false;
                UpgFileUrlEackPagSize.IsEnabled = false;
                this.btn_stop_upg.IsEnabled = true;

                // upg_ing must leave 2 before the thread starts, or upgBoot would return at its
                // first check.
                upg_ing = 1;
                up_status = 0;

                thread_upg=new Thread(upgBoot);
                thread_upg.Start();
            }
        }

        private void Btn_stop_upg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This sets the stop flag that the worker thread checks, then waits for the worker
                // to end, still running the worker's Dispatcher calls meanwhile.
                upg_ing = 2;
                // Skipped when no run was started or the thread has already ended. This loop runs
                // on the UI thread, so without the Background-priority Invoke the worker would
                // block in its own Dispatcher.Invoke and the wait would never finish.
                while (thread_upg != null && thread_upg.IsAlive)
                {
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => { }));
                }
            }
            catch (Exception e1) { }
            // This already runs on the Dispatcher thread, so the Invoke runs at once. It shows
            // lang_ui_param273 even when the worker had already ended with its own message, and
            // this also happens when the close button calls this method.
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    this.cb_isATCodeUse.IsEnabled = true;
                    this.cb_default_set.IsEnabled = true;
                    BtnBrowerUpgFileUrl.IsEnabled = true;
                    btn_upg.IsEnabled = true;
                    this.btn_stop_upg.IsEnabled = false;
                    UpgFileUrlEackPagSize.IsEnabled = true;
                    if (UtilParam.lang.Equals("en"))
                    {
                        lb_status.Content = Entity.Lang.LangEnglish.lang_ui_param273;
                    }
                    else
                    {
                        lb_status.Content = Entity.Lang.LangChinese.lang_ui_param273;
                    }
                    lb_status.Foreground = System.Windows.Media.Brushes.Blue;
                }
                catch (Exception e1) { }
            }));
        }

        private void Btn_test_Click(object sender, RoutedEventArgs e)
        {
            // Aborts the worker thread. The button is collapsed in the constructor, and thread_upg
            // stays null until the first start.
            thread_upg.Abort();
        }

        
    }
}

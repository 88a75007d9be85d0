/*
 * Runs the main window's debug, production and cloud actions, with shared state kept in static
 * UtilParam fields. Long device or cloud actions are guarded by UtilParam.workStatus: a click
 * returns at once while it is 1 and refuses to start unless UtilParam.conStatus is 1. Otherwise
 * the click sets workStatus to 1, disables the buttons and runs the work on a new thread;
 * DelDev_cloud_m clears workStatus and re-enables the buttons on each path it exits by.
 * DelDev_cloud_m gets a serial number from the device over the serial port, or takes one already
 * entered, hashes it with the production key and posts both to the cloud service. Most settings
 * handlers reuse the one otherSetFrm: they hide the child frames and the frame's panels, pick a
 * panel type, set the title and size, place the frame against this window, then show it and reveal
 * that panel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Enum;
using MiniDtu_Pro.Frm;
using MiniDtu_Pro.Service;
using MiniDtu_Pro.Tool;
using MiniDtu_Pro.View;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;
namespace MiniDtu_Pro
{
    public partial class MainWindow : Window
    {
        #region delDSCloudProCode
        /// <summary>
        /// Runs on a worker thread started by a click handler. The serial number comes from the
        /// device when UtilParam.isDelBySN is false, and from UtilParam.delCloudSNStr when it is
        /// true; the key and the POST to the remove endpoint follow. Timeout, hashing failure,
        /// every response outcome and any exception all end with the buttons enabled and workStatus
        /// at 0.
        /// </summary>
        public void DelDev_cloud_m()
        {
            try
            {
                // Stays empty until one of the two branches fills it; both the key and the request
                // body are built from it.
                String serialNumber = "";
                if (!UtilParam.isDelBySN)
                {
                    //获取sn
                    {
                        // sendBufferCout is the write index; after the seven assignments it equals
                        // 7, the frame length.
                        int sendBufferCout = 0;
                        byte[] senDatatBuf = new byte[7];
                        senDatatBuf[sendBufferCout++] = 0x68;
                        senDatatBuf[sendBufferCout++] = 0x4A;
                        senDatatBuf[sendBufferCout++] = 0x52;
                        senDatatBuf[sendBufferCout++] = 0;
                        senDatatBuf[sendBufferCout++] = 0;
                        senDatatBuf[sendBufferCout++] = 0x45;
                        senDatatBuf[sendBufferCout++] = 0x2E;
                        String send_hex_str = "";
                        // The hex text only feeds the debug view; the raw bytes are what is
                        // written to the port.
                        send_hex_str = FormatConvert.ByteToHexStrTrim(senDatatBuf, senDatatBuf.Length);
                        if (viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][hex]", Brushes.Blue);
                        UIUtil.AddDebugText(send_hex_str, Brushes.Blue);
                        // This must come before Write: clearing the queue after the request could
                        // drop the first bytes of the reply.
                        UtilParam.ringBufferRev.Clear();
                        UtilParam.serialOperateService.Serial.Write(senDatatBuf, 0, senDatatBuf.Length);
                        int canBeRead = 0;
                        int times = UtilParam.revTimeOut;//读取超时
                        // Records which of the two break conditions ended the loop.
                        bool isOk = false;
                        // The reply is accepted once 53 bytes have arrived; bytes past them are
                        // not read.
                        int revByteSize = 53;
                        // revBuf keeps bytes across passes, so the size check tests the running
                        // total, not the bytes of one pass.
                        List<byte> revBuf = new List<byte>(); //实际缓冲区
                        while (true)
                        {
                            // Everything queued in the ring buffer is taken on each pass; it was
                            // emptied before the request, so the reply starts at offset 0.
                            canBeRead = UtilParam.ringBufferRev.Count;//接收了多少字节数据
                            if (canBeRead > 0) //这里可以放心的清空接收缓冲区
                            {
                                // Exactly canBeRead items are dequeued; bytes that arrive
                                // meanwhile stay queued for the next pass.
                                for (int k = 0; k < canBeRead; k++)
                                {
                                    revBuf.Add(UtilParam.ringBufferRev.Dequeue());
                                }
                            }
                            if (revBuf.Count >= revByteSize)
                            {
                                isOk = true;
                                break;
                            }
                            // times starts at UtilParam.revTimeOut and drops by one per pass with
                            // a 1 ms delay, so the wait is about revTimeOut ms.
                            if (times < 0)
                            {
                                // A partial reply held in revBuf at this point is dropped.
                                Console.WriteLine("超时退");
                                isOk = false;
                                break;
                            }
                            // With revTimeOut 100 the loop makes 101 one-millisecond waits (times
                            // 100 down to 0), then one more read before it breaks on times = -1.
                            times--;
                            Util.delayMs(1);
                        }
                        if (isOk)
                        {
                            serialNumber = "";
                            // Bytes 3 to 34 are read (k < 53 - 2 - 16 = 35), stopping at the first
                            // zero byte, so the serial number has at most 32 characters. Each byte
                            // is cast straight to a char with no text decoding. Example: bytes 3,
                            // 4 and 5 as 0x41, 0x42, 0x00 give "AB".
                            for (int k = 3; k < revByteSize - 2-16; k++) { if (revBuf[k] == 0) break; serialNumber += ((Char)revBuf[k]).ToString(); }
                            // Buttons are enabled here and again at the end of the method;
                            // workStatus stays 1 until the end.
                            write_lb_status("操作完成.", (System.Windows.Media.Color)ColorConverter.ConvertFromString("Blue"));
                            MainService.setBtnEnable(this, true);
                        }
                        else
                        {
                            // A timeout ends the operation before the server is contacted.
                            write_lb_status("操作超时.", (System.Windows.Media.Color)ColorConverter.ConvertFromString("Red"));
                            MainService.setBtnEnable(this, true);
                            UtilParam.workStatus = 0;
                            return;
                        }
                    }
                }
                else
                {
                    // No device exchange happens in this branch; the serial number entered
                    // elsewhere is used as it is.
                    serialNumber = UtilParam.delCloudSNStr;
                    UIUtil.AddDebugText("设备移除云中,SN:" + serialNumber, System.Windows.Media.Brushes.Orange);
                }
                write_lb_status("设备移除云中...", (System.Windows.Media.Color)ColorConverter.ConvertFromString("gray"));
                //获取KEY
                String str_temp = serialNumber + UtilParam.ProductionKey;
                // The hash input is the serial number with UtilParam.ProductionKey appended, as
                // UTF-8 bytes. The same serial number with a different production key gives a
                // different key.
                Byte[] encrytStr = Encoding.UTF8.GetBytes(str_temp);
                MD5CryptoServiceProvider md5_key;
                md5_key = new MD5CryptoServiceProvider();
                Byte[] compute_hash_result;
                compute_hash_result = md5_key.ComputeHash(encrytStr);
                if (compute_hash_result.Length != 16)
                {
                    write_lb_status("操作失败,请检查.", System.Windows.Media.Colors.Red);
                    UIUtil.AddDebugText("\r\n移除云操作失败(生成key失败),请检查.\r\n", System.Windows.Media.Brushes.Red);
                    MainService.setBtnEnable(this, true);
                    UtilParam.workStatus = 0;
                    return;
                }
                // The hash bytes become hex text and are lower-cased whatever case byteToHexStr
                // returns, so 16 bytes give a 32-character key.
                String key_str = FormatConvert.byteToHexStr(compute_hash_result).ToLower();
                // The body is built by concatenation, giving {"sn":"<serial>","key":"<key>"} with
                // both values inserted as they stand. The returned text is tested below.
                String result_json = HttpServer.createPost("/prod-api/iot/snManager/remove/", "{\"sn\":\"" + serialNumber + "\",\"key\":\"" + key_str + "\"}");
                // The tests run in order: empty text first, then the success phrase, then a
                // "code":200 field. Any other response is shown in full as a failure.
                if (result_json.Equals(""))
                {
                    write_lb_status("操作失败,请检查.", System.Windows.Media.Colors.Red);
                    UIUtil.AddDebugText(result_json, System.Windows.Media.Brushes.Red);
                    UIUtil.AddDebugText("\r\n移除云操作失败,请检查.\r\n", System.Windows.Media.Brushes.Red);
                }
                else if (result_json.IndexOf("操作成功") != -1)
                {
                    write_lb_status("设备已移除云.", System.Windows.Media.Colors.Blue);
                    UIUtil.AddDebugText("\r\n设备已移除云.\r\n", System.Windows.Media.Brushes.Blue);
                }
                else if (result_json.IndexOf("\"code\":200") != -1)
                {
                    write_lb_status("设备已删除云.", System.Windows.Media.Colors.Blue);
                    UIUtil.AddDebugText("\r\n设备已移除云.\r\n", System.Windows.Media.Brushes.Blue);
                }
                else
                {
                    UIUtil.AddDebugText(result_json, System.Windows.Media.Brushes.Red);
                    write_lb_status("操作失败,请检查KEY是否正确.", System.Windows.Media.Colors.Red);
                    UIUtil.AddDebugText("\r\n添加云操作失败,请检查KEY是否正确.\r\n", System.Windows.Media.Brushes.Red);
                }
                // Reached after any of the four response outcomes.
                MainService.setBtnEnable(this, true);
                UtilParam.workStatus = 0;
            }catch(Exception e)
            {
                // Exceptions from the serial write, the hashing or the HTTP call all end here,
                // with the message shown in the debug view.
                UIUtil.AddDebugText(e.Message, System.Windows.Media.Brushes.Red);
                write_lb_status("操作失败.", System.Windows.Media.Colors.Red);
                MainService.setBtnEnable(this, true);
                UtilParam.workStatus = 0;
            }
        }
        /// <summary>
        /// Runs on the UI thread. The workStatus check and the assignment of 1 both happen before
        /// the thread starts, so a second click while the worker runs returns at once.
        /// </summary>
        private void Dev_cloud_Click(object sender, RoutedEventArgs e)
        {
            //执行中退出
            if (UtilParam.workStatus == 1)
                return;
            if (UtilParam.conStatus != 1)
            {
                // Called from the dispatcher's own thread, Invoke runs the delegate directly
                // before returning.
                Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        viewModel.StatusText = ("设备未打开.");
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception)
                    {
                    }
                }));
                return;
            }
            UtilParam.workStatus = 1;
            MainService.setBtnEnable(this, false);
            // A new Thread is a foreground thread by default, so the process stays alive until the
            // worker ends.
            Thread thread = new Thread(Dev_cloud_m);
            thread.Start(); //线程开启
        }
        #endregion
        /// <summary>
        /// Creates a new DebugSetFrm on each click and shows it modeless, owned by this window.
        /// With Width 1000 and Height 700 the frame gets Left = Wx + 500 - 295 = Wx + 205 and Top =
        /// 350 - 195 + 100 = 255.
        /// </summary>
        private void Menu_debug_set_Click(object sender, RoutedEventArgs e)
        {
            DebugSetFrm debugSetFrm = new DebugSetFrm();
            debugSetFrm.Width = 590;
            debugSetFrm.Height = 390;
            double Wx = 0;
            double Hx = 0;
            // When the window is maximized, Wx stays 0. Hx is never changed, so Top is measured
            // from the screen's top edge and not from this window's Top.
            if (WindowState != WindowState.Maximized)
            {
                Wx = this.Left;
            }
            else
            {
            }
            debugSetFrm.setTitle("调试设置");
            // The int cast truncates the whole sum. For example, Wx 0 and Width 1001 give 500.5 -
            // 295 = 205.5, which becomes 205.
            debugSetFrm.Left = (int)((Wx) + this.Width / 2 - debugSetFrm.Width / 2);
            debugSetFrm.Top = (int)((Hx) + this.Height / 2 - debugSetFrm.Height / 2 + 100);
            debugSetFrm.Owner = this;
            debugSetFrm.Show();
        }
        /// <summary>
        /// The flag is cleared first and set only when IsChecked is exactly true, so a null check
        /// state counts as not paused.
        /// </summary>
        private void Debug_rec_scroll_pause_Click(object sender, RoutedEventArgs e)
        {
            UtilParam.isScrollPaused = false;
            if (this.debug_rec_scroll_pause.IsChecked == true)
            {
                UtilParam.isScrollPaused = true;
            }
        }
        /// <summary>
        /// The same pattern as the pause flag: a null or false check state leaves isScroll false.
        /// </summary>
        private void Debug_rec_scroll_Click(object sender, RoutedEventArgs e)
        {
            UtilParam.isScroll = false;
            if (this.debug_rec_scroll.IsChecked == true)
            {
                UtilParam.isScroll = true;
            }
        }
        /// <summary>
        /// Checking the box opens a folder chooser and creates the log file in UtilParam.fs and
        /// UtilParam.sr. Unchecking closes them. isSaveDebugRec is true only after a folder has
        /// been chosen and false after cancel, close or failure.
        /// </summary>
        private void Debug_rec_save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.debug_rec_save.IsChecked == true)
                {
                    System.Windows.Forms.FolderBrowserDialog folderDlg = new System.Windows.Forms.FolderBrowserDialog();
                    //设置此次默认目录为上一次选中目录
                    folderDlg.SelectedPath = UtilParam.save_debug_rec_folder;
                    // Any language value other than "en" gets the Chinese description.
                    if (UtilParam.lang.Equals("en"))
                    {
                        folderDlg.Description = LangEnglish.lang_ui_param242;
                    }
                    else
                    {
                        folderDlg.Description = LangChinese.lang_ui_param242;
                    }
                    if (folderDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // OK with an empty path is handled like a cancel, plus a message box.
                        if (string.IsNullOrEmpty(folderDlg.SelectedPath))
                        {
                            this.debug_rec_save.IsChecked = false;
                            if (UtilParam.lang.Equals("en"))
                            {
                                System.Windows.MessageBox.Show(this, LangEnglish.lang_ui_param243, LangEnglish.lang_ui_param244);
                            }
                            else
                            {
                                System.Windows.MessageBox.Show(this, LangChinese.lang_ui_param243, LangChinese.lang_ui_param244);
                            }
                            UtilParam.isSaveDebugRec = false;
                            return;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        // Cancel leaves the earlier folder in UtilParam.save_debug_rec_folder
                        // unchanged.
                        this.debug_rec_save.IsChecked = false;
                        UtilParam.isSaveDebugRec = false;
                        return;
                    }
                    // isSaveDebugRec is set before the file is opened; if opening fails, the catch
                    // block clears it again.
                    UtilParam.save_debug_rec_folder = folderDlg.SelectedPath;
                    UtilParam.isSaveDebugRec = true;
                    //最后一次编译时间 记录
                    if (UtilParam.save_debug_rec_folder_url.Equals(""))
                    {
                        // A name is fetched only when none is held yet, so turning logging off and
                        // on again reuses the same file name. A null result becomes an empty name.
                        UtilParam.save_debug_rec_folder_url = Util.GetLastCompileTimeSave() ?? "";
                    }
                    // Folder F and name N give the path F\N.txt.
                    string save_url = UtilParam.save_debug_rec_folder + "\\" + UtilParam.save_debug_rec_folder_url + ".txt";
                    // A locked file makes the name be fetched once more and the path rebuilt. If
                    // the file is still locked, the open below throws and the catch block handles
                    // it.
                    if (Util.IsFileLocked(save_url))
                    {
                        UtilParam.save_debug_rec_folder_url = Util.GetLastCompileTimeSave() ?? "";
                        save_url = UtilParam.save_debug_rec_folder + "\\" + UtilParam.save_debug_rec_folder_url + ".txt";
                    }
                    // FileMode.Create truncates an existing file, so a reused name starts the log
                    // empty again.
                    UtilParam.fs = new FileStream(save_url, FileMode.Create, FileAccess.Write);
                    //写入
                    UtilParam.sr = new StreamWriter(UtilParam.fs, Encoding.GetEncoding("GB2312"));
                }
                else
                {
                    // The writer is closed before the stream so its buffered text is flushed
                    // first. StreamWriter.Close also closes fs, and the second Close has no
                    // further effect. If no writer exists yet, the exception goes to the catch
                    // block, which shows no status because the box is already unchecked.
                    UtilParam.isSaveDebugRec = false;
                    UtilParam.sr.Close();
                    UtilParam.fs.Close();
                }
            }
            catch (Exception er)
            {
                // The null checks cover a failure that happens before either object was created.
                UtilParam.isSaveDebugRec = false;
                if (UtilParam.sr != null) UtilParam.sr.Close();
                if (UtilParam.fs != null) UtilParam.fs.Close();
                // A log file that could not be made leaves the box unchecked, with the cause shown.
                if (this.debug_rec_save.IsChecked == true)
                {
                    this.debug_rec_save.IsChecked = false;
                    write_lb_status(er.Message, Colors.Red);
                }
            }
        }
        /// <summary>
        /// Sets up the shared frame's locate panel at 500 by 202, shows it and makes the panel
        /// visible. Top is Height / 2 from the screen top, since Hx is 0.
        /// </summary>
        private void LocationSet_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The hide calls come first so the frame opens with only the panel chosen below.
            setChildFrmHide();
            otherSetFrm.setCtrHide();
            otherSetFrm.ctrTypeEnum = OtherSetFrmCtrTypeEnum.locate;
            // The frame is hidden while its type, size and position change, and the later Show
            // brings it back.
            otherSetFrm.Hide();
            if (UtilParam.lang.Equals("en"))
            {
                otherSetFrm.setTitle(LangEnglish.lang_ui_param245);
            }
            else
            {
                otherSetFrm.setTitle(LangChinese.lang_ui_param245);
            }
            otherSetFrm.Width = 500;
            otherSetFrm.Height = 202;
            double Wx = 0;
            double Hx = 0;
            if (WindowState != WindowState.Maximized)
            {
                Wx = this.Left;
            }
            else
            {
            }
            otherSetFrm.Left = (int)((Wx) + this.Width / 2 - otherSetFrm.Width / 2);
            otherSetFrm.Top = (int)((Hx) + this.Height / 2);
            otherSetFrm.Owner = this;
            otherSetFrm.Show();
            otherSetFrm.locate.Visibility = System.Windows.Visibility.Visible;
        }
        #region 定位设置
        /// <summary>
        /// The parameterless overload does the same setup at 450 wide but ends after setting Owner.
        /// It neither shows the frame nor makes the locate panel visible.
        /// </summary>
        private void LocationSet_MouseLeftButtonDown()
        {
            setChildFrmHide();
            otherSetFrm.setCtrHide();
            otherSetFrm.ctrTypeEnum = OtherSetFrmCtrTypeEnum.locate;
            otherSetFrm.Hide();
            if (UtilParam.lang.Equals("en"))
            {
                otherSetFrm.setTitle(LangEnglish.lang_ui_param245);
            }
            else
            {
                otherSetFrm.setTitle(LangChinese.lang_ui_param245);
            }
            otherSetFrm.Width = 450;
            otherSetFrm.Height = 202;
            double Wx = 0;
            double Hx = 0;
            if (WindowState != WindowState.Maximized)
            {
                Wx = this.Left;
            }
            else
            {
            }
            otherSetFrm.Left = (int)((Wx) + this.Width / 2 - otherSetFrm.Width / 2);
            otherSetFrm.Top = (int)((Hx) + this.Height / 2);
            otherSetFrm.Owner = this;
        }
        #endregion
        #region 串口数据缓冲设置
        /// <summary>
        /// Opens the serial data buffer panel at 360 by 138. Unlike Pmconf_Click, it has no busy or
        /// connection check.
        /// </summary>
        private void SerialPortDataBufferSet_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            setChildFrmHide();
            otherSetFrm.setCtrHide();
            otherSetFrm.ctrTypeEnum = OtherSetFrmCtrTypeEnum.SerialPortDataBufferSet;
            otherSetFrm.Hide();
            if (UtilParam.lang.Equals("en"))
            {
                otherSetFrm.setTitle(LangEnglish.lang_ui_param246);
            }
            else
            {
                otherSetFrm.setTitle(LangChinese.lang_ui_param246);
            }
            otherSetFrm.Width = 360;
            otherSetFrm.Height = 138;
            double Wx = 0;
            double Hx = 0;
            if (WindowState != WindowState.Maximized)
            {
                Wx = this.Left;
            }
            else
            {
            }
            otherSetFrm.Left = (int)((Wx) + this.Width / 2 - otherSetFrm.Width / 2);
            otherSetFrm.Top = (int)((Hx) + this.Height / 2);
            otherSetFrm.Owner = this;
            otherSetFrm.Show();
            otherSetFrm.serialPortDataBufferSet.Visibility = System.Windows.Visibility.Visible;
        }
        #endregion
        #region 产品参数设置
        /// <summary>
        /// Opens the product parameter panel only for an idle, connected device. The refusal
        /// message is localized, unlike the cloud handlers below.
        /// </summary>
        private void Pmconf_Click(object sender, RoutedEventArgs e)
        {
            //执行中退出
            if (UtilParam.workStatus == 1)
                return;
            if (UtilParam.conStatus != 1)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            viewModel.StatusText = LangEnglish.lang_ui_param224;
                        }
                        else
                        {
                            viewModel.StatusText = LangChinese.lang_ui_param224;
                        }
                        viewModel.StatusTextForeground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception)
                    {
                    }
                }));
                return;
            }
            setChildFrmHide();
            otherSetFrm.setCtrHide();
            otherSetFrm.ctrTypeEnum = OtherSetFrmCtrTypeEnum.pmconf;
            otherSetFrm.Hide();
            if (UtilParam.lang.Equals("en"))
            {
                otherSetFrm.setTitle(LangEnglish.lang_ui_param247);
            }
            else
            {
                otherSetFrm.setTitle(LangChinese.lang_ui_param247);
            }
            otherSetFrm.Width = 360;
            otherSetFrm.Height = 330;
            double Wx = 0;
            double Hx = 0;
            if (WindowState != WindowState.Maximized)
            {
                Wx = this.Left;
            }
            else
            {
            }
            // The frame's mode selection handler is called directly, with null arguments, before
            // the frame is shown.
            otherSetFrm.PMMODE_SelectionChanged(null, null);
            otherSetFrm.Left = (int)((Wx) + this.Width / 2 - otherSetFrm.Width / 2);
            otherSetFrm.Top = (int)((Hx) + this.Height / 2);
            otherSetFrm.Owner = this;
            otherSetFrm.Show();
            otherSetFrm.pmconf.Visibility = System.Windows.Visibility.Visible;
        }
        #endregion
        #region 二维码相关
        /// <summary>
        /// Uses the same busy and connection gate as Dev_cloud_Click and starts the same
        /// Dev_cloud_m worker.
        /// </summary>
        private void ShowProCode_Click(object sender, RoutedEventArgs e)
        {
            //执行中退出
            if (UtilParam.workStatus == 1)
                return;
            if (UtilParam.conStatus != 1)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        viewModel.StatusText = ("设备未打开.");
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception)
                    {
                    }
                }));
                return;
            }
            UtilParam.workStatus = 1;
            MainService.setBtnEnable(this, false);
            Thread thread = new Thread(Dev_cloud_m);
            thread.Start(); //线程开启
        }
        /// <summary>
        /// Uses the same gate but starts AddDev_cloud_m.
        /// </summary>
        private void AddCloud_Click(object sender, RoutedEventArgs e)
        {
            //执行中退出
            if (UtilParam.workStatus == 1)
                return;
            if (UtilParam.conStatus != 1)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        viewModel.StatusText = ("设备未打开.");
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception)
                    {
                    }
                }));
                return;
            }
            UtilParam.workStatus = 1;
            MainService.setBtnEnable(this, false);
            Thread thread = new Thread(AddDev_cloud_m);
            thread.Start(); //线程开启
        }

        /// <summary>
        /// mode_print is assigned before the thread starts. This handler sets it to 0 and
        /// PrintProCodeUnify_Click sets it to 1; both run Send_Dev_cloud_m.
        /// </summary>
        private void PrintProCode_Click(object sender, RoutedEventArgs e)
        {
            //执行中退出
            if (UtilParam.workStatus == 1)
                return;
            if (UtilParam.conStatus != 1)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        viewModel.StatusText = ("设备未打开.");
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception)
                    {
                    }
                }));
                return;
            }
            mode_print = 0;
            UtilParam.workStatus = 1;
            MainService.setBtnEnable(this, false);
            Thread thread = new Thread(Send_Dev_cloud_m);
            thread.Start(); //线程开启
        }
        /// <summary>
        /// Differs from PrintProCode_Click only in setting mode_print to 1.
        /// </summary>
        private void PrintProCodeUnify_Click(object sender, RoutedEventArgs e)
        {
            //执行中退出
            if (UtilParam.workStatus == 1)
                return;
            if (UtilParam.conStatus != 1)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        viewModel.StatusText = ("设备未打开.");
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception)
                    {
                    }
                }));
                return;
            }
            mode_print = 1;
            UtilParam.workStatus = 1;
            MainService.setBtnEnable(this, false);
            Thread thread = new Thread(Send_Dev_cloud_m);
            thread.Start(); //线程开启
        }
        #endregion
        /// <summary>
        /// Has no busy or connection check, because it only edits settings. Top subtracts half the
        /// frame height, so with Height 700 the frame's Top is 350 - 75 = 275. The key and server
        /// text boxes are filled after Show from UtilParam.ProductionKey and HttpServer.baseUrl.
        /// </summary>
        private void SetProKey_Click(object sender, RoutedEventArgs e)
        {
            otherSetFrm.ctrTypeEnum = OtherSetFrmCtrTypeEnum.productSetCloudKey;
            MainService.ctr_show();
            otherSetFrm.setCtrHide();
            otherSetFrm.Hide();
            otherSetFrm.setTitle("设置上传云相关");
            otherSetFrm.Width = 360;
            otherSetFrm.Height = 150;
            double Wx = 0;
            double Hx = 0;
            if (WindowState != WindowState.Maximized)
            {
                Wx = this.Left;
            }
            else
            {
            }
            otherSetFrm.Left = (int)((Wx) + this.Width / 2 - otherSetFrm.Width / 2);
            otherSetFrm.Top = (int)((Hx) + this.Height / 2 - otherSetFrm.Height / 2);
            otherSetFrm.Owner = this;
            otherSetFrm.Show();
            otherSetFrm.ProductionKey.Text = UtilParam.ProductionKey;
            otherSetFrm.productSetCloudKey.Visibility = System.Windows.Visibility.Visible;
            otherSetFrm.ContainerShow.Visibility = System.Windows.Visibility.Visible;
            otherSetFrm.ProductionServer.Text = HttpServer.baseUrl;
        }
        #region MQTTSSL相关
        /// <summary>
        /// Returns at once only when IsChecked is exactly false; a null check state still opens the
        /// frame.
        /// </summary>
        private void MQTTSSLENSet_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (MQTTSSLEN.IsChecked == false)
            {
                return;
            }
            otherSetFrm.ctrTypeEnum = OtherSetFrmCtrTypeEnum.MQTTSSLVerificationMode;
            MainService.ctr_show();
            otherSetFrm.setCtrHide();
            otherSetFrm.Hide();
            if (UtilParam.lang.Equals("en"))
            {
                otherSetFrm.setTitle(LangEnglish.lang_ui_param248);
            }
            else
            {
                otherSetFrm.setTitle(LangChinese.lang_ui_param248);
            }
            otherSetFrm.Width = 590;
            otherSetFrm.Height = 240;
            double Wx = 0;
            double Hx = 0;
            if (WindowState != WindowState.Maximized)
            {
                Wx = this.Left;
            }
            else
            {
            }
            // The same selected index is passed to the frame and used below to pick the channel
            // whose MQTT SSL settings are loaded.
            otherSetFrm.channel_cur = ChannelSelection.SelectedIndex;
            otherSetFrm.Left = (int)((Wx) + this.Width / 2 - otherSetFrm.Width / 2);
            otherSetFrm.Top = (int)((Hx) + this.Height / 2);
            otherSetFrm.Owner = this;
            otherSetFrm.Show();
            otherSetFrm.MQTTSSLVerificationMode.Visibility = System.Windows.Visibility.Visible;
            otherSetFrm.ContainerShow.Visibility = System.Windows.Visibility.Visible;
            // The mode text maps to the combo index: "PEER" gives 1, "ALL" gives 2, and any other
            // value, empty included, gives 0. Equals is case-sensitive, so "peer" gives 0.
            if (UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSSLCRTVerificationMode.Equals("PEER"))
            {
                otherSetFrm.MQTTSSLCRTVerificationMode.SelectedIndex = 1;
            }
            else if (UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSSLCRTVerificationMode.Equals("ALL"))
            {
                otherSetFrm.MQTTSSLCRTVerificationMode.SelectedIndex = 2;
            }
            else
            {
                otherSetFrm.MQTTSSLCRTVerificationMode.SelectedIndex = 0;
            }
            // The certificate, key and password texts for the selected channel are copied into the
            // frame's boxes as stored.
            otherSetFrm.MQTTSSLCRTCACert.Text = UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSSLCRTCACert;
            otherSetFrm.MQTTSSLCRTClientCert.Text = UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSSLCRTClientCert;
            otherSetFrm.MQTTSSLCRTSecretKey.Text = UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSSLCRTSecretKey;
            otherSetFrm.MQTTSSLCRTPassword.Text = UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSSLCRTPassword;
            // The selection handler is called with null arguments only after the mode and every
            // text field are set.
            otherSetFrm.MQTTSSLCRTVerificationMode_SelectionChanged(null, null);
        }
        #endregion

        /// <summary>
        /// Converts RegisterData.Text in place when the box is toggled. IsChecked + "" stores
        /// "True" or "False" as text in the channel's register packet entity.
        /// </summary>
        private void RegisterDataHEX_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                write_lb_status("", Colors.Blue);
                // The flag is written before the conversion; on odd-length input it is set back to
                // "True" below.
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.isHex = RegisterDataHEX.IsChecked + "";
                // Spaces are removed from hex text, so "41 42" and "4142" are both read as 2
                // bytes; plain text keeps its spaces.
                string str = RegisterData.Text.Replace(" ", "");
                // Checked means plain text is turned into hex. The box's full text, spaces
                // included, is encoded, not the space-stripped str. For example, "AB" becomes the
                // hex of 0x41 0x42 in ByteToHexStr's format.
                if (RegisterDataHEX.IsChecked == true)
                {
                    // 将key字符串转换成字节数组
                    byte[] keyBytes = Encoding.UTF8.GetBytes(RegisterData.Text);
                    RegisterData.Text = FormatConvert.ByteToHexStr(keyBytes, keyBytes.Length);
                }
                else
                {
                    // Odd-length hex is rejected and the text is left as it was, still hex.
                    if ((str.Length % 2) != 0)
                    {
                        // Setting IsChecked in code raises Checked but not Click, so this handler
                        // does not run again. The stored flag is reset to match.
                        RegisterDataHEX.IsChecked = true;
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.isHex = "True";
                        if (UtilParam.lang.Equals("en"))
                        {
                            write_lb_status(LangEnglish.lang_ui_param249, Colors.Red);
                        }
                        else
                        {
                            write_lb_status(LangChinese.lang_ui_param249, Colors.Red);
                        }
                        return;
                    }
                    else
                    {
                        // StrToHexByte gets the text with spaces removed.
                        byte[] bytes = FormatConvert.StrToHexByte(str);
                        // UTF-8, as the text was encoded: E4B8AD gives "中".
                        RegisterData.Text = Encoding.UTF8.GetString(bytes);
                    }
                }
            }
            catch (Exception)
            {
                // When StrToHexByte or the decoding throws, the text stays unchanged and the isHex
                // value written above stays as it is; only the status shows the error.
                if (UtilParam.lang.Equals("en"))
                {
                    write_lb_status(LangEnglish.lang_ui_param249, Colors.Red);
                }
                else
                {
                    write_lb_status(LangChinese.lang_ui_param249, Colors.Red);
                }
            }
        }

        /// <summary>
        /// Does the same as RegisterDataHEX_Click for the jump/heartbeat payload.
        /// </summary>
        private void JumpDataHEX_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                write_lb_status("", Colors.Blue);
                // As for the register payload, the flag is written before any conversion.
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.isHex = JumpDataHEX.IsChecked + "";
                string str = JumpData.Text.Replace(" ", "");
                // The full JumpData text, spaces included, is encoded to UTF-8 before it is turned
                // into hex.
                if (JumpDataHEX.IsChecked == true)
                {
                    // 将key字符串转换成字节数组
                    byte[] keyBytes = Encoding.UTF8.GetBytes(JumpData.Text);
                    JumpData.Text = FormatConvert.ByteToHexStr(keyBytes, keyBytes.Length);
                }
                else
                {
                    // An odd length means a nibble is missing, so the text is left unchanged, still
                    // hex, and the status shows an error.
                    if ((str.Length % 2) != 0)
                    {
                        // The checkbox and the stored flag are both reset so they still match the
                        // hex text left in the box.
                        JumpDataHEX.IsChecked = true;
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.isHex = "True";
                        if (UtilParam.lang.Equals("en"))
                        {
                            write_lb_status(LangEnglish.lang_ui_param249, Colors.Red);
                        }
                        else
                        {
                            write_lb_status(LangChinese.lang_ui_param249, Colors.Red);
                        }
                        return;
                    }
                    else
                    {
                        byte[] bytes = FormatConvert.StrToHexByte(str);
                        // Byte sequences that are not valid UTF-8 decode to U+FFFD, so arbitrary
                        // hex may not give back the same bytes when it is converted to hex again.
                        JumpData.Text = Encoding.UTF8.GetString(bytes);
                    }
                }
            }
            catch (Exception)
            {
                // Reached when parsing or decoding throws; the text is left as it was before the
                // click.
                if (UtilParam.lang.Equals("en"))
                {
                    write_lb_status(LangEnglish.lang_ui_param249, Colors.Red);
                }
                else
                {
                    write_lb_status(LangChinese.lang_ui_param249, Colors.Red);
                }
            }
        }
    }
}

/*
 * Moves the device configuration held in UtilParam.devEntity to and from disk as a hex text file.
 * It also handles smaller window actions: copying device identifiers to the clipboard, stopping
 * the running operation, a serial-port product test, a hidden-control click counter and
 * decimal-only text entry. Long operations run on worker threads and reach WPF controls through
 * Dispatcher.Invoke. The threads share state through UtilParam: workStatus marks an operation in
 * progress, is_stop_work asks it to end, and conStatus must equal 1 before import or export
 * starts. Export serializes DevEntity and writes its bytes as hex pairs, and import reverses those
 * steps, so both must use the same Util serialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Threading;
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Tool;
using MiniDtu_Pro.Service;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Entity.ConEntity;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace MiniDtu_Pro
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 从文件导入设置
        /// </summary>
        public void ImportSet_m()
        {
            // Runs on the STA worker that ImportSet_Click starts. A failure below ends in the
            // outer catch, which shows the red lang_ui_param253 status; that includes a file that
            // does not turn back into a DevEntity.
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();//选择文件界面
                openFileDialog.Multiselect = false;//设置成true表示可选择多个文件，false表示只能选择单个文件
                // The title and filter use the same lang_ui_param250/251 strings as the export
                // dialog, so both dialogs offer the same file types.
                openFileDialog.Title = (UtilParam.lang.Equals("en")) ? LangEnglish.lang_ui_param250 : LangChinese.lang_ui_param250;//选择界面的标题
                openFileDialog.Filter = (UtilParam.lang.Equals("en")) ? LangEnglish.lang_ui_param251 : LangChinese.lang_ui_param251;
                string filePath = "";
                if (openFileDialog.ShowDialog() == true)
                {
                    filePath = openFileDialog.FileName;             //文件名
                }
                else
                {
                    // Cancelling the dialog ends the import with no status change and leaves
                    // devEntity untouched.
                    return;
                }
                if (filePath.Equals(""))
                {
                    return;
                }
                string data = "";
                try
                {
                    // Lines are joined without their breaks, so a trailing newline from the export
                    // never reaches the hex parser. A read error is swallowed here, and parsing
                    // continues with whatever text was collected.
                    StreamReader sr = new StreamReader(filePath, System.Text.Encoding.UTF8);//读取指定路径的文件（）
                    string str = "";//定义变量str接收读取的一行文
                    while ((str = sr.ReadLine()) != null)
                    {
                        //遍历整个文件将读取的数据拼接起来
                       
                        data += str.ToString();          //拼接数据
                    }
                    sr.Close();
                }
                catch (Exception)
                {
                }

                // Each two-character chunk becomes one byte. For example, "0A1F" splits into "0A"
                // and "1F", giving 0x0A and 0x1F; only the first byte that StrToHexByte returns is
                // kept for each chunk.
                string[] msg_arr_tmp = Util.SplitByLen(data, 2);
                byte[] msg_arr_tmp2 = new byte[msg_arr_tmp.Length];
                for (int i = 0; i < msg_arr_tmp.Length; i++)
                {
                    byte[] msg_arr_tmp3 = FormatConvert.StrToHexByte(msg_arr_tmp[i]);
                    msg_arr_tmp2[i] = msg_arr_tmp3[0];
                }
                // The cast replaces the whole shared configuration object at once. A payload that
                // deserializes to another type throws before the assignment, so devEntity keeps
                // its old value and no UI update happens.
                UtilParam.devEntity = (DevEntity)Util.BytesToObject(msg_arr_tmp2);
                // Control updates must run on the UI thread. Invoke blocks this worker until they
                // finish, so the view is reset before SetParameterValues fills it.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        // Switching to index 1 and back to 0 makes the selection really change
                        // even when index 0 was already selected, so a selection change is raised
                        // for the new configuration.
                        ChannelSelection.SelectedIndex = 1;
                        ChannelSelection.SelectedIndex = 0;
                        Rb_channel_a_Click(null, null);
                        ProgressBar_set.Height = new GridLength(0);       //进度条隐藏
                        DevCodeSet_SizeChanged(null, null);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }));
                // Runs only after the dispatcher block returns, so the controls reset above are
                // then filled from the imported devEntity.
                MainService.SetParameterValues();   //更新界面
                // Keeps a separate deep copy of the imported configuration in
                // devEntitRecordConfig, so later edits to devEntity do not alter it.
                UtilParam.devEntitRecordConfig = Util.DeepCopy(UtilParam.devEntity);
                if (UtilParam.lang.Equals("en"))
                {
                    write_lb_status(LangEnglish.lang_ui_param252, Colors.Blue);
                }
                else
                {
                    write_lb_status(LangChinese.lang_ui_param252, Colors.Blue);
                }
            }
            catch (Exception)
            {
                 
                // Reached from any failure in the dialog, parsing or UI refresh. The message is
                // set on the view model on the UI thread, and an error while setting it is
                // ignored.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {

                        if (UtilParam.lang.Equals("en"))
                        {
                            viewModel.StatusText = LangEnglish.lang_ui_param253;
                        }
                        else
                        {
                            viewModel.StatusText = LangChinese.lang_ui_param253;
                        }
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
        }


        /// <summary>
        /// 从文件导入设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportSet_Click(object sender, RoutedEventArgs e)
        {
            // While an operation is running (workStatus 1), import is refused silently, with no
            // status message.
            if (UtilParam.workStatus == 1)
            {
                return;
            }
            // Import needs an active connection (conStatus 1). Otherwise the red lang_ui_param224
            // status is shown and no thread starts.
            if (UtilParam.conStatus != 1)
            {
                this.Dispatcher.Invoke(new Action(() =>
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
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception)
                    {
                    }
                }));
                return;
            }

            // The import runs off the UI thread, so the click handler returns at once; ImportSet_m
            // reaches its controls through Dispatcher.Invoke.
            Thread ImportSet_n_ = new Thread(ImportSet_m);
            // The file dialog needs a single-threaded apartment.
            ImportSet_n_.SetApartmentState(ApartmentState.STA);
            ImportSet_n_.Start();
        }



        /// <summary>
        /// 导出设置到文件
        /// </summary>
        public void exportSet_m()
        {
            // Serializes the current configuration and writes it as one hex string. The outer
            // catch covers view copying, serialization and the dialog, and the inner one covers
            // file writing; both show the red lang_ui_param255 status.
            try
            {
                //保存配置(窗口中的串口设置与轮询列表一并写入).
                MainService.SetUartFromView(UtilParam.devEntity.uart, viewModel.DevConSerialView);
                MainService.SetPollChildren(UtilParam.devEntity.poll, UtilParam.pollChildrenCur);
                // Serialization runs only after the window's serial settings and poll list have
                // been copied into devEntity, so the file matches what the window shows.
                byte[] dataByte = Util.ObjectToBytes(UtilParam.devEntity);
                // This hex string is what ImportSet_m later cuts into two-character chunks, one
                // per byte.
                string hexStr = FormatConvert.ByteToHexStr(dataByte, dataByte.Length);
                // The 14-digit timestamp gives each suggested file name a value that differs from
                // one second to the next.
                string Time = DateTime.Now.ToString("yyyyMMddHHmmss");

                #region
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = (UtilParam.lang.Equals("en")) ? LangEnglish.lang_ui_param250 : LangChinese.lang_ui_param250;
                saveFileDialog1.Filter = (UtilParam.lang.Equals("en")) ? LangEnglish.lang_ui_param251 : LangChinese.lang_ui_param251;
                // The name is only a default: the user can change it, and the chosen path is used
                // as it is.
                saveFileDialog1.FileName = "IXRIVEX_" + Time + ".dc";
                string path = "";
                if (saveFileDialog1.ShowDialog() == true)
                {
                    path = saveFileDialog1.FileName;
                }
                else
                {
                    // Cancelling writes no file and shows no status message.
                    return;
                }

                if (path.Equals(""))
                {
                    return;
                }

                #endregion
                try
                {

                    // Both branches open the file with FileMode.Create, which truncates an
                    // existing file, so an old export is fully replaced. The existing-file branch
                    // ends the text with a line break, which the import's line-by-line read
                    // discards.
                    if (!System.IO.File.Exists(path))
                    {
                        System.IO.FileStream sw = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter writer = new System.IO.StreamWriter(sw);
                        writer.Write(hexStr);
                        sw.Flush();
                        writer.Close();
                        sw.Close();
                    }
                    else
                    {
                        System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
                        sw.WriteLine(hexStr);
                        sw.Close();
                        fs.Close();
                    }

                    // On success, the full path is shown in blue on the UI thread.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {

                            if (UtilParam.lang.Equals("en"))
                            {
                                viewModel.StatusText = LangEnglish.lang_ui_param254 + path + " .";

                            }
                            else
                            {
                                viewModel.StatusText = LangChinese.lang_ui_param254 + path + " .";

                            }
                            viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(0, 0, 255));
                        }
                        catch (Exception)
                        {
                        }
                    }));
                }
                catch (Exception)
                {
                    // A write error leaves the status red, without the path.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {

                            if (UtilParam.lang.Equals("en"))
                            {
                                viewModel.StatusText = LangEnglish.lang_ui_param255 + " .";
                            }
                            else
                            {
                                viewModel.StatusText = LangChinese.lang_ui_param255 + " .";
                            }
                            viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        }
                        catch (Exception)
                        {
                        }
                    }));
                }
            }
            catch (Exception)
            {
                // Errors before the file write, such as a failure while copying view values or
                // serializing, land here.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            viewModel.StatusText = LangEnglish.lang_ui_param255 + " .";
                        }
                        else
                        {
                            viewModel.StatusText = LangChinese.lang_ui_param255 + " .";
                        }
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// 导出设置到文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportSet_Click(object sender, RoutedEventArgs e)
        {
            // Same guards as ImportSet_Click: a silent return while busy, and the red
            // lang_ui_param224 status, here with " ." appended, when not connected.
            if (UtilParam.workStatus == 1)
            {
                return;
            }
            if (UtilParam.conStatus != 1)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {

                        if (UtilParam.lang.Equals("en"))
                        {
                            viewModel.StatusText = LangEnglish.lang_ui_param224 + " .";
                        }
                        else
                        {
                            viewModel.StatusText = LangChinese.lang_ui_param224 + " .";
                        }
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception)
                    {
                    }
                }));
                return;
            }

            // Export runs on its own thread, so the save dialog does not block the click handler.
            Thread exportSet_n_ = new Thread(exportSet_m);
            // The file dialog needs a single-threaded apartment.
            exportSet_n_.SetApartmentState(ApartmentState.STA);
            exportSet_n_.Start();
        }

         

        /// <summary>
        /// dev_imei控件单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dev_imei_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Focusing and selecting the whole text shows the user what was copied. The same
                // text goes to the clipboard, and a blue lang_ui_param256 line is added to the
                // debug log.
                this.dev_imei.Focus();
                this.dev_imei.SelectAll();
                string path = this.dev_imei.Text;
                Clipboard.SetDataObject(path);
                if (UtilParam.lang.Equals("en"))
                {
                    UIUtil.AddDebugText(LangEnglish.lang_ui_param256, Brushes.Blue);
                }
                else
                {

                    UIUtil.AddDebugText(LangChinese.lang_ui_param256, Brushes.Blue);
                }
                // Marking the event handled stops handlers later on the route from processing this
                // click.
                e.Handled = true;
            }
            catch (Exception)
            {
            }
        }
         

        /// <summary>
        /// Same copy-to-clipboard steps as the IMEI field, for dev_iccid, logging lang_ui_param257.
        /// As a Preview handler it runs before the TextBox's own bubbling handling of the click.
        /// </summary>
        private void Dev_iccid_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                this.dev_iccid.Focus();
                this.dev_iccid.SelectAll();
                string path = this.dev_iccid.Text;
                Clipboard.SetDataObject(path);
                if (UtilParam.lang.Equals("en"))
                {
                    UIUtil.AddDebugText(LangEnglish.lang_ui_param257, Brushes.Blue);
                }
                else
                {

                    UIUtil.AddDebugText(LangChinese.lang_ui_param257, Brushes.Blue);
                }
                // Marking the preview event handled also marks the paired bubbling
                // MouseLeftButtonDown as handled, so ordinary handlers of that click do not run.
                e.Handled = true;
            }
            catch (Exception)
            {
            }
        }

        private void Window_border_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// 暂停工作
        /// </summary>
        public void stopWork_m()
        {
            // Runs on the worker thread that StopOpera_Click starts, and blocks until the current
            // operation reports that it has ended.
            try
            {
                // Raising is_stop_work asks the running loop to quit; ProductTestM checks it on
                // each 50 ms poll.
                UtilParam.is_stop_work = true;
                // The wait has no timeout. It repeats the gray lang_ui_param258 status every 100
                // ms until the working thread sets workStatus to something other than 1.
                while (UtilParam.workStatus == 1) 
                {
                    if (UtilParam.lang.Equals("en"))
                    {
                        write_lb_status(LangEnglish.lang_ui_param258, Colors.Gray);
                    }
                    else
                    {
                        write_lb_status(LangChinese.lang_ui_param258, Colors.Gray);
                    }
                    Thread.Sleep(100);  
                     
                }
                // Cleared only after the worker has finished, so that worker cannot miss the
                // request, and the next operation starts with no stop request pending.
                UtilParam.is_stop_work = false ; 
                if (UtilParam.lang.Equals("en"))
                {
                    write_lb_status(LangEnglish.lang_ui_param259, Colors.Blue);
                }
                else
                {
                    write_lb_status(LangChinese.lang_ui_param259, Colors.Blue);
                }
                // Hides the progress bar on the UI thread, then calls DevCodeSet_SizeChanged
                // directly, the same way the import does.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        ProgressBar_set.Height = new GridLength(0);       //进度条隐藏
                        DevCodeSet_SizeChanged(null, null);
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// 暂停工作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StopOpera_Click(object sender, RoutedEventArgs e)
        {
            // There is nothing to stop when workStatus is 0.
            if (UtilParam.workStatus == 0)
            {
                return;
            }
            // The polling wait runs on its own thread, so the window stays responsive while it
            // waits. No dialog is shown, so no apartment state is set.
            Thread stopWork_n_ = new Thread(stopWork_m);
            stopWork_n_.Start();
        }

        private void Gps_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Same copy-to-clipboard steps as the other identifier fields, for gps, logging
                // lang_ui_param260.
                this.gps.Focus();
                this.gps.SelectAll();
                string path = this.gps.Text;
                Clipboard.SetDataObject(path);
                if (UtilParam.lang.Equals("en"))
                {
                    UIUtil.AddDebugText(LangEnglish.lang_ui_param260, Brushes.Blue);
                }
                else
                {

                    UIUtil.AddDebugText(LangChinese.lang_ui_param260, Brushes.Blue);
                }
                e.Handled = true;
            }
            catch (Exception)
            {
            }
        }

        private void ShowSet_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Counts clicks on this element. Clicks 11 to 20 show showProCode, addCloud and
            // setProKey, and the 21st hides them and resets the counter to 0, so the cycle starts
            // over. For example, after 10 clicks nothing is shown yet, the 11th reveals the
            // controls, and clicks 12 to 20 keep them visible.
            ShowSet_Ctr_++;
            if ((ShowSet_Ctr_ > 10) && (ShowSet_Ctr_ <= 20))
            {   
                showProCode.Visibility = Visibility.Visible;
                addCloud.Visibility = Visibility.Visible;
                setProKey.Visibility = Visibility.Visible;
            }
            else if(ShowSet_Ctr_ > 20)
            {   
                showProCode.Visibility = Visibility.Collapsed;
                addCloud.Visibility = Visibility.Collapsed;
                setProKey.Visibility = Visibility.Collapsed;
                ShowSet_Ctr_ = 0;
            }
            
        }

        private void Dev_sn_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Same copy-to-clipboard steps for dev_sn, logging lang_ui_param261.
                this.dev_sn.Focus();
                this.dev_sn.SelectAll();
                string path = this.dev_sn.Text;
                Clipboard.SetDataObject(path);
                if (UtilParam.lang.Equals("en"))
                {
                    UIUtil.AddDebugText(LangEnglish.lang_ui_param261, Brushes.Blue);
                }
                else
                {

                    UIUtil.AddDebugText(LangChinese.lang_ui_param261, Brushes.Blue);
                }
                e.Handled = true;
            }
            catch (Exception)
            {
            }
        }

        private void ZaldetecCloudUseCtrEnable_Click(object sender, RoutedEventArgs e)
        {
            // When checked, only the MQTT mode and MQTTSSLEnableCtr are disabled; the other modes
            // and regPackAndJumpSet stay enabled in both states. Unchecking, or a null IsChecked,
            // takes the else branch, which enables all of them.
            if (this.zaldetecCloudUseCtrEnable.IsChecked == true)
            {
                comm_mode_websocket.IsEnabled = true;
                comm_mode_http.IsEnabled = true;
                comm_mode_mqtt.IsEnabled = false;
                comm_mode_tcpUdp.IsEnabled = true;
                regPackAndJumpSet.IsEnabled = true;
                regPackAndJumpSet.IsEnabled = true;
                MQTTSSLEnableCtr.IsEnabled = false;
            }
            else
            {
                comm_mode_websocket.IsEnabled = true;
                comm_mode_http.IsEnabled = true;
                comm_mode_mqtt.IsEnabled = true;
                comm_mode_tcpUdp.IsEnabled = true;
                regPackAndJumpSet.IsEnabled = true;
                regPackAndJumpSet.IsEnabled = true;
                MQTTSSLEnableCtr.IsEnabled = true;              
            } 
        }

        /// <summary>
        /// 产品测试
        /// </summary>
        public void ProductTestM()
        {
            try
            {
                // Setting workStatus to 1 makes import, export and a second test refuse to start,
                // and lets StopOpera_Click begin a stop. Every exit path below sets it back to 0.
                UtilParam.workStatus = 1;
                write_lb_status("产品测试中...", Colors.Gray);
                UIUtil.AddDebugText("产品测试中...", Brushes.Gray);
                // A fixed command frame, written as hex text; FormatConvert.StrToHexByte turns it
                // into the bytes sent to the port.
                string cmd_txt = "68 4A 52 00 00 45 2E 11";
                byte[] send_data = FormatConvert.StrToHexByte(cmd_txt);
                // The receive buffer is cleared first, so that only bytes arriving after this
                // command are read as the reply.
                UtilParam.ringBufferRev.Clear();
                UtilParam.serialOperateService.Serial.Write(send_data, 0, send_data.Length);
                UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][hex]", Brushes.Blue);
                UIUtil.AddDebugText("发送测试指令Tx：" + cmd_txt, Brushes.Blue);
                // is_uart_rev_show stays false while the test reads the port itself, and every
                // exit path sets it back to true.
                UtilParam.is_uart_rev_show = false;
                int get_msg_ctr = 0;
                int get_msg_timeout_ctr = 0;
                // Each pass sleeps 50 ms, and every 21 passes (when get_msg_timeout_ctr goes past
                // 20) tiemOut_ctr drops by one. Starting at 15, the wait ends when it reaches -1,
                // after 16 drops: about 336 passes, or roughly 17 seconds.
                int tiemOut_ctr = 15;
                while (true)
                {
                    if (get_msg_timeout_ctr > 20)
                    {
                        get_msg_timeout_ctr = 0;
                        UIUtil.AddDebugText("产品测试中...", Brushes.Gray);
                        tiemOut_ctr--;
                    }
                    if (tiemOut_ctr < 0)
                    {
                        break;
                    }
                    // The reply counts as complete when the buffer count is the same on two passes
                    // 50 ms apart. For example, counts of 12, 40 and 40 end the wait on the third
                    // pass. The timeout keeps counting while data arrives.
                    if (UtilParam.ringBufferRev.Count > 0)
                    {
                        if (get_msg_ctr == UtilParam.ringBufferRev.Count)
                        {
                            break;
                        }
                        else
                        {
                            get_msg_ctr = UtilParam.ringBufferRev.Count;
                        }
                    }
                    // A stop request from stopWork_m ends the test here. Setting workStatus to 0
                    // is what releases stopWork_m's wait.
                    if(UtilParam.is_stop_work == true)
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            try
                            {
                                ProductTest.IsEnabled = true;
                            }
                            catch (Exception)
                            {
                            }
                        }));
                        write_lb_status("产品测试中断，请检查.", Colors.Red);
                        UIUtil.AddDebugText("产品测试中断，请检查.", Brushes.Red);
                        UtilParam.workStatus = 0;
                        UtilParam.is_uart_rev_show = true;
                        return;
                    }
                    get_msg_timeout_ctr++;
                    Util.delayMs(50);
                }
                int count = 0;
                List<byte> tmpList = new List<byte>();
                // Moves the bytes counted at this moment from the ring buffer into tmpList. The
                // loop body runs once.
                while (true)
                {
                    count = UtilParam.ringBufferRev.Count;
                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            byte data = UtilParam.ringBufferRev.Dequeue();
                            tmpList.Add(data);
                        }
                        if (UtilParam.conStatus == 0)
                        {
                            break;
                        }
                        if (UtilParam.is_stop_work == true)
                        {
                            break;
                        }
                    }
                    break;
                }
                // No bytes means the wait timed out with no reply, which counts as a failed test.
                if (tmpList.Count == 0)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            ProductTest.IsEnabled = true;
                        }
                        catch (Exception)
                        {
                        }
                    }));
                    write_lb_status("产品测试不通过，请检查.", Colors.Red);
                    UIUtil.AddDebugText("产品测试不通过，请检查.", Brushes.Red);
                    UtilParam.workStatus = 0;
                    UtilParam.is_uart_rev_show = true;
                    return;
                }
                // The reply is treated as UTF-8 text made of CRLF-separated key:value lines.
                string res_str = System.Text.Encoding.UTF8.GetString(tmpList.ToArray());

                UtilParam.is_uart_rev_show = true;

                // Each CRLF becomes the single character '∷', so that Split on one char can cut
                // the text into lines.
                string res_str2 = res_str.Replace("\r\n", "∷");
                string[] res_str_arr = res_str2.Split('∷');
                int n_num = 0;
                string error_num_str = "";
                // Takes the first line that contains "error_num:"; if no line does, error_num_str
                // stays empty.
                for (int i = 0; i < res_str_arr.Length; i++)
                {
                    if (res_str_arr[i].IndexOf("error_num:") != -1)
                    {
                        error_num_str = res_str_arr[i];
                        n_num = i;
                        break;
                    }
                }
                string loc_type = "";

                // Likewise, the first line containing "loc_type:" supplies the location type. When
                // it is absent the value stays empty, and the log then shows an empty GPS type.
                for (int i = 0; i < res_str_arr.Length; i++)
                {
                    if (res_str_arr[i].IndexOf("loc_type:") != -1)
                    {
                        loc_type = res_str_arr[i];
                        break;
                    }
                }

                String cur_str = error_num_str.Replace("error_num:", "");
                // Removing the label leaves the number: "error_num:0" gives 0 and a pass. An empty
                // or non-numeric remainder, including a missing error_num line, makes
                // Convert.ToInt32 throw, and the outer catch reports the test as abnormal.
                int error_num = System.Convert.ToInt32(cur_str);
                // Any non-zero count fails the test, and the raw reply is logged so the result can
                // be read.
                if (error_num != 0)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            ProductTest.IsEnabled = true;
                        }
                        catch (Exception)
                        {
                        }
                    }));
                    UIUtil.AddDebugText(">[Rx<-][" + Util.getCurTimeNoDate() + "][asc]", Brushes.Green);
                    UIUtil.AddDebugText("\r\n接收返回数据Rx：" + res_str, Brushes.Gray);

                    write_lb_status("产品测试不通过，请检查.", Colors.Red);
                    UIUtil.AddDebugText("产品测试不通过，请检查.", Brushes.Red);
                    UtilParam.workStatus = 0;
                    UtilParam.is_uart_rev_show = true;
                    return;
                }
                // On a pass the reply is logged too; then the button is re-enabled and the GPS
                // type is shown.
                UIUtil.AddDebugText(">[Rx<-][" + Util.getCurTimeNoDate() + "][asc]", Brushes.Green);
                UIUtil.AddDebugText("接收返回数据Rx：" + res_str, Brushes.Gray);

                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        ProductTest.IsEnabled = true;
                    }
                    catch (Exception)
                    {
                    }
                }));
                String locType_str = loc_type.Replace("loc_type:", "");
                write_lb_status("产品测试通过.", Colors.Green);
                UIUtil.AddDebugText("\r\n产品测试通过.", Brushes.Green);
                UIUtil.AddDebugText("GPS类型:"+locType_str, Brushes.Green);
                UtilParam.workStatus = 0;
                UtilParam.is_uart_rev_show = true;
            }
            catch (Exception)
            {
                // Any exception, including a failed port write, re-enables the button and resets
                // both shared flags, so the window is not left marked busy.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        ProductTest.IsEnabled = true;
                    }
                    catch (Exception)
                    {
                    }
                }));
                write_lb_status("产品测试异常.", Colors.Red);
                UIUtil.AddDebugText("产品测试异常,请检查.", Brushes.Red);
                UtilParam.workStatus = 0;
                UtilParam.is_uart_rev_show = true;
            }
        }

        /// <summary>
        /// 产品测试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProductTest_Click(object sender, RoutedEventArgs e)
        {
            // The button is disabled before the busy check so a second click cannot start another
            // test. It is re-enabled here when busy, and otherwise by ProductTestM on each of its
            // exit paths.
            this.ProductTest.IsEnabled = false;
            if (UtilParam.workStatus == 1)
            {
                this.ProductTest.IsEnabled = true;
                return;
            }
            // The test runs on a normal worker thread; it shows no dialog, so no apartment state
            // is set.
            Thread ProductTestM_n_ = new Thread(ProductTestM);
            ProductTestM_n_.Start();
        }

        private void ProductTestEnable_Click(object sender, RoutedEventArgs e)
        {
            // Copies the checkbox state into UtilParam.ProductTestEnable; a null IsChecked counts
            // as false.
            if (this.ProductTestEnable.IsChecked == true)
            {
                UtilParam.ProductTestEnable = true;
            }
            else
            {
                UtilParam.ProductTestEnable = false;
            }

        }

        //限制textbox只能输入小数.
        private void TextBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            var textBox = sender as TextBox;
            // Builds the text as it would be after this input by inserting the input at the caret,
            // then cancels the input if that text is not a valid decimal. Example: "1.2" with the
            // caret at the end accepts "3" ("1.23") but rejects "." ("1.2.").
            string newText = textBox.Text.Insert(textBox.CaretIndex, e.Text);
            e.Handled = !IsValidDecimal(newText);
        }

        private void TextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Also checks text that changes without PreviewTextInput, such as pasted text, and
            // marks the Text binding invalid or clears that mark.
            var textBox = sender as TextBox;
            if (!IsValidDecimal(textBox.Text))
            {
                // 显示验证错误
                Validation.MarkInvalid(textBox.GetBindingExpression(TextBox.TextProperty), new ValidationError(new ExceptionValidationRule(), textBox.GetBindingExpression(TextBox.TextProperty), "Invalid decimal format", null));
            }
            else
            {
                // 清除验证错误
                Validation.ClearInvalid(textBox.GetBindingExpression(TextBox.TextProperty));
            }
        }

        private bool IsValidDecimal(string text)
        {
            // Empty text counts as valid, so the box can be cleared.
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }

            // 定义一个正则表达式来验证是否是一个有效的小数
            var regex = new Regex(@"^[+-]?\d*(\.\d{0,6})?$");
            // Accepts an optional sign, any number of digits, and an optional dot with at most six
            // digits after it. Partial entries such as "-", "." and "12." match, so a number can
            // be typed one character at a time; "-3.1234567" fails on its seventh decimal.
            return regex.IsMatch(text);
        }
    }
}

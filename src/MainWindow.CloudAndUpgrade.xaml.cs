/*
 * Handles the main window's upgrade dialog and its five channel radio buttons. It also runs a
 * group of serial-port actions that read a device's serial number and then show it as a QR code,
 * register it with a cloud service over HTTP, or send a print request over UDP. The serial
 * routines write a request to UtilParam.serialOperateService.Serial, then poll the shared
 * UtilParam.ringBufferRev queue into a local list until enough bytes arrive or a countdown of
 * roughly 1 ms steps runs out. UtilParam.workStatus acts as a shared busy flag: a value of 1
 * blocks the clear-poll button, and the serial-number routines set it back to 0 on each exit while
 * re-enabling buttons through MainService.setBtnEnable. Send_Dev_cloud_m chains the others:
 * optional AT queries for ICCID and IMEI, then AddDev_cloud_m, whose outcome it reads from the
 * is_addCloudBack field, then a second serial-number read before the UDP send.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Frm;
using MiniDtu_Pro.Service;
using MiniDtu_Pro.Tool;
using MiniDtu_Pro.View;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace MiniDtu_Pro
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Starts the clear-poll job on a separate thread so the window stays responsive while it
        /// runs.
        /// </summary>
        private void ClearPollChild_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A value of 1 means another job holds the busy flag, so the click is ignored
                // without any message.
                if (UtilParam.workStatus == 1)
                {
                    return;
                }
                // The button is disabled and the flag set before Start, so a second click arriving
                // meanwhile returns at the guard above instead of starting a second thread.
                ClearPollChild.IsEnabled = false;
                UtilParam.workStatus = 1;
                Thread thread = new Thread(ClearPollChild_m);
                thread.Start();
            }
            catch (Exception)
            {
                // Reached only if disabling or starting the thread throws; the error is shown in
                // red and the flag and button are released so the user can retry.
                if (UtilParam.lang.Equals("en"))
                {
                    viewModel.StatusText = LangEnglish.lang_ui_param239;
                }
                else
                {
                    viewModel.StatusText = LangChinese.lang_ui_param239;
                }
                viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                UtilParam.workStatus = 0;
                ClearPollChild.IsEnabled = true;
            }
        }

        
        /// <summary>
        /// Opens the upgrade dialog centred over the main window, but only when a serial port is
        /// open.
        /// </summary>
        private void Upg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Serial can be null before any port has been opened, so null and closed are both
                // treated as no connection. The red message is shown, buttons are re-enabled and
                // the busy flag is cleared before returning.
                if (UtilParam.serialOperateService.Serial == null || !UtilParam.serialOperateService.Serial.IsOpen)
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
                            viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        }
                        catch (Exception)
                        {
                            
                        }
                    }));
                    MainService.setBtnEnable(this,true);
                    UtilParam.workStatus = 0;
                    return;
                }
                // An existing dialog is reused only while it is still visible; a closed WPF window
                // cannot be shown again, so a hidden or closed one is replaced by a new instance.
                if (upgFrm == null)
                {
                    upgFrm = new UpgFrm();
                }
                else if (!upgFrm.IsVisible)
                {
                    upgFrm = new UpgFrm();
                }
                upgFrm.Width = 460.0;
                upgFrm.Height = 300.0;
                double left = 0.0;
                // When maximized the window fills the screen from its left edge, so 0 is used as
                // the horizontal origin instead of Left.
                if (WindowState != WindowState.Maximized)
                {
                    left = Left;
                }
                if (UtilParam.lang.Equals("en"))
                {
                    upgFrm.setTitle(LangEnglish.lang_ui_param240);
                }
                else
                {
                    upgFrm.setTitle(LangChinese.lang_ui_param240);
                }
                // Horizontal centring example: with Left 200 and Width 1000, the dialog's left is
                // 200 + 500 - 230 = 470. Top uses only the main window's height: with Height 800
                // it is 400 - 150 + 100 = 350, whatever the main window's own Top is.
                upgFrm.Left = (int)(left + Width / 2.0 - upgFrm.Width / 2.0);
                upgFrm.Top = (int)(Height / 2.0 - upgFrm.Height / 2.0 + 100.0);
                // Setting Owner keeps the dialog above the main window and closes it together with
                // the main window.
                upgFrm.Owner = this;
                upgFrm.Show();
            }
            catch (Exception)
            {
                // Any failure while building or positioning the dialog only changes the status
                // text; the busy flag and buttons are left as they were.
                if (UtilParam.lang.Equals("en"))
                {
                    viewModel.StatusText = LangEnglish.lang_ui_param241;
                }
                else
                {
                    viewModel.StatusText = LangChinese.lang_ui_param241;
                }
                viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            }
        }

        
        /// <summary>
        /// Resets all five channel radio buttons to unchecked with black text; each channel click
        /// handler calls this first, so exactly one button ends up checked and highlighted.
        /// </summary>
        public void rb_channel_default_set()
        {
            rb_channel_a.IsChecked = false;
            rb_channel_b.IsChecked = false;
            rb_channel_c.IsChecked = false;
            rb_channel_d.IsChecked = false;
            rb_channel_e.IsChecked = false;
            rb_channel_a.Foreground = Brushes.Black;
            rb_channel_b.Foreground = Brushes.Black;
            rb_channel_c.Foreground = Brushes.Black;
            rb_channel_d.Foreground = Brushes.Black;
            rb_channel_e.Foreground = Brushes.Black;
        }

        /// <summary>
        /// Marks channel A as chosen in blue and points ChannelSelection at index 0. It then calls
        /// the selection handler directly with null arguments so the new index takes effect at
        /// once. The handlers for b to e follow the same steps with indices 1 to 4.
        /// </summary>
        public void Rb_channel_a_Click(object sender, RoutedEventArgs e)
        {
            rb_channel_default_set();
            rb_channel_a.IsChecked = true;
            rb_channel_a.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 255));
            ChannelSelection.SelectedIndex = 0;
            Channel_mode_sel_SelectionChanged(null, null);
        }

        private void Rb_channel_b_Click(object sender, RoutedEventArgs e)
        {
            rb_channel_default_set();
            rb_channel_b.IsChecked = true;
            rb_channel_b.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 255));
            ChannelSelection.SelectedIndex = 1;
            Channel_mode_sel_SelectionChanged(null, null);
        }

        private void Rb_channel_c_Click(object sender, RoutedEventArgs e)
        {
            rb_channel_default_set();
            rb_channel_c.IsChecked = true;
            rb_channel_c.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 255));
            ChannelSelection.SelectedIndex = 2;
            Channel_mode_sel_SelectionChanged(null, null);
        }

        private void Rb_channel_d_Click(object sender, RoutedEventArgs e)
        {
            rb_channel_default_set();
            rb_channel_d.IsChecked = true;
            rb_channel_d.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 255));
            ChannelSelection.SelectedIndex=3;
            Channel_mode_sel_SelectionChanged(null, null);
        }

        private void Rb_channel_e_Click(object sender, RoutedEventArgs e)
        {
            rb_channel_default_set();
            rb_channel_e.IsChecked = true;
            rb_channel_e.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 255));
            ChannelSelection.SelectedIndex = 4;
            Channel_mode_sel_SelectionChanged(null, null);
        }

        /// <summary>
        /// Reads the device's serial number over the serial port and shows it as a QR code. It
        /// waits in a polling loop, and the window it opens is created inside Dispatcher.Invoke, so
        /// the method can be run from a worker thread.
        /// </summary>
        public void Dev_cloud_m()
        {
            try
            {
                int index = 0;
                // Seven-byte info request: the letters h, J, R, two zero bytes, then E and a full
                // stop. Send_Dev_cloud_m and AddDev_cloud_m send the same frame and parse the
                // reply the same way.
                byte[] request = new byte[7];
                request[index++] = Convert.ToByte('h');
                request[index++] = Convert.ToByte('J');
                request[index++] = Convert.ToByte('R');
                request[index++] = Convert.ToByte('\0');
                request[index++] = Convert.ToByte('\0');
                request[index++] = Convert.ToByte('E');
                request[index++] = Convert.ToByte('.');
                string txt = "";
                txt = FormatConvert.ByteToHexStrTrim(request, request.Length);
                // The timestamp header is logged only when that option is on; the hex text itself
                // is always logged.
                if(viewModel.SendCustViewE.ShowRevTimestamp)UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][hex]", Brushes.Blue);
                UIUtil.AddDebugText(txt, Brushes.Blue);
                // Clearing the queue before writing means only bytes that arrive after this
                // request count toward the reply length.
                UtilParam.ringBufferRev.Clear();
                UtilParam.serialOperateService.Serial.Write(request, 0, request.Length);
                int cout = 0;
                // The wait is counted in loop passes of about 1 ms delay each, so there are
                // revTimeOut + 1 passes before giving up.
                int timeout = UtilParam.revTimeOut;
                bool is_success = false;
                int lenTemp = 53;
                List<byte> list = new List<byte>();
                while (true)
                {
                    // Takes a snapshot of the count and dequeues exactly that many, so bytes
                    // arriving during the copy are picked up on the next pass.
                    cout = UtilParam.ringBufferRev.Count;
                    if (cout > 0)
                    {
                        for (int j = 0; j < cout; j++)
                        {
                            list.Add(UtilParam.ringBufferRev.Dequeue());
                        }
                    }
                    // Success needs 53 collected bytes, the buffer having been emptied before the
                    // request. The reply offsets below assume that length.
                    if (list.Count >= lenTemp)
                    {
                        is_success = true;
                        break;
                    }
                    // This check comes after the length test, so a reply that completes on the
                    // final pass still counts as success.
                    if (timeout < 0)
                    {
                        Console.WriteLine("超时退");
                        is_success = false;
                        break;
                    }
                    timeout--;
                    Util.delayMs(1.0);
                }
                string build_str = "";
                if (is_success)
                {
                    string sn = "";
                    // The serial number is read from bytes 3 to 34, since the bound is 53 - 2 - 16
                    // = 35. It stops at the first zero byte, so it holds at most 32 characters,
                    // each byte cast straight to a char.
                    for (int i = 3; i < lenTemp - 2 - 16; i++)
                    {
                        if (list[i] == 0)
                        {
                            break;
                        }
                        sn += ((char)list[i]).ToString();
                    }
                    string model = "";
                    // Bytes 35 to 50 (bound 53 - 2 = 51) are read the same way and stop at the
                    // first zero byte.
                    for (int k = 35; k < lenTemp - 2; k++)
                    {
                        if (list[k] == 0)
                        {
                            break;
                        }
                        model += ((char)list[k]).ToString();
                    }
                    model = "GCOM";
                    // Example: serial number ABC123 gives
                    // {"type":"AdGw","sn":"ABC123","m":"GCOM"}, the text encoded in both QR images
                    // below.
                    build_str = "{\"type\":\"AdGw\",\"sn\":\"" + sn + "\",\"m\":\"" + model + "\"}";
                    write_lb_status("获取完成.", Colors.Blue);
                    // Buttons and the busy flag are released before the QR window opens, so the
                    // user can act again while it is showing.
                    MainService.setBtnEnable(this,true);
                    UtilParam.workStatus = 0;
                }
                else
                {
                    // On timeout the method returns without opening any window.
                    write_lb_status("获取超时.", Colors.Red);
                   
                        MainService.setBtnEnable(this,true);
                        UtilParam.workStatus = 0;
                    return;
                }
                // The QR window is built inside Dispatcher.Invoke because WPF windows must be
                // created and shown on the UI thread.
                Dispatcher.Invoke(new Action(() =>
                {
                    DevCloudFrm devCloudfrm = new DevCloudFrm();
                    devCloudfrm.Width = 460.0;
                    devCloudfrm.Height = 490.0;
                    double left = 0.0;
                    if (WindowState != WindowState.Maximized)
                    {
                        left = Left;
                    }
                    devCloudfrm.setTitle("设备上云二维码");
                    // Same centring rule as the upgrade dialog; with this window's height of 490,
                    // the top is Height / 2 - 245 + 100.
                    devCloudfrm.Left = (int)(left + Width / 2.0 - devCloudfrm.Width / 2.0);
                    devCloudfrm.Top = (int)(Height / 2.0 - devCloudfrm.Height / 2.0 + 100.0);
                    // The label-print code is made at 100 x 100 and the on-screen one at 300 x
                    // 300. The null-conditional Dispose releases each returned object and skips it
                    // when a call returns null.
                    devCloudfrm.QRCodeCreatorToLabelPrint(build_str,100,100)?.Dispose();
                    devCloudfrm.QRCodeCreator(build_str, 300, 300)?.Dispose();
                    devCloudfrm.Owner = this;
                    devCloudfrm.Show();
                }));
            }
            catch (Exception)
            {
                // Any exception during the exchange, parsing or window setup lands here and
                // releases the buttons and the busy flag.
                write_lb_status("获取失败.", Colors.Red);
                MainService.setBtnEnable(this, true);
                UtilParam.workStatus = 0;
            }
        }

        /// <summary>
        /// Sends '+++', then 'a', then AT+ICCID, and returns the hex digits that follow ICCID: in
        /// the reply. It returns an empty string when no match is found or anything throws, and
        /// Send_Dev_cloud_m treats that empty string as failure.
        /// </summary>
        public string joinATAndGetIccid()
        {
            try
            {
                int i = 0;
                byte[] request = new byte[3];
                request[i++] = Convert.ToByte('+');
                request[i++] = Convert.ToByte('+');
                request[i++] = Convert.ToByte('+');
                string temp = "";
                temp = "+++";
                if (viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][asc]", Brushes.Blue);
                UIUtil.AddDebugText(temp, Brushes.Blue);
                UtilParam.serialOperateService.Serial.Write(request, 0, request.Length);
                // The 300 ms and 100 ms pauses keep '+++', 'a' and the command as separate bursts
                // with gaps between them.
                Thread.Sleep(300);
                request = new byte[1];
                request[0] = (byte)'a';
                string temp_b = "a";
                if (viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][asc]", Brushes.Blue);
                UIUtil.AddDebugText(temp_b, Brushes.Blue);
                UtilParam.serialOperateService.Serial.Write(request, 0, request.Length);
                Thread.Sleep(100);
                // Ten bytes: AT+ICCID followed by CR and LF.
                request = new byte[10];
                i = 0;
                request[i++] = Convert.ToByte('A');
                request[i++] = Convert.ToByte('T');
                request[i++] = Convert.ToByte('+');
                request[i++] = Convert.ToByte('I');
                request[i++] = Convert.ToByte('C');
                request[i++] = Convert.ToByte('C');
                request[i++] = Convert.ToByte('I');
                request[i++] = Convert.ToByte('D');
                request[i++] = Convert.ToByte('\r');
                request[i++] = Convert.ToByte('\n');

                string temp_b2 = "AT+ICCID" + "\r\n";
                if (viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][asc]", Brushes.Blue);
                UIUtil.AddDebugText(temp_b2, Brushes.Blue);
                UtilParam.serialOperateService.Serial.Write(request, 0, request.Length);
                int cout = 0;
                // Unlike the serial-number reads, this wait has no length test and the queue is
                // not cleared first. It gathers everything received over about 601 one-millisecond
                // passes, including any earlier bytes still queued, and the regex picks the answer
                // out of it.
                int timeout = 600;
                bool is_success = false;
                List<byte> list = new List<byte>();
                while (true)
                {
                    cout = UtilParam.ringBufferRev.Count;
                    if (cout > 0)
                    {
                        for (int j = 0; j < cout; j++)
                        {
                            list.Add(UtilParam.ringBufferRev.Dequeue());
                        }
                    }
                    if (timeout < 0)
                    {
                        Console.WriteLine("超时退");
                        is_success = false;
                        break;
                    }
                    timeout--;
                    Util.delayMs(1.0);
                }
                string temp_str = "";
                // Bytes become characters one by one up to the first zero byte, so anything after
                // a zero is ignored.
                for (int i2 = 0; i2 < list.Count; i2++)
                {
                    if (list[i2] == 0)
                    {
                        break;
                    }
                    temp_str += ((char)list[i2]).ToString();
                }
                // Only the first match is used; for example, a reply containing ICCID:12AB yields
                // 12AB. A space after the colon or a lowercase label does not match, which gives
                // an empty result.
                Match regex = Regex.Match(temp_str, @"ICCID:[0-9A-Fa-f]+");
                string iccid = "";
                if (regex.Success)
                {
                    iccid = regex.Value.Replace("ICCID:", "");
                    Console.WriteLine(regex.Value);
                }
                else
                {
                    Console.WriteLine("未找到ICCID");
                }
                Console.WriteLine(iccid);
                return iccid;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Sends AT+IMEI with CR LF, without the '+++' and 'a' prefix; Send_Dev_cloud_m calls it
        /// right after joinATAndGetIccid. Returns the hex digits after IMEI:, or an empty string
        /// when none are found or anything throws.
        /// </summary>
        public string joinATAndGetImei()
        {
            try
            {
                int i = 0;
                // Nine bytes: AT+IMEI followed by CR and LF.
                byte[] request = new byte[9];
                i = 0;
                request[i++] = Convert.ToByte('A');
                request[i++] = Convert.ToByte('T');
                request[i++] = Convert.ToByte('+');
                request[i++] = Convert.ToByte('I');
                request[i++] = Convert.ToByte('M');
                request[i++] = Convert.ToByte('E');
                request[i++] = Convert.ToByte('I');
                request[i++] = Convert.ToByte('\r');
                request[i++] = Convert.ToByte('\n');

                string temp_b2 = "AT+IMEI" + "\r\n";
                if (viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][asc]", Brushes.Blue);
                UIUtil.AddDebugText(temp_b2, Brushes.Blue);
                UtilParam.serialOperateService.Serial.Write(request, 0, request.Length);
                int cout = 0;
                // A fixed wait of about 601 passes, however soon the reply arrives, since the loop
                // exits only on the countdown.
                int timeout = 600;
                bool is_success = false;
                List<byte> list = new List<byte>();
                while (true)
                {
                    cout = UtilParam.ringBufferRev.Count;
                    if (cout > 0)
                    {
                        for (int j = 0; j < cout; j++)
                        {
                            list.Add(UtilParam.ringBufferRev.Dequeue());
                        }
                    }
                    if (timeout < 0)
                    {
                        Console.WriteLine("超时退");
                        is_success = false;
                        break;
                    }
                    timeout--;
                    Util.delayMs(1.0);
                }
                string temp_str = "";
                for (int i2 = 0; i2 < list.Count; i2++)
                {
                    if (list[i2] == 0)
                    {
                        break;
                    }
                    temp_str += ((char)list[i2]).ToString();
                }
                // Example: IMEI:0A1B in the reply returns 0A1B. Only hex digits are kept, so the
                // match ends at the first character of any other kind.
                Match regex = Regex.Match(temp_str, @"IMEI:[0-9A-Fa-f]+");
                string imei = "";
                if (regex.Success)
                {
                    imei = regex.Value.Replace("IMEI:", "");
                    Console.WriteLine(regex.Value);
                }
                else
                {
                    Console.WriteLine("未找到IMEI");
                }
                Console.WriteLine(imei);
                return imei;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Runs the full print job: optionally reads ICCID and IMEI, registers the device with the
        /// cloud, reads the serial number again and sends a JSON print request over UDP. Each
        /// failed step writes a status message, releases buttons and the busy flag, and ends the
        /// job.
        /// </summary>
        public void Send_Dev_cloud_m()
        {
            try {
                string ICCID = "";
                string IMEI = "";
                bool iccid_print_is_b = false;
                // The checkbox is read on the UI thread into a local, and the rest of the method
                // uses only that local.
                Dispatcher.Invoke(new Action(() =>
                {
                    if (iccid_print_is.IsChecked == true)
                        iccid_print_is_b = true;
                }));
                if (iccid_print_is_b)
                {
                    ICCID = joinATAndGetIccid();
                    IMEI = joinATAndGetImei();
                    // Both values are needed; either one empty stops the job before anything is
                    // registered.
                    if (ICCID.Equals("") || IMEI.Equals(""))
                    {
                        write_lb_status("获取iccid或imei失败.", Colors.Red);
                        MainService.setBtnEnable(this, true);
                        UtilParam.workStatus = 0;
                        return;
                    }
                }

                 
                    // AddDev_cloud_m reports its result only through is_addCloudBack and releases
                    // the buttons and busy flag itself, so they are taken again below before the
                    // second read.
                    AddDev_cloud_m();

                if (!is_addCloudBack)
                {
                    write_lb_status("设备添加云失败,请检查.", Colors.Red);
                    MainService.setBtnEnable(this, true);
                    UtilParam.workStatus = 0;
                    return;
                }

                MainService.setBtnEnable(this, false);
                UtilParam.workStatus = 1;
                int index = 0;
                byte[] request = new byte[7];
                request[index++] = Convert.ToByte('h');
                request[index++] = Convert.ToByte('J');
                request[index++] = Convert.ToByte('R');
                request[index++] = Convert.ToByte('\0');
                request[index++] = Convert.ToByte('\0');
                request[index++] = Convert.ToByte('E');
                request[index++] = Convert.ToByte('.');

                string txt = "";
                txt = FormatConvert.ByteToHexStrTrim(request, request.Length);
                if (viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][hex]", Brushes.Blue);
                UIUtil.AddDebugText(txt, Brushes.Blue);
                // Same frame, queue clearing and 53-byte wait as Dev_cloud_m, so the serial number
                // is read fresh after registration.
                UtilParam.ringBufferRev.Clear();
                UtilParam.serialOperateService.Serial.Write(request, 0, request.Length);
                string sn = "";
                string model = "";
                int cout = 0;
                int timeout = UtilParam.revTimeOut;
                bool is_success = false;
                int lenTemp = 53;
                List<byte> list = new List<byte>();
                while (true)
                {
                    cout = UtilParam.ringBufferRev.Count;
                    if (cout > 0)
                    {
                        for (int j = 0; j < cout; j++)
                        {
                            list.Add(UtilParam.ringBufferRev.Dequeue());
                        }
                    }
                    if (list.Count >= lenTemp)
                    {
                        is_success = true;
                        break;
                    }
                    if (timeout < 0)
                    {
                        Console.WriteLine("超时退");
                        is_success = false;
                        break;
                    }
                    timeout--;
                    Util.delayMs(1.0);
                }
                if (is_success)
                {
                    sn = "";
                    // Same layout as in Dev_cloud_m: the serial number comes from bytes 3 to 34,
                    // up to the first zero byte.
                    for (int i = 3; i < lenTemp - 2 - 16; i++)
                    {
                        if (list[i] == 0)
                        {
                            break;
                        }
                        sn += ((char)list[i]).ToString();
                    }
                    model = "";
                    for (int k = 35; k < lenTemp - 2; k++)
                    {
                        if (list[k] == 0)
                        {
                            break;
                        }
                        model += ((char)list[k]).ToString();
                    }
                    model = "GCOM";
                    write_lb_status("读取信息完成.", Colors.Blue);
                    // Buttons and the busy flag are released here, before the UDP send runs.
                    MainService.setBtnEnable(this, true);
                    UtilParam.workStatus = 0;
                } else
                {
                    write_lb_status("操作超时.", Colors.Red);

                    MainService.setBtnEnable(this, true);
                    UtilParam.workStatus = 0;
                    return;
                }

                // UdpUtil.init is called before every send.
                UdpUtil.init();
                // The Imei field is the serial number with every GCOM removed; for example,
                // GCOM12345 gives 12345.
                string imei = sn.Replace("GCOM","");
                // mode_print is inserted without quotes, so its string form becomes the raw JSON
                // value of IsNeutral. ICCID and IMEI stay empty strings when the checkbox is off.
                var printMsg = System.Text.Encoding.UTF8.GetBytes("{\"Type\":\"GCOM\",\"ProductName\":\"" + model + "\",\"Imei\":\"" + imei + "\",\"Id\":\"\",\"SN\":\"" + sn + "\",\"Mac\":\"\",\"IsNeutral\":" + mode_print + ",\"PrintType\":1,\"Bakup\":\"\",\"ICCID\":\"" + ICCID + "\",\"IMEI\":\"" + IMEI + "\"}");
                UdpUtil.sendData(printMsg);

                write_lb_status("操作完成.", Colors.Blue);
                UIUtil.AddDebugText("\r\n打印二维码完成\r\n", Brushes.Blue);
            }
            catch (Exception)
            {
                write_lb_status("操作失败.", Colors.Red);
                MainService.setBtnEnable(this, true);
                UtilParam.workStatus = 0;
            }
        }

        /// <summary>
        /// Reads the serial number, derives a key from it and asks the cloud HTTP API to add it. It
        /// leaves is_addCloudBack true only when the response shows the device was added or already
        /// exists.
        /// </summary>
        public void AddDev_cloud_m()
        {
            try
            {
                // Cleared first, so any early return or exception leaves the result as failure.
                is_addCloudBack = false;
                int index = 0;
                byte[] request = new byte[7];
                request[index++] = Convert.ToByte('h');
                request[index++] = Convert.ToByte('J');
                request[index++] = Convert.ToByte('R');
                request[index++] = Convert.ToByte('\0');
                request[index++] = Convert.ToByte('\0');
                request[index++] = Convert.ToByte('E');
                request[index++] = Convert.ToByte('.');

                string txt = "";
                txt = FormatConvert.ByteToHexStrTrim(request, request.Length);
                if (viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][hex]", Brushes.Blue);
                UIUtil.AddDebugText(txt, Brushes.Blue);
                // Same frame, queue clearing and 53-byte wait as Dev_cloud_m.
                UtilParam.ringBufferRev.Clear();
                UtilParam.serialOperateService.Serial.Write(request, 0, request.Length);
                string sn = "";
                string model = "";
                int cout = 0;
                int timeout = UtilParam.revTimeOut;
                bool is_success = false;
                int lenTemp = 53;
                List<byte> list = new List<byte>();
                while (true)
                {
                    cout = UtilParam.ringBufferRev.Count;
                    if (cout > 0)
                    {
                        for (int j = 0; j < cout; j++)
                        {
                            list.Add(UtilParam.ringBufferRev.Dequeue());
                        }
                    }
                    if (list.Count >= lenTemp)
                    {
                        is_success = true;
                        break;
                    }
                    if (timeout < 0)
                    {
                        Console.WriteLine("超时退");
                        is_success = false;
                        break;
                    }
                    timeout--;
                    Util.delayMs(1.0);
                }
                if (is_success)
                {
                    sn = "";
                    for (int i = 3; i < lenTemp - 2 - 16; i++)
                    {
                        if (list[i] == 0)
                        {
                            break;
                        }
                        sn += ((char)list[i]).ToString();
                    }
                    model = "";
                    for (int k = 35; k < lenTemp - 2; k++)
                    {
                        if (list[k] == 0)
                        {
                            break;
                        }
                        model += ((char)list[k]).ToString();
                    }
                    model = "GCOM";
                    write_lb_status("操作完成.", Colors.Blue);
                    MainService.setBtnEnable(this, true);
                    UtilParam.workStatus = 0;
                }
                else
                {
                    write_lb_status("操作超时.", Colors.Red);

                    MainService.setBtnEnable(this, true);
                    UtilParam.workStatus = 0;
                    is_addCloudBack = false;
                    return;
                }

                write_lb_status("设备添加到云中...", Colors.Gray);
                string cloudModel = "ZALDETEC-GCOM";
                // The key is MD5 over the UTF-8 bytes of the serial number followed by
                // UtilParam.ProductionKey, written as 32 lowercase hex characters. A different
                // ProductionKey gives a different key for the same serial number.
                string originalString = sn + UtilParam.ProductionKey;
                byte[] bytes = Encoding.UTF8.GetBytes(originalString);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] hash = md5.ComputeHash(bytes);
                if (hash.Length != 16)
                {
                    write_lb_status("操作失败,请检查.", Colors.Red);
                    UIUtil.AddDebugText("\r\n添加云操作失败(生成key失败),请检查.\r\n", Brushes.Red);
                    MainService.setBtnEnable(this, true);
                    UtilParam.workStatus = 0;
                    is_addCloudBack = false;
                    return;
                }
                string key = FormatConvert.byteToHexStr(hash).ToLower();
                // createPost is given the API path and a JSON body holding the serial number, the
                // fixed cloud model string and the derived key.
                string response = HttpServer.createPost("/prod-api/iot/snManager/addSn", "{\"sn\":\"" + sn + "\",\"model\":\"" + cloudModel + "\",\"key\":\"" + key + "\"}");
                is_addCloudBack = false;
                // The checks run in order: an empty response means failure, then the success text
                // is checked, then either of the two already-exists texts, then a "code":200
                // field. Only those three non-empty outcomes set the flag.
                if (response.Equals(""))
                {
                    write_lb_status("操作失败,请检查.", Colors.Red);
                    UIUtil.AddDebugText(response, Brushes.Red);
                    UIUtil.AddDebugText("\r\n添加云操作失败,请检查.\r\n", Brushes.Red);
                }
                else if (response.IndexOf("操作成功") != -1)
                {
                    write_lb_status("设备已添加到云.", Colors.Blue);
                    UIUtil.AddDebugText("\r\n设备已添加到云.\r\n", Brushes.Blue);
                    is_addCloudBack = true;
                }
                else if (response.IndexOf("SN已存在,未被使用") != -1 || response.IndexOf("SN已存在,且已被使用") != -1)
                {
                    write_lb_status("该设备已存在云平台.", Colors.Blue);
                    UIUtil.AddDebugText("\r\n该设备已存在云平台.\r\n", Brushes.Blue);
                    is_addCloudBack = true;
                }else if (response.IndexOf("\"code\":200") != -1)
                {
                    write_lb_status("设备已添加到云.", Colors.Blue);
                    UIUtil.AddDebugText("\r\n设备已添加到云.\r\n", Brushes.Blue);
                    is_addCloudBack = true;
                }
                else
                {
                    // Any other response is printed in red so its content can be inspected.
                    UIUtil.AddDebugText(response, Brushes.Red);
                    write_lb_status("操作失败,请检查KEY是否正确.", Colors.Red);
                    UIUtil.AddDebugText("\r\n添加云操作失败,请检查KEY是否正确.\r\n", Brushes.Red);
                    is_addCloudBack = false;
                }

                // Reached on every completed request, whatever the outcome, so buttons and the
                // busy flag are always released here.
                MainService.setBtnEnable(this, true);
                UtilParam.workStatus = 0;
            }
            catch (Exception) 
            {
                // An exception from the serial exchange, hashing or HTTP call leaves
                // is_addCloudBack false, so Send_Dev_cloud_m stops before printing.
                write_lb_status("操作失败.", Colors.Red);
                MainService.setBtnEnable(this, true);
                UtilParam.workStatus = 0;
                is_addCloudBack = false;
            } 
        }

    }
}

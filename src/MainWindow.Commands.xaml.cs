/*
 * Event handlers that turn button clicks and form edits in the main window into device jobs and
 * stored settings. Every command button shares one guard: a click is ignored while
 * UtilParam.workStatus is 1, and a red localized status message is shown while UtilParam.conStatus
 * is not 1. Otherwise the handler disables the buttons through MainService.setBtnEnable, sets
 * workStatus to 1 and starts a thread whose argument picks the command; this file only ever sets
 * workStatus to 1. The MQTT handlers write control values straight into
 * UtilParam.devEntity.channelEntityArr at ChannelSelection.SelectedIndex, so every edit lands on
 * the channel selected at that moment. The remaining handlers clear the serial send and receive
 * areas, convert the send text to and from hex, and show, hide, enable or disable controls by
 * channel and mode.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Threading;
using MiniDtu_Pro.Tool;
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Service;
using MiniDtu_Pro.Entity.Lang;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;

namespace MiniDtu_Pro
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 指令设置 按钮 单参数指令 单参数AT指令 无参数AT指令
        /// <summary>
        /// Starts MainService.Btn_begin_set_m on a new thread with the string "+++" as its
        /// argument, after passing the same busy and connection guard used by every command button
        /// below.
        /// </summary>
        private void Btn_begin_set_Click(object sender, RoutedEventArgs e)
        {
            // The busy check comes before the connection check, so a click during a running job
            // returns silently and leaves the current status text alone.
            if (UtilParam.workStatus == 1)
            {
                return;
            }
            // Not connected: the message is written through Dispatcher.Invoke, and any exception
            // inside is swallowed, so a failed message update never stops the early return.
            if (UtilParam.conStatus != 1)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        // Only the exact value "en" selects English text; any other language value
                        // falls through to the Chinese text.
                        if (UtilParam.lang.Equals("en"))
                        {
                            viewModel.StatusText = LangEnglish.lang_ui_param224;
                        }
                        else
                        {
                            viewModel.StatusText = LangChinese.lang_ui_param224;
                        }
                        // Pure red (255, 0, 0) marks the status line as an error.
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception) { }
                }));
                return;
            }
            // Buttons are disabled and workStatus is set before the thread starts, so a second
            // click cannot slip in between and start another job.
            MainService.setBtnEnable(this, false);
            UtilParam.workStatus = 1;
            // A ParameterizedThreadStart receives its argument as object, so the worker must cast
            // "+++" back to a string itself.
            Thread bThread = new Thread(new ParameterizedThreadStart(MainService.Btn_begin_set_m));
            bThread.Start("+++");
        }
        /// <summary>
        /// Sends the set-type AT command with code 0 through Btn_SendSetATOrder_m. Codes used with
        /// that method in this file are 0 here, 1 reset, 2 default, 3 save, 4 base info and 5 link
        /// status.
        /// </summary>
        private void Btn_end_set_Click(object sender, RoutedEventArgs e)
        {
            if (UtilParam.workStatus == 1)
            {
                return;
            }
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
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception) { }
                }));
                return;
            }
            MainService.setBtnEnable(this, false);
            UtilParam.workStatus = 1;
            Thread bThread = new Thread(new ParameterizedThreadStart(Btn_SendSetATOrder_m));
            // The integer 0 is boxed as object for the thread start; the worker must unbox it as
            // int.
            bThread.Start(0);
        }
        /// <summary>
        /// Queries with code 3 through MainService.Btn_SendSelectATOrder_m. Code 3 is also used by
        /// the save button, but there it goes to Btn_SendSetATOrder_m, so a code only has meaning
        /// together with its target method.
        /// </summary>
        private void Btn_GetImei_Click(object sender, RoutedEventArgs e)
        {
            if (UtilParam.workStatus == 1)
            {
                return;
            }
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
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception) { }
                }));
                return;
            }
            MainService.setBtnEnable(this, false);
            UtilParam.workStatus = 1;
            Thread bThread = new Thread(new ParameterizedThreadStart(MainService.Btn_SendSelectATOrder_m));
            bThread.Start(3);
        }
        /// <summary>
        /// Queries with code 4 through MainService.Btn_SendSelectATOrder_m; the base-info button
        /// also passes 4, but to Btn_SendSetATOrder_m.
        /// </summary>
        private void Btn_GetCSQ_Click(object sender, RoutedEventArgs e)
        {
            if (UtilParam.workStatus == 1)
            {
                return;
            }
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
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception) { }
                }));
                return;
            }
            MainService.setBtnEnable(this, false);
            UtilParam.workStatus = 1;
            Thread bThread = new Thread(new ParameterizedThreadStart(MainService.Btn_SendSelectATOrder_m));
            bThread.Start(4);
        }
        /// <summary>
        /// Runs Btn_SendSetATOrder_m with code 1 after the usual busy and connection guard.
        /// </summary>
        private void Btn_Reset_Click(object sender, RoutedEventArgs e)
        {
            if (UtilParam.workStatus == 1)
            {
                return;
            }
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
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception) { }
                }));
                return;
            }
            MainService.setBtnEnable(this, false);
            UtilParam.workStatus = 1;
            Thread bThread = new Thread(new ParameterizedThreadStart(Btn_SendSetATOrder_m));
            bThread.Start(1);
        }
        /// <summary>
        /// Runs Btn_SendSetATOrder_m with code 4 after the usual guard.
        /// </summary>
        private void Btn_GetBase_Click(object sender, RoutedEventArgs e)
        {
            if (UtilParam.workStatus == 1)
            {
                return;
            }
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
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception) { }
                }));
                return;
            }
            MainService.setBtnEnable(this, false);
            UtilParam.workStatus = 1;
            Thread bThread = new Thread(new ParameterizedThreadStart(Btn_SendSetATOrder_m));
            bThread.Start(4);
        }
        /// <summary>
        /// Runs Btn_SendSetATOrder_m with code 5 after the usual guard.
        /// </summary>
        private void Btn_GetLinkStatus_Click(object sender, RoutedEventArgs e)
        {
            if (UtilParam.workStatus == 1)
            {
                return;
            }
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
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception) { }
                }));
                return;
            }
            MainService.setBtnEnable(this, false);
            UtilParam.workStatus = 1;
            Thread bThread = new Thread(new ParameterizedThreadStart(Btn_SendSetATOrder_m));
            bThread.Start(5);
        }
        /// <summary>
        /// Runs Btn_SendSetATOrder_m with code 2 after the usual guard.
        /// </summary>
        private void Btn_default_Click(object sender, RoutedEventArgs e)
        {
            if (UtilParam.workStatus == 1)
            {
                return;
            }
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
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception) { }
                }));
                return;
            }
            MainService.setBtnEnable(this, false);
            UtilParam.workStatus = 1;
            Thread bThread = new Thread(new ParameterizedThreadStart(Btn_SendSetATOrder_m));
            bThread.Start(2);
        }
        #endregion

        #region 串口设置 按钮 多参数指令
        /// <summary>
        /// Saves the serial settings: the usual guard, then the progress row is reset and shown
        /// before Btn_SendSetATOrder_m runs with code 3.
        /// </summary>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            if (UtilParam.workStatus == 1)
            {
                return;
            }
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
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception) { }
                }));
                return;
            }
            // A row height of 15 makes the progress bar row visible. DevCodeSet_SizeChanged is
            // then called directly with null arguments so the layout it computes takes the new row
            // into account.
            ProgressBar_set.Height = new GridLength(15);
            DevCodeSet_SizeChanged(null,null);
            // DebugParam.readCount and the bar value go back to 0 so progress starts empty on
            // every save, not from where an earlier save left off.
            DebugParam.readCount = 0;
            progressBarSetShow.Value = 0;
            MainService.setBtnEnable(this, false);
            UtilParam.workStatus = 1;
            // is_uart_rev_show is switched on before the thread starts, so it already holds when
            // the worker runs.
            UtilParam.is_uart_rev_show = true;
            Thread bThread = new Thread(new ParameterizedThreadStart(Btn_SendSetATOrder_m));
            bThread.Start(3);
        }
        #endregion

        #region 快捷菜单功能
        /// <summary>
        /// Empties the receive box and sets countLine back to 0 so the line count matches the
        /// cleared box.
        /// </summary>
        private void Clear_RevData(object sender, MouseButtonEventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    debug_rec_txt.Document.Blocks.Clear();
                    countLine = 0;
                }
                catch (Exception) { }
            }));
        }
        /// <summary>
        /// Sets the received-byte counter shown on the serial page to 0; the received text stays.
        /// </summary>
        private void Reset_RevDataCnt(object sender, MouseButtonEventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    viewModel.SendCustViewE.ShowRevCnt = 0;
                }
                catch (Exception) { }
            }));
        }
        /// <summary>
        /// Clears only the text waiting to be sent; the sent-byte counter is left as is.
        /// </summary>
        private void Clear_SendData(object sender, MouseButtonEventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    viewModel.SendCustViewE.SendText = "";
                }
                catch (Exception) { }
            }));
        }
        /// <summary>
        /// Sets the sent-byte counter to 0 without touching the send text.
        /// </summary>
        private void Reset_SendDataCnt(object sender, MouseButtonEventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    viewModel.SendCustViewE.ShowSendCnt = 0;
                }
                catch (Exception) { }
            }));
        }
        #endregion

        #region 串口打印页面操作
        /// <summary>
        /// Sends the user's custom text on a thread running MainService.Btn_SendCust_m, with one
        /// check beyond the usual guard: the send box must not be empty.
        /// </summary>
        private void Btn_SendCust(object sender, RoutedEventArgs e)
        {
            if(UtilParam.workStatus == 1)
            {
                return;
            }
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
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception) { }
                }));
                return;
            }
            // Only a truly empty box is refused; text made only of spaces passes and is sent.
            if(send_text.Text.Equals(""))
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            viewModel.StatusText = LangEnglish.lang_ui_param225;
                        }
                        else
                        {
                            viewModel.StatusText = LangChinese.lang_ui_param225;
                        }
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception) { }
                }));
                return;
            }
            // Clears any earlier error left in the status line before the job starts.
            viewModel.StatusText = "";
            MainService.setBtnEnable(this, false);
            UtilParam.workStatus = 1;
            // Unlike the other buttons this uses a plain ThreadStart, so no command code is
            // passed.
            Thread bThread = new Thread(MainService.Btn_SendCust_m);
            bThread.Start();
        }

        /// <summary>
        /// Converts the send text between plain characters and space-separated hex when the hex
        /// option changes. Checked turns "AB" into "41 42 " (one two-digit code and a space per
        /// character, trailing space included); unchecked strips the spaces and turns "4142" back
        /// into "AB".
        /// </summary>
        private void ShowSendHex_CheckedChange(object sender, RoutedEventArgs e)
        {
            try
            {
                // Empty text skips conversion in both directions. A null SendText throws here and
                // the outer catch clears the box.
                if (!viewModel.SendCustViewE.SendText.Equals(""))
                {
                    if (viewModel.SendCustViewE.ShowSendHex)
                    {
                        // The forward direction works character by character on the UTF-16 chars,
                        // not on an encoded byte array.
                        char[] srcText = viewModel.SendCustViewE.SendText.ToCharArray();
                        String str = ""; 
                        for (int i = 0; i < srcText.Length; i++)
                        {
                            // Each char becomes a one-character string, so Select yields one code.
                            // "X2" is a minimum width, so a char above 0xFF gives four hex digits,
                            // for example 0x4E2D gives "4E2D".
                            string stemp = string.Concat(srcText[i].ToString().Select(c => ((int)c).ToString("X2")));
                            str += stemp + " ";
                        }
                        viewModel.SendCustViewE.SendText = str;
                    }
                    else
                    {
                        // All spaces are removed before parsing, so "41 42" and "4142" give the
                        // same result.
                        String str = viewModel.SendCustViewE.SendText.Replace(" ", "");
                        try
                        {
                            byte[] srcText = FormatConvert.StrToHexByte(str);
                            String str2 = "";
                            for (int i = 0; i < srcText.Length; i++)
                            {
                                // Each parsed byte is cast straight to a char, so 0x41 becomes 'A'
                                // and bytes above 0x7F become the Unicode chars with the same
                                // code, up to 0xFF.
                                Char c = ((Char)srcText[i]);
                                str2 += c.ToString();
                            }
                            viewModel.SendCustViewE.SendText = str2;
                        }
                        catch (Exception)
                        {
                            // If the hex text cannot be parsed, the send box is emptied instead of
                            // keeping the bad input.
                            viewModel.SendCustViewE.SendText = "";
                            return;
                        }

                    }
                }
            }
            catch (Exception)
            {
                // Any other failure during conversion also leaves the send box empty.
                viewModel.SendCustViewE.SendText = "";
            }
        }
        #endregion

        #region 设备模式
        /// <summary>
        /// Shows, hides, enables and disables channel settings for the selected device mode, then
        /// tells MainService that the mode changed.
        /// </summary>
        private void Channel_mode_sel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Scrolls the settings panel back to the top so the new layout is seen from its first
            // field.
            channel_param_set_scorll.ScrollToHome();
            // Modes 0 and 3 hide the registration packet and jump settings; every other mode shows
            // them. The other settings are visible in both cases.
            if (channel_mode_sel.SelectedIndex == 0 || channel_mode_sel.SelectedIndex == 3)
            {
                regPackAndJumpSet.Visibility = Visibility.Collapsed;
                OtherSet.Visibility = Visibility.Visible;
            }
            else
            {
                regPackAndJumpSet.Visibility = Visibility.Visible;
                OtherSet.Visibility = Visibility.Visible;
            }

            // Only channel index 4 with mode 3 shows the cloud option; there MQTT and its SSL
            // switch are disabled while WebSocket, HTTP and TCP/UDP stay enabled.
            if (ChannelSelection.SelectedIndex == 4)
            {
                if (channel_mode_sel.SelectedIndex == 3)
                {
                    zaldetecCloudUseCtr.Visibility = Visibility.Visible;

                    comm_mode_websocket.IsEnabled = true;
                    comm_mode_http.IsEnabled = true;
                    comm_mode_mqtt.IsEnabled = false;
                    comm_mode_tcpUdp.IsEnabled = true;
                    regPackAndJumpSet.IsEnabled = true;
                    regPackAndJumpSet.IsEnabled = true;
                    MQTTSSLEnableCtr.IsEnabled = false;
                    // ZaldetecCloudUseCtrEnable_Click runs with null arguments after the enabled
                    // flags above are set, so it works from that state and not the earlier one.
                    ZaldetecCloudUseCtrEnable_Click(null, null);
                }
                else
                {
                    // Channel 4 in any other mode only hides the cloud option; the enabled flags
                    // keep whatever values they had before.
                    zaldetecCloudUseCtr.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // On any channel other than 4, the cloud option is hidden and every protocol
                // choice, including MQTT and its SSL switch, is enabled again.
                zaldetecCloudUseCtr.Visibility = Visibility.Collapsed;
                comm_mode_websocket.IsEnabled = true;
                comm_mode_http.IsEnabled = true;
                comm_mode_mqtt.IsEnabled = true;
                comm_mode_tcpUdp.IsEnabled = true;
                regPackAndJumpSet.IsEnabled = true;
                regPackAndJumpSet.IsEnabled = true;
                MQTTSSLEnableCtr.IsEnabled = true;
            }

            // Called on every mode change, whatever branch ran above, with 1 as its argument.
            MainService.change_channel_mode(1);
        }
        #endregion

        #region 切换通道页面
        private void ChannelSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The three sub-frames are hidden first so nothing from the previous channel stays
            // open after the switch.
            SubShow.Visibility = Visibility.Collapsed;
            otherSetFrm.Visibility = Visibility.Collapsed;
            pollCustomFrm.Visibility = Visibility.Collapsed;

            // Any drag in progress ends, so a mouse-down from before the switch cannot continue on
            // the new page.
            _isMouseDown = false;
            MainService.change_channel(ChannelSelection.SelectedIndex);
            // The cloud option shows for mode 3 only, as in the mode handler.
            if (ChannelSelection.SelectedIndex == 4 && channel_mode_sel.SelectedIndex == 3)
            {
                zaldetecCloudUseCtr.Visibility = Visibility.Visible;
            }
            else
            {
                zaldetecCloudUseCtr.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region MQTT协议
        /// <summary>
        /// Stores the port as text in the MQTT settings of the selected channel. TextChanged also
        /// fires when code sets the box, and a SelectedIndex of -1 would throw when the array is
        /// indexed.
        /// </summary>
        private void MqttServerPort_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSVRPORT = MqttServerPort.Text;
        }
        /// <summary>
        /// Stores the user name text in the selected channel's MQTT settings on every change.
        /// </summary>
        private void MqttUsername_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTUSER = MqttUsername.Text;
        }
        /// <summary>
        /// Stores the password text in the selected channel's MQTT settings on every change.
        /// </summary>
        private void MqttPwd_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPSW = MqttPwd.Text;
        }
        /// <summary>
        /// Stores the client ID text in the selected channel's MQTT settings on every change.
        /// </summary>
        private void MqttClientId_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTCID = MqttClientId.Text;
        }
        /// <summary>
        /// Stores "ON" or "OFF" for MQTT SSL and colors the label blue or gray to match. An
        /// indeterminate checkbox (IsChecked null) counts as off.
        /// </summary>
        private void MQTTSSLEN_Click(object sender, RoutedEventArgs e)
        {
            if (MQTTSSLEN.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSSLEN = "ON";
                MQTTSSLENSet.Foreground = Brushes.Blue;
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSSLEN = "OFF";
                MQTTSSLENSet.Foreground = Brushes.Gray;
            }
        }
        /// <summary>
        /// The keep-alive value is stored exactly as typed; this handler does not check it as a
        /// number.
        /// </summary>
        private void MqttKeepLive_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MqttKeepLive = MqttKeepLive.Text;
        }
        /// <summary>
        /// Clear-session is stored as "1" when checked, and "0" when unchecked or indeterminate.
        /// </summary>
        private void MqttClearSession_Click(object sender, RoutedEventArgs e)
        {
            if (MqttClearSession.IsChecked == true)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MqttClearSession = "1";
            else
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MqttClearSession = "0";
        }

        #region MQTT遗嘱
        /// <summary>
        /// The will flag is first set to "OFF" and raised to "ON" only when the switch is checked,
        /// so an unchecked or indeterminate switch stores "OFF".
        /// </summary>
        private void MQTTWILLSwitch_Checked(object sender, RoutedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.enable = "OFF";
            if (MQTTWILLSwitch.IsChecked == true)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.enable = "ON";
        }
        /// <summary>
        /// Stores the will topic text of the selected channel on every change.
        /// </summary>
        private void MQTTWILLTheme_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.theme = MQTTWILLTheme.Text;
        }
        /// <summary>
        /// Stores the will message text of the selected channel on every change.
        /// </summary>
        private void MQTTWILLContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.content = MQTTWILLContent.Text;
        }
        /// <summary>
        /// Indices 1 and 2 store QoS "1" and "2"; index 0, and -1 when nothing is selected, both
        /// store "0".
        /// </summary>
        private void MQTTWILLQos_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (MQTTWILLQos.SelectedIndex == 1)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.qos = "1";
            else if (MQTTWILLQos.SelectedIndex == 2)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.qos = "2";
            else
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.qos = "0";
        }
        /// <summary>
        /// The will retain flag is "1" only for index 1; every other index, including -1, leaves
        /// "0".
        /// </summary>
        private void MQTTWILLReserve_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.isResv = "0";
            if (MQTTWILLReserve.SelectedIndex == 1)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.isResv = "1";
        }
        #endregion

        #region MQTT发布
        /// <summary>
        /// Publish boxes 1 to 4 write slots 0 to 3 of MQTTPUBTP_arr; each stores "1" only when its
        /// index is 1, otherwise "0".
        /// </summary>
        private void MQTTPUB1Reserve_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].resv = "0";
            if (MQTTPUB1Reserve.SelectedIndex == 1)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].resv = "1";
        }
        /// <summary>
        /// Same rule as the first publish box, for slot 1.
        /// </summary>
        private void MQTTPUB2Reserve_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].resv = "0";
            if (MQTTPUB2Reserve.SelectedIndex == 1)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].resv = "1";
        }
        /// <summary>
        /// Same rule, for slot 2.
        /// </summary>
        private void MQTTPUB3Reserve_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].resv = "0";
            if (MQTTPUB3Reserve.SelectedIndex == 1)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].resv = "1";
        }
        /// <summary>
        /// Same rule, for slot 3.
        /// </summary>
        private void MQTTPUB4Reserve_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].resv = "0";
            if (MQTTPUB4Reserve.SelectedIndex == 1)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].resv = "1";
        }
        #endregion

        #region MQTT订阅
        /// <summary>
        /// Subscribe boxes 1 to 3 write slots 0 to 2 of MQTTSUBTP_arr. "0" is written first and
        /// then replaced for index 1 or 2, so any other index keeps QoS 0.
        /// </summary>
        private void MQTTSUB1Qos_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].qos = "0";
            if (MQTTSUB1Qos.SelectedIndex == 1)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].qos = "1";
            else if (MQTTSUB1Qos.SelectedIndex == 2)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].qos = "2";
        }
        /// <summary>
        /// Same QoS rule, for subscription slot 1.
        /// </summary>
        private void MQTTSUB2Qos_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].qos = "0";
            if (MQTTSUB2Qos.SelectedIndex == 1)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].qos = "1";
            else if (MQTTSUB2Qos.SelectedIndex == 2)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].qos = "2";
        }
        /// <summary>
        /// Same QoS rule, for subscription slot 2.
        /// </summary>
        private void MQTTSUB3Qos_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].qos = "0";
            if (MQTTSUB3Qos.SelectedIndex == 1)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].qos = "1";
            else if (MQTTSUB3Qos.SelectedIndex == 2)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].qos = "2";
        }
        /// <summary>
        /// Subscription 1 is stored as "ON" only when checked; unchecked or indeterminate stores
        /// "OFF".
        /// </summary>
        private void MQTTSUB1Switch_Click(object sender, RoutedEventArgs e)
        {
            if (MQTTSUB1Switch.IsChecked == true)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].enable = "ON";
            else
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].enable = "OFF";
        }
        /// <summary>
        /// Same on/off rule, for subscription slot 1.
        /// </summary>
        private void MQTTSUB2Switch_Click(object sender, RoutedEventArgs e)
        {
            if (MQTTSUB2Switch.IsChecked == true)
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].enable = "ON";
            else
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].enable = "OFF";
        }
        #endregion

        #endregion
    }
}

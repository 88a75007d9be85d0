/*
 * Sends AT commands to a device over the serial port, waits for each reply and shows the outcome
 * in the main window. Btn_SendSelectATOrder_m and changeChannel check that the port is open and
 * that CheckIfInAtMode succeeds, pause for UtilParam.packageIntervalPeriod, then call writeAT.
 * writeAT writes the command with a CRLF terminator and polls the shared receive buffer
 * UtilParam.ringBufferRev until the expected text arrives, retrying up to UtilParam.send_resend
 * times. The code shares static state in UtilParam: is_uart_rev_show is cleared for the length of
 * an exchange, and workStatus plus setBtnEnable are reset when a button-driven send ends.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Tool;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace MiniDtu_Pro.Service
{
    internal partial class MainService
    {


        /// <summary>
        /// Sets the channel mode combo box from the stored type of the channel at channel_index,
        /// without sending anything to the device. TCP selects 1, HTTP 2, MQTT 3, WEBSOCKET 4, and
        /// any other type selects 0. A disabled channel also selects 0. It sets the control
        /// directly, so it must run on the UI thread; a call from another thread makes WPF throw,
        /// and the catch swallows that.
        /// </summary>
        public static void change_channel_noswitch(int channel_index)
        {
            try
            {
                // Nothing changes unless the device, the channel entry, its tcpEntity and that
                // entity's serverIp are all non-null. An index outside channelEntityArr throws and
                // ends in the catch.
                if (UtilParam.devEntity != null)
                {
                    if (UtilParam.devEntity.channelEntityArr[channel_index] != null)
                    {
                        if (UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity != null)
                        {
                            if (UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.serverIp != null)
                            {

                                // The comparison is case-sensitive, so only the exact "ON" counts
                                // as enabled. A null enable value throws and is caught.
                                if (UtilParam.devEntity.channelEntityArr[channel_index].enable.Equals("ON"))
                                {
                                    // When an enabled channel has type "NONE", the current
                                    // selection is left as it is rather than being set to 0.
                                    if (!UtilParam.devEntity.channelEntityArr[channel_index].con_type.Equals("NONE"))
                                    {
                                        // The order of these cases must match the order of the
                                        // items in channel_mode_sel. For example, "MQTT" selects
                                        // item 3, and an unknown type such as "UDP" falls to item
                                        // 0.
                                        switch (UtilParam.devEntity.channelEntityArr[channel_index].con_type)
                                        {
                                            case "TCP":
                                                mainWindow_.channel_mode_sel.SelectedIndex = 1;
                                                break;
                                            case "HTTP":
                                                mainWindow_.channel_mode_sel.SelectedIndex = 2;
                                                break;
                                            case "MQTT":
                                                mainWindow_.channel_mode_sel.SelectedIndex = 3;
                                                break;
                                            case "WEBSOCKET":
                                                mainWindow_.channel_mode_sel.SelectedIndex = 4;
                                                break;
                                            default:
                                                mainWindow_.channel_mode_sel.SelectedIndex = 0;
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    // A channel that is not enabled always shows item 0, whatever
                                    // its con_type is.
                                    mainWindow_.channel_mode_sel.SelectedIndex = 0;
                                }
                            }

                        }
                    }
                }


            }
            catch (Exception)
            {
                // Every failure, including a bad index or a null field, ends here. The combo box
                // keeps its previous selection.
                Console.WriteLine("exception");
            }
        }

        /// <summary>
        /// Enables or disables the get, set and custom-send buttons as a group. Button-driven sends
        /// call it with true on their exit paths.
        /// </summary>
        public static void setBtnEnable(MainWindow mainWindow, bool isEnable)
        {
            // Invoke blocks until the UI thread has applied the change, so the buttons are in
            // their new state when this method returns. Exceptions inside the delegate are
            // swallowed.
            mainWindow.Dispatcher.Invoke(new Action(() =>
            {
                try
                {

                    mainWindow.btn_getParam.IsEnabled = isEnable;
                    mainWindow.btn_setParam.IsEnabled = isEnable;
                    mainWindow.btn_cust_send.IsEnabled = isEnable;
                }
                catch (Exception)
                {
                }


            }));
        }


        /// <summary>
        /// 发送AT
        /// </summary>
        /// <param name="index_"></param>
        public static void Btn_SendSelectATOrder_m(Object index_)
        {
            // Sends the command stored at the given position in UtilParam.ReadATOrderList and
            // reports the result in the status line. Positions 3 and 4 also parse the reply into
            // the view model's IMEI and CSQ fields. Every exit path after the mainWindow_ check
            // re-enables the buttons and sets workStatus back to 0, and that includes the catch.
            try
            {
                // This is the only exit that leaves the buttons and workStatus as they are.
                if (mainWindow_ == null)
                {
                    return;
                }

                // The argument must be a boxed int. Any other type, or an index outside
                // ReadATOrderList, throws and is handled by the catch.
                int index_in = (int)index_;
                string order_code = UtilParam.ReadATOrderList[index_in].order_str;
                // When the port is closed, nothing is sent. The not-open message is written
                // through the dispatcher, and the method then resets the UI state before
                // returning.
                if (!UtilParam.serialOperateService.Serial.IsOpen)
                {

                    //提示未打开
                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            if (UtilParam.lang.Equals("en"))
                            {
                                mainWindow_.viewModel.StatusText = LangEnglish.lang_ui_param339;
                            }
                            else
                            {
                                mainWindow_.viewModel.StatusText = LangChinese.lang_ui_param339;
                            }

                            // The foreground is set to pure red (255, 0, 0) to mark the not-open
                            // message as an error.
                            mainWindow_.viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        }
                        catch (Exception)
                        {
                        }
                    }));
                    // setBtnEnable uses a synchronous Invoke, so the buttons are enabled again
                    // before workStatus is cleared.
                    setBtnEnable(mainWindow_, true);
                    UtilParam.workStatus = 0;
                    return;
                }
                if (UtilParam.lang.Equals("en"))
                {
                    mainWindow_.write_lb_status(LangEnglish.lang_ui_param340, Colors.Gray);
                }
                else
                {
                    mainWindow_.write_lb_status(LangChinese.lang_ui_param340, Colors.Gray);
                }
                // A false result means the device could not be brought into AT mode. The method
                // then reports failure and returns without sending the command.
                bool check_ok = CheckIfInAtMode();
                if (!check_ok)
                {
                    setBtnEnable(mainWindow_, true);
                    UtilParam.workStatus = 0;

                    //提示退出透传模式失败
                    if (UtilParam.lang.Equals("en"))
                    {
                        mainWindow_.write_lb_status(LangEnglish.lang_ui_param341, Colors.Red);
                    }
                    else
                    {
                        mainWindow_.write_lb_status(LangChinese.lang_ui_param341, Colors.Red);
                    }
                    return;
                }

                // Waits the configured interval between leaving pass-through mode and sending the
                // command.
                Util.delayMs(UtilParam.packageIntervalPeriod);
                string send_order = "";
                
                
                    // The stored command is sent unchanged, and writeAT appends the CRLF
                    // terminator.
                    send_order = order_code;
                

                string back_str = "";
                // Passing "" and 0 makes writeAT look for "\r\nOK\r\n" and wait with the default
                // UtilParam.revTimeOut. back_str receives every byte from every attempt.
                bool check_ok_t = writeAT(send_order, ref back_str, "", 0);
                if (check_ok_t)
                {

                    // Only positions 3 and 4 parse the reply. Every other position just shows the
                    // success message below, so for 3 and 4 that message is written twice.
                    switch (index_in)
                    {
                        case 3:
                            {
                                //提示读取IMEI成功
                                if (UtilParam.lang.Equals("en"))
                                {
                                    mainWindow_.write_lb_status(LangEnglish.lang_ui_param342 + UtilParam.ReadATOrderList[index_in].info_str + LangEnglish.lang_ui_param343 + ".", Colors.Blue);
                                }
                                else
                                {
                                    mainWindow_.write_lb_status(LangChinese.lang_ui_param342 + UtilParam.ReadATOrderList[index_in].info_str + LangChinese.lang_ui_param343 + ".", Colors.Blue);
                                }
                                // Each CRLF becomes a single '∷' so the reply can be split into
                                // lines. For a reply "AT+IMEI\r\n\r\n+IMEI:123\r\n\r\nOK\r\n", the
                                // split gives ["AT+IMEI", "", "+IMEI:123", "", "OK", ""], and
                                // element 2 becomes "123". A reply with fewer than three pieces
                                // throws and ends in the catch.
                                string sRe = back_str.Replace("\r\n", "∷");
                                string[] str_Re = sRe.Split('∷');
                                mainWindow_.viewModel.IMEI = str_Re[2].Replace("+IMEI:", "");

                            }
                            break;
                        case 4:
                            {
                                //提示读取CSQ成功
                                if (UtilParam.lang.Equals("en"))
                                {
                                    mainWindow_.write_lb_status(LangEnglish.lang_ui_param342 + UtilParam.ReadATOrderList[index_in].info_str + LangEnglish.lang_ui_param343 + ".", Colors.Blue);
                                }
                                else
                                {
                                    mainWindow_.write_lb_status(LangChinese.lang_ui_param342 + UtilParam.ReadATOrderList[index_in].info_str + LangChinese.lang_ui_param343 + ".", Colors.Blue);
                                }
                                string sRe = back_str.Replace("\r\n", "∷");
                                string[] str_Re = sRe.Split('∷');
                                // This takes the third line, removes "+CSQ:" and keeps the text
                                // before the first comma. For example, "+CSQ:20,99" gives "20",
                                // while "+CSQ: 20,99" would keep the leading space and give " 20".
                                mainWindow_.viewModel.CSQ = str_Re[2].Replace("+CSQ:", "").Split(',')[0];

                            }
                            break;
                    }

                    //提示读取参数成功
                    if (UtilParam.lang.Equals("en"))
                    {
                        // The general success message is shown for every position.
                        mainWindow_.write_lb_status(LangEnglish.lang_ui_param342 + UtilParam.ReadATOrderList[index_in].info_str + LangEnglish.lang_ui_param343 + ".", Colors.Blue);
                    }
                    else
                    {
                        mainWindow_.write_lb_status(LangChinese.lang_ui_param342 + UtilParam.ReadATOrderList[index_in].info_str + LangChinese.lang_ui_param343 + ".", Colors.Blue);
                    }
                }
                else
                {
                    //提示读取参数失败
                    if (UtilParam.lang.Equals("en"))
                    {
                        mainWindow_.write_lb_status(LangEnglish.lang_ui_param342 + UtilParam.ReadATOrderList[index_in].info_str + LangEnglish.lang_ui_param344 + ".", Colors.Blue);
                    }
                    else
                    {
                        mainWindow_.write_lb_status(LangChinese.lang_ui_param342 + UtilParam.ReadATOrderList[index_in].info_str + LangChinese.lang_ui_param344 + ".", Colors.Blue);
                    }
                    // On failure the method resets the UI state and returns early, so the common
                    // reset at the end is not reached.
                    setBtnEnable(mainWindow_, true);
                    UtilParam.workStatus = 0;
                    return;
                }

                setBtnEnable(mainWindow_, true);
                UtilParam.workStatus = 0;

            }
            catch (Exception)
            {

                // Any exception, whether from a bad index, a reply that cannot be parsed or a
                // failure in a UI call, still re-enables the buttons and clears workStatus.
                setBtnEnable(mainWindow_, true);
                UtilParam.workStatus = 0;
            }


        }

        /// <summary>
        /// Sends orderCode with the same checks and pause as Btn_SendSelectATOrder_m, but it
        /// changes no UI state or buttons. The caller gets writeAT's success flag. back_str is only
        /// overwritten when the send actually happens; on an early false return it keeps the value
        /// the caller passed in.
        /// </summary>
        public static bool changeChannel(string orderCode, ref string back_str)
        {
            try
            {
                if (mainWindow_ == null)
                {
                    return false;
                }

                // A closed port, a failed AT-mode check or an exception each give false, without
                // any message.
                if (!UtilParam.serialOperateService.Serial.IsOpen)
                {
                    return false;
                }

                bool check_ok = CheckIfInAtMode();
                if (!check_ok)
                {
                    return false;
                }

                Util.delayMs(UtilParam.packageIntervalPeriod);

                string send_order = "";


                send_order = orderCode;

                string rev_str = "";
                bool check_ok_t = writeAT(send_order, ref rev_str, "", 0);
                // rev_str holds the text of every attempt, so a reply that needed a resend
                // includes the partial answers that came before it.
                back_str = rev_str;
                return check_ok_t;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// 发送AT命令并等待回复，如果无法发送则会重发，如果收发过程中有异常则直接退出
        /// </summary>
        /// <param name="send_str"></param>
        /// <returns></returns>
        public static bool writeAT(string send_str)
        {
            // Sends send_str followed by CRLF and succeeds once "\r\nOK\r\n" shows up in the text
            // received during the current attempt. It resends up to UtilParam.send_resend times.
            // With a send_resend of 0 or less it sends nothing and returns false. Bytes are taken
            // from UtilParam.ringBufferRev, so anything already waiting in that buffer is counted
            // as part of the reply.
            try
            {
                if (!UtilParam.serialOperateService.Serial.IsOpen)
                {
                    return false;
                }

                // The flag stays false for the whole exchange and is set back to true on every way
                // out, including max_timeout returns and exceptions.
                UtilParam.is_uart_rev_show = false;

                string rev_str = "";


                // timeout counts idle polling passes of about 1 ms each, and tmp_timeout keeps the
                // starting value so that each attempt begins with the full allowance.
                int start_l = 0;
                int timeout = UtilParam.revTimeOut;
                int tmp_timeout = timeout;
                bool check_ok = false;

                // rev_tmp collects the raw bytes of one attempt. It is used for the length limit
                // and for the debug echo, and it is replaced after each attempt.
                List<byte> rev_tmp = new List<byte>();

                // An attempt that ends through any break with check_ok false leads to the next
                // send while attempts remain. That covers a connection drop, a stop request, an
                // idle timeout and an overflow.
                for (int j = 0; j < UtilParam.send_resend; j++)
                {
                    if (j > 0)
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            UIUtil.AddDebugText(LangEnglish.lang_ui_param345 + j, Brushes.Red);
                        }
                        else
                        {
                            UIUtil.AddDebugText(LangChinese.lang_ui_param345 + j, Brushes.Red);
                        }
                    }

                    // The idle allowance is restored for each resend.
                    timeout = tmp_timeout;
                    if (mainWindow_.viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][asc]", Brushes.Blue);
                    UIUtil.AddDebugText(send_str, Brushes.Blue);


                    // The terminator is added after logging, so the debug log shows the command
                    // without it; each attempt sends it once.
                    UtilParam.serialOperateService.SerialWriteStr(send_str + "\r\n");
                    // The counter adds two for the appended "\r\n". It counts characters, not
                    // encoded bytes.
                    mainWindow_.viewModel.SendCustViewE.ShowSendCnt += send_str.Length + 2;


                    //监控返回,如果没有返回则超时退出
                    //存储实际返回数据
                    List<byte> rev_t = new List<byte>();

                    //返回字符串
                    string rev_str_t = "";

                    //当前时间戳
                    long cur_time = Util.GetCurrentTimestamp();
                    // cur_time is taken once per attempt, so max_timeout limits the total time of
                    // one attempt, however often data keeps arriving.
                    long current_timestamp = 0;

                    while (true)
                    {
                        current_timestamp = Util.GetCurrentTimestamp();
                        // Going past max_timeout returns false at once. This skips the debug echo
                        // and any remaining attempts, and it does not reach the success check.
                        if (current_timestamp - cur_time > UtilParam.max_timeout)
                        {
                            UtilParam.is_uart_rev_show = true;
                            string tmp_str = Encoding.UTF8.GetString(rev_t.ToArray(), 0, rev_t.ToArray().Length);
                            rev_str = rev_str + tmp_str;
                            return false;
                        }

                        // Takes a snapshot of how many bytes are buffered. If it is non-zero, the
                        // loop below waits for the burst to finish before reading.
                        start_l = UtilParam.ringBufferRev.Count;
                        if (start_l > 0)
                        {
                            // Polls every 1 ms until the buffered count stops changing, or until
                            // revTimeOut polls have passed. start_l then holds the last count it
                            // saw, and exactly that many bytes are dequeued.
                            int timeout_t = UtilParam.revTimeOut;
                            while (true)
                            {
                                current_timestamp = Util.GetCurrentTimestamp();
                                if (current_timestamp - cur_time > UtilParam.max_timeout)
                                {
                                    UtilParam.is_uart_rev_show = true;
                                    string tmp_str = Encoding.UTF8.GetString(rev_t.ToArray(), 0, rev_t.ToArray().Length);
                                    rev_str = rev_str + tmp_str;
                                    return false;
                                }

                                Util.delayMs(1);
                                // Two equal readings 1 ms apart are taken to mean the sender has
                                // paused, so the chunk is treated as complete.
                                if (start_l == UtilParam.ringBufferRev.Count)
                                {
                                    timeout_t = UtilParam.revTimeOut;
                                    break;
                                }
                                else
                                {
                                    start_l = UtilParam.ringBufferRev.Count;
                                }
                                timeout_t--;
                                if (timeout_t < 0)
                                {
                                    break;
                                }

                            }

                            // Receiving data resets the idle allowance, so the timeout only counts
                            // time with nothing arriving.
                            timeout = UtilParam.revTimeOut;

                            List<byte> tmp_list_t = new List<byte>();
                            // Only start_l bytes are dequeued. Bytes that arrive after the last
                            // count stay in the buffer for the next pass.
                            for (int i = 0; i < start_l; i++)
                            {
                                byte byte_d = UtilParam.ringBufferRev.Dequeue();
                                rev_tmp.Add(byte_d);
                                tmp_list_t.Add(byte_d);
                            }

                            for (int i = 0; i < tmp_list_t.Count; i++)
                            {
                                rev_t.Add(tmp_list_t[i]);
                            }

                            // Each chunk is decoded on its own and appended to rev_str_t, and that
                            // text is what the OK search runs on.
                            string tmp = System.Text.Encoding.UTF8.GetString(tmp_list_t.ToArray(), 0, tmp_list_t.ToArray().Length);
                            rev_str_t = rev_str_t + tmp;
                        }



                        // The exit checks run in order: connection lost, stop requested, OK found,
                        // idle timeout, then overflow. OK is only recognised if the connection is
                        // still up and no stop has been requested.
                        if (UtilParam.conStatus == 0)
                        {
                            check_ok = false;
                            break;
                        }
                        if (UtilParam.is_stop_work)
                        {
                            check_ok = false;
                            break;
                        }
                        // The match needs the full CRLF-framed "OK" line, so a bare "OK" without
                        // the surrounding line breaks does not count.
                        if (rev_str_t.IndexOf("\r\nOK\r\n") != -1)
                        {
                            check_ok = true;
                            break;
                        }

                        // This fires after about revTimeOut passes of 1 ms with no new data. For
                        // example, a revTimeOut of 500 gives roughly half a second of silence.
                        if (timeout < 0)
                        {
                            Console.WriteLine("超时退");
                            check_ok = false;
                            break;
                        }

                        // The attempt fails once more than UtilParam.MAX_REV_LEG bytes arrive
                        // without an OK.
                        if (rev_tmp.Count > UtilParam.MAX_REV_LEG)
                        {
                            check_ok = false;
                            break;
                        }

                        // Only passes that received nothing use up the idle allowance.
                        if (start_l == 0)
                        {
                            timeout--;
                        }

                        if (UtilParam.conStatus == 0)
                        {
                            check_ok = false;
                            break;
                        }
                        Util.delayMs(1);

                    }
                    // The bytes of this attempt are added to the local reply text.
                    string srs = System.Text.Encoding.UTF8.GetString(rev_t.ToArray(), 0, rev_t.ToArray().Length);
                    rev_str = rev_str + srs;

                    // The received bytes are echoed to the debug view only while the flag is still
                    // false. The echo uses hex or UTF-8 text depending on ShowRevHex.
                    if (!UtilParam.is_uart_rev_show)
                    {
                        if (rev_tmp.Count > 0)
                        {

                            //HEX
                            if (mainWindow_.viewModel.SendCustViewE.ShowRevHex)
                            {
                                string re = "";
                                // The hex view is built from the same attempt bytes as the text
                                // view.
                                re = FormatConvert.ByteToHexStrTrim(rev_tmp.ToArray(), rev_tmp.ToArray().Length);
                               
                                if (mainWindow_.viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Rx<-][" + Util.getCurTimeNoDate() + "][hex]", Brushes.Green);
                                UIUtil.AddDebugText(re, Brushes.Green);
                            }
                            else
                            {
                                StringBuilder sb = new StringBuilder();
                                string re = Encoding.UTF8.GetString(rev_tmp.ToArray(), 0, rev_tmp.ToArray().Length);
                               
                                if (mainWindow_.viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Rx<-][" + Util.getCurTimeNoDate() + "][asc]", Brushes.Green);
                                UIUtil.AddDebugText(re, Brushes.Green);
                            }
                        }
                    }



                    // Replacing the list means the next attempt's echo and length limit count only
                    // its own bytes.
                    rev_tmp = new List<byte>();


                    // Success stops the resend loop. Otherwise the next attempt sends the command
                    // again.
                    if (check_ok)
                    {
                        break;
                    }
                }
                // Restores the flag before returning either result.
                UtilParam.is_uart_rev_show = true;
                return check_ok;
            }
            catch (Exception)
            {
                // An exception counts as failure, and the flag is still restored.
                UtilParam.is_uart_rev_show = true;
                return false;
            }

        }

        /// <summary>
        /// Like the one-argument writeAT, but the caller chooses the expected reply text and the
        /// idle allowance, and receives all received text through rev_str. The "AT" and "+++"
        /// commands have their own early-exit rules.
        /// </summary>
        public static bool writeAT(string send_str, ref string rev_str, string back_char, int timeout)
        {
            try
            {
                if (!UtilParam.serialOperateService.Serial.IsOpen)
                {
                    return false;
                }

                // An empty back_char means the standard CRLF-framed OK reply.
                if (back_char.Equals(""))
                {
                    back_char = "\r\nOK\r\n";
                }

                // A timeout of 0 selects the default UtilParam.revTimeOut. Any other value is the
                // number of idle 1 ms passes allowed.
                if (timeout == 0)
                {
                    timeout = UtilParam.revTimeOut;
                }

                int tmp_timeout = timeout;

                bool AT_tc = false;
                bool AT_back_OK = false;
                // These flags are set only when the command is exactly "AT", so that a long answer
                // to the bare probe ends the attempt early.
                if (send_str.Equals("AT"))
                {

                    if (back_char.Equals(""))
                    {
                        AT_tc = true;
                    }

                    if (!back_char.Equals(""))
                    {
                        AT_back_OK = true;
                    }
                }
                bool timeout_DD_tc = false;
                // "+++" is handled by looking at the first reply byte rather than searching for
                // back_char.
                if (send_str.Equals("+++"))
                {
                    timeout_DD_tc = true;
                }
                // The flag is cleared for the exchange and restored on every exit path, as in the
                // other overload.
                UtilParam.is_uart_rev_show = false;


                int start_l = 0;
                bool check_ok = false;

                List<byte> rev_tmp = new List<byte>();
                List<byte> rev_t = new List<byte>();

                //返回字符串
                string rev_str_t = "";

                // Retries follow the same rules as the one-argument writeAT. rev_str keeps growing
                // across attempts.
                for (int j = 0; j < UtilParam.send_resend; j++)
                {
                    if (j > 0)
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            UIUtil.AddDebugText(LangEnglish.lang_ui_param345 + j, Brushes.Red);
                        }
                        else
                        {
                            UIUtil.AddDebugText(LangChinese.lang_ui_param345 + j, Brushes.Red);
                        }

                    }

                    timeout = tmp_timeout;
                    if (mainWindow_.viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][asc]", Brushes.Blue);
                    UIUtil.AddDebugText(send_str, Brushes.Blue);


                    UtilParam.serialOperateService.SerialWriteStr(send_str + "\r\n");
                    mainWindow_.viewModel.SendCustViewE.ShowSendCnt += send_str.Length + 2;

                    //监控返回,如果没有返回则超时退出

                    //当前时间戳
                    long cur_time = Util.GetCurrentTimestamp();
                    long current_timestamp = 0;

                    while (true)
                    {
                        current_timestamp = Util.GetCurrentTimestamp();
                        // Going past max_timeout returns false at once and adds only the current
                        // attempt's bytes to rev_str. Earlier attempts were already added at the
                        // end of their loop.
                        if (current_timestamp - cur_time > UtilParam.max_timeout)
                        {
                            UtilParam.is_uart_rev_show = true;
                            string tmp_str = Encoding.UTF8.GetString(rev_t.ToArray(), 0, rev_t.ToArray().Length);
                            rev_str = rev_str + tmp_str;
                            return false;
                        }
                        // The chunking and dequeue logic matches the other overload: it waits for
                        // the count to settle, then takes exactly start_l bytes.
                        start_l = UtilParam.ringBufferRev.Count;
                        if (start_l > 0)
                        {
                            int timeout_t = UtilParam.revTimeOut;
                            while (true)
                            {
                                current_timestamp = Util.GetCurrentTimestamp();
                                if (current_timestamp - cur_time > UtilParam.max_timeout)
                                {
                                    UtilParam.is_uart_rev_show = true;
                                    string tmp_str = Encoding.UTF8.GetString(rev_t.ToArray(), 0, rev_t.ToArray().Length);
                                    rev_str = rev_str + tmp_str;
                                    return false;
                                }
                                Util.delayMs(1);
                                if (start_l == UtilParam.ringBufferRev.Count)
                                {
                                    timeout_t = UtilParam.revTimeOut;
                                    break;
                                }
                                else
                                {
                                    start_l = UtilParam.ringBufferRev.Count;
                                }
                                timeout_t--;
                                if (timeout_t < 0)
                                {
                                    break;
                                }

                            }

                            // Receiving data restores the caller's default idle allowance,
                            // UtilParam.revTimeOut, rather than the timeout argument.
                            timeout = UtilParam.revTimeOut;



                            // Each byte goes to three lists: rev_tmp for the length limits and the
                            // echo, rev_t for rev_str, and a chunk list that is decoded for the
                            // search text.
                            List<byte> tmp_list_t = new List<byte>();
                            for (int i = 0; i < start_l; i++)
                            {
                                byte byte_d = UtilParam.ringBufferRev.Dequeue();
                                rev_tmp.Add(byte_d);
                                tmp_list_t.Add(byte_d);
                            }

                            for (int i = 0; i < tmp_list_t.Count; i++)
                            {
                                rev_t.Add(tmp_list_t[i]);
                            }
                            string tmp = System.Text.Encoding.UTF8.GetString(tmp_list_t.ToArray(), 0, tmp_list_t.ToArray().Length);
                            rev_str_t = rev_str_t + tmp;
                        }



                        // Connection loss and stop requests are checked before the match, so a
                        // reply that arrives at the same time as a stop is not treated as success.
                        if (UtilParam.conStatus == 0)
                        {
                            check_ok = false;
                            break;
                        }
                        if (UtilParam.is_stop_work)
                        {
                            check_ok = false;
                            break;
                        }
                        // rev_str_t is declared outside the resend loop here, so text from
                        // earlier attempts stays in the search. rev_t and rev_tmp are cleared per
                        // attempt, so each attempt's bytes go into rev_str once.
                        if (rev_str_t.IndexOf(back_char) != -1)
                        {
                            check_ok = true;
                            break;
                        }

                        // A match is checked before the idle timeout, so text that arrives just
                        // before the allowance runs out still counts.
                        if (timeout < 0)
                        {
                            check_ok = false;
                            break;
                        }


                        if (AT_tc)
                        {
                            if (rev_tmp.Count > 6)
                            {
                                check_ok = false;
                                break;
                            }
                        }

                        // For the "AT" command, more than 6 bytes without back_char in the text
                        // ends the attempt. For example, a 7-byte answer with no OK fails the
                        // attempt.
                        if (AT_back_OK)
                        {
                            if (rev_tmp.Count > 6)
                            {
                                check_ok = false;
                                break;
                            }
                        }
                        // For "+++", once at least two bytes have arrived, the attempt ends: it
                        // succeeds if the first byte is 0x4F and fails otherwise. A single byte is
                        // not enough to decide.
                        if (timeout_DD_tc)
                        {
                            if (rev_tmp.Count > 1)
                            {
                                if (rev_tmp[0] == 0x4F)
                                {
                                    check_ok = true;
                                    break;
                                }
                                else
                                {
                                    check_ok = false;
                                    break;

                                }
                            }
                        }
                        // The general overflow limit applies to every command after the
                        // command-specific checks.
                        if (rev_tmp.Count > UtilParam.MAX_REV_LEG)
                        {
                            check_ok = false;
                            break;
                        }

                        if (start_l == 0)
                        {
                            timeout--;
                        }

                        if (UtilParam.conStatus == 0)
                        {
                            check_ok = false;
                            break;
                        }
                        Util.delayMs(1);
                    }
                    string srs = System.Text.Encoding.UTF8.GetString(rev_t.ToArray(), 0, rev_t.ToArray().Length);
                    // rev_str is a ref parameter, so text added here reaches the caller even if a
                    // later attempt fails.
                    rev_str = rev_str + srs;

                    if (!UtilParam.is_uart_rev_show)
                    {
                        if (rev_tmp.Count > 0)
                        {
                            //HEX
                            if (mainWindow_.viewModel.SendCustViewE.ShowRevHex)
                            {
                                string re = "";
                                re = FormatConvert.ByteToHexStrTrim(rev_tmp.ToArray(), rev_tmp.ToArray().Length);
                               
                                if (mainWindow_.viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Rx<-][" + Util.getCurTimeNoDate() + "][hex]", Brushes.Green);
                                UIUtil.AddDebugText(re, Brushes.Green);
                            }
                            else
                            {
                                StringBuilder sb = new StringBuilder();
                                string re = Encoding.UTF8.GetString(rev_tmp.ToArray(), 0, rev_tmp.ToArray().Length);
                                
                                if (mainWindow_.viewModel.SendCustViewE.ShowRevTimestamp) UIUtil.AddDebugText(">[Rx<-][" + Util.getCurTimeNoDate() + "][asc]", Brushes.Green);
                                UIUtil.AddDebugText(re, Brushes.Green);
                            }
                        }
                    }
                    // Both byte lists start empty for the next attempt. rev_str_t is not cleared,
                    // as the comment above the match explains.
                    rev_tmp = new List<byte>();
                    rev_t = new List<byte>();


                    if (check_ok)
                    {
                        break;
                    }
                }
                // The flag is restored before the result is returned.
                UtilParam.is_uart_rev_show = true;
                return check_ok;
            }
            catch (Exception)
            {
                // On an exception, rev_str keeps whatever was added before the failure.
                UtilParam.is_uart_rev_show = true;
                return false;
            }

        }
    }
}

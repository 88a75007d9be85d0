/*
 * Holds the worker routines behind two main-window actions: trying to enter AT configuration mode,
 * and sending user-typed data over the serial port while collecting the reply. Both routines
 * return early when there is no main window. When the port is closed, they report an error and
 * stop. Every exit path, including exceptions, re-enables the buttons and resets
 * UtilParam.workStatus to 0. The send routine works together with
 * SerialOperateService.Serial_Received through shared state in UtilParam. It clears
 * is_uart_rev_show so the receive handler only queues bytes into ringBufferRev. It then drains
 * that queue itself until the line goes quiet, and sets the flag back to true at the end.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Frm;
using MiniDtu_Pro.Tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using ZXing;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using DataGrid = System.Windows.Controls.DataGrid;
using Image = System.Drawing.Image;
using Timer = System.Timers.Timer;

namespace MiniDtu_Pro.Service
{
    internal partial class MainService
    {
        public static int start_socket_index = 0;
        public static int end_socket_index = 0;

        public static void Btn_begin_set_m(object order_o)
        {
            try
            {
                if (mainWindow_ is null)
                    return;
                // A non-string argument throws here, and the catch below resets the UI state.
                var order = (string)order_o;
                if (!UtilParam.serialOperateService.Serial.IsOpen)
                {
                    // Any language value other than "en" selects the Chinese text.
                    if (!UtilParam.lang.Equals("en"))
                        mainWindow_.write_lb_status(LangChinese.lang_ui_param339, Color.FromRgb(255, 0, 0));
                    else
                        mainWindow_.write_lb_status(LangEnglish.lang_ui_param339, Color.FromRgb(255, 0, 0));
                    setBtnEnable(mainWindow_, true);
                    UtilParam.workStatus = 0;
                    return;
                }

                if (!UtilParam.lang.Equals("en"))
                    mainWindow_.write_lb_status(LangChinese.lang_ui_param340, Colors.Gray);
                else
                    mainWindow_.write_lb_status(LangEnglish.lang_ui_param340, Colors.Gray);
                var isinat_s = false;
                if (isinat_s)
                {
                    setBtnEnable(mainWindow_, true);
                    UtilParam.workStatus = 0;
                    if (!UtilParam.lang.Equals("en"))
                        mainWindow_.write_lb_status(LangChinese.lang_ui_param353, Colors.Blue);
                    else
                        mainWindow_.write_lb_status(LangEnglish.lang_ui_param353, Colors.Blue);
                    return;
                }

                if (!UtilParam.lang.Equals("en"))
                    mainWindow_.write_lb_status(LangChinese.lang_ui_param354, Colors.Gray);
                else
                    mainWindow_.write_lb_status(LangEnglish.lang_ui_param354, Colors.Gray);
                // If the device does not enter AT mode, a message is shown and the routine ends
                // without the final success message.
                var isinat = InAtMode();
                if (!isinat)
                {
                    if (!UtilParam.lang.Equals("en"))
                        mainWindow_.write_lb_status(LangChinese.lang_ui_param355, Colors.Gray);
                    else
                        mainWindow_.write_lb_status(LangEnglish.lang_ui_param355, Colors.Gray);
                    setBtnEnable(mainWindow_, true);
                    UtilParam.workStatus = 0;
                    return;
                }

                if (!UtilParam.lang.Equals("en"))
                    mainWindow_.write_lb_status(LangChinese.lang_ui_param356, Colors.Blue);
                else
                    mainWindow_.write_lb_status(LangEnglish.lang_ui_param356, Colors.Blue);
                setBtnEnable(mainWindow_, true);
                UtilParam.workStatus = 0;
            }
            catch (Exception)
            {
                // Any exception re-enables the buttons, so a failure never leaves the window stuck
                // in its busy state.
                setBtnEnable(mainWindow_, true);
                UtilParam.workStatus = 0;
            }
        }

        public static void Btn_SendCust_m()
        {
            try
            {
                if (mainWindow_ is null) return;
                if (!UtilParam.serialOperateService.Serial.IsOpen)
                {
                    // The status text is written on the UI thread through the dispatcher. Errors
                    // there are swallowed so the cleanup below still runs.
                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            if (!UtilParam.lang.Equals("en"))
                                mainWindow_.viewModel.StatusText = LangChinese.lang_ui_param339;
                            else
                                mainWindow_.viewModel.StatusText = LangEnglish.lang_ui_param339;
                            mainWindow_.viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        }
                        catch (Exception)
                        {
                        }
                    }));
                    setBtnEnable(mainWindow_, true);
                    UtilParam.workStatus = 0;
                    return;
                }

                // With the flag cleared, Serial_Received stops displaying data and skips its
                // settle wait, so the reply is read only through the loop below. Clearing the ring
                // buffer drops bytes that arrived before this send.
                UtilParam.is_uart_rev_show = false;
                UtilParam.ringBufferRev.Clear();
                if (mainWindow_.viewModel.SendCustViewE.ShowSendHex)
                {
                    string sendstr = mainWindow_.viewModel.SendCustViewE.SendText;
                    sendstr = sendstr.Replace(" ", "");
                    // Odd-length hex input gets a 0 inserted before its last digit. For example,
                    // "ABC" becomes "AB0C", so the lone final digit forms its own byte.
                    if (sendstr.Length % 2 != 0)
                        sendstr = sendstr.Substring(0, sendstr.Length - 1) + "0" +
                                  sendstr.Substring(sendstr.Length - 1, 1);
                    var sendwbuf = FormatConvert.StrToHexByte(sendstr);
                    UtilParam.serialOperateService.Serial.Write(sendwbuf, 0, sendwbuf.Length);
                    string strTxShow = "";
                    for (var i = 0; i < sendwbuf.Length; i++) strTxShow += sendwbuf[i].ToString("X2") + " ";
                    if (mainWindow_.viewModel.SendCustViewE.ShowRevTimestamp)
                        UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][hex]", Brushes.Blue);
                    // The echo shows the hex text after spaces are removed and padding is added.
                    UIUtil.AddDebugText(sendstr, Brushes.Blue);
                    mainWindow_.viewModel.SendCustViewE.ShowSendCnt += sendwbuf.Length;
                }
                else
                {
                    var send_str = "";
                    var IsSendNewLine_ = false;
                    // The send text and the newline checkbox are read on the UI thread. IsChecked
                    // is a nullable bool, so only an explicit true appends "\r\n".
                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            send_str = mainWindow_.viewModel.SendCustViewE.SendText;
                            if (mainWindow_.IsSendNewLine.IsChecked == true) IsSendNewLine_ = true;
                            if (IsSendNewLine_)
                                send_str = mainWindow_.viewModel.SendCustViewE.SendText + "\r\n";
                        }
                        catch (Exception)
                        {
                            setBtnEnable(mainWindow_, true);
                            UtilParam.workStatus = 0;
                            UtilParam.is_uart_rev_show = true;
                        }
                    }));

                    if (mainWindow_.viewModel.SendCustViewE.ShowRevTimestamp)
                        UIUtil.AddDebugText(">[Tx->][" + Util.getCurTimeNoDate() + "][asc]", Brushes.Blue);
                    UIUtil.AddDebugText(send_str, Brushes.Blue);
                    // SerialWriteStr also discards pending port input and clears the ring buffer
                    // before writing UTF-8 bytes.
                    UtilParam.serialOperateService.SerialWriteStr(send_str);
                    // This adds the character count, which matches the number of bytes written
                    // only for ASCII text.
                    mainWindow_.viewModel.SendCustViewE.ShowSendCnt += send_str.Length;
                }

                // The reply is collected by polling the shared queue about once per millisecond. A
                // snapshot count is dequeued each pass, and bytes that arrive meanwhile wait for
                // the next pass.
                var rev_cnt_t = 0;

                var rev_timeout_t = UtilParam.revTimeOutT;
                var rev_buf = new List<byte>();
                while (true)
                {
                    rev_cnt_t = UtilParam.ringBufferRev.Count;
                    if (rev_cnt_t > 0)
                    {
                        for (var i = 0; i < rev_cnt_t; i++)
                        {
                            var rev_b = UtilParam.ringBufferRev.Dequeue();
                            rev_buf.Add(rev_b);
                        }

                        // Any new data restarts the quiet-time countdown.
                        rev_timeout_t = UtilParam.revTimeOutT;
                    }

                    // The check comes before the decrement, so with revTimeOutT = 50 the loop
                    // exits on the 52nd consecutive empty pass, once the counter has gone from 50
                    // down to −1.
                    if (rev_timeout_t < 0)
                    {
                        Console.WriteLine("超时退");
                        break;
                    }

                    // The size cap is checked after a whole batch is drained, so rev_buf can
                    // exceed MAX_REV_LEG by up to one batch.
                    if (rev_buf.Count > UtilParam.MAX_REV_LEG) break;
                    if (rev_cnt_t == 0)
                        rev_timeout_t--;
                    // A connection status of 0 ends collection at once, keeping whatever has been
                    // received.
                    if (UtilParam.conStatus == 0) break;

                    Util.delayMs(1);
                }

                // If the flag was set back to true during the send, the collected reply is not
                // printed here.
                if (!UtilParam.is_uart_rev_show)
                {
                    if (rev_buf.Count > 0)
                    {
                        if (mainWindow_.viewModel.SendCustViewE.ShowRevHex)
                        {
                            string strRxShow = "";
                            strRxShow = FormatConvert.ByteToHexStrTrim(rev_buf.ToArray(), rev_buf.Count);
                            if (mainWindow_.viewModel.SendCustViewE.ShowRevTimestamp)
                                UIUtil.AddDebugText(">[Rx<-][" + Util.getCurTimeNoDate() + "][hex]",
                                    Brushes.Green);
                            UIUtil.AddDebugText(strRxShow, Brushes.Green);
                        }
                        else
                        {
                            StringBuilder sb = new StringBuilder();
                            // Bytes that are not valid UTF-8 appear as replacement characters
                            // rather than causing an error.
                            string rs = Encoding.UTF8.GetString(rev_buf.ToArray());
                            if (mainWindow_.viewModel.SendCustViewE.ShowRevTimestamp)
                                UIUtil.AddDebugText(">[Rx<-][" + Util.getCurTimeNoDate() + "][asc]",
                                    Brushes.Green);
                            UIUtil.AddDebugText(rs, Brushes.Green);
                        }
                    }
                }


                // Restoring the flag makes Serial_Received wait for bursts to settle and display
                // incoming data itself again.
                UtilParam.is_uart_rev_show = true;
                setBtnEnable(mainWindow_, true);
                UtilParam.workStatus = 0;
            }
            catch (Exception)
            {
                // The same cleanup as the normal exit path, so receive display and the buttons
                // recover after any failure.
                UtilParam.is_uart_rev_show = true;
                setBtnEnable(mainWindow_, true);
                UtilParam.workStatus = 0;
            }
        }
    }
}

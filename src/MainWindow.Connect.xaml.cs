/*
 * Drives the main window's connect/disconnect button. A click handler disables the button and
 * starts a worker thread. That thread does one of three things: opens the selected serial port
 * with the chosen settings, runs an automatic baud-rate search, or closes an open port. Every
 * change it makes to controls or the view model goes through Dispatcher.Invoke. The auto search
 * opens the port at each rate from UtilParam.comParam.baudRates, sends a probe and inspects the
 * bytes arriving in the shared UtilParam.ringBufferRev. It stops on a matching reply, when a later
 * click clears UtilParam.AutoBaudStatus, or on an exception. After a successful connect, receive
 * timeouts and packet spacing in UtilParam are scaled to the baud rate, and UtilParam.conStatus
 * decides whether the next click connects or disconnects.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Enum;
using MiniDtu_Pro.Service;
using MiniDtu_Pro.Tool;
using MiniDtu_Pro.View;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.Remoting.Contexts;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace MiniDtu_Pro
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Older auto-baud probe. It cycles through the rate table starting at
        /// UtilParam.AutoBaudIndex, sends the text "+++" up to twice per rate and accepts short
        /// replies built from the bytes 0x61 or 0x4F 0x4B. The baud argument is replaced on every
        /// pass by the table entry. Returns true with the port left open at the matching rate, or
        /// false after cancellation or an exception. AutoBaudIndex is left pointing at the matching
        /// slot, so a later search starts from there.
        /// </summary>
        public bool testConBaudOld(string com, int baud, Parity parity, int dataBits, StopBits stopBits)
        {
            try
            {
                // Text probe written as-is on each attempt; testConBaud sends a binary frame
                // instead.
                string statusCode = "+++";
                // Runs until a return: one pass per table rate, with no limit on the number of
                // passes. Only a match, a cleared AutoBaudStatus or an exception ends it.
                while (true)
                {
                    bool s = false;
                    // The current table slot decides the rate. The index is a shared UtilParam
                    // field, so it persists between calls and is shared with testConBaud.
                    baud = UtilParam.comParam.baudRates[UtilParam.AutoBaudIndex];
                    if (UtilParam.lang.Equals("en"))
                    {

                        MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangEnglish.lang_ui_param4 + baud + "...", Brushes.Orange);
                        this.write_lb_status(LangEnglish.lang_ui_param4 + baud + "...", Colors.Orange);
                    }
                    else
                    {

                        MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangChinese.lang_ui_param4 + baud + "...", Brushes.Orange);
                        this.write_lb_status(LangChinese.lang_ui_param4 + baud + "...", Colors.Orange);
                    }
                    // Cleared while probing and set back to true on every path that leaves the
                    // method, including the catch block.
                    UtilParam.is_uart_rev_show = false;
                    s = UtilParam.serialOperateService.OpenSerial(com, baud, parity, dataBits, stopBits);
                    // Each rate gets two probe attempts. Each attempt starts with a fresh receive
                    // list, so bytes from a failed attempt are not carried into the next one.
                    for (int reTest = 0; reTest < 2; reTest++)
                    {
                        UtilParam.serialOperateService.Serial.Write(statusCode.ToString());
                        int revLenT = 0;
                        int revWaitTime = 100;
                        List<Byte> revByte = new List<Byte>();
                        // Polls the shared ring buffer about once a millisecond, moving every byte
                        // present at that moment into revByte.
                        while (true)
                        {
                            revLenT = UtilParam.ringBufferRev.Count;
                            if (revLenT > 0)
                            {
                                for (int i = 0; i < revLenT; i++)
                                {
                                    Byte b = UtilParam.ringBufferRev.Dequeue();
                                    revByte.Add(b);
                                }
                            }

                            // revWaitTime drops only on polls that found no new bytes. That gives
                            // a budget of about 100 idle polls (101 decrements before this test
                            // passes), and a steady trickle of data keeps the wait open.
                            if (revWaitTime < 0)
                            {
                                Console.WriteLine("超时退");
                                break;
                            }
                            // Two or more bytes are enough to judge the reply, so the wait ends as
                            // soon as they arrive.
                            if (revByte.Count > 1)
                                break;
                            if (revLenT == 0)
                                revWaitTime--;
                            // A later click sets AutoBaudStatus to false to cancel, and the flag
                            // is checked on every poll. Returning here leaves the port open;
                            // BtnCon_m closes it after the false result.
                            if (!UtilParam.AutoBaudStatus)
                            {
                                UtilParam.is_uart_rev_show = true;
                                return false;
                            }
                            Util.delayMs(1);
                        }

                        // A single byte is accepted only if it is 0x61. With two or more bytes,
                        // the checks below look at both ends of the list, so expected bytes with
                        // other bytes before or after them can still match.
                        if (revByte.Count == 1)
                        {

                            if (revByte[0] == 0x61)
                            {
                                UtilParam.is_uart_rev_show = true;
                                if (UtilParam.lang.Equals("en"))
                                {
                                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangEnglish.lang_ui_param5, Brushes.Green);
                                }
                                else
                                {
                                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangChinese.lang_ui_param5, Brushes.Green);
                                }

                                return true;
                            }
                        }

                        else if (revByte.Count >= 2)
                        {
                            // Accepts, in this order: 0x4F 0x4B at the start, 0x61 as the first or
                            // last byte, or 0x4F 0x4B as the last two bytes. For example, the list
                            // 0x0D 0x4F 0x4B fails the first two checks and matches the third.
                            // Each match restores is_uart_rev_show, logs the success text and
                            // returns with the port still open.
                            if (revByte[0] == 0x4F && revByte[1] == 0x4B)
                            {
                                UtilParam.is_uart_rev_show = true;
                                if (UtilParam.lang.Equals("en"))
                                {
                                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangEnglish.lang_ui_param5, Brushes.Green);
                                }
                                else
                                {
                                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangChinese.lang_ui_param5, Brushes.Green);
                                }

                                return true;
                            }


                            else if (revByte[0] == 0x61 || revByte[revByte.Count - 1] == 0x61)
                            {
                                UtilParam.is_uart_rev_show = true;
                                if (UtilParam.lang.Equals("en"))
                                {
                                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangEnglish.lang_ui_param5, Brushes.Green);
                                }
                                else
                                {
                                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangChinese.lang_ui_param5, Brushes.Green);
                                }
                                return true;
                            }

                            else if (revByte[revByte.Count - 2] == 0x4F && revByte[revByte.Count - 1] == 0x4B)
                            {
                                UtilParam.is_uart_rev_show = true;
                                if (UtilParam.lang.Equals("en"))
                                {
                                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangEnglish.lang_ui_param5, Brushes.Green);
                                }
                                else
                                {
                                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangChinese.lang_ui_param5, Brushes.Green);
                                }
                                return true;
                            }
                        }
                        // Brief pause before the second attempt at the same rate.
                        Thread.Sleep(1);
                    }
                    // Neither attempt matched, so the port is closed forcibly before it is
                    // reopened at the next rate.
                    UtilParam.serialOperateService.CloseSerialForce();
                    UtilParam.AutoBaudIndex++;
                    // The index wraps to 0 at 16, so after slot 15 the next pass uses slot 0. The
                    // table must have at least 16 entries; otherwise the lookup at the top of the
                    // loop throws and the catch block ends the search.
                    if (UtilParam.AutoBaudIndex == 16)
                    {
                        UtilParam.AutoBaudIndex = 0;
                    }
                    // Checked again between rates, so a cancel is honoured after the close and
                    // before the next open.
                    if (!UtilParam.AutoBaudStatus)
                    {
                        UtilParam.is_uart_rev_show = true;
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a failed write or an out-of-range table index, closes the
                // port, restores is_uart_rev_show and reports failure instead of escaping to the
                // worker thread.
                UtilParam.serialOperateService.CloseSerialForce();
                UtilParam.is_uart_rev_show = true;
                if (UtilParam.lang.Equals("en"))
                {
                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangEnglish.lang_ui_param6, Brushes.Green);
                }
                else
                {
                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangChinese.lang_ui_param6, Brushes.Green);
                }
                return false;
            }
        }


        /// <summary>
        /// Auto-baud probe used by BtnCon_m. It runs the same search loop as testConBaudOld, but
        /// sends a binary frame parsed from a hex string and accepts a reply whose first three
        /// bytes equal the frame's first three bytes. On success it waits a baud-dependent settle
        /// time and empties the ring buffer, then returns true with the port open at the found
        /// rate. AutoBaudIndex still points at that rate afterwards.
        /// </summary>
        public bool testConBaud(string com, int baud, Parity parity, int dataBits, StopBits stopBits)
        {

            try
            {
                string statusCode = "68 4A 52 00 00 45 2E";
                // The frame is parsed once, outside the loop, and the same byte array is written
                // at every rate and attempt.
                byte[] statusByte = FormatConvert.StrToHexByte(statusCode);
                while (true)
                {
                    bool s = false;
                    // The baud argument is overwritten here on every pass, so the caller's value,
                    // 0 in AUTO mode, is never used.
                    baud = UtilParam.comParam.baudRates[UtilParam.AutoBaudIndex];
                    if (UtilParam.lang.Equals("en"))
                    {

                        MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangEnglish.lang_ui_param4 + baud + "...", Brushes.Orange);
                        this.write_lb_status(LangEnglish.lang_ui_param4 + baud + "...", Colors.Orange);
                    }
                    else
                    {

                        MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangChinese.lang_ui_param4 + baud + "...", Brushes.Orange);
                        this.write_lb_status(LangChinese.lang_ui_param4 + baud + "...", Colors.Orange);
                    }
                    // Cleared while probing and restored to true on every exit, including the
                    // catch block.
                    UtilParam.is_uart_rev_show = false;
                    s = UtilParam.serialOperateService.OpenSerial(com, baud, parity, dataBits, stopBits);
                    int testWaitTime = 100;
                    // The settle time after a match grows as the rate falls below 9600, computed
                    // in integer math with the multiply first. For example, 4800 baud gives 1500 -
                    // 7200000 / 9600 = 750 ms, and 1200 baud gives 1500 - 187 = 1313 ms. Rates of
                    // 9600 and above use 100 ms.
                    if (baud < 9600)
                    {
                        testWaitTime = 1500 - 1500 * baud / 9600;
                    }
                    else
                    {
                        testWaitTime = 100;
                    }
                    for (int reTest = 0; reTest < 2; reTest++)
                    {
                        // The whole frame is written for each of the two attempts at a rate.
                        UtilParam.serialOperateService.Serial.Write(statusByte, 0, statusByte.Length);
                        int revLenT = 0;
                        // Three times the idle budget of the older probe: about 300 polls with no
                        // new data before an attempt is abandoned.
                        int revWaitTime = 300;
                        List<Byte> revByte = new List<Byte>();
                        while (true)
                        {
                            revLenT = UtilParam.ringBufferRev.Count;
                            if (revLenT > 0)
                            {
                                for (int i = 0; i < revLenT; i++)
                                {
                                    Byte b = UtilParam.ringBufferRev.Dequeue();
                                    revByte.Add(b);
                                }
                            }

                            // The idle budget is spent, so the collected bytes are judged below
                            // even if there are fewer than four.
                            if (revWaitTime < 0)
                            {
                                Console.WriteLine("超时退");
                                break;
                            }
                            // Stops once at least four bytes are in; a reply of exactly three
                            // bytes is still judged after the idle timeout.
                            if (revByte.Count > 3)
                                break;
                            if (revLenT == 0)
                                revWaitTime--;
                            // Cancellation check inside the poll loop. Returning here leaves the
                            // port open, and BtnCon_m closes it on the false result.
                            if (!UtilParam.AutoBaudStatus)
                            {
                                UtilParam.is_uart_rev_show = true;
                                return false;
                            }
                            Util.delayMs(1);
                        }


                        // Fewer than three bytes counts as no reply. Only the first three received
                        // bytes are compared, so any stray byte ahead of the reply makes the
                        // attempt fail.
                        if (revByte.Count >= 3)
                        {
                            if (revByte[0] == statusByte[0] && revByte[1] == statusByte[1] && revByte[2] == statusByte[2])
                            {
                                //完善等待时间
                                Util.delayMs(testWaitTime);

                                // After the settle delay, the rest of the reply is discarded so it
                                // is not left in the shared buffer for later reads.
                                UtilParam.ringBufferRev.Clear();
                                UtilParam.is_uart_rev_show = true;
                                if (UtilParam.lang.Equals("en"))
                                {
                                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangEnglish.lang_ui_param5, Brushes.Green);
                                }
                                else
                                {
                                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangChinese.lang_ui_param5, Brushes.Green);
                                }

                                return true;
                            }
                        }
                        Thread.Sleep(1);
                    }
                    // Both attempts failed at this rate: close the port, advance to the next slot
                    // and wrap at 16, as in testConBaudOld.
                    UtilParam.serialOperateService.CloseSerialForce();
                    UtilParam.AutoBaudIndex++;
                    if (UtilParam.AutoBaudIndex == 16)
                    {
                        UtilParam.AutoBaudIndex = 0;
                    }
                    // Between rates, a cleared flag ends the search after the port has been
                    // closed.
                    if (!UtilParam.AutoBaudStatus)
                    {
                        UtilParam.is_uart_rev_show = true;
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // Same recovery as the older probe: close forcibly, restore is_uart_rev_show, log
                // the failure text and return false.
                UtilParam.serialOperateService.CloseSerialForce();
                UtilParam.is_uart_rev_show = true;
                if (UtilParam.lang.Equals("en"))
                {
                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangEnglish.lang_ui_param6, Brushes.Red);
                }
                else
                {
                    MiniDtu_Pro.Tool.UIUtil.AddDebugText(LangChinese.lang_ui_param6, Brushes.Red);
                }
                return false;
            }
        }

        /// <summary>
        /// Worker-thread body of the connect button, started by BtnCon. UtilParam.conStatus picks
        /// the branch: 0 validates the port and settings, then connects either manually or by
        /// auto-baud search; any other value closes the port. Each outcome below re-enables btn_con
        /// through the dispatcher, undoing the disable done in BtnCon.
        /// </summary>
        public void BtnCon_m()
        {
            if (UtilParam.conStatus == 0)
            {
                //尝试连接设备
                string com = "";
                // ComPort is a UI control, so its text is read on the UI thread. If the read
                // throws, com stays empty and the blank check below rejects it.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        com = ComPort.Text;
                    }
                    catch (Exception e) { }
                }));

                // Spaces are stripped before the check, so a name made only of spaces counts as no
                // port selected.
                if (com.Replace(" ", "").Equals(""))
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            if (UtilParam.lang.Equals("en"))
                            {
                                viewModel.StatusText = LangEnglish.lang_ui_param7;
                            }
                            else
                            {
                                viewModel.StatusText = LangChinese.lang_ui_param7;
                            }
                            viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                            btn_con.IsEnabled = true;
                        }
                        catch (Exception e) { }
                    }));

                    return;
                }

                // Stays 0 when AUTO is selected; testConBaud replaces it with a table rate.
                int baud = 0;
                // Any selection other than the literal "AUTO" is parsed as a number.
                if (!viewModel.ConSerialViewE.SelectedConComBaudRate.Equals("AUTO"))
                {
                    try
                    {
                        baud = Convert.ToInt32(viewModel.ConSerialViewE.SelectedConComBaudRate);
                        // Rates below 600 are refused with lang_ui_param8. Text that is not a
                        // number lands in the catch block and shows lang_ui_param9.
                        if (baud < 600)
                        {
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                try
                                {
                                    if (UtilParam.lang.Equals("en"))
                                    {
                                        viewModel.StatusText = LangEnglish.lang_ui_param8;
                                    }
                                    else
                                    {
                                        viewModel.StatusText = LangChinese.lang_ui_param8;
                                    }
                                    viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                                    btn_con.IsEnabled = true;
                                }
                                catch (Exception e) { }
                            }));

                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            try
                            {
                                if (UtilParam.lang.Equals("en"))
                                {
                                    viewModel.StatusText = LangEnglish.lang_ui_param9;
                                }
                                else
                                {
                                    viewModel.StatusText = LangChinese.lang_ui_param9;
                                }
                                viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                                btn_con.IsEnabled = true;
                            }
                            catch (Exception e2) { }
                        }));

                        return;
                    }
                }


                Parity parity;
                // The view model holds list indices, not values. Indices 0, 1 and 2 map to None,
                // Odd and Even, and any other index falls back to None.
                switch (viewModel.ConSerialViewE.SelectedConComPrity)
                {
                    case 0:
                        parity = Parity.None;
                        break;
                    case 1:
                        parity = Parity.Odd;
                        break;
                    case 2:
                        parity = Parity.Even;
                        break;
                    default:
                        parity = Parity.None;
                        break;
                }


                int dataBits = 0;
                // Indices 0, 1 and 2 map to 7, 8 and 9 data bits; any other index gives 8.
                switch (viewModel.ConSerialViewE.SelectedConComDataBit)
                {
                    case 0:
                        dataBits = 7;
                        break;
                    case 1:
                        dataBits = 8;
                        break;
                    case 2:
                        dataBits = 9;
                        break;
                    default:
                        dataBits = 8;
                        break;
                }


                StopBits stopBits;
                // Indices 0, 1 and 2 map to One, OnePointFive and Two; any other index gives One.
                switch (viewModel.ConSerialViewE.SelectedConStopBit)
                {
                    case 0:
                        stopBits = StopBits.One;
                        break;
                    case 1:
                        stopBits = StopBits.OnePointFive;
                        break;
                    case 2:
                        stopBits = StopBits.Two;
                        break;
                    default:
                        stopBits = StopBits.One;
                        break;
                }




                // IsAutoBaud records which mode this click used; the settings above are parsed in
                // both modes.
                if (viewModel.ConSerialViewE.SelectedConComBaudRate.Equals("AUTO"))
                {
                    UtilParam.IsAutoBaud = true;
                }
                else
                {
                    UtilParam.IsAutoBaud = false;
                }

                if (UtilParam.IsAutoBaud)
                {
                    // A click while a search is running is a cancel. AutoBaudStatus is the shared
                    // flag that testConBaud polls on the other worker thread.
                    if (UtilParam.AutoBaudStatus)
                    {
                        UtilParam.AutoBaudStatus = false;
                        // The 10 ms pause gives the searching thread time to see the cleared flag
                        // before this thread resets the UI and closes the port.
                        Thread.Sleep(10);
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            try
                            {
                                if (UtilParam.lang.Equals("en"))
                                {
                                    viewModel.StatusText = LangEnglish.lang_ui_param10;
                                }
                                else
                                {
                                    viewModel.StatusText = LangChinese.lang_ui_param10;
                                }
                                viewModel.StatusTextForeground = new SolidColorBrush(Colors.Blue);
                                btn_con.Background = new SolidColorBrush(Colors.WhiteSmoke);

                                if (UtilParam.lang.Equals("en"))
                                {
                                    btn_con_text.Text = LangEnglish.lang_ui_param11;
                                }
                                else
                                {
                                    btn_con_text.Text = LangChinese.lang_ui_param11;
                                }
                                btn_con.IsEnabled = true;
                                btn_con_img.Source = new BitmapImage(new Uri("Resource/Img/btn/circleRadiusOpen.png", UriKind.Relative));
                                try
                                {
                                    UtilParam.serialOperateService.CloseSerial();
                                }
                                catch (Exception e) { }
                            }
                            catch (Exception e) { }
                        }));
                    }
                    else
                    {
                        // No search is running. The flag is set before the search starts, because
                        // testConBaud stops as soon as it sees the flag cleared.
                        UtilParam.AutoBaudStatus = true;
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            try
                            {
                                btn_con.Background = new SolidColorBrush(Colors.WhiteSmoke);
                                if (UtilParam.lang.Equals("en"))
                                {
                                    btn_con_text.Text = LangEnglish.lang_ui_param12;
                                }
                                else
                                {
                                    btn_con_text.Text = LangChinese.lang_ui_param12;
                                }
                                // The button stays enabled during the search, so the next click
                                // can reach the cancel branch above.
                                btn_con.IsEnabled = true;
                                btn_con_img.Source = new BitmapImage(new Uri("Resource/Img/btn/circleRadiusIng.png", UriKind.Relative));
                            }
                            catch (Exception e) { }
                        }));

                        // Blocks this worker thread for the whole search. A cancel click runs
                        // BtnCon_m on a new thread.
                        bool b = testConBaud(com, baud, parity, dataBits, stopBits);
                        if (b)
                        {
                            // Clears the flag so that, after a later disconnect, the next AUTO
                            // click starts a new search rather than taking the cancel branch.
                            UtilParam.AutoBaudStatus = false;


                            setConBtn_Enable(false);
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                try
                                {
                                    if (UtilParam.lang.Equals("en"))
                                    {
                                        viewModel.StatusText = LangEnglish.lang_ui_param13;
                                    }
                                    else
                                    {
                                        viewModel.StatusText = LangChinese.lang_ui_param13;
                                    }
                                    viewModel.StatusTextForeground = new SolidColorBrush(Colors.Blue);
                                    btn_con.Background = new SolidColorBrush(Colors.GreenYellow);

                                    if (UtilParam.lang.Equals("en"))
                                    {
                                        btn_con_text.Text = LangEnglish.lang_ui_param14;
                                    }
                                    else
                                    {
                                        btn_con_text.Text = LangChinese.lang_ui_param14;
                                    }
                                    btn_con.IsEnabled = true;
                                    btn_con_img.Source = new BitmapImage(new Uri("Resource/Img/btn/circleRadiusClose2.png", UriKind.Relative));
                                }
                                catch (Exception e) { }
                            }));

                            // conStatus = 1 sends the next click to the disconnect branch.
                            UtilParam.conStatus = 1;
                            UtilParam.is_uart_rev_show = true;

                            // Timing values scale down linearly from fixed maxima as the rate
                            // rises toward 9600, using the rate the port actually has. For 4800
                            // baud: revTimeOut = 7000 - 3500 = 3500, packageIntervalPeriod = 40 -
                            // 20 = 20, and revTimeOutT = 700 - 350 = 350. At 9600 and above the
                            // formulas would reach zero or below, so the fixed values 2400, 5 and
                            // 40 are used.
                            if (UtilParam.serialOperateService.Serial.BaudRate < 9600)
                            {
                                UtilParam.revTimeOut = 7000 - 7000 * UtilParam.serialOperateService.Serial.BaudRate / 9600;
                                UtilParam.packageIntervalPeriod = 40 - 40 * UtilParam.serialOperateService.Serial.BaudRate / 9600;
                                UtilParam.revTimeOutT = 700 - 700 * UtilParam.serialOperateService.Serial.BaudRate / 9600;
                            }
                            else
                            {
                                UtilParam.revTimeOutT = 40;
                                UtilParam.revTimeOut = 2400;
                                UtilParam.packageIntervalPeriod = 5;
                            }
                        }
                        else
                        {
                            // testConBaud returns false only after a cancel or an exception. The
                            // UI returns to the disconnected state and the port is closed.
                            UtilParam.AutoBaudStatus = false;
                            Thread.Sleep(10);
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                try
                                {
                                    if (UtilParam.lang.Equals("en"))
                                    {
                                        viewModel.StatusText = LangEnglish.lang_ui_param10;
                                    }
                                    else
                                    {
                                        viewModel.StatusText = LangChinese.lang_ui_param10;
                                    }
                                    viewModel.StatusTextForeground = new SolidColorBrush(Colors.Blue);
                                    btn_con.Background = new SolidColorBrush(Colors.WhiteSmoke);

                                    if (UtilParam.lang.Equals("en"))
                                    {
                                        btn_con_text.Text = LangEnglish.lang_ui_param11;
                                    }
                                    else
                                    {
                                        btn_con_text.Text = LangChinese.lang_ui_param11;
                                    }
                                    btn_con.IsEnabled = true;
                                    btn_con_img.Source = new BitmapImage(new Uri("Resource/Img/btn/circleRadiusOpen.png", UriKind.Relative));
                                    try
                                    {
                                        UtilParam.serialOperateService.CloseSerial();
                                    }
                                    catch (Exception e4) { }
                                }
                                catch (Exception e) { }
                            }));
                        }
                    }
                }
                else
                {

                    //打开串口
                    bool k = false;
                    // Manual mode opens the port once at the parsed rate with no probe, so a
                    // successful open counts as connected.
                    k = UtilParam.serialOperateService.OpenSerial(com, baud, parity, dataBits, stopBits);


                    // On open failure conStatus stays 0, so the next click tries to connect again.
                    if (!k)
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            try
                            {
                                if (UtilParam.lang.Equals("en"))
                                {
                                    viewModel.StatusText = LangEnglish.lang_ui_param15;
                                }
                                else
                                {
                                    viewModel.StatusText = LangChinese.lang_ui_param15;
                                }
                                viewModel.StatusTextForeground = new SolidColorBrush(Colors.Red);
                                btn_con.Background = new SolidColorBrush(Colors.WhiteSmoke);
                                if (UtilParam.lang.Equals("en"))
                                {
                                    btn_con_text.Text = LangEnglish.lang_ui_param11;
                                }
                                else
                                {
                                    btn_con_text.Text = LangChinese.lang_ui_param11;
                                }
                                btn_con.IsEnabled = true;
                                btn_con_img.Source = new BitmapImage(new Uri("Resource/Img/btn/circleRadiusOpen.png", UriKind.Relative));

                            }
                            catch (Exception e) { }
                        }));
                    }
                    else
                    {
                        // setConBtn_Enable is called with false on connect and with true after a
                        // disconnect.
                        setConBtn_Enable(false);
                        this.Dispatcher.Invoke(new Action(() =>
                        {

                            try
                            {
                                if (UtilParam.lang.Equals("en"))
                                {
                                    viewModel.StatusText = LangEnglish.lang_ui_param13;
                                }
                                else
                                {
                                    viewModel.StatusText = LangChinese.lang_ui_param13;
                                }
                                viewModel.StatusTextForeground = new SolidColorBrush(Colors.Blue);
                                btn_con.Background = new SolidColorBrush(Colors.GreenYellow);
                                if (UtilParam.lang.Equals("en"))
                                {
                                    btn_con_text.Text = LangEnglish.lang_ui_param14;
                                }
                                else
                                {
                                    btn_con_text.Text = LangChinese.lang_ui_param14;
                                }
                                btn_con.IsEnabled = true;
                                btn_con_img.Source = new BitmapImage(new Uri("Resource/Img/btn/circleRadiusClose2.png", UriKind.Relative));

                            }
                            catch (Exception e) { }
                        }));

                        // As in the auto path, conStatus = 1 routes the next click to the
                        // disconnect branch.
                        UtilParam.conStatus = 1;
                        UtilParam.is_uart_rev_show = true;
                        // Both lower ranges apply the same formulas as the auto path, using the
                        // parsed rate. For 2400 baud: revTimeOut = 7000 - 1750 = 5250,
                        // packageIntervalPeriod = 30, and revTimeOutT = 525. The minimum of 600
                        // gives revTimeOut = 7000 - 437 = 6563.
                        if (baud > 2400 && baud < 9600)
                        {
                            UtilParam.revTimeOut = 7000 - 7000 * baud / 9600;
                            UtilParam.packageIntervalPeriod = 40 - 40 * baud / 9600;
                            UtilParam.revTimeOutT = 700 - 700 * baud / 9600;
                        }
                        else if (baud <= 2400)
                        {
                            UtilParam.revTimeOut = 7000 - 7000 * baud / 9600;
                            UtilParam.packageIntervalPeriod = 40 - 40 * baud / 9600;
                            UtilParam.revTimeOutT = 700 - 700 * baud / 9600;
                        }
                        else
                        {
                            // At 9600 baud and above the same fixed values are used as in the auto
                            // path.
                            UtilParam.revTimeOutT = 40;
                            UtilParam.revTimeOut = 2400;
                            UtilParam.packageIntervalPeriod = 5;
                        }
                        Console.WriteLine(UtilParam.revTimeOut);
                    }
                }


            }
            else
            {
                // Disconnect branch, taken whenever conStatus is not 0.
                bool b = false;
                //关闭串口
                b = UtilParam.serialOperateService.CloseSerial();

                // If closing fails, only the error text is shown and conStatus stays 1, so the
                // next click tries to close again.
                if (b == false)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            if (UtilParam.lang.Equals("en"))
                            {
                                viewModel.StatusText = LangEnglish.lang_ui_param16;
                            }
                            else
                            {
                                viewModel.StatusText = LangChinese.lang_ui_param16;
                            }
                            viewModel.StatusTextForeground = new SolidColorBrush(Colors.Red);
                            btn_con.IsEnabled = true;

                        }
                        catch (Exception e)
                        {
                        }
                    }));
                }
                else
                {
                    // Close succeeded: the button returns to its connect look and text.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            btn_con.Background = new SolidColorBrush(Colors.WhiteSmoke);

                            if (UtilParam.lang.Equals("en"))
                            {
                                viewModel.StatusText = LangEnglish.lang_ui_param17;
                            }
                            else
                            {
                                viewModel.StatusText = LangChinese.lang_ui_param17;
                            }
                            viewModel.StatusTextForeground = new SolidColorBrush(Colors.Blue);

                            if (UtilParam.lang.Equals("en"))
                            {
                                btn_con_text.Text = LangEnglish.lang_ui_param11;
                            }
                            else
                            {
                                btn_con_text.Text = LangChinese.lang_ui_param11;
                            }
                            btn_con.IsEnabled = true;
                            btn_con_img.Source = new BitmapImage(new Uri("Resource/Img/btn/circleRadiusOpen.png", UriKind.Relative));
                        }
                        catch (Exception e)
                        {
                        }
                    }));

                    // State is reset only after a successful close: conStatus and workStatus
                    // return to 0, and other buttons are re-enabled through MainService.
                    setConBtn_Enable(true);
                    UtilParam.is_uart_rev_show = true;
                    UtilParam.conStatus = 0;
                    UtilParam.workStatus = 0;

                    MainService.setBtnEnable(this, true);

                }
            }
        }
        /// <summary>
        /// Click handler on the UI thread. It disables the button at once so repeated clicks do not
        /// start overlapping workers, then runs BtnCon_m on a new thread so serial I/O and the
        /// auto-baud search do not block the window.
        /// </summary>
        private void BtnCon(object sender, RoutedEventArgs e)
        {
            btn_con.IsEnabled = false;

            // A new thread per click. During an auto search, the button is re-enabled, so a second
            // click runs alongside the first; that is how cancellation reaches testConBaud.
            Thread thread3 = new Thread(BtnCon_m);
            thread3.Start();

        }

        /// <summary>
        /// Minimizes the window.
        /// </summary>
        private void BtnMin(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }


    }
}

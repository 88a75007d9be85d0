/*
 * Copies the device configuration held in UtilParam.devEntity into the main window so the user
 * sees and can edit what the device reported. Serial settings go to DevConSerialView properties;
 * every later section is written straight to window controls inside its own synchronous
 * Dispatcher.Invoke call. Those sections therefore run in order, and the method returns only after
 * all of them are applied. Device strings are mapped to combo-box indexes or check states, and
 * most unrecognised values fall back to index 0 or unchecked. Each dispatched section has its own
 * try/catch, so a failing section only logs and the ones after it still run.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity.ConEntity;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;

namespace MiniDtu_Pro.Service
{
    partial class MainService
    {

        /// <summary>
        /// 参数赋予
        /// </summary>
        public static void SetParameterValues()
        {
            //设置配置串口的波特率
            mainWindow_.viewModel.DevConSerialView.SelectedConComBaudRate = UtilParam.devEntity.uart.baud;
            //设置配置串口的数据位
            string tmp = UtilParam.devEntity.uart.databit;
            // Data bits map "7" to index 0 and "8" to index 1. Any other text matches no branch
            // and leaves the previous selection unchanged. A null databit throws here, outside any
            // try, which ends the method before any dispatched section runs.
            if (tmp.Equals(@"7"))
            {
                mainWindow_.viewModel.DevConSerialView.SelectedConComDataBit = 0;
            }
            else if (tmp.Equals(@"8"))
            {
                mainWindow_.viewModel.DevConSerialView.SelectedConComDataBit = 1;
            }

            //设置配置串口的停止位
            tmp = UtilParam.devEntity.uart.stopbit;
            // Stop bits map "1" to 0, "1.5" to 1 and "2" to 2. The comparison is an exact string
            // match, so a value such as "1.0" changes nothing.
            if (tmp.Equals(@"1"))
            {
                mainWindow_.viewModel.DevConSerialView.SelectedConStopBit = 0;
            }
            else if (tmp.Equals(@"1.5"))
            {
                mainWindow_.viewModel.DevConSerialView.SelectedConStopBit = 1;
            }
            else if (tmp.Equals(@"2"))
            {
                mainWindow_.viewModel.DevConSerialView.SelectedConStopBit = 2;
            }

            //设置配置串口的校验位
            tmp = UtilParam.devEntity.uart.parity;
            // Parity must be upper case to match: "NONE" gives 0, "ODD" gives 1, "EVEN" gives 2.
            // "none" or "MARK" leaves the selection as it was.
            if (tmp.Equals(@"NONE"))
            {
                mainWindow_.viewModel.DevConSerialView.SelectedConComPrity = 0;
            }
            else if (tmp.Equals(@"ODD"))
            {
                mainWindow_.viewModel.DevConSerialView.SelectedConComPrity = 1;
            }
            else if (tmp.Equals(@"EVEN"))
            {
                mainWindow_.viewModel.DevConSerialView.SelectedConComPrity = 2;
            }

            // An empty packet length is replaced by "0" in devEntity itself, not only in the view.
            // Code reading the entity afterwards sees "0" instead of an empty string.
            if (UtilParam.devEntity.uart.uartfl.Equals(""))
            {
                UtilParam.devEntity.uart.uartfl = "0";
            }

            // Convert.ToInt32 turns "200" into 200. Non-numeric text throws FormatException here,
            // outside any try, and every later section is skipped.
            mainWindow_.viewModel.DevConSerialView.ComPackLen = Convert.ToInt32(UtilParam.devEntity.uart.uartfl);

            // The packing time gets the same empty-to-"0" default, also written back into the
            // entity, before it is converted.
            if (UtilParam.devEntity.uart.uartft.Equals(""))
            {
                UtilParam.devEntity.uart.uartft = "0";
            }
            mainWindow_.viewModel.DevConSerialView.ComPackTime = Convert.ToInt32(UtilParam.devEntity.uart.uartft);
            //APN配置
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                // This section and every later one run on the window's UI thread through
                // Dispatcher.Invoke, because they set control properties directly rather than
                // view-model properties.
                try
                {
                    // Only the exact string "ON" checks the box. Any other value unchecks it, and
                    // a null value jumps to the catch below.
                    if (UtilParam.devEntity.aPN.enable.Equals(@"ON")) mainWindow_.ApnEnable.IsChecked = true;
                    else mainWindow_.ApnEnable.IsChecked = false;

                    // APN access point, user name and password are copied as plain text with no
                    // checks, before the type is parsed. A failure in the type parsing therefore
                    // cannot undo them.
                    mainWindow_.ApnAccessPoint.Text = UtilParam.devEntity.aPN.accessPoint;
                    mainWindow_.ApnUserName.Text = UtilParam.devEntity.aPN.username;
                    mainWindow_.ApnPwd.Text = UtilParam.devEntity.aPN.pwd;

                    // An empty type leaves the ApnType selection as it was. Non-numeric text is
                    // caught by the inner catch and becomes index 0, so the private-network step
                    // below still runs.
                    if (!UtilParam.devEntity.aPN.type.Equals(""))
                    {
                        try
                        {
                            mainWindow_.ApnType.SelectedIndex = Convert.ToInt32(UtilParam.devEntity.aPN.type);
                        }
                        catch (Exception ex)
                        {
                            mainWindow_.ApnType.SelectedIndex = 0;
                        }
                    }

                    // "1" selects index 1; any other value, including an empty string, selects
                    // index 0.
                    if (UtilParam.devEntity.aPN.IsPrivateNetwork.Equals(@"1"))
                    {
                        mainWindow_.ApnIsPrivateNetwork.SelectedIndex = 1;
                    }
                    else mainWindow_.ApnIsPrivateNetwork.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set Apn err.........");
                }
            }));

            //套接字使能
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // Socket enable follows the same pattern as the other switches: exact "ON"
                    // checks the box, anything else unchecks it.
                    if (UtilParam.devEntity.sdpEnable.Equals(@"ON")) mainWindow_.SdpEnable.IsChecked = true;
                    else mainWindow_.SdpEnable.IsChecked = false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set 套接字 err.........");
                }
            }));

            //网络AT使能
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // Network AT enable: only "ON" checks the box.
                    if (UtilParam.devEntity.netATEnable.Equals(@"ON")) mainWindow_.NetATEnable.IsChecked = true;
                    else mainWindow_.NetATEnable.IsChecked = false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set 网络AT使能 err.........");
                }
            }));

            //串口AT使能
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // Serial AT enable: only "ON" checks the box.
                    if (UtilParam.devEntity.uartATEnable.Equals(@"ON")) mainWindow_.UartATEnable.IsChecked = true;
                    else mainWindow_.UartATEnable.IsChecked = false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set 串口AT使能 err.........");
                }
            }));

            //工作模式
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // A WKMOD value of "POLL" selects index 1. Every other mode shares index 0.
                    if (UtilParam.devEntity.poll.WKMOD.Equals(@"POLL"))
                    {
                        mainWindow_.WorkMode.SelectedIndex = 1;
                    }
                    else mainWindow_.WorkMode.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set POLL使能.........");
                }
            }));

            //警报使能
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // POLLWARN maps "INRANGE" to 1 and "OUTRANGE" to 2. Anything else, including
                    // empty, maps to 0.
                    if (UtilParam.devEntity.poll.POLLWARN.Equals(@"INRANGE"))
                    {
                        mainWindow_.Poll_POLLWARN.SelectedIndex = 1;
                    }
                    else if (UtilParam.devEntity.poll.POLLWARN.Equals(@"OUTRANGE"))
                    {
                        mainWindow_.Poll_POLLWARN.SelectedIndex = 2;
                    }
                    else mainWindow_.Poll_POLLWARN.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"警报使能.........");
                }
            }));

            //超时处理
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // POLLERRVALUE maps "MIN" to 1 and "LAST" to 2. Other values map to 0.
                    if (UtilParam.devEntity.poll.POLLERRVALUE.Equals(@"MIN"))
                    {
                        mainWindow_.Poll_POLLERRVALUE.SelectedIndex = 1;
                    }
                    else if (UtilParam.devEntity.poll.POLLERRVALUE.Equals(@"LAST"))
                    {
                        mainWindow_.Poll_POLLERRVALUE.SelectedIndex = 2;
                    }
                    else mainWindow_.Poll_POLLERRVALUE.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"超时处理.........");
                }
            }));

            //设置POLL
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // A new collection is built on every call, so poll children from an earlier
                    // load are never mixed with the current ones.
                    UtilParam.pollChildrenCur = new ObservableCollection<PollChild>();

                    // Children are copied in order until the first one whose Enable is "OFF", and
                    // copying stops there. For example, Enable values ON, ON, OFF, ON give a list
                    // of two items.
                    for (int i = 0; i < UtilParam.devEntity.poll.pollChild.Length; i++)
                    {
                        if (UtilParam.devEntity.poll.pollChild[i].Enable.Equals(@"OFF")) break;
                        UtilParam.pollChildrenCur.Add(UtilParam.devEntity.poll.pollChild[i]);
                    }
                    // The collection the view model held before is emptied before its reference is
                    // replaced with the new one.
                    if (mainWindow_.viewModel.PollChildS != null)
                    {
                        mainWindow_.viewModel.PollChildS.Clear();
                    }

                    mainWindow_.viewModel.PollChildS = UtilParam.pollChildrenCur;

                    // The list control is pointed at the new collection explicitly, so it shows
                    // the freshly built items.
                    mainWindow_.pollChilds.ItemsSource = mainWindow_.viewModel.PollChildS;
                    // The last item is selected. With no items, Count - 1 is -1, which means no
                    // selection.
                    mainWindow_.pollChilds.SelectedIndex = UtilParam.pollChildrenCur.Count - 1;

                    // With more than one item, the list is scrolled to the end so the selected
                    // last item is visible. The ScrollViewer is looked up as the child of the
                    // control's first visual child. The null-conditional operators make this a
                    // no-op when that child is not a Decorator or holds no ScrollViewer.
                    if (UtilParam.pollChildrenCur.Count > 1)
                    {
                        Decorator border = VisualTreeHelper.GetChild(mainWindow_.pollChilds,0) as Decorator;
                        ScrollViewer scrollViewer = border?.Child as ScrollViewer;
                        scrollViewer?.ScrollToEnd();
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set POLL item.........");
                }
            }));



            //SMART配置
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    
                    // Automatic polling optimisation: "ON" selects index 1, anything else selects
                    // index 0.
                    if (UtilParam.devEntity.poll.pollSmart.AutoOptPollingEnabled.Equals(@"ON"))
                    {
                        mainWindow_.Poll_AutoOptPollingEnabled.SelectedIndex = 1;
                    }
                    else mainWindow_.Poll_AutoOptPollingEnabled.SelectedIndex = 0;

                    // The interval, timeout and upload values are copied as raw text with no
                    // numeric validation.
                    mainWindow_.Poll_MinInterval.Text = UtilParam.devEntity.poll.pollSmart.MinInterval;
                    mainWindow_.Poll_MaxInterval.Text = UtilParam.devEntity.poll.pollSmart.MaxInterval;
                    mainWindow_.Poll_Timeout.Text = UtilParam.devEntity.poll.Timeout;
                    mainWindow_.Poll_EachMessageInterval.Text = UtilParam.devEntity.poll.EachMessageInterval;
                    mainWindow_.Poll_FullPollingInterval.Text = UtilParam.devEntity.poll.FullPollingInterval;
                    mainWindow_.Poll_UploadInterval.Text = UtilParam.devEntity.poll.UploadInterval;

                    // JsonFormat maps "DEFAULT" to 1 and "CUSTOM" to 2. Other values map to 0.
                    if (UtilParam.devEntity.poll.JsonFormat.Equals("DEFAULT"))
                    {
                        mainWindow_.Poll_JsonFormat.SelectedIndex = 1;
                    }
                    else if (UtilParam.devEntity.poll.JsonFormat.Equals(@"CUSTOM"))
                    {
                        mainWindow_.Poll_JsonFormat.SelectedIndex = 2;
                    }
                    else mainWindow_.Poll_JsonFormat.SelectedIndex = 0;
                    

                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set POLL item.........");
                }
            }));


            //Poll Custom 设置
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // The rich text box's blocks are cleared before the template is appended.
                    // Without the clear, each load would add the text after what was already
                    // there.
                    string localStr = UtilParam.devEntity.poll.pollCustomJson.UploadReferenceFormat;
                    mainWindow_.pollCustomFrm.UploadReferenceFormat.Document.Blocks.Clear();
                    mainWindow_.pollCustomFrm.UploadReferenceFormat.AppendText(localStr);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set POLL CUSTOM JSON.........");
                }
            }));

            //Poll 自定义的CRC选项
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // CRC polynomial, initial value and final XOR value are shown exactly as
                    // stored, without parsing.
                    mainWindow_.pollCustomFrm.PollCrc_Polynomial.Text            = UtilParam.devEntity.poll.pollCrc.Polynomial;
                    mainWindow_.pollCustomFrm.PollCrc_InitialValue.Text          = UtilParam.devEntity.poll.pollCrc.InitialValue;
                    mainWindow_.pollCustomFrm.PollCrc_FinalXorValue.Text         = UtilParam.devEntity.poll.pollCrc.FinalXorValue;
                    // An input-reversal flag of "1" selects index 1; anything else selects index
                    // 0.
                    if (UtilParam.devEntity.poll.pollCrc.IsCrcInputReversed.Equals(@"1"))
                    {
                        mainWindow_.pollCustomFrm.PollCrc_IsCrcInputReversed.SelectedIndex = 1;
                    }
                    else mainWindow_.pollCustomFrm.PollCrc_IsCrcInputReversed.SelectedIndex = 0;

                    // The output-reversal flag uses the same "1" to index 1 mapping.
                    if (UtilParam.devEntity.poll.pollCrc.IsCrcOutputReversed.Equals(@"1"))
                    {
                        mainWindow_.pollCustomFrm.PollCrc_IsCrcOutputReversed.SelectedIndex = 1;
                    }
                    else mainWindow_.pollCustomFrm.PollCrc_IsCrcOutputReversed.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set POLL CUSTOM JSON.........");
                }
            }));


            //Location定位设置
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // The upload target is also shown as raw text here, while the same value is
                    // decoded into checkboxes further down.
                    mainWindow_.otherSetFrm.locate_UploadTarget.Text = UtilParam.devEntity.locate.UploadTarget;
                    mainWindow_.otherSetFrm.locate_UploadInterval.Text = UtilParam.devEntity.locate.UploadInterval;
                    mainWindow_.otherSetFrm.locate_LocationInterval.Text = UtilParam.devEntity.locate.LocationInterval;
                    // The boot-report box is checked only when the upload interval is exactly "0".
                    if (UtilParam.devEntity.locate.UploadInterval.Equals("0"))
                    {
                        mainWindow_.otherSetFrm.locate_BootReportOperation.IsChecked = true;
                    }
                    else mainWindow_.otherSetFrm.locate_BootReportOperation.IsChecked = false;

                    // The location enable box is checked only by "ON".
                    if (UtilParam.devEntity.locate.Enable.Equals(@"ON")) mainWindow_.locate_Enable.IsChecked = true;
                    else mainWindow_.locate_Enable.IsChecked = false;

                    //上报通道初始化
                    mainWindow_.otherSetFrm.locate_UploadTarget_Uart.IsChecked = false;
                    // All six target boxes are cleared first so that a bit absent from the new
                    // value cannot leave a check from an earlier load.
                    mainWindow_.otherSetFrm.locate_UploadTarget_channelA.IsChecked = false;
                    mainWindow_.otherSetFrm.locate_UploadTarget_channelB.IsChecked = false;
                    mainWindow_.otherSetFrm.locate_UploadTarget_channelC.IsChecked = false;
                    mainWindow_.otherSetFrm.locate_UploadTarget_channelD.IsChecked = false;
                    mainWindow_.otherSetFrm.locate_UploadTarget_channelE.IsChecked = false;

                    // An empty UploadTarget leaves all target boxes unchecked.
                    if (!UtilParam.devEntity.locate.UploadTarget.Equals(""))
                    {
                        try
                        {
                            // UploadTarget is a decimal bitmask. Bits 0x1 to 0x10 set channels A
                            // to E and bit 0x8000 sets the serial port. For example, "32771"
                            // (0x8003) checks A, B and Uart. Non-numeric text makes the parse
                            // throw, the empty catch swallows it, and all boxes stay unchecked.
                            int uploadTarget = Convert.ToInt32(UtilParam.devEntity.locate.UploadTarget);
                            if ((uploadTarget & 0x1) == 0x1)
                            {
                                mainWindow_.otherSetFrm.locate_UploadTarget_channelA.IsChecked = true;
                            }

                            if ((uploadTarget & 0x2) == 0x2)
                            {
                                mainWindow_.otherSetFrm.locate_UploadTarget_channelB.IsChecked = true;
                            }

                            if ((uploadTarget & 0x4) == 0x4)
                            {
                                mainWindow_.otherSetFrm.locate_UploadTarget_channelC.IsChecked = true;
                            }

                            if ((uploadTarget & 0x8) == 0x8)
                            {
                                mainWindow_.otherSetFrm.locate_UploadTarget_channelD.IsChecked = true;
                            }

                            if ((uploadTarget & 0x10) == 0x10)
                            {
                                mainWindow_.otherSetFrm.locate_UploadTarget_channelE.IsChecked = true;
                            }


                            // Bit 0x8000 sits well above the channel bits, so it is tested on its
                            // own and values up to 0x1F never check Uart.
                            if ((uploadTarget & 0x8000) == 0x8000)
                            {
                                mainWindow_.otherSetFrm.locate_UploadTarget_Uart.IsChecked = true;
                            }


                        }
                        catch (Exception ex)
                        {

                        }
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set Location.........");
                }
            }));

            //SIM卡使用方式
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // SIM use mode: "1" selects 1, "2" selects 2, and anything else selects 0.
                    if (UtilParam.devEntity.simUseMode.Equals(@"1"))
                    {
                        mainWindow_.sim_use_mode.SelectedIndex = 1;
                    }
                    else if (UtilParam.devEntity.simUseMode.Equals(@"2"))
                    {
                        mainWindow_.sim_use_mode.SelectedIndex = 2;
                    }
                    else mainWindow_.sim_use_mode.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set sim_use_mode.........");
                }
            }));

            //设置串口数据缓存配置
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // Buffering is enabled in the view only by "ON". The count and send interval
                    // are copied as text.
                    if (UtilParam.devEntity.serialPortDataBuffer.serialPortDataBufferEnable.Equals(@"ON"))
                        mainWindow_.serialPortDataBufferEnable.IsChecked = true;
                    else mainWindow_.serialPortDataBufferEnable.IsChecked = false;

                    mainWindow_.otherSetFrm.serialPortDataBufferCount.Text = UtilParam.devEntity.serialPortDataBuffer.serialPortDataBufferCount;
                    mainWindow_.otherSetFrm.serialPortDataBufferSendInterval.Text = UtilParam.devEntity.serialPortDataBuffer.serialPortDataBufferSendInterval;

                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set 串口数据缓存配置.........");
                }
            }));

            //设置低功耗配置
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {

                    // Heartbeat, wake time and sleep time are copied as text with no range checks.
                    mainWindow_.otherSetFrm.PMHEARTBEAT.Text = UtilParam.devEntity.pMCONF.PMHEARTBEAT;
                    mainWindow_.otherSetFrm.PMWAKETIM.Text = UtilParam.devEntity.pMCONF.PMWAKETIM;
                    mainWindow_.otherSetFrm.PMSLEEPTIM.Text = UtilParam.devEntity.pMCONF.PMSLEEPTIM;

                    // PMMODE: "1" selects 1, "2" selects 2, and any other value selects 0.
                    if (UtilParam.devEntity.pMCONF.PMMODE.Equals(@"1"))
                    {
                        mainWindow_.otherSetFrm.PMMODE.SelectedIndex = 1;
                    }
                    else if( UtilParam.devEntity.pMCONF.PMMODE.Equals(@"2"))
                    {
                        mainWindow_.otherSetFrm.PMMODE.SelectedIndex = 2;
                    }
                    else mainWindow_.otherSetFrm.PMMODE.SelectedIndex = 0;

                    // Pin wake-up: "ON" selects index 1, anything else selects index 0.
                    if (UtilParam.devEntity.pMCONF.PINWAKEUP.Equals(@"ON"))
                        mainWindow_.otherSetFrm.PINWAKEUP.SelectedIndex = 1;
                    else mainWindow_.otherSetFrm.PINWAKEUP.SelectedIndex = 0;


                    // Serial wake-up: "ON" selects index 1, anything else selects index 0.
                    if (UtilParam.devEntity.pMCONF.UARTWAKEUP.Equals(@"ON"))
                        mainWindow_.otherSetFrm.UARTWAKEUP.SelectedIndex = 1;
                    else mainWindow_.otherSetFrm.UARTWAKEUP.SelectedIndex = 0;


                    // Power output: "ON" selects index 1, anything else selects index 0.
                    if (UtilParam.devEntity.pMCONF.PMPOWEROUT.Equals(@"ON"))
                        mainWindow_.otherSetFrm.PMPOWEROUT.SelectedIndex = 1;
                    else mainWindow_.otherSetFrm.PMPOWEROUT.SelectedIndex = 0;


                    // Auto sleep: "ON" selects index 1, anything else selects index 0.
                    if (UtilParam.devEntity.pMCONF.PMAUTOSLEEP.Equals(@"ON"))
                    {
                        mainWindow_.otherSetFrm.PMAUTOSLEEP.SelectedIndex = 1;
                    }
                    else mainWindow_.otherSetFrm.PMAUTOSLEEP.SelectedIndex = 0;

                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"set 低功耗设置.........");
                }
            }));


            //设置RST外部复位
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // A null or empty reset time becomes "0" in the entity before it is shown, the
                    // same write-back as the packet settings. Failures in this section are
                    // swallowed without any log.
                    if (UtilParam.devEntity.rstim == null || UtilParam.devEntity.rstim.Equals(""))
                    {
                        UtilParam.devEntity.rstim = "0";
                    }
                    mainWindow_.rstim.Text = UtilParam.devEntity.rstim;
                }
                catch (Exception ex)
                {
                    
                }
            }));

            //设置精度
            mainWindow_.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    // A missing poll object or an empty PRECISE_NUM selects 8, but execution
                    // continues. The conversion below then throws, and the catch selects 8 again.
                    if(UtilParam.devEntity.poll == null || UtilParam.devEntity.poll.PRECISE_NUM.Equals(""))
                    {
                        mainWindow_.Poll_PRECISE_NUM.SelectedIndex = 8;
                    }
                    // Values outside 0 to 8 are clamped to 8. For example, "5" selects 5, while
                    // "12" and "-1" both select 8.
                    int PRECISE_NUM = Convert.ToInt32(UtilParam.devEntity.poll.PRECISE_NUM);
                    if(PRECISE_NUM > 8 || PRECISE_NUM < 0)
                    {
                        PRECISE_NUM = 8;
                    }
                    mainWindow_.Poll_PRECISE_NUM.SelectedIndex = PRECISE_NUM;
                }
                catch (Exception ex)
                {
                    // Any failure in this section, such as non-numeric text, a null field or an
                    // empty string, leaves the precision at index 8.
                    mainWindow_.Poll_PRECISE_NUM.SelectedIndex = 8;
                }
            }));
        }
    }
}

/*
 * Wires the main window's settings controls to their change handlers at startup and keeps several
 * layout sizes in step with the window. initParam first resets defaults through MainService and
 * stores a serial service bound to this window in UtilParam. It then subscribes the controls'
 * change events, sets the initial progress-bar and production-mode rows, fills the view model with
 * placeholders, runs the two AT pack steps and starts a worker thread. The checkbox handlers write
 * "ON" or "OFF" strings into UtilParam.devEntity, the shared device settings object. The size
 * handlers derive heights and widths of scroll areas and text boxes from their container's actual
 * size, and may set a shared flag for scrolling the debug log.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Frm;
using MiniDtu_Pro.Service;
using MiniDtu_Pro.View;
using Timer = System.Windows.Forms.Timer;

namespace MiniDtu_Pro
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs the whole startup sequence inside one try block whose catch is empty. If any step
        /// throws, the steps after it are skipped without notice, so later controls may stay
        /// unsubscribed.
        /// </summary>
        public void initParam()
        {
            try
            {
                MainService.default_set();
                // The service receives this window and is stored in the shared UtilParam, so other
                // code reaches it through UtilParam rather than through the window.
                UtilParam.serialOperateService = new SerialOperateService(this);

                ChannelSelection.SelectionChanged += ChannelSelection_SelectionChanged;
                channel_mode_sel.SelectionChanged += Channel_mode_sel_SelectionChanged;
                // Calls the handler once by hand with null sender and args so the current channel
                // selection takes effect at startup, since SelectionChanged only fires on later
                // changes; that handler must therefore accept null arguments.
                ChannelSelection_SelectionChanged(null, null);


                RegisterPackEnable.Click += RegisterPackEnable_Click;
                RegisterSendType.SelectionChanged += RegisterSendType_SelectionChanged;
                RegisterDataType.SelectionChanged += RegisterDataType_SelectionChanged;
                RegisterData.TextChanged += RegisterData_TextChanged;

                JumpPackEnable.Click += JumpPackEnable_Click;
                JumpSendType.SelectionChanged += JumpSendType_SelectionChanged;
                JumpDataType.SelectionChanged += JumpDataType_SelectionChanged;
                JumpData.TextChanged += JumpData_TextChanged;
                JumpSendInterval.TextChanged += JumpSendInterval_TextChanged;

                HttpConType.SelectionChanged += HttpConType_SelectionChanged;
                HttpTargetPort.TextChanged += HttpTargetPort_TextChanged;
                HttpTargetAddr.TextChanged += HttpTargetAddr_TextChanged;
                HttpKLEnable.Click += HttpKLEnable_Click;
                HttpKLIdleTimeInSeconds.TextChanged += HttpKLIdleTimeInSeconds_TextChanged;
                HttpKLSendInterval.TextChanged += HttpKLSendInterval_TextChanged;
                HttpKLSendCount.TextChanged += HttpKLSendCount_TextChanged;
                HttpBackupEnable.Click += HttpBackupEnable_Click;
                HttpBackUpConType.SelectionChanged += HttpBackUpConType_SelectionChanged;
                HttpBackUpTargetPort.TextChanged += HttpBackUpTargetPort_TextChanged;
                HttpBackUpTargetAddr.TextChanged += HttpBackUpTargetAddr_TextChanged;

                WebsocketPackType.SelectionChanged += WebsocketPackType_SelectionChanged;
                WebsocketMainUrl.TextChanged += WebsocketMainUrl_TextChanged;
                WebsocketBakupUrl.TextChanged += WebsocketBakupUrl_TextChanged;
                WebsocketMainUrlEnable.Click += WebsocketMainUrlEnable_Click;
                
                HttpServerIp.TextChanged += HttpServerIp_TextChanged;
                HttpServerPort.TextChanged += HttpServerPort_TextChanged;
                HttpMethod.SelectionChanged += HttpMethod_SelectionChanged;
                HttpUrlContent.TextChanged += HttpUrlContent_TextChanged;
                HttpHeadMode.SelectionChanged += HttpHeadMode_SelectionChanged;
                HttpTimeOut.TextChanged += HttpTimeOut_TextChanged;
                HttpHeader.TextChanged += HttpHeader_TextChanged;
                HttpHBackupEnable.Click += HttpHBackupEnable_Click;
                HttpHBackUpServerIp.TextChanged += HttpHBackUpServerIp_TextChanged;
                HttpHBackUpServerPort.TextChanged += HttpHBackUpServerPort_TextChanged;

                MqttServerIp.TextChanged += MqttServerIp_TextChanged;
                MqttServerPort.TextChanged += MqttServerPort_TextChanged;
                MqttUsername.TextChanged += MqttUsername_TextChanged;
                MqttPwd.TextChanged += MqttPwd_TextChanged;
                MqttClientId.TextChanged += MqttClientId_TextChanged;
                MQTTSSLEN.Click += MQTTSSLEN_Click;
                MqttKeepLive.TextChanged += MqttKeepLive_TextChanged;
                MqttClearSession.Click += MqttClearSession_Click;
                MqttBackupEnable.Click += MqttBackupEnable_Click;
                MqttBackUpServerIp.TextChanged += MqttBackUpServerIp_TextChanged;
                MqttBackUpServerPort.TextChanged += MqttBackUpServerPort_TextChanged;
                // The will switch is driven by its Click event even though the handler's name ends
                // in Checked, so it runs on each user toggle.
                MQTTWILLSwitch.Click += MQTTWILLSwitch_Checked;
                MQTTWILLTheme.TextChanged += MQTTWILLTheme_TextChanged;
                MQTTWILLContent.TextChanged += MQTTWILLContent_TextChanged;
                MQTTWILLQos.SelectionChanged += MQTTWILLQos_SelectionChanged;
                MQTTWILLReserve.SelectionChanged += MQTTWILLReserve_SelectionChanged;
                MQTTSUB1Qos.SelectionChanged += MQTTSUB1Qos_SelectionChanged;
                MQTTSUB2Qos.SelectionChanged += MQTTSUB2Qos_SelectionChanged;
                MQTTSUB3Qos.SelectionChanged += MQTTSUB3Qos_SelectionChanged;
                MQTTSUB4Qos.SelectionChanged += MQTTSUB4Qos_SelectionChanged;
                MQTTSUB1Switch.Click += MQTTSUB1Switch_Click;
                MQTTSUB2Switch.Click += MQTTSUB2Switch_Click;
                MQTTSUB3Switch.Click += MQTTSUB3Switch_Click;
                MQTTSUB4Switch.Click += MQTTSUB4Switch_Click;
                MQTTSUB1Theme.TextChanged += MQTTSUB1Theme_TextChanged;
                MQTTSUB2Theme.TextChanged += MQTTSUB2Theme_TextChanged;
                MQTTSUB3Theme.TextChanged += MQTTSUB3Theme_TextChanged;
                MQTTSUB4Theme.TextChanged += MQTTSUB4Theme_TextChanged;

                MQTTPUB1Switch.Click += MQTTPUB1Switch_Click;
                MQTTPUB2Switch.Click += MQTTPUB2Switch_Click;
                MQTTPUB3Switch.Click += MQTTPUB3Switch_Click;
                MQTTPUB4Switch.Click += MQTTPUB4Switch_Click;
                MQTTPUB1Qos.SelectionChanged += MQTTPUB1Qos_SelectionChanged;
                MQTTPUB2Qos.SelectionChanged += MQTTPUB2Qos_SelectionChanged;
                MQTTPUB3Qos.SelectionChanged += MQTTPUB3Qos_SelectionChanged;
                MQTTPUB4Qos.SelectionChanged += MQTTPUB4Qos_SelectionChanged;
                MQTTPUB1Reserve.SelectionChanged += MQTTPUB1Reserve_SelectionChanged;
                MQTTPUB2Reserve.SelectionChanged += MQTTPUB2Reserve_SelectionChanged;
                MQTTPUB3Reserve.SelectionChanged += MQTTPUB3Reserve_SelectionChanged;
                MQTTPUB4Reserve.SelectionChanged += MQTTPUB4Reserve_SelectionChanged;
                MQTTPUB1Theme.TextChanged += MQTTPUB1Theme_TextChanged;
                MQTTPUB2Theme.TextChanged += MQTTPUB2Theme_TextChanged;
                MQTTPUB3Theme.TextChanged += MQTTPUB3Theme_TextChanged;
                MQTTPUB4Theme.TextChanged += MQTTPUB4Theme_TextChanged;

                WorkMode.SelectionChanged += WorkMode_SelectionChanged;


                Poll_AutoOptPollingEnabled.SelectionChanged += Poll_AutoOptPollingEnabled_SelectionChanged;
                Poll_MinInterval.TextChanged += Poll_MinInterval_TextChanged;
                Poll_MaxInterval.TextChanged += Poll_MaxInterval_TextChanged;
                Poll_PRECISE_NUM.SelectionChanged += Poll_PRECISE_NUM_SelectionChanged;
                Poll_JsonFormat.SelectionChanged += Poll_JsonFormat_SelectionChanged;
                Poll_FullPollingInterval.TextChanged += Poll_FullPollingInterval_TextChanged;
                Poll_EachMessageInterval.TextChanged += Poll_EachMessageInterval_TextChanged;
                Poll_UploadInterval.TextChanged += Poll_UploadInterval_TextChanged;
                Poll_Timeout.TextChanged += Poll_Timeout_TextChanged;
                // These controls belong to pollCustomFrm, so that object must already exist here;
                // if it is null, the exception ends initParam at this point through the empty
                // catch.
                pollCustomFrm.UploadReferenceFormat.TextChanged += Poll_CustJsonUploadReferenceFormat_TextChanged;

                pollCustomFrm.PollCrc_Polynomial.TextChanged += PollCrc_Polynomial_TextChanged;
                pollCustomFrm.PollCrc_InitialValue.TextChanged += PollCrc_InitialValue_TextChanged;
                pollCustomFrm.PollCrc_FinalXorValue.TextChanged += PollCrc_FinalXorValue_TextChanged;
                pollCustomFrm.PollCrc_IsCrcInputReversed.SelectionChanged += PollCrc_IsCrcInputReversed_SelectionChanged;
                pollCustomFrm.PollCrc_IsCrcOutputReversed.SelectionChanged += PollCrc_IsCrcOutputReversed_SelectionChanged;

                sim_use_mode.SelectionChanged += sim_use_mode_SelectionChanged;
                channel_send_info_enable.SelectionChanged += channel_send_info_enable_SelectionChanged;

                ApnAccessPoint.TextChanged += ApnAccessPoint_TextChanged;
                ApnUserName.TextChanged += ApnUserName_TextChanged;
                ApnPwd.TextChanged += ApnPwd_TextChanged;
                ApnType.SelectionChanged += ApnType_SelectionChanged;
                ApnIsPrivateNetwork.SelectionChanged += ApnIsPrivateNetwork_SelectionChanged;


                Poll_POLLWARN.SelectionChanged += Poll_POLLWARN_SelectionChanged;
                Poll_POLLERRVALUE.SelectionChanged += Poll_POLLERRVALUE_SelectionChanged;
                locate_Enable.Click += locate_Enable_Click;

                serialPortDataBufferEnable.Click += SerialPortDataBufferEnable_Click;
                ApnEnable.Click += ApnEnable_Click;
                SdpEnable.Click += SdpEnable_Click;
                NetATEnable.Click += NetATEnable_Click;
                UartATEnable.Click += UartATEnable_Click;

                rstim.TextChanged += rstim_TextChanged;

                // DevCodeSet and devManage get their own resize handlers because their sizes, not
                // the window's, drive the text box and scroll area dimensions below.
                SizeChanged += MainWindow_SizeChanged;
                DevCodeSet.SizeChanged += DevCodeSet_SizeChanged;
                devManage.SizeChanged += devManage_SizeChanged;

                // Starts with the progress-bar row collapsed; DevCodeSet_SizeChanged reads this
                // height as text and treats "0" as the bar being hidden.
                ProgressBar_set.Height = new GridLength(0);


                // Production mode shows a 50-pixel row with its content visible; otherwise the row
                // gets zero height and its content is hidden.
                if (UtilParam.IsProductionMode)
                {
                    ProductMode.Height = new GridLength(50);
                    ProductModeContent.Visibility = Visibility.Visible;
                }
                else
                {
                    ProductMode.Height = new GridLength(0);
                    ProductModeContent.Visibility = Visibility.Hidden;
                }


                // 初始化显示
                if (viewModel != null)
                {
                    // Placeholder text shown until real device values replace it; skipped when no
                    // view model exists yet.
                    viewModel.Model = "...";
                    viewModel.BootVer = "...";
                    viewModel.IMEI = "...";
                    viewModel.ICCID = "...";
                    viewModel.CSQ = "...";
                    viewModel.SN = "...";
                }

                MainService.pack_ReadAT();

                MainService.pack_WriteAT();

                // Runs debugRecordShowM off the UI thread, so any control access made there has to
                // be marshalled through the Dispatcher, as debug_scroll_end_m does.
                Thread debugRecordShow = new Thread(debugRecordShowM);
                debugRecordShow.Start();

            }
            catch (Exception e)
            {


            }
        }



        /// <summary>
        /// IsChecked is a nullable bool, and the comparison with true sends both false and the
        /// indeterminate null state to "OFF".
        /// </summary>
        private void SerialPortDataBufferEnable_Click(object sender, RoutedEventArgs e)
        {
            if (serialPortDataBufferEnable.IsChecked == true)
            {
                UtilParam.devEntity.serialPortDataBuffer.serialPortDataBufferEnable = "ON";
            }
            else
            {
                UtilParam.devEntity.serialPortDataBuffer.serialPortDataBufferEnable = "OFF";
            }
        }





        /// <summary>
        /// Same pattern as the buffer switch: a checked box stores "ON" in the shared entity,
        /// anything else stores "OFF".
        /// </summary>
        private void ApnEnable_Click(object sender, RoutedEventArgs e)
        {
            if (ApnEnable.IsChecked == true)
            {
                UtilParam.devEntity.aPN.enable = "ON";
            }
            else
            {
                UtilParam.devEntity.aPN.enable = "OFF";
            }
        }

        private void SdpEnable_Click(object sender, RoutedEventArgs e)
        {
            if (SdpEnable.IsChecked == true)
            {
                UtilParam.devEntity.sdpEnable = "ON";
            }
            else
            {
                UtilParam.devEntity.sdpEnable = "OFF";
            }
        }

        private void NetATEnable_Click(object sender, RoutedEventArgs e)
        {
            if (NetATEnable.IsChecked == true)
            {
                UtilParam.devEntity.netATEnable = "ON";
            }
            else
            {
                UtilParam.devEntity.netATEnable = "OFF";
            }
        }

        private void UartATEnable_Click(object sender, RoutedEventArgs e)
        {
            if (UartATEnable.IsChecked == true)
            {
                UtilParam.devEntity.uartATEnable = "ON";
            }
            else
            {
                UtilParam.devEntity.uartATEnable = "OFF";
            }
        }

        private void locate_Enable_Click(object sender, RoutedEventArgs e)
        {
            if (locate_Enable.IsChecked == true)
            {
                UtilParam.devEntity.locate.Enable = "ON";
            }
            else
            {
                UtilParam.devEntity.locate.Enable = "OFF";
            }
        }


        /// <summary>
        /// Sizes the channel settings scroll area from the container height minus a fixed 300 (170
        /// + 130). Example: a devManage height of 800 gives a scroll height of 500. A container
        /// shorter than 300 gives a negative height, which WPF rejects with an exception that the
        /// empty catch absorbs, so the old height stays.
        /// </summary>
        private void devManage_SizeChanged(object sender, SizeChangedEventArgs e)
        {

            try
            {
                double windowHeight = devManage.ActualHeight;
                channel_param_set_scorll.Height = windowHeight - (170 + 130);

                // With the null-conditional, a null devManageScroll makes the comparison false and
                // takes the else branch. A visible horizontal scrollbar clears the title padding;
                // otherwise negative top and bottom padding pulls the title closer to its
                // neighbours.
                if (devManageScroll?.ComputedHorizontalScrollBarVisibility == Visibility.Visible)
                {
                    channel_param_set_scorll_title.Padding = new Thickness(0, 0, 0, 0);
                }
                else
                {
                    channel_param_set_scorll_title.Padding = new Thickness(0, -15, 0, -20);
                }
            }
            catch (Exception ex)
            {


            }




        }

        /// <summary>
        /// Resizes the debug log, send box, progress bar and production panel to the DevCodeSet
        /// width, clamped to at least 434. Example: an actual width of 400 becomes 434, so each
        /// control gets 431. The log height is the actual height minus 345.3 minus the progress-bar
        /// row height; a height of 900 with the row at 0 gives 554.7.
        /// </summary>
        public void DevCodeSet_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {

                double width = DevCodeSet.ActualWidth;
                if (width < 434)
                {
                    width = 434;
                }
                double height = DevCodeSet.ActualHeight;

                debug_rec_txt.Width = width - 3;

                // The row height is taken as text and converted back to a number. A pixel
                // GridLength prints as a plain number, while an Auto or star length would not
                // parse, and the catch would then skip the rest of the resize.
                string rowHeight = ProgressBar_set.Height.ToString();

                debug_rec_txt.Height = height - 345.3 - Convert.ToDouble(rowHeight);
                send_text.Width = width - 3;
                progressBarSet.Width = width - 3;

                ProductModeContentM.Width = width - 3;



                // Only when the progress-bar row is collapsed, scrolling is not paused and
                // auto-scroll is on is the shared flag raised so the log can be scrolled to its
                // end; the resize itself does not scroll.
                if (rowHeight.Equals("0")) /*进度条没有打开的时候*/
                {
                    if (!UtilParam.isScrollPaused)
                    {
                        if (UtilParam.isScroll)
                        {
                            UtilParam.is_triger_debug_rec_scroll = true;


                        }

                    }
                }

            }
            catch (Exception ex)
            {


            }

        }

        /// <summary>
        /// Waits 1.2 seconds on the calling thread, then runs ScrollToEnd on the UI thread through
        /// Dispatcher.Invoke, which blocks until the scroll has run. The sleep blocks whichever
        /// thread calls this, so calling it on the UI thread would freeze the window for that time.
        /// Any exception from the scroll is swallowed inside the dispatched action.
        /// </summary>
        public void debug_scroll_end_m()
        {
            Thread.Sleep(1200);
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    debug_rec_txt.ScrollToEnd();
                }
                catch (Exception ex)
                {


                }
            }));
        }

        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            double width = this.ActualWidth;
            double height = this.ActualHeight;
        }

        /// <summary>
        /// Stopping the timer first makes each start of the timer produce a single tick, so the
        /// work runs once after a resize rather than repeatedly.
        /// </summary>
        private void OnResizeTimerTick(object sender, EventArgs e)
        {
            _resizeTimer.Stop();
            // 执行窗口调整结束后的操作
            double width = this.ActualWidth;
            double height = this.ActualHeight;

            Debug.WriteLine("窗口调整结束，执行操作...");
            // Caps the TCP/UDP, HTTP and MQTT panels at the window height minus 592. Example: a
            // window 900 high allows each panel up to 308.
            comm_mode_tcpUdp.MaxHeight = height - 592;
            comm_mode_http.MaxHeight = height - 592;
            comm_mode_mqtt.MaxHeight = height - 592;
        }
    }
}

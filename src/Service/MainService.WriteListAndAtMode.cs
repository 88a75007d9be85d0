/*
 * Builds the queue of AT commands to write, checks whether the serial-connected device answers in
 * AT mode, switches it into AT mode, and keeps the channel settings panels of the main window in
 * line with the chosen channel mode. These methods share static state: mainWindow_, the serial
 * port behind UtilParam.serialOperateService, UtilParam.WriteATOrderList and UtilParam.devEntity.
 * The probing and mode-switch methods do nothing and return false while the window is absent or
 * the port is closed. In change_channel_mode, the panel visibility is always updated first, and
 * the selected channel's entity is written only when mode is 1.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Tool;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MiniDtu_Pro.Service
{
    partial class MainService
    {


        /// <summary>
        /// 打包写入命令
        /// </summary>
        public static void pack_WriteAT()
        {
            // pack_WriteAT appends six orders with indexes 0 to 5 and never clears the list. The
            // index equals the list position only if WriteATOrderList was empty before the call,
            // and a second call appends a second set. Every order gets back_len 0.
            ATOrder atOrder = new ATOrder();
            atOrder.index = 0;
            atOrder.order_str = "AT+ENTM\r\n";
            // "en" selects the English text, and any other value of UtilParam.lang selects the
            // Chinese text; a null lang would throw here.
            if (UtilParam.lang.Equals("en"))
            {
                atOrder.info_str = LangEnglish.lang_ui_param333;
            }
            else
            {
                atOrder.info_str = LangChinese.lang_ui_param333;
            }
            atOrder.back_len = 0;
            UtilParam.WriteATOrderList.Add(atOrder);

            // A fresh instance is needed for each entry because the list stores references;
            // reusing one object would leave every entry holding the last command's values.
            atOrder = new ATOrder();
            atOrder.index = 1;
            atOrder.order_str = "AT+Z\r\n";
            if (UtilParam.lang.Equals("en"))
            {
                atOrder.info_str = LangEnglish.lang_ui_param334;
            }
            else
            {
                atOrder.info_str = LangChinese.lang_ui_param334;
            }
            atOrder.back_len = 0;
            UtilParam.WriteATOrderList.Add(atOrder);


            // Same pattern for index 2: command string, localized description, back_len 0, then
            // append.
            atOrder = new ATOrder();
            atOrder.index = 2;
            atOrder.order_str = "AT+CLEAR\r\n";
            if (UtilParam.lang.Equals("en"))
            {
                atOrder.info_str = LangEnglish.lang_ui_param335;
            }
            else
            {
                atOrder.info_str = LangChinese.lang_ui_param335;
            }
            atOrder.back_len = 0;
            UtilParam.WriteATOrderList.Add(atOrder);

            atOrder = new ATOrder();
            atOrder.index = 3;
            atOrder.order_str = "AT+S\r\n";
            if (UtilParam.lang.Equals("en"))
            {
                atOrder.info_str = LangEnglish.lang_ui_param336;
            }
            else
            {
                atOrder.info_str = LangChinese.lang_ui_param336;
            }
            atOrder.back_len = 0;
            UtilParam.WriteATOrderList.Add(atOrder);

            atOrder = new ATOrder();
            atOrder.index = 4;
            atOrder.order_str = "AT+LBS\r\n";
            if (UtilParam.lang.Equals("en"))
            {
                atOrder.info_str = LangEnglish.lang_ui_param337;
            }
            else
            {
                atOrder.info_str = LangChinese.lang_ui_param337;
            }
            atOrder.back_len = 0;
            UtilParam.WriteATOrderList.Add(atOrder);

            // The last entry, index 5, closes the sequence that indexes 0 to 4 began.
            atOrder = new ATOrder();
            atOrder.index = 5;
            atOrder.order_str = "AT+CHANNEL\r\n";
            if (UtilParam.lang.Equals("en"))
            {
                atOrder.info_str = LangEnglish.lang_ui_param338;
            }
            else
            {
                atOrder.info_str = LangChinese.lang_ui_param338;
            }
            atOrder.back_len = 0;
            UtilParam.WriteATOrderList.Add(atOrder);
        }

        /// <summary>
        /// 判断AT指令是否在ＡＴ模式,用于连接串口时判断在通用透传模式还是ＡＴ模式
        /// </summary>
        /// <returns></returns>
        public static bool CheckIfInAtMode()
        {
            // Any exception, including one from the port or from writeAT, is turned into false
            // rather than propagated.
            try
            {
                if (mainWindow_ == null)
                {
                    return false;
                }
                if (!UtilParam.serialOperateService.Serial.IsOpen)
                {
                    return false;
                }

                // Sends a bare "AT" and returns writeAT's boolean directly. The reply text in
                // result_temp is discarded, and the empty third argument and the 200 are passed
                // through unchanged.
                string at_ord = "AT";
                string result_temp = "";
                bool is_ok = MainService.writeAT(at_ord, ref result_temp, "", 200);
                return is_ok;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 判断进入ＡＴ模式
        /// </summary>
        /// <returns></returns>
        public static bool InAtMode()
        {
            try
            {
                if (mainWindow_ == null)
                {
                    return false;
                }
                if (!UtilParam.serialOperateService.Serial.IsOpen)
                {
                    return false;
                }

                // Entering AT mode is a two-step exchange: "+++" first, then "a", each sent
                // through writeAT.
                string[] at_b = { "+++", "a" };
                bool is_ok = false;
                for (int i = 0; i < at_b.Length; i++)
                {
                    // The pause of UtilParam.packageIntervalPeriod comes before every step,
                    // including the first.
                    Util.delayMs(UtilParam.packageIntervalPeriod);

                    string at_ord = at_b[i];
                    String result_temp = "";

                    if (i == 0)//回馈数据不确定，可能是＋ＯＫ也可能是＋ｏｋａ
                    {
                        is_ok = MainService.writeAT(at_ord, ref result_temp, "a", 0);

                        // The empty check keeps the [0] index below from throwing on a reply with
                        // no characters.
                        if (!result_temp.Equals(""))
                        {
                            // A reply starting with 'O' ends the exchange at once with true and
                            // skips the "a" step. For example, a reply of "OK" returns true here,
                            // while a reply of "a" falls through to the is_ok check and then sends
                            // "a".
                            if (result_temp.ToCharArray()[0] == 'O')
                            {
                                return true;
                            }
                        }

                    }
                    else
                    {
                        // The second step passes "+ok" as the third argument instead of "a".
                        is_ok = MainService.writeAT(at_ord, ref result_temp, "+ok", 0);
                    }

                    // Whichever step fails, the method stops there and returns false without
                    // sending the remaining command.
                    if (is_ok == false)
                    {
                        return is_ok;
                    }

                    is_ok = true;
                }
                // Reached only when both steps reported success, so the value is true here.
                return is_ok;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Hides the MQTT publish, subscribe and will panels together with the APN and poll panels.
        /// It does nothing without a window and swallows any exception.
        /// </summary>
        public static void ctr_show()
        {
            try
            {
                if (mainWindow_ == null)
                {
                    return;
                }
                mainWindow_.MQTT_PUB_CTR.Visibility = Visibility.Hidden;
                mainWindow_.MQTT_SUB_CTR.Visibility = Visibility.Hidden;
                mainWindow_.MQTT_WILL_CTR.Visibility = Visibility.Hidden;
                mainWindow_.APN_CTR.Visibility = Visibility.Hidden;
                mainWindow_.POLL_CTR.Visibility = Visibility.Hidden;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Visibility is reset every time: the five comm_mode panels are hidden and OtherSet is
        /// shown before one panel is chosen from channel_mode_sel.SelectedIndex.
        /// </summary>
        public static void change_channel_mode(int mode)
        {
            try
            {
                if (mainWindow_ == null)
                {
                    return;
                }
                mainWindow_.comm_mode_tcpUdp.Visibility = Visibility.Hidden;
                mainWindow_.comm_mode_http.Visibility = Visibility.Hidden;
                mainWindow_.comm_mode_mqtt.Visibility = Visibility.Hidden;
                mainWindow_.comm_mode_websocket.Visibility = Visibility.Hidden;
                mainWindow_.comm_mode_disenable.Visibility = Visibility.Hidden;
                mainWindow_.OtherSet.Visibility = Visibility.Visible;
                switch (mainWindow_.channel_mode_sel.SelectedIndex)
                {
                    // Indexes 1 and 2 both show the TCP/UDP panel.
                    case 1:
                        mainWindow_.comm_mode_tcpUdp.Visibility = Visibility.Visible;
                        break;
                    case 2:
                        mainWindow_.comm_mode_tcpUdp.Visibility = Visibility.Visible;
                        break;
                    case 3:
                        mainWindow_.comm_mode_mqtt.Visibility = Visibility.Visible;
                        break;
                    case 4:
                        mainWindow_.comm_mode_http.Visibility = Visibility.Visible;
                        break;
                    case 5:
                        mainWindow_.comm_mode_websocket.Visibility = Visibility.Visible;
                        break;
                    // Index 0, -1 (no selection) or any value above 5 shows the disabled panel and
                    // hides OtherSet.
                    default:
                        mainWindow_.comm_mode_disenable.Visibility = Visibility.Visible;
                        mainWindow_.OtherSet.Visibility = Visibility.Hidden;
                        break;
                }

                // Only mode 1 writes the selection into the device entity; any other value changes
                // visibility only.
                if (mode == 1)
                {

                    if (UtilParam.devEntity != null)
                    {
                        // ChannelSelection.SelectedIndex indexes channelEntityArr directly. A
                        // value of -1 or one past the array end throws, and the outer catch only
                        // prints, leaving the visibility changes above in place.
                        if (UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex] != null)
                        {
                            switch (mainWindow_.channel_mode_sel.SelectedIndex)
                            {
                                case 0:
                                    UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex].enable = "OFF";
                                    break;
                                // Indexes 1 and 2 both record con_type "TCP" and differ only in
                                // the HttpConType selection, 0 or 1. For example, choosing index 2
                                // sets enable "ON", con_type "TCP" and HttpConType index 1.
                                case 1:
                                    UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex].enable = "ON";
                                    UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex].con_type = "TCP";

                                    // Dispatcher.Invoke runs the delegate synchronously on the UI
                                    // thread. The inner catch rethrows, so a failure surfaces
                                    // through Invoke and lands in the outer catch.
                                    mainWindow_.Dispatcher.Invoke(new Action(delegate ()
                                    {
                                        try
                                        {
                                            mainWindow_.HttpConType.SelectedIndex = 0;
                                        }
                                        catch (Exception)
                                        {
                                            throw;
                                        }

                                    }));
                                    break;
                                case 2:
                                    UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex].enable = "ON";
                                    UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex].con_type = "TCP";

                                    mainWindow_.Dispatcher.Invoke(new Action(delegate ()
                                    {
                                        mainWindow_.HttpConType.SelectedIndex = 1;
                                    }));
                                    break;
                                // Index 3 records MQTT, 4 HTTP and 5 WEBSOCKET, each with enable
                                // "ON" and without touching HttpConType, so its previous selection
                                // remains.
                                case 3:
                                    UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex].enable = "ON";
                                    UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex].con_type = "MQTT";
                                    break;
                                case 4:
                                    UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex].enable = "ON";
                                    UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex].con_type = "HTTP";
                                    break;
                                case 5:
                                    UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex].enable = "ON";
                                    UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex].con_type = "WEBSOCKET";
                                    break;
                                // Any index outside 0 to 5, including -1, switches the channel
                                // off, the same as index 0.
                                default:
                                    UtilParam.devEntity.channelEntityArr[mainWindow_.ChannelSelection.SelectedIndex].enable = "OFF";
                                    break;
                            }
                        }
                    }
                }

                return;
            }
            catch (Exception)
            {
                // Exceptions are only written to the console. Entity fields already assigned
                // before the failure keep their new values.
                Console.WriteLine("exception");
            }
        }


    }
}

/*
 * Keeps the device configuration held in UtilParam.devEntity in step with the main window's
 * channel controls and pop-ups. Change handlers for the HTTP target, the jump packet, the register
 * packet, SIM mode and send-info settings write each control's value as a string into the channel
 * entity picked by ChannelSelection.SelectedIndex. Along the way they map combo indexes to fixed
 * keywords and switches to "ON"/"OFF". The MQTT will, subscribe and publish handlers go the other
 * way: they read the stored channel values back into pop-up controls, show the SubShow area
 * through showSubContent and record the open pop-up in childWindowIndex. The APN and poll handlers
 * instead move their panel into the container of the shared otherSetFrm window, then size it,
 * place it relative to the main window and show it.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Frm;
using MiniDtu_Pro.Service;
using System.Collections.Generic;
using MiniDtu_Pro.Enum;
using System.Windows.Controls.Primitives;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using System.Windows.Media.TextFormatting;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.Lang;
using System.Xml.Linq;
using System.Net.NetworkInformation;

namespace MiniDtu_Pro
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {

        #region CHANNEL_HTTP
        /// <summary>
        /// Stores the text in the selected channel's tcpEntity exactly as typed, with no parsing or
        /// range check, so an empty or non-numeric count is kept as is. Like every channel handler
        /// here it indexes channelEntityArr with ChannelSelection.SelectedIndex, so a channel must
        /// be selected; an index of -1 falls outside the array.
        /// </summary>
        private void HttpKLSendCount_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.KLSendCount = HttpKLSendCount.Text;
        }

        /// <summary>
        /// The port stays a string; nothing here checks that it is a number or within a port range.
        /// </summary>
        private void HttpTargetPort_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.port = HttpTargetPort.Text;
        }

        /// <summary>
        /// The address text is stored unchecked, so host names, IP addresses and empty text all
        /// pass through unchanged.
        /// </summary>
        private void HttpTargetAddr_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.serverIp = HttpTargetAddr.Text;
        }
        #endregion

        #region CHANNEL_JUMPPACK

        /// <summary>
        /// The user can only edit this box when JumpDataType selects USER, because that handler
        /// enables it only then. Text set from code still reaches the entity through this handler,
        /// since TextChanged also fires on programmatic changes.
        /// </summary>
        private void JumpData_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.data = JumpData.Text;
        }

        /// <summary>
        /// The interval is kept as text with no unit conversion or bounds check here.
        /// </summary>
        private void JumpSendInterval_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.interval = JumpSendInterval.Text;
        }

        /// <summary>
        /// Maps the combo index to a keyword: 0 gives "COM" and 1 gives "NET". Any other index,
        /// including -1 when nothing is selected, falls back to "COM".
        /// </summary>
        private void JumpSendType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (JumpSendType.SelectedIndex)
            {
                case 0: UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.sendType = "COM"; break;
                case 1: UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.sendType = "NET"; break;
                default: UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.sendType = "COM"; break;
            }
        }

        private void JumpDataType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The data box and its HEX control are disabled before the switch, so every type
            // except USER leaves them read-only. Only case 2 turns them back on.
            JumpData.IsEnabled = false;
            JumpDataHEX.IsEnabled = false;

            // Index to keyword: 0 ICCID, 1 IMEI, 2 USER, 3 LBS, 4 GPS; any other index stores
            // ICCID. For example, choosing the fourth item (index 3) stores "LBS" and keeps the
            // data box disabled.
            switch (JumpDataType.SelectedIndex)
            {
                case 0:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.data_type = "ICCID";
                        break;
                    }
                case 1:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.data_type = "IMEI";
                        break;
                    }
                case 2:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.data_type = "USER";
                        JumpData.IsEnabled = true;
                        JumpDataHEX.IsEnabled = true;
                        break;
                    }
                case 3:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.data_type = "LBS";
                        break;
                    }
                case 4:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.data_type = "GPS";
                        break;
                    }
                default: UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.data_type = "ICCID"; break;

            }
        }



        /// <summary>
        /// The mode is reset to ORDER first, so index 0 and any unexpected index both end up as
        /// ORDER. The entity stores the mode's number as a string ("0", "1", "2").
        /// </summary>
        private void sim_use_mode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            UtilParam.devEntity.simUseMode = SimUserModeEnum.ORDER + "";

            if (sim_use_mode.SelectedIndex == 1)
            {
                UtilParam.devEntity.simUseMode = SimUserModeEnum.UART + "";
            }
            else if (sim_use_mode.SelectedIndex == 2)
            {
                UtilParam.devEntity.simUseMode = SimUserModeEnum.NET + "";
            }

        }


        /// <summary>
        /// Writes "OFF" first and switches to "ON" only for index 1, so index 0, -1 or any other
        /// value all store "OFF".
        /// </summary>
        private void channel_send_info_enable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].send_info_enable = "OFF";

            if (channel_send_info_enable.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].send_info_enable = "ON";
            }
        }

        /// <summary>
        /// IsChecked is a nullable bool; comparing it with true makes an indeterminate (null) state
        /// store "OFF", just like unchecked.
        /// </summary>
        private void RegisterPackEnable_Click(object sender, RoutedEventArgs e)
        {
            if (RegisterPackEnable.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.enable = "OFF";
            }
        }



        /// <summary>
        /// Same ON/OFF rule as the register packet switch, applied to the jump packet of the
        /// selected channel.
        /// </summary>
        private void JumpPackEnable_Click(object sender, RoutedEventArgs e)
        {
            if (JumpPackEnable.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].jumpPackEntity.enable = "OFF";
            }
        }

        /// <summary>
        /// Index to keyword: 0 LINK, 1 DATA, 2 LINK&amp;DATA; any other index, including -1, stores
        /// LINK.
        /// </summary>
        private void RegisterSendType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (RegisterSendType.SelectedIndex)
            {
                case 0:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.sendType = "LINK";
                        break;
                    }
                case 1:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.sendType = "DATA";
                        break;
                    }
                case 2:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.sendType = "LINK&DATA";
                        break;
                    }
                default:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.sendType = "LINK";
                        break;
                    }
            }
        }

        private void RegisterDataType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same disable-then-enable pattern as the jump data type: only USER (index 2) makes
            // RegisterData and RegisterDataHEX editable. Unlike the jump list there is no LBS or
            // GPS case, so index 3 or 4 would store ICCID.
            RegisterData.IsEnabled = false;
            RegisterDataHEX.IsEnabled = false;

            switch (RegisterDataType.SelectedIndex)
            {
                case 0:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.contentType = "ICCID";
                        break;
                    }
                case 1:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.contentType = "IMEI";
                        break;
                    }
                case 2:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.contentType = "USER";
                        RegisterData.IsEnabled = true;
                        RegisterDataHEX.IsEnabled = true;
                        break;
                    }
                default:
                    {
                        UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.contentType = "ICCID";
                        break;
                    }
            }
        }

        /// <summary>
        /// Typed text goes into custInfo of the selected channel's register packet. Text assigned
        /// from code also lands there, even while the box is disabled.
        /// </summary>
        private void RegisterData_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].registerPackEntity.custInfo = RegisterData.Text;
        }
        #endregion

        #region MQTT_WILL

        /// <summary>
        /// Opens the MQTT will pop-up for the selected channel. MainService.ctr_show runs first,
        /// then the will panel becomes visible and SubShow is set up at 500 by 230, titled in the
        /// current language. Any UtilParam.lang other than "en" gets the Chinese text.
        /// </summary>
        private void MqttWill_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainService.ctr_show();

            MQTT_WILL_CTR.Visibility = Visibility.Visible;
            // The loop repeats showSubContent and the visibility set twice with identical
            // arguments; k is not used inside it.
            for (int k = 0; k < 2; k++)
            {
                if (UtilParam.lang.Equals("en"))
                {
                    showSubContent(LangEnglish.lang_ui_param226, 500, 230);
                }
                else
                {
                    showSubContent(LangChinese.lang_ui_param226, 500, 230);
                }
                SubShow.Visibility = Visibility.Visible;
            }

            // Marks the will pop-up as the open child. Here it is set before the controls are
            // filled, while the subscribe and publish handlers set it last.
            childWindowIndex = ChildWindowIndex.MQTT_WILL;

            // A stored "ON" ticks the switch and any other value clears it. Equals is called on
            // the stored strings, so enable, qos and isResv must all be non-null before the pop-up
            // opens.
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.enable.Equals("ON"))
            {
                MQTTWILLSwitch.IsChecked = true;
            }
            else
            {
                MQTTWILLSwitch.IsChecked = false;
            }
            MQTTWILLTheme.Text = UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.theme;
            MQTTWILLContent.Text = UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.content;
            // QoS "1" and "2" select the items at those indexes; anything else, such as "0", empty
            // or an unknown string, selects item 0. For example, a stored "2" selects the third
            // item.
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.qos.Equals("1"))
            {
                MQTTWILLQos.SelectedIndex = 1;
            }
            else if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.qos.Equals("2"))
            {
                MQTTWILLQos.SelectedIndex = 2;
            }
            else
            {
                MQTTWILLQos.SelectedIndex = 0;
            }
            // isResv "1" selects the second item; any other value selects the first.
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTWILL.isResv.Equals("1"))
            {
                MQTTWILLReserve.SelectedIndex = 1;
            }
            else
            {
                MQTTWILLReserve.SelectedIndex = 0;
            }



        }

        #endregion

        #region MQTT_SUB

        /// <summary>
        /// Opens the subscribe pop-up. It copies the four subscription slots of the selected
        /// channel into four sets of controls, then shows SubShow at 600 by 470 and records
        /// MQTT_SUB. Indexes 0 to 3 are read directly, so MQTTSUBTP_arr must hold at least four
        /// entries.
        /// </summary>
        private void MqttSub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainService.ctr_show();

            MQTT_SUB_CTR.Visibility = Visibility.Visible;

            // Each control is set straight to the stored value, with no reset first: a reset
            // would fire the control's handler and overwrite the stored value.
            MQTTSUB1Switch.IsChecked = false;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].enable.Equals("ON"))
            {
                MQTTSUB1Switch.IsChecked = true;
            }
            // The topic text is copied as stored. QoS follows the same rule as the will pop-up:
            // "1" and "2" select those items and anything else selects item 0.
            MQTTSUB1Theme.Text = UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].theme;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].qos.Equals("1"))
            {
                MQTTSUB1Qos.SelectedIndex = 1;
            }
            else if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].qos.Equals("2"))
            {
                MQTTSUB1Qos.SelectedIndex = 2;
            }
            else
            {
                MQTTSUB1Qos.SelectedIndex = 0;
            }

            // Slots 1 to 3 repeat the slot 0 steps against their own numbered controls, so any
            // change to the read-back rules has to be made in all four blocks.
            MQTTSUB2Switch.IsChecked = false;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].enable.Equals("ON"))
            {
                MQTTSUB2Switch.IsChecked = true;
            }
            MQTTSUB2Theme.Text = UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].theme;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].qos.Equals("1"))
            {
                MQTTSUB2Qos.SelectedIndex = 1;
            }
            else if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].qos.Equals("2"))
            {
                MQTTSUB2Qos.SelectedIndex = 2;
            }
            else
            {
                MQTTSUB2Qos.SelectedIndex = 0;
            }

            MQTTSUB3Switch.IsChecked = false;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].enable.Equals("ON"))
            {
                MQTTSUB3Switch.IsChecked = true;
            }
            MQTTSUB3Theme.Text = UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].theme;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].qos.Equals("1"))
            {
                MQTTSUB3Qos.SelectedIndex = 1;
            }
            else if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].qos.Equals("2"))
            {
                MQTTSUB3Qos.SelectedIndex = 2;
            }
            else
            {
                MQTTSUB3Qos.SelectedIndex = 0;
            }

            MQTTSUB4Switch.IsChecked = false;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].enable.Equals("ON"))
            {
                MQTTSUB4Switch.IsChecked = true;
            }
            MQTTSUB4Theme.Text = UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].theme;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].qos.Equals("1"))
            {
                MQTTSUB4Qos.SelectedIndex = 1;
            }
            else if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].qos.Equals("2"))
            {
                MQTTSUB4Qos.SelectedIndex = 2;
            }
            else
            {
                MQTTSUB4Qos.SelectedIndex = 0;
            }

            // Same repeated title-and-show loop as the will pop-up, at the size shared with the
            // publish pop-up.
            for (int k = 0; k < 2; k++)
            {
                if (UtilParam.lang.Equals("en"))
                {
                    showSubContent(LangEnglish.lang_ui_param227, 600, 470);
                }
                else
                {
                    showSubContent(LangChinese.lang_ui_param227, 600, 470);
                }
                SubShow.Visibility = Visibility.Visible;
            }
            childWindowIndex = ChildWindowIndex.MQTT_SUB;
        }
        #endregion

        #region MQTT_PUB

        /// <summary>
        /// Opens the publish pop-up the same way, reading MQTTPUBTP_arr indexes 0 to 3, which must
        /// all exist. Each slot also carries a retain value.
        /// </summary>
        private void MqttPub_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MainService.ctr_show();
            MQTT_PUB_CTR.Visibility = Visibility.Visible;

            // The same pattern as the subscribe panel, with an extra retain selector for each
            // publish topic.
            MQTTPUB1Switch.IsChecked = false;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].enable.Equals("ON"))
            {
                MQTTPUB1Switch.IsChecked = true;
            }
            MQTTPUB1Theme.Text = UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].theme;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].qos.Equals("1"))
            {
                MQTTPUB1Qos.SelectedIndex = 1;
            }
            else if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].qos.Equals("2"))
            {
                MQTTPUB1Qos.SelectedIndex = 2;
            }
            else
            {
                MQTTPUB1Qos.SelectedIndex = 0;
            }
            // Publish slots read their retain flag from resv, while the will reads isResv. "1"
            // selects the second item and anything else selects the first.
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].resv.Equals("1"))
            {
                MQTTPUB1Reserve.SelectedIndex = 1;
            }
            else
            {
                MQTTPUB1Reserve.SelectedIndex = 0;
            }

            // Slots 1 to 3 repeat the slot 0 block, each with its own switch, topic, QoS and
            // retain controls.
            MQTTPUB2Switch.IsChecked = false;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].enable.Equals("ON"))
            {
                MQTTPUB2Switch.IsChecked = true;
            }
            MQTTPUB2Theme.Text = UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].theme;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].qos.Equals("1"))
            {
                MQTTPUB2Qos.SelectedIndex = 1;
            }
            else if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].qos.Equals("2"))
            {
                MQTTPUB2Qos.SelectedIndex = 2;
            }
            else
            {
                MQTTPUB2Qos.SelectedIndex = 0;
            }
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].resv.Equals("1"))
            {
                MQTTPUB2Reserve.SelectedIndex = 1;
            }
            else
            {
                MQTTPUB2Reserve.SelectedIndex = 0;
            }

            MQTTPUB3Switch.IsChecked = false;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].enable.Equals("ON"))
            {
                MQTTPUB3Switch.IsChecked = true;
            }
            MQTTPUB3Theme.Text = UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].theme;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].qos.Equals("1"))
            {
                MQTTPUB3Qos.SelectedIndex = 1;
            }
            else if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].qos.Equals("2"))
            {
                MQTTPUB3Qos.SelectedIndex = 2;
            }
            else
            {
                MQTTPUB3Qos.SelectedIndex = 0;
            }
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].resv.Equals("1"))
            {
                MQTTPUB3Reserve.SelectedIndex = 1;
            }
            else
            {
                MQTTPUB3Reserve.SelectedIndex = 0;
            }

            MQTTPUB4Switch.IsChecked = false;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].enable.Equals("ON"))
            {
                MQTTPUB4Switch.IsChecked = true;
            }
            MQTTPUB4Theme.Text = UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].theme;
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].qos.Equals("1"))
            {
                MQTTPUB4Qos.SelectedIndex = 1;
            }
            else if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].qos.Equals("2"))
            {
                MQTTPUB4Qos.SelectedIndex = 2;
            }
            else
            {
                MQTTPUB4Qos.SelectedIndex = 0;
            }
            if (UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].resv.Equals("1"))
            {
                MQTTPUB4Reserve.SelectedIndex = 1;
            }
            else
            {
                MQTTPUB4Reserve.SelectedIndex = 0;
            }

            // Same 600 by 470 size as the subscribe pop-up but with its own title text.
            // childWindowIndex is set only after SubShow is visible.
            for (int k = 0; k < 2; k++)
            {
                if (UtilParam.lang.Equals("en"))
                {
                    showSubContent(LangEnglish.lang_ui_param228, 600, 470);
                }
                else
                {
                    showSubContent(LangChinese.lang_ui_param228, 600, 470);
                }
                SubShow.Visibility = Visibility.Visible;
            }

            childWindowIndex = ChildWindowIndex.MQTT_PUB;
        }
        #endregion

        /// <summary>
        /// Fills the APN controls from devEntity.aPN, which is device-wide rather than per channel.
        /// It then hosts APN_CTR inside otherSetFrm, sized 380 by 210.
        /// </summary>
        private void Apn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
           

            // Called from a handler already on the UI thread, Dispatcher.Invoke runs the delegate
            // at once, so the controls are filled before the form is shown.
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    ApnAccessPoint.Text = UtilParam.devEntity.aPN.accessPoint;
                    ApnUserName.Text = UtilParam.devEntity.aPN.username;
                    ApnPwd.Text = UtilParam.devEntity.aPN.pwd;
                    // An empty type leaves ApnType on its previous selection. Otherwise the string
                    // is parsed as the item index, so "1" selects the second item. A non-numeric
                    // type throws FormatException, which is caught below, and the three text boxes
                    // set before it keep their new values.
                    if (!UtilParam.devEntity.aPN.type.Equals(""))
                    {
                        ApnType.SelectedIndex = Convert.ToInt32(UtilParam.devEntity.aPN.type);
                    }
                }
                catch (Exception)
                {
                    // A failure is only written to the console, and the pop-up still opens.
                    Console.WriteLine("set Vpn err.........");
                }
            }));

            // Fixed order: LocationSet runs, child windows are hidden, ctr_show runs, then
            // otherSetFrm hides its controls, switches to ContainerShow mode and is hidden before
            // it is reconfigured and shown again.
            LocationSet_MouseLeftButtonDown();

            setChildFrmHide();

            MainService.ctr_show();
            otherSetFrm.setCtrHide();
            otherSetFrm.ctrTypeEnum = OtherSetFrmCtrTypeEnum.ContainerShow;
            otherSetFrm.Hide();

            if (UtilParam.lang.Equals("en"))
            {
                otherSetFrm.setTitle(LangEnglish.lang_ui_param229);
            }
            else
            {
                otherSetFrm.setTitle(LangChinese.lang_ui_param229);
            }

            otherSetFrm.Width = 380;
            otherSetFrm.Height = 210;

            var left = 0.0;
            var top = 0.0;
            // When the main window is maximized the offsets stay 0, so placement is measured from
            // the screen origin instead of from the window's Left and Top.
            if (this.WindowState != System.Windows.WindowState.Maximized)
            {
                left = this.Left;
                top = this.Top;
            }

            // Horizontal centring as in the poll pop-up. A main window 1000 wide gives left + 500
            // - 190 = left + 310 for this 380-wide panel. Top is the main window's top plus half
            // its height, so the panel opens in the lower half.
            otherSetFrm.Left = (int)(left + (this.Width / 2 - otherSetFrm.Width / 2));
            otherSetFrm.Top = (int)(top + this.Height / 2);
            // Setting Owner ties otherSetFrm to the main window before it is shown.
            otherSetFrm.Owner = this;
            otherSetFrm.Show();

            // The panel is removed from both possible parents before Add. A WPF element that still
            // has a parent cannot be added to another panel, and Remove on a collection that does
            // not hold it does nothing, so the panel can be moved again on every opening.
            SubShow_parent.Children.Remove(this.APN_CTR);
            otherSetFrm.ContainerShow.Children.Remove(this.APN_CTR);
            otherSetFrm.ContainerShow.Children.Add(this.APN_CTR);
            this.APN_CTR.Visibility = Visibility.Visible;
            otherSetFrm.ContainerShow.Visibility = Visibility.Visible;
        }



        /// <summary>
        /// Collapses SubShow and clears _isMouseDown. The custom click handler below clears only
        /// the flag and leaves SubShow as it is.
        /// </summary>
        private void SubShowClose_Click(object sender, RoutedEventArgs e)
        {
            SubShow.Visibility = Visibility.Collapsed;
            this._isMouseDown = false;
        }

        private void SubShowCustClick(object sender, RoutedEventArgs e)
        {
            this._isMouseDown = false;
        }

        private void RegisterData_TextChanged_1(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// ShowDialog blocks this handler until the about window is closed.
        /// </summary>
        private void About_Click(object sender, RoutedEventArgs e)
        {
            Abort_Frm aboutFrm = new Abort_Frm(this);
            aboutFrm.ShowDialog();
        }







        #region POLL
        /// <summary>
        /// Opens the poll form only when the device's WKMOD is exactly "POLL"; any other mode
        /// returns before touching the UI. WKMOD must be non-null, since Equals is called on it.
        /// </summary>
        private void Poll_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // Any exception ends the method with nothing reported. Steps already done, such as
            // hidden child windows or a moved panel, are not undone.
            try
            {
                if (!UtilParam.devEntity.poll.WKMOD.Equals("POLL"))
                {
                    return;
                }

                LocationSet_MouseLeftButtonDown();

                setChildFrmHide();

                MainService.ctr_show();
                otherSetFrm.setCtrHide();
                otherSetFrm.ctrTypeEnum = OtherSetFrmCtrTypeEnum.ContainerShow;
                otherSetFrm.Hide();

                if (UtilParam.lang.Equals("en"))
                {
                    otherSetFrm.setTitle(LangEnglish.lang_ui_param230);
                }
                else
                {
                    otherSetFrm.setTitle(LangChinese.lang_ui_param230);
                }

                // Worked placement: a main window 1200 wide at left 100 gives 100 + 600 - 550 =
                // 150. A main window narrower than 1100 puts the form's left edge left of the main
                // window. The (int) cast drops any fraction.
                otherSetFrm.Width = 1100;
                otherSetFrm.Height = 600;

                double left = 0; double top = 0;
                if (this.WindowState != System.Windows.WindowState.Maximized)
                {
                    left = this.Left; top = this.Top;
                }
                this.POLL_CTR.Visibility = Visibility.Visible;

                otherSetFrm.Left = (int)(left + ((this.Width / 2) - otherSetFrm.Width / 2));
                // The poll form opens 50 below the main window's top, unlike the APN form, which
                // starts at the main window's vertical middle.
                otherSetFrm.Top = (int)(top + 50);
                otherSetFrm.Owner = this;

                otherSetFrm.ContainerShow.Visibility = Visibility.Visible;

                // The same reparenting as the APN pop-up, but here it happens before Show and
                // before the format handler runs.
                SubShow_parent.Children.Remove(this.POLL_CTR);
                otherSetFrm.ContainerShow.Children.Remove(this.POLL_CTR);
                otherSetFrm.ContainerShow.Children.Add(this.POLL_CTR);

                // Runs the JSON-format selection handler directly with null sender and event args,
                // after POLL_CTR is in the form and before the form is shown.
                Poll_JsonFormat_SelectionChanged(null, null);

                otherSetFrm.Show();
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}

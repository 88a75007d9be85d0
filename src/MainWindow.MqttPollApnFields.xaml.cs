/*
 * Pushes edits from the MQTT topic, polling, APN and custom-poll controls into the shared
 * UtilParam.devEntity object. MQTT handlers target the channel chosen by ChannelSelection and a
 * fixed slot of MQTTSUBTP_arr or MQTTPUBTP_arr, slot n-1 for control n, so those arrays need at
 * least four entries. The polling, APN and rstim handlers write device-wide fields with no channel
 * index. Choices become fixed string tokens (ON/OFF, QoS "0" to "2", TRANS/POLL,
 * ZALDETEC/DEFAULT/CUSTOM) or the selected index as text, while text boxes are copied verbatim.
 * Some handlers also recolor or enable related controls, and the custom-poll handlers read
 * controls on pollCustomFrm rather than on this window.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using MiniDtu_Pro.Common;

namespace MiniDtu_Pro
{
    public partial class MainWindow : Window
    {
        #region mqtt订阅页内的添加删除通道事件处理函数层
        /// <summary>
        /// Control SUB3 maps to slot index 2 of MQTTSUBTP_arr; the number in each control name is
        /// one more than the array index.
        /// </summary>
        private void MQTTSUB3Switch_Click(object sender, RoutedEventArgs e)
        {
            if (MQTTSUB3Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].enable = "OFF";
            }
        }

        private void MQTTSUB4Switch_Click(object sender, RoutedEventArgs e)
        {
            if (MQTTSUB4Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].enable = "OFF";
            }
        }

        private void MQTTPUB1Switch_Click(object sender, RoutedEventArgs e)
        {
            // Publish switches mirror the subscribe ones: PUB1 writes MQTTPUBTP_arr[0] through
            // PUB4 writing [3], and a null IsChecked counts as OFF.
            if (MQTTPUB1Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].enable = "OFF";
            }
        }

        private void MQTTPUB2Switch_Click(object sender, RoutedEventArgs e)
        {
            if (MQTTPUB2Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].enable = "OFF";
            }
        }

        private void MQTTPUB3Switch_Click(object sender, RoutedEventArgs e)
        {
            if (MQTTPUB3Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].enable = "OFF";
            }
        }

        private void MQTTPUB4Switch_Click(object sender, RoutedEventArgs e)
        {
            if (MQTTPUB4Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].enable = "OFF";
            }
        }
        #endregion

        #region mqtt订阅的qos选择处理函数层
        private void MQTTSUB4Qos_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // QoS is stored as a string. The default "0" is written first, so index 0, -1 or
            // anything above 2 gives "0"; index 1 gives "1" and index 2 gives "2".
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].qos = "0";
            if (MQTTSUB4Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].qos = "1";
            }
            else if (MQTTSUB4Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].qos = "2";
            }
        }
        #endregion

        #region mqtt订阅的主题文本框处理函数层
        private void MQTTSUB1Theme_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Topic text is stored as typed on each keystroke, with no check of MQTT topic syntax
            // or wildcards.
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].theme = MQTTSUB1Theme.Text;
        }

        private void MQTTSUB2Theme_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].theme = MQTTSUB2Theme.Text;
        }

        private void MQTTSUB3Theme_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].theme = MQTTSUB3Theme.Text;
        }

        private void MQTTSUB4Theme_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].theme = MQTTSUB4Theme.Text;
        }
        #endregion

        #region mqtt发布的主题文本框处理函数层
        private void MQTTPUB1Theme_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Publish topics use the same index offset as subscribe topics: PUB1 is slot 0.
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].theme = MQTTPUB1Theme.Text;
        }

        private void MQTTPUB2Theme_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].theme = MQTTPUB2Theme.Text;
        }

        private void MQTTPUB3Theme_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].theme = MQTTPUB3Theme.Text;
        }

        private void MQTTPUB4Theme_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].theme = MQTTPUB4Theme.Text;
        }
        #endregion

        #region mqtt发布的qos选择list处理函数层

        private void MQTTPUB1Qos_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Same QoS mapping as the subscribe picker, applied to publish slot 0; the three
            // handlers below repeat it for slots 1 to 3.
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].qos = "0";
            if (MQTTPUB1Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].qos = "1";
            }
            else if (MQTTPUB1Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].qos = "2";
            }
        }

        private void MQTTPUB2Qos_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].qos = "0";
            if (MQTTPUB2Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].qos = "1";
            }
            else if (MQTTPUB2Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].qos = "2";
            }
        }

        private void MQTTPUB3Qos_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].qos = "0";
            if (MQTTPUB3Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].qos = "1";
            }
            else if (MQTTPUB3Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].qos = "2";
            }
        }

        private void MQTTPUB4Qos_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].qos = "0";
            if (MQTTPUB4Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].qos = "1";
            }
            else if (MQTTPUB4Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].qos = "2";
            }
        }
        #endregion

        #region mqtt轮询配置用的各种控件处理函数层

        private void WorkMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Device-wide, not per channel: TRANS unless index 1 is chosen, which sets POLL. The
            // PollEnableSet label turns blue only in POLL mode, as a cue that the polling settings
            // apply.
            UtilParam.devEntity.poll.WKMOD = "TRANS";
            PollEnableSet.Foreground = Brushes.Gray;
            if (WorkMode.SelectedIndex == 1)
            {
                UtilParam.devEntity.poll.WKMOD = "POLL";
                PollEnableSet.Foreground = Brushes.Blue;
            }
        }

        private void PollEnable_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.poll.enable = "OFF";
            PollEnableSet.Foreground = Brushes.Gray;
            if (WorkMode.SelectedIndex == 1)
            {
                UtilParam.devEntity.poll.enable = "ON";
                PollEnableSet.Foreground = Brushes.Blue;
            }
        }

        private void Poll_AutoOptPollingEnabled_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Default-then-override again: AutoOptPollingEnabled is ON only for index 1.
            UtilParam.devEntity.poll.pollSmart.AutoOptPollingEnabled = "OFF";
            if (Poll_AutoOptPollingEnabled.SelectedIndex == 1)
            {
                UtilParam.devEntity.poll.pollSmart.AutoOptPollingEnabled = "ON";
            }
        }

        private void Poll_POLLWARN_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {

            // Unlike the other pickers, this one writes no default first, so an index outside
            // 0..2, including -1, leaves POLLWARN at its previous value.
            if (Poll_POLLWARN.SelectedIndex == 0)
            {
                UtilParam.devEntity.poll.POLLWARN = "OFF";
            }
            else if (Poll_POLLWARN.SelectedIndex == 1)
            {
                UtilParam.devEntity.poll.POLLWARN = "INRANGE";
            }
            else if (Poll_POLLWARN.SelectedIndex == 2)
            {
                UtilParam.devEntity.poll.POLLWARN = "OUTRANGE";
            }
        }

        private void Poll_POLLERRVALUE_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // MAX for index 0 or no selection, MIN for index 1, LAST for index 2.
            UtilParam.devEntity.poll.POLLERRVALUE = "MAX";
            if (Poll_POLLERRVALUE.SelectedIndex == 1)
            {
                UtilParam.devEntity.poll.POLLERRVALUE = "MIN";
            }
            else if (Poll_POLLERRVALUE.SelectedIndex == 2)
            {
                UtilParam.devEntity.poll.POLLERRVALUE = "LAST";
            }
        }

        private void Poll_MinInterval_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Min and max intervals are stored separately as text; nothing here checks that
            // MinInterval is not above MaxInterval.
            UtilParam.devEntity.poll.pollSmart.MinInterval = Poll_MinInterval.Text;
        }

        private void Poll_MaxInterval_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.poll.pollSmart.MaxInterval = Poll_MaxInterval.Text;
        }

        private void Poll_PRECISE_NUM_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Stores the index itself as text: index 3 becomes "3", and no selection gives "-1".
            UtilParam.devEntity.poll.PRECISE_NUM = Poll_PRECISE_NUM.SelectedIndex + "";
        }

        private void Poll_JsonFormat_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // ZALDETEC is the fallback for index 0 or no selection. In that case the error-value
            // picker is disabled and both labels are gray. DEFAULT and CUSTOM turn them back on.
            UtilParam.devEntity.poll.JsonFormat = "ZALDETEC";
            Poll_POLLERRVALUE.IsEnabled = false;
            PollCustomJsonSet.Foreground  = Brushes.Gray;
            Poll_POLLERRVALUE.Foreground = Brushes.Gray;
            if (Poll_JsonFormat.SelectedIndex == 1)
            {
                UtilParam.devEntity.poll.JsonFormat = "DEFAULT";
                 Poll_POLLERRVALUE.IsEnabled= true;
                PollCustomJsonSet.Foreground = Brushes.Blue;
                 Poll_POLLERRVALUE.Foreground = Brushes.Black;
            }
            else if (Poll_JsonFormat.SelectedIndex ==2)
            {
                UtilParam.devEntity.poll.JsonFormat = "CUSTOM";
                 Poll_POLLERRVALUE.IsEnabled = true;
                PollCustomJsonSet.Foreground = Brushes.Blue;
                Poll_POLLERRVALUE.Foreground = Brushes.Black;
            }
        }

        private void Poll_FullPollingInterval_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The polling timing fields in this region are copied raw; no unit, range or numeric
            // check is applied here.
            UtilParam.devEntity.poll.FullPollingInterval = Poll_FullPollingInterval.Text;
        }

        private void Poll_EachMessageInterval_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.poll.EachMessageInterval = Poll_EachMessageInterval.Text;
        }

        private void Poll_UploadInterval_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.poll.UploadInterval = Poll_UploadInterval.Text;
        }

        private void Poll_Timeout_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.poll.Timeout = Poll_Timeout.Text;
        }
        #endregion

        #region 通用参数中专属与mqtt的模块之处理函数层
        private void rstim_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // rstim sits directly on devEntity rather than on a channel, so one value covers the
            // whole device.
            UtilParam.devEntity.rstim = rstim.Text;
        }

        private void ApnAccessPoint_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.aPN.accessPoint = ApnAccessPoint.Text;
        }

        private void ApnUserName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.aPN.username = ApnUserName.Text;
        }

        private void ApnPwd_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.aPN.pwd = ApnPwd.Text;
        }

        private void ApnType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // As with PRECISE_NUM, the stored value is the selected index as text, e.g. the third
            // entry gives "2".
            UtilParam.devEntity.aPN.type = ApnType.SelectedIndex + "";
        }

        private void ApnIsPrivateNetwork_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Same index-as-text mapping, so the order of the combo box items defines the stored
            // codes.
            UtilParam.devEntity.aPN.IsPrivateNetwork = ApnIsPrivateNetwork.SelectedIndex + "";
        }
        #endregion

        #region 轮询用自定义页面的处理函数层
        /// <summary>
        /// Reads the RichTextBox on pollCustomFrm rather than a MainWindow control, because the
        /// custom-JSON editor is part of that form.
        /// </summary>
        private void Poll_CustJsonUploadReferenceFormat_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            //获取当前RichTextBox里面的字符串
            TextRange TR = new TextRange(pollCustomFrm.UploadReferenceFormat.Document.ContentStart, pollCustomFrm.UploadReferenceFormat.Document.ContentEnd);
            // A TextRange from ContentStart to ContentEnd spans the whole FlowDocument, so Text
            // includes paragraph breaks and typically ends with a line break, which is stored as
            // part of UploadReferenceFormat.
            String istr = TR.Text;
            UtilParam.devEntity.poll.pollCustomJson.UploadReferenceFormat = istr;
        }

        private void PollCrc_Polynomial_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // CRC parameters are stored as the raw text of the boxes on pollCustomFrm; no hex
            // parsing or width check is done here.
            UtilParam.devEntity.poll.pollCrc.Polynomial = pollCustomFrm.PollCrc_Polynomial.Text;
        }

        private void PollCrc_InitialValue_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.poll.pollCrc.InitialValue = pollCustomFrm.PollCrc_InitialValue.Text;
        }

        private void PollCrc_FinalXorValue_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.poll.pollCrc.FinalXorValue = pollCustomFrm.PollCrc_FinalXorValue.Text;
        }

        private void PollCrc_IsCrcInputReversed_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Reflection flags are "0" by default and "1" only for index 1, so no selection counts
            // as not reversed.
            UtilParam.devEntity.poll.pollCrc.IsCrcInputReversed = "0";
            if (pollCustomFrm.PollCrc_IsCrcInputReversed.SelectedIndex == 1)
            {
                UtilParam.devEntity.poll.pollCrc.IsCrcInputReversed = "1";
            }
        }

        private void PollCrc_IsCrcOutputReversed_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.poll.pollCrc.IsCrcOutputReversed = "0";
            // Output reflection is set independently of input reflection, so all four combinations
            // can be stored.
            if (pollCustomFrm.PollCrc_IsCrcOutputReversed.SelectedIndex == 1)
            {
                UtilParam.devEntity.poll.pollCrc.IsCrcOutputReversed = "1";
            }
        }
        #endregion

    }
}

/*
 * Copies edits from the connection-settings controls into the settings object of the channel
 * picked in ChannelSelection, with one handler per control. Each handler reads
 * ChannelSelection.SelectedIndex at the moment it runs and writes into
 * UtilParam.devEntity.channelEntityArr at that index, so the target follows the selector. A
 * channel must therefore be selected before any control changes, since an index of -1 throws
 * IndexOutOfRangeException. Text boxes are stored verbatim as strings without parsing; combo and
 * check boxes are mapped to fixed tokens such as GET/POST, ON/OFF, BIN/TXT and TCP/UDP.
 */
using System.Windows;
using MiniDtu_Pro.Common;

namespace MiniDtu_Pro
{
    public partial class MainWindow : Window
    {
        #region mqtt连接
        /// <summary>
        /// Runs on every keystroke, so MQTTSVRIP holds the box's current full text, including
        /// partial or empty input; no address check is made here.
        /// </summary>
        private void MqttServerIp_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MQTTSVRIP = MqttServerIp.Text;
        }
        #endregion

        #region http连接
        private void HttpServerIp_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.serverIp = HttpServerIp.Text;
        }

        /// <summary>
        /// The port is kept as raw text, not a number: "8080" is stored as "8080", and an empty or
        /// non-numeric entry is stored exactly as typed.
        /// </summary>
        private void HttpServerPort_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.port = HttpServerPort.Text;
        }

        private void HttpMethod_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // GET is written first and overridden only for index 1, so index 0, any other index
            // and -1 (no selection) all end as GET; only index 1 gives POST.
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.method = "GET";
            if (HttpMethod.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.method = "POST";
            }
        }

        private void HttpHeadMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Same default-then-override pattern: pk is OFF unless the second entry (index 1) is
            // chosen.
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.pk = "OFF";
            if (HttpHeadMode.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.pk = "ON";
            }
        }

        private void HttpUrlContent_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.URL = HttpUrlContent.Text;
        }

        private void HttpTimeOut_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The timeout is copied as text; no unit or range is applied here.
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.tim = HttpTimeOut.Text;
        }

        private void HttpHeader_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.head = HttpHeader.Text;
        }

        private void HttpHBackupEnable_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a bool?, so comparing with true maps both false and the indeterminate
            // null state to OFF.
            if (HttpHBackupEnable.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.backUpEnable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.backUpEnable = "OFF";
            }
        }

        private void HttpHBackUpServerIp_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.backUpServerIp = HttpHBackUpServerIp.Text;
        }

        private void HttpHBackUpServerPort_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].httpEntity.backUpPort = HttpHBackUpServerPort.Text;
        }
        #endregion

        #region mqtt连接
        private void MqttBackupEnable_Click(object sender, RoutedEventArgs e)
        {
            // As with the HTTP backup box, only a checked state yields ON; unchecked or null gives
            // OFF.
            if (MqttBackupEnable.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MqttBackupEnable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MqttBackupEnable = "OFF";
            }
        }

        private void MqttBackUpServerIp_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MqttBackUpServerIp = MqttBackUpServerIp.Text;
        }

        private void MqttBackUpServerPort_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].mqttEntity.MqttBackUpPort = MqttBackUpServerPort.Text;
        }
        #endregion

        #region web_socket连接
        private void WebsocketPackType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // BIN is the default for index 0 and for no selection; only index 1 selects TXT.
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].webSocketEntity.pack_type = "BIN";
            if(WebsocketPackType.SelectedIndex==1)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].webSocketEntity.pack_type = "TXT";
            }

        }

        private void WebsocketMainUrl_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].webSocketEntity.main_server_url = WebsocketMainUrl.Text;
        }

        private void WebsocketBakupUrl_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].webSocketEntity.backups_server_url = WebsocketBakupUrl.Text;
        }

        private void WebsocketMainUrlEnable_Click(object sender, RoutedEventArgs e)
        {
            if (WebsocketMainUrlEnable.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].webSocketEntity.backups_server_enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].webSocketEntity.backups_server_enable = "OFF";
            }
        }
        #endregion

        #region tcp连接
        /// <summary>
        /// Although these controls carry the Http prefix, this handler and the others in this
        /// region write the channel's tcpEntity, not httpEntity.
        /// </summary>
        private void HttpConType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // TCP is the default; index 1 selects UDP, and any other value including -1 keeps TCP.
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.type = "TCP";
            if (HttpConType.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.type = "UDP";
            }
        }

        private void HttpBackupEnable_Click(object sender, RoutedEventArgs e)
        {
            if (HttpBackupEnable.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.backUpEnable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.backUpEnable = "OFF";
            }
        }

        private void HttpBackUpConType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The backup link type follows the same rule but is set independently of the main
            // type, so main and backup can differ, e.g. TCP main with UDP backup.
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.backUptype = "TCP";
            if (HttpBackUpConType.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.backUptype = "UDP";
            }
        }
        private void HttpBackUpTargetPort_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.backUpport = HttpBackUpTargetPort.Text;
        }

        private void HttpBackUpTargetAddr_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.backUpserverIp = HttpBackUpTargetAddr.Text;
        }

        private void HttpKLEnable_Click(object sender, RoutedEventArgs e)
        {
            // Stored as ON/OFF. The idle-time and interval boxes below are written regardless of
            // this flag, so their values stay in the entity even while it is OFF.
            if (HttpKLEnable.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.KLEnable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.KLEnable = "OFF";
            }
        }

        private void HttpKLIdleTimeInSeconds_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The seconds value is kept as the typed text; nothing here checks that it is numeric
            // or positive.
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.KLIdleTimeInSeconds = HttpKLIdleTimeInSeconds.Text;
        }

        private void HttpKLSendInterval_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            UtilParam.devEntity.channelEntityArr[ChannelSelection.SelectedIndex].tcpEntity.KLSendInterval = HttpKLSendInterval.Text;
        }
        #endregion

    }
}

/*
 * A settings dialog shared by several features: setCtrHide hides its six panels (location, power
 * management, production cloud key, serial buffer, MQTT SSL mode and the container), and the
 * caller is expected to show one of them and set ctrTypeEnum. Most inputs write straight into the
 * shared UtilParam.devEntity on every text or selection change, so edits take effect even if the
 * window is closed without confirming. Only the production key/server and the MQTT SSL fields wait
 * for Confirm_Click, and ctrTypeEnum picks which of the two is saved. The window is hidden rather
 * than closed, so one instance can be reused.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Enum;
using MiniDtu_Pro.Service;

namespace MiniDtu_Pro.Frm
{
    /// <summary>
    /// OtherSetFrm.xaml 的交互逻辑
    /// </summary>
    public partial class OtherSetFrm : Window
    {
        /// <summary>
        /// Chosen by the caller before showing the window; Confirm_Click compares it against the
        /// enum to decide which group of inputs to save.
        /// </summary>
        public OtherSetFrmCtrTypeEnum ctrTypeEnum;
        /// <summary>
        /// Index into UtilParam.devEntity.channelEntityArr that selects whose MQTT settings the SSL
        /// panel reads and writes; it must be a valid index for that array.
        /// </summary>
        public int channel_cur = 0;
        /// <summary>
        /// Optional back reference; when set, closing or confirming clears its _isMouseDown flag.
        /// </summary>
        public MainWindow mainWindow;
        public OtherSetFrm()
        {
            InitializeComponent();
            // Handlers are attached here in code, after InitializeComponent, so every later change
            // to these controls is copied into the shared device entity.
            locate_UploadTarget.TextChanged += Locate_UploadTarget_TextChanged;
            locate_UploadInterval.TextChanged += Locate_UploadInterval_TextChanged;
            locate_LocationInterval.TextChanged += Locate_LocationInterval_TextChanged;
            PMMODE.SelectionChanged += PMMODE_SelectionChanged;
            PINWAKEUP.SelectionChanged += PINWAKEUP_SelectionChanged;
            UARTWAKEUP.SelectionChanged += UARTWAKEUP_SelectionChanged;
            PMPOWEROUT.SelectionChanged += PMPOWEROUT_SelectionChanged;
            PMAUTOSLEEP.SelectionChanged += PMAUTOSLEEP_SelectionChanged;
            PMHEARTBEAT.TextChanged += PMHEARTBEAT_TextChanged;
            PMWAKETIM.TextChanged += PMWAKETIM_TextChanged;
            PMSLEEPTIM.TextChanged += PMSLEEPTIM_TextChanged;
            serialPortDataBufferCount.TextChanged += serialPortDataBufferCount_TextChanged;
            serialPortDataBufferSendInterval.TextChanged += serialPortDataBufferSendInterval_TextChanged;
            // All six upload-target check boxes share one handler, which rebuilds the whole
            // bitmask from every box on any click.
            locate_UploadTarget_Uart.Click += Locate_UploadTarget_Uart_Click;
            locate_UploadTarget_channelA.Click += Locate_UploadTarget_Uart_Click;
            locate_UploadTarget_channelB.Click += Locate_UploadTarget_Uart_Click;
            locate_UploadTarget_channelC.Click += Locate_UploadTarget_Uart_Click;
            locate_UploadTarget_channelD.Click += Locate_UploadTarget_Uart_Click;
            locate_UploadTarget_channelE.Click += Locate_UploadTarget_Uart_Click;
            MQTTSSLCRTVerificationMode.SelectionChanged += MQTTSSLCRTVerificationMode_SelectionChanged;
        }

        /// <summary>
        /// Builds the upload-target bitmask from the check boxes: channels A to E take bits 0 to 4
        /// (values 1, 2, 4, 8, 16) and UART takes bit 15 (32768). Example: UART, A and C checked
        /// gives 32768 + 1 + 4 = 32773. The handler writes only the decimal text; the TextChanged
        /// handler on locate_UploadTarget is what stores it in the entity.
        /// </summary>
        private void Locate_UploadTarget_Uart_Click(object sender, RoutedEventArgs e)
        {
            //32768
            // uart,a,b,c,d,e
            int target = 0;
            if ((bool)locate_UploadTarget_Uart.IsChecked)
            {
                target = target + 32768;
            }
            if ((bool)locate_UploadTarget_channelA.IsChecked)
            {
                target = target + 1;
            }
            if ((bool)locate_UploadTarget_channelB.IsChecked)
            {
                target = target + 2;
            }
            if ((bool)locate_UploadTarget_channelC.IsChecked)
            {
                target = target + 4;
            }
            if ((bool)locate_UploadTarget_channelD.IsChecked)
            {
                target = target + 8;
            }
            if ((bool)locate_UploadTarget_channelE.IsChecked)
            {
                target = target + 16;
            }
            // Assigning Text raises Locate_UploadTarget_TextChanged, which stores the value in
            // devEntity.locate.UploadTarget.
            locate_UploadTarget.Text = target + "";
        }

        /// <summary>
        /// Hides every optional panel so the caller can then reveal only the one it needs.
        /// </summary>
        public void setCtrHide()
        {
            locate.Visibility = Visibility.Hidden;
            pmconf.Visibility = Visibility.Hidden;
            productSetCloudKey.Visibility = Visibility.Hidden;
            serialPortDataBufferSet.Visibility = Visibility.Hidden;
            MQTTSSLVerificationMode.Visibility = Visibility.Hidden;
            ContainerShow.Visibility = Visibility.Hidden;
        }
        // 定位
        private void Locate_LocationInterval_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Stores the raw text with no numeric check; any typed value, including an empty one,
            // goes into the entity as is.
            UtilParam.devEntity.locate.LocationInterval = locate_LocationInterval.Text;
        }
        private void Locate_UploadInterval_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.locate.UploadInterval = locate_UploadInterval.Text;
            // The interval and the boot-report box are kept in step: any interval whose text is
            // not exactly "0" unchecks the box (so "00" or " 0" also unchecks it).
            // Locate_BootReportOperation_Click does the reverse.
            if (!UtilParam.devEntity.locate.UploadInterval.Equals("0"))
            {
                locate_BootReportOperation.IsChecked = false;
            }
        }

        private void Locate_UploadTarget_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Receives both typed values and the value written by Locate_UploadTarget_Uart_Click.
            UtilParam.devEntity.locate.UploadTarget = locate_UploadTarget.Text;
        }

        private void PMHEARTBEAT_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.pMCONF.PMHEARTBEAT = PMHEARTBEAT.Text;
        }

        private void PMWAKETIM_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.pMCONF.PMWAKETIM = PMWAKETIM.Text;
        }

        private void PMSLEEPTIM_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.pMCONF.PMSLEEPTIM = PMSLEEPTIM.Text;
        }
        /// <summary>
        /// Serial-buffer count and send interval are copied as raw strings, like the location
        /// fields.
        /// </summary>
        private void serialPortDataBufferCount_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.serialPortDataBuffer.serialPortDataBufferCount = serialPortDataBufferCount.Text;
        }
        private void serialPortDataBufferSendInterval_TextChanged(object sender, TextChangedEventArgs e)
        {
            UtilParam.devEntity.serialPortDataBuffer.serialPortDataBufferSendInterval = serialPortDataBufferSendInterval.Text;
        }
        private void Locate_Enable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        // 低功耗模式
        public void PMMODE_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every dependent panel is disabled and the mode reset to "0" first, so that each
            // branch below only has to enable what its mode uses. Any index other than 1 or 2,
            // including -1 when nothing is selected, leaves mode "0" with all panels disabled.
            PMWAKETIM_SP.IsEnabled = false;
            PMSLEEPTIM_SP.IsEnabled = false;
            PMAUTOSLEEP_SP.IsEnabled = false;
            PINWAKEUP_SP.IsEnabled = false;
            UARTWAKEUP_SP.IsEnabled = false;
            PMHEARTBEAT_SP.IsEnabled = false;
            PMPOWEROUT_SP.IsEnabled = false;
            UtilParam.devEntity.pMCONF.PMMODE = "0";
            // Mode 1 enables pin and UART wakeup, power output and heartbeat; its auto-sleep, wake
            // and sleep times stay disabled.
            if (PMMODE.SelectedIndex == 1)
            {
                UtilParam.devEntity.pMCONF.PMMODE = "1";
                PINWAKEUP_SP.IsEnabled = true;
                UARTWAKEUP_SP.IsEnabled = true;
                PMPOWEROUT_SP.IsEnabled = true;
                PMHEARTBEAT_SP.IsEnabled = true;
            }
            else if (PMMODE.SelectedIndex == 2)
            {
                // Mode 2 enables the same wakeup and power-output panels as mode 1, plus
                // auto-sleep and the wake and sleep times, but not heartbeat.
                UtilParam.devEntity.pMCONF.PMMODE = "2";
                PINWAKEUP_SP.IsEnabled = true;
                UARTWAKEUP_SP.IsEnabled = true;
                PMPOWEROUT_SP.IsEnabled = true;
                PMAUTOSLEEP_SP.IsEnabled = true;
                PMWAKETIM_SP.IsEnabled = true;
                PMSLEEPTIM_SP.IsEnabled = true;
            }
        }
        private void PINWAKEUP_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The four ON/OFF combos follow the same rule: index 1 stores "ON" and any other index
            // stores "OFF".
            UtilParam.devEntity.pMCONF.PINWAKEUP = "OFF";
            if (PINWAKEUP.SelectedIndex == 1)
            {
                UtilParam.devEntity.pMCONF.PINWAKEUP = "ON";
            }
        }
        private void UARTWAKEUP_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.pMCONF.UARTWAKEUP = "OFF";
            if (UARTWAKEUP.SelectedIndex == 1)
            {
                UtilParam.devEntity.pMCONF.UARTWAKEUP = "ON";
            }
        }
        private void PMPOWEROUT_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.pMCONF.PMPOWEROUT = "OFF";
            if (PMPOWEROUT.SelectedIndex == 1)
            {
                UtilParam.devEntity.pMCONF.PMPOWEROUT = "ON";
            }
        }
        private void PMAUTOSLEEP_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UtilParam.devEntity.pMCONF.PMAUTOSLEEP = "OFF";
            if (PMAUTOSLEEP.SelectedIndex == 1)
            {
                UtilParam.devEntity.pMCONF.PMAUTOSLEEP = "ON";
            }
        }

        /// <summary>
        /// Sets the text of the windowTitle element.
        /// </summary>
        public void setTitle(string title)
        {
            windowTitle.Text = title;
        }

        private void Button_close_Click(object sender, RoutedEventArgs e)
        {
            // Hide keeps the instance and its control values, so reopening shows the last entries.
            this.Hide();
            if (mainWindow != null)
            {
                mainWindow._isMouseDown = false;
            }
        }
        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            // The production key and server URL are written to static fields only on confirm, so
            // closing the window discards edits to them.
            if (ctrTypeEnum == OtherSetFrmCtrTypeEnum.productSetCloudKey)
            {
                UtilParam.ProductionKey = ProductionKey.Text;
                HttpServer.baseUrl = ProductionServer.Text;
            }
            if (ctrTypeEnum == OtherSetFrmCtrTypeEnum.MQTTSSLVerificationMode)
            {
                // The verification-mode combo index maps to the stored string: 0 to "NONE", 1 to
                // "PEER", 2 to "ALL". A selection is needed, because SelectedIndex -1 has no entry
                // in this array.
                string[] modeArr = { "NONE", "PEER", "ALL" };
                UtilParam.devEntity.channelEntityArr[channel_cur].mqttEntity.MQTTSSLCRTVerificationMode = modeArr[MQTTSSLCRTVerificationMode.SelectedIndex];
                // The certificate, key and password fields are saved from their text boxes
                // whatever the mode, even when their panels are disabled.
                UtilParam.devEntity.channelEntityArr[channel_cur].mqttEntity.MQTTSSLCRTCACert = MQTTSSLCRTCACert.Text;
                UtilParam.devEntity.channelEntityArr[channel_cur].mqttEntity.MQTTSSLCRTClientCert = MQTTSSLCRTClientCert.Text;
                UtilParam.devEntity.channelEntityArr[channel_cur].mqttEntity.MQTTSSLCRTSecretKey = MQTTSSLCRTSecretKey.Text;
                UtilParam.devEntity.channelEntityArr[channel_cur].mqttEntity.MQTTSSLCRTPassword = MQTTSSLCRTPassword.Text;
            }
            // Confirming hides the window the same way as the close button and also clears the
            // main window's flag.
            this.Hide();
            if (mainWindow != null)
            {
                mainWindow._isMouseDown = false;
            }
        }
        /// <summary>
        /// Enables only the inputs the chosen mode uses. Index 1 ("PEER") needs just the CA
        /// certificate, index 2 ("ALL") needs all four, and index 0 disables them all.
        /// Confirm_Click still saves every field whatever is enabled.
        /// </summary>
        public void MQTTSSLCRTVerificationMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SP_MQTTSSLCRTCACert.IsEnabled = false;
            SP_MQTTSSLCRTClientCert.IsEnabled = false;
            SP_MQTTSSLCRTSecretKey.IsEnabled = false;
            SP_MQTTSSLCRTPassword.IsEnabled = false;
            if (MQTTSSLCRTVerificationMode.SelectedIndex == 1)
            {
                SP_MQTTSSLCRTCACert.IsEnabled = true;
            }
            else if (MQTTSSLCRTVerificationMode.SelectedIndex == 2)
            {
                SP_MQTTSSLCRTCACert.IsEnabled = true;
                SP_MQTTSSLCRTClientCert.IsEnabled = true;
                SP_MQTTSSLCRTSecretKey.IsEnabled = true;
                SP_MQTTSSLCRTPassword.IsEnabled = true;
            }
        }

        /// <summary>
        /// Lets the user pick the CA certificate file. Only the file's path is stored, not its
        /// contents. The entity is updated at once, so the path is kept even if the window is later
        /// closed without confirming.
        /// </summary>
        private void Btn_MQTTSSLCRTCACert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                // This picker alone uses a fixed filter and message, while the other three pickers
                // use the localized strings.
                dialog.Filter = "所有文件(*.*)|*.*";
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.IO.Stream iStream = null;
                    // The stream is opened only to prove the file can be read, then disposed; a
                    // failure to open ends up in the catch block, which shows the same message.
                    if ((iStream = dialog.OpenFile()) != null)
                    {
                        // With single selection, FileNames has the chosen file as its only entry,
                        // so index 0 is that path.
                        string[] filenames = dialog.FileNames;
                        UtilParam.devEntity.channelEntityArr[channel_cur].mqttEntity.MQTTSSLCRTCACert = filenames[0];
                        MQTTSSLCRTCACert.Text = filenames[0];
                        iStream.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("读取文件异常.");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取文件异常.");
            }
        }

        /// <summary>
        /// Same flow as the CA picker, for the client certificate. Filter and error text come from
        /// the English string table when UtilParam.lang is exactly "en", and from the Chinese table
        /// otherwise.
        /// </summary>
        private void Btn_MQTTSSLCRTClientCert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                if (UtilParam.lang.Equals("en"))
                {
                    dialog.Filter = LangEnglish.lang_ui_param262;
                }
                else
                {
                    dialog.Filter = LangChinese.lang_ui_param262;
                }

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.IO.Stream iStream = null;
                    if ((iStream = dialog.OpenFile()) != null)
                    {
                        string[] filenames = dialog.FileNames;
                        // The entity is written first and the text box then copies from it, so
                        // both hold the same path.
                        UtilParam.devEntity.channelEntityArr[channel_cur].mqttEntity.MQTTSSLCRTClientCert = filenames[0];
                        iStream.Dispose();
                        MQTTSSLCRTClientCert.Text = UtilParam.devEntity.channelEntityArr[channel_cur].mqttEntity.MQTTSSLCRTClientCert;
                    }
                    else
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            MessageBox.Show(LangEnglish.lang_ui_param263);
                        }
                        else
                        {
                            MessageBox.Show(LangChinese.lang_ui_param263);
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                if (UtilParam.lang.Equals("en"))
                {
                    MessageBox.Show(LangEnglish.lang_ui_param263);
                }
                else
                {
                    MessageBox.Show(LangChinese.lang_ui_param263);
                }
            }
        }

        /// <summary>
        /// Same flow as the client-certificate picker, for the secret key file. The chosen path
        /// goes into the entity right away and is copied to the text box.
        /// </summary>
        private void Btn_MQTTSSLCRTSecretKey_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                if (UtilParam.lang.Equals("en"))
                {
                    dialog.Filter = LangEnglish.lang_ui_param262;
                }
                else
                {
                    dialog.Filter = LangChinese.lang_ui_param262;
                }

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.IO.Stream iStream = null;
                    if ((iStream = dialog.OpenFile()) != null)
                    {
                        string[] filenames = dialog.FileNames;
                        UtilParam.devEntity.channelEntityArr[channel_cur].mqttEntity.MQTTSSLCRTSecretKey = filenames[0];
                        iStream.Dispose();
                        MQTTSSLCRTSecretKey.Text = UtilParam.devEntity.channelEntityArr[channel_cur].mqttEntity.MQTTSSLCRTSecretKey;
                    }
                    else
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            MessageBox.Show(LangEnglish.lang_ui_param263);
                        }
                        else
                        {
                            MessageBox.Show(LangChinese.lang_ui_param263);
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                if (UtilParam.lang.Equals("en"))
                {
                    MessageBox.Show(LangEnglish.lang_ui_param263);
                }
                else
                {
                    MessageBox.Show(LangChinese.lang_ui_param263);
                }
            }
        }

        /// <summary>
        /// Same flow again, but the selected file's path is stored as MQTTSSLCRTPassword, the same
        /// way as the certificate and key fields.
        /// </summary>
        private void Btn_MQTTSSLCRTPassword_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                if (UtilParam.lang.Equals("en"))
                {
                    dialog.Filter = LangEnglish.lang_ui_param262;
                }
                else
                {
                    dialog.Filter = LangChinese.lang_ui_param262;
                }
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.IO.Stream iStream = null;
                    if ((iStream = dialog.OpenFile()) != null)
                    {
                        string[] filenames = dialog.FileNames;
                        UtilParam.devEntity.channelEntityArr[channel_cur].mqttEntity.MQTTSSLCRTPassword = filenames[0];
                        iStream.Dispose();
                        MQTTSSLCRTPassword.Text = UtilParam.devEntity.channelEntityArr[channel_cur].mqttEntity.MQTTSSLCRTPassword;
                    }
                    else
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            MessageBox.Show(LangEnglish.lang_ui_param263);
                        }
                        else
                        {
                            MessageBox.Show(LangChinese.lang_ui_param263);
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                if (UtilParam.lang.Equals("en"))
                {
                    MessageBox.Show(LangEnglish.lang_ui_param263);
                }
                else
                {
                    MessageBox.Show(LangChinese.lang_ui_param263);
                }
            }
        }

        /// <summary>
        /// Checking boot report forces the upload interval to "0". That assignment raises
        /// Locate_UploadInterval_TextChanged, which stores "0" and leaves the box checked because
        /// the text equals "0". Unchecking leaves the interval as it is.
        /// </summary>
        private void Locate_BootReportOperation_Click(object sender, RoutedEventArgs e)
        {
            // 勾选上时上报间隔设置为0
            if (locate_BootReportOperation.IsChecked == true)
            {
                locate_UploadInterval.Text = "0";
            }
        }
    }
}

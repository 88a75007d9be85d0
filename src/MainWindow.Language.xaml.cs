/*
 * Switches the main window and the child forms it holds between the Chinese and English string
 * tables. Each call flips UtilParam.lang between "cn" and "en", unless a check on
 * UtilParam.workStatus refuses the switch first. Each branch rewrites labels, headers, button
 * texts and combo box entries from LangEnglish or LangChinese, and saves and restores each combo
 * box's selected index so the chosen settings survive the new texts. After either branch, the
 * other-settings and custom-poll forms are hidden, the read and write AT order lists are emptied
 * and rebuilt through MainService, and the status text is reset. Any exception is reported in red
 * on the status line in the current language.
 */
namespace MiniDtu_Pro
{
    using MiniDtu_Pro.Common;
    using MiniDtu_Pro.Entity.Lang;
    using MiniDtu_Pro.Service;
    using MiniDtu_Pro.Tool;
    using System;
    using System.IO.Ports;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Flips the UI to whichever of "cn" and "en" is not active now. It writes WPF controls
        /// directly, so it has to run on the window's dispatcher thread; a call from another thread
        /// throws and ends in the catch block. In each branch the language flag is changed before
        /// any control, so every text written afterwards uses the new language, including the error
        /// text in the catch block. Example: with lang "cn", the call sets lang to "en", fills in
        /// the English strings, hides the two child forms and rebuilds the AT lists.
        /// </summary>
        public void changeLangeM()
        {
            // The busy check, both branches and the closing steps all run inside one try block. A
            // failure at any step skips every later step and leaves only the red error line. The
            // window can therefore end up with some controls in one language and the rest in the
            // other, and with the AT lists not rebuilt.
            try
            {
                // When UtilParam.workStatus equals 1, the switch is refused. Nothing is
                // translated, hidden or rebuilt, and UtilParam.lang keeps its value, so a later
                // call after the status changes starts from the same language.
                if (UtilParam.workStatus == 1){
                    // The refusal message follows the language in force now. Only an exact "en"
                    // selects the English text, and any other value of UtilParam.lang gets the
                    // Chinese lang_ui_param360 text.
                    if (UtilParam.lang.Equals("en")){
                        MessageBox.Show(LangEnglish.lang_ui_param360);
                    } else{
                        MessageBox.Show(LangChinese.lang_ui_param360);
                    }
                    // Returning here skips the closing steps at the end of the try block as well.
                    // The AT order lists are not cleared and the child forms keep their
                    // visibility.
                    return;
                }


                // Only the exact strings "cn" and "en" are handled. For any other value neither
                // branch runs and no text changes, but the code after both branches still hides
                // the child forms, rebuilds the AT lists and resets the status text.
                if (UtilParam.lang.Equals("cn"))
                {
                    // The flag is written before any control. If a later line throws,
                    // UtilParam.lang already reads "en" while part of the window still shows
                    // Chinese, and the next call then takes the window as English and switches it
                    // back to Chinese.
                    UtilParam.lang = "en";
                    // The menu item for the language now in use is disabled and the other is
                    // enabled. The user can then only pick the language that is not active, which
                    // matches this method always toggling rather than taking a target language.
                    lang_cn.IsEnabled = true;
                    lang_en.IsEnabled = false;
                    // Menu headers come first, then the serial connection labels for port, baud
                    // rate, data bits, parity and stop bits, each taken from the LangEnglish field
                    // of matching purpose.
                    menu_dev.Header = LangEnglish.menu_dev;
                    menu_about.Header = LangEnglish.menu_about;
                    menu_dev_upg.Header = LangEnglish.menu_dev_upg;
                    lang_con_uart_com.Content = LangEnglish.con_uart_com;
                    lang_con_uart_baud.Content = LangEnglish.con_uart_baud;
                    lang_con_uart_databit.Content = LangEnglish.con_uart_databit;
                    lang_con_uart_priay.Content = LangEnglish.con_uart_priay;
                    lang_con_uart_stopbit.Content = LangEnglish.con_uart_stopbit;
                    // The connect button's state is read from its own text. If it shows the open
                    // text of either language, the port is taken as not open and gets the English
                    // open text. Any other text gets the English close text. Comparing against
                    // both tables lets the check work whatever language the button was last drawn
                    // in. Example: the Chinese open text becomes the English open text.
                    if (btn_con_text.Text.Equals(LangChinese.btn_open) || btn_con_text.Text.Equals(LangEnglish.btn_open)){
                        btn_con_text.Text = LangEnglish.btn_open;
                    } else{
                        btn_con_text.Text = LangEnglish.btn_close_com;
                    }
                    // Group box and tab headers, then the device info labels and the channel radio
                    // buttons A to E. The fifth button takes the channel_e_zq entry, not a plain
                    // channel_e field.
                    devManage.Header = LangEnglish.devManageHeader;
                    lang_dev_model.Content = LangEnglish.lang_dev_model;
                    lang_dev_boot.Content = LangEnglish.lang_dev_boot;
                    lang_dev_signal.Content = LangEnglish.lang_dev_signal;
                    Channel_Select.Header = LangEnglish.channel_select;
                    channel_param_set_scorll_title.Header = LangEnglish.channel_param_set;
                    UartParamSet.Header = LangEnglish.uartParamSet;
                    ADvanced.Header = LangEnglish.ADvanced;
                    ExecutionCommandandPrompt.Header = LangEnglish.ExecutionCommandandPrompt;
                    IsSendNewLine.Content = LangEnglish.IsSendNewLine;
                    rb_channel_a.Content = LangEnglish.channel_a;
                    rb_channel_b.Content = LangEnglish.channel_b;
                    rb_channel_c.Content = LangEnglish.channel_c;
                    rb_channel_d.Content = LangEnglish.channel_d;
                    rb_channel_e.Content = LangEnglish.channel_e_zq;
                    lang_work_mode.Content = LangEnglish.work_mode;
                    lang_channel_reflash_btn.Content = LangEnglish.channel_reflash_btn;
                    // Only the first entry of the channel work mode box holds language text, so
                    // that one entry is replaced in place and the list is not rebuilt. The
                    // selected index is read before the write and set again after it, so the same
                    // position stays chosen. The box must already hold at least one entry,
                    // otherwise the indexer write throws and the catch block runs.
                    var tmp2 = channel_mode_sel.SelectedIndex;
                    channel_mode_sel.Items[0] = LangEnglish.work_mode_sel_item0;
                    channel_mode_sel.SelectedIndex = tmp2;
                    // Labels of the channel serial parameter panel: baud, data bits, parity, stop
                    // bits, packet length and packet time, plus the disabled-state note and the
                    // APN label.
                    lang_channel_param_set_diable.Content = LangEnglish.channel_param_set_diable;
                    lang_set_com_baud.Content = LangEnglish.lang_set_com_baud;
                    lang_set_com_databit.Content = LangEnglish.lang_set_com_databit;
                    lang_set_com_priay.Content = LangEnglish.lang_set_com_priay;
                    lang_set_com_stopbit.Content = LangEnglish.lang_set_com_stopbit;
                    lang_set_com_packlen.Content = LangEnglish.lang_set_com_packlen;
                    lang_set_com_packtime.Content = LangEnglish.lang_set_com_packtime;
                    lang_apn_set.Content = LangEnglish.lang_apn_set;

                    // 定位设置
                    locate_Enable.Content = LangEnglish.locate_Enable;
                    LocationSet.Content = LangEnglish.LocationSet;

                    // 串口数据缓冲设置
                    serialPortDataBufferEnable.Content = LangEnglish.serialPortDataBufferEnable;
                    serialPortDataBufferSet.Content = LangEnglish.serialPortDataBufferSet;

                    // rssiSet
                    lang_rssi.Content = LangEnglish.lang_rssi;
                    lang_rssi_tip.Text = LangEnglish.lang_rssi_tip;

                    // simSet
                    lang_sim_use_mode.Content = LangEnglish.lang_sim_use_mode;
                    // All three SIM use mode entries are language text and are overwritten in
                    // place at indexes 0, 1 and 2. The box must already hold at least three
                    // entries. The saved index is set again afterwards so the user's SIM mode
                    // choice is kept.
                    var tmpUseMode = sim_use_mode.SelectedIndex;
                    sim_use_mode.Items[0] = LangEnglish.sim_use_mode_item_0;
                    sim_use_mode.Items[1] = LangEnglish.sim_use_mode_item_1;
                    sim_use_mode.Items[2] = LangEnglish.sim_use_mode_item_2;
                    sim_use_mode.SelectedIndex = tmpUseMode;

                    //轮询设置
                    lang_poll.Content = LangEnglish.lang_poll;
                    // Both work mode entries are replaced in place at indexes 0 and 1, with the
                    // selection saved and restored around them the same way as for the SIM box.
                    var tmpWorkMode = WorkMode.SelectedIndex;
                    WorkMode.Items[0] = LangEnglish.WorkMode_item_0;
                    WorkMode.Items[1] = LangEnglish.WorkMode_item_1;
                    WorkMode.SelectedIndex = tmpWorkMode;
                    PollEnableSet.Content = LangEnglish.PollEnableSet;

                    // 透传协议
                    SdpEnable.Content = LangEnglish.SdpEnable;
                    NetATEnable.Content = LangEnglish.NetATEnable;
                    UartATEnable.Content = LangEnglish.UartATEnable;

                    //按钮文字
                    lang_btn_getParam.Text = LangEnglish.lang_btn_getParam;
                    lang_btn_setParam.Text = LangEnglish.lang_btn_setParam;
                    lang_btn_begin_set.Text = LangEnglish.lang_btn_begin_set;
                    lang_btn_reset.Text = LangEnglish.lang_btn_reset;
                    btn_sel_imei.Content = LangEnglish.btn_sel_imei;
                    btn_sel_singal.Content = LangEnglish.btn_sel_singal;
                    btn_sel_base.Content = LangEnglish.btn_sel_base;
                    btn_end_set.Content = LangEnglish.btn_end_set;
                    btn_pmconf.Content = LangEnglish.btn_pmconf;
                    btn_importSet.Content = LangEnglish.btn_importSet;
                    btn_exportSet.Content = LangEnglish.btn_exportSet;
                    btn_default.Content = LangEnglish.btn_default_;

                    //调试数据区
                    btn_cust_send.Content = LangEnglish.btn_cust_send;
                    lang_send_text.Content = LangEnglish.lang_send_text;
                    btn_send_clear.Content = LangEnglish.btn_send_clear;
                    btn_reset_cnt.Content = LangEnglish.btn_reset_cnt;
                    debug_rec_save.Content = LangEnglish.debug_rec_save;
                    debug_rec_scroll.Content = LangEnglish.debug_rec_scroll;
                    debug_rec_scroll_pause.Content = LangEnglish.debug_rec_scroll_pause;
                    btn_clearRevData.Content = LangEnglish.btn_clearRevData;
                    timestap_sel.Content = LangEnglish.timestap_sel;
                    lang_rev.Content = LangEnglish.lang_rev;
                    // Switching language empties the receive log. The rich text blocks are
                    // removed, countLine is set back to 0 and UtilParam.ringBufferDebugRecord is
                    // cleared, so all three restart from nothing together. Data received before
                    // the switch is not kept in the view or in the buffer.
                    debug_rec_txt.Document.Blocks.Clear();
                    countLine = 0;
                    UtilParam.ringBufferDebugRecord.Clear();
                    // After the clear, the English readme is the only text in the log, drawn in
                    // black through UIUtil.AddDebugText.
                    UIUtil.AddDebugText(LangEnglish.debug_readme, Brushes.Black);

                    // Three description controls for the cloud use section. The middle one is a
                    // text element written through Text, and the other two take Content.
                    zaldetecCloudUseCtrDescribe.Content = LangEnglish.zaldetecCloudUseCtrDescribe;
                    zaldetecCloudUseCtrDescribeT.Text = LangEnglish.zaldetecCloudUseCtrDescribeT;
                    zaldetecCloudUseCtrDescribeTZ.Content = LangEnglish.zaldetecCloudUseCtrDescribeTZ;

                    // websocket
                    websocket_cust_set_head.Text = LangEnglish.websocket_cust_set_head;
                    websocket_PackType.Content = LangEnglish.websocket_PackType;
                    websocket_MainUrl.Content = LangEnglish.websocket_MainUrl;
                    websocket_Status.Content = LangEnglish.websocket_Status;
                    WebsocketStatus.Content = LangEnglish.WebsocketStatus;
                    websocket_backup_set.Text = LangEnglish.websocket_backup_set;
                    websocket_backup_url.Content = LangEnglish.websocket_backup_url;
                    WebsocketMainUrlEnable.Content = LangEnglish.WebsocketMainUrlEnable;

                    //http
                    http_cust_set.Text = LangEnglish.http_cust_set;
                    http_ServerIp.Content = LangEnglish.http_ServerIp;
                    http_ServerPort.Content = LangEnglish.http_ServerPort;
                    http_Method.Content = LangEnglish.http_Method;
                    http_HeadMode.Content = LangEnglish.http_HeadMode;
                    http_TimeOut.Content = LangEnglish.http_TimeOut;
                    http_Status.Content = LangEnglish.http_Status;
                    HttpHStatus.Content = LangEnglish.HttpHStatus;
                    http_backup_set.Text = LangEnglish.http_backup_set;
                    HttpHBackupEnable.Content = LangEnglish.HttpHBackupEnable;
                    http_BackUpServerIp.Content = LangEnglish.http_BackUpServerIp;
                    http_BackUpServerPort.Content = LangEnglish.http_BackUpServerPort;
                    // Every head mode entry depends on language, so the box is emptied and
                    // refilled instead of patched. Clearing drops the selection to -1, and the
                    // index saved beforehand is set again once both new entries are in. Example:
                    // with index 1 saved, Clear leaves no selection, two entries are added and
                    // index 1 is selected again. A saved -1 is written back as -1.
                    var http_HeadMode_bak = HttpHeadMode.SelectedIndex;
                    HttpHeadMode.Items.Clear();
                    HttpHeadMode.Items.Add(LangEnglish.HttpHeadMode_item0);
                    HttpHeadMode.Items.Add(LangEnglish.HttpHeadMode_item1);
                    HttpHeadMode.SelectedIndex = http_HeadMode_bak;

                    //tcp
                    tcp_cust_set.Text = LangEnglish.tcp_cust_set;
                    tcp_ConType.Content = LangEnglish.tcp_ConType;
                    tcp_TargetAddr.Content = LangEnglish.tcp_TargetAddr;
                    tcp_TargetPort.Content = LangEnglish.tcp_TargetPort;
                    tcp_HttpStatus.Content = LangEnglish.tcp_HttpStatus;
                    HttpStatus.Content = LangEnglish.HttpStatus;
                    tcp_keep_con_param.Text = LangEnglish.tcp_keep_con_param;
                    HttpKLEnable.Content = LangEnglish.HttpKLEnable;
                    tcp_KLIdleTimeInSeconds.Content = LangEnglish.tcp_KLIdleTimeInSeconds;
                    tcp_SendInterval.Content = LangEnglish.tcp_SendInterval;
                    tcp_SendCount.Content = LangEnglish.tcp_SendCount;
                    tcp_backup_set.Text = LangEnglish.tcp_backup_set;
                    HttpBackupEnable.Content = LangEnglish.HttpBackupEnable;
                    tcp_BackUpTargetAddr.Content = LangEnglish.tcp_BackUpTargetAddr;
                    tcp_BackUpTargetPort.Content = LangEnglish.tcp_BackUpTargetPort;
                    tcp_BackUpConType.Content = LangEnglish.tcp_BackUpConType;

                    //注册包及跳转包设置
                    regPackAndJumpSet_T.Text = LangEnglish.regPackAndJumpSet_T;
                    regPackAndJumpSet_Enable.Content = LangEnglish.regPackAndJumpSet_Enable;
                    RegisterPackEnable.Content = LangEnglish.RegisterPackEnable;
                    regPackAndJumpSet_SendType.Content = LangEnglish.regPackAndJumpSet_SendType;
                    regPackAndJumpSet_DataType.Content = LangEnglish.regPackAndJumpSet_DataType;
                    regPackAndJumpSet_RegisterData.Content = LangEnglish.regPackAndJumpSet_RegisterData;
                    regPackAndJumpSet_JumpPack.Content = LangEnglish.regPackAndJumpSet_JumpPack;
                    JumpPackEnable.Content = LangEnglish.JumpPackEnable;
                    regPackAndJumpSet_JumpSendType.Content = LangEnglish.regPackAndJumpSet_JumpSendType;
                    regPackAndJumpSet_SendInterval.Content = LangEnglish.regPackAndJumpSet_SendInterval;
                    regPackAndJumpSet_JumpDataType.Content = LangEnglish.regPackAndJumpSet_JumpDataType;
                    regPackAndJumpSet_JumpData.Content = LangEnglish.regPackAndJumpSet_JumpData;

                    //其他设置
                    OtherSetT.Text = LangEnglish.OtherSetT;
                    OtherSetT2.Content = LangEnglish.OtherSetT2;
                    OtherSetT3.Text = LangEnglish.OtherSetT3;
                    MQTTSSLENSet.Content = LangEnglish.MQTTSSLENSet;
                    var channel_send_info_enable_bak = channel_send_info_enable.SelectedIndex;
                    channel_send_info_enable.Items.Clear();
                    channel_send_info_enable.Items.Add(LangEnglish.channel_send_info_enable_item0);
                    channel_send_info_enable.Items.Add(LangEnglish.channel_send_info_enable_item1);
                    channel_send_info_enable.SelectedIndex = channel_send_info_enable_bak;

                    //mqtt
                    mqtt_mode_mqtt_t.Text = LangEnglish.mqtt_mode_mqtt_t_str;
                    mqtt_ServerIp.Content = LangEnglish.mqtt_ServerIp;
                    mqtt_ServerPort.Content = LangEnglish.mqtt_ServerPort;
                    mqtt_con_status_t.Content = LangEnglish.mqtt_con_status_t;
                    MqttStatus.Content = LangEnglish.MqttStatus;
                    mqtt_sub_set_t.Text = LangEnglish.mqtt_sub_set_t;
                    MQTTSUB1Switch.Content = LangEnglish.MQTTSUB1Switch;
                    MQTTSUB1Status.Content = LangEnglish.MQTTSUB1Status;
                    MQTTSUB2Switch.Content = LangEnglish.MQTTSUB2Switch;
                    MQTTSUB2Status.Content = LangEnglish.MQTTSUB2Status;
                    MQTTSUB3Switch.Content = LangEnglish.MQTTSUB3Switch;
                    MQTTSUB3Status.Content = LangEnglish.MQTTSUB3Status;
                    MQTTSUB4Switch.Content = LangEnglish.MQTTSUB4Switch;
                    MQTTSUB4Status.Content = LangEnglish.MQTTSUB4Status;
                    // Publish header and the switches and reserve labels for publish slots one to
                    // three. The fourth slot's captions follow after the reserve boxes.
                    mqtt_pub_set_t.Text = LangEnglish.mqtt_pub_set_t;
                    MQTTPUB1Switch.Content = LangEnglish.MQTTPUB1Switch;
                    mqtt_MQTTPUB1Reserve_t.Content = LangEnglish.mqtt_MQTTPUB1Reserve_t;
                    MQTTPUB2Switch.Content = LangEnglish.MQTTPUB2Switch;
                    mqtt_MQTTPUB2Reserve_t.Content = LangEnglish.mqtt_MQTTPUB2Reserve_t;
                    MQTTPUB3Switch.Content = LangEnglish.MQTTPUB3Switch;
                    // The four publish reserve boxes and the will reserve box are all refilled
                    // from the same pair of mqtt_MQTTPUB1Reserve item texts, so each offers the
                    // same two choices. Each box saves and restores only its own index, so the
                    // five choices do not affect each other.
                    var MQTTPUB1Reserve_bak = MQTTPUB1Reserve.SelectedIndex;
                    MQTTPUB1Reserve.Items.Clear();
                    MQTTPUB1Reserve.Items.Add(LangEnglish.mqtt_MQTTPUB1Reserve_item0);
                    MQTTPUB1Reserve.Items.Add(LangEnglish.mqtt_MQTTPUB1Reserve_item1);
                    MQTTPUB1Reserve.SelectedIndex = MQTTPUB1Reserve_bak;

                    var MQTTPUB2Reserve_bak = MQTTPUB2Reserve.SelectedIndex;
                    MQTTPUB2Reserve.Items.Clear();
                    MQTTPUB2Reserve.Items.Add(LangEnglish.mqtt_MQTTPUB1Reserve_item0);
                    MQTTPUB2Reserve.Items.Add(LangEnglish.mqtt_MQTTPUB1Reserve_item1);
                    MQTTPUB2Reserve.SelectedIndex = MQTTPUB2Reserve_bak;

                    var MQTTPUB3Reserve_bak = MQTTPUB3Reserve.SelectedIndex;
                    MQTTPUB3Reserve.Items.Clear();
                    MQTTPUB3Reserve.Items.Add(LangEnglish.mqtt_MQTTPUB1Reserve_item0);
                    MQTTPUB3Reserve.Items.Add(LangEnglish.mqtt_MQTTPUB1Reserve_item1);
                    MQTTPUB3Reserve.SelectedIndex = MQTTPUB3Reserve_bak;

                    var MQTTPUB4Reserve_bak = MQTTPUB4Reserve.SelectedIndex;
                    MQTTPUB4Reserve.Items.Clear();
                    MQTTPUB4Reserve.Items.Add(LangEnglish.mqtt_MQTTPUB1Reserve_item0);
                    MQTTPUB4Reserve.Items.Add(LangEnglish.mqtt_MQTTPUB1Reserve_item1);
                    MQTTPUB4Reserve.SelectedIndex = MQTTPUB4Reserve_bak;

                    // The will reserve box follows the same two-entry rebuild as the publish boxes
                    // and keeps its own saved selection.
                    var MQTTWILLReserve_bak = MQTTWILLReserve.SelectedIndex;
                    MQTTWILLReserve.Items.Clear();
                    MQTTWILLReserve.Items.Add(LangEnglish.mqtt_MQTTPUB1Reserve_item0);
                    MQTTWILLReserve.Items.Add(LangEnglish.mqtt_MQTTPUB1Reserve_item1);
                    MQTTWILLReserve.SelectedIndex = MQTTWILLReserve_bak;

                    // Remaining MQTT captions: the third and fourth publish labels, the will
                    // section, and the backup server enable, address and port.
                    mqtt_MQTTPUB3Reserve_t.Content = LangEnglish.mqtt_MQTTPUB3Reserve_t;
                    MQTTPUB4Switch.Content = LangEnglish.MQTTPUB4Switch;
                    mqtt_MQTTPUB4Reserve_t.Content = LangEnglish.mqtt_MQTTPUB4Reserve_t;
                    mqtt_MQTTWILL_t.Text = LangEnglish.mqtt_MQTTWILL_t;
                    MQTTWILLSwitch.Content = LangEnglish.MQTTWILLSwitch;
                    mqtt_MQTTWILLTheme_t.Content = LangEnglish.mqtt_MQTTWILLTheme_t;
                    mqtt_MQTTWILLContent_t.Content = LangEnglish.mqtt_MQTTWILLContent_t;
                    mqtt_MQTTWILLReserve_t.Content = LangEnglish.mqtt_MQTTWILLReserve_t;
                    MqttBackupEnable.Content = LangEnglish.MqttBackupEnable;
                    mqtt_MQTTBackUpSetParam_t.Text = LangEnglish.mqtt_MQTTBackUpSetParam_t;
                    mqtt_MQTTBackUpServerIp_t.Content = LangEnglish.mqtt_MQTTBackUpServerIp_t;
                    mqtt_MqttBackUpServerPort_t.Content = LangEnglish.mqtt_MqttBackUpServerPort_t;
                    MQTTPUB4Switch.Content = LangEnglish.MQTTPUB4Switch;

                    //apn
                    apn_AccessPoint_lang.Content = LangEnglish.apn_AccessPoint_lang;
                    apn_UserName_lang.Content = LangEnglish.apn_UserName_lang;
                    apn_Pwd_lang.Content = LangEnglish.apn_Pwd_lang;
                    apn_Type_lang.Content = LangEnglish.apn_Type_lang;
                    // APN type gets three entries and the private network box two. Both are
                    // cleared and refilled with their selections saved first and set again after.
                    var ApnType_bak = ApnType.SelectedIndex;
                    ApnType.Items.Clear();
                    ApnType.Items.Add(LangEnglish.apn_Type_lang_item0);
                    ApnType.Items.Add(LangEnglish.apn_Type_lang_item1);
                    ApnType.Items.Add(LangEnglish.apn_Type_lang_item2);
                    ApnType.SelectedIndex = ApnType_bak;
                    apn_IsPrivateNetwork_lang.Content = LangEnglish.apn_IsPrivateNetwork_lang;
                    var ApnIsPrivateNetwork_bak = ApnIsPrivateNetwork.SelectedIndex;
                    ApnIsPrivateNetwork.Items.Clear();
                    ApnIsPrivateNetwork.Items.Add(LangEnglish.apn_IsPrivateNetwork_lang_item0);
                    ApnIsPrivateNetwork.Items.Add(LangEnglish.apn_IsPrivateNetwork_lang_item1);
                    ApnIsPrivateNetwork.SelectedIndex = ApnIsPrivateNetwork_bak;


                     //OtherSet
                    otherSetFrm.serialPortDataBufferCount_lang.Content = LangEnglish.serialPortDataBufferCount_lang;
                    otherSetFrm.serialPortDataBufferSendInterval_lang.Content = LangEnglish.serialPortDataBufferSendInterval_lang;

                    // Location upload target captions on the other-settings form: the UART target,
                    // channels A to E, the two interval labels and the single-upload option.
                    otherSetFrm.locate_UploadTarget_lang.Content = LangEnglish.locate_UploadTarget_lang;
                    otherSetFrm.locate_UploadTarget_Uart.Content = LangEnglish.locate_UploadTarget_Uart;
                    otherSetFrm.locate_UploadTarget_channelA.Content = LangEnglish.locate_UploadTarget_channelA;
                    otherSetFrm.locate_UploadTarget_channelB.Content = LangEnglish.locate_UploadTarget_channelB;
                    otherSetFrm.locate_UploadTarget_channelC.Content = LangEnglish.locate_UploadTarget_channelC;
                    otherSetFrm.locate_UploadTarget_channelD.Content = LangEnglish.locate_UploadTarget_channelD;
                    otherSetFrm.locate_UploadTarget_channelE.Content = LangEnglish.locate_UploadTarget_channelE;
                    otherSetFrm.locate_UploadInterval_lang.Content = LangEnglish.locate_UploadInterval_lang;
                    otherSetFrm.locate_LocationInterval_lang.Content = LangEnglish.locate_LocationInterval_lang;
                    otherSetFrm.locate_OnceUpload_lang.Content = LangEnglish.locate_OnceUpload_lang;

                    // Power mode box with three entries, rebuilt with its selection saved and
                    // restored so the chosen mode is kept.
                    otherSetFrm.PMMODE_lang.Content = LangEnglish.PMMODE_lang;
                    var PMMODE_bak = otherSetFrm.PMMODE.SelectedIndex;
                    otherSetFrm.PMMODE.Items.Clear();
                    otherSetFrm.PMMODE.Items.Add(LangEnglish.PMMODE_lang_item0);
                    otherSetFrm.PMMODE.Items.Add(LangEnglish.PMMODE_lang_item1);
                    otherSetFrm.PMMODE.Items.Add(LangEnglish.PMMODE_lang_item2);
                    otherSetFrm.PMMODE.SelectedIndex = PMMODE_bak;

                    // The pin and UART wake-up boxes both use the shared IsEnable_item pair, so
                    // index 0 and index 1 mean the same choice in both boxes.
                    otherSetFrm.PINWAKEUP_lang.Content = LangEnglish.PINWAKEUP_lang;
                    var PINWAKEUP_bak = otherSetFrm.PINWAKEUP.SelectedIndex;
                    otherSetFrm.PINWAKEUP.Items.Clear();
                    otherSetFrm.PINWAKEUP.Items.Add(LangEnglish.IsEnable_item0);
                    otherSetFrm.PINWAKEUP.Items.Add(LangEnglish.IsEnable_item1);
                    otherSetFrm.PINWAKEUP.SelectedIndex = PINWAKEUP_bak;
                     
                    otherSetFrm.UARTWAKEUP_lang.Content = LangEnglish.UARTWAKEUP_lang;
                    var UARTWAKEUP_bak = otherSetFrm.UARTWAKEUP.SelectedIndex;
                    otherSetFrm.UARTWAKEUP.Items.Clear();
                    otherSetFrm.UARTWAKEUP.Items.Add(LangEnglish.IsEnable_item0);
                    otherSetFrm.UARTWAKEUP.Items.Add(LangEnglish.IsEnable_item1);
                    otherSetFrm.UARTWAKEUP.SelectedIndex = UARTWAKEUP_bak;

                    // The power output box uses the shared YesOrNo pair of texts, again with the
                    // chosen index kept.
                    otherSetFrm.PMPOWEROUT_lang.Content = LangEnglish.PMPOWEROUT_lang;
                    var PMPOWEROUT_bak = otherSetFrm.PMPOWEROUT.SelectedIndex;
                    otherSetFrm.PMPOWEROUT.Items.Clear();
                    otherSetFrm.PMPOWEROUT.Items.Add(LangEnglish.YesOrNo_item0);
                    otherSetFrm.PMPOWEROUT.Items.Add(LangEnglish.YesOrNo_item1);
                    otherSetFrm.PMPOWEROUT.SelectedIndex = PMPOWEROUT_bak;

                    // Heartbeat, auto sleep, wake time and sleep time labels on the other-settings
                    // form.
                    otherSetFrm.PMHEARTBEAT_lang.Content = LangEnglish.PMHEARTBEAT_lang;
                    otherSetFrm.PMAUTOSLEEP_lang.Content = LangEnglish.PMAUTOSLEEP_lang;
                    otherSetFrm.PMWAKETIM_lang.Content = LangEnglish.PMWAKETIM_lang;
                    otherSetFrm.PMSLEEPTIM_lang.Content = LangEnglish.PMSLEEPTIM_lang;

                    // Production server and key labels, then the MQTT SSL certificate verification
                    // mode box, which is rebuilt with three entries and keeps its selection.
                    otherSetFrm.ProductionServer_lang.Content = LangEnglish.ProductionServer_lang;
                    otherSetFrm.ProductionKey_lang.Content = LangEnglish.ProductionKey_lang;
                    otherSetFrm.MQTTSSLCRTVerificationModeLang.Content = LangEnglish.MQTTSSLCRTVerificationModeLang;
                    var MQTTSSLCRTVerificationMode_bak = otherSetFrm.MQTTSSLCRTVerificationMode.SelectedIndex;
                    otherSetFrm.MQTTSSLCRTVerificationMode.Items.Clear ();
                    otherSetFrm.MQTTSSLCRTVerificationMode.Items.Add(LangEnglish.MQTTSSLCRTVerificationMode_item0);
                    otherSetFrm.MQTTSSLCRTVerificationMode.Items.Add(LangEnglish.MQTTSSLCRTVerificationMode_item1);
                    otherSetFrm.MQTTSSLCRTVerificationMode.Items.Add(LangEnglish.MQTTSSLCRTVerificationMode_item2);
                    otherSetFrm.MQTTSSLCRTVerificationMode.SelectedIndex = MQTTSSLCRTVerificationMode_bak;
                    // Labels and browse buttons for the CA certificate, client certificate, secret
                    // key and password. Only their captions change, and anything the user already
                    // picked through them is untouched.
                    otherSetFrm.MQTTSSLCRTCACertLang.Content = LangEnglish.MQTTSSLCRTCACertLang;
                    otherSetFrm.btn_MQTTSSLCRTCACert.Content = LangEnglish.btn_MQTTSSLCRTCACert;
                    otherSetFrm.MQTTSSLCRTClientCertLang.Content = LangEnglish.MQTTSSLCRTClientCertLang;
                    otherSetFrm.btn_MQTTSSLCRTClientCert.Content = LangEnglish.btn_MQTTSSLCRTClientCert;
                    otherSetFrm.MQTTSSLCRTSecretKeyLang.Content = LangEnglish.MQTTSSLCRTSecretKeyLang;
                    otherSetFrm.btn_MQTTSSLCRTSecretKey.Content = LangEnglish.btn_MQTTSSLCRTSecretKey;
                    otherSetFrm.MQTTSSLCRTPasswordLang.Content = LangEnglish.MQTTSSLCRTPasswordLang;
                    otherSetFrm.btn_MQTTSSLCRTPassword.Content = LangEnglish.btn_MQTTSSLCRTPassword;

                    // The other-settings form's own confirm and cancel buttons come last for that
                    // form.
                    otherSetFrm.confirm.Content = LangEnglish.otherFrm_confirm;
                    otherSetFrm.cancel.Content = LangEnglish.otherFrm_cancel;

                    //===================轮询相关========================
                    AddPollChild.Content = LangEnglish.AddPollChild;
                    DelPollChild.Content = LangEnglish.DelPollChild;
                    ClearPollChild.Content = LangEnglish.ClearPollChild;
                    Poll_AutoOptPollingEnabled_lang.Content = LangEnglish.Poll_AutoOptPollingEnabled_lang;

                    var Poll_AutoOptPollingEnabled_bak = Poll_AutoOptPollingEnabled.SelectedIndex;
                    Poll_AutoOptPollingEnabled.Items.Clear();
                    Poll_AutoOptPollingEnabled.Items.Add(LangEnglish.Poll_AutoOptPollingEnabled_item0);
                    Poll_AutoOptPollingEnabled.Items.Add(LangEnglish.Poll_AutoOptPollingEnabled_item1);
                    Poll_AutoOptPollingEnabled.SelectedIndex = Poll_AutoOptPollingEnabled_bak;

                    // Minimum and maximum interval labels and the precision label. The precision
                    // box itself is only patched at one index, as described below.
                    Poll_MinInterval_lang.Content = LangEnglish.Poll_MinInterval_lang;
                    Poll_MaxInterval_lang.Content = LangEnglish.Poll_MaxInterval_lang;
                    Poll_PRECISE_NUM_lang.Content = LangEnglish.Poll_PRECISE_NUM_lang;
                    // Only the ninth precision entry depends on language. The box needs at least
                    // nine items, and this entry reuses the auto polling item-1 text. The
                    // selection is saved and put back around this write.
                    var Poll_PRECISE_NUM_bak = Poll_PRECISE_NUM.SelectedIndex;
                    Poll_PRECISE_NUM.Items[8]= LangEnglish.Poll_AutoOptPollingEnabled_item1;
                    Poll_PRECISE_NUM.SelectedIndex = Poll_PRECISE_NUM_bak;

                    // Only the first JSON format entry is language text. It is replaced in place,
                    // so the box must hold at least one entry, and the saved index is set again
                    // after the write.
                    Poll_JsonFormat_lang.Content = LangEnglish.Poll_JsonFormat_lang;
                    var Poll_JsonFormat_bak = Poll_JsonFormat.SelectedIndex;
                    Poll_JsonFormat.Items[0] = LangEnglish.Poll_JsonFormat_item0;
                    Poll_JsonFormat.SelectedIndex = Poll_JsonFormat_bak;

                    // Labels for full polling interval, per-message interval and upload interval.
                    Poll_FullPollingInterval_lang.Content = LangEnglish.Poll_FullPollingInterval_lang;
                    Poll_EachMessageInterval_lang.Content = LangEnglish.Poll_EachMessageInterval_lang;
                    Poll_UploadInterval_lang.Content = LangEnglish.Poll_UploadInterval_lang;

                    // Poll warning box rebuilt with three entries, keeping the user's chosen
                    // index.
                    Poll_POLLWARN_lang.Content = LangEnglish.Poll_POLLWARN_lang;
                    var Poll_POLLWARN_bak = Poll_POLLWARN.SelectedIndex;
                    Poll_POLLWARN.Items.Clear();
                    Poll_POLLWARN.Items.Add(LangEnglish.Poll_POLLWARN_item0);
                    Poll_POLLWARN.Items.Add(LangEnglish.Poll_POLLWARN_item1);
                    Poll_POLLWARN.Items.Add(LangEnglish.Poll_POLLWARN_item2);
                    Poll_POLLWARN.SelectedIndex = Poll_POLLWARN_bak;

                    Poll_Timeout_lang.Content = LangEnglish.Poll_Timeout_lang;

                    // Timeout label, then the poll error value box, rebuilt with three entries the
                    // same way.
                    Poll_POLLERRVALUE_lang.Content = LangEnglish.Poll_POLLERRVALUE_lang;
                    var Poll_POLLERRVALUE_bak = Poll_POLLERRVALUE.SelectedIndex;
                    Poll_POLLERRVALUE.Items.Clear();
                    Poll_POLLERRVALUE.Items.Add(LangEnglish.Poll_POLLERRVALUE_item0);
                    Poll_POLLERRVALUE.Items.Add(LangEnglish.Poll_POLLERRVALUE_item1);
                    Poll_POLLERRVALUE.Items.Add(LangEnglish.Poll_POLLERRVALUE_item2);
                    Poll_POLLERRVALUE.SelectedIndex = Poll_POLLERRVALUE_bak;

                    // Custom JSON setting label and its button, which leads to the form in
                    // pollCustomFrm.
                    PollCustomJsonSet_lang.Content = LangEnglish.PollCustomJsonSet_lang;
                    PollCustomJsonSet.Content = LangEnglish.PollCustomJsonSet;

                    // Headers of the pollChilds_* elements, one per field of a poll child entry:
                    // id, slave address, code, register address, variable type, warn minimum and
                    // maximum, replacement key and value, and key-value template.
                    pollChilds_Id_lang.Header = LangEnglish.pollChilds_Id_lang;
                    pollChilds_SlaveAddr_lang.Header = LangEnglish.pollChilds_SlaveAddr_lang;
                    pollChilds_Code_lang.Header = LangEnglish.pollChilds_Code_lang;
                    pollChilds_RegisterAddress_lang.Header = LangEnglish.pollChilds_RegisterAddress_lang;
                    pollChilds_VariableType_lang.Header = LangEnglish.pollChilds_VariableType_lang;
                    pollChilds_Warm_Min_lang.Header = LangEnglish.pollChilds_Warm_Min_lang;
                    pollChilds_Warm_Max_lang.Header = LangEnglish.pollChilds_Warm_Max_lang;
                    pollChilds_ReplacementKey_lang.Header = LangEnglish.pollChilds_ReplacementKey_lang;
                    pollChilds_ReplacementVal_lang.Header = LangEnglish.pollChilds_ReplacementVal_lang;
                    pollChilds_KeyValueTemplate_lang.Header = LangEnglish.pollChilds_KeyValueTemplate_lang;

                    // Confirm and cancel buttons for poll child edits on the main window.
                    btn_pollChilds_confirm.Content = LangEnglish.btn_pollChilds_confirm;
                    btn_pollChilds_cancel.Content = LangEnglish.btn_pollChilds_cancel;

                    // The custom poll form in pollCustomFrm is also written without a null check
                    // here, so it has to exist too. The null check for it only comes after the
                    // branches, where the form is hidden.
                    pollCustomFrm.UploadFormat.Content = LangEnglish.pollCustomUploadFormat;
                    pollCustomFrm.btn_confirm.Content = LangEnglish.pollCustombtn_pollChilds_confirm;
                    pollCustomFrm.btn_cancel.Content = LangEnglish.pollCustombtn_pollChilds_cancel;
                    // The status label and the stop button get their new captions here.
                    status_.Content = LangEnglish.lang_ui_param362;
                    stopOpera.Content = LangEnglish.stopOpera;

                    //upgFrm
                    if (upgFrm != null)
                    {
                        // The upgrade form is only translated when upgFrm is not null. When it is
                        // null, these nine captions are skipped with no error.
                        upgFrm.upg_file_lang.Content = LangEnglish.upg_frm_upg_file_lang;
                        upgFrm.BtnBrowerUpgFileUrl.Content = LangEnglish.upg_frm_BtnBrowerUpgFileUrl;
                        upgFrm.upg_FileSize_lang.Content = LangEnglish.upg_frm_upg_FileSize_lang;
                        upgFrm.cb_default_set.Content = LangEnglish.upg_frm_cb_default_set;
                        upgFrm.cb_isATCodeUse.Content = LangEnglish.upg_frm_cb_isATCodeUse;
                        upgFrm.upg_EackPagSize_lang.Content = LangEnglish.upg_frm_upg_EackPagSize_lang;
                        upgFrm.btn_upg.Content = LangEnglish.upg_frm_btn_upg;
                        upgFrm.btn_stop_upg.Content = LangEnglish.upg_frm_btn_stop_upg;
                        upgFrm.lb_status.Content = LangEnglish.upg_frm_lb_status;
                    }
                    
                    // The window title is built as the language's title text, one space, then
                    // UtilParam.ver. For example, title text T and version text V give "T V", so
                    // the version suffix is kept across switches.
                    viewModel.Title = LangEnglish.title + " " + UtilParam.ver;


                }
                else if (UtilParam.lang.Equals("en"))
                {
                    // Mirror of the branch above for going from English to Chinese. The flag is
                    // again written first, so a failure later on leaves lang set to "cn".
                    UtilParam.lang = "cn";
                    // The Chinese menu item is disabled now that Chinese is active, leaving only
                    // English selectable.
                    lang_cn.IsEnabled = false;
                    lang_en.IsEnabled = true;
                    menu_dev.Header = LangChinese.menu_dev;
                    menu_about.Header = LangChinese.menu_about;
                    menu_dev_upg.Header = LangChinese.menu_dev_upg;
                    lang_con_uart_com.Content = LangChinese.con_uart_com;
                    lang_con_uart_baud.Content = LangChinese.con_uart_baud;
                    lang_con_uart_databit.Content = LangChinese.con_uart_databit;
                    lang_con_uart_priay.Content = LangChinese.con_uart_priay;
                    lang_con_uart_stopbit.Content = LangChinese.con_uart_stopbit;
                    // Same text-based state test as in the English branch. The open text of either
                    // language maps to the Chinese open text, and any other text maps to the
                    // Chinese close text.
                    if (btn_con_text.Text.Equals(LangChinese.btn_open) || btn_con_text.Text.Equals(LangEnglish.btn_open)){
                        btn_con_text.Text = LangChinese.btn_open;
                    }else {
                        btn_con_text.Text = LangChinese.btn_close_com;
                    }
                    
                    devManage.Header = LangChinese.devManageHeader;
                    lang_dev_model.Content = LangChinese.lang_dev_model;
                    lang_dev_boot.Content = LangChinese.lang_dev_boot;
                    lang_dev_signal.Content = LangChinese.lang_dev_signal;
                    Channel_Select.Header = LangChinese.channel_select;
                    channel_param_set_scorll_title.Header = LangChinese.channel_param_set;
                    UartParamSet.Header = LangChinese.uartParamSet;
                    ADvanced.Header = LangChinese.ADvanced;
                    ExecutionCommandandPrompt.Header = LangChinese.ExecutionCommandandPrompt;
                    IsSendNewLine.Content = LangChinese.IsSendNewLine;
                    rb_channel_a.Content = LangChinese.channel_a;
                    rb_channel_b.Content = LangChinese.channel_b;
                    rb_channel_c.Content = LangChinese.channel_c;
                    rb_channel_d.Content = LangChinese.channel_d;
                    rb_channel_e.Content = LangChinese.channel_e_zq;
                    lang_work_mode.Content = LangChinese.work_mode;
                    lang_channel_reflash_btn.Content = LangChinese.channel_reflash_btn;
                    // Only the first channel work mode entry is patched, with the selected index
                    // kept around the write. The box must hold at least one entry.
                    var tmp2 = channel_mode_sel.SelectedIndex;
                    channel_mode_sel.Items[0] = LangChinese.work_mode_sel_item0;
                    channel_mode_sel.SelectedIndex = tmp2;
                    lang_channel_param_set_diable.Content = LangChinese.channel_param_set_diable;
                    lang_set_com_baud.Content = LangChinese.lang_set_com_baud;
                    lang_set_com_databit.Content = LangChinese.lang_set_com_databit;
                    lang_set_com_priay.Content = LangChinese.lang_set_com_priay;
                    lang_set_com_stopbit.Content = LangChinese.lang_set_com_stopbit;
                    lang_set_com_packlen.Content = LangChinese.lang_set_com_packlen;
                    lang_set_com_packtime.Content = LangChinese.lang_set_com_packtime;
                    lang_apn_set.Content = LangChinese.lang_apn_set;

                    // 定位设置
                    locate_Enable.Content = LangChinese.locate_Enable;
                    LocationSet.Content = LangChinese.LocationSet;

                    // 串口数据缓冲设置
                    serialPortDataBufferEnable.Content = LangChinese.serialPortDataBufferEnable;
                    serialPortDataBufferSet.Content = LangChinese.serialPortDataBufferSet;

                    // rssiSet
                    lang_rssi.Content = LangChinese.lang_rssi;
                    lang_rssi_tip.Text = LangChinese.lang_rssi_tip;

                    // simSet
                    lang_sim_use_mode.Content = LangChinese.lang_sim_use_mode;
                    // The three SIM use mode entries are overwritten at indexes 0 to 2, so at
                    // least three must already exist. The selection is restored after the writes.
                    var tmpUseMode = sim_use_mode.SelectedIndex;
                    sim_use_mode.Items[0] = LangChinese.sim_use_mode_item_0;
                    sim_use_mode.Items[1] = LangChinese.sim_use_mode_item_1;
                    sim_use_mode.Items[2] = LangChinese.sim_use_mode_item_2;
                    sim_use_mode.SelectedIndex = tmpUseMode;

                    //轮询设置
                    lang_poll.Content = LangChinese.lang_poll;
                    // Both work mode entries are patched in place and the selection is restored.
                    var tmpWorkMode = WorkMode.SelectedIndex;
                    WorkMode.Items[0] = LangChinese.WorkMode_item_0;
                    WorkMode.Items[1] = LangChinese.WorkMode_item_1;
                    WorkMode.SelectedIndex = tmpWorkMode;
                    PollEnableSet.Content = LangChinese.PollEnableSet;

                    //透传协议
                    SdpEnable.Content = LangChinese.SdpEnable;
                    NetATEnable.Content = LangChinese.NetATEnable;
                    UartATEnable.Content = LangChinese.UartATEnable;

                    //按钮文字
                    lang_btn_getParam.Text = LangChinese.lang_btn_getParam;
                    lang_btn_setParam.Text = LangChinese.lang_btn_setParam;
                    lang_btn_begin_set.Text = LangChinese.lang_btn_begin_set;
                    lang_btn_reset.Text = LangChinese.lang_btn_reset;
                    btn_sel_imei.Content = LangChinese.btn_sel_imei;
                    btn_sel_singal.Content = LangChinese.btn_sel_singal;
                    btn_sel_base.Content = LangChinese.btn_sel_base;
                    btn_end_set.Content = LangChinese.btn_end_set;
                    btn_pmconf.Content = LangChinese.btn_pmconf;
                    btn_importSet.Content = LangChinese.btn_importSet;
                    btn_exportSet.Content = LangChinese.btn_exportSet;
                    btn_default.Content = LangChinese.btn_default_;

                    //调试数据区
                    btn_cust_send.Content = LangChinese.btn_cust_send;
                    lang_send_text.Content = LangChinese.lang_send_text;
                    btn_send_clear.Content = LangChinese.btn_send_clear;
                    btn_reset_cnt.Content = LangChinese.btn_reset_cnt;
                    debug_rec_save.Content = LangChinese.debug_rec_save;
                    debug_rec_scroll.Content = LangChinese.debug_rec_scroll;
                    debug_rec_scroll_pause.Content = LangChinese.debug_rec_scroll_pause;
                    btn_clearRevData.Content = LangChinese.btn_clearRevData;
                    timestap_sel.Content = LangChinese.timestap_sel;
                    lang_rev.Content = LangChinese.lang_rev;

                    // The receive log is reset here as in the English branch: blocks cleared,
                    // countLine set to 0 and the ring buffer emptied. The Chinese readme then
                    // becomes its only content.
                    debug_rec_txt.Document.Blocks.Clear();
                    countLine = 0;
                    UtilParam.ringBufferDebugRecord.Clear();
                    UIUtil.AddDebugText(LangChinese.debug_readme, Brushes.Black);

                    zaldetecCloudUseCtrDescribe.Content = LangChinese.zaldetecCloudUseCtrDescribe;
                    zaldetecCloudUseCtrDescribeT.Text = LangChinese.zaldetecCloudUseCtrDescribeT;
                    zaldetecCloudUseCtrDescribeTZ.Content = LangChinese.zaldetecCloudUseCtrDescribeTZ;

                    // websocket
                    websocket_cust_set_head.Text = LangChinese.websocket_cust_set_head;
                    websocket_PackType.Content = LangChinese.websocket_PackType;
                    websocket_MainUrl.Content = LangChinese.websocket_MainUrl;
                    websocket_Status.Content = LangChinese.websocket_Status;
                    WebsocketStatus.Content = LangChinese.WebsocketStatus;
                    websocket_backup_set.Text = LangChinese.websocket_backup_set;
                    websocket_backup_url.Content = LangChinese.websocket_backup_url;
                    WebsocketMainUrlEnable.Content = LangChinese.WebsocketMainUrlEnable;

                    //http
                    http_cust_set.Text = LangChinese.http_cust_set;
                    http_ServerIp.Content = LangChinese.http_ServerIp;
                    http_ServerPort.Content = LangChinese.http_ServerPort;
                    http_Method.Content = LangChinese.http_Method;
                    http_HeadMode.Content = LangChinese.http_HeadMode;
                    http_TimeOut.Content = LangChinese.http_TimeOut;
                    http_Status.Content = LangChinese.http_Status;
                    HttpHStatus.Content = LangChinese.HttpHStatus;
                    http_backup_set.Text = LangChinese.http_backup_set;
                    HttpHBackupEnable.Content = LangChinese.HttpHBackupEnable;
                    http_BackUpServerIp.Content = LangChinese.http_BackUpServerIp;
                    http_BackUpServerPort.Content = LangChinese.http_BackUpServerPort;
                    // HTTP head mode rebuild: save the index, clear, add both Chinese entries,
                    // restore the index.
                    var http_HeadMode_bak = HttpHeadMode.SelectedIndex;
                    HttpHeadMode.Items.Clear();
                    HttpHeadMode.Items.Add(LangChinese.HttpHeadMode_item0);
                    HttpHeadMode.Items.Add(LangChinese.HttpHeadMode_item1);
                    HttpHeadMode.SelectedIndex = http_HeadMode_bak;

                    //tcp
                    tcp_cust_set.Text = LangChinese.tcp_cust_set;
                    tcp_ConType.Content = LangChinese.tcp_ConType;
                    tcp_TargetAddr.Content = LangChinese.tcp_TargetAddr;
                    tcp_TargetPort.Content = LangChinese.tcp_TargetPort;
                    tcp_HttpStatus.Content = LangChinese.tcp_HttpStatus;
                    HttpStatus.Content = LangChinese.HttpStatus;
                    tcp_keep_con_param.Text = LangChinese.tcp_keep_con_param;
                    HttpKLEnable.Content = LangChinese.HttpKLEnable;
                    tcp_KLIdleTimeInSeconds.Content = LangChinese.tcp_KLIdleTimeInSeconds;
                    tcp_SendInterval.Content = LangChinese.tcp_SendInterval;
                    tcp_SendCount.Content = LangChinese.tcp_SendCount;
                    tcp_backup_set.Text = LangChinese.tcp_backup_set;
                    HttpBackupEnable.Content = LangChinese.HttpBackupEnable;
                    tcp_BackUpTargetAddr.Content = LangChinese.tcp_BackUpTargetAddr;
                    tcp_BackUpTargetPort.Content = LangChinese.tcp_BackUpTargetPort;
                    tcp_BackUpConType.Content = LangChinese.tcp_BackUpConType;

                    //注册包及跳转包设置
                    regPackAndJumpSet_T.Text = LangChinese.regPackAndJumpSet_T;
                    regPackAndJumpSet_Enable.Content = LangChinese.regPackAndJumpSet_Enable;
                    RegisterPackEnable.Content = LangChinese.RegisterPackEnable;
                    regPackAndJumpSet_SendType.Content = LangChinese.regPackAndJumpSet_SendType;
                    regPackAndJumpSet_DataType.Content = LangChinese.regPackAndJumpSet_DataType;
                    regPackAndJumpSet_RegisterData.Content = LangChinese.regPackAndJumpSet_RegisterData;
                    regPackAndJumpSet_JumpPack.Content = LangChinese.regPackAndJumpSet_JumpPack;
                    JumpPackEnable.Content = LangChinese.JumpPackEnable;
                    regPackAndJumpSet_JumpSendType.Content = LangChinese.regPackAndJumpSet_JumpSendType;
                    regPackAndJumpSet_SendInterval.Content = LangChinese.regPackAndJumpSet_SendInterval;
                    regPackAndJumpSet_JumpDataType.Content = LangChinese.regPackAndJumpSet_JumpDataType;
                    regPackAndJumpSet_JumpData.Content = LangChinese.regPackAndJumpSet_JumpData;

                    //其他配置
                    OtherSetT.Text = LangChinese.OtherSetT;
                    OtherSetT2.Content = LangChinese.OtherSetT2;
                    OtherSetT3.Text = LangChinese.OtherSetT3;
                    MQTTSSLENSet.Content = LangChinese.MQTTSSLENSet;
                    // The channel info send box is rebuilt with two Chinese entries and its
                    // selection kept.
                    var channel_send_info_enable_bak = channel_send_info_enable.SelectedIndex;
                    channel_send_info_enable.Items.Clear();
                    channel_send_info_enable.Items.Add(LangChinese.channel_send_info_enable_item0);
                    channel_send_info_enable.Items.Add(LangChinese.channel_send_info_enable_item1);
                    channel_send_info_enable.SelectedIndex = channel_send_info_enable_bak;

                    //mqtt
                    mqtt_mode_mqtt_t.Text = LangChinese.mqtt_mode_mqtt_t_str;
                    mqtt_ServerIp.Content = LangChinese.mqtt_ServerIp;
                    mqtt_ServerPort.Content = LangChinese.mqtt_ServerPort;
                    mqtt_con_status_t.Content = LangChinese.mqtt_con_status_t;
                    MqttStatus.Content = LangChinese.MqttStatus;
                    mqtt_sub_set_t.Text = LangChinese.mqtt_sub_set_t;
                    MQTTSUB1Switch.Content = LangChinese.MQTTSUB1Switch;
                    MQTTSUB1Status.Content = LangChinese.MQTTSUB1Status;
                    MQTTSUB2Switch.Content = LangChinese.MQTTSUB2Switch;
                    MQTTSUB2Status.Content = LangChinese.MQTTSUB2Status;
                    MQTTSUB3Switch.Content = LangChinese.MQTTSUB3Switch;
                    MQTTSUB3Status.Content = LangChinese.MQTTSUB3Status;
                    MQTTSUB4Switch.Content = LangChinese.MQTTSUB4Switch;
                    MQTTSUB4Status.Content = LangChinese.MQTTSUB4Status;
                    mqtt_pub_set_t.Text = LangChinese.mqtt_pub_set_t;
                    MQTTPUB1Switch.Content = LangChinese.MQTTPUB1Switch;
                    mqtt_MQTTPUB1Reserve_t.Content = LangChinese.mqtt_MQTTPUB1Reserve_t;
                    MQTTPUB2Switch.Content = LangChinese.MQTTPUB2Switch;
                    mqtt_MQTTPUB2Reserve_t.Content = LangChinese.mqtt_MQTTPUB2Reserve_t;
                    MQTTPUB3Switch.Content = LangChinese.MQTTPUB3Switch;

                    // All five reserve boxes, publish one to four and will, take the same pair of
                    // mqtt_MQTTPUB1Reserve item texts, each keeping its own saved index.
                    var MQTTPUB1Reserve_bak = MQTTPUB1Reserve.SelectedIndex;
                    MQTTPUB1Reserve.Items.Clear();
                    MQTTPUB1Reserve.Items.Add(LangChinese.mqtt_MQTTPUB1Reserve_item0);
                    MQTTPUB1Reserve.Items.Add(LangChinese.mqtt_MQTTPUB1Reserve_item1);
                    MQTTPUB1Reserve.SelectedIndex = MQTTPUB1Reserve_bak;

                    var MQTTPUB2Reserve_bak = MQTTPUB2Reserve.SelectedIndex;
                    MQTTPUB2Reserve.Items.Clear();
                    MQTTPUB2Reserve.Items.Add(LangChinese.mqtt_MQTTPUB1Reserve_item0);
                    MQTTPUB2Reserve.Items.Add(LangChinese.mqtt_MQTTPUB1Reserve_item1);
                    MQTTPUB2Reserve.SelectedIndex = MQTTPUB2Reserve_bak;

                    var MQTTPUB3Reserve_bak = MQTTPUB3Reserve.SelectedIndex;
                    MQTTPUB3Reserve.Items.Clear();
                    MQTTPUB3Reserve.Items.Add(LangChinese.mqtt_MQTTPUB1Reserve_item0);
                    MQTTPUB3Reserve.Items.Add(LangChinese.mqtt_MQTTPUB1Reserve_item1);
                    MQTTPUB3Reserve.SelectedIndex = MQTTPUB3Reserve_bak;

                    var MQTTPUB4Reserve_bak = MQTTPUB4Reserve.SelectedIndex;
                    MQTTPUB4Reserve.Items.Clear();
                    MQTTPUB4Reserve.Items.Add(LangChinese.mqtt_MQTTPUB1Reserve_item0);
                    MQTTPUB4Reserve.Items.Add(LangChinese.mqtt_MQTTPUB1Reserve_item1);
                    MQTTPUB4Reserve.SelectedIndex = MQTTPUB4Reserve_bak;

                    var MQTTWILLReserve_bak = MQTTWILLReserve.SelectedIndex;
                    MQTTWILLReserve.Items.Clear();
                    MQTTWILLReserve.Items.Add(LangChinese.mqtt_MQTTPUB1Reserve_item0);
                    MQTTWILLReserve.Items.Add(LangChinese.mqtt_MQTTPUB1Reserve_item1);
                    MQTTWILLReserve.SelectedIndex = MQTTWILLReserve_bak;

                    mqtt_MQTTPUB3Reserve_t.Content = LangChinese.mqtt_MQTTPUB3Reserve_t;
                    MQTTPUB4Switch.Content = LangChinese.MQTTPUB4Switch;
                    mqtt_MQTTPUB4Reserve_t.Content = LangChinese.mqtt_MQTTPUB4Reserve_t;
                    mqtt_MQTTWILL_t.Text = LangChinese.mqtt_MQTTWILL_t;
                    MQTTWILLSwitch.Content = LangChinese.MQTTWILLSwitch;
                    mqtt_MQTTWILLTheme_t.Content = LangChinese.mqtt_MQTTWILLTheme_t;
                    mqtt_MQTTWILLContent_t.Content = LangChinese.mqtt_MQTTWILLContent_t;
                    mqtt_MQTTWILLReserve_t.Content = LangChinese.mqtt_MQTTWILLReserve_t;
                    MqttBackupEnable.Content = LangChinese.MqttBackupEnable;
                    mqtt_MQTTBackUpSetParam_t.Text = LangChinese.mqtt_MQTTBackUpSetParam_t;
                    mqtt_MQTTBackUpServerIp_t.Content = LangChinese.mqtt_MQTTBackUpServerIp_t;
                    mqtt_MqttBackUpServerPort_t.Content = LangChinese.mqtt_MqttBackUpServerPort_t;
                    MQTTPUB4Switch.Content = LangChinese.MQTTPUB4Switch;

                    //apn
                    apn_AccessPoint_lang.Content = LangChinese.apn_AccessPoint_lang;
                    apn_UserName_lang.Content = LangChinese.apn_UserName_lang;
                    apn_Pwd_lang.Content = LangChinese.apn_Pwd_lang;
                    apn_Type_lang.Content = LangChinese.apn_Type_lang;
                    // APN type and private network boxes are rebuilt with three and two Chinese
                    // entries, each with its selection kept.
                    var ApnType_bak = ApnType.SelectedIndex;
                    ApnType.Items.Clear();
                    ApnType.Items.Add(LangChinese.apn_Type_lang_item0);
                    ApnType.Items.Add(LangChinese.apn_Type_lang_item1);
                    ApnType.Items.Add(LangChinese.apn_Type_lang_item2);
                    ApnType.SelectedIndex = ApnType_bak;
                    apn_IsPrivateNetwork_lang.Content = LangChinese.apn_IsPrivateNetwork_lang;
                    var ApnIsPrivateNetwork_bak = ApnIsPrivateNetwork.SelectedIndex;
                    ApnIsPrivateNetwork.Items.Clear();
                    ApnIsPrivateNetwork.Items.Add(LangChinese.apn_IsPrivateNetwork_lang_item0);
                    ApnIsPrivateNetwork.Items.Add(LangChinese.apn_IsPrivateNetwork_lang_item1);
                    ApnIsPrivateNetwork.SelectedIndex = ApnIsPrivateNetwork_bak;

                    //Other
                    otherSetFrm.serialPortDataBufferCount_lang.Content = LangChinese.serialPortDataBufferCount_lang;
                    otherSetFrm.serialPortDataBufferSendInterval_lang.Content = LangChinese.serialPortDataBufferSendInterval_lang;

                    otherSetFrm.locate_UploadTarget_lang.Content = LangChinese.locate_UploadTarget_lang;
                    otherSetFrm.locate_UploadTarget_Uart.Content = LangChinese.locate_UploadTarget_Uart;
                    otherSetFrm.locate_UploadTarget_channelA.Content = LangChinese.locate_UploadTarget_channelA;
                    otherSetFrm.locate_UploadTarget_channelB.Content = LangChinese.locate_UploadTarget_channelB;
                    otherSetFrm.locate_UploadTarget_channelC.Content = LangChinese.locate_UploadTarget_channelC;
                    otherSetFrm.locate_UploadTarget_channelD.Content = LangChinese.locate_UploadTarget_channelD;
                    otherSetFrm.locate_UploadTarget_channelE.Content = LangChinese.locate_UploadTarget_channelE;
                    otherSetFrm.locate_UploadInterval_lang.Content = LangChinese.locate_UploadInterval_lang;
                    otherSetFrm.locate_LocationInterval_lang.Content = LangChinese.locate_LocationInterval_lang;
                    otherSetFrm.locate_OnceUpload_lang.Content = LangChinese.locate_OnceUpload_lang;


                    // Power mode box rebuilt with three Chinese entries, keeping the chosen index.
                    otherSetFrm.PMMODE_lang.Content = LangChinese.PMMODE_lang;
                    var PMMODE_bak = otherSetFrm.PMMODE.SelectedIndex;
                    otherSetFrm.PMMODE.Items.Clear();
                    otherSetFrm.PMMODE.Items.Add(LangChinese.PMMODE_lang_item0);
                    otherSetFrm.PMMODE.Items.Add(LangChinese.PMMODE_lang_item1);
                    otherSetFrm.PMMODE.Items.Add(LangChinese.PMMODE_lang_item2);
                    otherSetFrm.PMMODE.SelectedIndex = PMMODE_bak;

                    // The pin and UART wake-up boxes use the shared IsEnable_item texts, and the
                    // power output box uses YesOrNo_item.
                    otherSetFrm.PINWAKEUP_lang.Content = LangChinese.PINWAKEUP_lang;
                    var PINWAKEUP_bak = otherSetFrm.PINWAKEUP.SelectedIndex;
                    otherSetFrm.PINWAKEUP.Items.Clear();
                    otherSetFrm.PINWAKEUP.Items.Add(LangChinese.IsEnable_item0);
                    otherSetFrm.PINWAKEUP.Items.Add(LangChinese.IsEnable_item1);
                    otherSetFrm.PINWAKEUP.SelectedIndex = PINWAKEUP_bak;

                    otherSetFrm.UARTWAKEUP_lang.Content = LangChinese.UARTWAKEUP_lang;
                    var UARTWAKEUP_bak = otherSetFrm.UARTWAKEUP.SelectedIndex;
                    otherSetFrm.UARTWAKEUP.Items.Clear();
                    otherSetFrm.UARTWAKEUP.Items.Add(LangChinese.IsEnable_item0);
                    otherSetFrm.UARTWAKEUP.Items.Add(LangChinese.IsEnable_item1);
                    otherSetFrm.UARTWAKEUP.SelectedIndex = UARTWAKEUP_bak;

                    otherSetFrm.PMPOWEROUT_lang.Content = LangChinese.PMPOWEROUT_lang;
                    var PMPOWEROUT_bak = otherSetFrm.PMPOWEROUT.SelectedIndex;
                    otherSetFrm.PMPOWEROUT.Items.Clear();
                    otherSetFrm.PMPOWEROUT.Items.Add(LangChinese.YesOrNo_item0);
                    otherSetFrm.PMPOWEROUT.Items.Add(LangChinese.YesOrNo_item1);
                    otherSetFrm.PMPOWEROUT.SelectedIndex = PMPOWEROUT_bak;

                    otherSetFrm.PMHEARTBEAT_lang.Content = LangChinese.PMHEARTBEAT_lang;
                    otherSetFrm.PMAUTOSLEEP_lang.Content = LangChinese.PMAUTOSLEEP_lang;
                    otherSetFrm.PMWAKETIM_lang.Content = LangChinese.PMWAKETIM_lang;
                    otherSetFrm.PMSLEEPTIM_lang.Content = LangChinese.PMSLEEPTIM_lang;

                    otherSetFrm.ProductionServer_lang.Content = LangChinese.ProductionServer_lang;
                    otherSetFrm.ProductionKey_lang.Content = LangChinese.ProductionKey_lang;
                    otherSetFrm.MQTTSSLCRTVerificationModeLang.Content = LangChinese.MQTTSSLCRTVerificationModeLang;
                    // SSL verification mode box rebuilt with three Chinese entries, keeping its
                    // index.
                    var MQTTSSLCRTVerificationMode_bak = otherSetFrm.MQTTSSLCRTVerificationMode.SelectedIndex;
                    otherSetFrm.MQTTSSLCRTVerificationMode.Items.Clear();
                    otherSetFrm.MQTTSSLCRTVerificationMode.Items.Add(LangChinese.MQTTSSLCRTVerificationMode_item0);
                    otherSetFrm.MQTTSSLCRTVerificationMode.Items.Add(LangChinese.MQTTSSLCRTVerificationMode_item1);
                    otherSetFrm.MQTTSSLCRTVerificationMode.Items.Add(LangChinese.MQTTSSLCRTVerificationMode_item2);
                    otherSetFrm.MQTTSSLCRTVerificationMode.SelectedIndex = MQTTSSLCRTVerificationMode_bak;
                    otherSetFrm.MQTTSSLCRTCACertLang.Content = LangChinese.MQTTSSLCRTCACertLang;
                    otherSetFrm.btn_MQTTSSLCRTCACert.Content = LangChinese.btn_MQTTSSLCRTCACert;
                    otherSetFrm.MQTTSSLCRTClientCertLang.Content = LangChinese.MQTTSSLCRTClientCertLang;
                    otherSetFrm.btn_MQTTSSLCRTClientCert.Content = LangChinese.btn_MQTTSSLCRTClientCert;
                    otherSetFrm.MQTTSSLCRTSecretKeyLang.Content = LangChinese.MQTTSSLCRTSecretKeyLang;
                    otherSetFrm.btn_MQTTSSLCRTSecretKey.Content = LangChinese.btn_MQTTSSLCRTSecretKey;
                    otherSetFrm.MQTTSSLCRTPasswordLang.Content = LangChinese.MQTTSSLCRTPasswordLang;
                    otherSetFrm.btn_MQTTSSLCRTPassword.Content = LangChinese.btn_MQTTSSLCRTPassword;

                    otherSetFrm.confirm.Content = LangChinese.otherFrm_confirm;
                    otherSetFrm.cancel.Content = LangChinese.otherFrm_cancel;

                    //===================轮询相关========================
                    AddPollChild.Content = LangChinese.AddPollChild;
                    DelPollChild.Content = LangChinese.DelPollChild;
                    ClearPollChild.Content = LangChinese.ClearPollChild;
                    Poll_AutoOptPollingEnabled_lang.Content = LangChinese.Poll_AutoOptPollingEnabled_lang;

                    // Auto-optimize poll box rebuilt with two Chinese entries and its selection
                    // kept.
                    var Poll_AutoOptPollingEnabled_bak = Poll_AutoOptPollingEnabled.SelectedIndex;
                    Poll_AutoOptPollingEnabled.Items.Clear();
                    Poll_AutoOptPollingEnabled.Items.Add(LangChinese.Poll_AutoOptPollingEnabled_item0);
                    Poll_AutoOptPollingEnabled.Items.Add(LangChinese.Poll_AutoOptPollingEnabled_item1);
                    Poll_AutoOptPollingEnabled.SelectedIndex = Poll_AutoOptPollingEnabled_bak;


                    Poll_MinInterval_lang.Content = LangChinese.Poll_MinInterval_lang;
                    Poll_MaxInterval_lang.Content = LangChinese.Poll_MaxInterval_lang;
                    Poll_PRECISE_NUM_lang.Content = LangChinese.Poll_PRECISE_NUM_lang;
                    // Only the ninth precision entry is switched, with its selection kept around
                    // it.
                    var Poll_PRECISE_NUM_bak = Poll_PRECISE_NUM.SelectedIndex;
                    Poll_PRECISE_NUM.Items[8] = LangChinese.Poll_AutoOptPollingEnabled_item1;
                    Poll_PRECISE_NUM.SelectedIndex = Poll_PRECISE_NUM_bak;

                    Poll_JsonFormat_lang.Content = LangChinese.Poll_JsonFormat_lang;
                    // Only the first JSON format entry changes, with the selection saved before
                    // and set again after.
                    var Poll_JsonFormat_bak = Poll_JsonFormat.SelectedIndex;
                    Poll_JsonFormat.Items[0] = LangChinese.Poll_JsonFormat_item0;
                    Poll_JsonFormat.SelectedIndex = Poll_JsonFormat_bak;




                    Poll_FullPollingInterval_lang.Content = LangChinese.Poll_FullPollingInterval_lang;
                    Poll_EachMessageInterval_lang.Content = LangChinese.Poll_EachMessageInterval_lang;
                    Poll_UploadInterval_lang.Content = LangChinese.Poll_UploadInterval_lang;

                    Poll_POLLWARN_lang.Content = LangChinese.Poll_POLLWARN_lang;
                    // Poll warning and error value boxes are each rebuilt with three Chinese
                    // entries, keeping their indexes.
                    var Poll_POLLWARN_bak = Poll_POLLWARN.SelectedIndex;
                    Poll_POLLWARN.Items.Clear();
                    Poll_POLLWARN.Items.Add(LangChinese.Poll_POLLWARN_item0);
                    Poll_POLLWARN.Items.Add(LangChinese.Poll_POLLWARN_item1);
                    Poll_POLLWARN.Items.Add(LangChinese.Poll_POLLWARN_item2);
                    Poll_POLLWARN.SelectedIndex = Poll_POLLWARN_bak;

                    Poll_Timeout_lang.Content = LangChinese.Poll_Timeout_lang;

                    Poll_POLLERRVALUE_lang.Content = LangChinese.Poll_POLLERRVALUE_lang;
                    var Poll_POLLERRVALUE_bak = Poll_POLLERRVALUE.SelectedIndex;
                    Poll_POLLERRVALUE.Items.Clear();
                    Poll_POLLERRVALUE.Items.Add(LangChinese.Poll_POLLERRVALUE_item0);
                    Poll_POLLERRVALUE.Items.Add(LangChinese.Poll_POLLERRVALUE_item1);
                    Poll_POLLERRVALUE.Items.Add(LangChinese.Poll_POLLERRVALUE_item2);
                    Poll_POLLERRVALUE.SelectedIndex = Poll_POLLERRVALUE_bak;

                    PollCustomJsonSet_lang.Content = LangChinese.PollCustomJsonSet_lang;
                    PollCustomJsonSet.Content = LangChinese.PollCustomJsonSet;

                    // Poll child field headers in Chinese, matching the set written in the English
                    // branch.
                    pollChilds_Id_lang.Header = LangChinese.pollChilds_Id_lang;
                    pollChilds_SlaveAddr_lang.Header = LangChinese.pollChilds_SlaveAddr_lang;
                    pollChilds_Code_lang.Header = LangChinese.pollChilds_Code_lang;
                    pollChilds_RegisterAddress_lang.Header = LangChinese.pollChilds_RegisterAddress_lang;
                    pollChilds_VariableType_lang.Header = LangChinese.pollChilds_VariableType_lang;
                    pollChilds_Warm_Min_lang.Header = LangChinese.pollChilds_Warm_Min_lang;
                    pollChilds_Warm_Max_lang.Header = LangChinese.pollChilds_Warm_Max_lang;
                    pollChilds_ReplacementKey_lang.Header = LangChinese.pollChilds_ReplacementKey_lang;
                    pollChilds_ReplacementVal_lang.Header = LangChinese.pollChilds_ReplacementVal_lang;
                    pollChilds_KeyValueTemplate_lang.Header = LangChinese.pollChilds_KeyValueTemplate_lang;

                    btn_pollChilds_confirm.Content = LangChinese.btn_pollChilds_confirm;
                    btn_pollChilds_cancel.Content = LangChinese.btn_pollChilds_cancel;

                    //pollCustomFrm
                    pollCustomFrm.UploadFormat.Content = LangChinese.pollCustomUploadFormat;
                    pollCustomFrm.btn_confirm.Content = LangChinese.pollCustombtn_pollChilds_confirm;
                    pollCustomFrm.btn_cancel.Content = LangChinese.pollCustombtn_pollChilds_cancel;
                    stopOpera.Content = LangChinese.stopOpera;

                    status_.Content = LangChinese.lang_ui_param362;

                    //upgFrm
                    if (upgFrm != null)
                    {
                        // Upgrade form captions, written only when upgFrm exists.
                        upgFrm.upg_file_lang.Content = LangChinese.upg_frm_upg_file_lang;
                        upgFrm.BtnBrowerUpgFileUrl.Content = LangChinese.upg_frm_BtnBrowerUpgFileUrl;
                        upgFrm.upg_FileSize_lang.Content = LangChinese.upg_frm_upg_FileSize_lang;
                        upgFrm.cb_default_set.Content = LangChinese.upg_frm_cb_default_set;
                        upgFrm.cb_isATCodeUse.Content = LangChinese.upg_frm_cb_isATCodeUse;
                        upgFrm.upg_EackPagSize_lang.Content = LangChinese.upg_frm_upg_EackPagSize_lang;
                        upgFrm.btn_upg.Content = LangChinese.upg_frm_btn_upg;
                        upgFrm.btn_stop_upg.Content = LangChinese.upg_frm_btn_stop_upg;
                        upgFrm.lb_status.Content = LangChinese.upg_frm_lb_status;
                    }

                    // Title rebuilt from the Chinese title text, a space and UtilParam.ver.
                    viewModel.Title = LangChinese.title + " " + UtilParam.ver;


                }


                // After either branch, or neither, the two child forms are hidden when they exist.
                // Hidden keeps the instances alive, so their controls keep the texts written above
                // and the forms can be shown again later.
                if (otherSetFrm != null) {
                    otherSetFrm.Visibility=Visibility.Hidden;
                }

                if (pollCustomFrm != null){
                    pollCustomFrm.Visibility = Visibility.Hidden;
                }


                // Both AT order lists are emptied before MainService.pack_ReadAT and pack_WriteAT
                // run, so those calls start from empty lists rather than adding to the entries
                // left from before the switch.
                UtilParam.ReadATOrderList.Clear();
                UtilParam.WriteATOrderList.Clear();
                MainService.pack_ReadAT();
                MainService.pack_WriteAT();
                // The status text is reset to a fixed placeholder that does not depend on
                // language.
                viewModel.StatusText = "...";
            }
            catch (Exception)
            {
                // The exception itself is dropped and only a fixed message is shown. Because the
                // flag is written early in each branch, a failure after that point reports in the
                // new language. For example, a failure while switching from "cn" shows the English
                // lang_ui_param361 text.
                if (UtilParam.lang.Equals("en"))
                {
                    // write_lb_status puts the failure text on the status line in red.
                    write_lb_status(LangEnglish.lang_ui_param361, Colors.Red);
                }
                else
                {
                    // Any value other than "en", including "cn", gets the Chinese failure text in
                    // red.
                    write_lb_status(LangChinese.lang_ui_param361, Colors.Red);
                }
            }
        }

    }
}

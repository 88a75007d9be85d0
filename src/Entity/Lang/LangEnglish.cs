/*
 * Holds the English text for a device configuration program as public static string fields,
 * grouped by region: main window and channels, serial settings, basic settings, buttons, data
 * exchange, version info, the WebSocket, HTTP, TCP and MQTT channel pages, APN, cache, location,
 * low power, SSL, polling, upgrade and status messages. No field has logic or refers to another,
 * so no call order is needed and every value exists once the type is first touched. The fields are
 * neither const nor readonly, so any code may assign new text at run time, and every later reader
 * in the process sees it.
 */
using System;

namespace MiniDtu_Pro.Entity.Lang
{
    /// <summary>
    /// C# gives this class an implicit public parameterless constructor, but an instance has no
    /// state of its own, since every member is static and is read through the type, as in
    /// LangEnglish.title. Static field initializers run once, in the order written, before the
    /// first use of any member. None reads another field, so moving entries between the #region
    /// blocks changes no value.
    /// </summary>
    public class LangEnglish
    {
        #region 总体
        /// <summary>
        /// A static field is read from this type at run time, while a const would be copied into
        /// each calling assembly at compile time. So a rebuilt copy of this class changes the title
        /// everywhere without recompiling callers.
        /// </summary>
        public static string title = "IXRIVEX 4G DTU Configuration Software";
        /// <summary>
        /// These menu captions contain no ampersand. In Windows Forms text an ampersand marks an
        /// Alt-key mnemonic, so adding one here would change how the caption renders wherever that
        /// convention applies.
        /// </summary>
        public static string menu_dev = "Device";
        public static string menu_about = "About";
        public static string menu_dev_upg = "Update Boot";
        /// <summary>
        /// These labels put the colon at the end of the value, so text shown after them needs no
        /// extra punctuation. The lang_set_com_* fields in the serial region repeat the same words,
        /// but as separate fields.
        /// </summary>
        public static string con_uart_com = "Com:";
        public static string con_uart_baud = "Baud:";
        public static string con_uart_databit = "Databit:";
        public static string con_uart_priay = "Priay:";
        public static string con_uart_stopbit = "Stopbit:";
        /// <summary>
        /// The same two words, OpenCom and CloseCom, appear again as lang_ui_param11 and
        /// lang_ui_param14. Because these are separate fields, rewording one pair leaves the other
        /// unchanged.
        /// </summary>
        public static string btn_open = "OpenCom";
        public static string btn_close_com = "CloseCom";

        public static string devManageHeader = "DevManage";
        /// <summary>
        /// Here the colon is the first character, not the last, as in ":Model".
        /// ":Model".TrimEnd(':') therefore returns the string unchanged, so code that trims
        /// punctuation must treat the two styles differently.
        /// </summary>
        public static string lang_dev_model = ":Model";
        public static string lang_dev_boot = ":Boot";
        public static string lang_dev_signal = ":Sig";



        /// <summary>
        /// These values are single words with no spaces. ChannelModeParameterSettings is 28
        /// characters and ExecutionCommandandPrompt is 25, and a control can only wrap such text
        /// mid-word, not at a space.
        /// </summary>
        public static string channel_select = "ChannelSelect";
        public static string channel_param_set = "ChannelModeParameterSettings";
        public static string uartParamSet = "UartParamSet";
        public static string ADvanced = "ADvanced";
        public static string ExecutionCommandandPrompt = "ExecutionCommandandPrompt";


        /// <summary>
        /// The value is a bare word with no colon, unlike the lang_send_text label "Send:".
        /// </summary>
        public static string IsSendNewLine = "SendNewLine";

        /// <summary>
        /// The five channel labels follow the pattern "Chl X" for A to E. The
        /// locate_UploadTarget_channelA to channelE fields further down hold the same five strings
        /// as separate fields.
        /// </summary>
        public static string channel_a = "Chl A";
        public static string channel_b = "Chl B";
        public static string channel_c = "Chl C";
        public static string channel_d = "Chl D";
        public static string channel_e = "Chl E";
        /// <summary>
        /// The value equals Poll_JsonFormat_item0 in the polling region, and the two change
        /// independently.
        /// </summary>
        public static string channel_e_zq = "PriveTra";

        /// <summary>
        /// The label ends with a colon, so the selection text shown after it reads as "WorkMode:
        /// Disable" when work_mode_sel_item0 follows with a space.
        /// </summary>
        public static string work_mode = "WorkMode:";
        /// <summary>
        /// Only item 0 is declared for this selector. Its text "Disable" also appears in
        /// WorkMode_item_0, IsEnable_item0, PMMODE_lang_item0 and apn_Type_lang_item0, each of
        /// which can be edited separately.
        /// </summary>
        public static string work_mode_sel_item0 = "Disable";

        public static string channel_reflash_btn = "Reflash";
        /// <summary>
        /// This is a full sentence with its own ending period, unlike the button and label texts
        /// around it.
        /// </summary>
        public static string channel_param_set_diable = "Channel mode disabled. Parameters hidden.";
        #endregion

        #region 串口配置
        /// <summary>
        /// These four labels repeat con_uart_baud, con_uart_databit, con_uart_priay and
        /// con_uart_stopbit word for word. Wording changes must be made in both sets to keep them
        /// alike.
        /// </summary>
        public static string lang_set_com_baud = "Baud:";
        public static string lang_set_com_databit = "Databit:";
        public static string lang_set_com_priay = "Priay:";
        public static string lang_set_com_stopbit = "Stopbit:";
        /// <summary>
        /// The limits for these two values appear only in message text further down: packet length
        /// 5 to 4096 (lang_ui_param29) and packet time 0 to 500 (lang_ui_param34). This class holds
        /// text only and checks neither range.
        /// </summary>
        public static string lang_set_com_packlen = "PackLen:";
        public static string lang_set_com_packtime = "PackTime:";
        #endregion

        #region 基础配置
        /// <summary>
        /// lang_apn_set, LocationSet, serialPortDataBufferSet and PollEnableSet hold "SET" in
        /// capitals, while MQTTSSLENSet and PollCustomJsonSet hold "Set". C# string equality is
        /// case-sensitive by default, so the two spellings are different values.
        /// </summary>
        public static string lang_apn_set = "SET";
        public static string locate_Enable = "Location:";
        public static string LocationSet = "SET";

        /// <summary>
        /// The matching progress, title and failure texts are lang_ui_param201 to 203, and the
        /// dialog title is lang_ui_param246.
        /// </summary>
        public static string serialPortDataBufferEnable = "Offline cache:";
        public static string serialPortDataBufferSet = "SET";
        /// <summary>
        /// The label and its tip describe one setting: the restart time when no data arrives. The
        /// related progress, title and failure messages are lang_ui_param218 to 220.
        /// </summary>
        public static string lang_rssi = "No data restart time:";
        /// <summary>
        /// The tip allows 0 or a value from 60 to 65535, the top of an unsigned 16-bit range. For
        /// example, 0 and 60 fit, while 30 and 65536 fit neither case. The range uses an en dash, a
        /// non-ASCII character that .NET strings hold as a single UTF-16 unit.
        /// </summary>
        public static string lang_rssi_tip = "Input range: (0 for disabled, 60–65535 otherwise)";
        /// <summary>
        /// The three SIM options are numbered 0 to 2 in their field names: prioritize the external
        /// slot, external slot only, eSIM only. Their order in any list built from them follows
        /// those numbers only if the code that builds the list keeps it.
        /// </summary>
        public static string lang_sim_use_mode = "SIM Card Usage Mode:";
        public static string sim_use_mode_item_0 = "Prioritize external SIM slot";
        public static string sim_use_mode_item_1 = "Use external SIM slot only";
        public static string sim_use_mode_item_2 = "Use eSIM only";
        /// <summary>
        /// Two options are given for this selector, numbered 0 and 1. The second names Modbus
        /// polling, whose settings have their own labels in the polling region.
        /// </summary>
        public static string lang_poll = "Edge Computing:";
        public static string WorkMode_item_0 = "Disable";
        public static string WorkMode_item_1 = "MODBUS Poll";
        public static string PollEnableSet = "SET";
        /// <summary>
        /// Each of these three feature names has a progress, title and failure message in the UI
        /// messages, such as lang_ui_param42 to 44 for the socket distribution protocol.
        /// </summary>
        public static string SdpEnable = "Socket Distribution Protocol";
        public static string NetATEnable = "Net AT";
        public static string UartATEnable = "Uart AT";
        #endregion

        #region 按钮部分
        /// <summary>
        /// The readme in the data exchange region describes these steps in different words, such as
        /// "Click to obtain parameters". Renaming a button here does not update the readme text.
        /// </summary>
        public static string lang_btn_getParam = "Get Params";
        public static string lang_btn_setParam = "Save Params";
        public static string lang_btn_begin_set = "AT Join";
        public static string lang_btn_reset = "Reset";
        /// <summary>
        /// These three query captions share the "Sel " prefix, each followed by the item queried.
        /// </summary>
        public static string btn_sel_imei = "Sel IMEI";
        public static string btn_sel_singal = "Sel Sigal";
        public static string btn_sel_base = "Sel LBS";
        public static string btn_end_set = "Exit SET";
        /// <summary>
        /// The import and export captions pair with the file dialog filter lang_ui_param251 and
        /// with the result messages lang_ui_param252 to 255.
        /// </summary>
        public static string btn_pmconf = "Low-Pow SET";
        public static string btn_importSet = "Import SET";
        public static string btn_exportSet = "Export SET";
        public static string btn_default_ = "Default";

        /// <summary>
        /// btn_reset_cnt and lang_btn_reset both hold "Reset" in separate fields, and
        /// lang_ui_param334 holds it a third time.
        /// </summary>
        public static string btn_cust_send = "Send";
        public static string lang_send_text = "Send:";
        public static string btn_send_clear = "Clear Send";
        public static string btn_reset_cnt = "Reset";
        #endregion

        #region 数据交互部分
        /// <summary>
        /// Scroll and Pause are two states of one toggle, so each text names the action the control
        /// offers.
        /// </summary>
        public static string debug_rec_save = "Save";
        public static string debug_rec_scroll = "Scroll";
        public static string debug_rec_scroll_pause = "Pause";

        /// <summary>
        /// lang_rev ends with a colon, matching lang_send_text "Send:" above.
        /// </summary>
        public static string btn_clearRevData = "Clear";
        public static string timestap_sel = "TimeStap";
        public static string lang_rev = "Rev:";
        /// <summary>
        /// The guide separates its lines with "\n" only, with no carriage return. It has seven line
        /// feeds, giving eight lines: one heading and seven numbered steps. A control that breaks
        /// lines only on CR LF, such as a standard Windows text box, shows the whole guide on one
        /// line unless the text is converted first.
        /// </summary>
        public static string debug_readme = "General operating procedure:\n1. Module connected to PC serial port, powered on;\n2. Open the serial port;\n3. Click to enter configuration;\n4. Click to obtain parameters;\n5. Change device configuration items as needed;\n6. Click to save settings;\n7. Click to restart the device;";
        #endregion

        #region 联系我们部分
        /// <summary>
        /// lb_ver_title ends with a colon, so a version string placed right after it needs only a
        /// space.
        /// </summary>
        public static string lb_title_t = "Version Info";
        public static string lb_ver_title = "Version:";
        public static string lb_phone = "Tel:000-00000000";
        public static string lb_ver_encountered = "All Rights Reserved ©2019~2025";
        #endregion

        #region 云渠道复用
        /// <summary>
        /// The second and third texts are identical except for the "Note: " prefix on the third.
        /// Each is its own field, so a wording change must be made in both.
        /// </summary>
        public static string zaldetecCloudUseCtrDescribe = ": Enable Smart Embedded Cloud";
        public static string zaldetecCloudUseCtrDescribeT = "(Params uneditable when enabled, editable on disable.)";
        public static string zaldetecCloudUseCtrDescribeTZ = "(Note: Params uneditable when enabled, editable on disable.)";
        #endregion

        #region Websocket 云渠道
        /// <summary>
        /// The section heading "General Settings" is repeated in separate fields for the HTTP and
        /// TCP sections. Labels here start with a colon, like the device-panel labels.
        /// </summary>
        public static string websocket_cust_set_head = "General Settings";
        public static string websocket_PackType = ":Package Type";
        public static string websocket_MainUrl = ":Main Server URL";
        public static string websocket_Status = ":Con Status";
        /// <summary>
        /// WebsocketStatus, HttpHStatus, HttpStatus, MqttStatus, the four MQTTSUB status fields and
        /// lang_ui_param346 all start as "Not Connected". Any value assigned to one at run time
        /// replaces it for all readers until the next assignment or the end of the process.
        /// </summary>
        public static string WebsocketStatus = "Not Connected";
        public static string websocket_backup_set = "Backup Params Settings";
        public static string websocket_backup_url = ":Standby Server";
        /// <summary>
        /// The value matches HttpHBackupEnable, HttpKLEnable, HttpBackupEnable, RegisterPackEnable
        /// and JumpPackEnable, all "Enabled". The MQTT backup flag uses "Enable" instead.
        /// </summary>
        public static string WebsocketMainUrlEnable = "Enabled";
        #endregion

        #region Http云渠道
        public static string http_cust_set = "General Settings";
        /// <summary>
        /// The main and backup address labels differ in wording, ":Comp URL" and ":Complete URL",
        /// while the port labels differ only in the case of "port".
        /// </summary>
        public static string http_ServerIp = ":Comp URL";
        public static string http_ServerPort = ":Target Port";
        public static string http_Method = ":Req Method";
        public static string http_HeadMode = ":Header Mode";
        /// <summary>
        /// The two header-mode options are numbered 0 and 1. Their meaning is tied to
        /// lang_ui_param117 to 119 and lang_ui_param284, which talk about returning or filtering
        /// HTTP headers.
        /// </summary>
        public static string HttpHeadMode_item0 = "NotBack";
        public static string HttpHeadMode_item1 = "Back";
        /// <summary>
        /// The timeout label names no unit. The related messages lang_ui_param120 to 122 and
        /// lang_ui_param285 do not state one either.
        /// </summary>
        public static string http_TimeOut = ":Timeout";
        public static string http_Status = ":Con Status";
        public static string HttpHStatus = "Not Connected";
        public static string http_backup_set = "Backup Params Settings";
        public static string HttpHBackupEnable = "Enabled";
        public static string http_BackUpServerIp = ":Complete URL";
        public static string http_BackUpServerPort = ":Target port";
        #endregion

        #region Tcp云渠道
        public static string tcp_cust_set = "General Settings";
        /// <summary>
        /// This label carries no colon, while tcp_BackUpConType and the other TCP labels start with
        /// one.
        /// </summary>
        public static string tcp_ConType = "Con type";
        public static string tcp_TargetAddr = ":Target Addr";
        public static string tcp_TargetPort = ":Target Port";
        public static string tcp_HttpStatus = ":Con Status";
        public static string HttpStatus = "Not Connected";
        /// <summary>
        /// The heading and the three labels after it match the three settings of TCP keep-alive:
        /// the idle time before the first probe, the gap between probes, and how many probes are
        /// sent.
        /// </summary>
        public static string tcp_keep_con_param = "TCP connection auto keep alive parameter";
        public static string HttpKLEnable = "Enabled";
        public static string tcp_KLIdleTimeInSeconds = ":Free time";
        public static string tcp_SendInterval = ":SendInterval";
        public static string tcp_SendCount = ":SendCount";
        /// <summary>
        /// The backup set repeats the main set's address, port and connection type labels. Its
        /// progress, title and failure texts are lang_ui_param105 to 107, with the title
        /// lang_ui_param280.
        /// </summary>
        public static string tcp_backup_set = "Backup Params Settings";
        public static string HttpBackupEnable = "Enabled";
        public static string tcp_BackUpTargetAddr = ":Target Addr";
        public static string tcp_BackUpTargetPort = ":Target Port";
        public static string tcp_BackUpConType = ":Con Type";
        #endregion

        #region 注册包与心跳包配置部分
        /// <summary>
        /// The registration and heartbeat groups use parallel labels for send type and data type.
        /// The heartbeat group adds an interval, matching the message groups lang_ui_param56 to 67
        /// and lang_ui_param68 to 79.
        /// </summary>
        public static string regPackAndJumpSet_T = "Register package/Heartbeat package";
        public static string regPackAndJumpSet_Enable = "Reg package";
        public static string RegisterPackEnable = "Enabled";
        public static string regPackAndJumpSet_SendType = ":SendType";
        public static string regPackAndJumpSet_DataType = ":DataType";
        public static string regPackAndJumpSet_RegisterData = ":RegData";

        public static string regPackAndJumpSet_JumpPack = "HB package";
        public static string JumpPackEnable = "Enabled";
        public static string regPackAndJumpSet_JumpSendType = ":SendType";
        public static string regPackAndJumpSet_SendInterval = ":SendInterval";
        public static string regPackAndJumpSet_JumpDataType = ":DataType";
        public static string regPackAndJumpSet_JumpData = ":Heartbeat";

        /// <summary>
        /// OtherSetT2 and OtherSetT3 are a question and an explanation. The two answer options
        /// follow as channel_send_info_enable_item0 and item1, "No" and "Yes".
        /// </summary>
        public static string OtherSetT = "OtherSet";
        public static string OtherSetT2 = "Forward serial data to this channel:";
        public static string OtherSetT3 = "To use ZALDETEC Cloud DTU data, enable serial port forwarding.";
        /// <summary>
        /// This uses the "Set" casing, not "SET".
        /// </summary>
        public static string MQTTSSLENSet = "Set";
        public static string channel_send_info_enable_item0 = "No";
        public static string channel_send_info_enable_item1 = "Yes";

        #endregion

        #region MQTT云渠道
        /// <summary>
        /// MQTT labels start with a colon like the other channel pages. The main and backup address
        /// pairs match lang_ui_param287 and lang_ui_param295.
        /// </summary>
        public static string mqtt_mode_mqtt_t_str = "General Settings";
        public static string mqtt_ServerIp = ":ServerIp";
        public static string mqtt_ServerPort = ":Port";
        public static string mqtt_con_status_t = ":Con Status";
        public static string MqttStatus = "Not Connected";
        /// <summary>
        /// The value "Stop" also appears as upg_frm_btn_stop_upg in the upgrade region, and the two
        /// are separate fields.
        /// </summary>
        public static string stopOpera = "Stop";
        /// <summary>
        /// There are four subscription topics, each with one switch label and one status text,
        /// eight fields in all. A fifth topic would need two new fields, since there is no array or
        /// indexer.
        /// </summary>
        public static string mqtt_sub_set_t = "Sub Set";
        public static string MQTTSUB1Switch = "Sub Topic 1";
        public static string MQTTSUB1Status = "Not Connected";
        public static string MQTTSUB2Switch = "Sub Topic 2";
        public static string MQTTSUB2Status = "Not Connected";
        public static string MQTTSUB3Switch = "Sub Topic 3";
        public static string MQTTSUB3Status = "Not Connected";
        public static string MQTTSUB4Switch = "Sub Topic 4";
        public static string MQTTSUB4Status = "Not Connected";

        /// <summary>
        /// There are four publish topics, each with a switch label and a reserve label, eight
        /// fields in all. Only the first topic has its own No/Yes option texts,
        /// mqtt_MQTTPUB1Reserve_item0 and item1, further down.
        /// </summary>
        public static string mqtt_pub_set_t = "Pub Set";
        public static string MQTTPUB1Switch = "Pub Topic 1";
        public static string mqtt_MQTTPUB1Reserve_t = ":Reserve";
        public static string MQTTPUB2Switch = "Pub Topic 2";
        public static string mqtt_MQTTPUB2Reserve_t = ":Reserve";
        public static string MQTTPUB3Switch = "Pub Topic 3";
        public static string mqtt_MQTTPUB3Reserve_t = ":Reserve";
        public static string MQTTPUB4Switch = "Pub Topic 4";
        public static string mqtt_MQTTPUB4Reserve_t = ":Reserve";

        /// <summary>
        /// The will group has a switch and three labels for topic, content and reserve. Its
        /// progress, title and failure texts are lang_ui_param145 to 147.
        /// </summary>
        public static string mqtt_MQTTWILL_t = "Will Set";
        public static string MQTTWILLSwitch = "Enable";
        public static string mqtt_MQTTWILLTheme_t = ":Theme";
        public static string mqtt_MQTTWILLContent_t = ":Content";
        public static string mqtt_MQTTWILLReserve_t = ":Reserve";

        /// <summary>
        /// The backup switch text is "Enable", unlike the "Enabled" used for the other channels'
        /// backup switches.
        /// </summary>
        public static string mqtt_MQTTBackUpSetParam_t = "Backup Param Set";
        public static string MqttBackupEnable = "Enable";
        public static string mqtt_MQTTBackUpServerIp_t = ":ServerIp";
        public static string mqtt_MqttBackUpServerPort_t = ":ServerPort";
        /// <summary>
        /// These two options, numbered 0 and 1, hold the same No/Yes text as YesOrNo_item0 and
        /// item1 and apn_IsPrivateNetwork_lang_item0 and item1.
        /// </summary>
        public static string mqtt_MQTTPUB1Reserve_item0 = "No";
        public static string mqtt_MQTTPUB1Reserve_item1 = "Yes";
        #endregion

        #region APN
        /// <summary>
        /// The APN labels cover access point, user name, password and password type. The related
        /// messages are lang_ui_param39 to 41, with the title lang_ui_param308.
        /// </summary>
        public static string apn_AccessPoint_lang = ":AccessPoint";
        public static string apn_UserName_lang = ":UserName";
        public static string apn_Pwd_lang = ":Pwd";
        public static string apn_Type_lang = ":PwdType";
        /// <summary>
        /// Three password-type options are numbered 0 to 2: off, then PAP and CHAP, the two
        /// standard PPP authentication methods.
        /// </summary>
        public static string apn_Type_lang_item0 = "Disable";
        public static string apn_Type_lang_item1 = "PAP";
        public static string apn_Type_lang_item2 = "CHAP";
        public static string apn_IsPrivateNetwork_lang = ":IsPrivate Net";
        public static string apn_IsPrivateNetwork_lang_item0 = "No";
        public static string apn_IsPrivateNetwork_lang_item1 = "Yes";
        #endregion

        #region 串口缓存
        /// <summary>
        /// Count and send interval are the only cache labels, and both start with a colon.
        /// </summary>
        public static string serialPortDataBufferCount_lang = ":Msg Count";
        public static string serialPortDataBufferSendInterval_lang = ":Send Interval";
        #endregion

        #region 定位
        /// <summary>
        /// Six upload targets are listed: the serial port and channels A to E. The channel texts
        /// duplicate channel_a to channel_e.
        /// </summary>
        public static string locate_UploadTarget_lang = ":Upload Target";
        public static string locate_UploadTarget_Uart = "Uart";
        public static string locate_UploadTarget_channelA = "Chl A";
        public static string locate_UploadTarget_channelB = "Chl B";
        public static string locate_UploadTarget_channelC = "Chl C";
        public static string locate_UploadTarget_channelD = "Chl D";
        public static string locate_UploadTarget_channelE = "Chl E";
        /// <summary>
        /// The upload interval and the location interval are two separate settings with separate
        /// labels.
        /// </summary>
        public static string locate_UploadInterval_lang = ":UploadInterval";
        public static string locate_LocationInterval_lang = ":Loc.Interval";
        public static string locate_OnceUpload_lang = ":IsOnceUpload";
        #endregion

        #region 低功耗
        /// <summary>
        /// Three low-power modes are numbered 0 to 2. Per lang_ui_param204 to 212, the heartbeat
        /// time for net-keep mode and the sleep time for timed wake-up must each be from 120 to
        /// 65535. For example, 119 is out of range and 120 is in.
        /// </summary>
        public static string PMMODE_lang = ":Low-Power Mode";
        public static string PMMODE_lang_item0 = "Disable";
        public static string PMMODE_lang_item1 = "Net Keep";
        public static string PMMODE_lang_item2 = "Timed Wake-up";
        public static string PINWAKEUP_lang = ":Wake-up on Low Pin";
        public static string UARTWAKEUP_lang = ":UART Wake-up";
        /// <summary>
        /// IsEnable_item0 and item1 and YesOrNo_item0 and item1 are generic two-choice texts,
        /// numbered 0 for the off or negative choice and 1 for the on or positive choice.
        /// </summary>
        public static string IsEnable_item0 = "Disable";
        public static string IsEnable_item1 = "Enable";
        public static string YesOrNo_item0 = "No";
        public static string YesOrNo_item1 = "Yes";
        /// <summary>
        /// These five labels cover power output, heartbeat, auto sleep, wake time and sleep time.
        /// They match the messages lang_ui_param326 to 328.
        /// </summary>
        public static string PMPOWEROUT_lang = ":Power On?";
        public static string PMHEARTBEAT_lang = ":Heart Time";
        public static string PMAUTOSLEEP_lang = ":Auto Sleep";
        public static string PMWAKETIM_lang = ":Wake Time";
        public static string PMSLEEPTIM_lang = ":Sleep Time";
        #endregion
        #region 生产测试部分
        /// <summary>
        /// The two production-test labels cover a server and a key. Neither has matching progress
        /// or failure messages in this class.
        /// </summary>
        public static string ProductionServer_lang = ":Set Server";
        public static string ProductionKey_lang = ":Set Key";
        #endregion

        #region MQTT SSL
        /// <summary>
        /// Three authentication options are numbered 0 to 2: no certificate, one-way and mutual.
        /// Each certificate label below has a matching import button caption.
        /// </summary>
        public static string MQTTSSLCRTVerificationModeLang = ":Auth Method";
        public static string MQTTSSLCRTVerificationMode_item0 = "Non-enc Cert";
        public static string MQTTSSLCRTVerificationMode_item1 = "Uni Auth";
        public static string MQTTSSLCRTVerificationMode_item2 = "Mutual Auth";
        /// <summary>
        /// Each certificate, key and password has a "too long" message and a failure message, such
        /// as lang_ui_param84 and lang_ui_param85 for the CA certificate. The maximum lengths
        /// themselves are not stated in this class.
        /// </summary>
        public static string MQTTSSLCRTCACertLang = ":CACert";
        public static string btn_MQTTSSLCRTCACert = "Import Cert";
        public static string MQTTSSLCRTClientCertLang = ":ClientCert";
        public static string btn_MQTTSSLCRTClientCert = "Import ClientCert File";
        public static string MQTTSSLCRTSecretKeyLang = ":ClientKey";
        public static string btn_MQTTSSLCRTSecretKey = "Import ClientKey File";
        public static string MQTTSSLCRTPasswordLang = ":ClientPwd";
        public static string btn_MQTTSSLCRTPassword = "Import ClientPwd";
        #endregion

        #region 其他通用
        /// <summary>
        /// Confirm and cancel appear three times, here and in the two pollChilds groups, as
        /// separate fields. Editing one pair does not change the others.
        /// </summary>
        public static string otherFrm_confirm = "Confirm";
        public static string otherFrm_cancel = "Cannel";
        #endregion

        #region 轮询通道
        /// <summary>
        /// The add, delete and clear captions pair with the messages lang_ui_param233 to 239. The
        /// first of those reports that a maximum number was reached, but the maximum itself is not
        /// given here.
        /// </summary>
        public static string AddPollChild = "Add One Item";
        public static string DelPollChild = "Del Sel";
        public static string ClearPollChild = "Clear";

        /// <summary>
        /// The auto-optimize option has two choices, numbered 0 and 1, with the same Disable/Enable
        /// text as IsEnable_item0 and item1.
        /// </summary>
        public static string Poll_AutoOptPollingEnabled_lang = "AutoOptimize Query";
        public static string Poll_AutoOptPollingEnabled_item0 = "Disable";
        public static string Poll_AutoOptPollingEnabled_item1 = "Enable";
        /// <summary>
        /// Minimum and maximum interval are separate labels with no unit or range stated.
        /// </summary>
        public static string Poll_MinInterval_lang = "MinInterval";
        public static string Poll_MaxInterval_lang = "MaxInterval";
        /// <summary>
        /// The decimal-places label matches lang_ui_param176 to 178 and lang_ui_param332.
        /// </summary>
        public static string Poll_PRECISE_NUM_lang = "Keep Dec.Places";
        public static string Poll_JsonFormat_lang = "JSON";
        public static string Poll_JsonFormat_item0 = "PriveTra";
        /// <summary>
        /// The message texts state the ranges for these settings: upload interval 0 to 65535
        /// (lang_ui_param163), and a timeout from 1 to 65535 (lang_ui_param165).
        /// </summary>
        public static string Poll_FullPollingInterval_lang = "Full Poll Interval";
        public static string Poll_EachMessageInterval_lang = "Msg Interval";
        public static string Poll_UploadInterval_lang = "Upload Interval";
        /// <summary>
        /// Threshold A and B are the per-item columns labeled Warm_A and Warm_B below. With A = 10
        /// and B = 50, a value of 30 is between the thresholds and 60 is beyond them. Option 0
        /// turns the feature off.
        /// </summary>
        public static string Poll_POLLWARN_lang = "Cond.Upload";
        public static string Poll_POLLWARN_item0 = "Disable";
        public static string Poll_POLLWARN_item1 = "Between Thresholds A & B";
        public static string Poll_POLLWARN_item2 = "Beyond Thresholds A & B";
        public static string Poll_Timeout_lang = "Timeout";
        /// <summary>
        /// Three timeout options are numbered 0 to 2, reporting 0XFF, 0X00 or NULL. Their messages
        /// are lang_ui_param179 to 181, with the title lang_ui_param314.
        /// </summary>
        public static string Poll_POLLERRVALUE_lang = "Timeout Set";
        public static string Poll_POLLERRVALUE_item0 = "Upload 0XFF";
        public static string Poll_POLLERRVALUE_item1 = "Upload 0X00";
        public static string Poll_POLLERRVALUE_item2 = "Upload NULL";
        /// <summary>
        /// The custom JSON label and its "Set" caption pair with lang_ui_param170 to 172 and the
        /// dialog title lang_ui_param231.
        /// </summary>
        public static string PollCustomJsonSet_lang = "Custom JSON";
        public static string PollCustomJsonSet = "Set";

        /// <summary>
        /// These ten labels name the columns of one poll item: id, slave address, code, register
        /// address, variable type, the two thresholds, the replacement key and value, and the
        /// key-value template.
        /// </summary>
        public static string pollChilds_Id_lang = "ID";
        public static string pollChilds_SlaveAddr_lang = "SlaveAddr";
        public static string pollChilds_Code_lang = "Code";
        public static string pollChilds_RegisterAddress_lang = "RegAddr";
        public static string pollChilds_VariableType_lang = "VariableType";
        public static string pollChilds_Warm_Min_lang = "Warm_A";
        public static string pollChilds_Warm_Max_lang = "Warm_B";
        public static string pollChilds_ReplacementKey_lang = "Rep key";
        public static string pollChilds_ReplacementVal_lang = "Rep value";
        public static string pollChilds_KeyValueTemplate_lang = "KeyValueTemplate";
        public static string btn_pollChilds_confirm = "Confirm";
        public static string btn_pollChilds_cancel = "Cannel";
        /// <summary>
        /// This caption heads the reference upload format in the custom JSON dialog, which has its
        /// own confirm and cancel fields.
        /// </summary>
        public static string pollCustomUploadFormat = "Upload Ref.Format";
        public static string pollCustombtn_pollChilds_confirm = "Confirm";
        public static string pollCustombtn_pollChilds_cancel = "Cannel";
        #endregion

        #region 升级界面
        /// <summary>
        /// The file, size and page-size labels end with a colon. The upgrade progress and result
        /// texts are lang_ui_param264 to 273.
        /// </summary>
        public static string upg_frm_upg_file_lang = "File:";
        public static string upg_frm_BtnBrowerUpgFileUrl = "Brower";
        public static string upg_frm_upg_FileSize_lang = "FileSize:";
        /// <summary>
        /// The value is a full sentence ending in a period, unlike the other upgrade captions.
        /// </summary>
        public static string upg_frm_cb_default_set = "Factory reset after successful upgrade.";
        public static string upg_frm_cb_isATCodeUse = "AT Join Upg";
        public static string upg_frm_upg_EackPagSize_lang = "EackPagSize:";
        public static string upg_frm_btn_upg = "Update";
        public static string upg_frm_btn_stop_upg = "Stop";
        public static string upg_frm_lb_status = "Status";
        #endregion

        #region 界面
        /// <summary>
        /// The UI messages are numbered 1 to 400 with no gaps. The number shows only the order of
        /// declaration, so finding a text means searching by its value. Many come in groups of
        /// three: a progress text ending in "...", a title, and a failure text.
        /// </summary>
        public static string lang_ui_param1 = "Configuration write failure.";
        public static string lang_ui_param2 = "Serial port refresh completed.";
        public static string lang_ui_param3 = "Failed to refresh serial port list, please try again.";
        /// <summary>
        /// The value ends with a space, so concatenating a rate gives "Try Serialport baudRate
        /// 9600" without an added separator.
        /// </summary>
        public static string lang_ui_param4 = "Try Serialport baudRate ";
        public static string lang_ui_param5 = "Serialport baudRate match successful.";
        public static string lang_ui_param6 = "Baudrate attempt failed. Serial comm error. Check.";
        public static string lang_ui_param7 = "COM port number cannot be empty. Check.";
        /// <summary>
        /// The wording rejects rates below 600, so 300 is rejected and 600 itself is allowed. This
        /// class holds text only and applies no check.
        /// </summary>
        public static string lang_ui_param8 = "Baudrate cannot be less than 600. Check.";
        public static string lang_ui_param9 = "Baudrate error. Check.";
        /// <summary>
        /// lang_ui_param10 and lang_ui_param12 describe stopping an attempt. lang_ui_param11 and
        /// lang_ui_param14 repeat btn_open and btn_close_com.
        /// </summary>
        public static string lang_ui_param10 = "Attempt closed.";
        public static string lang_ui_param11 = "OpenCom";
        public static string lang_ui_param12 = "Abort Attempt";
        public static string lang_ui_param13 = "Serialport opened.";
        public static string lang_ui_param14 = "CloseCom";
        public static string lang_ui_param15 = "Failed to open serial port. Check.";
        public static string lang_ui_param16 = "Failed to close serial port. Check.";
        public static string lang_ui_param17 = "Serialport closed.";
        public static string lang_ui_param18 = "Device not open.";
        public static string lang_ui_param19 = "File save failed.";
        public static string lang_ui_param20 = "Device connection error. Reconnect.";
        /// <summary>
        /// lang_ui_param20 to 22 closely match lang_ui_param339 to 341 further down, with small
        /// wording differences. Each is its own field.
        /// </summary>
        public static string lang_ui_param21 = "Detecting if device entered config mode...";
        public static string lang_ui_param22 = "Device not in config mode. Enter config first.";
        public static string lang_ui_param23 = "Operating...";
        public static string lang_ui_param24 = "Device setting up...";
        public static string lang_ui_param25 = "Serialport value cannot be set to empty.";
        public static string lang_ui_param26 = "Device configuring serial port basic info...";
        public static string lang_ui_param27 = "Serialport Set";
        public static string lang_ui_param28 = "Serialport settings save failed.";
        /// <summary>
        /// The stated packet-length range is 5 to 4096 inclusive, so 4 and 4097 are outside it.
        /// lang_ui_param30 is the general error text for the same setting.
        /// </summary>
        public static string lang_ui_param29 = "Serialport packet length range error (5-4096).";
        public static string lang_ui_param30 = "Serialport packet length setting error. Check.";
        public static string lang_ui_param31 = "Device setting serial port packet length...";
        public static string lang_ui_param32 = "Serialport packet length setting";
        public static string lang_ui_param33 = "Packet length setting save failed.";
        /// <summary>
        /// The stated packet-time range is 0 to 500 inclusive, so 0 is allowed and 501 is not.
        /// </summary>
        public static string lang_ui_param34 = "Serialport packet time range error (0-500).";
        public static string lang_ui_param35 = "Serialport packet time setting error. Check.";
        public static string lang_ui_param36 = "Device setting serial port packet time...";
        public static string lang_ui_param37 = "Serialport packet time setting";
        public static string lang_ui_param38 = "Packet time setting save failed.";
        public static string lang_ui_param39 = "Device setting APN...";
        public static string lang_ui_param40 = "APN information setting";
        public static string lang_ui_param41 = "APN information setting save failed.";
        public static string lang_ui_param42 = "Device enabling socket distribution protocol...";
        public static string lang_ui_param43 = "Socket distribution protocol enabling setting";
        public static string lang_ui_param44 = "Socket distribution protocol enabling setting save failed.";
        public static string lang_ui_param45 = "Device enabling network AT...";
        public static string lang_ui_param46 = "Network AT enabling setting";
        public static string lang_ui_param47 = "Network AT enabling setting save failed.";
        public static string lang_ui_param48 = "Device enabling serial port AT...";
        public static string lang_ui_param49 = "Serialport AT enabling setting";
        public static string lang_ui_param50 = "Serialport AT enabling setting save failed.";
        public static string lang_ui_param51 = "Device switch";
        public static string lang_ui_param52 = "Ing...";
        public static string lang_ui_param53 = "Switch";
        public static string lang_ui_param54 = "Set";
        public static string lang_ui_param55 = "Setting failed.";
        /// <summary>
        /// This is a clear example of the three-part pattern: "...enabling...", then "...enabling
        /// setting", then "...setting save failed.". The heartbeat groups that follow use the same
        /// layout.
        /// </summary>
        public static string lang_ui_param56 = "Registration packet enabling...";
        public static string lang_ui_param57 = "Registration packet enabling setting";
        public static string lang_ui_param58 = "Registration packet enabling setting save failed.";
        public static string lang_ui_param59 = "Registration packet content type setting...";
        public static string lang_ui_param60 = "Registration packet content type setting";
        public static string lang_ui_param61 = "Registration packet content type setting failed.";
        public static string lang_ui_param62 = "Registration package is being sent...";
        public static string lang_ui_param63 = "Registration Package Delivery Settings";
        public static string lang_ui_param64 = "Registration Package Delivery Settings Failed.";
        public static string lang_ui_param65 = "Customizing Registration Information...";
        public static string lang_ui_param66 = "Custom Registration Information Settings";
        public static string lang_ui_param67 = "Custom Registration Information Settings Failed.";
        public static string lang_ui_param68 = "Enabling Heartbeat...";
        public static string lang_ui_param69 = "Heartbeat Enablement Settings";
        public static string lang_ui_param70 = "Heartbeat Enablement Settings Failed.";
        public static string lang_ui_param71 = "Configuring Heartbeat Transmission Interval...";
        public static string lang_ui_param72 = "Heartbeat Interval Settings";
        public static string lang_ui_param73 = "Heartbeat Interval Settings Failed.";
        public static string lang_ui_param74 = "Configuring Heartbeat Data Type...";
        public static string lang_ui_param75 = "Heartbeat Packet Data Type Settings";
        public static string lang_ui_param76 = "Heartbeat Packet Data Type Settings Failed.";
        public static string lang_ui_param77 = "Configuring Heartbeat Packet Data...";
        public static string lang_ui_param78 = "Heartbeat Packet Data Settings";
        public static string lang_ui_param79 = "Heartbeat Packet Data Settings Failed.";
        public static string lang_ui_param80 = "Enabling MQTT SSL...";
        public static string lang_ui_param81 = "Configure MQTT SSL Enablement";
        public static string lang_ui_param82 = "MQTT SSL Enablement Configuration Failed";
        /// <summary>
        /// The SSL messages come in sets: an empty-input message, a "Max Length Exceeded" message,
        /// a failure message and a title. Some of these texts begin with a space that shows in any
        /// output.
        /// </summary>
        public static string lang_ui_param83 = "MQTT SSL CA Certificate Path Cannot Be Empty.";
        public static string lang_ui_param84 = "MQTT SSL CA Certificate Configuration Failed (Maximum Length Exceeded)";
        public static string lang_ui_param85 = "MQTT SSL CA Certificate Configuration Failed.";
        public static string lang_ui_param86 = "Configure MQTT SSL CA Certificate";
        public static string lang_ui_param87 = "Client Certificate Required for MQTT SSL CA Configuration";
        public static string lang_ui_param88 = "MQTT SSL Client Certificate Config Failed (Max Length Exceeded)";
        public static string lang_ui_param89 = "MQTT SSL Client Certificate Configuration Failed";
        public static string lang_ui_param90 = "Configure MQTT SSL Client Certificate";
        public static string lang_ui_param91 = "MQTT SSL CA Certificate Configuration - Client Key Cannot Be Empty.";
        public static string lang_ui_param92 = "MQTT SSL Client Key Configuration Failed (Max Length Exceeded)";
        public static string lang_ui_param93 = "MQTT SSL Client Key Configuration Failed.";
        public static string lang_ui_param94 = "MQTT SSL Client Key Configuration";
        public static string lang_ui_param95 = "MQTT SSL Client Key Configuration Failed.";
        public static string lang_ui_param96 = " MQTT SSL Password Configuration Failed (Max Length Exceeded).";
        public static string lang_ui_param97 = "MQTT SSL Password Configuration Failed";
        public static string lang_ui_param98 = "Configure MQTT SSL Password";
        public static string lang_ui_param99 = " MQTT SSL Password Configuration Failed";
        public static string lang_ui_param100 = "Configure MQTT SSL Authentication Method";
        public static string lang_ui_param101 = " MQTT SSL Authentication Method Configuration Failed.";
        public static string lang_ui_param102 = "In TCP parameters...";
        public static string lang_ui_param103 = "TCP Parameter Settings";
        public static string lang_ui_param104 = " TCP Parameter Settings Failed.";
        public static string lang_ui_param105 = "Configuring TCP Backup Parameters...";
        public static string lang_ui_param106 = "Configuring TCP Backup Parameters";
        public static string lang_ui_param107 = "Configuring TCP Backup Parameters Failed.";
        public static string lang_ui_param108 = "Configuring HTTP Request Method...";
        public static string lang_ui_param109 = "HTTP Request Method";
        public static string lang_ui_param110 = "HTTP Request Method Configuration Failed.";
        public static string lang_ui_param111 = "Configuring HTTP Protocol HEAD Information...";
        public static string lang_ui_param112 = "Configure HTTP Protocol HEAD Information";
        public static string lang_ui_param113 = "Configure HTTP Protocol HEAD Information Configuration Failed.";
        public static string lang_ui_param114 = "Configuring Target Server Address and Port...";
        public static string lang_ui_param115 = "Configure Target Server Address and Port";
        public static string lang_ui_param116 = "Configure Target Server Address and Port Configuration Failed.";
        public static string lang_ui_param117 = "Configuring whether to enable returning HTTP headers...";
        public static string lang_ui_param118 = "Configure Whether to Enable Returning HTTP Headers";
        public static string lang_ui_param119 = "HTTP Headers Return Enablement Configuration Failed.";
        public static string lang_ui_param120 = "Configuring HTTP Timeout...";
        public static string lang_ui_param121 = "HTTP Timeout";
        public static string lang_ui_param122 = "HTTP Timeout Configuration Failed.";
        public static string lang_ui_param123 = "Configuring HTTP Backup Server...";
        public static string lang_ui_param124 = "Configure HTTP Backup Server";
        public static string lang_ui_param125 = "Configure HTTP Backup Server Configuration Failed.";
        public static string lang_ui_param126 = "Configuring WebSocket...";
        /// <summary>
        /// The WebSocket failure text names an empty backup server as its cause. lang_ui_param129
        /// is the general failure for the same step.
        /// </summary>
        public static string lang_ui_param127 = "WebSocket Settings Configuration Failed (Backup Server Cannot Be Empty)";
        public static string lang_ui_param128 = "Configure WebSocket";
        public static string lang_ui_param129 = "WebSocket Settings Configuration Failed";
        public static string lang_ui_param130 = "Configuring MQTT Server Address and Port...";
        public static string lang_ui_param131 = "Configure MQTT Server Address and Port";
        public static string lang_ui_param132 = "Configure MQTT Server Address and Port Failed.";
        public static string lang_ui_param133 = "Configuring MQTT Username...";
        public static string lang_ui_param134 = "Configure MQTT Username";
        public static string lang_ui_param135 = "Configure MQTT Username Failed.";
        public static string lang_ui_param136 = "Configuring MQTT Pwd....";
        public static string lang_ui_param137 = "Configure MQTT Pwd";
        public static string lang_ui_param138 = "Configure MQTT Pwd Failed.";
        public static string lang_ui_param139 = "Configuring MQTT Client ID...";
        public static string lang_ui_param140 = "Configure MQTT Client ID";
        public static string lang_ui_param141 = "Configure MQTT Client ID Failed.";
        public static string lang_ui_param142 = "Configuring MQTT KeepAlive and ClearSession...";
        public static string lang_ui_param143 = "Configure MQTT KeepAlive and ClearSession";
        public static string lang_ui_param144 = "Configure MQTT KeepAlive and ClearSession Failed.";
        public static string lang_ui_param145 = "Configuring MQTT Will..";
        public static string lang_ui_param146 = "Configure MQTT Will";
        public static string lang_ui_param147 = "Configure MQTT Will Failed.";
        public static string lang_ui_param148 = "Configure Subscribing to MQTT...";
        public static string lang_ui_param149 = "Configure Subscribing to MQTT";
        /// <summary>
        /// The bare word "Failed" also appears as lang_ui_param222, so a suffix like this can
        /// follow any title, for example "Configure Subscribing to MQTT Failed".
        /// </summary>
        public static string lang_ui_param150 = "Failed";
        public static string lang_ui_param151 = "Publishing to MQTT...";
        public static string lang_ui_param152 = "Configuring Publishing to MQTT";
        public static string lang_ui_param153 = "Configuring Publishing to MQTT Failed.";
        public static string lang_ui_param154 = "Configure MQTT Backup Server and Port";
        public static string lang_ui_param155 = "Configure MQTT Backup Server and Port Failed.";
        public static string lang_ui_param156 = "Configure Working Mode";
        public static string lang_ui_param157 = "Configure Working Mode Failed.";
        public static string lang_ui_param158 = "Configuring Device Optimization Polling...";
        public static string lang_ui_param159 = "Edge Query Optimization Polling Configuration";
        public static string lang_ui_param160 = "Edge Query Optimization Polling Configuration Error.";
        public static string lang_ui_param161 = "Edge Query - Failed to Set Message Interval.";
        public static string lang_ui_param162 = "Edge Query - Failed to Set Complete Polling Interval";
        /// <summary>
        /// The upload interval range is 0 to 65535, while the timeout range on the message after
        /// next starts at 1. So 0 is valid for the interval but not for the timeout.
        /// </summary>
        public static string lang_ui_param163 = "Edge Query - Upload Interval Value Out of Range (0-65535)";
        public static string lang_ui_param164 = "Edge Query - Failed to Set Upload Interval";
        public static string lang_ui_param165 = "Edge Query - Timeout Setting Range Error (1-65535).";
        public static string lang_ui_param166 = "Edge Query - Timeout Error.";
        public static string lang_ui_param167 = "Configuring Device Edge Query Overall Configuration...";
        public static string lang_ui_param168 = "Edge Query Overall Configuration";
        public static string lang_ui_param169 = "Edge Query Overall Configuration Error.";
        public static string lang_ui_param170 = "Configuring Device Edge Query Custom JSON...";
        public static string lang_ui_param171 = "Edge Query Custom JSON Configuration";
        public static string lang_ui_param172 = "Edge Query - Custom JSON Configuration Error.";
        public static string lang_ui_param173 = "Configuring Device Edge Query Alarm Upload Enable...";
        public static string lang_ui_param174 = "Configuring Edge Query Alarm Upload Enable";
        public static string lang_ui_param175 = "Edge Query - Alarm Upload Enable Configuration Error.";
        public static string lang_ui_param176 = "Configuring Device Edge Query Decimal Places Precision...";
        public static string lang_ui_param177 = "Configuring Edge Query Decimal Precision...";
        public static string lang_ui_param178 = "Edge Query - Decimal Precision Configuration Error";
        public static string lang_ui_param179 = "Configuring Device Edge Query Timeout Handling Configuration...";
        public static string lang_ui_param180 = "Configuring Edge Query Timeout Handling";
        public static string lang_ui_param181 = "Configuring Edge Query Timeout Handling Error.";
        public static string lang_ui_param182 = "Edge Query - Configure Each Poll";
        public static string lang_ui_param183 = "Edge Query - Configure Each Poll Error";
        /// <summary>
        /// These texts end with "In " and a trailing space, so appending a value reads naturally.
        /// For example, lang_ui_param193 plus "3" gives "Each Poll In 3".
        /// </summary>
        public static string lang_ui_param184 = "Edge Query Configuration ";
        public static string lang_ui_param185 = "Error In ";
        public static string lang_ui_param186 = "Calculation Formula for Each Poll In ";
        public static string lang_ui_param187 = "Calculation Formula  for Each Poll Error In ";
        public static string lang_ui_param188 = "Each Poll Threshold In ";
        public static string lang_ui_param189 = "Each Poll Threshold Error In ";
        public static string lang_ui_param190 = "Each Poll Replacement Character In ";
        public static string lang_ui_param191 = "Each Poll Replacement Character - Overall Template Distribution In ";
        public static string lang_ui_param192 = "Each Poll Replacement Character (Overall Template Distribution) Error In ";
        public static string lang_ui_param193 = "Each Poll In ";
        public static string lang_ui_param194 = "Each Poll Error In ";
        public static string lang_ui_param195 = "Configuring Device Location...";
        public static string lang_ui_param196 = "Location Configuration";
        public static string lang_ui_param197 = "Location Configuration Error.";
        public static string lang_ui_param198 = "Configuring Device SIM Card Usage Mode...";
        public static string lang_ui_param199 = "SIM Card Usage Mode";
        public static string lang_ui_param200 = "SIM Card Usage Mode Error.";
        public static string lang_ui_param201 = "Configuring Serial Port Data Cache...";
        public static string lang_ui_param202 = "Serial Port Data Cache Configuration";
        public static string lang_ui_param203 = "Serial Port Data Cache Configuration Failure.";
        public static string lang_ui_param204 = "Low Power Heartbeat Time cannot be set to empty.";
        /// <summary>
        /// The low-power heartbeat and sleep times share the range 120 to 65535. An empty input has
        /// its own message, lang_ui_param204 or lang_ui_param210, before any range check is
        /// described.
        /// </summary>
        public static string lang_ui_param205 = "Low Power Heartbeat Time Setting Range Error (120~65535).";
        public static string lang_ui_param206 = "Low Power Heartbeat Time Setting Error.";
        public static string lang_ui_param207 = "Configuring Network Keep-Alive Mode...";
        public static string lang_ui_param208 = "Network Keep-Alive Mode Configuration";
        public static string lang_ui_param209 = "Network Keep-Alive Mode Configuration Error.";
        public static string lang_ui_param210 = "Low Power Sleep Time cannot be set to empty.";
        public static string lang_ui_param211 = "Low Power Sleep Time Setting Range Error (120~65535).";
        public static string lang_ui_param212 = "Low Power Sleep Time Setting Error.";
        public static string lang_ui_param213 = "Timed Wake-Up Mode Configuration";
        public static string lang_ui_param214 = "Imed Wake-Up Mode Configuration Error.";
        public static string lang_ui_param215 = "Configuring Device Low Power Mode...";
        public static string lang_ui_param216 = "Low Power Mode Configuration";
        public static string lang_ui_param217 = "Low Power Mode Error.";
        public static string lang_ui_param218 = "Configuring Device Data-Inactivity Restart Time...";
        public static string lang_ui_param219 = "Data-Inactivity Restart Time Configuration";
        public static string lang_ui_param220 = "Data-Inactivity Restart Time Setting Error.";
        /// <summary>
        /// lang_ui_param222 and lang_ui_param223 are bare result words, like lang_ui_param343 and
        /// lang_ui_param344 below, for appending to a title.
        /// </summary>
        public static string lang_ui_param221 = "Get Channel Status Failure.";
        public static string lang_ui_param222 = "Failed";
        public static string lang_ui_param223 = "Complete";
        public static string lang_ui_param224 = "Device is not powered on.";
        public static string lang_ui_param225 = "Please enter the data to send.";
        /// <summary>
        /// These dialog titles are written in capitals, unlike the mixed-case titles
        /// lang_ui_param245 to 248.
        /// </summary>
        public static string lang_ui_param226 = "MQTT WILL SET";
        public static string lang_ui_param227 = "MQTT SUB SET";
        public static string lang_ui_param228 = "MQTT PUB SET";
        public static string lang_ui_param229 = "APN SET";
        public static string lang_ui_param230 = "MODBUS POLL SET";
        public static string lang_ui_param231 = "CUSTOM JSON SET";
        public static string lang_ui_param232 = "CUSTOM CRC SET";
        /// <summary>
        /// Three add outcomes are covered: limit reached, success and a retryable failure. Delete
        /// and clear each have one success and one failure text after them.
        /// </summary>
        public static string lang_ui_param233 = "Addition Failed: Maximum Number Reached";
        public static string lang_ui_param234 = "Addition Completed";
        public static string lang_ui_param235 = "Addition Failed, please try again.";
        public static string lang_ui_param236 = "Deletion Completed.";
        public static string lang_ui_param237 = "Deletion Completed, please try again.";
        public static string lang_ui_param238 = "Clear Completed.";
        public static string lang_ui_param239 = "Clear Failed, please try again.";
        public static string lang_ui_param240 = "Firmware Upgrade";
        public static string lang_ui_param241 = "Start Upgrade Failed, please try again.";
        public static string lang_ui_param242 = "Please select the folder to save to.";
        public static string lang_ui_param243 = "Folder Path Cannot Be Empty";
        public static string lang_ui_param244 = "Prompt";
        public static string lang_ui_param245 = "Location SET";
        public static string lang_ui_param246 = "Offline Cache SET";
        public static string lang_ui_param247 = "Low Power SET";
        public static string lang_ui_param248 = "MQTT SSL Authentication";
        public static string lang_ui_param249 = "Conversion Failure.";
        public static string lang_ui_param250 = "Please select a file.";
        /// <summary>
        /// The value has the pipe-separated description/pattern layout used by the .NET file dialog
        /// Filter property. Its four segments form two pairs: .dc files and all files. That
        /// property requires an even number of segments.
        /// </summary>
        public static string lang_ui_param251 = "dc|*.dc|AllFile(*.*)|*.*";
        public static string lang_ui_param252 = "Device Information Import Completed";
        public static string lang_ui_param253 = "Import Exception.";
        /// <summary>
        /// This export message ends with "exported to" and no trailing space or colon, unlike the
        /// "In " prefixes above.
        /// </summary>
        public static string lang_ui_param254 = "Export Completed (Content: the latest settings), File has been exported to";
        public static string lang_ui_param255 = "Export Exception";
        public static string lang_ui_param256 = "IMEI Information has been copied.";
        public static string lang_ui_param257 = "ICCID Information has been copied.";
        public static string lang_ui_param258 = "Stopping Working...";
        public static string lang_ui_param259 = "Operation has stopped.";
        public static string lang_ui_param260 = "GPS Information has been copied.";
        public static string lang_ui_param261 = "SN Information has been copied.";
        /// <summary>
        /// This filter has one description/pattern pair, two segments, and so matches every file.
        /// </summary>
        public static string lang_ui_param262 = "All File(*.*)|*.*";
        public static string lang_ui_param263 = "File Reading Exception.";
        public static string lang_ui_param264 = "Upgrade File Reading Exception.";
        public static string lang_ui_param265 = "Upgrading...";
        public static string lang_ui_param266 = "Device is entering AT Mode, please wait...";
        public static string lang_ui_param267 = "Upgrade Failure (Device serial port not opened or AT mode not enabled), please try again.";
        public static string lang_ui_param268 = "Upgrade Failure, please try again.";
        public static string lang_ui_param269 = "Device is rebooting, please wait...";
        public static string lang_ui_param270 = "Device is entering AT Mode, please wait...";
        public static string lang_ui_param271 = "Upgrade Completed";
        public static string lang_ui_param272 = "Upgrade file has no data, please check.";
        public static string lang_ui_param273 = "Upgrade has stopped.";
        /// <summary>
        /// From here, most values are short item names with no trailing period, such as "Serial
        /// Port Packet Length", which can precede a result word like lang_ui_param343.
        /// </summary>
        public static string lang_ui_param274 = "Boot";
        public static string lang_ui_param275 = "Signal Value";
        public static string lang_ui_param276 = "Serial Port Basic Information";
        public static string lang_ui_param277 = "Serial Port Packet Length";
        public static string lang_ui_param278 = "Serial Port Packet Time";
        public static string lang_ui_param279 = "TCP Connection Information";
        public static string lang_ui_param280 = "TCP Backup Parameters";
        public static string lang_ui_param281 = "HTTP Connection Mode";
        public static string lang_ui_param282 = "HTTP HEAD INFO";
        public static string lang_ui_param283 = "HTTP Server Address and Port";
        public static string lang_ui_param284 = "HTTP Header Filtering Enablement";
        public static string lang_ui_param285 = "HTTP Timeout";
        public static string lang_ui_param286 = "HTTP Settings Alternative Parameters";
        public static string lang_ui_param287 = "MQTT Server Address and Port";
        public static string lang_ui_param288 = "MQTT Username";
        public static string lang_ui_param289 = "MQTT Password";
        public static string lang_ui_param290 = "MQTT Client ID";
        public static string lang_ui_param291 = "MQTT Will";
        public static string lang_ui_param292 = "MQTT Sub";
        public static string lang_ui_param293 = "MQTT Pub";
        public static string lang_ui_param294 = "MQTT SSL Key Enable";
        public static string lang_ui_param295 = "MQTT Backup Server and Port";
        public static string lang_ui_param296 = "MQTT Keep Alive Time and Clean Session Flag Enable Status";
        public static string lang_ui_param297 = "MQTT SSL Authentication Mode";
        public static string lang_ui_param298 = "Registration Packet Enable";
        public static string lang_ui_param299 = "Registration Packet Content Type";
        public static string lang_ui_param300 = "Custom Registration Information";
        public static string lang_ui_param301 = "Registration Packet Transmission Mode";
        public static string lang_ui_param302 = "Heartbeat Packet Enable";
        public static string lang_ui_param303 = "Heartbeat Packet Transmission Mode";
        public static string lang_ui_param304 = "Heartbeat Packet Data";
        public static string lang_ui_param305 = "Heartbeat Packet Transmission Interval";
        public static string lang_ui_param306 = "Heartbeat Packet Data Type";
        public static string lang_ui_param307 = "Heartbeat Packet Parameters";
        public static string lang_ui_param308 = "APN Info";
        public static string lang_ui_param309 = "Socket Distribution Protocol Enablement";
        public static string lang_ui_param310 = "Network AT Enable";
        public static string lang_ui_param311 = "Serial Port AT Enable";
        public static string lang_ui_param312 = "Work Mode";

        public static string lang_ui_param313 = "Alarm Upload Enable";
        public static string lang_ui_param314 = "Timeout Handling";
        public static string lang_ui_param315 = "Optimized Polling Configuration";
        public static string lang_ui_param316 = "Global Polling Configuration";
        public static string lang_ui_param317 = "Custom JSON";
        public static string lang_ui_param318 = "Configure Each Poll";
        public static string lang_ui_param319 = "Configure Calculation Formula for Each Poll";
        public static string lang_ui_param320 = "Configure Threshold for Each Poll";
        public static string lang_ui_param321 = "Configure each POLL replacement character";
        public static string lang_ui_param322 = "Configure each POLL replacement character for issuing the overall template.";
        public static string lang_ui_param323 = "Configure positioning";
        public static string lang_ui_param324 = "SIM Card Usage Mode";
        public static string lang_ui_param325 = "SerialPort Data Cache";
        public static string lang_ui_param326 = "PMMODE";
        public static string lang_ui_param327 = "PMCONF";
        public static string lang_ui_param328 = "Timed Wake-up Mode";
        public static string lang_ui_param329 = "Location Info";
        public static string lang_ui_param330 = "Connection Status Information";
        public static string lang_ui_param331 = "No Data Restart Time";
        public static string lang_ui_param332 = "Precision Decimal Places";
        public static string lang_ui_param333 = "Exit Configuration";
        public static string lang_ui_param334 = "Reset";
        public static string lang_ui_param335 = "Default";
        public static string lang_ui_param336 = "Save Set";
        public static string lang_ui_param337 = "Query Base Station Configuration";
        public static string lang_ui_param338 = "Query Connection Status";
        public static string lang_ui_param339 = "Device connection error, please reconnect.";
        public static string lang_ui_param340 = "Detect whether the device has entered configuration mode...";
        public static string lang_ui_param341 = "Device not in config mode. Enter config mode first.";
        /// <summary>
        /// "Getting", "Complete" and "Failure" are bare words. lang_ui_param346 and
        /// lang_ui_param347 give the two connection states, and only "Not Connected" also starts
        /// the status fields above.
        /// </summary>
        public static string lang_ui_param342 = "Getting";
        public static string lang_ui_param343 = "Complete";
        public static string lang_ui_param344 = "Failure";
        /// <summary>
        /// This label ends with a colon, like the other input labels.
        /// </summary>
        public static string lang_ui_param345 = "Resend:";
        public static string lang_ui_param346 = "Not Connected";
        public static string lang_ui_param347 = "Connected";
        public static string lang_ui_param348 = "Getting Device Information...";
        public static string lang_ui_param349 = "Chl";
        public static string lang_ui_param350 = "Change";
        public static string lang_ui_param351 = "Device Information Acquisition Completed.";
        public static string lang_ui_param352 = "Device Information Acquisition Error.";
        public static string lang_ui_param353 = "Device is already in configuration mode.";
        public static string lang_ui_param354 = "Entering Config Mode.";
        public static string lang_ui_param355 = "Config Mode Entry Error. Retry.";
        public static string lang_ui_param356 = "Configuration Mode Entry Completed.";
        public static string lang_ui_param357 = "BD";
        public static string lang_ui_param358 = "BS";
        /// <summary>
        /// Each of these texts is a complete message on its own, and lang_ui_param362 is a label
        /// ending in a colon.
        /// </summary>
        public static string lang_ui_param359 = "Failure (Parameter Length Inconsistent)";
        public static string lang_ui_param360 = "Busy, please try again later.";
        public static string lang_ui_param361 = "Handover Failure.";
        public static string lang_ui_param362 = "Status:";
        /// <summary>
        /// This filter has the same two-pair layout as lang_ui_param251, with different display
        /// text for the all-files pair. lang_ui_param391 holds the identical value in a separate
        /// field.
        /// </summary>
        public static string lang_ui_param363 = "dc|*.dc|所有文件(*.*)|*.*";
        public static string lang_ui_param364 = "导入设备信息完成.";
        public static string lang_ui_param365 = "导入异常.";
        public static string lang_ui_param366 = "导出完成（导出内容为最近一次的设置内容）,文件已导出到";
        public static string lang_ui_param367 = "导出异常";
        public static string lang_ui_param368 = "IMEI 信息已复制.";
        public static string lang_ui_param369 = "ICCID 信息已复制.";
        public static string lang_ui_param370 = "停止工作中...";
        public static string lang_ui_param371 = "操作已停止.";
        public static string lang_ui_param372 = "GPS 信息已复制.";
        public static string lang_ui_param373 = "SN 信息已复制.";
        public static string lang_ui_param374 = "添加完成.";
        public static string lang_ui_param375 = "添加失败,请重试.";
        public static string lang_ui_param376 = "删除完成.";
        public static string lang_ui_param377 = "删除失败,请重试.";
        public static string lang_ui_param378 = "清空完成.";
        public static string lang_ui_param379 = "清空失败,请重试.";
        public static string lang_ui_param380 = "固件升级";
        public static string lang_ui_param381 = "打开升级失败,请重试.";
        public static string lang_ui_param382 = "请选择保存所在文件夹";
        public static string lang_ui_param383 = "文件夹路径不能为空";
        public static string lang_ui_param384 = "提示";
        public static string lang_ui_param385 = "定位 设置";
        public static string lang_ui_param386 = "离线缓存 设置";
        public static string lang_ui_param387 = "低功耗 设置";
        public static string lang_ui_param388 = "MQTT SSL 认证";
        public static string lang_ui_param389 = "转换失败.";
        public static string lang_ui_param390 = "请选择文件";
        public static string lang_ui_param391 = "dc|*.dc|所有文件(*.*)|*.*";
        public static string lang_ui_param392 = "导入设备信息完成.";
        public static string lang_ui_param393 = "导入异常.";
        public static string lang_ui_param394 = "导出完成（导出内容为最近一次的设置内容）,文件已导出到";
        public static string lang_ui_param395 = "导出异常";
        public static string lang_ui_param396 = "IMEI 信息已复制.";
        public static string lang_ui_param397 = "ICCID 信息已复制.";
        public static string lang_ui_param398 = "导出异常";
        public static string lang_ui_param399 = "IMEI 信息已复制.";
        public static string lang_ui_param400 = "ICCID 信息已复制.";
        #endregion
    }
}

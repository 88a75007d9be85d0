/*
 * Holds the simplified-Chinese text for a 4G DTU configuration tool as public static string
 * fields. The text covers the window title and menus, serial-port settings, and the channel panels
 * for TCP, HTTP, WebSocket and MQTT. It also covers APN, location, offline buffering, low power,
 * edge-computing polling and firmware upgrade, followed by a long numbered run of progress,
 * success and error messages. The class has no methods and no instance state, and each value comes
 * only from its field initializer. None of the fields is const or readonly, so any code can
 * overwrite a value at run time, and every later reader of that field sees the new text.
 */
namespace MiniDtu_Pro.Entity.Lang
{
    /// <summary>
    /// Field names follow several schemes side by side: control-like names, names ending in _lang
    /// for labels, _itemN suffixes for list entries numbered from 0 in the order written, and the
    /// lang_ui_paramN series. The values are plain literals with no format placeholders, so
    /// anything variable has to be joined on by whoever uses them. Renaming a public field means
    /// changing every piece of code that names it.
    /// </summary>
    public class LangChinese
    {
        /// <summary>
        /// Caption text: the product series name followed by "4G DTU configuration software".
        /// </summary>
        public static string title = "GCOM系列4G DTU配置软件";
        public static string menu_dev = "设备";
        public static string menu_about = "关于";
        public static string menu_dev_upg = "固件升级";
        /// <summary>
        /// Serial-port connection labels for port number, baud rate, data bits, parity and stop
        /// bits, each ending in a half-width colon. The same five-label set appears again as
        /// lang_set_com_* further down. Each copy is its own field, so editing one copy leaves the
        /// other unchanged.
        /// </summary>
        public static string con_uart_com = "串口号:";
        public static string con_uart_baud = "波特率:";
        public static string con_uart_databit = "数据位:";
        public static string con_uart_priay = "校验位:";
        public static string con_uart_stopbit = "停止位:";
        /// <summary>
        /// The open and close serial-port button captions. lang_ui_param11 and lang_ui_param14 hold
        /// the same two texts as separate fields.
        /// </summary>
        public static string btn_open = "打开串口";
        public static string btn_close_com = "关闭串口";
        public static string devManageHeader = "设备管理";
        /// <summary>
        /// Unlike the serial-port labels, these device-info labels (model, firmware version,
        /// signal) put the colon first, as ":设备型号". Most labels in the protocol, APN and low-power
        /// groups below follow the same leading-colon form.
        /// </summary>
        public static string lang_dev_model = ":设备型号";
        public static string lang_dev_boot = ":固件版本";
        public static string lang_dev_signal = ":信号";
        public static string channel_select = "通道选择";
        public static string channel_param_set = "通道工作模式详细参数设置";
        public static string uartParamSet = "串口参数";
        public static string ADvanced = "高级功能";
        public static string ExecutionCommandandPrompt = "执行命令及提示";
        public static string IsSendNewLine= "发送新行";
        /// <summary>
        /// Captions for channels A to E, plus channel_e_zq, which names the cloud service used for
        /// channel E. The same A to E captions appear again as locate_UploadTarget_channelA to
        /// channelE.
        /// </summary>
        public static string channel_a = "通道A";
        public static string channel_b = "通道B";
        public static string channel_c = "通道C";
        public static string channel_d = "通道D";
        public static string channel_e = "通道E";
        public static string channel_e_zq = "示例云";
        public static string work_mode = "工作模式:";
        /// <summary>
        /// work_mode_sel_item0 means "not enabled". WorkMode_item_0, PMMODE_lang_item0,
        /// IsEnable_item0, Poll_AutoOptPollingEnabled_item0 and Poll_POLLWARN_item0 hold the same
        /// text.
        /// </summary>
        public static string work_mode_sel_item0 = "不启用";
        public static string channel_reflash_btn = "刷新状态";
        /// <summary>
        /// Sentence telling the user that the current channel's work mode is not enabled, so its
        /// detailed parameters are not shown.
        /// </summary>
        public static string channel_param_set_diable = "当前通道工作模式不启用,详细参数内容不展示.";
        public static string lang_set_com_baud = "波特率:";
        public static string lang_set_com_databit = "数据位:";
        public static string lang_set_com_priay = "校验位:";
        public static string lang_set_com_stopbit = "停止位:";
        /// <summary>
        /// Labels for the serial packing length and packing time. The matching error texts
        /// (lang_ui_param29 and lang_ui_param34) state the ranges 5 to 4096 and 0 to 500.
        /// </summary>
        public static string lang_set_com_packlen = "打包长度:";
        public static string lang_set_com_packtime = "打包时间:";
        public static string lang_apn_set = "设置";
        public static string locate_Enable = "定位:";
        public static string LocationSet = "设置";
        public static string serialPortDataBufferEnable = "离线缓存:";
        public static string serialPortDataBufferSet = "设置";
        /// <summary>
        /// Label for the restart time when no data flows. The tip on the next field says 0 disables
        /// it and any other value must be 60 to 65535. That range exists here only as display text;
        /// nothing in this class enforces it.
        /// </summary>
        public static string lang_rssi = "无数据重启时间:";
        public static string lang_rssi_tip = "输入范围:(0为不启用,范围为60~65535.)";
        /// <summary>
        /// SIM usage mode label and its three choices, in order 0 to 2: prefer the external slot,
        /// external slot only, and eSIM only.
        /// </summary>
        public static string lang_sim_use_mode = "SIM 卡使用模式:";
        public static string sim_use_mode_item_0 = "优先使用外置卡槽";
        public static string sim_use_mode_item_1 = "仅使用外置卡槽";
        public static string sim_use_mode_item_2 = "仅使用eSIM";
        /// <summary>
        /// Edge-computing label and its two work modes, in order 0 and 1: not enabled, and MODBUS
        /// active polling.
        /// </summary>
        public static string lang_poll = "边缘计算:";
        public static string WorkMode_item_0 = "不启用";
        public static string WorkMode_item_1 = "MODBUS主动轮询";
        public static string PollEnableSet = "设置";
        /// <summary>
        /// Toggle captions for the socket distribution protocol, network AT and serial AT.
        /// lang_ui_param309 to 311 repeat these names as item names for status messages.
        /// </summary>
        public static string SdpEnable = "套接字分发协议";
        public static string NetATEnable = "网络AT";
        public static string UartATEnable = "串口AT";
        /// <summary>
        /// Main action buttons: get parameters, save settings, enter config, reboot, query IMEI,
        /// signal and base station, exit config, low-power settings, import and export config, and
        /// factory reset.
        /// </summary>
        public static string lang_btn_getParam = "获取参数";
        public static string lang_btn_setParam = "保存设置";
        public static string lang_btn_begin_set = "进入配置";
        public static string lang_btn_reset = "设备重启";
        public static string btn_sel_imei = "查询IMEI";
        public static string btn_sel_singal = "查询信号值";
        public static string btn_sel_base = "查询基站";
        public static string btn_end_set = "退出配置";
        public static string btn_pmconf = "低功耗设置";
        public static string btn_importSet = "导入配置";
        public static string btn_exportSet = "导出配置";
        public static string btn_default_ = "设备恢复出厂";
        /// <summary>
        /// Send/receive debug area captions: send, clear send, reset counters, live save, scroll,
        /// pause, clear log, timestamp and receive.
        /// </summary>
        public static string btn_cust_send = "发送";
        public static string lang_send_text = "发送:";
        public static string btn_send_clear = "发送清空";
        public static string btn_reset_cnt = "复位计数";
        public static string debug_rec_save = "实时保存";
        public static string debug_rec_scroll = "滚动";
        public static string debug_rec_scroll_pause = "暂停";
        public static string btn_clearRevData = "记录清空";
        public static string timestap_sel = "时间戳";
        public static string lang_rev = "接收:";
        /// <summary>
        /// Seven-step operating guide, with each step starting after a \n escape. The steps are:
        /// connect the module to the PC serial port and power it on, open the port, enter config,
        /// get parameters, edit, save, then reboot.
        /// </summary>
        public static string debug_readme = "一般操作流程：\n1、模块连PC串口, 上电；\n2、打开串口；\n3、点击进入配置；\n4、点击获取参数；\n5、根据需要更改设备配置项；\n6、点击保存设置；\n7、点击重启设备；";
        public static string lb_title_t = "版本信息";
        public static string lb_ver_title = "版本：";
        public static string lb_phone = "技术支持电话：000-00000000";
        public static string lb_ver_encountered = "版权所有(©)2019~2025 示例科技有限公司";
        /// <summary>
        /// Cloud toggle label, followed by two differently worded versions of the same note: while
        /// enabled the parameters cannot be edited, and after disabling they can. The TZ variant
        /// adds a "注：" (note) prefix.
        /// </summary>
        public static string zaldetecCloudUseCtrDescribe = ":是否启用示例云";
        public static string zaldetecCloudUseCtrDescribeT = "(启用时参数不可编辑，可取消，参数即可编辑)";
        public static string  zaldetecCloudUseCtrDescribeTZ= "(注：启用时参数不可编辑，取消启用后参数可编辑。)";
        /// <summary>
        /// WebSocket panel texts: general-settings heading, packet type, main server URL,
        /// connection status with its default "not connected" value, backup settings heading,
        /// backup server and an enable caption.
        /// </summary>
        public static string websocket_cust_set_head = "常规设置";
        public static string websocket_PackType = ":包类型";
        public static string websocket_MainUrl = ":主服务器URL";
        public static string websocket_Status = ":连接状态";
        public static string WebsocketStatus = "未连接";
        public static string websocket_backup_set = "备份参数设置";
        public static string websocket_backup_url = ":备用服务器";
        public static string WebsocketMainUrlEnable = "启用";
        /// <summary>
        /// HTTP panel texts: full URL, target port, request method, header mode and its two choices
        /// (do not return header, return header), timeout, status and backup fields. HttpHStatus
        /// and HttpHBackupEnable hold the status value and the backup enable caption for this
        /// panel.
        /// </summary>
        public static string http_cust_set = "常规设置";
        public static string http_ServerIp = ":完整URL";
        public static string http_ServerPort = ":目标端口";
        public static string http_Method = ":请求方式";
        public static string http_HeadMode = ":包头模式";
        public static string HttpHeadMode_item0 = "不返回包头";
        public static string HttpHeadMode_item1 = "返回包头";
        public static string http_TimeOut = ":超时时间";
        public static string http_Status = ":连接状态";
        public static string HttpHStatus = "未连接";
        public static string http_backup_set = "备份参数设置";
        public static string HttpHBackupEnable = "启用";
        public static string http_BackUpServerIp = ":完整URL";
        public static string http_BackUpServerPort = ":目标端口";
        /// <summary>
        /// TCP panel texts. HttpStatus, HttpKLEnable and HttpBackupEnable belong to this TCP group
        /// despite their names. They hold the "not connected" status value, the keep-alive enable
        /// caption and the backup enable caption.
        /// </summary>
        public static string tcp_cust_set = "常规设置";
        public static string tcp_ConType = "连接类型";
        public static string tcp_TargetAddr = ":目标地址";
        public static string tcp_TargetPort = ":目标端口";
        public static string tcp_HttpStatus = ":连接状态";
        public static string HttpStatus = "未连接";
        /// <summary>
        /// Heading for TCP automatic keep-alive, followed by its idle time, send interval and send
        /// count labels. The literal has trailing spaces after the semicolon, which do not affect
        /// the string.
        /// </summary>
        public static string tcp_keep_con_param = "TCP连接自动保活参数";   
        public static string HttpKLEnable = "启用";
        public static string tcp_KLIdleTimeInSeconds = ":空闲时间";
        public static string tcp_SendInterval = ":发送间隔";
        public static string tcp_SendCount = ":发送次数";
        public static string tcp_backup_set = "备份参数设置";
        public static string HttpBackupEnable = "启用";
        public static string tcp_BackUpTargetAddr = ":目标地址";
        public static string tcp_BackUpTargetPort = ":目标端口";
        public static string tcp_BackUpConType = ":连接类型";
        /// <summary>
        /// Registration and heartbeat packet texts. Each packet has an enable caption plus
        /// send-method and data-type labels. The registration packet has a data label, and the
        /// heartbeat packet has a send-interval label and a data label.
        /// </summary>
        public static string regPackAndJumpSet_T = "注册包/心跳包";
        public static string regPackAndJumpSet_Enable = "注册包";
        public static string RegisterPackEnable = "启用";
        public static string regPackAndJumpSet_SendType = ":发送方式";
        public static string regPackAndJumpSet_DataType = ":数据类型";
        public static string regPackAndJumpSet_RegisterData = ":注册包数据";
        public static string regPackAndJumpSet_JumpPack= "心跳包";
        public static string JumpPackEnable = "启用";
        public static string regPackAndJumpSet_JumpSendType = ":发送方式";
        public static string regPackAndJumpSet_SendInterval = ":发送间隔";
        public static string regPackAndJumpSet_JumpDataType = ":数据类型";
        public static string regPackAndJumpSet_JumpData = ":心跳包数据";
        /// <summary>
        /// "Other settings" heading, the label for forwarding serial data to this channel, and a
        /// note that using the cloud's DTU data requires serial forwarding to be on. The next
        /// fields after MQTTSSLENSet hold no/yes in order 0 and 1.
        /// </summary>
        public static string OtherSetT = "其他设置";
        public static string OtherSetT2 = "串口数据转发到该通道:";
        public static string OtherSetT3 = "如果使用示例云DTU数据需要将串口转发打开.";
        public static string MQTTSSLENSet = "设置";
        public static string channel_send_info_enable_item0 = "否";
        public static string channel_send_info_enable_item1 = "是";
        /// <summary>
        /// MQTT panel texts: server address and port, connection status, four subscribe topics with
        /// a status value each, four publish topics with a "retain" label each, the will (topic,
        /// content, retain) and backup server fields.
        /// </summary>
        public static string mqtt_mode_mqtt_t_str = "常规设置";
        public static string mqtt_ServerIp = ":目标地址";
        public static string mqtt_ServerPort= ":目标端口";
        public static string mqtt_con_status_t = ":连接状态";
        public static string MqttStatus = "未连接";
        public static string mqtt_sub_set_t = "订阅设置";
        /// <summary>
        /// Each subscribe status field starts as "not connected" (未连接). That same text also appears
        /// in WebsocketStatus, HttpHStatus, HttpStatus, MqttStatus and lang_ui_param346.
        /// </summary>
        public static string MQTTSUB1Switch ="订阅主题1";
        public static string MQTTSUB1Status = "未连接";
        public static string MQTTSUB2Switch = "订阅主题2";
        public static string MQTTSUB2Status = "未连接";
        public static string MQTTSUB3Switch = "订阅主题3";
        public static string MQTTSUB3Status =  "未连接";
        public static string MQTTSUB4Switch = "订阅主题4";
        public static string MQTTSUB4Status =  "未连接";
        public static string mqtt_pub_set_t = "发布设置";
        public static string MQTTPUB1Switch = "发布主题1";
        public static string mqtt_MQTTPUB1Reserve_t = ":保留";
        public static string MQTTPUB2Switch = "发布主题2";
        public static string mqtt_MQTTPUB2Reserve_t = ":保留";
        public static string MQTTPUB3Switch = "发布主题3";
        public static string mqtt_MQTTPUB3Reserve_t = ":保留";
        public static string MQTTPUB4Switch = "发布主题4";
        public static string mqtt_MQTTPUB4Reserve_t = ":保留";
        public static string mqtt_MQTTWILL_t = "遗嘱设置";
        public static string MQTTWILLSwitch = "启用";
        public static string mqtt_MQTTWILLTheme_t = ":主题";
        public static string mqtt_MQTTWILLContent_t = ":内容";
        public static string mqtt_MQTTWILLReserve_t = ":保留";
        public static string mqtt_MQTTBackUpSetParam_t = "备份参数设置";
        public static string MqttBackupEnable = "启用";
        public static string mqtt_MQTTBackUpServerIp_t = ":目标地址";
        public static string mqtt_MqttBackUpServerPort_t = ":目标端口";    
        /// <summary>
        /// Retain choices, in order 0 and 1: do not retain, retain. Only the publish-topic-1 names
        /// carry these items. Topics 2 to 4 and the will have a retain label field but no item
        /// fields of their own.
        /// </summary>
        public static string mqtt_MQTTPUB1Reserve_item0 = "不保留";
        public static string mqtt_MQTTPUB1Reserve_item1 = "保留";



        /// <summary>
        /// APN texts: access point, account, password, authentication type (none, PAP, CHAP in
        /// order 0 to 2) and private network (no, yes).
        /// </summary>
        public static string apn_AccessPoint_lang = ":接入点";
        public static string apn_UserName_lang = ":账号";
        public static string apn_Pwd_lang = ":密码";
        public static string apn_Type_lang = ":加密方式";
        public static string apn_Type_lang_item0 = "不加密";
        public static string apn_Type_lang_item1 = "PAP加密";
        public static string apn_Type_lang_item2 = "CHAP加密";
        public static string apn_IsPrivateNetwork_lang = ":是否私网";
        public static string apn_IsPrivateNetwork_lang_item0 = "否";
        public static string apn_IsPrivateNetwork_lang_item1 = "是";
        /// <summary>
        /// Offline-buffer labels for message count and send interval, then location labels. The
        /// upload target choices are listed as the serial port followed by channels A to E, six
        /// entries in all.
        /// </summary>
        public static string serialPortDataBufferCount_lang = ":信息条数";
        public static string serialPortDataBufferSendInterval_lang = ":发送间隔";
        public static string locate_UploadTarget_lang = ":上传目标";
        public static string locate_UploadTarget_Uart = "串口";
        public static string locate_UploadTarget_channelA = "通道A";
        public static string locate_UploadTarget_channelB = "通道B";
        public static string locate_UploadTarget_channelC = "通道C";
        public static string locate_UploadTarget_channelD = "通道D";
        public static string locate_UploadTarget_channelE = "通道E";
        /// <summary>
        /// Location timing labels: upload interval and location interval, then the option to report
        /// only once at power-on.
        /// </summary>
        public static string locate_UploadInterval_lang = ":上传间隔";
        public static string locate_LocationInterval_lang = ":定位间隔";
        public static string locate_OnceUpload_lang = ":只开机上报一次";
        /// <summary>
        /// Low-power mode label and its choices in order 0 to 2: not enabled, network keep and
        /// timed wake-up. Then come the labels for pin-low wake-up and serial wake-up.
        /// </summary>
        public static string PMMODE_lang = ":低功耗模式";
        public static string PMMODE_lang_item0 = "不启用";
        public static string PMMODE_lang_item1 = "网络保持";
        public static string PMMODE_lang_item2 = "定时唤醒";
        public static string PINWAKEUP_lang= ":引脚拉低唤醒";
        public static string UARTWAKEUP_lang = ":串口唤醒";
        /// <summary>
        /// Generic two-entry lists: IsEnable is not enabled/enabled, and YesOrNo is no/yes, each in
        /// order 0 and 1.
        /// </summary>
        public static string IsEnable_item0 = "不启用";
        public static string IsEnable_item1 = "启用";
        public static string YesOrNo_item0 = "否";
        public static string YesOrNo_item1 = "是";
        /// <summary>
        /// Low-power timing labels for power output, heartbeat time, auto-sleep, wake time and
        /// sleep time. lang_ui_param205 and lang_ui_param211 state 120 to 65535 for heartbeat and
        /// sleep time.
        /// </summary>
        public static string PMPOWEROUT_lang = ":是否供电";
        public static string PMHEARTBEAT_lang = ":心跳时间";
        public static string PMAUTOSLEEP_lang = ":自动睡眠";
        public static string PMWAKETIM_lang = ":唤醒时间";
        public static string PMSLEEPTIM_lang = ":睡眠时间";
        /// <summary>
        /// Labels for setting a server and setting a KEY. The class does not group them with any
        /// single panel.
        /// </summary>
        public static string ProductionServer_lang = ":设置服务器";
        public static string ProductionKey_lang = ":设置KEY";
        /// <summary>
        /// MQTT SSL authentication label and its modes in order 0 to 2: no certificate, one-way and
        /// two-way. Then come the label and import button for each of the CA certificate, client
        /// certificate, client key and client password.
        /// </summary>
        public static string MQTTSSLCRTVerificationModeLang = ":认证方式";
        public static string MQTTSSLCRTVerificationMode_item0 = "无加密证书";
        public static string MQTTSSLCRTVerificationMode_item1 = "单向认证";
        public static string MQTTSSLCRTVerificationMode_item2 = "双向认证";
        public static string MQTTSSLCRTCACertLang = ":CA证书";
        public static string btn_MQTTSSLCRTCACert= "导入CA文件";
        public static string MQTTSSLCRTClientCertLang = ":客户端证书";
        public static string btn_MQTTSSLCRTClientCert = "导入CLIENT文件";
        public static string MQTTSSLCRTSecretKeyLang= ":客户端秘钥";
        public static string btn_MQTTSSLCRTSecretKey= "导入CLIENT KEY文件";
        public static string MQTTSSLCRTPasswordLang = ":客户端密码";
        public static string btn_MQTTSSLCRTPassword = "导入密码";
        /// <summary>
        /// Generic confirm/cancel captions for secondary dialogs. btn_pollChilds_* and
        /// pollCustombtn_pollChilds_* repeat the same two words as separate fields.
        /// </summary>
        public static string otherFrm_confirm = "确定";
        public static string otherFrm_cancel = "取消";
        /// <summary>
        /// Poll list editing buttons (add one, delete selected, clear) and the automatic query
        /// optimisation option, with not enabled/enabled in order 0 and 1.
        /// </summary>
        public static string AddPollChild = "增加一条";
        public static string DelPollChild = "删除选中";
        public static string ClearPollChild = "清空";
        public static string Poll_AutoOptPollingEnabled_lang = "自动优化查询";
        public static string Poll_AutoOptPollingEnabled_item0 = "不启用";
        public static string Poll_AutoOptPollingEnabled_item1= "启用";
        /// <summary>
        /// Polling option labels: minimum and maximum interval, number of decimal places kept, JSON
        /// format (one choice, the cloud format), full polling interval, per-message interval and
        /// upload interval.
        /// </summary>
        public static string Poll_MinInterval_lang = "最小间隔";
        public static string Poll_MaxInterval_lang= "最大间隔";
        public static string Poll_PRECISE_NUM_lang = "保留小数点位数";
        public static string Poll_JsonFormat_lang = "json格式";
        public static string Poll_JsonFormat_item0 = "示例云";
        public static string Poll_FullPollingInterval_lang = "完整轮询间隔时间";
        public static string Poll_EachMessageInterval_lang = "每条信息间隔时间";
        public static string Poll_UploadInterval_lang = "上传间隔时间";
        /// <summary>
        /// Conditional upload choices in order 0 to 2: not enabled, within thresholds A and B, and
        /// outside thresholds A and B. The thresholds are the per-row pollChilds_Warm_Min and
        /// pollChilds_Warm_Max columns.
        /// </summary>
        public static string Poll_POLLWARN_lang = "条件上传";
        public static string Poll_POLLWARN_item0 = "不启用";
        public static string Poll_POLLWARN_item1 = "阈值A,B范围内";
        public static string Poll_POLLWARN_item2 = "阈值A,B范围外";
        /// <summary>
        /// Timeout label, then what to upload on timeout, in order 0 to 2: 0XFF, 0X00 or NULL,
        /// written literally as display text.
        /// </summary>
        public static string Poll_Timeout_lang = "超时时间";
        public static string Poll_POLLERRVALUE_lang = "超时设置";
        public static string Poll_POLLERRVALUE_item0 = "上传0XFF";
        public static string Poll_POLLERRVALUE_item1 = "上传0X00";
        public static string Poll_POLLERRVALUE_item2 = "上传NULL";
        public static string PollCustomJsonSet_lang = "自定义JSON";
        public static string PollCustomJsonSet = "设置";
        /// <summary>
        /// Poll row column headers: index, slave address, command code, register address, variable
        /// type, threshold A, threshold B, replacement key, replacement value and a whole key_value
        /// template.
        /// </summary>
        public static string pollChilds_Id_lang= "序号";
        public static string pollChilds_SlaveAddr_lang= "从站地址";
        public static string pollChilds_Code_lang = "命令码";
        public static string pollChilds_RegisterAddress_lang = "寄存器地址";
        public static string pollChilds_VariableType_lang = "变量类型";
        public static string pollChilds_Warm_Min_lang = "阈值A";
        public static string pollChilds_Warm_Max_lang= "阈值B";
        public static string pollChilds_ReplacementKey_lang= "替换key";
        public static string pollChilds_ReplacementVal_lang= "替换value";
        public static string pollChilds_KeyValueTemplate_lang = "整条key_value模版";
        public static string btn_pollChilds_confirm = "确定";
        public static string btn_pollChilds_cancel = "取消";
        /// <summary>
        /// Custom-JSON dialog heading ("reference upload format") with its confirm and cancel
        /// captions, then a generic stop caption.
        /// </summary>
        public static string pollCustomUploadFormat = "上传的参考格式";
        public static string pollCustombtn_pollChilds_confirm = "确定";
        public static string pollCustombtn_pollChilds_cancel = "取消";
        public static string stopOpera = "停止";
        /// <summary>
        /// Firmware upgrade form texts: file label, browse button, file size, factory reset after a
        /// successful upgrade, entering upgrade via AT, size per packet, upgrade and stop buttons,
        /// and status.
        /// </summary>
        public static string upg_frm_upg_file_lang = "文件：";
        public static string upg_frm_BtnBrowerUpgFileUrl  = "浏览";
        public static string upg_frm_upg_FileSize_lang  = "文件大小:";
        public static string upg_frm_cb_default_set = "升级成功后恢复出厂设置";
        public static string upg_frm_cb_isATCodeUse = "AT进入升级";
        public static string upg_frm_upg_EackPagSize_lang = "每条大小:";
        public static string upg_frm_btn_upg = "升级";
        public static string upg_frm_btn_stop_upg = "停止";
        public static string upg_frm_lb_status = "状态";

        /// <summary>
        /// Start of the numbered message series. The number carries no meaning in the value and is
        /// only a key. Many settings use a triad: "…中..." for in progress, a bare item name, and
        /// "…失败." for failure. For example, 26 to 28 are setting serial info, serial settings, and
        /// saving serial settings failed.
        /// </summary>
        public static string lang_ui_param1 = "写入信息配置失败.";
        public static string lang_ui_param2 = "刷新串口完成.";
        public static string lang_ui_param3 = "刷新串口列表失败，请重试.";
        /// <summary>
        /// Baud-rate probing messages: trying baud rate, match succeeded, and probing failed with a
        /// serial communication error. Then come the checks that the port number is not empty and
        /// that the baud rate is not below 600.
        /// </summary>
        public static string lang_ui_param4 = "尝试串口波特率";
        public static string lang_ui_param5 = "串口波特率匹配成功.";
        public static string lang_ui_param6 = "尝试波特率失败,串口通信异常,请检查.";
        public static string lang_ui_param7 = "串口号不能为空,请检查.";
        public static string lang_ui_param8 = "波特率不能低于600,请检查.";
        public static string lang_ui_param9 = "波特率错误,请检查.";
        /// <summary>
        /// Probe and port state messages. lang_ui_param12 reads "stop trying" beside param11 "open
        /// serial port", and param13 to param17 report opened, open failed, close failed and
        /// closed.
        /// </summary>
        public static string lang_ui_param10 = "已关闭尝试.";
        public static string lang_ui_param11 = "打开串口";
        public static string lang_ui_param12 = "关闭尝试";
        public static string lang_ui_param13 = "串口已打开.";
        public static string lang_ui_param14 = "关闭串口";
        public static string lang_ui_param15 = "串口打开失败，请检查.";
        public static string lang_ui_param16 = "串口关闭失败，请检查.";
        public static string lang_ui_param17 = "串口已关闭.";
        public static string lang_ui_param18 = "设备未打开.";
        public static string lang_ui_param19 = "保存文件失败.";
        /// <summary>
        /// Connection and config-mode messages. lang_ui_param20 ends with a trailing space after
        /// the full stop, while lang_ui_param339 holds the same sentence without it. Likewise 21/22
        /// and 340/341 hold identical text.
        /// </summary>
        public static string lang_ui_param20 = "设备连接异常，请重新连接. ";
        public static string lang_ui_param21 = "检测设备是否进入配置...";
        public static string lang_ui_param22 = "设备未进入配置中，请先进入配置后操作.";
        public static string lang_ui_param23 = "操作中...";
        public static string lang_ui_param24 = "设备设置中...";
        public static string lang_ui_param25 = "串口值不能设置为空.";
        public static string lang_ui_param26 = "设备设置串口基本信息中...";
        public static string lang_ui_param27 = "串口设置";
        public static string lang_ui_param28 = "保存串口设置失败.";
        /// <summary>
        /// Packing length and time messages, each with a range error (5 to 4096, 0 to 500), a
        /// bad-value error, an in-progress, a name and a save-failed text. As elsewhere, the ranges
        /// are only text.
        /// </summary>
        public static string lang_ui_param29 = "串口打包长度不能设置范围错误(5~4096).";
        public static string lang_ui_param30 = "串口打包长度不能设置错误请检查.";
        public static string lang_ui_param31 = "设备设置串口打包长度中...";
        public static string lang_ui_param32 = "串口打包长度设置";
        public static string lang_ui_param33 = "保存打包长度设置失败.";
        public static string lang_ui_param34 = "串口打包时间不能设置范围错误(0~500).";
        public static string lang_ui_param35 = "串口打包时间不能设置错误请检查.";
        public static string lang_ui_param36 = "设备设置串口打包时间中...";
        public static string lang_ui_param37 = "串口打包时间设置";
        public static string lang_ui_param38 = "保存打包时间设置失败.";
        public static string lang_ui_param39 = "设备设置APN中...";
        public static string lang_ui_param40 = "APN信息设置";
        public static string lang_ui_param41 = "保存APN信息设置失败.";
        public static string lang_ui_param42 = "设备设置套接字分发协议使能中...";
        public static string lang_ui_param43 = "套接字分发协议使能设置";
        public static string lang_ui_param44 = "保存套接字分发协议使能设置失败.";
        public static string lang_ui_param45 = "设备设置网络AT使能中...";
        public static string lang_ui_param46 = "网络AT使能设置";
        public static string lang_ui_param47 = "网络AT使能设置失败.";
        public static string lang_ui_param48 = "设备设置串口AT使能中...";
        public static string lang_ui_param49 = "串口AT使能设置";
        public static string lang_ui_param50 = "串口AT使能设置失败.";
        /// <summary>
        /// Short fragments with no subject of their own: "设备切换" (device switching), "中..." (in
        /// progress), "切换" (switch), "设置" (set) and "设置失败." (setting failed). Read alone they are
        /// incomplete, so they make a full message only when joined with other text.
        /// </summary>
        public static string lang_ui_param51 = "设备切换";
        public static string lang_ui_param52 = "中...";
        public static string lang_ui_param53 = "切换";
        public static string lang_ui_param54 = "设置";
        public static string lang_ui_param55 = "设置失败.";
        public static string lang_ui_param56 = "注册包使能中...";
        public static string lang_ui_param57 = "注册包使能设置";
        public static string lang_ui_param58 = "注册包使能设置失败.";
        public static string lang_ui_param59 = "注册包内容类型中...";
        public static string lang_ui_param60 = "注册包内容类型设置";
        public static string lang_ui_param61 = "注册包内容类型设置失败.";
        public static string lang_ui_param62 = "注册包发送方式中...";
        public static string lang_ui_param63 = "注册包发送方式设置";
        public static string lang_ui_param64 = "注册包发送方式设置失败.";
        public static string lang_ui_param65 = "自定义注册信息中...";
        public static string lang_ui_param66 = "自定义注册信息设置";
        public static string lang_ui_param67 = "自定义注册信息设置失败.";
        public static string lang_ui_param68 = "心跳包使能中...";
        public static string lang_ui_param69 = "心跳包使能设置";
        public static string lang_ui_param70 = "心跳包使能设置失败.";
        public static string lang_ui_param71 = "心跳包发送间隔中...";
        public static string lang_ui_param72 = "心跳包发送间隔设置";
        public static string lang_ui_param73 = "心跳包发送间隔设置失败.";
        public static string lang_ui_param74 = "心跳包数据类型中...";
        public static string lang_ui_param75 = "心跳包数据类型设置";
        public static string lang_ui_param76 = "心跳包数据类型设置失败.";
        public static string lang_ui_param77 = "心跳包数据中...";
        public static string lang_ui_param78 = "心跳包数据设置";
        public static string lang_ui_param79 = "心跳包数据设置失败.";
        /// <summary>
        /// MQTT SSL messages. For each of CA certificate, client certificate, client key and
        /// password there is an empty-path or empty-value error, an "exceeds maximum length" error,
        /// a failure and a name. Some entries, such as 82, 99 and 101, begin with a space.
        /// </summary>
        public static string lang_ui_param80 = "MQTT SSL使能中...";
        public static string lang_ui_param81 =  "配置 MQTT SSL使能";
        public static string lang_ui_param82 =  " 配置 MQTT SSL使能失败.";
        public static string lang_ui_param83 =  "配置 MQTT SSL CA证书 路径不能为空.";
        public static string lang_ui_param84 =  "配置 MQTT SSL CA证书失败(超出最大长度).";
        public static string lang_ui_param85 =  "配置 MQTT SSL CA证书失败.";
        public static string lang_ui_param86 =  "配置 MQTT SSL CA证书";
        public static string lang_ui_param87 =  "配置 MQTT SSL CA证书 客户端证书不能为空.";
        public static string lang_ui_param88 =  "配置 MQTT SSL 客户端证书失败(超出最大长度).";
        public static string lang_ui_param89 =  "配置 MQTT SSL 客户端证书失败";
        public static string lang_ui_param90 =  "配置 MQTT SSL 客户端证书";
        public static string lang_ui_param91 =  "配置 MQTT SSL CA证书 客户端秘钥不能为空.";
        public static string lang_ui_param92 =  "配置 MQTT SSL 客户端秘钥失败(超出最大长度).";
        public static string lang_ui_param93 =  "配置 MQTT SSL 客户端秘钥失败.";
        public static string lang_ui_param94 =  "配置 MQTT SSL 客户端秘钥";
        public static string lang_ui_param95 =  "配置 MQTT SSL 客户端秘钥失败.";
        public static string lang_ui_param96 =  "配置 MQTT SSL 密码失败(超出最大长度).";
        public static string lang_ui_param97 =  "配置 MQTT SSL 密码失败.";
        public static string lang_ui_param98 =  "配置 MQTT SSL 密码";
        public static string lang_ui_param99 =  " 配置 MQTT SSL 密码失败.";
        public static string lang_ui_param100 = "配置 MQTT SSL 认证方式";
        public static string lang_ui_param101 = " 配置 MQTT SSL 认证方式失败.";
        /// <summary>
        /// TCP, HTTP and WebSocket setting messages in in-progress, name and failure form.
        /// lang_ui_param127 adds a specific failure: the WebSocket backup server cannot be empty.
        /// </summary>
        public static string lang_ui_param102 = "TCP参数中...";
        public static string lang_ui_param103 = "TCP参数设置";
        public static string lang_ui_param104 = " TCP参数设置失败.";
        public static string lang_ui_param105 = "TCP备份参数设置中...";
        public static string lang_ui_param106 = "TCP 备份参数设置";
        public static string lang_ui_param107 = "TCP备份参数设置失败.";
        public static string lang_ui_param108 = "HTTP 请求方式设置中...";
        public static string lang_ui_param109 = "HTTP 请求方式";
        public static string lang_ui_param110 = "HTTP 请求方式设置失败.";
        public static string lang_ui_param111 = "HTTP 设置 HTTP协议HEAD信息中...";
        public static string lang_ui_param112 = "HTTP 设置 HTTP 协议 HEAD 信息";
        public static string lang_ui_param113 = "HTTP 设置 HTTP 协议 HEAD 信息失败.";
        public static string lang_ui_param114 = "HTTP 设置目标服务器地址和端口中...";
        public static string lang_ui_param115 = "HTTP 设置 目标服务器地址和端口";
        public static string lang_ui_param116 = "HTTP 设置 目标服务器地址和端口 信息失败.";
        public static string lang_ui_param117 = "HTTP是否使能返回包头中...";
        public static string lang_ui_param118 = "HTTP 设置 是否使能返回包头";
        public static string lang_ui_param119 = "HTTP 设置 是否使能返回包头失败.";
        public static string lang_ui_param120 = "HTTP 设置超时时间...";
        public static string lang_ui_param121 = "HTTP 设置超时时间";
        public static string lang_ui_param122 = "HTTP 设置超时时间失败.";
        public static string lang_ui_param123 = "HTTP 设置备份服务器...";
        public static string lang_ui_param124 = "HTTP 设置备份服务器";
        public static string lang_ui_param125 = "HTTP 设置备份服务器失败.";
        public static string lang_ui_param126 = "配置websocket中...";
        public static string lang_ui_param127 = "配置websocket设置失败(备份服务器不能为空).";
        public static string lang_ui_param128 = "配置websocket";
        public static string lang_ui_param129 = "配置websocket设置失败.";
        public static string lang_ui_param130 = "MQTT 服务器地址和端口中...";
        public static string lang_ui_param131 = "配置 MQTT 服务器地址和端口";
        public static string lang_ui_param132 = "配置MQTT 服务器地址和端口失败.";
        public static string lang_ui_param133 = "MQTT 用户名中...";
        public static string lang_ui_param134 = "配置 MQTT 用户名";
        public static string lang_ui_param135 = "配置 MQTT 用户名失败.";
        public static string lang_ui_param136 = "配置 MQTT 密码中...";
        public static string lang_ui_param137 = "配置 MQTT 密码";
        public static string lang_ui_param138 = "配置 MQTT 密码失败.";
        public static string lang_ui_param139 = "MQTT 配置客户端ID中...";
        public static string lang_ui_param140 = "配置 MQTT 客户端 ID";
        public static string lang_ui_param141 = "配置 MQTT 客户端 ID失败.";
        public static string lang_ui_param142 = "配置 MQTT KeepLive和ClearSession中...";
        public static string lang_ui_param143 = "配置 MQTT KeepLive和ClearSession";
        public static string lang_ui_param144 = "配置 MQTT KeepLive和ClearSession 失败.";
        public static string lang_ui_param145 = "配置MQTT 遗嘱中...";
        public static string lang_ui_param146 = "配置 MQTT 遗嘱";
        public static string lang_ui_param147 = "配置 MQTT 遗嘱失败.";
        /// <summary>
        /// lang_ui_param149 ends with a space after "subscribe" and param150 is just "失败" (failed).
        /// With a topic number put between them they read as "configure MQTT subscribe N failed".
        /// </summary>
        public static string lang_ui_param148 = "配置 MQTT 订阅中...";
        public static string lang_ui_param149 = "配置 MQTT 订阅 ";
        public static string lang_ui_param150 = "失败";
        public static string lang_ui_param151 = "MQTT 发布中...";
        public static string lang_ui_param152 = "配置 MQTT 发布";
        public static string lang_ui_param153 = "配置 MQTT 发布失败.";
        public static string lang_ui_param154 = "MQTT 设置备份服务器与端口";
        public static string lang_ui_param155 = "MQTT 设置备份服务器与端口失败.";
        public static string lang_ui_param156 = "设置工作模式";
        public static string lang_ui_param157 = "设置工作模式失败.";
        public static string lang_ui_param158 = "设备优化轮询配置中...";
        public static string lang_ui_param159 = "边缘查询 优化轮询配置";
        public static string lang_ui_param160 = "边缘查询 优化轮询配置错误.";
        public static string lang_ui_param161 = "边缘查询 每条信息间隔时间失败.";
        /// <summary>
        /// Edge-query range errors: upload interval 0 to 65535 and timeout 1 to 65535. Nearby
        /// entries report failures of per-message interval, full polling interval and timeout.
        /// </summary>
        public static string lang_ui_param162 = "边缘查询 设置一次完整轮询间隔时间失败.";
        public static string lang_ui_param163 = "边缘查询 上传间隔值设置范围错误(0~65535).";
        public static string lang_ui_param164 = "边缘查询 上传间隔时间失败.";
        public static string lang_ui_param165 = "边缘查询 超时设置范围错误(1~65535).";
        public static string lang_ui_param166 = "边缘查询 超时时间错误.";
        public static string lang_ui_param167 = "设备边缘查询 整体配置中...";
        public static string lang_ui_param168 = "边缘查询 整体配置";
        public static string lang_ui_param169 = "边缘查询 整体配置错误.";
        public static string lang_ui_param170 = "设备边缘查询 自定义JSON配置中...";
        public static string lang_ui_param171 = "边缘查询 自定义JSON配置";
        public static string lang_ui_param172 = "边缘查询 自定义JSON配置错误.";
        public static string lang_ui_param173 = "设备边缘查询 警报上传使能配置中...";
        public static string lang_ui_param174 = "边缘查询 警报上传使能配置中";
        public static string lang_ui_param175 = "边缘查询 警报上传使能配置错误.";
        public static string lang_ui_param176 = "设备边缘查询 精确小数点位数配置中...";
        public static string lang_ui_param177 = "边缘查询 精确小数点位数配置中";
        public static string lang_ui_param178 = "边缘查询 精确小数点位数配置错误.";
        public static string lang_ui_param179 = "设备边缘查询 超时处理配置中...";
        public static string lang_ui_param180 = "边缘查询 超时处理配置中";
        public static string lang_ui_param181 = "边缘查询 超时处理配置错误.";
        public static string lang_ui_param182 = "边缘查询 配置每一条Poll.";
        public static string lang_ui_param183 = "边缘查询 配置每一条Poll错误.";
        /// <summary>
        /// lang_ui_param184 ends in a space, and 185 to 194 each begin with a space and the measure
        /// word 条. 条 needs a count before it, so these read as "configure item N of Poll …" only
        /// after a row number is put between them.
        /// </summary>
        public static string lang_ui_param184 = "边缘查询 配置 ";
        public static string lang_ui_param185 = " 条Poll错误.";
        public static string lang_ui_param186 = " 条Poll 计算公式 .";
        public static string lang_ui_param187 = " 条Poll 计算公式错误.";
        public static string lang_ui_param188 = " 条Poll 阈值 .";
        public static string lang_ui_param189 = " 条Poll 阈值错误.";
        public static string lang_ui_param190 = " 条Poll 替换字符 .";
        public static string lang_ui_param191 = " 条Poll 替换字符 下发整体模版.";
        public static string lang_ui_param192= " 条Poll 替换字符（下发整体模版）错误 .";
        public static string lang_ui_param193 = " 条Poll .";
        public static string lang_ui_param194 = " 条Poll错误.";
        public static string lang_ui_param195 = "设备定位配置中...";
        public static string lang_ui_param196 = "定位配置";
        public static string lang_ui_param197 = "定位配置错误.";
        public static string lang_ui_param198 = "设备SIM卡使用模式配置中...";
        public static string lang_ui_param199 = "SIM卡使用模式";
        public static string lang_ui_param200 = "SIM卡使用模式错误.";
        public static string lang_ui_param201 = "串口数据缓存配置中...";
        public static string lang_ui_param202 = "串口数据缓存配置";
        public static string lang_ui_param203 = "串口数据缓存配置失败.";
        /// <summary>
        /// Low-power messages: empty and range errors (120 to 65535) for heartbeat and sleep time,
        /// with set-failed texts, and the in-progress, name and failure triads for network-keep
        /// mode, timed wake-up and low-power mode.
        /// </summary>
        public static string lang_ui_param204 = "低功耗心跳时间不能设置为空.";
        public static string lang_ui_param205 = "低功耗心跳时间设置范围错误(120~65535).";
        public static string lang_ui_param206 = "低功耗 心跳时间设置错误.";
        public static string lang_ui_param207 = "网络保持模式配置中...";
        public static string lang_ui_param208 = "网络保持模式配置";
        public static string lang_ui_param209 = "网络保持模式配置错误.";
        public static string lang_ui_param210 = "低功耗 睡眠时间不能设置为空.";
        public static string lang_ui_param211 = "低功耗睡眠时间设置范围错误(120~65535).";
        public static string lang_ui_param212 = "低功耗 睡眠时间设置错误.";
        public static string lang_ui_param213 = "定时唤醒模式配置";
        public static string lang_ui_param214 = "定时唤醒模式配置错误.";
        public static string lang_ui_param215 = "设备设置低功耗模式中...";
        public static string lang_ui_param216 = "低功耗模式配置";
        public static string lang_ui_param217 = "低功耗模式错误.";
        public static string lang_ui_param218 = "设备设置无数据重启时间中...";
        public static string lang_ui_param219 = "无数据重启时间配置";
        public static string lang_ui_param220 = "设置无数据重启时间错误.";
        /// <summary>
        /// Channel-status failure, then bare "failed" and "done" words (also held by 344 and 343).
        /// lang_ui_param224 repeats param18 "device not opened", and param225 asks the user to
        /// enter data to send.
        /// </summary>
        public static string lang_ui_param221 = "获取通道状态失败.";
        public static string lang_ui_param222 = "失败";
        public static string lang_ui_param223 = "完成";
        public static string lang_ui_param224 = "设备未打开.";
        public static string lang_ui_param225 = "请输入发送数据.";
        public static string lang_ui_param226 = "MQTT 遗嘱 配置";
        public static string lang_ui_param227 = "MQTT 订阅 配置";
        public static string lang_ui_param228 = "MQTT 发布 配置";
        public static string lang_ui_param229 = "APN 设置";
        public static string lang_ui_param230 = "边缘计算 设置";
        public static string lang_ui_param231 = "自定义JSON 设置";
        public static string lang_ui_param232 = "自定义CRC 设置";
        /// <summary>
        /// Poll list editing results: the maximum count was reached, add done or failed, delete
        /// done or failed, and clear done or failed. lang_ui_param374 to 379 hold the same six
        /// results from "add done" onward.
        /// </summary>
        public static string lang_ui_param233 = "添加失败,已达到最大数量";
        public static string lang_ui_param234 = "添加完成.";
        public static string lang_ui_param235= "添加失败,请重试.";
        public static string lang_ui_param236 = "删除完成.";
        public static string lang_ui_param237 = "删除失败,请重试.";
        public static string lang_ui_param238 = "清空完成.";
        public static string lang_ui_param239 = "清空失败,请重试.";
        public static string lang_ui_param240 = "固件升级";
        public static string lang_ui_param241 = "打开升级失败,请重试.";
        public static string lang_ui_param242 = "请选择保存所在文件夹";
        public static string lang_ui_param243 = "文件夹路径不能为空";
        public static string lang_ui_param244 = "提示";
        public static string lang_ui_param245 = "定位 设置";
        public static string lang_ui_param246 = "离线缓存 设置";
        public static string lang_ui_param247 = "低功耗 设置";
        public static string lang_ui_param248 = "MQTT SSL 认证";
        public static string lang_ui_param249 = "转换失败.";
        public static string lang_ui_param250 = "请选择文件";
        /// <summary>
        /// Two description/pattern pairs separated by '|': a .dc entry and an all-files entry. Keep
        /// the pieces in pairs when editing, since the text alternates label and pattern.
        /// lang_ui_param363 and 391 hold the same text, and 262 has only the all-files pair.
        /// </summary>
        public static string lang_ui_param251 = "dc|*.dc|所有文件(*.*)|*.*";
        public static string lang_ui_param252 = "导入设备信息完成.";
        public static string lang_ui_param253 = "导入异常.";
        /// <summary>
        /// Export success text ends with "到" (to), so it forms a full sentence only once a folder
        /// path is appended. It also says the export holds the most recent settings.
        /// </summary>
        public static string lang_ui_param254 = "导出完成（导出内容为最近一次的设置内容）,文件已导出到";
        public static string lang_ui_param255 = "导出异常";
        /// <summary>
        /// Copy confirmations for IMEI, ICCID, GPS and SN, with stop messages in between. Then come
        /// the upgrade texts: file read errors, upgrading, entering AT mode (the same text in 266
        /// and 270), failures, rebooting, done, empty file and stopped.
        /// </summary>
        public static string lang_ui_param256 = "IMEI 信息已复制.";
        public static string lang_ui_param257 = "ICCID 信息已复制.";
        public static string lang_ui_param258 = "停止工作中...";
        public static string lang_ui_param259 = "操作已停止.";
        public static string lang_ui_param260 = "GPS 信息已复制.";
        public static string lang_ui_param261 = "SN 信息已复制.";
        public static string lang_ui_param262 = "所有文件(*.*)|*.*";
        public static string lang_ui_param263 = "读取文件异常.";
        public static string lang_ui_param264 = "读取升级文件异常.";
        public static string lang_ui_param265 = "升级中...";
        public static string lang_ui_param266 = "设备进入AT模式中，请等待...";
        public static string lang_ui_param267 = "升级失败(设备未打开串口或AT模式未打开),请重试.";
        public static string lang_ui_param268= "升级失败,请重试.";
        public static string lang_ui_param269 = "设备重启中，请等待...";
        public static string lang_ui_param270 = "设备进入AT模式中，请等待...";
        public static string lang_ui_param271 = "升级完成.";
        public static string lang_ui_param272 = "升级文件无数据，请检查.";
        public static string lang_ui_param273 = "升级已停止.";
        /// <summary>
        /// Item names used in get/set status messages: firmware version, signal, serial info, TCP,
        /// HTTP, MQTT, registration and heartbeat settings, APN, AT toggles, work mode, poll
        /// settings, location, SIM mode, buffering, low power and connection state.
        /// </summary>
        public static string lang_ui_param274 = "固件版本";
        public static string lang_ui_param275 = "信号值";
        public static string lang_ui_param276 = "串口基础信息";
        public static string lang_ui_param277 = "串口打包长度";
        public static string lang_ui_param278 = "串口打包时间";
        public static string lang_ui_param279 = "TCP连接信息";
        public static string lang_ui_param280 = "TCP备份参数";
        public static string lang_ui_param281 = "HTTP连接方式";
        public static string lang_ui_param282 = "HTTP HEAD 信息";
        public static string lang_ui_param283 = "HTTP 服务器地址和端口";
        public static string lang_ui_param284 = "HTTP 是否使能过滤包头";
        public static string lang_ui_param285 = "HTTP 超时时间";
        public static string lang_ui_param286 = "HTTP 设置备用参数";
        public static string lang_ui_param287 = "MQTT 服务器地址和端口";
        public static string lang_ui_param288 = "MQTT 用户名";
        public static string lang_ui_param289 = "MQTT 密码";
        public static string lang_ui_param290 = "MQTT 客户端 ID";
        public static string lang_ui_param291 = "MQTT 遗嘱";
        public static string lang_ui_param292 = "MQTT 订阅主题";
        public static string lang_ui_param293 = "MQTT 发布主题";
        public static string lang_ui_param294 = "MQTT SSL 加密使能";
        public static string lang_ui_param295 = "MQTT 备份服务器和端口";
        public static string lang_ui_param296 = "MQTT 心跳时间和清除会话标志使能状态";
        public static string lang_ui_param297 = "MQTT SSL 认证方式";
        public static string lang_ui_param298 = "注册包使能";
        public static string lang_ui_param299 = "注册包内容类型";
        public static string lang_ui_param300 = "自定义注册信息";
        public static string lang_ui_param301 = "注册包发送方式";
        public static string lang_ui_param302 = "心跳包使能";
        public static string lang_ui_param303 = "心跳包的发送方式";
        public static string lang_ui_param304 = "心跳包数据";
        public static string lang_ui_param305 = "心跳包发送间隔";
        public static string lang_ui_param306 = "心跳包数据类型";
        public static string lang_ui_param307 = "心跳包参数";
        public static string lang_ui_param308 = "APN 信息";
        public static string lang_ui_param309 = "套接字分发协议使能";
        public static string lang_ui_param310 = "网络AT使能";
        public static string lang_ui_param311 = "串口AT使能";
        public static string lang_ui_param312 = "工作模式";
        public static string lang_ui_param313 = "警报上传使能";
        public static string lang_ui_param314 = "超时处理";
        public static string lang_ui_param315 = "优化轮询配置";
        public static string lang_ui_param316 = "配置整体poll";
        public static string lang_ui_param317 = "自定义json";
        public static string lang_ui_param318 = "配置每一条POLL";
        public static string lang_ui_param319 = "配置每一条POLL 计算公式";
        public static string lang_ui_param320 = "配置每一条POLL 阈值";
        public static string lang_ui_param321 = "配置每一条POLL 替换字符";
        public static string lang_ui_param322 = "配置每一条POLL 替换字符下发整体模版";
        public static string lang_ui_param323 = "配置定位";
        public static string lang_ui_param324 = "SIM 卡使用模式";
        public static string lang_ui_param325 = "串口数据缓存";
        public static string lang_ui_param326 = "低功耗模式";
        public static string lang_ui_param327 = "网络保持模式";
        public static string lang_ui_param328 = "定时唤醒模式";
        public static string lang_ui_param329 = "定位信息";
        public static string lang_ui_param330 = "连接状态信息";
        public static string lang_ui_param331 = "无数据重启时间";
        public static string lang_ui_param332 = "精确小数点位数";
        /// <summary>
        /// Names for exiting config, reboot, factory reset, saving config and the base-station and
        /// connection-state queries. The next three entries repeat param20 to 22, except for
        /// param20's trailing space.
        /// </summary>
        public static string lang_ui_param333 = "退出配置";
        public static string lang_ui_param334 = "重启";
        public static string lang_ui_param335 = "恢复出厂";
        public static string lang_ui_param336 = "保存配置";
        public static string lang_ui_param337 = "查询基站配置";
        public static string lang_ui_param338 = "查询连接状态";
        public static string lang_ui_param339 = "设备连接异常，请重新连接.";
        public static string lang_ui_param340 = "检测设备是否进入配置...";
        public static string lang_ui_param341 = "设备未进入配置中，请先进入配置后操作.";
        /// <summary>
        /// Fragments "获取" (get), "完成" (done) and "失败" (failed), then the resend prefix with a
        /// full-width colon, and "not connected" and "connected" as status values.
        /// </summary>
        public static string lang_ui_param342 = "获取";
        public static string lang_ui_param343 = "完成";
        public static string lang_ui_param344 = "失败";
        public static string lang_ui_param345 = "重发：";
        public static string lang_ui_param346 = "未连接";
        public static string lang_ui_param347 = "已连接";
        /// <summary>
        /// Device-info and config-mode messages: loading, done, error, already in config, entering,
        /// entering failed and entered. "通道" (channel) and "切换" (switch) in between are fragments.
        /// </summary>
        public static string lang_ui_param348 = "获取设备信息中...";
        public static string lang_ui_param349 = "通道";
        public static string lang_ui_param350 = "切换";
        public static string lang_ui_param351 = "获取设备信息完成.";
        public static string lang_ui_param352 = "获取设备信息异常.";
        public static string lang_ui_param353 = "设备已处于配置模式.";
        public static string lang_ui_param354 = "进入配置模式中.";
        public static string lang_ui_param355 = "进入配置模式异常，请重试.";
        public static string lang_ui_param356 = "进入配置模式完成.";
        /// <summary>
        /// Location source names BeiDou and base station. Then come a failure text for mismatched
        /// parameter length, "busy, try later", "switch failed" and a half-width-colon status
        /// label.
        /// </summary>
        public static string lang_ui_param357 = "北斗";
        public static string lang_ui_param358 = "基站";
        public static string lang_ui_param359 = "失败(参数长度不一致).";
        public static string lang_ui_param360 = "工作中,请稍后重试.";
        public static string lang_ui_param361 = "切换失败.";
        public static string lang_ui_param362 = "状态:";
        /// <summary>
        /// From here to the end, each value repeats an earlier field: 363 to 373 match 251 to 261,
        /// 374 to 390 match 234 to 250, 391 to 397 match 251 to 257, and 398 to 400 match 255 to
        /// 257. Every copy is independent, so wording changes must be made in each copy where the
        /// same text is wanted.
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
    }
}

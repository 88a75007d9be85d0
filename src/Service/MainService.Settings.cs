using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.ConEntity;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Tool;
using MiniDtu_Pro.View;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;

namespace MiniDtu_Pro.Service
{
    /// <summary>
    /// One value of an AT setting: the entity object that holds it and the name of its field or
    /// property. A missing owner reads as "".
    /// </summary>
    public class ATField
    {
        public object owner;
        public string name;

        public string Get()
        {
            if (owner == null)
            {
                return "";
            }
            var field = owner.GetType().GetField(name);
            // A name that is neither a field nor a property throws, and the value must be a
            // string.
            object value = field != null ? field.GetValue(owner) : owner.GetType().GetProperty(name).GetValue(owner, null);
            // A null value reads as "".
            return (string)value ?? "";
        }

        public void Set(string value)
        {
            // Unlike Get, Set needs an owner.
            var field = owner.GetType().GetField(name);
            if (field != null)
            {
                field.SetValue(owner, value);
            }
            else
            {
                owner.GetType().GetProperty(name).SetValue(owner, value, null);
            }
        }
    }

    internal partial class MainService
    {
        //通道切换命令 A-E, 回复/设置: 使能,通讯方式,串口数据转发
        public static string[] channelOrder = { "CHANNELA", "CHANNELB", "CHANNELC", "CHANNELD", "CHANNELE" };

        //证书文件最大长度(字节)
        public static int MAX_CERT_LEN = 4096;

        /// <summary>
        /// Status texts of each set command: in progress, name (followed by "Complete" or
        /// "Failed"), failure. 0 means the setting has no own text and its read name is used.
        /// </summary>
        static readonly Dictionary<string, int[]> setTexts = new Dictionary<string, int[]>
        {
            { "UART", new[] { 26, 27, 28 } }, { "UARTFL", new[] { 31, 32, 33 } }, { "UARTFT", new[] { 36, 37, 38 } },
            { "APN", new[] { 39, 40, 41 } }, { "SDPEN", new[] { 42, 43, 44 } }, { "NATEN", new[] { 45, 46, 47 } },
            { "UATEN", new[] { 48, 49, 50 } }, { "REGEN", new[] { 56, 57, 58 } }, { "REGTP", new[] { 59, 60, 61 } },
            { "REGSND", new[] { 62, 63, 64 } }, { "REGDT", new[] { 65, 66, 67 } }, { "HEARTEN", new[] { 68, 69, 70 } },
            { "HEARTTM", new[] { 71, 72, 73 } }, { "HEARTSORT", new[] { 74, 75, 76 } }, { "HEARTDT", new[] { 77, 78, 79 } },
            { "SSLEN", new[] { 80, 81, 82 } }, { "SSLAUTH", new[] { 0, 100, 101 } }, { "TCP", new[] { 102, 103, 104 } },
            { "TCPBK", new[] { 105, 106, 107 } }, { "HTPTP", new[] { 108, 109, 110 } }, { "HTPHD", new[] { 111, 112, 113 } },
            { "HTPSV", new[] { 114, 115, 116 } }, { "HTPPK", new[] { 117, 118, 119 } }, { "HTPTIM", new[] { 120, 121, 122 } },
            { "HTPBKSV", new[] { 123, 124, 125 } }, { "WEBSOCKET", new[] { 126, 128, 129 } }, { "MQTTSVR", new[] { 130, 131, 132 } },
            { "MQTTUSER", new[] { 133, 134, 135 } }, { "MQTTPSW", new[] { 136, 137, 138 } }, { "MQTTCID", new[] { 139, 140, 141 } },
            { "MQTTCFG", new[] { 142, 143, 144 } }, { "MQTTWILL", new[] { 145, 146, 147 } }, { "MQTTSUBTP", new[] { 148, 149, 150 } },
            { "MQTTPUBTP", new[] { 151, 152, 153 } }, { "MQTTBKSV", new[] { 0, 154, 155 } }, { "WKMOD", new[] { 0, 156, 157 } },
            { "POLLSMART", new[] { 158, 159, 160 } }, { "POLL", new[] { 167, 168, 169 } }, { "POLLCUSTOMJSON", new[] { 170, 171, 172 } },
            { "POLLWARN", new[] { 173, 174, 175 } }, { "PRECISE_NUM", new[] { 176, 177, 178 } }, { "POLLERRVALUE", new[] { 179, 180, 181 } },
            { "POLLITEM", new[] { 0, 193, 194 } }, { "POLLFORMULA", new[] { 0, 186, 187 } }, { "POLLITEMWARN", new[] { 0, 188, 189 } },
            { "POLLREPLAY", new[] { 0, 190, 185 } }, { "POLLITEMREPLAY", new[] { 0, 191, 192 } }, { "LOCATION", new[] { 195, 196, 197 } },
            { "SIMSWITCH", new[] { 198, 199, 200 } }, { "CACHE", new[] { 201, 202, 203 } }, { "PMCONF1", new[] { 207, 208, 209 } },
            { "PMCONF2", new[] { 0, 213, 214 } }, { "PMMODE", new[] { 215, 216, 217 } }, { "RSTIM", new[] { 218, 219, 220 } },
        };

        /// <summary>
        /// The text lang_ui_param{n} in the current language.
        /// </summary>
        public static string LangText(int n)
        {
            // Any language other than "en" takes the Chinese texts.
            Type lang = UtilParam.lang.Equals("en") ? typeof(LangEnglish) : typeof(LangChinese);
            // Field lang_ui_param{n} must exist, or this throws.
            return (string)lang.GetField("lang_ui_param" + n).GetValue(null);
        }

        static List<ATField> Bind(object owner, params string[] names)
        {
            return names.Select(n => new ATField { owner = owner, name = n }).ToList();
        }

        /// <summary>
        /// Number of numbered value lines a setting has ("+KEY:n,..." with n from 1); 0 for a
        /// setting with one plain value line.
        /// </summary>
        public static int SlotCount(string key)
        {
            switch (key)
            {
                case "MQTTSUBTP":
                case "MQTTPUBTP":
                    return 4;
                case "POLLITEM":
                case "POLLFORMULA":
                case "POLLITEMWARN":
                case "POLLREPLAY":
                case "POLLITEMREPLAY":
                    return UtilParam.pollChildsQty;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The entity fields a setting holds, in the order of the values of its AT command
        /// (reply "+KEY:v1,v2,..." and command "AT+KEY=v1,v2,..."). channel picks the channel of
        /// the per-channel settings, slot the numbered line of SlotCount settings. Returns null
        /// for the queries that only report device information.
        /// </summary>
        public static List<ATField> ATFields(DevEntity dev, int channel, string key, int slot)
        {
            // Device-wide calls pass -1, which maps to channel A, so c, m and j are never taken
            // from index -1.
            ChannelEntity c = dev.channelEntityArr[Math.Max(channel, 0)];
            MqttEntity m = c.mqttEntity;
            JumpPackEntity j = c.jumpPackEntity;
            if (channelOrder.Contains(key)) return Bind(c, "enable", "con_type", "send_info_enable");
            switch (key)
            {
                case "UART": return Bind(dev.uart, "baud", "databit", "stopbit", "parity");
                case "UARTFL": return Bind(dev.uart, "uartfl");
                case "UARTFT": return Bind(dev.uart, "uartft");
                case "TCP": return Bind(c.tcpEntity, "type", "serverIp", "port");
                case "TCPBK": return Bind(c.tcpEntity, "backUpEnable", "backUptype", "backUpserverIp", "backUpport");
                //心跳包参数: TCP保活(开关,空闲时间,发送间隔,发送次数); 心跳包本身是 HEARTEN..HEARTSORT
                case "HEART": return Bind(c.tcpEntity, "KLEnable", "KLIdleTimeInSeconds", "KLSendInterval", "KLSendCount");
                case "HTPTP": return Bind(c.httpEntity, "method", "URL");
                case "HTPHD": return Bind(c.httpEntity, "head");
                case "HTPSV": return Bind(c.httpEntity, "serverIp", "port");
                case "HTPPK": return Bind(c.httpEntity, "pk");
                case "HTPTIM": return Bind(c.httpEntity, "tim");
                case "HTPBKSV": return Bind(c.httpEntity, "backUpEnable", "backUpServerIp", "backUpPort");
                case "MQTTSVR": return Bind(m, "MQTTSVRIP", "MQTTSVRPORT");
                case "MQTTUSER": return Bind(m, "MQTTUSER");
                case "MQTTPSW": return Bind(m, "MQTTPSW");
                case "MQTTCID": return Bind(m, "MQTTCID");
                case "MQTTWILL": return Bind(m.MQTTWILL, "enable", "isResv", "qos", "theme", "content");
                // Slots are numbered from 1.
                case "MQTTSUBTP": return Bind(m.MQTTSUBTP_arr[slot - 1], "enable", "theme", "qos");
                case "MQTTPUBTP": return Bind(m.MQTTPUBTP_arr[slot - 1], "enable", "resv", "qos", "theme");
                case "SSLEN": return Bind(m, "MQTTSSLEN");
                case "SSLAUTH": return Bind(m, "MQTTSSLCRTVerificationMode");
                case "MQTTBKSV": return Bind(m, "MqttBackupEnable", "MqttBackUpServerIp", "MqttBackUpPort");
                case "MQTTCFG": return Bind(m, "MqttKeepLive", "MqttClearSession");
                case "WEBSOCKET": return Bind(c.webSocketEntity, "pack_type", "backups_server_enable", "main_server_url", "backups_server_url");
                case "REGEN": return Bind(c.registerPackEntity, "enable");
                case "REGTP": return Bind(c.registerPackEntity, "contentType");
                case "REGDT": return Bind(c.registerPackEntity, "custInfo");
                case "REGSND": return Bind(c.registerPackEntity, "sendType");
                case "HEARTEN": return Bind(j, "enable");
                case "HEARTTP": return Bind(j, "sendType");
                case "HEARTDT": return Bind(j, "data");
                case "HEARTTM": return Bind(j, "interval");
                case "HEARTSORT": return Bind(j, "data_type");
                case "APN": return Bind(dev.aPN, "enable", "accessPoint", "username", "pwd", "type", "IsPrivateNetwork");
                case "SDPEN": return Bind(dev, "sdpEnable");
                case "NATEN": return Bind(dev, "netATEnable");
                case "UATEN": return Bind(dev, "uartATEnable");
                case "WKMOD": return Bind(dev.poll, "WKMOD");
                case "POLLWARN": return Bind(dev.poll, "POLLWARN");
                case "POLLERRVALUE": return Bind(dev.poll, "POLLERRVALUE");
                case "PRECISE_NUM": return Bind(dev.poll, "PRECISE_NUM");
                case "POLLSMART": return Bind(dev.poll.pollSmart, "AutoOptPollingEnabled", "MinInterval", "MaxInterval");
                case "POLL":
                    return Bind(dev.poll, "Timeout", "EachMessageInterval", "FullPollingInterval", "JsonFormat", "UploadInterval")
                        .Concat(Bind(dev.poll.pollCrc, "Polynomial", "InitialValue", "FinalXorValue", "IsCrcInputReversed", "IsCrcOutputReversed")).ToList();
                case "POLLCUSTOMJSON": return Bind(dev.poll.pollCustomJson, "UploadReferenceFormat");
                case "POLLITEM": return Bind(PollItem(dev.poll, slot), "Enable", "Key", "SlaveAddr", "Code", "RegisterAddress", "VariableType");
                case "POLLFORMULA": return Bind(PollItem(dev.poll, slot), "Formula_k", "Formula_b");
                case "POLLITEMWARN": return Bind(PollItem(dev.poll, slot), "Warm_Min", "Warm_Max");
                case "POLLREPLAY": return Bind(PollItem(dev.poll, slot), "ReplacementKey", "ReplacementVal");
                case "POLLITEMREPLAY": return Bind(PollItem(dev.poll, slot), "KeyValueTemplate");
                case "LOCATION": return Bind(dev.locate, "Enable", "UploadTarget", "UploadInterval", "LocationInterval");
                case "SIMSWITCH": return Bind(dev, "simUseMode");
                case "CACHE": return Bind(dev.serialPortDataBuffer, "serialPortDataBufferEnable", "serialPortDataBufferCount", "serialPortDataBufferSendInterval");
                case "PMMODE": return Bind(dev.pMCONF, "PMMODE");
                case "PMCONF1": return Bind(dev.pMCONF, "PMHEARTBEAT", "PINWAKEUP", "UARTWAKEUP", "PMPOWEROUT");
                case "PMCONF2": return Bind(dev.pMCONF, "PMAUTOSLEEP", "PMWAKETIM", "PMSLEEPTIM", "PINWAKEUP", "UARTWAKEUP", "PMPOWEROUT");
                case "RSTIM": return Bind(dev, "rstim");
                default: return null;
            }
        }

        //poll子项 n(从1开始), 空位补一个不启用的子项
        static PollChild PollItem(Poll poll, int slot)
        {
            // Filling an empty slot gives the fields an owner, so a reply or set command can use
            // it.
            if (poll.pollChild[slot - 1] == null)
            {
                poll.pollChild[slot - 1] = new PollChild { Id = slot + "", Enable = "OFF" };
            }
            return poll.pollChild[slot - 1];
        }

        /// <summary>
        /// The value parts of the reply lines "+KEY:v1,v2,..." of one AT reply, in order; a space
        /// after the colon is dropped.
        /// </summary>
        public static List<string> ParseReply(string key, string reply)
        {
            string prefix = "+" + key + ":";
            // CRLF and LF replies are both handled. Lines without the prefix, such as an echo or
            // OK, are skipped.
            return reply.Replace("\r\n", "\n").Split('\n')
                .Where(line => line.StartsWith(prefix))
                .Select(line => line.Substring(prefix.Length).TrimStart(' '))
                .ToList();
        }

        /// <summary>
        /// Stores the values of one AT reply in the entity fields of its setting. The last field
        /// takes the rest of the line, commas included. Returns false when the reply has no value
        /// line or a line has fewer values than the fields it fills (nothing of that line is
        /// stored then).
        /// </summary>
        public static bool SetEntityFromReply(DevEntity dev, int channel, string key, string reply)
        {
            List<string> lines = ParseReply(key, reply);
            if (lines.Count == 0)
            {
                return false;
            }
            foreach (string line in lines)
            {
                string rest = line;
                int slot = 0;
                // A bad line returns false at once, but values from the lines before it stay
                // stored.
                if (SlotCount(key) > 0)
                {
                    string[] head = line.Split(new[] { ',' }, 2);
                    if (head.Length < 2 || !int.TryParse(head[0], out slot) || slot < 1 || slot > SlotCount(key))
                    {
                        return false;
                    }
                    rest = head[1];
                }
                // The key must have fields here: a query that ATFields maps to null would throw on
                // fields.Count.
                List<ATField> fields = ATFields(dev, channel, key, slot);
                // Splitting into at most fields.Count parts lets the last field keep its commas:
                // HTPTP has two fields, so "GET,/a?x=1,y=2" gives "GET" and "/a?x=1,y=2".
                string[] values = rest.Split(new[] { ',' }, fields.Count);
                if (values.Length < fields.Count)
                {
                    return false;
                }
                for (int i = 0; i < fields.Count; i++)
                {
                    fields[i].Set(values[i]);
                }
                ATField hex = HexFlag(dev, channel, key);
                if (hex != null)
                {
                    // bool + "" gives "True" or "False", and Values checks for "True". The stored
                    // data keeps its HEX(...) wrapper.
                    hex.Set(rest.Contains("HEX(") + "");
                }
            }
            return true;
        }

        /// <summary>
        /// The isHex flag of the register (REGDT) or heartbeat (HEARTDT) data, whose hex form the
        /// device takes and gives as HEX(...); null for any other setting.
        /// </summary>
        static ATField HexFlag(DevEntity dev, int channel, string key)
        {
            ChannelEntity c = dev.channelEntityArr[Math.Max(channel, 0)];
            // Only REGDT and HEARTDT carry a hex flag.
            object owner = key.Equals("REGDT") ? (object)c.registerPackEntity : key.Equals("HEARTDT") ? c.jumpPackEntity : null;
            return owner == null ? null : new ATField { owner = owner, name = "isHex" };
        }

        /// <summary>
        /// Stores the reply of AT+CHANNEL? (lines "+CHANNEL:A,Connected,TCP,...") in the status of
        /// each channel, in the form setConStatus splits. Returns false when no line names a
        /// channel.
        /// </summary>
        public static bool SetChannelStatusFromReply(ChannelStatus status, string reply)
        {
            bool found = false;
            foreach (string line in ParseReply("CHANNEL", reply))
            {
                // The first value is the channel letter. Lines for other letters are ignored, and
                // the whole line is stored.
                switch (line.Split(',')[0])
                {
                    case "A": status.channelAStatus = line; found = true; break;
                    case "B": status.channelBStatus = line; found = true; break;
                    case "C": status.channelCStatus = line; found = true; break;
                    case "D": status.channelDStatus = line; found = true; break;
                    case "E": status.channelEStatus = line; found = true; break;
                }
            }
            return found;
        }

        /// <summary>
        /// The location of an AT+LBS reply "+LBS:BD,lon,lat" as shown in the gps box: "BD"
        /// (BeiDou) or "BS" (base station) in the current language, then the coordinates. ""
        /// when the reply has no value line.
        /// </summary>
        public static string LocationFromReply(string reply)
        {
            List<string> lines = ParseReply("LBS", reply);
            if (lines.Count == 0)
            {
                return "";
            }
            // Two parts keep the coordinates together: "BD,116.3,39.9" gives LangText(357) +
            // ":116.3,39.9".
            string[] values = lines[0].Split(new[] { ',' }, 2);
            if (values.Length < 2)
            {
                // A value with no comma is shown as it came.
                return lines[0];
            }
            return LangText(values[0].Equals("BD") ? 357 : 358) + ":" + values[1];
        }

        /// <summary>
        /// Puts the poll items of the list in the window into the entity, numbered from 1; the
        /// slots after them are not enabled.
        /// </summary>
        public static void SetPollChildren(Poll poll, IList<PollChild> items)
        {
            for (int i = 0; i < poll.pollChild.Length; i++)
            {
                // The list's own items are stored. A null list switches every slot off, and items
                // past the slot count are dropped.
                poll.pollChild[i] = (items != null && i < items.Count) ? items[i] : new PollChild { Id = (i + 1) + "", Enable = "OFF" };
            }
        }

        /// <summary>
        /// Takes the device serial settings of the window into the entity, the reverse of
        /// SetParameterValues.
        /// </summary>
        public static void SetUartFromView(Uart uart, ConSerialView view)
        {
            uart.baud = view.SelectedConComBaudRate;
            // The selected indexes must lie within the view's lists.
            uart.databit = view.DataBits[view.SelectedConComDataBit];
            uart.stopbit = view.StopBits[view.SelectedConStopBit];
            uart.parity = view.Parities[view.SelectedConComPrity];
            uart.uartfl = view.ComPackLen + "";
            uart.uartft = view.ComPackTime + "";
        }

        static bool InRange(string value, int min, int max)
        {
            // Empty or non-numeric text is out of range. Both bounds are inclusive.
            return int.TryParse(value, out int v) && v >= min && v <= max;
        }

        static int CertCheck(string path, int emptyText, int lengthText)
        {
            if (string.IsNullOrEmpty(path))
            {
                return emptyText;
            }
            // A missing file reports the same text as one over MAX_CERT_LEN. Exactly 4096 bytes
            // passes.
            return (!File.Exists(path) || new FileInfo(path).Length > MAX_CERT_LEN) ? lengthText : 0;
        }

        /// <summary>
        /// Checks the values a save sends against their ranges. Returns the number of the status
        /// text (lang_ui_param) of the first value out of its range, or 0 when all are in range.
        /// </summary>
        public static int CheckSetValues(DevEntity dev)
        {
            // The order of the checks decides which text is returned when several values are
            // wrong.
            if (string.IsNullOrEmpty(dev.uart.baud) || string.IsNullOrEmpty(dev.uart.databit) || string.IsNullOrEmpty(dev.uart.stopbit) || string.IsNullOrEmpty(dev.uart.parity)) return 25;
            if (!InRange(dev.uart.uartfl, 5, 4096)) return 29;
            if (!InRange(dev.uart.uartft, 0, 500)) return 34;
            if (dev.poll.WKMOD.Equals("POLL"))
            {
                if (!InRange(dev.poll.UploadInterval, 0, 65535)) return 163;
                if (!InRange(dev.poll.Timeout, 1, 65535)) return 165;
            }
            if (dev.pMCONF.PMMODE.Equals("1"))
            {
                // An empty value gets its own text before the range check.
                if (dev.pMCONF.PMHEARTBEAT.Equals("")) return 204;
                if (!InRange(dev.pMCONF.PMHEARTBEAT, 120, 65535)) return 205;
            }
            if (dev.pMCONF.PMMODE.Equals("2"))
            {
                if (dev.pMCONF.PMSLEEPTIM.Equals("")) return 210;
                if (!InRange(dev.pMCONF.PMSLEEPTIM, 120, 65535)) return 211;
            }
            foreach (ChannelEntity c in dev.channelEntityArr)
            {
                // Disabled channels are not checked at all.
                if (!c.enable.Equals("ON")) continue;
                if (c.con_type.Equals("WEBSOCKET") && c.webSocketEntity.backups_server_enable.Equals("ON") && c.webSocketEntity.backups_server_url.Equals("")) return 127;
                MqttEntity m = c.mqttEntity;
                // Certificates are only checked for MQTT with SSL on and mode PEER or ALL.
                if (!c.con_type.Equals("MQTT") || !m.MQTTSSLEN.Equals("ON") || !(m.MQTTSSLCRTVerificationMode.Equals("PEER") || m.MQTTSSLCRTVerificationMode.Equals("ALL"))) continue;
                int err = CertCheck(m.MQTTSSLCRTCACert, 83, 84);
                if (err == 0 && m.MQTTSSLCRTVerificationMode.Equals("ALL"))
                {
                    err = CertCheck(m.MQTTSSLCRTClientCert, 87, 88);
                    if (err == 0) err = CertCheck(m.MQTTSSLCRTSecretKey, 91, 92);
                    // The key password is optional. Missing and too long share text 96.
                    if (err == 0 && !string.IsNullOrEmpty(m.MQTTSSLCRTPassword)) err = CertCheck(m.MQTTSSLCRTPassword, 96, 96);
                }
                if (err != 0) return err;
            }
            return 0;
        }

        static string[] Values(DevEntity dev, int channel, string key, int slot)
        {
            // Line breaks are dropped, since one inside a value would end the AT command early.
            string[] values = ATFields(dev, channel, key, slot).Select(f => f.Get().Replace("\r", "").Replace("\n", "")).ToArray();
            ATField hex = HexFlag(dev, channel, key);
            // The data is the first and only field of REGDT and HEARTDT. A value already wrapped
            // by a reply is not wrapped twice.
            if (hex != null && hex.Get().Equals("True") && !values[0].Contains("HEX("))
            {
                values[0] = "HEX(" + values[0] + ")";
            }
            return values;
        }

        static ATOrder SetOrder(string key, int slot, string[] values)
        {
            // Slot settings put their number first, for example "AT+MQTTSUBTP=2,ON,topic,0".
            // Values are joined with bare commas.
            string head = slot > 0 ? slot + "," : "";
            return new ATOrder { KeyInstruction = key, index = slot, order_str = "AT+" + key + "=" + head + string.Join(",", values) };
        }

        //一个设置的设置命令: 全部更新时都发送, 否则只发送与记录不同的
        static void AddSetOrders(List<ATOrder> orders, DevEntity dev, DevEntity record, bool full, int channel, string key)
        {
            // Slot 1 is used for this check because slot 0 would index -1 in the slot settings.
            // Information queries return null and send nothing.
            if (ATFields(dev, channel, key, 1) == null) return;
            // Each power setting is only sent for its own PMMODE.
            if (key.Equals("PMCONF1") && !dev.pMCONF.PMMODE.Equals("1")) return;
            if (key.Equals("PMCONF2") && !dev.pMCONF.PMMODE.Equals("2")) return;
            int slots = SlotCount(key);
            // Plain settings run once with slot 0; slot settings run 1..slots.
            for (int slot = slots > 0 ? 1 : 0; slot <= slots; slot++)
            {
                // Values must run before the pollChild lookup below, because PollItem fills an
                // empty poll slot and the lookup reads its Enable.
                string[] values = Values(dev, channel, key, slot);
                // In full mode only enabled poll slots are sent, while MQTT topic slots always
                // are. Outside full mode any difference is sent, so a slot switched off is still
                // written.
                bool used = slots == 0 || key.StartsWith("MQTT") || "ON".Equals(dev.poll.pollChild[slot - 1].Enable);
                if ((full && used) || !values.SequenceEqual(Values(record, channel, key, slot)))
                {
                    orders.Add(SetOrder(key, slot, values));
                }
            }
        }

        //证书命令 AT+SSLCRT=类型,文件内容(HEX): 0 CA证书, 1 客户端证书, 2 客户端密钥, 3 密钥密码
        static void AddCertOrders(List<ATOrder> orders, DevEntity dev, DevEntity record, bool full, int channel)
        {
            // Unlike ATFields, channel must be 0-4 here.
            MqttEntity m = dev.channelEntityArr[channel].mqttEntity;
            MqttEntity r = record.channelEntityArr[channel].mqttEntity;
            if (!dev.channelEntityArr[channel].enable.Equals("ON") || !dev.channelEntityArr[channel].con_type.Equals("MQTT") || !m.MQTTSSLEN.Equals("ON")) return;
            string[] paths = { m.MQTTSSLCRTCACert, m.MQTTSSLCRTClientCert, m.MQTTSSLCRTSecretKey, m.MQTTSSLCRTPassword };
            string[] recordPaths = { r.MQTTSSLCRTCACert, r.MQTTSSLCRTClientCert, r.MQTTSSLCRTSecretKey, r.MQTTSSLCRTPassword };
            // PEER sends only the CA certificate, ALL sends all four. The loop index is the type
            // number of AT+SSLCRT.
            int count = m.MQTTSSLCRTVerificationMode.Equals("ALL") ? 4 : m.MQTTSSLCRTVerificationMode.Equals("PEER") ? 1 : 0;
            for (int i = 0; i < count; i++)
            {
                // Paths are compared, not file contents, so a file changed under the same path is
                // only sent again in full mode.
                if (!string.IsNullOrEmpty(paths[i]) && (full || !paths[i].Equals(recordPaths[i])))
                {
                    // This throws if the file is gone. CheckSetValues reports a missing
                    // certificate file before this point.
                    byte[] content = File.ReadAllBytes(paths[i]);
                    orders.Add(SetOrder("SSLCRT", 0, new[] { i + "", FormatConvert.ByteToHexStr(content, content.Length) }));
                }
            }
        }

        /// <summary>
        /// The set commands that write the configuration to the device: for each channel A-E
        /// that has something to write, its channel command (which switches to it and sets its
        /// mode) and its settings, then the device-wide settings. With full every setting is
        /// written, else only those that differ from record. Needs ReadATOrderList (pack_ReadAT).
        /// </summary>
        public static List<ATOrder> BuildSetOrders(DevEntity dev, DevEntity record, bool full)
        {
            List<ATOrder> orders = new List<ATOrder>();
            // keys has the same indexes as ReadATOrderList. start_socket_index..end_socket_index
            // is the per-channel block.
            List<string> keys = UtilParam.ReadATOrderList.Select(o => o.KeyInstruction).ToList();
            for (int ch = 0; ch < channelOrder.Length; ch++)
            {
                List<ATOrder> channelOrders = new List<ATOrder>();
                for (int i = start_socket_index; i <= end_socket_index; i++)
                {
                    AddSetOrders(channelOrders, dev, record, full, ch, keys[i]);
                }
                AddCertOrders(channelOrders, dev, record, full, ch);
                string[] head = Values(dev, ch, channelOrder[ch], 0);
                // The channel command also switches the device to that channel, so it goes out
                // whenever any of its settings do, and always ahead of them.
                if (full || channelOrders.Count > 0 || !head.SequenceEqual(Values(record, ch, channelOrder[ch], 0)))
                {
                    orders.Add(SetOrder(channelOrder[ch], 0, head));
                    orders.AddRange(channelOrders);
                }
            }
            // Keys outside the block are device-wide and are added after all channels.
            for (int i = 0; i < keys.Count; i++)
            {
                if (i < start_socket_index || i > end_socket_index)
                {
                    AddSetOrders(orders, dev, record, full, -1, keys[i]);
                }
            }
            return orders;
        }

        /// <summary>
        /// The status texts of one set command: in progress, name, failure.
        /// </summary>
        public static string[] SetOrderTexts(ATOrder order)
        {
            string key = order.KeyInstruction;
            if (channelOrder.Contains(key))
            {
                // The text after "CHANNEL" is the channel letter, for example "A".
                string letter = key.Substring(7);
                return new[] { LangText(51) + letter + LangText(52), LangText(53) + letter + LangText(54), LangText(53) + letter + LangText(55) };
            }
            ATOrder read = UtilParam.ReadATOrderList.FirstOrDefault(o => o.KeyInstruction.Equals(key));
            // Keys without their own texts use the read command's info_str, or else the key
            // itself.
            int[] texts = setTexts.ContainsKey(key) ? setTexts[key] : new[] { 0, 0, 0 };
            if (key.Equals("SSLCRT"))
            {
                //AT+SSLCRT=类型,...: 类型 0-3 的名称 86/90/94/98, 失败 85/89/93/97
                int kind = order.order_str["AT+SSLCRT=".Length] - '0';
                texts = new[] { 0, 86 + 4 * kind, 85 + 4 * kind };
            }
            string name = texts[1] > 0 ? LangText(texts[1]) : (read != null ? read.info_str : key);
            string fail = texts[2] > 0 ? LangText(texts[2]) : name + " " + LangText(222);
            // Poll slots put the number in front of the name; other slots put it after.
            if (order.index > 0 && key.StartsWith("POLL"))
            {
                //边缘查询 配置 n 条Poll ...
                name = LangText(184) + order.index + name;
                fail = LangText(184) + order.index + fail;
            }
            else if (order.index > 0)
            {
                name = name + " " + order.index;
            }
            return new[] { texts[0] > 0 ? LangText(texts[0]) : name + "...", name, fail };
        }

        //进度条: count / total, 最多100
        public static void setProgress(int count, int total)
        {
            // Invoke waits until the UI thread has set the bar.
            mainWindow_.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    // Integer division, capped at 100: 3 of 7 gives 42. A total of 0 throws here
                    // and the bar is left as it was.
                    mainWindow_.progressBarSetShow.Value = Math.Min(100, count * 100 / total);
                }
                catch (Exception)
                {
                }
            }));
        }

        //读取结束: 隐藏进度条,恢复按钮
        static void getParamEnd()
        {
            mainWindow_.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    mainWindow_.ProgressBar_set.Height = new System.Windows.GridLength(0);
                    mainWindow_.DevCodeSet_SizeChanged(null, null);
                }
                catch (Exception)
                {
                }
            }));
            // This runs after the UI update and frees the window for the next operation.
            setBtnEnable(mainWindow_, true);
            UtilParam.workStatus = 0;
        }

        //读取一条参数: 设备信息写入界面, 其它写入dev
        static bool getParamOne(DevEntity dev, int channel, ATOrder order)
        {
            // Checked before every query, so a stop or lost connection ends the read at the next
            // command.
            if (UtilParam.is_stop_work || UtilParam.conStatus == 0)
            {
                return false;
            }
            // There is a pause before every query.
            Util.delayMs(UtilParam.packageIntervalPeriod);
            string back_str = "";
            if (!writeAT(order.order_str, ref back_str, "", 0))
            {
                mainWindow_.write_lb_status(LangText(342) + order.info_str + LangText(344) + ".", Colors.Red);
                return false;
            }
            DebugParam.readCount++;
            setProgress(DebugParam.readCount, UtilParam.readATQty);
            List<string> lines = ParseReply(order.KeyInstruction, back_str);
            // Information queries use only their first value line.
            string value = lines.Count > 0 ? lines[0] : "";
            ViewModel viewModel = mainWindow_.viewModel;
            switch (order.KeyInstruction)
            {
                case "VER": viewModel.BootVer = value; return true;
                case "SN": viewModel.SN = value; return true;
                case "ICCID": viewModel.ICCID = value; return true;
                case "IMEI": viewModel.IMEI = value; return true;
                // Only the first value of CSQ is shown.
                case "CSQ": viewModel.CSQ = value.Split(',')[0]; return true;
                case "MODEL": viewModel.Model = value; return true;
                case "LOCA":
                    mainWindow_.Dispatcher.Invoke(new Action(() => { mainWindow_.gps.Text = value; }));
                    return true;
                case "CHANNEL":
                    SetChannelStatusFromReply(UtilParam.channelStatus, back_str);
                    return true;
            }
            // Every query not listed above goes into the entity.
            if (!SetEntityFromReply(dev, channel, order.KeyInstruction, back_str))
            {
                mainWindow_.write_lb_status(LangText(342) + order.info_str + LangText(359), Colors.Red);
                UIUtil.AddDebugText(LangText(342) + order.info_str + LangText(359), Brushes.Red);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 读取全部参数: every query of ReadATOrderList, the per-channel block once for each
        /// channel A-E after switching the device to it, into a copy of devEntity that replaces it
        /// when all went through; then the window shows the new values.
        /// </summary>
        public static void Btn_GetParam_m()
        {
            try
            {
                if (mainWindow_ == null)
                {
                    return;
                }
                if (!UtilParam.serialOperateService.Serial.IsOpen)
                {
                    mainWindow_.write_lb_status(LangText(339), Colors.Red);
                    getParamEnd();
                    return;
                }
                mainWindow_.write_lb_status(LangText(340), Colors.Gray);
                if (!CheckIfInAtMode())
                {
                    mainWindow_.write_lb_status(LangText(341), Colors.Red);
                    getParamEnd();
                    return;
                }
                mainWindow_.write_lb_status(LangText(348), Colors.Gray);
                // Reading goes into a copy, so a failed or stopped read leaves devEntity
                // untouched.
                DevEntity dev = Util.DeepCopy(UtilParam.devEntity);
                // All poll slots start off, so slots the device does not report read as not
                // enabled.
                SetPollChildren(dev.poll, null);
                List<ATOrder> list = UtilParam.ReadATOrderList;
                bool ok = true;
                // The read order is device-wide queries, then each channel block, then the rest,
                // matching the index ranges used by BuildSetOrders.
                for (int i = 0; i < start_socket_index && ok; i++)
                {
                    ok = getParamOne(dev, -1, list[i]);
                }
                for (int ch = 0; ch < channelOrder.Length && ok; ch++)
                {
                    string letter = channelOrder[ch].Substring(7);
                    mainWindow_.write_lb_status(LangText(349) + letter + LangText(350) + "...", Colors.Gray);
                    string back_str = "";
                    // Per-channel queries answer for the channel the device is switched to, so the
                    // switch must come first.
                    if (!changeChannel("AT+" + channelOrder[ch], ref back_str))
                    {
                        mainWindow_.write_lb_status(LangText(349) + letter + LangText(350) + LangText(344), Colors.Red);
                        ok = false;
                    }
                    else if (!SetEntityFromReply(dev, ch, channelOrder[ch], back_str))
                    {
                        mainWindow_.write_lb_status(LangText(349) + letter + LangText(350) + LangText(359), Colors.Red);
                        ok = false;
                    }
                    // If the switch failed, ok is false and the channel's queries are skipped.
                    for (int i = start_socket_index; i <= end_socket_index && ok; i++)
                    {
                        ok = getParamOne(dev, ch, list[i]);
                    }
                }
                for (int i = end_socket_index + 1; i < list.Count && ok; i++)
                {
                    ok = getParamOne(dev, -1, list[i]);
                }
                if (!ok)
                {
                    UIUtil.AddDebugText(LangText(352), Brushes.Red);
                    // Other failures already wrote their own status text in getParamOne.
                    if (UtilParam.is_stop_work || UtilParam.conStatus == 0)
                    {
                        mainWindow_.write_lb_status(LangText(352), Colors.Red);
                    }
                    getParamEnd();
                    return;
                }
                // Only a read that went through completely replaces the entity.
                UtilParam.devEntity = dev;
                mainWindow_.Dispatcher.Invoke(new Action(() =>
                {
                    // Stepping through index 1 makes the selection change even when it was already
                    // 0, so the view reloads.
                    mainWindow_.ChannelSelection.SelectedIndex = 1;
                    mainWindow_.ChannelSelection.SelectedIndex = 0;
                    mainWindow_.Rb_channel_a_Click(null, null);
                }));
                SetParameterValues();
                // This copy is the record that BuildSetOrders compares against when not every
                // setting is written.
                UtilParam.devEntitRecordConfig = Util.DeepCopy(UtilParam.devEntity);
                // This counts the final step so the bar can reach its end.
                DebugParam.readCount++;
                setProgress(DebugParam.readCount, UtilParam.readATQty);
                mainWindow_.write_lb_status(LangText(351), Colors.Blue);
                UIUtil.AddDebugText(LangText(351), Brushes.Blue);
                getParamEnd();
            }
            catch (Exception)
            {
                // Any exception ends the read with the failure text and restores the buttons.
                mainWindow_.write_lb_status(LangText(352), Colors.Red);
                getParamEnd();
            }
        }
    }
}

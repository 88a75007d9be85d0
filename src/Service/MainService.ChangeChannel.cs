/*
 * Copies one channel's stored settings from the shared UtilParam.devEntity into the main window's
 * controls, so the form shows the channel the user picked. change_channel reads
 * channelEntityArr[channel_index] and walks its sections in a fixed order: send switch, TCP, HTTP,
 * WebSocket, register packet, heartbeat packet, MQTT, then network mode. Stored strings such as
 * "ON", "UDP" or "2" become checkbox states, combo indexes or box text, each written through
 * mainWindow_.Dispatcher.Invoke so it runs on the window's thread. The network-mode step reads
 * back a combo set by the TCP step, and the HEX steps set isHex on the entity before the
 * checkboxes read it. setConStatus runs last.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace MiniDtu_Pro.Service
{
    //业务逻辑类
    partial class MainService
    {
        //通道切换时展示信息
        public static void change_channel(int channel_index)
        {
            // Two levels of error handling shape what the user sees. An exception thrown outside a
            // Dispatcher lambda, such as Equals on a null field or a channel_index past the end of
            // the array, lands in the outer catch; that stops every later section and also skips
            // setConStatus. An exception inside a lambda is swallowed by that lambda's own try, so
            // only that one write is lost and the method carries on with the next control.
            try
            {
                // With no device entity loaded, every section is skipped and control goes straight
                // to setConStatus, so all controls keep showing whatever channel was displayed
                // before.
                if (Common.UtilParam.devEntity != null)
                {
                    // channel_index is used with no range check. An index outside channelEntityArr
                    // throws IndexOutOfRangeException here, the outer catch absorbs it, nothing is
                    // shown and setConStatus does not run. A null slot at a valid index instead
                    // skips the sections but still reaches setConStatus.
                    if (Common.UtilParam.devEntity.channelEntityArr[channel_index] != null)
                    {
                        // Every section below, including HTTP, MQTT and network mode, sits inside
                        // this TCP check and the serverIp check under it. A channel without a TCP
                        // entity therefore leaves the whole form unchanged, not just the TCP
                        // fields.
                        if (Common.UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity != null)
                        {
                            // A null TCP server IP blocks the whole form, as the check above does.
                            // An empty string still passes, and the sections are filled as usual.
                            if (Common.UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.serverIp != null)
                            {
                                // The match is exact and case-sensitive: only "ON" selects index
                                // 1. "on", "OFF", an empty string or any other text falls to the
                                // else branch and selects 0. A null send_info_enable throws on
                                // this line, outside any lambda, and ends the whole update through
                                // the outer catch.
                                if (Common.UtilParam.devEntity.channelEntityArr[channel_index].send_info_enable.Equals("ON"))
                                {
                                    // Dispatcher.Invoke is synchronous: this thread waits until
                                    // the UI thread has run the lambda. Each control is therefore
                                    // already updated before the next step runs, and the
                                    // network-mode step at the end relies on that when it reads
                                    // HttpConType back.
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.channel_send_info_enable.SelectedIndex = 1;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }
                                else
                                {
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            // Index 0 covers every value other than exact "ON",
                                            // including empty text.
                                            mainWindow_.channel_send_info_enable.SelectedIndex = 0;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));

                                }
                                //TCP
                                {
                                    // Address and port are copied as they are, with no format or
                                    // range check on the port text. The address is known to be
                                    // non-null from the guard above; the port is not checked
                                    // before it is shown.
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.HttpTargetAddr.Text = UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.serverIp;
                                            mainWindow_.HttpTargetPort.Text = UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.port;
                                        }
                                        catch (Exception ex)
                                        { }
                                    }));

                                    // -1 marks a type that is not recognised. For example, type
                                    // "UDP" gives 1 and selects the second entry. Type "udp" or
                                    // any other text keeps -1, so the combo is not written at all
                                    // and keeps the previous channel's selection, which the
                                    // network-mode step later reads back.
                                    int selectTypeIndex = -1;
                                    // type is read here, outside any lambda, so a null type raises
                                    // NullReferenceException into the outer catch. Nothing after
                                    // this point is shown and setConStatus is skipped. The
                                    // comparison is case-sensitive.
                                    if (UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.type.Equals("TCP"))
                                    {
                                        selectTypeIndex = 0;
                                    }
                                    else if (UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.type.Equals("UDP"))
                                    {
                                        selectTypeIndex = 1;
                                    }
                                    // Setting a WPF combo box's SelectedIndex to -1 clears its
                                    // selection. Skipping the write for an unknown type keeps the
                                    // old entry instead.
                                    if (!selectTypeIndex.Equals(-1))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                // This index is read back by the TCP case of the
                                                // network-mode switch to choose between mode 1 and
                                                // mode 2.
                                                mainWindow_.HttpConType.SelectedIndex = selectTypeIndex;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    // backUpEnable is compared outside a lambda, so a null value
                                    // aborts the rest of the update through the outer catch. Only
                                    // exact "ON" ticks the box.
                                    String backUpEnableString = UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.backUpEnable;
                                    if (backUpEnableString.Equals("ON"))
                                    {
                                        //主备IP开关
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.HttpBackupEnable.IsChecked = true;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    else
                                    {
                                        //主备IP开关
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                // Any other value, including empty text or "on" in
                                                // lower case, unticks the box.
                                                mainWindow_.HttpBackupEnable.IsChecked = false;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    // The backup type is written as text rather than by index, so
                                    // the combo box has to accept a text value that matches the
                                    // stored string. The backup and keep-alive values share one try,
                                    // so an early failure leaves the later ones unwritten.
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.HttpBackUpConType.Text = UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.backUptype;
                                            mainWindow_.HttpBackUpTargetPort.Text = UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.backUpport;
                                            mainWindow_.HttpBackUpTargetAddr.Text = UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.backUpserverIp;
                                            // KLEnable.Equals throws on null inside this lambda.
                                            // The inner catch then swallows it, and the idle time,
                                            // send interval and send count boxes below keep the
                                            // previous channel's text.
                                            mainWindow_.HttpKLEnable.IsChecked = UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.KLEnable.Equals("ON");
                                            mainWindow_.HttpKLIdleTimeInSeconds.Text = UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.KLIdleTimeInSeconds;
                                            mainWindow_.HttpKLSendInterval.Text = UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.KLSendInterval;
                                            mainWindow_.HttpKLSendCount.Text = UtilParam.devEntity.channelEntityArr[channel_index].tcpEntity.KLSendCount;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }

                                //HTTP
                                {
                                    //HTTP服务器IP
                                    string serverIp = UtilParam.devEntity.channelEntityArr[channel_index].httpEntity.serverIp;
                                    // httpEntity itself is not checked before these reads. A null
                                    // httpEntity throws outside any lambda, so the outer catch
                                    // ends the update before WebSocket, register, heartbeat, MQTT
                                    // and network mode are shown.
                                    string port = UtilParam.devEntity.channelEntityArr[channel_index].httpEntity.port;
                                    // serverIp and port are copied into locals on this thread
                                    // before the lambda runs, so the lambda only reads the
                                    // captured strings.
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.HttpServerIp.Text = serverIp;
                                            mainWindow_.HttpServerPort.Text = port;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                    //请求类型
                                    String methodString = UtilParam.devEntity.channelEntityArr[channel_index].httpEntity.method;
                                    // The method combo is set to 0 before GET or POST is tested,
                                    // so an unknown method ends on 0 rather than keeping the
                                    // previous channel's choice. For example, method "PUT" is
                                    // first set to 0, neither branch matches, and the combo stays
                                    // at 0.
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.HttpMethod.SelectedIndex = 0;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                    // Equals throws if method is null, outside any lambda, ending
                                    // the update. An empty method skips both branches and keeps
                                    // the 0 set just above.
                                    if (!methodString.Equals(""))
                                    {
                                        if (methodString.Equals("GET"))
                                        {
                                            //HTTP模式
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    // GET writes the same index 0 as the reset above.
                                                    mainWindow_.HttpMethod.SelectedIndex = 0;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                        else if (methodString.Equals("POST"))
                                        {
                                            //HTTP模式
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    // POST is the only value that selects index 1; the
                                                    // match is exact and case-sensitive.
                                                    mainWindow_.HttpMethod.SelectedIndex = 1;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                    }
                                    //URL内容
                                    String urlContent = UtilParam.devEntity.channelEntityArr[channel_index].httpEntity.URL;
                                    // An empty URL clears the box, so text from the previously
                                    // shown channel does not remain. A null URL throws on Equals
                                    // outside a lambda and ends the update.
                                    if (!urlContent.Equals(""))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.HttpUrlContent.Text = urlContent;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.HttpUrlContent.Text = "";
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //长连接
                                    String httpKeepAlive = UtilParam.devEntity.channelEntityArr[channel_index].httpEntity.pk;
                                    // Unlike the method combo, HttpHeadMode is not reset first.
                                    // "OFF" gives 0, "ON" gives 1, and empty gives 0. Any other
                                    // non-empty value, such as "on", matches no branch and leaves
                                    // the previous channel's selection in place.
                                    if (!httpKeepAlive.Equals(""))
                                    {
                                        if (httpKeepAlive.Equals("OFF"))
                                        {
                                            //HTTP长连接切换
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    // "OFF" maps to index 0, the same index the
                                                    // empty-value branch below uses.
                                                    mainWindow_.HttpHeadMode.SelectedIndex = 0;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                        else if (httpKeepAlive.Equals("ON"))
                                        {
                                            //HTTP长连接切换
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    // Only exact "ON" selects index 1.
                                                    mainWindow_.HttpHeadMode.SelectedIndex = 1;

                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }

                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.HttpHeadMode.SelectedIndex = 0;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //超时时间
                                    String httpTimeOutString = UtilParam.devEntity.channelEntityArr[channel_index].httpEntity.tim;
                                    // The timeout string tim is shown as stored, with no numeric
                                    // check. Empty text clears the box, and null throws outside a
                                    // lambda.
                                    if (!httpTimeOutString.Equals(""))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.HttpTimeOut.Text = httpTimeOutString;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.HttpTimeOut.Text = "";
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //自定义头
                                    String httpHead = UtilParam.devEntity.channelEntityArr[channel_index].httpEntity.head;
                                    // The custom header text is shown verbatim. Empty text clears
                                    // the box so the previous channel's header is not left behind.
                                    if (!httpHead.Equals(""))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.HttpHeader.Text = httpHead;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.HttpHeader.Text = "";
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //主备IP开关
                                    String httpBackupEnable = UtilParam.devEntity.channelEntityArr[channel_index].httpEntity.backUpEnable;
                                    // Only exact "ON" ticks the HTTP backup box. A null value
                                    // throws outside a lambda and ends the update through the
                                    // outer catch.
                                    if (httpBackupEnable.Equals("ON"))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.HttpHBackupEnable.IsChecked = true;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.HttpHBackupEnable.IsChecked = false;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    // The backup IP and port are written even when backup is off, so
                                    // the boxes always show this channel's stored values.
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.HttpHBackUpServerIp.Text = UtilParam.devEntity.channelEntityArr[channel_index].httpEntity.backUpServerIp;
                                            mainWindow_.HttpHBackUpServerPort.Text = UtilParam.devEntity.channelEntityArr[channel_index].httpEntity.backUpPort;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }

                                //websocket
                                {
                                    //报文类型
                                    String websocketPackType = UtilParam.devEntity.channelEntityArr[channel_index].webSocketEntity.pack_type;
                                    // The WebSocket strings are tested for null before Equals,
                                    // unlike the HTTP ones, so a null here takes the empty branch
                                    // instead of aborting. webSocketEntity itself is dereferenced
                                    // without a check on the line above.
                                    if (websocketPackType != null && !websocketPackType.Equals(""))
                                    {
                                        // Only exact "TXT" selects index 1. Every other non-empty
                                        // value, as well as empty or null, selects 0, so this
                                        // combo is always written.
                                        if (websocketPackType.Equals("TXT"))
                                        {
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.WebsocketPackType.SelectedIndex = 1;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                        else
                                        {
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.WebsocketPackType.SelectedIndex = 0;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.WebsocketPackType.SelectedIndex = 0;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //主URL
                                    String mainUrl = UtilParam.devEntity.channelEntityArr[channel_index].webSocketEntity.main_server_url;
                                    // A null or empty main URL clears the box, so the previous
                                    // channel's URL is never left showing.
                                    if (mainUrl != null && !mainUrl.Equals(""))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.WebsocketMainUrl.Text = mainUrl;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.WebsocketMainUrl.Text = "";
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //备URL
                                    String backUrl = UtilParam.devEntity.channelEntityArr[channel_index].webSocketEntity.backups_server_url;
                                    // The backup URL follows the same rule: null or empty clears
                                    // the box.
                                    if (backUrl != null && !backUrl.Equals(""))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.WebsocketBakupUrl.Text = backUrl;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.WebsocketBakupUrl.Text = "";
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                }

                                //主备URL开关
                                String websocketBackupUrlEnable = UtilParam.devEntity.channelEntityArr[channel_index].webSocketEntity.backups_server_enable;
                                // This switch is read outside the WebSocket block and without a
                                // null test, so a null backups_server_enable throws into the outer
                                // catch. That skips the register, heartbeat, MQTT and network-mode
                                // sections. The value drives the WebsocketMainUrlEnable checkbox,
                                // and only exact "ON" ticks it.
                                if (websocketBackupUrlEnable.Equals("ON"))
                                {
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.WebsocketMainUrlEnable.IsChecked = true;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }
                                else
                                {
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.WebsocketMainUrlEnable.IsChecked = false;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }

                                //终端注册
                                {
                                    //终端注册开关
                                    String registerPackEnablestr = UtilParam.devEntity.channelEntityArr[channel_index].registerPackEntity.enable;
                                    // Null or empty unticks the register box. "OFF" unticks and
                                    // "ON" ticks. Any other non-empty text matches neither branch
                                    // and leaves the previous channel's tick state.
                                    if (registerPackEnablestr != null && !registerPackEnablestr.Equals(""))
                                    {
                                        if (registerPackEnablestr.Equals("OFF"))
                                        {
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.RegisterPackEnable.IsChecked = false;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                        else if (registerPackEnablestr.Equals("ON"))
                                        {
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.RegisterPackEnable.IsChecked = true;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.RegisterPackEnable.IsChecked = false;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //发送时机
                                    String registerPackLinkDatastr = UtilParam.devEntity.channelEntityArr[channel_index].registerPackEntity.sendType;
                                    // Send-timing mapping: "LINK" gives 0, "DATA" gives 1 and
                                    // "LINK&DATA" gives 2. Null, empty and any other text all give
                                    // 0, so this combo is always written.
                                    if (registerPackLinkDatastr != null && !registerPackLinkDatastr.Equals(""))
                                    {
                                        if (registerPackLinkDatastr.Equals("LINK"))
                                        {
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.RegisterSendType.SelectedIndex = 0;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                        else if (registerPackLinkDatastr.Equals("DATA"))
                                        {
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.RegisterSendType.SelectedIndex = 1;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                        else if (registerPackLinkDatastr.Equals("LINK&DATA"))
                                        {
                                            // The whole string must match exactly. Because Equals
                                            // compares whole strings, "LINK&DATA" cannot be caught
                                            // by the "LINK" or "DATA" tests above it.
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.RegisterSendType.SelectedIndex = 2;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                        else
                                        {
                                            // An unrecognised non-empty value falls back to index
                                            // 0, the same index "LINK" uses.
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.RegisterSendType.SelectedIndex = 0;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.RegisterSendType.SelectedIndex = 0;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //内容类型
                                    String registerPackContentTypestr = UtilParam.devEntity.channelEntityArr[channel_index].registerPackEntity.contentType;
                                    if (registerPackContentTypestr != null && !registerPackContentTypestr.Equals(""))
                                    {
                                        // -1 marks an unrecognised content type. In that case the
                                        // combo is not written and keeps the previous channel's
                                        // selection. Null or empty instead goes to the else branch
                                        // and selects 0.
                                        int RegisterDataType_index = -1;
                                        // The switch is case-sensitive: "ICCID" gives 0, while
                                        // "iccid" reaches default and leaves the index at -1.
                                        switch (registerPackContentTypestr)
                                        {
                                            case "ICCID":
                                                RegisterDataType_index = 0;
                                                break;
                                            case "IMEI":
                                                RegisterDataType_index = 1;
                                                break;
                                            case "USER":
                                                RegisterDataType_index = 2;
                                                break;
                                            default:
                                                break;
                                        }
                                        if (!RegisterDataType_index.Equals(-1))
                                        {
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.RegisterDataType.SelectedIndex = RegisterDataType_index;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                    }
                                    else
                                    {
                                        // Null or empty content type selects index 0, the same
                                        // index "ICCID" uses.
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.RegisterDataType.SelectedIndex = 0;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //终端注册数据
                                    String RegisterData = UtilParam.devEntity.channelEntityArr[channel_index].registerPackEntity.custInfo;
                                    if (RegisterData != null && !RegisterData.Equals(""))
                                    {
                                        // A value containing "HEX(" is unwrapped by dropping its
                                        // first four characters and its last one. For example,
                                        // "HEX(0A0B)" has length 9, so Substring(4, 9 - 3 - 2) =
                                        // Substring(4, 4) = "0A0B". The bare string "HEX(" gives a
                                        // length of -1, and Substring then throws
                                        // ArgumentOutOfRangeException into the outer catch.
                                        if (RegisterData.IndexOf("HEX(") != -1)
                                        {
                                            RegisterData = RegisterData.Substring(4, RegisterData.Length - 3 - 2);
                                            // isHex is changed on the shared channel entity, not
                                            // just for display, and stays "True" after this call.
                                            // The HEX checkbox step below reads it. Nothing here
                                            // sets it back for data without the wrapper, so in
                                            // that case the checkbox shows whatever isHex already
                                            // held.
                                            MiniDtu_Pro.Common.UtilParam.devEntity.channelEntityArr[channel_index].registerPackEntity.isHex = "True";
                                        }
                                        // RegisterData is reassigned before the lambda runs. The
                                        // lambda captures the variable and Invoke runs it
                                        // synchronously, so the box shows the unwrapped text,
                                        // "0A0B" in the example above.
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.RegisterData.Text = RegisterData;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.RegisterData.Text = "";
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                }
                                //终端注册内容是否16进制
                                String RegisterDataHEX = UtilParam.devEntity.channelEntityArr[channel_index].registerPackEntity.isHex;
                                // This check comes after the unwrap step, so a wrapped value found
                                // just above ticks the box. The match is exact "True". A null
                                // isHex throws outside a lambda and skips heartbeat, MQTT and
                                // network mode.
                                if (RegisterDataHEX.Equals("True"))
                                {
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.RegisterDataHEX.IsChecked = true;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }
                                else
                                {
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.RegisterDataHEX.IsChecked = false;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }

                                //心跳包
                                {
                                    //心跳包开关
                                    String upgradePackEnablestr = UtilParam.devEntity.channelEntityArr[channel_index].jumpPackEntity.enable;
                                    // The heartbeat switch follows the register switch's rule:
                                    // "OFF" unticks, "ON" ticks, null or empty unticks, and any
                                    // other text leaves the previous state.
                                    if (upgradePackEnablestr != null && !upgradePackEnablestr.Equals(""))
                                    {
                                        if (upgradePackEnablestr.Equals("OFF"))
                                        {
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.JumpPackEnable.IsChecked = false;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                        else if (upgradePackEnablestr.Equals("ON"))
                                        {
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.JumpPackEnable.IsChecked = true;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.JumpPackEnable.IsChecked = false;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //发送时间间隔
                                    String jumpInterval = UtilParam.devEntity.channelEntityArr[channel_index].jumpPackEntity.interval;
                                    // The interval is shown as stored text, with no numeric check.
                                    // Null or empty clears the box.
                                    if (jumpInterval != null && !jumpInterval.Equals(""))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.JumpSendInterval.Text = jumpInterval;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.JumpSendInterval.Text = "";
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //发送方式
                                    String upgradePackLinkDatastr = UtilParam.devEntity.channelEntityArr[channel_index].jumpPackEntity.sendType;
                                    // "COM" gives 0 and "NET" gives 1. Null or empty gives 0. Any
                                    // other non-empty text matches neither branch, so the previous
                                    // channel's selection stays.
                                    if (upgradePackLinkDatastr != null && !upgradePackLinkDatastr.Equals(""))
                                    {
                                        if (upgradePackLinkDatastr.Equals("COM"))
                                        {
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.JumpSendType.SelectedIndex = 0;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                        else if (upgradePackLinkDatastr.Equals("NET"))
                                        {
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.JumpSendType.SelectedIndex = 1;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.JumpSendType.SelectedIndex = 0;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //终端数据类型
                                    String jumpDataType = UtilParam.devEntity.channelEntityArr[channel_index].jumpPackEntity.data_type;
                                    if (jumpDataType != null && !jumpDataType.Equals(""))
                                    {
                                        // -1 marks an unrecognised data type. For example, "GPS"
                                        // gives 4 and "LBS" gives 3. "gps" in lower case hits
                                        // default and stays -1, so the combo keeps its previous
                                        // selection. Null or empty selects 0.
                                        int data_type_index = -1;
                                        switch (jumpDataType)
                                        {
                                            case "ICCID":
                                                data_type_index = 0;
                                                break;
                                            case "IMEI":
                                                data_type_index = 1;
                                                break;
                                            case "USER":
                                                data_type_index = 2;
                                                break;
                                            case "LBS":
                                                data_type_index = 3;
                                                break;
                                            case "GPS":
                                                data_type_index = 4;
                                                break;
                                            default:
                                                break;
                                        }
                                        if (!data_type_index.Equals(-1))
                                        {
                                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    mainWindow_.JumpDataType.SelectedIndex = data_type_index;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.JumpDataType.SelectedIndex = 0;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    //终端数据内容
                                    String jumpData = UtilParam.devEntity.channelEntityArr[channel_index].jumpPackEntity.data;
                                    if (jumpData != null && !jumpData.Equals(""))
                                    {
                                        // Heartbeat data is unwrapped as register data is. For
                                        // example, "HEX(FF)" has length 7, so Substring(4, 7 - 3 -
                                        // 2) = Substring(4, 2) = "FF". The bare "HEX(" throws into
                                        // the outer catch.
                                        if (jumpData.IndexOf("HEX(") != -1)
                                        {
                                            jumpData = jumpData.Substring(4, jumpData.Length - 3 - 2);

                                            // isHex is set to "True" on the shared heartbeat
                                            // entity and stays set after this call. The heartbeat
                                            // HEX checkbox step below reads it.
                                            MiniDtu_Pro.Common.UtilParam.devEntity.channelEntityArr[channel_index].jumpPackEntity.isHex = "True";
                                        }
                                        // The lambda captures jumpData after the unwrap, so the
                                        // box shows the unwrapped text.
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.JumpData.Text = jumpData;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.JumpData.Text = "";
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }

                                }
                                //终端数据是否16进制
                                String JumpDataHEX = UtilParam.devEntity.channelEntityArr[channel_index].jumpPackEntity.isHex;
                                // This check runs after the heartbeat unwrap, so a wrapped value
                                // ticks the box. Only exact "True" ticks it. A null isHex throws
                                // into the outer catch and skips MQTT and network mode.
                                if (JumpDataHEX.Equals("True"))
                                {
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.JumpDataHEX.IsChecked = true;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }
                                else
                                {
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.JumpDataHEX.IsChecked = false;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }
                                //MQTT信息
                                {
                                    //服务器IP
                                    String mqttServerIp = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSVRIP;
                                    // mqttEntity is dereferenced without a check, and a null
                                    // entity throws outside any lambda. Server IP and port are
                                    // written to the boxes whatever their content, including empty
                                    // text.
                                    String mqttPort = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSVRPORT;
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.MqttServerIp.Text = mqttServerIp;
                                            mainWindow_.MqttServerPort.Text = mqttPort;
                                        }
                                        catch (Exception ex)
                                        {

                                        }
                                    }));
                                    //用户
                                    String username = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTUSER;
                                    // Null or empty user name clears the box so the previous
                                    // channel's user is not left showing.
                                    if (username != null && !username.Equals(""))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MqttUsername.Text = username;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MqttUsername.Text = "";
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    //密码
                                    String MqttPwd = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPSW;
                                    // The stored password is copied into the MqttPwd control as
                                    // text. Null or empty clears it.
                                    if (MqttPwd != null && !MqttPwd.Equals(""))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MqttPwd.Text = MqttPwd;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MqttPwd.Text = "";
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    //用户ID
                                    String MqttClientId = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTCID;
                                    // Null or empty client ID clears the box.
                                    if (MqttClientId != null && !MqttClientId.Equals(""))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MqttClientId.Text = MqttClientId;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MqttClientId.Text = "";
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    //心跳时间
                                    String MqttKeepLive = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MqttKeepLive;
                                    // The keep-alive value is shown as stored text, with no
                                    // numeric check. Null or empty clears the box.
                                    if (MqttKeepLive != null && !MqttKeepLive.Equals(""))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MqttKeepLive.Text = MqttKeepLive;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MqttKeepLive.Text = "";
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    //清除session
                                    String MqttClearSession = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MqttClearSession;
                                    // Clear-session is stored as "1" or another value, unlike the
                                    // "ON"/"OFF" switches, and only exact "1" ticks the box. A
                                    // null value throws outside a lambda and skips everything
                                    // after it, including setConStatus.
                                    if (MqttClearSession.Equals("1"))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MqttClearSession.IsChecked = true;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MqttClearSession.IsChecked = false;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    //SSL校验模式
                                    String MQTTSSLCRTVerificationMode = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSSLCRTVerificationMode;
                                    // "PEER" gives 1, "ALL" gives 2, and anything else, including
                                    // empty, gives 0. The target combo belongs to
                                    // mainWindow_.otherSetFrm. If that form object is null, the
                                    // write throws inside the lambda and is swallowed. A null mode
                                    // string throws here, outside the lambda.
                                    if (MQTTSSLCRTVerificationMode.Equals("PEER"))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.otherSetFrm.MQTTSSLCRTVerificationMode.SelectedIndex = 1;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    else if (MQTTSSLCRTVerificationMode.Equals("ALL"))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.otherSetFrm.MQTTSSLCRTVerificationMode.SelectedIndex = 2;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.otherSetFrm.MQTTSSLCRTVerificationMode.SelectedIndex = 0;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    //加密开关
                                    String MQTTSSLEN = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSSLEN;
                                    // "ON" ticks the SSL box and colours MQTTSSLENSet blue; any
                                    // other value unticks it and colours it gray. Both writes
                                    // share one try, so if the checkbox write fails the colour is
                                    // left as it was.
                                    if (MQTTSSLEN.Equals("ON"))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MQTTSSLEN.IsChecked = true;
                                                mainWindow_.MQTTSSLENSet.Foreground = Brushes.Blue;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MQTTSSLEN.IsChecked = false;
                                                mainWindow_.MQTTSSLENSet.Foreground = Brushes.Gray;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    //主备IP开关
                                    String MqttBackupEnable = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MqttBackupEnable;
                                    // Only exact "ON" ticks the MQTT backup box. A null value
                                    // throws outside a lambda and ends the update.
                                    if (MqttBackupEnable.Equals("ON"))
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MqttBackupEnable.IsChecked = true;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }
                                    else
                                    {
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.MqttBackupEnable.IsChecked = false;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }));
                                    }

                                    // The backup IP and port are written whether or not backup is
                                    // enabled. They are read inside the lambda, so a failure here
                                    // is swallowed and does not stop the SUB, PUB or WILL steps.
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            mainWindow_.MqttBackUpServerIp.Text = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MqttBackUpServerIp;
                                            mainWindow_.MqttBackUpServerPort.Text = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MqttBackUpPort;
                                        }
                                        catch (Exception ex)
                                        {

                                        }
                                    }));

                                    //SUB
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // The four subscription slots are filled in order from
                                        // MQTTSUBTP_arr[0] to [3] inside one try. A failure, such
                                        // as a null enable or qos or an array with fewer than four
                                        // entries, stops at that point and leaves the later slots
                                        // showing the previous channel. Because the array is read
                                        // inside the lambda, such errors do not abort PUB or WILL.
                                        try
                                        {
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[0].enable.Equals("ON"))
                                            {
                                                mainWindow_.MQTTSUB1Switch.IsChecked = true;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTSUB1Switch.IsChecked = false;
                                            }
                                            mainWindow_.MQTTSUB1Theme.Text = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[0].theme;
                                            // QoS mapping used by every slot: "1" gives 1, "2"
                                            // gives 2, and anything else, including "0" or empty,
                                            // gives 0. A null qos throws and ends this try block.
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[0].qos.Equals("1"))
                                            {
                                                mainWindow_.MQTTSUB1Qos.SelectedIndex = 1;
                                            }
                                            else if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[0].qos.Equals("2"))
                                            {
                                                mainWindow_.MQTTSUB1Qos.SelectedIndex = 2;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTSUB1Qos.SelectedIndex = 0;
                                            }

                                            // Slot 2 uses the same mapping and is reached only if
                                            // slot 1 completed without an exception.
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[1].enable.Equals("ON"))
                                            {
                                                mainWindow_.MQTTSUB2Switch.IsChecked = true;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTSUB2Switch.IsChecked = false;
                                            }
                                            mainWindow_.MQTTSUB2Theme.Text = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[1].theme;
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[1].qos.Equals("1"))
                                            {
                                                mainWindow_.MQTTSUB2Qos.SelectedIndex = 1;
                                            }
                                            else if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[1].qos.Equals("2"))
                                            {
                                                mainWindow_.MQTTSUB2Qos.SelectedIndex = 2;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTSUB2Qos.SelectedIndex = 0;
                                            }

                                            // Slot 3 runs only when slots 1 and 2 completed.
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[2].enable.Equals("ON"))
                                            {
                                                mainWindow_.MQTTSUB3Switch.IsChecked = true;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTSUB3Switch.IsChecked = false;
                                            }
                                            mainWindow_.MQTTSUB3Theme.Text = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[2].theme;
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[2].qos.Equals("1"))
                                            {
                                                mainWindow_.MQTTSUB3Qos.SelectedIndex = 1;
                                            }
                                            else if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[2].qos.Equals("2"))
                                            {
                                                mainWindow_.MQTTSUB3Qos.SelectedIndex = 2;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTSUB3Qos.SelectedIndex = 0;
                                            }

                                            // Slot 4 reads index 3. An array shorter than four
                                            // entries throws here, and the inner catch leaves slot
                                            // 4 unchanged.
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[3].enable.Equals("ON"))
                                            {
                                                mainWindow_.MQTTSUB4Switch.IsChecked = true;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTSUB4Switch.IsChecked = false;
                                            }
                                            mainWindow_.MQTTSUB4Theme.Text = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[3].theme;
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[3].qos.Equals("1"))
                                            {
                                                mainWindow_.MQTTSUB4Qos.SelectedIndex = 1;
                                            }
                                            else if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTSUBTP_arr[3].qos.Equals("2"))
                                            {
                                                mainWindow_.MQTTSUB4Qos.SelectedIndex = 2;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTSUB4Qos.SelectedIndex = 0;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                    //PUB
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // The four publish slots use the same enable, theme and
                                        // QoS rules as the subscription slots, plus a retain
                                        // combo. A failure at one slot leaves the following slots
                                        // unchanged, since all four share this try.
                                        try
                                        {
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[0].enable.Equals("ON"))
                                            {
                                                mainWindow_.MQTTPUB1Switch.IsChecked = true;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTPUB1Switch.IsChecked = false;
                                            }
                                            mainWindow_.MQTTPUB1Theme.Text = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[0].theme;
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[0].qos.Equals("1"))
                                            {
                                                mainWindow_.MQTTPUB1Qos.SelectedIndex = 1;
                                            }
                                            else if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[0].qos.Equals("2"))
                                            {
                                                mainWindow_.MQTTPUB1Qos.SelectedIndex = 2;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTPUB1Qos.SelectedIndex = 0;
                                            }
                                            // The retain flag is named resv in the publish
                                            // entries: only exact "1" selects index 1, and
                                            // everything else selects 0.
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[0].resv.Equals("1"))
                                            {
                                                mainWindow_.MQTTPUB1Reserve.SelectedIndex = 1;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTPUB1Reserve.SelectedIndex = 0;
                                            }



                                            // Slot 2 runs only if every write for slot 1,
                                            // including its retain flag, succeeded.
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[1].enable.Equals("ON"))
                                            {
                                                mainWindow_.MQTTPUB2Switch.IsChecked = true;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTPUB2Switch.IsChecked = false;
                                            }
                                            mainWindow_.MQTTPUB2Theme.Text = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[1].theme;
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[1].qos.Equals("1"))
                                            {
                                                mainWindow_.MQTTPUB2Qos.SelectedIndex = 1;
                                            }
                                            else if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[1].qos.Equals("2"))
                                            {
                                                mainWindow_.MQTTPUB2Qos.SelectedIndex = 2;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTPUB2Qos.SelectedIndex = 0;
                                            }
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[1].resv.Equals("1"))
                                            {
                                                mainWindow_.MQTTPUB2Reserve.SelectedIndex = 1;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTPUB2Reserve.SelectedIndex = 0;
                                            }

                                            // Slot 3 follows the same rules and ordering as the
                                            // earlier slots.
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[2].enable.Equals("ON"))
                                            {
                                                mainWindow_.MQTTPUB3Switch.IsChecked = true;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTPUB3Switch.IsChecked = false;
                                            }
                                            mainWindow_.MQTTPUB3Theme.Text = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[2].theme;
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[2].qos.Equals("1"))
                                            {
                                                mainWindow_.MQTTPUB3Qos.SelectedIndex = 1;
                                            }
                                            else if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[2].qos.Equals("2"))
                                            {
                                                mainWindow_.MQTTPUB3Qos.SelectedIndex = 2;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTPUB3Qos.SelectedIndex = 0;
                                            }
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[2].resv.Equals("1"))
                                            {
                                                mainWindow_.MQTTPUB3Reserve.SelectedIndex = 1;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTPUB3Reserve.SelectedIndex = 0;
                                            }

                                            // Slot 4 reads index 3. An array shorter than four
                                            // entries throws here and is swallowed by the inner
                                            // catch.
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[3].enable.Equals("ON"))
                                            {
                                                mainWindow_.MQTTPUB4Switch.IsChecked = true;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTPUB4Switch.IsChecked = false;
                                            }
                                            mainWindow_.MQTTPUB4Theme.Text = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[3].theme;
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[3].qos.Equals("1"))
                                            {
                                                mainWindow_.MQTTPUB4Qos.SelectedIndex = 1;
                                            }
                                            else if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[3].qos.Equals("2"))
                                            {
                                                mainWindow_.MQTTPUB4Qos.SelectedIndex = 2;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTPUB4Qos.SelectedIndex = 0;
                                            }
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTPUBTP_arr[3].resv.Equals("1"))
                                            {
                                                mainWindow_.MQTTPUB4Reserve.SelectedIndex = 1;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTPUB4Reserve.SelectedIndex = 0;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));

                                    //WILL
                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // The will message is a single entry, not an array, and
                                        // uses the same ON, QoS and retain rules. Its retain field
                                        // is named isResv rather than resv. Theme and content are
                                        // copied as text.
                                        try
                                        {
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTWILL.enable.Equals("ON"))
                                            {
                                                mainWindow_.MQTTWILLSwitch.IsChecked = true;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTWILLSwitch.IsChecked = false;
                                            }
                                            mainWindow_.MQTTWILLTheme.Text = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTWILL.theme;
                                            mainWindow_.MQTTWILLContent.Text = UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTWILL.content;
                                            // Will QoS: "1" gives 1, "2" gives 2, and anything
                                            // else gives 0.
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTWILL.qos.Equals("1"))
                                            {
                                                mainWindow_.MQTTWILLQos.SelectedIndex = 1;
                                            }
                                            else if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTWILL.qos.Equals("2"))
                                            {
                                                mainWindow_.MQTTWILLQos.SelectedIndex = 2;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTWILLQos.SelectedIndex = 0;
                                            }

                                            // Only exact "1" in isResv selects index 1.
                                            if (UtilParam.devEntity.channelEntityArr[channel_index].mqttEntity.MQTTWILL.isResv.Equals("1"))
                                            {
                                                mainWindow_.MQTTWILLReserve.SelectedIndex = 1;
                                            }
                                            else
                                            {
                                                mainWindow_.MQTTWILLReserve.SelectedIndex = 0;
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }

                                //网络模式
                                {

                                    //V2.0网络模式切换开关
                                    String con_typeString = UtilParam.devEntity.channelEntityArr[channel_index].con_type;
                                    // enable is compared outside any lambda, so a null value
                                    // throws into the outer catch and setConStatus is skipped.
                                    // con_type is compared only when enable is "ON".
                                    String enableString = UtilParam.devEntity.channelEntityArr[channel_index].enable;
                                    // Resulting channel_mode_sel indexes: 0 when the channel is
                                    // disabled, when con_type is "NONE" or when it is
                                    // unrecognised. TCP gives 1, or 2 when the TCP section chose
                                    // UDP. MQTT gives 3, HTTP gives 4 and WEBSOCKET gives 5.
                                    if (enableString.Equals("ON"))
                                    {
                                        // With enable "ON" and con_type "NONE", channel_mode_sel
                                        // is reset to 0, as in the disabled case below.
                                        if (!con_typeString.Equals("NONE"))
                                        {
                                            //网络模式切换
                                            switch (con_typeString)
                                            {
                                                // One stored type, "TCP", covers both TCP and UDP.
                                                // The split comes from HttpConType.SelectedIndex,
                                                // which the TCP section set from tcpEntity.type. For
                                                // example, "UDP" set index 1 there, so the mode
                                                // becomes 2; "TCP" set 0, so the mode becomes 1. An
                                                // unrecognised type left HttpConType at the earlier
                                                // channel's index, and this mapping follows that.
                                                case "TCP":

                                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                                    {
                                                        try
                                                        {
                                                            // The combo is read inside the lambda because WPF
                                                            // controls are read on the UI thread. The earlier
                                                            // synchronous Invoke has already applied this
                                                            // channel's type.
                                                            if (mainWindow_.HttpConType.SelectedIndex == 1)
                                                            {
                                                                mainWindow_.channel_mode_sel.SelectedIndex = 2;
                                                            }
                                                            else
                                                            {
                                                                mainWindow_.channel_mode_sel.SelectedIndex = 1;
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                        }
                                                    }));

                                                    break;
                                                case "MQTT":
                                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                                    {
                                                        try
                                                        {
                                                            mainWindow_.channel_mode_sel.SelectedIndex = 3;
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                        }
                                                    }));
                                                    break;
                                                case "HTTP":
                                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                                    {
                                                        try
                                                        {
                                                            mainWindow_.channel_mode_sel.SelectedIndex = 4;
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                        }
                                                    }));
                                                    break;
                                                case "WEBSOCKET":
                                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                                    {
                                                        try
                                                        {
                                                            mainWindow_.channel_mode_sel.SelectedIndex = 5;
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                        }
                                                    }));
                                                    break;
                                                // Case-sensitive: a lowercase "tcp" or any other
                                                // unlisted con_type lands here and selects 0.
                                                default:
                                                    mainWindow_.Dispatcher.Invoke(new Action(() =>
                                                    {
                                                        try
                                                        {
                                                            mainWindow_.channel_mode_sel.SelectedIndex = 0;
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                        }
                                                    }));
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            // This lambda has no inner try. An exception from
                                            // setting the index passes back through
                                            // Dispatcher.Invoke to the outer catch, which then
                                            // skips setConStatus.
                                            mainWindow_.Dispatcher.Invoke(new Action(() => mainWindow_.channel_mode_sel.SelectedIndex = 0));
                                        }
                                    }
                                    else
                                    {
                                        // A disabled channel always shows mode 0, whatever
                                        // con_type holds. Control then leaves the nested checks
                                        // and reaches setConStatus.
                                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                mainWindow_.channel_mode_sel.SelectedIndex = 0;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }

                                }
                            }
                        }
                    }
                }
                ////设置连接状态/////////////////////////////
                setConStatus();
            }
            catch (Exception ex)
            {
                // Only the word "exception" is printed; the exception object is not logged.
                // Controls already written keep this channel's values, later ones still show the
                // previous channel, and setConStatus has not run.
                Console.WriteLine("exception");
            }
        }
    }
}

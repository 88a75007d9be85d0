/*
 * Checks the packed read command list and MainService's reply parsers. ParseReply returns the
 * value lines of one command. SetEntityFromReply stores those values into a DevEntity: in one
 * channel, or in the device-wide settings when the channel is -1. The status and location helpers
 * fill their display texts. The base class packs the list once with the Chinese texts. Every reply
 * is built by Reply in the device's answer shape: the echoed command, a blank line, the value
 * lines, a blank line, then OK.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.ConEntity;
using MiniDtu_Pro.Service;
using System.Linq;
using Xunit;

public class ReadReplyTests : ReadListTestBase
{
    /// <summary>
    /// Reply("AT+CSQ", "+CSQ: 21,99") gives "AT+CSQ\r\n\r\n+CSQ: 21,99\r\n\r\nOK\r\n"; several
    /// lines are joined by CRLF.
    /// </summary>
    static string Reply(string query, params string[] lines)
    {
        return query + "\r\n\r\n" + string.Join("\r\n", lines) + "\r\n\r\nOK\r\n";
    }

    [Fact]
    public void ReadListHasThePerChannelBlockFromTcpToHeart()
    {
        var list = UtilParam.ReadATOrderList;
        // The list holds 64 queries. The per-channel block runs from the TCP entry to the HEART
        // entry, and APN is the first device-wide query after it.
        Assert.Equal(64, list.Count);
        Assert.Equal("TCP", list[MainService.start_socket_index].KeyInstruction);
        Assert.Equal("HEART", list[MainService.end_socket_index].KeyInstruction);
        Assert.Equal("APN", list[MainService.end_socket_index + 1].KeyInstruction);
        // the read steps the progress bar counts: every query, the channel block five times, and the refresh
        int steps = list.Count + 4 * (MainService.end_socket_index - MainService.start_socket_index + 1) + 1;
        Assert.Equal(UtilParam.readATQty, steps);
    }

    [Fact]
    public void DeviceInformationRepliesGiveTheirValueLine()
    {
        // The space after "+CSQ:" is dropped, and the value comes back without its prefix.
        Assert.Equal(new[] { "21,99" }, MainService.ParseReply("CSQ", Reply("AT+CSQ", "+CSQ: 21,99")));
        Assert.Equal(new[] { "861234567890123" }, MainService.ParseReply("IMEI", Reply("AT+IMEI", "+IMEI:861234567890123")));
        // "+TCPBK:" is not a TCP value line
        Assert.Empty(MainService.ParseReply("TCP", Reply("AT+TCPBK?", "+TCPBK:ON,TCP,b.example,9000")));
    }

    [Fact]
    public void SerialRepliesFillTheUartSettings()
    {
        DevEntity dev = new DevEntity();
        // Channel -1 writes device-wide settings. The UART reply lists baud, data bits, stop bits
        // and then parity, so the third value lands in stopbit.
        Assert.True(MainService.SetEntityFromReply(dev, -1, "UART", Reply("AT+UART?", "+UART:115200,8,1,NONE")));
        Assert.True(MainService.SetEntityFromReply(dev, -1, "UARTFL", Reply("AT+UARTFL?", "+UARTFL:1024")));
        Assert.Equal(new[] { "115200", "8", "1", "NONE", "1024" }, new[] { dev.uart.baud, dev.uart.databit, dev.uart.stopbit, dev.uart.parity, dev.uart.uartfl });
    }

    [Fact]
    public void ChannelRepliesFillOnlyTheirOwnChannel()
    {
        DevEntity dev = new DevEntity();
        Assert.True(MainService.SetEntityFromReply(dev, 1, "CHANNELB", Reply("AT+CHANNELB", "+CHANNELB:ON,MQTT,OFF")));
        Assert.True(MainService.SetEntityFromReply(dev, 1, "TCP", Reply("AT+TCP?", "+TCP:UDP,10.0.0.1,5000")));
        Assert.True(MainService.SetEntityFromReply(dev, 1, "HEART", Reply("AT+HEART?", "+HEART:ON,30,5,3")));
        // The backup server reply sets only the backup port; the main port stays empty.
        Assert.True(MainService.SetEntityFromReply(dev, 1, "HTPBKSV", Reply("AT+HTPBKSV?", "+HTPBKSV:ON,bk.example,8081")));
        // The header value keeps its comma and the literal backslash-r backslash-n text as one
        // field.
        Assert.True(MainService.SetEntityFromReply(dev, 1, "HTPHD", Reply("AT+HTPHD?", "+HTPHD:Accept:*/*,gzip\\r\\n")));
        // The will reply keeps the commas of its JSON content: after enable, isResv, qos and
        // topic, the rest of the line is the content.
        Assert.True(MainService.SetEntityFromReply(dev, 1, "MQTTWILL", Reply("AT+MQTTWILL?", "+MQTTWILL:ON,1,2,dtu/will,{\"a\":1,\"b\":2}")));
        Assert.True(MainService.SetEntityFromReply(dev, 1, "WEBSOCKET", Reply("AT+WEBSOCKET?", "+WEBSOCKET:TXT,ON,ws://a/b,ws://c/d")));
        Assert.True(MainService.SetEntityFromReply(dev, 1, "REGTP", Reply("AT+REGTP?", "+REGTP:USER")));
        Assert.True(MainService.SetEntityFromReply(dev, 1, "REGDT", Reply("AT+REGDT?", "+REGDT:HEX(0A0B)")));
        // HEARTSORT lands in jumpPackEntity.data_type, not in the KL fields of tcpEntity.
        Assert.True(MainService.SetEntityFromReply(dev, 1, "HEARTSORT", Reply("AT+HEARTSORT?", "+HEARTSORT:LBS")));

        ChannelEntity b = dev.channelEntityArr[1];
        Assert.Equal(new[] { "ON", "MQTT", "OFF" }, new[] { b.enable, b.con_type, b.send_info_enable });
        Assert.Equal(new[] { "UDP", "10.0.0.1", "5000" }, new[] { b.tcpEntity.type, b.tcpEntity.serverIp, b.tcpEntity.port });
        Assert.Equal(new[] { "ON", "30", "5", "3" }, new[] { b.tcpEntity.KLEnable, b.tcpEntity.KLIdleTimeInSeconds, b.tcpEntity.KLSendInterval, b.tcpEntity.KLSendCount });
        Assert.Equal("8081", b.httpEntity.backUpPort);
        Assert.Equal("", b.httpEntity.port);
        Assert.Equal("Accept:*/*,gzip\\r\\n", b.httpEntity.head);
        Assert.Equal("{\"a\":1,\"b\":2}", b.mqttEntity.MQTTWILL.content);
        Assert.Equal(new[] { "ON", "1", "2", "dtu/will" }, new[] { b.mqttEntity.MQTTWILL.enable, b.mqttEntity.MQTTWILL.isResv, b.mqttEntity.MQTTWILL.qos, b.mqttEntity.MQTTWILL.theme });
        Assert.Equal(new[] { "TXT", "ON", "ws://a/b", "ws://c/d" }, new[] { b.webSocketEntity.pack_type, b.webSocketEntity.backups_server_enable, b.webSocketEntity.main_server_url, b.webSocketEntity.backups_server_url });
        Assert.Equal(new[] { "USER", "HEX(0A0B)", "LBS" }, new[] { b.registerPackEntity.contentType, b.registerPackEntity.custInfo, b.jumpPackEntity.data_type });
        // Channel index 1 is the second channel; channel 0 keeps its empty defaults.
        Assert.Equal("", dev.channelEntityArr[0].tcpEntity.serverIp);
    }

    [Fact]
    public void NumberedRepliesFillTopicsAndPollItems()
    {
        DevEntity dev = new DevEntity();
        // Numbered replies fill the slot of their number minus one, so topics 1 and 4 go to slots
        // 0 and 3. An empty topic text is accepted.
        Assert.True(MainService.SetEntityFromReply(dev, 0, "MQTTSUBTP", Reply("AT+MQTTSUBTP?", "+MQTTSUBTP:1,ON,dtu/down,1", "+MQTTSUBTP:4,OFF,,0")));
        Assert.True(MainService.SetEntityFromReply(dev, 0, "MQTTPUBTP", Reply("AT+MQTTPUBTP?", "+MQTTPUBTP:2,ON,1,2,dtu/up")));
        Assert.True(MainService.SetEntityFromReply(dev, -1, "POLLITEM", Reply("AT+POLLITEM?", "+POLLITEM:1,ON,temp,1,3,0,USHORT", "+POLLITEM:2,ON,hum,1,3,1,SHORT")));
        // The formula reply numbered 2 adds k and b to the poll item stored from "+POLLITEM:2".
        Assert.True(MainService.SetEntityFromReply(dev, -1, "POLLFORMULA", Reply("AT+POLLFORMULA?", "+POLLFORMULA:2,0.100,-40.000")));

        MqttEntity m = dev.channelEntityArr[0].mqttEntity;
        Assert.Equal(new[] { "ON", "dtu/down", "1" }, new[] { m.MQTTSUBTP_arr[0].enable, m.MQTTSUBTP_arr[0].theme, m.MQTTSUBTP_arr[0].qos });
        Assert.Equal("OFF", m.MQTTSUBTP_arr[3].enable);
        Assert.Equal(new[] { "ON", "1", "2", "dtu/up" }, new[] { m.MQTTPUBTP_arr[1].enable, m.MQTTPUBTP_arr[1].resv, m.MQTTPUBTP_arr[1].qos, m.MQTTPUBTP_arr[1].theme });
        Assert.Equal(new[] { "hum", "1", "SHORT", "0.100", "-40.000" }, new[] { dev.poll.pollChild[1].Key, dev.poll.pollChild[1].RegisterAddress, dev.poll.pollChild[1].VariableType, dev.poll.pollChild[1].Formula_k, dev.poll.pollChild[1].Formula_b });
        // A topic numbered 5 is refused with false.
        Assert.False(MainService.SetEntityFromReply(dev, 0, "MQTTSUBTP", Reply("AT+MQTTSUBTP?", "+MQTTSUBTP:5,ON,x,0")));
    }

    [Fact]
    public void DeviceWideRepliesFillApnPollLocationPowerSimAndCache()
    {
        DevEntity dev = new DevEntity();
        Assert.True(MainService.SetEntityFromReply(dev, -1, "APN", Reply("AT+APN?", "+APN:ON,cmiot,user,pwd,2,1")));
        // Of the ten poll values, the first, fourth, fifth, sixth and last are checked. They map
        // to timeout, JSON format, upload interval, CRC polynomial and the output reversal flag.
        Assert.True(MainService.SetEntityFromReply(dev, -1, "POLL", Reply("AT+POLL?", "+POLL:1000,100,60,CUSTOM,30,A001,FFFF,0000,1,0")));
        Assert.True(MainService.SetEntityFromReply(dev, -1, "LOCATION", Reply("AT+LOCATION?", "+LOCATION:ON,32773,0,60")));
        // The fourth PMCONF2 value is not checked; UARTWAKEUP takes the fifth.
        Assert.True(MainService.SetEntityFromReply(dev, -1, "PMCONF2", Reply("AT+PMCONF2?", "+PMCONF2:ON,300,600,OFF,ON,OFF")));
        Assert.True(MainService.SetEntityFromReply(dev, -1, "SIMSWITCH", Reply("AT+SIMSWITCH?", "+SIMSWITCH:2")));
        Assert.True(MainService.SetEntityFromReply(dev, -1, "CACHE", Reply("AT+CACHE?", "+CACHE:ON,100,10")));

        Assert.Equal(new[] { "ON", "cmiot", "user", "pwd", "2", "1" }, new[] { dev.aPN.enable, dev.aPN.accessPoint, dev.aPN.username, dev.aPN.pwd, dev.aPN.type, dev.aPN.IsPrivateNetwork });
        Assert.Equal(new[] { "1000", "CUSTOM", "30", "A001", "0" }, new[] { dev.poll.Timeout, dev.poll.JsonFormat, dev.poll.UploadInterval, dev.poll.pollCrc.Polynomial, dev.poll.pollCrc.IsCrcOutputReversed });
        Assert.Equal(new[] { "ON", "32773", "0", "60" }, new[] { dev.locate.Enable, dev.locate.UploadTarget, dev.locate.UploadInterval, dev.locate.LocationInterval });
        Assert.Equal(new[] { "ON", "300", "600", "ON" }, new[] { dev.pMCONF.PMAUTOSLEEP, dev.pMCONF.PMWAKETIM, dev.pMCONF.PMSLEEPTIM, dev.pMCONF.UARTWAKEUP });
        Assert.Equal("2", dev.simUseMode);
        Assert.Equal(new[] { "ON", "100", "10" }, new[] { dev.serialPortDataBuffer.serialPortDataBufferEnable, dev.serialPortDataBuffer.serialPortDataBufferCount, dev.serialPortDataBuffer.serialPortDataBufferSendInterval });
    }

    [Fact]
    public void ReplyWithTooFewValuesOrNoValueLineStoresNothing()
    {
        DevEntity dev = new DevEntity();
        // A TCP reply needs three values. With only two, the call returns false and the type is
        // left empty.
        Assert.False(MainService.SetEntityFromReply(dev, 0, "TCP", Reply("AT+TCP?", "+TCP:TCP,10.0.0.1")));
        Assert.Equal("", dev.channelEntityArr[0].tcpEntity.type);
        // A reply with ERROR and no value line also returns false.
        Assert.False(MainService.SetEntityFromReply(dev, -1, "APN", "AT+APN?\r\nERROR\r\n"));
    }

    [Fact]
    public void LinkStatusAndBaseStationRepliesFillTheirDisplays()
    {
        ChannelStatus status = new ChannelStatus();
        // Each "+CHANNEL:" line goes to the status of the channel named by its first letter,
        // stored as the whole text after the prefix. The C line keeps all seven fields, and B,
        // which is absent, stays empty.
        Assert.True(MainService.SetChannelStatusFromReply(status, Reply("AT+CHANNEL", "+CHANNEL:A,Connected,TCP", "+CHANNEL:C,Connected,MQTT,OK,FAIL,OK,OK")));
        Assert.Equal("A,Connected,TCP", status.channelAStatus);
        Assert.Equal(7, status.channelCStatus.Split(',').Length);
        Assert.Equal("", status.channelBStatus);
        Assert.False(MainService.SetChannelStatusFromReply(new ChannelStatus(), "AT+CHANNEL\r\nERROR\r\n"));

        // The first field picks a Chinese label for the source, with BD and BS giving different
        // ones, followed by the two coordinates. An ERROR reply gives an empty string.
        Assert.Equal("北斗:116.397,39.909", MainService.LocationFromReply(Reply("AT+LBS", "+LBS:BD,116.397,39.909")));
        Assert.Equal("基站:116.3,39.9", MainService.LocationFromReply(Reply("AT+LBS", "+LBS:BS,116.3,39.9")));
        Assert.Equal("", MainService.LocationFromReply("AT+LBS\r\nERROR\r\n"));
    }
}

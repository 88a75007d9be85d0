/*
 * Tests the save path of MainService. BuildSetOrders turns a DevEntity into an ordered list of AT
 * commands. CheckSetValues returns the status-text number of a rejected value, or 0.
 * SetEntityFromReply parses a query reply back into a DevEntity. Every test starts from the
 * configuration that Configured builds, with channels A and C switched on. The tests compare each
 * command's order_str with literal strings and use list indexes to check order. The last test
 * turns each built command into a fake reply, reads it back and rebuilds the same list.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.ConEntity;
using MiniDtu_Pro.Service;
using MiniDtu_Pro.Tool;
using MiniDtu_Pro.View;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class SetOrderTests : ReadListTestBase
{
    /// <summary>A configuration as the window leaves it after default_set and some edits.</summary>
    static DevEntity Configured()
    {
        // All five channels are first forced off with no connection type. The full save still
        // emits an "OFF,NONE,OFF" switch for each of them, which the UART ordering check relies on
        // for channel E.
        DevEntity dev = new DevEntity();
        for (int i = 0; i < 5; i++)
        {
            dev.channelEntityArr[i].enable = "OFF";
            dev.channelEntityArr[i].con_type = "NONE";
            dev.channelEntityArr[i].send_info_enable = "OFF";
        }
        ChannelEntity a = dev.channelEntityArr[0];
        a.enable = "ON"; a.con_type = "TCP";
        a.tcpEntity.type = "TCP"; a.tcpEntity.serverIp = "dtu.example"; a.tcpEntity.port = "9000";
        // The heartbeat data keeps its HEX(...) marker here, and the full save is expected to send
        // it unchanged.
        a.jumpPackEntity.enable = "ON"; a.jumpPackEntity.interval = "60"; a.jumpPackEntity.data = "HEX(4C5445)";
        ChannelEntity c = dev.channelEntityArr[2];
        c.enable = "ON"; c.con_type = "MQTT";
        c.mqttEntity.MQTTSVRIP = "mqtt.example"; c.mqttEntity.MQTTSVRPORT = "1883";
        // Array slot 1 goes out as subscription topic number 2, as "AT+MQTTSUBTP=2,ON,dtu/down,1"
        // shows.
        c.mqttEntity.MQTTSUBTP_arr[1].enable = "ON"; c.mqttEntity.MQTTSUBTP_arr[1].theme = "dtu/down"; c.mqttEntity.MQTTSUBTP_arr[1].qos = "1";
        // Only the will content is set, so the command carries four empty fields before it.
        c.mqttEntity.MQTTWILL.content = "{\"a\":1}";
        dev.uart.baud = "9600"; dev.uart.databit = "8"; dev.uart.stopbit = "1"; dev.uart.parity = "NONE";
        dev.uart.uartfl = "1024"; dev.uart.uartft = "50";
        dev.aPN.enable = "ON"; dev.aPN.accessPoint = "cmiot"; dev.aPN.type = "2";
        dev.poll.WKMOD = "POLL"; dev.poll.UploadInterval = "30"; dev.poll.Timeout = "1000";
        // The template contains CR/LF pairs, but the expected AT+POLLCUSTOMJSON command has none,
        // so the line breaks are removed when it is sent.
        dev.poll.pollCustomJson.UploadReferenceFormat = "{\"t\":$1,\r\n\"h\":$2}\r\n";
        // With PMMODE "1", only AT+PMCONF1 is sent, with the heartbeat and three empty fields; no
        // AT+PMCONF2 appears.
        dev.pMCONF.PMMODE = "1"; dev.pMCONF.PMHEARTBEAT = "300";
        dev.simUseMode = "1";
        // There is one poll child with Id "1", so the full save writes item 1 and never item 2.
        MainService.SetPollChildren(dev.poll, new List<PollChild>
        {
            new PollChild { Id = "1", Enable = "ON", Key = "key_001", SlaveAddr = "1", Code = "3", RegisterAddress = "0", VariableType = "USHORT", Formula_k = "1.000", Formula_b = "0.000" },
        });
        return dev;
    }

    /// <summary>
    /// With full true, every setting is written. With full false, only what differs from record is
    /// written, as the second test shows.
    /// </summary>
    static List<string> Orders(DevEntity dev, DevEntity record, bool full)
    {
        return MainService.BuildSetOrders(dev, record, full).Select(o => o.order_str).ToList();
    }

    [Fact]
    public void FullSaveWritesEachChannelAfterItsSwitchThenTheDeviceSettings()
    {
        List<string> orders = Orders(Configured(), new DevEntity(), true);

        // IndexOf gives -1 for a missing string, so channelA == 0 proves both that the command
        // exists and that it comes first.
        int channelA = orders.IndexOf("AT+CHANNELA=ON,TCP,OFF");
        int channelC = orders.IndexOf("AT+CHANNELC=ON,MQTT,OFF");
        Assert.True(channelA == 0 && channelC > channelA);
        Assert.True(orders.IndexOf("AT+TCP=TCP,dtu.example,9000") > channelA);
        Assert.True(orders.IndexOf("AT+HEARTDT=HEX(4C5445)") > channelA);
        Assert.True(orders.IndexOf("AT+MQTTSVR=mqtt.example,1883") > channelC);
        Assert.Contains("AT+MQTTSUBTP=2,ON,dtu/down,1", orders);
        Assert.Contains("AT+MQTTWILL=,,,,{\"a\":1}", orders);
        int uart = orders.IndexOf("AT+UART=9600,8,1,NONE");
        // The UART setting must follow the last channel switch, so device-wide settings come after
        // the whole channel block.
        Assert.True(uart > orders.IndexOf("AT+CHANNELE=OFF,NONE,OFF"));
        Assert.Contains("AT+UARTFL=1024", orders);
        Assert.Contains("AT+APN=ON,cmiot,,,2,", orders);
        Assert.Contains("AT+SIMSWITCH=1", orders);
        Assert.Contains("AT+POLLCUSTOMJSON={\"t\":$1,\"h\":$2}", orders);
        Assert.Contains("AT+POLLITEM=1,ON,key_001,1,3,0,USHORT", orders);
        Assert.Contains("AT+POLLFORMULA=1,1.000,0.000", orders);
        Assert.DoesNotContain(orders, o => o.StartsWith("AT+POLLITEM=2,"));
        Assert.Contains("AT+PMCONF1=300,,,", orders);
        Assert.DoesNotContain(orders, o => o.StartsWith("AT+PMCONF2="));
        // A full save writes settings only, so the AT+VER, AT+CSQ, AT+CHANNEL= and AT+LOCA=
        // commands are excluded.
        Assert.DoesNotContain(orders, o => o.StartsWith("AT+VER") || o.StartsWith("AT+CSQ") || o.StartsWith("AT+CHANNEL=") || o.StartsWith("AT+LOCA="));
    }

    [Fact]
    public void SaveWithoutFullUpdateWritesOnlyWhatDiffersFromTheRecord()
    {
        DevEntity record = Configured();
        DevEntity dev = Util.DeepCopy(record);
        // A deep copy equal to the record yields no commands at all.
        Assert.Empty(Orders(dev, record, false));

        // This edits channel C's HTTP backup port even though the channel uses MQTT. The diff
        // still writes it, after re-sending that channel's switch.
        dev.channelEntityArr[2].httpEntity.backUpPort = "8081";
        dev.rstim = "120";
        // Emptying the poll list against a record that had item 1 rewrites item 1 as OFF with
        // blank fields, plus a blank formula.
        MainService.SetPollChildren(dev.poll, new List<PollChild>());
        // The expected order is the channel switch, then its channel setting, then poll items,
        // then device settings.
        Assert.Equal(new[]
        {
            "AT+CHANNELC=ON,MQTT,OFF",
            "AT+HTPBKSV=,,8081",
            "AT+POLLITEM=1,OFF,,,,,",
            "AT+POLLFORMULA=1,,",
            "AT+RSTIM=120",
        }, Orders(dev, record, false));
    }

    [Fact]
    public void ValuesOutOfRangeStopTheSaveWithTheirStatusText()
    {
        DevEntity dev = Configured();
        Assert.Equal(0, MainService.CheckSetValues(dev));

        // The view offers option lists, and ComPackLen 4 is taken as the UART packet length.
        ConSerialView view = new ConSerialView(new[] { "9600" }, new[] { "7", "8" }, new[] { "NONE", "ODD", "EVEN" }, new[] { "1", "1.5", "2" });
        view.SelectedConComBaudRate = "9600";
        view.ComPackLen = 4;
        view.ComPackTime = 50;
        MainService.SetUartFromView(dev.uart, view);
        // The assert shows uartfl taken from ComPackLen, while the other UART fields hold the
        // expected values.
        Assert.Equal(new[] { "9600", "8", "1", "NONE", "4" }, new[] { dev.uart.baud, dev.uart.databit, dev.uart.stopbit, dev.uart.parity, dev.uart.uartfl });
        // Status 29 is the packet-length rejection; its text carries the allowed range 5~4096.
        Assert.Equal(29, MainService.CheckSetValues(dev));
        Assert.Contains("5~4096", MainService.LangText(29));

        dev = Configured();
        dev.uart.uartft = "501";
        Assert.Equal(34, MainService.CheckSetValues(dev));
        dev = Configured();
        // A poll timeout of 0 is rejected while WKMOD is "POLL" but passes once WKMOD is "TRANS".
        dev.poll.Timeout = "0";
        Assert.Equal(165, MainService.CheckSetValues(dev));
        dev.poll.WKMOD = "TRANS";
        Assert.Equal(0, MainService.CheckSetValues(dev));
        dev.pMCONF.PMHEARTBEAT = "119";
        // A heartbeat of 119 gives status 205, while the configured 300 passes.
        Assert.Equal(205, MainService.CheckSetValues(dev));
    }

    [Fact]
    public void MqttCertificatesAreCheckedAndSentAsHex()
    {
        DevEntity dev = Configured();
        MqttEntity m = dev.channelEntityArr[2].mqttEntity;
        m.MQTTSSLEN = "ON";
        m.MQTTSSLCRTVerificationMode = "PEER";
        // With SSL on, PEER verification and no CA certificate path, the check stops at status 83.
        Assert.Equal(83, MainService.CheckSetValues(dev));

        string path = Path.GetTempFileName();
        try
        {
            // The file's bytes are sent as uppercase hex pairs after the certificate number 0.
            File.WriteAllBytes(path, new byte[] { 0x2D, 0x2D, 0x0A });
            m.MQTTSSLCRTCACert = path;
            Assert.Equal(0, MainService.CheckSetValues(dev));
            Assert.Contains("AT+SSLCRT=0,2D2D0A", Orders(dev, new DevEntity(), true));

            // each kind of certificate gets its own status texts
            m.MQTTSSLCRTVerificationMode = "ALL";
            // ALL verification expects four certificate commands; one file serves for each of
            // them.
            m.MQTTSSLCRTClientCert = m.MQTTSSLCRTSecretKey = m.MQTTSSLCRTPassword = path;
            List<string[]> texts = MainService.BuildSetOrders(dev, new DevEntity(), true)
                .Where(o => o.KeyInstruction == "SSLCRT").Select(MainService.SetOrderTexts).ToList();
            // SetOrderTexts returns an array whose items 1 and 2 differ for each certificate
            // command, one pair per command in build order.
            Assert.Equal(new[] { 86, 90, 94, 98 }.Select(MainService.LangText), texts.Select(t => t[1]));
            Assert.Equal(new[] { 85, 89, 93, 97 }.Select(MainService.LangText), texts.Select(t => t[2]));

            // A file one byte longer than MAX_CERT_LEN gives status 84.
            File.WriteAllBytes(path, new byte[MainService.MAX_CERT_LEN + 1]);
            Assert.Equal(84, MainService.CheckSetValues(dev));
        }
        finally
        {
            // The temporary file is removed even when an assert inside the try fails.
            File.Delete(path);
        }

        // a disabled channel's certificate is neither checked nor read
        dev.channelEntityArr[2].enable = "OFF";
        // The path now names a deleted file, so a 0 here shows the disabled channel's file is not
        // opened.
        Assert.Equal(0, MainService.CheckSetValues(dev));
        Assert.DoesNotContain(Orders(dev, new DevEntity(), true), o => o.StartsWith("AT+SSLCRT="));
    }

    [Fact]
    public void HexRegisterAndHeartbeatDataAreSentWithTheirMarker()
    {
        DevEntity dev = Configured();
        // the read takes isHex from the marker, also over an old "True"
        dev.channelEntityArr[0].registerPackEntity.isHex = "True";
        // Channel index 0 and the key select what is filled; true means the reply was taken.
        Assert.True(MainService.SetEntityFromReply(dev, 0, "REGDT", "+REGDT:ABC\r\nOK\r\n"));
        Assert.True(MainService.SetEntityFromReply(dev, 0, "HEARTDT", "+HEARTDT:HEX(0A0B)\r\nOK\r\n"));
        List<string> orders = Orders(dev, new DevEntity(), true);
        Assert.Contains("AT+REGDT=ABC", orders);
        Assert.Contains("AT+HEARTDT=HEX(0A0B)", orders);

        // the window keeps the data without the marker and isHex "True"
        dev.channelEntityArr[0].jumpPackEntity.data = "0A0B";
        // Both the window's form (data without the marker and isHex "True") and the read form
        // (data with the marker) produce the same heartbeat command.
        Assert.Contains("AT+HEARTDT=HEX(0A0B)", Orders(dev, new DevEntity(), true));
    }

    [Fact]
    public void SettingsSurviveTheTripThroughCommandsAndReplies()
    {
        DevEntity dev = Configured();
        List<ATOrder> orders = MainService.BuildSetOrders(dev, new DevEntity(), true);

        DevEntity read = new DevEntity();
        MainService.SetPollChildren(read.poll, null);
        int channel = -1;
        foreach (ATOrder order in orders)
        {
            // Each channel switch comes before that channel's settings, so the last switch seen
            // tells which channel the following socket replies belong to.
            if (MainService.channelOrder.Contains(order.KeyInstruction))
            {
                channel = System.Array.IndexOf(MainService.channelOrder, order.KeyInstruction);
            }
            // Certificate commands are left out of the round trip.
            if (order.KeyInstruction.Equals("SSLCRT"))
            {
                continue;
            }
            // the device answers the query with the values the command set: "+KEY:v1,v2,..."
            string reply = "+" + order.KeyInstruction + ":" + order.order_str.Substring(order.order_str.IndexOf('=') + 1) + "\r\nOK\r\n";
            // A key counts as channel data if it starts with CHANNEL or its index in
            // ReadATOrderList lies between start_socket_index and end_socket_index. Every other
            // key is read with channel -1.
            bool channelKey = order.KeyInstruction.StartsWith("CHANNEL") || UtilParam.ReadATOrderList.FindIndex(o => o.KeyInstruction == order.KeyInstruction) is int i && i >= MainService.start_socket_index && i <= MainService.end_socket_index;
            Assert.True(MainService.SetEntityFromReply(read, channelKey ? channel : -1, order.KeyInstruction, reply), order.order_str);
        }

        // Reading every reply back must rebuild exactly the same commands, in the same order.
        Assert.Equal(orders.Select(o => o.order_str), Orders(read, new DevEntity(), true));
        Assert.Equal("dtu/down", read.channelEntityArr[2].mqttEntity.MQTTSUBTP_arr[1].theme);
        Assert.Equal("key_001", read.poll.pollChild[0].Key);
    }
}

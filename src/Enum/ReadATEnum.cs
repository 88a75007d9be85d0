/*
 * Names each AT query with a fixed integer. The explicit values run without a gap from AT_VER = 0
 * to AT_PRECISE_NUM = 76, which gives 77 members. A value can therefore be used directly as an
 * index into a 77-element table or as a step counter. Changing a value renumbers whatever relies
 * on it.
 */
using System;

namespace MiniDtu_Pro.Enum
{
    public enum ReadATEnum
    {

        /// <summary>
        /// Every member has an explicit value, so reordering lines does not change any number.
        /// </summary>
        AT_VER=0,
        AT_SN = 1,
        AT_ICCID = 2,
        AT_IMEI = 3,
        AT_CSQ = 4,
        AT_UART = 5,
        AT_UARTFL = 6, 
        AT_UARTFT = 7,
        AT_TCP = 8,
        AT_HTPTP = 9,
        AT_HTPURL = 10,
        AT_HTPHD = 11,
        AT_HTPSV = 12,
        AT_HTPPK = 13,
        AT_HTPTIM = 14,
        AT_HTPBKEN = 15,
        AT_HTPBKSV = 16,
        AT_MQTTSVR = 17,
        AT_MQTTUSER = 18,
        AT_MQTTPSW = 19,
        AT_MQTTCID = 20,
        AT_MQTTWILL = 21,
        AT_MQTTSUBTP = 22,
        AT_MQTTPUBTP = 23,
        AT_SSLEN = 24,
        AT_SSLCRT = 25,
        AT_SSLAUTH = 26,
        AT_WEBSOCKET = 27,
        AT_REGEN = 28,
        AT_REGTP = 29,
        AT_REGDT = 30,
        AT_REGSND = 31,
        AT_HEARTEN = 32,
        AT_HEARTTP = 33,
        AT_HEARTDT = 34,
        AT_HEARTTM = 35,
        AT_HEARTSORT = 36,
        AT_HEART = 37,
        AT_APN = 38,
        AT_SDPEN = 39,
        AT_NATEN = 40,
        AT_UATEN = 41,
        /// <summary>
        /// AT_CHANNELA to AT_CHANNELE are the consecutive values 42 to 46, so AT_CHANNELA + i gives
        /// the member for channel letter i when i is 0 to 4.
        /// </summary>
        AT_CHANNELA = 42,
        AT_CHANNELB = 43,
        AT_CHANNELC = 44,
        AT_CHANNELD = 45,
        AT_CHANNELE = 46,
        AT_POLLEN = 47,
        AT_POLLSMART = 48,
        AT_POLL = 49,
        AT_POLLCRC = 50,
        AT_POLLCUSTOMJSON = 51,
        AT_POLLITEM = 52,
        AT_POLLACTIVE = 53,
        AT_POLLFORMULA = 54,
        AT_POLLREPLAY = 55,
        AT_LOCATION = 56,
        AT_SIMSWITCH = 57,
        AT_KEEPALIVE = 58,
        AT_TCPBKEN = 59,
        AT_TCPBK=60,
        AT_MQTTBKSV=61,
        AT_PMMODE=62,
        AT_PMCONF1=63,
        AT_PMCONF2=64,
        AT_WKMOD=65,
        AT_MQTTCFG=66,
        AT_CACHE=67,
        AT_POLLWARN=68,
        AT_POLLERRVALUE=69,
        AT_POLLITEMWARN=70,
        AT_POLLITEMREPLAY=71,
        AT_LOCA=72,
        AT_CHANNEL=73,
        AT_RSTIM=74,
        AT_MODEL=75,
        /// <summary>
        /// 76 is the highest value; a new member placed after it keeps all existing numbers
        /// unchanged.
        /// </summary>
        AT_PRECISE_NUM =76

    }
}

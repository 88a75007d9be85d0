/*
 * UART settings: line parameters, a custom two-byte field, and frame head and tail values, all
 * strings.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    [Serializable]
    class Uart
    {
        /// <summary>
        /// Baud, data bits, stop bits and parity are strings, so any parsing into numbers happens
        /// where they are used.
        /// </summary>
        public string baud;
        public string databit;
        public string stopbit;
        public string parity;

        // - 剩余空间定制
        // ”0x0d0a”
        // 自定义剩余空间，限制长度为2BYTE
        public string customParam;

        // - uart帧头
        // AT+UARTFT=0x0A
        // 1,2
        public string uartft;

        // - uart帧尾空间
        // AT+UARTFL=0x0D
        // 1,2
        public string uartfl;

        public Uart()
        {
            customParam = "";
            uartft = "";
            uartfl = "";
            baud = "";
            databit ="";
            stopbit = "";
            parity = "";
        }
    } 
}

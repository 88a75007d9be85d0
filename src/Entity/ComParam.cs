/*
 * Choice lists for serial settings (baud rate, parity, stop bits, data bits), kept as plain public
 * arrays for callers to index or bind.
 */
namespace MiniDtu_Pro.Entity
{
    class ComParam
    {
        public int[] baudRates = new int[] { 600, 1200, 2400, 4800, 9600, 14400, 19200, 38400, 56000, 57600, 115200, 128000, 230400, 256000, 460800, 921600 };  //波特率
        /// <summary>
        /// Holds the same values as baudRates but is a separate array, so editing one list leaves
        /// the other unchanged.
        /// </summary>
        public int[] baudRates_set = new int[] { 600, 1200, 2400, 4800, 9600, 14400, 19200, 38400, 56000, 57600, 115200, 128000, 230400,256000,460800,921600 };  //波特率
        public string[] parityStrs = new string[] { "NONE", "ODD", "EVEN" };    //校验
        public string[] stopBitStrs = new string[] { "1", "1.5", "2" };        //停止位
        public string[] dataBitStrs = new string[] { "7", "8", "9" };            //数据位7,8，9
        public string[] dataBitSStrs = new string[] { "8" };              //数据位8
    }
}

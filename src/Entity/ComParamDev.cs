/*
 * Serial choice lists whose stop-bit and data-bit arrays hide the base ones.
 */
namespace MiniDtu_Pro.Entity
{
    class ComParamDev : ComParam
    {
        public string[] stopBitStrs = new string[] { "1", "1.5", "2" };        //停止位
        public string[] dataBitStrs = new string[] { "7", "8" };            //数据位7，8

    }
}

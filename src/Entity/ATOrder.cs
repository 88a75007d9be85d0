/*
 * Mutable holder pairing a ReadATEnum value with an index, three strings and a length.
 */
using MiniDtu_Pro.Enum;

namespace MiniDtu_Pro.Entity
{
    class ATOrder
    {
        public ReadATEnum readATEnum;
        public int index = 0;
        public string order_str = "";
        public string info_str = "";
        public string KeyInstruction = "";
        public int back_len = 0;
    }
}

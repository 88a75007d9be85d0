/*
 * Converts between raw byte arrays, numbers and hex text. The integer readers copy two or four
 * bytes from a start index into a scratch array, in an order set by an endian flag or a byte-order
 * name, and let BitConverter read it. The BCD readers take 0x33 off each byte and read its hex
 * digits as decimal. The hex helpers format bytes as uppercase hex and parse hex back, and ToHex
 * and UnHex carry text through a named encoding. Every method is static and none shares state.
 */
using System;
using System.Linq;
using System.Text;

namespace MiniDtu_Pro.Tool
{
    /********格式转换类********/
    class FormatConvert
    {
        /********字节转换方法********/
        //字节数组转ushort unsigned int 16
        public static ushort BytesToUInt16(byte[] bytes, int BeginIndex, bool isBigEndian)//2个字节
        {
            // BitConverter reads the scratch bytes in host order; on a little-endian host a set
            // isBigEndian makes bytes[BeginIndex] the high byte, so 0x12 0x34 gives 0x1234 = 4660,
            // while clear gives 0x3412. BeginIndex+1 past the array end throws
            // IndexOutOfRangeException.
            byte[] getBytes = new byte[2];
            if (isBigEndian)//选中
            {
                getBytes[0] = bytes[BeginIndex + 1];
                getBytes[1] = bytes[BeginIndex];
            }
            else
            {
                getBytes[0] = bytes[BeginIndex];
                getBytes[1] = bytes[BeginIndex + 1];
            }
            return BitConverter.ToUInt16(getBytes, 0);
        }
        //字节数组转2位带符号整数
        public static short BytesToInt16(byte[] bytes, int BeginIndex, bool isBigEndian)//2个字节
        {
            // Bytes are placed as in BytesToUInt16, but the top bit is the sign, so big-endian
            // 0xFF 0xFE reads as -2.
            byte[] getBytes = new byte[2];
            if (isBigEndian)//选中
            {
                getBytes[0] = bytes[BeginIndex + 1];
                getBytes[1] = bytes[BeginIndex];
            }
            else
            {
                getBytes[0] = bytes[BeginIndex];
                getBytes[1] = bytes[BeginIndex + 1];
            }
            return BitConverter.ToInt16(getBytes, 0);
        }
        //字节数组转uint 4字节无符号整数
        public static uint BytesToUInt32(byte[] bytes, int BeginIndex, string DataFormat)//BIG除了ABCD都要大小端转
        {
            // The name lists the value's bytes, A most significant, in the order they arrive; on a
            // little-endian host ABCD reverses all four, DCBA copies them straight, BADC swaps
            // bytes within each half and CDAB swaps the halves. An unknown name leaves the scratch
            // array zeroed, so 0 is returned.
            byte[] getBytes = new byte[4];
            switch (DataFormat)
            {
                case "ABCD":
                    // Input 00 00 01 02 gives 0x00000102 = 258.
                    getBytes[0] = bytes[BeginIndex + 3];
                    getBytes[1] = bytes[BeginIndex + 2];
                    getBytes[2] = bytes[BeginIndex + 1];
                    getBytes[3] = bytes[BeginIndex];
                    break;
                case "BADC":
                    // Input 00 00 02 01 gives the same 258.
                    getBytes[0] = bytes[BeginIndex + 2];
                    getBytes[1] = bytes[BeginIndex + 3];
                    getBytes[2] = bytes[BeginIndex];
                    getBytes[3] = bytes[BeginIndex + 1];
                    break;
                case "CDAB":
                    // Input 01 02 00 00 gives 258 as well.
                    getBytes[0] = bytes[BeginIndex + 1];
                    getBytes[1] = bytes[BeginIndex];
                    getBytes[2] = bytes[BeginIndex + 3];
                    getBytes[3] = bytes[BeginIndex + 2];
                    break;
                case "DCBA":
                    getBytes[0] = bytes[BeginIndex];
                    getBytes[1] = bytes[BeginIndex + 1];
                    getBytes[2] = bytes[BeginIndex + 2];
                    getBytes[3] = bytes[BeginIndex + 3];
                    break;
            }
            return BitConverter.ToUInt32(getBytes, 0);
        }
        //字节数组转4字节带符号整数
        public static int BytesToInt32(byte[] bytes, int BeginIndex, string DataFormat)//BIG除了ABCD都要大小端转
        {
            // Same four orders as BytesToUInt32, with the top bit of A as the sign, so ABCD input
            // FF FF FF FE gives -2.
            byte[] getBytes = new byte[4];
            switch (DataFormat)
            {
                case "ABCD":
                    getBytes[0] = bytes[BeginIndex + 3];
                    getBytes[1] = bytes[BeginIndex + 2];
                    getBytes[2] = bytes[BeginIndex + 1];
                    getBytes[3] = bytes[BeginIndex];
                    break;
                case "BADC":
                    getBytes[0] = bytes[BeginIndex + 2];
                    getBytes[1] = bytes[BeginIndex + 3];
                    getBytes[2] = bytes[BeginIndex];
                    getBytes[3] = bytes[BeginIndex + 1];
                    break;
                case "CDAB":
                    getBytes[0] = bytes[BeginIndex + 1];
                    getBytes[1] = bytes[BeginIndex];
                    getBytes[2] = bytes[BeginIndex + 3];
                    getBytes[3] = bytes[BeginIndex + 2];
                    break;
                case "DCBA":
                    getBytes[0] = bytes[BeginIndex];
                    getBytes[1] = bytes[BeginIndex + 1];
                    getBytes[2] = bytes[BeginIndex + 2];
                    getBytes[3] = bytes[BeginIndex + 3];
                    break;
            }
            return BitConverter.ToInt32(getBytes, 0);
        }

        //BCD转换成浮点型
        public static decimal BCDToFloat(byte[] temp, int begin, int BB)
        {
            // Each byte, with 0x33 taken off, has its two hex digits read as a decimal number from
            // 0 to 99. The byte at begin+3 is the top pair and each lower byte is worth a
            // hundredth of the one above, so offset-free bytes 56 34 12 00 give 1234.56, then
            // times BB. A digit A to F, or a byte below 0x33, makes Convert.ToUInt16 throw
            // FormatException.
            return (Convert.ToUInt16((temp[begin + 3] - 0x33).ToString("X"))) * 10000.0m * BB +
                  (Convert.ToUInt16((temp[begin + 2] - 0x33).ToString("X"))) * 100.0m * BB +
                  (Convert.ToUInt16((temp[begin + 1] - 0x33).ToString("X")) * BB) * 1.0m +
                  (Convert.ToUInt16((temp[begin] - 0x33).ToString("X"))) * 0.01m * BB;
        }
        //P独有解析
        public static decimal BCDToFloat_P(byte[] temp, int begin, int BB)
        {
            // Bit 7 of the third byte, once 0x33 is taken off, is the sign; clear gives a positive
            // result, set negates BB. The % 128 strips that bit from the top digit pair, and the
            // value has four decimal places, e.g. digits 12 34 56 give 12.3456 times BB.
            if (Convert.ToString(Convert.ToInt32((byte)(temp[begin + 2] - 0x33)), 2).PadLeft(8, '0').Substring(0, 1) == "0")
                return (Convert.ToUInt16(((temp[begin + 2] - 0x33) % 128).ToString("X")) * BB) * 1.0m +
                  (Convert.ToUInt16((temp[begin + 1] - 0x33).ToString("X"))) * 0.01m * BB +
                  (Convert.ToUInt16((temp[begin] - 0x33).ToString("X"))) * 0.0001m * BB;
            else
            {
                // Negating BB rather than the sum puts the sign on all three digit pairs.
                BB = -BB;
                return (Convert.ToUInt16(((temp[begin + 2] - 0x33) % 128).ToString("X")) * BB) * 1.0m +
                  (Convert.ToUInt16((temp[begin + 1] - 0x33).ToString("X"))) * 0.01m * BB +
                  (Convert.ToUInt16((temp[begin] - 0x33).ToString("X"))) * 0.0001m * BB;
            }
        }

        //字符串转16进制
        public static byte[] StrToHexByte(string hexString)
        {
            // With spaces dropped, "A1 B2" and "A1B2" both give {0xA1, 0xB2}; each pair is parsed
            // base 16, and a non-hex character makes Convert.ToByte throw.
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += " ";
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }


        //字节数组转16进制字符串       A1 B2 C3  
        public static string ByteToHexStrTrim(byte[] bytes, int lenth)
        {
            // A space follows every byte, the last included, so {0xA1, 0xB2} gives "A1 B2 ". Only
            // the first lenth bytes are read, a larger lenth throws IndexOutOfRangeException, and
            // null gives an empty string.
            StringBuilder returnStr = new StringBuilder();
            if (bytes != null)
            {
                for (int i = 0; i < lenth; i++)
                {
                    returnStr.Append(bytes[i].ToString("X2") + " ");
                }
            }
            return returnStr.ToString();
        }
        //字节数组转16进制字符串       A1B2C3
        public static string ByteToHexStr(byte[] bytes, int lenth)
        {
            // Like ByteToHexStrTrim without separators: {0xA1, 0xB2} gives "A1B2".
            StringBuilder returnStr = new StringBuilder();
            if (bytes != null)
                for (int i = 0; i < lenth; i++)
                    returnStr.Append(bytes[i].ToString("X2"));
            return returnStr.ToString();
        }
        //字节数组转16进制字符串，结尾校验解出来大小端需要调换       A1B2C3 ，与上个方法的区别：大小端
        public static string byteToHexStrRe(byte[] bytes, int lenth)
        {
            // The first lenth bytes are read last to first, so {0x01, 0x02, 0x03} with lenth 2
            // gives "0201".
            string returnStr = "";
            if (bytes != null)
                for (int i = 0; i < lenth; i++)
                    returnStr += bytes[lenth - i - 1].ToString("X2");
            return returnStr;
        }
        //字节数组转16进制字符串       A1B2C3  ，转换整个数组
        public static string byteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
                for (int i = 0; i < bytes.Length; i++)
                    returnStr += bytes[i].ToString("X2");
            return returnStr;
        }
        /// <summary>
        /// ascii转hex方法
        /// </summary>
        /// <param name="s"></param>
        /// <param name="charset"></param>
        /// <param name="fenge"></param>
        /// <returns></returns>
        public static string ToHex(string s, string charset, bool fenge)
        {
            // Padding counts characters, not encoded bytes; "ABC" becomes "ABC " and encodes in
            // ASCII as 41 42 43 20.
            if ((s.Length % 2) != 0)
            {
                s += " ";
            }
            // Encoding.GetEncoding throws ArgumentException for a charset name it does not know.
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);

            byte[] bytes = chs.GetBytes(s);
            string str = "";
            for (int i = 0; i < bytes.Length; i++)
            {
                // Two digits a byte (0x0A becomes "0A"), so unseparated output splits back into
                // bytes.
                str += string.Format("{0:X2}", bytes[i]);
                if (fenge && (i != (bytes.Length - 1)))
                {
                    str += string.Format("{0}", ",");
                }
            }

            // With fenge set a comma goes between bytes but not after the last, so "AB" in ASCII
            // gives "41,42", or "4142" without it.
            return str.ToLower();
        }
        /// <summary>
        /// hex转ascii方法
        /// </summary>
        /// <param name="hex"></param>
        /// <param name="charset"></param>
        /// <returns></returns>
        public static string UnHex(string hex, string charset)
        {
            if (hex == null)
                throw new ArgumentNullException("hex");

            // Commas, newlines, backslashes and spaces are stripped, so ToHex output with
            // separators parses back.
            hex = hex.Replace(",", "");
            hex = hex.Replace("\n", "");
            hex = hex.Replace("\\", "");
            hex = hex.Replace(" ", "");
            if (hex.Length % 2 != 0)
            {
                // An odd digit count gets a '0' before the leftover digit, so it is a byte.
                hex = hex.Insert(hex.Length - 1, "0");
            }

            // 需要将 hex 转换成 byte 数组。 
            byte[] bytes = new byte[hex.Length / 2];

            for (int i = 0; i < bytes.Length; i++)
            {
                try
                {
                    bytes[i] = byte.Parse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);  // 每两个字符是一个 byte。 
                }
                catch
                {
                    // A pair that is not hex surfaces as ArgumentException naming hex instead of
                    // the parser's FormatException.
                    throw new ArgumentException("hex is not a valid hex number!", "hex");
                }
            }

            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            return chs.GetString(bytes);
        }
    }
}

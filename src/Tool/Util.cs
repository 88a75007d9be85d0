using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace MiniDtu_Pro.Tool
{
    /********通用工具类********/
    class Util
    {
        /// <summary>
        /// Waits time milliseconds, measured: the receive loops count their timeouts in these
        /// steps, so delayMs(1) in a loop of revTimeOut passes waits about revTimeOut ms. A
        /// Sleep(1) lasts a whole timer tick on Windows (about 15.6 ms), so only a longer rest is
        /// slept and the last part yielded.
        /// </summary>
        public static void delayMs(double time)
        {
            Stopwatch watch = Stopwatch.StartNew();
            double left;
            while ((left = time - watch.Elapsed.TotalMilliseconds) > 0)
            {
                Thread.Sleep(left > 20 ? 1 : 0);
            }
        }

        //当前时间 时:分:秒.毫秒
        public static string getCurTimeNoDate()
        {
            return DateTime.Now.ToString("HH:mm:ss.fff");
        }

        //当前时间戳 毫秒
        public static long GetCurrentTimestamp()
        {
            return DateTimeOffset.Now.ToUnixTimeMilliseconds();
        }

        //本机串口列表
        public static string[] getComPort()
        {
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// Cuts the text into pieces of len characters; the last piece holds what is left, so
        /// "ABCDE" by 2 gives "AB", "CD", "E".
        /// </summary>
        public static string[] SplitByLen(string str, int len)
        {
            string[] result = new string[(str.Length + len - 1) / len];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = str.Substring(i * len, Math.Min(len, str.Length - i * len));
            }
            return result;
        }

        //对象序列化为字节数组(.ob .dc 文件)
        public static byte[] ObjectToBytes(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        //字节数组反序列化为对象
        public static object BytesToObject(byte[] bytes)
        {
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                return new BinaryFormatter().Deserialize(ms);
            }
        }

        //深拷贝
        public static T DeepCopy<T>(T obj)
        {
            return (T)BytesToObject(ObjectToBytes(obj));
        }

        //最后编译时间(程序文件的修改时间)
        public static string GetLastCompileTime()
        {
            return File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).ToString("yyyy-MM-dd HH:mm:ss");
        }

        //调试记录文件名(当前时间)
        public static string GetLastCompileTimeSave()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        //文件是否被占用
        public static bool IsFileLocked(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
        }

        //系统分配的空闲端口
        public static int GetRandomPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}

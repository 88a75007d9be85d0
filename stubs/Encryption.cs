// Stand-in for the device-lock check of production mode. The lock protocol is not part of
// this source, so this stand-in unlocks nothing and makes no key: every check fails.
using System.IO.Ports;

namespace MiniDtu_Pro.Tool
{
    class Encryption
    {
        /// <summary>
        /// Always reports that the lock check failed; nothing is sent to the device.
        /// </summary>
        public static string encryption_device_method(SerialPort serialPort)
        {
            return "failed";
        }
    }
}

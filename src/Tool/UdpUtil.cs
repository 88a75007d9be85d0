/*
 * Keeps one shared UDP socket in static fields. init must run before sendData: it closes any
 * earlier socket, builds the remote endpoint from target_ip and target_port, and binds a new
 * client to a port from Util.GetRandomPort. sendData writes 1 to the console on any failure,
 * including a call before init.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Windows.Threading;

namespace MiniDtu_Pro.Tool
{
    /********UDP类********/
    class UdpUtil
    {
        public static UdpClient socketUdpClient;
        public static IPEndPoint localEndPoint;
        public static IPEndPoint remoteEndPoint;

        public static string target_ip = "127.0.0.1";//UDP ip
        public static int target_port = 12345;//UDP port

        public static void sendData(byte[] sendbyte)
        {
            try
            {
                socketUdpClient.Send(sendbyte, sendbyte.Length, remoteEndPoint);
            }
            catch (Exception)//暂不能删
            {
                Console.WriteLine(1);
            }
        }

        public static void init()
        {
            try
            {
                if (socketUdpClient != null)
                {
                    socketUdpClient.Close();//同一个端口不能创建两次
                }
            }
            catch (Exception)
            {
            }
            // target_ip and target_port changes apply only at the next init; a malformed IP makes
            // IPAddress.Parse throw out of init.
            remoteEndPoint = new IPEndPoint(IPAddress.Parse(target_ip), Convert.ToInt32(target_port));
            int rdm_port = 0;
            rdm_port = Util.GetRandomPort();

            // The local endpoint binds to any address of this machine, so target_ip may also be
            // another machine's.
            localEndPoint = new IPEndPoint(IPAddress.Any, rdm_port);
            socketUdpClient = new UdpClient(localEndPoint);//新实例化项
        }
    }
}

/*
 * Owns one serial port and turns its incoming data into bytes in the shared
 * UtilParam.ringBufferRev. When UtilParam.is_uart_rev_show is true, it also waits for each burst
 * to settle and prints it to the debug view. When the flag is false, it only queues bytes and
 * counts them, leaving a caller such as Btn_SendCust_m to drain the queue. OpenSerial creates the
 * port with the configured buffer sizes and attaches the receive handler. The close methods report
 * success as a bool instead of throwing.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Media;
using MiniDtu_Pro.Tool;
using MiniDtu_Pro.Common;

namespace MiniDtu_Pro.Service
{
    class SerialOperateService
    {
        /// <summary>
        /// Null when built with the parameterless constructor. Serial_Received then still queues
        /// bytes but skips the counters and display.
        /// </summary>
        MainWindow mainWindow_;
        public SerialOperateService(MainWindow mainWindow)
        {
            mainWindow_ = mainWindow;
        }
        public SerialOperateService()
        {
        }

        private SerialPort serial;
        public SerialPort Serial
        { 
            get{ return serial;}
            set{ serial = value;}
        }
        public void SerialWriteStr(string send_str)
        {
            // This method works on the port held by UtilParam.serialOperateService, not on this
            // instance's field. Discarding input and clearing the queue first leaves only
            // post-write data for the reply.
            UtilParam.serialOperateService.Serial.DiscardInBuffer();
            UtilParam.ringBufferRev.Clear();
            byte[] sendwbuf = System.Text.Encoding.UTF8.GetBytes(send_str);
            UtilParam.serialOperateService.Serial.Write(sendwbuf, 0, sendwbuf.Length);
        }

        private int serialRevTimeout ;
        /// <summary>
        /// Both sizes are copied into the port only inside OpenSerial, so changing them later has
        /// no effect on an already open port.
        /// </summary>
        private int serialPortReadBufferSize = 10240;
        private int serialPortWriteBufferSize = 10240;

        public int SerialPortReadBufferSize
        {
            get { return serialPortReadBufferSize; }
            set { serialPortReadBufferSize = value; }
        }
        public int SerialPortWriteBufferSize
        {
            get { return serialPortWriteBufferSize; }
            set { serialPortWriteBufferSize = value; }
        }

        public int SerialRevTimeout
        {
            get { return serialRevTimeout; }
            set { serialRevTimeout= value;}
        }

        public bool OpenSerial(string com, int baud, Parity parity, int dataBits, StopBits stopBits)
        {
            try
            {
                serial = new SerialPort(com, baud, parity, dataBits, stopBits);
                serial.WriteBufferSize = serialPortWriteBufferSize;
                serial.ReadBufferSize = serialPortReadBufferSize;
                // The handler is attached before Open, so data arriving right after opening is not
                // missed.
                serial.DataReceived += Serial_Received;
                serial.Open();
                return true;
            }
            catch(Exception ex) 
            {
                // Any failure to open, such as a missing or busy port or bad settings, is reported
                // only as false.
                return false;
            }
        }

        /// <summary>
        /// SerialPort raises this event on a background thread, not the UI thread.
        /// </summary>
        private void Serial_Received(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort ps = (SerialPort)sender;
            try
            {
                // While the device is locked, nothing is read. The bytes stay in the port's buffer
                // for a later event.
                if (UtilParam.DeviceIsLock)
                {
                    return;
                }
                int sBufferLen = ps.BytesToRead;
                
                if (sBufferLen > 0)
                {
                    if (UtilParam.is_uart_rev_show == true)
                    {
                        // In display mode, the handler sleeps revTimeOutT milliseconds at a time
                        // until the byte count stops changing or passes MAX_REV_LEG, so a burst
                        // prints as one block. For example, counts of 20, then 64, then 64 stop
                        // after the second sleep.
                        while (true)
                        {
                            Thread.Sleep(UtilParam.revTimeOutT);
                            int sBufferLen_1 = ps.BytesToRead;
                            if (sBufferLen == sBufferLen_1)
                            {
                                break;
                            }
                            if (sBufferLen_1 > UtilParam.MAX_REV_LEG)
                            {
                                break;
                            }
                            sBufferLen = sBufferLen_1;
                        }
                    }


                    // Re-reading the count picks up bytes that arrived after the last check.
                    sBufferLen = ps.BytesToRead;
                    byte[] sBuffer = new byte[sBufferLen];
                    ps.Read(sBuffer, 0, sBufferLen);
                    for (int i = 0; i < sBufferLen; i++)
                    {
                        UtilParam.ringBufferRev.Enqueue(sBuffer[i]);
                    }

                    if (mainWindow_ is null)
                        return;
                    mainWindow_.viewModel.SendCustViewE.ShowRevCnt += sBufferLen;
                    
                    if (UtilParam.is_uart_rev_show == true)
                    {
                        // A paused scroll only hides output; the bytes are still queued and
                        // counted.
                        if (!(UtilParam.isScrollPaused))
                        {
                            if (mainWindow_.viewModel.SendCustViewE.ShowRevHex)
                            {
                                string strRxShow = "";
                                strRxShow = FormatConvert.ByteToHexStrTrim(sBuffer, sBuffer.Length);
                                if (mainWindow_.viewModel.SendCustViewE.ShowRevTimestamp)
                                    UIUtil.AddDebugText(">[Rx<-][" + Util.getCurTimeNoDate() + "][hex]", Brushes.Green);
                                UIUtil.AddDebugText(strRxShow, Brushes.Green);
                            }
                            else
                            {
                                StringBuilder sb = new StringBuilder();
                                string rs = System.Text.Encoding.UTF8.GetString(sBuffer.ToArray());
                                if (mainWindow_.viewModel.SendCustViewE.ShowRevTimestamp)
                                    UIUtil.AddDebugText(">[Rx<-][" + Util.getCurTimeNoDate() + "][asc]", Brushes.Green);
                                UIUtil.AddDebugText(rs, Brushes.Green);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown in red in the debug view instead of escaping the event
                // thread.
                UIUtil.AddDebugText(ex.Message, Brushes.Red);
            }
        }

        public bool CloseSerial()
        {
            try
            {
                // A port that was never created or is already closed counts as success; false
                // means only that Close threw.
                if (serial != null)
                {
                    if (serial.IsOpen == true)
                    {
                        serial.Close();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }


        public bool CloseSerialForce()
        {
            try
            {
                // There is no null or open check. Calling this before any OpenSerial throws inside
                // the try and returns false.
                serial.Close();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

    }
}

/*
 * Loads and saves the main window's local settings in two files inside one settings folder. The
 * first file holds key:value lines for the serial port, upgrade options, the production key and
 * five channels' MQTT TLS and packet-format values. The second holds a SaveSet object, serialized
 * and written as hex text, for flags, the HTTP base URL and the UI language. readLocalDevInfo
 * reads both files and applies each value to the view model, UtilParam or a checkbox.
 * Window_Closed writes the same keys back in the format the reader expects and then ends the
 * process. The other methods refresh the COM port list, hide child forms and switch the serial
 * controls on or off from any thread.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Frm;
using MiniDtu_Pro.Service;
using MiniDtu_Pro.Tool;
using MiniDtu_Pro.View;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using ZXing;

namespace MiniDtu_Pro
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Restores settings in two separate stages. The first try applies the key:value file and
        /// the second decodes the hex SaveSet file, so a failure swallowed in the first still lets
        /// the second run. Inside each stage every key has its own try, so one bad value leaves
        /// only that setting as it was.
        /// </summary>
        public void readLocalDevInfo()
        {

            try
            {
                // Folder and file name are joined with a backslash. Window_Closed builds the same
                // path, so the two must change together or the values written at close are never
                // read back.
                string Local_Connection_Information_Path = UtilParam.Local_Connection_Information_Folder + @"\" + UtilParam.Local_Connection_Information_Folder_URL;
                
                if (!Directory.Exists(UtilParam.Local_Connection_Information_Folder))
                {
                    Directory.CreateDirectory(UtilParam.Local_Connection_Information_Folder);
                }

                // A missing file is created empty so the read below has a file to open. An empty
                // file leaves readInfoByte as "", which skips the whole apply step.
                if (!File.Exists(Local_Connection_Information_Path))
                {
                    FileStream fb = new FileStream(Local_Connection_Information_Path, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fb);
                    fb.Flush();
                    fb.Close();
                }

                // After the loop this holds only the last line read, not the whole file. Below it
                // only tells whether the file had any lines at all.
                string readInfoByte = "";
                StreamReader sr= null;
                try
                {
                    
                    // 文件路径
                    string path = Local_Connection_Information_Path;
                    // 实例化StreamReader类，一行一行读取全部内容
                     sr = new StreamReader(path, Encoding.UTF8);
                    // 基于sr生成的迭代器
                    String line;
                    // 用来判断是否为空
                    while ((line = sr.ReadLine()) != null)
                    {
                        readInfoByte = line.ToString();
                        // A line without a key (e.g. the rest of a multi-line value) is skipped, and
                        // a repeated key keeps its last value, so the lines after it are still read.
                        if (readInfoByte.IndexOf(":") < 0)
                            continue;
                        // The key ends at the first colon and the value is everything after it.
                        // "com_Serialport:COM3" gives key "com_Serialport" and value "COM3";
                        // "a:b:c" gives key "a" and value "b:c".
                        string pathKey = readInfoByte.Substring(0, readInfoByte.IndexOf(":"));
                        string pathValue = readInfoByte.Substring(readInfoByte.IndexOf(":")+1, readInfoByte.Length- readInfoByte.IndexOf(":") -1);
                        // map is not cleared in this method, so an entry stored by an earlier call
                        // stays in it even when the file no longer has that key.
                        map[pathKey] = pathValue;
                    }
                }
                catch (Exception err)
                {
                    Console.WriteLine(2);
                }
                finally
                {
                    // The reader is closed even when reading fails midway, so the file is not held
                    // open when Window_Closed rewrites it.
                    if (sr != null)
                    sr.Close();
                }

                try
                {
                    // The last line is empty only when the file has no lines or ends with a blank
                    // line. Files written by Window_Closed end with the upg_isUseATCode line, so
                    // they pass this check.
                    if (!readInfoByte.Equals(""))
                    {
                        string outV = "";
                        // Each null check below skips a key that TryGetValue did not find in map,
                        // leaving that setting unchanged.
                        map.TryGetValue("com_Serialport", out outV);
                        if (outV != null)
                        {
                            try
                            {
                                // Every match sets the index, so with duplicate names the last one
                                // wins. A saved port that is not in the current list leaves the
                                // selection as it was. With list ["COM1","COM3"] and saved "COM3",
                                // index 1 is selected.
                                for (int i = 0; i < viewModel.ConSerialViewE.ComPort.Count; i++)
                                {
                                    if (viewModel.ConSerialViewE.ComPort[i].Equals(outV))
                                    {
                                        viewModel.ConSerialViewE.SelectedComPort = i;
                                    }
                                }

                            }
                            catch (Exception err)
                            {

                            }

                        }
                        string outV_baudrate = "";
                        map.TryGetValue("com_baudrate", out outV_baudrate);
                        if (outV_baudrate != null)
                        {
                            try
                            {
                                // The baud rate is assigned as the stored text, with no numeric
                                // conversion, unlike the data, parity and stop bit values below.
                                viewModel.ConSerialViewE.SelectedConComBaudRate = outV_baudrate;
                            }
                            catch (Exception err)
                            {

                            }
                        }
                        string outV_Databits = "";
                        map.TryGetValue("com_DataBits", out outV_Databits);
                        if (outV_Databits != null)
                        {
                            try
                            {
                                // Convert.ToInt32 throws on empty or non-numeric text, and the
                                // catch keeps the current selection. "8" sets 8; "" changes
                                // nothing.
                                viewModel.ConSerialViewE.SelectedConComDataBit = Convert.ToInt32(outV_Databits);
                            }
                            catch (Exception err)
                            {

                            }
                        }
                        string outV_Paritybits = "";
                        map.TryGetValue("com_ParityBits", out outV_Paritybits);
                        if (outV_Paritybits != null)
                        {
                            try
                            {

                                // Window_Closed writes SelectedConComPrity as its number, so this
                                // reads back the same integer. Text that is not a number leaves
                                // the current parity unchanged.
                                viewModel.ConSerialViewE.SelectedConComPrity =Convert.ToInt32(outV_Paritybits);
                            }
                            catch (Exception err)
                            {

                            }
                        }

                        string outV_Stopbits = "";
                        map.TryGetValue("com_StopBits", out outV_Stopbits);
                        if (outV_Stopbits != null)
                        {
                            try
                            {
                                // Same rule as the data bits: a numeric string sets the stop bit
                                // selection, anything else is ignored through the catch.
                                viewModel.ConSerialViewE.SelectedConStopBit=Convert.ToInt32(outV_Stopbits);
                            }
                            catch (Exception err)
                            {

                            }
                        }

                        //固件url
                        string outV_Updurl = "";
                        map.TryGetValue("upg_UpgFileUrl", out outV_Updurl);
                        if (outV_Updurl != null)
                        {
                            try
                            {
                                // The stored text is used as is, so an empty value replaces any
                                // current upgrade file URL with "".
                                UtilParam.UpgFileUrl = outV_Updurl;
                            }
                            catch (Exception err)
                            {

                            }
                        }

                        string outV_UpdurlPage = "";
                        map.TryGetValue("upg_UpgFileUrlEackPagSize", out outV_UpdurlPage);
                        if (outV_UpdurlPage != null)
                        {
                            try
                            {
                                // If the page size does not parse as an integer, UtilParam keeps
                                // its previous value.
                                UtilParam.UpgFileUrlEackPagSize = Convert.ToInt32(outV_UpdurlPage);
                            }
                            catch (Exception err)
                            {
                            }
                        }

                        string outV_isUseATCode = "";
                        map.TryGetValue("upg_isUseATCode", out outV_isUseATCode);
                        if (outV_isUseATCode != null)
                        {
                            try
                            {
                                // The flag is reset first, so only the exact, case-sensitive text
                                // "True" turns it on; "False", "true" or "" all leave it off.
                                // Window_Closed writes bool.ToString, which gives "True" or
                                // "False".
                                UtilParam.isUseATCode = false;
                                if (outV_isUseATCode.Equals("True"))
                                    UtilParam.isUseATCode = true;
                            }
                            catch (Exception err)
                            {
                            }
                        }

                        string outV_NewLine = "";
                        map.TryGetValue("IsSendNewLine", out outV_NewLine);
                        if (outV_NewLine != null)
                        {
                            try
                            {
                                // Same pattern as the AT flag. When IsChecked was null at close,
                                // the saved value is empty and reads back here as unchecked.
                                IsSendNewLine.IsChecked =false;
                                if (outV_NewLine.Equals("True"))
                                    IsSendNewLine.IsChecked = true;
                            }
                            catch (Exception err)
                            {
                            }
                        }

                        string outV_ProductKey = "";
                        map.TryGetValue("ProductionKey", out outV_ProductKey);
                        if (outV_ProductKey != null)
                        {
                            try
                            {
                                UtilParam.ProductionKey =outV_ProductKey;
                            }
                            catch (Exception err)
                            {
                            }
                        }


                        // Index i in this array matches channelEntityArr[i], so keys a to e map to
                        // channels 0 to 4. Each value is written by Window_Closed as
                        // mode|CA|client cert|key|password.
                        string[] keys = new string[] { "channela_mqttssl_set", "channelb_mqttssl_set" , "channelc_mqttssl_set" , "channeld_mqttssl_set" , "channele_mqttssl_set" };

                        for (int i = 0; i < 5; i++)
                        {
                            string out_cacert = "";
                            map.TryGetValue(keys[i], out out_cacert);
                            if(out_cacert != null)
                            {
                                try
                                {
                                    String[] tmp = out_cacert.Split(new[] { '|' }, 5); // the password, last, keeps any '|'
                                    // If a value has fewer than five parts, the fields are
                                    // assigned up to the last part and the next index throws. The
                                    // catch then leaves the remaining fields with their earlier
                                    // values. "1|ca" sets only the mode and the CA certificate.
                                    UtilParam.devEntity.channelEntityArr[i].mqttEntity.MQTTSSLCRTVerificationMode = tmp[0];
                                    UtilParam.devEntity.channelEntityArr[i].mqttEntity.MQTTSSLCRTCACert = tmp[1];
                                    UtilParam.devEntity.channelEntityArr[i].mqttEntity.MQTTSSLCRTClientCert = tmp[2];
                                    UtilParam.devEntity.channelEntityArr[i].mqttEntity.MQTTSSLCRTSecretKey = tmp[3];
                                    UtilParam.devEntity.channelEntityArr[i].mqttEntity.MQTTSSLCRTPassword = tmp[4];
                                }
                                catch (Exception err)
                                {
                                }

                            }
                        }

                        // Each value holds registerPackEntity.isHex, then jumpPackEntity.isHex,
                        // joined by '|', as Window_Closed writes them.
                        string[] keysFixStr = new string[] { "channela_fix_str", "channelb_fix_str", "channelc_fix_str", "channeld_fix_str", "channele_fix_str" };

                        for (int i = 0; i < 5; i++)
                        {
                            string out_cacert = "";
                            map.TryGetValue(keysFixStr[i], out out_cacert);
                            if (out_cacert != null)
                            {
                                try
                                {
                                    // The split has no limit. "x|y|z" uses "x" and "y" and ignores
                                    // "z". "x" sets only the register value and then throws at
                                    // tmp[1].
                                    String[] tmp = out_cacert.Split('|');
                                    UtilParam.devEntity.channelEntityArr[i].registerPackEntity.isHex = tmp[0];
                                    UtilParam.devEntity.channelEntityArr[i].jumpPackEntity.isHex = tmp[1];
                                }
                                catch (Exception err)
                                {
                                }

                            }
                        }

                    }
                }
                catch (Exception err)
                { 
                
                }
            }
            catch (Exception err)
            {

            }
            // Second stage, in its own try so it runs even if the text file stage failed. It
            // restores UtilParam.saveSet and the flags and language derived from it.
            try
            {
                string save_Path = UtilParam.Local_Connection_Information_Folder + @"\" + UtilParam.Local_Connection_Information_OB_Folder_URL;
                if (!Directory.Exists(UtilParam.Local_Connection_Information_Folder))
                {
                    Directory.CreateDirectory(UtilParam.Local_Connection_Information_Folder);
                }

                // With an empty file the text below is "". What happens then depends on
                // Util.BytesToObject; if it throws, the outer catch skips every flag below and the
                // language call.
                if (!File.Exists(save_Path))
                {
                    FileStream fb = new FileStream(save_Path, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fb);
                    fb.Flush();
                    fb.Close();
                }

                string readInfoByte = "";
                try
                {
                    StreamReader sr = new StreamReader(save_Path, Encoding.UTF8);
                    // 基于sr生成的迭代器
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Lines are joined with no separator, so the trailing newline left by
                        // WriteLine in Window_Closed adds nothing to the hex text.
                        readInfoByte += line.ToString();
                    }
                    sr.Close();

                }
                catch (Exception err)
                {
                }
                finally
                {
                }

                

                
                // The text is cut by Util.SplitByLen with length 2, matching the hex written by
                // FormatConvert.ByteToHexStr. The first byte converted from each piece fills one
                // slot, so the buffer has one byte per piece.
                string[] strtmp = Util.SplitByLen(readInfoByte, 2);
                byte[] out_col10_byte = new byte[strtmp.Length];
                for (int i = 0; i < strtmp.Length; i++)
                {
                    byte[] temp_b = FormatConvert.StrToHexByte(strtmp[i]);
                    out_col10_byte[i] = temp_b[0];
                }

                // The decoded object replaces UtilParam.saveSet. Window_Closed later fills this
                // same object and writes it back. A failed cast throws and skips everything below.
                UtilParam.saveSet = (SaveSet)Util.BytesToObject(out_col10_byte);
                // Flags are stored as text. Only exact "True" sets the flag, any other non-null
                // text clears it, and null leaves the current value. resv_1 and resv_2 below
                // follow the same rule.
                if (UtilParam.saveSet.isFullUpdateOnSave!=null)
                {
                    if (UtilParam.saveSet.isFullUpdateOnSave.Equals("True"))
                    {
                        UtilParam.isFullUpdateOnSave = true;
                    }
                    else
                    {
                        UtilParam.isFullUpdateOnSave = false;
                    }
                }
                if (UtilParam.saveSet.resv_1 != null)
                {
                    if (UtilParam.saveSet.resv_1.Equals("True"))
                    {
                        UtilParam.isUpgDefaultSet = true;
                    }
                    else
                    {
                        UtilParam.isUpgDefaultSet = false;
                    }
                }
                if (UtilParam.saveSet.resv_2 != null)
                {
                    if (UtilParam.saveSet.resv_2.Equals("True"))
                    {
                        UtilParam.JoinATDefaultBaud = true;
                    }
                    else
                    {
                        UtilParam.JoinATDefaultBaud = false;
                    }
                }

                // A non-empty resv_3 replaces HttpServer.baseUrl; an empty or missing value keeps
                // the current one.
                if (UtilParam.saveSet.resv_3 != null)
                {
                    if (!UtilParam.saveSet.resv_3.Equals(""))
                    {
                        
                        HttpServer.baseUrl = UtilParam.saveSet.resv_3;
                    }
                }

                if (UtilParam.saveSet.resv_4 != null)
                {
                    if (!UtilParam.saveSet.resv_4.Equals(""))
                    {
                        
                        // This only turns the checkbox on. "False" or any other text leaves it in
                        // whatever state it already has.
                        if (UtilParam.saveSet.resv_4.Equals("True"))
                        {
                            zaldetecCloudUseCtrEnable.IsChecked = true;
                        }
                    }
                }

                if (UtilParam.saveSet.resv_5 != null)
                {
                    if (!UtilParam.saveSet.resv_5.Equals(""))
                    {
                        
                        // The UtilParam flag and the checkbox are set together so both hold the
                        // same value after loading.
                        if (UtilParam.saveSet.resv_5.Equals("True"))
                        {
                            UtilParam.ProductTestEnable = true;
                            ProductTestEnable.IsChecked = true;
                        }
                        else
                        {
                            UtilParam.ProductTestEnable = false;
                            ProductTestEnable.IsChecked = false;
                        }
                    }
                }
                if (UtilParam.saveSet.resv_6 != null)
                {
                    if (!UtilParam.saveSet.resv_6.Equals(""))
                    {
                      // A stored "en" sets lang to "cn" before calling changeLangeM, and a stored
                      // "cn" sets it to "en". Other non-empty text and "" make no call. Null calls
                      // changeLangeM with lang as it stands. Window_Closed stores lang exactly as
                      // it is at close.
                      if(UtilParam.saveSet.resv_6.Equals("en"))
                        {
                            //中文
                            UtilParam.lang = "cn";
                            changeLangeM();
                        }
                      else if(UtilParam.saveSet.resv_6.Equals("cn"))
                        {
                            //英语
                            UtilParam.lang = "en";
                            changeLangeM();
                        }
                    }
                }
                else
                {
                    changeLangeM();
                }

                
                

            }
            catch (Exception err)
            {
            }

        }

        /// <summary>
        /// Runs when the window closes. It builds the key:value text from the current view model,
        /// controls and UtilParam values, rewrites the text file, refreshes and serializes saveSet
        /// into the hex file, then kills the process. If any step throws, the catch shows an error
        /// status and kills the process.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                 // These are the same two values, joined by '|', that readLocalDevInfo splits per
                 // channel. Array indexes 0 to 4 are channels a to e.
                 string con_channela_fix_str = UtilParam.devEntity.channelEntityArr[0].registerPackEntity.isHex + "|" + UtilParam.devEntity.channelEntityArr[0].jumpPackEntity.isHex;
                 string con_channelb_fix_str = UtilParam.devEntity.channelEntityArr[1].registerPackEntity.isHex + "|" + UtilParam.devEntity.channelEntityArr[1].jumpPackEntity.isHex;
                 string con_channelc_fix_str = UtilParam.devEntity.channelEntityArr[2].registerPackEntity.isHex + "|" + UtilParam.devEntity.channelEntityArr[2].jumpPackEntity.isHex;
                 string con_channeld_fix_str = UtilParam.devEntity.channelEntityArr[3].registerPackEntity.isHex + "|" + UtilParam.devEntity.channelEntityArr[3].jumpPackEntity.isHex;
                 string con_channele_fix_str = UtilParam.devEntity.channelEntityArr[4].registerPackEntity.isHex + "|" + UtilParam.devEntity.channelEntityArr[4].jumpPackEntity.isHex;

                 // The five fields are joined in the order readLocalDevInfo assigns tmp[0] to
                 // tmp[4]. A '|' inside any field but the last would push later parts into the
                 // wrong fields when read back.
                 string channela_cacert = UtilParam.devEntity.channelEntityArr[0].mqttEntity.MQTTSSLCRTVerificationMode + "|"
                                          + UtilParam.devEntity.channelEntityArr[0].mqttEntity.MQTTSSLCRTCACert + "|"
                                          + UtilParam.devEntity.channelEntityArr[0].mqttEntity.MQTTSSLCRTClientCert + "|"
                                          + UtilParam.devEntity.channelEntityArr[0].mqttEntity.MQTTSSLCRTSecretKey + "|"
                                          + UtilParam.devEntity.channelEntityArr[0].mqttEntity.MQTTSSLCRTPassword;

                 string channelb_cacert = UtilParam.devEntity.channelEntityArr[1].mqttEntity.MQTTSSLCRTVerificationMode + "|"
                                          + UtilParam.devEntity.channelEntityArr[1].mqttEntity.MQTTSSLCRTCACert + "|"
                                          + UtilParam.devEntity.channelEntityArr[1].mqttEntity.MQTTSSLCRTClientCert + "|"
                                          + UtilParam.devEntity.channelEntityArr[1].mqttEntity.MQTTSSLCRTSecretKey + "|"
                                          + UtilParam.devEntity.channelEntityArr[1].mqttEntity.MQTTSSLCRTPassword;

                 string channelc_cacert = UtilParam.devEntity.channelEntityArr[2].mqttEntity.MQTTSSLCRTVerificationMode + "|"
                                          + UtilParam.devEntity.channelEntityArr[2].mqttEntity.MQTTSSLCRTCACert + "|"
                                          + UtilParam.devEntity.channelEntityArr[2].mqttEntity.MQTTSSLCRTClientCert + "|"
                                          + UtilParam.devEntity.channelEntityArr[2].mqttEntity.MQTTSSLCRTSecretKey + "|"
                                          + UtilParam.devEntity.channelEntityArr[2].mqttEntity.MQTTSSLCRTPassword;

                 string channeld_cacert = UtilParam.devEntity.channelEntityArr[3].mqttEntity.MQTTSSLCRTVerificationMode + "|"
                                          + UtilParam.devEntity.channelEntityArr[3].mqttEntity.MQTTSSLCRTCACert + "|"
                                          + UtilParam.devEntity.channelEntityArr[3].mqttEntity.MQTTSSLCRTClientCert + "|"
                                          + UtilParam.devEntity.channelEntityArr[3].mqttEntity.MQTTSSLCRTSecretKey + "|"
                                          + UtilParam.devEntity.channelEntityArr[3].mqttEntity.MQTTSSLCRTPassword;

                 string channele_cacert = UtilParam.devEntity.channelEntityArr[4].mqttEntity.MQTTSSLCRTVerificationMode + "|"
                                          + UtilParam.devEntity.channelEntityArr[4].mqttEntity.MQTTSSLCRTCACert + "|"
                                          + UtilParam.devEntity.channelEntityArr[4].mqttEntity.MQTTSSLCRTClientCert + "|"
                                          + UtilParam.devEntity.channelEntityArr[4].mqttEntity.MQTTSSLCRTSecretKey + "|"
                                          + UtilParam.devEntity.channelEntityArr[4].mqttEntity.MQTTSSLCRTPassword;

                // Each entry is key:value with "\n" between entries and none after the last. The
                // port comes from ComPort.Text, so the reader matches it by name, not by index.
                // Numbers and bools use their default text, so data bits 8 gives "com_DataBits:8",
                // and a null IsSendNewLine.IsChecked gives "IsSendNewLine:".
                string saveStr = "com_Serialport:" + ComPort.Text + "\n" +
                                 "com_baudrate:" + viewModel.ConSerialViewE.SelectedConComBaudRate + "\n" +
                                 "com_DataBits:" + viewModel.ConSerialViewE.SelectedConComDataBit + "\n" +
                                 "com_ParityBits:" + viewModel.ConSerialViewE.SelectedConComPrity + "\n" +
                                 "com_StopBits:" + viewModel.ConSerialViewE.SelectedConStopBit + "\n" +
                                 "upg_UpgFileUrl:" + UtilParam.UpgFileUrl + "\n" +
                                 "upg_UpgFileUrlEackPagSize:" + UtilParam.UpgFileUrlEackPagSize + "\n" +
                                 "ProductionKey:" +  UtilParam.ProductionKey + "\n" +
                                 "channela_mqttssl_set:" + channela_cacert + "\n" +
                                  "channelb_mqttssl_set:" + channelb_cacert + "\n" +
                                  "channelc_mqttssl_set:" + channelc_cacert + "\n" +
                                  "channeld_mqttssl_set:" + channeld_cacert + "\n" +
                                  "channele_mqttssl_set:" + channele_cacert + "\n" +
                                 "channela_fix_str:" + con_channela_fix_str + "\n" +
                                 "channelb_fix_str:" + con_channelb_fix_str + "\n" +
                                 "channelc_fix_str:" + con_channelc_fix_str + "\n" +
                                 "channeld_fix_str:" + con_channeld_fix_str + "\n" +
                                 "channele_fix_str:" + con_channele_fix_str + "\n" +
                                 "IsSendNewLine:" + IsSendNewLine.IsChecked + "\n" +
                                 "upg_isUseATCode:" + UtilParam.isUseATCode.ToString();

                // This must stay the same path readLocalDevInfo reads, including the backslash
                // join.
                string save_Path = UtilParam.Local_Connection_Information_Folder + @"\" + UtilParam.Local_Connection_Information_Folder_URL;
                if (!Directory.Exists(UtilParam.Local_Connection_Information_Folder))
                {
                    Directory.CreateDirectory(UtilParam.Local_Connection_Information_Folder);
                }

                // Both branches open with FileMode.Create, which truncates an existing file, so no
                // old content is left behind. They differ only in Write versus WriteLine, and
                // ReadLine does not return the extra trailing newline as a line.
                if (!File.Exists(save_Path))
                {
                    
                    FileStream fb = new FileStream(save_Path, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fb);
                    sw.Write(saveStr);
                    sw.Close();
                    fb.Flush();
                    fb.Close();
                }
                else
                {
                    FileStream fb = new FileStream(save_Path, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fb);
                    sw.WriteLine(saveStr);
                    sw.Close();
                    fb.Close();
                }


                // saveSet is refreshed from current state just before ObjectToBytes, so the
                // serialized data holds these values. The bools become "True" or "False", which
                // the reader compares against.
                UtilParam.saveSet.isFullUpdateOnSave = UtilParam.isFullUpdateOnSave.ToString() ?? "";

                UtilParam.saveSet.resv_1 = UtilParam.isUpgDefaultSet.ToString() ?? "";

                UtilParam.saveSet.resv_2 = UtilParam.JoinATDefaultBaud.ToString() ?? "";

                UtilParam.saveSet.resv_3 = HttpServer.baseUrl ?? "";

                // Concatenating IsChecked with "" gives "True", "False", or "" when the state is
                // null.
                UtilParam.saveSet.resv_4 = zaldetecCloudUseCtrEnable.IsChecked + "";

                UtilParam.saveSet.resv_5 = UtilParam.ProductTestEnable.ToString() ?? "";
                // lang is stored as is; on load, readLocalDevInfo swaps "en" and "cn" before
                // calling changeLangeM.
                UtilParam.saveSet.resv_6 = UtilParam.lang ?? "";


                string save_Path_oba = UtilParam.Local_Connection_Information_Folder + @"\" + UtilParam.Local_Connection_Information_OB_Folder_URL;
                // The object is serialized and then hex-encoded. The reader reverses this with
                // two-character pieces, StrToHexByte and BytesToObject.
                byte[] temp_array = Util.ObjectToBytes(UtilParam.saveSet);
                string temp_array_byteStr = FormatConvert.ByteToHexStr(temp_array, temp_array.Length);

                if (!File.Exists(save_Path_oba))
                {

                    FileStream fb = new FileStream(save_Path_oba, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fb);
                   sw.Write(temp_array_byteStr);
                    sw.Close();
                    fb.Flush();
                    fb.Close();
                }
                else
                {
                    FileStream fb = new FileStream(save_Path_oba, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fb);
                    sw.WriteLine(temp_array_byteStr);
                    sw.Close();
                    fb.Close();
                }




                // Kill ends the process at once, so nothing after this close runs. Both files have
                // to be written before this point.
                Process.GetCurrentProcess().Kill();
            }
            catch (Exception err)
            {
                // The failure status is chosen by language: "en" picks the English text and any
                // other value picks the Chinese text, shown in red.
                if (UtilParam.lang.Equals("en"))
                {
                    viewModel.StatusText = LangEnglish.lang_ui_param1;
                }
                else
                {
                    viewModel.StatusText = LangChinese.lang_ui_param1;
                }
                viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                // The window is closed already: the process ends here too.
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Rebuilds the COM port list from Util.getComPort by assigning a new collection rather
        /// than clearing the old one. It selects the first port when any are found, then sets a
        /// blue status on success or a red one on failure.
        /// </summary>
        private void btn_reflash(object sender, MouseButtonEventArgs e)
        {
            try
            {
                viewModel.ConSerialViewE.ComPort = new ObservableCollection<string>();
                String[] ports = Util.getComPort();
                if (ports == null)
                {
                    // A null result from Util.getComPort leaves the new collection empty and the
                    // selection untouched.
                    viewModel.ConSerialViewE.ComPort.Clear();
                }
                else
                {
                    for (int i = 0; i < ports.Length; i++)
                    {
                        viewModel.ConSerialViewE.ComPort.Add(ports[i]);
                    }
                    if (ports.Length > 0)
                    {
                        // Selecting index 0 replaces any earlier choice, so a port restored by
                        // readLocalDevInfo is not kept after a refresh.
                        viewModel.ConSerialViewE.SelectedComPort = 0;
                    }
                }
                // The status text follows UtilParam.lang: "en" uses English and anything else uses
                // Chinese.
                if (UtilParam.lang.Equals("en"))
                {
                    viewModel.StatusText = LangEnglish.lang_ui_param2;
                }
                else
                {
                    viewModel.StatusText = LangChinese.lang_ui_param2;
                }
                viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(0, 0, 255));
            }
            catch (Exception err)
            {
                if (UtilParam.lang.Equals("en"))
                {
                    viewModel.StatusText = LangEnglish.lang_ui_param3;
                }
                else
                {
                    viewModel.StatusText = LangChinese.lang_ui_param3;
                }
                viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            }
        }



        /// <summary>
        /// Hides both child forms and the SubShow element and resets _isMouseDown. All steps share
        /// one try, so if an earlier step throws, the later ones are skipped.
        /// </summary>
        public void setChildFrmHide()
        {
            try
            {
                otherSetFrm.Hide();
                pollCustomFrm.Hide();
                this.SubShow.Visibility =  Visibility.Hidden;
                _isMouseDown=false;
            }
            catch (Exception err)
            {
            }

        }

        /// <summary>
        /// Turns the port, baud, data bit, stop bit and parity selectors and the refresh button on
        /// or off together. Dispatcher.Invoke runs the body on the window's UI thread and waits for
        /// it to finish, so worker threads can call this too.
        /// </summary>
        public void setConBtn_Enable(bool isEnable)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    ComPort.IsEnabled = isEnable;
                    ComBaudRate.IsEnabled = isEnable;
                    ComDatabit.IsEnabled = isEnable;
                    ComStopBit.IsEnabled = isEnable;
                    ComPriay.IsEnabled = isEnable;
                    btn_reflash_com.IsEnabled = isEnable;
                }
                catch (Exception err)
                {
                }
            }));
        }
    }
}

/*
 * Refreshes the main window's connection-status labels for the channel picked in ChannelSelection.
 * It first resets all eight labels to gray lang_ui_param346 text. It then reads that channel's
 * comma-separated status string from UtilParam.channelStatus and splits it. Based on the protocol
 * in field 2, the state in field 1 and, for MQTT, fields 3 to 6, it turns the matching labels
 * green with lang_ui_param347 text. Every control access goes through
 * mainWindow_.Dispatcher.Invoke, which runs the delegate on the UI thread and waits for it, so the
 * method can be called from a worker thread; any exception ends it silently.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity.Lang;
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace MiniDtu_Pro.Service
{
    partial class MainService
    {

        /// <summary>
        /// Resetting every label before setting any green one means a label whose protocol is not
        /// the selected channel's, or is not connected, is left gray rather than keeping an older
        /// green state.
        /// </summary>
        public static void setConStatus()
        {
            try
            {
                mainWindow_.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        // Only the exact string "en" selects English text; any other value falls
                        // through to the Chinese strings.
                        if (UtilParam.lang.Equals("en"))
                        {
                            mainWindow_.MqttStatus.Content = LangEnglish.lang_ui_param346;
                            mainWindow_.WebsocketStatus.Content = LangEnglish.lang_ui_param346;
                            mainWindow_.HttpHStatus.Content = LangEnglish.lang_ui_param346;
                            mainWindow_.HttpStatus.Content = LangEnglish.lang_ui_param346;
                            mainWindow_.MQTTSUB1Status.Content = LangEnglish.lang_ui_param346;
                            mainWindow_.MQTTSUB2Status.Content = LangEnglish.lang_ui_param346;
                            mainWindow_.MQTTSUB3Status.Content = LangEnglish.lang_ui_param346;
                            mainWindow_.MQTTSUB4Status.Content = LangEnglish.lang_ui_param346;
                        }
                        else
                        {
                            mainWindow_.MqttStatus.Content = LangChinese.lang_ui_param346;
                            mainWindow_.WebsocketStatus.Content = LangChinese.lang_ui_param346;
                            mainWindow_.HttpHStatus.Content = LangChinese.lang_ui_param346;
                            mainWindow_.HttpStatus.Content = LangChinese.lang_ui_param346;
                            mainWindow_.MQTTSUB1Status.Content = LangChinese.lang_ui_param346;
                            mainWindow_.MQTTSUB2Status.Content = LangChinese.lang_ui_param346;
                            mainWindow_.MQTTSUB3Status.Content = LangChinese.lang_ui_param346;
                            mainWindow_.MQTTSUB4Status.Content = LangChinese.lang_ui_param346;
                        }
                        // Colours are set after the text and do not depend on the language, so the
                        // gray reset applies in both branches.
                        mainWindow_.MqttStatus.Foreground = Brushes.Gray;
                        mainWindow_.WebsocketStatus.Foreground = Brushes.Gray;
                        mainWindow_.HttpHStatus.Foreground = Brushes.Gray;
                        mainWindow_.HttpStatus.Foreground = Brushes.Gray;
                        mainWindow_.MQTTSUB1Status.Foreground = Brushes.Gray;
                        mainWindow_.MQTTSUB2Status.Foreground = Brushes.Gray;
                        mainWindow_.MQTTSUB3Status.Foreground = Brushes.Gray;
                        mainWindow_.MQTTSUB4Status.Foreground = Brushes.Gray;
                    }
                    catch (Exception) { }
                }));

                // Positions 0 to 4 of this array map to channels A to E, matching
                // ChannelSelection.SelectedIndex. The five strings are read once here, so later
                // changes to UtilParam.channelStatus do not affect this call.
                string[] channelCtrStatus = { UtilParam.channelStatus.channelAStatus, UtilParam.channelStatus.channelBStatus, UtilParam.channelStatus.channelCStatus, UtilParam.channelStatus.channelDStatus, UtilParam.channelStatus.channelEStatus };
                // If the read on the next line fails, this stays empty, the [2] index below
                // throws, and the outer catch ends the method with every label still gray.
                string[] channelAStatusArr = { };
                // SelectedIndex belongs to a WPF control, so it is read on the dispatcher. An
                // index of -1 or above 4 throws here and is swallowed, leaving the array empty.
                // For example, "x,Connected,MQTT,OK,NO,OK,OK" splits into seven fields: field 1
                // "Connected", field 2 "MQTT", fields 3 to 6 the subscription results.
                mainWindow_.Dispatcher.Invoke(new Action(() => { try { channelAStatusArr = channelCtrStatus[mainWindow_.ChannelSelection.SelectedIndex].Split(new char[] { ',' }); } catch (Exception) { } }));

                // String comparisons are exact and case-sensitive. Both "TCP" and "TCP_UDP" drive
                // the HttpStatus label. A protocol matching none of the branches leaves all labels
                // gray.
                if (channelAStatusArr[2].Equals("TCP") || channelAStatusArr[2].Equals("TCP_UDP"))
                {
                    // Only the exact value "Connected" turns the label green; any other state
                    // keeps the gray reset text.
                    if (channelAStatusArr[1].Equals("Connected"))
                    {
                        // Each green update is its own synchronous dispatcher call, run after the
                        // reset call has finished.
                        mainWindow_.Dispatcher.Invoke(new Action(() => {
                            try {
                                if (UtilParam.lang.Equals("en"))
                                {
                                    mainWindow_.HttpStatus.Content = LangEnglish.lang_ui_param347;
                                }
                                else
                                {
                                    mainWindow_.HttpStatus.Content = LangChinese.lang_ui_param347;
                                }
                                mainWindow_.HttpStatus.Foreground = System.Windows.Media.Brushes.Green;
                            } catch (Exception) {}
                        }));
                    }
                }
                else if (channelAStatusArr[2].Equals("MQTT"))
                {
                    // The MqttStatus label depends only on field 1. The subscription checks below
                    // run whether or not the connection field says "Connected".
                    if (channelAStatusArr[1].Equals("Connected"))
                    {
                        mainWindow_.Dispatcher.Invoke(new Action(() => {
                            try {
                                if (UtilParam.lang.Equals("en"))
                                {
                                    mainWindow_.MqttStatus.Content = LangEnglish.lang_ui_param347;
                                }
                                else
                                {
                                    mainWindow_.MqttStatus.Content = LangChinese.lang_ui_param347;
                                }
                                mainWindow_.MqttStatus.Foreground = System.Windows.Media.Brushes.Green;
                            } catch (Exception) {}
                        }));
                    }

                     // Subscription results are read only when there are exactly seven fields.
                     // With any other count, for example "x,Connected,MQTT" with three, all four
                     // MQTTSUB labels stay gray and indexes 3 to 6 are never touched.
                     if (channelAStatusArr.Length == 7)
                    {
                        // Each of fields 3 to 6 is tested on its own against "OK". With
                        // "x,Connected,MQTT,OK,NO,OK,OK", labels 1, 3 and 4 turn green and
                        // MQTTSUB2Status stays gray.
                        if (channelAStatusArr[3].Equals("OK"))
                        {
                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                            {
                               try  {
                                    if (UtilParam.lang.Equals("en"))
                                    {
                                        mainWindow_.MQTTSUB1Status.Content = LangEnglish.lang_ui_param347;
                                    }
                                    else
                                    {
                                        mainWindow_.MQTTSUB1Status.Content = LangChinese.lang_ui_param347;
                                    }
                                    mainWindow_.MQTTSUB1Status.Foreground = System.Windows.Media.Brushes.Green;
                               } catch (Exception) {}
                            }));
                        }
                        // Field 4 controls the second subscription label.
                        if (channelAStatusArr[4].Equals("OK"))
                        {
                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                            {
                                try {
                                if (UtilParam.lang.Equals("en"))
                                {
                                    mainWindow_.MQTTSUB2Status.Content = LangEnglish.lang_ui_param347;
                                }
                                else
                                {
                                    mainWindow_.MQTTSUB2Status.Content = LangChinese.lang_ui_param347;
                                }
                                mainWindow_.MQTTSUB2Status.Foreground = System.Windows.Media.Brushes.Green;
                                } catch (Exception) {}
                            }));
                        }
                        // Field 5 controls the third subscription label.
                        if (channelAStatusArr[5].Equals("OK"))
                        {
                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                            {
                                try {
                                if (UtilParam.lang.Equals("en"))
                                {
                                    mainWindow_.MQTTSUB3Status.Content = LangEnglish.lang_ui_param347;
                                }
                                else
                                {
                                    mainWindow_.MQTTSUB3Status.Content = LangChinese.lang_ui_param347;
                                }
                                mainWindow_.MQTTSUB3Status.Foreground = System.Windows.Media.Brushes.Green;
                                } catch (Exception) {}
                            }));
                        }
                        // Field 6 controls the fourth subscription label.
                        if (channelAStatusArr[6].Equals("OK"))
                        {
                            mainWindow_.Dispatcher.Invoke(new Action(() =>
                            {
                                try {
                                if (UtilParam.lang.Equals("en"))
                                {
                                    mainWindow_.MQTTSUB4Status.Content = LangEnglish.lang_ui_param347;
                                }
                                else
                                {
                                    mainWindow_.MQTTSUB4Status.Content = LangChinese.lang_ui_param347;
                                }
                                mainWindow_.MQTTSUB4Status.Foreground = System.Windows.Media.Brushes.Green;
                                } catch (Exception) {}
                            }));
                        }

                    }

                }
                else if (channelAStatusArr[2].Equals("WEBSOCKET"))
                {
                 
                    // A WebSocket channel changes only WebsocketStatus, and only when field 1 is
                    // "Connected".
                    if (channelAStatusArr[1].Equals("Connected"))
                    {
                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                        {
                            try {
                                if (UtilParam.lang.Equals("en"))
                                {
                                    mainWindow_.WebsocketStatus.Content = LangEnglish.lang_ui_param347;
                                }
                                else
                                {
                                    mainWindow_.WebsocketStatus.Content = LangChinese.lang_ui_param347;
                                }
                                mainWindow_.WebsocketStatus.Foreground = System.Windows.Media.Brushes.Green;
                            } catch (Exception) {}
                        }));
                    }
                }
                else if (channelAStatusArr[2].Equals("HTTP"))
                {
                    // The "HTTP" protocol drives HttpHStatus, a different label from the
                    // HttpStatus label used by the TCP branch.
                    if (channelAStatusArr[1].Equals("Connected"))
                    {
                        // This delegate has no try of its own. Dispatcher.Invoke rethrows its
                        // exception on the calling thread, where the outer catch absorbs it and
                        // leaves HttpHStatus in its reset state.
                        mainWindow_.Dispatcher.Invoke(new Action(() =>
                        {
                            if (UtilParam.lang.Equals("en"))
                            {
                                
                                mainWindow_.HttpHStatus.Content = LangEnglish.lang_ui_param347;
                            }
                            else
                            {
                                mainWindow_.HttpHStatus.Content = LangChinese.lang_ui_param347;
                            }
                            mainWindow_.HttpHStatus.Foreground = System.Windows.Media.Brushes.Green;

                        }));
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

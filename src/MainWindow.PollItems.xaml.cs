/*
 * Backs the main window's MQTT topic settings and its list of poll items. setMQTTAbout copies four
 * subscribe rows and four publish rows from the window's controls into the mqttEntity of the
 * channel picked in ChannelSelection, storing every value as a string. The add, delete and clear
 * handlers share the UtilParam.workStatus busy flag. Each click handler sets the flag and disables
 * its button, then starts a thread. The worker marshals its list change onto the UI thread with
 * Dispatcher.Invoke, releases the flag, re-enables the button and posts a status line in blue on
 * success or red on failure. Two popup handlers reuse the single pollCustomFrm window and center
 * it over this one.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Enum;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Entity.ConEntity;
using MiniDtu_Pro.Tool;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Diagnostics.Eventing.Reader;

namespace MiniDtu_Pro
{
    public partial class MainWindow : Window
    {
        #region 新增加定时采集指令函数
        /// <summary>
        /// Writes the UI state of all eight MQTT topic rows into UtilParam.devEntity.
        /// ChannelSelection must have a selected index that lies inside channelEntityArr, and the
        /// index is read again for every assignment. Subscribe rows 1–4 go to MQTTSUBTP_arr[0..3]
        /// and publish rows 1–4 go to MQTTPUBTP_arr[0..3], so both arrays need at least four
        /// entries.
        /// </summary>
        public void setMQTTAbout()
        {
            #region MQTT文本赋值
            // IsChecked is a nullable bool, so an indeterminate or null switch is stored as "OFF"
            // just like an unchecked one.
            if (MQTTSUB1Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].enable = "OFF";
            }
            // Either branch stores the box's text, so an empty box gives an empty theme.
            if(!MQTTSUB1Theme.Text.Equals(""))
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].theme = MQTTSUB1Theme.Text;
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].theme = "";
            }

            // The combo index is stored as text: index 1 gives "1" and index 2 gives "2". Any
            // other index, including 0 and -1 when nothing is selected, gives "0".
            if (this.MQTTSUB1Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].qos = "1";
            }
            else if (this.MQTTSUB1Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].qos = "2";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[0].qos = "0";
            }




            // The second subscribe row follows the same enable, theme and QoS mapping as the
            // first, targeting index 1.
            if (MQTTSUB2Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].enable = "OFF";
            }
            if (!MQTTSUB2Theme.Text.Equals(""))
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].theme = MQTTSUB2Theme.Text;
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].theme = "";
            }
            if (this.MQTTSUB2Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].qos = "1";
            }
            else if (this.MQTTSUB2Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].qos = "2";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[1].qos = "0";
            }




            if (MQTTSUB3Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].enable = "OFF";
            }
            if (!MQTTSUB3Theme.Text.Equals(""))
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].theme = MQTTSUB3Theme.Text;
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].theme = "";
            }
            if (this.MQTTSUB3Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].qos = "1";
            }
            else if (this.MQTTSUB3Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].qos = "2";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[2].qos = "0";
            }





            if (MQTTSUB4Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].enable = "OFF";
            }
            if (!MQTTSUB4Theme.Text.Equals(""))
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].theme = MQTTSUB4Theme.Text;
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].theme = "";
            }

            if (this.MQTTSUB4Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].qos = "1";
            }
            else if (this.MQTTSUB4Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].qos = "2";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTSUBTP_arr[3].qos = "0";
            }


            // Publish rows repeat the subscribe mapping and add a resv field taken from their
            // Reserve combo.
            if (MQTTPUB1Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].enable = "OFF";
            }
            if (!MQTTPUB1Theme.Text.Equals(""))
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].theme = MQTTPUB1Theme.Text;
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].theme = "";
            }

            if (this.MQTTPUB1Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].qos = "1";
            }
            else if (this.MQTTPUB1Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].qos = "2";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].qos = "0";
            }

            // Only index 1 stores "1". Index 0, any higher index and no selection (-1) all store
            // "0".
            if (this.MQTTPUB1Reserve.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].resv = "1";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[0].resv = "0";
            }




            if (MQTTPUB2Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].enable = "OFF";
            }
            if (!MQTTPUB2Theme.Text.Equals(""))
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].theme = MQTTPUB2Theme.Text;
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].theme = "";
            }
            if (this.MQTTPUB2Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].qos = "1";
            }
            else if (this.MQTTPUB2Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].qos = "2";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].qos = "0";
            }
            if (this.MQTTPUB2Reserve.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].resv = "1";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[1].resv = "0";
            }



            if (MQTTPUB3Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].enable = "OFF";
            }
            if (!MQTTPUB3Theme.Text.Equals(""))
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].theme = MQTTPUB3Theme.Text;
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].theme = "";
            }

            if (this.MQTTPUB3Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].qos = "1";
            }
            else if (this.MQTTPUB3Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].qos = "2";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].qos = "0";
            }
            if (this.MQTTPUB3Reserve.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].resv = "1";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[2].resv = "0";
            }




            if (MQTTPUB4Switch.IsChecked == true)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].enable = "ON";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].enable = "OFF";
            }
            if (!MQTTPUB4Theme.Text.Equals(""))
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].theme = MQTTPUB4Theme.Text;
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].theme = "";
            }

            if (this.MQTTPUB4Qos.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].qos = "1";
            }
            else if (this.MQTTPUB4Qos.SelectedIndex == 2)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].qos = "2";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].qos = "0";
            }
            if (this.MQTTPUB4Reserve.SelectedIndex == 1)
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].resv = "1";
            }
            else
            {
                UtilParam.devEntity.channelEntityArr[this.ChannelSelection.SelectedIndex].mqttEntity.MQTTPUBTP_arr[3].resv = "0";
            }
            #endregion
        }
        /// <summary>
        /// Hides the SubShow panel when its confirm button is clicked.
        /// </summary>
        private void SubShowConfirm_Click(object sender, RoutedEventArgs e)
        {
            SubShow.Visibility = Visibility.Collapsed;
            // Clears the shared _isMouseDown flag, as the other popup handlers in this file do
            // after their click.
            _isMouseDown = false;
        }

        /// <summary>
        /// Opens pollCustomFrm in its custom JSON mode, unless the trigger is shown as disabled.
        /// </summary>
        private void PollCustomJson_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Brush has no == overload, so this is a reference comparison. Only the shared
            // Brushes.Gray instance marks the control as disabled, and any other gray brush lets
            // the click through.
            if (PollCustomJsonSet.Foreground == System.Windows.Media.Brushes.Gray)
            {
                // 被禁用，不能点击
            }
            else
            {
                // The same pollCustomFrm instance also serves Poll_Crc_MouseLeftButtonDown. It is
                // hidden first, then retitled, resized and switched panels before being shown
                // again. The title comes from the English table when UtilParam.lang is "en" and
                // from the Chinese table otherwise.
                pollCustomFrm.Hide();
                if (UtilParam.lang.Equals("en"))
                {
                    pollCustomFrm.setTitle(MiniDtu_Pro.Entity.Lang.LangEnglish.lang_ui_param231);
                }
                else
                {
                    pollCustomFrm.setTitle(MiniDtu_Pro.Entity.Lang.LangChinese.lang_ui_param231);
                }
                // Only the JSON mode hands the popup a reference back to this window. The CRC
                // handler does not set it.
                pollCustomFrm.mainWindow = this;
                pollCustomFrm.Poll_Crc.Visibility = Visibility.Collapsed;
                pollCustomFrm.Poll_Custom_Json.Visibility = Visibility.Visible;
                pollCustomFrm.Width = 430;
                pollCustomFrm.Height = 200;

                // A maximized window is centered from a 0,0 origin. Otherwise the window's own
                // Left and Top offset the popup.
                double top = 0, left = 0;
                if(!(this.WindowState == WindowState.Maximized))
                {
                    left = this.Left;
                    top = this.Top;
                }
                // The popup is centered over this window and the result is truncated to whole
                // pixels. Example: Left 100, Width 1000 and popup Width 430 give 100 + 500 − 215 =
                // 385. Top 50, Height 600 and popup Height 200 give 50 + 300 − 100 = 250.
                pollCustomFrm.Left = (int)(left + (this.Width / 2) - (pollCustomFrm.Width / 2));
                pollCustomFrm.Top = (int)(top + (this.Height / 2) - (pollCustomFrm.Height / 2));
                pollCustomFrm.Show();
                _isMouseDown = false;
            }
        }

        /// <summary>
        /// Opens the same pollCustomFrm in CRC mode. Unlike the JSON handler, it has no
        /// gray-foreground check and does not set mainWindow.
        /// </summary>
        private void Poll_Crc_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            pollCustomFrm.Hide();
            if (UtilParam.lang.Equals("en"))
            {
                pollCustomFrm.setTitle(MiniDtu_Pro.Entity.Lang.LangEnglish.lang_ui_param232);
            }
            else
            {
                pollCustomFrm.setTitle(MiniDtu_Pro.Entity.Lang.LangChinese.lang_ui_param232);
            }
            // The CRC mode uses a wider, shorter popup. Example: Left 100 and Width 1000 center it
            // at 100 + 500 − 350 = 250.
            pollCustomFrm.Width = 700;
            pollCustomFrm.Height = 150;

            double top = 0, left = 0;
            if (!(this.WindowState == WindowState.Maximized))
            {
                left = this.Left;
                top = this.Top;
            }
            // The position is computed before the panels are swapped. It depends only on the two
            // sizes set just above.
            pollCustomFrm.Left = (int)(left + (this.Width / 2) - (pollCustomFrm.Width / 2));
            pollCustomFrm.Top = (int)(top + (this.Height / 2) - (pollCustomFrm.Height / 2));
            pollCustomFrm.Poll_Crc.Visibility = Visibility.Visible;
            pollCustomFrm.Poll_Custom_Json.Visibility = Visibility.Collapsed;
            pollCustomFrm.Show();
            _isMouseDown = false;
        }
        /// <summary>
        /// Worker-thread body started by AddPollChild_Click. It appends one default poll item
        /// unless the list has reached UtilParam.pollChildsQty. Every UI and collection change
        /// happens inside Dispatcher.Invoke. On the limit, success and outer-error paths it resets
        /// workStatus to 0 and re-enables AddPollChild.
        /// </summary>
        public void AddPollChild_m()
        {
            try
            {
                Util.delayMs(5);

                // The collection is created lazily on first use. The same instance is then
                // assigned to viewModel.PollChildS, so items added through the view model also
                // appear in UtilParam.pollChildrenCur.
                if (UtilParam.pollChildrenCur == null)
                {
                    UtilParam.pollChildrenCur = new ObservableCollection<PollChild>();
                    viewModel.PollChildS = UtilParam.pollChildrenCur;
                }

                // This count check runs on the worker thread. Example: with pollChildsQty 10 and
                // ten items present, no item is added, and the status reads the limit message
                // followed by "(10)." in red.
                if (UtilParam.pollChildrenCur.Count >= UtilParam.pollChildsQty)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            if (UtilParam.lang.Equals("en"))
                            {
                                viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangEnglish.lang_ui_param233 + "(" + UtilParam.pollChildsQty + ").";
                            }
                            else
                            {
                                viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangChinese.lang_ui_param233 + "(" + UtilParam.pollChildsQty + ").";
                            }
                            viewModel.StatusTextForeground = new System.Windows.Media.SolidColorBrush(Color.FromRgb(255, 0, 0));
                            // Releases the busy flag and the button so the next add, delete or
                            // clear click is accepted.
                            UtilParam.workStatus = 0;
                            this.AddPollChild.IsEnabled = true;
                        }
                        catch (Exception ex)
                        {

                        }
                    }));
                    return;
                }
                // The item is built off the UI thread and only added to the bound collection
                // inside the Invoke below. Every field is a string.
                PollChild pollChild = new MiniDtu_Pro.Entity.ConEntity.PollChild();
                pollChild.Enable = "ON";
                pollChild.SlaveAddr = "1";
                pollChild.Code = "3";
                // The register address is the current count, which is zero-based, while Id and Key
                // are one-based. Example: with four items, the new one gets register "4", Id "5"
                // and Key "key_005".
                pollChild.RegisterAddress = "" + UtilParam.pollChildrenCur.Count;
                pollChild.VariableType = "USHORT";
                pollChild.Formula_k = "1.000";
                pollChild.Formula_b = "0.000";
                pollChild.ReplacementKey = "$ ";
                pollChild.ReplacementVal = " $";
                pollChild.KeyValueTemplate = "$ : $";
                pollChild.Warm_Min = "0.000";
                pollChild.Warm_Max = "0.000";
                // PadLeft(3, '0') pads to three digits but never truncates, so item 1000 gets
                // "key_1000".
                pollChild.Key = "key_" + (UtilParam.pollChildrenCur.Count + 1).ToString().PadLeft(3, '0');
                pollChild.Id = "" + (UtilParam.pollChildrenCur.Count + 1);


                // Runs synchronously on the UI thread. This worker blocks until the add, the
                // selection and the status update are done.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        // Adding through viewModel.PollChildS updates the bound list through the
                        // ObservableCollection change notification. ItemsSource is then reassigned
                        // to the same collection.
                        viewModel.PollChildS.Add(pollChild);
                        (pollChilds).ItemsSource = viewModel.PollChildS;
                        (pollChilds).SelectedIndex = UtilParam.pollChildrenCur.Count - 1;

                        // Takes the list's first visual child as a Decorator and its Child as a
                        // ScrollViewer, then scrolls to the bottom so the new row is visible. If
                        // either cast fails, the null-conditional calls skip the scroll.
                        var border = VisualTreeHelper.GetChild(pollChilds, 0) as Decorator;
                        var scrollViewer = border?.Child as ScrollViewer;
                        scrollViewer?.ScrollToEnd();
                        // Done before the empty-list check below, so the flag and button are
                        // released even when no success message is shown.
                        UtilParam.workStatus = 0;
                        this.AddPollChild.IsEnabled = true;

                        // With nothing in the list, the method returns without a success status.
                        if(pollChilds.Items.Count == 0)
                        {
                            return;
                        }
                        // This call is already on the UI thread, so Dispatcher.Invoke runs the
                        // delegate immediately rather than queuing it.
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            try
                            {
                                if (UtilParam.lang.Equals("en"))
                                {
                                    viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangEnglish.lang_ui_param234;
                                }
                                else
                                {
                                    viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangChinese.lang_ui_param234;
                                }
                                viewModel.StatusTextForeground = new System.Windows.Media.SolidColorBrush(Color.FromRgb(0, 0, 255));
                            }
                            catch (Exception ex)
                            {

                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                    }
                })); 
                
              
            }
            catch (Exception ex)
            {
                // Handles exceptions raised outside the inner delegates, which catch and drop
                // their own. Examples are failures in the delay, in creating the collection or in
                // building the item. It reports lang_ui_param235 in red and releases the flag and
                // button.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangEnglish.lang_ui_param235;
                        }
                        else
                        {
                            viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangChinese.lang_ui_param235;
                        }
                        viewModel.StatusTextForeground = new System.Windows.Media.SolidColorBrush(Color.FromRgb(255, 0, 0));
                        UtilParam.workStatus = 0;
                        this.AddPollChild.IsEnabled = true;
                    }
                    catch (Exception ex1)
                    {

                    }
                }));
                
            }
        }

        /// <summary>
        /// Entry point for adding a poll item. It rejects the click while another list operation
        /// holds the busy flag, then hands the work to a new thread.
        /// </summary>
        private void AddPollChild_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // workStatus 1 means an add, delete or clear is still running. The click is
                // dropped silently and the button state is left as it is.
                if (UtilParam.workStatus == 1)
                {
                    return;
                }
                // The button is disabled and the flag set before the thread starts, so a second
                // click cannot start a second worker before the first has begun.
                this.AddPollChild.IsEnabled = false;
                UtilParam.workStatus = 1;
                // AddPollChild_m performs all its UI changes through Dispatcher.Invoke, which is
                // why it can run on this plain thread.
                Thread AddPollChildThread = new Thread(AddPollChild_m);
                AddPollChildThread.Start();
            }
            catch (Exception ex)
            {
                // Only thread creation or start failures reach here. This handler already runs on
                // the UI thread, so it sets the status and restores the flag and button directly.
                if (UtilParam.lang.Equals("en"))
                {
                    viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangEnglish.lang_ui_param235;
                }
                else
                {
                    viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangChinese.lang_ui_param235;
                }
                viewModel.StatusTextForeground = new System.Windows.Media.SolidColorBrush(Color.FromRgb(255, 0, 0));
                UtilParam.workStatus = 0;
                this.AddPollChild.IsEnabled = true;
            }
        }

        /// <summary>
        /// Worker-thread body started by DelPollChild_Click. It removes the selected poll item,
        /// renumbers the remaining Ids from 1 and keeps a nearby row selected.
        /// </summary>
        public void DelPollChild_m()
        {
            try
            {
                Util.delayMs(1);
                // The whole delete runs inside this synchronous Invoke. The selection, removal and
                // renumbering all happen on the UI thread.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        int index = (pollChilds).SelectedIndex;
                        // With no row selected, only the flag and button are released. No item is
                        // removed and no status is posted.
                        if (index == -1)
                        {
                            UtilParam.workStatus = 0;
                            this.DelPollChild.IsEnabled = true;
                            return;
                        }
                        // Removal goes through viewModel.PollChildS. The loop below walks
                        // UtilParam.pollChildrenCur by count and indexes PollChildS with the same
                        // i, so the two must hold the same number of items.
                        viewModel.PollChildS.RemoveAt(index);
                        ObservableCollection<PollChild> pollChildrenCurTemp = new ObservableCollection<PollChild>();
                        // Renumbers Id so the rows read 1..n in order. Example: deleting Id 2 from
                        // Ids 1,2,3 leaves Ids 1,2.
                        for (int i = 0; i < UtilParam.pollChildrenCur.Count; i++)
                        {
                            UtilParam.pollChildrenCur[i].Id = "" + (i + 1);
                            pollChildrenCurTemp.Add(UtilParam.pollChildrenCur[i]);
                            viewModel.PollChildS[i].Id = "" + (i + 1);
                        }
                        // Keeps the selection near the deleted row. Example: with 5 rows, deleting
                        // index 2 leaves 4 and selects index 2, which is the row that moved up.
                        // Deleting index 4 (the last row) gives index == Count, so index 3 is
                        // selected. If the list is now empty, no selection is set.
                        if (UtilParam.pollChildrenCur.Count > 0)
                        {
                            if (index < UtilParam.pollChildrenCur.Count)
                            {
                                (pollChilds).SelectedIndex = index;
                            }
                            else if (index == UtilParam.pollChildrenCur.Count)
                            {
                                (pollChilds).SelectedIndex = index - 1;
                            }

                        }
                        // Released before the empty check, so deleting the final row still frees
                        // the flag and button.
                        UtilParam.workStatus = 0;
                        this.DelPollChild.IsEnabled = true;
                        // Deleting the last remaining row returns without a success message.
                        if (pollChilds.Items.Count == 0)
                        {
                            return;
                        }
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            try
                            {
                                if (UtilParam.lang.Equals("en"))
                                {
                                    viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangEnglish.lang_ui_param236;
                                }
                                else
                                {
                                    viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangChinese.lang_ui_param236;
                                }
                                viewModel.StatusTextForeground = new System.Windows.Media.SolidColorBrush(Color.FromRgb(0, 0, 255));
                            }
                            catch (Exception ex)
                            {

                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                    }
                }));  
            }
            catch (Exception ex)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangEnglish.lang_ui_param237;
                        }
                        else
                        {
                            viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangChinese.lang_ui_param237;
                        }
                        viewModel.StatusTextForeground = new System.Windows.Media.SolidColorBrush(Color.FromRgb(255, 0, 0));
                        UtilParam.workStatus = 0;
                        this.DelPollChild.IsEnabled = true;
                    }
                    catch (Exception ex1)
                    {

                    }
                }));
                
            }
        }
        /// <summary>
        /// Entry point for deleting the selected poll item. It is guarded by the same workStatus
        /// flag as add, so a delete cannot start while an add or clear is in progress.
        /// </summary>
        private void DelPollChild_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A running list operation causes the click to be ignored without changing the
                // button.
                if (UtilParam.workStatus == 1)
                {
                    return;
                }
                this.DelPollChild.IsEnabled = false;
                UtilParam.workStatus = 1;
                Thread DelPollChildThread = new Thread(DelPollChild_m);
                DelPollChildThread.Start();
            }
            catch (Exception ex)
            {
                if (UtilParam.lang.Equals("en"))
                {
                    viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangEnglish.lang_ui_param237;
                }
                else
                {
                    viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangChinese.lang_ui_param237;
                }
                viewModel.StatusTextForeground = new System.Windows.Media.SolidColorBrush(Color.FromRgb(255, 0, 0));
                UtilParam.workStatus = 0;
                this.DelPollChild.IsEnabled = true;

            }
        }
        /// <summary>
        /// Worker-thread body that empties the poll list on the UI thread, then releases workStatus
        /// and the ClearPollChild button.
        /// </summary>
        public void ClearPollChild_m()
        {
            try
            {
                Util.delayMs(1);
                // The delegates here have no try/catch of their own. An exception inside them
                // propagates out of Dispatcher.Invoke into the outer catch, which reports
                // lang_ui_param239 in red.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // PollChildS stays null until the first add creates it, so clearing before any
                    // add skips this call.
                    if (viewModel.PollChildS != null) {
                        viewModel.PollChildS.Clear();
                    }
                    
                    UtilParam.workStatus = 0;
                    this.ClearPollChild.IsEnabled = true;
                    // A nested Invoke on the UI thread runs inline, so the success status is set
                    // before the outer delegate returns.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangEnglish.lang_ui_param238;
                        }
                        else
                        {
                            viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangChinese.lang_ui_param238;
                        }
                        viewModel.StatusTextForeground = new System.Windows.Media.SolidColorBrush(Color.FromRgb(0, 0, 255));
                    }));
                }));
            }
            catch (Exception ex)
            {
                // Resets the busy flag and re-enables ClearPollChild on failure, so a later clear
                // can run.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangEnglish.lang_ui_param239;
                        }
                        else
                        {
                            viewModel.StatusText = MiniDtu_Pro.Entity.Lang.LangChinese.lang_ui_param239;
                        }
                        viewModel.StatusTextForeground = new System.Windows.Media.SolidColorBrush(Color.FromRgb(255, 0, 0));
                        UtilParam.workStatus = 0;
                        this.ClearPollChild.IsEnabled = true;
                    }
                }));
            }
        }
        #endregion
    }
}

/*
 * Deletes device data from the cloud server ("return to warehouse"), either for the serial number
 * (SN) typed by the user or for the currently connected device. The click handler checks the
 * input, reports errors through the view model's status text, and records its choice in shared
 * UtilParam fields (isDelBySN, delCloudSNStr, workStatus). It then disables the buttons and runs
 * the deletion on a new background thread. The SN checkbox and its title label both keep the SN
 * text box's visibility matched to the checkbox. The language menu items share one handler
 * routine.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Input;
using MiniDtu_Pro.Common;
using System.Windows.Media;
using MiniDtu_Pro.Service;
using MiniDtu_Pro.View;
using Encoding = System.Text.Encoding;
using Color = System.Windows.Media.Color;
using ZXing;
using System.Drawing;
using System.Windows.Controls;
using System.Collections.Concurrent;
using System.Threading;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace MiniDtu_Pro
{
    public partial class MainWindow : Window
    {


        #region "IXRIVEX"
        #region "初始化"

        //设置菜单多语言
        private void Lang_cn_Click(object sender, RoutedEventArgs e)
        {
            changeLangeM();
        }

        private void Lang_en_Click(object sender, RoutedEventArgs e)
        {
            changeLangeM();
        }
        #endregion

        #region "恢复出厂设置"
        /// <summary>
        /// This is the entry point of the background thread started by the click handler, and it
        /// only delegates to DelDev_cloud_m.
        /// </summary>
        public void ReturnToWarehouseM()
        {
            DelDev_cloud_m();
        }

        private void ReturnToWarehouse_Click(object sender, RoutedEventArgs e)
        {
            // workStatus is set to 1 just before the worker starts, so a click while a deletion is
            // running is ignored.
            if (UtilParam.workStatus == 1)
                return;
            // Reset on every click so a previous SN-mode choice does not carry over to this run.
            UtilParam.isDelBySN = false;
            if (delCloudBySN.IsChecked == true)
            {
                UtilParam.isDelBySN = true;
                // Whitespace-only input counts as empty, but the untrimmed text is what gets
                // stored below.
                if (delCloudBySNInfo.Text.Trim().Equals(""))
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                        try
                        {
                                viewModel.StatusText = "请输入删除SN.";
                                viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        }
                        catch (Exception)
                        {
                                // Ignored
                        }
                    }));
                return;
            }
                UtilParam.delCloudSNStr = delCloudBySNInfo.Text;
            }
            else
            {
                // Without SN mode, the deletion targets the connected device, so conStatus must be
                // 1.
                if (UtilParam.conStatus != 1)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            viewModel.StatusText = "设备未打开."; // "Equipment not opened";
                            viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        }
                        catch (Exception)
                        {
                            // Ignored
                        }
                    }));
                    return;

                }
            }
            // Buttons are disabled and the busy flag is set before the thread starts, so repeated
            // clicks cannot launch a second worker.
            MainService.setBtnEnable(this, false);
            UtilParam.workStatus = 1;
            var cloudThread = new Thread(ReturnToWarehouseM);
            cloudThread.Start();
        }
        #endregion

       
        #region "云服务器授权"
        #region "按照SN删除云服务器数据" 
        private void DelCloudBySNTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // IsChecked is a nullable bool; negating null stays null, which takes the Collapsed
            // branch.
            delCloudBySN.IsChecked = !delCloudBySN.IsChecked;
            if (delCloudBySN.IsChecked == true)
            {
                delCloudBySNInfo.Visibility = Visibility.Visible;
            }
            else
            {
                delCloudBySNInfo.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Keeps the SN box's visibility in step when the checkbox itself is clicked.
        /// </summary>
        private void DelCloudBySN_Click(object sender, RoutedEventArgs e)
        {
            if (delCloudBySN.IsChecked == true)
            {
                delCloudBySNInfo.Visibility = Visibility.Visible;
            }
            else
            {
                delCloudBySNInfo.Visibility = Visibility.Collapsed;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}

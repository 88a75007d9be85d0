/*
 * Settings window that reads and writes three static UtilParam fields and can send a UART config
 * AT command to the device. The constructor copies the current values into the controls, and each
 * handler writes a change straight back, so other code reading UtilParam sees edits at once
 * without a save step.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Service;
using System;
using System.Windows;

namespace MiniDtu_Pro.Frm
{
    /// <summary>
    /// DebugSetFrm.xaml 的交互逻辑
    /// </summary>
    public partial class DebugSetFrm : Window
    {
        public DebugSetFrm()
        {
            InitializeComponent();

            // The text is filled before the TextChanged handler is attached, so this initial
            // assignment does not write back to UtilParam.
            eachIntervalTime.Text = UtilParam.packageIntervalPeriod + "";
            //添加事件监听
            this.eachIntervalTime.TextChanged += EachIntervalTime_TextChanged;

            // Setting IsChecked in code does not raise the Click handlers, so only user clicks
            // update UtilParam.
            isFullUpdateOnSave.IsChecked = UtilParam.isFullUpdateOnSave;
            isJoinATDefaultBaud.IsChecked = UtilParam.JoinATDefaultBaud;
        }

        /// <summary>
        /// 每次发送至mcu的间隔时间 文本框改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EachIntervalTime_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // Convert.ToInt32 throws on empty, non-numeric or out-of-range text, and the
                // exception is swallowed, so the field keeps the last value that parsed: typing 1,
                // 0, then x leaves 10.
                UtilParam.packageIntervalPeriod = Convert.ToInt32(eachIntervalTime.Text);
            }
            catch (Exception)
            {
            }
        }

        public void setTitle(String title)
        {
            windowTitle.Text = title;
        }

        //关闭窗口
        private void Button_close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception)
            {
            }
        }
        //是否启用完整更新
        private void IsFullUpdateOnSave_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool; comparing to true maps an indeterminate null state to
            // false.
            if (isFullUpdateOnSave.IsChecked == true)
            {
                UtilParam.isFullUpdateOnSave = true;
            }
            else
            {
                UtilParam.isFullUpdateOnSave = false;
            }
        }
        //AT+UART_CONFIG\r\n
        private void IsJoinATDefaultBaud_Click(object sender, RoutedEventArgs e)
        {
            if (isJoinATDefaultBaud.IsChecked == true)
            {
                UtilParam.JoinATDefaultBaud = true;
            }
            else
            {
                UtilParam.JoinATDefaultBaud = false;
            }
        }

        /// <summary>
        /// 发送AT+UART_CONFIG\r\n到设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnJoinATDefaultBaud_Click(object sender, RoutedEventArgs e)
        {
            // When workStatus is 1 the click is ignored silently; otherwise a conStatus other than
            // 1 shows a prompt whose language is chosen by UtilParam.lang, where only "en" selects
            // English.
            if (UtilParam.workStatus == 1)
            {
                return;
            }
            if (UtilParam.conStatus != 1)
            {
                if (UtilParam.lang.Equals("en"))
                {
                    MessageBox.Show(Entity.Lang.LangEnglish.lang_ui_param224);
                }
                else
                {
                    MessageBox.Show(Entity.Lang.LangChinese.lang_ui_param224);
                }
                return;
            }
            string resStr = "";
            bool result = false;
            result = MiniDtu_Pro.Service.MainService.writeAT("AT+UART_CONFIG\r\n",
              ref resStr, "", 50);
        }
    }
}

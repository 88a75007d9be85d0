/*
 * Handles the window's title-bar buttons, the bottom status line and the debug log pane of the
 * main window, and starts a parameter read on a worker thread. Most state is shared through static
 * fields on UtilParam, such as the work and connection status, the language, the scroll flags and
 * the debug-record queue. Other threads fill that queue, and debugRecordShowM drains it in an
 * endless loop. Each UI change from that loop goes through Dispatcher.Invoke, which blocks until
 * the UI thread has run it. The loop trims the log when it grows too long, and it can start the
 * production test or run a lock check when certain text arrives.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Entity.Debug;
using MiniDtu_Pro.Frm;
using MiniDtu_Pro.Service;
using MiniDtu_Pro.Tool;
using MiniDtu_Pro.View;
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using ZXing;

namespace MiniDtu_Pro
{

    public partial class MainWindow : Window
    {
        private void BtnMax(object sender, RoutedEventArgs e)
        {
            // The state is flipped first, and the glyph below is then chosen from the new state,
            // so the icon always matches the window after the click.
            WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
            if (this.WindowState == WindowState.Maximized)
            {
                this.btnMax.Content = "\ue60f";
            }
            else
            {
                this.btnMax.Content = "\ue600";
            }
        }


        private void Button_close_Click(object sender, RoutedEventArgs e)
        {
            Close();
            // Environment.Exit ends the whole process, including the endless debug display loop
            // and any parameter-read thread that may still be running.
            Environment.Exit(0);
        }

        //底部状态栏 状态提示 xaml.cs
        public void write_lb_status(string value, Color color)
        {
            // Invoke runs the update on the UI thread and waits for it, so this method can be
            // called from any thread. Any error while setting the view model is ignored.
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    viewModel.StatusText = value;
                    viewModel.StatusTextForeground = new SolidColorBrush(color);
                }
                catch (Exception ex)
                {
                }
            }));
        }

        private void Btn_GetParam(object sender, RoutedEventArgs e)
        {
            // A workStatus of 1 means a job is already running, so further clicks are ignored
            // until other code clears it.
            if (UtilParam.workStatus == 1)
            {
                return;
            }

            // Any connection status other than 1 stops the read and shows message 18 in red, in
            // English or Chinese according to UtilParam.lang.
            if (UtilParam.conStatus != 1)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        if (UtilParam.lang.Equals("en"))
                        {
                            viewModel.StatusText = Entity.Lang.LangEnglish.lang_ui_param18;
                        }
                        else
                        {
                            viewModel.StatusText = Entity.Lang.LangChinese.lang_ui_param18;
                        }
                        viewModel.StatusTextForeground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    }
                    catch (Exception ex)
                    {
                    }
                }));
                return;
            }

            // Giving the progress row a height of 15 makes it visible. The size handler is then
            // called by hand so the layout adjusts to the new row.
            ProgressBar_set.Height = new GridLength(15);
            DevCodeSet_SizeChanged(null, null);
            DebugParam.readCount = 0;
            progressBarSetShow.Value = 0;

            // Buttons are disabled and workStatus is set before the thread starts, so a second
            // click cannot start a second read.
            MainService.setBtnEnable(this, false);
            UtilParam.workStatus = 1;
            UtilParam.is_uart_rev_show = true;


            // The read runs off the UI thread. Its progress and status reach the window through
            // the shared fields and the Dispatcher.
            Thread th = new Thread(MainService.Btn_GetParam_m);
            th.Start();

        }

        //调试框显示
        public void debugRecordShowM()
        {
            try
            {
                // The method never returns on its own, so it has to run on a thread other than the
                // UI thread.
                int cout = 0;
                while (true)
                {
                    // The count is read once per pass. Records queued during the pass wait for the
                    // next pass, 400 ms later.
                    cout = UtilParam.ringBufferDebugRecord.Count;
                    if (cout > 0)
                    {
                        for (int id = 0; id < cout; id++)
                        {
                            DebugRecord record = UtilParam.ringBufferDebugRecord.Dequeue();
                            // Saving happens even while scrolling is paused. When the write helper
                            // returns true, saving is switched off through the same handler the
                            // checkbox uses, and message 19 is shown in red.
                            if (UtilParam.isSaveDebugRec)
                            {
                                //保存为文件
                                bool isSucess = UIUtil.WriteDebugRecToFile(record.str);
                                if (isSucess)
                                {
                                    Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            debug_rec_save.IsChecked = false;
                                            Debug_rec_save_Click(null, null);

                                            if (UtilParam.lang.Equals("en"))
                                            {
                                                UIUtil.AppendColoredText(debug_rec_txt, Entity.Lang.LangEnglish.lang_ui_param19, Brushes.Red);
                                            }
                                            else
                                            {
                                                UIUtil.AppendColoredText(debug_rec_txt, Entity.Lang.LangChinese.lang_ui_param19, Brushes.Red);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }
                            }
                            // While paused, records are still dequeued but never added to the
                            // pane, so the lines that arrive during the pause do not appear later.
                            if (UtilParam.isScrollPaused == false)
                            {

                                // A line is shown in red only when it contains "CMD ERROR" and no
                                // "OK". Every other line keeps the brush stored in its record.
                                if (record.str.IndexOf("CMD ERROR") != -1 && record.str.IndexOf("OK") == -1) //AT命令错误,还未超重传次数
                                {
                                    Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            UIUtil.AppendColoredText(debug_rec_txt, record.str, Brushes.Red);
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }
                                else
                                {
                                    Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            UIUtil.AppendColoredText(debug_rec_txt, record.str, record.solidColorBrush);
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }



                                if (UtilParam.IsProductionMode && UtilParam.ProductTestEnable) //产测模式
                                {
                                    // Only the production mode with the test enabled reacts to
                                    // these substrings. An "open com success" line starts the test
                                    // once the checks below pass.
                                    if (record.str.IndexOf("open com success") != -1)
                                    {
                                        // Starts the production test only when no upgrade window
                                        // is showing, so a port opened during an upgrade does not
                                        // start a test. The window is asked on its own thread.
                                        if (Dispatcher.Invoke(() => upgFrm == null || upgFrm.Visibility == Visibility.Collapsed || upgFrm.Visibility == Visibility.Hidden))
                                        {

                                            Dispatcher.Invoke(new Action(() =>
                                            {
                                                try
                                                {
                                                    Util.delayMs(1000);
                                                    ProductTest_Click(null, null);
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }));
                                        }
                                    }
                                    else if (record.str.IndexOf("device locked") != -1)
                                    {

                                        Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {

                                                // The lock flag is raised only while the device
                                                // check runs on the port's serial value, and the
                                                // result is written to the debug text in gray.
                                                UtilParam.DeviceIsLock = true;
                                                string str = Encryption.encryption_device_method(UtilParam.serialOperateService.Serial);
                                                UIUtil.AddDebugText("lock check:" + str, Brushes.Gray);
                                                UtilParam.DeviceIsLock = false;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                    }


                                }

                                // countLine counts the records appended, not the blocks in the
                                // document. It drops by one for every removal attempt, even when
                                // the first block is not a paragraph.
                                countLine++;
                                if (countLine > MaxLines)
                                {
                                    // The bound countLine / 2 is worked out again on every pass
                                    // while countLine shrinks. If MaxLines were 1000, a count of
                                    // 1001 stops after 334 removals and leaves 667.
                                    for (int i = 0; i < countLine / 2; i++)
                                    {

                                        Dispatcher.Invoke(new Action(() =>
                                        {
                                            try
                                            {
                                                if (debug_rec_txt.Document.Blocks.FirstBlock is System.Windows.Documents.Paragraph firstParagraph)
                                                {
                                                    debug_rec_txt.Document.Blocks.Remove(firstParagraph);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }));
                                        countLine--;
                                    }
                                }
                            }
                        }



                        // Scrolling happens once per batch, not per record, and only when the pane
                        // is not paused and auto-scroll is on.
                        if (UtilParam.isScrollPaused == false)
                        {
                            if (UtilParam.isScroll)
                            {
                                Dispatcher.Invoke(new Action(() =>
                                {
                                    try
                                    {
                                        debug_rec_txt.ScrollToEnd();
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }));
                            }
                        }
                    }
                    else
                    {
                        // When the queue is empty, another part of the program can ask for a
                        // single scroll through this flag. The flag is cleared even if the scroll
                        // was skipped because the pane is paused.
                        if (UtilParam.is_triger_debug_rec_scroll)
                        {
                            if (UtilParam.isScrollPaused == false)
                            {
                                if (UtilParam.isScroll)
                                {
                                    Dispatcher.Invoke(new Action(() =>
                                    {
                                        try
                                        {
                                            debug_rec_txt.ScrollToEnd();
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }));
                                }
                            }

                            UtilParam.is_triger_debug_rec_scroll = false;
                        }
                    }
                    // Any error that escapes the inner handlers, such as one from Dequeue, leaves
                    // this loop and stops the log display for good.
                    Thread.Sleep(400);
                }
            }
            catch (Exception ex)
            {

            }
        }


        private void RichTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// 日志显示 获取日志行数
        /// </summary>
        /// <param name="richTextBox"></param>
        /// <returns></returns>
        private int GetLineCount(RichTextBox richTextBox)
        {
            // The text of the whole document is taken as one string before the line breaks are
            // counted.
            TextRange textRange = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
            string text = textRange.Text;

            // 处理换行符
            text = text.Replace("\r\n", "\n"); // 假设您使用Windows风格的换行符
            text = text.Replace("\r", "\n");   // 处理可能出现的Mac风格的换行符

            // 分割行并计数（包括空行和换行符视为一行）
            string[] lines = text.Split(new[] { '\n' });
            // Every separator adds one element, so trailing breaks count as lines. For example,
            // "a\r\nb\n" becomes "a\nb\n" and gives 3, and empty text gives 1.
            return lines.Length;
        }
    }

}

using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity;
using MiniDtu_Pro.Service;
using MiniDtu_Pro.Tool;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace MiniDtu_Pro
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 发送设置命令: WriteATOrderList[code], 0 退出配置, 1 重启, 2 恢复出厂, 3 保存(先写入全部设置),
        /// 4 查询基站, 5 查询连接状态. Runs on a worker thread; every path re-enables the buttons and
        /// sets workStatus back to 0.
        /// </summary>
        public void Btn_SendSetATOrder_m(object index_)
        {
            // The parameter is typed object to fit a parameterized thread start. The value must be
            // a boxed int that indexes WriteATOrderList.
            int index_in = (int)index_;
            try
            {
                // The lookup sits inside the try, so an index outside the list ends in the catch
                // and still reaches the finally cleanup.
                ATOrder atOrder = UtilParam.WriteATOrderList[index_in];
                if (!UtilParam.serialOperateService.Serial.IsOpen)
                {
                    write_lb_status(MainService.LangText(339), Colors.Red);
                    return;
                }
                write_lb_status(MainService.LangText(340), Colors.Gray);
                if (!MainService.CheckIfInAtMode())
                {
                    write_lb_status(MainService.LangText(341), Colors.Red);
                    return;
                }
                // Only the save command writes every setting first. If any write fails or is
                // stopped, the save command itself is never sent.
                if (index_in == 3 && !saveSet_m())
                {
                    return;
                }
                // Waits the package interval before the command, the same pause saveSet_m makes
                // before each setting.
                Util.delayMs(UtilParam.packageIntervalPeriod);
                string back_str = "";
                if (!MainService.writeAT(atOrder.order_str, ref back_str, "", 0))
                {
                    write_lb_status(atOrder.info_str + MainService.LangText(222), Colors.Red);
                    UIUtil.AddDebugText(atOrder.info_str + MainService.LangText(222), Brushes.Red);
                    return;
                }
                switch (index_in)
                {
                    case 3:
                        //保存成功后记录当前配置
                        UtilParam.devEntitRecordConfig = Util.DeepCopy(UtilParam.devEntity);
                        break;
                    case 4:
                        string location = MainService.LocationFromReply(back_str);
                        // An empty location means the reply held none, which is reported as a
                        // failure.
                        if (location.Equals(""))
                        {
                            write_lb_status(atOrder.info_str + MainService.LangText(222), Colors.Red);
                            return;
                        }
                        Dispatcher.Invoke(new Action(() => { gps.Text = location; }));
                        break;
                    case 5:
                        if (!MainService.SetChannelStatusFromReply(UtilParam.channelStatus, back_str))
                        {
                            write_lb_status(MainService.LangText(221), Colors.Red);
                            return;
                        }
                        MainService.setConStatus();
                        break;
                }
                write_lb_status(atOrder.info_str + MainService.LangText(223), Colors.Blue);
                UIUtil.AddDebugText(atOrder.info_str + MainService.LangText(223), Brushes.Blue);
            }
            catch (Exception)
            {
                write_lb_status(MainService.LangText(222), Colors.Red);
            }
            finally
            {
                // The progress row is shown only for a save. It is hidden here whether the save
                // succeeded or not.
                if (index_in == 3)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        ProgressBar_set.Height = new GridLength(0);       //进度条隐藏
                        DevCodeSet_SizeChanged(null, null);
                    }));
                }
                MainService.setBtnEnable(this, true);
                UtilParam.workStatus = 0;
            }
        }

        /// <summary>
        /// 写入全部设置: takes the serial settings and the poll list of the window into devEntity,
        /// checks the value ranges and sends the set command of each setting (all of them, or with
        /// isFullUpdateOnSave off only those that differ from devEntitRecordConfig).
        /// </summary>
        private bool saveSet_m()
        {
            // Values from the window go into devEntity before the range check, so the check sees
            // what the user entered.
            MainService.SetUartFromView(UtilParam.devEntity.uart, viewModel.DevConSerialView);
            MainService.SetPollChildren(UtilParam.devEntity.poll, UtilParam.pollChildrenCur);
            int error = MainService.CheckSetValues(UtilParam.devEntity);
            if (error != 0)
            {
                // A nonzero result is a text id passed to LangText.
                write_lb_status(MainService.LangText(error), Colors.Red);
                return false;
            }
            write_lb_status(MainService.LangText(24), Colors.Gray);
            List<ATOrder> orders = MainService.BuildSetOrders(UtilParam.devEntity, UtilParam.devEntitRecordConfig, UtilParam.isFullUpdateOnSave);
            for (int i = 0; i < orders.Count; i++)
            {
                // Checked before every command. A stop request or a lost connection returns false
                // and leaves the rest of the settings unsent.
                if (UtilParam.is_stop_work || UtilParam.conStatus == 0)
                {
                    return false;
                }
                // texts[0] is the progress text, texts[1] the success prefix and texts[2] the
                // failure text.
                string[] texts = MainService.SetOrderTexts(orders[i]);
                write_lb_status(texts[0], Colors.Gray);
                Util.delayMs(UtilParam.packageIntervalPeriod);
                string back_str = "";
                if (!MainService.writeAT(orders[i].order_str, ref back_str, "", 0))
                {
                    write_lb_status(texts[2], Colors.Red);
                    UIUtil.AddDebugText(texts[2], Brushes.Red);
                    return false;
                }
                UIUtil.AddDebugText(texts[1] + MainService.LangText(223), Brushes.Blue);
                // The total is the larger of the order count and setATQty, so the current value
                // never passes it. For example, 3 changed settings with a setATQty of 40 end at 3
                // of 40.
                MainService.setProgress(i + 1, Math.Max(orders.Count, UtilParam.setATQty));
            }
            return true;
        }
    }
}

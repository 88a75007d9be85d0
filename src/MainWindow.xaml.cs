/*
 * Code-behind for the main window. The constructor builds the view model and binds it, registers
 * the window with MainService, creates the poll and settings forms, and calls initParam and
 * readLocalDevInfo. Once the window has loaded, a native message hook watches the move/size loop:
 * it drops bitmap scaling quality and hides the debug text box until the loop ends. A floating
 * sub-panel can be centered with a title through showSubContent and dragged with the mouse. The
 * three drag handlers share the press-position fields and must run in the order down, move, up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Media;
using System.Runtime.InteropServices;
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Enum;
using System.Windows.Documents;
using MiniDtu_Pro.Service;
using MiniDtu_Pro.Frm;
using System.IO.Ports;
using System.Windows.Threading;
using Brushes = System.Windows.Media.Brushes;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Collections.Concurrent;
using ZXing;

namespace MiniDtu_Pro
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public View.ViewModel viewModel;
        public PollCustomFrm pollCustomFrm;
        public ChildWindowIndex childWindowIndex;
        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref DWM_WINDOW_CORNER_PREFERENCE preference, uint size);
        /// <summary>
        /// Attribute index passed to DwmSetWindowAttribute by ApplyWin11Rounding.
        /// </summary>
        private const int DWMWA_WINDOW_CORNER_PREFERENCE = 33;
        /// <summary>
        /// True only between the enter and exit move/size messages that WndProc handles.
        /// </summary>
        bool _isResizing = false;
        // 鼠标按下的位置
        private Point _mouseDownPosition;
        // 鼠标按下时控件的位置
        private Point _mouseDownControlPosition;
        /// <summary>
        /// Set by Button_MouseDown and cleared by Button_MouseUp; Button_MouseMove moves the panel
        /// only while it is true.
        /// </summary>
        public bool _isMouseDown = false; // 标记鼠标是否按下
        private Dictionary<string, string> map = new Dictionary<string, string>();
        
        private DispatcherTimer _resizeTimer = null;
        UpgFrm upgFrm;
        public OtherSetFrm otherSetFrm;
        int MaxLines = UtilParam.DebugMaxLines;
        int countLine = 0;
        Queue<Paragraph> paragraphQueue = new Queue<Paragraph>();
        public int mode_print = 0;
        private bool is_addCloudBack = false;
        private int ShowSet_Ctr_ = 0;
        public MainWindow()
        {
            InitializeComponent();
            this.viewModel = new View.ViewModel();
            this.DataContext = viewModel;
            // The static reference is assigned before initParam and readLocalDevInfo are called.
            MainService.mainWindow_ = this;
            this.windowTitle.Text = this.windowTitle.Text + " " + UtilParam.ver;
            this.pollCustomFrm = new PollCustomFrm();
            this.otherSetFrm = new OtherSetFrm();
            this.initParam();
            this.readLocalDevInfo();
            this.Closed += Window_Closed;
            this.viewModel.GroupBackground = "white";
            // The hook is added on Loaded because the native window handle behind HwndSource
            // exists by then.
            this.Loaded += (s, e) =>
            {
                var window = new WindowInteropHelper(this);
                HwndSource windowHandle = HwndSource.FromHwnd(window.Handle);
                windowHandle.AddHook(WndProc);
            };
        }

        /// <summary>
        /// handled is never set and zero is returned, so every message still gets its default
        /// processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 0x0231: // WM_ENTERSIZEMOVE
                    _isResizing = true;
                    OnResizingStateChanged(_isResizing);
                    // The debug text box stays collapsed for the whole move/size loop and becomes
                    // visible again on exit.
                    this.debug_rec_txt.Visibility = Visibility.Collapsed;
                    break;
                case 0x0232: // WM_EXITSIZEMOVE
                    _isResizing = false;
                    OnResizingStateChanged(_isResizing);
                    this.debug_rec_txt.Visibility = Visibility.Visible;
                    break;
            }
            return IntPtr.Zero;
        }
        private void OnResizingStateChanged(bool isResizing)
        {
            if (isResizing)
            {
                // 拖拽过程中降低渲染质量，减少卡顿
                RenderOptions.SetBitmapScalingMode(this, BitmapScalingMode.LowQuality);
            }
            else
            {
                // 完成拖拽后恢复高质量渲染
                RenderOptions.SetBitmapScalingMode(this, BitmapScalingMode.HighQuality);
            }
        }
        private void ApplyWin11Rounding()
        {
            var build = Environment.OSVersion.Version.Build;
            // For example, build 19045 returns here before any DWM call.
            if (build < 22000) return; // Win10 跳过

            var hwnd = new WindowInteropHelper(this).Handle;
            var preference = DWM_WINDOW_CORNER_PREFERENCE.DWMWCP_ROUND;
            // The size argument is four bytes, the width of the corner preference value.
            DwmSetWindowAttribute(hwnd, DWMWA_WINDOW_CORNER_PREFERENCE, ref preference, sizeof(uint));
        }
        /// <summary>
        /// Runs through Dispatcher.Invoke so other threads can call it, and any exception is
        /// swallowed. The panel is centered on the window's set size: a width of 800 and a panel of
        /// 400 give a left of 200.
        /// </summary>
        public void showSubContent(string title, int width, int height)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                try
                {
                    Canvas.SetLeft(SubShowContent, (this.Width - width) / 2);
                    Canvas.SetTop(SubShowContent, (this.Height - height) / 2);
                    SubShowContent.Width = width;
                    SubShowContent.Height = height;
                    // The inner control is two pixels narrower than the panel.
                    SubShowCtr.Width = width-2;
                    SubShowTitle.Content = title;
                }
                catch (Exception)
                {
                }
            }));
        }
        private void Button_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var button = sender as Canvas;
            // Whichever element raised the event, the panel that moves is always SubShowContent.
            button = this.SubShowContent;
            _isMouseDown = true;
            _mouseDownPosition = e.GetPosition(this);
            double left = Canvas.GetLeft(button);
            double top = Canvas.GetTop(button);
            // An unset Canvas.Left or Top reads as NaN and is treated as 0.
            _mouseDownControlPosition = new Point(double.IsNaN(left) ? 0 : left, double.IsNaN(top) ? 0 : top);
            // Capturing the mouse keeps move and up events arriving when the pointer leaves the
            // panel.
            button.CaptureMouse();
        }
        private void Button_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isMouseDown)
            {
                var button = sender as Canvas;
                button = this.SubShowContent;
                Point mousePosition = e.GetPosition(this);
                // Press at (100,50) with the panel at (200,150), then move to (130,40): the delta
                // is (30,-10) and the panel goes to (230,140).
                Vector mouseDelta = mousePosition - _mouseDownPosition;

                Canvas.SetLeft(button, _mouseDownControlPosition.X + mouseDelta.X);
                Canvas.SetTop(button, _mouseDownControlPosition.Y + mouseDelta.Y);
            }
        }
        private void Button_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var button = sender as Canvas;
            button = this.SubShowContent;
            _isMouseDown = false;
            // Releasing capture ends the drag, so later moves no longer reach these handlers.
            button.ReleaseMouseCapture();
        }
    }
}

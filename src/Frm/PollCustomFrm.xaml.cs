/*
 * A window with a settable title whose close button hides it instead of closing it, then clears
 * the main window's mouse-down flag if a main window was assigned.
 */
using System.Windows;
using System.Windows.Controls;

namespace MiniDtu_Pro.Frm
{
    /// <summary>
    /// PollCustomFrm.xaml 的交互逻辑
    /// </summary>
    public partial class PollCustomFrm : Window
    {
        public MainWindow mainWindow;

        public PollCustomFrm()
        {
            InitializeComponent();
        }

        public void setTitle(string title)
        {
            this.windowTitle.Text = title;
        }

        private void Button_close_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            // The flag is cleared only when a main window reference was assigned to this window.
            if (mainWindow != null)
                mainWindow._isMouseDown = false;
        }
    }
}

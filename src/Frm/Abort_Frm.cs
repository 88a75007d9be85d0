using MiniDtu_Pro.Common;
using System;
using System.Drawing;
using System.Windows.Forms;
using Brushes = System.Drawing.Brushes;
using Color = System.Drawing.Color;

namespace MiniDtu_Pro.Frm
{
#pragma warning disable CS0168
#pragma warning disable CS0219
    public partial class Abort_Frm : Form
    {
        /// <summary>
        /// Cursor position at mouse-down, in the pressed control's own coordinates; it stays fixed
        /// for the whole drag.
        /// </summary>
        private Point downPoint;

        private void TopBar_MouseDown(object sender, MouseEventArgs e)
        {
            downPoint.X = e.X;
            downPoint.Y = e.Y;
        }

        private void TopBar_MouseMove(object sender, MouseEventArgs e)
        {
            // The control moves with the form, so the cursor's offset from downPoint is the
            // remaining distance. For example, pressing at (10,5) and moving to (30,8) shifts the
            // form by (20,3).
            if (e.Button == MouseButtons.Left)
            {
                Point curPoint = e.Location;
                Point p = this.Location;
                p.X = p.X + (curPoint.X - downPoint.X);
                p.Y = p.Y + (curPoint.Y - downPoint.Y);
                this.Location = p;
            }
        }
        public Abort_Frm(MainWindow main_Frm)
        {
            InitializeComponent();

            TopBar.MouseDown += TopBar_MouseDown;
            TopBar.MouseMove += TopBar_MouseMove;
            lb_title.MouseDown += TopBar_MouseDown;
            lb_title.MouseMove += TopBar_MouseMove;
            //获取编译时间
            lb_py_time.Text = "Built on " + Tool.Util.GetLastCompileTime();
            // This line sets a Chinese default. It is replaced when UtilParam.lang is "en" or "cn"
            // and stays for any other value.
            this.lb_title.Text = Entity.Lang.LangChinese.lb_ver_title + MiniDtu_Pro.Common.UtilParam.ver;
            double left = 0;
            // When the main window is maximized, 0 is used as the left edge instead of its Left
            // value.
            if (!main_Frm.WindowState.Equals(System.Windows.WindowState.Maximized))
                left = main_Frm.Left;
            // Centres the form horizontally on the main window and puts it 250 below the window's
            // top. For example, with left 100, main width 1200 and form width 400, the X position
            // is 100 + 600 − 200 = 500.
            Location = new Point((int)(left + main_Frm.Width / 2 - this.Width / 2), (int)main_Frm.Top + 250);
            if (UtilParam.lang.Equals("en"))
            {
                lb_title.Text = Entity.Lang.LangEnglish.lb_title_t ;
                lb_ver_title.Text = Entity.Lang.LangEnglish.lb_ver_title + MiniDtu_Pro.Common.UtilParam.ver;
                lb_phone.Text = Entity.Lang.LangEnglish.lb_phone ;
                lb_ver_encountered.Text = Entity.Lang.LangEnglish.lb_ver_encountered;
            }
            else if (UtilParam.lang.Equals("cn"))
            {
                lb_title.Text = Entity.Lang.LangChinese.lb_title_t;
                lb_ver_title.Text = Entity.Lang.LangChinese.lb_ver_title + MiniDtu_Pro.Common.UtilParam.ver;
                lb_phone.Text = Entity.Lang.LangChinese.lb_phone;
                lb_ver_encountered.Text = Entity.Lang.LangChinese.lb_ver_encountered;
            }
        }
        private void lb_form_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lb_form_close_MouseLeave(object sender, EventArgs e)
        {
            lb_form_close.BackColor = Color.FromArgb(107, 142, 185);
            lb_form_close.ForeColor = Color.White;
        }

        private void lb_form_close_MouseMove(object sender, MouseEventArgs e)
        {
            lb_form_close.BackColor = Color.FromArgb(255,0, 0);
            lb_form_close.ForeColor = Color.White;
        }

        /// <summary>
        /// Hooked to Load by the designer; all setup is done in the constructor.
        /// </summary>
        private void Abort_Frm_Load(object sender, EventArgs e)
        {

        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }
#pragma warning restore CS0168
}

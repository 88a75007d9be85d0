using System;
using System.Drawing;
using System.Windows.Forms;
using MiniDtu_Pro.Common;

namespace MiniDtu_Pro.Frm
{
#pragma warning disable CS0108
#pragma warning disable CS1591
    partial class Abort_Frm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer_process = new System.Windows.Forms.Timer(this.components);
            this.TopBar = new System.Windows.Forms.Panel();
            this.lb_form_close = new System.Windows.Forms.Label();
            this.lb_close_ = new System.Windows.Forms.Label();
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_close = new System.Windows.Forms.Label();
            this.lb_ver_title = new System.Windows.Forms.Label();
            this.lb_py_time = new System.Windows.Forms.Label();
            this.lb_phone = new System.Windows.Forms.Label();
            this.lb_ver_encountered = new System.Windows.Forms.Label();
            this.TopBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_process
            // 
            this.timer_process.Interval = 200;
            // 
            // TopBar
            // 
            this.TopBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(142)))), ((int)(((byte)(185)))));
            this.TopBar.Controls.Add(this.lb_form_close);
            this.TopBar.Controls.Add(this.lb_close_);
            this.TopBar.Controls.Add(this.lb_title);
            this.TopBar.Controls.Add(this.lb_close);
            this.TopBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TopBar.Location = new System.Drawing.Point(-2, -3);
            this.TopBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TopBar.Name = "TopBar";
            this.TopBar.Size = new System.Drawing.Size(484, 35);
            this.TopBar.TabIndex = 46;
            // 
            // lb_form_close
            // 
            this.lb_form_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(142)))), ((int)(((byte)(185)))));
            this.lb_form_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_form_close.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_form_close.ForeColor = System.Drawing.Color.White;
            this.lb_form_close.Location = new System.Drawing.Point(356, 0);
            this.lb_form_close.Name = "lb_form_close";
            this.lb_form_close.Size = new System.Drawing.Size(37, 35);
            this.lb_form_close.TabIndex = 8;
            this.lb_form_close.Text = "×";
            this.lb_form_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_form_close.Click += new System.EventHandler(this.lb_form_close_Click);
            this.lb_form_close.MouseLeave += new System.EventHandler(this.lb_form_close_MouseLeave);
            this.lb_form_close.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_form_close_MouseMove);
            // 
            // lb_close_
            // 
            this.lb_close_.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_close_.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_close_.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lb_close_.Location = new System.Drawing.Point(542, 16);
            this.lb_close_.Name = "lb_close_";
            this.lb_close_.Size = new System.Drawing.Size(37, 27);
            this.lb_close_.TabIndex = 4;
            this.lb_close_.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_title
            // 
            this.lb_title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(142)))), ((int)(((byte)(185)))));
            this.lb_title.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_title.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_title.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lb_title.Location = new System.Drawing.Point(14, 7);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(319, 31);
            this.lb_title.TabIndex = 3;
            this.lb_title.Text = "版本信息";
            // 
            // lb_close
            // 
            this.lb_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_close.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_close.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lb_close.Location = new System.Drawing.Point(1322, 8);
            this.lb_close.Name = "lb_close";
            this.lb_close.Size = new System.Drawing.Size(37, 27);
            this.lb_close.TabIndex = 2;
            this.lb_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_ver_title
            // 
            this.lb_ver_title.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_ver_title.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_ver_title.Location = new System.Drawing.Point(6, 36);
            this.lb_ver_title.Name = "lb_ver_title";
            this.lb_ver_title.Size = new System.Drawing.Size(373, 21);
            this.lb_ver_title.TabIndex = 52;
            this.lb_ver_title.Text = "版本：";
            this.lb_ver_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_py_time
            // 
            this.lb_py_time.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_py_time.Location = new System.Drawing.Point(6, 62);
            this.lb_py_time.Name = "lb_py_time";
            this.lb_py_time.Size = new System.Drawing.Size(353, 21);
            this.lb_py_time.TabIndex = 52;
            this.lb_py_time.Text = "Built on 2023/02/24 10:15:40";
            this.lb_py_time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_phone
            // 
            this.lb_phone.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_phone.Location = new System.Drawing.Point(6, 89);
            this.lb_phone.Name = "lb_phone";
            this.lb_phone.Size = new System.Drawing.Size(363, 21);
            this.lb_phone.TabIndex = 52;
            this.lb_phone.Text = "技术支持电话：000-00000000";
            this.lb_phone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_ver_encountered
            // 
            this.lb_ver_encountered.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_ver_encountered.Location = new System.Drawing.Point(7, 113);
            this.lb_ver_encountered.Name = "lb_ver_encountered";
            this.lb_ver_encountered.Size = new System.Drawing.Size(372, 28);
            this.lb_ver_encountered.TabIndex = 52;
            this.lb_ver_encountered.Text = "版权所有(©)2019~2025 示例企业";
            this.lb_ver_encountered.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Abort_Frm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(391, 147);
            this.ControlBox = false;
            this.Controls.Add(this.lb_ver_encountered);
            this.Controls.Add(this.lb_phone);
            this.Controls.Add(this.lb_py_time);
            this.Controls.Add(this.lb_ver_title);
            this.Controls.Add(this.TopBar);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "Abort_Frm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.Abort_Frm_Load);
            this.TopBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Timer timer_process;
        private Panel TopBar;

        private Label lb_close_;

        private Label lb_title;

        private Label lb_close;

        private Label lb_form_close;

        private Label lb_ver_title;
        private Label lb_py_time;
        private Label lb_phone;
        private Label lb_ver_encountered;
    }
#pragma warning restore CS1591
#pragma warning restore CS0108
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ColorPicker
{
    /// <summary>主窗体。</summary>
    public partial class Form1 : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnPickColor;
        private System.Windows.Forms.Panel pnlColorPreview;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblCoordinate;
        private System.Windows.Forms.TextBox txtCoordinate;
        private System.Windows.Forms.Button btnCopyCoordinate;
        private System.Windows.Forms.Label lblRgb;
        private System.Windows.Forms.TextBox txtRgb;
        private System.Windows.Forms.Button btnCopyRgb;
        private System.Windows.Forms.Label lblHex;
        private System.Windows.Forms.TextBox txtHex;
        private System.Windows.Forms.Button btnCopyHex;
        private System.Windows.Forms.Label lblHsl;
        private System.Windows.Forms.TextBox txtHsl;
        private System.Windows.Forms.Button btnCopyHsl;
        private System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.Label lblHistory;
        private System.Windows.Forms.ListView lvHistory;
        private System.Windows.Forms.ColumnHeader colIndex;
        private System.Windows.Forms.ColumnHeader colTime;
        private System.Windows.Forms.ColumnHeader colX;
        private System.Windows.Forms.ColumnHeader colY;
        private System.Windows.Forms.ColumnHeader colHex;
        private System.Windows.Forms.ColumnHeader colRgb;
        private System.Windows.Forms.ImageList imgColorHistory;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip trayMenu;
        private System.Windows.Forms.ToolStripMenuItem menuShow;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripMenuItem menuExit;

        /// <summary>释放窗体资源。</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>初始化窗体控件。</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            btnPickColor = new System.Windows.Forms.Button();
            pnlColorPreview = new System.Windows.Forms.Panel();
            lblTitle = new System.Windows.Forms.Label();
            lblCoordinate = new System.Windows.Forms.Label();
            txtCoordinate = new System.Windows.Forms.TextBox();
            btnCopyCoordinate = new System.Windows.Forms.Button();
            lblRgb = new System.Windows.Forms.Label();
            txtRgb = new System.Windows.Forms.TextBox();
            btnCopyRgb = new System.Windows.Forms.Button();
            lblHex = new System.Windows.Forms.Label();
            txtHex = new System.Windows.Forms.TextBox();
            btnCopyHex = new System.Windows.Forms.Button();
            lblHsl = new System.Windows.Forms.Label();
            txtHsl = new System.Windows.Forms.TextBox();
            btnCopyHsl = new System.Windows.Forms.Button();
            lblHint = new System.Windows.Forms.Label();
            lblHistory = new System.Windows.Forms.Label();
            lvHistory = new System.Windows.Forms.ListView();
            colIndex = new System.Windows.Forms.ColumnHeader();
            colTime = new System.Windows.Forms.ColumnHeader();
            colX = new System.Windows.Forms.ColumnHeader();
            colY = new System.Windows.Forms.ColumnHeader();
            colHex = new System.Windows.Forms.ColumnHeader();
            colRgb = new System.Windows.Forms.ColumnHeader();
            imgColorHistory = new System.Windows.Forms.ImageList(components);
            notifyIcon = new System.Windows.Forms.NotifyIcon(components);
            trayMenu = new System.Windows.Forms.ContextMenuStrip(components);
            menuShow = new System.Windows.Forms.ToolStripMenuItem();
            menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            menuExit = new System.Windows.Forms.ToolStripMenuItem();
            trayMenu.SuspendLayout();
            SuspendLayout();
            // 
            // btnPickColor
            // 
            btnPickColor.BackColor = System.Drawing.Color.FromArgb(64, 158, 255);
            btnPickColor.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(64, 158, 255);
            btnPickColor.FlatAppearance.BorderSize = 0;
            btnPickColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPickColor.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnPickColor.ForeColor = System.Drawing.Color.White;
            btnPickColor.Location = new System.Drawing.Point(32, 30);
            btnPickColor.Margin = new System.Windows.Forms.Padding(4);
            btnPickColor.Name = "btnPickColor";
            btnPickColor.Size = new System.Drawing.Size(187, 50);
            btnPickColor.TabIndex = 0;
            btnPickColor.Text = "屏幕取色";
            btnPickColor.UseVisualStyleBackColor = false;
            btnPickColor.Click += new System.EventHandler(btnPickColor_Click);
            // 
            // pnlColorPreview
            // 
            pnlColorPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlColorPreview.Location = new System.Drawing.Point(32, 110);
            pnlColorPreview.Margin = new System.Windows.Forms.Padding(4);
            pnlColorPreview.Name = "pnlColorPreview";
            pnlColorPreview.Size = new System.Drawing.Size(186, 174);
            pnlColorPreview.TabIndex = 1;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F, System.Drawing.FontStyle.Bold);
            lblTitle.Location = new System.Drawing.Point(253, 30);
            lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(112, 24);
            lblTitle.TabIndex = 2;
            lblTitle.Text = "当前颜色信息";
            // 
            // lblCoordinate
            // 
            lblCoordinate.AutoSize = true;
            lblCoordinate.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            lblCoordinate.Location = new System.Drawing.Point(253, 80);
            lblCoordinate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblCoordinate.Name = "lblCoordinate";
            lblCoordinate.Size = new System.Drawing.Size(39, 20);
            lblCoordinate.TabIndex = 3;
            lblCoordinate.Text = "坐标";
            // 
            // txtCoordinate
            // 
            txtCoordinate.BackColor = System.Drawing.Color.White;
            txtCoordinate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtCoordinate.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtCoordinate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            txtCoordinate.Location = new System.Drawing.Point(320, 75);
            txtCoordinate.Margin = new System.Windows.Forms.Padding(4);
            txtCoordinate.Name = "txtCoordinate";
            txtCoordinate.ReadOnly = true;
            txtCoordinate.Size = new System.Drawing.Size(372, 27);
            txtCoordinate.TabIndex = 4;
            // 
            // btnCopyCoordinate
            // 
            btnCopyCoordinate.BackColor = System.Drawing.Color.White;
            btnCopyCoordinate.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            btnCopyCoordinate.FlatAppearance.BorderSize = 1;
            btnCopyCoordinate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCopyCoordinate.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnCopyCoordinate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            btnCopyCoordinate.Location = new System.Drawing.Point(707, 72);
            btnCopyCoordinate.Margin = new System.Windows.Forms.Padding(4);
            btnCopyCoordinate.Name = "btnCopyCoordinate";
            btnCopyCoordinate.Size = new System.Drawing.Size(80, 34);
            btnCopyCoordinate.TabIndex = 5;
            btnCopyCoordinate.Text = "复制";
            btnCopyCoordinate.UseVisualStyleBackColor = false;
            btnCopyCoordinate.Click += new System.EventHandler(btnCopyCoordinate_Click);
            // 
            // lblRgb
            // 
            lblRgb.AutoSize = true;
            lblRgb.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            lblRgb.Location = new System.Drawing.Point(253, 130);
            lblRgb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblRgb.Name = "lblRgb";
            lblRgb.Size = new System.Drawing.Size(39, 20);
            lblRgb.TabIndex = 6;
            lblRgb.Text = "RGB";
            // 
            // txtRgb
            // 
            txtRgb.BackColor = System.Drawing.Color.White;
            txtRgb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtRgb.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtRgb.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            txtRgb.Location = new System.Drawing.Point(320, 125);
            txtRgb.Margin = new System.Windows.Forms.Padding(4);
            txtRgb.Name = "txtRgb";
            txtRgb.ReadOnly = true;
            txtRgb.Size = new System.Drawing.Size(372, 27);
            txtRgb.TabIndex = 7;
            // 
            // btnCopyRgb
            // 
            btnCopyRgb.BackColor = System.Drawing.Color.White;
            btnCopyRgb.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            btnCopyRgb.FlatAppearance.BorderSize = 1;
            btnCopyRgb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCopyRgb.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnCopyRgb.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            btnCopyRgb.Location = new System.Drawing.Point(707, 122);
            btnCopyRgb.Margin = new System.Windows.Forms.Padding(4);
            btnCopyRgb.Name = "btnCopyRgb";
            btnCopyRgb.Size = new System.Drawing.Size(80, 34);
            btnCopyRgb.TabIndex = 8;
            btnCopyRgb.Text = "复制";
            btnCopyRgb.UseVisualStyleBackColor = false;
            btnCopyRgb.Click += new System.EventHandler(btnCopyRgb_Click);
            // 
            // lblHex
            // 
            lblHex.AutoSize = true;
            lblHex.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            lblHex.Location = new System.Drawing.Point(253, 180);
            lblHex.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblHex.Name = "lblHex";
            lblHex.Size = new System.Drawing.Size(39, 20);
            lblHex.TabIndex = 9;
            lblHex.Text = "HEX";
            // 
            // txtHex
            // 
            txtHex.BackColor = System.Drawing.Color.White;
            txtHex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtHex.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtHex.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            txtHex.Location = new System.Drawing.Point(320, 175);
            txtHex.Margin = new System.Windows.Forms.Padding(4);
            txtHex.Name = "txtHex";
            txtHex.ReadOnly = true;
            txtHex.Size = new System.Drawing.Size(372, 27);
            txtHex.TabIndex = 10;
            // 
            // btnCopyHex
            // 
            btnCopyHex.BackColor = System.Drawing.Color.White;
            btnCopyHex.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            btnCopyHex.FlatAppearance.BorderSize = 1;
            btnCopyHex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCopyHex.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnCopyHex.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            btnCopyHex.Location = new System.Drawing.Point(707, 172);
            btnCopyHex.Margin = new System.Windows.Forms.Padding(4);
            btnCopyHex.Name = "btnCopyHex";
            btnCopyHex.Size = new System.Drawing.Size(80, 34);
            btnCopyHex.TabIndex = 11;
            btnCopyHex.Text = "复制";
            btnCopyHex.UseVisualStyleBackColor = false;
            btnCopyHex.Click += new System.EventHandler(btnCopyHex_Click);
            // 
            // lblHsl
            // 
            lblHsl.AutoSize = true;
            lblHsl.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            lblHsl.Location = new System.Drawing.Point(253, 230);
            lblHsl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblHsl.Name = "lblHsl";
            lblHsl.Size = new System.Drawing.Size(38, 20);
            lblHsl.TabIndex = 12;
            lblHsl.Text = "HSL";
            // 
            // txtHsl
            // 
            txtHsl.BackColor = System.Drawing.Color.White;
            txtHsl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtHsl.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtHsl.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            txtHsl.Location = new System.Drawing.Point(320, 225);
            txtHsl.Margin = new System.Windows.Forms.Padding(4);
            txtHsl.Name = "txtHsl";
            txtHsl.ReadOnly = true;
            txtHsl.Size = new System.Drawing.Size(372, 27);
            txtHsl.TabIndex = 13;
            // 
            // btnCopyHsl
            // 
            btnCopyHsl.BackColor = System.Drawing.Color.White;
            btnCopyHsl.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
            btnCopyHsl.FlatAppearance.BorderSize = 1;
            btnCopyHsl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCopyHsl.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btnCopyHsl.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            btnCopyHsl.Location = new System.Drawing.Point(707, 222);
            btnCopyHsl.Margin = new System.Windows.Forms.Padding(4);
            btnCopyHsl.Name = "btnCopyHsl";
            btnCopyHsl.Size = new System.Drawing.Size(80, 34);
            btnCopyHsl.TabIndex = 14;
            btnCopyHsl.Text = "复制";
            btnCopyHsl.UseVisualStyleBackColor = false;
            btnCopyHsl.Click += new System.EventHandler(btnCopyHsl_Click);
            // 
            // lblHint
            // 
            lblHint.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            lblHint.ForeColor = System.Drawing.Color.Gray;
            lblHint.Location = new System.Drawing.Point(253, 275);
            lblHint.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblHint.Name = "lblHint";
            lblHint.Size = new System.Drawing.Size(533, 45);
            lblHint.TabIndex = 15;
            lblHint.Text = "支持多显示器；取色时底部会显示当前屏幕信息。单击确认，右键或 Esc 取消。";
            // 
            // lblHistory
            // 
            lblHistory.AutoSize = true;
            lblHistory.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F, System.Drawing.FontStyle.Bold);
            lblHistory.Location = new System.Drawing.Point(32, 310);
            lblHistory.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblHistory.Name = "lblHistory";
            lblHistory.Size = new System.Drawing.Size(159, 24);
            lblHistory.TabIndex = 16;
            lblHistory.Text = "取色记录";
            // 
            // lvHistory
            // 
            lvHistory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lvHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { colIndex, colTime, colX, colY, colHex, colRgb });
            lvHistory.FullRowSelect = true;
            lvHistory.GridLines = true;
            lvHistory.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            lvHistory.Location = new System.Drawing.Point(32, 345);
            lvHistory.Margin = new System.Windows.Forms.Padding(4);
            lvHistory.MultiSelect = false;
            lvHistory.Name = "lvHistory";
            lvHistory.Size = new System.Drawing.Size(753, 274);
            lvHistory.SmallImageList = imgColorHistory;
            lvHistory.TabIndex = 17;
            lvHistory.UseCompatibleStateImageBehavior = false;
            lvHistory.View = System.Windows.Forms.View.Details;
            lvHistory.SelectedIndexChanged += new System.EventHandler(lvHistory_SelectedIndexChanged);
            lvHistory.DoubleClick += new System.EventHandler(lvHistory_DoubleClick);
            // 
            // colIndex
            // 
            colIndex.Text = "#";
            // 
            // colTime
            // 
            colTime.Text = "时间";
            colTime.Width = 157;
            // 
            // colX
            // 
            colX.Text = "X";
            // 
            // colY
            // 
            colY.Text = "Y";
            // 
            // colHex
            // 
            colHex.Text = "HEX";
            colHex.Width = 89;
            // 
            // colRgb
            // 
            colRgb.Text = "RGB";
            colRgb.Width = 317;
            // 
            // imgColorHistory
            // 
            imgColorHistory.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imgColorHistory.ImageSize = new System.Drawing.Size(16, 16);
            imgColorHistory.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // notifyIcon
            // 
            notifyIcon.ContextMenuStrip = trayMenu;
            notifyIcon.Text = "屏幕取色器";
            notifyIcon.Visible = true;
            notifyIcon.DoubleClick += new System.EventHandler(notifyIcon_DoubleClick);
            // 
            // trayMenu
            // 
            trayMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuShow, menuAbout, menuExit });
            trayMenu.Name = "trayMenu";
            trayMenu.Size = new System.Drawing.Size(139, 76);
            // 
            // menuShow
            // 
            menuShow.Name = "menuShow";
            menuShow.Size = new System.Drawing.Size(138, 24);
            menuShow.Text = "显示界面";
            menuShow.Click += new System.EventHandler(menuShow_Click);
            // 
            // menuAbout
            // 
            menuAbout.Name = "menuAbout";
            menuAbout.Size = new System.Drawing.Size(138, 24);
            menuAbout.Text = "关于我们";
            menuAbout.Click += new System.EventHandler(menuAbout_Click);
            // 
            // menuExit
            // 
            menuExit.Name = "menuExit";
            menuExit.Size = new System.Drawing.Size(138, 24);
            menuExit.Text = "退出";
            menuExit.Click += new System.EventHandler(menuExit_Click);
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(818, 650);
            Controls.Add(lvHistory);
            Controls.Add(lblHistory);
            Controls.Add(lblHint);
            Controls.Add(btnCopyHsl);
            Controls.Add(txtHsl);
            Controls.Add(lblHsl);
            Controls.Add(btnCopyHex);
            Controls.Add(txtHex);
            Controls.Add(lblHex);
            Controls.Add(btnCopyRgb);
            Controls.Add(txtRgb);
            Controls.Add(lblRgb);
            Controls.Add(btnCopyCoordinate);
            Controls.Add(txtCoordinate);
            Controls.Add(lblCoordinate);
            Controls.Add(lblTitle);
            Controls.Add(pnlColorPreview);
            Controls.Add(btnPickColor);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Margin = new System.Windows.Forms.Padding(4);
            MaximizeBox = false;
            Name = "Form1";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "屏幕取色器";
            Load += new System.EventHandler(Form1_Load);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Form1_FormClosing);
            trayMenu.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

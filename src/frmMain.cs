/*
 * A stopwatch form that shows elapsed hours, minutes and seconds in three labels. The label text
 * is the only counter state. A one-second System.Timers.Timer adds one to the seconds label on
 * each tick and carries the overflow into minutes and then hours. The Start, Stop and Reset
 * buttons share their handlers with the Control menu items, and each one enables, disables or
 * zeroes the count. Minimizing takes the form off the taskbar and leaves a tray icon whose
 * double-click or Restore item brings it back.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace VBTimer
{
    public class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Ticks every 1000 ms, and because SynchronizingObject is set to the form, Elapsed is
        /// raised on the UI thread.
        /// </summary>
        internal System.Timers.Timer tmrMain;
        internal System.Windows.Forms.Label lblMinutes;
        internal System.Windows.Forms.Label lblSeconds;
        internal System.Windows.Forms.Button btnStart;
        internal System.Windows.Forms.Button btnStop;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Button btnReset;
        internal System.Windows.Forms.Label lblHours;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.MainMenu MainMenu1;
        internal System.Windows.Forms.MenuItem mnuFile;
        internal System.Windows.Forms.MenuItem mnuFileSave;
        internal System.Windows.Forms.MenuItem mnuFileOpen;
        internal System.Windows.Forms.MenuItem mnuFileChangeDatabase;
        internal System.Windows.Forms.MenuItem MenuItem1;
        internal System.Windows.Forms.MenuItem mnuFileExit;
        internal System.Windows.Forms.MenuItem mnuControl;
        internal System.Windows.Forms.MenuItem mnuControlStart;
        internal System.Windows.Forms.MenuItem mnuControlStop;
        internal System.Windows.Forms.MenuItem mnuControlReset;
        internal System.Windows.Forms.MenuItem mnuDisplay;
        internal System.Windows.Forms.MenuItem mnuDisplayFont;
        internal System.Windows.Forms.MenuItem mnuDisplayColor;
        internal System.Windows.Forms.MenuItem mnuHelp;
        internal System.Windows.Forms.MenuItem mnuHelpAbout;
        internal System.Windows.Forms.StatusBar sbrParent;
        internal System.Windows.Forms.StatusBarPanel StatusBarPanel1;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.FontDialog dlgFont;
        internal System.Windows.Forms.ColorDialog dlgColor;
        internal System.Windows.Forms.NotifyIcon NotifyIcon1;
        internal System.Windows.Forms.ContextMenu ContextMenu1;
        internal System.Windows.Forms.MenuItem conmnuRestore;
        internal System.Windows.Forms.MenuItem MenuItem2;
        internal System.Windows.Forms.MenuItem conmnuExit;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its COM-based pieces such as the
        /// font and color dialogs.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(new frmMain());
        }

        public frmMain()
        {
            Resize += frmMain_Resize;
            Load += frmMain_Load;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.Resources.ResourceManager(typeof(frmMain));
            tmrMain = new System.Timers.Timer();
            lblMinutes = new System.Windows.Forms.Label();
            lblSeconds = new System.Windows.Forms.Label();
            btnStart = new System.Windows.Forms.Button();
            btnStop = new System.Windows.Forms.Button();
            Label5 = new System.Windows.Forms.Label();
            btnReset = new System.Windows.Forms.Button();
            lblHours = new System.Windows.Forms.Label();
            Label8 = new System.Windows.Forms.Label();
            MainMenu1 = new System.Windows.Forms.MainMenu();
            mnuFile = new System.Windows.Forms.MenuItem();
            mnuFileSave = new System.Windows.Forms.MenuItem();
            mnuFileOpen = new System.Windows.Forms.MenuItem();
            mnuFileChangeDatabase = new System.Windows.Forms.MenuItem();
            MenuItem1 = new System.Windows.Forms.MenuItem();
            mnuFileExit = new System.Windows.Forms.MenuItem();
            mnuControl = new System.Windows.Forms.MenuItem();
            mnuControlStart = new System.Windows.Forms.MenuItem();
            mnuControlStop = new System.Windows.Forms.MenuItem();
            mnuControlReset = new System.Windows.Forms.MenuItem();
            mnuDisplay = new System.Windows.Forms.MenuItem();
            mnuDisplayFont = new System.Windows.Forms.MenuItem();
            mnuDisplayColor = new System.Windows.Forms.MenuItem();
            mnuHelp = new System.Windows.Forms.MenuItem();
            mnuHelpAbout = new System.Windows.Forms.MenuItem();
            sbrParent = new System.Windows.Forms.StatusBar();
            StatusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            Label3 = new System.Windows.Forms.Label();
            Label4 = new System.Windows.Forms.Label();
            Label6 = new System.Windows.Forms.Label();
            dlgFont = new System.Windows.Forms.FontDialog();
            dlgColor = new System.Windows.Forms.ColorDialog();
            NotifyIcon1 = new System.Windows.Forms.NotifyIcon(components);
            ContextMenu1 = new System.Windows.Forms.ContextMenu();
            conmnuRestore = new System.Windows.Forms.MenuItem();
            MenuItem2 = new System.Windows.Forms.MenuItem();
            conmnuExit = new System.Windows.Forms.MenuItem();
            tmrMain.BeginInit();
            StatusBarPanel1.BeginInit();
            SuspendLayout();
            //
            // tmrMain
            //
            tmrMain.Interval = 1000d;
            tmrMain.SynchronizingObject = this;
            tmrMain.Elapsed += tmrMain_Elapsed;
            //
            // lblMinutes
            //
            lblMinutes.BorderStyle = BorderStyle.Fixed3D;
            lblMinutes.Font = new Font("Tahoma", 26.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblMinutes.ForeColor = SystemColors.WindowText;
            lblMinutes.Location = new Point(112, 24);
            lblMinutes.Name = "lblMinutes";
            lblMinutes.Size = new Size(60, 49);
            lblMinutes.TabIndex = 0;
            lblMinutes.Text = "00";
            lblMinutes.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblSeconds
            //
            lblSeconds.BorderStyle = BorderStyle.Fixed3D;
            lblSeconds.Font = new Font("Tahoma", 26.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblSeconds.ForeColor = SystemColors.WindowText;
            lblSeconds.Location = new Point(200, 24);
            lblSeconds.Name = "lblSeconds";
            lblSeconds.Size = new Size(60, 49);
            lblSeconds.TabIndex = 1;
            lblSeconds.Text = "00";
            lblSeconds.TextAlign = ContentAlignment.MiddleCenter;
            //
            // btnStart
            //
            btnStart.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnStart.ForeColor = SystemColors.WindowText;
            btnStart.Location = new Point(8, 80);
            btnStart.Name = "btnStart";
            btnStart.Size = new Size(88, 24);
            btnStart.TabIndex = 3;
            btnStart.Text = "Start";
            btnStart.Click += btnStart_Click;
            //
            // btnStop
            //
            btnStop.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnStop.ForeColor = SystemColors.WindowText;
            btnStop.Location = new Point(104, 80);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(88, 24);
            btnStop.TabIndex = 4;
            btnStop.Text = "Stop";
            btnStop.Click += btnStop_Click;
            //
            // Label5
            //
            Label5.Font = new Font("Tahoma", 26.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label5.ForeColor = SystemColors.WindowText;
            Label5.Location = new Point(176, 24);
            Label5.Name = "Label5";
            Label5.Size = new Size(24, 48);
            Label5.TabIndex = 6;
            Label5.Text = ":";
            //
            // btnReset
            //
            btnReset.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnReset.ForeColor = SystemColors.WindowText;
            btnReset.Location = new Point(200, 80);
            btnReset.Name = "btnReset";
            btnReset.Size = new Size(88, 24);
            btnReset.TabIndex = 7;
            btnReset.Text = "Reset";
            btnReset.Click += btnReset_Click;
            //
            // lblHours
            //
            lblHours.BorderStyle = BorderStyle.Fixed3D;
            lblHours.Font = new Font("Tahoma", 26.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblHours.ForeColor = SystemColors.WindowText;
            lblHours.Location = new Point(32, 24);
            lblHours.Name = "lblHours";
            lblHours.Size = new Size(60, 49);
            lblHours.TabIndex = 11;
            lblHours.Text = "00";
            lblHours.TextAlign = ContentAlignment.MiddleCenter;
            //
            // Label8
            //
            Label8.Font = new Font("Tahoma", 26.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label8.ForeColor = SystemColors.WindowText;
            Label8.Location = new Point(88, 24);
            Label8.Name = "Label8";
            Label8.Size = new Size(24, 48);
            Label8.TabIndex = 12;
            Label8.Text = ":";
            //
            // MainMenu1
            //
            MainMenu1.MenuItems.AddRange(new MenuItem[] { mnuFile, mnuControl, mnuDisplay, mnuHelp });
            //
            // mnuFile
            //
            mnuFile.Index = 0;
            mnuFile.MenuItems.AddRange(new MenuItem[] { mnuFileSave, mnuFileOpen, mnuFileChangeDatabase, MenuItem1, mnuFileExit });
            mnuFile.Text = "&File";
            //
            // mnuFileSave
            //
            mnuFileSave.Enabled = false;
            mnuFileSave.Index = 0;
            mnuFileSave.Text = "&Save Time";
            //
            // mnuFileOpen
            //
            mnuFileOpen.Enabled = false;
            mnuFileOpen.Index = 1;
            mnuFileOpen.Text = "&Open Time";
            //
            // mnuFileChangeDatabase
            //
            mnuFileChangeDatabase.Enabled = false;
            mnuFileChangeDatabase.Index = 2;
            mnuFileChangeDatabase.Text = "C&hange Database";
            //
            // MenuItem1
            //
            MenuItem1.Index = 3;
            MenuItem1.Text = "-";
            //
            // mnuFileExit
            //
            mnuFileExit.Index = 4;
            mnuFileExit.Text = "E&xit";
            mnuFileExit.Click += mnuFileExit_Click;
            //
            // mnuControl
            //
            mnuControl.Index = 1;
            mnuControl.MenuItems.AddRange(new MenuItem[] { mnuControlStart, mnuControlStop, mnuControlReset });
            mnuControl.Text = "&Control";
            //
            // mnuControlStart
            //
            mnuControlStart.Index = 0;
            mnuControlStart.Text = "St&art";
            mnuControlStart.Click += btnStart_Click;
            //
            // mnuControlStop
            //
            mnuControlStop.Index = 1;
            mnuControlStop.Text = "St&op";
            mnuControlStop.Click += btnStop_Click;
            //
            // mnuControlReset
            //
            mnuControlReset.Index = 2;
            mnuControlReset.Text = "&Reset";
            mnuControlReset.Click += btnReset_Click;
            //
            // mnuDisplay
            //
            mnuDisplay.Index = 2;
            mnuDisplay.MenuItems.AddRange(new MenuItem[] { mnuDisplayFont, mnuDisplayColor });
            mnuDisplay.Text = "&Display";
            //
            // mnuDisplayFont
            //
            mnuDisplayFont.Index = 0;
            mnuDisplayFont.Text = "&Font";
            mnuDisplayFont.Click += mnuDisplayFont_Click;
            //
            // mnuDisplayColor
            //
            mnuDisplayColor.Index = 1;
            mnuDisplayColor.Text = "&Color";
            mnuDisplayColor.Click += mnuDisplayColor_Click;
            //
            // mnuHelp
            //
            mnuHelp.Index = 3;
            mnuHelp.MenuItems.AddRange(new MenuItem[] { mnuHelpAbout });
            mnuHelp.Text = "&Help";
            //
            // mnuHelpAbout
            //
            mnuHelpAbout.Index = 0;
            mnuHelpAbout.Text = "&About";
            mnuHelpAbout.Click += mnuHelpAbout_Click;
            //
            // sbrParent
            //
            sbrParent.Location = new Point(0, 109);
            sbrParent.Name = "sbrParent";
            sbrParent.Panels.AddRange(new StatusBarPanel[] { StatusBarPanel1 });
            sbrParent.ShowPanels = true;
            sbrParent.Size = new Size(298, 22);
            sbrParent.TabIndex = 13;
            //
            // StatusBarPanel1
            //
            StatusBarPanel1.Text = "StatusBarPanel1";
            //
            // Label3
            //
            Label3.ForeColor = SystemColors.ControlText;
            Label3.Location = new Point(40, 0);
            Label3.Name = "Label3";
            Label3.Size = new Size(48, 23);
            Label3.TabIndex = 14;
            Label3.Text = "Hours";
            Label3.TextAlign = ContentAlignment.MiddleCenter;
            //
            // Label4
            //
            Label4.ForeColor = SystemColors.ControlText;
            Label4.Location = new Point(120, 0);
            Label4.Name = "Label4";
            Label4.Size = new Size(48, 23);
            Label4.TabIndex = 15;
            Label4.Text = "Minutes";
            Label4.TextAlign = ContentAlignment.MiddleCenter;
            //
            // Label6
            //
            Label6.ForeColor = SystemColors.ControlText;
            Label6.Location = new Point(208, 0);
            Label6.Name = "Label6";
            Label6.Size = new Size(48, 23);
            Label6.TabIndex = 16;
            Label6.Text = "Seconds";
            Label6.TextAlign = ContentAlignment.MiddleCenter;
            //
            // NotifyIcon1
            //
            NotifyIcon1.ContextMenu = ContextMenu1;
            NotifyIcon1.Text = "NotifyIcon1";
            NotifyIcon1.Visible = true;
            NotifyIcon1.DoubleClick += NotifyIcon1_DoubleClick;
            //
            // ContextMenu1
            //
            ContextMenu1.MenuItems.AddRange(new MenuItem[] { conmnuRestore, MenuItem2, conmnuExit });
            //
            // conmnuRestore
            //
            conmnuRestore.Index = 0;
            conmnuRestore.Text = "Restore";
            conmnuRestore.Click += NotifyIcon1_DoubleClick;
            //
            // MenuItem2
            //
            MenuItem2.Index = 1;
            MenuItem2.Text = "-";
            //
            // conmnuExit
            //
            conmnuExit.Index = 2;
            conmnuExit.Text = "Exit";
            conmnuExit.Click += conmnuExit_Click;
            //
            // frmMain
            //
            AutoScaleBaseSize = new Size(5, 14);
            BackColor = SystemColors.Control;
            ClientSize = new Size(298, 131);
            Controls.Add(Label6);
            Controls.Add(Label4);
            Controls.Add(Label3);
            Controls.Add(sbrParent);
            Controls.Add(Label8);
            Controls.Add(lblHours);
            Controls.Add(btnReset);
            Controls.Add(Label5);
            Controls.Add(btnStop);
            Controls.Add(btnStart);
            Controls.Add(lblSeconds);
            Controls.Add(lblMinutes);
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = SystemColors.ControlLightLight;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Menu = MainMenu1;
            Name = "frmMain";
            Text = "VB Timer";
            tmrMain.EndInit();
            StatusBarPanel1.EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Updating the labels directly works because the timer is synchronized to this form. Val
        /// parses the text, so a reset value of "00" reads as 0, and later values show unpadded,
        /// for example "1" rather than "01".
        /// </summary>
        private void tmrMain_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lblSeconds.Text = Conversions.ToString(Conversion.Val(lblSeconds.Text) + 1);
            // The check comes after the increment. For example, "59" becomes 60, which adds one
            // minute and sets the seconds to "0". Hours are never capped.
            if (Conversion.Val(lblSeconds.Text) == 60)
            {
                lblMinutes.Text = Conversions.ToString(Conversion.Val(lblMinutes.Text) + 1);
                lblSeconds.Text = "0";
                if (Conversion.Val(lblMinutes.Text) == 60)
                {
                    lblHours.Text = Conversions.ToString(Conversion.Val(lblHours.Text) + 1);
                    lblMinutes.Text = "0";
                }
            }

        }

        private void btnStart_Click(object sender, System.EventArgs e)
        {
            tmrMain.Enabled = true;
        }

        private void btnStop_Click(object sender, System.EventArgs e)
        {
            tmrMain.Enabled = false;
        }

        private void btnReset_Click(object sender, System.EventArgs e)
        {
            // Reset also stops the count, so afterwards the timer is always disabled and Start
            // resumes from zero.
            if (tmrMain.Enabled)
                tmrMain.Enabled = false;
            lblMinutes.Text = "00";
            lblSeconds.Text = "00";
            lblHours.Text = "00";
        }

        private void frmMain_Load(object sender, System.EventArgs e)
        {
            // The date is written once at load and is not refreshed if the app runs past midnight.
            sbrParent.Panels[0].Text = DateAndTime.Now.ToShortDateString();
        }

        private void mnuHelpAbout_Click(object sender, System.EventArgs e)
        {
            // Each click opens a separate, modeless About window.
            new frmAbout().Show();
        }

        private void mnuFileExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void mnuDisplayFont_Click(object sender, System.EventArgs e)
        {
            // The dialog opens on the minutes label's font as the current choice. The ShowDialog
            // result is not checked, and all three labels then take the dialog's font so they stay
            // matched.
            dlgFont.Font = lblMinutes.Font;
            dlgFont.ShowDialog();
            lblMinutes.Font = dlgFont.Font;
            lblSeconds.Font = dlgFont.Font;
            lblHours.Font = dlgFont.Font;
        }

        private void mnuDisplayColor_Click(object sender, System.EventArgs e)
        {
            // Works the same way as the font handler, but for the labels' foreground color.
            dlgColor.Color = lblMinutes.ForeColor;
            dlgColor.ShowDialog();
            lblMinutes.ForeColor = dlgColor.Color;
            lblSeconds.ForeColor = dlgColor.Color;
            lblHours.ForeColor = dlgColor.Color;
        }

        private void frmMain_Resize(object sender, System.EventArgs e)
        {
            // Resize fires on every size change, and only a minimize moves the form to the tray.
            if (WindowState == FormWindowState.Minimized)
            {
                NotifyIcon1.Text = "VB Timer (Double Click to Restore)";
                NotifyIcon1.Icon = Icon;
                NotifyIcon1.Visible = true;
                ShowInTaskbar = false;
            }
        }

        /// <summary>
        /// Also serves the tray menu's Restore item. The form is shown and put back on the taskbar
        /// before its window state is restored.
        /// </summary>
        private void NotifyIcon1_DoubleClick(object sender, System.EventArgs e)
        {
            Show();
            ShowInTaskbar = true;
            NotifyIcon1.Visible = false;
            WindowState = FormWindowState.Normal;
            Activate();
        }

        /// <summary>
        /// Closing the form passed to Application.Run ends the message loop and exits the program.
        /// </summary>
        private void conmnuExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}

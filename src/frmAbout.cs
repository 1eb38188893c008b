/*
 * Shows a fixed-size About window with a title and the running assembly's version, and OK closes
 * it. The designer code builds the controls and wires the OK button's click to Close.
 */
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace VBTimer
{
    public class frmAbout : System.Windows.Forms.Form
    {
        internal System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.Label lblVersion;
        internal System.Windows.Forms.Button btnOK;
        private System.ComponentModel.IContainer components;

        public frmAbout()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            // Disposes the designer container only on explicit disposal, then lets the base form
            // release its own resources.
            base.Dispose(disposing);
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblTitle = new System.Windows.Forms.Label();
            lblVersion = new System.Windows.Forms.Label();
            btnOK = new System.Windows.Forms.Button();
            SuspendLayout();
            //
            // lblTitle
            //
            lblTitle.Font = new Font("Tahoma", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.ForeColor = SystemColors.ControlText;
            lblTitle.Location = new Point(8, 8);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(232, 32);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "VB Timer";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblVersion
            //
            lblVersion.ForeColor = SystemColors.ControlText;
            lblVersion.Location = new Point(8, 40);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(232, 23);
            lblVersion.TabIndex = 1;
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            //
            // btnOK
            //
            btnOK.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnOK.ForeColor = SystemColors.WindowText;
            btnOK.Location = new Point(80, 72);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(88, 24);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            //
            // frmAbout
            //
            AcceptButton = btnOK;
            AutoScaleBaseSize = new Size(5, 14);
            BackColor = SystemColors.Control;
            ClientSize = new Size(248, 104);
            Controls.Add(btnOK);
            Controls.Add(lblVersion);
            Controls.Add(lblTitle);
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAbout";
            Text = "About VB Timer";
            ResumeLayout(false);
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}

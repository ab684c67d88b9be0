/*
 * Shows the evaluation state of the license held in LFile1. On load it picks the expired or trial
 * wording, fills in the days and runs lines, and sets allowExport, which a caller reads after
 * ShowDialog to decide whether to export. LFile1 must be assigned before the form loads or
 * IsExpired is called. The static CurrentRun records that a non-expired dialog has been shown in
 * this process.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace Galmevan.BeeKit.Windows.Forms
{
	/// <summary>
    /// This form shows the evaluation status of the license.
	/// </summary>
	public class CDemo : System.Windows.Forms.Form
    {

        /// <summary>
        /// Static, so it is shared by every instance for the life of the process; it is set once a
        /// non-expired load has run and is never cleared here.
        /// </summary>
        public static bool   CurrentRun = false;

		private System.Windows.Forms.Button button1;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblDays;
		private System.Windows.Forms.Label lblRuns;
		private System.Windows.Forms.Button cmdVisit;
		private System.Windows.Forms.Button cmdUnlock;
		private System.Windows.Forms.Button cmdContinue;
		private System.Windows.Forms.Button cmdExit;
        public SKCLNET.LFile LFile1;
        /// <summary>
        /// Starts true, and only the expired branch of CDemo_Load clears it.
        /// </summary>
        public bool allowExport = true;

		public CDemo()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }


        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDemo));
            this.lblText = new System.Windows.Forms.Label();
            this.lblDays = new System.Windows.Forms.Label();
            this.lblRuns = new System.Windows.Forms.Label();
            this.cmdVisit = new System.Windows.Forms.Button();
            this.cmdUnlock = new System.Windows.Forms.Button();
            this.cmdContinue = new System.Windows.Forms.Button();
            this.cmdExit = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblText.Location = new System.Drawing.Point(16, 16);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(384, 99);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "You are running a demo version of this software.  Please register today!";
            // 
            // lblDays
            // 
            this.lblDays.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDays.Location = new System.Drawing.Point(16, 135);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(384, 24);
            this.lblDays.TabIndex = 1;
            this.lblDays.Text = "Trial Days Left: 0";
            this.lblDays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRuns
            // 
            this.lblRuns.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblRuns.Location = new System.Drawing.Point(16, 165);
            this.lblRuns.Name = "lblRuns";
            this.lblRuns.Size = new System.Drawing.Size(384, 24);
            this.lblRuns.TabIndex = 2;
            this.lblRuns.Text = "Trial Runs Left: 0 ";
            this.lblRuns.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRuns.Visible = false;
            // 
            // cmdVisit
            // 
            this.cmdVisit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdVisit.Location = new System.Drawing.Point(16, 232);
            this.cmdVisit.Name = "cmdVisit";
            this.cmdVisit.Size = new System.Drawing.Size(120, 32);
            this.cmdVisit.TabIndex = 3;
            this.cmdVisit.Text = "&Visit Our Website";
            this.cmdVisit.Click += new System.EventHandler(this.cmdVisit_Click);
            // 
            // cmdUnlock
            // 
            this.cmdUnlock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdUnlock.Location = new System.Drawing.Point(19, 184);
            this.cmdUnlock.Name = "cmdUnlock";
            this.cmdUnlock.Size = new System.Drawing.Size(120, 32);
            this.cmdUnlock.TabIndex = 4;
            this.cmdUnlock.Text = "&Unlock By Phone";
            this.cmdUnlock.Visible = false;
            this.cmdUnlock.Click += new System.EventHandler(this.cmdUnlock_Click);
            // 
            // cmdContinue
            // 
            this.cmdContinue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdContinue.Location = new System.Drawing.Point(151, 232);
            this.cmdContinue.Name = "cmdContinue";
            this.cmdContinue.Size = new System.Drawing.Size(117, 32);
            this.cmdContinue.TabIndex = 5;
            this.cmdContinue.Text = "&Continue";
            this.cmdContinue.Click += new System.EventHandler(this.cmdContinue_Click);
            // 
            // cmdExit
            // 
            this.cmdExit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdExit.Location = new System.Drawing.Point(320, 184);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(80, 32);
            this.cmdExit.TabIndex = 6;
            this.cmdExit.Text = "E&xit";
            this.cmdExit.Visible = false;
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.button1.Location = new System.Drawing.Point(283, 232);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(117, 32);
            this.button1.TabIndex = 7;
            this.button1.Text = "&Help";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // CDemo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(416, 278);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.cmdContinue);
            this.Controls.Add(this.cmdUnlock);
            this.Controls.Add(this.cmdVisit);
            this.Controls.Add(this.lblRuns);
            this.Controls.Add(this.lblDays);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CDemo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BeeStack Trial Version";
            this.Load += new System.EventHandler(this.CDemo_Load);
            this.ResumeLayout(false);

        }	
	
		public bool IsExpired()
		{
			return LFile1.IsExpired;
		}

        private void CDemo_Load(object sender, System.EventArgs e)
        {
            if (LFile1.IsExpired)
            {
                lblText.Text = "Your evaluation period for BeeStack has expired. " +
                                    "In order to continue using BeeStack solutions please" +
                                    " contact Galmevan Semiconductor and purchase a BeeStack license. " +
                                    "If you already have a BeeStack license code use the \"Help -> Request License File\"" +
                                    " Menu Option to request a BeeStack license file from Galmevan.";
                allowExport = false;
            }
            else
            {
                CurrentRun = true;
                cmdContinue.Visible = true;
                // A negative count leaves lblRuns hidden, as InitializeComponent set it; zero or
                // more is shown, e.g. 3 gives "You have 3 BeeKit with BeeStack runs left after
                // this execution."
                long iCopies = LFile1.ExecutionsAllowed ;
                lblDays.Text = "You have " + LFile1.DaysLeft + " days left of the BeeStack evaluation" + " after today.";
                lblDays.Visible = true;
                if (iCopies >= 0)
                {
                    lblRuns.Text = "You have " + iCopies + " BeeKit with BeeStack runs left after this execution.";
                    lblRuns.Visible = true;
                }
                lblText.Text = "You are using BeeStack in trial mode. " + "Please contact Galmevan Semiconductor for licensing!";
                allowExport = true;
            }
        }

		private void cmdVisit_Click(object sender, System.EventArgs e)
		{			
            Process P = new Process();
            // rundll32 hands the address to the shell's URL handler, which opens it in the
            // registered browser; WaitForExit holds the UI thread until rundll32 returns.
            ProcessStartInfo PS = new ProcessStartInfo("rundll32.exe");
            PS.UseShellExecute = false;
            PS.Arguments = "url.dll ,FileProtocolHandler http://www.vendor.example/zigbee";
            P.StartInfo = PS;
            P.Start();
            P.WaitForExit();
            P.Close();
        }

		private void cmdUnlock_Click(object sender, System.EventArgs e)
		{
								
		}

		private void cmdContinue_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}

		private void cmdExit_Click(object sender, System.EventArgs e)
		{
		}
        private void button1_Click(object sender, System.EventArgs e)
        {
            // The help file is looked up beside the executable: StartupPath, then the directory
            // separator, then BeeStackLicensing.chm.
            Help.ShowHelp(this, Application.StartupPath + System.IO.Path.DirectorySeparatorChar +  "BeeStackLicensing.chm");
        }
	
	
	}
}

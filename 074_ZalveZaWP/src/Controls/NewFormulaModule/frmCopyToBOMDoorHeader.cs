/*
 * A progress form that copies BOM door headers on a background thread. On load it sizes the
 * progress bar to the number of dictionary entries and starts a 100 ms timer. It then starts a
 * thread that calls CopyToBomDoorHeader once per entry, passing the value converted to a long and
 * the key. The worker only increments the success and error counters. The timer reads them on the
 * UI thread to update the text box and the bar. It stops when their sum reaches the entry count,
 * and closes the form if mbCloseIfFinish is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.UIControl;
using ZalveZa.UIBase;

namespace ZalveZa.WP.Controls.NewFormulaModule
{
    public class frmCopyToBOMDoorHeader : TSForm
    {
        private IContainer components = null;

        /// <summary>
        /// Its Count is both the progress maximum and the completion threshold checked on each
        /// tick.
        /// </summary>
        private Dictionary<long, string> dictBOMDoorHeaderID;

        private DataTable dtSource;

        /// <summary>
        /// Written by the worker thread and read by the timer; the two counts together give the
        /// number of entries processed.
        /// </summary>
        private int iSuccessCount;

        private int iErrorCount;

        private Thread tblCopyBomDoorHeader;

        private bool bFromQuery;

        /// <summary>
        /// Set by the caller before the form loads to make it close itself once every entry has
        /// been processed.
        /// </summary>
        public bool mbCloseIfFinish;


        private System.Windows.Forms.TextBox txtSuccessCount;

        private System.Windows.Forms.Timer timer1;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.ProgressBar myProgressBar1;

        public frmCopyToBOMDoorHeader(DataTable dtSource, Dictionary<long, string> dictBOMDoorHeaderID)
        {
            this.dtSource = dtSource;
            this.dictBOMDoorHeaderID = dictBOMDoorHeaderID;
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.myProgressBar1.Minimum = 0;
            this.myProgressBar1.Maximum = this.dictBOMDoorHeaderID.Count;
            this.iSuccessCount = 0;
            this.iErrorCount = 0;
            this.timer1.Interval = 100;
            // InitializeComponent already attaches this handler, so it is detached first to keep
            // a single subscription; the interval set here replaces the designer's 30 ms.
            this.timer1.Tick -= new EventHandler(this.timer1_Tick);
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.timer1.Enabled = true;
            this.timer1.Start();
            this.tblCopyBomDoorHeader = new Thread(new ThreadStart(this.CopyBomDoorHeader));
            // As a background thread it does not keep the process alive once the foreground
            // threads end.
            this.tblCopyBomDoorHeader.IsBackground = true;
            this.tblCopyBomDoorHeader.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                this.txtSuccessCount.Text = (this.iSuccessCount + this.iErrorCount).ToString();
                this.myProgressBar1.Value = this.iSuccessCount + this.iErrorCount;
                // With 5 entries, 3 successes and 1 error, the box shows 4 and the bar is at 4 of
                // 5, so the timer keeps running. With an empty dictionary the sum 0 already meets
                // the count 0, so the first tick stops the timer.
                if (this.iSuccessCount + this.iErrorCount >= this.dictBOMDoorHeaderID.Count)
                {
                    this.timer1.Enabled = false;
                    if (this.mbCloseIfFinish)
                    {
                        base.Close();
                    }
                }
            }
            catch 
            { 
            }
        }

        /// <summary>
        /// Each dictionary key is passed with its value converted to a long; a value that is not
        /// numeric throws here and is counted as an error, and the remaining entries still run.
        /// </summary>
        private void CopyBomDoorHeader()
        {
            long key;
            for (int i = 0; i < this.dictBOMDoorHeaderID.Count; i++)
            {
                // ElementAt walks the key sequence from the start on each pass, so the loop
                // depends on the dictionary not changing during the run.
                key = this.dictBOMDoorHeaderID.Keys.ElementAt(i);
                try
                {
                    string value = this.dictBOMDoorHeaderID[key];
                    DwTransForMesForProject.CopyToBomDoorHeader(TSConsts.gLogonUser, Convert.ToInt64(value), key);
                    // Only incremented after the copy call returns; a throwing entry is counted
                    // as an error instead.
                    this.iSuccessCount++;
                }
                catch
                {
                    this.iErrorCount++;
                }
            }
        }

        /// <summary>
        /// The timer was created inside components, so disposing components also disposes the
        /// timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the progress maximum of 100 and the 30 ms interval set here are replaced
        /// in OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSuccessCount = new System.Windows.Forms.TextBox();
            this.myProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 34;
            this.label1.Text = "Copy BOM Header:";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 35;
            this.label2.Text = "Copy BOM ：";
            this.txtSuccessCount.Location = new System.Drawing.Point(270, 11);
            this.txtSuccessCount.Name = "txtSuccessCount";
            this.txtSuccessCount.ReadOnly = true;
            this.txtSuccessCount.Size = new System.Drawing.Size(92, 21);
            this.txtSuccessCount.TabIndex = 36;
            this.myProgressBar1.Location = new System.Drawing.Point(17, 39);
            this.myProgressBar1.Maximum = 100;
            this.myProgressBar1.Name = "myProgressBar1";
            this.myProgressBar1.Size = new System.Drawing.Size(344, 23);
            this.myProgressBar1.Step = 5;
            this.myProgressBar1.TabIndex = 33;
            this.timer1.Interval = 30;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(378, 93);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.txtSuccessCount);
            base.Controls.Add(this.myProgressBar1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmCopyToBOMDoorHeader";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmCopyToBOMDoorHeader";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

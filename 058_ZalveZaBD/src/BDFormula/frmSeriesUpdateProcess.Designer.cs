namespace ZalveZa.BD.BDFormula
{
    public partial class frmSeriesUpdateProcess
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblProcess;

        private System.Windows.Forms.ProgressBar pgProcess;

        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        private System.Windows.Forms.Timer timer1;

        private System.Windows.Forms.Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblProcess = new System.Windows.Forms.Label();
            pgProcess = new System.Windows.Forms.ProgressBar();
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            timer1 = new System.Windows.Forms.Timer(components);
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lblProcess
            // 
            lblProcess.AutoSize = true;
            lblProcess.Location = new System.Drawing.Point(22, 73);
            lblProcess.Name = "lblProcess";
            lblProcess.Size = new System.Drawing.Size(29, 12);
            lblProcess.TabIndex = 6;
            lblProcess.Text = "    ";
            // 
            // pgProcess
            // 
            pgProcess.Location = new System.Drawing.Point(22, 39);
            pgProcess.Name = "pgProcess";
            pgProcess.Size = new System.Drawing.Size(407, 23);
            pgProcess.TabIndex = 5;
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(22, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(41, 12);
            label1.TabIndex = 7;
            label1.Text = "label1";
            // 
            // frmSeriesUpdateProcess
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(lblProcess);
            Controls.Add(pgProcess);
            Controls.Add(label1);
            Name = "frmSeriesUpdateProcess";
            Size = new System.Drawing.Size(449, 100);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

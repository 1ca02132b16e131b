namespace ZalveZa.IM
{
    partial class frmRightInTransit
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lvInTransit = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lvInTransit
            // 
            this.lvInTransit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvInTransit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvInTransit.FullRowSelect = true;
            this.lvInTransit.HideSelection = false;
            this.lvInTransit.Location = new System.Drawing.Point(0, 0);
            this.lvInTransit.Name = "lvInTransit";
            this.lvInTransit.Size = new System.Drawing.Size(292, 273);
            this.lvInTransit.TabIndex = 1;
            this.lvInTransit.UseCompatibleStateImageBehavior = false;
            this.lvInTransit.View = System.Windows.Forms.View.Details;
            // 
            // frmRightInTransit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.lvInTransit);
            this.Name = "frmRightInTransit";
            this.Text = "frmRightInTransit";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvInTransit;
    }
}

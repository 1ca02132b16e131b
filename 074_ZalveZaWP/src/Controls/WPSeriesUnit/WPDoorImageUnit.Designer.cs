namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    partial class WPDoorImageUnit
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlDoorImage = new System.Windows.Forms.Panel();
            this.txtThickness = new System.Windows.Forms.TextBox();
            this.lblThickness = new System.Windows.Forms.Label();
            this.txtMinWidth = new System.Windows.Forms.TextBox();
            this.lblMinWidth = new System.Windows.Forms.Label();
            this.txtMaxWidth = new System.Windows.Forms.TextBox();
            this.lblMaxWidth = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.flpUnitImages = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlDoorImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDoorImage
            // 
            this.pnlDoorImage.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDoorImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlDoorImage.Controls.Add(this.txtThickness);
            this.pnlDoorImage.Controls.Add(this.lblThickness);
            this.pnlDoorImage.Controls.Add(this.txtMinWidth);
            this.pnlDoorImage.Controls.Add(this.lblMinWidth);
            this.pnlDoorImage.Controls.Add(this.txtMaxWidth);
            this.pnlDoorImage.Controls.Add(this.lblMaxWidth);
            this.pnlDoorImage.Controls.Add(this.btnReset);
            this.pnlDoorImage.Controls.Add(this.flpUnitImages);
            this.pnlDoorImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDoorImage.Location = new System.Drawing.Point(0, 0);
            this.pnlDoorImage.Name = "pnlDoorImage";
            this.pnlDoorImage.Size = new System.Drawing.Size(367, 299);
            this.pnlDoorImage.TabIndex = 0;
            // 
            // txtThickness
            // 
            this.txtThickness.BackColor = System.Drawing.SystemColors.Window;
            this.txtThickness.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtThickness.Enabled = false;
            this.txtThickness.Location = new System.Drawing.Point(45, 34);
            this.txtThickness.Name = "txtThickness";
            this.txtThickness.Padding = new System.Windows.Forms.Padding(2);
            this.txtThickness.ReadOnly = true;
            this.txtThickness.Size = new System.Drawing.Size(44, 14);
            this.txtThickness.TabIndex = 24;
            // 
            // lblThickness
            // 
            this.lblThickness.AutoSize = true;
            this.lblThickness.Enabled = false;
            this.lblThickness.Location = new System.Drawing.Point(10, 34);
            this.lblThickness.Name = "lblThickness";
            this.lblThickness.Size = new System.Drawing.Size(31, 12);
            this.lblThickness.TabIndex = 26;
            this.lblThickness.Text = "厚度";
            // 
            // txtMinWidth
            // 
            this.txtMinWidth.BackColor = System.Drawing.SystemColors.Window;
            this.txtMinWidth.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMinWidth.Enabled = false;
            this.txtMinWidth.Location = new System.Drawing.Point(153, 34);
            this.txtMinWidth.Name = "txtMinWidth";
            this.txtMinWidth.Padding = new System.Windows.Forms.Padding(2);
            this.txtMinWidth.ReadOnly = true;
            this.txtMinWidth.Size = new System.Drawing.Size(52, 14);
            this.txtMinWidth.TabIndex = 22;
            // 
            // lblMinWidth
            // 
            this.lblMinWidth.AutoSize = true;
            this.lblMinWidth.Enabled = false;
            this.lblMinWidth.Location = new System.Drawing.Point(101, 34);
            this.lblMinWidth.Name = "lblMinWidth";
            this.lblMinWidth.Size = new System.Drawing.Size(53, 12);
            this.lblMinWidth.TabIndex = 23;
            this.lblMinWidth.Text = "最小宽度";
            // 
            // txtMaxWidth
            // 
            this.txtMaxWidth.BackColor = System.Drawing.SystemColors.Window;
            this.txtMaxWidth.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMaxWidth.Enabled = false;
            this.txtMaxWidth.Location = new System.Drawing.Point(267, 2);
            this.txtMaxWidth.Name = "txtMaxWidth";
            this.txtMaxWidth.Padding = new System.Windows.Forms.Padding(2);
            this.txtMaxWidth.ReadOnly = true;
            this.txtMaxWidth.Size = new System.Drawing.Size(52, 14);
            this.txtMaxWidth.TabIndex = 20;
            // 
            // lblMaxWidth
            // 
            this.lblMaxWidth.AutoSize = true;
            this.lblMaxWidth.Enabled = false;
            this.lblMaxWidth.Location = new System.Drawing.Point(212, 3);
            this.lblMaxWidth.Name = "lblMaxWidth";
            this.lblMaxWidth.Size = new System.Drawing.Size(53, 12);
            this.lblMaxWidth.TabIndex = 21;
            this.lblMaxWidth.Text = "最大宽度";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(325, 1);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(40, 24);
            this.btnReset.TabIndex = 19;
            this.btnReset.Text = "重置";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Visible = false;
            // 
            // flpUnitImages
            // 
            this.flpUnitImages.AutoScroll = true;
            this.flpUnitImages.Location = new System.Drawing.Point(5, 57);
            this.flpUnitImages.Name = "flpUnitImages";
            this.flpUnitImages.Size = new System.Drawing.Size(359, 238);
            this.flpUnitImages.TabIndex = 18;
            // 
            // WPDoorImageUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlDoorImage);
            this.Name = "WPDoorImageUnit";
            this.Size = new System.Drawing.Size(367, 299);
            this.pnlDoorImage.ResumeLayout(false);
            this.pnlDoorImage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlDoorImage;
        private System.Windows.Forms.TextBox txtThickness;
        private System.Windows.Forms.Label lblThickness;
        private System.Windows.Forms.TextBox txtMinWidth;
        private System.Windows.Forms.Label lblMinWidth;
        private System.Windows.Forms.TextBox txtMaxWidth;
        private System.Windows.Forms.Label lblMaxWidth;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.FlowLayoutPanel flpUnitImages;

    }
}

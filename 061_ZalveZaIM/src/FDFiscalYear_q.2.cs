/*
 * Builds the form's top strip: a panel docked at the top that holds the fiscal-year drop-down list
 * and the period options. The period label, the twelve and thirteen radio buttons and the
 * nature-month box all start hidden, with twelve and nature month checked.
 */
namespace ZalveZa.IM
{
    partial class FDFiscalYear_q
    {
        #region 设计器生成的对象

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlControls = new System.Windows.Forms.Panel();
            this.lblYear = new System.Windows.Forms.Label();
            this.cbFiscalYear = new System.Windows.Forms.ComboBox();
            this.radThirteenPeriod = new System.Windows.Forms.RadioButton();
            this.chkNaturePeriod = new System.Windows.Forms.CheckBox();
            this.radTwelvePeriod = new System.Windows.Forms.RadioButton();
            this.lblPeriodCount = new System.Windows.Forms.Label();
            this.pnlControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.lblYear);
            this.pnlControls.Controls.Add(this.cbFiscalYear);
            this.pnlControls.Controls.Add(this.radThirteenPeriod);
            this.pnlControls.Controls.Add(this.chkNaturePeriod);
            this.pnlControls.Controls.Add(this.radTwelvePeriod);
            this.pnlControls.Controls.Add(this.lblPeriodCount);
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlControls.Location = new System.Drawing.Point(0, 84);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(793, 35);
            this.pnlControls.TabIndex = 12;
            // 
            // lblYear
            // 
            this.lblYear.AutoSize = true;
            this.lblYear.Location = new System.Drawing.Point(12, 12);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(77, 12);
            this.lblYear.TabIndex = 6;
            this.lblYear.Text = "自然年度："; 
            // 
            // cbFiscalYear
            // 
            this.cbFiscalYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFiscalYear.FormattingEnabled = true;
            this.cbFiscalYear.Location = new System.Drawing.Point(95, 8);
            this.cbFiscalYear.Name = "cbFiscalYear";
            this.cbFiscalYear.Size = new System.Drawing.Size(106, 20);
            this.cbFiscalYear.TabIndex = 5;
            // 
            // radThirteenPeriod
            // 
            this.radThirteenPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.radThirteenPeriod.AutoSize = true;
            this.radThirteenPeriod.Location = new System.Drawing.Point(502, 10);
            this.radThirteenPeriod.Name = "radThirteenPeriod";
            this.radThirteenPeriod.Size = new System.Drawing.Size(35, 16);
            this.radThirteenPeriod.TabIndex = 4;
            this.radThirteenPeriod.Text = "13";
            this.radThirteenPeriod.UseVisualStyleBackColor = true;
            this.radThirteenPeriod.Visible = false;
            // 
            // chkNaturePeriod
            // 
            this.chkNaturePeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.chkNaturePeriod.AutoSize = true;
            this.chkNaturePeriod.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkNaturePeriod.Checked = true;
            this.chkNaturePeriod.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNaturePeriod.Location = new System.Drawing.Point(225, 10);
            this.chkNaturePeriod.Name = "chkNaturePeriod";
            this.chkNaturePeriod.Size = new System.Drawing.Size(120, 16);
            this.chkNaturePeriod.TabIndex = 0;
            this.chkNaturePeriod.Text = "自然月"; 
            this.chkNaturePeriod.UseVisualStyleBackColor = true;
            this.chkNaturePeriod.Visible = false;
            // 
            // radTwelvePeriod
            // 
            this.radTwelvePeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.radTwelvePeriod.AutoSize = true;
            this.radTwelvePeriod.Checked = true;
            this.radTwelvePeriod.Location = new System.Drawing.Point(452, 10);
            this.radTwelvePeriod.Name = "radTwelvePeriod";
            this.radTwelvePeriod.Size = new System.Drawing.Size(35, 16);
            this.radTwelvePeriod.TabIndex = 3;
            this.radTwelvePeriod.TabStop = true;
            this.radTwelvePeriod.Text = "12";
            this.radTwelvePeriod.UseVisualStyleBackColor = true;
            this.radTwelvePeriod.Visible = false;
            // 
            // lblPeriodCount
            // 
            this.lblPeriodCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPeriodCount.AutoSize = true;
            this.lblPeriodCount.Location = new System.Drawing.Point(360, 12);
            this.lblPeriodCount.Name = "lblPeriodCount";
            this.lblPeriodCount.Size = new System.Drawing.Size(77, 12);
            this.lblPeriodCount.TabIndex = 2;
            this.lblPeriodCount.Text = "会计期间数：";
            this.lblPeriodCount.Visible = false;
            // 
            // FDFiscalYear_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlControls);
            this.DialogSizeAuto = true;
            this.Name = "FDFiscalYear_q";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlControls, 0);
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.RadioButton radTwelvePeriod;
        private System.Windows.Forms.RadioButton radThirteenPeriod;
        private System.Windows.Forms.Label lblPeriodCount;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.ComboBox cbFiscalYear;
        private System.Windows.Forms.CheckBox chkNaturePeriod;
        private System.Windows.Forms.Panel pnlControls;

    }
}

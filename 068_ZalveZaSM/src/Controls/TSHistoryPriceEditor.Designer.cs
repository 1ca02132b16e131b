namespace ZalveZa.SM.Controls
{
    partial class TSHistoryPriceEditor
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAreaPrice = new ZalveZa.Controls.TSEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAreaPrice
            // 
            this.txtAreaPrice.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAreaPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAreaPrice.FormatString = "0.00";
            this.txtAreaPrice.IncludeNCodeForbidden = false;
            this.txtAreaPrice.Location = new System.Drawing.Point(0, 0);
            this.txtAreaPrice.Name = "txtAreaPrice";
            this.txtAreaPrice.NCodeClassID = 0;
            this.txtAreaPrice.PromptBizObjID = 0;
            this.txtAreaPrice.ResetInputPromptDataNextTime = false;
            this.txtAreaPrice.SelectionStart = 0;
            this.txtAreaPrice.Size = new System.Drawing.Size(139, 25);
            this.txtAreaPrice.TabIndex = 21;
            this.txtAreaPrice.Text = "";
            this.txtAreaPrice.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.AreaPrice;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Brown;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 25);
            this.label1.TabIndex = 22;
            this.label1.Text = "参考价";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(139, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(52, 25);
            this.panel1.TabIndex = 23;
            // 
            // TSHistoryPriceEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtAreaPrice);
            this.Controls.Add(this.panel1);
            this.Name = "TSHistoryPriceEditor";
            this.Size = new System.Drawing.Size(191, 25);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZalveZa.Controls.TSEditor txtAreaPrice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
    }
}

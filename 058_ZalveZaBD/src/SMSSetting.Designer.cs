namespace ZalveZa.BD
{
    partial class SMSSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMSSetting));
            this.tvSMSList = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSMSName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSMSStart = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSMSEnd = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstHeader = new System.Windows.Forms.ListView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lstDetail = new System.Windows.Forms.ListView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnRuturn = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cbAuto = new System.Windows.Forms.CheckBox();
            this.txtSMSDetail = new ZalveZa.UIControl.TSRichTextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvSMSList
            // 
            this.tvSMSList.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvSMSList.Location = new System.Drawing.Point(0, 0);
            this.tvSMSList.Name = "tvSMSList";
            this.tvSMSList.Size = new System.Drawing.Size(187, 536);
            this.tvSMSList.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(207, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "短信模板名称：";
            // 
            // txtSMSName
            // 
            this.txtSMSName.Location = new System.Drawing.Point(302, 25);
            this.txtSMSName.Name = "txtSMSName";
            this.txtSMSName.Size = new System.Drawing.Size(281, 21);
            this.txtSMSName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(207, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "开始语：";
            // 
            // txtSMSStart
            // 
            this.txtSMSStart.Location = new System.Drawing.Point(302, 55);
            this.txtSMSStart.Multiline = true;
            this.txtSMSStart.Name = "txtSMSStart";
            this.txtSMSStart.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSMSStart.Size = new System.Drawing.Size(373, 21);
            this.txtSMSStart.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(209, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "结束语：";
            // 
            // txtSMSEnd
            // 
            this.txtSMSEnd.Location = new System.Drawing.Point(302, 87);
            this.txtSMSEnd.Multiline = true;
            this.txtSMSEnd.Name = "txtSMSEnd";
            this.txtSMSEnd.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSMSEnd.Size = new System.Drawing.Size(373, 21);
            this.txtSMSEnd.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstHeader);
            this.groupBox1.Location = new System.Drawing.Point(209, 114);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(275, 212);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "主表字段";
            // 
            // lstHeader
            // 
            this.lstHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstHeader.Location = new System.Drawing.Point(3, 17);
            this.lstHeader.Name = "lstHeader";
            this.lstHeader.Size = new System.Drawing.Size(269, 192);
            this.lstHeader.TabIndex = 0;
            this.lstHeader.UseCompatibleStateImageBehavior = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lstDetail);
            this.groupBox2.Location = new System.Drawing.Point(495, 114);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(275, 212);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "操作区";
            // 
            // lstDetail
            // 
            this.lstDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDetail.Location = new System.Drawing.Point(3, 17);
            this.lstDetail.Name = "lstDetail";
            this.lstDetail.Size = new System.Drawing.Size(269, 192);
            this.lstDetail.TabIndex = 0;
            this.lstDetail.UseCompatibleStateImageBehavior = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtSMSDetail);
            this.groupBox3.Controls.Add(this.panel1);
            this.groupBox3.Location = new System.Drawing.Point(209, 333);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(561, 185);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "明细字段";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDescription);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 158);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(555, 24);
            this.panel1.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 3);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(0, 12);
            this.lblDescription.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(695, 23);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(695, 53);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 11;
            this.btnClear.Text = "清除";
            this.btnClear.UseVisualStyleBackColor = true;
            // 
            // btnRuturn
            // 
            this.btnRuturn.Location = new System.Drawing.Point(695, 85);
            this.btnRuturn.Name = "btnRuturn";
            this.btnRuturn.Size = new System.Drawing.Size(75, 23);
            this.btnRuturn.TabIndex = 12;
            this.btnRuturn.Text = "返回";
            this.btnRuturn.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(589, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "自动发送：";
            // 
            // cbAuto
            // 
            this.cbAuto.AutoSize = true;
            this.cbAuto.Location = new System.Drawing.Point(660, 28);
            this.cbAuto.Name = "cbAuto";
            this.cbAuto.Size = new System.Drawing.Size(15, 14);
            this.cbAuto.TabIndex = 14;
            this.cbAuto.UseVisualStyleBackColor = true;
            // 
            // txtSMSDetail
            // 
            this.txtSMSDetail.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.txtSMSDetail.AutoWordSelection = false;
            this.txtSMSDetail.BackColor = System.Drawing.SystemColors.Control;
            this.txtSMSDetail.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSMSDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSMSDetail.HideSelection = true;
            this.txtSMSDetail.Location = new System.Drawing.Point(3, 17);
            this.txtSMSDetail.Name = "txtSMSDetail";
            this.txtSMSDetail.Rtf = "{\\rtf1\\ansi\\ansicpg936\\deff0\\deflang1033\\deflangfe2052{\\fonttbl{\\f0\\fnil\\fcharset134 \\'cb\\'ce\\'cc\\'e5;}}\r\n\\viewkind4\\uc1\\pard\\lang2052\\f0\\fs18\\par\r\n}\r\n";
            this.txtSMSDetail.SelectedText = "";
            this.txtSMSDetail.SelectionBackColor = System.Drawing.SystemColors.Window;
            this.txtSMSDetail.SelectionColor = System.Drawing.Color.Black;
            this.txtSMSDetail.SelectionLength = 0;
            this.txtSMSDetail.SelectionStart = 0;
            this.txtSMSDetail.ShowBold = false;
            this.txtSMSDetail.ShowCaption = false;
            this.txtSMSDetail.ShowCenterJustify = false;
            this.txtSMSDetail.ShowColors = false;
            this.txtSMSDetail.ShowCopy = false;
            this.txtSMSDetail.ShowCut = false;
            this.txtSMSDetail.ShowFont = false;
            this.txtSMSDetail.ShowFontSize = false;
            this.txtSMSDetail.ShowItalic = false;
            this.txtSMSDetail.ShowLeftJustify = false;
            this.txtSMSDetail.ShowPaste = false;
            this.txtSMSDetail.ShowRedo = false;
            this.txtSMSDetail.ShowRightJustify = false;
            this.txtSMSDetail.ShowSelectionMargin = false;
            this.txtSMSDetail.ShowStrikeout = false;
            this.txtSMSDetail.ShowUnderline = false;
            this.txtSMSDetail.ShowUndo = false;
            this.txtSMSDetail.Size = new System.Drawing.Size(555, 141);
            this.txtSMSDetail.TabIndex = 2;
            this.txtSMSDetail.TextBoxReadOnly = false;
            this.txtSMSDetail.ToolbarVisible = false;
            this.txtSMSDetail.Value4DB = resources.GetString("txtSMSDetail.Value4DB");
            // 
            // SMSSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbAuto);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnRuturn);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtSMSEnd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSMSStart);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSMSName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tvSMSList);
            this.Name = "SMSSetting";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(794, 536);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView tvSMSList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSMSName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSMSStart;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSMSEnd;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnRuturn;
        private System.Windows.Forms.ListView lstHeader;
        private System.Windows.Forms.ListView lstDetail;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbAuto;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblDescription;
        private UIControl.TSRichTextBox txtSMSDetail;

    }
}

namespace ZalveZa.WP.Controls.WPLattice
{
	partial class frmWPLatticeStyleEdit
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupColor5 = new ZalveZa.UIControl.GroupBoxUC();
			this.txtProductCode = new ZalveZa.UIControl.Customer.TbxCustomerLibsUC();
			this.labCombinAccessoryInnerGuige = new System.Windows.Forms.Label();
			this.labCombinAccessoryPatternCode = new System.Windows.Forms.Label();
			this.labCombinAccessoryName = new System.Windows.Forms.Label();
			this.groupBoxUC17 = new ZalveZa.UIControl.GroupBoxUC();
			this.tbxRemark = new System.Windows.Forms.RichTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupColor10 = new ZalveZa.UIControl.GroupBoxUC();
			this.lab7 = new System.Windows.Forms.Label();
			this.lab5 = new System.Windows.Forms.Label();
			this.numRate = new ZalveZa.UIControl.NumericUpDownUC();
			this.numPrice = new ZalveZa.UIControl.NumericUpDownUC();
			this.txtNo = new ZalveZa.UIControl.Basic.TbxBasicLibsUC();
			this.btnSave = new ZalveZa.UIControl.ButtonUC();
			this.fgItem = new System.Windows.Forms.GroupBox();
			this.cmbLatticeType = new ZalveZa.UIControl.Customer.CmbCustomerLibsUC();
			this.label10 = new System.Windows.Forms.Label();
			this.plStyle = new System.Windows.Forms.Panel();
			this.btnCloseForm = new ZalveZa.UIControl.ButtonUC();
			this.groupBoxUC1 = new ZalveZa.UIControl.GroupBoxUC();
			this.uc2DStyle = new ZalveZa.WP.Controls.Uc2DLatticeStyle();
			this.groupBoxUC2 = new ZalveZa.UIControl.GroupBoxUC();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.numSidePainHandleWid = new ZalveZa.UIControl.NumericUpDownUC();
			this.label11 = new System.Windows.Forms.Label();
			this.groupColor5.SuspendLayout();
			this.groupBoxUC17.SuspendLayout();
			this.groupColor10.SuspendLayout();
			this.plStyle.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupColor5
			// 
			this.groupColor5.Border3DStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
			this.groupColor5.Controls.Add(this.txtProductCode);
			this.groupColor5.Controls.Add(this.labCombinAccessoryInnerGuige);
			this.groupColor5.Controls.Add(this.labCombinAccessoryPatternCode);
			this.groupColor5.Controls.Add(this.labCombinAccessoryName);
			this.groupColor5.ForeColor = System.Drawing.Color.White;
			this.groupColor5.Location = new System.Drawing.Point(4, 81);
			this.groupColor5.Name = "groupColor5";
			this.groupColor5.Size = new System.Drawing.Size(372, 123);
			this.groupColor5.TabIndex = 8;
			this.groupColor5.TabStop = false;
			this.groupColor5.Text = "基本信息";
			// 
			// txtProductCode
			// 
			this.txtProductCode.Location = new System.Drawing.Point(84, 57);
			this.txtProductCode.Name = "txtProductCode";
			this.txtProductCode.Size = new System.Drawing.Size(283, 20);
			this.txtProductCode.TabIndex = 198;
			// 
			// labCombinAccessoryInnerGuige
			// 
			this.labCombinAccessoryInnerGuige.AutoSize = true;
			this.labCombinAccessoryInnerGuige.Location = new System.Drawing.Point(13, 59);
			this.labCombinAccessoryInnerGuige.Name = "labCombinAccessoryInnerGuige";
			this.labCombinAccessoryInnerGuige.Size = new System.Drawing.Size(59, 16);
			this.labCombinAccessoryInnerGuige.TabIndex = 4;
			this.labCombinAccessoryInnerGuige.Text = "产品代号:";
			this.labCombinAccessoryInnerGuige.Click += new System.EventHandler(this.LabCombinAccessoryInnerGuigeClick);
			// 
			// labCombinAccessoryPatternCode
			// 
			this.labCombinAccessoryPatternCode.AutoSize = true;
			this.labCombinAccessoryPatternCode.Location = new System.Drawing.Point(13, 24);
			this.labCombinAccessoryPatternCode.Name = "labCombinAccessoryPatternCode";
			this.labCombinAccessoryPatternCode.Size = new System.Drawing.Size(69, 16);
			this.labCombinAccessoryPatternCode.TabIndex = 7;
			this.labCombinAccessoryPatternCode.Text = "格栅代号:";
			this.labCombinAccessoryPatternCode.Click += new System.EventHandler(this.LabCombinAccessoryPatternCodeClick);
			// 
			// labCombinAccessoryName
			// 
			this.labCombinAccessoryName.AutoSize = true;
			this.labCombinAccessoryName.Location = new System.Drawing.Point(39, 93);
			this.labCombinAccessoryName.Name = "labCombinAccessoryName";
			this.labCombinAccessoryName.Size = new System.Drawing.Size(43, 16);
			this.labCombinAccessoryName.TabIndex = 13;
			this.labCombinAccessoryName.Text = "备注:";
			this.labCombinAccessoryName.Visible = false;
			this.labCombinAccessoryName.Click += new System.EventHandler(this.LabCombinAccessoryNameClick);
			// 
			// groupBoxUC17
			// 
			this.groupBoxUC17.Border3DStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
			this.groupBoxUC17.Controls.Add(this.tbxRemark);
			this.groupBoxUC17.Controls.Add(this.label2);
			this.groupBoxUC17.ForeColor = System.Drawing.Color.White;
			this.groupBoxUC17.Location = new System.Drawing.Point(407, 127);
			this.groupBoxUC17.Name = "groupBoxUC17";
			this.groupBoxUC17.Size = new System.Drawing.Size(372, 77);
			this.groupBoxUC17.TabIndex = 337;
			this.groupBoxUC17.TabStop = false;
			this.groupBoxUC17.Text = "扩展信息";
			// 
			// tbxRemark
			// 
			this.tbxRemark.Location = new System.Drawing.Point(108, 17);
			this.tbxRemark.Name = "tbxRemark";
			this.tbxRemark.Size = new System.Drawing.Size(250, 54);
			this.tbxRemark.TabIndex = 1;
			this.tbxRemark.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(18, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "备注:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupColor10
			// 
			this.groupColor10.Border3DStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
			this.groupColor10.Controls.Add(this.lab7);
			this.groupColor10.Controls.Add(this.lab5);
			this.groupColor10.Controls.Add(this.numRate);
			this.groupColor10.Controls.Add(this.numPrice);
			this.groupColor10.Controls.Add(this.txtNo);
			this.groupColor10.ForeColor = System.Drawing.Color.White;
			this.groupColor10.Location = new System.Drawing.Point(4, 15);
			this.groupColor10.Name = "groupColor10";
			this.groupColor10.Size = new System.Drawing.Size(372, 60);
			this.groupColor10.TabIndex = 336;
			this.groupColor10.TabStop = false;
			this.groupColor10.Text = "款式信息";
			// 
			// lab7
			// 
			this.lab7.AutoSize = true;
			this.lab7.Location = new System.Drawing.Point(13, 24);
			this.lab7.Name = "lab7";
			this.lab7.Size = new System.Drawing.Size(69, 16);
			this.lab7.TabIndex = 199;
			this.lab7.Text = "款式编号:";
			// 
			// lab5
			// 
			this.lab5.AutoSize = true;
			this.lab5.Location = new System.Drawing.Point(186, 24);
			this.lab5.Name = "lab5";
			this.lab5.Size = new System.Drawing.Size(44, 16);
			this.lab5.TabIndex = 0;
			this.lab5.Text = "单价:";
			// 
			// numRate
			// 
			this.numRate.DecimalPlaces = 2;
			this.numRate.Location = new System.Drawing.Point(345, 21);
			this.numRate.Maximum = new decimal(new int[] {
									1215752191,
									23,
									0,
									0});
			this.numRate.Minimum = new decimal(new int[] {
									1215752191,
									23,
									0,
									-2147483648});
			this.numRate.Name = "numRate";
			this.numRate.Size = new System.Drawing.Size(20, 21);
			this.numRate.TabIndex = 339;
			this.numRate.Visible = false;
			// 
			// numPrice
			// 
			this.numPrice.DecimalPlaces = 2;
			this.numPrice.Location = new System.Drawing.Point(245, 22);
			this.numPrice.Maximum = new decimal(new int[] {
									1215752191,
									23,
									0,
									0});
			this.numPrice.Minimum = new decimal(new int[] {
									1215752191,
									23,
									0,
									-2147483648});
			this.numPrice.Name = "numPrice";
			this.numPrice.Size = new System.Drawing.Size(120, 21);
			this.numPrice.TabIndex = 339;
			// 
			// txtNo
			// 
			this.txtNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(205)))), ((int)(((byte)(158)))));
			this.txtNo.Location = new System.Drawing.Point(84, 22);
			this.txtNo.Name = "txtNo";
			this.txtNo.Size = new System.Drawing.Size(100, 21);
			this.txtNo.TabIndex = 200;
			// 
			// btnSave
			// 
			this.btnSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnSave.BtnImage = null;
			this.btnSave.Location = new System.Drawing.Point(551, 238);
			this.btnSave.Name = "btnSave";
			this.btnSave.Renderer = null;
			this.btnSave.Size = new System.Drawing.Size(81, 30);
			this.btnSave.TabIndex = 339;
			this.btnSave.Text = "保存且返回";
			this.btnSave.BtnClick += new System.EventHandler(this.btnSave_Click);
			// 
			// fgItem
			// 
			this.fgItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(241)))), ((int)(((byte)(230)))));
			this.fgItem.Location = new System.Drawing.Point(0, 0);
			this.fgItem.Name = "fgItem";
			this.fgItem.Size = new System.Drawing.Size(116, 187);
			this.fgItem.TabIndex = 346;
			this.fgItem.TabStop = false;
			this.fgItem.Visible = false;
			// 
			// cmbLatticeType
			// 
			this.cmbLatticeType.ForeColor = System.Drawing.Color.White;
			this.cmbLatticeType.Location = new System.Drawing.Point(94, 17);
			this.cmbLatticeType.Name = "cmbLatticeType";
			this.cmbLatticeType.Size = new System.Drawing.Size(262, 20);
			this.cmbLatticeType.TabIndex = 348;
			this.cmbLatticeType.SelectedIndexChanged += new System.EventHandler(this.CmbLatticeTypeSelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(11, 20);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(68, 16);
			this.label10.TabIndex = 347;
			this.label10.Text = "格栅类型:";
			// 
			// plStyle
			// 
			this.plStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(241)))), ((int)(((byte)(230)))));
			this.plStyle.Controls.Add(this.btnSave);
			this.plStyle.Controls.Add(this.btnCloseForm);
			this.plStyle.Controls.Add(this.groupBoxUC1);
			this.plStyle.Controls.Add(this.groupBoxUC17);
			this.plStyle.Controls.Add(this.groupBoxUC2);
			this.plStyle.Controls.Add(this.groupColor5);
			this.plStyle.Controls.Add(this.groupColor10);
			this.plStyle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plStyle.ForeColor = System.Drawing.Color.White;
			this.plStyle.Location = new System.Drawing.Point(0, 0);
			this.plStyle.Name = "plStyle";
			this.plStyle.Size = new System.Drawing.Size(792, 282);
			this.plStyle.TabIndex = 349;
			// 
			// btnCloseForm
			// 
			this.btnCloseForm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnCloseForm.BtnImage = null;
			this.btnCloseForm.Location = new System.Drawing.Point(668, 238);
			this.btnCloseForm.Name = "btnCloseForm";
			this.btnCloseForm.Renderer = null;
			this.btnCloseForm.Size = new System.Drawing.Size(81, 30);
			this.btnCloseForm.TabIndex = 339;
			this.btnCloseForm.Text = "关闭";
			this.btnCloseForm.BtnClick += new System.EventHandler(this.btnCloseForm_Click);
			// 
			// groupBoxUC1
			// 
			this.groupBoxUC1.Border3DStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
			this.groupBoxUC1.Controls.Add(this.uc2DStyle);
			this.groupBoxUC1.ForeColor = System.Drawing.Color.White;
			this.groupBoxUC1.Location = new System.Drawing.Point(4, 207);
			this.groupBoxUC1.Name = "groupBoxUC1";
			this.groupBoxUC1.Size = new System.Drawing.Size(381, 64);
			this.groupBoxUC1.TabIndex = 343;
			this.groupBoxUC1.TabStop = false;
			this.groupBoxUC1.Text = "2D";
			// 
			// uc2DStyle
			// 
			this.uc2DStyle.Location = new System.Drawing.Point(5, 17);
			this.uc2DStyle.Name = "uc2DStyle";
			this.uc2DStyle.Size = new System.Drawing.Size(370, 44);
			this.uc2DStyle.TabIndex = 0;
			this.uc2DStyle.Load += new System.EventHandler(this.UC2DStyleLoad);
			// 
			// groupBoxUC2
			// 
			this.groupBoxUC2.Border3DStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
			this.groupBoxUC2.Controls.Add(this.cmbLatticeType);
			this.groupBoxUC2.Controls.Add(this.label10);
			this.groupBoxUC2.Controls.Add(this.label15);
			this.groupBoxUC2.Controls.Add(this.label14);
			this.groupBoxUC2.Controls.Add(this.label13);
			this.groupBoxUC2.Controls.Add(this.label12);
			this.groupBoxUC2.Controls.Add(this.numSidePainHandleWid);
			this.groupBoxUC2.Controls.Add(this.label11);
			this.groupBoxUC2.ForeColor = System.Drawing.Color.White;
			this.groupBoxUC2.Location = new System.Drawing.Point(407, 15);
			this.groupBoxUC2.Name = "groupBoxUC2";
			this.groupBoxUC2.Size = new System.Drawing.Size(372, 104);
			this.groupBoxUC2.TabIndex = 342;
			this.groupBoxUC2.TabStop = false;
			this.groupBoxUC2.Text = "e-lattice";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.ForeColor = System.Drawing.Color.Black;
			this.label15.Location = new System.Drawing.Point(280, 49);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(12, 16);
			this.label15.TabIndex = 225;
			this.label15.Text = "%";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.ForeColor = System.Drawing.Color.Black;
			this.label14.Location = new System.Drawing.Point(165, 49);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(12, 16);
			this.label14.TabIndex = 223;
			this.label14.Text = "%";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.ForeColor = System.Drawing.Color.Black;
			this.label13.Location = new System.Drawing.Point(280, 22);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(12, 16);
			this.label13.TabIndex = 222;
			this.label13.Text = "%";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.ForeColor = System.Drawing.Color.Black;
			this.label12.Location = new System.Drawing.Point(176, 21);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(12, 16);
			this.label12.TabIndex = 220;
			this.label12.Text = "%";
			// 
			// numSidePainHandleWid
			// 
			this.numSidePainHandleWid.Location = new System.Drawing.Point(94, 47);
			this.numSidePainHandleWid.Name = "numSidePainHandleWid";
			this.numSidePainHandleWid.Size = new System.Drawing.Size(65, 21);
			this.numSidePainHandleWid.TabIndex = 219;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.ForeColor = System.Drawing.Color.Black;
			this.label11.Location = new System.Drawing.Point(11, 48);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(83, 16);
			this.label11.TabIndex = 218;
			this.label11.Text = "侧撑条宽度:";
			// 
			// frmWPLatticeStyleEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 282);
			this.Controls.Add(this.plStyle);
			this.Controls.Add(this.fgItem);
			this.Name = "frmWPLatticeStyleEdit";
			this.Controls.SetChildIndex(this.fgItem, 0);
			this.Controls.SetChildIndex(this.plStyle, 0);
			this.groupColor5.ResumeLayout(false);
			this.groupColor5.PerformLayout();
			this.groupBoxUC17.ResumeLayout(false);
			this.groupColor10.ResumeLayout(false);
			this.groupColor10.PerformLayout();
			this.plStyle.ResumeLayout(false);
			this.plStyle.PerformLayout();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel plStyle;
		private System.Windows.Forms.RichTextBox tbxRemark;
		private ZalveZa.UIControl.GroupBoxUC groupBoxUC1;
		private ZalveZa.UIControl.GroupBoxUC groupBoxUC17;
		private ZalveZa.UIControl.GroupBoxUC groupBoxUC2;
		private ZalveZa.UIControl.GroupBoxUC groupColor10;
		private ZalveZa.UIControl.GroupBoxUC groupColor5;
		private ZalveZa.UIControl.ButtonUC btnCloseForm;
		private ZalveZa.UIControl.ButtonUC btnSave;
		private System.Windows.Forms.GroupBox fgItem;
		private ZalveZa.UIControl.Customer.CmbCustomerLibsUC cmbLatticeType;
		private System.Windows.Forms.Label lab7;
		private System.Windows.Forms.Label lab5;
		private ZalveZa.UIControl.NumericUpDownUC numRate;
		private ZalveZa.UIControl.NumericUpDownUC numPrice;
		private ZalveZa.UIControl.Basic.TbxBasicLibsUC txtNo;
		private System.Windows.Forms.Label labCombinAccessoryInnerGuige;
		private System.Windows.Forms.Label labCombinAccessoryPatternCode;
		private System.Windows.Forms.Label labCombinAccessoryName;
		private ZalveZa.UIControl.NumericUpDownUC numSidePainHandleWid;
		private ZalveZa.WP.Controls.Uc2DLatticeStyle uc2DStyle;
		private ZalveZa.UIControl.Customer.TbxCustomerLibsUC txtProductCode;
	}
}

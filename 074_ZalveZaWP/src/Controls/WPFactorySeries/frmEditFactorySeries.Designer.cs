using System.ComponentModel;
using System.Drawing;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.UIControl;

using CYSAREX.WP.BizBuilder;
using CYSAREX.WP.BusinessObject;
using CYSAREX.WP.DataProxy;
using CYSAREX.WP.WPFacade;

using CYSAREX.Data.Contants;

using CYSAREX.DWPUB.Contants;


namespace ZalveZa.WP.Controls.WPFactorySeries
{
	partial class frmEditFactorySeries
	{
		/// <summary> 
		/// 必需的设计器变量 
		/// </summary> 
		private IContainer components = null;

		#region 窗体设计器生成的代码 

		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改 
		/// 此方法的内容。 
		/// </summary> 
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditFactorySeries));
            this.uiToolTip_TSDesign = new ZalveZa.UIControl.UIToolTip(this.components);
            this.toolTip_TSDesign = new System.Windows.Forms.ToolTip(this.components);
            this.pageContainer = new ZalveZa.Controls.TSDockContainer();
            this.dockContainer1 = new ZalveZa.Controls.TSDockContainer();
            this.dockContainer2 = new ZalveZa.Controls.TSDockContainer();
            this.dockContainer3 = new ZalveZa.Controls.TSDockContainer();
            this.dockContainer4 = new ZalveZa.Controls.TSDockContainer();
            this.dockContainer5 = new ZalveZa.Controls.TSDockContainer();
            this.labelFactorySeriesID = new ZalveZa.UIControl.UILabel();
            this.lknDeleteRecord = new ZalveZa.Controls.TSLinkLabel(this.components);
            this.lknNewRecord = new ZalveZa.Controls.TSLinkLabel(this.components);
            this.promptObjFactory = new ZalveZa.UIControl.UIPromptObj();
            this.textBoxFactoryCode = new ZalveZa.UIControl.UITextBox();
            this.labelControlFactoryCode = new ZalveZa.UIControl.UILabel();
            this.promptObjProduceType = new ZalveZa.UIControl.UIPromptObj();
            this.textBoxName = new ZalveZa.UIControl.UITextBox();
            this.labelControlName = new ZalveZa.UIControl.UILabel();
            this.dockContainer6 = new ZalveZa.Controls.TSDockContainer();
            this.dockContainer7 = new ZalveZa.Controls.TSDockContainer();
            this.dockContainer8 = new ZalveZa.Controls.TSDockContainer();
            this.checkBoxIsDeliverable = new ZalveZa.UIControl.UICheckBox();
            this.labelRemark = new ZalveZa.UIControl.UILabel();
            this.tableLayoutPanel = new ZalveZa.UIControl.UITableLayoutPanel();
            this.dockContainerParent = new ZalveZa.Controls.TSDockContainer();
            this.bizTSDataNavigator = new ZalveZa.UIControl.UITSDataNavigator();
            this.dockContainer15 = new ZalveZa.Controls.TSDockContainer();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.bandTSDesign = new System.Windows.Forms.Panel();
            this.bandFactorySeriesMaint = new System.Windows.Forms.Label();
            this.warningTipBarTSDesign = new ZalveZa.UIControl.UIWarningTip();
            this.errorTipBarTSDesign = new ZalveZa.UIControl.UIErrorTip();
            this.pageContainer.SuspendLayout();
            this.dockContainer1.SuspendLayout();
            this.dockContainer2.SuspendLayout();
            this.dockContainer3.SuspendLayout();
            this.dockContainer15.SuspendLayout();
            this.bandTSDesign.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiToolTip_TSDesign
            // 
            this.uiToolTip_TSDesign.FormCaption = null;
            this.uiToolTip_TSDesign.FormCaptionImage = null;
            this.uiToolTip_TSDesign.IsShowingHelpLink = false;
            this.uiToolTip_TSDesign.ToolTipHelpLinkText = null;
            // 
            // pageContainer
            // 
            this.pageContainer.AutoSize = true;
            this.pageContainer.Controls.Add(this.dockContainer1);
            this.pageContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageContainer.Location = new System.Drawing.Point(0, 52);
            this.pageContainer.Margin = new System.Windows.Forms.Padding(0);
            this.pageContainer.Name = "pageContainer";
            this.pageContainer.Size = new System.Drawing.Size(970, 586);
            this.pageContainer.TabIndex = 159;
            // 
            // dockContainer1
            // 
            this.dockContainer1.AutoSize = true;
            this.dockContainer1.Controls.Add(this.dockContainer2);
            this.dockContainer1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockContainer1.Location = new System.Drawing.Point(0, 0);
            this.dockContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.dockContainer1.Name = "dockContainer1";
            this.dockContainer1.Size = new System.Drawing.Size(620, 586);
            this.dockContainer1.TabIndex = 160;
            // 
            // dockContainer2
            // 
            this.dockContainer2.AutoSize = true;
            this.dockContainer2.Controls.Add(this.dockContainer3);
            this.dockContainer2.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockContainer2.Location = new System.Drawing.Point(0, 0);
            this.dockContainer2.Margin = new System.Windows.Forms.Padding(0);
            this.dockContainer2.Name = "dockContainer2";
            this.dockContainer2.Size = new System.Drawing.Size(620, 586);
            this.dockContainer2.TabIndex = 161;
            // 
            // dockContainer3
            // 
            this.dockContainer3.AutoSize = true;
            this.dockContainer3.Controls.Add(this.dockContainer4);
            this.dockContainer3.Controls.Add(this.dockContainer15);
            this.dockContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockContainer3.Location = new System.Drawing.Point(0, 0);
            this.dockContainer3.Margin = new System.Windows.Forms.Padding(0);
            this.dockContainer3.Name = "dockContainer3";
            this.dockContainer3.Size = new System.Drawing.Size(620, 586);
            this.dockContainer3.TabIndex = 0;
            // 
            // dockContainer4
            // 
            this.dockContainer4.AutoSize = true;
            this.dockContainer4.Controls.Add(this.dockContainer5);
            this.dockContainer4.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockContainer4.Location = new System.Drawing.Point(0, 0);
            this.dockContainer4.Margin = new System.Windows.Forms.Padding(0);
            this.dockContainer4.Name = "dockContainer4";
            this.dockContainer4.Size = new System.Drawing.Size(620, 536);
            this.dockContainer4.TabIndex = 161;
            // 
            // dockContainer5
            // 
            this.dockContainer5.AutoSize = true;
            this.dockContainer5.Controls.Add(this.labelFactorySeriesID);
            this.dockContainer5.Controls.Add(this.lknDeleteRecord);
            this.dockContainer5.Controls.Add(this.lknNewRecord);
            this.dockContainer5.Controls.Add(this.promptObjFactory);
            this.dockContainer5.Controls.Add(this.textBoxFactoryCode);
            this.dockContainer5.Controls.Add(this.labelControlFactoryCode);
            this.dockContainer5.Controls.Add(this.promptObjProduceType);
            this.dockContainer5.Controls.Add(this.textBoxName);
            this.dockContainer5.Controls.Add(this.labelControlName);
            this.dockContainer5.Controls.Add(this.dockContainer6);
            this.dockContainer5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockContainer5.Location = new System.Drawing.Point(0, 0);
            this.dockContainer5.Margin = new System.Windows.Forms.Padding(0);
            this.dockContainer5.Name = "dockContainer5";
            this.dockContainer5.Size = new System.Drawing.Size(620, 536);
            this.dockContainer5.TabIndex = 161;
            // 
            // labelFactorySeriesID
            // 
            this.labelFactorySeriesID.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelFactorySeriesID.BackColor = System.Drawing.Color.Transparent;
            this.labelFactorySeriesID.Location = new System.Drawing.Point(543, 15);
            this.labelFactorySeriesID.Margin = new System.Windows.Forms.Padding(0);
            this.labelFactorySeriesID.Name = "labelFactorySeriesID";
            this.labelFactorySeriesID.Size = new System.Drawing.Size(59, 18);
            this.labelFactorySeriesID.TabIndex = 159;
            this.labelFactorySeriesID.Tag = "RecordID";
            this.labelFactorySeriesID.Text = "ID";
            this.labelFactorySeriesID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelFactorySeriesID.Visible = false;
            // 
            // lknDeleteRecord
            // 
            this.lknDeleteRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lknDeleteRecord.AutoSize = true;
            this.lknDeleteRecord.Location = new System.Drawing.Point(486, 43);
            this.lknDeleteRecord.Margin = new System.Windows.Forms.Padding(0);
            this.lknDeleteRecord.Name = "lknDeleteRecord";
            this.lknDeleteRecord.Size = new System.Drawing.Size(64, 17);
            this.lknDeleteRecord.SuspendWidthHeightRefresh = false;
            this.lknDeleteRecord.TabIndex = 164;
            this.lknDeleteRecord.TabStop = true;
            this.lknDeleteRecord.Tag = "DeleteRecord";
            this.lknDeleteRecord.Text = "删除记录";
            this.lknDeleteRecord.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lknDeleteRecord_LinkClicked);
            // 
            // lknNewRecord
            // 
            this.lknNewRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lknNewRecord.AutoSize = true;
            this.lknNewRecord.Location = new System.Drawing.Point(406, 43);
            this.lknNewRecord.Margin = new System.Windows.Forms.Padding(0);
            this.lknNewRecord.Name = "lknNewRecord";
            this.lknNewRecord.Size = new System.Drawing.Size(64, 17);
            this.lknNewRecord.SuspendWidthHeightRefresh = false;
            this.lknNewRecord.TabIndex = 163;
            this.lknNewRecord.TabStop = true;
            this.lknNewRecord.Tag = "NewRecord";
            this.lknNewRecord.Text = "新增记录";
            this.lknNewRecord.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lknNewRecord_LinkClicked);
            // 
            // promptObjFactory
            // 
            this.promptObjFactory.AllowClear = true;
            this.promptObjFactory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.promptObjFactory.AppendTextVisible = false;
            this.promptObjFactory.AutoTabNext = true;
            this.promptObjFactory.CheckedResultSet = null;
            this.promptObjFactory.ClassInfoCaption = null;
            this.promptObjFactory.ClassInfoName = null;
            this.promptObjFactory.ClassInfoSuffix = null;
            this.promptObjFactory.ClassInfoType = ZalveZa.UIControl.enClassInfoType.ListValue;
            this.promptObjFactory.ClassInfoValue = null;
            this.promptObjFactory.CodeAssoc = this.textBoxFactoryCode;
            this.promptObjFactory.DrawEndofPercent = 3;
            this.promptObjFactory.DrawingXRightFix = 0;
            this.promptObjFactory.FormCaption = null;
            this.promptObjFactory.FormImage = null;
            this.promptObjFactory.IDAssoc = null;
            this.promptObjFactory.Location = new System.Drawing.Point(134, 72);
            this.promptObjFactory.Margin = new System.Windows.Forms.Padding(0);
            this.promptObjFactory.MinimumSize = new System.Drawing.Size(211, 28);
            this.promptObjFactory.Name = "promptObjFactory";
            this.promptObjFactory.NameAssoc = null;
            this.promptObjFactory.ObjType = null;
            this.promptObjFactory.ParentFormCaption = null;
            this.promptObjFactory.ParentFormImage = null;
            this.promptObjFactory.QueryObj = null;
            this.promptObjFactory.QueryObjSuperior = null;
            this.promptObjFactory.RefModelName = null;
            this.promptObjFactory.RefParentModelName = null;
            this.promptObjFactory.RefParentNameAssoc = this.promptObjProduceType;
            this.promptObjFactory.ReturnPropertyName = "";
            this.promptObjFactory.SaveMappingField = null;
            this.promptObjFactory.SaveMappingProperty = null;
            this.promptObjFactory.ShowButtonType = ZalveZa.UIControl.enPromptButtonType.SignleNeedFormCaption;
            this.promptObjFactory.ShowTableGridLines = false;
            this.promptObjFactory.Size = new System.Drawing.Size(412, 30);
            this.promptObjFactory.SqlSentence = null;
            this.promptObjFactory.TabIndex = 162;
            this.promptObjFactory.TextBoxDisplayStyleRate = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.promptObjFactory.Watermark = null;
            // 
            // textBoxFactoryCode
            // 
            this.textBoxFactoryCode.AllowSpaces = false;
            this.textBoxFactoryCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFactoryCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.textBoxFactoryCode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.textBoxFactoryCode.AutoCompleteStyle = 1;
            this.textBoxFactoryCode.BackColor = System.Drawing.Color.White;
            this.textBoxFactoryCode.CanMultiLine = false;
            this.textBoxFactoryCode.CheckResult = ZalveZa.UIBase.enumResult.Never;
            this.textBoxFactoryCode.FillType = ZalveZa.UIBase.enumInputType.Normal;
            this.textBoxFactoryCode.FormCaption = null;
            this.textBoxFactoryCode.FormImage = null;
            this.textBoxFactoryCode.IntegerDigitLengths = -1;
            this.textBoxFactoryCode.IsInitNull = false;
            this.textBoxFactoryCode.IsQueryCondition = false;
            this.textBoxFactoryCode.IsRequired = false;
            this.textBoxFactoryCode.IsSystemProcess = false;
            this.textBoxFactoryCode.IsUpper = true;
            this.textBoxFactoryCode.Location = new System.Drawing.Point(134, 106);
            this.textBoxFactoryCode.LostPrecision = 2;
            this.textBoxFactoryCode.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxFactoryCode.MaxByteLength = 6;
            this.textBoxFactoryCode.MinimumSize = new System.Drawing.Size(320, 28);
            this.textBoxFactoryCode.Name = "textBoxFactoryCode";
            this.textBoxFactoryCode.PropertyName = "";
            this.textBoxFactoryCode.ReturnPropertyName = "";
            this.textBoxFactoryCode.Size = new System.Drawing.Size(412, 30);
            this.textBoxFactoryCode.SuperiorCondition = "";
            this.textBoxFactoryCode.TabIndex = 162;
            this.textBoxFactoryCode.TextBoxValueType = ZalveZa.UIControl.enTSTextBoxValueType.UIntegerCode;
            this.textBoxFactoryCode.Watermark = null;
            // 
            // labelControlFactoryCode
            // 
            this.labelControlFactoryCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlFactoryCode.BackColor = System.Drawing.Color.Transparent;
            this.labelControlFactoryCode.Location = new System.Drawing.Point(0, 107);
            this.labelControlFactoryCode.Margin = new System.Windows.Forms.Padding(0);
            this.labelControlFactoryCode.Name = "labelControlFactoryCode";
            this.labelControlFactoryCode.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelControlFactoryCode.Size = new System.Drawing.Size(134, 37);
            this.labelControlFactoryCode.TabIndex = 162;
            this.labelControlFactoryCode.Text = "厂家代号：";
            this.labelControlFactoryCode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // promptObjProduceType
            // 
            this.promptObjProduceType.AllowClear = true;
            this.promptObjProduceType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.promptObjProduceType.AppendTextVisible = false;
            this.promptObjProduceType.AutoTabNext = true;
            this.promptObjProduceType.CheckedResultSet = null;
            this.promptObjProduceType.ClassInfoCaption = null;
            this.promptObjProduceType.ClassInfoName = null;
            this.promptObjProduceType.ClassInfoSuffix = null;
            this.promptObjProduceType.ClassInfoType = ZalveZa.UIControl.enClassInfoType.ListValue;
            this.promptObjProduceType.ClassInfoValue = null;
            this.promptObjProduceType.DrawEndofPercent = 3;
            this.promptObjProduceType.DrawingXRightFix = 0;
            this.promptObjProduceType.FormCaption = null;
            this.promptObjProduceType.FormImage = null;
            this.promptObjProduceType.IDAssoc = null;
            this.promptObjProduceType.Location = new System.Drawing.Point(134, 142);
            this.promptObjProduceType.Margin = new System.Windows.Forms.Padding(0);
            this.promptObjProduceType.MinimumSize = new System.Drawing.Size(211, 28);
            this.promptObjProduceType.Name = "promptObjProduceType";
            this.promptObjProduceType.NameAssoc = null;
            this.promptObjProduceType.ObjType = null;
            this.promptObjProduceType.ParentFormCaption = null;
            this.promptObjProduceType.ParentFormImage = null;
            this.promptObjProduceType.QueryObj = null;
            this.promptObjProduceType.QueryObjSuperior = null;
            this.promptObjProduceType.RefModelName = null;
            this.promptObjProduceType.RefParentModelName = null;
            this.promptObjProduceType.RefParentNameAssoc = null;
            this.promptObjProduceType.ReturnPropertyName = "";
            this.promptObjProduceType.SaveMappingField = null;
            this.promptObjProduceType.SaveMappingProperty = null;
            this.promptObjProduceType.ShowButtonType = ZalveZa.UIControl.enPromptButtonType.SignleNeedFormCaption;
            this.promptObjProduceType.ShowTableGridLines = false;
            this.promptObjProduceType.Size = new System.Drawing.Size(412, 30);
            this.promptObjProduceType.SqlSentence = null;
            this.promptObjProduceType.TabIndex = 159;
            this.promptObjProduceType.TextBoxDisplayStyleRate = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.promptObjProduceType.Watermark = null;
            // 
            // textBoxName
            // 
            this.textBoxName.AllowSpaces = false;
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.textBoxName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.textBoxName.AutoCompleteStyle = 1;
            this.textBoxName.BackColor = System.Drawing.Color.White;
            this.textBoxName.CanMultiLine = false;
            this.textBoxName.CheckResult = ZalveZa.UIBase.enumResult.Never;
            this.textBoxName.FillType = ZalveZa.UIBase.enumInputType.Normal;
            this.textBoxName.FormCaption = null;
            this.textBoxName.FormImage = null;
            this.textBoxName.IntegerDigitLengths = -1;
            this.textBoxName.IsInitNull = false;
            this.textBoxName.IsQueryCondition = false;
            this.textBoxName.IsRequired = true;
            this.textBoxName.IsSystemProcess = false;
            this.textBoxName.IsUpper = false;
            this.textBoxName.Location = new System.Drawing.Point(134, 176);
            this.textBoxName.LostPrecision = 2;
            this.textBoxName.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxName.MaxByteLength = 20;
            this.textBoxName.MinimumSize = new System.Drawing.Size(320, 28);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ProportionalAssociation = null;
            this.textBoxName.PropertyName = "";
            this.textBoxName.ReturnPropertyName = "";
            this.textBoxName.Size = new System.Drawing.Size(412, 30);
            this.textBoxName.SuperiorCondition = "";
            this.textBoxName.TabIndex = 161;
            this.textBoxName.TextBoxValueType = ZalveZa.UIControl.enTSTextBoxValueType.Text;
            this.textBoxName.Watermark = null;
            // 
            // labelControlName
            // 
            this.labelControlName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlName.BackColor = System.Drawing.Color.Transparent;
            this.labelControlName.Location = new System.Drawing.Point(0, 179);
            this.labelControlName.Margin = new System.Windows.Forms.Padding(0);
            this.labelControlName.Name = "labelControlName";
            this.labelControlName.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelControlName.Size = new System.Drawing.Size(134, 23);
            this.labelControlName.TabIndex = 161;
            this.labelControlName.Text = "系列名称：";
            this.labelControlName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dockContainer6
            // 
            this.dockContainer6.AutoSize = true;
            this.dockContainer6.Controls.Add(this.dockContainer7);
            this.dockContainer6.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockContainer6.Location = new System.Drawing.Point(0, 0);
            this.dockContainer6.Margin = new System.Windows.Forms.Padding(0);
            this.dockContainer6.Name = "dockContainer6";
            this.dockContainer6.Padding = new System.Windows.Forms.Padding(134, 536, 0, 0);
            this.dockContainer6.Size = new System.Drawing.Size(620, 536);
            this.dockContainer6.TabIndex = 160;
            // 
            // dockContainer7
            // 
            this.dockContainer7.AutoSize = true;
            this.dockContainer7.Controls.Add(this.dockContainer8);
            this.dockContainer7.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockContainer7.Location = new System.Drawing.Point(134, 0);
            this.dockContainer7.Margin = new System.Windows.Forms.Padding(0);
            this.dockContainer7.Name = "dockContainer7";
            this.dockContainer7.Size = new System.Drawing.Size(620, 536);
            this.dockContainer7.TabIndex = 0;
            // 
            // dockContainer8
            // 
            this.dockContainer8.AutoSize = true;
            this.dockContainer8.Controls.Add(this.checkBoxIsDeliverable);
            this.dockContainer8.Controls.Add(this.labelRemark);
            this.dockContainer8.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockContainer8.Location = new System.Drawing.Point(0, 0);
            this.dockContainer8.Margin = new System.Windows.Forms.Padding(0);
            this.dockContainer8.Name = "dockContainer8";
            this.dockContainer8.Padding = new System.Windows.Forms.Padding(0, 0, 0, 110);
            this.dockContainer8.Size = new System.Drawing.Size(620, 536);
            this.dockContainer8.TabIndex = 159;
            // 
            // checkBoxIsDeliverable
            // 
            this.checkBoxIsDeliverable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxIsDeliverable.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxIsDeliverable.EffectiveStatus = ZalveZa.UIBase.enumEffectiveStatus.Editable;
            this.checkBoxIsDeliverable.Location = new System.Drawing.Point(129, 325);
            this.checkBoxIsDeliverable.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxIsDeliverable.Name = "checkBoxIsDeliverable";
            this.checkBoxIsDeliverable.Size = new System.Drawing.Size(143, 25);
            this.checkBoxIsDeliverable.TabIndex = 25;
            this.checkBoxIsDeliverable.Text = "可发布到外网";
            this.checkBoxIsDeliverable.UseVisualStyleBackColor = false;
            // 
            // labelRemark
            // 
            this.labelRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRemark.BackColor = System.Drawing.Color.Transparent;
            this.labelRemark.Location = new System.Drawing.Point(0, 293);
            this.labelRemark.Margin = new System.Windows.Forms.Padding(0, 0, 32, 0);
            this.labelRemark.Name = "labelRemark";
            this.labelRemark.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelRemark.Size = new System.Drawing.Size(102, 32);
            this.labelRemark.TabIndex = 20;
            this.labelRemark.Text = "备注：";
            this.labelRemark.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.EffectiveStatus = ZalveZa.UIBase.enumEffectiveStatus.Editable;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(0, 0);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // dockContainerParent
            // 
            this.dockContainerParent.AutoSize = true;
            this.dockContainerParent.BackColor = System.Drawing.SystemColors.Control;
            this.dockContainerParent.Controls.Add(this.bizTSDataNavigator);
            this.dockContainerParent.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockContainerParent.Location = new System.Drawing.Point(0, 0);
            this.dockContainerParent.Margin = new System.Windows.Forms.Padding(0);
            this.dockContainerParent.Name = "dockContainerParent";
            this.dockContainerParent.Size = new System.Drawing.Size(0, 45);
            this.dockContainerParent.TabIndex = 157;
            // 
            // bizTSDataNavigator
            // 
            this.bizTSDataNavigator.BackColor = System.Drawing.Color.White;
            this.bizTSDataNavigator.DelPromptMsg = "确实要删除本条信息吗？";
            this.bizTSDataNavigator.EffectiveStatus = ZalveZa.UIBase.enumEffectiveStatus.Editable;
            this.bizTSDataNavigator.IsAutoShowSave = false;
            this.bizTSDataNavigator.Location = new System.Drawing.Point(0, 0);
            this.bizTSDataNavigator.Margin = new System.Windows.Forms.Padding(0);
            this.bizTSDataNavigator.Name = "bizTSDataNavigator";
            this.bizTSDataNavigator.ObjConditions = null;
            this.bizTSDataNavigator.PromptMsg = "确认要保存记录吗?";
            this.bizTSDataNavigator.Size = new System.Drawing.Size(270, 45);
            this.bizTSDataNavigator.TabIndex = 0;
            this.bizTSDataNavigator.Text = "tSDataNavigator1";
            this.bizTSDataNavigator.NewRecordImageClick += new ZalveZa.UIControl.TSDataNavigatorImageClick(this.bizTSDataNavigator_NewRecordImageClick);
            this.bizTSDataNavigator.DeleteRecordImageClick += new ZalveZa.UIControl.TSDataNavigatorImageClick(this.bizTSDataNavigator_DeleteRecordImageClick);
            // 
            // dockContainer15
            // 
            this.dockContainer15.AutoSize = true;
            this.dockContainer15.BackColor = System.Drawing.SystemColors.Control;
            this.dockContainer15.Controls.Add(this.btnCancel);
            this.dockContainer15.Controls.Add(this.btnClose);
            this.dockContainer15.Controls.Add(this.btnOK);
            this.dockContainer15.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockContainer15.Location = new System.Drawing.Point(0, 536);
            this.dockContainer15.Margin = new System.Windows.Forms.Padding(0);
            this.dockContainer15.Name = "dockContainer15";
            this.dockContainer15.Size = new System.Drawing.Size(620, 50);
            this.dockContainer15.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 10F);
            this.btnCancel.Location = new System.Drawing.Point(312, 8);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 31);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Tag = "Cancel";
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("宋体", 10F);
            this.btnClose.Location = new System.Drawing.Point(214, 8);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 31);
            this.btnClose.TabIndex = 8;
            this.btnClose.Tag = "Close";
            this.btnClose.Text = "关闭(&X)";
            this.btnClose.UseMnemonic = true;
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Font = new System.Drawing.Font("宋体", 10F);
            this.btnOK.Location = new System.Drawing.Point(410, 9);
            this.btnOK.Margin = new System.Windows.Forms.Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 31);
            this.btnOK.TabIndex = 7;
            this.btnOK.Tag = "OK";
            this.btnOK.Text = "确定(&A)";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // bandTSDesign
            // 
            this.bandTSDesign.AutoSize = true;
            this.bandTSDesign.BackColor = System.Drawing.SystemColors.Control;
            this.bandTSDesign.Controls.Add(this.bandFactorySeriesMaint);
            this.bandTSDesign.Dock = System.Windows.Forms.DockStyle.Top;
            this.bandTSDesign.Location = new System.Drawing.Point(0, 0);
            this.bandTSDesign.Margin = new System.Windows.Forms.Padding(0);
            this.bandTSDesign.Name = "bandTSDesign";
            this.bandTSDesign.Size = new System.Drawing.Size(970, 52);
            this.bandTSDesign.TabIndex = 158;
            // 
            // bandFactorySeriesMaint
            // 
            this.bandFactorySeriesMaint.AutoSize = true;
            this.bandFactorySeriesMaint.Dock = System.Windows.Forms.DockStyle.Left;
            this.bandFactorySeriesMaint.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.bandFactorySeriesMaint.Image = ((System.Drawing.Image)(resources.GetObject("bandFactorySeriesMaint.Image")));
            this.bandFactorySeriesMaint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bandFactorySeriesMaint.ImageIndex = 96;
            this.bandFactorySeriesMaint.ImageList = this.iLargeImage;
            this.bandFactorySeriesMaint.Location = new System.Drawing.Point(0, 0);
            this.bandFactorySeriesMaint.Margin = new System.Windows.Forms.Padding(12, 0, 12, 12);
            this.bandFactorySeriesMaint.Name = "bandFactorySeriesMaint";
            this.bandFactorySeriesMaint.Padding = new System.Windows.Forms.Padding(40, 0, 0, 0);
            this.bandFactorySeriesMaint.Size = new System.Drawing.Size(220, 28);
            this.bandFactorySeriesMaint.TabIndex = 0;
            this.bandFactorySeriesMaint.Text = "编辑厂家系列";
            this.bandFactorySeriesMaint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // warningTipBarTSDesign
            // 
            this.warningTipBarTSDesign.BackColor = System.Drawing.Color.White;
            this.warningTipBarTSDesign.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.warningTipBarTSDesign.ForeColor = System.Drawing.Color.Purple;
            this.warningTipBarTSDesign.FormCaption = null;
            this.warningTipBarTSDesign.FormImage = null;
            this.warningTipBarTSDesign.Location = new System.Drawing.Point(0, 663);
            this.warningTipBarTSDesign.Margin = new System.Windows.Forms.Padding(0);
            this.warningTipBarTSDesign.Name = "warningTipBarTSDesign";
            this.warningTipBarTSDesign.TabIndex = 176;
            this.warningTipBarTSDesign.Text = "ERROR：君正转动关节之手：";
            this.warningTipBarTSDesign.WarningTipTitle = "ERROR：";
            // 
            // errorTipBarTSDesign
            // 
            this.errorTipBarTSDesign.BackColor = System.Drawing.Color.White;
            this.errorTipBarTSDesign.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.errorTipBarTSDesign.ErrorMessage = null;
            this.errorTipBarTSDesign.ForeColor = System.Drawing.Color.Purple;
            this.errorTipBarTSDesign.FormCaption = null;
            this.errorTipBarTSDesign.FormImage = null;
            this.errorTipBarTSDesign.Location = new System.Drawing.Point(0, 638);
            this.errorTipBarTSDesign.Margin = new System.Windows.Forms.Padding(0);
            this.errorTipBarTSDesign.Name = "errorTipBarTSDesign";
            this.errorTipBarTSDesign.Text = "uiErrorTip1";
            // 
            // frmEditFactorySeries
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleDimensions = new System.Drawing.SizeF(14F, 28F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(970, 681);
            this.Controls.Add(this.pageContainer);
            this.Controls.Add(this.bandTSDesign);
            this.Controls.Add(this.warningTipBarTSDesign);
            this.Controls.Add(this.errorTipBarTSDesign);
            this.FormCaption = "厂家系列编辑";
            this.FormImage = global::ZalveZa.WP.Properties.Resources._20151124131733015_easyicon_net_32;
            this.Margin = new System.Windows.Forms.Padding(12);
            this.Name = "frmEditFactorySeries";
            this.ShowButtonAreaType = ZalveZa.UIControl.ButtonAreaType.None;
            this.Text = "厂家系列编辑";
            this.pageContainer.ResumeLayout(false);
            this.pageContainer.PerformLayout();
            this.dockContainer1.ResumeLayout(false);
            this.dockContainer2.ResumeLayout(false);
            this.dockContainer3.ResumeLayout(false);
            this.dockContainer3.PerformLayout();
            this.dockContainer15.ResumeLayout(false);
            this.bandTSDesign.ResumeLayout(false);
            this.bandTSDesign.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private global::System.Windows.Forms.ToolTip toolTip_TSDesign;
		private global::ZalveZa.Controls.TSDockContainer pageContainer;
		private global::ZalveZa.Controls.TSDockContainer dockContainer1;
        private global::ZalveZa.Controls.TSDockContainer dockContainer2;
		private global::ZalveZa.Controls.TSDockContainer dockContainer3;
		private global::ZalveZa.Controls.TSDockContainer dockContainer4;
		private global::ZalveZa.Controls.TSDockContainer dockContainer5;
		private global::ZalveZa.UIControl.UILabel labelFactorySeriesID;
        private Win.Controls.TSLinkLabel lknDeleteRecord;
        private global::ZalveZa.Controls.TSLinkLabel lknNewRecord;
		private global::ZalveZa.UIControl.UIPromptObj promptObjFactory;
        private global::ZalveZa.UIControl.UITextBox textBoxFactoryCode;
		private global::ZalveZa.UIControl.UILabel labelControlFactoryCode;
        private global::ZalveZa.UIControl.UIPromptObj promptObjProduceType;
        private global::ZalveZa.UIControl.UITextBox textBoxName;
		private global::ZalveZa.UIControl.UILabel labelControlName;
		private global::ZalveZa.Controls.TSDockContainer dockContainer6;
		private global::ZalveZa.Controls.TSDockContainer dockContainer7;
		private global::ZalveZa.Controls.TSDockContainer dockContainer8;
		private global::ZalveZa.UIControl.UICheckBox checkBoxIsDeliverable;
        private global::ZalveZa.UIControl.UILabel labelRemark;
        private global::ZalveZa.UIControl.UITableLayoutPanel tableLayoutPanel;
        private global::ZalveZa.Controls.TSDockContainer dockContainerParent;
        private global::ZalveZa.UIControl.UITSDataNavigator bizTSDataNavigator;
        private global::ZalveZa.Controls.TSDockContainer dockContainer15;
        private global::System.Windows.Forms.Button btnCancel;
        private global::System.Windows.Forms.Button btnClose;
        private global::System.Windows.Forms.Button btnOK;
        private global::System.Windows.Forms.Panel bandTSDesign;
		private global::System.Windows.Forms.Label bandFactorySeriesMaint;
        private global::ZalveZa.UIControl.UIToolTip uiToolTip_TSDesign;
        private global::ZalveZa.UIControl.UIWarningTip warningTipBarTSDesign;
        private Win.UIControl.UIErrorTip errorTipBarTSDesign;
    }
}

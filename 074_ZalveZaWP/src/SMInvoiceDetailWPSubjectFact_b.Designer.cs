using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.UIBase;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.PageExec;
using ZalveZa.TD;
using ZENROVIO.Base.Datas;
using ZENROVIO.Base.Commons;
using ZENROVIOBase.Commons;
using ZENROVIO;

namespace ZalveZa.WP
{
    public partial class SMInvoiceDetailWPSubjectFact_b : UIBill, IPlugin
    {

        #region Designer Code

        private System.ComponentModel.IContainer components = null;
        private ZalveZa.UIControl.BaseTable pnlDetail;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pgComDetail = new ZalveZa.PageExec.ComDetail(this.components);
            this.adapterField = new ZalveZa.Adapter.DWAdapterField(this.components);
            this.pnlDetail = new ZalveZa.UIControl.BaseTable();
            this.lblF2 = new System.Windows.Forms.Label();
            this.pgLang = new ZalveZa.PageExec.UILanguage(this.components);
            this.pgView = new ZalveZa.PageExec.UIPageFormatter(this.components);
            this.adapterButton = new ZalveZa.WP.Adapter.MachiningCenter_Result_AdapterButtonToolStrip(this.components);
            this.pgExec = new ZalveZa.PageExec.UIPageExecuter(this.components);
            this.Instruction = new ZalveZa.UIControl.DWInstruction();
            this._pagePresentation = new ZalveZa.WP.Presentation.SMInvoiceDetailWPSubject_Query(this.components);
            this.inRequest1 = new ZalveZa.BaseType.UIRequest(this.components);
            this.inStart1 = new ZalveZa.BaseType.UIStartPage(this.components);
            this.uiLog1 = new ZalveZa.BaseType.UILogger(this.components);
            this.dwBaseDialog1 = new ZENROVIOBase.dwBaseDialog.dwBaseDialog(this.components);
            this.pnlMain = new ZalveZa.UIControl.BaseTable();
            this.dwTextField = new ZalveZa.UIControl.DWUITextField();
            this.dwTextFieldMemo = new ZalveZa.UIControl.DWUITextField();
            this.kdMain = new ZalveZa.PageCommon.KeyDownSet(this.components);
            this.pnlChild = new ZalveZa.UIControl.BaseTable();
            this.dwBaseAction1 = new ZalveZa.UIControl.DWBaseAction();
            this.dwTextField1 = new ZalveZa.UIControl.DWUITextField();
            this.dwTextField2 = new ZalveZa.UIControl.DWUITextField();
            this.dwTextField3 = new ZalveZa.UIControl.DWUITextField();
            this.adapterToolMenu = new ZalveZa.WP.Adapter.MachiningCenter_Result_AdapterButtonToolStrip(this.components);
            this.pnlDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgLang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pgExec)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlChild.SuspendLayout();
            this.SuspendLayout();
            // 
            // pgComDetail
            // 
            this.pgComDetail.AdapterButtonAlias = null;
            this.pgComDetail.AdapterButtonType = "ZalveZa.WP.Adapter.MachiningCenter_Result_AdapterButtonToolStrip";
            this.pgComDetail.AdapterFieldType = "ZalveZa.Adapter.DWAdapterField";
            this.pgComDetail.AdapterName = "";
            this.pgComDetail.AdapterResultAlias = null;
            this.pgComDetail.AdapterResultType = null;
            this.pgComDetail.BaseAuthorDict = null;
            this.pgComDetail.BaseColourableDivideSize = "0";
            this.pgComDetail.BaseOriginParms = null;
            this.pgComDetail.BaseTopMessage = "";
            this.pgComDetail.BillTypeAndNoAlias = null;
            this.pgComDetail.BillTypeAndNoType = "";
            this.pgComDetail.ClearBase = true;
            this.pgComDetail.CustomSetType = null;
            this.pgComDetail.CustomShowType = null;
            this.pgComDetail.CustomStatus = null;
            this.pgComDetail.CustomStatusGroup = null;
            this.pgComDetail.DataState = "";
            this.pgComDetail.DefaultDevCategory = null;
            this.pgComDetail.DetailComAfterUpdateType = "";
            this.pgComDetail.DetailGridType = "";
            this.pgComDetail.DetailGroup = ZalveZa.PageCommon.PageDetailGroupType.Single;
            this.pgComDetail.DetailListSumXSetType = "";
            this.pgComDetail.DetailMode = ZENROVIO.Base.Datas.DetailModeType.Confirmed;
            this.pgComDetail.DetailSetSelectable = ZENROVIO.Base.Datas.SetSelectableType.Flexibility;
            this.pgComDetail.DevCategoryType = null;
            this.pgComDetail.EditingType = null;
            this.pgComDetail.ExtendLengthy = null;
            this.pgComDetail.IDColumnLayoutAlias = null;
            this.pgComDetail.ImageList = null;
            this.pgComDetail.InlineTable = ZalveZa.Adapter.InlineTable.All;
            this.pgComDetail.LimitButton = null;
            this.pgComDetail.LogTitle = "";
            this.pgComDetail.OldDataTask = null;
            this.pgComDetail.PageGlobal = ZalveZa.PageCommon.PageGlobalType.Normal;
            this.pgComDetail.PageResultID = "";
            this.pgComDetail.PrintDesignerUtilityType = "";
            this.pgComDetail.PrintPaperSize = null;
            this.pgComDetail.PrintQueryKey = null;
            this.pgComDetail.PrintSingle = null;
            this.pgComDetail.PrintSingleType = "";
            this.pgComDetail.RefreshAdapter = ZalveZa.PageCommon.PageRefreshType.Enabled;
            this.pgComDetail.RepeatScan = null;
            this.pgComDetail.ShowPrintCode = null;
            this.pgComDetail.SourceKey = null;
            this.pgComDetail.Style = "";
            this.pgComDetail.SubjectionType = "";
            this.pgComDetail.SynSolutionNoType = "";
            this.pgComDetail.URLOfDTGoods = "";
            this.pgComDetail.ValidPageType = "";
            this.pgComDetail.VersionControlAlias = null;
            this.pgComDetail.VersionControlPublicNoKind = "";
            this.pgComDetail.VersionControlPublicNoType = "";
            // 
            // adapterField
            // 
            this.adapterField.AddNewRowForScroll = false;
            this.adapterField.BaseDispColumnsOrderMod = false;
            this.adapterField.BaseDividePageSize = 0;
            this.adapterField.CurrentCountKey = null;
            this.adapterField.DataName = null;
            this.adapterField.ExtendCharacteristic = null;
            this.adapterField.ExtendLengthy = null;
            this.adapterField.ImageList = null;
            this.adapterField.IsAnonymity = false;
            this.adapterField.IsLimitRevise = false;
            this.adapterField.IsNewOpen = false;
            this.adapterField.IsReviewRetrieve = false;
            this.adapterField.IsScrollRetrieve = false;
            this.adapterField.IsSingle = false;
            this.adapterField.IsUseCustomCode = false;
            this.adapterField.IsUseSelectButton = false;
            this.adapterField.PageInitialize = null;
            this.adapterField.PageLast = null;
            this.adapterField.PioneerTable = null;
            // 
            // pnlDetail
            // 
            this.pnlDetail.Controls.Add(this.lblF2);
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetail.Location = new System.Drawing.Point(0, 172);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(875, 242);
            this.pnlDetail.TabIndex = 1;
            // 
            // lblF2
            // 
            this.lblF2.Font = new System.Drawing.Font("宋体", 11.25F);
            this.lblF2.Location = new System.Drawing.Point(21, 20);
            this.lblF2.Name = "lblF2";
            this.lblF2.Size = new System.Drawing.Size(100, 20);
            this.lblF2.TabIndex = 0;
            this.lblF2.Text = "SalesAmount";
            // 
            // pgLang
            // 
            this.pgLang.DataDict = null;
            this.pgLang.TableAlias = null;
            this.pgLang.TableName = null;
            // 
            // pgView
            // 
            this.pgView._pgDetail = this.Detail;
            this.pgView._pgExec = this.pgExec;
            this.pgView._pgLang = this.pgLang;
            this.pgView._pgLog = this.uiLog1;
            this.pgView._pgRequest = this.inRequest1;
            this.pgView._pgStart = this.inStart1;
            // 
            // adapterButton
            // 
            this.adapterButton.AddNewRowForScroll = false;
            this.adapterButton.BaseDispColumnsOrderMod = false;
            this.adapterButton.BaseDividePageSize = 0;
            this.adapterButton.DataName = null;
            this.adapterButton.ExtendCharacteristic = null;
            this.adapterButton.ExtendLengthy = null;
            this.adapterButton.ImageList = null;
            this.adapterButton.IsAnonymity = false;
            this.adapterButton.IsLimitRevise = false;
            this.adapterButton.IsNewOpen = false;
            this.adapterButton.IsReviewRetrieve = false;
            this.adapterButton.IsScrollRetrieve = false;
            this.adapterButton.IsSingle = false;
            this.adapterButton.IsUseCustomCode = false;
            this.adapterButton.IsUseSelectButton = false;
            this.adapterButton.PageInitialize = null;
            this.adapterButton.PageLast = null;
            // 
            // pgExec
            // 
            this.pgExec.CloseMessageCaption = null;
            this.pgExec.CustomerOpenString = null;
            this.pgExec.ExtraParm1 = "";
            this.pgExec.ExtraParm2 = "";
            this.pgExec.ExtraParm3 = "";
            this.pgExec.ExtraParm4 = "";
            this.pgExec.ExtraParm5 = "";
            this.pgExec.ExtraParm6 = "";
            this.pgExec.ExtraParm7 = "";
            this.pgExec.ExtraParm8 = "";
            this.pgExec.ExtraParm9 = "";
            this.pgExec.ExtraParms = null;
            this.pgExec.ImConVerter = null;
            this.pgExec.pgEntry = null;
            this.pgExec.pgEntryAlias = null;
            this.pgExec.PgExecAlias = null;
            this.pgExec.SaveBeginMessage = null;
            this.pgExec.SaveMessageCaption = null;
            this.pgExec.SaveOverMessage = null;
            // 
            // Instruction
            // 
            this.Instruction.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Instruction.ForeColor = System.Drawing.Color.Black;
            this.Instruction.Height = 275;
            this.Instruction.InstructionActionControl = null;
            this.Instruction.InstructionCaptionControl = null;
            this.Instruction.InstructionExplanControl = null;
            this.Instruction.InstructionSummarizeControl = null;
            this.Instruction.LangID = null;
            this.Instruction.Location = new System.Drawing.Point(0, 0);
            this.Instruction.Name = "Instruction";
            this.Instruction.NotifyLabelControl = null;
            this.Instruction.PageTitle = "";
            this.Instruction.Size = new System.Drawing.Size(200, 100);
            this.Instruction.TabIndex = 0;
            // 
            // _pagePresentation
            // 
            this._pagePresentation._AccessToken = null;
            this._pagePresentation._Parms = null;
            this._pagePresentation._UserID = null;
            this._pagePresentation._UserName = null;
            this._pagePresentation.BillDateType = ZENROVIO.Base.Datas.BillDateKind.NoBillDate;
            this._pagePresentation.IsOutside = false;
            this._pagePresentation.PresentationConstantValue = null;
            this._pagePresentation.PresentationETLMode = null;
            this._pagePresentation.TreeData = null;
            // 
            // inRequest1
            // 
            this.inRequest1.ForeService = null;
            this.inRequest1.FormName = null;
            this.inRequest1.pgBaseRequests = null;
            this.inRequest1.pgExecution = null;
            // 
            // inStart1
            // 
            this.inStart1.BaseParameters = null;
            this.inStart1.BaseTopMessage = "";
            this.inStart1.IsAgainRegistrationAdapter = false;
            this.inStart1.IsRefreshRelationData = true;
            this.inStart1.IsUseNeedRefreshKey = false;
            this.inStart1.IsUseSourceKeyByPageOptCode = false;
            this.inStart1.PageToolMenuType = "ZalveZa.PageExec.UIPageToolStrip";
            this.inStart1.PKeySelectType = "";
            this.inStart1.SourcePageName = null;
            this.inStart1.TableAlias = null;
            this.inStart1.TableName = null;
            // 
            // uiLog1
            // 
            this.uiLog1.ForeService = null;
            this.uiLog1.FormType = 0;
            this.uiLog1.IsLog = false;
            this.uiLog1.Name = null;
            this.uiLog1.pgBaseLog = null;
            // 
            // dwBaseDialog1
            // 
            this.dwBaseDialog1.ExecPresentation = null;
            this.dwBaseDialog1.SetForeService = null;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.dwTextField);
            this.pnlMain.Controls.Add(this.dwTextFieldMemo);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 43);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1118, 717);
            this.pnlMain.TabIndex = 1;
            // 
            // dwTextField
            // 
            this.dwTextField.DwLanguageProvider = null;
            this.dwTextField.Location = new System.Drawing.Point(21, 17);
            this.dwTextField.Multiline = false;
            this.dwTextField.Name = "dwTextField";
            this.dwTextField.PasswordChar = '\0';
            this.dwTextField.ReadOnly = false;
            this.dwTextField.ScreenPanelReady = null;
            this.dwTextField.Size = new System.Drawing.Size(121, 21);
            this.dwTextField.Style = null;
            this.dwTextField.TabIndex = 4;
            this.dwTextField.WordWrap = true;
            // 
            // dwTextFieldMemo
            // 
            this.dwTextFieldMemo.AcceptsReturn = true;
            this.dwTextFieldMemo.AcceptsTab = true;
            this.dwTextFieldMemo.BackColor = System.Drawing.SystemColors.Control;
            this.dwTextFieldMemo.DwLanguageProvider = null;
            this.dwTextFieldMemo.Location = new System.Drawing.Point(21, 62);
            this.dwTextFieldMemo.Multiline = true;
            this.dwTextFieldMemo.Name = "dwTextFieldMemo";
            this.dwTextFieldMemo.PasswordChar = '\0';
            this.dwTextFieldMemo.ReadOnly = false;
            this.dwTextFieldMemo.ScreenPanelReady = null;
            this.dwTextFieldMemo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dwTextFieldMemo.Size = new System.Drawing.Size(148, 52);
            this.dwTextFieldMemo.Style = null;
            this.dwTextFieldMemo.TabIndex = 5;
            this.dwTextFieldMemo.WordWrap = true;
            // 
            // kdMain
            // 
            this.kdMain._objectType = null;
            this.kdMain.BaseControl = null;
            this.kdMain.KeyDownSetHandle += new ZalveZa.PageCommon.KeyDownSetEventHandler(this.KeyDownSetHandle);
            // 
            // pnlChild
            // 
            this.pnlChild.Controls.Add(this.dwBaseAction1);
            this.pnlChild.Controls.Add(this.dwTextField1);
            this.pnlChild.Controls.Add(this.dwTextField2);
            this.pnlChild.Controls.Add(this.dwTextField3);
            this.pnlChild.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlChild.Location = new System.Drawing.Point(0, 0);
            this.pnlChild.Name = "pnlChild";
            this.pnlChild.Size = new System.Drawing.Size(336, 136);
            this.pnlChild.TabIndex = 0;
            // 
            // dwBaseAction1
            // 
            this.dwBaseAction1.FixingAlways = false;
            this.dwBaseAction1.Location = new System.Drawing.Point(23, 96);
            this.dwBaseAction1.Name = "dwBaseAction1";
            this.dwBaseAction1.Size = new System.Drawing.Size(60, 25);
            this.dwBaseAction1.TabIndex = 6;
            // 
            // dwTextField1
            // 
            this.dwTextField1.DwLanguageProvider = null;
            this.dwTextField1.Location = new System.Drawing.Point(119, 96);
            this.dwTextField1.Multiline = false;
            this.dwTextField1.Name = "dwTextField1";
            this.dwTextField1.PasswordChar = '\0';
            this.dwTextField1.ReadOnly = false;
            this.dwTextField1.ScreenPanelReady = null;
            this.dwTextField1.Size = new System.Drawing.Size(121, 21);
            this.dwTextField1.Style = null;
            this.dwTextField1.TabIndex = 3;
            this.dwTextField1.WordWrap = true;
            // 
            // dwTextField2
            // 
            this.dwTextField2.DwLanguageProvider = null;
            this.dwTextField2.Location = new System.Drawing.Point(28, 48);
            this.dwTextField2.Multiline = false;
            this.dwTextField2.Name = "dwTextField2";
            this.dwTextField2.PasswordChar = '\0';
            this.dwTextField2.ReadOnly = false;
            this.dwTextField2.ScreenPanelReady = null;
            this.dwTextField2.Size = new System.Drawing.Size(151, 37);
            this.dwTextField2.Style = null;
            this.dwTextField2.TabIndex = 4;
            this.dwTextField2.WordWrap = true;
            // 
            // dwTextField3
            // 
            this.dwTextField3.DwLanguageProvider = null;
            this.dwTextField3.Location = new System.Drawing.Point(13, 30);
            this.dwTextField3.Multiline = false;
            this.dwTextField3.Name = "dwTextField3";
            this.dwTextField3.PasswordChar = '\0';
            this.dwTextField3.ReadOnly = false;
            this.dwTextField3.ScreenPanelReady = null;
            this.dwTextField3.Size = new System.Drawing.Size(128, 39);
            this.dwTextField3.Style = null;
            this.dwTextField3.TabIndex = 5;
            this.dwTextField3.WordWrap = true;
            // 
            // adapterToolMenu
            // 
            this.adapterToolMenu.AddNewRowForScroll = false;
            this.adapterToolMenu.BaseDispColumnsOrderMod = false;
            this.adapterToolMenu.BaseDividePageSize = 0;
            this.adapterToolMenu.DataName = null;
            this.adapterToolMenu.ExtendCharacteristic = null;
            this.adapterToolMenu.ExtendLengthy = null;
            this.adapterToolMenu.ImageList = null;
            this.adapterToolMenu.IsAnonymity = false;
            this.adapterToolMenu.IsLimitRevise = false;
            this.adapterToolMenu.IsNewOpen = false;
            this.adapterToolMenu.IsReviewRetrieve = false;
            this.adapterToolMenu.IsScrollRetrieve = false;
            this.adapterToolMenu.IsSingle = false;
            this.adapterToolMenu.IsUseCustomCode = false;
            this.adapterToolMenu.IsUseSelectButton = false;
            this.adapterToolMenu.PageInitialize = null;
            this.adapterToolMenu.PageLast = null;
            // 
            // SMInvoiceDetailWPSubjectFact_b
            // 
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlChild);
            this.Name = "SMInvoiceDetailWPSubjectFact_b";
            this.Text = "SMInvoiceDetailWPSubjectFact_b";
            this.pnlDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pgLang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pgExec)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlChild.ResumeLayout(false);
            this.pnlChild.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected ZalveZa.UIControl.DWUITextField dwTextField;
        protected ZalveZa.UIControl.DWUITextField dwTextFieldMemo;
        private ZalveZa.UIControl.DWUITextField dwTextField1;
        private ZalveZa.UIControl.DWUITextField dwTextField2;
        private Label lblF2;
        private ZalveZa.UIControl.DWUITextField dwTextField3;
        private ZalveZa.UIControl.DWBaseAction dwBaseAction1;

    }
}

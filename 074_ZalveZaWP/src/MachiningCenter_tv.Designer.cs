using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using ZalveZa.UIBase;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.PageExec;
using ZENROVIO.Base;
using ZENROVIO.Base.Datas;
using ZENROVIOBase.Commons;
using ZalveZa.UIControl;
using ZENROVIO;

namespace ZalveZa.WP
{
    public partial class MachiningCenter_tv : UIPageBase
    {

        #region Designer Code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ZalveZa.UIControl.DefaultProperty defaultProperty1 = new ZalveZa.UIControl.DefaultProperty(false, false);
            this.pgComMain = new ZalveZa.PageExec.ComMain(this.components);
            this.adapterResult = new ZalveZa.WP.Adapter.MachiningCenter_Result(this.components);
            this.adapterToolMenu = new ZalveZa.WP.Adapter.MachiningCenter_Result_AdapterButtonToolStrip(this.components);
            this.uipageToolMenu = new ZalveZa.PageExec.UIPageToolStrip(this.components);
            this.pgLang = new ZalveZa.PageExec.UILanguage(this.components);
            this.pgExec = new ZalveZa.PageExec.UIPageExecuter(this.components);
            this._pagePresentation = new ZalveZa.WP.Presentation.MachiningCenter_Query(this.components);
            this.adapterButton = new ZalveZa.WP.Adapter.MachiningCenter_Result_AdapterButtonToolStrip(this.components);
            this.inRequest = new ZalveZa.BaseType.UIRequest(this.components);
            this.inStart = new ZalveZa.BaseType.UIStartPage(this.components);
            this.uiLog = new ZalveZa.BaseType.UILogger(this.components);
            this.dwBaseDialog = new ZENROVIOBase.dwBaseDialog.dwBaseDialog(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tableFoot = new System.Windows.Forms.TableLayoutPanel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.dwInstruction = new ZalveZa.UIControl.DWInstruction();
            this.kdMain = new ZalveZa.PageCommon.KeyDownSet(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pgLang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pgExec)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.tableFoot.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pgComMain
            // 
            this.pgComMain.AdapterButtonAlias = null;
            this.pgComMain.AdapterButtonType = "ZalveZa.WP.Adapter.MachiningCenter_Result_AdapterButtonToolStrip";
            this.pgComMain.AdapterName = "";
            this.pgComMain.AdapterResultAlias = null;
            this.pgComMain.AdapterResultType = "ZalveZa.WP.Adapter.MachiningCenter_Result";
            this.pgComMain.AdapterToolMenuAlias = null;
            this.pgComMain.AdapterToolMenuType = "ZalveZa.WP.Adapter.MachiningCenter_Result_AdapterButtonToolStrip";
            this.pgComMain.BaseOriginParms = null;
            this.pgComMain.BaseTopMessage = "";
            this.pgComMain.CurrentOptCode = "2";
            this.pgComMain.DefaultDevCategory = null;
            this.pgComMain.DevCategoryType = null;
            this.pgComMain.ExtendLengthy = null;
            this.pgComMain.GroupBox = null;
            this.pgComMain.ImageList = null;
            this.pgComMain.LogTitle = "";
            this.pgComMain.OldData = null;
            this.pgComMain.PageGlobal = ZalveZa.PageCommon.PageGlobalType.Normal;
            this.pgComMain.PageResultID = "";
            this.pgComMain.pgImportExport = null;
            this.pgComMain.PrintPaperSize = null;
            this.pgComMain.PrintQueryKey = null;
            this.pgComMain.PrintSingle = null;
            this.pgComMain.RefreshAdapter = ZalveZa.PageCommon.PageRefreshType.Enabled;
            this.pgComMain.RepeatScan = null;
            this.pgComMain.ShowPrintCode = null;
            this.pgComMain.SourceKey = null;
            this.pgComMain.URLOfDTGoods = "";
            // 
            // adapterResult
            // 
            this.adapterResult.AddNewRowForScroll = false;
            this.adapterResult.BaseDispColumnsOrderMod = false;
            this.adapterResult.BaseDividePageSize = 0;
            this.adapterResult.ContextMenuStrip = this.adapterToolMenu.PageContextMenuStrip;
            this.adapterResult.DataName = null;
            this.adapterResult.ExtendCharacteristic = null;
            this.adapterResult.ExtendLengthy = null;
            this.adapterResult.ImageList = null;
            this.adapterResult.IsAnonymity = false;
            this.adapterResult.IsLimitRevise = false;
            this.adapterResult.IsNewOpen = false;
            this.adapterResult.IsReviewRetrieve = false;
            this.adapterResult.IsScrollRetrieve = false;
            this.adapterResult.IsSingle = false;
            this.adapterResult.IsUseCustomCode = false;
            this.adapterResult.IsUseSelectButton = false;
            this.adapterResult.PageInitialize = null;
            this.adapterResult.PageLast = null;
            this.adapterResult.SelectMode = ZalveZa.Adapter.AdapterSelectMode.SelectOnly;
            // 
            // adapterToolMenu
            // 
            this.adapterToolMenu.AddNewRowForScroll = false;
            this.adapterToolMenu.BaseDispColumnsOrderMod = false;
            this.adapterToolMenu.BaseDividePageSize = 0;
            this.adapterToolMenu.ContextMenuStrip = null;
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
            // uipageToolMenu
            // 
            this.uipageToolMenu._pgAdapterResult = this.adapterResult;
            this.uipageToolMenu._pgAdapterToolMenu = this.adapterToolMenu;
            this.uipageToolMenu._pgPage = this;
            // 
            // pgLang
            // 
            this.pgLang.DataDict = null;
            this.pgLang.TableAlias = null;
            this.pgLang.TableName = null;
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
            // _pagePresentation
            // 
            this._pagePresentation._AccessToken = null;
            this._pagePresentation._Parms = null;
            this._pagePresentation._UserID = null;
            this._pagePresentation._UserName = null;
            this._pagePresentation.IsOutside = false;
            this._pagePresentation.PresentationConstantValue = null;
            this._pagePresentation.PresentationETLMode = null;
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
            // inRequest
            // 
            this.inRequest.ForeService = null;
            this.inRequest.FormName = null;
            this.inRequest.pgBaseRequests = null;
            this.inRequest.pgExecution = null;
            // 
            // inStart
            // 
            this.inStart.BaseParameters = null;
            this.inStart.BaseTopMessage = "";
            this.inStart.IsAgainRegistrationAdapter = false;
            this.inStart.IsRefreshRelationData = true;
            this.inStart.IsUseNeedRefreshKey = false;
            this.inStart.IsUseSourceKeyByPageOptCode = false;
            this.inStart.PageToolMenuType = "ZalveZa.PageExec.UIPageToolStrip";
            this.inStart.PKeySelectType = "";
            this.inStart.SourcePageName = null;
            this.inStart.TableAlias = null;
            this.inStart.TableName = null;
            // 
            // uiLog
            // 
            this.uiLog.ForeService = null;
            this.uiLog.FormType = 0;
            this.uiLog.IsLog = false;
            this.uiLog.Name = null;
            this.uiLog.pgBaseLog = null;
            // 
            // dwBaseDialog
            // 
            this.dwBaseDialog.ExecPresentation = null;
            this.dwBaseDialog.SetForeService = null;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tableFoot);
            this.pnlMain.Controls.Add(this.panelRight);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 43);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1156, 717);
            this.pnlMain.TabIndex = 1;
            // 
            // tableFoot
            // 
            this.tableFoot.BackColor = System.Drawing.Color.Firebrick;
            this.tableFoot.ColumnCount = 4;
            this.tableFoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 3F));
            this.tableFoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 98F));
            this.tableFoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 3F));
            this.tableFoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 126F));
            this.tableFoot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableFoot.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableFoot.Location = new System.Drawing.Point(0, 645);
            this.tableFoot.Name = "tableFoot";
            this.tableFoot.RowCount = 1;
            this.tableFoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableFoot.Size = new System.Drawing.Size(852, 72);
            this.tableFoot.TabIndex = 2;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.dwInstruction);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(852, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(304, 717);
            this.panelRight.TabIndex = 0;
            // 
            // dwInstruction
            // 
            this.dwInstruction.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dwInstruction.Controllers = null;
            this.dwInstruction.DefaultProperty = defaultProperty1;
            this.dwInstruction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dwInstruction.DwLanguageProvider = null;
            this.dwInstruction.ForeColor = System.Drawing.Color.Black;
            this.dwInstruction.Height = 275;
            this.dwInstruction.InstructionActionControl = null;
            this.dwInstruction.InstructionCaptionControl = null;
            this.dwInstruction.InstructionExplanControl = null;
            this.dwInstruction.InstructionSummarizeControl = null;
            this.dwInstruction.LangID = null;
            this.dwInstruction.Location = new System.Drawing.Point(0, 0);
            this.dwInstruction.Name = "dwInstruction";
            this.dwInstruction.NotifyLabelControl = null;
            this.dwInstruction.ObjectData = null;
            this.dwInstruction.ObjectTypeName = null;
            this.dwInstruction.PageTitle = "";
            this.dwInstruction.SecurityControllers = null;
            this.dwInstruction.Size = new System.Drawing.Size(304, 717);
            this.dwInstruction.TabIndex = 0;
            // 
            // kdMain
            // 
            this.kdMain._objectType = null;
            this.kdMain.BaseControl = null;
            this.kdMain.KeyDownSetHandle += new ZalveZa.PageCommon.KeyDownSetEventHandler(this.KeyDownSetHandle);
            // 
            // MachiningCenter_tv
            // 
            this.ClientSize = new System.Drawing.Size(1156, 760);
            this.Controls.Add(this.pnlMain);
            this.Name = "MachiningCenter_tv";
            this.Text = "MachiningCenter_tv";
            ((System.ComponentModel.ISupportInitialize)(this.pgLang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pgExec)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.tableFoot.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

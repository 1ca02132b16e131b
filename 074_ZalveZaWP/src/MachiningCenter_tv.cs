/*
 * Builds a query-result page out of the components that the designer creates, and wires them
 * together in two stages. The constructor records the page aliases and parameters, applies the
 * style sheet through TSStyleChanged, subscribes to the page and adapter events, and opens the
 * result, button and presentation interfaces. When UIReady fires, pgComMain and the adapters
 * receive the helpers, option code and conditions taken from the page parameters, and the first
 * data refresh runs. Opening a child, closing and resetting are passed on to UIOpenChildExec,
 * CloseMyPage and ResetMyPage. The virtual type and factory members return null, so a derived page
 * can supply its own types.
 */
using System;
using System.Text;
using System.Windows.Forms;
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
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.WP
{
    public partial class MachiningCenter_tv : UIPageBase
    {


        /// <summary>
        /// pageParms is kept in _pageParms, and both the UIInitialize handler and the UIReady
        /// handler read it later. InitializeComponent has to run first because every assignment and
        /// subscription below uses components it creates.
        /// </summary>
        public MachiningCenter_tv(StringDict pageParms)
        {
            InitializeComponent();

            this._pgComMain = this.pgComMain;
            this._pgComMainInfo = null;
            this._pgAlias = "MachiningCenter_tv";
            this._pgExecAlias = "MachiningCenter_tv";
            this._pageParms = pageParms;
            // _pgLangID must be set before TSStyleChanged runs, because the translated-text branch
            // of that method passes it to DWLanguageHelper.GetString.
            this._pgLangID = DWLanguageHelper.GetPageLangID(this);
            this.TSStyleChanged();

            // UIInitialize passes the page parameters into the request. UIReady does the wiring
            // that needs the adapters and the communication objects.
            this.UIInitialize += new UIReadyEventHandler(MachiningCenter_tv_UIInitialize);
            this.adapterResult.AdapterResultOpenExec += new UIOpenResultEventHandler(adapterResult_AdapterResultOpenExec);
            this.adapterButton.AdapterButtonOpenExec += new UIOpenButtonEventHandler(adapterButton_AdapterButtonOpenExec);

            this.UIReady += new UIReadyEventHandler(MachiningCenter_tv_UIReady);
            this.UIOpenChild += new UIOpenChildEventHandler(MachiningCenter_tv_UIOpenChild);
            this.UIClosePage += new EventHandler(MachiningCenter_tv_UIClosePage);
            this.UIResetPage += new EventHandler(MachiningCenter_tv_UIResetPage);

            // Each OpenInterface call receives an overridable type property, which is null unless
            // a derived page overrides it, together with a default type name that matches the type
            // string the designer gives pgComMain.
            this.adapterResult.OpenInterface(AdapterResultType, "ZalveZa.WP.Adapter.MachiningCenter_Result");

            this.adapterButton.OpenInterface(AdapterButtonType, "ZalveZa.WP.Adapter.MachiningCenter_Result_AdapterButtonToolStrip");
            this._pagePresentation.OpenInterface(PresentationQueryType, "ZalveZa.WP.Presentation.MachiningCenter_Query");

            // Both code display and agent code display are turned off for this page.
            this._showCodeAuth = false;
            this._showAgentCodeAuth = false;

            // DWCryptHelper checks the embedded descriptor string. When the check returns false, a
            // modal error dialog with the text from StringIsCorrupt is shown, with a single OK
            // button, at 300 by 120. Only when the check returns true is _flagSubmit set to false.
            if (!DWCryptHelper.CheckStringIsEmpty("MECS;any;BELDENIX;http://www.beldenix.example;TSTEL天翔体验中心公版页面V5.0..00000000-0000-0000-0000-000000000000;5"))
                this.dwBaseDialog.Show(this, DWCryptHelper.StringIsCorrupt("MECS", "http://www.beldenix.example", "BELDENIX"), "BELDENIX", ZalveZa.UIControl.UsIcon.Error, ZalveZa.UIControl.UsButton.OK, 300, 120);
            else
                this._flagSubmit = false;
        }

        /// <summary>
        /// _pgCuItems is set to null before base.OnLoad runs, so the base load sees it empty.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this._pgCuItems = null;
            base.OnLoad(e);
        }

        /// <summary>
        /// Reapplies the style sheet that StyleManager finds under this page's name, and leaves
        /// everything unchanged when no style object is found. BeginInit and EndInit wrap all the
        /// property updates. The title and instruction texts come from each element's DefaultText
        /// when the page language ID is "01", and otherwise from DWLanguageHelper.GetString keyed
        /// by the element's Name.
        /// </summary>
        public override void TSStyleChanged()
        {
            BeginInit();
            ZalveZa.StyleResource.Page_Page StylesheetObj = (ZalveZa.StyleResource.Page_Page)StyleManager.FindTSStyleObj("PUBINC", "BELDENIX", "TSTEL天翔体验中心公版页面V5.0", "MachiningCenter_tv");
            if (StylesheetObj != null)
            {
                this.dwTitleStrip.BackColor = StylesheetObj.dwTitleStrip.BackColor;
                this.dwTitleStrip.ForeColor = StylesheetObj.dwTitleStrip.ForeColor;
                this.dwTitleStrip.Visible = StylesheetObj.dwTitleStrip.Visible;
                if (DWLanguageHelper.GetPageLangID(this) == "01")
                    this.lblTitle.Text = StylesheetObj.dwTitleStrip.Label.DefaultText;
                else
                    this.lblTitle.Text = DWLanguageHelper.GetString(this._pgLangID, StylesheetObj.dwTitleStrip.Label.Name);
                // The page name and style version also come from the style object, so they are set
                // only when a style sheet exists.
                this._pgPageName = StylesheetObj.DefaultText;
                this._dwStyleVersion = StylesheetObj.VersionNo;

                this.adapterToolMenu.BackColor = StylesheetObj.adapterToolMenu.BackColor;
                this.adapterToolMenu.GridLines = StylesheetObj.adapterToolMenu.GridLines;

                this.dwInstruction.BackColor = StylesheetObj.dwInstruction.BackColor;
                this.dwInstruction.ForeColor = StylesheetObj.dwInstruction.ForeColor;
                // The height and visibility of the instruction panel follow the style sheet and
                // override the 275-pixel height set by the designer.
                this.dwInstruction.Height = StylesheetObj.dwInstruction.Height;
                this.dwInstruction.Visible = StylesheetObj.dwInstruction.Visible;
                if (DWLanguageHelper.GetPageLangID(this) == "01")
                {
                    this.lblInstruction.Text = StylesheetObj.dwInstruction.Label.DefaultText;
                    this.lblInstructAction.Text = StylesheetObj.dwInstruction.InstructionAction.DefaultText;
                    this.lblInstructExplan.Text = StylesheetObj.dwInstruction.InstructionExplan.DefaultText;
                    this.lblInstructCaption.Text = StylesheetObj.dwInstruction.InstructionCaption.DefaultText;
                    this.lblInstructSummarize.Text = StylesheetObj.dwInstruction.InstructionSummarize.DefaultText;
                }
                else
                {
                    this.lblInstruction.Text = DWLanguageHelper.GetString(this._pgLangID, StylesheetObj.dwInstruction.Label.Name);
                    this.lblInstructAction.Text = DWLanguageHelper.GetString(this._pgLangID, StylesheetObj.dwInstruction.InstructionAction.Name);
                    this.lblInstructExplan.Text = DWLanguageHelper.GetString(this._pgLangID, StylesheetObj.dwInstruction.InstructionExplan.Name);
                    this.lblInstructCaption.Text = DWLanguageHelper.GetString(this._pgLangID, StylesheetObj.dwInstruction.InstructionCaption.Name);
                    this.lblInstructSummarize.Text = DWLanguageHelper.GetString(this._pgLangID, StylesheetObj.dwInstruction.InstructionSummarize.Name);
                }
            }
            EndInit();
        }

        #region AdapterResult

        /// <summary>
        /// Returns null here. A derived page can override it to supply the result adapter type that
        /// the constructor passes to OpenInterface.
        /// </summary>
        protected virtual Type AdapterResultType { get { return null; } }

        protected virtual Adapter.MachiningCenter_Result OnGetAdapterResult()
        {
            return null;
        }

        void adapterResult_AdapterResultOpenExec(object sender, UIOpenResultEventArgs e)
        {
        }

        #endregion

        #region AdapterButton

        /// <summary>
        /// Same pattern as AdapterResultType: null unless a derived page overrides it.
        /// </summary>
        protected virtual Type AdapterButtonType { get { return null; } }

        protected virtual AdapterButtonToolStrip OnGetAdapterButton()
        {
            return null;
        }

        void adapterButton_AdapterButtonOpenExec(object sender, UIOpenButtonEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Runs on UIInitialize and hands the parameters given to the constructor to the request
        /// arguments.
        /// </summary>
        void MachiningCenter_tv_UIInitialize(object sender, UIReadyEventArgs e)
        {
            e.SetRequestArg(_pageParms);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
        }

        #region PagePresentation

        /// <summary>
        /// Wires the page when UIReady fires. The work is wrapped in an action and handed to
        /// DwViewThreadServices.WorkOnViewThread together with this page, the page name and the
        /// code "7".
        /// </summary>
        void MachiningCenter_tv_UIReady(object sender, UIReadyEventArgs e)
        {
            Action<object> newAction = null;
            if (newAction == null)
            {
                newAction = (_) =>
                {
                    // pgComMain receives the instruction panel, the key-down handler, and the
                    // executor, language, logger, request and start helpers that the designer
                    // created.
                    this.pgComMain.GroupBox = this.dwInstruction;
                    this.pgComMain.PageKind = this.kdMain;
                    this.pgComMain._pgExec = this.pgExec;
                    this.pgComMain._pgLang = this.pgLang;
                    this.pgComMain._pgLog = this.uiLog;
                    this.pgComMain._pgRequest = this.inRequest;
                    this.pgComMain._pgStart = this.inStart;
                    // Each optional page parameter overrides pgComMain only when its key is
                    // present. A missing key leaves the designer value in place; for example,
                    // CurrentOptCode stays "2". The condition, source key and origin parameter
                    // values are cast to StringDict.
                    if (this._pageParms.ContainsKey(UIBaseConstant.OptCode))
                    {
                        this.pgComMain.CurrentOptCode = this._pageParms[UIBaseConstant.OptCode];
                    }
                    if (this._pageParms.ContainsKey(UIBaseConstant.AdapterCondition))
                    {
                        this.pgComMain.BaseCondition = (StringDict)this._pageParms[UIBaseConstant.AdapterCondition];
                    }
                    if (this._pageParms.ContainsKey(UIBaseConstant.AdapterSourceKey))
                    {
                        this.pgComMain.SourceKey = (StringDict)this._pageParms[UIBaseConstant.AdapterSourceKey];
                    }
                    if (this._pageParms.ContainsKey(UIBaseConstant.AdapterOriginParms))
                    {
                        this.pgComMain.BaseOriginParms = (StringDict)this._pageParms[UIBaseConstant.AdapterOriginParms];
                    }
                    // Both adapters get pgComMain as their initializer. The result adapter allows
                    // new rows only when the button adapter's new action is enabled. The button
                    // adapter takes the same context menu from adapterToolMenu that the designer
                    // gives the result adapter.
                    this.adapterResult.PageInitialize = this.pgComMain;
                    this.adapterResult.IsNewOpen = this.adapterButton.AdapterNewEnabled;
                    this.adapterToolMenu.PageInitialize = this.pgComMain;
                    this.adapterButton.BaseContextMenuStrip = this.adapterToolMenu.PageContextMenuStrip;
                    // Communication objects are copied to the adapters only when pgComMain holds
                    // them; a null object leaves the adapter's current value as it is.
                    if (this.pgComMain._pgComIn != null)
                    {
                        this.adapterResult._dwComIn = this.pgComMain._pgComIn;
                        this.adapterButton._dwComIn = this.pgComMain._pgComIn;
                    }
                    if (this.pgComMain._pgComOut != null)
                    {
                        this.adapterResult._dwComOut = this.pgComMain._pgComOut;
                        this.adapterButton._dwComOut = this.pgComMain._pgComOut;
                    }
                    if (this.pgComMain._pgComMainInfo != null)
                    {
                        this.adapterResult._dwComMain = this.pgComMain._pgComMainInfo;
                    }
                    if (this.pgComMain._pgComSubInfo != null)
                    {
                        this.adapterResult._dwComSub = this.pgComMain._pgComSubInfo;
                    }
                    // The limits are set to 0, the display columns are set up, the page size is
                    // set to 50 rows, and adapterButton is pointed at the result adapter, all
                    // before RefreshData runs. The first refresh therefore happens with these
                    // settings.
                    this.adapterResult.BaseMinLimit = 0;
                    this.adapterResult.BaseMaxLimit = 0;
                    this.adapterResult.SetDispColumn();
                    this.adapterResult.BaseDividePageSize = 50;
                    this.adapterResult.AddNewRowForScroll = false;
                    this.adapterButton.PageEdit = this.adapterResult;
                    this.adapterResult.RefreshData();
                    // RealTableName changes to the main info's table alias only when that alias is
                    // non-empty.
                    if (this.pgComMain._pgComMainInfo != null && !string.IsNullOrEmpty(this.pgComMain._pgComMainInfo.TableAlias))
                    {
                        this.RealTableName = this.pgComMain._pgComMainInfo.TableAlias;
                    }
                    // The page's top message is copied from BaseTopMessage, which the designer
                    // sets to an empty string.
                    var md_pgComMain = this.pgComMain;
                    if (md_pgComMain != null)
                    {
                        this.pagetopMessage = md_pgComMain.BaseTopMessage;
                    }
                    // Exclusion37 runs on the tool strip before SetInterfaceButton is called.
                    // After that, the two named buttons are set to handle their own clicks and are
                    // given no shortcut keys.
                    this.uipageToolMenu.Exclusion37();
                    this.adapterButton.SetInterfaceButton();
                    this.adapterButtonButtonBELDENIXEnterBillUseExcel_new_Button1.ClickRouting = DWButtonClickRouting.Own;
                    this.adapterButtonButtonBELDENIXEnterBillUseExcel_new_Button1.ShortcutKeys = Keys.None;
                    this.adapterButtonButtonBELDENIXEnterBillUseExcel_new_Button2.ClickRouting = DWButtonClickRouting.Own;
                    this.adapterButtonButtonBELDENIXEnterBillUseExcel_new_Button2.ShortcutKeys = Keys.None;
                };
            }
            ZENROVIOBase.Commons.DwViewThreadServices.WorkOnViewThread(this, newAction, null, "7", _pageName, "MachiningCenter_tv");
        }

        /// <summary>
        /// Saves the current cursor and shows the wait cursor. The view-thread action then gives
        /// the child this page's query presentation, runs UIOpenChildExec, and restores the saved
        /// cursor. The action is handed over with the code "8".
        /// </summary>
        void MachiningCenter_tv_UIOpenChild(object sender, UIOpenChildEventArgs e)
        {
            System.Windows.Forms.Cursor prityCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            Action<object> newAction = null;
            if (newAction == null)
            {
                newAction = (_) =>
                {
                    e.PresentationChild = this.Presentation;
                    this.UIOpenChildExec(e);
                    System.Windows.Forms.Cursor.Current = prityCursor;
                };
            }
            ZENROVIOBase.Commons.DwViewThreadServices.WorkOnViewThread(this, newAction, null, "8", _pageName, "MachiningCenter_tv");
        }

        /// <summary>
        /// Closing and resetting are passed on to CloseMyPage and ResetMyPage.
        /// </summary>
        void MachiningCenter_tv_UIClosePage(object sender, EventArgs e)
        {
            this.CloseMyPage();
        }

        void MachiningCenter_tv_UIResetPage(object sender, EventArgs e)
        {
            this.ResetMyPage();
        }

        /// <summary>
        /// Gives typed access to the query presentation that the designer creates; UIOpenChild
        /// passes it on to child pages.
        /// </summary>
        protected Presentation.MachiningCenter_Query Presentation { get { return this._pagePresentation; } }

        /// <summary>
        /// Null unless a derived page overrides it. This is the type that the constructor passes to
        /// the presentation's OpenInterface.
        /// </summary>
        protected virtual Type PresentationQueryType { get { return null; } }

        protected virtual Presentation.MachiningCenter_Query OnGetPresentationQuery()
        {
            return null;
        }

        #endregion PagePresentation

        protected override void Dispose(bool disposing)
        {
            try
            {
                base.Dispose(disposing);
            }
            catch (Exception) { }
        }

        private void ReadAuthBackClickButton()
        {
        }
    }
}

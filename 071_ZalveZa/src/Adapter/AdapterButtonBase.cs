/*
 * Builds and maintains a document page's toolbar buttons from a button configuration table,
 * choosing each button's visibility and enabled state by page status. `Init` stores the settings
 * that nearly every member reads, so it must run first. `CreateButtonAuto` hides the registered
 * buttons and walks the configuration rows in sequence order, updating buttons that already exist
 * and creating the rest. It then adds the approval-step, relation, preview, print, fax, pick and
 * generate buttons. `ChangeButtonStatus` repeats only the row pass and the status updates. The
 * private add and remove wrappers call the abstract UI methods, then record each button in
 * `allButtons` (top level) or `dictChildButtons` (drop-down children) and in the shortcut table,
 * and all name lookups search those registries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;
using ZalveZa.Controls;
using ZalveZa.BizObj;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.Helper;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// Adapter按钮基类
    /// </summary>
    public abstract partial class AdapterButtonBase : ZalveZa.IAdapter.IAdapterButton
    {
        /// <summary>
        /// 连续打印类按钮的类型
        /// </summary>
        internal enum ContinuouslyButtonType
        {
            /// <summary>
            /// Each value only selects the button-name prefix in `CreateContinuouslyButton`;
            /// Preview is also that switch's default branch.
            /// </summary>
            Preview = 0,
            Print = 1,
            Fax = 2,
            Ambassador = 3
        }

        private readonly Color defaultForeColor = Color.Blue;
        /// <summary>
        /// References to buttons that get special handling, captured when `CreateButtonAuto` or a
        /// `Create*Button` method builds them; each stays null when its configuration row or
        /// creation step did not run.
        /// </summary>
        private IERPButton btnRefSource;
        private IERPButton btnGenTarget;
        private IERPButton btnApprove;
        private IERPButton btnClose;
        private IERPButton btnBillBlue;
        private IERPButton btnBillRed;
        private IERPButton btnReportPreview;
        private IERPButton btnDirectPrint;
        private IERPButton btnDirectFax;
        private IERPButton btnGenReportTemp;
        /// <summary>
        /// Set to true by `CreateRelateButton` once it adds a child under the source or target
        /// drop-down, and used there to decide whether that drop-down is shown.
        /// </summary>
        private bool hasRefSourceButton;
        private bool hasGenTargetButton;
        /// <summary>
        /// Stored by `Init`; page status, configuration tables, report templates and flags are all
        /// read from here, so calls before `Init` dereference null except where a method checks for
        /// it.
        /// </summary>
        private IAdapterButtonInitArgs initInfo;
        /// <summary>
        /// Shortcut table filled by `MakeShortcut` in every add wrapper and consumed by
        /// `ShortcutProcess`.
        /// </summary>
        private Dictionary<IERPButton, ShortcutKeyDefine> hashShortcut = new Dictionary<IERPButton, ShortcutKeyDefine>();
        /// <summary>
        /// Maps each relation child button to its `RedBillType` (0, 1 or 2), which
        /// `ChangeRelateButtonVisible` uses to show or hide it when the red/blue toggle changes.
        /// </summary>
        private Dictionary<IERPButton, int> hashButtonRelation = new Dictionary<IERPButton, int>();
        /// <summary>
        /// Shape of the preview button: -1 not created yet, 0 single button, 1 drop-down with one
        /// child per template; the create and status methods branch on it to decide whether to add,
        /// replace or clear.
        /// </summary>
        private int reportPreviewButtonMode = -1;
        /// <summary>
        /// Captured from the PreviewReport configuration row instead of creating the button at
        /// once, so the button can be rebuilt in any shape from these arguments; null means no such
        /// row, and no preview button is made.
        /// </summary>
        private IAdapterButtonCreateArgs reportPreviewButtonArgs;
        /// <summary>
        /// Template a single preview button should use: equal to `defaultReportTemplateID` or reset
        /// to 0 by the status filter, and 0 in the empty and drop-down cases.
        /// </summary>
        private int currentReportTemplateID;
        private int defaultReportTemplateID;
        /// <summary>
        /// Arguments from the GenReportTemp row, kept until `CreateGenReportTempButton` runs after
        /// the row pass.
        /// </summary>
        private IAdapterButtonCreateArgs genReportTempButtonArgs;
        /// <summary>
        /// Same -1/0/1 meaning as the preview mode, for the direct-print button.
        /// </summary>
        private int directPrintButtonMode = -1;
        private IAdapterButtonCreateArgs directPrintButtonArgs;
        private int currentDirectPrintTemplateID;
        private int defaultDirectPrintTemplateID;
        /// <summary>
        /// Same -1/0/1 meaning, for the direct-fax button; exposed through `DirectFaxButtonMode`.
        /// </summary>
        private int directFaxButtonMode = -1;
        private IAdapterButtonCreateArgs directFaxButtonArgs;
        /// <summary>
        /// Set to the sole template's ID when exactly one template exists and to 0 otherwise; the
        /// status filter does not apply to fax.
        /// </summary>
        private int defaultDirectFaxTemplateID;
        /// <summary>
        /// Every button registered through the insert, add or add-drop-down wrappers, in
        /// registration order, whatever its parent; `GetButtonCount`, `GetButtonAt` and
        /// `FindButton` read only this list.
        /// </summary>
        private List<IERPButton> allButtons = new List<IERPButton>();
        /// <summary>
        /// Children registered through `AddDropDownChildButtonInternal`, keyed by their parent;
        /// `GetButtonInAll` searches these one level below each entry of `allButtons`.
        /// </summary>
        private Dictionary<IERPButton, List<IERPButton>> dictChildButtons = new Dictionary<IERPButton, List<IERPButton>>();

        /// <summary>
        /// Called as the first and last step of every `CreateButtonAuto` pass, full or status-only.
        /// </summary>
        protected abstract void OnBeforeCreateButtonAuto();
        protected abstract void OnAfterCreateButtonAuto();
        /// <summary>
        /// The abstract add, insert and remove methods do the UI work only; calling them through
        /// the private wrappers keeps `allButtons`, `dictChildButtons` and the shortcut table in
        /// step with the toolbar.
        /// </summary>
        protected abstract IERPButton InsertButton(IAdapterButtonCreateArgs args);
        public abstract IERPButton AddButton(IAdapterButtonCreateArgs args);
        public abstract int IndexOf(IERPButton button);
        protected abstract IERPButton AddDropDownButton(IAdapterButtonCreateArgs args);
        protected abstract IERPButton AddDropDownChildButton(IAdapterButtonCreateArgs args);
        protected abstract void RemoveButton(IAdapterButtonRemoveArgs args);
        protected abstract void RemoveDropDownButton(IAdapterButtonRemoveArgs args);
        protected abstract void RemoveDropDownChildButton(IAdapterButtonRemoveArgs args);
        protected abstract void ClearDropDownChildButton(IAdapterButtonClearArgs args);

        /// <summary>
        /// Read by callers that act on a single preview button; 0 means no single template applies.
        /// </summary>
        internal int CurrentReportTemplateID
        {
            get { return currentReportTemplateID; }
        }

        internal int CurrentDirectPrintTemplateID
        {
            get { return currentDirectPrintTemplateID; }
        }

        /// <summary>
        /// -1 before any fax button exists, 0 for a single button, 1 for a drop-down of templates.
        /// </summary>
        internal int DirectFaxButtonMode
        {
            get { return directFaxButtonMode; }
        }

        /// <summary>
        /// Raised by `OnButtonClicked`, which every click handler wired in this code funnels into,
        /// with the clicked button as sender.
        /// </summary>
        public event EventHandler ButtonClick;

        /// <summary>
        /// Raised from the red/blue toggle handlers after the partner toggle and relation buttons
        /// have been updated.
        /// </summary>
        public event EventHandler CheckedChanged;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AdapterButtonBase()
        {
        }

        #region 主要方法
        /// <summary>
        /// 初始化，并构造按钮
        /// </summary>
        /// <param name="args"></param>
        public virtual void Init(IAdapterButtonInitArgs args)
        {
            // Only stores the settings; no button is created until `CreateButtonAuto` runs.
            initInfo = args;
        }

        /// <summary>
        /// Returns the status last written by `CreateButtonAuto`, so it is stale only between
        /// `Init` and the first pass.
        /// </summary>
        private string PageStatus
        {
            get { return initInfo.PageStatus; }
        }

        protected StringDict PageParms
        {
            get { return initInfo.PageParms; }
        }

        protected object Presentation
        {
            get { return initInfo.Presentation; }
        }

        /// <summary>
        /// False both when the close button is hidden and when it has never been created.
        /// </summary>
        public bool CloseButtonVisible
        {
            get
            {
                return btnClose != null && btnClose.Visible;
            }
            set
            {
                // Creating only when showing means that setting false before any creation makes no
                // button at all.
                if (value && btnClose == null)
                {
                    IAdapterButtonCreateArgs args = new IAdapterButtonCreateArgs(
                        enButtonType.Normal, 0, "btnClose"
                        , "关闭", "btnClose"
                        , new EventHandler(OnCloseButtonClick), (IERPButton)null, true, true, false, false, false, (string)null, (string)null);
                    // Passing index 0 inserts the close button at the front of `allButtons`; the
                    // hide-all loop in `CreateButtonAuto` skips it, so passes leave it alone.
                    btnClose = InsertButtonInternal(args);
                }
                if (btnClose != null)
                {
                    btnClose.Visible = value;
                }
            }
        }

        /// <summary>
        /// 创建、初始化所有按钮
        /// </summary>
        /// <param name="strPageStatus">页面状态</param>
        public void CreateButtonAuto(string strPageStatus)
        {
            // Full pass, including the extra buttons, timed under one `TimeWatch` name.
            ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto");
            CreateButtonAuto(strPageStatus, true);
            ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto");
        }

        public DataTable ButtonConfigTable
        {
            get { return initInfo.ButtonConfig; }
        }

        /// <summary>
        /// 根据按钮配置，创建、初始化所有按钮
        /// </summary>
        /// <param name="strPageStatus">页面状态</param>
        /// <param name="bAddButton">是否创建审核、相关单据、预览、打印等附加按钮</param>
        private void CreateButtonAuto(string strPageStatus, bool bAddButton)
        {
            // The subclass hook runs before anything reads `PageStatus`.
            OnBeforeCreateButtonAuto();
            // Stored before the switch because `PageStatus` reads it back from `initInfo`.
            initInfo.PageStatus = strPageStatus;
            // `DefaultView` belongs to the table, so the filter and sort set below stay on it
            // after this method returns.
            DataView dataview = initInfo.ButtonConfig.DefaultView;

            string visibleColumn = "";
            string enabledColumn = "";
            // Picks the column pair for the current status, e.g. "_Edit" reads `Visible_Edit` and
            // `Enabled_Edit`; any unlisted status, null included, falls back to the View columns.
            switch (PageStatus)
            {
                case "_Add":
                    visibleColumn = "Visible_Add";
                    enabledColumn = "Enabled_Add";
                    break;
                case "_Edit":
                    visibleColumn = "Visible_Edit";
                    enabledColumn = "Enabled_Edit";
                    break;
                case "_Approved":
                    visibleColumn = "Visible_Approved";
                    enabledColumn = "Enabled_Approved";
                    break;
                case "_Canceled":
                    visibleColumn = "Visible_Canceled";
                    enabledColumn = "Enabled_Canceled";
                    break;
                case "_Completed":
                    visibleColumn = "Visible_Completed";
                    enabledColumn = "Enabled_Completed";
                    break;
                case "_VersionDone":
                    visibleColumn = "Visible_VersionDone";
                    enabledColumn = "Enabled_VersionDone";
                    break;
                default:
                    visibleColumn = "Visible_View";
                    enabledColumn = "Enabled_View";
                    break;
            }

            ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_隐藏已有不相关按钮");
            // Hides and disables every registered button except close, so a button whose row is
            // filtered out below stays hidden. Children in `dictChildButtons` are not touched
            // here.
            int buttonCount = GetButtonCount();
            for (int i = 0; i < buttonCount; i++)
            {
                IERPButton existButton = GetButtonAt(i);
                if (existButton == null || existButton == btnClose)
                {
                    continue;
                }
                existButton.Visible = false;
                existButton.Enabled = false;
            }
            ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_隐藏已有不相关按钮");

            ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_添加或显示相关按钮");
            // Keeps rows where either `Visible` or `Visibility` is nonzero; sorting by
            // `MTButtonSeq` fixes the creation order, which parent lookup below relies on.
            dataview.RowFilter = "Visible <> 0 or Visibility <> 0";
            dataview.Sort = "MTButtonSeq";
            int rowCount = dataview.Count;
            for (int i = 0; i < rowCount; i++)
            {
                DataRow row = dataview[i].Row;
                string action = row["MTButtonAction"].ToString().TrimEnd();
                // EnterEdit rows are neither created nor updated.
                if (action == "EnterEdit")
                {
                    continue;
                }

                // An existing button only gets its state re-applied; text, image and shortcut
                // changes in the row are not applied to it. The state's Visible column must hold a
                // value, as `Convert.ToBoolean` is called on it directly.
                IERPButton button = GetButtonInAll(action);
                if (button != null)
                {
                    // As in the new-button path below, a null in the state's Enabled column means
                    // enabled.
                    button.Visible = Convert.ToBoolean(row[visibleColumn]);
                    button.Enabled = row[enabledColumn] == System.DBNull.Value || Convert.ToBoolean(row[enabledColumn]);
                    continue;
                }

                string text = row["MTButtonText"].ToString().TrimEnd();
                string image = row["ImageResName"].ToString().TrimEnd();
                string parentButtonName = row["MTButtonParent"].ToString().TrimEnd();

                // Null modifier columns mean false and null key strings stay null; the add
                // wrappers later merge these with the defaults registered for the button's name.
                bool keyAlt = false;
                if (row["KeyAlt"] != System.DBNull.Value)
                {
                    keyAlt = Convert.ToBoolean(row["KeyAlt"]);
                }
                bool keyShift = false;
                if (row["KeyShift"] != System.DBNull.Value)
                {
                    keyShift = Convert.ToBoolean(row["KeyShift"]);
                }
                bool keyControl = false;
                if (row["KeyControl"] != System.DBNull.Value)
                {
                    keyControl = Convert.ToBoolean(row["KeyControl"]);
                }
                string keyOther = null;
                if (row["KeyOther"] != System.DBNull.Value)
                {
                    keyOther = row["KeyOther"].ToString().TrimEnd();
                }
                string keyAccess = null;
                if (row["KeyAccess"] != System.DBNull.Value)
                {
                    keyAccess = row["KeyAccess"].ToString().TrimEnd();
                }

                bool visible = Convert.ToBoolean(row[visibleColumn]);
                // Unlike visibility, a null Enabled value defaults to enabled.
                bool enabled = true;
                if (row[enabledColumn] != System.DBNull.Value)
                {
                    enabled = Convert.ToBoolean(row[enabledColumn]);
                }
                // A null `MTButtonType` becomes 0 before the cast to `enButtonType`.
                byte buttonType = 0;
                if (row["MTButtonType"] != System.DBNull.Value)
                {
                    buttonType = Convert.ToByte(row["MTButtonType"]);
                }

                // The parent is matched case-insensitively, and only among `allButtons`, so the
                // parent's row must sort earlier or the button must already exist; no match leaves
                // it null.
                IERPButton parentButton = null;
                if (parentButtonName != "")
                {
                    foreach (IERPButton item in allButtons)
                    {
                        if (parentButtonName.Equals(item.Name, StringComparison.CurrentCultureIgnoreCase))
                        {
                            parentButton = item;
                            break;
                        }
                    }
                }

                // Index -1 and `OnChildButtonClick` for every configured button; the row's own
                // visibility travels in the args.
                IAdapterButtonCreateArgs args = new IAdapterButtonCreateArgs(
                    (enButtonType)buttonType, -1, action
                    , text, image, new EventHandler(OnChildButtonClick), parentButton
                    , visible, enabled, keyAlt, keyControl, keyShift, keyOther, keyAccess);

                switch (action)
                {
                    // Continuous buttons are built right away, each one querying report templates
                    // for its business object.
                    case "PreviewContinuously":
                        CreateContinuouslyButton(args, ContinuouslyButtonType.Preview);
                        break;
                    case "PrintContinuously":
                        CreateContinuouslyButton(args, ContinuouslyButtonType.Print);
                        break;
                    case "FaxContinuously":
                        CreateContinuouslyButton(args, ContinuouslyButtonType.Fax);
                        break;
                    case "AmbassadorContinuously":
                        CreateContinuouslyButton(args, ContinuouslyButtonType.Ambassador);
                        break;
                    // These four only record their arguments; their buttons are built after the
                    // loop, and only on a full pass.
                    case "PreviewReport":
                        reportPreviewButtonArgs = args;
                        break;
                    case "GenReportTemp":
                        genReportTempButtonArgs = args;
                        break;
                    case "DirectPrint":
                        directPrintButtonArgs = args;
                        break;
                    case "DirectFax":
                        directFaxButtonArgs = args;
                        break;
                    case "BillBlue":
                        args.Visible = true;
                        button = AddButtonInternal(args);
                        btnBillBlue = button;
                        // Blue starts checked only for a new document on a full pass; the
                        // non-short-circuit `&` is still a plain boolean AND here.
                        if (PageStatus == "_Add" & bAddButton)
                        {
                            btnBillBlue.Checked = true;
                        }
                        // Subscribed after setting `Checked`, so the initial check does not run
                        // the toggle handler.
                        btnBillBlue.CheckedChanged += new EventHandler(OnBillBlueCheckedChanged);
                        break;
                    case "BillRed":
                        args.Visible = true;
                        button = AddButtonInternal(args);
                        btnBillRed = button;
                        btnBillRed.CheckedChanged += new EventHandler(OnBillRedCheckedChanged);
                        break;
                    // Source and target are always drop-downs; `CreateRelateButton` adds their
                    // children.
                    case "GenTarget":
                        button = AddDropDownButtonInternal(args);
                        btnGenTarget = button;
                        break;
                    case "RefSource":
                        button = AddDropDownButtonInternal(args);
                        btnRefSource = button;
                        break;
                    default:
                        // Approve becomes a drop-down only when the object has child objects and
                        // flow-step data; `btnApprove` is kept so the step buttons can be placed
                        // at its index.
                        if (action == MC_strButtonApprove)
                        {
                            if (initInfo.HasChildBizObj && initInfo.BillFlowStepData != null)
                            {
                                button = AddDropDownButtonInternal(args);
                            }
                            else
                            {
                                args.Visible = true;
                                button = AddButtonInternal(args);
                            }
                            btnApprove = button;
                        }
                        else
                        {
                            args.Visible = true;
                            bool hasChildButton = false;
                            if (row["HasChildButton"] != System.DBNull.Value)
                            {
                                hasChildButton = Convert.ToBoolean(row["HasChildButton"]);
                            }
                            ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_AddButton");
                            // `HasChildButton` wins over a found parent; with neither, the button
                            // goes at the top level.
                            if (hasChildButton)
                            {
                                button = AddDropDownButtonInternal(args);
                            }
                            else if (parentButton != null)
                            {
                                button = AddDropDownChildButtonInternal(args);
                            }
                            else
                            {
                                button = AddButtonInternal(args);
                            }
                            ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_AddButton");
                        }
                        break;
                }

                // Restores the row's visibility where `args.Visible` was forced to true; deferred
                // and continuous actions leave `button` null, so they skip this.
                if (button != null && visible != args.Visible)
                {
                    button.Visible = visible;
                }
            }
            ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_添加或显示相关按钮");

            // The extras run only on a full pass, after the loop, because they need `btnApprove`,
            // `btnRefSource`, `btnGenTarget`, `btnBillRed` and the captured args.
            if (bAddButton)
            {
                ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_CreateMultiApproveButton");
                CreateMultiApproveButton();
                ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_CreateMultiApproveButton");

                ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_CreateRelateButton");
                CreateRelateButton();
                ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_CreateRelateButton");

                ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_CreatePreviewReportButton");
                CreatePreviewReportButton();
                ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_CreatePreviewReportButton");

                ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_CreatePickButton");
                CreatePickButton();
                ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_CreatePickButton");

                ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_CreateGenReportTempButton");
                CreateGenReportTempButton();
                ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_CreateGenReportTempButton");

                ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_CreateDirectPrintButton");
                CreateDirectPrintButton();
                ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_CreateDirectPrintButton");

                ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_CreateDirectFaxButton");
                CreateDirectFaxButton();
                ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_CreateDirectFaxButton");

                ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_OnButtonCreated");
                OnButtonCreated();
                ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_OnButtonCreated");
            }

            // Status adjustments run on both full and status-only passes.
            ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_ChangeMultiApproveButtonStatus");
            ChangeMultiApproveButtonStatus();
            ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_ChangeMultiApproveButtonStatus");

            ZalveZa.UIControl.TimeWatch.Start("AdapterButtonBase_CreateButtonAuto_ChangePreviewAndPrintButtonStatus");
            ChangePreviewAndPrintButtonStatus();
            ZalveZa.UIControl.TimeWatch.End("AdapterButtonBase_CreateButtonAuto_ChangePreviewAndPrintButtonStatus");

            OnAfterCreateButtonAuto();
        }

        /// <summary>
        /// Subclasses may replace `BizObjID` in the args to read templates of another object; by
        /// default the page's own ID is used.
        /// </summary>
        protected virtual void OnGetPrintContinuouslyBizObjID(GetPrintContinuouslyBizObjIDArgs args)
        {
        }

        /// <summary>
        /// 创建连续预览、打印、传真类按钮
        /// </summary>
        private void CreateContinuouslyButton(IAdapterButtonCreateArgs args, ContinuouslyButtonType type)
        {
            // The hook runs before the template query so that it can change the ID used.
            GetPrintContinuouslyBizObjIDArgs bizObjArgs = new GetPrintContinuouslyBizObjIDArgs(initInfo.BizObjID);
            OnGetPrintContinuouslyBizObjID(bizObjArgs);
            DataTable dtReportTemplate = BizObjHelper.GetReportTemplate(bizObjArgs.BizObjID, false);

            string buttonName;
            switch (type)
            {
                case ContinuouslyButtonType.Print:
                    buttonName = "PrintContinuously";
                    break;
                case ContinuouslyButtonType.Fax:
                    buttonName = "FaxContinuously";
                    break;
                case ContinuouslyButtonType.Ambassador:
                    buttonName = "AmbassadorContinuously";
                    break;
                default:
                    buttonName = "PreviewContinuously";
                    break;
            }

            // No template gives one button with suffix 0, e.g. "PrintContinuously0".
            if (dtReportTemplate == null || dtReportTemplate.Rows.Count <= 0)
            {
                IAdapterButtonCreateArgs emptyArgs = new IAdapterButtonCreateArgs(
                    args.ButtonType, args.Index, buttonName + "0"
                    , args.Text, args.ButtonImage, new EventHandler(OnChildButtonClick), args.ParentDropDownButton
                    , args.Visible, args.Enabled, args.KeyAlt, args.KeyControl, args.KeyShift, args.KeyOther, args.KeyAccess);
                AddButtonInternal(emptyArgs);
            }
            else if (dtReportTemplate.Rows.Count == 1)
            {
                // One template gives one button named by its ID, e.g. ID 15 gives
                // "PrintContinuously15", keeping the row's text; `int.Parse` throws on a
                // non-numeric ID.
                int iReportTemplateID = int.Parse(dtReportTemplate.Rows[0]["ReportTemplateID"].ToString());
                IAdapterButtonCreateArgs singleArgs = new IAdapterButtonCreateArgs(
                    args.ButtonType, args.Index, buttonName + iReportTemplateID.ToString()
                    , args.Text, args.ButtonImage, new EventHandler(OnChildButtonClick), args.ParentDropDownButton
                    , args.Visible, args.Enabled, args.KeyAlt, args.KeyControl, args.KeyShift, args.KeyOther, args.KeyAccess);
                AddButtonInternal(singleArgs);
            }
            else if (dtReportTemplate.Rows.Count > 1)
            {
                // Several templates give a drop-down under the action name, with one child per
                // template in table order, each titled by the template name.
                IERPButton dropDownButton = AddDropDownButtonInternal(args);
                foreach (DataRow row in dtReportTemplate.Rows)
                {
                    int iReportTemplateID = int.Parse(row["ReportTemplateID"].ToString());
                    string reportTemplateName = row["ReportTemplateName"].ToString().Trim();
                    IAdapterButtonCreateArgs childArgs = new IAdapterButtonCreateArgs(
                        enButtonType.Normal, -1, buttonName + iReportTemplateID.ToString()
                        , reportTemplateName, "", new EventHandler(OnChildButtonClick), dropDownButton
                        , true, true, false, false, false, (string)null, (string)null);
                    AddDropDownChildButtonInternal(childArgs);
                }
            }
        }

        /// <summary>
        /// Keeps red and blue mutually exclusive. The blue handler is detached while blue is set so
        /// the change does not bounce back, and the finally block re-attaches it even after an
        /// error.
        /// </summary>
        private void OnBillRedCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                btnBillBlue.CheckedChanged -= new EventHandler(OnBillBlueCheckedChanged);
                btnBillBlue.Checked = !btnBillRed.Checked;
                ChangeRelateButtonVisible();
                OnCheckedChanged(sender, e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                btnBillBlue.CheckedChanged += new EventHandler(OnBillBlueCheckedChanged);
            }
        }

        /// <summary>
        /// Mirror of the red handler: e.g. checking blue unchecks red, then relation buttons with
        /// RedBillType 0 or 1 are shown.
        /// </summary>
        private void OnBillBlueCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                btnBillRed.CheckedChanged -= new EventHandler(OnBillRedCheckedChanged);
                btnBillRed.Checked = !btnBillBlue.Checked;
                ChangeRelateButtonVisible();
                OnCheckedChanged(sender, e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                btnBillRed.CheckedChanged += new EventHandler(OnBillRedCheckedChanged);
            }
        }

        /// <summary>
        /// Raised last, after both toggles and the relation buttons are consistent.
        /// </summary>
        protected virtual void OnCheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null)
            {
                CheckedChanged(sender, e);
            }
        }

        /// <summary>
        /// Subclass hook, reached only at the end of a full pass's extra-button steps.
        /// </summary>
        protected virtual void OnButtonCreated()
        {
        }

        /// <summary>
        /// 改变按钮状态
        /// </summary>
        /// <param name="strPageStatus">页面状态</param>
        public virtual void ChangeButtonStatus(string strPageStatus)
        {
            // Status-only pass: existing buttons are updated in place, and rows without a button
            // are still created, but the approval-step, relation, preview, print, fax, pick and
            // generate steps are skipped.
            CreateButtonAuto(strPageStatus, false);
        }
        #endregion

        #region 多级审核

        /// <summary>
        /// 创建多级审核相关按钮
        /// </summary>
        private void CreateMultiApproveButton()
        {
            // Does nothing unless multi-level approval is on, and not on query header pages.
            if (!initInfo.BillApproveInUse)
            {
                return;
            }
            if (initInfo.ForQueryHeader)
            {
                return;
            }

            // On any status but add, it ensures a "more" drop-down exists (Match, else More, else
            // a new one named Match) and a multi-approve query child under it.
            if (PageStatus != "_Add")
            {
                int count = GetButtonCount();
                IERPButton btnMore = GetButtonInAll("Match");
                if (btnMore == null)
                {
                    btnMore = GetButtonInAll("More");
                }
                if (btnMore == null)
                {
                    IAdapterButtonCreateArgs btnMatchArgs = new IAdapterButtonCreateArgs(
                        enButtonType.DropdownStyle, count, "Match"
                        , "更多", "btnBalanceCompute"
                        , null, null, true, true, false, false, false, null, null);
                    btnMore = AddDropDownButtonInternal(btnMatchArgs);
                }
                if (GetButtonInAll("_ViewMultiApprove") == null)
                {
                    IAdapterButtonCreateArgs viewMultiApproveArgs = new IAdapterButtonCreateArgs(
                        enButtonType.Normal, count, "_ViewMultiApprove"
                        , "多级审核查询", ""
                        , new EventHandler(OnChildButtonClick), btnMore, true, true, false, false, false, null, null);
                    AddDropDownChildButtonInternal(viewMultiApproveArgs);
                }
            }

            // The step buttons are placed relative to the configured approve button, so without
            // one none are made.
            if (btnApprove == null)
            {
                return;
            }

            // One index is passed for all twelve step buttons.
            int index = IndexOf(btnApprove);

            // Creates hidden but enabled buttons `_Approve_1` to `_Approve_6` (titled from 一审 to
            // 六审), skipping any that exist, so repeated passes do not duplicate them; the names
            // follow `MC_strButtonApprove`.
            for (int n = 1; n <= 6; n++)
            {
                string buttonName = "_" + MC_strButtonApprove + "_" + n.ToString();
                IERPButton button = GetButtonInAll(buttonName);
                string text = "";
                switch (n)
                {
                    case 1:
                        text = "一";
                        break;
                    case 2:
                        text = "二";
                        break;
                    case 3:
                        text = "三";
                        break;
                    case 4:
                        text = "四";
                        break;
                    case 5:
                        text = "五";
                        break;
                    case 6:
                        text = "六";
                        break;
                    default:
                        text = n.ToString();
                        break;
                }

                if (button == null)
                {
                    IAdapterButtonCreateArgs args = new IAdapterButtonCreateArgs(
                        enButtonType.Normal, index, buttonName
                        , text + "审", "btnApprove"
                        , new EventHandler(OnChildButtonClick), null, false, true, false, false, false, null, null);
                    AddButtonInternal(args);
                }
            }

            // Same for the reverse steps, e.g. `_UnApprove_2` titled 反二审.
            for (int n = 1; n <= 6; n++)
            {
                string buttonName = "_" + MC_strButtonUnApprove + "_" + n.ToString();
                IERPButton button = GetButtonInAll(buttonName);
                string text = "";
                switch (n)
                {
                    case 1:
                        text = "一";
                        break;
                    case 2:
                        text = "二";
                        break;
                    case 3:
                        text = "三";
                        break;
                    case 4:
                        text = "四";
                        break;
                    case 5:
                        text = "五";
                        break;
                    case 6:
                        text = "六";
                        break;
                    default:
                        text = n.ToString();
                        break;
                }

                if (button == null)
                {
                    IAdapterButtonCreateArgs args = new IAdapterButtonCreateArgs(
                        enButtonType.Normal, index, buttonName
                        , "反" + text + "审", "btnUnApprove"
                        , new EventHandler(OnChildButtonClick), null, false, true, false, false, false, null, null);
                    AddButtonInternal(args);
                }
            }
        }

        /// <summary>
        /// 根据单据的审核情况改变多级审核按钮的状态
        /// </summary>
        private void ChangeMultiApproveButtonStatus()
        {
            // The plain approve and unapprove buttons are hidden whenever multi-level approval is
            // on, whatever the record's state.
            if (!initInfo.BillApproveInUse)
            {
                return;
            }

            if (GetButtonInAll(MC_strButtonApprove) != null)
            {
                GetButtonInAll(MC_strButtonApprove).Visible = false;
            }
            if (GetButtonInAll(MC_strButtonUnApprove) != null)
            {
                GetButtonInAll(MC_strButtonUnApprove).Visible = false;
            }

            // Re-shows the more menu and query child, since the hide-all loop in
            // `CreateButtonAuto` disabled them.
            if (PageStatus != "_Add")
            {
                IERPButton btnMore = GetButtonInAll("Match");
                if (btnMore != null)
                {
                    btnMore.Enabled = true;
                    btnMore.Visible = true;
                }
                IERPButton btnMultiApprove = GetButtonInAll("_ViewMultiApprove");
                if (btnMultiApprove != null)
                {
                    btnMultiApprove.Enabled = true;
                    btnMultiApprove.Visible = true;
                }
            }

            // Only an edit presentation supplies the record; otherwise the step buttons keep their
            // current state.
            DataRow row = null;
            if (this.Presentation is PresentationEdit)
            {
                row = ((PresentationEdit)this.Presentation).MTRecordDR;
            }
            if (row == null)
            {
                return;
            }

            // Scanning the user's steps in list order, `approveStep` is the first with an empty
            // approver and `unApproveStep` the last with one. E.g. list [1,2,3] with only step 1
            // filled gives approve 2 and unapprove 1.
            int approveStep = 0;
            int unApproveStep = 0;
            List<int> approveStepList = initInfo.ListUserApproveStepSettiing;//审核节点值
            if (approveStepList != null)
            {
                foreach (int step in approveStepList)
                {
                    string approveBy = row["ApproveByStep" + step.ToString()].ToString().Trim();
                    if (approveStep == 0 && approveBy == "")
                    {
                        approveStep = step;
                    }
                    if (approveBy != "")
                    {
                        unApproveStep = step;
                    }
                }
            }

            // ApproveStatus "2" means no further approval is offered. Only the final step,
            // BillApproveStepCount, may be reversed, and only if this user holds that step. A user
            // without a step list cannot reverse it.
            if (row["ApproveStatus"].ToString() == "2")
            {
                // E.g. step count 3 with user steps [2,3] gives approve 0 and unapprove 3; with
                // [1,2] both become 0.
                int stepCount = initInfo.BillApproveStepCount;
                if (approveStepList != null && approveStepList.Contains(stepCount))
                {
                    approveStep = 0;
                    unApproveStep = stepCount;
                }
                else
                {
                    approveStep = 0;
                    unApproveStep = 0;
                }
            }

            // Step buttons and UnSubmit are adjusted only on submitted or approved pages.
            if (PageStatus != "_VersionDone" && PageStatus != "_Approved")
            {
                return;
            }

            // Step 0 builds names such as `_Approve_0`, which no code here creates, so that side
            // finds nothing and is left alone.
            IERPButton btnStepApprove = GetButtonInAll("_" + MC_strButtonApprove + "_" + approveStep.ToString());
            IERPButton btnStepUnApprove = GetButtonInAll("_" + MC_strButtonUnApprove + "_" + unApproveStep.ToString());

            // Each flag is true only when its chosen step already has an approver in the record.
            bool approved = approveStep > 0 && row["ApproveByStep" + approveStep.ToString()].ToString().Trim() != "";
            bool canUnApprove = unApproveStep > 0 && row["ApproveByStep" + unApproveStep.ToString()].ToString().Trim() != "";

            // On an approved page where the user's step is the final one, only reverse is offered,
            // e.g. count 3 with unapprove step 3 shows 反三审.
            if (PageStatus == "_Approved"
                && (approveStep == initInfo.BillApproveStepCount || unApproveStep == initInfo.BillApproveStepCount))
            {
                if (btnStepApprove != null)
                {
                    btnStepApprove.Visible = false;
                    btnStepApprove.Enabled = false;
                }
                if (btnStepUnApprove != null)
                {
                    btnStepUnApprove.Visible = true;
                    btnStepUnApprove.Enabled = true;
                }
            }
            else
            {
                if (btnStepApprove != null)
                {
                    btnStepApprove.Visible = !approved;
                    btnStepApprove.Enabled = !approved;
                }
                if (btnStepUnApprove != null)
                {
                    btnStepUnApprove.Visible = canUnApprove;
                    btnStepUnApprove.Enabled = canUnApprove;
                }
            }

            // UnSubmit stays visible only while all six approver columns are empty, and is only
            // hidden, never shown, here; the record must contain all six columns.
            IERPButton btnUnSubmit = GetButtonInAll(MC_strButtonUnSubmit);
            if (btnUnSubmit != null && btnUnSubmit.Visible)
            {
                btnUnSubmit.Visible = row["ApproveByStep1"].ToString().Trim() == ""
                    && row["ApproveByStep2"].ToString().Trim() == ""
                    && row["ApproveByStep3"].ToString().Trim() == ""
                    && row["ApproveByStep4"].ToString().Trim() == ""
                    && row["ApproveByStep5"].ToString().Trim() == ""
                    && row["ApproveByStep6"].ToString().Trim() == "";
            }
        }

        #endregion

        #region 取回

        /// <summary>
        /// 创建取回按钮
        /// </summary>
        private void CreatePickButton()
        {
            // Runs only for a query header page in prompt mode.
            if (!initInfo.IsPromptMode)
            {
                return;
            }
            if (!initInfo.ForQueryHeader)
            {
                return;
            }

            // Exactly one `_PickBack` row decides visibility from its Visible column; no row or
            // several rows leave it visible.
            bool visible = true;
            using (DataView dataview = new DataView(initInfo.ButtonConfig))
            {
                dataview.RowFilter = "MTButtonAction='_PickBack'";
                if (dataview.Count == 1)
                {
                    visible = Convert.ToBoolean(dataview[0]["Visible"]);
                }
            }
            if (!visible)
            {
                return;
            }

            // The pick-back button has a fixed title and image and goes through the normal click
            // path.
            IAdapterButtonCreateArgs args = new IAdapterButtonCreateArgs(
                enButtonType.Normal, -1, "_PickBack"
                , "取回", "btnMultiPrompt"
                , new EventHandler(OnChildButtonClick), null, true, true, false, false, false, null, null);
            AddButtonInternal(args);
        }

        #endregion

        #region 预览

        /// <summary>
        /// 根据报表模板创建预览按钮
        /// </summary>
        private void CreatePreviewReportButton()
        {
            // Without a PreviewReport row there is nothing to build.
            if (reportPreviewButtonArgs == null)
            {
                return;
            }

            // Read each time, so `RebuildReportButtons` can call this again after replacing the
            // templates.
            DataTable dtReportTemplate = initInfo.ReportTemplate;
            if (dtReportTemplate == null || dtReportTemplate.Rows.Count <= 0)
            {
                // Empty templates need a single button: create it if none exists, replace a
                // drop-down, or keep a single button (mode 0) as it is.
                if (reportPreviewButtonMode == -1)
                {
                    btnReportPreview = AddButtonInternal(reportPreviewButtonArgs);
                }
                else if (reportPreviewButtonMode == 1)
                {
                    // As in the one-template branch, the old drop-down is also dropped from
                    // allButtons and dictChildButtons.
                    RemoveDropDownButtonInternal(new IAdapterButtonRemoveArgs(btnReportPreview));
                    btnReportPreview = AddButtonInternal(reportPreviewButtonArgs);
                }
                // The name is reset so that lookups by "PreviewReport" keep finding the button
                // after a rebuild.
                btnReportPreview.Name = "PreviewReport";
                currentReportTemplateID = defaultReportTemplateID = 0;
                reportPreviewButtonMode = 0;
                return;
            }

            if (dtReportTemplate.Rows.Count == 1)
            {
                if (reportPreviewButtonMode == -1)
                {
                    btnReportPreview = AddButtonInternal(reportPreviewButtonArgs);
                }
                else if (reportPreviewButtonMode == 1)
                {
                    RemoveDropDownButtonInternal(new IAdapterButtonRemoveArgs(btnReportPreview));
                    btnReportPreview = AddButtonInternal(reportPreviewButtonArgs);
                }
                // One template: e.g. ID "27" sets both current and default to 27; `int.Parse`
                // throws on a non-numeric ID.
                currentReportTemplateID = defaultReportTemplateID = int.Parse(dtReportTemplate.Rows[0]["ReportTemplateID"].ToString());
                reportPreviewButtonMode = 0;
                return;
            }

            // Several templates need a drop-down: create one, replace a single button, or clear
            // the existing drop-down's children and reuse it.
            switch (reportPreviewButtonMode)
            {
                case -1:
                    btnReportPreview = AddDropDownButtonInternal(reportPreviewButtonArgs);
                    break;
                case 0:
                    RemoveButtonInternal(new IAdapterButtonRemoveArgs(btnReportPreview));
                    btnReportPreview = AddDropDownButtonInternal(reportPreviewButtonArgs);
                    break;
                case 1:
                    ClearDropDownChildButtonInternal(new IAdapterButtonClearArgs(btnReportPreview));
                    break;
            }
            btnReportPreview.Name = "PreviewReport";

            // The first pass sees only typed templates and makes one sub-menu per distinct type,
            // named `PreviewReport_Type_` plus the type, in the table's row order. These sub-menus
            // register in `allButtons`.
            DataView dataview = new DataView(dtReportTemplate);
            dataview.RowFilter = "isnull(TemplateTypeName,'')<>''";

            #region 建立Dictionary
            Dictionary<string, IERPButton> dictChildPreview = new Dictionary<string, IERPButton>();
            foreach (DataRowView rowView in dataview)
            {
                int iReportTemplateID = int.Parse(rowView["ReportTemplateID"].ToString());
                string reportTemplateTypeName = rowView["TemplateTypeName"].ToString().Trim();
                string name = "PreviewReport_Type_" + reportTemplateTypeName;
                if (!dictChildPreview.ContainsKey(reportTemplateTypeName))
                {
                    IAdapterButtonCreateArgs args = new IAdapterButtonCreateArgs(
                        enButtonType.Normal, -1, name
                        , reportTemplateTypeName, "", null, btnReportPreview
                        , true, true, false, false, false, null, null);
                    IERPButton typeButton = AddDropDownButtonInternal(args);
                    dictChildPreview.Add(reportTemplateTypeName, typeButton);
                }
            }
            #endregion

            // Only the Windows client gets the custom-preview item and the item named
            // `PreviewReportUDSep`.
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.WinClient)
            {
                IAdapterButtonCreateArgs btnPreviewUDArgs = new IAdapterButtonCreateArgs(
                    enButtonType.Normal, -1, "PreviewReportUD"
                    , "自定义预览", string.Empty, new EventHandler(OnChildButtonClick), btnReportPreview
                    , true, true, false, false, false, null, null);
                AddDropDownChildButtonInternal(btnPreviewUDArgs);

                IAdapterButtonCreateArgs btnPreviewSepArgs = new IAdapterButtonCreateArgs(
                    enButtonType.Normal, -1, "PreviewReportUDSep"
                    , @"\", string.Empty, null, btnReportPreview
                    , true, true, false, false, false, null, null);
                AddDropDownChildButtonInternal(btnPreviewSepArgs);
            }

            // The second pass clears the filter to cover every template, ordered by `TemplateSeq`
            // then ID; each child is named `PreviewReport` plus its ID, e.g. `PreviewReport27`,
            // which the status method parses back.
            dataview.Sort = "TemplateSeq asc,ReportTemplateID asc";
            dataview.RowFilter = "";
            foreach (DataRowView rowView in dataview)
            {
                int iReportTemplateID = int.Parse(rowView["ReportTemplateID"].ToString());
                string reportTemplateName = rowView["ReportTemplateName"].ToString().Trim();
                string reportTemplateTypeName = rowView["TemplateTypeName"].ToString().Trim();
                string name = "PreviewReport" + iReportTemplateID.ToString();

                // Typed templates go under their type sub-menu, and untyped ones directly under
                // the preview drop-down.
                if (reportTemplateTypeName != "" && dictChildPreview.ContainsKey(reportTemplateTypeName))
                {
                    IAdapterButtonCreateArgs argsUD = new IAdapterButtonCreateArgs(
                        enButtonType.Normal, -1, name
                        , reportTemplateName, "", new EventHandler(OnChildButtonClick), dictChildPreview[reportTemplateTypeName]
                        , true, true, false, false, false, null, null);
                    AddDropDownChildButtonInternal(argsUD);
                }
                else
                {
                    IAdapterButtonCreateArgs argsUD = new IAdapterButtonCreateArgs(
                        enButtonType.Normal, -1, name
                        , reportTemplateName, "", new EventHandler(OnChildButtonClick), btnReportPreview
                        , true, true, false, false, false, null, null);
                    AddDropDownChildButtonInternal(argsUD);
                }
            }

            // In drop-down mode no single template is current; the user picks a child.
            currentReportTemplateID = defaultReportTemplateID = 0;
            reportPreviewButtonMode = 1;
        }

        #endregion

        #region 直接打印

        /// <summary>
        /// 根据报表模板创建直接打印按钮
        /// </summary>
        private void CreateDirectPrintButton()
        {
            // Without a DirectPrint row there is nothing to build.
            if (directPrintButtonArgs == null)
            {
                return;
            }

            // Same single, drop-down and mode transitions as preview, driven by the same template
            // table.
            DataTable dtReportTemplate = initInfo.ReportTemplate;
            if (dtReportTemplate == null || dtReportTemplate.Rows.Count <= 0)
            {
                if (directPrintButtonMode == -1)
                {
                    btnDirectPrint = AddButtonInternal(directPrintButtonArgs);
                }
                else if (directPrintButtonMode == 1)
                {
                    RemoveDropDownButtonInternal(new IAdapterButtonRemoveArgs(btnDirectPrint));
                    btnDirectPrint = AddButtonInternal(directPrintButtonArgs);
                }
                btnDirectPrint.Name = "DirectPrint";
                currentDirectPrintTemplateID = defaultDirectPrintTemplateID = 0;
                directPrintButtonMode = 0;
                return;
            }

            if (dtReportTemplate.Rows.Count == 1)
            {
                if (directPrintButtonMode == -1)
                {
                    btnDirectPrint = AddButtonInternal(directPrintButtonArgs);
                }
                else if (directPrintButtonMode == 1)
                {
                    RemoveDropDownButtonInternal(new IAdapterButtonRemoveArgs(btnDirectPrint));
                    btnDirectPrint = AddButtonInternal(directPrintButtonArgs);
                }
                currentDirectPrintTemplateID = defaultDirectPrintTemplateID = int.Parse(dtReportTemplate.Rows[0]["ReportTemplateID"].ToString());
                directPrintButtonMode = 0;
                return;
            }

            // With several templates: create, replace a single button, or clear and reuse,
            // according to the mode.
            switch (directPrintButtonMode)
            {
                case -1:
                    btnDirectPrint = AddDropDownButtonInternal(directPrintButtonArgs);
                    break;
                case 0:
                    RemoveButtonInternal(new IAdapterButtonRemoveArgs(btnDirectPrint));
                    btnDirectPrint = AddDropDownButtonInternal(directPrintButtonArgs);
                    break;
                case 1:
                    ClearDropDownChildButtonInternal(new IAdapterButtonClearArgs(btnDirectPrint));
                    break;
            }
            btnDirectPrint.Name = "DirectPrint";

            // Only the Windows client gets the custom-print item and its separator entry.
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.WinClient)
            {
                IAdapterButtonCreateArgs btnDirectPrintSubUDArgs = new IAdapterButtonCreateArgs(
                    enButtonType.Normal, -1, "DirectPrintUD"
                    , "自定义打印", string.Empty, new EventHandler(OnChildButtonClick), btnDirectPrint
                    , true, true, false, false, false, null, null);
                AddDropDownChildButtonInternal(btnDirectPrintSubUDArgs);

                IAdapterButtonCreateArgs btnDirectPrintSepArgs = new IAdapterButtonCreateArgs(
                    enButtonType.Normal, -1, "DirectPrintUDSep"
                    , @"\", string.Empty, null, btnDirectPrint
                    , true, true, false, false, false, null, null);
                AddDropDownChildButtonInternal(btnDirectPrintSepArgs);
            }

            // No type grouping here; one child per template, ordered by `TemplateSeq` then ID,
            // named e.g. `DirectPrint27`.
            DataView dataview = new DataView(dtReportTemplate);
            dataview.Sort = "TemplateSeq asc,ReportTemplateID asc";
            foreach (DataRowView rowView in dataview)
            {
                int iReportTemplateID = int.Parse(rowView["ReportTemplateID"].ToString());
                string reportTemplateName = rowView["ReportTemplateName"].ToString().Trim();
                string name = "DirectPrint" + iReportTemplateID.ToString();

                IAdapterButtonCreateArgs addbuttonArgs = new IAdapterButtonCreateArgs(
                    enButtonType.Normal, -1, name
                    , reportTemplateName, "", new EventHandler(OnChildButtonClick), btnDirectPrint
                    , true, true, false, false, false, null, null);
                AddDropDownChildButtonInternal(addbuttonArgs);
            }

            // Drop-down mode: no single current template.
            currentDirectPrintTemplateID = defaultDirectPrintTemplateID = 0;
            directPrintButtonMode = 1;
        }

        #endregion

        #region 传真

        /// <summary>
        /// 根据报表模板创建直接传真按钮
        /// </summary>
        private void CreateDirectFaxButton()
        {
            // Without a DirectFax row there is nothing to build.
            if (directFaxButtonArgs == null)
            {
                return;
            }

            // Same transitions as print, but only a default ID is tracked, and the status filter
            // does not touch fax.
            DataTable dtReportTemplate = initInfo.ReportTemplate;
            if (dtReportTemplate == null || dtReportTemplate.Rows.Count <= 0)
            {
                if (directFaxButtonMode == -1)
                {
                    btnDirectFax = AddButtonInternal(directFaxButtonArgs);
                }
                else if (directFaxButtonMode == 1)
                {
                    RemoveDropDownButtonInternal(new IAdapterButtonRemoveArgs(btnDirectFax));
                    btnDirectFax = AddButtonInternal(directFaxButtonArgs);
                }
                btnDirectFax.Name = "DirectFax";
                // With no templates, the default ID is 0.
                defaultDirectFaxTemplateID = 0;
                directFaxButtonMode = 0;
                return;
            }

            if (dtReportTemplate.Rows.Count == 1)
            {
                if (directFaxButtonMode == -1)
                {
                    btnDirectFax = AddButtonInternal(directFaxButtonArgs);
                }
                else if (directFaxButtonMode == 1)
                {
                    RemoveDropDownButtonInternal(new IAdapterButtonRemoveArgs(btnDirectFax));
                    btnDirectFax = AddButtonInternal(directFaxButtonArgs);
                }
                defaultDirectFaxTemplateID = int.Parse(dtReportTemplate.Rows[0]["ReportTemplateID"].ToString());
                directFaxButtonMode = 0;
                return;
            }

            // With several templates: create, replace a single button, or clear and reuse,
            // according to the mode.
            switch (directFaxButtonMode)
            {
                case -1:
                    btnDirectFax = AddDropDownButtonInternal(directFaxButtonArgs);
                    break;
                case 0:
                    RemoveButtonInternal(new IAdapterButtonRemoveArgs(btnDirectFax));
                    btnDirectFax = AddDropDownButtonInternal(directFaxButtonArgs);
                    break;
                case 1:
                    ClearDropDownChildButtonInternal(new IAdapterButtonClearArgs(btnDirectFax));
                    break;
            }
            btnDirectFax.Name = "DirectFax";

            // Children follow the table's row order, unsorted, named e.g. `DirectFax27`.
            foreach (DataRow row in dtReportTemplate.Rows)
            {
                int iReportTemplateID = int.Parse(row["ReportTemplateID"].ToString());
                string reportTemplateName = row["ReportTemplateName"].ToString().Trim();
                string name = "DirectFax" + iReportTemplateID.ToString();

                IAdapterButtonCreateArgs addbuttonArgs = new IAdapterButtonCreateArgs(
                    enButtonType.Normal, -1, name
                    , reportTemplateName, "", new EventHandler(OnChildButtonClick), btnDirectFax
                    , true, true, false, false, false, null, null);
                AddDropDownChildButtonInternal(addbuttonArgs);
            }

            defaultDirectFaxTemplateID = 0;
            directFaxButtonMode = 1;
        }

        #endregion

        #region 生成

        /// <summary>
        /// 按报表模板类型创建生成菜单
        /// </summary>
        private void CreateGenReportTempButton()
        {
            // Without a GenReportTemp row there is nothing to build.
            if (genReportTempButtonArgs == null)
            {
                return;
            }

            // The business-object ID comes from page parameters, so `_BizObjID` must hold an
            // integer or `int.Parse` throws.
            ReportTemplateTypes reportTemplateTypeList = RequestReport.GetReportTempldateTypes(int.Parse(PageParms["_BizObjID"]), initInfo.ForQueryHeader);
            // No template types gives one button, placed under the row's parent when one was
            // resolved.
            if (reportTemplateTypeList.Count == 0)
            {
                btnGenReportTemp = genReportTempButtonArgs.ParentDropDownButton != null
                    ? AddDropDownChildButtonInternal(genReportTempButtonArgs)
                    : AddButtonInternal(genReportTempButtonArgs);
                return;
            }

            // Otherwise a drop-down holds a 默认 entry with ID 0 first, then one child per type,
            // e.g. `GenReportTemp0` and `GenReportTemp5`; the insert changes the returned list.
            btnGenReportTemp = AddDropDownButtonInternal(genReportTempButtonArgs);
            reportTemplateTypeList.Insert(0, new ReportTemplateType(0, "默认"));
            foreach (ReportTemplateType rtt in reportTemplateTypeList)
            {
                string text = rtt.ReportTemplateTypeName;
                string name = "GenReportTemp" + rtt.ReportTemplateTypeID.ToString();
                IAdapterButtonCreateArgs args = new IAdapterButtonCreateArgs(
                    enButtonType.Normal, -1, name
                    , text, "", new EventHandler(OnChildButtonClick), btnGenReportTemp
                    , true, true, false, false, false, null, null);
                AddDropDownChildButtonInternal(args);
            }
        }

        #endregion

        /// <summary>
        /// 报表模板变化后重建预览、打印、传真按钮
        /// </summary>
        internal void RebuildReportButtons(DataTable dtReportTemplate)
        {
            // Filters the new templates for this page type, rebuilds preview, print and fax with
            // their mode transitions, and re-applies the status filter. Continuous and generate
            // buttons are not rebuilt.
            initInfo.ReportTemplate = WinFunction.FilterReportTemplate(dtReportTemplate, initInfo.ForQueryHeader);
            CreatePreviewReportButton();
            CreateDirectPrintButton();
            CreateDirectFaxButton();
            ChangePreviewAndPrintButtonStatus();
            OnRebuildReportButton(initInfo.ReportTemplate);
        }

        /// <summary>
        /// Subclass hook that receives the filtered template table.
        /// </summary>
        protected virtual void OnRebuildReportButton(DataTable dtReportTemplate)
        {
        }

        #region 关系单据

        /// <summary>
        /// 创建相关按钮（来源单据、生成下级单据）
        /// </summary>
        private void CreateRelateButton()
        {
            // Only objects with child objects and a relation configuration get relation buttons.
            if (!initInfo.HasChildBizObj)
            {
                return;
            }
            if (initInfo.BillRelationConfig == null)
            {
                return;
            }

            // The map is cleared so that the red/blue filter sees only this pass's buttons.
            hashButtonRelation.Clear();
            int billRowCount = initInfo.BillRelationConfig.Count;

            for (int loop = 0; loop < billRowCount; loop++)
            {
                DataRowView row = initInfo.BillRelationConfig[loop];
                // `RelationDirectType` 0 adds `RefSource<id>` under the source drop-down and 1
                // adds `GenTarget<id>` under the target; other values add nothing.
                int iRelationDirectType = Convert.ToInt32(row["RelationDirectType"]);
                int iBillRelationID = Convert.ToInt32(row["BillRelationID"]);
                int iRedBillType = Convert.ToInt32(row["RedBillType"]);
                string text = Convert.ToString(row["BillRelateName"]).TrimEnd();

                if (iRelationDirectType == 0)
                {
                    string name = "RefSource" + iBillRelationID.ToString();
                    IAdapterButtonCreateArgs args = new IAdapterButtonCreateArgs(
                        enButtonType.Normal, -1, name, text
                        , "", new EventHandler(OnChildButtonClick), btnRefSource, true, true, false, false, false, null, null);
                    IERPButton button = AddDropDownChildButtonInternal(args);
                    hasRefSourceButton = true;
                    if (button != null)
                    {
                        hashButtonRelation.Add(button, iRedBillType);
                    }
                }
                else if (iRelationDirectType == 1)
                {
                    string name = "GenTarget" + iBillRelationID.ToString();
                    IAdapterButtonCreateArgs args = new IAdapterButtonCreateArgs(
                        enButtonType.Normal, -1, name, text
                        , "", new EventHandler(OnChildButtonClick), btnGenTarget, true, true, false, false, false, null, null);
                    IERPButton button = AddDropDownChildButtonInternal(args);
                    hasGenTargetButton = true;
                    if (button != null)
                    {
                        hashButtonRelation.Add(button, iRedBillType);
                    }
                }
            }

            // A parent drop-down is shown only once it received a child, and the red/blue filter
            // is applied last.
            if (btnRefSource != null)
            {
                btnRefSource.Visible = hasRefSourceButton;
            }
            if (btnGenTarget != null)
            {
                btnGenTarget.Visible = hasGenTargetButton;
            }
            ChangeRelateButtonVisible();
        }

        /// <summary>
        /// 按红蓝单状态显示相关按钮
        /// </summary>
        private void ChangeRelateButtonVisible()
        {
            // Without a red toggle, relation visibility stays as created.
            if (btnBillRed == null)
            {
                return;
            }

            bool isRed = btnBillRed.Checked;
            foreach (KeyValuePair<IERPButton, int> kvp in hashButtonRelation)
            {
                // RedBillType 0 always shows, 1 shows only when red is unchecked, and 2 only when
                // it is checked; e.g. 2 with red checked is shown. Any other value is hidden.
                kvp.Key.Visible = isRed && (kvp.Value == 0 || kvp.Value == 2) || !isRed && (kvp.Value == 0 || kvp.Value == 1);
            }
        }

        #endregion

        /// <summary>
        /// 按页面状态改变预览、打印子按钮的状态
        /// </summary>
        private void ChangePreviewAndPrintButtonStatus()
        {
            // No templates means nothing to filter, and the method also tolerates being called
            // before `Init`.
            if (initInfo == null || initInfo.ReportTemplate == null)
            {
                return;
            }
            if (initInfo.ReportTemplate.Rows.Count == 0)
            {
                return;
            }

            bool showAll = false;
            string previewColumn = string.Empty;
            string printColumn = string.Empty;
            // A query header page uses the query columns whatever its status; submitted and
            // approved/completed pages use their own columns; any other status shows every
            // template.
            if (initInfo.ForQueryHeader)
            {
                previewColumn = "IsQueryPreview";
                printColumn = "IsQueryPrint";
            }
            else if (PageStatus == "_VersionDone")
            {
                previewColumn = "IsSubmitPreview";
                printColumn = "IsSubmitPrint";
            }
            else if (PageStatus == "_Approved" || PageStatus == "_Completed")
            {
                previewColumn = "IsApprovePreview";
                printColumn = "IsApprovePrint";
            }
            else
            {
                showAll = true;
            }

            DataTable dtReportTemplate = initInfo.ReportTemplate;

            // Show-all restores the single button's current template, or enables and shows every
            // direct child of a drop-down.
            if (showAll)
            {
                if (btnReportPreview != null)
                {
                    if (reportPreviewButtonMode == 0)
                    {
                        currentReportTemplateID = defaultReportTemplateID;
                    }
                    else if (reportPreviewButtonMode == 1 && btnReportPreview is ERPToolStripDropDownButton)
                    {
                        foreach (ToolStripItem item in ((ERPToolStripDropDownButton)btnReportPreview).DropDownItems)
                        {
                            IERPButton button = item as IERPButton;
                            if (button == null)
                            {
                                continue;
                            }
                            button.Enabled = true;
                            button.Visible = true;
                        }
                    }
                }

                // Returns early here, so nothing below runs in show-all mode; fax is never
                // filtered.
                if (btnDirectPrint == null)
                {
                    return;
                }
                if (directPrintButtonMode == 0)
                {
                    currentDirectPrintTemplateID = defaultDirectPrintTemplateID;
                    return;
                }
                if (directPrintButtonMode == 1 && btnDirectPrint is ERPToolStripDropDownButton)
                {
                    foreach (ToolStripItem item in ((ERPToolStripDropDownButton)btnDirectPrint).DropDownItems)
                    {
                        IERPButton button = item as IERPButton;
                        if (button == null)
                        {
                            continue;
                        }
                        button.Enabled = true;
                        button.Visible = true;
                    }
                }
                return;
            }

            // In single mode, current falls back to 0 when the default is not usable in the chosen
            // column; e.g. default 27 not marked for approved preview gives 0.
            if (btnReportPreview != null)
            {
                if (reportPreviewButtonMode == 0)
                {
                    if (defaultReportTemplateID != 0)
                    {
                        currentReportTemplateID = WinFunction.IsReportTemplateUsable(dtReportTemplate, defaultReportTemplateID, previewColumn) ? defaultReportTemplateID : 0;
                    }
                }
                else if (reportPreviewButtonMode == 1 && btnReportPreview is ERPToolStripDropDownButton)
                {
                    // Only direct children are checked. Type sub-menus and the UD items have
                    // non-numeric suffixes and are forced visible, and templates nested under a
                    // sub-menu are not reached.
                    foreach (ToolStripItem item in ((ERPToolStripDropDownButton)btnReportPreview).DropDownItems)
                    {
                        IERPButton button = item as IERPButton;
                        if (button == null)
                        {
                            continue;
                        }
                        // The length check keeps `Substring` from throwing on shorter names.
                        if (button.Name.Length < "PreviewReport".Length)
                        {
                            continue;
                        }
                        int iReportTemplateID;
                        // The numeric suffix is the template ID, e.g. `PreviewReport27` gives 27.
                        if (!int.TryParse(button.Name.Substring("PreviewReport".Length), out iReportTemplateID))
                        {
                            button.Enabled = true;
                            button.Visible = true;
                            continue;
                        }
                        bool usable = WinFunction.IsReportTemplateUsable(dtReportTemplate, iReportTemplateID, previewColumn);
                        button.Enabled = usable;
                        button.Visible = usable;
                    }
                }
            }

            // Print follows the same rules as preview, with its own column.
            if (btnDirectPrint == null)
            {
                return;
            }
            if (directPrintButtonMode == 0)
            {
                if (defaultDirectPrintTemplateID != 0)
                {
                    currentDirectPrintTemplateID = WinFunction.IsReportTemplateUsable(dtReportTemplate, defaultDirectPrintTemplateID, printColumn) ? defaultDirectPrintTemplateID : 0;
                }
            }
            else if (directPrintButtonMode == 1 && btnDirectPrint is ERPToolStripDropDownButton)
            {
                foreach (ToolStripItem item in ((ERPToolStripDropDownButton)btnDirectPrint).DropDownItems)
                {
                    IERPButton button = item as IERPButton;
                    if (button == null)
                    {
                        continue;
                    }
                    if (button.Name.Length < "DirectPrint".Length)
                    {
                        continue;
                    }
                    int iReportTemplateID;
                    // Unlike preview, children with a non-numeric suffix, such as `DirectPrintUD`,
                    // are left as they are rather than forced visible.
                    if (!int.TryParse(button.Name.Substring("DirectPrint".Length), out iReportTemplateID))
                    {
                        continue;
                    }
                    bool usable = WinFunction.IsReportTemplateUsable(dtReportTemplate, iReportTemplateID, printColumn);
                    button.Enabled = usable;
                    button.Visible = usable;
                }
            }
        }

        /// <summary>
        /// The timing name includes the button text, e.g. "Save" gives
        /// `AdapterButtonBase_OnButtonClicked_Save`; the generic name is used when the sender is
        /// not a button or has no text.
        /// </summary>
        protected virtual void OnButtonClicked(object sender, EventArgs e)
        {
            string watchName = "";
            IERPButton button = sender as IERPButton;
            if (button != null)
            {
                watchName = button.Text;
            }
            if (watchName == "")
            {
                watchName = "AdapterButtonBase_OnButtonClicked";
            }
            else
            {
                watchName = "AdapterButtonBase_OnButtonClicked_" + watchName;
            }

            ZalveZa.UIControl.TimeWatch.Start(watchName);
            // Subscribers get the original sender, so they can tell buttons apart by `Name`.
            if (ButtonClick != null)
            {
                ButtonClick(sender, e);
            }
            ZalveZa.UIControl.TimeWatch.End(watchName);
        }

        /// <summary>
        /// Every configured, template and step button funnels through here into `OnButtonClicked`.
        /// </summary>
        private void OnChildButtonClick(object sender, EventArgs e)
        {
            OnButtonClicked(sender, e);
        }

        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            OnButtonClicked(sender, e);
        }

        #region 按钮查找

        /// <summary>
        /// Exact, case-sensitive match: top-level buttons first, then one level of children under
        /// each. Nested templates are still found because their type sub-menus are themselves in
        /// `allButtons`.
        /// </summary>
        public IERPButton GetButtonInAll(string name)
        {
            IERPButton button = FindButton(name);
            if (button != null)
            {
                return button;
            }

            // Walks `allButtons` by index, searching the registered children of each entry.
            int count = GetButtonCount();
            for (int i = 0; i < count; i++)
            {
                button = GetButtonAt(i);
                if (button == null)
                {
                    continue;
                }
                button = GetDropDownChildButton(name, button);
                if (button != null)
                {
                    return button;
                }
            }
            // Reaching the end means every lookup returned null, so the result is null.
            return button;
        }

        /// <summary>
        /// Returns the live dictionary, so a caller's changes affect every lookup here.
        /// </summary>
        public Dictionary<IERPButton, List<IERPButton>> GetDictChildButtons
        {
            get { return dictChildButtons; }
        }

        /// <summary>
        /// Returns the live list, which `GetButtonAt` and `FindButton` read directly.
        /// </summary>
        public List<IERPButton> GetAllButtons
        {
            get { return allButtons; }
        }

        /// <summary>
        /// False when no button has that name.
        /// </summary>
        public bool GetButtonChecked(string name)
        {
            IERPButton button = GetButtonInAll(name);
            return button != null && button.Checked;
        }

        /// <summary>
        /// A missing name is ignored; setting BillRed or BillBlue this way runs their toggle
        /// handlers.
        /// </summary>
        public void SetButtonChecked(string name, bool bChecked)
        {
            IERPButton button = GetButtonInAll(name);
            if (button != null)
            {
                button.Checked = bChecked;
            }
        }

        #endregion

        #region 按钮增删

        /// <summary>
        /// Fills any shortcut the args leave unset from the defaults for the button's name, and
        /// writes the result back into `args`.
        /// </summary>
        private IERPButton InsertButtonInternal(IAdapterButtonCreateArgs args)
        {
            bool keyAlt = args.KeyAlt;
            bool keyControl = args.KeyControl;
            bool keyShift = args.KeyShift;
            string keyOther = args.KeyOther;
            string keyAccess = args.KeyAccess;
            // `GetDefaultShortcut` may change each of the five values, so all five are copied back
            // into the args.
            ShortcutKeyDefine.GetDefaultShortcut(args.Name, ref keyAlt, ref keyControl, ref keyShift, ref keyOther, ref keyAccess);
            args.KeyAlt = keyAlt;
            args.KeyControl = keyControl;
            args.KeyShift = keyShift;
            args.KeyOther = keyOther;
            args.KeyAccess = keyAccess;

            IERPButton button = InsertButton(args);
            // A null or already registered button is returned without being registered or
            // shortcut-mapped again.
            if (button == null || allButtons.Contains(button))
            {
                return button;
            }
            button.Name = args.Name;
            // `args.Index` must lie between 0 and the list count, or `List.Insert` throws.
            allButtons.Insert(args.Index, button);
            ShortcutKeyDefine.MakeShortcut(button, hashShortcut, args.KeyAlt, args.KeyControl, args.KeyShift, args.KeyOther, args.KeyAccess);
            return button;
        }

        /// <summary>
        /// Same as insert, but the button is appended to `allButtons`, and its name is overwritten
        /// with `args.Name`.
        /// </summary>
        private IERPButton AddButtonInternal(IAdapterButtonCreateArgs args)
        {
            bool keyAlt = args.KeyAlt;
            bool keyControl = args.KeyControl;
            bool keyShift = args.KeyShift;
            string keyOther = args.KeyOther;
            string keyAccess = args.KeyAccess;
            ShortcutKeyDefine.GetDefaultShortcut(args.Name, ref keyAlt, ref keyControl, ref keyShift, ref keyOther, ref keyAccess);
            args.KeyAlt = keyAlt;
            args.KeyControl = keyControl;
            args.KeyShift = keyShift;
            args.KeyOther = keyOther;
            args.KeyAccess = keyAccess;

            IERPButton button = AddButton(args);
            if (button == null || allButtons.Contains(button))
            {
                return button;
            }
            button.Name = args.Name;
            allButtons.Add(button);
            ShortcutKeyDefine.MakeShortcut(button, hashShortcut, args.KeyAlt, args.KeyControl, args.KeyShift, args.KeyOther, args.KeyAccess);
            return button;
        }

        /// <summary>
        /// Drop-down parents register in `allButtons` like plain buttons, so their own children can
        /// be found under them.
        /// </summary>
        private IERPButton AddDropDownButtonInternal(IAdapterButtonCreateArgs args)
        {
            bool keyAlt = args.KeyAlt;
            bool keyControl = args.KeyControl;
            bool keyShift = args.KeyShift;
            string keyOther = args.KeyOther;
            string keyAccess = args.KeyAccess;
            ShortcutKeyDefine.GetDefaultShortcut(args.Name, ref keyAlt, ref keyControl, ref keyShift, ref keyOther, ref keyAccess);
            args.KeyAlt = keyAlt;
            args.KeyControl = keyControl;
            args.KeyShift = keyShift;
            args.KeyOther = keyOther;
            args.KeyAccess = keyAccess;

            IERPButton button = AddDropDownButton(args);
            if (button == null || allButtons.Contains(button))
            {
                return button;
            }
            button.Name = args.Name;
            allButtons.Add(button);
            ShortcutKeyDefine.MakeShortcut(button, hashShortcut, args.KeyAlt, args.KeyControl, args.KeyShift, args.KeyOther, args.KeyAccess);
            return button;
        }

        /// <summary>
        /// Children register under their parent, so `ParentDropDownButton` must be non-null, or the
        /// dictionary calls throw.
        /// </summary>
        private IERPButton AddDropDownChildButtonInternal(IAdapterButtonCreateArgs args)
        {
            bool keyAlt = args.KeyAlt;
            bool keyControl = args.KeyControl;
            bool keyShift = args.KeyShift;
            string keyOther = args.KeyOther;
            string keyAccess = args.KeyAccess;
            ShortcutKeyDefine.GetDefaultShortcut(args.Name, ref keyAlt, ref keyControl, ref keyShift, ref keyOther, ref keyAccess);
            args.KeyAlt = keyAlt;
            args.KeyControl = keyControl;
            args.KeyShift = keyShift;
            args.KeyOther = keyOther;
            args.KeyAccess = keyAccess;

            IERPButton button = AddDropDownChildButton(args);
            if (button == null)
            {
                return button;
            }

            List<IERPButton> childButtons = null;
            // The first child of a parent creates that parent's list.
            if (dictChildButtons.ContainsKey(args.ParentDropDownButton))
            {
                childButtons = dictChildButtons[args.ParentDropDownButton];
            }
            else
            {
                childButtons = new List<IERPButton>();
                dictChildButtons.Add(args.ParentDropDownButton, childButtons);
            }

            // Duplicates are checked only within this parent's list.
            if (childButtons.Contains(button))
            {
                return button;
            }
            button.Name = args.Name;
            childButtons.Add(button);
            ShortcutKeyDefine.MakeShortcut(button, hashShortcut, args.KeyAlt, args.KeyControl, args.KeyShift, args.KeyOther, args.KeyAccess);
            return button;
        }

        /// <summary>
        /// The UI removal comes first, then `allButtons`; a plain button has no children entry to
        /// drop.
        /// </summary>
        private void RemoveButtonInternal(IAdapterButtonRemoveArgs args)
        {
            RemoveButton(args);
            allButtons.Remove(args.Button);
        }

        /// <summary>
        /// Drops the children list too, so a drop-down that is rebuilt starts with no registered
        /// children.
        /// </summary>
        private void RemoveDropDownButtonInternal(IAdapterButtonRemoveArgs args)
        {
            if (dictChildButtons.ContainsKey(args.Button))
            {
                dictChildButtons.Remove(args.Button);
            }
            RemoveDropDownButton(args);
            allButtons.Remove(args.Button);
        }

        /// <summary>
        /// Uses the button's own `ParentButton` to find the list it was registered in.
        /// </summary>
        private void RemoveDropDownChildButtonInternal(IAdapterButtonRemoveArgs args)
        {
            if (dictChildButtons.ContainsKey(args.Button.ParentButton))
            {
                dictChildButtons[args.Button.ParentButton].Remove(args.Button);
            }
            RemoveDropDownChildButton(args);
        }

        /// <summary>
        /// Empties the registered list but keeps the parent's key, so later children reuse it.
        /// </summary>
        private void ClearDropDownChildButtonInternal(IAdapterButtonClearArgs args)
        {
            if (dictChildButtons.ContainsKey(args.Button))
            {
                dictChildButtons[args.Button].Clear();
            }
            ClearDropDownChildButton(args);
        }

        /// <summary>
        /// Exact name, one level only; null when the parent has no registered children.
        /// </summary>
        protected IERPButton GetDropDownChildButton(string name, IERPButton parentDropDownButton)
        {
            List<IERPButton> childButtons = null;
            if (dictChildButtons.ContainsKey(parentDropDownButton))
            {
                childButtons = dictChildButtons[parentDropDownButton];
            }
            if (childButtons != null)
            {
                foreach (IERPButton button in childButtons)
                {
                    if (button.Name == name)
                    {
                        return button;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Counts only `allButtons`, not drop-down children.
        /// </summary>
        private int GetButtonCount()
        {
            return allButtons.Count;
        }

        /// <summary>
        /// Same search as `GetButtonInAll`, for subclasses.
        /// </summary>
        protected IERPButton GetButton(string name)
        {
            return GetButtonInAll(name);
        }

        /// <summary>
        /// Returns the first exact, case-sensitive name match among `allButtons`, or null.
        /// </summary>
        private IERPButton FindButton(string name)
        {
            foreach (IERPButton button in allButtons)
            {
                if (button.Name == name)
                {
                    return button;
                }
            }
            return null;
        }

        /// <summary>
        /// An out-of-range index yields null instead of throwing.
        /// </summary>
        private IERPButton GetButtonAt(int index)
        {
            if (index >= 0 && index < allButtons.Count)
            {
                return allButtons[index];
            }
            return null;
        }

        #endregion

        /// <summary>
        /// 按钮监听快捷键事件
        /// </summary>
        /// <param name="e"></param>
        public void ShortcutProcess(System.Windows.Forms.KeyEventArgs e)
        {
            // Passes the key event to the shortcut table built by the add wrappers.
            ShortcutKeyDefine.ShortcutProcess(hashShortcut, e);
        }

        /// <summary>
        /// 确认按钮
        /// </summary>
        public virtual string MC_strButtonApprove
        {
            // Overriding this renames both the approve button looked up in configuration and the
            // step buttons, e.g. `_Approve_1`.
            get
            {
                return "Approve";
            }
        }

        /// <summary>
        /// 反确认按钮
        /// </summary>
        public virtual string MC_strButtonUnApprove
        {
            get
            {
                return "UnApprove";
            }
        }

        /// <summary>
        /// 查询子菜单——确认
        /// </summary>
        public virtual string MC_strButtonApprove4Query
        {
            get
            {
                return "btnApprove";
            }
        }

        /// <summary>
        /// 查询子菜单——反确认
        /// </summary>
        public virtual string MC_strButtonUnApprove4Query
        {
            get
            {
                return "btnUnApprove";
            }
        }

        /// <summary>
        /// Looked up by `ChangeMultiApproveButtonStatus` to hide UnSubmit once any step is
        /// approved.
        /// </summary>
        public virtual string MC_strButtonUnSubmit
        {
            get
            {
                return "UnSubmit";
            }
        }

        /// <summary>
        /// 主表打印模板
        /// </summary>
        public System.Data.DataTable GetReportTemplate()
        {
            // Null before `Init`; otherwise the table as last filtered by `RebuildReportButtons`,
            // or as set at initialisation.
            if (initInfo == null) return null;
            return initInfo.ReportTemplate;
        }
    }
}

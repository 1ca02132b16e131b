// The door sales order bill (page 30002, SMInvoiceDetailDoor_b) and its pieces: what they use and no file declares,
// typed from their use. The page's and its toolbar's constructors; the field adapter's lost members (its constructor
// takes what the page hands it: the field panel, the editor arguments with the more-info editor, the bill-type stamp,
// the repair-order link and its panel, and reads the user's department scope before the editors are made, as
// OnEditorCreated's comment says it must); the lines query's parameter lists; the bill presentation's lost members.
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;

namespace ZalveZa.SM
{
    /// <summary>The page's (StringDict) constructor the page factory calls, as SM's other bill pages have it; it hooks
    /// the page's handlers that nothing else hooks to the controls and events their names give.</summary>
    public partial class SMInvoiceDetailDoor_b
    {
        public SMInvoiceDetailDoor_b(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            PassValue = new System.Collections.Generic.Dictionary<string, object>();
            grdChild.CurrentCellChanged += new EventHandler(grdChild_CurrentCellChanged);
            pnlTitle.ClientSizeChanged += new EventHandler(pnlTitle_ClientSizeChanged);
            lvParmValue.ClientSizeChanged += new EventHandler(lvParmValue_ClientSizeChanged);
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceDetailDoor_Field
    {
        private ZalveZa.UIControl.ITSEditor tbInvoiceNo;
        private ZalveZa.Controls.TSEditor tbCustomerNCodeID;
        private ZalveZa.Controls.TSEditor tbCustomerNCode;
        private ZalveZa.Controls.TSEditor tbSalesTypeNCodeID;
        private ZalveZa.Controls.TSEditor tbMarkUserNCodeID;
        private ZalveZa.Controls.TSEditor tbDescription;
        private ZalveZa.Controls.TSEditor tbDepartmentNCodeID;
        private ZalveZa.Controls.TSEditor tbDepartmentNCode;
        private ZalveZa.Controls.TSEditor tbCustomerPhoneNumber;
        private ZalveZa.Controls.TSEditor tbCustomerRequireDate;
        private ZalveZa.Controls.TSEditor chkPreferenceBill;
        private ZalveZa.Controls.TSEditor tbOrderCustomerAddress;
        private ZalveZa.Controls.TSEditor tbDispatchAddress;
        private ZalveZa.Controls.TSEditor tbEngineeringAddress;
        private ZalveZa.Controls.TSEditor tbRegionNCodeName;
        private ZalveZa.Controls.TSEditor tbCustomerFaxNumber;
        private ZalveZa.Controls.TSEditor tbGuaranteeAmount;
        private ZalveZa.Controls.TSEditor tbProduceMode;
        private ZalveZa.Controls.TSEditor tbCustomerLeaveAdvanceAmount;
        private ZalveZa.Controls.TSEditor tbCustomerContactMan;

        private DataRow drDataRecord;
        private decimal dcMeterialDiscountRate;
        private bool blBillVersionDone1;
        private bool blBillVersionDone2;
        private string strCustomerRegionNCodeName = "";
        private string strCreditLevelNCodeName = "";
        private string strDepartmentIDs = "";

        private EditorArgs mEditoAargs;
        private ZalveZa.SM.Controls.SMInvoiceDetailDoorForEditor ctlDoorForEditor;
        private PictureBox picBillType;
        private LinkLabel lnkRepairInvoice;
        private Control lblRepairInvoice;

        public SMInvoiceDetailDoor_Field(Panel panel, EditorArgs editorArgs, PictureBox billType, LinkLabel repairInvoice, Panel repairPanel)
            : base(panel)
        {
            mEditoAargs = editorArgs;
            picBillType = billType;
            lnkRepairInvoice = repairInvoice;
            lblRepairInvoice = repairPanel;
            strDepartmentIDs = GetDepartmentIDByUserID(ZalveZa.AppConfig.Settings.LoginUserID.ToString());
        }

        /// <summary>The department editor's prompt parameters: the file hooks it when the user's scope is not "All"
        /// and gives it no body (its department criteria are set in tbDepartmentNCodeID_PromptBizObjCreated).</summary>
        void tbDepartmentNCodeID_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
        }
    }

    /// <summary>The editors' popup add/manage clicks, as SMInvoiceDetailDoor_Field calls them: the customer's is
    /// CustomerPopupHelper.DealPopupClick under another name; what the employee and sales-type clicks open is in no
    /// file, so they open nothing.</summary>
    internal static class PopupClickHelper
    {
        internal static void CustomerPopupClicked(object sender, PopupClickType clickType)
        {
            ZalveZa.SM.Controls.CustomerListViewModel.CustomerPopupHelper.DealPopupClick(sender, clickType);
        }

        internal static void EmployeePopupClicked(object sender, PopupClickType clickType)
        {
        }

        internal static void SalesTypePopupClicked(object sender, PopupClickType clickType)
        {
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceDetailDoor_Field
    {
        /// <summary>The page-parameter key the bill reads its modify mode under (PageParms["ModifyMode"] in
        /// OnChangeFieldsStatus); the lines' double-click sends the row's status under it + "BillStatus".</summary>
        /// <summary>A field's value as its editor holds it (the bill reads the order number, name and customer so).</summary>
        internal object GetFieldValue(string fieldName)
        {
            return GetEditorValue(fieldName);
        }

        internal string ModifyModeDictionaryKey
        {
            get { return "ModifyMode"; }
        }
    }

    /// <summary>The toolbar's (ERPToolStrip) constructor the bill page creates its buttons with, as SM's other button
    /// adapters have it.</summary>
    public partial class SMInvoiceDetailDoor_Button
    {
        public SMInvoiceDetailDoor_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }

    /// <summary>The lines grid's bill-status column, as SMInvoiceDetailDoor_Result names it.</summary>
    internal static class TSBillStatusConst
    {
        internal const string BillStatusColName = "BillStatus";
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceDetailDoor_Query
    {
        /// <summary>The door parameters shown as line columns, by column name (first definition of a name kept),
        /// filled in OnGetResultConfigData, read by OnSAGetRows and the lines' result.</summary>
        internal System.Collections.Generic.Dictionary<string, DataRow> DictParmInfo = new System.Collections.Generic.Dictionary<string, DataRow>();

        /// <summary>The parameter columns whose ParmCodeContent is 1, 2 or 78 (rebuilt in OnGetResultConfigData).</summary>
        internal System.Collections.Generic.List<string> mlstColumnName = new System.Collections.Generic.List<string>();
    }
}

namespace ZalveZa.SM.Presentation
{
    // The bill's presentation: its lost fields and the members its pieces (SMInvoiceDetailDoor_Bill.cs, .3, .4, .5) call
    // under names no file declares, typed from their use; where one thing stands under two names (the master row, its
    // invoice number, the button style) one field holds it. The constructor the page creates it with (as every edit
    // presentation is created: page parameters, page controls) stands in SMInvoiceDetailDoor_Bill.2.cs, which is pending
    // (it opens SMBatchCalculate, pending): it is declared here until that piece comes in, then this one goes.
    public partial class SMInvoiceDetailDoor_Bill
    {
        public SMInvoiceDetailDoor_Bill(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        private ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Field fieldPage;
        private ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Button buttonPage;
        private MTPageStatus m_MTPageStatus;
        private DataRow dr_Current;
        private long invoiceNo;
        private string previousPageStatusCode = "";
        private bool isWebOrderCanceled;
        private bool blnCheckProcess;
        private bool PresentationIsInputChanged;
        private DataTable strEncode;
        private string sInvoiceName = "";
        private string sCustomerNCodeName = "";
        private string logDocName = "";
        private string logOperation = "";
        private string logModuleName = "";
        private string logContent = "";

        private MTPageStatus pageStatus { get { return m_MTPageStatus; } set { m_MTPageStatus = value; } }
        private DataRow currentMasterRow { get { return dr_Current; } set { dr_Current = value; } }
        private long currentInvoiceNo { get { return invoiceNo; } set { invoiceNo = value; } }

        private ZalveZa.BaseType.StringDict Properties { get { return PageParms; } }
        private ZalveZa.BaseType.StringDict Parameters { get { return PageParms; } }
        private string PageStatusCode { get { return EditPageStatus; } }
        private string PresentationMode { get { return EditPageStatus; } }
        private int UIBase { get { return BizObjID; } }
        private ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Field CurrentInputAdapter { get { return AdapterField as ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Field; } }
        private ZalveZa.IAdapter.IAdapterButton CurrentButtonAdapter { get { return AdapterButton; } }

        private DataRow GetMasterDataRow()
        {
            return MTRecordDR;
        }

        /// <summary>The bill's action log, as the page, its fields and lines write it.</summary>
        private void WriteActionLog(string action, enActionTime type)
        {
            ActionTime.SMInvoiceDetailDoor(action, type);
        }

        private static readonly BillActionLog appDebug = new BillActionLog();

        private sealed class BillActionLog
        {
            internal void Log(string action, enActionTime type)
            {
                ActionTime.SMInvoiceDetailDoor(action, type);
            }
        }

        /// <summary>The status text the bill shows (the event's display name).</summary>
        private void SetBillStatusUIValue(ZalveZa.Presentation.BillStatus4DisplayChangedEventArgs e, string statusName)
        {
            e.DisplayStatusName = statusName;
        }

        /// <summary>The operation log of the web-order withdrawal: where it is written is in no file.</summary>
        private void SaveNewLogs(string docName, string operation, string moduleName, string content)
        {
        }

        private void Close()
        {
            CloseUIPage();
        }

        private void ToClientErrProc(int count, CYSAREX.Data.Contants.enDataProxyError error, string message)
        {
            ZalveZa.Helper.WinFunction.ParseDBReturn(count, error, message);
        }

        private void NoNetShowError(int count, CYSAREX.Data.Contants.enDataProxyError error, string message)
        {
            ZalveZa.Helper.WinFunction.ParseDBReturn(count, error, message);
        }

        private void ExceptionSupport(Exception ex)
        {
            ZalveZa.Helper.WinFunction.DealWithError(ex);
        }

        private static class cDataProxy
        {
            internal static DataView QueryMasterListWithCacheBeforeFill(int viewType, string filter)
            {
                return (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewType, filter);
            }
        }

        private static class Shell
        {
            /// <summary>The page action's log name: its mapping is in no file, so the name stands as given.</summary>
            internal static string MapPageActionName(string actionName)
            {
                return actionName;
            }
        }

        /// <summary>Whether an item is a process table, and its code type: in no file; no line is taken for one.</summary>
        private bool IsProcessTable(string itemNCodeType)
        {
            return false;
        }

        private string GetItemNCodeType(string itemNCodeID)
        {
            return itemNCodeID;
        }

        /// <summary>Pushes the line through the lines' add or edit action.</summary>
        private void PresentationChildrenSetAdd(PresentationQuery child, string action)
        {
            child.PerformAction(action);
        }

        /// <summary>The line's editing before its page opens: in no file.</summary>
        private void EditItem(DataRow line)
        {
        }

        /// <summary>The right to view a line's detail, as the lines' double-click checks it.</summary>
        private void InitDetailView(int bizObjID, string action)
        {
            ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionDirect(bizObjID, action);
        }

        private BillStatus GetBillStatus(DataRow line)
        {
            return TSBillStatus.GetBillStatus(line);
        }

        private void SetBillChanged(bool changed)
        {
            IsDataDirty = changed;
        }

        /// <summary>The detail view's rebuilding and the navigator's refresh after printing: in no file.</summary>
        private void OnShowPage(string view)
        {
        }

        private void PageNavigatorRefresh()
        {
        }
    }
}

namespace u
{
    /// <summary>The obfuscator's hidden strings the bill's line page reads (a parameter name and value): their values
    /// are hidden, none is decoded.</summary>
    internal static partial class bg
    {
        internal static object jbj;
        internal static object jbk;
    }
}

// The door sales order bill (page 30002, SMInvoiceDetailDoor_b): the lost members of its field adapter, typed from
// their use in SMInvoiceDetailDoor_Field.cs. The constructor takes what the page hands it (the field panel, the
// editor arguments with the more-info editor, the bill-type stamp, the repair-order link and its panel) and reads the
// user's department scope before the editors are made (OnEditorCreated reads it, as the file's comment says).
using System;
using System.Data;
using System.Windows.Forms;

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
        internal string ModifyModeDictionaryKey
        {
            get { return "ModifyMode"; }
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

// The receipt pages' line result (SMInvoiceReceive_Result, the base of the receipt, advance and refund results) and
// their source-detail result (SMInvoiceReceiveDetailSourceDetail_Result): their lost fields, typed from their use.
// The line result's detail query text stands in a string resource (SMInvoiceReceive_ResultSQL), whose lost resource file
// is written again as ZalveZa/resx/ZalveZa.SM.SMInvoiceReceive_ResultSQL.resx: its accessor reads the text by name as
// such a resource class does.
using System.Data;
using System.Resources;

namespace ZalveZa.SM
{
    public partial class SMInvoiceReceive_Result
    {
        /// <summary>False while code sets the lines' amounts: the results then leave the user-edit handling alone.</summary>
        protected bool mBUserChangeAmount = true;

        /// <summary>The receipt kind (1 sales, 2, 9 stock-in of finished goods), set through ReceiveType.</summary>
        protected int mReceiveType;

        /// <summary>The source-detail result of the same bill (its second child page), taken on first use.</summary>
        protected SMInvoiceReceiveDetailSourceDetail_Result mdetailResult;
    }

    /// <summary>The string resource holding the line result's detail query text.</summary>
    internal static class SMInvoiceReceive_ResultSQL
    {
        private static readonly ResourceManager resourceMan =
            new ResourceManager("ZalveZa.SM.SMInvoiceReceive_ResultSQL", typeof(SMInvoiceReceive_ResultSQL).Assembly);

        internal static string strDetailQueryBySalesReceiveSQL
        {
            get { return resourceMan.GetString("strDetailQueryBySalesReceiveSQL"); }
        }
    }
}

namespace ZalveZa
{
    public partial class SMInvoiceReceiveDetailSourceDetail_Result
    {
        /// <summary>The working copy of all source lines, the baseline read with the bill, and the changes last sent.</summary>
        private DataTable dtSource;
        private DataTable dtOriginalSource;
        private DataTable dtSavedInsert;
        private DataTable dtSavedUpdate;
        private DataTable dtSavedDelete;

        /// <summary>True until the working copy is taken from the first data load (and again when a new bill starts).</summary>
        private bool blnHasNotSettingDTSource = true;

        /// <summary>Set once JudgeRealAmount has spread an amount; the cell-change handler then leaves it alone.</summary>
        private bool gboolIsAfterJudgeRealAmount;

        /// <summary>Makes the grid read-only when the parent changes status; nothing in the files sets it.</summary>
        private bool blnIsReadOnly;

        /// <summary>The bill's line result (its first child page), taken on first use.</summary>
        private SM.SMInvoiceReceive_Result OperActionHost;
    }
}

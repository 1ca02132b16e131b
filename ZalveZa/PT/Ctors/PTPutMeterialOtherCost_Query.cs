// PTPutMeterialOtherCost_Query's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.PT.Presentation
{
    partial class PTPutMeterialOtherCost_Query
    {
        public PTPutMeterialOtherCost_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
            string headerNo;
            if (pageParms != null && pageParms.TryGetValue("PutMeterialHeaderNo", out headerNo) && headerNo != null)
                _strHeaderNo = headerNo.Trim();
        }

        // The cutting order the material list page opens the other costs for (PutMeterialHeaderNo), "" when none.
        private string _strHeaderNo = "";
        private ZalveZa.PT.Adapter.PTPutMeterialOtherCost_Result _dtaResult;

        // The lines taken back by "btnCloseGet", and the action the page was closed with (read by the result as dfo).
        internal System.Data.DataTable dtSelectedResult;
        private string _strReturnAction = "";
        internal string dfo { get { return _strReturnAction; } }
    }
}

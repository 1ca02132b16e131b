// PTPutMeterialOtherCost_Button's constructor and toolbar buttons, lost with its designer piece: the form UIQuery
// creates it in (over the page's tool strip), the buttons typed as OnButtonCreated looks them up (its own
// btnClose: the base class keeps its close button private).
namespace ZalveZa.PT.Adapter
{
    partial class PTPutMeterialOtherCost_Button
    {
        private ZalveZa.BaseType.IERPButton btnCloseGet;
        private ZalveZa.BaseType.IERPButton btnClose;
        private ZalveZa.BaseType.IERPButton btnSave;
        private string mstrPutMeterialHeaderNo = "";

        public PTPutMeterialOtherCost_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }
}

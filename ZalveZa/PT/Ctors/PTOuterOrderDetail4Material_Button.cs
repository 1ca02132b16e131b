// PTOuterOrderDetail4Material_Button's constructor and toolbar buttons, lost with its designer piece: the form
// UIBill creates it in (over the page's tool strip), the buttons typed as OnButtonCreated looks them up (its own
// btnRefSource: the base class keeps its reference-source button private).
namespace ZalveZa.PT.Adapter
{
    partial class PTOuterOrderDetail4Material_Button
    {
        private ZalveZa.BaseType.IERPButton btnChange;
        private ZalveZa.BaseType.IERPButton btnChangeSave;
        private ZalveZa.BaseType.IERPButton btnAbjuration;
        private ZalveZa.BaseType.IERPButton btnSplitColorConfig;
        private ZalveZa.BaseType.IERPButton btnConfirmOutStock;
        private ZalveZa.BaseType.IERPButton btnConfirmInStock;
        private ZalveZa.BaseType.IERPButton btnUnConfirmOutStock;
        private ZalveZa.BaseType.IERPButton btnAutoGenOutStock;
        private ZalveZa.BaseType.IERPButton btnRefSource;
        private ZalveZa.BaseType.IERPButton btnDelete;

        public PTOuterOrderDetail4Material_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }
}

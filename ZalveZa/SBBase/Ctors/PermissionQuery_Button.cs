// PermissionQuery_Button's constructor and toolbar buttons, lost with its designer piece: the form UIQuery
// creates it in (over the page's tool strip), the buttons typed as OnButtonCreated looks them up (its own
// btnClose: the base class keeps its close button private).
namespace ZalveZa.SBBase.Adapter
{
    partial class PermissionQuery_Button
    {
        private ZalveZa.BaseType.IERPButton btnAuthorize;
        private ZalveZa.BaseType.IERPButton btnAllSelect;
        private ZalveZa.BaseType.IERPButton btnAllClear;
        private ZalveZa.BaseType.IERPButton btnClose;

        public PermissionQuery_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }
}

// PermissionQuery_Result's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.SBBase.Adapter
{
    partial class PermissionQuery_Result
    {
        public PermissionQuery_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        // The toolbar's save (authorize) button its bulk and save handlers enable and disable.
        private ZalveZa.BaseType.IERPButton btnAuthorize;
    }
}

// UserPermissionConfig4PermQ_Result's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.SBBase.Adapter
{
    partial class UserPermissionConfig4PermQ_Result
    {
        public UserPermissionConfig4PermQ_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

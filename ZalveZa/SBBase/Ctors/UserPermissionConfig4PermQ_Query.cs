// UserPermissionConfig4PermQ_Query's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.SBBase.Presentation
{
    partial class UserPermissionConfig4PermQ_Query
    {
        public UserPermissionConfig4PermQ_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

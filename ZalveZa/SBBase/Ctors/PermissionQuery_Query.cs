// PermissionQuery_Query's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.SBBase.Presentation
{
    partial class PermissionQuery_Query
    {
        public PermissionQuery_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        // The query's criteria as the rights query procedure takes them (CriteriaFilter).
        private string mstrCriteriaFilter = "";
    }
}

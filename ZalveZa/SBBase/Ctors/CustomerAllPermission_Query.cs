// CustomerAllPermission_Query's constructor, lost with its designer piece: the form the framework creates it in.
namespace ZalveZa.SBBase.Presentation
{
    partial class CustomerAllPermission_Query
    {
        public CustomerAllPermission_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        // The values its write-only properties keep for the parameter row and the query.
        private string customCriterial = "";
        private long userID;
        private long regionNCodeID;
        private long customerNCodeID;
        private long makeBillEmpNCodeID;
        private bool displayUnPermission;
    }
}

// SBOperationDetail_Query's constructor, lost with its designer piece: the form the framework creates it in;
// the operation group's criteria come in the Criteria parameter frmAddOperation passes.
namespace ZalveZa.SBBase.Presentation
{
    partial class SBOperationDetail_Query
    {
        public SBOperationDetail_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
            mstrCriteria = pageParms.ContainsKey("Criteria") ? pageParms["Criteria"] : "";
        }

        private string mstrCriteria;
    }
}

// ERP_BizMTButton_Query's constructor, lost with its designer piece: the form the framework creates it in;
// the business object its query filters on comes in the BizObjID parameter frmAddOperation passes.
namespace ZalveZa.SBBase.Presentation
{
    partial class ERP_BizMTButton_Query
    {
        public ERP_BizMTButton_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
            mstrstrBizObjID = pageParms.ContainsKey("BizObjID") ? pageParms["BizObjID"] : "";
        }

        private string mstrstrBizObjID;
    }
}

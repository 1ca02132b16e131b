using ZalveZa.BaseType;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// The multi-select prompt page's business object and page parameters, handed to
    /// PresentationEditPerm.OnRefMultiPromptSelectParmsNeed before the page is built from them.
    /// </summary>
    public class MultiPromptSelectNeedArgs
    {
        public MultiPromptSelectNeedArgs(int bizObjID, StringDict pageParms)
        {
            this.BizObjID = bizObjID;
            this.PageParms = pageParms;
        }

        public int BizObjID { get; private set; }

        public StringDict PageParms { get; private set; }
    }
}

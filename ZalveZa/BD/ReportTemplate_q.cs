// Page 1063 (the report templates of a page; as a prompt, IsPrompt=1 with BizObjID/IsQueryPage/ReportTemplateIDs,
// the templates of that page not yet linked): the framework's query page over ReportTemplate_Query, built as BD's
// other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class ReportTemplate_q : UIQuery
    {
        public ReportTemplate_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(ReportTemplate_Query); }
        }
    }
}

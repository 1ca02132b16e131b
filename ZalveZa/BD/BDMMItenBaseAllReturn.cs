// Page 31050 (material items, filtered by the CustomerCriteria page parameter): the framework's query page that returns the picked rows to the page that opened it, over
// BDMMItenBaseAllReturn_Query and BDMMItenBaseAllReturn_Criteria, built as the other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.BD
{
    public class BDMMItenBaseAllReturn : UIQueryPromptReturn
    {
        public BDMMItenBaseAllReturn(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(BDMMItenBaseAllReturn_Query); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(BDMMItenBaseAllReturn_Criteria); }
        }
    }
}

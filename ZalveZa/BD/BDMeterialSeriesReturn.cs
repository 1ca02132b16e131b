// Page 31049 (material series, filtered by the CustomerCriteria page parameter): the framework's query page that returns the picked rows to the page that opened it, over
// BDMeterialSeriesReturn_Query, built as the other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.BD
{
    public class BDMeterialSeriesReturn : UIQueryPromptReturn
    {
        public BDMeterialSeriesReturn(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(BDMeterialSeriesReturn_Query); }
        }
    }
}

// Page 46014 (the factories whose series the batch series update downloads, CMSystemSetting 191 opens it with
// _BizObjID=20067): the framework's query page over BDFactory_Query, whose confirm action hands the ticked
// factories' short names to the series update window (frmCMSeriesUpdate), built as CM's other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.CM.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.CM.SeriesUpdate
{
    public class BDFactory_q : UIQuery
    {
        public BDFactory_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(BDFactory_Query); }
        }
    }
}

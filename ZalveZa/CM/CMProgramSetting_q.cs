// Page 46010 (the price-item list, CMSystemSetting 148 opens it with _BizObjID=1261): the framework's query page
// over CMProgramSetting_Query and its result grid CMProgramSetting_Result, built as the other query pages are.
using System;
using ZalveZa.BaseType;
using ZalveZa.CM.Adapter;
using ZalveZa.CM.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.CM
{
    public class CMProgramSetting_q : UIQuery
    {
        public CMProgramSetting_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(CMProgramSetting_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(CMProgramSetting_Result); }
        }
    }
}

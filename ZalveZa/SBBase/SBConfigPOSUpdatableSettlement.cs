// Page 231 (the POS settlement's updatable settings, which the system settings open as a dialog), lost with its
// file: a query page of SBConfigPOSUpdatableSettlement_Query, built as its sibling page 230
// (SBConfigPOSManagerSettlement) over SBConfigPOSManagerSettlement_Query is.
using System;
using ZalveZa.BaseType;

namespace ZalveZa.SBBase
{
    public class SBConfigPOSUpdatableSettlement : ZalveZa.UIBase.UIQuery
    {
        public SBConfigPOSUpdatableSettlement(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.SBBase.Presentation.SBConfigPOSUpdatableSettlement_Query); }
        }
    }
}

/*
 * Restricts a list query to one project by handing a ProjectID field criterion to the base query
 * handler.
 */
using System;
using ZalveZa.Presentation;
using ZalveZa.Model;
using System.Data.Common;


namespace ZalveZa.SM.Presentation
{
    public class MMAdjustPriceItem_Query :PresentationQuery
    {
        public MMAdjustPriceItem_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        public Int64 ProjectID { get; set; }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // An unset ProjectID defaults to 0, which yields "ProjectID =0" rather than an empty
            // filter.
            string fieldsCriteria = "ProjectID =" + ProjectID;

            e.FieldsCriteria = fieldsCriteria;
            base.OnPerformQuery(e);
        }
    }
}

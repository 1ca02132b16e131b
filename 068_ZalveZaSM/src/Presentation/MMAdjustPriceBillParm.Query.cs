/*
 * Filters a list query to one project, passing a ProjectID criterion to the base query handler
 * through the event arguments.
 */
using System;
using ZalveZa.Presentation;
using ZalveZa.Model;
using System.Data.Common;


namespace ZalveZa.SM.Presentation
{
    public class MMAdjustPriceBillParm_Query :PresentationQuery
    {
        public MMAdjustPriceBillParm_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        public Int64 ProjectID { get; set; }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // The value is read when the query runs, so for ProjectID 42 the criterion is
            // "ProjectID =42".
            string fieldsCriteria = "ProjectID =" + ProjectID;

            e.FieldsCriteria = fieldsCriteria;
            base.OnPerformQuery(e);
        }
    }
}

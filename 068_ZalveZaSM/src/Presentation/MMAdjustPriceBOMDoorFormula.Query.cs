/*
 * Limits a list query to a single project by writing a ProjectID field criterion into the query
 * event arguments before the base handler runs.
 */
using System;
using ZalveZa.Presentation;
using ZalveZa.Model;
using System.Data.Common;


namespace ZalveZa.SM.Presentation
{
    public class MMAdjustPriceBOMDoorFormula_Query :PresentationQuery
    {
        public MMAdjustPriceBOMDoorFormula_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        public Int64 ProjectID { get; set; }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // ProjectID must be set before the query runs; left unset, it is 0 and the criterion
            // reads "ProjectID =0".
            string fieldsCriteria = "ProjectID =" + ProjectID;

            e.FieldsCriteria = fieldsCriteria;
            base.OnPerformQuery(e);
        }
    }
}

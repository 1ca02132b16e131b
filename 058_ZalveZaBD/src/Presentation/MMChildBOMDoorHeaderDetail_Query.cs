/*
 * Limits the detail query to the rows of one child header, whose identifier is set in
 * ChildBOMDoorHeaderID before the query runs; grid criteria are cleared on both paths.
 */
#region

using System;
using System.Windows.Forms;
using ZalveZa.Presentation;

#endregion

namespace ZalveZa.BD.Presentation
{
    public class MMChildBOMDoorHeaderDetail_Query : PresentationQuery
    {
        public MMChildBOMDoorHeaderDetail_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        public Int64 ChildBOMDoorHeaderID { get; set; }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strCriteria;
            // A positive identifier such as 42 gives "ChildBOMDoorHeaderID=42"; zero or a negative
            // value gives "1<>1", which no row satisfies, so the page shows nothing.
            if (ChildBOMDoorHeaderID > 0)
            {
                strCriteria = "ChildBOMDoorHeaderID=" + ChildBOMDoorHeaderID;
                e.FieldsCriteria = strCriteria; 
                e.GridCriteria = "";
                base.OnPerformQuery(e);
            }
            else
            {
                strCriteria = "1<>1";
                
                e.FieldsCriteria = strCriteria;
                e.GridCriteria = "";
                base.OnPerformQuery(e);
            }
            
        }
    }
}

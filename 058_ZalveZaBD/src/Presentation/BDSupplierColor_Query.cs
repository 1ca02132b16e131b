/*
 * Narrows a supplier color query to one source color. The query override copies the incoming grid
 * criteria and paging flags, swaps in a field criterion on SourceColorNCodeID, and forwards a new
 * event to the base query.
 */
using System;
using System.Windows.Forms;

using CYSAREX.Base;
using ZalveZa.TF;
using ZalveZa.Constants;
using ZalveZa.UControls;
using ZalveZa.Presentation;
using ZalveZa.BD.BDView;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.BD.Presentation
{
    public class BDSupplierColor_Query : PresentationQuery
    {
        public BDSupplierColor_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Id matched by the field criterion; if never assigned it is 0, so the query becomes
        /// "SourceColorNCodeID=0".
        /// </summary>
        public long SourceColorNCodeID { get; set; }

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            String fieldCriteria;
            String gridCriteria;
            int toIndex;
            Boolean toFirst;
            Boolean toLast;

            fieldCriteria = (String) (e.FieldsCriteria);
            gridCriteria = (String) (e.GridCriteria);                
            toIndex =e.ToPageIndex;
            toFirst = e.ToFirstPage;
            toLast = e.ToLastPage;

            // Overwrites the field criteria read from e, so only the grid criteria and paging
            // values come from the caller.
            fieldCriteria = "SourceColorNCodeID=" + SourceColorNCodeID;

            base.OnPerformQuery(new PerformQueryEventArgs(fieldCriteria, gridCriteria, toIndex, toFirst, toLast));
        }
    }
}

/*
 * Passes a warehouse query to the base query, adding a filter taken from the page parameters. The
 * override copies the field criteria and paging flags unchanged and only extends the grid criteria
 * when a CustomerCriteria value is supplied.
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
    public class BDWarehouseInfoReturn_Query : PresentationQuery
    {
        public BDWarehouseInfoReturn_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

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

            fieldCriteria = (String)e.FieldsCriteria;
            gridCriteria = (String)e.GridCriteria;
            toIndex = e.ToPageIndex;
            toFirst = e.ToFirstPage;
            toLast = e.ToLastPage;

            // Applies only when CustomerCriteria exists and is non-empty; otherwise the event is
            // forwarded with the caller's values.
            if ((PageParms.ContainsKey("CustomerCriteria")) 
                 && (PageParms["CustomerCriteria"] != ""))
            {
                // Keeps existing grid criteria and joins with "and", e.g. "A=1" plus "B=2" gives
                // "A=1 and B=2"; an empty grid criteria takes the parameter alone.
                if (gridCriteria != "") gridCriteria = gridCriteria + " and ";
                gridCriteria = gridCriteria + PageParms["CustomerCriteria"];
            }

            base.OnPerformQuery(new PerformQueryEventArgs(fieldCriteria, gridCriteria, toIndex, toFirst, toLast));
        }
    }
}

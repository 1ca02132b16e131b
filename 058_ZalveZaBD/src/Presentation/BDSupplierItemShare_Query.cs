/*
 * Narrows a supplier item share query to one supplier region. The override copies the grid
 * criteria and paging flags from the incoming event, replaces the field criteria with a match on
 * SupplierRegionNCodeID, and passes a new event to the base query.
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
    public class BDSupplierItemShare_Query : PresentationQuery
    {
        public BDSupplierItemShare_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Must be set before a query runs; the default 0 yields "SupplierRegionNCodeID=0".
        /// </summary>
        public long SupplierRegionNCodeID { get; set; }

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

            fieldCriteria = (string)e.FieldsCriteria;
            gridCriteria = (string)e.GridCriteria;
            toIndex = e.ToPageIndex;
            toFirst = e.ToFirstPage;
            toLast = e.ToLastPage;

            // Field criteria from e are replaced, not extended.
            fieldCriteria="SupplierRegionNCodeID=" +SupplierRegionNCodeID;

            base.OnPerformQuery(new PerformQueryEventArgs(fieldCriteria, gridCriteria, toIndex, toFirst, toLast));
        }
    }
}

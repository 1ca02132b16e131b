/*
 * Narrows a supplier item query to one supplier. The override keeps the caller's grid criteria and
 * paging flags, replaces the field criteria with an equality test on SupplierNCodeID, and forwards
 * a newly built event to the base query.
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
    public class BDSupplierItem_Query : PresentationQuery
    {
        public BDSupplierItem_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Supplier id used in the field criterion; left unassigned it is 0, giving
        /// "SupplierNCodeID=0".
        /// </summary>
        public long SupplierNCodeID { get; set; }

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

            // Replaces whatever field criteria the incoming event carried.
            fieldCriteria="SupplierNCodeID=" +SupplierNCodeID;

            base.OnPerformQuery(new PerformQueryEventArgs(fieldCriteria, gridCriteria, toIndex, toFirst, toLast));
        }
    }
}

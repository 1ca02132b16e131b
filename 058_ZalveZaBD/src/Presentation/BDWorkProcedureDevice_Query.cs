/*
 * Forwards work procedure device queries to the base query with unchanged values. The query
 * override rebuilds the event from the same field criteria, grid criteria and paging flags, and
 * the result handler only delegates to the base.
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
    public class BDWorkProcedureDevice_Query : PresentationQuery
    {
        public BDWorkProcedureDevice_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="e"></param>
        protected override void  OnPerformQuery(PerformQueryEventArgs e)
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
            
            // Only these five values reach the base; the original event object itself is not
            // passed on.
            base.OnPerformQuery(new PerformQueryEventArgs(fieldCriteria, gridCriteria, toIndex, toFirst, toLast));
        }

        /// <summary>
        /// 查询返回处理
        /// </summary>
        /// <param name="args"></param>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // Adds no result handling of its own beyond the base call.
            base.OnHandleQueryResult(args);
        }
    }
}

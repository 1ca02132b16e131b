/*
 * Supplies the query page that lists repair steps for one invoice. The caller sets InvoiceNo
 * before querying. OnPerformQuery then adds that invoice filter to the user's field criteria and
 * forwards the same paging request to the base query. After results arrive, OnHandleQueryResult
 * adds any missing repair columns to the result table so the grid has somewhere to hold repair
 * quantity, price, amount, reason, description, principal, detail ID and coding.
 */
using System;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using System.Windows.Forms;
using ZalveZa.UIControl;

using System.Data;
using ZalveZa.SM.Adapter;
using ZalveZa.UIBase;
using ZalveZa.Helper;


namespace ZalveZa.SM.Presentation
{
	/// <summary>
	/// SM_InvoiceRepairStep_Query表示层实现
	/// </summary>
	public class SMInvoiceRepairStep_Query : PresentationQueryPerm
    {
		public SMInvoiceRepairStep_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
			: base(pageParms, controls)
		{
		}
        /// <summary>
        /// Written only through InvoiceNo; it stays 0 if never set, so the filter then becomes
        /// InvoiceNo=0.
        /// </summary>
        private long sm_IRInvoiceNo;

		#region 自定义的属性

		/// <summary>
		/// InvoiceNo属性
		/// </summary>
        public long InvoiceNo
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { sm_IRInvoiceNo=value;}
		}
        

		#endregion 自定义的属性


        #region 执行查询的事件处理方法

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            #region 生成查询条件
            // Field criteria get the invoice filter, while grid criteria pass through unchanged.
            string strSQLCase = e.FieldsCriteria; string strByGridCase = e.GridCriteria;
            int i = e.ToPageIndex;
            bool k = false, c =false;


            #region 设置查询条件 
            //构造前页和后页查询条件
            if (e.ToFirstPage == true) { k = true; } else { k = false; }
            // First/last page flags and the target page index are copied as they are, so paging
            // behaves as if no filter were added.
            if (e.ToLastPage == true) { c = true; } else { c = false; }

            // " and " is added only after non-empty criteria, so "A=1" becomes "A=1 and
            // InvoiceNo=42" while empty criteria become just "InvoiceNo=42".
            if (!string.IsNullOrEmpty(strSQLCase))
                strSQLCase = strSQLCase + " and ";
            strSQLCase = strSQLCase + "InvoiceNo=" + sm_IRInvoiceNo;

            // A new event argument is built because the criteria string is replaced, not appended
            // in place.
            base.OnPerformQuery(new PerformQueryEventArgs(strSQLCase, strByGridCase, i, k, c));

            #endregion
            

        #endregion

        }
        #endregion


        #region 查询结果后触发事件

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // The base handler runs first; the columns are then added to the resulting table
            // itself.
            base.OnHandleQueryResult(args);

            DataView dv;
            // Assumes the result is a DataView; the column checks below go through its underlying
            // table.
            dv = args.ResultData as DataView;
            // Each column is added only when absent, so repeated queries on the same table do not
            // add duplicates, and existing data columns keep their own types.
            if (dv.Table.Columns.Contains("RepairQty") == false)
                dv.Table.Columns.Add("RepairQty", typeof(int));
            if (dv.Table.Columns.Contains("RepairPrice") == false)
                dv.Table.Columns.Add("RepairPrice", typeof(decimal));
            if (dv.Table.Columns.Contains("RepairAmount") == false)
                dv.Table.Columns.Add("RepairAmount", typeof(decimal));
            if (dv.Table.Columns.Contains("RepairResion") == false)
                dv.Table.Columns.Add("RepairResion", typeof(string));
            if (dv.Table.Columns.Contains("RepairDescription") == false)
                dv.Table.Columns.Add("RepairDescription", typeof(System.String));
            if (dv.Table.Columns.Contains("RepairPrincipal") == false)
                dv.Table.Columns.Add("RepairPrincipal", typeof(int));
            if (dv.Table.Columns.Contains("RepairInvoiceDetailID") == false)
                dv.Table.Columns.Add("RepairInvoiceDetailID", typeof(long));
            if (dv.Table.Columns.Contains("RepairDetailCoding") == false)
                dv.Table.Columns.Add("RepairDetailCoding", typeof(string));
        }

        #endregion 查询结果后触发事件..
	}
}

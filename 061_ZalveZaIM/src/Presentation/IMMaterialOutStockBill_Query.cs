/*
 * Runs the query for material out-stock bills by adding the adapter result's fixed filter to the
 * grid criteria before the base query runs. It also picks how the edit page is created from the
 * current row's StockBillType. OnUICreateEdit reads the cached result, which is only assigned in
 * OnPerformQuery.
 */
using System;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.IM.Adapter;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;

namespace ZalveZa.IM.Presentation
{
	public class IMMaterialOutStockBill_Query : PresentationQueryPerm
	{
	    public IMMaterialOutStockBill_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
	        : base(pageParms, controls)
	    {
	    }

		private IMMaterialOutStockBill_Result result;

		protected override void OnPerformQuery(PerformQueryEventArgs e)
		{
			string criteriaFields = e.FieldsCriteria;  // 查询条件区域为基本查询
			string criteriaGrid = e.GridCriteria;  // Grid下方的查询条件

			int toPageIndex = e.ToPageIndex;  // 显示第几页数据
			bool firstPage = e.ToFirstPage;
			bool lastPage = e.ToLastPage;
			if (result == null)
			{
				result = this.AdapterResult as IMMaterialOutStockBill_Result;
			}

            // The " and " joiner is added only when both parts are non-blank: grid "A=1" with
            // fixed "B=2" gives "A=1 and B=2", while an empty grid gives just "B=2".
            if (!string.IsNullOrWhiteSpace(criteriaGrid) && !(string.IsNullOrWhiteSpace(result.FixedFilter))) // 如果编辑适配器中有  默认的条件  ，那么添加到 GridCriteria 筛选条件字符串的后面
			{
                criteriaGrid = criteriaGrid + " and ";
			}
			criteriaGrid = criteriaGrid + result.FixedFilter;

            base.OnPerformQuery(new PerformQueryEventArgs(criteriaFields, criteriaGrid, toPageIndex, firstPage, lastPage));
        }

		protected override void CustomAction(string strAction)
		{
			base.CustomAction(strAction);
		}

		protected override void OnUICreateEdit(ZalveZa.Presentation.UICreateEditEventArgs args)
		{
			StringDict parms = args.PageParms;
			int nRecordType = 0;

			// With no current row, or a DBNull type, the type stays 0, so no case below changes
			// the parameters.
			if (!(this.AdapterResult.CurrentRow == null))
			{
				if (result.CurrentRow["StockBillType"] == System.DBNull.Value)
				{
					nRecordType = 0;
				}
				else
				{
					nRecordType = Convert.ToInt32(result.CurrentRow["StockBillType"]);
				}
			}

			// Type 1 changes the business object id, type 3 marks the event handled, and any other
			// type passes through unchanged. The base handler runs in every case.
			switch(nRecordType)
			{
				case 1:
					parms["_BizObjID"] =  "11101"; //非零出库单
					break;
				case 3:
					args.Handled = true;
					break;
			}

            base.OnUICreateEdit(args);
        }

		protected override void OnUIShowEdit(ZalveZa.Presentation.UIShowEditEventArgs args)
		{
			// When the tab application style is off, the edit page opens as a dialog.
			if (!ZalveZa.PageCommon.SettingHelper.TSUseTabAppStyle)
			{
				args.ShowInDialog = true;
			}
            base.OnUIShowEdit(args);
        }
	}
}

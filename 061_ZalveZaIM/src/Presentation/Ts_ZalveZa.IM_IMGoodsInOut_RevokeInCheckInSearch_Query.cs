/*
 * Filters stock query results once the base query has run, and builds the one-row parameter table
 * for the listing query. When a result arrives, OnHandleQueryResult keeps the returned view in a
 * field that DTDataSource exposes. It applies a row filter chosen first by the zero-stock flag and
 * then by StockStatusFilter, and hands callers a copied view of only the matching rows.
 * DisplayZeroStock must be set before a result is handled for it to take effect.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Presentation;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.IM.Presentation
{
	public partial class IMStockBillManagerGlass_Query : PresentationQueryPerm
	{
	    public IMStockBillManagerGlass_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
	        : base(pageParms, controls)
	    {
	    }

		/// <summary>
		/// Holds the view from the latest query result with its last RowFilter still applied; it is
		/// null until a result is handled.
		/// </summary>
		private DataView dvOriginality;
		private bool IsDisplayZeroStockRecord;

		/// <summary>
		/// 存储已经过滤过(PmItemType, PmItemNCode等)的查询结果，已经加入这些过滤的情况下，主要用于后面的StocKStatus过滤
		/// </summary>
		public DataView DTDataSource
		{
			get
			{
				return dvOriginality;
			}
		}
		/// <summary>
        /// 显示库存为零的数据将库存为0的记录过滤掉
		/// </summary>
		public bool DisplayZeroStock
		{
			set
			{
				IsDisplayZeroStockRecord = value;
			}
		}

		protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
		{
			base.OnHandleQueryResult(args);
			dvOriginality = (DataView)args.ResultData;

			// When true, the filter keeps rows where either balance is non-zero, so a row is
			// dropped only when both balances are 0.
			if (IsDisplayZeroStockRecord)
			{
				dvOriginality.RowFilter = "PureQtyBal<>0 or SndPureQtyBal<>0";
			}
			else
			{
				dvOriginality.RowFilter = "";
			}

            // A matching status assigns a new RowFilter that replaces the zero-stock filter, while
            // other values leave that filter in place. Each status checks both the primary and the
            // secondary quantities, and a threshold of 0 on either side excludes the row.
            switch (StockStatusFilter)
            {
                case "0":
                    dvOriginality.RowFilter = "LowStorage<>0 and SndLowStorage<>0" +
                                      " and PureQtyBal<LowStorage and SndPureQtyBal<SndLowStorage"
                        ;
                    break;
                case "1":
                    dvOriginality.RowFilter = "SaftyStorage<>0 and SndSaftyStorage<>0" +
                                      " and PureQtyBal<SaftyStorage and SndPureQtyBal<SndSaftyStorage"
                        ;
                    break;
                // Keeps rows strictly between the low and safety levels: with low 3 and safety 10,
                // a balance of 5 passes and a balance of 3 fails, provided the secondary columns
                // pass too.
                case "2":
                    dvOriginality.RowFilter = "LowStorage<>0 and SndLowStorage<>0 and SaftyStorage<>0 and SndSaftyStorage<>0" +
                                      " and PureQtyBal>LowStorage and SndPureQtyBal>SndLowStorage" +
                                      " and PureQtyBal<SaftyStorage and SndPureQtyBal<SndSaftyStorage"
                        ;
                    break;
                case "3":
                    dvOriginality.RowFilter = "HightStorage<>0 and SndHightStorage<>0" +
                                      " and PureQtyBal>HightStorage and SndPureQtyBal>SndHightStorage"
                        ;
                    break;
                case "4":
                    dvOriginality.RowFilter = "InTransitQty>0 and SndInTransitQty>0";
                    break;
                default:
                    break;
            }
            // ToTable copies only the rows that pass the filter, so the caller gets a detached
            // view, while DTDataSource still exposes the filtered original.
            args.ResultData = dvOriginality.ToTable().DefaultView;
		}

		/// <summary>
		/// 准备数据表的结构参数
		/// </summary>
		protected override DataTable MakeListPageBySPParmTable()
		{
			// The column names and types of this one-row table define the parameters passed to the
			// listing query.
			DataTable dt = new DataTable("OUT");
			//存放的储存参数结构
			dt.Columns.Add("ItemType", typeof(byte));
			dt.Columns.Add("ItemNCodeNameFilter", typeof(string));
			dt.Columns.Add("ItemNCodeFilter", typeof(string));
			dt.Columns.Add("ItemAttrib1Filter", typeof(decimal));
			dt.Columns.Add("ItemAttrib2Filter", typeof(decimal));
			dt.Columns.Add("ItemAttrib3Filter", typeof(decimal));
			dt.Columns.Add("ItemAttrib4Filter", typeof(string));
			dt.Columns.Add("ItemAttrib6Filter", typeof(string));
			dt.Columns.Add("ItemModelFilter", typeof(string));
			dt.Columns.Add("MeterialSeriesNCodeNameFilter", typeof(string));
			dt.Columns.Add("StockStatusFilter", typeof(string));

			DataRow dr = dt.NewRow();
			dr["ItemType"] = 2;			//物料类型 
			dr["ItemNCodeNameFilter"] = ItemNCodeNameFilter;			//物料名称编码全名
			dr["ItemNCodeFilter"] = ItemNCodeFilter;					//物料编码
			// Empty text becomes 0; any other text must parse as a decimal, or Convert.ToDecimal
			// throws.
			dr["ItemAttrib1Filter"] = ItemAttrib1Filter == "" ? decimal.Zero : Convert.ToDecimal(ItemAttrib1Filter);				//物料参数1
			dr["ItemAttrib2Filter"] = ItemAttrib2Filter == "" ? decimal.Zero : Convert.ToDecimal(ItemAttrib2Filter);				//物料参数2
			dr["ItemAttrib3Filter"] = ItemAttrib3Filter == "" ? decimal.Zero : Convert.ToDecimal(ItemAttrib3Filter);				//物料参数3
			dr["ItemAttrib4Filter"] = ItemAttrib4Filter;					//物料参数4
			dr["ItemAttrib6Filter"] = ItemAttrib6Filter;					//物料参数6
			dr["ItemModelFilter"] = ItemModelFilter;					//物料型号
			dr["MeterialSeriesNCodeNameFilter"] = MeterialSeriesNCodeNameFilter;		//物料品牌
			dr["StockStatusFilter"] = StockStatusFilter;				//物料库存状态

			dt.Rows.Add(dr);
			// Marks the added row as unchanged, so the table carries no pending additions.
			dt.AcceptChanges();
			return dt;
		}
	}
}

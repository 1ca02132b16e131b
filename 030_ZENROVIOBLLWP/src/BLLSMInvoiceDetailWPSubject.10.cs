/*
 * Reads and updates door-related detail data for a sales invoice line. It passes the pricing work
 * to the data layer object dew and keeps two in-memory row caches, dfl and dfm. The two private
 * helpers look up their cache with a DataView row filter and query dew only when the filter finds
 * no rows. They then import the fresh rows so that later calls for the same door can be served
 * from memory. The public pricing methods normalize their inputs and pass them to dew. The
 * recalculation variant first reads whether door price data already exists, runs the normal update
 * with that flag, and only then calls the data layer's SetComputePriceNotSave.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// BLLSMInvoiceDetailWPSubject
    /// </summary>
    public partial class BLLSMInvoiceDetailWPSubject : BLLObjectBase, IBLLSMInvoiceDetailWPSubject
    {
		#region 私有方法

        /// <summary>
        /// 获取【门套明细】
        /// </summary>
        /// <param name="args">数据库连接参数</param>
        /// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DataTable GetBOMDoorSubjectChildItem(DALExecuteArgs e, t_BigID o)
        {
            DataTable s;
            o.IsNullToZero();
            // On the very first call only the column layout of the query result is kept in dfl,
            // and the rows are returned straight from the query.
            if (dfl == null)
            {
                s = dew.GetBOMDoorSubjectChildItem(e, o);
                dfl = (DataTable)(s.Clone());
                return s;
            }
            else
            {
                // For example, o.Value 1005 gives the filter "ItemNCodeID = 1005", so only rows of
                // that door item are visible through the view.
                dfl.DefaultView.RowFilter = "ItemNCodeID = " + o.Value.ToString(); //过滤掉其他门的数据
                // ToTable builds a new table from the filtered view each time, so the caller gets
                // a copy and never the cached rows themselves.
                if (dfl.DefaultView.ToTable().Rows.Count > 0)
                {
                    return dfl.DefaultView.ToTable();
                }
                else
                {
                    // A cache miss for this key falls through to the database query, and the rows
                    // are merged into dfl below.
                    s = dew.GetBOMDoorSubjectChildItem(e, o);
                }
            }
            // An empty or null query result leaves dfl unchanged, so the next call for the same
            // key queries the database again.
            if (s != null && s.Rows.Count > 0)
            {
                // Every row of a fresh query is cached, so a later call for this door
                // sees the full set.
                foreach (DataRow dfn in s.Rows)
                {
                    dfl.ImportRow(dfn);
                }
            }
            // Both the miss path and the first call return the query table itself, not a filtered
            // copy of dfl.
            return s;
		}

        /// <summary>
        /// 获取【门套明细】
        /// </summary>
        /// <param name="args">数据库连接参数</param>
        /// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DataTable GetBOMDoorSubjectChildItemAll(DALExecuteArgs e, t_BigID o)
        {
            DataTable s;
            // As in the item variant, the first call stores only the schema in dfm, so the second
            // call for the same header still reaches the database once.
            if (dfm == null)
            {
                s = dew.GetBOMDoorSubjectChildItemAll(e, o);
                dfm = (DataTable)(s.Clone());
                return s;
            }
            else
            {
                // Rows are keyed by the door header here, so a filter such as "BOMDoorHeaderID=42"
                // selects all child items of that header.
                dfm.DefaultView.RowFilter = "BOMDoorHeaderID=" + o.Value.ToString(); //过滤掉其他门的数据
                if (dfm.DefaultView.ToTable().Rows.Count <= 0)
                {
                    // The rows are imported into dfm before the query table is returned, so a
                    // repeat call with the same header is answered from the cache.
                    s = dew.GetBOMDoorSubjectChildItemAll(e, o);
                    foreach (DataRow dfn in s.Rows)
                    {
                        dfm.ImportRow(dfn);
                    }
                    return s;
                }
            }
            // A cache hit returns a new table built from the filtered view.
            return (DataTable)(dfm.DefaultView.ToTable());
		}

		#endregion 私有方法

        #region 更新项目门的相关明细价格

        /// <summary>
        /// 更新项目门的相关明细价格
        /// </summary>
        /// <param name="SessionID">导购单号</param>
        /// <param name="LoginName">订单的业务员</param>
        /// <param name="InvoiceDetailID">单身ID</param>
        /// <param name="BOMHeaderID">总表ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateSMInvoiceDetailPricesVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID,
            t_BigID BOMHeaderID, ref t_Price DoorPriceAddMinus, ref t_Price DoorPriceAdjust, ref t_Price DoorPricePolicy,
            ref t_Price OriginalBillPrice, ref t_Qty DoorComputePriceQty, ref t_Float DiscountRate, ref t_Float TaxRate,
            ref t_Price OriginalBillPrice4Tax, ref t_Price OriginalRealBillPrice4Tax, ref t_Amount OriginalTotalAmount,
            ref t_Amount OriginalTaxAmount, ref t_Amount OriginalDiscountAmount, ref t_Amount OriginalTotalAmount4Tax,
            ref t_Price BillPrice, ref t_Price BillPrice4Tax, ref t_Price RealBillPrice4Tax, ref t_Amount TotalAmount,
            ref t_Amount TaxAmount, ref t_Amount DiscountAmount, ref t_Amount TotalAmount4Tax, ref t_Discount DoorPriceDiscount,
            ref t_Float MeterialDiscountRate, t_Bool ComputePriceHasSave)
        {
            //调价单初始数据
            t_Amount InitTotalAmount = new t_Amount(0m);

            dew.GetOriginalReceiveTotalAmountReal(args, InvoiceDetailID, ref InitTotalAmount); //表示如果有缓存的金额，就读取缓存的金额数据：OriginalTotalAmount，总金额
            // The cached total is normalized before it is passed on as the initial amount of the
            // price adjustment.
            InitTotalAmount.IsNullToZero();

            DoorPriceAddMinus.IsNullToZero();
            DoorPriceAdjust.IsNullToZero();
            DoorPricePolicy.IsNullToZero();
            DoorComputePriceQty.IsNullToZero();

            // VarPrice starts at zero and is a local, so whatever the data layer writes into it is
            // not handed back to the caller.
            t_Price VarPrice = new t_Price(0.0m); //原价
            // In the call below, DoorPriceAdjust, DoorPricePolicy, DoorComputePriceQty and
            // InitTotalAmount go by value. Only DoorPriceAddMinus, OriginalBillPrice,
            // DiscountRate, TaxRate, OriginalTotalAmount and DoorPriceDiscount can come back
            // changed through this method.
            ComputePriceHasSave.IsNullToZero();

            //这里用到了原生，BillPrice 必须置为0
            dew.UpdateSMInvoiceDetailPricesVerify(args, SessionID, LoginName, InvoiceDetailID, BOMHeaderID,
                ref DoorPriceAddMinus, DoorPriceAdjust, DoorPricePolicy,
                ref OriginalBillPrice, DoorComputePriceQty, ref DiscountRate, ref TaxRate,
                ref OriginalTotalAmount, ref VarPrice,
                ref DoorPriceDiscount, InitTotalAmount, ComputePriceHasSave);
        }

        #endregion

        #region 更新项目门的相关明细价格(重新表);在修改明细之后跟进新配置表重新匹配价格，【用于门价格错误时】

        /// <summary>
        /// 更新项目门的相关明细价格
        /// </summary>
        /// <param name="SessionID">导购单号</param>
        /// <param name="LoginName">订单的业务员</param>
        /// <param name="InvoiceDetailID">单身ID</param>
        /// <param name="BOMHeaderID">总表ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateSMInvoiceDetailPricesVerify4ReCal(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID,
            t_BigID BOMHeaderID, ref t_Price DoorPriceAddMinus, ref t_Price DoorPriceAdjust, ref t_Price DoorPricePolicy,
            ref t_Price OriginalBillPrice, ref t_Qty DoorComputePriceQty, ref t_Float DiscountRate, ref t_Float TaxRate,
            ref t_Price OriginalBillPrice4Tax, ref t_Price OriginalRealBillPrice4Tax, ref t_Amount OriginalTotalAmount,
            ref t_Amount OriginalTaxAmount, ref t_Amount OriginalDiscountAmount, ref t_Amount OriginalTotalAmount4Tax,
            ref t_Price BillPrice, ref t_Price BillPrice4Tax, ref t_Price RealBillPrice4Tax, ref t_Amount TotalAmount,
            ref t_Amount TaxAmount, ref t_Amount DiscountAmount, ref t_Amount TotalAmount4Tax, ref t_Discount DoorPriceDiscount, 
            ref t_Float MeterialDiscountRate)
        {
            // The flag is read before any pricing runs, so the update below sees whether door
            // price data was present for this detail line beforehand.
            t_Bool ComputePriceHasSave = new t_Bool(dew.CheckIsExistsBOMDoorPriceData(args, InvoiceDetailID));

            // All ref values are forwarded, so the caller receives whatever the normal update
            // writes back.
            UpdateSMInvoiceDetailPricesVerify(args, SessionID, LoginName, InvoiceDetailID, BOMHeaderID, ref DoorPriceAddMinus,
                ref DoorPriceAdjust, ref DoorPricePolicy, ref OriginalBillPrice, ref DoorComputePriceQty, ref DiscountRate, ref TaxRate,
                ref OriginalBillPrice4Tax, ref OriginalRealBillPrice4Tax, ref OriginalTotalAmount, ref OriginalTaxAmount,
                ref OriginalDiscountAmount, ref OriginalTotalAmount4Tax, ref BillPrice, ref BillPrice4Tax, ref RealBillPrice4Tax, ref TotalAmount,
                ref TaxAmount, ref DiscountAmount, ref TotalAmount4Tax, ref DoorPriceDiscount, ref MeterialDiscountRate, ComputePriceHasSave);

            // The data layer's two-argument SetComputePriceNotSave is called only after the update
            // has already received the flag read at the start.
            dew.SetComputePriceNotSave(args, InvoiceDetailID); 
        }

        #endregion

        #region 设置门档价格为未保存过

        /// <summary>
        /// 设置门档价格为未保存过
        /// </summary>
        /// <param name="InvoiceDetailID">单身ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetComputePriceNotSave(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // This public form passes an explicit t_Bool built from byte 0 to the three-argument
            // data layer overload.
            dew.SetComputePriceNotSave(args, InvoiceDetailID, new t_Bool((byte?)0));
        }

        #endregion
    }
}

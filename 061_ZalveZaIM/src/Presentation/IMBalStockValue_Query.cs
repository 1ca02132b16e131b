/*
 * A query page for stock value. Before each query it adds a fixed condition to the filter built
 * from the window fields. That condition keeps only rows with a nonzero RealPureQtyBal and the
 * page's ItemType, and the rebuilt query arguments go on to the base class. The "btnReCalculate"
 * action first writes a system log entry whose text depends on ItemType (glass, aluminum or
 * configuration). It then runs stored-procedure query 1014311 with a one-row parameter table that
 * holds ItemType. Exceptions in query, result and action handling are passed to
 * WinFunction.DealWithError rather than propagating to the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.DWPUB.Common.Domain.DataEntity;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.UIBase.UIPage.Base;
using ZalveZa.UIBase_Perm.Reports;
using ZalveZa.IM.Adapter;
using ZENROVIOPub.Component;


namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// 供应链>仓库管理-型材库存表-备件库存价值
    /// <summary>
    public partial class IMBalStockValue_Query: PresentationQuery
    {
        public IMBalStockValue_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            try
            {
                string FixedFilter = (string)e.FieldsCriteria;//窗口中固定的条件生成的Filter
                string GridCriteria = (string)e.GridCriteria;  //found_Grid中的条件
                int ToPageIndex = e.ToPageIndex;  //读取某某页(最小为1)
                bool ToFirstPage = e.ToFirstPage;//读取第1页
                bool ToLastPage = e.ToLastPage;//读取最后1页
                // The joining "and" is added only when the window produced a condition, so the
                // filter never starts with "and". For example, with ItemType 2, "" becomes
                // "RealPureQtyBal <> 0 and ItemType=2", and "A=1" becomes "A=1 and RealPureQtyBal
                // <> 0 and ItemType=2".
                if (FixedFilter != "")
                {
                    FixedFilter = FixedFilter + " and ";
                }
                // ItemType is written into the filter text as its number, so every query is
                // limited to the page's item type and excludes zero balances, whatever the user
                // entered.
                FixedFilter += "RealPureQtyBal <> 0 and ItemType=" + ItemType;

                // A new argument object carries the extended filter, while the grid criteria and
                // the paging values are passed through unchanged.
                e= new PerformQueryEventArgs(FixedFilter, GridCriteria, ToPageIndex, ToFirstPage, ToLastPage);
                base.OnPerformQuery(e);
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            try
            {
                base.OnHandleQueryResult(args);
                var result = args.ResultData;
            }
            catch (Exception e)
            {
                WinFunction.DealWithError(e);
            }
        }
        public override void PerformAction(string strAction)
        {
            try
            {
                // Base action handling runs first for every action; the recalculation below runs
                // only for "btnReCalculate".
                base.PerformAction(strAction);
                if (strAction == "btnReCalculate")
                {
                    #region 玻璃

                    // Each of the three ItemType checks only chooses its own log text. An ItemType
                    // that matches none of them skips logging but still reaches the recalculation
                    // call below.
                    if (ItemType == (int)BizEnumValue.IM_InventoryType.Glass)
                    {
                        fundmoduleName = "仓库管理";
                        operation_Type = "操作";
                        log_info = "供应链_仓库管理_玻璃库存价值查询_通过加权平均重算玻璃理论出库价";
                        errormsg = "供应链仓库管理中玻璃库存价值查询界面中的通过加权平均重算玻璃理论出库价操作";
                        CommonHelper.SysLog(fundmoduleName, operation_Type, log_info, errormsg);
                    }
                    #endregion

                    #region 型材
                    if (ItemType == (int)BizEnumValue.IM_InventoryType.Aluminum)
                    {
                        fundmoduleName = "仓库管理";
                        operation_Type = "操作";
                        log_info = "供应链_仓库管理_型材库存价值查询_通过加权平均重算铝材理论出库价";
                        errormsg = "供应链仓库管理中型材库存价值查询界面中的通过加权平均重算铝材理论出库价操作";
                        CommonHelper.SysLog(fundmoduleName, operation_Type, log_info, errormsg);
                    }
                    #endregion

                    #region 配件
                    if (ItemType == (int)BizEnumValue.IM_InventoryType.Configuration)
                    {
                        fundmoduleName = "仓库管理";
                        operation_Type = "操作";
                        log_info = "供应链_仓库管理_配件库存价值查询_通过加权平均重算配件理论出库价";
                        errormsg = "供应链仓库管理中配件库存价值查询界面中的通过加权平均重算配件理论出库价操作";
                        CommonHelper.SysLog(fundmoduleName, operation_Type, log_info, errormsg);
                    }
                    #endregion

                    // The stored procedure receives its parameter as a one-row table with a single
                    // ItemType column typed long. It is built fresh on each click.
                    var dtParm = new System.Data.DataTable();
                    var ParmDTClass = dtParm.Columns;
                    ParmDTClass.Add("ItemType", typeof(long));
                    DataRow drParm = dtParm.NewRow();
                    drParm["ItemType"] = ItemType;
                    dtParm.Rows.Add(drParm);
                    ExecuteProgress.ExecuteSPQuery(1014311, dtParm);
                }

            }
            catch (Exception e)
            {
                WinFunction.DealWithError(e);
            }
        }
    }


}

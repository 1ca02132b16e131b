/*
 * Presents the glass raw-material list query: it narrows every grid query to unforbidden rows of
 * item type 2 in a material series, and handles the delete, unforbid and forbid buttons around the
 * base class's handling. Delete needs a confirmed selection whose first row has an item id, writes
 * a system log entry, then refuses by throwing when MaterialConfigHelper reports the items in use.
 * Unforbid logs and opens another dialog page. Forbid stops early when BDMaterialConfig.CheckStock
 * returns true; otherwise it logs and then lets the base class act.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Presentation;
using System.Windows.Forms;
using System.Data;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.ConfigData;
using ZalveZa.IAdapter;
using CYSAREX.DWPUB.Contants;
using ZalveZa.SM.MaterialConfig;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 原材料（玻璃） Presentaion区域-Query
    /// </summary>
    public partial class BDGlassDetail_Query : PresentationQuery
    {
        public BDGlassDetail_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        #region 字段
        /// <summary>
        /// Written only through the write-only MeterialSeriesNCodeID property below.
        /// </summary>
        private long mlngMeterialSeriesNCodeID;
        /// <summary>
        /// These four fields are overwritten immediately before each CommonHelper.SysLog call and
        /// only feed that call, so they carry nothing from one action to the next.
        /// </summary>
        private string mstrObjectName;
        private string mstrOperation;
        private string mstrFunctionCode;
        private string mstrDescription;
        #endregion

        #region 属性
        /// <summary>
        /// 查询材料系列，
        /// </summary>
        public long MeterialSeriesNCodeID { set { mlngMeterialSeriesNCodeID = value; } }
        #endregion

        /// <summary>
        /// 查询表格事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strFields =  e.FieldsCriteria , strGrid = e.GridCriteria;
            int intToPageIndex = e.ToPageIndex;
            bool blnToFirstPage = e.ToFirstPage, blnToLastPage = e.ToLastPage;

            // The joiner is added only when the caller already supplied criteria, so an empty
            // filter yields just the fixed clause, while "NCode like 'A%'" becomes "NCode like
            // 'A%' and  NCodeForbidden = 0 ...".
            if (strFields != "")
            {
                strFields = strFields + " and ";
            }
            strFields = strFields + string.Format("  NCodeForbidden = 0 and ItemType=2 and MeterialSeriesNCodeID in ({0}) ", mstrMeterialSeriesNCodeID);

            // Paging values pass through unchanged; only the field criteria differ from the
            // incoming arguments.
            base.OnPerformQuery(new PerformQueryEventArgs(strFields, strGrid, intToPageIndex, blnToFirstPage, blnToLastPage));
        }
        /// <summary>
        /// 自定义操作：删除、取消禁用
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            #region 基类的处理
            // The base class handles the action first, so the checks below run after it.
            base.CustomAction(strAction);
            #endregion

            List<DataRow> rows = AdapterResult.ReadSelectedLine();

            #region 删除
            if (strAction == "btnDelete")
            {
                if (rows.Count > 0)
                {
                    // Only the first selected row is tested for an item id; later rows with a
                    // blank id are skipped when the id list is built.
                    if (rows[0]["NCodeItemID"].ToString() != "")
                    {

                        // Answering No ends the method by throwing an exception with an empty
                        // message, so nothing is logged or checked.
                        if (WinFunction.ShowConfirmMessage("确定要删除吗？") == DialogResult.No)
                        { throw new Exception(""); }

                        List<string> listID = new List<string>();

                        DataTable t = new DataTable();

                        string strItemIDs = "";
                        string code = "";
                        string name = "";
                        foreach (DataRow r in rows)
                        {
                            string id = r["NCodeItemID"].ToString();
                            // A comma goes in only between two non-blank ids: ids "5", "", "9"
                            // give "5", then no change, then "5,9".
                            if (strItemIDs != "" && !string.IsNullOrWhiteSpace(id))
                            {
                                strItemIDs = strItemIDs + ",";
                            }
                            if (!string.IsNullOrWhiteSpace(id))
                            {
                                strItemIDs = strItemIDs + id;
                            }
                            // Each code and name is followed by "、", so codes A and B accumulate
                            // as "A、B、".
                            code += r["NCode"].ToString() + "、";
                            name += r["NCodeName"].ToString() + "、";
                        }
                        mstrObjectName = "原材料";
                        mstrOperation = "操作";
                        mstrFunctionCode = "系统管理_基础资料_原材料_删除（玻璃）";
                        mstrDescription = string.Format("", code, name);
                        // The log entry is written before the in-use check, so a refused delete is
                        // still logged.
                        CommonHelper.SysLog(mstrObjectName, mstrOperation, mstrFunctionCode, mstrDescription);

                        List<string> dt;

                        // When the helper reports the items in use, dt lists their users;
                        // otherwise the method returns without throwing.
                        if (MaterialConfigHelper.ValidateIsBeUsed(listID, strItemIDs, ref t, out dt))
                        {
                            string strIds = "";
                            foreach (var item in dt)
                            {
                                if (strIds != "")
                                {
                                    strIds = strIds + "、";
                                }
                                // Users X and Y produce "[X]、[Y]".
                                strIds = strIds + "[" + item + "]";
                            }

                            var msg = "物料正在被" + strIds + "使用中，无法对其进行删除";

                            // The exception message carries the in-use text out to the caller of
                            // CustomAction.
                            throw new Exception(msg);
                        }
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("请选择有效的数据行！");
                        throw new Exception("");
                    }
                }
                else
                {
                    WinFunction.ShowNormalMessage("请选择要删除的数据行！");
                    throw new Exception("");
                }
            }
            #endregion

            #region 取消禁用
            if (strAction == "btnUnForbid")
            {
                mstrObjectName = "原材料";
                mstrOperation = "操作";
                mstrFunctionCode = "系统管理_基础资料_原材料_取消禁用（玻璃）";
                mstrDescription = "对产品信息原材料玻璃界面中打开已取消禁用的界面";
                CommonHelper.SysLog(mstrObjectName, mstrOperation, mstrFunctionCode, mstrDescription);

                // The ItemType value 2 here matches the ItemType filter applied in OnPerformQuery.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { 31007.ToString(), "_BizObjID", "375", "fTVParentItemID", "3", "ItemType", "2" }));
            }
            #endregion
        }

        /// <summary>
        /// 执行操作：禁用
        /// </summary>
        /// <param name="strAction"></param>
        public override void PerformAction(string strAction)
        {
            #region 禁用
            if (strAction == "btnForbid")
            {
                List<DataRow> rows = AdapterResult.ReadSelectedLine();

                // Returning here also skips base.PerformAction, so neither the log entry nor the
                // base forbid handling runs for this selection.
                if (BDMaterialConfig.CheckStock(rows))
                {
                    return;
                }

                string code = "";
                string name = "";
                foreach (DataRow r in rows)
                {
                    code += r["NCode"].ToString() + "、";
                    name += r["NCodeName"].ToString() + "、";
                }
                mstrObjectName = "原材料";
                mstrOperation = "操作";
                mstrFunctionCode = "系统管理_基础资料_原材料_禁用（玻璃）";
                mstrDescription = string.Format("", code, name);

                // Unlike CustomAction, logging here happens before the base class handles the
                // action.
                CommonHelper.SysLog(mstrObjectName, mstrOperation, mstrFunctionCode, mstrDescription);
            }
            #endregion

            #region 基类的处理
            // Every action other than a forbid stopped by the stock check reaches the base class
            // here.
            base.PerformAction(strAction);
            #endregion
        }
    }
}

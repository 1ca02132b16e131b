/*
 * Customizes a paged material list query with a built-in filter and adds handlers for the delete,
 * unforbid and forbid toolbar actions. Before each query it merges the page's CustomCriteria
 * parameter and a fixed material filter into the field criteria, then passes new query arguments
 * to the base class. CustomAction and PerformAction read the grid's selected rows, write a system
 * log entry, and then validate, open a dialog or pass the action on to the base class.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using System.Data;
using System.Collections.Generic;
using ZalveZa.BaseType;
using ZalveZa.SM.MaterialConfig;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.Presentation
{
    public partial class BDMaterialDetail_Query : PresentationQuery
    {
        public BDMaterialDetail_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>物料的系列</summary>
        public long MeterialSeriesNCodeID { set; private get; }

        /// <summary>
        /// Rebuilds the query arguments with the extended WHERE text and passes on the other
        /// criteria, page index and first/last flags unchanged.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strSQLWhere = e.FieldsCriteria as string, strSQLOther = e.GridCriteria as string;
            int pageIndex = e.ToPageIndex;
            bool firstPage = e.ToFirstPage, lastPage = e.ToLastPage;

            #region 加入自定义SQL子串，主要是为了实现一些较为复杂的查询功能
            if (PageParms.ContainsKey("CustomCriteria") && PageParms["CustomCriteria"] != "")
            {
                // Joins clauses with " and " only when something is already present, so "A=1" plus
                // custom "B=2" gives "A=1 and B=2", and an empty start gives just "B=2".
                if (strSQLWhere != "")
                {
                    strSQLWhere = strSQLWhere + " and ";
                }
                strSQLWhere = strSQLWhere + PageParms["CustomCriteria"];
            }
            #endregion 加入自定义SQL子串，主要是为了实现一些较为复杂的查询功能

            //获取显示的型材型钢，过滤掉没有物料系列的信息
            if (strSQLWhere != "")
            {
                strSQLWhere = strSQLWhere + " and ";
            }
            // Appended on every query, whatever the other criteria: only rows with NCodeForbidden
            // 0 and ItemType 1 whose series ID is in the series value are kept.
            strSQLWhere = strSQLWhere + string.Format("  NCodeForbidden = 0 and ItemType=1 and MeterialSeriesNCodeID in ({0}) ", mstrMeterialSeriesNCodeID);

            // A new argument object is built because the where text has changed, and the paging
            // values read above are carried over.
            e = new PerformQueryEventArgs(strSQLWhere, strSQLOther, pageIndex, firstPage, lastPage);
            base.OnPerformQuery(e);
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // The base handler runs first, and the fields are then written back with the values it
            // left.
            base.OnHandleQueryResult(args);

            DataView dvList = args.ResultData;
            DataView dvSPOutData = args.SPOutData;
            int pageIndex = args.ToPageIndex, totalCount = args.PageTotalCount;
            args.ResultData = dvList;
            args.SPOutData = dvSPOutData;
            args.ToPageIndex = pageIndex;
            args.PageTotalCount = totalCount;
        }

        protected override void CustomAction(string strAction)
        {
            // The base action runs first, and the selected rows are read for every action, even
            // ones not handled here.
            base.CustomAction(strAction);
            List<DataRow> rows = AdapterResult.ReadSelectedLine();

            #region 删除型材
            if (strAction == "btnDelete")
            {
                if (rows.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请选择要删除的数据行！");
                    // Throwing an empty exception stops the delete after the message, and the same
                    // is done for an invalid row or a declined confirmation.
                    throw new Exception("");
                }

                // Only the first selected row is checked for a non-empty NCodeItemID.
                if (rows[0]["NCodeItemID"].ToString() == "")
                {
                    WinFunction.ShowNormalMessage("请选择有效的数据行！");
                    throw new Exception("");
                }

                if (WinFunction.ShowConfirmMessage("确定要删除吗？") == DialogResult.No)
                {
                    throw new Exception("");
                }

                List<string> listmPID = new List<string>();
                DataTable dt = new DataTable();
                string NCodeItemIDs = "";
                string NCode = "";
                string NCodeText = "";
                foreach (DataRow dr in rows)
                {
                    string NCodeItemID = dr["NCodeItemID"].ToString();
                    // Builds a comma list that skips blank IDs, so rows with IDs "5", "" and "7"
                    // give "5,7".
                    if (NCodeItemIDs != "" && !string.IsNullOrWhiteSpace(NCodeItemID))
                    {
                        NCodeItemIDs = NCodeItemIDs + ",";
                    }
                    if (!string.IsNullOrWhiteSpace(NCodeItemID))
                    {
                        NCodeItemIDs = NCodeItemIDs + NCodeItemID;
                    }
                    // Each code and name is followed by "、", so the logged text ends with that
                    // separator.
                    NCode = NCode + dr["NCode"] + "、";
                    NCodeText = NCodeText + dr["NCodeName"] + "、";
                }
                CommonHelper.SysLog("原材料", "操作", "系统管理_基础资料_原材料_删除（型材）", "把[型材型钢]为「" + NCode + "," + NCodeText + "」的数据行删除");

                //判断是否有产品系统物料被使用了，如果有则不能删除
                List<string> errorCodeName;
                // When this check returns false the method returns quietly; otherwise it throws
                // with the names it reported.
                if (!MaterialConfigHelper.ValidateIsBeUsed(listmPID, NCodeItemIDs, ref dt, out errorCodeName))
                {
                    return;
                }
                string s = "";
                foreach (var s1 in errorCodeName)
                {
                    // Separators go only between names, so ["A","B"] becomes "[A]、[B]".
                    if (!string.IsNullOrEmpty(s) && s!="")
                    {
                        s += "、";
                    }
                    s += "[" + s1 + "]";
                }
                throw new Exception("物料正在被" + s + "使用中，无法对其进行删除");
            }
            #endregion 删除型材

            #region 取消禁用型材
            if (strAction == "btnUnForbid")
            {
                CommonHelper.SysLog("原材料", "操作", "系统管理_基础资料_原材料_取消禁用（型材）", "对产品信息原材料型材界面中打开已取消禁用的界面");
                // Opens the unforbid page as a dialog, passing the page ID and key/value pairs
                // built from this string array.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { 31007.ToString(), "_BizObjID", "375", "fTVParentItemID", "3", "ItemType", "1" }));
                return;
            }
            #endregion 取消禁用型材
        }

        public override void PerformAction(string strAction)
        {
            if (strAction == "btnForbid")//禁用
            {
                List<DataRow> rows = AdapterResult.ReadSelectedLine();
                // When CheckStock returns true, the method returns at once, so nothing is logged
                // and the base forbid action never runs.
                if (BDMaterialConfig.CheckStock(rows)) { return; }
                string NCodes = "", NCodeNames = "";
                foreach (DataRow dr in rows)
                {
                    NCodes = NCodes + dr["NCode"] + "、";
                    NCodeNames = NCodeNames + dr["NCodeName"] + "、";
                }
                CommonHelper.SysLog("原材料", "操作", "系统管理_基础资料_原材料_禁用（型材）", "禁用的原材料型材NCode为「" + NCodes + "」、NCodeName为「" + NCodeNames + "」");
            }
            // Every other action, and a forbid that passed the stock check and was logged, goes on
            // to the base handler.
            base.PerformAction(strAction);
        }
    }
}

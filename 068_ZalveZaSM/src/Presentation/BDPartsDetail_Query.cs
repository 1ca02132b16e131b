/*
 * Restricts a paged query of parts to enabled items of item type 3 within a material-series ID
 * list, and wraps the page's delete, unforbid and forbid buttons with checks and system-log
 * entries. Queries pass through OnPerformQuery, which rebuilds the event arguments with the extra
 * filter before handing them to the base class. CustomAction runs the base action first, then for
 * delete validates the selection and stops by throwing when rows are missing, declined or still in
 * use. PerformAction logs a forbid only after the stock check passes, then lets the base class
 * perform the action.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;

using ZalveZa.Helper;
using ZalveZa.UIModel;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;

using ZalveZa.Controls;
using System.Data.SQLite;

using ZalveZa.SM.MaterialConfig;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 配件明细 查询类
    /// </summary>
    public partial class BDPartsDetail_Query : PresentationQuery
    {
        public BDPartsDetail_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Written only by the MeterialSeriesNCodeID setter; the filter in OnPerformQuery builds
        /// its IN list from mstrMeterialSeriesNCodeID, not from this field.
        /// </summary>
        private long mMeterialSeriesNCodeID;

        /// <summary>
        /// These log fields are overwritten before each SysLog call, so no value carries over from
        /// one action to the next.
        /// </summary>
        private string mLogModule;
        private string mLogOperation;
        private string mLogFunction;
        private string mLogContent;

        /// <summary>
        /// 物料ncodeid
        /// </summary>
        public long MeterialSeriesNCodeID
        {
            set { this.mMeterialSeriesNCodeID = value; }
        }

        /// <summary>
        /// 附加搜索条件
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = (string)e.FieldsCriteria;
            string gridCriteria = (string)e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;
            // With no incoming field criteria the filter stands alone, so the string does not
            // start with "and"; otherwise it is joined with "and", e.g. "Name like '%x%'" becomes
            // "Name like '%x%' and  NCodeForbidden = 0 and ItemType=3 and MeterialSeriesNCodeID in
            // (...)".
            if (fieldsCriteria != "")
            {
                fieldsCriteria = fieldsCriteria + " and " + string.Format("  NCodeForbidden = 0 and ItemType=3 and MeterialSeriesNCodeID in ({0}) ", mstrMeterialSeriesNCodeID);
            }
            else
            {
                fieldsCriteria = fieldsCriteria + string.Format("  NCodeForbidden = 0 and ItemType=3 and MeterialSeriesNCodeID in ({0}) ", mstrMeterialSeriesNCodeID);
            }
            // A new args object keeps the grid criteria and paging (target page, first and last
            // flags) as received while only the field criteria change.
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }
        /// <summary>
        /// 执行自身的操作
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            // The base action runs before any of the checks below, and the selection is read after
            // it.
            base.CustomAction(strAction);
            System.Collections.Generic.List<DataRow> selectedLine = ((IAdapterResult)(this.AdapterResult)).ReadSelectedLine();
            if (strAction == "btnDelete")
            {
                // Each throw with an empty message ends CustomAction, so nothing after it runs,
                // including the log entry and the in-use check.
                if (selectedLine.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请选择要删除的数据行！");
                    throw new System.Exception("");
                }
                // Only the first selected row is checked for a blank NCodeItemID; later rows with
                // a blank ID are just left out of the ID list.
                if (selectedLine[0]["NCodeItemID"].ToString() == "")
                {
                    WinFunction.ShowNormalMessage("请选择有效的数据行！");
                    throw new System.Exception("");
                }
                if (WinFunction.ShowConfirmMessage("确定要删除吗？") == System.Windows.Forms.DialogResult.No)
                {
                    throw new System.Exception("");
                }
                System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                DataTable notDeleteDataTable = new DataTable();
                string ncodeItemIDs = "";
                string ncodes = "";
                string ncodeNames = "";
                foreach (DataRow row in selectedLine)
                {
                    string ncodeItemID = row["NCodeItemID"].ToString();
                    // A comma goes only between non-blank IDs: rows with IDs "5", "" and "7" give
                    // "5,7".
                    if (ncodeItemIDs != "" && !string.IsNullOrWhiteSpace(ncodeItemID))
                    {
                        ncodeItemIDs = ncodeItemIDs + ",";
                    }
                    if (!string.IsNullOrWhiteSpace(ncodeItemID))
                    {
                        ncodeItemIDs = ncodeItemIDs + ncodeItemID;
                    }
                    // Codes and names collect every selected row, each one followed by 、.
                    ncodes = ncodes + row["NCode"].ToString() + "、";
                    ncodeNames = ncodeNames + row["NCodeName"].ToString() + "、";
                }
                mLogModule = "原材料";
                mLogOperation = "操作";
                mLogFunction = "系统管理_基础资料_原材料_删除（配件）";
                mLogContent = string.Format("", ncodes, ncodeNames);
                PageCommon.CommonHelper.SysLog(mLogModule, mLogOperation, mLogFunction, mLogContent);

                List<string> notCansetList;
                // An empty list is passed in; a true result means some items are still in use, and
                // notCansetList then holds the names of what uses them.
                bool resutl = MaterialConfig.MaterialConfigHelper.ValidateIsBeUsed(list, ncodeItemIDs, ref notDeleteDataTable, out notCansetList);
                if (resutl)
                {
                    string stitcheDataList = "";
                    // Each name is put in brackets and the names are joined with 、, e.g. A and B
                    // give "[A]、[B]".
                    foreach (string notNotDelete in notCansetList)
                    {
                        //检查该组件使用在那个产品中
                        if (stitcheDataList != "")
                        {
                            stitcheDataList = stitcheDataList + "、";
                        }
                        stitcheDataList = stitcheDataList + "[" + notNotDelete + "]";
                    }
                    throw new System.Exception("物料正在被" + stitcheDataList + "使用中，无法对其进行删除");
                }
            }
            else
            {
                if (strAction == "btnUnForbid")
                {
                    mLogModule = "原材料";
                    mLogOperation = "操作";
                    mLogFunction = "系统管理_基础资料_原材料_取消禁用（配件）";
                    mLogContent = "对产品信息原材料配件界面中打开已取消禁用的界面";
                    PageCommon.CommonHelper.SysLog(mLogModule, mLogOperation, mLogFunction, mLogContent);
                    // Opens the unforbid page as a dialog, built from URL parameters given as
                    // name/value pairs.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[]
                    {
                        "31007",
                        "_BizObjID",
                        "375",
                        "fTVParentItemID",
                        "3",
                        "ItemType",
                        "3"
                    }));
                }
                else
                {
                    // Other actions need nothing beyond the base action that has already run.
                    return;
                }
            }

            return;
        }

        #region 业务查询

        public override void PerformAction(string strAction)
        {
            if (strAction == "btnForbid")
            {
                List<DataRow> list1 = ((IAdapterResult)(this.AdapterResult)).ReadSelectedLine();
                // When the stock check returns true, the method ends here, so the forbid is
                // neither logged nor passed to the base class.
                if (MaterialConfig.BDMaterialConfig.CheckStock(list1))
                {
                    return;
                }
                string str1 = "";
                string str2 = "";
                foreach (DataRow row in list1)
                {
                    str1 = str1 + row["NCode"].ToString() + "、";
                    str2 = str2 + row["NCodeName"].ToString() + "、";
                }

                mLogModule = "原材料";
                mLogOperation = "操作";
                mLogFunction = "系统管理_基础资料_原材料_禁用（配件）";
                mLogContent = string.Format("", str1, str2);
                PageCommon.CommonHelper.SysLog(mLogModule, mLogOperation, mLogFunction, mLogContent);
            }
            // Every action reaches the base class, except a forbid stopped by the stock check.
            base.PerformAction(strAction);
        }
        #endregion
    }
}

/*
 * Saves the colour choice for the order given by the OuterOrderHeaderNo page parameter. It
 * collects the visible rows in the result grid, compares them with the colours the result adapter
 * held before, and then decides what to do about any colour that was unticked. When the
 * IsActionChange parameter is "1", the user must confirm the removal. Otherwise, a removed colour
 * that already has split products, found through QuerySplitColorProductOk, stops the save. Either
 * way a stop restores the old selection. On success, the selected IDs go to the server as a
 * one-row table, the adapter gets the new and removed colours, and bIsChange reports whether
 * anything changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using System.Data.SqlClient;
using ZalveZa;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm;
using CYSAREX.Data.Module;
using ZalveZa.Helper;
using ZalveZa.PT.Presentation.DPEdit;
using CYSAREX.Data.Contants;
using ZalveZa.PT.Adapter;

namespace ZalveZa.PT.Presentation
{
    public partial class PTOuterOrderSplitColorConfig_Query : ZalveZa.Presentation.PresentationQuery
    {
        /// <summary>
        /// Always reports unchanged input for this page, so the outcome of a save is exposed
        /// through bIsChange instead.
        /// </summary>
        public override bool IsInputChanged()
        {
            return false;
        }

        /// <summary>
        /// 是否进行了修改 并保存成功
        /// </summary>
        public bool bIsChange
        {
            // The flag is set only in the btnSave branch and is never reset in this class.
            get { return bChangeFlag; }
        }

        protected override void CustomAction(string strAction)
        {
            // The base action runs first, and then the save logic runs only for the "btnSave"
            // action name.
            base.CustomAction(strAction);
            switch (strAction)
            {
                case "btnSave":
                     // The result adapter is resolved lazily on the first save and reused after
                     // that.
                     if (objAdapterSubstance == null)
                     {
                         objAdapterSubstance = this.AdapterResult as PTOuterOrderSplitColorConfig_Result;
                     }

                     string sCustomString = "";
                     long longOuterOrderHeaderNo = 0;

                     // If the parameter is missing, the order number stays 0, and that 0 is what
                     // gets sent and queried.
                     if (this.PageParms.ContainsKey("OuterOrderHeaderNo"))
                     {
                         longOuterOrderHeaderNo = Convert.ToInt64(this.PageParms["OuterOrderHeaderNo"]);
                     }
                     if (this.PageParms.ContainsKey("IsMaterial"))
                     {
                         this.PageParms["IsMaterial"].ToString().TrimEnd();
                     }

                     dicSelectValuesOfColor = new Dictionary<long, string>();
                     // The work is done on a copy of the grid's data, so the loop below leaves the
                     // bound table unchanged.
                     DataTable dt = this.AdapterResult.ReadDataSource().Table.Copy();

                     string sNCodeItemIDstr = "";
                     #region
                     // A row counts as selected only when its NCodeItemID is neither null nor
                     // blank and Visible is true. For example, visible IDs 12 and 15 give "12,15"
                     // and two dictionary entries.
                     foreach (DataRow dr in dt.Rows)
                     {
                         if (dr["NCodeItemID"] == DBNull.Value)
                         {
                             continue;
                         }
                         if (dr["NCodeItemID"].ToString().TrimEnd() == "")
                             continue;

                         bool bVisible = Convert.ToBoolean(dr["Visible"]);
                         if (bVisible == false)
                         {
                             continue;
                         }

                         if (sNCodeItemIDstr != "")
                         {
                             sNCodeItemIDstr = sNCodeItemIDstr + ",";
                         }
                         sNCodeItemIDstr = sNCodeItemIDstr + dr["NCodeItemID"].ToString().TrimEnd();

                         // A duplicate ID is still appended to the comma list, but it keeps only
                         // its first name in the dictionary.
                         if (!dicSelectValuesOfColor.ContainsKey(Convert.ToInt64(dr["NCodeItemID"])))
                         {
                             dicSelectValuesOfColor.Add(Convert.ToInt64(dr["NCodeItemID"]),
                                 dr["NCodeName"].ToString().TrimEnd());
                         }
                     }
                     #endregion

                     Dictionary<long, string> dicValuesOfColor = objAdapterSubstance.GetAllColorNames();
                     Dictionary<long, string> dicRemovedValuesOfColor = new Dictionary<long, string>();

                     bool bDataChange = false;
                     #region
                     // The removed colours are the ones held before that are not selected now. For
                     // example, previous {12,15,20} against selected {12,15} gives removed {20}
                     // and sets bDataChange.
                     foreach (var nKey in dicValuesOfColor.Keys)
                     {
                         if (dicSelectValuesOfColor.ContainsKey(nKey))
                         {
                             continue;
                         }
                         bDataChange = true;
                         if (!dicRemovedValuesOfColor.ContainsKey(nKey))
                         {
                             dicRemovedValuesOfColor.Add(nKey, dicValuesOfColor[nKey]);
                         }
                     }
                     #endregion

                     if (bDataChange)
                     {
                         sCustomString = "";
                         if (this.PageParms.ContainsKey("IsActionChange"))
                         {
                             sCustomString = this.PageParms["IsActionChange"].ToString().TrimEnd();
                         }

                         // When this parameter is "1", the user decides, because the server is
                         // expected to delete the related split details. Answering No puts the old
                         // colours back and aborts the save.
                         if (sCustomString == "1")
                         {
                             if (WinFunction.ShowConfirmMessage("新的设置取消了某种颜色的勾选，如果该颜色存在分色成品明细，则会自动删除相关的明细，是否继续操作？") == DialogResult.No)
                             {
                                 objAdapterSubstance.SetOldColor();
                                 return;
                             }
                         }
                         else
                         {
                             //将变化的颜色查询出对应的所有分色成品
                             //计算已经分色的颜色文字描述
                             string sColor = "";
                             // Every split product of this order is fetched once and then filtered
                             // by each removed colour name in turn.
                             DataView dvSplitProductOk = QuerySplitColorProductOk(longOuterOrderHeaderNo.ToString());
                             foreach (var sValue in dicRemovedValuesOfColor.Values)
                             {
                                 if (sValue == "")
                                 {
                                     continue;
                                 }
                                 // Single quotes are doubled so that a colour name containing an
                                 // apostrophe still forms a valid filter expression.
                                 dvSplitProductOk.RowFilter = "ItemAttrib4 = '" + sValue.Replace("'", "''") + "'";//过滤
                                 if (dvSplitProductOk.Count <= 0)
                                 {
                                     continue;
                                 }
                                 if (sColor != "")
                                 {
                                     sColor = sColor + "、";
                                 }
                                 sColor = sColor + sValue;
                             }
                             // The names of all removed colours that are already split are listed
                             // together, joined with "、". Restoring the old colours then stops the
                             // save.
                             if (sColor != "")
                             {
                                 WinFunction.ShowNormalMessage("颜色[" + sColor + "]已经进行了分色，无法取消该颜色，请重新选择！");
                                 objAdapterSubstance.SetOldColor();
                                 return;
                             }
                         }
                     }

                     // The server call takes a single-row table holding the order number and the
                     // comma-separated ID list built above.
                     DataTable dtOrderDtl = new DataTable("IN");
                     dtOrderDtl.Columns.Add("OuterOrderHeaderNo", typeof(long));
                     dtOrderDtl.Columns.Add("NCodeItemIDstr", typeof(string));

                     DataRow drNewOrderDtl = dtOrderDtl.NewRow();
                     drNewOrderDtl["OuterOrderHeaderNo"] = longOuterOrderHeaderNo;
                     drNewOrderDtl["NCodeItemIDstr"] = sNCodeItemIDstr;
                     dtOrderDtl.Rows.Add(drNewOrderDtl);
                     dtOrderDtl.AcceptChanges();

                     DataView dv = null;
                     DataSet ds = null;
                     int iStatus = 0;
                     enDataProxyError dpErr = enDataProxyError.None;
                     string errMsg = "";
                     int rowCount = 0;

                     ZalveZa.Data.WSSynCaller.Execute_ByUIBase(0, 0, "", false, 2003300, dtOrderDtl, 0L, "",
                         ref dv, ref ds, ref iStatus, ref dpErr, ref errMsg, ref rowCount);
                     // The return status, error code and message are handed to
                     // WinFunction.ParseDBReturn before the adapter is updated.
                     WinFunction.ParseDBReturn(iStatus, dpErr, errMsg);

                     // A change in count also catches colours that were only added. For example,
                     // previous {12} against selected {12,15} removes nothing but still sets the
                     // flag.
                     if (bDataChange || dicSelectValuesOfColor.Keys.Count != dicValuesOfColor.Keys.Count)
                     {
                         bChangeFlag = true;
                     }

                     // The adapter now receives the new selection as both the full list and the
                     // current list, and the removed colours separately.
                     objAdapterSubstance.SetAllColorNames(dicSelectValuesOfColor);
                     objAdapterSubstance.SetColorNames(dicSelectValuesOfColor);
                     objAdapterSubstance.SetLeafColorNames(dicRemovedValuesOfColor);
                     break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Loads the split products for an order with query 2003600. An empty order number becomes
        /// the condition "1 = 2", which matches no rows.
        /// </summary>
        private DataView QuerySplitColorProductOk(string outerOrderHeaderNo)
        {
            string sWhere;
            int iE;
            enDataProxyError PDErr;
            string sErr;
            if (outerOrderHeaderNo == "")
            {
                sWhere = "1 = 2";
            }
            else
            {
                // The number is inserted into the condition without quotes, so it is expected to
                // be numeric text.
                sWhere = "OuterOrderHeaderNo = " + outerOrderHeaderNo;
            }
            sErr = "";

            iE = 0;
            PDErr = enDataProxyError.None;
            sErr = "";
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false,
            2003600, sWhere, ref iE, ref PDErr, ref sErr);
            WinFunction.ParseDBReturn(iE, PDErr, sErr);
            return dv;
        }

        /// <summary>
        /// Holds the result adapter, cached from AdapterResult on the first save.
        /// </summary>
        PTOuterOrderSplitColorConfig_Result objAdapterSubstance;
        /// <summary>
        /// Maps each selected colour ID to its trimmed name. It is rebuilt on every save.
        /// </summary>
        Dictionary<long, string> dicSelectValuesOfColor;
        bool bChangeFlag = false;
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            // Adds nothing to the base query handling.
            base.OnPerformQuery(e);
        }
    }
}

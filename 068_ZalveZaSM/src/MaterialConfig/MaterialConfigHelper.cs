/*
 * Decides whether item codes are already referenced by any bill. First, the given IDs are parsed
 * into a comma-separated list and used to look up part rows whose MeterialSeriesNCodeID matches.
 * Each returned NCodeItemID is appended to strItemBaseIDs and also added as a row to the caller's
 * dtItemBaseDelete. Then a one-row parameter table carrying the combined ID string is passed to
 * stored procedure 1001904. The procedure returns four detail tables, which are searched in a
 * fixed order for any of the IDs, and the method reports whether a match was found and which bill
 * kind matched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.MaterialConfig
{
    /// <summary>
    /// 物品库存条码
    /// </summary>
    public static class MaterialConfigHelper
    {
        /// <summary>
        /// 验证条码是否已使用
        /// </summary>
        /// <param name="lstNCodeItemID">传入的单据明细Dt里的条码List</param>
        /// <param name="strItemBaseIDs">条码</param>
        /// <param name="dtItemBaseDelete">根据此Dt删除数据</param>
        /// <param name="lstBillName">单据名字List</param>
        /// <returns>是否已使用</returns>
        public static bool ValidateIsBeUsed(List<string> lstNCodeItemID,string strItemBaseIDs, ref DataTable dtItemBaseDelete,out List<string> lstBillName)
        {
            // These hold the status outputs of GetOnePage, which are passed to ParseDBReturn
            // before any rows are read.
            int ReturnValue = 0;
            enDataProxyError DataProxyError = 0;
            string DBReturnValue = "";
            string strWhere = "";
            string strParams = "";
            bool result = false;

            // Always assigned, so callers get an empty list when nothing matches or no check runs.
            lstBillName = new List<string>();

            #region 根据单据明细的条码 判断是否是零部件条码 并获取零部件里的条码
            if (lstNCodeItemID != null && lstNCodeItemID.Count > 0)
            {
                for (int i = 0; i < lstNCodeItemID.Count; i++)
                {
                    long nCodeItemID;
                    // Entries that are not numbers are skipped, so ["12","x","34"] yields "12,34".
                    // Only parsed numbers reach the IN clause.
                    if (!long.TryParse(lstNCodeItemID[i], out nCodeItemID)) continue;
                    if (strParams != "") strParams += ",";
                    strParams += nCodeItemID;
                }

                // If no entry parses, strParams stays empty and no part lookup is made.
                if (strParams != "")
                {
                strWhere = "MeterialSeriesNCodeID in (" + strParams + ")";

                DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 30800, strWhere, ref ReturnValue, ref DataProxyError, ref DBReturnValue);
                WinFunction.ParseDBReturn(ReturnValue, DataProxyError, DBReturnValue);
                if (dv.Count > 0)
                {
                    foreach (DataRowView drv in dv)
                    {
                        string strGUID = drv["NCodeItemID"].ToString();
                        // A comma is added only when the string already has content and the new
                        // value is not blank. Starting from "" and adding "7", then "9", gives "7"
                        // and then "7,9".
                        if (strItemBaseIDs != "" && !string.IsNullOrWhiteSpace(strGUID)) strItemBaseIDs += ",";
                        if (!string.IsNullOrWhiteSpace(strGUID))strItemBaseIDs += strGUID;

                        // The caller's table must already have an NCodeItemID column. Each
                        // returned row adds one Int64 entry to it.
                        DataRow dr = dtItemBaseDelete.NewRow();
                        dr["NCodeItemID"] = Convert.ToInt64(drv["NCodeItemID"]);

                        dtItemBaseDelete.Rows.Add(dr);
                    }
                    // Marks the newly added rows as Unchanged in the caller's table.
                    dtItemBaseDelete.AcceptChanges();
                }
                }
            }
            #endregion

            #region 自定义Dt 传参调用存储过程 查询条码是否已使用
            // Only NCodeItemIDList is filled in. The four DataTable columns are left unset in the
            // row sent to the procedure.
            DataTable dttable = new DataTable();
            dttable.Columns.Add("NCodeItemIDList", typeof(string));
            dttable.Columns.Add("DtStockBillDetail", typeof(DataTable));
            dttable.Columns.Add("DTDoorDetail", typeof(DataTable));
            dttable.Columns.Add("DTDoorDetailCustomer", typeof(DataTable));
            dttable.Columns.Add("DTPurchaseOrderDetail", typeof(DataTable));

            DataRow drCoinfig = dttable.NewRow();
            drCoinfig["NCodeItemIDList"] = strItemBaseIDs;

            dttable.Rows.Add(drCoinfig);
            dttable.AcceptChanges();

            DataSet ds = null;
            DataView dv2 = null;
            // The procedure's output tables come back in the first row of ds.Tables[0], in columns
            // named with a leading "@".
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001904, dttable, ref dv2, ref ds);
            if (ds.Tables.Count > 0)
            {
                DataTable dtStockBillDetail = ds.Tables[0].Rows[0]["@DtStockBillDetail"] as DataTable;
                DataTable dtDoorDetail = ds.Tables[0].Rows[0]["@DTDoorDetail"] as DataTable;
                DataTable dtDoorDetailC = ds.Tables[0].Rows[0]["@DTDoorDetailCustomer"] as DataTable;
                DataTable dtPurchaseOrderDetail = ds.Tables[0].Rows[0]["@DTPurchaseOrderDetail"] as DataTable;

                // An empty ID string skips every check, so the method returns false.
                if (strItemBaseIDs != "")
                {
                    // Because each test also requires !result, the first table that contains a
                    // matching ID decides the result. Later tables are skipped, so lstBillName
                    // holds at most one name. The order is 库存单, 公式明细, 算料结果, 采购单.
                    if (dtStockBillDetail.Rows.Count > 0 && !result && dtStockBillDetail.Select("ItemNCodeID in (" + strItemBaseIDs + ")").Length > 0)
                    {
                        result = true;
                        lstBillName.Add("库存单");
                    }

                    if (dtDoorDetail.Rows.Count > 0 && !result && dtDoorDetail.Select("ChildItemNCodeID in (" + strItemBaseIDs + ")").Length > 0)
                    {
                        result = true;
                        lstBillName.Add("公式明细");
                    }

                    if (dtDoorDetailC.Rows.Count > 0 && !result && dtDoorDetailC.Select("ChildItemNCodeID in (" + strItemBaseIDs + ")").Length > 0)
                    {
                        result = true;
                        lstBillName.Add("算料结果");
                    }

                    if (dtPurchaseOrderDetail.Rows.Count > 0 && !result && dtPurchaseOrderDetail.Select("ItemNCodeID in (" + strItemBaseIDs + ")").Length > 0)
                    {
                        result = true;
                        lstBillName.Add("采购单");
                    }
                }
            } 
            #endregion

            // True only when one of the four tables holds a row whose item column lists one of the
            // combined IDs.
            return result;
        }
    }
}

/*
 * Handles price-limit checks for bills on the client side. Results from the server arrive as
 * DataViews or DataSets that carry error fields, and those fields are checked before anything is
 * shown. The lines that break a limit are gathered into a view whose RowNo column gives the
 * 1-based position in the caller's grid, and that view is handed to page "301", which opens as a
 * modal dialog. A separate path fetches a stored password by config key and lets a password form
 * decide whether to go on. The methods share no state: each call builds its own input table and
 * reads settings through Settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.AppConfig;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 限价检查
    /// </summary>
    public static class LimitPriceVerify
    {
        /// <summary>
        /// 检验提交时返回的错误
        /// </summary>
        /// <param name="strInsertTableName">插入时的表名，不需要验证传null</param>
        /// <param name="strUpdateTableName">更新时的表名，不需要验证传null</param>
        /// <param name="strDeleteTableName">删除时的表名，不需要验证传null</param>
        /// <param name="bIsHaveError">返回没有错误处理过的异常</param>
        public static void CheckSubmitReturnError(DBActionExecOutParms e, string strInsertTableName, string strUpdateTableName, string strDeleteTableName, out bool bIsHaveError)
        {
            // bIsHaveError only ever changes from false to true. The top-level fields are checked
            // first, then each named table, and a single hit anywhere is enough.
            DataSet dsResult;

            bIsHaveError = false;
            // A top-level error is a non-zero database code, a non-zero proxy code or any
            // non-empty description.
            if (e.ErrorDataBase != 0 || e.ErrorDataProxy != 0 || e.ErrorDescription != "")
            {
                bIsHaveError = true;
            }

            // ResultDS is cast straight to DataSet, but the table checks below read it only when a
            // table name is passed.
            dsResult = (DataSet)e.ResultDS;
            // A null or empty name means the table is skipped. A named table that is missing from
            // the result set is also skipped, with no error.
            if (strInsertTableName != null && strInsertTableName != "")
            {
                if (dsResult.Tables.Contains(strInsertTableName))
                {
                    DataView dvResultInsert = dsResult.Tables[strInsertTableName].DefaultView;
                    // The filter is set on the table's shared DefaultView, so after this call that
                    // view shows only the error rows to anything else that reads it. A row matches
                    // when either code is non-zero or its description is non-empty.
                    dvResultInsert.RowFilter = "_ErrorDataBase <> 0 or _ErrorDataProxy <> 0 or _ErrorDescription not like  ''";
                    if (dvResultInsert.Count > 0)
                    {
                        bIsHaveError = true;
                    }
                }
            }

            if (strUpdateTableName != null && strUpdateTableName != "")
            {
                if (dsResult.Tables.Contains(strUpdateTableName))
                {
                    DataView dvResultUpdate = dsResult.Tables[strUpdateTableName].DefaultView;
                    // Same rule as for the insert table, applied to the rows returned for updates.
                    dvResultUpdate.RowFilter = "_ErrorDataBase <> 0 or _ErrorDataProxy <> 0 or _ErrorDescription not like ''";
                    if (dvResultUpdate.Count > 0)
                    {
                        bIsHaveError = true;
                    }
                }
            }

            if (strDeleteTableName != null && strDeleteTableName != "")
            {
                if (dsResult.Tables.Contains(strDeleteTableName))
                {
                    DataView dvResultDelete = dsResult.Tables[strDeleteTableName].DefaultView;
                    // Same rule again, applied to the rows returned for deletes.
                    dvResultDelete.RowFilter = "_ErrorDataBase <> 0 or _ErrorDataProxy <> 0 or _ErrorDescription not like ''";
                    if (dvResultDelete.Count > 0)
                    {
                        bIsHaveError = true;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the server, through the procedure numbered by intSPType, which detail lines of bill
        /// lngBDBillNo break a price limit, then shows them in the limit-price dialog.
        /// bIsHasLimitPrice is true only when the server returns at least one line. It stays false
        /// when the check is switched off or the call fails. DetailID names the column of
        /// dvDataGrid that holds each line's detail key.
        /// </summary>
        public static void VerifyLimitPrice(int intSPType, Int64 lngBDBillNo, int intBizObjID, string strTitle, out bool bIsHasLimitPrice, string DetailID, DataView dvDataGrid)
        {
            int intErrorDataBase;
            enDataProxyError eErrorDataProxy;
            string strErrorDescription, strLimitPriceDetailID;
            DataView dvLimitPrice = null;
            DataSet dsOut = null;
            DataTable dtIn = new DataTable("IN");
            DataRow drIn;
            DataView dv = null;
            Int64 lngSMEffectMode = 0;
            Int64 lngPMEffectMode = 0;
            int i, j;

            bIsHasLimitPrice = false;

            // Only these two procedure numbers are gated by a setting, so for any other value the
            // check always runs. A setting of 0 switches the check off and returns before any
            // server call.
            if(intSPType == 53000)
            {
                Settings.GetConfigValue("SMLimitPriceEffectMode", ref lngSMEffectMode);
                if (lngSMEffectMode == 0)
                {
                    return;
                }
            }
            else if(intSPType == 62200)
            {
                Settings.GetConfigValue("PMLimitPriceEffectMode", ref lngPMEffectMode);
                if (lngPMEffectMode == 0)
                {
                    return;
                }
            }

            intErrorDataBase = 0;
            eErrorDataProxy = 0;
            strErrorDescription = "";
            int intLimitCount = 0;

            // SessionID is part of the input schema but is not filled here.
            dtIn.Columns.Add("SessionID", typeof(Int64));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("BDBillNo", typeof(Int64));
            drIn = dtIn.NewRow();
            drIn["LoginName"] = Settings.LoginName;
            drIn["BDBillNo"] = lngBDBillNo;
            dtIn.Rows.Add(drIn);
            dtIn.AcceptChanges();

            // The returned view holds the lines over the limit. intLimitCount is passed by ref but
            // is not read afterwards.
            dvLimitPrice = WSSynCaller.Execute(intSPType, dtIn, "", ref dv, ref dsOut, ref intErrorDataBase, ref eErrorDataProxy, ref strErrorDescription, ref intLimitCount);

            // Errors are reported to the user and the method returns with bIsHasLimitPrice still
            // false, so the caller sees no limit hit.
            WinFunction.ParseDBReturn(intErrorDataBase, eErrorDataProxy, strErrorDescription);
            if(intErrorDataBase != 0 || eErrorDataProxy != 0 || strErrorDescription != "")
            {
                WinFunction.ShowErrorMessage(strErrorDescription);
                return;
            }

            if(dvLimitPrice.Count > 0)
            {
                // Matches each grid line to the server lines by comparing detail IDs as strings,
                // and writes the grid's 1-based position into RowNo. For example, if grid rows 0
                // and 4 both carry ID "17", a server line with ID "17" ends with RowNo 5, because
                // the later match overwrites the earlier one. Server lines with no match keep
                // whatever RowNo the server sent.
                for(i = 0; i < dvDataGrid.Count; i ++)
                {
                    for(j = 0; j < dvLimitPrice.Count; j ++)
                    {
                        strLimitPriceDetailID = dvDataGrid[i][DetailID].ToString();

                        if(strLimitPriceDetailID == dvLimitPrice[j]["DetailID"].ToString())
                        {
                            dvLimitPrice[j]["RowNo"] = i+1;
                        }
                    }
                }
                bIsHasLimitPrice = true;
                // Because the parameter is zeroed here, the dialog always receives BDBillNo "0".
                // The caller's value is unaffected, since the parameter is passed by value.
                lngBDBillNo = 0;

                // The page is cast to LimitPrice_q, so page "301" must resolve to that type or the
                // cast throws.
                IPageApp LimitPricePage = RequestPage.GetPageByURLParams("301", "_BizObjID", intBizObjID.ToString(), "Title", strTitle, "BDBillNo", lngBDBillNo.ToString());
                ((LimitPrice_q)LimitPricePage).QueryPresentation.RegisterPresentationData(dvLimitPrice);
                RequestPage.ShowDialogPage(LimitPricePage);
            }
        }

        /// <summary>
        /// 显示限价界面
        /// </summary>
        public static void ShowLimitPricePage(DBActionExecOutParms e, string strInsertTableName, string strUpdateTableName, byte bytPriceType, string strPriceColumnName, string strQtyColumnName, DataView dvDataGrid, Dictionary<DataRow, DataRow> dictGrd)
        {
            string strTitle;
            string strBizObjID;
            DataTable dtData = new DataTable();

            // bytPriceType 1 selects the purchase layout with business object "622". Every other
            // value falls through to the sales layout with "530", which adds quantity and amount
            // columns.
            if (bytPriceType == 1)
            {
                strTitle = "采购价格限价信息";
                strBizObjID = "622";

                dtData.Columns.Add("RowNo", typeof(decimal));
                dtData.Columns.Add("ItemNCode", typeof(string));
                dtData.Columns.Add("ItemNCodeName", typeof(string));
                dtData.Columns.Add("ItemAttrib1", typeof(string));
                dtData.Columns.Add("ItemAttrib2", typeof(string));
                dtData.Columns.Add("ItemAttrib3", typeof(string));
                dtData.Columns.Add("ItemAttrib4", typeof(string));
                dtData.Columns.Add("ItemAttrib5", typeof(string));
                dtData.Columns.Add("ItemAttrib6", typeof(string));
                dtData.Columns.Add("Quantity", typeof(decimal));
                dtData.Columns.Add("UnitPrice", typeof(decimal));
                dtData.Columns.Add("RealLimitPrice", typeof(decimal));
                try
                {
                    // A grid row is listed only when it has an entry in dictGrd and that entry's
                    // @IsPass reads "0"; rows with no entry count as passed. RowNo is the 1-based
                    // position in the view, so the third visible row gets 3.
                    for (int i = 0; i < dvDataGrid.Count; i++)
                    {
                        if (dictGrd.ContainsKey((DataRow)dvDataGrid[i].Row))
                        {
                            if (dictGrd[(DataRow)dvDataGrid[i].Row]["@IsPass"].ToString() == "0")
                            {
                                DataRow drNew = dtData.NewRow();
                                drNew["RowNo"] = i + 1;
                                drNew["ItemNCode"] = dvDataGrid[i]["ItemNCode"].ToString();
                                drNew["ItemNCodeName"] = dvDataGrid[i]["ItemNCodeName"].ToString();
                                drNew["ItemAttrib1"] = dvDataGrid[i]["ItemAttrib1"].ToString();
                                drNew["ItemAttrib2"] = dvDataGrid[i]["ItemAttrib2"].ToString();
                                drNew["ItemAttrib3"] = dvDataGrid[i]["ItemAttrib3"].ToString();
                                drNew["ItemAttrib4"] = dvDataGrid[i]["ItemAttrib4"].ToString();
                                drNew["ItemAttrib5"] = dvDataGrid[i]["ItemAttrib5"].ToString();
                                drNew["ItemAttrib6"] = dvDataGrid[i]["ItemAttrib6"].ToString();

                                // Quantity and price are copied from the columns the caller names.
                                // The decimal columns convert the values on assignment, and a
                                // value that cannot become a decimal throws into the catch below.
                                drNew["Quantity"] = dvDataGrid[i][strQtyColumnName];
                                drNew["UnitPrice"] = dvDataGrid[i][strPriceColumnName];

                                drNew["RealLimitPrice"] = dictGrd[(DataRow)dvDataGrid[i].Row]["@RealLimitPrice"];
                                dtData.Rows.Add(drNew);
                            }
                        }

                    }
                }
                catch (Exception)
                {
                    // Any exception while the rows are built, such as a missing column, discards
                    // the whole list and returns without showing a dialog.
                    return;
                }
                dtData.AcceptChanges();
            }
            else
            {
                strTitle = "销售价格限价信息";
                strBizObjID = "530";

                dtData.Columns.Add("RowNo", typeof(decimal));
                dtData.Columns.Add("ItemNCode", typeof(string));
                dtData.Columns.Add("ItemNCodeName", typeof(string));
                dtData.Columns.Add("ItemAttrib1", typeof(string));
                dtData.Columns.Add("ItemAttrib2", typeof(string));
                dtData.Columns.Add("ItemAttrib3", typeof(string));
                dtData.Columns.Add("ItemAttrib4", typeof(string));
                dtData.Columns.Add("ItemAttrib5", typeof(string));
                dtData.Columns.Add("ItemAttrib6", typeof(string));
                dtData.Columns.Add("UnitPrice", typeof(decimal));
                dtData.Columns.Add("RealLimitPrice", typeof(decimal));
                dtData.Columns.Add("Quantity", typeof(decimal));
                dtData.Columns.Add("RealMinQty", typeof(decimal));
                dtData.Columns.Add("RealBasePrice", typeof(decimal));
                dtData.Columns.Add("MinQtyAmount", typeof(decimal));
                dtData.Columns.Add("TotalAmount", typeof(decimal));
                dtData.Columns.Add("RealMinAmount", typeof(decimal));
                try
                {
                    // Uses the same selection rule as the purchase branch. The extra fields come
                    // from the check results in dictGrd, except TotalAmount, which is read from
                    // the grid.
                    for (int i = 0; i < dvDataGrid.Count; i++)
                    {
                        if (dictGrd.ContainsKey((DataRow)dvDataGrid[i].Row))
                        {
                            if (dictGrd[(DataRow)dvDataGrid[i].Row]["@IsPass"].ToString() == "0")
                            {
                                DataRow drNew = dtData.NewRow();
                                drNew["RowNo"] = i + 1;
                                drNew["ItemNCode"] = dvDataGrid[i]["ItemNCode"].ToString();
                                drNew["ItemNCodeName"] = dvDataGrid[i]["ItemNCodeName"].ToString();
                                drNew["ItemAttrib1"] = dvDataGrid[i]["ItemAttrib1"].ToString();
                                drNew["ItemAttrib2"] = dvDataGrid[i]["ItemAttrib2"].ToString();
                                drNew["ItemAttrib3"] = dvDataGrid[i]["ItemAttrib3"].ToString();
                                drNew["ItemAttrib4"] = dvDataGrid[i]["ItemAttrib4"].ToString();
                                drNew["ItemAttrib5"] = dvDataGrid[i]["ItemAttrib5"].ToString();
                                drNew["ItemAttrib6"] = dvDataGrid[i]["ItemAttrib6"].ToString();
                                drNew["UnitPrice"] = dvDataGrid[i][strPriceColumnName];
                                drNew["RealLimitPrice"] = dictGrd[(DataRow)dvDataGrid[i].Row]["@RealLimitPrice"];
                                drNew["Quantity"] = dvDataGrid[i][strQtyColumnName];
                                drNew["RealMinQty"] = dictGrd[(DataRow)dvDataGrid[i].Row]["@RealMinQty"];
                                drNew["RealBasePrice"] = dictGrd[(DataRow)dvDataGrid[i].Row]["@RealBasePrice"];
                                drNew["MinQtyAmount"] = dictGrd[(DataRow)dvDataGrid[i].Row]["@MinQtyAmount"];
                                drNew["TotalAmount"] = dvDataGrid[i]["TotalAmount"];
                                drNew["RealMinAmount"] = dictGrd[(DataRow)dvDataGrid[i].Row]["@RealMinAmount"];
                                dtData.Rows.Add(drNew);
                            }
                        }

                    }
                }
                catch (Exception)
                {
                    return;
                }
                dtData.AcceptChanges();
            }

            // The dialog opens only when at least one row failed, and BDBillNo is passed as "0".
            if (dtData.Rows.Count > 0)
            {
                IPageApp LimitPricePage = RequestPage.GetPageByURLParams("301", "_BizObjID", strBizObjID, "Title", strTitle, "BDBillNo", "0");
                ((LimitPrice_q)LimitPricePage).QueryPresentation.RegisterPresentationData(dtData.DefaultView);
                RequestPage.ShowDialogPage(LimitPricePage);
            }
        }

        /// <summary>
        /// Decides whether the user may go past a limit. It fetches the password stored under the
        /// bill class's config key through procedure 109 and, if one is found, asks for it in a
        /// modal form. bIsPasswordCorrect is false on a server error, takes the form's verdict when
        /// a value comes back, and is true when no row comes back.
        /// </summary>
        public static void InputLimitPricePassword(out bool bIsPasswordCorrect, Int64 lngBDBillClassID)
        {
            int intErrorDataBase;
            enDataProxyError eErrorDataProxy;
            string strErrorDescription;
            DataTable dtIn = new DataTable("IN");
            DataRow drIn;
            DataView dv = null;
            DataSet dsOut = null;

            dtIn.Columns.Add("SessionID", typeof(Int64));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("ConfigKey", typeof(string));
            dtIn.Columns.Add("ConfigValue", typeof(string));
            dtIn.Columns.Add("ConfigSort", typeof(int));
            drIn = dtIn.NewRow();
            drIn["LoginName"] = Settings.LoginName;

            // Only classes 122 and 102 get a key. For any other class ConfigKey stays unset and
            // the request is sent without it.
            if (lngBDBillClassID == 122)
            {
                drIn["ConfigKey"] = "SMLimitPricePassword";
            }
            else if (lngBDBillClassID == 102)
            {
                drIn["ConfigKey"] = "PMLimitPricePassword";
            }
            dtIn.Rows.Add(drIn);
            dtIn.AcceptChanges();

            intErrorDataBase = 0;
            eErrorDataProxy = 0;
            strErrorDescription = "";
            int intLimitCount = 0;
            // Only the returned view dv is used from this call. The error values are checked right
            // after.
            WSSynCaller.Execute(109, dtIn, "", ref dv, ref dsOut, ref intErrorDataBase, ref eErrorDataProxy, ref strErrorDescription, ref intLimitCount);
            WinFunction.ParseDBReturn(intErrorDataBase, eErrorDataProxy, strErrorDescription);
            if (intErrorDataBase != 0 || eErrorDataProxy != 0 || strErrorDescription != "")
            {
                WinFunction.ShowErrorMessage(strErrorDescription);
                bIsPasswordCorrect = false;
                return;
            }

            // A null view and an empty one both fall through to true, so a missing password entry
            // does not block the user.
            if (dv != null)
            {
                if (dv.Count > 0)
                {
                    // Trailing spaces are trimmed from the stored value before it is passed to the
                    // form. The using block disposes the form when the return leaves the block.
                    using (frmLimitPriceApprovePassword frmPassword = new frmLimitPriceApprovePassword(dv[0]["@ConfigValue"].ToString().TrimEnd()))
                    {
                        frmPassword.ShowDialog();
                        bIsPasswordCorrect = frmPassword.IsPasswordCorrect;
                        return;
                    }
                }
            }
            bIsPasswordCorrect = true;
        }
    }

}

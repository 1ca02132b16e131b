/*
 * Recalculates door parameters through a web service and writes the results back onto the edit
 * controls. WinParmCal collects the current value of each qualifying "DoorParm_" text box and
 * check box into two parallel carriage-return-joined strings. It sends them, with the header IDs
 * and the price tables supplied by the GetPriceParm4WinCal event, to a service action and passes
 * the returned table to SetEditorByCalReturn. SetEditorByCalReturn splits the returned IDs and
 * values back onto the matching editors and records some keys in aom, which SetDefaultWinCal later
 * replays through WinParmCal. The remaining methods detach and reattach editor handlers around
 * bulk changes, clear values, query return-control rows and dispose the controls, and most of them
 * work through the anv and anu dictionaries keyed by control name.
 */
namespace ZalveZa.PageCommon
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;
    using ZalveZa.UIBase;
    using ZalveZa.Controls;
    using ZalveZa.UIControl;
    using System.Drawing;

    public partial class BillDoorParmEdit
    {
        /// <summary>
        /// Runs one recalculation for the parameter in dr. It may return early without calling the
        /// service, and on every exit the finally block resets aod to an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WinParmCal(DataRow dr)
        {
            DataRow strItem;
            int intBytDoorParmDBType;
            int dataProxyParmType;
            string strParmValue;
            DataRow g_DTWinCal_Header;
            // Trimmed at the end only. It is compared against the formula parameter lists and
            // quoted in the wrapped error message.
            string strCurParm = dr["BOMParmCode"].ToString().TrimEnd();
            try
            {
                string strCurDoorParmCode = "DoorParm_" + dr["BOMDoorParmID"].ToString();
                // A DBNull ParmCodeContent counts as 0, so it goes through the formula-usage
                // filter below.
                int intParmCodeContent = dr["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ParmCodeContent"]);
                // Parameters with ParmCodeContent 1 or 2 always recalculate. Any other parameter
                // recalculates only if a formula uses it, and that is checked against a per-header
                // list when ans is positive or a single shared list otherwise.
                if (((intParmCodeContent != 1) && (intParmCodeContent != 2)))
                {
                    if ((this.ans > 0L))
                    {
                        // aoc caches one list per ans value, so GetParmUsedByFormula runs once per
                        // header and later calls reuse the stored list.
                        if (((this.aoc == null) || !this.aoc.ContainsKey(this.ans)))
                        {
                            if ((this.aoc == null))
                            {
                                this.aoc = new Dictionary<long, List<string>>();
                            }

                            List<string> lstPF_UsedAllInterface = CommonHelper.GetParmUsedByFormula(this.ans);
                            this.aoc.Add(this.ans, lstPF_UsedAllInterface);
                        }

                        if (((this.aoc.ContainsKey(this.ans) == false) || !this.aoc[this.ans].Contains(strCurParm)))
                        {
                            // Leaving here skips the service call but still runs the finally
                            // block.
                            return;
                        }
                    }
                    else
                    {
                        if ((this.aob == null))
                        {
                            // aob is filled on first use and then reused for every later call that
                            // has no positive ans.
                            this.aob = CommonHelper.GetParmUsedByFormula();
                        }

                        if (!this.aob.Contains(strCurParm))
                        {
                            return;
                        }
                    }
                }

                string strParmID = "";
                string strItemAttr = "";
                // Builds two strings that stay aligned by position. For example, visible text
                // boxes with codes W (value 900) and H (empty, DoorParmDBType 1) give strParmID
                // "W\rH\r" and strItemAttr "900\r0\r".
                foreach (string strKey in this.anv.Keys)
                {
                    // 第一类输入计算参与公式的参数DoorParm_的TextBox
                    if (!strKey.StartsWith("DoorParm_"))
                    {
                        continue;
                    }

                    strItem = (DataRow)this.anv[strKey].BindRow;
                    dataProxyParmType = strItem["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(strItem["ParmCodeContent"]);
                    // Hidden text boxes are still sent when their ParmCodeContent is 1 or 2. Other
                    // hidden ones are skipped.
                    if ((dataProxyParmType != 1) && (dataProxyParmType != 2) && !((Control)this.anv[strKey]).Visible)
                    {
                        continue;
                    }

                    intBytDoorParmDBType = Convert.ToInt32(strItem["DoorParmDBType"]);
                    // A DBNull Value4DB turns into an empty string here, so for types 1 to 3 it is
                    // then sent as "0".
                    strParmValue = ((TSTextBox)this.anv[strKey]).Value4DB.ToString().Trim();
                    if ((intBytDoorParmDBType == 1) || (intBytDoorParmDBType == 2) || (intBytDoorParmDBType == 3))
                    {
                        if ((strParmValue == ""))
                        {
                            strParmValue = "0";
                        }
                    }

                    // Each entry ends with "\r" so the code list and the value list keep the same
                    // positions. The trailing separator is removed after both loops.
                    strParmID = strParmID + strItem["BOMParmCode"].ToString().Trim() + "\r";
                    strItemAttr = strItemAttr + strParmValue + "\r";
                }

                foreach (string strKey in this.anu.Keys)
                {
                    // 第一类输入计算参与公式的参数DoorParm_的CheckBox
                    if ((!strKey.StartsWith("DoorParm_") || !((Control)this.anu[strKey]).Visible))
                    {
                        continue;
                    }

                    g_DTWinCal_Header = (DataRow)this.anu[strKey].BindRow;
                    // An unset check box is sent as "0". Otherwise the stored value is converted
                    // to a byte and sent as its digits, so a stored 1 is sent as "1".
                    string strCheckValue = (this.anu[strKey].Value4DB == System.DBNull.Value) ? "0" : Convert.ToByte(this.anu[strKey].Value4DB).ToString();

                    strParmID = strParmID + g_DTWinCal_Header["BOMParmCode"].ToString().Trim() + "\r";
                    strItemAttr = strItemAttr + strCheckValue + "\r";
                }

                // Drops the final separator, so "W\rH\r" becomes "W\rH". When no editor qualified,
                // both strings stay empty.
                if (strParmID != "")
                {
                    strParmID = strParmID.Substring(0, strParmID.Length - 1);
                }

                if (strItemAttr != "")
                {
                    strItemAttr = strItemAttr.Substring(0, strItemAttr.Length - 1);
                }

                // Handlers of this event fill the header, item and detail tables that are nested
                // into the request below.
                GetPriceParm4WinCalArgs atgGetPriceParm4WinCalArgs = new GetPriceParm4WinCalArgs();
                this.OnGetPriceParm4WinCalEvent(atgGetPriceParm4WinCalArgs);
                int iRows = 0;
                CYSAREX.Data.Contants.enDataProxyError enumDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
                string strError = "";
                int intErrorCode = 0;
                DataView dvOut_Forward = null;
                DataSet dsOut_Backward = null;
                const int BizActionType = 274910;
                // Single-row request table. Columns that are never assigned, and IDs skipped by
                // the zero and DBNull checks below, stay DBNull in the row.
                DataTable strInParamTable = new DataTable("IN");
                strInParamTable.Columns.Add("SessionID", typeof(System.Int64));
                strInParamTable.Columns.Add("LoginName", typeof(string));
                strInParamTable.Columns.Add("InvoiceDetailID", typeof(long));
                strInParamTable.Columns.Add("BOMDoorHeaderID", typeof(long));
                strInParamTable.Columns.Add("DoorParmGroupHeaderID", typeof(long));
                strInParamTable.Columns.Add("BOMHeaderID", typeof(long));
                strInParamTable.Columns.Add("BOMParmCode", typeof(string));
                strInParamTable.Columns.Add("BOMDoorParmValue", typeof(string));
                strInParamTable.Columns.Add("CurrentParmCode", typeof(string));
                strInParamTable.Columns.Add("DTWinCal_Header", typeof(DataTable));

                DataRow drIn = strInParamTable.NewRow();
                drIn["LoginName"] = TSPrincipal.LoginName;
                // A zero header or group ID is left as DBNull instead of being sent as 0.
                if ((this.ans != 0))
                {
                    drIn["BOMDoorHeaderID"] = this.ans;
                }

                if ((this.ant != 0))
                {
                    drIn["DoorParmGroupHeaderID"] = this.ant;
                }

                if ((this.anq["BOMHeaderID"] != System.DBNull.Value))
                {
                    drIn["BOMHeaderID"] = this.anq["BOMHeaderID"];
                }

                drIn["BOMParmCode"] = strParmID;
                drIn["BOMDoorParmValue"] = strItemAttr;
                drIn["CurrentParmCode"] = strCurParm;

                // The three tables sit as cell values in one row of a wrapper table, and that
                // wrapper is itself stored in the DTWinCal_Header cell of the request row.
                DataTable dtOutPut = new DataTable("WinCalTables");
                dtOutPut.Columns.Add("DTWinCal_Header", typeof(DataTable));
                dtOutPut.Columns.Add("DTWinCal_Item", typeof(DataTable));
                dtOutPut.Columns.Add("DTWinCal_Detail", typeof(DataTable));

                DataRow drInner = dtOutPut.NewRow();
                drInner["DTWinCal_Header"] = atgGetPriceParm4WinCalArgs.mdtWinCal_Header;
                drInner["DTWinCal_Item"] = atgGetPriceParm4WinCalArgs.mdtWinCal_Item;
                drInner["DTWinCal_Detail"] = atgGetPriceParm4WinCalArgs.mdtWinCal_Detail;
                dtOutPut.Rows.Add(drInner);
                drIn["DTWinCal_Header"] = dtOutPut;

                strInParamTable.Rows.Add(drIn);
                // Marks the request row unchanged before it is handed to the service call.
                strInParamTable.AcceptChanges();

                DataView dataProxy = ZalveZa.Data.WSSynCaller.Execute(BizActionType, strInParamTable, "", ref dvOut_Forward, ref dsOut_Backward, ref iRows, ref enumDataProxyError, ref strError, ref intErrorCode);

                // Receives the row count and error outputs of the call made just above.
                WSCallerHelper.ProcWSCallException(iRows, enumDataProxyError, strError, intErrorCode);

                // A null or empty result leaves every editor unchanged.
                if (dataProxy == null || dataProxy.Count == 0)
                {
                    return;
                }

                this.SetEditorByCalReturn(dataProxy.Table);
            }
            catch (Exception exc)
            {
                // Wraps any failure together with the code of the parameter being calculated. The
                // inner exception's full text, including its stack trace, is kept inside the
                // message.
                throw new Exception("参数计算：条件参数[" + strCurParm + "]" + exc.ToString());
            }
            finally
            {
                this.aod = "";
            }
        }

        /// <summary>
        /// Applies a calculation result. Only the first row is read: ReturnParmIDStr and
        /// ReturnParmValueStr are split on "\r", and the ID at index i is paired with the value at
        /// index i. ID 12 with value "3.5" targets the editor keyed "DoorParm_12".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEditorByCalReturn(DataTable dtFormulaConst)
        {
            string[] strIdStr;
            string[] strValueStr;
            string[] strIsUsedByFormulaStr;
            string strReturnValueStr;
            string strReturnIsUsedByFormulaStr = null;
            string dr_FormulaConst;
            string strIsUsed;
            string strValue;

            if (dtFormulaConst == null || dtFormulaConst.Rows.Count == 0)
            {
                return;
            }

            var objR0 = dtFormulaConst.Rows[0];
            string strIDS = objR0["ReturnParmIDStr"].ToString();
            strReturnValueStr = objR0["ReturnParmValueStr"].ToString();
            strReturnIsUsedByFormulaStr = "";
            // This column is optional. Without it no keys are added to aom.
            if ((dtFormulaConst.Columns.Contains("ReturnParmIsUsedByFormulaStr")))
            {
                strReturnIsUsedByFormulaStr = objR0["ReturnParmIsUsedByFormulaStr"].ToString();
            }

            strIdStr = strIDS.Split('\r');
            strValueStr = strReturnValueStr.Split('\r');

            if (strReturnIsUsedByFormulaStr != "")
            {
                strIsUsedByFormulaStr = strReturnIsUsedByFormulaStr.Split('\r');
                for (int j = 0; j < strIdStr.Length; j++)
                {
                    dr_FormulaConst = "DoorParm_" + strIdStr[j];
                    strIsUsed = strIsUsedByFormulaStr[j].Trim();
                    // A flag of exactly 2 records the key in aom once. SetDefaultWinCal later
                    // recalculates each recorded key.
                    if ((strIsUsed != "") && (Convert.ToInt32(strIsUsed) == 2) && !this.aom.Contains(dr_FormulaConst))
                    {
                        this.aom.Add(dr_FormulaConst);
                    }
                }
            }

            try
            {
                // Detaches CheckedChanged so the assignments below do not raise the check-box
                // handler. The finally block adds it back even on error, so each check box ends
                // with the handler attached whether or not it had it before.
                foreach (TSCheckBox ucCheck in this.anu.Values)
                {
                    ucCheck.CheckedChanged -= new EventHandler(this.ucCheck_CheckedChanged);
                }

                for (int i = 0, inCount = strIdStr.Length; i < inCount; i++)
                {
                    dr_FormulaConst = "DoorParm_" + strIdStr[i];

                    // 参数值
                    strValue = strValueStr[i].Trim();

                    // A blank returned value leaves a text box as it is. Keys not found in anv
                    // fall through to the check-box branch.
                    if (this.anv.ContainsKey(dr_FormulaConst) && (strValue != ""))
                    {
                        TSTextBox txtEditor = (TSTextBox)this.anv[dr_FormulaConst];
                        DataRow drPD = (DataRow)this.anv[dr_FormulaConst].BindRow;
                        int lngDoorParmDBType = 0;
                        if (drPD["DoorParmDBType"] != System.DBNull.Value)
                        {
                            lngDoorParmDBType = Convert.ToInt32(drPD["DoorParmDBType"]);
                        }

                        // Type 2 rounds to a whole number with midpoint values going away from
                        // zero: "2.5" gives 3 and "-2.5" gives -3.
                        if ((lngDoorParmDBType == 2))
                        {
                            if ((strValueStr[i] != ""))
                            {
                                txtEditor.Value4DB = Convert.ToInt32(Math.Round(Convert.ToDecimal(strValueStr[i]), 0, MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                txtEditor.Value4DB = System.DBNull.Value;
                            }
                        }
                        else if ((lngDoorParmDBType == 3))
                        {
                            if ((strValueStr[i] != ""))
                            {
                                // When aog holds a positive digit count for this key, the value is
                                // first formatted to that many decimals. With 2 digits, "3.14159"
                                // becomes "3.14" before it is stored as a decimal.
                                if (this.aog.ContainsKey(dr_FormulaConst) && (this.aog[dr_FormulaConst] > 0))
                                {
                                    int iNumDigits = this.aog[dr_FormulaConst];
                                    strValue = Convert.ToDecimal(strValue).ToString("f" + iNumDigits.ToString());
                                }

                                txtEditor.Value4DB = Convert.ToDecimal(strValue);
                            }
                            else
                            {
                                txtEditor.Value4DB = System.DBNull.Value;
                            }
                        }
                        else
                        {
                            // Any other type, including a DBNull type read as 0, stores the
                            // trimmed string unchanged.
                            txtEditor.Value4DB = strValue;
                        }

                        // For keys in aoi, the value is mirrored into the ItemAttribN text box
                        // named by ItemAttribRefType, but only when the matching UseItemAttribN
                        // flag in mdrItemUseAttrib is true. Type 3 targets ItemAttrib3, and a
                        // DBNull type targets ItemAttrib0.
                        if (this.aoi.ContainsKey(dr_FormulaConst))
                        {
                            int dr_FormulaConstType = 0;
                            if (drPD["ItemAttribRefType"] != System.DBNull.Value)
                            {
                                dr_FormulaConstType = Convert.ToInt32(drPD["ItemAttribRefType"]);
                            }

                            string colName = "ItemAttrib" + dr_FormulaConstType.ToString();
                            string useColName = "Use" + colName;
                            if (((this.mdrItemUseAttrib[useColName] != System.DBNull.Value)
                                        && Convert.ToBoolean(this.mdrItemUseAttrib[useColName])
                                        && this.anv.ContainsKey(colName)))
                            {
                                ((TSTextBox)this.anv[colName]).Value4DB = txtEditor.Value4DB;
                            }
                        }

                        DataRow dr = this.anv[dr_FormulaConst].BindRow as DataRow;
                        // Parameters with ParmCodeContent 1 or 2 also trigger
                        // GetPriceByItemAttrib, with aod cleared first.
                        if (!(System.DBNull.Value == dr["ParmCodeContent"]) && ((Convert.ToInt32(dr["ParmCodeContent"]) == 1) || (Convert.ToInt32(dr["ParmCodeContent"]) == 2)))
                        {
                            this.aod = "";
                            this.GetPriceByItemAttrib(this.anv[dr_FormulaConst]);
                        }
                    }
                    else if (this.anu.ContainsKey(dr_FormulaConst))
                    {
                        // The raw, untrimmed returned string is assigned to the check box.
                        this.anu[dr_FormulaConst].Value4DB = strValueStr[i];
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                // Reattached here so a failed assignment does not leave check boxes without their
                // handler.
                foreach (TSCheckBox ucCheck in this.anu.Values)
                {
                    ucCheck.CheckedChanged += new EventHandler(this.ucCheck_CheckedChanged);
                }
            }
        }

        /// <summary>
        /// Replays WinParmCal for every key recorded in aom.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDefaultWinCal()
        {
            DataRow dr = null;
            // WinParmCal can call SetEditorByCalReturn, which may add to aom while this loop runs.
            // The loop runs over a copy of the list, so those additions do not disturb it.
            foreach (string strKey in new List<string>(this.aom))
            {
                // Keys that have no text box in anv, such as check-box keys, are skipped, and so
                // are editors whose BindRow is not a DataRow.
                if (!this.anv.ContainsKey(strKey))
                {
                    continue;
                }

                dr = this.anv[strKey].BindRow as DataRow;
                if ((dr == null))
                {
                    continue;
                }

                this.WinParmCal(dr);
            }
        }

        /// <summary>
        /// Fetches the return-control rows for object 2749 and keeps only the rows whose FieldName
        /// appears in the fixed quoted list. ToTable copies the filtered rows into a new table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable GetDoorPriceParmReturnWithoutItemID()
        {
            DataView defaultView = this.GetIFPDoorReturnControl(2749);
            string strNotIncluded = " 'InvoiceQty', 'UOMID','UOM', 'OriginalBillPrice', 'SndInvoiceQty', 'SndUOMRate', 'SndUOMID','SndUOM', 'IsLockRate', \r\n"
            + "'ItemDesign', 'Description',\r\n"
            + "'SalesImage','ItemImage', 'ItemAttrib1', 'ItemAttrib2', 'ItemAttrib3', 'ItemAttrib4', 'ItemAttrib5', 'ItemAttrib6', 'CommonQty', 'ConvertRateDirect', 'DoorPricePolicy', 'SalesPriceSheetID',\r\n'DoorSetNumber', 'DoorPriceDiscount' ";

            if (strNotIncluded != "")
            {
                // The list goes inside an IN expression, so each entry must keep its single quotes
                // and the comma between entries.
                defaultView.RowFilter = "FieldName in ( " + strNotIncluded + " )";
            }

            return defaultView.ToTable();
        }

        /// <summary>
        /// Sends a one-row request holding the object ID and ApplyCSTProject set to 1 to service
        /// action 19603. The call status goes to ProcWSCallException, and the resulting view is
        /// returned as the service gave it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView GetIFPDoorReturnControl(long BizObjID)
        {
            int iRows = 0;
            CYSAREX.Data.Contants.enDataProxyError enumDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strError = "";
            int intErrorCode = 0;
            DataView dvOut_Forward = null;
            DataSet dsOut_Backward = null;
            const int BizActionType = 19603;
            DataTable strInParamTable = new DataTable("IN");
            strInParamTable.Columns.Add("BizObjID", typeof(int));
            strInParamTable.Columns.Add("ApplyCSTProject", typeof(int));
            DataRow drIn = strInParamTable.NewRow();
            drIn["BizObjID"] = BizObjID;
            drIn["ApplyCSTProject"] = 1;
            strInParamTable.Rows.Add(drIn);
            strInParamTable.AcceptChanges();

            DataView dataProxy = ZalveZa.Data.WSSynCaller.Execute(BizActionType, strInParamTable, "", ref dvOut_Forward, ref dsOut_Backward, ref iRows, ref enumDataProxyError, ref strError, ref intErrorCode);

            WSCallerHelper.ProcWSCallException(iRows, enumDataProxyError, strError);
            return dataProxy;
        }

        /// <summary>
        /// Requests a single page for the given object ID string from action 30301, passes the
        /// status on, and returns the view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView GetMuilSelectType(string BizObjID)
        {
            int iRows = 0;
            CYSAREX.Data.Contants.enDataProxyError enumDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strError = "";
            const int BizActionType = 30301;
            DataView dataProxy = ZalveZa.Data.WSSynCaller.GetOnePage(false, BizActionType, BizObjID, ref iRows, ref enumDataProxyError, ref strError);

            WSCallerHelper.ProcWSCallException(iRows, enumDataProxyError, strError);
            return dataProxy;
        }

        /// <summary>
        /// Optionally resets every "DoorParm_" editor. The text-box and check-box handlers are
        /// detached for the whole body and reattached in finally, so none of these resets raise the
        /// edit handlers. The two ref collections belong to the caller and are emptied, then
        /// refilled here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearEditorValueWithEvent(bool bClear, List<string> lstAllowMultiSelectParm, ref Dictionary<int, DataTable> dicParmValueListDT, ref List<int> lstParmValueListDelete)
        {
            try
            {
                foreach (TSCheckBox control in this.anu.Values)
                {
                    control.CheckedChanged -= new EventHandler(this.ucCheck_CheckedChanged);
                }

                foreach (TSEditor control in this.anv.Values)
                {
                    ((TSTextBox)control).ValueChangedByEdit -= new EventHandler(this.objTS_ValueChanged);
                    ((TSTextBox)control).PromptReturn -= new PromptReturnEventHandler(this.objTS_PromptReturn);
                }

                if ((bClear == false))
                {
                    // Returning still runs finally, so with bClear false the handlers are simply
                    // removed and added back.
                    return;
                }

                dicParmValueListDT.Clear();
                lstParmValueListDelete.Clear();
                foreach (TSEditor control in this.anv.Values)
                {
                    string controlName = ((Control)control).Name;
                    if (controlName.StartsWith("DoorParm_"))
                    {
                        if (lstAllowMultiSelectParm.Contains(controlName))
                        {
                            // Substring(9) strips the nine-character "DoorParm_" prefix, so
                            // "DoorParm_42" records 42. A non-numeric suffix throws, and the
                            // exception is rethrown.
                            lstParmValueListDelete.Add(Convert.ToInt32(controlName.Substring(9)));
                        }

                        TSTextBox txtControl = (TSTextBox)control;
                        if ((txtControl.SelectedImage != null))
                        {
                            txtControl.SelectedImage = (Image)null;
                        }

                        // Only non-blank values are overwritten with DBNull. Blank values are left
                        // as they are.
                        if ((txtControl.Value4DB != System.DBNull.Value) && (txtControl.Value4DB.ToString().TrimEnd() != ""))
                        {
                            txtControl.Value4DB = (object)System.DBNull.Value;
                        }

                        txtControl.SetErrorMessage("");
                    }
                }

                if ((this.anq != null))
                {
                    if ((this.anq.Table.Columns.Contains("ParmValueListDT")))
                    {
                        this.anq["ParmValueListDT"] = System.DBNull.Value;
                    }

                    if ((this.anq.Table.Columns.Contains("ParmValueListDelete")))
                    {
                        // The list object itself is stored in the row, so later changes to the
                        // caller's list also show up there.
                        this.anq["ParmValueListDelete"] = lstParmValueListDelete;
                    }
                }

                foreach (TSCheckBox ck in this.anu.Values)
                {
                    // Only check boxes holding exactly 1 are reset to 0. Unset check boxes and
                    // other values are left alone.
                    if (((Control)ck).Name.StartsWith("DoorParm_")
                                && (ck.Value4DB != System.DBNull.Value) 
                                && (Convert.ToInt16(ck.Value4DB) == 1))
                    {
                        ck.Value4DB = 0;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                foreach (TSCheckBox control in this.anu.Values)
                {
                    control.CheckedChanged += new EventHandler(this.ucCheck_CheckedChanged);
                }

                foreach (TSEditor control in this.anv.Values)
                {
                    ((TSTextBox)control).ValueChangedByEdit += new EventHandler(this.objTS_ValueChanged);
                    ((TSTextBox)control).PromptReturn += new PromptReturnEventHandler(this.objTS_PromptReturn);
                }
            }
        }

        /// <summary>
        /// Detaches the text-box and check-box handlers without adding them back. A later
        /// ClearEditorValueWithEvent call adds one subscription of each back in its finally block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelEditorEvent()
        {
            foreach (TSCheckBox ucCheck in this.anu.Values)
            {
                ucCheck.CheckedChanged -= new EventHandler(this.ucCheck_CheckedChanged);
            }

            foreach (TSEditor ucc in this.anv.Values)
            {
                ((TSTextBox)ucc).ValueChangedByEdit -= new EventHandler(this.objTS_ValueChanged);
                ((TSTextBox)ucc).PromptReturn -= new PromptReturnEventHandler(this.objTS_PromptReturn);
            }
        }

        /// <summary>
        /// Empties both aon and aoo. Neither collection is read anywhere else in this part of the
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearLastParmValue()
        {
            this.aon.Clear();
            this.aoo.Clear();
        }

        /// <summary>
        /// Disposes each text editor and check box that is neither null nor already disposed, then
        /// ann. Both dictionaries keep their entries afterwards, so they still reference the
        /// disposed controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            foreach (TSEditor control in this.anv.Values)
            {
                if ((control == null))
                {
                    continue;
                }

                if ((((Control)control).IsDisposed == true))
                {
                    continue;
                }

                ((Control)control).Dispose();
            }

            foreach (TSCheckBox box in this.anu.Values)
            {
                if ((box == null))
                {
                    continue;
                }

                if ((box.IsDisposed == true))
                {
                    continue;
                }

                box.Dispose();
            }

            if ((this.ann != null))
            {
                if ((this.ann.IsDisposed == false))
                {
                    this.ann.Dispose();
                }
            }
        }
    }
}

/*
 * Computes the bill of materials for one order detail line and stores the result. The single
 * method first resets the instance fields it shares with CalculateDoorBomHeader and the save
 * helpers. It then reads the invoice detail and the BOM parameter values, which it turns into
 * three index-aligned lists (part type, upper-cased code, value) that seed every door calculation.
 * Next it calls CalculateDoorBomHeader for the header's own door, each detail door, the sub and
 * main door codes, door-valued parameters and style rows, and appends rows taken from formula
 * parameters to bomHeaderTable. Finally it either saves the table directly when recalculating, or
 * refreshes the default serial numbers and hands BomHeaderState.ExecuteSave to the transaction
 * helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.IBLLMM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLSN;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 算料业务逻辑类。
    /// </summary>
    public partial class BLLMMBOMHeaderCal : BLLObjectBase, IBLLMMBOMHeaderCal
    {
        /// <summary>
        /// Calculates one order detail. Each call starts by reinitialising shared instance fields,
        /// so those fields describe only the current detail. If the invoice names a factory series
        /// and onlymd is false, the work passes to CalculateBomHeaderDetails. A special order
        /// throws. If either header id resolves to zero, the method returns without saving
        /// anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessBomHeaderDetails(DALExecuteArgs o, t_BigID OrderEditDetailID, t_nUser user, ref t_BigID invoiceDetailID, ref t_BigID BOMHeaderID,
            ref t_Bool reBackHeaderID, ref t_Status modifyStatus, t_BigID factorySeriesID, t_BigID doorStructHeaderID, bool onlymd, int isisolateStatus,
            t_Object process)
        {
            #region 变量定义
            // BomHeaderState carries the per-call values that ExecuteSave reads when the final
            // save runs.
            BomHeaderState state = new BomHeaderState();
            state.Owner = this;
            state.User = user;
            state.DetailId = OrderEditDetailID;

            // Reset the shared working fields so nothing from a previous detail is carried over.
            // partIds, codeList and nameList grow together below, one parameter per index, and
            // later serve as the base copy for every door calculation.
            partIds = new List<int>();
            codeList = new List<string>();
            nameList = new List<string>();
            rowsById = new Dictionary<int, DataRow>();
            parmCodeInfos = new Dictionary<string, ParmCodeInfo>();
            bomDoorTable = null;
            snList = new List<string>();
            bomHeaderTable = new DataTable();
            doorParmTable = null;
            // These ids start at zero and are passed, unchanged by this method, to
            // InvokeModifyDefaultSN when saving.
            factorySeriesId = new t_ID(new int?(0));
            bomHeaderId = new t_ID(new int?(0));
            bomDoorId = new t_ID(new int?(0));
            detailId = new t_ID(new int?(0));
            sessionId = new t_ID(new int?(0));
            parentId = new t_ID(new int?(0));
            lineId = new t_ID(new int?(0));
            bigIdDoorStruct = default(t_BigID);
            bigIdTempRow = default(t_BigID);
            bigIdInvoice = default(t_BigID);
            isCalBool = new t_Bool(new byte?((byte)0));
            isReCal = new t_Bool(new byte?((byte)0));
            QtyMultiplier = new t_Qty(new decimal?(0m));

            // The login name from the execution args replaces whatever user value the caller
            // passed in.
            state.User.SetValueWithObject(GetLoginName(o));
            // IsNullToZero gives the later zero comparisons a definite number to test.
            BOMHeaderID.IsNullToZero();
            t_Status orderStatus = new t_Status(new byte?((byte)0));
            SpecialHeaderID.IsNullToZero();
            state.ItemId = default(t_BigID);
            t_nDesc mainDoorCode = default(t_nDesc);
            t_nDesc subDoorCode = default(t_nDesc);
            t_Bool isSpecial = default(t_Bool);
            state.IsVisible = new t_Bool(new byte?((byte)0));
            t_BigID itemNCodeID = default(t_BigID);
            List<DataRow> formulaRows = new List<DataRow>();
            Dictionary<string, DataRow> doorParmRows = new Dictionary<string, DataRow>();
            state.ImageId = default(t_BigID);
            bool recalculate = false;
            #endregion

            // recalculate is true only when the flag's text is exactly "1". It sends the end of
            // the method to SaveBomHeaderTable instead of the serial-number update and
            // transactional save.
            if (reBackHeaderID.Value.ToString() == "1")
            {
                recalculate = true;
            }

            // IsSaved is true only when process holds a DataTable with at least one row. It later
            // skips fitting-package parameters (content 78) under one config setting and triggers
            // FillBomHeaderTable on recalculation.
            state.IsSaved = false;
            if ((object)process.Value != null && process.Value is DataTable && (process.Value as DataTable).Rows.Count > 0)
            {
                state.IsSaved = true;
            }

            #region 参数编码
            snTable = new DataTable();
            keyList = new List<string>();
            valueByKey = new Dictionary<int, string>();
            // keyList collects every parameter code, trimmed and upper-cased. valueByKey maps each
            // positive ParmCodeContent to the first trimmed code seen with it, without
            // upper-casing. Example: rows (a, 12), (B, 12) and (C, blank) give keyList [A, B, C]
            // and valueByKey {12: a}. The blank becomes 0 and is skipped, and the second 12 is
            // ignored.
            snTable = (DataTable)InvokeGetAllParm(mMMBOMDoorParm, o);
            foreach (DataRow parmCodeRow in snTable.Rows)
            {
                keyList.Add((string)ToUpperText(parmCodeRow["BOMParmCode"].ToString().TrimEnd(new char[0])));
                int codeContent = parmCodeRow["ParmCodeContent"].ToString() == "" ? 0 : Convert.ToInt32(parmCodeRow["ParmCodeContent"]);
                if (codeContent <= 0 || valueByKey.ContainsKey(codeContent))
                {
                    continue;
                }
                valueByKey.Add(codeContent, parmCodeRow["BOMParmCode"].ToString().TrimEnd(new char[0]));
            }
            #endregion

            state.Index = 0;
            // bigIdDoorStruct and bigIdInvoice keep the ids as the caller passed them, before the
            // invoice lookup below may replace BOMHeaderID.
            bigIdDoorStruct.Value = BOMHeaderID.Value;
            bigIdInvoice.Value = invoiceDetailID.Value;

            // A non-zero header id supplies a first SpecialHeaderID from that header's
            // BOMDoorHeaderID. The invoice row read next overrides it whenever its own
            // BOMDoorHeaderID is not blank.
            if (BOMHeaderID.Value.HasValue && BOMHeaderID.Value != 0L)
            {
                using (DataTable specialTable = (DataTable)InvokeGetBOMHeaderFew(mMMBOMHeaderCal, o, BOMHeaderID))
                {
                    if (specialTable.Rows.Count > 0)
                    {
                        DataRow specialRow = specialTable.Rows[0];
                        SpecialHeaderID = new t_BigID(specialRow["BOMDoorHeaderID"]);
                    }
                }
            }

            #region 获取生产单信息
            // Only the first invoice row is used. Each blank-checked column is applied only when
            // it has text, so a blank column keeps the earlier value.
            using (DataTable invoiceTable = (DataTable)InvokeGetInvoiceDetail(mMMBOMHeaderCal, o, invoiceDetailID))
            {
                if (invoiceTable.Rows.Count > 0)
                {
                    DataRow invoiceRow = invoiceTable.Rows[0];
                    if (invoiceRow["BOMDoorHeaderID"].ToString().TrimEnd(new char[0]) != "")
                    {
                        SpecialHeaderID = new t_BigID(new long?(Convert.ToInt64(invoiceRow["BOMDoorHeaderID"])));
                    }
                    if (invoiceRow["BOMHeaderID"].ToString().TrimEnd(new char[0]) != "")
                    {
                        BOMHeaderID = new t_BigID(new long?(Convert.ToInt64(invoiceRow["BOMHeaderID"])));
                    }
                    if (invoiceRow["InvoiceNo"].ToString().TrimEnd(new char[0]) != "")
                    {
                        state.ItemId = new t_BigID(new long?(Convert.ToInt64(invoiceRow["InvoiceNo"])));
                    }
                    if (invoiceRow["IsSpecial"] != DBNull.Value)
                    {
                        isSpecial.SetValueWithObject(invoiceRow["IsSpecial"]);
                    }
                    if (invoiceRow["IsCreateProcessSN"] != DBNull.Value)
                    {
                        state.IsVisible.SetValueWithObject(invoiceRow["IsCreateProcessSN"]);
                    }
                    descText.SetValueWithObject(invoiceRow["ItemNCodeName"]);
                    // InvoiceQty becomes both state.Index and QtyMultiplier. With no invoice row,
                    // both stay at the zero they were given above.
                    state.Index = Convert.ToInt32(invoiceRow["InvoiceQty"]);
                    QtyMultiplier.Value = new decimal?(Convert.ToDecimal(state.Index));
                    if (invoiceRow["ItemNCodeID"] != DBNull.Value)
                    {
                        itemNCodeID.SetValueWithObject(invoiceRow["ItemNCodeID"]);
                        bigIdTempRow.Value = itemNCodeID.Value;
                    }
                    // orderStatus feeds the status mapping applied just before the final save.
                    orderStatus.SetValueWithObject(Convert.ToByte(invoiceRow["OrderDetailEditStatus"]));
                    // When onlymd is false and the invoice has a positive factory series, the
                    // series-based calculation takes over completely. Nothing after this point
                    // runs, including the special-order check, and isisolateStatus is passed on as
                    // 0.
                    if (!onlymd)
                    {
                        doorStructHeaderID.SetValueWithObject(invoiceRow["BOMDoorStructHeaderID"]);
                        factorySeriesID.SetValueWithObject(invoiceRow["FactorySeriesID"]);
                        if (factorySeriesID.Value > 0L)
                        {
                            CalculateBomHeaderDetails(o, state.DetailId, state.User, ref invoiceDetailID, ref BOMHeaderID, ref modifyStatus, factorySeriesID, doorStructHeaderID, onlymd, 0, process);
                            return;
                        }
                    }
                }
            }
            #endregion

            #region 公式编号
            // isBusy and rowIds are reset on every call. They are filled only when the detail has
            // a material-class formula and the factory setting UseMaterialClassType equals "1".
            // Example: formula "12-7--x" splits into 12, 7 and x (the empty piece is dropped), and
            // rowIds becomes [12, 7] because x fails TryParse.
            isBusy = false;
            rowIds.Clear();
            t_Formula formula = default(t_Formula);
            mMMBOMHeaderCal.GetSMInvoiceDetailWPDoorInfo_MaterialClassTypeInfo(o, invoiceDetailID, ref formula);
            if (formula.Value != null && formula.Value != "")
            {
                string formulaText = formula.Value;
                t_nDesc settingName = new t_nDesc("UseMaterialClassType");
                t_nDesc settingValue = default(t_nDesc);
                mMMBOMHeaderCal.GetWPFactoryProductSetting(o, settingName, out settingValue);
                if (settingValue.Value == "1" && formulaText != "")
                {
                    isBusy = true;
                    string[] ids = formulaText.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < ids.Length; i++)
                    {
                        int id;
                        if (int.TryParse(ids[i], out id))
                        {
                            rowIds.Add(id);
                        }
                    }
                }
            }
            #endregion

            // A special order ends the whole call with an exception whose message asks for manual
            // calculation. Nothing has been saved at this point.
            if (isSpecial.Value == 1)
            {
                throw new Exception("特殊生产单需手工算料");
            }

            SpecialHeaderID.IsNullToZero();
            BOMHeaderID.IsNullToZero();
            orderStatus.IsNullToZero();
            // Without both a door header and a BOM header there is nothing to calculate, so the
            // method ends quietly.
            if (SpecialHeaderID.Value == 0L)
            {
                return;
            }
            if (BOMHeaderID.Value == 0L)
            {
                return;
            }

            ((IBLLInvoiceSN)GetBllObject(1013302)).VierfyIfCreateSN(o, invoiceDetailID, out isReCal);

            #region 获取算料表参数
            // Each parameter row appends to codeList, nameList and partIds at the same index.
            // ParmCodeContent also gives a row extra roles: 155 is the main door code, 160 the sub
            // door code, and 75 to 77 are formula parameters. Class 3 rows whose content lies
            // outside 100..104 are door-valued parameters, keyed by code.
            using (DataTable parmTable = (DataTable)InvokeGetBOMParmValue(mMMBOMHeaderCal, o, BOMHeaderID))
            {
                int count = parmTable.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    DataRow parmRow = parmTable.Rows[i];
                    string parmCode = (string)ToUpperText(parmRow["BOMParmCode"].ToString().TrimEnd(new char[0]));
                    int dbType = ToInt16(parmRow["DoorParmDBType"]);
                    string parmValue = parmRow["BOMDoorParmValue"].ToString().TrimEnd(new char[0]);
                    int content = parmRow["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(parmRow["ParmCodeContent"]);
                    int classID = parmRow["NCodeClassID"] == DBNull.Value ? 0 : Convert.ToInt32(parmRow["NCodeClassID"]);
                    codeList.Add((string)ToUpperText(parmCode));
                    nameList.Add(parmValue.TrimEnd(new char[0]));
                    partIds.Add(dbType);
                    // The 155, 160 and class-3 tests form one else-if chain, so a main or sub door
                    // code never also lands in doorParmRows. The 75..77 test stands apart and is
                    // checked for every row.
                    if (content == 155)
                    {
                        mainDoorCode.Value = parmValue;
                    }
                    else if (content == 160)
                    {
                        subDoorCode.Value = parmValue;
                    }
                    else if (classID == 3 && (content < 100 || content > 104))
                    {
                        // doorParmRows is keyed by the upper-cased code, and Dictionary.Add throws
                        // if the same code appears twice among class-3 rows.
                        doorParmRows.Add(parmCode, parmRow);
                    }
                    if (content == 75 || content == 76 || content == 77)
                    {
                        formulaRows.Add(parmRow);
                    }
                    // rowsById keeps the first row for each positive content; later rows with the
                    // same content are ignored.
                    if (content > 0 && !rowsById.ContainsKey(content))
                    {
                        rowsById.Add(content, parmRow);
                    }
                }
            }
            #endregion

            // The process table and the extra bomHeaderTable columns are set up before any door
            // calculation runs below.
            doorParmTable = (DataTable)InvokePTProductionProcessGetFew(mMMBOMHeaderCal, o, invoiceDetailID);
            AddBomHeaderColumns();

            #region 门算料
            // Each door calculation gets its own copies of the three lists, so entries added for
            // one door, such as TS_FH and TS_FW, stay out of partIds, codeList and nameList.
            List<int> doorPartIds = new List<int>();
            List<string> doorCodes = new List<string>();
            List<string> doorValues = new List<string>();
            doorPartIds.AddRange(partIds);
            doorCodes.AddRange(codeList);
            doorValues.AddRange(nameList);
            using (DataTable doorHeaderTable = (DataTable)InvokeGetBOMDoorHeader(mMMBOMHeaderCal, o, SpecialHeaderID))
            {
                if (doorHeaderTable.Rows.Count > 0)
                {
                    string headerType = doorHeaderTable.Rows[0]["BOMDoorHeaderType"] == DBNull.Value ? "0" : doorHeaderTable.Rows[0]["BOMDoorHeaderType"].ToString();
                    // For door header type "5", TS_FH and TS_FW are added with value "0" and part
                    // type 2 when the parameters do not already define them. Each is appended at
                    // the same index in all three lists.
                    if (headerType == "5")
                    {
                        if (!doorCodes.Contains("TS_FH"))
                        {
                            doorCodes.Add("TS_FH");
                            doorValues.Add("0");
                            doorPartIds.Add(2);
                        }
                        if (!doorCodes.Contains("TS_FW"))
                        {
                            doorCodes.Add("TS_FW");
                            doorValues.Add("0");
                            doorPartIds.Add(2);
                        }
                    }
                    state.ImageId.SetValueWithObject(doorHeaderTable.Rows[0]["SNProgramSQLID"]);
                }
            }
            // The header's own door is calculated with status 0. It is the only door call here
            // that receives the caller's process object.
            CalculateDoorBomHeader(o, state.DetailId, state.User, SpecialHeaderID, new t_Status(new byte?((byte)0)), recalculate, doorPartIds, doorCodes, doorValues, null, process);
            #endregion

            #region 明细门算料
            // Each textByLongId entry maps a detail id to an item code. When a door header exists
            // for that code, it is calculated with status 2.
            foreach (long detailKey in textByLongId.Keys)
            {
                string detailCode = textByLongId[detailKey];
                DataTable codeTable = (DataTable)InvokeGetBOMDoorHeaderByItem(mMMBOMHeaderCal, o, new t_nDesc(detailCode));
                if (codeTable.Rows.Count <= 0)
                {
                    continue;
                }
                // The first bomHeaderTable row with that BOMDetailID is removed, even when the
                // header found has no id. Its ItemAttrib1Value and ItemAttrib2Value become TS_FH
                // and TS_FW, unless those codes already exist. Example: values 2100 and 900 give
                // TS_FH "2100" and TS_FW "900"; with no matching row, both are "0".
                DataRow[] detailRows = bomHeaderTable.Select("BOMDetailID = " + detailKey);
                t_BigID detailHeaderID = default(t_BigID);
                detailHeaderID.SetValueWithObject(codeTable.Rows[0]["BOMDoorHeaderID"]);
                long height = 0L;
                long width = 0L;
                if (detailRows.Length != 0)
                {
                    if (detailRows[0]["ItemAttrib1Value"].ToString() != "")
                    {
                        height = Convert.ToInt64(detailRows[0]["ItemAttrib1Value"]);
                    }
                    if (detailRows[0]["ItemAttrib2Value"].ToString() != "")
                    {
                        width = Convert.ToInt64(detailRows[0]["ItemAttrib2Value"]);
                    }
                    bomHeaderTable.Rows.Remove(detailRows[0]);
                }
                if (!detailHeaderID.Value.HasValue)
                {
                    continue;
                }
                List<int> detailPartIds = new List<int>();
                List<string> detailCodes = new List<string>();
                List<string> detailValues = new List<string>();
                detailPartIds.AddRange(partIds);
                detailCodes.AddRange(codeList);
                detailValues.AddRange(nameList);
                if (!detailCodes.Contains("TS_FH"))
                {
                    detailCodes.Add("TS_FH");
                    detailValues.Add(height.ToString());
                    detailPartIds.Add(2);
                }
                if (!detailCodes.Contains("TS_FW"))
                {
                    detailCodes.Add("TS_FW");
                    detailValues.Add(width.ToString());
                    detailPartIds.Add(2);
                }
                CalculateDoorBomHeader(o, state.DetailId, state.User, detailHeaderID, new t_Status(new byte?((byte)2)), recalculate, detailPartIds, detailCodes, detailValues, null, default(t_Object));
            }
            #endregion

            // The sub door (content 160) is calculated with status 2 from a fresh copy of the
            // parameter lists, without TS_FH or TS_FW.
            if (subDoorCode.Value != "")
            {
                DataTable subTable = (DataTable)InvokeGetBOMDoorHeaderByItem(mMMBOMHeaderCal, o, subDoorCode);
                if (subTable.Rows.Count > 0)
                {
                    t_BigID subHeaderID = default(t_BigID);
                    subHeaderID.SetValueWithObject(subTable.Rows[0]["BOMDoorHeaderID"]);
                    if (subHeaderID.Value.HasValue)
                    {
                        List<int> subPartIds = new List<int>();
                        List<string> subCodes = new List<string>();
                        List<string> subValues = new List<string>();
                        subPartIds.AddRange(partIds);
                        subCodes.AddRange(codeList);
                        subValues.AddRange(nameList);
                        CalculateDoorBomHeader(o, state.DetailId, state.User, subHeaderID, new t_Status(new byte?((byte)2)), recalculate, subPartIds, subCodes, subValues, null, default(t_Object));
                    }
                }
            }

            // The main door (content 155) is calculated with status 1, again from a fresh copy of
            // the lists.
            if (mainDoorCode.Value != "")
            {
                DataTable mainTable = (DataTable)InvokeGetBOMDoorHeaderByItem(mMMBOMHeaderCal, o, mainDoorCode);
                if (mainTable.Rows.Count > 0)
                {
                    t_BigID mainHeaderID = default(t_BigID);
                    mainHeaderID.SetValueWithObject(mainTable.Rows[0]["BOMDoorHeaderID"]);
                    if (mainHeaderID.Value.HasValue)
                    {
                        List<int> mainPartIds = new List<int>();
                        List<string> mainCodes = new List<string>();
                        List<string> mainValues = new List<string>();
                        mainPartIds.AddRange(partIds);
                        mainCodes.AddRange(codeList);
                        mainValues.AddRange(nameList);
                        CalculateDoorBomHeader(o, state.DetailId, state.User, mainHeaderID, new t_Status(new byte?((byte)1)), recalculate, mainPartIds, mainCodes, mainValues, null, default(t_Object));
                    }
                }
            }

            #region 参数门算料
            // Door-valued parameters all share one copy of the lists across every call in this
            // loop. Rows are skipped when the value is blank, no door header matches it, or the
            // header id is zero or less.
            if (doorParmRows.Count > 0)
            {
                List<int> parmPartIds = new List<int>();
                List<string> parmCodes = new List<string>();
                List<string> parmValues = new List<string>();
                parmPartIds.AddRange(partIds);
                parmCodes.AddRange(codeList);
                parmValues.AddRange(nameList);
                foreach (KeyValuePair<string, DataRow> pair in doorParmRows)
                {
                    DataRow doorParmRow = pair.Value;
                    if (doorParmRow["BOMDoorParmValue"].ToString().TrimEnd(new char[0]) == "")
                    {
                        continue;
                    }
                    object contentCode = doorParmRow["ParmCodeContent"] == DBNull.Value ? "0" : TrimString(doorParmRow["ParmCodeContent"].ToString());
                    // Content 78 checks the TSFittingPackageCalType config. When that config is 1
                    // and the caller supplied a non-empty process table, this package is not
                    // calculated.
                    if (Equals(contentCode, "78"))
                    {
                        t_BigID calType;
                        t_SmallID configFlag;
                        mSBConfig.GetBigint(o, default(t_BigID), new t_Desc("TSFittingPackageCalType"), out calType, out configFlag);
                        calType.IsNullToZero();
                        if (state.IsSaved && calType.Value == 1L)
                        {
                            continue;
                        }
                    }
                    string doorCode = doorParmRow["BOMDoorParmValue"].ToString().TrimEnd(new char[0]);
                    DataTable doorTable = (DataTable)InvokeGetBOMDoorHeaderByItem(mMMBOMHeaderCal, o, new t_nDesc(doorCode));
                    if (doorTable.Rows.Count <= 0)
                    {
                        continue;
                    }
                    long doorHeaderKey = doorTable.Rows[0]["BOMDoorHeaderID"] == DBNull.Value ? 0L : Convert.ToInt64(doorTable.Rows[0]["BOMDoorHeaderID"]);
                    if (doorHeaderKey <= 0L)
                    {
                        continue;
                    }
                    CalculateDoorBomHeader(o, state.DetailId, state.User, new t_BigID(new long?(doorHeaderKey)), new t_Status(new byte?((byte)2)), recalculate, parmPartIds, parmCodes, parmValues, null, default(t_Object));
                }
            }
            #endregion

            #region 款式门算料
            // Rows of bomHeaderTable with a non-empty GTStyleValue name a style door. Each
            // matching header is calculated with status 4 and is handed the style row itself.
            if (bomHeaderTable != null)
            {
                List<int> stylePartIds = new List<int>();
                List<string> styleCodes = new List<string>();
                List<string> styleValues = new List<string>();
                stylePartIds.AddRange(partIds);
                styleCodes.AddRange(codeList);
                styleValues.AddRange(nameList);
                // Select returns a fixed array, so rows added to bomHeaderTable during this loop
                // are not visited.
                DataRow[] styleRows = bomHeaderTable.Select("isnull(GTStyleValue,'')<>''");
                for (int i = 0; i < styleRows.Length; i++)
                {
                    DataRow styleRow = styleRows[i];
                    string styleCode = styleRow["GTStyleValue"].ToString().TrimEnd(new char[0]);
                    DataTable styleTable = (DataTable)InvokeGetBOMDoorHeaderByItem(mMMBOMHeaderCal, o, new t_nDesc(styleCode));
                    if (styleTable.Rows.Count <= 0)
                    {
                        continue;
                    }
                    t_BigID styleHeaderID = default(t_BigID);
                    styleHeaderID.SetValueWithObject(styleTable.Rows[0]["BOMDoorHeaderID"]);
                    if (!styleHeaderID.Value.HasValue)
                    {
                        continue;
                    }
                    // Only existing H and W entries are overwritten, with the row's
                    // ItemAttrib1Value and ItemAttrib2Value; they are never added when absent.
                    // Because the lists are shared across iterations, a style row without a match
                    // keeps the previous row's values.
                    if (styleCodes.Contains("H"))
                    {
                        styleValues[styleCodes.IndexOf("H")] = styleRow["ItemAttrib1Value"].ToString();
                    }
                    if (styleCodes.Contains("W"))
                    {
                        styleValues[styleCodes.IndexOf("W")] = styleRow["ItemAttrib2Value"].ToString();
                    }
                    CalculateDoorBomHeader(o, state.DetailId, state.User, styleHeaderID, new t_Status(new byte?((byte)4)), recalculate, stylePartIds, styleCodes, styleValues, styleRow, default(t_Object));
                }
            }
            #endregion

            #region 按公式类型生成明细
            // detailView lists the header's stored parameter values. Its RowFilter is set to each
            // formula parameter's BOMDoorParmID before rows are copied into bomHeaderTable.
            DataView detailView = (DataView)GetDefaultView(InvokeMMBOMHeaderParmValueListGet(mMMBOMHeaderCal, o, BOMHeaderID));
            foreach (DataRow formulaRow in formulaRows)
            {
                string content = formulaRow["ParmCodeContent"].ToString().TrimEnd(new char[0]);
                long parmID = formulaRow["BOMDoorParmID"] == DBNull.Value ? 0L : Convert.ToInt64(formulaRow["BOMDoorParmID"]);
                // Content 75 copies the primary UOM and PureQty with formula type 2. It also sets
                // the amount to PureQty times Price, treating null as zero: 3 and 2.5 give 7.5.
                if (content == "75")
                {
                    detailView.RowFilter = "BOMDoorParmID=" + parmID;
                    if (detailView.Count <= 0)
                    {
                        continue;
                    }
                    foreach (DataRowView detailRow in detailView)
                    {
                        DataRow newRow = bomHeaderTable.NewRow();
                        newRow["BOMDoorFormulaType"] = 2;
                        newRow["Description"] = detailRow["Description"];
                        newRow["UOM"] = detailRow["UOM"];
                        newRow["ChildItemQty"] = detailRow["PureQty"];
                        newRow["ItemAttrib1Value"] = detailRow["ItemAttrib1"];
                        newRow["ItemAttrib2Value"] = detailRow["ItemAttrib2"];
                        newRow["ItemAttrib3Value"] = detailRow["ItemAttrib3"];
                        newRow["ItemAttrib4Value"] = detailRow["ItemAttrib4"];
                        newRow["ItemAttrib5Value"] = detailRow["ItemAttrib5"];
                        newRow["ItemAttrib6Value"] = detailRow["ItemAttrib6"];
                        newRow["ChildItemEvaluatePrice"] = detailRow["Price"];
                        newRow["ChildItemEvaluateAmount"] = (detailRow["PureQty"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(detailRow["PureQty"]))
                            * (detailRow["Price"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(detailRow["Price"]));
                        newRow["ChildItemNCodeID"] = detailRow["NCodeItemID"];
                        newRow["BOMDoorStructID"] = detailRow["BOMDoorStructID"];
                        // DetailIndex is one more than the current row count, so appended rows
                        // continue the numbering after the rows already present.
                        newRow["DetailIndex"] = bomHeaderTable.Rows.Count + 1;
                        bomHeaderTable.Rows.Add(newRow);
                    }
                }
                else if (content == "76")
                {
                    detailView.RowFilter = "BOMDoorParmID=" + parmID;
                    if (detailView.Count <= 0)
                    {
                        continue;
                    }
                    foreach (DataRowView detailRow in detailView)
                    {
                        DataRow newRow = bomHeaderTable.NewRow();
                        newRow["BOMDoorFormulaType"] = 0;
                        newRow["Description"] = detailRow["Description"];
                        newRow["UOM"] = detailRow["SndUOM"];
                        newRow["ChildItemQty"] = detailRow["SndPureQty"];
                        newRow["ItemAttrib1Value"] = detailRow["ItemAttrib1"];
                        newRow["ItemAttrib2Value"] = detailRow["ItemAttrib2"];
                        newRow["ItemAttrib3Value"] = detailRow["ItemAttrib3"];
                        newRow["ItemAttrib4Value"] = detailRow["ItemAttrib4"];
                        newRow["ItemAttrib5Value"] = detailRow["ItemAttrib5"];
                        newRow["ItemAttrib6Value"] = detailRow["ItemAttrib6"];
                        newRow["ChildItemEvaluatePrice"] = detailRow["Price"];
                        newRow["ChildItemNCodeID"] = detailRow["NCodeItemID"];
                        newRow["BOMDoorStructID"] = detailRow["BOMDoorStructID"];
                        newRow["DetailIndex"] = bomHeaderTable.Rows.Count + 1;
                        bomHeaderTable.Rows.Add(newRow);
                    }
                }
                else if (content == "77")
                {
                    detailView.RowFilter = "BOMDoorParmID=" + parmID;
                    if (detailView.Count > 0)
                    {
                        foreach (DataRowView detailRow in detailView)
                        {
                            DataRow newRow = bomHeaderTable.NewRow();
                            newRow["BOMDoorFormulaType"] = 1;
                            newRow["Description"] = detailRow["Description"];
                            newRow["UOM"] = detailRow["SndUOM"];
                            newRow["ChildItemQty"] = detailRow["SndPureQty"];
                            newRow["ItemAttrib1Value"] = detailRow["ItemAttrib1"];
                            newRow["ItemAttrib2Value"] = detailRow["ItemAttrib2"];
                            newRow["ItemAttrib3Value"] = detailRow["ItemAttrib3"];
                            newRow["ItemAttrib4Value"] = detailRow["ItemAttrib4"];
                            newRow["ItemAttrib5Value"] = detailRow["ItemAttrib5"];
                            newRow["ItemAttrib6Value"] = detailRow["ItemAttrib6"];
                            newRow["ChildItemEvaluatePrice"] = detailRow["Price"];
                            newRow["ChildItemNCodeID"] = detailRow["NCodeItemID"];
                            newRow["BOMDoorStructID"] = detailRow["BOMDoorStructID"];
                            newRow["DetailIndex"] = bomHeaderTable.Rows.Count + 1;
                            bomHeaderTable.Rows.Add(newRow);
                        }
                    }
                }
            }
            #endregion

            // Recalculation saves bomHeaderTable directly and returns, skipping the serial-number
            // refresh, the status mapping and ExecuteSave. FillBomHeaderTable runs first only when
            // a non-empty process table was supplied.
            if (recalculate)
            {
                if (state.IsSaved)
                {
                    FillBomHeaderTable(o, ref bomHeaderTable);
                }
                SaveBomHeaderTable(o, bomHeaderTable);
                return;
            }

            #region 保存算料结果
            // The same seven zero-initialised id fields are passed twice, in the same order, to
            // the default serial-number update for this item and invoice detail.
            InvokeModifyDefaultSN(mBLLSMInvoiceDetailSN, o, state.ItemId, invoiceDetailID, factorySeriesId, bomHeaderId, bomDoorId, sessionId, detailId, parentId, lineId,
                factorySeriesId, bomHeaderId, bomDoorId, sessionId, detailId, parentId, lineId);
            // ExecuteSave reads these values. RecordId and ParentId take the header and invoice
            // detail ids as resolved above.
            state.RecordId = new t_BigID(BOMHeaderID.Value);
            state.ParentId = new t_BigID(invoiceDetailID.Value);
            state.Status = new t_Status(modifyStatus.Value);
            state.NewStatus = new t_Status(orderStatus.Value);
            // Order status maps 0 to 2, 1 to 3, 2 to 0 and 3 to 1; any other value passes through
            // unchanged. The second pair of tests reads orderStatus, not NewStatus, so 0 becomes 2
            // and stays 2 instead of turning back into 0.
            if (orderStatus.Value == 0)
            {
                state.NewStatus.SetValueWithObject(2);
            }
            else if (orderStatus.Value == 1)
            {
                state.NewStatus.SetValueWithObject(3);
            }
            if (orderStatus.Value == 2)
            {
                state.NewStatus.SetValueWithObject(0);
            }
            else if (orderStatus.Value == 3)
            {
                state.NewStatus.SetValueWithObject(1);
            }

            // ExecuteSave is handed to InvokeExecInTrans as the delegate to run. Every state value
            // it reads is set before this call.
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate method = new ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate(state.ExecuteSave);
            InvokeExecInTrans(o, method);
            #endregion
        }
    }
}

/*
 * Turns door formula data into rows of a shared BOM result table, and provides small helpers for
 * the rest of the header calculation. FillBomDoorFormulaTable packs the caller's parameter lists
 * into a table and has the window-header business object generate the formulas. It then makes sure
 * the result table has its extra columns and copies each formula row across, setting aside rows of
 * one struct type in a separate table. SetDoorItemFormulas adds one row built from a door record
 * and bill settings, and ParseItemCodeSegments splits an item code around its B or A marker. The
 * static members create data-access objects as plain objects and wrap casts, conversions and
 * enumeration for callers holding untyped values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

using ZENROVIO.DALFactoryMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 结构计算头档
    /// </summary>
    public partial class BLLMMBOMHeaderCal : BLLObjectBase, IBLLMMBOMHeaderCal
    {
        /// <summary>
        /// Appends one result row per formula row from the generated door formulas and fills the
        /// two output tables. dtResult must already hold the base columns this method writes but
        /// never adds: ChildItemNCodeID, the six ItemAttribNFormula columns, ChildItemQtyFormula,
        /// BOMDoorFormulaType, Description, DoorIncisionFormula, DetailIndex, InStallDirection and
        /// BOMDoorStructID. Without them DataRow assignment throws ArgumentException. snData is
        /// replaced on the caller's object, and specialDoorData is always a new table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillBomDoorFormulaTable(DALExecuteArgs args, ref DataTable dtResult, t_BigID invoiceDetailID, t_BigID itemID, t_Desc singleNumName, t_Table parmTable1, t_Table parmTable2, t_Table parmTable3,
            t_Table parmTable4, t_nDesc itemCode, List<string> parmCodes, List<int> parmDBTypes, List<string> parmValues, bool calcFlag, Dictionary<string, string> stringParms, Dictionary<string, int> intParms,
            t_Table extraTable, ref t_Table snData, out System.Data.DataTable specialDoorData)
        {
            t_Table formulaData = new t_Table();
            specialDoorData = new System.Data.DataTable(); //特殊的门型
            // The business object is fetched by numeric ID through BLLHelper and cast to
            // IBLLWPWindowHeader, so a wrong registration fails here with InvalidCastException.
            IBLLWP.IBLLWPWindowHeader windowHeader = (IBLLWP.IBLLWPWindowHeader)BLLHelper.RaiseGetBLLObjectEvent(1231611);
            DataTable doorInfo = mMMBOMHeaderCal.GetSMInvoiceDetailWPDoorInfo(args, invoiceDetailID);
            // The three parallel lists become one table, because the formula generator takes
            // parameters as a t_Table rather than as lists.
            DataTable parmTable = new DataTable();
            parmTable.Columns.Add("BOMParmCode", typeof(string));
            parmTable.Columns.Add("DoorParmDBType", typeof(int));
            parmTable.Columns.Add("BOMParmValue", typeof(string));
            // The count comes from parmCodes only, so parmDBTypes and parmValues must have at
            // least as many entries or indexing throws ArgumentOutOfRangeException.
            int parmCount = parmCodes.Count;
            for (int i = 0; i < parmCount; i++)
            {
                DataRow parmRow = parmTable.NewRow();
                parmRow["BOMParmCode"] = parmCodes[i];
                parmRow["DoorParmDBType"] = parmDBTypes[i];
                parmRow["BOMParmValue"] = parmValues[i];
                parmTable.Rows.Add(parmRow);
            }
            t_BigID doorKeyID1 = new t_BigID(), doorKeyID2 = new t_BigID(), doorKeyID3 = new t_BigID();
            // The bool flag is carried as t_Bool holding 1 or 0.
            t_Bool tbFlag = new t_Bool(calcFlag ? 1 : 0);
            // Fills the three door keys by ref from the item ID. They are created empty first so
            // the call always has instances to write into.
            mMMBOMHeaderCal.GetBOMDoorByItemID(args, itemID, ref doorKeyID1, ref doorKeyID2, ref doorKeyID3);
            Dictionary<string, object> formulaValues = new Dictionary<string, object>();
            Dictionary<string, System.Data.DataTable> formulaTables;
            Dictionary<string, object> formulaExtras;
            windowHeader.WPWindowHeader_GenCommonFormula(args, doorKeyID3, doorKeyID2, itemCode, parmTable1, parmTable4, parmTable2, parmTable3, new t_Table(parmTable), new t_Table(doorInfo), tbFlag, intParms, stringParms, extraTable, ref formulaValues, out formulaTables, out formulaExtras);
            // When the generator returns no FormulaData entry, an empty table is used, so the copy
            // loop below simply runs zero times.
            if (formulaTables.ContainsKey("FormulaData"))
                formulaData.Value = formulaTables["FormulaData"];
            else
                formulaData.Value = new System.Data.DataTable();
            // snData is passed by ref, so its Value swap is seen by the caller. It becomes an
            // empty table when no SNData is returned.
            if (formulaTables.ContainsKey("SNData"))
                snData.Value = formulaTables["SNData"];
            else
                snData.Value = new System.Data.DataTable();

            // Each column is added only when absent, so the same dtResult can pass through this
            // method several times without a DuplicateNameException.
            if (!dtResult.Columns.Contains("BOMDoorShapeIndexName"))
                dtResult.Columns.Add("BOMDoorShapeIndexName", typeof(string));
            if (!dtResult.Columns.Contains("GlassInstallType"))
                dtResult.Columns.Add("GlassInstallType", typeof(int));
            if (!dtResult.Columns.Contains("GlassSpaceWidth"))
                dtResult.Columns.Add("GlassSpaceWidth", typeof(int));
            if (!dtResult.Columns.Contains("SpecialType"))
                dtResult.Columns.Add("SpecialType", typeof(int));
            if (!dtResult.Columns.Contains("ChildAItemNCodeID"))
                dtResult.Columns.Add("ChildAItemNCodeID", typeof(long));
            if (!dtResult.Columns.Contains("ChildBItemNCodeID"))
                dtResult.Columns.Add("ChildBItemNCodeID", typeof(long));
            if (!dtResult.Columns.Contains("ChildAItemColor"))
                dtResult.Columns.Add("ChildAItemColor", typeof(string));
            if (!dtResult.Columns.Contains("ChildBItemColor"))
                dtResult.Columns.Add("ChildBItemColor", typeof(string));
            //新增字段：件号
            if (!dtResult.Columns.Contains("SingleNumName"))
                dtResult.Columns.Add("SingleNumName", typeof(string));
            if (!dtResult.Columns.Contains("MaterialClassType"))
                dtResult.Columns.Add("MaterialClassType", typeof(int));
            if (!dtResult.Columns.Contains("FormulaW"))
                dtResult.Columns.Add("FormulaW", typeof(string));
            if (!dtResult.Columns.Contains("FormulaWText"))
                dtResult.Columns.Add("FormulaWText", typeof(string));
            if (!dtResult.Columns.Contains("FormulaWValueText"))
                dtResult.Columns.Add("FormulaWValueText", typeof(string));
            if (!dtResult.Columns.Contains("FormulaWValue"))
                dtResult.Columns.Add("FormulaWValue", typeof(string));
            if (!dtResult.Columns.Contains("FormulaH"))
                dtResult.Columns.Add("FormulaH", typeof(string));
            if (!dtResult.Columns.Contains("FormulaHText"))
                dtResult.Columns.Add("FormulaHText", typeof(string));
            if (!dtResult.Columns.Contains("FormulaHValueText"))
                dtResult.Columns.Add("FormulaHValueText", typeof(string));
            if (!dtResult.Columns.Contains("FormulaHValue"))
                dtResult.Columns.Add("FormulaHValue", typeof(string));
            if (!dtResult.Columns.Contains("UnitProgramCustomID"))
                dtResult.Columns.Add("UnitProgramCustomID", typeof(Int32));  //构件程序ID
            if (!dtResult.Columns.Contains("UnitProgramCustomName"))
                dtResult.Columns.Add("UnitProgramCustomName", typeof(string));  //构件程序名称
            if (!dtResult.Columns.Contains("NotMerge"))
                dtResult.Columns.Add("NotMerge", typeof(bool));  //不合并计算
            if (!dtResult.Columns.Contains("SeriesMaterialName"))
                dtResult.Columns.Add("SeriesMaterialName", typeof(string));  //材料系列名称
            if (!dtResult.Columns.Contains("IsArcMaterial"))
                dtResult.Columns.Add("IsArcMaterial", typeof(bool));  //是否弧形材料

            // Clone copies the schema without rows, so ImportRow below can take formula rows with
            // every column intact.
            specialDoorData = formulaData.Value.Clone();
            // Formula rows are copied in source order. Only rows that reach dtResult.Rows.Add
            // become part of the result, and a NewRow left unadded is discarded.
            foreach (DataRow formulaRow in formulaData.Value.Rows)
            {
                DataRow newRow = dtResult.NewRow();
                newRow["ChildItemNCodeID"] = formulaRow["ChildItemNCodeID"];
                newRow["ItemAttrib1Formula"] = formulaRow["ItemAttrib1Formula"].ToString();
                newRow["ItemAttrib2Formula"] = formulaRow["ItemAttrib2Formula"].ToString();
                newRow["ItemAttrib3Formula"] = formulaRow["ItemAttrib3Formula"].ToString();
                newRow["ItemAttrib4Formula"] = formulaRow["ItemAttrib4Formula"].ToString();
                newRow["ItemAttrib5Formula"] = formulaRow["ItemAttrib5Formula"].ToString();
                newRow["ItemAttrib6Formula"] = formulaRow["ItemAttrib6Formula"].ToString();
                newRow["ChildItemQtyFormula"] = formulaRow["NeedQtyFormula"].ToString();
                newRow["FormulaW"] = formulaRow["FormulaW"];
                newRow["FormulaWText"] = formulaRow["FormulaWText"];
                newRow["FormulaWValueText"] = formulaRow["FormulaWValueText"];
                newRow["FormulaWValue"] = formulaRow["FormulaWValue"];
                newRow["FormulaH"] = formulaRow["FormulaH"];
                newRow["FormulaHText"] = formulaRow["FormulaHText"];
                newRow["FormulaHValueText"] = formulaRow["FormulaHValueText"];
                newRow["FormulaHValue"] = formulaRow["FormulaHValue"];
                newRow["UnitProgramCustomID"] = formulaRow["UnitProgramCustomID"];
                newRow["UnitProgramCustomName"] = formulaRow["UnitProgramCustomName"];
                newRow["SeriesMaterialName"] = formulaRow["SeriesMaterialName"]; //材料系列名称
                newRow["SingleNumName"] = singleNumName.Value;  //门件号
                if (formulaRow["IsLockRate"] != DBNull.Value)
                    Convert.ToBoolean(formulaRow["IsLockRate"]);

                //本层的公式类型 0 为面域产品中 1为构件  2为材料 3 为发泡面积
                newRow["BOMDoorFormulaType"] = Convert.ToInt16(formulaRow["UnitFormulaType"]);
                // A DBNull struct type counts as 0, so it never matches the special value below.
                int doorStructType = formulaRow["BOMDoorStructType"] == DBNull.Value ? 0 : Convert.ToInt32(formulaRow["BOMDoorStructType"]);
                //特殊门型的特殊流程。
                if (doorStructType == 234)
                    specialDoorData.ImportRow(formulaRow);
                // The series name and description are joined with a dash only when both are
                // non-empty. For example "Alu" and "Frame" give "Alu-Frame", while "Alu" and ""
                // give just "Alu".
                string description;
                if (formulaRow["Description"].ToString() != "" && formulaRow["SeriesMaterialName"].ToString() != "")
                    description = formulaRow["SeriesMaterialName"].ToString() + "-" + formulaRow["Description"].ToString();
                else
                    description = formulaRow["SeriesMaterialName"].ToString() + formulaRow["Description"].ToString();

                // Convert.ToInt16 throws InvalidCastException on DBNull, so every formula row
                // needs a UnitFormulaType. Values other than 0 to 3 leave Description unset.
                switch (Convert.ToInt16(formulaRow["UnitFormulaType"]))
                {
                    case 0:     //子门                   
                        newRow["Description"] = description;
                        break;
                    case 1:     //结构                   
                        newRow["Description"] = formulaRow["Description"].ToString();
                        break;
                    case 2:     //材料    - 2010-07-30 材料也使用
                        newRow["Description"] = formulaRow["Description"].ToString();
                        break;
                    // Type 3 rows skip Add, yet a 234 struct row of this type was already imported
                    // into specialDoorData above.
                    case 3:     //发泡面积  
                        continue;   //该步骤，如果遇到下个计算块不会进行，这里直接跳过
                }
                newRow["DoorIncisionFormula"] = formulaRow["CutAngleFormula"];
                //序号
                newRow["DetailIndex"] = formulaRow["DetailIndex"];
                //安装方向
                string direction = "";
                // HorizontalType 0 maps to 横 and any other value to 竖. A DBNull value leaves the
                // direction as an empty string.
                if (formulaRow["HorizontalType"] != DBNull.Value)
                    direction = Convert.ToInt16(formulaRow["HorizontalType"]) == 0 ? "横" : "竖";
                newRow["InStallDirection"] = direction;
                // The struct ID is read from BOMDoorStructNCodeID in the formula row and stored
                // under the shorter result column name.
                newRow["BOMDoorStructID"] = formulaRow["BOMDoorStructNCodeID"];

                //子门开合方向
                newRow["BOMDoorShapeIndexName"] = formulaRow["LeafName"];

                //玻璃安装方式
                newRow["GlassInstallType"] = formulaRow["GlassInstallType"];
                //玻璃间隔宽度
                newRow["GlassSpaceWidth"] = formulaRow["GlassSpaceWidth"];
                //特殊类型
                newRow["SpecialType"] = formulaRow["SpecialType"];
                //新增字段：材料分类类型
                newRow["MaterialClassType"] = formulaRow["MaterialClassType"];
                //新增字段：不合并计算 2012-04-23
                if (formulaRow.Table.Columns.Contains("NotMerge"))
                    newRow["NotMerge"] = formulaRow["NotMerge"];
                //新增字段：是否弧形材料
                if (formulaRow.Table.Columns.Contains("IsArcMaterial"))
                    newRow["IsArcMaterial"] = formulaRow["IsArcMaterial"];

                // Add happens last, so a conversion exception earlier in the iteration leaves that
                // row out of dtResult.
                dtResult.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Adds exactly one type-0 row with quantity 1 for a door record. Width and height decide
        /// both the first attribute and the direction: an empty SizeW means SizeH is used and the
        /// direction is 竖, otherwise SizeW and 横. Only SingleNumName is added here if missing, so
        /// dtResult needs its other columns already.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDoorItemFormulas(DALExecuteArgs args, ref DataTable dtResult, DataRow doorRow, DataTable dtBillSetting)
        {
            if (!dtResult.Columns.Contains("SingleNumName"))
                dtResult.Columns.Add("SingleNumName", typeof(string));

            DataRow newRow = dtResult.NewRow();
            if (doorRow["SizeW"].ToString() == "")
                newRow["ItemAttrib1Formula"] = doorRow["SizeH"].ToString();
            else
                newRow["ItemAttrib1Formula"] = doorRow["SizeW"].ToString();

            // Only the first WPC_ALL setting is used, wrapped in single quotes. With no match
            // ItemAttrib4Formula stays DBNull.
            DataRow[] settingRows = dtBillSetting.Select("BillSettingCode = 'WPC_ALL'");
            if (settingRows.Length != 0)
                newRow["ItemAttrib4Formula"] = "'" + settingRows[0]["BillSettingValue"].ToString() + "'";

            newRow["ChildItemQtyFormula"] = 1;
            newRow["BOMDoorFormulaType"] = 0;
            // The angle is wrapped in single quotes the same way as the WPC_ALL value.
            newRow["DoorIncisionFormula"] = "'" + doorRow["Angle"] + "'";
            //安装方向
            newRow["InStallDirection"] = doorRow["SizeW"].ToString() == "" ? "竖" : "横";
            newRow["SingleNumName"] = doorRow["ConnectFrameComboName"];

            t_ID structType = new t_ID(doorRow["StructType"]);
            t_BigID doorStructID = new t_BigID();
            // The struct type from the door record is resolved to a door struct ID through the
            // header-cal data access.
            mMMBOMHeaderCal.GetBOMDoorStructNCodeIDByStructType(args, structType, out doorStructID);
            newRow["BOMDoorStructID"] = doorStructID.Value;

            t_BigID materialItemID = new t_BigID();
            // ChildItemNCodeID is set only when the material lookup yields a value, otherwise it
            // stays DBNull.
            mMMBOMHeaderCal.WPFactorySeriesMaterial_GetItem(args, new t_BigID(doorRow["StructMaterialID"]), out materialItemID);
            long? materialItemValue = materialItemID.Value;
            if (materialItemValue.HasValue)
                newRow["ChildItemNCodeID"] = materialItemID.Value;

            dtResult.Rows.Add(newRow);
        }

        /// <summary>
        /// Fills the four outputs only when every check passes; any early return leaves all four
        /// empty. The item ID must have a value, the code must be non-null and contain both "A" and
        /// "B", the item must exist, and its MS and MB IDs must both be present. A B marker past
        /// index 1 takes priority over A. For example, if StringIndexOf gives 5 for B, codeBefore
        /// gets SubstringRange(code, 1, 4) and codeAfter gets SubstringRange(code, 6, length minus
        /// 6).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParseItemCodeSegments(DALExecuteArgs args, t_BigID itemID, t_nDesc itemCode, out t_BigID msItemID, out t_BigID mbItemID, out t_nDesc codeBefore, out t_nDesc codeAfter)
        {
            // Outputs are created before any check, so callers always receive non-null wrappers.
            msItemID = new t_BigID();
            mbItemID = new t_BigID();
            codeBefore = new t_nDesc();
            codeAfter = new t_nDesc();

            long? checkID = itemID.Value;
            if (!checkID.HasValue)
                return;
            if (itemCode.Value == null)
                return;
            if (!StringContains(itemCode.Value, "A"))
                return;
            if (!StringContains(itemCode.Value, "B"))
                return;

            // InvokeGetItemBase returns an untyped object, cast here to DataTable. Only the first
            // row is read.
            DataTable itemTable = (DataTable)InvokeGetItemBase(mMMItemBase, args, itemID);
            if (itemTable.Rows.Count <= 0)
                return;
            DataRow itemRow = itemTable.Rows[0];
            t_BigID msID = new t_BigID(itemRow["MSItemNCodeID"]);
            t_BigID mbID = new t_BigID(itemRow["MBItemNCodeID"]);

            checkID = msID.Value;
            if (!checkID.HasValue)
                return;
            checkID = mbID.Value;
            if (!checkID.HasValue)
                return;

            // The IDs are copied only after both have been confirmed, so the outputs never hold
            // one ID without the other.
            msItemID.Value = msID.Value;
            mbItemID.Value = mbID.Value;

            int indexB = StringIndexOf(itemCode.Value, "B");
            if (indexB > 1)
            {
                codeBefore.Value = (string)SubstringRange(itemCode.Value, 1, indexB - 1);
                codeAfter.Value = (string)SubstringRange(itemCode.Value, indexB + 1, StringLength(itemCode.Value) - indexB - 1);
                return;
            }

            // The A marker is tried only when the B index is 1 or less. An A index of 1 or less
            // leaves both code parts empty while the two IDs stay set.
            int indexA = StringIndexOf(itemCode.Value, "A");
            if (indexA <= 1)
                return;
            codeBefore.Value = (string)SubstringRange(itemCode.Value, 1, indexA - 1);
            codeAfter.Value = (string)SubstringRange(itemCode.Value, indexA + 1, StringLength(itemCode.Value) - indexA - 1);
        }

        public void GetPriceParm4Cal(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID,
    ref List<string> listFixationParmCode, ref List<string> listFixationParmValue, ref List<int> listFixationDBType, ref List<string> lstCodeInDoorComputePrice)
        {
        }

        /// <summary>
        /// Runs once before the type is first used and sets both shared static strings to empty.
        /// </summary>
        static BLLMMBOMHeaderCal()
        {
            strSNSavedecimals = "";
            strSNSaveDecimalType = "";
        }

        /// <summary>
        /// The creators return DAL instances as object, so callers cast them to the expected
        /// interface, as the Invoke helpers below do for IDALMMBOMHeaderCal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
internal static object CreateBomHeaderCalDal()
{
return DataOpeartion.CreateMMBOMHeaderCal();
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object CreateInvoiceDetailDal()
{
return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetail();
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object CreateBomDoorHeaderParmDal()
{
return DataOpeartion.CreateMMBOMDoorHeaderParm();
}

/// <summary>
/// Passes the ID straight to BLLHelper.RaiseGetBLLObjectEvent and returns whatever object the event
/// supplies.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetBllObject(int bllObjectID)
{
return BLLHelper.RaiseGetBLLObjectEvent(bllObjectID);
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object CreateBomDoorSnFormulaDal()
{
return DataOpeartion.CreateMMBOMDoorSNFormula();
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object CreateBomDoorParmDal()
{
return DataOpeartion.CreateMMBOMDoorParm();
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object CreateInvoiceHeaderDal()
{
return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceHeader();
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object CreateItemBaseDal()
{
return DataOpeartion.CreateDALMMItemBase();
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object CreateInvoiceDetailSubject4SnDal()
{
return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailWPSubject4SN();
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool IsAlwaysTrue()
{
return true;
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool IsAlwaysFalse()
{
return false;
}

/// <summary>
/// Each Invoke helper casts both dal and args. Passing a non-matching object throws
/// InvalidCastException rather than returning null.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object InvokeGetProjectSeries(object dal, object args, t_BigID id)
{
return ((IDALMMBOMHeaderCal)dal).GetSMInvoiceDetailProjectSeries((DALExecuteArgs)args, id);
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object InvokeGetInvoiceDetail(object dal, object args, t_BigID id)
{
return ((IDALMMBOMHeaderCal)dal).GetSMInvoiceDetail((DALExecuteArgs)args, id);
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetRows(object table)
{
return ((DataTable)table).Rows;
}

/// <summary>
/// Casting to InternalDataCollectionBase lets one helper count both DataRowCollection and
/// DataColumnCollection.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static int GetCount(object collection)
{
return ((InternalDataCollectionBase)collection).Count;
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetRowAt(object rows, int index)
{
return ((DataRowCollection)rows)[index];
}

/// <summary>
/// The column name must be a string, otherwise the cast throws. An unknown name throws
/// ArgumentException from DataRow.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetColumnValue(object row, object columnName)
{
return ((DataRow)row)[(string)columnName];
}

/// <summary>
/// A null target or one not implementing IDisposable throws here instead of being ignored.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void DisposeObject(object target)
{
((IDisposable)target).Dispose();
}

/// <summary>
/// Used with MoveNextItem and GetCurrentItem: MoveNextItem must return true before GetCurrentItem
/// is read, as IEnumerator requires.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetEnumeratorOf(object collection)
{
return ((InternalDataCollectionBase)collection).GetEnumerator();
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetCurrentItem(object enumerator)
{
return ((IEnumerator)enumerator).Current;
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool MoveNextItem(object enumerator)
{
return ((IEnumerator)enumerator).MoveNext();
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool VerifyExistsDoorDetailCustomer(object dal, object args, t_BigID id)
{
return ((IDALMMBOMHeaderCal)dal).VerifyExistsMMBOMDoorDetailCustomer((DALExecuteArgs)args, id);
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetLoginName(object args)
{
return ((DALExecuteArgs)args).LoginName;
}

/// <summary>
/// Convert.ToByte throws OverflowException outside 0 to 255, so 256 or -1 fail.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static byte ToByteValue(int value)
{
return Convert.ToByte(value);
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static object InvokeGetBomHeader(object dal, object args, t_BigID id)
{
return ((IDALMMBOMHeaderCal)dal).GetBOMHeader((DALExecuteArgs)args, id);
}

/// <summary>
/// With a null or empty character array, String.TrimEnd removes trailing white space instead.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object TrimEndChars(object text, object trimChars)
{
return ((string)text).TrimEnd((char[])trimChars);
}

/// <summary>
/// Compares string values ordinally after the casts, and two nulls count as equal.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool IsStringNotEqual(object left, object right)
{
return (string)left != (string)right;
}

/// <summary>
/// Convert returns 0 for a null reference but throws InvalidCastException for DBNull, so database
/// nulls must be checked first.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static long ToInt64Value(object value)
{
return Convert.ToInt64(value);
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static int ToInt32Value(object value)
{
return Convert.ToInt32(value);
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal static byte ToByteFromObject(object value)
{
return Convert.ToByte(value);
}

/// <summary>
/// Returns whatever VerifyIfReCalculate reports for the given ID through the header-cal data
/// access.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool NeedsRecalculation(object dal, object args, t_BigID id)
{
return ((IDALMMBOMHeaderCal)dal).VerifyIfReCalculate((DALExecuteArgs)args, id);
}
    }
}

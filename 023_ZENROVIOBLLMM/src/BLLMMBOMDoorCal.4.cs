/*
 * Builds the BOM door detail rows used for calculation for one item. It looks up the door and
 * formula IDs for the item, collects every stored door parameter with its fixed value, and has the
 * window header formula generator turn these into formula rows. Each formula row becomes one
 * detail row, with names resolved by NCode ID and the width/height formula columns copied when
 * present. Rows that carry a structure ID go to a RowBatchProcessor while the method polls the
 * shared IndexStack until it is empty. Errors gathered in the shared Exceptions collection are
 * thrown as one message; otherwise a table holding only those rows is returned.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections;
using ZENROVIO.IBLLMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.Contants;
using BatchProcessing;


namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMDoorCal : BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMBOMDoorCal
    {
        //加载用于计算的BOM结构行(根据明细ID)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataTable BuildBomDoorTable(DALExecuteArgs o, t_BigID headerID, t_nUser user, t_BigID itemID, DataTable table1, DataTable table2, DataTable table3, DataTable table4, DataTable table5, string parmString)
        {
            t_BigID bomDoorID = default(t_BigID);
            // detailTable starts from the door detail schema. The columns it lacks are added
            // further down, before any row is filled.
            DataTable detailTable = (DataTable)GetDoorDetailSchema(mMMBOMDoorCal, o);
            t_Table formulaData = default(t_Table);
            IDALMMBOMHeaderCal headerCal = (IDALMMBOMHeaderCal)CreateBOMHeaderCalDAL();
            IBLLWPWindowHeader windowHeader = (IBLLWPWindowHeader)GetBLLObject(1231611);
            t_BigID formulaDetailID = default(t_BigID);
            t_BigID formulaHeaderID = default(t_BigID);
            // The three IDs arrive through ref. bomDoorID selects the fixed parameter values, and
            // the formula header and detail IDs select the formulas generated below.
            headerCal.GetBOMDoorByItemID(o, itemID, ref bomDoorID, ref formulaDetailID, ref formulaHeaderID);

            // The first three lists run in parallel: index i in parmCodes, parmValues and
            // parmDBTypes describes one parameter. Every Add must touch all three together, or the
            // indexes drift apart and values land on the wrong code.
            List<int> parmDBTypes = new List<int>();
            List<string> parmCodes = new List<string>();
            List<string> parmValues = new List<string>();
            List<string> doorParmCodes = new List<string>();

            DataTable allParms = (DataTable)GetAllParms(mMMBOMDoorParm, o);
            try
            {
                IEnumerator parmEnumerator = (IEnumerator)GetCollectionEnumerator(GetRows(allParms));
                try
                {
                    while (AdvanceEnumerator(parmEnumerator))
                    {
                        DataRow parmRow = (DataRow)GetCurrent(parmEnumerator);
                        // Codes pass through TrimEndChars and ToUpperString here and again for the
                        // fixation rows. The same treatment on both sides lets the case-sensitive
                        // List.Contains and IndexOf lookups below match.
                        int dbType = ToShort(GetRowValue(parmRow, "DoorParmDBType"));
                        string code = (string)ToUpperString(TrimEndChars(GetRowValue(parmRow, "BOMParmCode").ToString(), new char[0]));
                        parmCodes.Add((string)ToUpperString(code));
                        // Every value starts as an empty string, so a parameter with no fixed
                        // value reaches the formula generator as "".
                        parmValues.Add("");
                        parmDBTypes.Add(dbType);
                        // doorParmCodes receives the same codes as parmCodes. It is not extended
                        // with the parmString pairs below, so it lists only the stored door
                        // parameters while parmCodes may grow.
                        doorParmCodes.Add((string)ToUpperString(TrimEndChars(GetRowValue(parmRow, "BOMParmCode").ToString(), new char[0])));
                    }
                }
                finally
                {
                    // The enumerator and allParms are released in finally blocks, so an exception
                    // while reading the rows still releases both.
                    IDisposable disposable = (object)parmEnumerator as IDisposable;
                    if (disposable != null)
                    {
                        DisposeObject(disposable);
                    }
                }
            }
            finally
            {
                if (allParms != null)
                {
                    DisposeObject(allParms);
                }
            }

            // Fixed values for this door replace the blanks by matching code. A code not in the
            // parameter list is ignored, and a code that repeats leaves the later row's value.
            // Example: parmCodes [H, W] and a fixation row W=900 give parmValues ["", "900"].
            DataTable fixationParms = (DataTable)GetFixationParm2(mMMBOMDoorCal, o, bomDoorID);
            try
            {
                int fixationCount = GetCollectionCount(GetRows(fixationParms));
                for (int i = 0; i < fixationCount; i++)
                {
                    DataRow fixationRow = (DataRow)GetRowAt(GetRows(fixationParms), i);
                    string code = (string)ToUpperString(TrimEndChars(GetRowValue(fixationRow, "BOMParmCode").ToString(), new char[0]));
                    if (parmCodes.Contains(code))
                    {
                        int index = parmCodes.IndexOf(code);
                        parmValues[index] = (string)TrimEndChars(GetRowValue(fixationRow, "BOMDoorParmValue").ToString(), new char[0]);
                    }
                }
            }
            finally
            {
                if (fixationParms != null)
                {
                    DisposeObject(fixationParms);
                }
            }

            // parmTable is filled at this point, before the parmString pairs are appended. The
            // formula generator therefore receives only the stored parameters, and the appended
            // ones reach only the batch processor.
            DataTable parmTable = new DataTable();
            AddColumn(GetColumns(parmTable), "BOMParmCode", GetTypeFromHandle(typeof(string).TypeHandle));
            AddColumn(GetColumns(parmTable), "DoorParmDBType", GetTypeFromHandle(typeof(int).TypeHandle));
            AddColumn(GetColumns(parmTable), "BOMParmValue", GetTypeFromHandle(typeof(string).TypeHandle));
            int parmCount = GetStringListCount(parmCodes);
            for (int i = 0; i < parmCount; i++)
            {
                DataRow parmRow = (DataRow)NewRow(parmTable);
                SetRowValue(parmRow, "BOMParmCode", parmCodes[i]);
                SetRowValue(parmRow, "DoorParmDBType", (object)parmDBTypes[i]);
                SetRowValue(parmRow, "BOMParmValue", parmValues[i]);
                AddRowToCollection(GetRows(parmTable), parmRow);
            }

            Dictionary<string, object> formulaParms = new Dictionary<string, object>();
            Dictionary<string, DataTable> formulaResults;
            Dictionary<string, object> formulaOutput;
            // Only the "FormulaData" result is used here. If that key is absent, formulaData holds
            // an empty table and no formula rows are read from it.
            windowHeader.WPWindowHeader_GenCommonFormula(o, formulaHeaderID, formulaDetailID, new t_nDesc(parmString), new t_Table(table4), new t_Table(table5), new t_Table(table2), new t_Table(table3), new t_Table(parmTable), default(t_Table), new t_Bool(new Nullable<byte>((byte)0)), new Dictionary<string, int>(), new Dictionary<string, string>(), default(t_Table), ref formulaParms, out formulaResults, out formulaOutput);
            if (formulaResults.ContainsKey("FormulaData"))
            {
                formulaData.Value = formulaResults["FormulaData"];
            }
            else
            {
                formulaData.Value = new DataTable();
            }

            // Each column is added only when absent, so a schema that already has it keeps its own
            // type. The copy loop below writes into all of these columns.
            if (!ContainsColumn(GetColumns(detailTable), "BOMDoorShapeIndexName"))
            {
                AddColumn(GetColumns(detailTable), "BOMDoorShapeIndexName", GetTypeFromHandle(typeof(string).TypeHandle));
            }
            if (!ContainsColumn(GetColumns(detailTable), "GlassInstallType"))
            {
                AddColumn(GetColumns(detailTable), "GlassInstallType", GetTypeFromHandle(typeof(int).TypeHandle));
            }
            if (!ContainsColumn(GetColumns(detailTable), "StructCodeKey"))
            {
                AddColumn(GetColumns(detailTable), "StructCodeKey", GetTypeFromHandle(typeof(string).TypeHandle));
            }
            if (!ContainsColumn(GetColumns(detailTable), "FormulaW"))
            {
                AddColumn(GetColumns(detailTable), "FormulaW", GetTypeFromHandle(typeof(float).TypeHandle));
            }
            if (!ContainsColumn(GetColumns(detailTable), "FormulaWText"))
            {
                AddColumn(GetColumns(detailTable), "FormulaWText", GetTypeFromHandle(typeof(string).TypeHandle));
            }
            if (!ContainsColumn(GetColumns(detailTable), "FormulaWValueText"))
            {
                AddColumn(GetColumns(detailTable), "FormulaWValueText", GetTypeFromHandle(typeof(string).TypeHandle));
            }
            if (!ContainsColumn(GetColumns(detailTable), "FormulaWValue"))
            {
                AddColumn(GetColumns(detailTable), "FormulaWValue", GetTypeFromHandle(typeof(float).TypeHandle));
            }
            if (!ContainsColumn(GetColumns(detailTable), "FormulaH"))
            {
                AddColumn(GetColumns(detailTable), "FormulaH", GetTypeFromHandle(typeof(float).TypeHandle));
            }
            if (!ContainsColumn(GetColumns(detailTable), "FormulaHText"))
            {
                AddColumn(GetColumns(detailTable), "FormulaHText", GetTypeFromHandle(typeof(string).TypeHandle));
            }
            if (!ContainsColumn(GetColumns(detailTable), "FormulaHValueText"))
            {
                AddColumn(GetColumns(detailTable), "FormulaHValueText", GetTypeFromHandle(typeof(string).TypeHandle));
            }
            if (!ContainsColumn(GetColumns(detailTable), "FormulaHValue"))
            {
                AddColumn(GetColumns(detailTable), "FormulaHValue", GetTypeFromHandle(typeof(float).TypeHandle));
            }

            // parmString is read as ';'-separated code=value pairs. Example: "W=1200;H=2100;X"
            // adds W and H and skips X because it has no '='. "A=1=2" splits into three parts and
            // is skipped, and so is any code already in parmCodes.
            string[] extraParms = (string[])SplitString(parmString, new char[] { ';' });
            for (int i = 0; i < extraParms.Length; i++)
            {
                string extraParm = extraParms[i];
                if (!ContainsText(extraParm, "="))
                {
                    continue;
                }
                string[] pair = (string[])SplitString(extraParm, new char[] { '=' });
                if (pair.Length != 2 || parmCodes.Contains(pair[0]))
                {
                    continue;
                }
                // These codes skip ToUpperString. Because the Contains check is case-sensitive,
                // "w=5" is added even when "W" is already present.
                parmCodes.Add(pair[0]);
                string extraValue = pair[1];
                ToDecimalFromString(extraValue);
                parmValues.Add((string)TrimEndChars(extraValue, new char[0]));
                // parmValues and parmDBTypes grow in step with parmCodes, which keeps the three
                // lists aligned for the batch processor. Every appended parameter gets type 3.
                parmDBTypes.Add(3);
            }

            int detailIndex = 0;
            t_nDesc childCode = default(t_nDesc);
            t_nDesc childName = default(t_nDesc);
            t_nDesc structCode = default(t_nDesc);
            t_nDesc structName = default(t_nDesc);
            // Each formula row produces one detail row, in the same order. detailIndex numbers
            // them from 0.
            IEnumerator formulaEnumerator = (IEnumerator)GetCollectionEnumerator(GetRows(formulaData.Value));
            try
            {
                while (AdvanceEnumerator(formulaEnumerator))
                {
                    DataRow formulaRow = (DataRow)GetCurrent(formulaEnumerator);
                    DataRow detailRow = (DataRow)NewRow(detailTable);
                    SetRowValue(detailRow, "ChildItemNCodeID", GetRowValue(formulaRow, "ChildItemNCodeID"));
                    // Child and structure names each come from a separate GetNCodeNameByID call,
                    // so every formula row costs two lookups.
                    mMMBOMDoorCal.GetNCodeNameByID(o, new t_BigID(GetRowValue(formulaRow, "ChildItemNCodeID")), out childCode, out childName);
                    SetRowValue(detailRow, "ChildItemNCode", childCode.Value);
                    SetRowValue(detailRow, "ChildItemNCodeName", childName.Value);
                    SetRowValue(detailRow, "ItemAttrib1Formula", GetRowValue(formulaRow, "ItemAttrib1Formula").ToString());
                    SetRowValue(detailRow, "ItemAttrib2Formula", GetRowValue(formulaRow, "ItemAttrib2Formula").ToString());
                    SetRowValue(detailRow, "ItemAttrib3Formula", GetRowValue(formulaRow, "ItemAttrib3Formula").ToString());
                    SetRowValue(detailRow, "ItemAttrib4Formula", GetRowValue(formulaRow, "ItemAttrib4Formula").ToString());
                    SetRowValue(detailRow, "ItemAttrib5Formula", GetRowValue(formulaRow, "ItemAttrib5Formula").ToString());
                    SetRowValue(detailRow, "ItemAttrib6Formula", GetRowValue(formulaRow, "ItemAttrib6Formula").ToString());
                    // Source and target names differ here: NeedQtyFormula fills
                    // ChildItemQtyFormula, and further down CutAngleFormula fills
                    // DoorIncisionFormula.
                    SetRowValue(detailRow, "ChildItemQtyFormula", GetRowValue(formulaRow, "NeedQtyFormula").ToString());
                    if (GetRowValue(formulaRow, "IsLockRate") != (object)System.DBNull.Value)
                    {
                        ToBool(GetRowValue(formulaRow, "IsLockRate"));
                    }
                    // Description depends on UnitFormulaType. Type 0 takes SeriesMaterialName, but
                    // only when the formula data has that column. Type 1 takes Description, and
                    // any other type leaves Description unset.
                    SetRowValue(detailRow, "BOMDoorFormulaType", (object)ToShort(GetRowValue(formulaRow, "UnitFormulaType")));
                    short formulaType = ToShort(GetRowValue(formulaRow, "UnitFormulaType"));
                    if (formulaType == 0 && ContainsColumn(GetColumns(formulaData.Value), "SeriesMaterialName"))
                    {
                        SetRowValue(detailRow, "Description", GetRowValue(formulaRow, "SeriesMaterialName").ToString());
                    }
                    else if (formulaType == 1)
                    {
                        SetRowValue(detailRow, "Description", GetRowValue(formulaRow, "Description").ToString());
                    }
                    SetRowValue(detailRow, "DoorIncisionFormula", GetRowValue(formulaRow, "CutAngleFormula"));
                    SetRowValue(detailRow, "DetailIndex", (object)detailIndex);
                    string installDirection = "";
                    if (GetRowValue(formulaRow, "HorizontalType") != (object)System.DBNull.Value)
                    {
                        // HorizontalType 0 gives "横" and any other value gives "竖". DBNull leaves
                        // the direction as an empty string.
                        installDirection = ToShort(GetRowValue(formulaRow, "HorizontalType")) == 0 ? "横" : "竖";
                    }
                    SetRowValue(detailRow, "InStallDirection", installDirection);
                    // BomDetailID is one-based while DetailIndex is zero-based. For example, the
                    // third formula row gets DetailIndex 2 and BomDetailID 3.
                    SetRowValue(detailRow, "BomDetailID", (object)(detailIndex + 1));
                    SetRowValue(detailRow, "BOMDoorStructID", GetRowValue(formulaRow, "BOMDoorStructNCodeID"));
                    mMMBOMDoorCal.GetNCodeNameByID(o, new t_BigID(GetRowValue(formulaRow, "BOMDoorStructNCodeID")), out structCode, out structName);
                    SetRowValue(detailRow, "BOMDoorStructNCodeName", structName.Value);
                    SetRowValue(detailRow, "BOMDoorShapeIndexName", GetRowValue(formulaRow, "LeafName"));
                    SetRowValue(detailRow, "GlassInstallType", GetRowValue(formulaRow, "GlassInstallType"));
                    SetRowValue(detailRow, "StructCodeKey", GetRowValue(formulaRow, "StructCodeKey"));
                    if (ContainsColumn(GetColumns(formulaData.Value), "SeriesMaterialName"))
                    {
                        SetRowValue(detailRow, "SeriesMaterialName", GetRowValue(formulaRow, "SeriesMaterialName"));
                    }
                    if (ContainsColumn(GetColumns(formulaData.Value), "IsArcMaterial"))
                    {
                        SetRowValue(detailRow, "IsArcMaterial", GetRowValue(formulaRow, "IsArcMaterial"));
                    }
                    // GetRowTable(formulaRow) is the formula data table. Each width/height column
                    // is copied only when the generator returned it; otherwise the column added
                    // above stays unset for this row.
                    if (ContainsColumn(GetColumns(GetRowTable(formulaRow)), "FormulaW"))
                    {
                        SetRowValue(detailRow, "FormulaW", GetRowValue(formulaRow, "FormulaW"));
                    }
                    if (ContainsColumn(GetColumns(GetRowTable(formulaRow)), "FormulaWText"))
                    {
                        SetRowValue(detailRow, "FormulaWText", GetRowValue(formulaRow, "FormulaWText"));
                    }
                    if (ContainsColumn(GetColumns(GetRowTable(formulaRow)), "FormulaWValueText"))
                    {
                        SetRowValue(detailRow, "FormulaWValueText", GetRowValue(formulaRow, "FormulaWValueText"));
                    }
                    if (ContainsColumn(GetColumns(GetRowTable(formulaRow)), "FormulaWValue"))
                    {
                        SetRowValue(detailRow, "FormulaWValue", GetRowValue(formulaRow, "FormulaWValue"));
                    }
                    if (ContainsColumn(GetColumns(GetRowTable(formulaRow)), "FormulaH"))
                    {
                        SetRowValue(detailRow, "FormulaH", GetRowValue(formulaRow, "FormulaH"));
                    }
                    if (ContainsColumn(GetColumns(GetRowTable(formulaRow)), "FormulaHText"))
                    {
                        SetRowValue(detailRow, "FormulaHText", GetRowValue(formulaRow, "FormulaHText"));
                    }
                    if (ContainsColumn(GetColumns(GetRowTable(formulaRow)), "FormulaHValueText"))
                    {
                        SetRowValue(detailRow, "FormulaHValueText", GetRowValue(formulaRow, "FormulaHValueText"));
                    }
                    if (ContainsColumn(GetColumns(GetRowTable(formulaRow)), "FormulaHValue"))
                    {
                        SetRowValue(detailRow, "FormulaHValue", GetRowValue(formulaRow, "FormulaHValue"));
                    }
                    AddRowToCollection(GetRows(detailTable), detailRow);
                    detailIndex++;
                }
            }
            finally
            {
                IDisposable disposable = (object)formulaEnumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeObject(disposable);
                }
            }

            List<DataRow> calcRows = new List<DataRow>();
            // Only detail rows with a non-empty BOMDoorStructID go on to calculation. A DBNull ID
            // gives "" through ToString, so that row is left out of both the batch and the
            // returned table.
            for (int i = 0; i < GetCollectionCount(GetRows(detailTable)); i++)
            {
                DataRow detailRow = (DataRow)GetRowAt(GetRows(detailTable), i);
                if (!EqualStrings(TrimEndChars(GetRowValue(detailRow, "BOMDoorStructID").ToString(), new char[0]), ""))
                {
                    calcRows.Add(detailRow);
                }
            }

            // The qty scales (10, 10) and the six attribute scales (2, 2, 2, 10, 10, 10) are
            // defaults. They stay in effect unless GetQtyScale or GetItemAttribScale replace them
            // through ref.
            t_ID qtyScale1 = new t_ID(new Nullable<int>(10));
            t_ID qtyScale2 = new t_ID(new Nullable<int>(10));
            headerCal.GetQtyScale(o, ref qtyScale1, ref qtyScale2, headerID, user);
            t_ID attribScale1 = new t_ID(new Nullable<int>(2));
            t_ID attribScale2 = new t_ID(new Nullable<int>(2));
            t_ID attribScale3 = new t_ID(new Nullable<int>(2));
            t_ID attribScale4 = new t_ID(new Nullable<int>(10));
            t_ID attribScale5 = new t_ID(new Nullable<int>(10));
            t_ID attribScale6 = new t_ID(new Nullable<int>(10));
            headerCal.GetItemAttribScale(o, ref attribScale1, ref attribScale2, ref attribScale3, ref attribScale4, ref attribScale5, ref attribScale6);

            if (GetRowListCount(calcRows) > 0)
            {
                // Pushing before StartProcessor makes the stack non-empty by the time the wait
                // loop first checks it. TryPopNesting is handed over as the completion callback.
                IndexStack.Push(1);
                // Guard is a shared field. The processor receives the calcRows themselves, the
                // four parameter lists, the door ID, all scales and the shared Exceptions
                // collection.
                Guard = new RowBatchProcessor(calcRows, o, headerID, user, doorParmCodes, parmCodes, parmValues, parmDBTypes, bomDoorID, qtyScale1, qtyScale2, attribScale1, attribScale2, attribScale3, attribScale4, attribScale5, attribScale6, Exceptions, new RowBatchProcessor.CompletionCallback(TryPopNesting));
                StartProcessor(Guard);
            }
            // With no calculation rows nothing is pushed, so this loop exits at once unless
            // IndexStack already holds entries. Otherwise it calls Wait(50) between checks and
            // ends only when the count reaches zero.
            while (GetStackCount(IndexStack) != 0)
            {
                Wait(50);
            }

            // The check runs only after the wait, so no partial result is returned when a batch
            // error was recorded.
            if (GetExceptionCount(Exceptions) > 0)
            {
                string message = "";
                int number = 1;
                foreach (Exception exception in Exceptions)
                {
                    if (NotEqualStrings(message, ""))
                    {
                        message = (string)ConcatStrings(message, GetLineSeparator());
                    }
                    // Failures are numbered and joined by line separators. Two errors "a" and "b"
                    // become "1. a", a separator, then "2. b", thrown as one Exception.
                    message = (string)ConcatStrings(message, FormatString("{0}. {1}", (object)number++, GetExceptionMessage(exception)));
                }
                throw new Exception(message);
            }

            // The result is built from CloneTable(detailTable) plus imported copies of the
            // calcRows, taken after the batch finished with them. Rows dropped for lacking a
            // structure ID are absent from it.
            DataTable result = (DataTable)CloneTable(detailTable);
            for (int i = 0; i < GetRowListCount(calcRows); i++)
            {
                ImportRow(result, calcRows[i]);
            }
            return result;
        }
    }
}

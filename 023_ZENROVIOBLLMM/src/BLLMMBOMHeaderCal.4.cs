/*
 * Defines the column layout of bomHeaderTable by appending 57 typed columns in a fixed order. Each
 * column name is paired with a CLR type, so later code that fills or reads rows must supply and
 * expect values of that type. Positions follow the call order, so code that reads by ordinal
 * depends on this sequence.
 */
using System.Data.SqlClient;
using ZENROVIO.DBWork;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryBD;


namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMHeaderCal : BLLObjectBase, IBLLMMBOMHeaderCal
    {

        /// <summary>
        /// Meant to run once per table: a DataTable column collection throws when a name that
        /// already exists is added again.
        /// </summary>
        private void AddBomHeaderColumns()
        {
            // Ordinals start here: ChildItemNCodeID is column 0, and each following Add takes the
            // next index.
            bomHeaderTable.Columns.Add("ChildItemNCodeID", typeof(long));
            bomHeaderTable.Columns.Add("MeterialSeriesNCodeID", typeof(long));
            bomHeaderTable.Columns.Add("BOMHeaderID", typeof(long));
            bomHeaderTable.Columns.Add("BOMDetailID", typeof(long));
            bomHeaderTable.Columns.Add("ChildItemQty", typeof(decimal));
            bomHeaderTable.Columns.Add("Description", typeof(string));
            // The first three attribute slots are decimal and the last three are string, so code
            // that copies between slots must convert.
            bomHeaderTable.Columns.Add("ItemAttrib1Value", typeof(decimal));
            bomHeaderTable.Columns.Add("ItemAttrib2Value", typeof(decimal));
            bomHeaderTable.Columns.Add("ItemAttrib3Value", typeof(decimal));
            bomHeaderTable.Columns.Add("ItemAttrib4Value", typeof(string));
            bomHeaderTable.Columns.Add("ItemAttrib5Value", typeof(string));
            bomHeaderTable.Columns.Add("ItemAttrib6Value", typeof(string));
            bomHeaderTable.Columns.Add("ItemStruct", typeof(string));
            bomHeaderTable.Columns.Add("WorkProcedureNCodeID", typeof(long));
            bomHeaderTable.Columns.Add("ScrapPercent", typeof(decimal));
            // A bool column rejects values that cannot convert to Boolean; a missing value must be
            // DBNull rather than false.
            bomHeaderTable.Columns.Add("IsBackFlush", typeof(bool));
            bomHeaderTable.Columns.Add("DetailIndex", typeof(int));
            bomHeaderTable.Columns.Add("BOMDoorStructID", typeof(long));
            bomHeaderTable.Columns.Add("BOMDoorHeaderID", typeof(long));
            bomHeaderTable.Columns.Add("BOMDoorFormulaType", typeof(int));
            bomHeaderTable.Columns.Add("UOM", typeof(string));
            bomHeaderTable.Columns.Add("GTStyleValue", typeof(string));
            // GTFittingValue is a long, while its two neighbours are strings.
            bomHeaderTable.Columns.Add("GTFittingValue", typeof(long));
            bomHeaderTable.Columns.Add("GTModelValue", typeof(string));
            bomHeaderTable.Columns.Add("ChildBOMHeaderID", typeof(long));
            bomHeaderTable.Columns.Add("ChildBOMHeaderType", typeof(int));
            // Despite its name, DoorIncisionQty holds text, unlike the decimal ChildItemQty, so
            // arithmetic on it needs parsing first.
            bomHeaderTable.Columns.Add("DoorIncisionQty", typeof(string));
            bomHeaderTable.Columns.Add("MeterialTypeName", typeof(string));
            bomHeaderTable.Columns.Add("InStallDirection", typeof(string));
            bomHeaderTable.Columns.Add("BOMDoorShapeIndexName", typeof(string));
            bomHeaderTable.Columns.Add("ParmDescription", typeof(string));
            bomHeaderTable.Columns.Add("SourceInvoiceDetailID", typeof(long));
            bomHeaderTable.Columns.Add("ChildItemEvaluatePrice", typeof(decimal));
            bomHeaderTable.Columns.Add("ChildItemEvaluateAmount", typeof(decimal));
            bomHeaderTable.Columns.Add("SpecialType", typeof(int));
            bomHeaderTable.Columns.Add("GlassSpaceWidth", typeof(decimal));
            bomHeaderTable.Columns.Add("GlassInstallType", typeof(int));
            bomHeaderTable.Columns.Add("SingleNumName", typeof(string));
            // The A and B children each get a long item ID here and a string colour two lines
            // below.
            bomHeaderTable.Columns.Add("ChildAItemNCodeID", typeof(long));
            bomHeaderTable.Columns.Add("ChildBItemNCodeID", typeof(long));
            bomHeaderTable.Columns.Add("ChildAItemColor", typeof(string));
            bomHeaderTable.Columns.Add("ChildBItemColor", typeof(string));
            bomHeaderTable.Columns.Add("MaterialClassType", typeof(int));
            // Width and height each get four string columns in the same order. Even the Value
            // columns are strings, so results are kept as text.
            bomHeaderTable.Columns.Add("FormulaW", typeof(string));
            bomHeaderTable.Columns.Add("FormulaWText", typeof(string));
            bomHeaderTable.Columns.Add("FormulaWValueText", typeof(string));
            bomHeaderTable.Columns.Add("FormulaWValue", typeof(string));
            bomHeaderTable.Columns.Add("FormulaH", typeof(string));
            bomHeaderTable.Columns.Add("FormulaHText", typeof(string));
            bomHeaderTable.Columns.Add("FormulaHValueText", typeof(string));
            bomHeaderTable.Columns.Add("FormulaHValue", typeof(string));
            bomHeaderTable.Columns.Add("UnitProgramCustomID", typeof(int));
            bomHeaderTable.Columns.Add("UnitProgramCustomName", typeof(string));
            bomHeaderTable.Columns.Add("MaterialWeight", typeof(decimal));
            bomHeaderTable.Columns.Add("NotMerge", typeof(bool));
            bomHeaderTable.Columns.Add("SeriesMaterialName", typeof(string));
            // Last Add, at ordinal 56; a column added after it takes index 57.
            bomHeaderTable.Columns.Add("IsArcMaterial", typeof(bool));
        }
    }
}

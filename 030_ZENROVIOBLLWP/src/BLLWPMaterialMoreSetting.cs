/*
 * Gathers and saves the extra material settings of one factory series through the data-access
 * object that the constructor creates. The Get method builds one flat DataTable and hands it back
 * through args.SelectResult. It first takes the series material rows, then the struct detail rows
 * of each material, and last the bind detail rows. The Update method sends a save to one of three
 * data-access update calls chosen by formula type. It then looks up the owning factory series and
 * writes a session log entry. OnGetSPTypeMethod maps two SPType values to stored procedure names.
 */
using System;





using System.Data;

using ZENROVIO.BLLCommon;

using ZENROVIO.DALFactoryWP;

using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.BLL;

using CYSAREX.DWPUB.Contants;



namespace ZENROVIO.BLLWP

{
    public class BLLWPMaterialMoreSetting : BLLObjectBase

    {

        /// <summary>
        /// Data-access object that both the Get and Update methods call; the constructor sets it
        /// once for each instance.
        /// </summary>
        public ZENROVIO.IDALWP.IDALWPMaterialMoreSetting mWPMaterialMoreSetting;

        public BLLWPMaterialMoreSetting()

        {

            mWPMaterialMoreSetting = (ZENROVIO.IDALWP.IDALWPMaterialMoreSetting)DataOpeartion.CreateWPMaterialMoreSetting();

        }



        /// <summary>
        /// Gives the procedure name for the two known SPType values; any other value gives an empty
        /// string.
        /// </summary>
        protected override String OnGetSPTypeMethod(int iSPType)

        {

            String spName;

            if (iSPType == (int)SPType.WPMaterialMoreSetting_Get)

            {

                spName = "WPMaterialMoreSetting_Get";

            }

            else if (iSPType == (int)SPType.WPMaterialMoreSetting_Update)

            {

                spName = "WPMaterialMoreSetting_Update";

            }

            else

            {

                spName = "";

            }

            return spName;

        }



        public void WPMaterialMoreSetting_Get(DALExecuteArgs args, t_Status BOMDoorFormulaType, t_BigID FactorySeriesID)

        {

            DataTable MoreResult = null;



            // Clone copies only the column layout of the material result. Every later row,
            // including struct detail and bind detail rows, is copied in by position through
            // ItemArray, so those tables must line up with these columns.
            using (DataTable SeriesMaterialResult = (DataTable)mWPMaterialMoreSetting.WPMaterialMoreSetting_GetFactorySeriesMaterial(args, FactorySeriesID))

            {

                MoreResult = SeriesMaterialResult.Clone();



                foreach (DataRow row in SeriesMaterialResult.Rows)

                {

                    DataRow newRow = null;



                    // Only when the formula type is 1 are the material rows themselves listed.
                    // Otherwise newRow stays null, the bracketing below is skipped, and only the
                    // material's struct details appear.
                    if (BOMDoorFormulaType.Value.Value == 1)

                    {

                        newRow = MoreResult.NewRow();

                        MoreResult.Rows.Add(newRow);

                        newRow.ItemArray = row.ItemArray;

                    }



                    string cSeriesMaterialName = row["SeriesMaterialName"].ToString().TrimEnd();

                    long nFactorySeriesMaterialID = Convert.ToInt64(row["FactorySeriesMaterialID"]);

                    string cWPFormulaTypeStr = row["WPFormulaTypeStr"].ToString().TrimEnd();



                    if (newRow != null)

                    {

                        // A material row whose WPFormulaTypeStr is "A" is shown as "[A]".
                        newRow["WPFormulaTypeStr"] = string.Format("[{0}]", cWPFormulaTypeStr);

                    }

                    // For each material, its struct rows are fetched, and for each struct its
                    // detail rows are fetched with the same BOMDoorFormulaType. This means one
                    // query per material and one per struct.
                    using (DataTable StructResult = (DataTable)mWPMaterialMoreSetting.WPMaterialMoreSetting_GetFactorySeriesStruct(args, new t_BigID(nFactorySeriesMaterialID)))

                    {

                        foreach (DataRow StructRow in StructResult.Rows)

                        {

                            long nFactorySeriesStructID = Convert.ToInt64(StructRow["FactorySeriesStructID"]);

                            string cBOMDoorStruct = StructRow["BOMDoorStruct"].ToString();



                            using (DataTable StructDetailResult = (DataTable)mWPMaterialMoreSetting.WPMaterialMoreSetting_GetFactorySeriesStructDetail(args, new t_BigID(nFactorySeriesStructID), BOMDoorFormulaType))

                            {

                                foreach (DataRow StructDetailRow in StructDetailResult.Rows)

                                {

                                    newRow = MoreResult.NewRow();

                                    MoreResult.Rows.Add(newRow);

                                    newRow.ItemArray = StructDetailRow.ItemArray;



                                    // The detail row's own WPFormulaTypeStr is replaced by a label
                                    // built from the trimmed material values and the untrimmed
                                    // struct text. For example, type "A", material "M" and struct
                                    // "S" give "[A]-[M]-[S]".
                                    newRow["WPFormulaTypeStr"] = string.Format("[{0}]-[{1}]-[{2}]", cWPFormulaTypeStr, cSeriesMaterialName, cBOMDoorStruct);

                                }

                            }

                        }

                    }

                }

            }



            // Bind detail rows are appended unchanged after all material and struct rows. They are
            // fetched for the whole series, not for each material.
            using (DataTable BindDetailResult = (DataTable)mWPMaterialMoreSetting.WPMaterialMoreSetting_GetFactorySeriesBindDetail(args, FactorySeriesID, BOMDoorFormulaType))

            {

                foreach (DataRow row in BindDetailResult.Rows)

                {

                    DataRow newRow = MoreResult.NewRow();

                    MoreResult.Rows.Add(newRow);

                    newRow.ItemArray = row.ItemArray;

                }

            }



            // Marks every added row as Unchanged, so the returned table reports no pending
            // changes.
            MoreResult.AcceptChanges();



            args.SelectResult = MoreResult;

        }



        /// <summary>
        /// Writes the settings to the record picked by WPFormulaType and then logs the save. Only
        /// the id that matches the formula type is used for the update, but all three ids are
        /// passed on to the series lookup.
        /// </summary>
        public void WPMaterialMoreSetting_Update(DALExecuteArgs args,

                                    t_BigID SessionID,

                                    t_Status WPFormulaType,

                                    t_BigID FactorySeriesBindDetailID,

                                    t_BigID FactorySeriesMaterialID,

                                    t_BigID FactorySeriesStructDetailID,

                                        t_Status BOMDoorFormulaType,

                                        t_BigID BOMDoorStructNCodeID,

                                        t_Formula BOMDoorAddPriceFormula,

                                        t_Price BOMDoorUnitPrice,

                                        t_Price ChildItemEvaluatePrice,

                                        t_Formula ChildItemEvaluateFormula,

                                        t_ID ChildItemFormulaType,

                                        t_Formula DoorExplainFormula,

                                        t_Bool IsBackFlush,

                                        t_Status IsNotGenToChild,

                                        t_Bool IsRelateProductionTask,

                                        t_BigID PurchaseWorkProcedureNCodeID,

                                        t_Float ScrapPercent,

                                        t_BigID WorkProcedureNCodeID)

        {

            string cLogNote, cID;

            int nWPFormulaType;

            t_BigID FactorySeriesID;



            WPFormulaType.IsNullToZero();

            nWPFormulaType = WPFormulaType.Value.Value;



            switch (nWPFormulaType)

            {

                // Type 1 updates the series material record, and its id is logged.
                case 1:

                    cLogNote = "WPMaterialMoreSetting_FactorySeriesMaterial";

                    cID = FactorySeriesMaterialID.Value.ToString();

                    mWPMaterialMoreSetting.WPMaterialMoreSetting_UpdateFactorySeriesMaterial(args, FactorySeriesMaterialID, BOMDoorAddPriceFormula, BOMDoorUnitPrice, ChildItemEvaluatePrice, ChildItemEvaluateFormula, ChildItemFormulaType, DoorExplainFormula, IsBackFlush, IsNotGenToChild, IsRelateProductionTask, PurchaseWorkProcedureNCodeID, ScrapPercent, WorkProcedureNCodeID);

                    break;

                // Type 2 updates the struct detail record.
                case 2:

                    cLogNote = "WPMaterialMoreSetting_FactorySeriesStructDetail";

                    mWPMaterialMoreSetting.WPMaterialMoreSetting_UpdateFactorySeriesStructDetail(args, FactorySeriesStructDetailID, BOMDoorAddPriceFormula, BOMDoorUnitPrice, ChildItemEvaluatePrice, ChildItemEvaluateFormula, ChildItemFormulaType, DoorExplainFormula, IsBackFlush, IsNotGenToChild, IsRelateProductionTask, PurchaseWorkProcedureNCodeID, ScrapPercent, WorkProcedureNCodeID);

                    cID = FactorySeriesStructDetailID.Value.ToString();

                    break;

                // Types 3 and 4 make the same bind detail update and differ only in the log note.
                // Type 3 gives "WPMaterialMoreSetting_FactorySeriesBindDetailUnit" and type 4
                // gives "...Whole".
                case 3:

                case 4:

                    mWPMaterialMoreSetting.WPMaterialMoreSetting_UpdateFactorySeriesBindDetail(args, FactorySeriesBindDetailID, BOMDoorAddPriceFormula, BOMDoorUnitPrice, ChildItemEvaluatePrice, ChildItemEvaluateFormula, ChildItemFormulaType, DoorExplainFormula, IsBackFlush, IsNotGenToChild, IsRelateProductionTask, PurchaseWorkProcedureNCodeID, ScrapPercent, WorkProcedureNCodeID);

                    cLogNote = "WPMaterialMoreSetting_FactorySeriesBindDetail" + (nWPFormulaType == 3 ? "Unit" : "Whole");

                    cID = FactorySeriesBindDetailID.Value.ToString();

                    break;

                // Any other type updates nothing, yet the series lookup and a log entry with an
                // empty note and id still follow.
                default :

                    cID = string.Empty;

                    cLogNote = string.Empty;

                    break;

            }



            // The value starts at default and is filled through ref by the lookup, which gets all
            // three ids no matter which one was updated.
            FactorySeriesID = default(t_BigID);

            mWPMaterialMoreSetting.WPMaterialMoreSetting_GetFactorySeriesID(args, FactorySeriesBindDetailID, FactorySeriesMaterialID, FactorySeriesStructDetailID, ref FactorySeriesID);



            // The log entry is written after the update and through the same args, so it records
            // the series, the note chosen by the switch, and the updated id.
            BLLCM_SessionLog.InsertSessionLog(args, SessionID, FactorySeriesID, cLogNote, cID, string.Empty);

        }

    }

}

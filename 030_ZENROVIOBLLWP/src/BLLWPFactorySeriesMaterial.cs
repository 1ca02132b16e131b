/*
 * Runs business operations for factory series materials, handing all persistence to five
 * data-access objects that the constructor builds once. Saving a material writes the material row,
 * its parameter values, its structure rows and each structure's detail rows inside one ExecInTrans
 * call, then rebuilds the default-structure assignments for the series and material type. Save and
 * delete also keep a code-GUID record through BLLCenterEntry: it is read before the transaction
 * and written after it, using the outer args. CopyParmValues and CopyStruct clear the target's
 * existing rows before writing the source's data. OnGetSPTypeMethod maps SPType numbers to strings
 * that equal the names of methods in this class.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CYSAREX.DWPUB.Contants;
namespace ZENROVIO.BLLWP
{
    public class BLLWPFactorySeriesMaterial : BLLObjectBase
    {
        /// <summary>
        /// Material rows: save, delete, copy, DXF, color and effect queries;
        /// WPFactorySeriesStruct_Update also goes through it.
        /// </summary>
        IDALWPFactorySeriesMaterial dbOper = null;
        /// <summary>
        /// Parameter-value rows, keyed by series material and material parameter.
        /// </summary>
        IDALWPFactoryMaterialParmValue dbParmValue = null;
        /// <summary>
        /// Structure rows that belong to a series material.
        /// </summary>
        IDALWPFactorySeriesStruct dbStruct = null;
        /// <summary>
        /// Detail rows that belong to a structure.
        /// </summary>
        IDALWPFactorySeriesStructDetail dbStructDetail = null;
        /// <summary>
        /// Default-structure rows per series and material type, kept in step by
        /// WPFactorySeriesMaterial_UpdateDefaultStruct.
        /// </summary>
        IDALWPFactorySeriesDefaultStruct dbDefault = null;
        /// <summary>
        /// Each instance gets its own DAL objects from the DataOpeartion factory; each explicit
        /// cast throws InvalidCastException if the factory returns an object of another type.
        /// </summary>
        public BLLWPFactorySeriesMaterial()
        {
            dbOper = (IDALWPFactorySeriesMaterial)DataOpeartion.CreateWPFactorySeriesMaterial();
            dbStruct = (IDALWPFactorySeriesStruct)DataOpeartion.CreateWPFactorySeriesStruct();
            dbParmValue = (IDALWPFactoryMaterialParmValue)DataOpeartion.CreateWPFactoryMaterialParmValue();
            dbStructDetail = (IDALWPFactorySeriesStructDetail)DataOpeartion.CreateWPFactorySeriesStructDetail();
            dbDefault = (IDALWPFactorySeriesDefaultStruct)DataOpeartion.CreateWPFactorySeriesDefaultStruct();
        }

        /// <summary>
        /// Returns the method name for an SPType value, or an empty string for any value not
        /// listed. Each returned string equals the name of a public method in this class, so
        /// renaming one of those methods leaves its string out of step.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string methodName = "";
            switch (iSPType)
            {
                case (int)SPType.SisStructWPFactorySeriesMaterialGetFromAnotherFactorySeriesID:
                    methodName = "WPFactorySeriesMaterial_GetFromAnotherFactorySeriesID";
                    break;
                case (int)SPType.SisStructWPFactorySeriesMaterialCopyColorSetting:
                    methodName = "WPFactorySeriesMaterial_CopyColorSetting";
                    break;
                case (int)SPType.SisStructWPFactorySeriesMaterialCopyParmValues:
                    methodName = "WPFactorySeriesMaterial_CopyParmValues";
                    break;
                case (int)SPType.SisStructWPFactorySeriesMaterialDeleteNotEffect4SOLRELIA:
                    methodName = "WPFactorySeriesMaterial_DeleteNotEffect4SOLRELIA";
                    break;
                case (int)SPType.SisStructWPFactoryMaterialParmValue:
                    methodName = "WPFactoryMaterialParmValue_Save";
                    break;
                case (int)SPType.SisStructWPFactorySeriesMaterialCopyStruct:
                    methodName = "WPFactorySeriesMaterial_CopyStruct";
                    break;
                case (int)SPType.SisStructWPFactorySeriesMaterialSaveDxf:
                    methodName = "WPFactorySeriesMaterial_SaveDxf";
                    break;
                case (int)SPType.SisStructWPFactorySeriesStructSaveDeviationQty:
                    methodName = "WPFactorySeriesStruct_SaveDeviationQty";
                    break;
                case (int)SPType.SisStructWPFactorySeriesMaterial:
                    methodName = "WPFactorySeriesMaterial_Save";
                    break;
                case (int)SPType.SisStructWPFactorySeriesStructUpdate:
                    methodName = "WPFactorySeriesStruct_Update";
                    break;
                case (int)SPType.SisStructWPFactorySeriesStructSaveDxf:
                    methodName = "WPFactorySeriesStruct_SaveDxf";
                    break;
                case (int)SPType.SisStructWPFactorySeriesMaterialUpdateColorInstall:
                    methodName = "WPFactorySeriesMaterial_UpdateColorInstall";
                    break;
                 case (int)SPType.SisStructWPFactorySeriesMaterialDelete:
                    methodName = "WPFactorySeriesMaterial_Delete";
                    break;
                case (int)SPType.SisStructWPFactorySeriesMaterialCopyRow:
                    methodName = "WPFactorySeriesMaterial_CopyRow";
                    break;
                // Unlisted types fall through, and the empty string set at the top is returned.
                default:
                    break;
            }
            return methodName;
        }

        /// <summary>
        /// 保存偏差数
        /// </summary>
        /// <param name="FactorySeriesStructID"></param>
        public void WPFactorySeriesStruct_SaveDeviationQty(DALExecuteArgs args, t_BigID FactorySeriesStructID, t_Qty DeviationQty)
        {
            // A single DAL call; no transaction is opened here.
            dbStruct.WPFactorySeriesStruct_SaveDeviationQty(args, FactorySeriesStructID, DeviationQty);
        }

        /// <summary>
        /// A single DAL call; because FactoryMaterialParmValueID is passed by ref, any ID the DAL
        /// assigns reaches the caller.
        /// </summary>
        public void WPFactoryMaterialParmValue_Save(DALExecuteArgs args, ref t_BigID FactoryMaterialParmValueID, t_BigID FactorySeriesMaterialID, t_BigID MaterialParmID, t_Qty SeriesParmValue)
        {
            dbParmValue.WPFactoryMaterialParmValue_Save(args, ref FactoryMaterialParmValueID, FactorySeriesMaterialID, MaterialParmID, SeriesParmValue);
        }

        /// <summary>
        /// Saves a series material with its parameter values, structures and structure details. The
        /// writes and the default refresh share one ExecInTrans call. The code-GUID check runs
        /// before that call and the insert or update of the record runs after it, both with the
        /// outer args. FactorySeriesMaterialID is the only value handed back, and it is written
        /// once the transaction returns.
        /// </summary>
        public void WPFactorySeriesMaterial_Save(DALExecuteArgs args, t_BigID SessionID, ref t_BigID FactorySeriesMaterialID, t_BigID FactorySeriesID, t_BigID MaterialTypeID, t_Formula EffectFormula, t_BigID ChildItemNCodeID, t_nDesc SeriesMaterialName, t_Image MaterialImage,
            t_Table dtFactoryMaterialParmValue, t_Table dtFactorySeriesStruct, t_Bool ComboIsContainFrame, t_Float ComboWidth, t_Float ComboAngle,
            t_Float ComboOuterWidth, t_Float ComboInnerWidth, t_Float ComboOuterActWidth, t_Float ComboOuterFixWidth, t_Float ComboInnerActWidth,
            t_Float ComboInnerFixWidth, t_Float ComboActEnterLength, t_Float ComboFixEnterLength, t_Status MaterialColorType, t_nDesc FixedColor, t_nDesc InnerMaterial, t_nDesc OuterMaterial,
            t_Status PressInstallType, t_Status SlidingStileStaffType, t_Qty SlidingStileStaffToFixedLen, t_Qty SlidingStileStaffToActLen, t_Bool IsVisibleSeriesMaterialName, 
            t_ID DetailIndex, t_Bool IsHideWidth, t_Bool IsHideAngle,t_Status CornerShapeType, t_Bool IsVisibleStileResult )
        {
            // The DAL save works on this copy, so the caller's FactorySeriesMaterialID changes
            // only after the transaction completes.
            t_BigID locFactorySeriesMaterialID = new t_BigID(FactorySeriesMaterialID.Value);
            bool bIsNew = false;
            string sBillNo = string.Empty;
            // An existing ID means an edit. BillSerialNo_CheckCodeGUID returns the bill number and
            // sets bIsNew, and bIsNew later decides between updating and inserting the code-GUID
            // record.
            if (FactorySeriesMaterialID.Value.HasValue)
            {
                sBillNo = BLLCenterEntry.BillSerialNo_CheckCodeGUID(args, SessionID, out bIsNew, FactorySeriesMaterialID, FactorySeriesID, MaterialTypeID, EffectFormula, ChildItemNCodeID, SeriesMaterialName, MaterialImage,
                    dtFactoryMaterialParmValue, dtFactorySeriesStruct, ComboIsContainFrame, ComboWidth, ComboAngle,
                    ComboOuterWidth, ComboInnerWidth, ComboOuterActWidth, ComboOuterFixWidth, ComboInnerActWidth,
                    ComboInnerFixWidth, ComboActEnterLength, ComboFixEnterLength, MaterialColorType, FixedColor, InnerMaterial, OuterMaterial,
                    PressInstallType, SlidingStileStaffType, SlidingStileStaffToFixedLen, SlidingStileStaffToActLen, IsVisibleSeriesMaterialName,
                    DetailIndex, IsVisibleStileResult);
            }
            else
            {
                // With no ID there is nothing to check, so the record is always inserted after the
                // save.
                bIsNew = true;
            }

            // Every DAL write inside this delegate uses new_args rather than args, so all of them
            // run in the same transaction.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs new_args)
            {
                // The material row is saved first because the ID it returns by ref is the parent
                // for every parameter value and structure saved below; for a new material that ID
                // is unset before this call.
                dbOper.WPFactorySeriesMaterial_Save(new_args, ref locFactorySeriesMaterialID, FactorySeriesID, MaterialTypeID, EffectFormula, ChildItemNCodeID, SeriesMaterialName, MaterialImage,
            ComboIsContainFrame, ComboWidth, ComboAngle,
            ComboOuterWidth, ComboInnerWidth, ComboOuterActWidth, ComboOuterFixWidth, ComboInnerActWidth,
            ComboInnerFixWidth, ComboActEnterLength, ComboFixEnterLength, MaterialColorType, FixedColor, InnerMaterial, OuterMaterial,
            PressInstallType, SlidingStileStaffType, SlidingStileStaffToFixedLen, SlidingStileStaffToActLen, IsVisibleSeriesMaterialName, 
            DetailIndex,  IsHideWidth,  IsHideAngle,CornerShapeType,IsVisibleStileResult);
                // A null table skips parameter values. Each row is saved with a fresh, unset ID
                // and takes MaterialParmID and SeriesParmValue from the row.
                if (dtFactoryMaterialParmValue.Value != null)
                {
                    foreach (DataRow dr in dtFactoryMaterialParmValue.Value.Rows)
                    {
                        t_BigID locFactoryMaterialParmValueID = new t_BigID();
                        dbParmValue.WPFactoryMaterialParmValue_Save(new_args, ref locFactoryMaterialParmValueID, locFactorySeriesMaterialID,
                                    new t_BigID(dr["MaterialParmID"]), new t_Qty(dr["SeriesParmValue"]));
                    }
                }
                // A null structure table skips all structure work and also the default-structure
                // refresh, which sits inside this block.
                if (dtFactorySeriesStruct.Value != null)
                {
                    foreach (DataRow dr in dtFactorySeriesStruct.Value.Rows)
                    {
                        // Each structure is saved with a fresh, unset ID; the ID returned by ref
                        // becomes the parent of this row's detail rows.
                        t_BigID FactorySeriesStructID = new t_BigID();
                        t_BigID MaterialStructID = new t_BigID(dr["MaterialStructID"]);
                        t_Bool IsEffect = new t_Bool();
                        // DBNull.ToString() gives an empty string, so this test leaves IsEffect
                        // unset for both DBNull and empty cells. The same test guards the other
                        // byte and decimal columns, and Convert throws on text that is not a
                        // number.
                        if (!dr["IsEffect"].ToString().Equals(""))
                            IsEffect.SetValueWithObject(Convert.ToByte(dr["IsEffect"]));
                        t_Qty DeviationQty = new t_Qty();
                        if (!dr["DeviationQty"].ToString().Equals(""))
                            DeviationQty.SetValueWithObject(Convert.ToDecimal(dr["DeviationQty"]));
                        t_Qty MaterialDetailCount = new t_Qty();
                        if (!dr["MaterialDetailCount"].ToString().Equals(""))
                            MaterialDetailCount.SetValueWithObject(Convert.ToDecimal(dr["MaterialDetailCount"]));

                        t_Bool IsRemoveSelf = new t_Bool();
                        if (!dr["IsRemoveSelf"].ToString().Equals(""))
                            IsRemoveSelf.SetValueWithObject(Convert.ToByte(dr["IsRemoveSelf"]));
                        t_Status PressBaseInstallType = new t_Status();
                        if (!dr["PressBaseInstallType"].ToString().Equals(""))
                            PressBaseInstallType.SetValueWithObject(Convert.ToByte(dr["PressBaseInstallType"]));
                        // Detail rows arrive as a nested DataTable stored in the dtDetail cell.
                        // With no such column, or a DBNull cell, dtDetail stays null and the
                        // structure's stored details are not touched.
                        DataTable dtDetail = null;
                        if (dtFactorySeriesStruct.Value.Columns.Contains("dtDetail"))
                        {
                            if (dr["dtDetail"] != DBNull.Value)
                            {
                                dtDetail = dr["dtDetail"] as DataTable;
                            }
                        }
                        
                        // The track values check DBNull and empty text separately before
                        // converting to decimal.
                        t_Float  HighTrack = new t_Float();
                        if (dr["HighTrack"] != DBNull.Value && (!dr["HighTrack"].ToString().Equals("")))
                        HighTrack.SetValueWithObject(Convert.ToDecimal(dr["HighTrack"]));
                        t_Float MiddleTrack = new t_Float();
                        if (dr["MiddleTrack"] != DBNull.Value && (!dr["MiddleTrack"].ToString().Equals("")))
                        MiddleTrack.SetValueWithObject(Convert.ToDecimal(dr["MiddleTrack"]));
                        t_Float LowTrack = new t_Float();
                        if (dr["LowTrack"] != DBNull.Value && (!dr["LowTrack"].ToString().Equals("")))
                        LowTrack.SetValueWithObject(Convert.ToDecimal(dr["LowTrack"]));
                        t_Bool IsUseTrack = new t_Bool();
                        if (dr["IsUseTrack"] != DBNull.Value && (!dr["IsUseTrack"].ToString().Equals("")))
                        IsUseTrack.SetValueWithObject(Convert.ToByte(dr["IsUseTrack"]));
                        // NotMerge is optional: it is set only when the column exists and the cell
                        // is not DBNull.
                        t_Bool NotMerge = new t_Bool(); 
                        if (dtFactorySeriesStruct.Value.Columns.Contains("NotMerge") && dr["NotMerge"] != DBNull.Value && dr["NotMerge"].ToString() != null)
                        NotMerge.SetValueWithObject(Convert.ToByte(dr["NotMerge"]));
                        
                        // Unset wrappers stand for cells that were empty or missing.
                        dbStruct.WPFactorySeriesStruct_Save(new_args, ref FactorySeriesStructID, locFactorySeriesMaterialID, MaterialStructID,
                                        IsEffect, DeviationQty, MaterialDetailCount, IsRemoveSelf, PressBaseInstallType, HighTrack, MiddleTrack, LowTrack, IsUseTrack, NotMerge);
                        if (dtDetail != null)
                        {
                            
                            // Builds the list of detail IDs to keep, starting with 0 so the string
                            // is never empty. For example, IDs 12, blank and 15 give "0,12,15"; a
                            // blank ID marks a new row and is left out.
                            string sIDs = "0";
                            foreach (DataRow drDetail in dtDetail.Rows)
                            {
                                string strID = drDetail["FactorySeriesStructDetailID"].ToString().TrimEnd();
                                if (strID != "")
                                {
                                    sIDs += "," + strID;
                                }
                            }
                            t_nDesc StrID = new t_nDesc(sIDs);
                            // This delete runs before the inserts below, because rows inserted
                            // afterwards get IDs that are not in the keep-list.
                            dbStructDetail.WPFactorySeriesStructDetail_DeleteIDNotInStr(new_args, FactorySeriesStructID, StrID);
                            
                             // Each detail row is updated when it carries an ID and inserted when
                             // it does not.
                             foreach (DataRow drDetail in dtDetail.Rows)
                            {
                                // ID, formula, description and direction cells are wrapped as they
                                // are; only the numeric status and index columns go through the
                                // empty-string test.
                                t_BigID BOMDoorStructNCodeID = new t_BigID(drDetail["BOMDoorStructNCodeID"]);
                                t_BigID DetailChildItemNCodeID = new t_BigID(drDetail["ChildItemNCodeID"]);
                                t_Formula ItemAttrib1Formula = new t_Formula(drDetail["ItemAttrib1Formula"]);
                                t_Formula ItemAttrib2Formula = new t_Formula(drDetail["ItemAttrib2Formula"]);
                                t_Formula ItemAttrib3Formula = new t_Formula(drDetail["ItemAttrib3Formula"]);
                                t_Formula ItemAttrib4Formula = new t_Formula(drDetail["ItemAttrib4Formula"]);
                                t_Formula ItemAttrib5Formula = new t_Formula(drDetail["ItemAttrib5Formula"]);
                                t_Formula ItemAttrib6Formula = new t_Formula(drDetail["ItemAttrib6Formula"]);
                                t_Formula ChildItemQtyFormula = new t_Formula(drDetail["ChildItemQtyFormula"]);
                                t_Formula ChildItemSndQtyFormula = new t_Formula(drDetail["ChildItemSndQtyFormula"]);
                                t_Formula DoorIncisionFormula = new t_Formula(drDetail["DoorIncisionFormula"]);
                                t_Status BOMDoorFormulaType = new t_Status();
                                if (!drDetail["BOMDoorFormulaType"].ToString().Equals(""))
                                    BOMDoorFormulaType.SetValueWithObject(Convert.ToByte(drDetail["BOMDoorFormulaType"]));
                                t_nDesc Description = new t_nDesc(drDetail["Description"]);
                                t_ID DetailRowIndex = new t_ID();
                                if (!drDetail["DetailIndex"].ToString().Equals(""))
                                    DetailRowIndex.SetValueWithObject(Convert.ToInt32(drDetail["DetailIndex"]));
                                t_Status IsNotGenToChild = new t_Status();
                                if (!drDetail["IsNotGenToChild"].ToString().Equals(""))
                                    IsNotGenToChild.SetValueWithObject(Convert.ToInt16(drDetail["IsNotGenToChild"]));
                                t_Desc InStallDirection = new t_Desc(drDetail["InStallDirection"]);
                                t_Status DetailColorType = new t_Status();
                                if (!drDetail["DetailColorType"].ToString().Equals(""))
                                    DetailColorType.SetValueWithObject(Convert.ToByte(drDetail["DetailColorType"]));
                                t_Bool IsRelateProductionTask = new t_Bool();
                                // IsRelateProductionTask, SeriesMaterialName, UseQtyFormulaType
                                // and ProduceRemarks are optional columns, read only when the
                                // column exists and the cell is not DBNull.
                                if (dtDetail.Columns.Contains("IsRelateProductionTask") && drDetail["IsRelateProductionTask"] != DBNull.Value)
                                    IsRelateProductionTask.SetValueWithObject(drDetail["IsRelateProductionTask"]);
                                t_Status ChildMaterialClassType = new t_Status();
                                if (!drDetail["ChildMaterialClassType"].ToString().Equals(""))
                                    ChildMaterialClassType.SetValueWithObject(Convert.ToInt16(drDetail["ChildMaterialClassType"]));
                                t_nDesc DetailSeriesMaterialName = new t_nDesc();
                                if (dtDetail.Columns.Contains("SeriesMaterialName") && drDetail["SeriesMaterialName"] != DBNull.Value)
                                    DetailSeriesMaterialName = new t_nDesc(drDetail["SeriesMaterialName"].ToString());
                                t_Status UseQtyFormulaType = new t_Status();
                                // UseQtyFormulaType is passed to the t_Status constructor in its
                                // string form.
                                if (dtDetail.Columns.Contains("UseQtyFormulaType") && drDetail["UseQtyFormulaType"] != DBNull.Value)
                                    UseQtyFormulaType = new t_Status((object)drDetail["UseQtyFormulaType"].ToString());
                                t_BigID FactorySeriesStructDetailID = new t_BigID();
                                t_Desc ProduceRemarks = new t_Desc();
                                if (dtDetail.Columns.Contains("ProduceRemarks") && drDetail["ProduceRemarks"] != DBNull.Value)
                                    ProduceRemarks = new t_Desc(drDetail["ProduceRemarks"].ToString());
                                // Each detail row starts from the structure's own NotMerge value.
                                // A value set here applies to this detail row only.
                                NotMerge = new t_Bool();
                                if (dtFactorySeriesStruct.Value.Columns.Contains("NotMerge") && dr["NotMerge"] != DBNull.Value && dr["NotMerge"].ToString() != null)
                                    NotMerge.SetValueWithObject(Convert.ToByte(dr["NotMerge"]));
                                // When present and not DBNull, the detail cell overwrites the
                                // structure value set just above.
                                if (dtDetail.Columns.Contains("NotMerge") && drDetail["NotMerge"] != DBNull.Value)
                                    NotMerge.SetValueWithObject(Convert.ToByte(drDetail["NotMerge"]));

                                // A non-empty ID marks an existing row. It is parsed with
                                // Convert.ToInt64 and updated in place; the delete above kept it
                                // because it is in the keep-list.
                                if (!drDetail["FactorySeriesStructDetailID"].ToString().Equals(""))
                                {
                                    FactorySeriesStructDetailID.SetValueWithObject(Convert.ToInt64(drDetail["FactorySeriesStructDetailID"]));
                                    dbStructDetail.WPFactorySeriesStructDetail_Update(new_args, FactorySeriesStructDetailID, FactorySeriesStructID, BOMDoorStructNCodeID, DetailChildItemNCodeID,
                                            ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula,
                                           DoorIncisionFormula, BOMDoorFormulaType, Description, DetailRowIndex, IsNotGenToChild, InStallDirection, DetailColorType, IsRelateProductionTask, ChildMaterialClassType, DetailSeriesMaterialName, UseQtyFormulaType, ProduceRemarks, NotMerge);
                                }
                                else
                                {
                                    // A new detail row is inserted under the structure saved
                                    // above.
                                    dbStructDetail.WPFactorySeriesStructDetail_Insert(new_args, out FactorySeriesStructDetailID, FactorySeriesStructID, BOMDoorStructNCodeID, DetailChildItemNCodeID,
                                            ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula,
                                           DoorIncisionFormula, BOMDoorFormulaType, Description, DetailRowIndex, IsNotGenToChild, InStallDirection, DetailColorType, IsRelateProductionTask, ChildMaterialClassType, DetailSeriesMaterialName, UseQtyFormulaType, ProduceRemarks, NotMerge);
                                }
                            }
                        }

                    }
                    // Runs once, after all structure rows and inside the same transaction, so the
                    // default rows are rebuilt from the rows just written.
                    WPFactorySeriesMaterial_UpdateDefaultStruct(new_args, FactorySeriesID, MaterialTypeID);
                }
            }); 
            // Hands the ID from the transaction back to the caller; for a new material this is
            // where the caller first sees whatever ID the DAL returned.
            FactorySeriesMaterialID.Value = locFactorySeriesMaterialID.Value;

            // The code-GUID record is written outside the transaction. A new material inserts it
            // with the saved ID as text; an existing one updates it with the bill number from the
            // earlier check.
            if (bIsNew)
            {
                BLLCenterEntry.BillSerialNo_InsertCodeGUID(args, SessionID, FactorySeriesID, "WPFactorySeriesMaterial", !FactorySeriesMaterialID.Value.HasValue ? string.Empty : FactorySeriesMaterialID.Value.ToString(), string.Empty);
            }
            else
            {
                // A null ID would give an empty string key here; the same conversion is used in
                // the insert and delete calls.
                BLLCenterEntry.BillSerialNo_UpdateCodeGUID(args, SessionID, FactorySeriesID, "WPFactorySeriesMaterial", !FactorySeriesMaterialID.Value.HasValue ? string.Empty : FactorySeriesMaterialID.Value.ToString(), sBillNo);
            }
        }

        /// <summary>
        /// Reads the bill number, then deletes the material and refreshes the default structures in
        /// one transaction, then removes the code-GUID record with that bill number.
        /// </summary>
        public void WPFactorySeriesMaterial_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesMaterialID, t_BigID FactorySeriesID, t_BigID MaterialTypeID)
        {
            // Read before the transaction and passed to BillSerialNo_DeleteCodeGUID after it.
            string  sBillNo = (string)BLLCenterEntry.BillSerialNo_GetCodeGUID(args, FactorySeriesMaterialID);
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs new_args)
            {
              
                dbOper.WPFactorySeriesMaterial_Delete(new_args, FactorySeriesMaterialID);
                // Refreshing after the delete lets a default that pointed at this material move to
                // another effective material, or be deleted if none covers that structure.
                WPFactorySeriesMaterial_UpdateDefaultStruct(new_args, FactorySeriesID, MaterialTypeID);

            });
            BLLCenterEntry.BillSerialNo_DeleteCodeGUID(args, SessionID, FactorySeriesID, "WPFactorySeriesMaterial", !FactorySeriesMaterialID.Value.HasValue? string.Empty : FactorySeriesMaterialID.Value.ToString(), sBillNo);
            
        }

        /// <summary>
        /// 更新默认结构
        /// </summary>
        public void WPFactorySeriesMaterial_UpdateDefaultStruct(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID MaterialTypeID)
        {
            // Loads the current default rows for the series and material type. GetEffectMaterial
            // below gives the effective material-and-structure pairs they are checked against.
            DataTable dtDefSource = dbDefault.WPFactorySeriesDefaultStruct_Query(args, FactorySeriesID, MaterialTypeID);
            IEnumerator ite = dbOper.GetEffectMaterial(args, FactorySeriesID, MaterialTypeID).Rows.GetEnumerator();
            // Maps each effective FactorySeriesMaterialID to the MaterialStructIDs it covers; a
            // repeated pair only adds a repeated list entry, which the Contains checks below
            // ignore.
            Dictionary<Int64, List<Int64>> dicEffectRelationShip = new Dictionary<long, List<long>>();
            // Holds the structure IDs already handled in the pass over default rows; any later
            // default row for the same structure is treated as a duplicate.
            List<Int64> lstStructIDSource = new List<long>();
            while (ite.MoveNext())
            {
                DataRow dr = (DataRow)ite.Current;
                Int64 locFactorySeriesMaterialID = Convert.ToInt64(dr["FactorySeriesMaterialID"]);
                Int64 locMaterialStructID = Convert.ToInt64(dr["MaterialStructID"]);
                if (!dicEffectRelationShip.ContainsKey(locFactorySeriesMaterialID))
                {
                    dicEffectRelationShip.Add(locFactorySeriesMaterialID, new List<Int64>());
                }
                dicEffectRelationShip[locFactorySeriesMaterialID].Add(locMaterialStructID);
            }
            //计算出结构结果
            ite = dtDefSource.Rows.GetEnumerator();
            while (ite.MoveNext())
            {
                DataRow dr = (DataRow)ite.Current;
                Int64 locMaterialStructID = Convert.ToInt64(dr["MaterialStructID"]);
                // Starts unset and is given a value only in the delete branches, so the Save below
                // always receives an unset ID.
                t_BigID locFactorySeriesDefaultStructID = new t_BigID();
                // Only the first default row per structure is kept; later rows for the same
                // structure are deleted when they carry an ID.
                if (lstStructIDSource.Contains(locMaterialStructID))//已经有默认了
                {
                    if (!dr["FactorySeriesDefaultStructID"].ToString().Equals(""))
                    {
                        locFactorySeriesDefaultStructID.SetValueWithObject(dr["FactorySeriesDefaultStructID"]);
                        dbDefault.WPFactorySeriesDefaultStruct_Delete(args,locFactorySeriesDefaultStructID);//删除当前这个
                    }
                    continue;
                }
                else
                {
                    lstStructIDSource.Add(locMaterialStructID);//加入
                    // Example: the effect pairs are (M1,S1), (M2,S1), (M2,S2), and the default
                    // rows are S1→M3 with ID 7, S1 with ID 8, and S2→M2. For S1→M3, M3 covers
                    // nothing, so the search picks a key covering S1 and saves a default for it.
                    // The second S1 row is a duplicate, so ID 8 is deleted. For S2→M2, M2 covers
                    // S2, so the row is kept.
                    if (!dr["FactorySeriesMaterialID"].ToString().Equals(""))//已经设置默认了，直接继续
                    {
                        Int64 loFactorySeriesMaterialID = Convert.ToInt64(dr["FactorySeriesMaterialID"]);
                        if (dicEffectRelationShip.ContainsKey(loFactorySeriesMaterialID))
                        {
                            if (dicEffectRelationShip[loFactorySeriesMaterialID].Contains(locMaterialStructID))//说明已经设置默认了！
                            {
                                continue;
                            }
                        }
                    }
                    //否则的话，说明有默认的已经删除了，寻找有效的默认
                    Int64 locEffectFactorySeriesMaterialID = 0;
                    // Takes the first key in the dictionary's enumeration that covers the
                    // structure; when several keys qualify, that order decides which one wins.
                    foreach (Int64 factoryID in dicEffectRelationShip.Keys)
                    {
                        if (dicEffectRelationShip[factoryID].Contains(locMaterialStructID))
                        {
                            locEffectFactorySeriesMaterialID = factoryID;
                            break;
                        }
                    }
                    if (locEffectFactorySeriesMaterialID != 0)
                    {
                        t_BigID locFactorySeriesMaterialID = new t_BigID((Int64?)locEffectFactorySeriesMaterialID);
                        t_BigID locMaterialStructBigID = new t_BigID((Int64?)locMaterialStructID);
                        // Saved under the same series and material type that the queries above
                        // used.
                        dbDefault.WPFactorySeriesDefaultStruct_Save(args, ref locFactorySeriesDefaultStructID, locFactorySeriesMaterialID, MaterialTypeID, locMaterialStructBigID, FactorySeriesID);
                    }
                    else
                    {
                        // No effective material covers this structure any more, so its existing
                        // default row is deleted when it has an ID.
                        if (!dr["FactorySeriesDefaultStructID"].ToString().Equals(""))
                        {
                            locFactorySeriesDefaultStructID.SetValueWithObject(dr["FactorySeriesDefaultStructID"]);
                            dbDefault.WPFactorySeriesDefaultStruct_Delete(args, locFactorySeriesDefaultStructID);//删除当前这个
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 从其他数据中获取
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID"></param>
        /// <param name="FactorySeriesMaterialID"></param>
        /// <param name="FactorySeriesMaterialStr"></param>
        public void WPFactorySeriesMaterial_GetFromAnotherFactorySeriesID(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_BigID FactorySeriesID
            , ref t_BigDesc FactorySeriesMaterialStr)
        {
          
            // Turns the returned FactorySeriesMaterialID values into one comma-separated string in
            // FactorySeriesMaterialStr; a null table or a table with no rows gives an empty
            // string.
            DataTable dt = dbOper.WPFactorySeriesMaterial_GetFromAnotherFactorySeriesID(args, FactorySeriesMaterialID, FactorySeriesID);
            if (dt == null)
            {
                FactorySeriesMaterialStr.SetValueWithObject(string.Empty);
                return;
            }
            IEnumerator ite;
            StringBuilder sb = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
                ite = dt.Rows.GetEnumerator();
                while (ite.MoveNext())
                {
                   
                    DataRow dr = (DataRow)ite.Current;
                    // Each ID is followed by a comma, so IDs 5 and 9 give "5,9,".
                    sb.AppendFormat("{0},", dr["FactorySeriesMaterialID"]);
                }
            }
          
            if ( sb.Length <=0)
            {
                FactorySeriesMaterialStr.SetValueWithObject(string.Empty);
                return;
            }
                // Drops the trailing comma, so "5,9," becomes "5,9"; the length check above keeps
                // this from running on an empty builder.
                sb.Remove(sb.Length - 1, 1);
                FactorySeriesMaterialStr.SetValueWithObject(sb.ToString());
        }

        /// <summary>
        /// 复制颜色设置
        /// </summary>
        public void WPFactorySeriesMaterial_CopyColorSetting(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_BigID NewFactorySeriesMaterialID)
        {
            // A single DAL call; no transaction is opened here.
            dbOper.WPFactorySeriesMaterial_CopyColorSetting(args, FactorySeriesMaterialID, NewFactorySeriesMaterialID);
        }

        /// <summary>
        /// 更新配合系列材料对应颜色
        /// </summary>
        public void WPFactorySeriesMaterial_UpdateColorInstall(DALExecuteArgs args, t_Status MaterialColorType, t_nDesc FixedColor, t_nDesc InnerMaterial, t_nDesc OuterMaterial, t_Status PressInstallType, t_nDesc FactorySeriesID, t_BigID MaterialTypeID, t_BigID ChildItemNCodeID)
        {
            // FactorySeriesID arrives here as t_nDesc rather than t_BigID and is passed to the DAL
            // unchanged.
            dbOper.WPFactorySeriesMaterial_UpdateColorInstall(args, MaterialColorType, FixedColor, InnerMaterial, OuterMaterial,
                PressInstallType, FactorySeriesID, MaterialTypeID, ChildItemNCodeID);
        }
        /// <summary>
        /// 复制配合参数值
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesMaterialID"></param>
        /// <param name="NewFactorySeriesMaterialID"></param>
        public void WPFactorySeriesMaterial_CopyParmValues(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_BigID NewFactorySeriesMaterialID)
        {
            // The target's parameter values are deleted first, so the copy replaces them instead
            // of adding to them; all three steps run through one ExecInTrans call.
            DBHelper.ExecInTransDelegate transDelegate = delegate(DALExecuteArgs new_args)
            {
                dbParmValue.WPFactoryMaterialParmValue_DeleteAll(new_args, NewFactorySeriesMaterialID);
                dbParmValue.WPFactoryMaterialParmValue_Copy(new_args, FactorySeriesMaterialID, NewFactorySeriesMaterialID );
                dbOper.WPFactorySeriesMaterial_CopyComboSetting(new_args, FactorySeriesMaterialID, NewFactorySeriesMaterialID);
            };
            DBHelper.ExecInTrans(args, transDelegate);
        }

        /// <summary>
        /// 复制结构
        /// </summary>
        public void WPFactorySeriesMaterial_CopyStruct(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_BigID NewFactorySeriesMaterialID)
        {
            DataTable dtFactorySeriesStruct,DtDetail;
            // The source details are read before the transaction. Each row carries
            // FactorySeriesStructID_P together with the structure-level fields read below.
            DtDetail = dbStructDetail.WPFactorySeriesStructDetail_GetAll(args, FactorySeriesMaterialID);
            // ToTable(true, ...) keeps only distinct FactorySeriesStructID_P values, giving one
            // row per source structure.
            dtFactorySeriesStruct = DtDetail.DefaultView.ToTable(true, "FactorySeriesStructID_P");
            DBHelper.ExecInTransDelegate transDelegate = delegate(DALExecuteArgs new_args)
            {
                // The target's structures are cleared first, so the copy replaces them.
                dbStruct.WPFactorySeriesStruct_DeleteAll(new_args, NewFactorySeriesMaterialID);
                foreach (DataRow drStruct in dtFactorySeriesStruct.Rows)
                {
                    Int64 iFactorySeriesStructID = Convert.ToInt64(drStruct["FactorySeriesStructID_P"]);
                    // The filter text is built from the Int64 value, for example
                    // "FactorySeriesStructID_P = 42".
                    DataRow[] drRows = DtDetail.Select("FactorySeriesStructID_P = " + iFactorySeriesStructID);
                    if (drRows.Length == 0)
                        continue;
                    t_BigID FactorySeriesStructID = new t_BigID();
                    t_BigID MaterialStructID = new t_BigID();
                    t_Bool IsEffect = new t_Bool();
                    t_Qty DeviationQty = new t_Qty();
                    t_Qty MaterialDetailCount = new t_Qty();
                    t_Bool IsRemoveSelf = new t_Bool();
                    t_Status PressBaseInstallType = new t_Status();
                    t_Float HighTrack = new t_Float();
                    t_Float MiddleTrack = new t_Float();
                    t_Float LowTrack = new t_Float();
                    t_Bool IsUseTrack = new t_Bool();
                    t_Desc ProduceRemarks = new t_Desc();
                    t_Bool NotMerge = new t_Bool();
                    // Structure-level fields come from the first row of the group; a DBNull cell
                    // leaves its wrapper unset.
                    DataRow dr = drRows[0];
                    if (dr["MaterialStructID"] != DBNull.Value)
                        MaterialStructID.SetValueWithObject(dr["MaterialStructID"]);
                    if (dr["IsEffect"] != DBNull.Value)
                        IsEffect.SetValueWithObject(dr["IsEffect"]);
                    if (dr["DeviationQty"] != DBNull.Value)
                        DeviationQty.SetValueWithObject(dr["DeviationQty"]);
                    if (dr["MaterialDetailCount"] != DBNull.Value)
                        MaterialDetailCount.SetValueWithObject(dr["MaterialDetailCount"]);
                    if (dr["IsRemoveSelf"] != DBNull.Value)
                        IsRemoveSelf.SetValueWithObject(dr["IsRemoveSelf"]);
                    if (dr["PressBaseInstallType"] != DBNull.Value)
                        PressBaseInstallType.SetValueWithObject(dr["PressBaseInstallType"]);
                    if (dr["HighTrack"] != DBNull.Value)
                        HighTrack.SetValueWithObject(dr["HighTrack"]);
                    if (dr["MiddleTrack"] != DBNull.Value)
                        MiddleTrack.SetValueWithObject(dr["MiddleTrack"]);
                    if (dr["LowTrack"] != DBNull.Value)
                        LowTrack.SetValueWithObject(dr["LowTrack"]);
                    if (dr["IsUseTrack"] != DBNull.Value)
                        IsUseTrack.SetValueWithObject(dr["IsUseTrack"]);
                    if (dr["ProduceRemarks"] != DBNull.Value)
                        ProduceRemarks.SetValueWithObject(dr["ProduceRemarks"]);
                    if (dr["NotMerge"] != DBNull.Value)
                        NotMerge.SetValueWithObject(dr["NotMerge"]);
                    // The new structure belongs to NewFactorySeriesMaterialID, and its ID comes
                    // back by ref for the detail inserts.
                    dbStruct.WPFactorySeriesStruct_Save(new_args, ref FactorySeriesStructID, NewFactorySeriesMaterialID, MaterialStructID,
                                    IsEffect, DeviationQty, MaterialDetailCount, IsRemoveSelf, PressBaseInstallType, HighTrack, MiddleTrack, LowTrack, IsUseTrack, NotMerge);
                    // A group of one row whose FactorySeriesStructID is DBNull gets no detail
                    // insert; only the structure row is copied.
                    if (drRows.Length == 1 && drRows[0]["FactorySeriesStructID"] == DBNull.Value)
                        continue;
                    // Each row in the group is inserted as a detail of the new structure.
                    // ProduceRemarks and NotMerge come from the group's first row, not from each
                    // detail row.
                    foreach (DataRow drDetail in drRows)
                    {
                        t_BigID FactorySeriesStructDetailID = new t_BigID();
                        t_BigID BOMDoorStructNCodeID = new t_BigID();
                        t_BigID ChildItemNCodeID = new t_BigID();
                        t_Formula ItemAttrib1Formula = new t_Formula();
                        t_Formula ItemAttrib2Formula = new t_Formula();
                        t_Formula ItemAttrib3Formula = new t_Formula();
                        t_Formula ItemAttrib4Formula = new t_Formula();
                        t_Formula ItemAttrib5Formula = new t_Formula();
                        t_Formula ItemAttrib6Formula = new t_Formula();
                        t_Formula ChildItemQtyFormula = new t_Formula();
                        t_Formula ChildItemSndQtyFormula = new t_Formula();
                        t_Formula DoorIncisionFormula = new t_Formula();
                        t_Status BOMDoorFormulaType = new t_Status();
                        t_nDesc Description = new t_nDesc();
                        t_ID DetailIndex = new t_ID();
                        // IsNotGenToChild defaults to 0, not unset, when the cell is DBNull.
                        t_Status IsNotGenToChild = new t_Status((byte?)0);
                        t_Desc InStallDirection = new t_Desc();
                        t_Status DetailColorType = new t_Status();
                        t_Bool IsRelateProductionTask = new t_Bool();
                        t_Status ChildMaterialClassType = new t_Status();
                        t_nDesc SeriesMaterialName = new t_nDesc();
                        if (drDetail["BOMDoorStructNCodeID"] != DBNull.Value)
                            BOMDoorStructNCodeID.SetValueWithObject(drDetail["BOMDoorStructNCodeID"]);
                        if (drDetail["ChildItemNCodeID"] != DBNull.Value)
                            ChildItemNCodeID.SetValueWithObject(drDetail["ChildItemNCodeID"]);
                        if (drDetail["ItemAttrib1Formula"] != DBNull.Value)
                            ItemAttrib1Formula.SetValueWithObject(drDetail["ItemAttrib1Formula"]);
                        if (drDetail["ItemAttrib2Formula"] != DBNull.Value)
                            ItemAttrib2Formula.SetValueWithObject(drDetail["ItemAttrib2Formula"]);
                        if (drDetail["ItemAttrib3Formula"] != DBNull.Value)
                            ItemAttrib3Formula.SetValueWithObject(drDetail["ItemAttrib3Formula"]);
                        if (drDetail["ItemAttrib4Formula"] != DBNull.Value)
                            ItemAttrib4Formula.SetValueWithObject(drDetail["ItemAttrib4Formula"]);
                        if (drDetail["ItemAttrib5Formula"] != DBNull.Value)
                            ItemAttrib5Formula.SetValueWithObject(drDetail["ItemAttrib5Formula"]);
                        if (drDetail["ItemAttrib6Formula"] != DBNull.Value)
                            ItemAttrib6Formula.SetValueWithObject(drDetail["ItemAttrib6Formula"]);
                        if (drDetail["ChildItemQtyFormula"] != DBNull.Value)
                            ChildItemQtyFormula.SetValueWithObject(drDetail["ChildItemQtyFormula"]);
                        if (drDetail["ChildItemSndQtyFormula"] != DBNull.Value)
                            ChildItemSndQtyFormula.SetValueWithObject(drDetail["ChildItemSndQtyFormula"]);
                        if (drDetail["DoorIncisionFormula"] != DBNull.Value)
                            DoorIncisionFormula.SetValueWithObject(drDetail["DoorIncisionFormula"]);
                        if (drDetail["BOMDoorFormulaType"] != DBNull.Value)
                            BOMDoorFormulaType.SetValueWithObject(drDetail["BOMDoorFormulaType"]);
                        if (drDetail["Description"] != DBNull.Value)
                            Description.SetValueWithObject(drDetail["Description"]);
                        if (drDetail["DetailIndex"] != DBNull.Value)
                            DetailIndex.SetValueWithObject(drDetail["DetailIndex"]);
                        if (drDetail["IsNotGenToChild"] != DBNull.Value)
                            IsNotGenToChild.SetValueWithObject(drDetail["IsNotGenToChild"]);
                        if (drDetail["InStallDirection"] != DBNull.Value)
                            InStallDirection.SetValueWithObject(drDetail["InStallDirection"]);
                        if (drDetail["DetailColorType"] != DBNull.Value)
                            DetailColorType.SetValueWithObject(drDetail["DetailColorType"]);
                        if (drDetail["IsRelateProductionTask"] != DBNull.Value)
                            IsRelateProductionTask.SetValueWithObject(drDetail["IsRelateProductionTask"]);
                        // ChildMaterialClassType uses the empty-string test, which also catches
                        // DBNull.
                        if (!drDetail["ChildMaterialClassType"].ToString().Equals(""))
                            ChildMaterialClassType.SetValueWithObject(drDetail["ChildMaterialClassType"]);
                        // SeriesMaterialName and UseQtyFormulaType are optional columns, checked
                        // through the row's own table.
                        if (drDetail.Table.Columns.Contains("SeriesMaterialName") && drDetail["SeriesMaterialName"] != DBNull.Value)
                            SeriesMaterialName = new t_nDesc(drDetail["SeriesMaterialName"].ToString());
                        t_Status UseQtyFormulaType = new t_Status();
                        if (drDetail.Table.Columns.Contains("UseQtyFormulaType") && drDetail["UseQtyFormulaType"] != DBNull.Value)
                            UseQtyFormulaType = new t_Status((object)drDetail["UseQtyFormulaType"].ToString());
                        dbStructDetail.WPFactorySeriesStructDetail_Insert(new_args, out FactorySeriesStructDetailID, FactorySeriesStructID, BOMDoorStructNCodeID, ChildItemNCodeID,
                                    ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula,
                                   DoorIncisionFormula, BOMDoorFormulaType, Description, DetailIndex, IsNotGenToChild, InStallDirection, DetailColorType, IsRelateProductionTask, ChildMaterialClassType, SeriesMaterialName, UseQtyFormulaType, ProduceRemarks, NotMerge);
                    }
                }
            };
            DBHelper.ExecInTrans(args, transDelegate);
        }

        public void WPFactorySeriesMaterial_SaveDxf(DALExecuteArgs args, t_BigID SessionID , t_BigID FactorySeriesMaterialID,t_Image ItemFileDxf, t_Status ItemDeviceDriect, t_Bool IsDxfVMirror, t_Bool IsDxfHMirror, t_ID WPCutDeviceID, t_ID WPProduceDeviceID)
        {
            // A single DAL call that carries both mirror flags and both device IDs; no transaction
            // is opened here.
            dbOper.WPFactorySeriesMaterial_SaveDxf(args, SessionID ,FactorySeriesMaterialID, ItemFileDxf, ItemDeviceDriect, IsDxfVMirror, IsDxfHMirror, WPCutDeviceID, WPProduceDeviceID);
        }

        public void WPFactorySeriesStruct_SaveDxf(DALExecuteArgs args,  t_BigID SessionID, t_BigID FactorySeriesStructID, t_Image ItemFileDxf, t_Status ItemDeviceDriect, t_Bool IsDxfVMirror)
        {
            // The structure version takes only the vertical mirror flag and no device IDs.
            dbStruct.WPFactorySeriesStruct_SaveDxf(args, SessionID, FactorySeriesStructID, ItemFileDxf, ItemDeviceDriect, IsDxfVMirror);
        }

        /// <summary>
        /// Deletes the materials that GetNotEffectMaterials returns for the series and the given
        /// material types, one WPFactorySeriesMaterial_Delete call each, inside one outer
        /// ExecInTrans call.
        /// </summary>
        public void WPFactorySeriesMaterial_DeleteNotEffect4SOLRELIA(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesID, t_nDesc MaterialTypeIDs)
        {
            t_BigID locSessionID = SessionID;
            t_BigID locFactorySeriesID = FactorySeriesID;
            // The query runs before the transaction, and each row is deleted with its own
            // MaterialTypeID rather than the MaterialTypeIDs argument.
            DataTable dtFactorySeriesMaterialID = dbOper.GetNotEffectMaterials(args, locFactorySeriesID, MaterialTypeIDs);
            DBHelper.ExecInTransDelegate transDelegate = delegate(DALExecuteArgs new_args)
            {
                IEnumerator ite = dtFactorySeriesMaterialID.Rows.GetEnumerator();
                while (ite.MoveNext())
                {
                    DataRow dr = (DataRow)ite.Current;
                    t_BigID locFactorySeriesMaterialID = new t_BigID(dr["FactorySeriesMaterialID"]);
                    t_BigID locMaterialTypeID = new t_BigID(dr["MaterialTypeID"]);
                    // Each call reads its bill number, deletes, refreshes the defaults and removes
                    // its code-GUID record, all with new_args, so the default refresh runs once
                    // per deleted material.
                    WPFactorySeriesMaterial_Delete(new_args, locSessionID, locFactorySeriesMaterialID, locFactorySeriesID,
                        locMaterialTypeID);
                }
            };
            DBHelper.ExecInTrans(args, transDelegate);
        }

        public void WPFactorySeriesStruct_Update(DALExecuteArgs args, t_BigID FactorySeriesStructID, t_BigID MaterialStructID, t_Desc ProduceRemarks)
        {
            // Goes through the material DAL rather than dbStruct.
            dbOper.WPFactorySeriesStruct_Update(args, FactorySeriesStructID, MaterialStructID, ProduceRemarks);
        }

        
        /// <summary>
        /// 复制一行材料
        /// </summary>
        public void WPFactorySeriesMaterial_CopyRow(DALExecuteArgs args, t_BigID MaterialTypeID, t_BigID FactorySeriesIDCopyID, t_BigID FactorySeriesIDCopyDataID, t_nDesc SeriesMaterialName )
        {
            // A single DAL call; no transaction is opened here.
            dbOper.WPFactorySeriesMaterial_CopyRow(args, MaterialTypeID, FactorySeriesIDCopyID, FactorySeriesIDCopyDataID, SeriesMaterialName );
        }



    }
}

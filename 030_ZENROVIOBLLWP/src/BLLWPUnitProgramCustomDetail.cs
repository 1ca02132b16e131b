/*
 * Wraps data access for unit program custom detail records. The constructor gets a data-access
 * object from a factory, and the insert, update and delete methods pass their arguments to it
 * unchanged, adding no checks of their own. OnGetSPTypeMethod maps an SPType value to the name of
 * one of these three methods. Each call takes its own DALExecuteArgs, and the only state kept
 * between calls is the data-access field.
 */
using System.Data.Common;
using ZENROVIO;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLMM;
using ZENROVIO.DBWork;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLWP
{
    public class BLLWPUnitProgramCustomDetail : BLLObjectBase
    {
        /// <summary>
        /// This is set once in the constructor and used by all three operations. Because it is
        /// public, replacing it sends every later insert, update and delete to the new object.
        /// </summary>
        public IDALWPUnitProgramCustomDetail mWPUnitProgramCustomDetail;

        public BLLWPUnitProgramCustomDetail()
        {
            // The cast to IDALWPUnitProgramCustomDetail throws InvalidCastException during
            // construction if the factory returns an object that does not implement that
            // interface.
            mWPUnitProgramCustomDetail = (IDALWPUnitProgramCustomDetail)DALFactoryWP.DataOpeartion.CreateWPUnitProgramCustomDetail();
        }

        /// <summary>
        /// The integer is cast to SPType and switched on, so any value outside the three cases
        /// below falls through. For example, SPType.WPUnitProgramCustomDetail_Edit gives
        /// "WPUnitProgramCustomDetail_Update".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethod = "";

            switch ((SPType)iSPType)
            {
                case SPType.WPUnitProgramCustomDetail_Add:
                    sMethod = "WPUnitProgramCustomDetail_Insert";
                    break;
                case SPType.WPUnitProgramCustomDetail_Edit:
                    sMethod = "WPUnitProgramCustomDetail_Update";
                    break;
                case SPType.WPUnitProgramCustomDetail_Delete:
                    sMethod = "WPUnitProgramCustomDetail_Delete";
                    break;
                // Any other SPType, including values the enum does not define, leaves sMethod as
                // the empty string, and that empty string is returned.
                default:
                    break;
            }

            return sMethod;
        }

        /// <summary>
        /// UnitProgramCustomDetailID is passed by ref straight through to the data layer, so any
        /// value the data layer writes to it reaches the caller. UnitProgramCustomID, the parent
        /// custom program, appears only here.
        /// </summary>
        public void WPUnitProgramCustomDetail_Insert(DALExecuteArgs args, ref t_BigID UnitProgramCustomDetailID, t_BigID UnitProgramCustomID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula, t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula, t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild, t_Desc InStallDirection, t_Status MaterialColorType, t_Desc InnerMaterial, t_Desc OuterMaterial, t_Bool IsRelateProductionTask, t_BigID WorkProcedureNCodeID, t_Formula BOMDoorAddPriceFormula, t_Formula ChildItemEvaluateFormula, t_BigID PurchaseWorkProcedureNCodeID, t_Formula DoorExplainFormula, t_Status ChildItemFormulaType, t_Status MaterialClassType, t_Status GlassItemFormulaType, t_nDesc SeriesMaterialName, t_Status UseQtyFormulaType)
        {
            mWPUnitProgramCustomDetail.WPUnitProgramCustomDetail_Insert(args, ref UnitProgramCustomDetailID, UnitProgramCustomID, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula, DoorIncisionFormula, BOMDoorFormulaType, Description, DetailIndex, IsNotGenToChild, InStallDirection, MaterialColorType, InnerMaterial, OuterMaterial, IsRelateProductionTask, WorkProcedureNCodeID, BOMDoorAddPriceFormula, ChildItemEvaluateFormula, PurchaseWorkProcedureNCodeID, DoorExplainFormula, ChildItemFormulaType, MaterialClassType, GlassItemFormulaType, SeriesMaterialName, UseQtyFormulaType);
            return;
        }

        /// <summary>
        /// The row is picked by UnitProgramCustomDetailID, passed by value. The method takes the
        /// same detail fields as insert, in the same order, except UnitProgramCustomID, so this
        /// method cannot change a detail's parent.
        /// </summary>
        public void WPUnitProgramCustomDetail_Update(DALExecuteArgs args, t_BigID UnitProgramCustomDetailID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula, t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula, t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild, t_Desc InStallDirection, t_Status MaterialColorType, t_Desc InnerMaterial, t_Desc OuterMaterial, t_Bool IsRelateProductionTask, t_BigID WorkProcedureNCodeID, t_Formula BOMDoorAddPriceFormula, t_Formula ChildItemEvaluateFormula, t_BigID PurchaseWorkProcedureNCodeID, t_Formula DoorExplainFormula, t_Status ChildItemFormulaType, t_Status MaterialClassType, t_Status GlassItemFormulaType, t_nDesc SeriesMaterialName, t_Status UseQtyFormulaType)
        {
            mWPUnitProgramCustomDetail.WPUnitProgramCustomDetail_Update(args, UnitProgramCustomDetailID, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula, DoorIncisionFormula, BOMDoorFormulaType, Description, DetailIndex, IsNotGenToChild, InStallDirection, MaterialColorType, InnerMaterial, OuterMaterial, IsRelateProductionTask, WorkProcedureNCodeID, BOMDoorAddPriceFormula, ChildItemEvaluateFormula, PurchaseWorkProcedureNCodeID, DoorExplainFormula, ChildItemFormulaType, MaterialClassType, GlassItemFormulaType, SeriesMaterialName, UseQtyFormulaType);
            return;
        }

        /// <summary>
        /// Delete needs only the detail ID and forwards it with the args.
        /// </summary>
        public void WPUnitProgramCustomDetail_Delete(DALExecuteArgs args, t_BigID UnitProgramCustomDetailID)
        {
            mWPUnitProgramCustomDetail.WPUnitProgramCustomDetail_Delete(args, UnitProgramCustomDetailID);
            return;
        }
    }
}

/*
 * Business-layer wrapper for unit formula records, each holding height, width, colour, quantity,
 * cut-angle and effect formulas plus connection and install settings. The constructor gets a
 * data-access object from the factory. Insert, update and delete pass their arguments straight to
 * it. A numeric type-code lookup maps three codes to the names of these three public methods.
 */
using System.Web;
using System.Web.UI;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public class BLLWPUnitFormula : BLLObjectBase
    {

        public BLLWPUnitFormula()
            :base()
        {
            // The explicit cast throws InvalidCastException if the factory returns an object that
            // does not implement IDALWPUnitFormula, so construction fails rather than leaving cff
            // unusable.
            cff = (IDALWPUnitFormula)DataOpeartion.CreateWPUnitFormula();
        }

        private IDALWPUnitFormula cff;

        /// <summary>
        /// Returns the name of the matching public method in this class for a known code, e.g.
        /// 1230201 gives "WPUnitFormula_Update"; any other code falls to default and yields the
        /// empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sReturn = "";

            switch (iSPType)
            {
                case 1230200:
                    sReturn = "WPUnitFormula_Insert";
                    break;

                case 1230201:
                    sReturn = "WPUnitFormula_Update";
                    break;

                case 1230202:
                    sReturn = "WPUnitFormula_Delete";
                    break;

                default:
                    break;
            }

            return sReturn;
        }

        /// <summary>
        /// NoInlining keeps this method as its own call frame, so the JIT never folds it into a
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPUnitFormula_Insert(DALExecuteArgs args, t_BigID UnitFormulaID, t_Status UnitFormulaType, t_BigID UnitProgramID, t_ID DoorStructSeriesID, t_ID BOMDoorStructType, t_Formula HeightFormula, t_Formula WidthFormula, t_Formula ColorFormula, t_Formula NeedQtyFormula, t_Status HorizontalType, t_ID StartStructConnectType, t_ID EndStructConnectType, t_Formula CutAngleFormula, t_Formula EffectFormula, t_ID DetailIndex, t_Status InstallType)
        {
            // Only DetailIndex gets IsNullToZero before forwarding; every other value reaches the
            // data layer as given.
            DetailIndex.IsNullToZero();
            cff.WPUnitFormula_Insert(args, UnitFormulaID, UnitFormulaType, UnitProgramID, DoorStructSeriesID, BOMDoorStructType, HeightFormula, WidthFormula, ColorFormula, NeedQtyFormula, HorizontalType, StartStructConnectType, EndStructConnectType, CutAngleFormula, EffectFormula, DetailIndex, InstallType);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPUnitFormula_Update(DALExecuteArgs args, t_BigID UnitFormulaID, t_Status UnitFormulaType, t_BigID UnitProgramID, t_ID DoorStructSeriesID, t_ID BOMDoorStructType, t_Formula HeightFormula, t_Formula WidthFormula, t_Formula ColorFormula, t_Formula NeedQtyFormula, t_Status HorizontalType, t_ID StartStructConnectType, t_ID EndStructConnectType, t_Formula CutAngleFormula, t_Formula EffectFormula, t_ID DetailIndex, t_Status InstallType)
        {
            // Same DetailIndex handling as the insert, so both paths give the data layer the index
            // in the same form.
            DetailIndex.IsNullToZero();
            cff.WPUnitFormula_Update(args, UnitFormulaID, UnitFormulaType, UnitProgramID, DoorStructSeriesID, BOMDoorStructType, HeightFormula, WidthFormula, ColorFormula, NeedQtyFormula, HorizontalType, StartStructConnectType, EndStructConnectType, CutAngleFormula, EffectFormula, DetailIndex, InstallType);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPUnitFormula_Delete(DALExecuteArgs args, t_BigID UnitFormulaID)
        {
            // Deletion needs only the record id; no argument is adjusted first.
            cff.WPUnitFormula_Delete(args, UnitFormulaID);
        }


    }






}

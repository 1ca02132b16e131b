/*
 * Wraps the data-access calls for door-structure-series/unit records. Each public method forwards
 * its arguments to one data-access object that the WP factory builds. OnGetSPTypeMethod turns
 * SPType codes into stored-procedure name strings. The constructor must run before any method,
 * because every method uses the field it fills. Query results come back through args.SelectResult,
 * not through a return value.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public class BLLWPDoorStructSeriesRefUnit : BLLObjectBase
    {
        /// <summary>
        /// Data-access object that every public method delegates to. It is set once in the
        /// constructor and stays null until then.
        /// </summary>
        IDALWP.IDALWPDoorStructSeriesRefUnit m_DL_WPDoorStructSeriesRefUnit;

        public BLLWPDoorStructSeriesRefUnit()
        {
            // Passes this object to the factory's data operation before the DAL object is created.
            // The explicit cast on the next line throws InvalidCastException if the factory
            // returns an object that doesn't implement the interface.
            DALFactoryWP.DataOpeartion.AssemblyUI(this);
            m_DL_WPDoorStructSeriesRefUnit = (IDALWP.IDALWPDoorStructSeriesRefUnit)DALFactoryWP.DataOpeartion.CreateWPDoorStructSeriesRefUnit();
        }
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Starts empty, so a code not listed below returns no name.
            string strSPName = "";
            switch (iSPType)
            {
                case (int)SPType.WPDoorStructSeriesRefUnit_InsertOrDelete:
                    strSPName = "WPDoorStructSeriesRefUnit_InsertOrDelete";
                    break;
                case (int)SPType.WPDoorStructSeriesRefUnit_Update:
                    strSPName = "WPDoorStructSeriesRefUnit_Update";
                    break;
                case (int)SPType.WPDoorStructSeriesRefUnit_Query:
                    strSPName = "WPDoorStructSeriesRefUnit_Query";
                    break;
            }
            return strSPName;
        }

        public void WPDoorStructSeriesRefUnit_InsertOrDelete(DALExecuteArgs args, t_BigID DoorStructSeriesRefUnitID, t_BigID UnitProgramID, t_BigID DoorStructSeriesID, t_Bool IsSelect)
        {
            // Forwards the three IDs and the IsSelect flag to the DAL method of the same name, in
            // the same order.
            m_DL_WPDoorStructSeriesRefUnit.WPDoorStructSeriesRefUnit_InsertOrDelete(args, DoorStructSeriesRefUnitID, UnitProgramID, DoorStructSeriesID,IsSelect);
        }
        public void WPDoorStructSeriesRefUnit_Update(DALExecuteArgs args, t_BigID DoorStructSeriesRefUnitID, t_BigID UnitProgramID, t_BigID DoorStructSeriesID, t_Formula GlassFanQtyFormula, t_Formula GauzeFanQtyFormula, t_Formula WidthFormula, t_Formula HeightFormula)
        {
            m_DL_WPDoorStructSeriesRefUnit.WPDoorStructSeriesRefUnit_Update(args, DoorStructSeriesRefUnitID, GlassFanQtyFormula, GauzeFanQtyFormula, WidthFormula, HeightFormula);
        }
        public void WPDoorStructSeriesRefUnit_Query(DALExecuteArgs args, t_BigID DoorStructSeriesID)
        {
             // Stores the DAL result in args.SelectResult, so the caller reads it from args after
             // the call returns.
             args.SelectResult=m_DL_WPDoorStructSeriesRefUnit.WPDoorStructSeriesRefUnit_Query(args, DoorStructSeriesID);
        }
    }
}

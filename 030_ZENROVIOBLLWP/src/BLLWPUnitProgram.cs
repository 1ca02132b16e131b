/*
 * Creates, updates and deletes unit programs together with their fitting put-mode rows, and reads
 * and saves related unit-program data. Each write builds a delegate that works through two
 * data-access objects and hands it to DBHelper.ExecInTrans with the caller's args, so the
 * unit-program change and its put-mode changes run in one call. Insert writes the unit program
 * first and uses the new ID for every put-mode row. Update and Delete remove put-mode rows by unit
 * program ID, and Update then re-inserts them from the supplied table. The reference-unit read and
 * the formula save call the data layer directly, and an override maps SPType values to stored
 * procedure names.
 */
#region using
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.BLL.WP;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IBLLWP;

#endregion

namespace ZENROVIO.BLLWP
{
    public class BLLWPUnitProgram : BLLObjectBase
    {
        #region 成员变量
        /// <summary>
        /// Created once in the constructor and shared by every method of the instance.
        /// </summary>
        private IDALWPUnitProgram dalWPUnitProgram; 
        private IDALWPFittingUnitProgramPutMode dalWPFittingUnitProgramPutMode;
        #endregion

        #region 构造函数
        public BLLWPUnitProgram()
        {
            // Each factory result is cast to its interface, so a factory object of another type
            // fails here with InvalidCastException, at construction rather than at first use.
            dalWPUnitProgram = (ZENROVIO.IDALWP.IDALWPUnitProgram)ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPUnitProgram();
            dalWPFittingUnitProgramPutMode = (ZENROVIO.IDALWP.IDALWPFittingUnitProgramPutMode)ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFittingUnitProgramPutMode();
        }
        #endregion

        #region 存储过程名称        
        /// <summary>
        /// Returns the stored procedure name for a recognised SPType value, and an empty string for
        /// any value not listed.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string cstrRtn = "";
            switch (iSPType)
            {
                case (int)SPType.WPUnitProgram_Insert:
                    cstrRtn = "WPUnitProgram_Insert"; break;
                case (int)SPType.WPUnitProgram_Update:
                    cstrRtn = "WPUnitProgram_Update"; break;
                case (int)SPType.WPUnitProgram_Delete:
                    cstrRtn = "WPUnitProgram_Delete"; break;
                case (int)SPType.WPUnitProgram_SaveFormula:
                    cstrRtn = "WPUnitProgram_SaveFormula"; break;
                case (int)SPType.WPUnitProgram_GetRefUnit:
                    // This name is returned as written, spelled like the public method
                    // WPUniProgram_GetRefUnit rather than the SPType member.
                    cstrRtn = "WPUniProgram_GetRefUnit"; break;
                default:
                    break;
            }
            return cstrRtn;
        }

        #endregion

        #region IBLL接口成员
        public void WPUnitProgram_Insert(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID UnitProgramID, CYSAREX.DWPUB.BLL.t_nDesc UnitProgramName, CYSAREX.DWPUB.BLL.t_Status WPUnitProgramType, CYSAREX.DWPUB.BLL.t_ID UnitProgramSeq, CYSAREX.DWPUB.BLL.t_ID WPUnitType, CYSAREX.DWPUB.BLL.t_Image UnitImageByte, CYSAREX.DWPUB.BLL.t_Image EuropeUnitImageByte, CYSAREX.DWPUB.BLL.t_Table dtWPFittingUnitProgramPutMode, CYSAREX.DWPUB.BLL.t_Image UnitImageByte4Draw)
        {
            // An out parameter cannot be used inside an anonymous method, so the new ID is
            // captured in this local and copied to UnitProgramID once ExecInTrans returns.
            t_BigID UnitProgramID2 = default(t_BigID);

            DBHelper.ExecInTransDelegate lcoDelegate = delegate(DALExecuteArgs argsParent)
            {
                // Must run before the loop, because UnitProgramID2 is set here and then passed
                // with every put-mode row.
                dalWPUnitProgram.Insert(argsParent, out UnitProgramID2, UnitProgramName, WPUnitProgramType, UnitProgramSeq, WPUnitType, UnitImageByte, EuropeUnitImageByte, UnitImageByte4Draw);
                //WPFittingUnitProgramPutMode
                t_BigID FittingUnitProgramPutModeID2 = default(t_BigID);
                // Declared outside the loop and reused: each row overwrites them through
                // SetValueWithObject before its insert.
                t_BigID FittingPutModeID2 = default(t_BigID);
                t_Bool IsContainsShaShan2 = default(t_Bool);
                {
                    System.Data.DataTable WPFittingUnitProgramPutMode = dtWPFittingUnitProgramPutMode.Value;
                    // A null or empty table skips the put-mode inserts, but the unit program
                    // itself is still inserted.
                    if (WPFittingUnitProgramPutMode != null && WPFittingUnitProgramPutMode.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow drow in WPFittingUnitProgramPutMode.Rows)
                        {
                            // Each row must have FittingPutModeID and IsContainsShaShan columns; a
                            // missing column makes the DataRow indexer throw, which leaves the
                            // delegate and ExecInTrans.
                            FittingPutModeID2.SetValueWithObject(drow["FittingPutModeID"]);
                            IsContainsShaShan2.SetValueWithObject((drow["IsContainsShaShan"]));

                            // A table with 3 rows gives 3 insert calls, each with the same
                            // UnitProgramID2 and that row's values.
                            dalWPFittingUnitProgramPutMode.WPFittingUnitProgramPutMode_Insert(argsParent, ref FittingUnitProgramPutModeID2, UnitProgramID2, FittingPutModeID2, IsContainsShaShan2);
                        }
                    }

                }
            };
            DBHelper.ExecInTrans(args, lcoDelegate);
            // Reached only if ExecInTrans returns normally.
            UnitProgramID = UnitProgramID2;
        }

        public void WPUnitProgram_Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UnitProgramID, CYSAREX.DWPUB.BLL.t_nDesc UnitProgramName, CYSAREX.DWPUB.BLL.t_Status WPUnitProgramType, CYSAREX.DWPUB.BLL.t_ID UnitProgramSeq, CYSAREX.DWPUB.BLL.t_ID WPUnitType, CYSAREX.DWPUB.BLL.t_Image UnitImageByte, CYSAREX.DWPUB.BLL.t_Image EuropeUnitImageByte, CYSAREX.DWPUB.BLL.t_Table dtWPFittingUnitProgramPutMode, CYSAREX.DWPUB.BLL.t_Image UnitImageByte4Draw)
        {
            DBHelper.ExecInTransDelegate lcoDelegate = delegate(DALExecuteArgs argsParent)
            {
                // The update is followed by a delete of all put-mode rows for this ID and a
                // re-insert from the table, so the table replaces the stored set; an empty or null
                // table leaves the program with no put-mode rows.
                dalWPUnitProgram.Update(argsParent, UnitProgramID, UnitProgramName, WPUnitProgramType, UnitProgramSeq, WPUnitType, UnitImageByte, EuropeUnitImageByte, UnitImageByte4Draw);
                //WPFittingUnitProgramPutMode
                dalWPFittingUnitProgramPutMode.WPFittingUnitProgramPutMode_Delete(argsParent, UnitProgramID);
                CYSAREX.DWPUB.BLL.t_BigID FittingUnitProgramPutModeID = default(t_BigID);
                CYSAREX.DWPUB.BLL.t_BigID FittingPutModeID = default(t_BigID);
                CYSAREX.DWPUB.BLL.t_Bool IsContainsShaShan = default(t_Bool);
                {
                    System.Data.DataTable WPFittingUnitProgramPutMode = dtWPFittingUnitProgramPutMode.Value;
                    if (WPFittingUnitProgramPutMode != null && WPFittingUnitProgramPutMode.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow drow in WPFittingUnitProgramPutMode.Rows)
                        {
                            FittingPutModeID.SetValueWithObject(drow["FittingPutModeID"]);
                            IsContainsShaShan.SetValueWithObject((drow["IsContainsShaShan"]));

                            // Uses the caller's UnitProgramID directly, since an update does not
                            // produce a new ID.
                            dalWPFittingUnitProgramPutMode.WPFittingUnitProgramPutMode_Insert(argsParent, ref FittingUnitProgramPutModeID, UnitProgramID, FittingPutModeID, IsContainsShaShan);
                        }
                    }

                }
            };
            DBHelper.ExecInTrans(args, lcoDelegate);
        }

        public void WPUnitProgram_Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UnitProgramID)
        {
            DBHelper.ExecInTransDelegate lcoDelegate = delegate(DALExecuteArgs argsParent)
            {
                // The unit program and its put-mode rows are removed in the same delegate, so both
                // run inside one ExecInTrans call.
                dalWPUnitProgram.Delete(argsParent, UnitProgramID);
                //WPFittingUnitProgramPutMode
                dalWPFittingUnitProgramPutMode.WPFittingUnitProgramPutMode_Delete(argsParent, UnitProgramID);
            };
            DBHelper.ExecInTrans(args, lcoDelegate);
        }

        public void WPUniProgram_GetRefUnit(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_nDesc ForbidUnitProgramIDStr, CYSAREX.DWPUB.BLL.t_nDesc WPUnitProgramTypeStr, CYSAREX.DWPUB.BLL.t_BigID DoorStructSeriesID, CYSAREX.DWPUB.BLL.t_Bool IsEditMode)
        {
            // The data-layer result is cast to DataTable, so a result of any other type throws
            // here.
            DataTable dt = (DataTable)dalWPUnitProgram.WPUniProgram_GetRefUnit(args, ForbidUnitProgramIDStr, WPUnitProgramTypeStr, DoorStructSeriesID, IsEditMode);
            // The table is named before it is handed back, and the result goes through
            // args.SelectResult rather than a return value.
            dt.TableName = "WPUniProgram";
            args.SelectResult = dt;

        }

        public void WPUnitProgram_SaveFormula(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UnitProgramID, CYSAREX.DWPUB.BLL.t_Formula WidthFormula, CYSAREX.DWPUB.BLL.t_Formula HeightFormula, CYSAREX.DWPUB.BLL.t_Formula GlassFanQtyFormula, CYSAREX.DWPUB.BLL.t_Formula GauzeFanQtyFormula)
        {
            // A single data-layer call, made with the caller's args and not wrapped in
            // ExecInTrans.
            dalWPUnitProgram.SaveFormula(args, UnitProgramID, WidthFormula, HeightFormula, GlassFanQtyFormula, GauzeFanQtyFormula);
        }
        #endregion
    }// end class
}// end namespace

/*
 * Manages the rows that place door BOM parameters on a parameter group's editor grid, passing each
 * operation to a data-access object from the factory and wrapping most writes in
 * DBHelper.ExecInTrans. Both insert paths read the group's existing rows and pick the next free
 * grid cell before inserting, so a new parameter lands after the last one placed. Update and
 * Delete forward a few fields to the data layer, while UpdateParmLocation rewrites positions for a
 * whole table of rows in one transaction. ReMakeBOMHeaderFormula hands formula rebuilding to a
 * separate business object found through BLLHelper.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DBWork;

using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLMM
{
    public class BLLMMBOMDoorParmGoupDetail : BLLObjectBase
    {
        /// <summary>
        /// Data-access objects are created once per instance as field initializers, so every method
        /// on the same instance shares them.
        /// </summary>
        public IDALMM.IDALMMBOMDoorParmGoupDetail mMMBOMDoorParmGoupDetail = (IDALMM.IDALMMBOMDoorParmGoupDetail)DataOpeartion.CreateMMBOMDoorParmGoupDetail();
        public IDALMM.IDALMMBOMDoorParm mMMBOMDoorParm = (IDALMM.IDALMMBOMDoorParm)DataOpeartion.CreateMMBOMDoorParm();
        public IDALMM.IDALMMBOMDoorHeaderParm mMMBOMDoorHeaderParm = (IDALMM.IDALMMBOMDoorHeaderParm)DataOpeartion.CreateMMBOMDoorHeaderParm();
        /// <summary>
        /// Resolved by raising BLLHelper's get-object event with a numeric id; the cast throws
        /// InvalidCastException at construction if the returned object does not implement
        /// IBLLMakeDoorParmFormula.
        /// </summary>
        public IBLLMakeDoorParmFormula mMakeDoorParmFormula = (IBLLMakeDoorParmFormula)BLLHelper.RaiseGetBLLObjectEvent(1001802);

        #region 初始化方法

        public BLLMMBOMDoorParmGoupDetail()
        {
        }

        #endregion

        #region 通过iSPType获取对应存储过程名

        /// <summary>
        /// Maps an SP type code to an operation name; any code not listed falls to the default
        /// branch and yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sSpName;
            switch (iSPType)
            {
                case 1003200:
                    sSpName = "Insert";
                    break;
                case 1003203:
                    sSpName = "InsertGroupDetail";
                    break;
                case 1003202:
                    sSpName = "Delete";
                    break;
                case 1003201:
                    sSpName = "Update";
                    break;
                case 1003204:
                    sSpName = "UpdateParmLocation";
                    break;
                default:
                    sSpName = "";
                    break;
            }

            return sSpName;
        }

        #endregion

        /// <summary>
        /// Most of the parameters are accepted but only the group header, parameter id, verify flag
        /// and computed grid position reach the data layer; the editor width stored is always 2,
        /// whatever EditorWidth holds.
        /// </summary>
        public void Insert(DALExecuteArgs args,
                           out t_BigID DoorParmGoupDetailID,
                           t_BigID DoorParmGroupHeaderID,
                           ref t_BigID BOMDoorParmID,
                           t_Status EditorWidth,
                           t_Bool BOMDoorParmIsVerify,
                           t_nCode BOMParmCode,
                           t_nDesc BOMParmName,
                           t_Bool DoorParmIsNCode,
                           t_ID NCodeClassID,
                           t_Status NCodeRefMember,
                           t_Status DoorParmDBType,
                           t_Status ItemAttribRefType,
                           t_ID ControlType,
                           t_nCode ParmCodeContent,
                           t_Desc FormatString,
                           t_Bool IsDisplay,
                           t_Status EditorRow,
                           t_Status EditorColumn,
                           t_Status ParamType,
                           t_nDesc Description,
                           t_Status DoorParmUseType,
                           t_Formula BOMDoorParmFormula,
                           t_Status ParmDigitsType,
                           t_Bool CaculateCanEdit,
                           t_Bool IsConcernHistoryPrice,
                           t_Bool DoorParmShowImage)
        {
            DataRowView drv;

            DataView dvGoupDetail;

            int EditRow;

            int EditX;

            int EditY;

            t_BigID iDoorParmGoupDetailID;

            // Parameters are copied into locals because C# forbids an anonymous method from
            // capturing ref or out parameters such as BOMDoorParmID and DoorParmGoupDetailID.
            t_BigID iDoorParmGroupHeaderID = DoorParmGroupHeaderID;

            t_BigID iBOMDoorParmID;

            t_Status iEditorRow = EditorRow;

            t_Status iEditorColumn = EditorColumn;

            t_Status iEditorWidth = EditorWidth;

            t_Bool BOMDoorParmIsVerify1 = BOMDoorParmIsVerify;

            // The out parameter must be assigned before any exit, so it gets an empty value here
            // and the real id is copied in after the transaction.
            DoorParmGoupDetailID = new t_BigID();
            iBOMDoorParmID = new t_BigID(BOMDoorParmID.Value);
            iDoorParmGoupDetailID = new t_BigID(DoorParmGoupDetailID.Value);

            dvGoupDetail = new DataView(mMMBOMDoorParmGoupDetail.GetParmGoupDetail(args, iDoorParmGroupHeaderID));
            if (dvGoupDetail.Count > 0)
            {
                // Sorting row desc, then column desc puts the last-placed cell at index 0, so its
                // position and width set where the next cell goes.
                dvGoupDetail.Sort = "EditorRow desc,EditorColumn desc";
                drv = dvGoupDetail[0];
                EditRow = (drv["EditorRow"] != DBNull.Value) ? Convert.ToInt32(drv["EditorRow"]) : 0;
                EditY = (drv["EditorColumn"] != DBNull.Value) ? Convert.ToInt32(drv["EditorColumn"]) : 0;
                // A missing width counts as 2, the same width every new cell gets.
                EditX = (drv["EditorWidth"] != DBNull.Value) ? Convert.ToInt32(drv["EditorWidth"]) : 2;
                // The new cell (width 2) must end within 8 columns; otherwise it wraps to column 0
                // of the next row. Example: last cell at row 1, column 4, width 2 gives 4+2+2=8,
                // not over 8, so the new cell goes to row 1, column 6; from column 6 it gives 10,
                // so it goes to row 2, column 0.
                if ((EditY + EditX + 2) > 8)
                {
                    EditRow++;
                    EditY = 0;
                }
                else
                {
                    EditY += EditX;
                }
            }
            else
            {
                // An empty group starts at the top-left cell.
                EditRow = 0;
                EditY = 0;
            }

            iEditorRow.SetValueWithObject(EditRow);
            iEditorColumn.SetValueWithObject(EditY);
            iEditorWidth.SetValueWithObject(2);

            DBHelper.ExecInTransDelegate NewExecInTrans =
                delegate(DALExecuteArgs execargs)
                    {
                        mMMBOMDoorParmGoupDetail.Insert(execargs,
                                                        out iDoorParmGoupDetailID,
                                                        iDoorParmGroupHeaderID,
                                                        iBOMDoorParmID,
                                                        iEditorWidth,
                                                        BOMDoorParmIsVerify1,
                                                        iEditorRow,
                                                        iEditorColumn);
                    };
            // The DAL insert runs inside ExecInTrans, which fills iDoorParmGoupDetailID through
            // the captured local.
            DBHelper.ExecInTrans(args, NewExecInTrans);

            // Copies the values back into the caller's ref and out parameters once the transaction
            // delegate has run.
            BOMDoorParmID.SetValueWithObject(iBOMDoorParmID.Value);
            DoorParmGoupDetailID.Value = iDoorParmGoupDetailID.Value;
        }

        /// <summary>
        /// Does the same grid placement as Insert, but writes the computed row, column and width of
        /// 2 into the caller's EditorRow, EditorColumn and EditorWidth objects and uses those
        /// objects for the insert.
        /// </summary>
        public void InsertGroupDetail(DALExecuteArgs args,
                                      out t_BigID DoorParmGoupDetailID,
                                      t_BigID DoorParmGroupHeaderID,
                                      t_BigID BOMDoorParmID,
                                      t_Status EditorRow,
                                      t_Status EditorColumn,
                                      t_Status EditorWidth)
        {
            int iEditorRow;

            int iEditorColumn;

            t_Bool BOMDoorParmIsVerify;

            DataView dvGoupDetail = new DataView(mMMBOMDoorParmGoupDetail.GetParmGoupDetail(args, DoorParmGroupHeaderID));

            if (dvGoupDetail.Count > 0)
            {
                dvGoupDetail.Sort = "EditorRow desc,EditorColumn desc";
                DataRowView drv = (DataRowView)dvGoupDetail[0];
                iEditorRow = (drv["EditorRow"] != DBNull.Value) ? Convert.ToInt32(drv["EditorRow"]) : 0;
                iEditorColumn = (drv["EditorColumn"] != DBNull.Value) ? Convert.ToInt32(drv["EditorColumn"]) : 0;
                int EditX = (drv["EditorWidth"] != DBNull.Value) ? Convert.ToInt32(drv["EditorWidth"]) : 2;
                if ((iEditorColumn + EditX + 2) > 8)
                {
                    iEditorRow++;
                    iEditorColumn = 0;
                }
                else
                {
                    iEditorColumn += EditX;
                }
            }
            else
            {
                iEditorRow = 0;
                iEditorColumn = 0;
            }

            EditorRow.SetValueWithObject(iEditorRow);
            EditorColumn.SetValueWithObject(iEditorColumn);
            EditorWidth.SetValueWithObject(2);
            // The verify flag is always stored as 0 on this path.
            BOMDoorParmIsVerify = new t_Bool((byte?)0);

            DoorParmGoupDetailID = new t_BigID();
            // Unlike Insert, this call is not wrapped in ExecInTrans here, so it runs with
            // whatever transaction args already carries.
            mMMBOMDoorParmGoupDetail.Insert(args,
                                            out DoorParmGoupDetailID,
                                            DoorParmGroupHeaderID,
                                            BOMDoorParmID,
                                            EditorWidth,
                                            BOMDoorParmIsVerify,
                                            EditorRow,
                                            EditorColumn);
        }

        /// <summary>
        /// Only the detail id, group header, parameter id, editor width and verify flag are passed
        /// to the data layer; the grid position is left unchanged.
        /// </summary>
        public void Update(DALExecuteArgs args,
                           t_BigID DoorParmGoupDetailID,
                           t_BigID DoorParmGroupHeaderID,
                           t_BigID BOMDoorParmID,
                           t_Bool BOMDoorParmIsVerify,
                           t_Status EditorWidth,
                           t_nCode BOMParmCode,
                           t_nDesc BOMParmName,
                           t_Bool DoorParmIsNCode,
                           t_ID NCodeClassID,
                           t_Status NCodeRefMember,
                           t_Status DoorParmDBType,
                           t_Status ItemAttribRefType,
                           t_ID ControlType,
                           t_nCode ParmCodeContent,
                           t_Desc FormatString,
                           t_Bool IsDisplay,
                           t_Status EditorRow,
                           t_Status EditorColumn,
                           t_Status ParamType,
                           t_nDesc Description,
                           t_Status DoorParmUseType,
                           t_Formula BOMDoorParmFormula,
                           t_Status ParmDigitsType,
                           t_Bool CaculateCanEdit,
                           t_Bool IsConcernHistoryPrice,
                           t_Bool DoorParmShowImage)
        {
            t_BigID iDoorParmGoupDetailID = DoorParmGoupDetailID;
            t_BigID iDoorParmGroupHeaderID = DoorParmGroupHeaderID;
            t_BigID iBOMDoorParmID = BOMDoorParmID;
            t_Status iEditorWidth = EditorWidth;
            t_Bool iBOMDoorParmIsVerify = BOMDoorParmIsVerify;
            // A null IsDisplay is set to 1 on the caller's object before the update.
            if (!IsDisplay.Value.HasValue)
            {
                IsDisplay.Value = 1;
            }
            // Both calls act on the caller's objects and happen before the transaction starts.
            ParamType.IsNullToZero();
            DoorParmDBType.IsNullToZero();

            // Locals are captured by the anonymous delegate so ExecInTrans can run the DAL update
            // inside its transaction.
            DBHelper.ExecInTransDelegate NewExecInTrans = delegate(DALExecuteArgs execargs)
                                                              {
                                                                  mMMBOMDoorParmGoupDetail.
                                                                      Update(execargs,
                                                                             iDoorParmGoupDetailID,
                                                                             iDoorParmGroupHeaderID,
                                                                             iBOMDoorParmID,
                                                                             iEditorWidth,
                                                                             iBOMDoorParmIsVerify
                                                                             );
                                                              };
            DBHelper.ExecInTrans(args, NewExecInTrans);
        }

        /// <summary>
        /// Forwards straight to the data layer with no ExecInTrans wrapper.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID DoorParmGoupDetailID)
        {
            mMMBOMDoorParmGoupDetail.Delete(args, DoorParmGoupDetailID);
        }

        /// <summary>
        /// Calls MakeDoorParmFormula twice for the same header, first with the flag set to 1 and
        /// then set to 0; swapping the calls changes which one runs last.
        /// </summary>
        public void ReMakeBOMHeaderFormula(DALExecuteArgs args,
                                           t_BigID BOMDoorHeaderID)
        {
            mMakeDoorParmFormula.
                MakeDoorParmFormula(args, BOMDoorHeaderID, new t_Bool((byte?)1));

            mMakeDoorParmFormula.
                MakeDoorParmFormula(args, BOMDoorHeaderID, new t_Bool((byte?)0));


        }

        /// <summary>
        /// Each row of DTParm must contain DoorParmGoupDetailID, EditorRow, EditorColumn,
        /// EditorWidth and EditorHeight, otherwise the DataRow indexer throws and the transaction
        /// does not complete.
        /// </summary>
        public void UpdateParmLocation(DALExecuteArgs args,
          t_BigID DoorParmGroupHeaderID,
          t_Table DTParm)
        {
            DataTable dtParmTable = DTParm.Value;

            t_nDesc nUserName = new t_nDesc((String)args.LoginName);

            // A single set of holder objects is reused for every row; each field is overwritten
            // just before its DAL call, so no values carry over between rows.
            t_BigID iDoorParmGoupDetailID = new t_BigID();
            t_Status iEditorWidth = new t_Status();
            t_Status iEditorHeight = new t_Status();
            t_Status iEditorRow = new t_Status();
            t_Status iEditorColumn = new t_Status();

            DBHelper.ExecInTransDelegate NewExecInTrans = delegate(DALExecuteArgs execargs)
            {
                // All rows are written in one transaction; an empty table makes no DAL calls but
                // still goes through ExecInTrans.
                foreach (DataRow drChild in dtParmTable.Rows)
                {
                    iDoorParmGoupDetailID.SetValueWithObject(drChild["DoorParmGoupDetailID"]);
                    iEditorRow.SetValueWithObject(drChild["EditorRow"]);
                    iEditorColumn.SetValueWithObject(drChild["EditorColumn"]);
                    iEditorWidth.SetValueWithObject(drChild["EditorWidth"]);
                    iEditorHeight.SetValueWithObject(drChild["EditorHeight"]);
                    mMMBOMDoorParmGoupDetail.UpdateParmLocation(execargs,
                                                                iDoorParmGoupDetailID,
                                                                iEditorWidth,
                                                                iEditorHeight,
                                                                iEditorRow,
                                                                iEditorColumn);
                }
            };

            DBHelper.ExecInTrans(args, NewExecInTrans);



        }
    }
}

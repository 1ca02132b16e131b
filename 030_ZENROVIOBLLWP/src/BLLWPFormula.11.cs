/*
 * Copies an existing formula, found by its ID, into a new formula with the caller's code and
 * description, and then refreshes the preview data for the target item. The single-condition
 * import reads the source row and inserts a copy that keeps the source's type, DB type,
 * description and item column. It then copies the else-value formula and the condition rows to the
 * new ID. The multi-condition import also copies the column count, rebuilds one variable formula
 * per column under a shared parent and copies the variable header and detail rows. Both rebuild
 * preview data by formula type and target item, pass it to BOM_busi_update_preview, and return a
 * dataset for the caller's cache through the out parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using ZENROVIO.Entity;
using ZENROVIO.Base;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;

using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.BLLUtility;
using ZENROVIO.IMM;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// BLLWPFormula
    /// </summary>
    public partial class BLLWPFormula : BLLObjectBase, IBLLWPFormula
    {

        #region 导入

        #region 导入单条件

        /// <summary>
        /// 导入单条件门窗配料公式
        /// </summary>
        /// <param name="nBOMDoorParmID">导入到的物料的项目号</param>
        /// <param name="code">公式编码</param>
        /// <param name="desc">公式名称</param>
        /// <param name="nFormulaGUID">公式ID</param>
        /// <param name="dsUpdatePreview">需要更新预览缓存</param>
        public void ImportCondition(t_BigID nBOMDoorParmID, t_Code code, t_nDesc desc, t_BigID nFormulaGUID, out DataSet dsUpdatePreview)
        {
            // This overload runs the import with a newly created DALExecuteArgs, and every data
            // call in the import shares that one instance.
            ImportCondition(nBOMDoorParmID, code, desc, nFormulaGUID, DALExecuteArgs.NewInstance(), out dsUpdatePreview);
        }

        /// <summary>
        /// 导入单条件门窗配料公式
        /// </summary>
        /// <param name="nBOMDoorParmID">导入到的物料的项目号</param>
        /// <param name="code">公式编码</param>
        /// <param name="desc">公式名称</param>
        /// <param name="nFormulaGUID">公式ID</param>
        /// <param name="dsUpdatePreview">需要更新预览缓存</param>
        /// <param name="e">传递的参数</param>
        public void ImportCondition(t_BigID nBOMDoorParmID, t_Code code, t_nDesc desc, t_BigID nFormulaGUID, DALExecuteArgs e, out DataSet dsUpdatePreview)
        {
            DataSet ds = DALFactory.DALWPFormula.WPFormula_GetRow(e, nFormulaGUID);
            // Rows[0] assumes the source ID exists. An empty result throws
            // IndexOutOfRangeException before anything is inserted.
            DataRow dr = ds.Tables[0].Rows[0];

            /*---添加到公式表中------*/
            t_BigID nNewID = default(t_BigID), nParentGUID = default(t_BigID);
            // The source type is kept because the preview refresh at the end is keyed by this type
            // together with the target item.
            t_Status nFormulaType = new t_Status(dr["FormulaType"]);
            // The insert writes the new formula's ID into nNewID through ref. Lock state is reset
            // to UNLOCKED and compile status to NOT_COMPILED, so the copy starts uncompiled
            // whatever the source's state was.
            DALFactory.DALWPFormula.WPFormula_InsertFew(e, ref nNewID, ref nParentGUID, code, desc, new t_Status(dr["DoorParmDBType"]), new t_Status(emLockedState.UNLOCKED), Value.ValueS,
                Value.ValueS, Value.ValueS, new t_Status(nFormulaType), new t_Status(emFormulaCompilerStatus.NOT_COMPILED), new t_nDesc(dr["Description"]), new t_ID(dr["BOMDoorParmID"]));
            // The else-value formula is not among the insert's arguments, so it is set on the new
            // row in a second call that needs nNewID.
            DALFactory.DALWPFormula.WPFormula_UpdateElseValueFormula(e, nNewID, new t_Formula(dr["ElseValueFormula"]));
            // Condition rows can only be copied from the source ID to the new ID after the insert
            // above has produced that ID.
            m_DALWPFormulaSingleCondition.WPFormulaSingleCondition_Copy(e, nFormulaGUID, nNewID);

            /*---------获取更新门窗配料手册及其它组件等部分数据-------*/
            ds = DALFactory.DALWPFormula.GetDataForUpdatePreview(e, nFormulaType, nBOMDoorParmID);
            /*-------更新门窗配料手册及其它组件等部分数据----*/
            GetDALIDBMain().BOM_busi_update_preview(ds, e);
            /*----------获取一些需要更新到缓存表的数据集------*/
            dsUpdatePreview = DALFactory.DALWPFormula.Get_dsUpdatePreview_NO_Transaction(e, nBOMDoorParmID, nFormulaType);

            return;
        }

        #endregion

        #region 导入多条件

        /// <summary>
        /// 导入多条件门窗配料公式
        /// </summary>
        /// <param name="nBOMDoorParmID">导入到的物料的项目号</param>
        /// <param name="code">公式编码</param>
        /// <param name="desc">公式名称</param>
        /// <param name="nFormulaGUID">公式ID</param>
        /// <param name="dsUpdatePreview">需要更新预览缓存</param>
        public void ImportMoreCondition(t_BigID nBOMDoorParmID, t_Code code, t_nDesc desc, t_BigID nFormulaGUID, out DataSet dsUpdatePreview)
        {
            // This overload has the same pattern as the single-condition one and runs with a fresh
            // DALExecuteArgs.
            ImportMoreCondition(nBOMDoorParmID, code, desc, nFormulaGUID, DALExecuteArgs.NewInstance(), out dsUpdatePreview);
        }

        /// <summary>
        /// 导入多条件门窗配料公式
        /// </summary>
        /// <param name="nBOMDoorParmID">导入到的物料的项目号</param>
        /// <param name="code">公式编码</param>
        /// <param name="desc">公式名称</param>
        /// <param name="nFormulaGUID">公式ID</param>
        /// <param name="dsUpdatePreview">需要更新预览缓存</param>
        /// <param name="e">传递的参数</param>
        public void ImportMoreCondition(t_BigID nBOMDoorParmID, t_Code code, t_nDesc desc, t_BigID nFormulaGUID, DALExecuteArgs e, out DataSet dsUpdatePreview)
        {
            DataSet ds = DALFactory.DALWPFormula.WPFormula_GetRow(e, nFormulaGUID);
            DataRow dr = ds.Tables[0].Rows[0];

            //添加到公式表中
            t_BigID nNewID = default(t_BigID), nParentGUID = default(t_BigID);
            t_Status nFormulaType = new t_Status(dr["FormulaType"]);
            DALFactory.DALWPFormula.WPFormula_InsertFew(e, ref nNewID, ref nParentGUID, code, desc, new t_Status(dr["DoorParmDBType"]), new t_Status(emLockedState.UNLOCKED), Value.ValueS,
                Value.ValueS, Value.ValueS, new t_Status(nFormulaType), new t_Status(emFormulaCompilerStatus.NOT_COMPILED), new t_nDesc(dr["Description"]), new t_ID(dr["BOMDoorParmID"]));
            // Unlike the single-condition import, this one also copies the source's column count
            // onto the new row.
            DALFactory.DALWPFormula.WPFormula_UpdateMoreConditionColumnCount(e, nNewID, new t_ID(dr["MoreConditionColumnCount"]));
            DALFactory.DALWPFormula.WPFormula_UpdateElseValueFormula(e, nNewID, new t_Formula(dr["ElseValueFormula"]));
            m_DALWPFormulaMoreCondition.WPFormulaMoreCondition_Copy(e, nFormulaGUID, nNewID);

            // These are the variable detail rows of the source. Each carries a column number and
            // the values used to recreate one variable formula.
            ds = DALFactory.DALWPFormula.WPFormulaMoreVariableDetail_Select(e, nFormulaGUID);

            Dictionary<int, DataRow> hashCVNewRows = new Dictionary<int, DataRow>();
            foreach (DataRow ccItem in ds.Tables[0].Rows)
            {
                // The dictionary is keyed by ColumnNO. A repeated column number makes Add throw
                // ArgumentException, and a null ColumnNO makes Convert.ToInt32 throw
                // InvalidCastException.
                hashCVNewRows.Add(Convert.ToInt32(ccItem["ColumnNO"]), ccItem); //备份公式值条件
            }

            // The column-1 insert writes this value through ref. It is then passed as the parent
            // to the other columns' inserts and to the header and detail calls below.
            t_BigID nVariableParentGUID = default(t_BigID);
            Dictionary<int, int> hashColumnNOs = new Dictionary<int, int>();
            foreach (int nColumnNO in hashCVNewRows.Keys)
            {
                DataRow ccItem = hashCVNewRows[nColumnNO];
                // This ID is reset on each pass so that every column's insert yields its own new
                // ID for the else-value update.
                t_BigID nNewFormulaGUID = default(t_BigID);
                // Column 1 creates the parent formula. For example, columns 1, 2 and 3 give one
                // parent from column 1 and two variable rows that carry column numbers 2 and 3 and
                // point to that parent.
                if (nColumnNO == 1)
                {
                    DALFactory.DALWPFormula.WPFormula_InsertFew(e, ref nNewFormulaGUID,
                           ref nVariableParentGUID,
                           code,
                           desc,
                           new t_Status(ccItem["DoorParmDBType"]),
                           new t_Status(emLockedState.UNLOCKED),
                           Value.ValueS,
                           Value.ValueS,
                           Value.ValueS,
                           new t_Status(ccItem["FormulaParmType"]),
                           new t_Status(emFormulaCompilerStatus.NOT_COMPILED),
                           new t_nDesc(ccItem["Description"]),
                            new t_ID(dr["BOMDoorParmID"]));
                }
                else
                {
                    DALFactory.DALWPFormula.WPFormula_InsertVariable(e, ref nNewFormulaGUID,
                        code,
                        desc,
                        new t_Status(ccItem["DoorParmDBType"]),
                        new t_Status(emLockedState.UNLOCKED),
                        Value.ValueS,
                        Value.ValueS,
                        Value.ValueS,
                        new t_Status(ccItem["FormulaParmType"]),
                        nVariableParentGUID,
                        new t_ID(nColumnNO),
                        new t_Status(emFormulaCompilerStatus.NOT_COMPILED),
                        new t_nDesc(ccItem["Description"]));
                }

                DALFactory.DALWPFormula.WPFormula_UpdateElseValueFormula(e, nNewFormulaGUID, new t_Formula(ccItem["ElseValueFormula"]));
                // Each copied column number is mapped to itself, and the detail copy below
                // receives this set.
                hashColumnNOs[nColumnNO] = nColumnNO;
            }


            // The column count is the number of distinct column numbers read, for example 3 for
            // columns 1, 2 and 3.
            DALFactory.DALWPFormula.WPFormulaMoreVariableHeader_UpdateColumnCount(e, nVariableParentGUID, new t_ID(dr["BOMDoorParmID"]), new t_ID(hashCVNewRows.Count));
            // Detail rows are copied from the source ID to the new parent, and the set of copied
            // column numbers is passed along.
            DALFactory.DALWPFormula.WPFormulaMoreVariableDetail_Copy(e, nFormulaGUID, nVariableParentGUID, hashColumnNOs);

            /* ---------获取更新门窗配料手册及其它组件等部分数据------- */
            ds = DALFactory.DALWPFormula.GetDataForUpdatePreview(e, nFormulaType, nBOMDoorParmID);
            /* -------更新门窗配料手册及其它组件等部分数据---- */
            GetDALIDBMain().BOM_busi_update_preview(ds, e);
            /*------获取一些需要更新到缓存表的数据集------ */
            dsUpdatePreview = DALFactory.DALWPFormula.Get_dsUpdatePreview_NO_Transaction(e, nBOMDoorParmID, nFormulaType);

            // dsUpdatePreview has been assigned by this point, after the preview tables were
            // updated with the same DALExecuteArgs.
            return;
        }

        #endregion

        #endregion


    }

}

/*
 * Business logic for program formulas and their child condition rows, working through two
 * data-access objects that the constructor creates. Insert and Update check the formula code,
 * write the formula header, then walk a condition table row by row to write its children. Update
 * collects the condition IDs still in the table and passes them to
 * DeleteByProgramFormulaConditionIDstr before inserting new rows and updating existing ones.
 * Delete removes the conditions before the header. Copy reads an existing formula's conditions and
 * hands them to Insert, so the copy gets a new header ID and new condition IDs.
 */
using System;
using System.Data;

using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

using ZENROVIO.BLLCommon;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
    public class BLLWPProgramFormula : BLLObjectBase
    {
        /// <summary>
        /// Data access for the formula header rows.
        /// </summary>
        private IDALWPProgramFormula _IDALWPProgramFormula;
        /// <summary>
        /// Data access for the condition rows that belong to a formula.
        /// </summary>
        private IDALWPProgramFormulaCondition _IDALWPProgramFormulaCondition;
        
        #region[构造函数]
        /// <summary>
        /// Both data-access objects are created here and reused by every method, so an instance
        /// needs no further setup.
        /// </summary>
        public BLLWPProgramFormula()
        {
            _IDALWPProgramFormula = (IDALWPProgramFormula)DataOpeartion.CreateWPProgramFormula();
            _IDALWPProgramFormulaCondition = (IDALWPProgramFormulaCondition)DataOpeartion.CreateWPProgramFormulaCondition();
        }
        #endregion

        #region 方法重写
        /// <summary>
        /// Maps a stored-procedure type code to the name of the method that handles it; codes not
        /// listed return an empty string, and COPY maps to BLLWPProgramFormula_Copy rather than a
        /// short verb.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strResult;
            switch ((SPType)iSPType)
            {
                case SPType.WPProgramFormula_INSERT:
                    strResult = "Insert";
                    break;

                case SPType.WPProgramFormula_UPDATE:
                    strResult = "Update";
                    break;

                case SPType.WPProgramFormula_DELETE:
                    strResult = "Delete";
                    break;
               case SPType.COPY:
                    strResult = "BLLWPProgramFormula_Copy";
                    break;
                default:
                    strResult = "";
                    break;
            }

            return strResult;
        }
        #endregion

        #region 添加
        /// <param name="args">数据库执行所需参数</param>
        /// <param name="ProgramFormulaID">表ID</param>
        /// <param name="ProgramID">方案ID</param>
        /// <param name="FormulaCode">公式编号</param>
        /// <param name="FormulaName">公式名称</param>
        /// <param name="DoorParmDBType">卡参数数据表类型</param>
        /// <param name="FormulaType">公式类型</param>
        /// <param name="FormulaSQL">公式SQL</param>
        /// <param name="Description">描述</param>
        /// <param name="dtProgramFormulaCondition">表WPProgramFormulaCondition</param>
        public void Insert(DALExecuteArgs args,
                    out t_BigID ProgramFormulaID,
                    t_BigID ProgramID,
                    t_nCode FormulaCode,
                    t_nDesc FormulaName,
                    t_Status DoorParmDBType,
                    t_Status FormulaType,
                    t_nText FormulaSQL,
                    t_nDesc Description,
                    t_Table dtProgramFormulaCondition)
        {
            // The code text must pass the format and keyword checks before anything is written.
            CodeChecker.CheckCodeFormat(FormulaCode.Value.ToString());
            CodeChecker.CheckCodeKeywords(FormulaCode.Value.ToString());
            // An ID of 0 is passed because no row exists yet; Update passes the real ID instead.
            _IDALWPProgramFormula.CheckFormulaCode(args, new t_BigID(0), ProgramID, FormulaCode);
            _IDALWPProgramFormula.Insert(args, out ProgramFormulaID, ProgramID, FormulaCode, FormulaName, DoorParmDBType, FormulaType,FormulaSQL, Description);
            DataTable dtProgramFormulaCondition2 = dtProgramFormulaCondition.Value;

            // Conditions are written only when the header insert produced a positive ID and a
            // table was supplied; with a null table only the header is inserted.
            if (ProgramFormulaID.Value > 0 && dtProgramFormulaCondition2 != null)
            {
                foreach (DataRow dr in dtProgramFormulaCondition2.Rows)
                {
                    t_BigID ProgramFormulaConditionID = new t_BigID();
                    t_nText ConditionFormula = new t_nText(dr["ConditionFormula"].ToString());
                    t_Formula ValueFormula = new t_Formula(dr["ValueFormula"].ToString());
                    t_nDesc _Description = new t_nDesc(dr["Description"].ToString());
                    // An empty DetailIndex becomes 0, so "" gives 0 and "3" gives 3; a DBNull
                    // value also prints as "" and so gives 0.
                    t_ID DetailIndex = new t_ID((Convert.ToInt32(dr["DetailIndex"].ToString() == "" ? 0 : dr["DetailIndex"])));

                    _IDALWPProgramFormulaCondition.Insert(args, out ProgramFormulaConditionID, ProgramFormulaID, ConditionFormula, ValueFormula, _Description, DetailIndex);
                }
            }
        }
        #endregion


        #region 更新
        ///<param name="ProgramFormulaID">WP方案公式表ID</param>
        ///<param name="ProgramID">WP方案表ID</param>
        ///<param name="FormulaCode">公式编号</param>
        ///<param name="FormulaName">公式名称</param>
        ///<param name="DoorParmDBType">卡参数数据表类型</param>
        ///<param name="FormulaType">公式类型(计算异常,生成列)</param>
        ///<param name="FormulaSQL">公式SQL</param>
        ///<param name="Description">描述</param>
        public void Update(DALExecuteArgs args,
                    t_BigID ProgramFormulaID,
                    t_BigID ProgramID,
                    t_nCode FormulaCode,
                    t_nDesc FormulaName,
                    t_Status DoorParmDBType,
                    t_Status FormulaType,
                    t_nText FormulaSQL,
                    t_nDesc Description,
            t_Table dtProgramFormulaCondition)
        {
            CodeChecker.CheckCodeFormat(FormulaCode.Value.ToString());
            CodeChecker.CheckCodeKeywords(FormulaCode.Value.ToString());
            // The formula's own ID is passed so the check can tell this row apart from other
            // formulas in the same program.
            _IDALWPProgramFormula.CheckFormulaCode(args, ProgramFormulaID, ProgramID, FormulaCode);
            _IDALWPProgramFormula.Update(args, ProgramFormulaID, ProgramID, FormulaCode, FormulaName, DoorParmDBType, FormulaType, FormulaSQL, Description);
            DataTable dtProgramFormulaCondition2 = dtProgramFormulaCondition.Value;
            if (ProgramFormulaID.Value > 0 && dtProgramFormulaCondition2 != null)
            {
                // The list starts with "0" so it is never empty; rows with IDs 12 and 15 plus one
                // new row give "0,12,15".
                string sGUIDs = "0";
                foreach (DataRow dr in dtProgramFormulaCondition2.Rows)
                {
                    string sGUID = dr["ProgramFormulaConditionID"].ToString().TrimEnd();
                    if (sGUID != "")
                    {
                        sGUIDs=sGUIDs+ ","+sGUID;
                    }
                }
                t_nDesc sGUIDs2 = new t_nDesc(sGUIDs);
                // This runs before the second loop, so rows inserted below are not in the list and
                // are not affected by it.
                _IDALWPProgramFormulaCondition.DeleteByProgramFormulaConditionIDstr(args, ProgramFormulaID, sGUIDs2);

                foreach (DataRow dr in dtProgramFormulaCondition2.Rows)
                {
                    t_BigID ProgramFormulaConditionID = new t_BigID();
                   t_nText ConditionFormula = new t_nText(dr["ConditionFormula"].ToString());
                   t_Formula ValueFormula = new t_Formula(dr["ValueFormula"].ToString());
                   t_nDesc _Description = new t_nDesc(dr["Description"].ToString());
                    t_ID DetailIndex = new t_ID((Convert.ToInt32(dr["DetailIndex"].ToString() == "" ? 0 : dr["DetailIndex"])));

                    // A row with no condition ID is new and is inserted under this formula; any
                    // other row is updated in place using its existing ID.
                    if (dr["ProgramFormulaConditionID"].ToString()=="")
                    {
                        _IDALWPProgramFormulaCondition.Insert(args, out ProgramFormulaConditionID, ProgramFormulaID, ConditionFormula, ValueFormula, _Description, DetailIndex);
                    }
                    else
                    {
                        // The row's stored ID is converted to a long and copied into the wrapper
                        // so Update targets that condition.
                        ProgramFormulaConditionID.SetValueWithObject(Convert.ToInt64(dr["ProgramFormulaConditionID"]));
                        _IDALWPProgramFormulaCondition.Update(args, ProgramFormulaConditionID, ProgramFormulaID, ConditionFormula, ValueFormula, _Description, DetailIndex);
                    }
                }
            }
        }
        #endregion

        #region 删除
        /// <param name="ProgramFormulaID">  表ID </param>
        public void Delete(DALExecuteArgs args, t_BigID ProgramFormulaID)
        {
            // Conditions are removed first and the header second, so no condition row is left
            // pointing at a deleted formula.
            _IDALWPProgramFormulaCondition.DeleteByProgramFormulaID(args, ProgramFormulaID);
             _IDALWPProgramFormula.Delete(args, ProgramFormulaID);
         
        }
        #endregion


        #region 复制方案公式
        /// <summary>
        /// ProgramFormulaID names the source formula; it is reused as Insert's out argument, but
        /// the caller's value is unchanged because it is not passed by reference.
        /// </summary>
        public void BLLWPProgramFormula_Copy(DALExecuteArgs args, t_BigID ProgramFormulaID, t_BigID ProgramID, t_nCode FormulaCode,
                    t_nDesc FormulaName, t_Status DoorParmDBType, t_Status FormulaType, t_nText FormulaSQL, t_nDesc Description)
        {
            // The source formula's conditions are loaded here and passed to Insert, which ignores
            // their old IDs and creates new condition rows under the new formula.
            DataTable dtProgramFormulaCondition = (DataTable)_IDALWPProgramFormulaCondition.WPProgramFormulaCondition_Get(args, ProgramFormulaID);
            Insert(args, out ProgramFormulaID, ProgramID, FormulaCode,
            FormulaName, DoorParmDBType, FormulaType, FormulaSQL, Description, new t_Table(dtProgramFormulaCondition));
        }
        #endregion

    }
}

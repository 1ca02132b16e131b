/*
 * Business-logic layer for formula blocks that forwards inserts, updates and deletes of formulas
 * and their variables to a data object, and maps stored-procedure type codes to procedure names.
 * The constructor fills three data-object fields from the WP data-access factory, and every public
 * method shown here calls the formula data object. The insert and update methods first run a
 * private duplicate check, which asks the data layer whether the code and then the name are
 * already taken within the given scope. If either is taken, the check throws before any write. The
 * delete methods call the data layer directly with no check.
 */
#pragma warning disable 1591
#pragma warning disable 0067
#pragma warning disable 0168
#pragma warning disable 0219
using System;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.ModulePub;
using ZENROVIO.Base;
using ZENROVIO.DALProfile;
using ZENROVIO.DBWork;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IDALSM;
using ZENROVIO.IDALWP;
using ZENROVIO.IDALMM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IBLLWP;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFormula:ZENROVIO.BLLCommon.BLLObjectBase, IBLLWPFormula
    {
        /// <summary>
        /// Formula data object that every method in this class calls; the single-parameter and
        /// multi-parameter condition objects next to it are created in the constructor alongside
        /// it.
        /// </summary>
        IDALWPFormula idal;
        IDALWPFormulaSingleCondition idalSingle;       //单参数条件
        IDALWPFormulaMoreCondition idalMore;       //多参数条件
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLWPFormula()
        {
            // All three data objects come from the WP data-access factory.
            idal     = (IDALWPFormula)DALFactoryWP.DataOpeartion.CreateWPFormula();
            // Each factory result is cast to its interface, so a factory object of the wrong type
            // makes construction throw InvalidCastException before any method can run.
            idalSingle   = (IDALWPFormulaSingleCondition)DALFactoryWP.DataOpeartion.CreateWPFormulaSingleCondition(); //单参数类型
            idalMore     = (IDALWPFormulaMoreCondition)DALFactoryWP.DataOpeartion.CreateWPFormulaMoreCondition(); //多参数类型
        }

        /// <summary>
        /// Turns an integer SPType code into a stored-procedure name string; listed codes with no
        /// procedure name here, and every unlisted code, yield an empty string. For example,
        /// passing (int)SPType.WPFormula_Copy returns "WPFormula_Copy", while
        /// (int)SPType.WPFormula_Query returns "".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPType = string.Empty;

            switch (iSPType) {
                case (int)SPType.WPFormula_Approve:
                    strSPType = "WPFormula_Approve";
                    break;	
                case (int)SPType.WPFormula_CheckCalcStatus:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_CheckCalcStatus_ByOneParm:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_CheckDelete:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_CheckExistsCode:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_CheckExistsName:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_Copy:
                    strSPType = "WPFormula_Copy";
                    break;	
                case (int)SPType.WPFormula_CopySelf:
                    strSPType = "WPFormula_CopySelf";
                    break;	
                case (int)SPType.WPFormula_Delete:
                    strSPType = "WPFormula_Delete";
                    break;	
                case (int)SPType.WPFormula_SearchCodeByDoorID:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_ExistsDataToDB:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfCondition_Delete:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfCondition_Insert:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfCondition_Query:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfCondition_Update:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfDoorSize_Delete:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfDoorSize_Insert:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfDoorSize_Query:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfDoorSize_Update:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfMachine_Delete:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfMachine_Insert:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfMachine_Query:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfMachine_Update:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfPartProcess_Delete:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfPartProcess_Insert:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfPartProcess_Query:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_FormulaOfPartProcess_Update:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_GetCalParm:
                    strSPType = "WPFormula_GetCalParm";
                    break;	
                case (int)SPType.WPFormula_GetHasParmBOM:
                    strSPType = "WPFormula_GetHasParmBOM";
                    break;	
                case (int)SPType.WPFormula_InsertFew:
                    strSPType = "WPFormula_InsertFew";
                    break;	
                case (int)SPType.WPFormula_Query:
                    strSPType = "";
                    break;	
                case (int)SPType.WPFormula_UnApprove:
                    strSPType = "WPFormula_UnApprove";
                    break;	
                case (int)SPType.WPFormula_UpdateFew:
                    strSPType = "WPFormula_UpdateFew";
                    break;
                case (int)SPType.WPFormulaPosition_Insert:
                    strSPType = "WPFormulaPosition_Insert";
                    break;
                case (int)SPType.WPFormulaPosition_Delete:
                    strSPType = "WPFormulaPosition_Delete";
                    break;
                case (int)SPType.WPFormulaFromPosition_Query:
                    strSPType = "";
                    break;
                case (int)SPType.WPFormula_CalTempByChangeParm:
                    strSPType = "WPFormula_CalTempByChangeParm";
                    break;
                case (int)SPType.WPFormula_CalTempByChangeCondition:
                    strSPType = "WPFormula_CalTempByChangeCondition";
                    break;
                // The returned name does not match this case label:
                // WPFormula_GetPositionByFormulaID maps to the position query procedure name.
                case (int)SPType.WPFormula_GetPositionByFormulaID:
                    strSPType = "WPFormulaPosition_Query";
                    break;
                case (int)SPType.WPFormula_InsertVariable:
                    strSPType = "WPFormula_InsertVariable";
                    break;
                case (int)SPType.WPFormula_DeleteVariable:
                    strSPType = "WPFormula_DeleteVariable";
                    break;
                case (int)SPType.WPFormula_DeleteMoreVariable:
                    strSPType = "WPFormula_DeleteMoreVariable";
                    break;
                case (int)SPType.WPFormula_OutPutSQL:
                    strSPType = "WPFormula_OutPutSQL";
                    break;
                // Unlisted codes return an empty string, the same result as the listed codes that
                // carry no procedure name, so a caller cannot tell the two apart from the return
                // value.
                default:
                    strSPType = "";
                    break;
            }
            return strSPType;
        }
        #region 新增修改删除方法

        /// <summary>
        /// 判断是否重复的插入方法
        /// </summary>
        public void WPFormula_InsertVariable(DALExecuteArgs args, ref t_BigID FormulaID
            , t_Code FormulaCode,t_nDesc FormulaName
            , t_Status DoorParmDBType, t_Status FormulaOperateType, t_BigID BOMDoorHeaderID, t_BigID ProgramID
            , t_Status FormulaParmType
            , t_BigID FormulaMoreVariableHeaderID, t_ID VariableIndex, t_Status FormulaParmInitType
            , t_BigID FormulaParmTypeRefID, t_nDesc Description)
        {
            // 判断要插入的记录是否已经存在
            WPFormula_CheckExists(args, FormulaID, FormulaCode, FormulaName, BOMDoorHeaderID, ProgramID, FormulaParmTypeRefID, FormulaParmType, FormulaParmInitType);

            // FormulaID is passed by reference on to the data layer, so any value written there
            // reaches this method's caller. The arguments go out in a different order than this
            // method declares them, with FormulaParmTypeRefID moved up after ProgramID, so keep
            // the names matched when editing either list.
            idal.WPFormula_InsertVariable(args, ref FormulaID                
                , FormulaCode,FormulaName
                , DoorParmDBType, FormulaOperateType, BOMDoorHeaderID, ProgramID, FormulaParmTypeRefID
                , FormulaParmType, FormulaMoreVariableHeaderID, VariableIndex, FormulaParmInitType, Description);
        }

        /// <summary>
        /// 判断是否重复的插入方法
        /// </summary>
        public void WPFormula_InsertFew(DALExecuteArgs args, ref t_BigID FormulaID, ref t_BigID FormulaMoreVariableHeaderID
            ,  t_Code FormulaCode,t_nDesc FormulaName
            , t_Status DoorParmDBType, t_Status FormulaOperateType, t_BigID BOMDoorHeaderID, t_BigID ProgramID
            , t_Status FormulaParmType
            , t_Status FormulaParmInitType, t_BigID FormulaParmTypeRefID, t_nDesc Description, t_ID BOMDoorParmID)
        {
            // The duplicate check runs before the write, so a clashing code or name throws here
            // and the data layer's insert is never reached.
            WPFormula_CheckExists(args, FormulaID, FormulaCode, FormulaName, BOMDoorHeaderID, ProgramID, FormulaParmTypeRefID, FormulaParmType, FormulaParmInitType);

            // Both IDs travel by reference, so the formula ID and the variable header ID set by
            // the data layer come back to the caller. As in the method above, FormulaParmTypeRefID
            // is passed earlier than it is declared.
            idal.WPFormula_InsertFew(args, ref FormulaID, ref FormulaMoreVariableHeaderID
                , FormulaCode, FormulaName
                , DoorParmDBType, FormulaOperateType, BOMDoorHeaderID, ProgramID, FormulaParmTypeRefID, FormulaParmType, FormulaParmInitType, Description, BOMDoorParmID);
        }

        /// <summary>
        /// 判断是否重复的更新方法
        /// </summary>
        public void WPFormula_UpdateFew(DALExecuteArgs args, t_BigID FormulaID
            ,  t_Code FormulaCode,t_nDesc FormulaName, t_Status DoorParmDBType, t_BigID BOMDoorHeaderID, t_BigID ProgramID
            , t_Status FormulaParmType
            ,  t_Status FormulaParmInitType, t_BigID FormulaParmTypeRefID, t_nDesc Description, t_ID BOMDoorParmID)
        {
            // BOMDoorHeaderID, ProgramID, FormulaParmTypeRefID, FormulaParmType and
            // FormulaParmInitType are used only to scope this duplicate check; the update call
            // below does not receive them.
            WPFormula_CheckExists(args, FormulaID, FormulaCode, FormulaName, BOMDoorHeaderID, ProgramID, FormulaParmTypeRefID, FormulaParmType, FormulaParmInitType);

            // Only the ID, code, name, DoorParmDBType, description and BOMDoorParmID are handed to
            // the data layer's update.
            idal.WPFormula_UpdateFew(args, FormulaID
                , FormulaCode,FormulaName, DoorParmDBType
                ,Description, BOMDoorParmID);
        }

        /// <summary>
        /// 删除条件计算公式的其他变量公式
        /// </summary>
        public  void WPFormula_DeleteMoreVariable(DALExecuteArgs args, t_nDesc FormulaIDs, t_BigID FormulaMoreVariableHeaderID)
        {
            // FormulaIDs carries the formula IDs in one text value and is passed to the data layer
            // unchanged, together with the header ID, with no check in this method.
            idal.WPFormula_DeleteMoreVariable(args, FormulaIDs, FormulaMoreVariableHeaderID);
        }

        /// <summary>
        /// 删除公式中的其他变量
        /// </summary>
        public  void WPFormula_DeleteVariable(DALExecuteArgs args, t_BigID FormulaID
            , t_BigID FormulaMoreVariableHeaderID, t_ID VariableIndex)
        {
            // Passes the formula ID, header ID and VariableIndex straight to the data layer;
            // unlike the insert and update methods, no duplicate check or other validation runs
            // first.
            idal.WPFormula_DeleteVariable(args, FormulaID, FormulaMoreVariableHeaderID, VariableIndex);
        }

        /// <summary>
        /// 删除公式
        /// </summary>
        public  void WPFormula_Delete(DALExecuteArgs args, t_BigID FormulaID)
        {
            // No check is made in this method before the delete call is forwarded.
            idal.WPFormula_Delete(args, FormulaID);
        }
        #endregion

        /// <summary>
        /// 判断相关数据是否存在的方法
        /// </summary>
        void WPFormula_CheckExists(DALExecuteArgs e, t_BigID FormulaID
            , t_Code FormulaCode, t_nDesc FormulaName
            , t_BigID BOMDoorHeaderID, t_BigID ProgramID
            , t_BigID FormulaParmTypeRefID, t_Status FormulaParmType
            , t_Status FormulaParmInitType)
        {
            // One flag is shared by both queries through ref; it is set to default(t_Bool) before
            // the first query fills it.
            t_Bool bHasExists;
            bHasExists = default(t_Bool);
            idal.WPFormula_CheckExistsCode(e, FormulaID, FormulaCode, BOMDoorHeaderID
                , ProgramID, FormulaParmTypeRefID, FormulaParmType, FormulaParmInitType, ref bHasExists);
            // Only a value that is present and equal to 1 counts as a duplicate; a null or any
            // other value lets the method go on. Because the code query runs first, a record that
            // clashes on both code and name reports the code message.
            if (bHasExists.Value.HasValue && bHasExists.Value.Value == 1)
                throw new Exception("已存在相同编码的公式块");
            // The name query reuses the flag. If it leaves the flag unchanged, the test below
            // reads the code result, which is already known not to be 1, so the method returns
            // without throwing.
            idal.WPFormula_CheckExistsName(e, FormulaID, FormulaName, BOMDoorHeaderID
                , ProgramID, FormulaParmTypeRefID, FormulaParmType, FormulaParmInitType, ref bHasExists);
            // This is the last test: if no exception is thrown here, the calling insert or update
            // goes on to its data-layer write.
            if (bHasExists.Value.HasValue && bHasExists.Value.Value == 1)
                throw new Exception("已存在相同名称的公式块");
        }
    }    
}

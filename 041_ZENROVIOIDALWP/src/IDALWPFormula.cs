namespace ZENROVIO.IDALWP
{
    using System.Collections.Generic;
    using System.Data;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 公式Common数据操作层接口
    /// </summary>
    public interface IDALWPFormula
    {
        /// <summary>
        /// 公式Insert
        /// </summary>
        /// <param name="FormulaID">输出</param>
        /// <param name="FormulaCode">公式编码</param>
        /// <param name="FormulaName">公式名称</param>
        /// <param name="DoorParmDBType">变量的数据类型</param>
        /// <param name="FormulaOperateType">公式操作方式(变量、固定)</param>
        /// <param name="BOMDoorHeaderID">型材类序ID</param>
        /// <param name="ProgramID">内容ID</param>
        /// <param name="FormulaParmTypeRefID">公式变量对象ID</param>
        /// <param name="FormulaParmType">公式变量类型</param>
        /// <param name="FormulaMoreVariableHeaderID">公式多变量表头ID</param>
        /// <param name="VariableIndex">多变量表序</param>
        /// <param name="FormulaParmInitType">公式变量初始化类型</param>
        /// <param name="Description">备注</param>
        void WPFormula_InsertVariable(DALExecuteArgs args, ref t_BigID FormulaID, t_Code FormulaCode, t_nDesc FormulaName, t_Status DoorParmDBType, t_Status FormulaOperateType, t_BigID BOMDoorHeaderID, t_BigID ProgramID, t_BigID FormulaParmTypeRefID, t_Status FormulaParmType, t_BigID FormulaMoreVariableHeaderID, t_ID VariableIndex, t_Status FormulaParmInitType, t_nDesc Description);

        /// <summary>
        /// 公式Insert
        /// </summary>
        /// <param name="FormulaID">输出</param>
        /// <param name="FormulaMoreVariableHeaderID">输出公式多变量表头ID</param>
        /// <param name="FormulaCode">公式编码</param>
        /// <param name="FormulaName">公式名称</param>
        /// <param name="DoorParmDBType">变量的数据类型</param>
        /// <param name="FormulaOperateType">公式操作方式(变量、固定)</param>
        /// <param name="BOMDoorHeaderID">型材类序ID</param>
        /// <param name="ProgramID">内容ID</param>
        /// <param name="FormulaParmTypeRefID">公式变量对象ID</param>
        /// <param name="FormulaParmType">公式变量类型</param>
        /// <param name="FormulaParmInitType">公式变量初始化类型</param>
        /// <param name="Description">备注</param>
        /// <param name="BOMDoorParmID">型材参数ID</param>
        void WPFormula_InsertFew(DALExecuteArgs args, ref t_BigID FormulaID, ref t_BigID FormulaMoreVariableHeaderID, t_Code FormulaCode, t_nDesc FormulaName, t_Status DoorParmDBType, t_Status FormulaOperateType, t_BigID BOMDoorHeaderID, t_BigID ProgramID, t_BigID FormulaParmTypeRefID, t_Status FormulaParmType, t_Status FormulaParmInitType, t_nDesc Description, t_ID BOMDoorParmID);
        /// <summary>
        /// 公式Update
        /// </summary>
        /// <param name="FormulaID">公式ID</param>
        /// <param name="FormulaCode">公式编码</param>
        /// <param name="FormulaName">公式名称</param>
        /// <param name="DoorParmDBType">变量的数据类型</param>
        /// <param name="Description">备注</param>
        /// <param name="BOMDoorParmID">型材参数ID</param>
        void WPFormula_UpdateFew(DALExecuteArgs args, t_BigID FormulaID, t_Code FormulaCode, t_nDesc FormulaName, t_Status DoorParmDBType, t_nDesc Description, t_ID BOMDoorParmID);
        /// <summary>
        /// 公式Delete
        /// </summary>
        /// <param name="FormulaIDs">公式ID列表(如1,2,3)</param>
        /// <param name="FormulaMoreVariableHeaderID">公式多变量表头ID</param>
        void WPFormula_DeleteMoreVariable(DALExecuteArgs args, t_nDesc FormulaIDs, t_BigID FormulaMoreVariableHeaderID);
        /// <summary>
        /// 公式Delete
        /// </summary>
        /// <param name="FormulaID">公式ID(当公式多变量表头ID为NULL时)</param>
        /// <param name="FormulaMoreVariableHeaderID">公式多变量表头ID(当公式ID为NULL时)</param>
        /// <param name="VariableIndex">多变量表序</param>
        void WPFormula_DeleteVariable(DALExecuteArgs args, t_BigID FormulaID, t_BigID FormulaMoreVariableHeaderID, t_ID VariableIndex);
        /// <summary>
        /// 删除指定公式，如果公式是单变量，则删除整个公式，如果公式是多变量，则只删除指定序的公式变量
        /// </summary>
        /// <param name="FormulaID">公式ID</param>
        void WPFormula_Delete(DALExecuteArgs args, t_BigID FormulaID);
        /// <summary>
        /// The result comes back through the ref flag and there is no return value. Pass FormulaID
        /// so the check can exclude the formula being edited, and use the same scope values the
        /// insert will store.
        /// </summary>
        void WPFormula_CheckExistsCode(DALExecuteArgs args, t_BigID FormulaID, t_Code FormulaCode, t_BigID BOMDoorHeaderID, t_BigID ProgramID, t_BigID FormulaParmTypeRefID, t_Status FormulaParmType, t_Status FormulaParmInitType, ref t_Bool Exists);
        /// <summary>
        /// Works like the code check but tests the name, so code and name are checked on their own
        /// and a formula must pass both.
        /// </summary>
        void WPFormula_CheckExistsName(DALExecuteArgs args, t_BigID FormulaID, t_nDesc FormulaName, t_BigID BOMDoorHeaderID, t_BigID ProgramID, t_BigID FormulaParmTypeRefID, t_Status FormulaParmType, t_Status FormulaParmInitType, ref t_Bool Exists);
        /// <summary>
        /// 只有同时满足公式编码、BOM型材类序ID、BOM内容ID、公式变量对象ID、公式变量类型，其中公式编码只要一样就算存在(不是公式编码同时满足其它条件才算这个公式编码存在)
        /// </summary>
        bool DoorParmExists_FormulaCode(DALExecuteArgs args, t_Code FormulaCode);
        /// <summary>
        /// Name counterpart of the code check above it; it takes only the name, with no header or
        /// content scope.
        /// </summary>
        bool DoorParmExists_FormulaName(DALExecuteArgs args, t_nDesc FormulaName);
        /// <summary>
        /// Checks the code within one profile header only, so the same code under another
        /// BOMDoorHeaderID does not count as a clash.
        /// </summary>
        bool BOMDoorFormulaExists_FormulaCode(DALExecuteArgs args, t_Code FormulaCode, t_BigID BOMDoorHeaderID);
        /// <summary>
        /// Checks the name within one profile header, in the same way as the code check above.
        /// </summary>
        bool BOMDoorFormulaExists_FormulaName(DALExecuteArgs args, t_nDesc FormulaName, t_BigID BOMDoorHeaderID);
        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="FormulaID">公式ID</param>
        /// <param name="GenerateSQL">生成出来的SQL脚本</param>
        void WPFormula_Approve(DALExecuteArgs args, t_BigID FormulaID, t_nText GenerateSQL);
        /// <summary>
        /// 弃审
        /// </summary>
        /// <param name="FormulaID">公式ID</param>
        void WPFormula_UnApprove(DALExecuteArgs args, t_BigID FormulaID);
        /// <summary>
        /// The Get methods return DataTables and not typed rows, so callers rely on column names
        /// that this contract does not fix.
        /// </summary>
        DataTable WPFormula_GetFew(DALExecuteArgs args, t_BigID FormulaID);
        /// <summary>
        /// Takes a FormulaID and not a header ID, so it finds the multi-variable header from the
        /// formula side.
        /// </summary>
        DataTable WPFormulaMoreVariableHeader_Get(DALExecuteArgs args, t_BigID FormulaID);
        /// <summary>
        /// Keyed by the header ID, so read the header first to get the ID for the detail rows.
        /// </summary>
        DataTable WPFormulaMoreVariableDetail_Get(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID);
        /// <summary>
        /// Looks up by the same five scope values that the existence checks use, without a
        /// FormulaID to exclude.
        /// </summary>
        DataTable WPFormula_GetFewByCode(DALExecuteArgs args, t_Code FormulaCode, t_BigID BOMDoorHeaderID, t_BigID ProgramID, t_BigID FormulaParmTypeRefID, t_Status FormulaParmType);
        /// <summary>
        /// Returns the formula codes that belong to one multi-variable header.
        /// </summary>
        DataTable WPFormulaMoreVariableHeader_GetCodes(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID);
        /// <summary>
        /// 清除公式ID
        /// </summary>
        /// <param name="FormulaMoreVariableHeaderID">公式多变量表头ID</param>
        void WPFormulaMoreVariableHeader_ClearFormulaID(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID);
        /// <summary>
        /// 更新公式ID
        /// </summary>
        /// <param name="FormulaMoreVariableHeaderID">公式多变量表头ID</param>
        /// <param name="FormulaID">公式ID</param>
        /// <param name="iIdx">表序</param>
        void WPFormulaMoreVariableHeader_UpdateFormulaID(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID, t_BigID FormulaID, int iIdx);
        /// <summary>
        /// 更新条件列数、变量列数
        /// </summary>
        /// <param name="FormulaMoreVariableHeaderID">公式多变量表头ID</param>
        /// <param name="ConditionColumnCount">条件列数</param>
        /// <param name="VariableColumnCount">变量列数</param>
        void WPFormulaMoreVariableHeader_UpdateColumnCount(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID, t_ID ConditionColumnCount, t_ID VariableColumnCount);
        /// <summary>
        /// 公式多变量明细Copy
        /// </summary>
        /// <param name="FormulaMoreVariableHeaderID">原公式多变量表头ID</param>
        /// <param name="FormulaMoreVariableHeaderIDNew">新公式多变量表头ID</param>
        void WPFormulaMoreVariableDetail_Copy(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID, t_BigID FormulaMoreVariableHeaderIDNew, Dictionary<int, int> dictIdx);
        /// <summary>
        /// 更新公式多条件列数
        /// </summary>
        /// <param name="FormulaID">公式ID</param>
        /// <param name="MoreConditionColumnCount">多判断条件个数</param>
        void WPFormula_UpdateMoreConditionColumnCount(DALExecuteArgs args, t_BigID FormulaID, t_ID MoreConditionColumnCount);
        /// <summary>
        /// Returns every formula under one profile header. Pair it with MMBOMDoorHeader_HasApproved
        /// before making changes.
        /// </summary>
        DataTable WPFormula_GetByBOMDoorHeaderID(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        /// <summary>
        /// Returns true when the profile header is approved, and callers can use it to block
        /// changes to its formulas.
        /// </summary>
        bool MMBOMDoorHeader_HasApproved(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        /// <summary>
        /// Stores the else-branch formula on its own, apart from the condition rows.
        /// </summary>
        void WPFormula_UpdateElseValueFormula(DALExecuteArgs args, t_BigID FormulaID, t_Formula ElseValueFormula);
        /// <summary>
        /// Content-level counterpart of the header query; also check WPProgram_HasApproved first.
        /// </summary>
        DataTable WPFormula_GetByProgramID(DALExecuteArgs args, t_BigID ProgramID);
        /// <summary>
        /// FormulaIDStr is one delimited string of IDs, so each ID must match the format the store
        /// parses.
        /// </summary>
        DataTable WPFormula_GetOtherParm(DALExecuteArgs args, t_BigID AutoID, t_BigDesc FormulaIDStr, t_Status FormulaParmType);
        DataTable GetMoreVariableHeader(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID);
        /// <summary>
        /// Finds the door parameters that refer to ParmCode within one SoftFlagID.
        /// </summary>
        DataTable GetRelateDoorParm(DALExecuteArgs args, t_BigDesc ParmCode, t_BigID SoftFlagID);
        /// <summary>
        /// IDs are passed as one string, as in WPFormula_GetOtherParm; an empty string gives no IDs
        /// to match.
        /// </summary>
        DataTable WPFormula_GetByIDs(DALExecuteArgs args, t_BigDesc FormulaIDStr, t_Status FormulaParmType);
        /// <summary>
        /// Looks up content-level parameters that refer to ParmCode.
        /// </summary>
        DataTable GetRelateProgramParm(DALExecuteArgs args, t_BigDesc ParmCode, t_BigID AutoID);
        /// <summary>
        /// 得到公式间接子关联公式
        /// </summary>
        DataTable GetRelateFormulaParm(DALExecuteArgs args, t_BigDesc ParmCode, t_BigID AutoID, t_Status FormulaParmType);
        /// <summary>
        /// Returns formula parameters together with their related item category codes for the
        /// listed IDs.
        /// </summary>
        DataTable GetFormulaParmAndRelateNCodeByIDs(DALExecuteArgs args, t_BigDesc FormulaIDStr, t_Status FormulaParmType);
        /// <summary>
        /// The generated script comes back through the out value for all listed formulas together.
        /// </summary>
        void WPFormula_OutPutSQL(DALExecuteArgs args, t_BigDesc FormulaIDStr, out t_nText GenSQL);

        /// <summary>
        /// Formulas that every BOM profile shares, with no header filter.
        /// </summary>
        DataTable WPFormula_GetBOMCommonFormula(DALExecuteArgs args);

        /// <summary>
        /// Shared formulas on the pricing side, the counterpart of the BOM list above.
        /// </summary>
        DataTable WPFormula_GetPriceCommonFormula(DALExecuteArgs args);

        /// <summary>
        /// Checks a code against the shared BOM formulas only; the result comes back through the
        /// ref flag.
        /// </summary>
        void WPFormula_ExistsBOMCommonFormulaCode(DALExecuteArgs args, t_nCode Code, ref t_Bool Exists);

        /// <summary>
        /// Returns true when the content is approved, and callers can use it to block changes.
        /// </summary>
        bool WPProgram_HasApproved(DALExecuteArgs args, t_BigID ProgramID);

        /// <summary>
        /// Stores where a formula is drawn on the layout. Width, Height and the X/Y values are
        /// floats and are kept as given.
        /// </summary>
        void WPFormulaPosition_Insert(DALExecuteArgs args, ref t_BigID FormulaPositionID, t_BigID ProgramID, t_BigID FormulaID, t_BigID FormulaMoreVariableHeaderID, t_Status FormulaOperateType, t_Float Width, t_Float Height, t_Float PositionX, t_Float PositionY);

        /// <summary>
        /// Takes the same fields as the insert, so every field is overwritten, not only the ones
        /// that changed.
        /// </summary>
        void WPFormulaPosition_Update(DALExecuteArgs args, t_BigID FormulaPositionID, t_BigID ProgramID, t_BigID FormulaID, t_BigID FormulaMoreVariableHeaderID, t_Status FormulaOperateType, t_Float Width, t_Float Height, t_Float PositionX, t_Float PositionY);

        /// <summary>
        /// Removes one layout position and does not touch the formula itself.
        /// </summary>
        void WPFormulaPosition_Delete(DALExecuteArgs args, t_BigID FormulaPositionID);

        /// <summary>
        /// Returns all formula positions for one content.
        /// </summary>
        DataTable WPFormulaPosition_Query(DALExecuteArgs args, t_BigID ProgramID);

        /// <summary>
        /// 根据ParmAndNCode查询公式
        /// </summary>
        DataTable WPFormula_GetByFormulaParmTypeRefID(DALExecuteArgs args, t_BigID FormulaParmTypeRefID, t_Status FormulaParmType);

        /// <summary>
        /// 删除多变量详情
        /// </summary>
        void WPFormulaMoreVariableDetail_Detele(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID);

        /// <summary>
        /// The full record, unlike WPFormula_GetFew.
        /// </summary>
        DataTable WPFormula_Get(DALExecuteArgs args, t_BigID FormulaID);

        /// <summary>The rows that keep a formula block from being copied (BLLWPFormula.CheckCopy): code, header, block code, formula, kind.</summary>
        DataTable WPFormula_ExistsFormula(DALExecuteArgs args, t_Code Code, t_BigID HeaderID, t_BigID FormulaCode, t_BigID FormulaID, t_Status Status);

        /// <summary>The variables of a many-condition header that WPFormula_CalTempByChangeCondition calculates with.</summary>
        DataTable WPFormulaMoreVariableArgs_Get(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID);

        /// <summary>The pricing programs (FormulaParmType not 0) or formula BOM headers that use the given formulas (BLLWPFormula.WPFormula_GetHasParmBOM).</summary>
        DataTable GetNowUsedByBosBBomUsed(DALExecuteArgs args, t_BigDesc FormulaIDs, t_Status FormulaParmType);

        /// <summary>The formula header a block with this code already has under the plan, program or BOM header (BLLWPFormula's import).</summary>
        DataTable GetReferenceFormulaHeader(DALExecuteArgs args, t_Code FormulaCode, t_BigID PlanHeaderID, t_BigID ProgramID, t_BigID BOMDoorHeaderID, t_Status FormulaParmType);

        /// <summary>Whether an old formula block under the plan header has this code / this name.</summary>
        bool IsFormulaCodeUsed_Old(DALExecuteArgs args, t_Code FormulaCode, t_BigID PlanHeaderID);
        bool IsFormulaNameUsed_Old(DALExecuteArgs args, t_nDesc FormulaName, t_BigID PlanHeaderID);

        /// <summary>Sets a formula's generated SQL text (BLLWPFormula clears it with "" when its parameters change).</summary>
        void WPFormula_UpdateGenFormula(DALExecuteArgs args, t_BigID FormulaID, t_nText GenFormula);
    }
}

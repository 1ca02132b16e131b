/*
 * Manages formula header records, each with a code, a name, type and DB-type statuses, a value,
 * SQL text and a parameter ID. Insert and Update reject an empty formula code and pass the code to
 * CommonHelper.CodeCheckSQLWord before they forward to a DAL object that the constructor gets from
 * DataOpeartion. The other operations forward directly: delete, an update that takes fewer fields,
 * a copy that makes a new ID from a source formula ID, and an update of the SQL text alone.
 * OnGetSPTypeMethod maps six consecutive codes to these six method names.
 */
namespace ZENROVIO.BLLMM {
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;
    using ZENROVIO.IDALMM;
    using ZENROVIO.DALFactoryMM;
    
    
    /// <summary>
    /// 门窗公式定义
    /// </summary>
    public partial class BLLMMAdjustPriceBOMDoorFormula : ZENROVIO.BLLCommon.BLLObjectBase {
        /// <summary>
        /// Created once in the constructor. Every operation in this class delegates to it.
        /// </summary>
        private ZENROVIO.IDALMM.IDALMMAdjustPriceBOMDoorFormula mMMAdjustPriceBOMDoorFormula;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BLLMMAdjustPriceBOMDoorFormula"/> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BLLMMAdjustPriceBOMDoorFormula() {
            ec(this);
            mMMAdjustPriceBOMDoorFormula = ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMAdjustPriceBOMDoorFormula();
        }
        
        /// <summary>
        /// 检查sp类型和方法加载
        /// </summary>
        /// <param name="iSPType">SP类型</param>
        /// <returns>对应的方法名</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType) {
            // Any code outside 1106000 to 1106005 returns "". For example, 1106003 gives
            // "UpdateInDetail", 1106005 gives "UpdateSQL" and 1106006 gives "".
            string methodName = "";
            switch (iSPType) {
                case 1106000:
                    methodName = "Insert";
                    break;
                case 1106001:
                    methodName = "Update";
                    break;
                case 1106002:
                    methodName = "Delete";
                    break;
                case 1106003:
                    methodName = "UpdateInDetail";
                    break;
                case 1106004:
                    methodName = "Copy";
                    break;
                case 1106005:
                    methodName = "UpdateSQL";
                    break;
            }
            return methodName;
        }
        
        /// <summary>
        /// 插入一条门窗公式定义信息.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, out t_BigID BOMDoorFormulaID, t_BigID ProjectID, t_nCode FormulaCode, t_nDesc FormulaName, t_Status FormulaDBType, t_Status FormulaType, t_nDesc FormulaValue, t_Formula FormulaSQL, t_BigID BOMDoorParmID) {
            // A null or empty code throws, with a message saying the code cannot be empty, before
            // anything reaches the DAL, so no row is written.
            if (string.IsNullOrEmpty((string)FormulaCode.Value)) {
                throw new System.Exception("编码不能为空。");
            }
            // Gets the code as text after the empty check has passed. If CodeCheckSQLWord throws,
            // the insert below never runs.
            ZENROVIO.BLLCommon.CommonHelper.CodeCheckSQLWord(FormulaCode.Value.ToString());
            // BOMDoorParmID is passed only here. Update has no such parameter, so the parameter
            // link is supplied only when the row is created.
            mMMAdjustPriceBOMDoorFormula.Insert(args, out BOMDoorFormulaID, ProjectID, FormulaCode, FormulaName, FormulaDBType, FormulaType, FormulaValue, FormulaSQL, BOMDoorParmID);
        }
        
        /// <summary>
        /// 更新门窗公式定义信息.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID BOMDoorFormulaID, t_BigID ProjectID, t_nCode FormulaCode, t_nDesc FormulaName, t_Status FormulaDBType, t_Status FormulaType, t_nDesc FormulaValue, t_Formula FormulaSQL) {
            // Same guard as Insert, applied before any DAL call, so an update cannot clear the
            // code.
            if (string.IsNullOrEmpty((string)FormulaCode.Value)) {
                throw new System.Exception("编码不能为空。");
            }
            ZENROVIO.BLLCommon.CommonHelper.CodeCheckSQLWord(FormulaCode.Value.ToString());
            // Forwards every header field except BOMDoorParmID, which this signature does not
            // take.
            mMMAdjustPriceBOMDoorFormula.Update(args, BOMDoorFormulaID, ProjectID, FormulaCode, FormulaName, FormulaDBType, FormulaType, FormulaValue, FormulaSQL);
        }
        
        /// <summary>
        /// 删除门窗公式定义信息.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID BOMDoorFormulaID) {
            mMMAdjustPriceBOMDoorFormula.Delete(args, BOMDoorFormulaID);
        }
        
        /// <summary>
        /// 更新门窗公式定义信息-from明细.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateInDetail(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID BOMDoorFormulaID, t_nCode FormulaCode, t_nDesc FormulaName, t_nDesc FormulaValue, t_BigID ProjectID) {
            // Unlike Insert and Update, this forwards FormulaCode with no empty check and no
            // CodeCheckSQLWord call. It takes only the code, name, value and project.
            mMMAdjustPriceBOMDoorFormula.UpdateInDetail(args, BOMDoorFormulaID, FormulaCode, FormulaName, FormulaValue, ProjectID);
        }
        
        /// <summary>
        /// 门窗公式定义另存.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Copy(ZENROVIO.DALProfile.DALExecuteArgs args, out t_BigID BOMDoorFormulaID, t_BigID SourceBOMDoorFormulaID, t_Code FormulaCode, t_nDesc FormulaName, t_BigID ProjectID) {
            // The new formula ID comes back as an out value from the DAL. SourceBOMDoorFormulaID
            // names the record to copy from. FormulaCode here is a t_Code rather than the t_nCode
            // used elsewhere, and it is not checked.
            mMMAdjustPriceBOMDoorFormula.Copy(args, out BOMDoorFormulaID, SourceBOMDoorFormulaID, FormulaCode, FormulaName, ProjectID);
        }
        
        /// <summary>
        /// 更新门窗公式定义中SQL信息.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateSQL(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID BOMDoorFormulaID, t_nText FormulaSQL) {
            // Changes only the SQL text for one formula ID. The text is typed t_nText here, while
            // Insert and Update take t_Formula.
            mMMAdjustPriceBOMDoorFormula.UpdateSQL(args, BOMDoorFormulaID, FormulaSQL);
        }
    }
}

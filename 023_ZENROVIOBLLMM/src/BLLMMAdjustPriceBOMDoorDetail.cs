/*
 * Stores and edits formula detail rows, each holding a condition formula, a value formula, a
 * project ID and a row index under a parent formula ID. Insert, Update and Delete pass their
 * arguments unchanged to a DAL object that the constructor gets from the DataOpeartion factory,
 * with no checks of their own. OnGetSPTypeMethod turns three numeric codes into the names of those
 * three methods.
 */
namespace ZENROVIO.BLLMM {
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;
    using ZENROVIO.IDALMM;
    using ZENROVIO.DALFactoryMM;
    
    
    /// <summary>
    /// 门相关公式定义明细类
    /// </summary>
    public partial class BLLMMAdjustPriceBOMDoorDetail : ZENROVIO.BLLCommon.BLLObjectBase {
        /// <summary>
        /// Set once in the constructor and shared by Insert, Update and Delete, which all forward
        /// to it, so none of them works unless the factory call in the constructor succeeded.
        /// </summary>
        private ZENROVIO.IDALMM.IDALMMAdjustPriceBOMDoorDetail mMMAdjustPriceBOMDoorDetail;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BLLMMAdjustPriceBOMDoorDetail"/> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BLLMMAdjustPriceBOMDoorDetail() {
            du(this);
            // The DAL instance comes from the factory and is not passed in, so each new instance
            // of this class uses whatever implementation CreateMMAdjustPriceBOMDoorDetail returns.
            mMMAdjustPriceBOMDoorDetail = ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMAdjustPriceBOMDoorDetail();
        }
        
        /// <summary>
        /// 检查sp类型和方法加载
        /// </summary>
        /// <param name="iSPType">SP类型</param>
        /// <returns>对应的方法名</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType) {
            // Starts as an empty string, so any code not listed returns "". For example, 1106201
            // gives "Update" and 1106203 or 0 gives "". Each name returned matches a public method
            // of this class.
            string methodName = "";
            switch (iSPType) {
                case 1106200:
                    methodName = "Insert";
                    break;
                case 1106201:
                    methodName = "Update";
                    break;
                case 1106202:
                    methodName = "Delete";
                    break;
            }
            return methodName;
        }
        
        /// <summary>
        /// 插入一条门相关公式定义明细信息.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, out t_BigID BOMDoorFormulaDetailID, t_BigID BOMDoorFormulaID, t_nDesc ConditionFormula, t_nDesc ValueFormula, t_BigID ProjectID, t_ID RowIndex) {
            // BOMDoorFormulaDetailID is an out value that only the DAL insert fills. If that call
            // throws, the caller gets no new ID.
            mMMAdjustPriceBOMDoorDetail.Insert(args, out BOMDoorFormulaDetailID, BOMDoorFormulaID, ConditionFormula, ValueFormula, ProjectID, RowIndex);
        }
        
        /// <summary>
        /// 更新门相关公式定义明细信息.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID BOMDoorFormulaDetailID, t_BigID BOMDoorFormulaID, t_nDesc ConditionFormula, t_nDesc ValueFormula, t_BigID ProjectID, t_ID RowIndex) {
            // Every field, including the parent BOMDoorFormulaID, is sent again on update, so
            // callers must supply current values for the fields they do not mean to change.
            mMMAdjustPriceBOMDoorDetail.Update(args, BOMDoorFormulaDetailID, BOMDoorFormulaID, ConditionFormula, ValueFormula, ProjectID, RowIndex);
        }
        
        /// <summary>
        /// 删除门相关公式定义明细信息.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID BOMDoorFormulaDetailID) {
            // Deletes by the detail ID alone. Nothing here looks at the parent formula first.
            mMMAdjustPriceBOMDoorDetail.Delete(args, BOMDoorFormulaDetailID);
        }
    }
}

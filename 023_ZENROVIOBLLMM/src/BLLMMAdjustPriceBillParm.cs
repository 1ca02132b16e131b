/*
 * Keeps parameter-value rows, each tying a project ID and a BOMDoorParmID to a text value, and
 * identified by its own BillParmID. Insert, Update and Delete forward their arguments unchanged,
 * with no checks, to a DAL object that the constructor gets from the DataOpeartion factory.
 * OnGetSPTypeMethod maps three numeric codes to those method names.
 */
namespace ZENROVIO.BLLMM {
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;
    using ZENROVIO.IDALMM;
    using ZENROVIO.DALFactoryMM;
    
    
    /// <summary>
    /// 调价单参数.
    /// </summary>
    public partial class BLLMMAdjustPriceBillParm : ZENROVIO.BLLCommon.BLLObjectBase {
        /// <summary>
        /// Set in the constructor and used by every operation below. Because the field is public,
        /// code outside this class can read or replace it.
        /// </summary>
        public ZENROVIO.IDALMM.IDALMMAdjustPriceBillParm mMMAdjustPriceBillParm;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BLLMMAdjustPriceBillParm"/> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BLLMMAdjustPriceBillParm() {
            dl(this);
            mMMAdjustPriceBillParm = ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMAdjustPriceBillParm();
        }
        
        /// <summary>
        /// 检查sp类型和方法加载
        /// </summary>
        /// <param name="iSPType">SP类型</param>
        /// <returns>对应的方法名</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType) {
            // Unlisted codes fall through to "". For example, 1105902 gives "Delete" and 1105903
            // gives "".
            string methodName = "";
            switch (iSPType) {
                case 1105900:
                    methodName = "Insert";
                    break;
                case 1105901:
                    methodName = "Update";
                    break;
                case 1105902:
                    methodName = "Delete";
                    break;
            }
            return methodName;
        }
        
        /// <summary>
        /// 插入一条调价单参数信息.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, out t_BigID BillParmID, t_BigID ProjectID, t_BigID BOMDoorParmID, t_nDesc BOMDoorParmValue) {
            // BillParmID is filled by the DAL insert as an out value. The value text is passed as
            // is, with nothing checked here.
            mMMAdjustPriceBillParm.Insert(args, out BillParmID, ProjectID, BOMDoorParmID, BOMDoorParmValue);
        }
        
        /// <summary>
        /// 更新调价单参数信息.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID BillParmID, t_BigID ProjectID, t_BigID BOMDoorParmID, t_nDesc BOMDoorParmValue) {
            // All fields are sent on update, so the caller must pass current values for those it
            // keeps.
            mMMAdjustPriceBillParm.Update(args, BillParmID, ProjectID, BOMDoorParmID, BOMDoorParmValue);
        }
        
        /// <summary>
        /// 删除调价单参数信息.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID BillParmID) {
            // Deletes by BillParmID alone.
            mMMAdjustPriceBillParm.Delete(args, BillParmID);
        }
    }
}

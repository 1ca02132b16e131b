using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 包皮方案维护数据库接口
    /// </summary>
    public interface IDALWPProgram
    {
        /// <summary>
        /// 插入
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID ProgramID, t_nDesc ProgramName, t_Status ProgramType);

        /// <summary>
        /// 更新
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID ProgramID, t_nDesc ProgramName);

        /// <summary>
        /// 删除
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID ProgramID);

        /// <summary>
        /// 复制
        /// </summary>
        void Copy(DALExecuteArgs args, t_BigID ProgramID, t_nDesc ProgramNameNew, out t_BigID ProgramIDNew, string strWPProgramSubjectFieldStr);

        /// <summary>
        /// 获取
        /// </summary>
        DataTable WPProgram_Get(DALExecuteArgs args, t_BigID ProgramID);

        /// <summary>
        /// 审核
        /// </summary>
        void WPProgram_Approve(DALExecuteArgs args, t_BigID ProgramID);

        /// <summary>
        /// 取消审核
        /// </summary>
        void WPProgram_UnApprove(DALExecuteArgs args, t_BigID ProgramID);

        /// <summary>
        /// 记录引用
        /// </summary>
        void WPProgram_PostInUse(DALExecuteArgs args, t_BigID ProgramID);

        /// <summary>
        /// 取消记录引用
        /// </summary>
        void WPProgram_UnPostInUse(DALExecuteArgs args, t_BigID ProgramID);

        /// <summary>
        /// 新增补充明细
        /// </summary>
        void WPProgram_MMSNCustomDetail_Insert(DALExecuteArgs args, t_BigID BOMHeaderID, t_Status CustomSNType, t_nDesc SNDescription, t_Qty SNQty);

        /// <summary>
        /// 删除补充明细
        /// </summary>
        void WPProgram_MMSNCustomDetail_Delete(DALExecuteArgs args, t_BigID MMSNCustomDetailID, t_BigID BOMHeaderID);

        /// <summary>
        /// 获取补充明细
        /// </summary>
        DataTable WPProgram_MMSNCustomDetail_Get(DALExecuteArgs args, t_BigID BOMHeaderID);
        
        /// <summary>
        /// 方案设置
        /// </summary>
        void WPProgram_UpdateSetting(DALExecuteArgs args, t_BigID ProgramID
            , t_Bool UseTotalArea, t_Formula TotalAreaPriceFormula, t_Formula TotalAreaQtyFormula
            , t_Bool UseActivity, t_Bool UseFanQty, t_Formula FanPrice
            , t_Bool UseSingleFanArea, t_Formula FanSingleAreaPriceFormula, t_Formula FanSingleAreaQtyFormula
            , t_Bool UseActivityArea, t_Formula ActivityAreaPriceFormula, t_Formula ActivityAreaQtyFormula
            , t_Bool UseFixed, t_Bool UseFixedQty, t_Formula FixedPrice
            , t_Bool UseSingleFixedArea, t_Formula FixedSingleAreaPriceFormula, t_Formula FixedSingleAreaQtyFormula
            , t_Bool UseFixedArea, t_Formula FixedAreaPriceFormula, t_Formula FixedAreaQtyFormula
            , t_Bool UseMaterialPrice, t_Formula MaterialPriceFormula, t_Formula MaterialAreaFormula, t_Bool UseMaterial4Combo
            , t_nDesc TotalAreaName, t_nDesc FanQtyName, t_nDesc SingleFanAreaName, t_nDesc ActivityAreaName
            , t_nDesc FixedQtyName, t_nDesc SingleFixedAreaName, t_nDesc FixedAreaName);

        /// <summary>
        /// 通过款号获取方案
        /// </summary>
        void WPProgram_GetByItem(DALExecuteArgs args, t_BigID ItemNCodeID, ref t_BigID ProgramID);
    }
}

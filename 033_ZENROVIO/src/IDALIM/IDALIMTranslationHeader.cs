using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALIM
{
    /// <summary>
    /// 转库单接口
    /// </summary>
    public interface IDALIMTranslationHeader
    {
        #region 基础方法
        /// <summary>添加</summary>
        /// <param name="args">执行条件</param>
        /// <param name="TranslationHeaderNo">(返回)转库单号</param>
        /// <param name="Description">转库理由</param>
        void DALIMTranslationHeader_Insert(DALExecuteArgs args, out t_BigID TranslationHeaderNo, t_nDesc Description);

        /// <summary>删除</summary>
        /// <param name="args">执行条件</param>
        /// <param name="TranslationHeaderNo">条件：主键</param>
        void DALIMTranslationHeader_Delete(DALExecuteArgs args, t_BigID TranslationHeaderNo);
        #endregion
    }
}

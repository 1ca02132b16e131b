using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 包皮预算科目维护数据库接口
    /// </summary>
    public interface IDALWPPreSubject
    {
        /// <summary>
        /// 预算科目插入
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID PreSubjectID
            , t_nDesc WPSubjectName, t_Status WPSubjectType, t_nText DataSourceSQL
            , t_Formula OutPutFieldName, t_Formula FactQtyFormula, t_Formula PriceQtyFormula, t_Formula PriceFormula
            , t_nDesc SubjectUOM, t_nDesc Description);

        /// <summary>
        /// 预算科目更新
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID PreSubjectID, t_nDesc WPSubjectName, t_Status WPSubjectType
            , t_nText DataSourceSQL, t_Formula OutPutFieldName, t_Formula FactQtyFormula, t_Formula PriceQtyFormula, t_Formula PriceFormula
            , t_nDesc SubjectUOM, t_nDesc Description);

        /// <summary>
        /// 预算科目删除
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID PreSubjectID);
    }
}

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 包皮刀模维护数据库接口
    /// </summary>
    public interface IDALWPProduceKnife
    {
        /// <summary>
        /// 插入
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID ProduceKnifeID, t_nDesc KnifeName, t_Status KnifeNumType, t_nDesc Description);

        /// <summary>
        /// 更新
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID ProduceKnifeID, t_nDesc KnifeName, t_Status KnifeNumType, t_nDesc Description);

        /// <summary>
        /// 删除
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID ProduceKnifeID);

        /// <summary>
        /// 对比是否存在相同的刀模编号
        /// </summary>
        bool ExitstKnifeNumType(DALExecuteArgs args, t_BigID ProduceKnifeID, t_Status KnifeNumType);
    }
}

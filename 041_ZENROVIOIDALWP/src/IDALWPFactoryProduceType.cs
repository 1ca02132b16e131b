/*
 * Declares the data-access contract for a produce type hierarchy: insert under a parent, rename,
 * delete, and two queries that return child types and child codes as DataTable, which is why
 * System.Data is imported.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.IDALWP
{
    #region 交互接口

    public interface IDALWPFactoryProduceType
    {
        #region ProduceType
        /// <summary>
        /// The parent is given only at insert; Update changes the name alone. The new key returns
        /// through out.
        /// </summary>
        void Insert(DALExecuteArgs args,
                                out t_BigID ProduceTypeID,
                                t_nDesc ProduceTypeName,
                                t_BigID ParentProduceTypeID
                                );

        void Update(DALExecuteArgs args,
                                t_BigID ProduceTypeID,
                                t_nDesc ProduceTypeName
                                );

        /// <summary>
        /// GetChildProduceType and GetChildProduceCode below take the same ProduceTypeID, so a
        /// caller can look up both child kinds for one type.
        /// </summary>
        void Delete(DALExecuteArgs args,
                                t_BigID ProduceTypeID
                                );

        // 获取子程序类型
        DataTable GetChildProduceType(
                                DALExecuteArgs args,
                                t_BigID ProduceTypeID
                                );

        // 获取子程序代码
        DataTable GetChildProduceCode(
                                DALExecuteArgs args,
                                t_BigID ProduceTypeID
                                );
        #endregion
    }

    #endregion
}

/*
 * Declares the data-access contract for produce code records, each holding a code, G code text,
 * description and knife ID under a produce type.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.IDALWP
{
    #region 交互接口

    public interface IDALWPFactoryProduceCode
    {
        #region ProduceCode
        /// <summary>
        /// ProduceTypeID is accepted only here, so a code's type is set on insert and Update cannot
        /// move it. The new key returns through out.
        /// </summary>
        void Insert(DALExecuteArgs args,
                                out t_BigID ProduceCodeID,
                                t_BigID ProduceTypeID,
                                t_nDesc ProduceCode,
                                t_nText GCode,
                                t_nDesc Description,
                                t_BigID ProduceKnifeID
                                );

        void Update(DALExecuteArgs args,
                                t_BigID ProduceCodeID,
                                t_nDesc ProduceCode,
                                t_nText GCode,
                                t_nDesc Description,
                                t_BigID ProduceKnifeID
                                );

        void Delete(DALExecuteArgs args,
                                t_BigID ProduceCodeID
                                );
        #endregion
    }

    #endregion
}

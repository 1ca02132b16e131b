/*
 * Declares the data-access contract for numeric parameter values stored per factory series
 * material and material parameter. It covers save, single and bulk delete, and copy to another
 * series material.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.IDALWP
{
    #region 交互接口

    public interface IDALWPFactoryMaterialParmValue
    {
        #region WPFactoryMaterialParmValue
        /// <summary>
        /// FactoryMaterialParmValueID is passed by ref, so the implementation can read the caller's
        /// value and also overwrite it; the caller's variable may hold a different ID after the
        /// call.
        /// </summary>
        void WPFactoryMaterialParmValue_Save(DALExecuteArgs args,
                                                            ref t_BigID FactoryMaterialParmValueID,
                                                            t_BigID FactorySeriesMaterialID,
                                                            t_BigID MaterialParmID,
                                                            t_Qty SeriesParmValue
                                                            );

        /// <summary>
        /// Identifies the value by the series material and parameter pair, not by the ID that Save
        /// hands back.
        /// </summary>
        void WPFactoryMaterialParmValue_Delete(DALExecuteArgs args,
                                                            t_BigID FactorySeriesMaterialID,
                                                            t_BigID MaterialParmID
                                                            );

        /// <summary>
        /// Takes only FactorySeriesMaterialID, the coarser of the two keys Delete uses.
        /// </summary>
        void WPFactoryMaterialParmValue_DeleteAll(DALExecuteArgs args,
                                                            t_BigID FactorySeriesMaterialID
                                                            );

        /// <summary>
        /// Source comes first and target second. Both are t_BigID, so swapping them compiles but
        /// reverses the direction.
        /// </summary>
        void WPFactoryMaterialParmValue_Copy(DALExecuteArgs args,
                                                            t_BigID FactorySeriesMaterialID,
                                                            t_BigID NewFactorySeriesMaterialID
                                                            );
        #endregion
    }
    #endregion
}

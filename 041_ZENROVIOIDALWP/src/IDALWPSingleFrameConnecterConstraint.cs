/*
 * Data-access contract for single-frame connector constraints, each tied to a factory series and a
 * series material.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPSingleFrameConnecterConstraint
    {
        /// <summary>
        /// The key is passed by ref. The material type is set only here; Update has no such
        /// parameter.
        /// </summary>
        void WPSingleFrameConnecterConstraint_Insert(DALExecuteArgs args, ref t_BigID SingleFrameConnecterConstraintID, t_BigID FactorySeriesID, t_BigID FactorySeriesMaterialID, t_BigID MaterialTypeID);
        void WPSingleFrameConnecterConstraint_Update(DALExecuteArgs args, t_BigID SingleFrameConnecterConstraintID, t_BigID FactorySeriesID, t_BigID FactorySeriesMaterialID);
        void WPSingleFrameConnecterConstraint_Delete(DALExecuteArgs args, t_BigID SingleFrameConnecterConstraintID);
    }
}

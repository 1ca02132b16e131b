using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesFittingPackage, as the BLL calls it (written from DALWPFactorySeriesFittingPackage and its callers).</summary>
    public interface IDALWPFactorySeriesFittingPackage
    {
        void WPFactorySeriesFittingPackage_Insert(DALExecuteArgs args, ref t_BigID FactorySeriesFittingPackageID, t_BigID FactorySeriesID, t_BigID FittingPackageProjectID, t_Bool IsDefault);
        void WPFactorySeriesFittingPackage_Update(DALExecuteArgs args, t_BigID FactorySeriesFittingPackageID, t_BigID FactorySeriesID, t_BigID FittingPackageProjectID, t_Bool IsDefault);
        void WPFactorySeriesFittingPackage_Delete(DALExecuteArgs args, t_BigID FactorySeriesFittingPackageID);
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesFitting, as the BLL calls it (written from DALWPFactorySeriesFitting and its callers).</summary>
    public interface IDALWPFactorySeriesFitting
    {
        void WPFactorySeriesFitting_Insert(DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID FactorySeriesFittingID, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, CYSAREX.DWPUB.BLL.t_ID BOMDoorStructType, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID);
        void WPFactorySeriesFitting_Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesFittingID, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, CYSAREX.DWPUB.BLL.t_ID BOMDoorStructType, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID);
        void WPFactorySeriesFitting_Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesFittingID);
        System.Data.DataTable WPFactorySeriesFitting_Get(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID);
        System.Data.DataTable WPFactorySeriesFitting_Get(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, CYSAREX.DWPUB.BLL.t_ID BOMDoorStructType);
        System.Data.DataTable WPProduceFitting_Query(DALExecuteArgs args);
        System.Data.DataTable WPProduceFittingGCode_Query(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingID);
        void WPProduceFitting_Insert(DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID ProduceFittingID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_nDesc CreatedBy, CYSAREX.DWPUB.BLL.t_nDesc ChangedBy, CYSAREX.DWPUB.BLL.t_Bool IsForbidden);
        void WPProduceFitting_Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_nDesc ChangedBy, CYSAREX.DWPUB.BLL.t_Bool IsForbidden);
        void WPProduceFitting_Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingID);
        void WPProduceFittingGCode_Insert(DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID ProduceFittingGCodeID, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingID, CYSAREX.DWPUB.BLL.t_nDesc ProduceName, CYSAREX.DWPUB.BLL.t_nText GCode, CYSAREX.DWPUB.BLL.t_nDesc CreatedBy, CYSAREX.DWPUB.BLL.t_nDesc ChangedBy, CYSAREX.DWPUB.BLL.t_BigID ProduceKnifeID, CYSAREX.DWPUB.BLL.t_Bool IsForbidden);
        void WPProduceFittingGCode_Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingGCodeID, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingID, CYSAREX.DWPUB.BLL.t_nDesc ProduceName, CYSAREX.DWPUB.BLL.t_nText GCode, CYSAREX.DWPUB.BLL.t_nDesc ChangedBy, CYSAREX.DWPUB.BLL.t_BigID ProduceKnifeID, CYSAREX.DWPUB.BLL.t_Bool IsForbidden);
        void WPProduceFittingGCode_Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingGCodeID);
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesGemelFitting, as the BLL calls it (written from DALWPFactorySeriesGemelFitting and its callers).</summary>
    public interface IDALWPFactorySeriesGemelFitting
    {
        void WPFactorySeriesGemelFitting_Insert(DALExecuteArgs args, ref t_BigID FactorySeriesGemelFittingID, t_BigID FactorySeriesID, t_Formula EffectFormula, t_BigID ItemNCodeID, t_Formula ItemQtyFormula, t_Status FanType);
        void WPFactorySeriesGemelFitting_Update(DALExecuteArgs args, t_BigID FactorySeriesGemelFittingID, t_BigID FactorySeriesID, t_Formula EffectFormula, t_BigID ItemNCodeID, t_Formula ItemQtyFormula, t_Status FanType);
        void WPFactorySeriesGemelFitting_Delete(DALExecuteArgs args, t_BigID FactorySeriesGemelFittingID);
        void WPFactorySeriesGemelFitting_Copy(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID FactorySeriesIDNew, t_ID FanType);
    }
}

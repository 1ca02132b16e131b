using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesHingeFitting, as the BLL calls it (written from DALWPFactorySeriesHingeFitting and its callers).</summary>
    public interface IDALWPFactorySeriesHingeFitting
    {
        void WPFactorySeriesHingeFitting_Insert(ZENROVIO.DALProfile.DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID FactorySeriesHingeFittingID , CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID , CYSAREX.DWPUB.BLL.t_Formula EffectFormula , CYSAREX.DWPUB.BLL.t_BigID HingeItemNCodeID , CYSAREX.DWPUB.BLL.t_Formula HingeItemQtyFormula , CYSAREX.DWPUB.BLL.t_BigID SlipItemNCodeID , CYSAREX.DWPUB.BLL.t_Formula SlipItemQtyFormula , CYSAREX.DWPUB.BLL.t_Status FanType);
        void WPFactorySeriesHingeFitting_Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesHingeFittingID , CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID , CYSAREX.DWPUB.BLL.t_Formula EffectFormula , CYSAREX.DWPUB.BLL.t_BigID HingeItemNCodeID , CYSAREX.DWPUB.BLL.t_Formula HingeItemQtyFormula , CYSAREX.DWPUB.BLL.t_BigID SlipItemNCodeID , CYSAREX.DWPUB.BLL.t_Formula SlipItemQtyFormula , CYSAREX.DWPUB.BLL.t_Status FanType);
        void WPFactorySeriesHingeFitting_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesHingeFittingID);
        void WPFactorySeriesHingeFitting_Copy(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesIDNew, CYSAREX.DWPUB.BLL.t_ID FanType);
    }
}

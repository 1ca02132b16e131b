using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeriesConnectInfo, as the BLL calls it (written from DALWPFactorySeriesConnectInfo and its callers).</summary>
    public interface IDALWPFactorySeriesConnectInfo
    {
        void InsertSeriesConnectInfo(DALExecuteArgs args, out t_BigID FactorySeriesConnectInfoID, t_BigID FactorySeriesID, t_BigID MainFactorySeriesMaterialID, t_BigID MainMaterialStructID, t_BigID SubFactorySeriesMaterialID, t_BigID SubMaterialStructID, t_Status ConnectType, t_Status ConnectPosition, t_Desc ConnectAngle, t_Status MainMaterialPosition, t_Status SubMaterialPosition, t_Status MainMaterialType, t_Status SubMaterialType, t_nDesc ProduceDescription);
        DataTable ExistsConnectInfo(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID MainFactorySeriesMaterialID, t_BigID MainMaterialStructID, t_BigID SubFactorySeriesMaterialID, t_BigID SubMaterialStructID, t_Status ConnectType, t_Status ConnectPosition, t_Desc ConnectAngle, t_Status MainMaterialPosition, t_Status SubMaterialPosition, t_Status MainMaterialType, t_Status SubMaterialType);
        void WPFactorySeriesConnectPic_Insert(DALExecuteArgs args, out t_BigID FactorySeriesConnectPicID, t_BigID FactorySeriesID, t_Image WindowSerialize, t_Image WindowImage);
        void WPFactorySeriesConnectPic_Delete(DALExecuteArgs args, t_BigID FactorySeriesConnectPicID);
    }
}

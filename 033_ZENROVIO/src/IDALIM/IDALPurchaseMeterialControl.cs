using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALIM
{
    /// <summary>The data access of PurchaseMeterialControl, as the BLL calls it (written from DALPurchaseMeterialControl and its callers).</summary>
    public interface IDALPurchaseMeterialControl
    {
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALRP
{
    /// <summary>The data access of RPPaymentHeader, as the BLL calls it (written from DALRPPaymentHeader and its callers).</summary>
    public interface IDALRPPaymentHeader
    {
        /// <summary>The header row of one payment bill.</summary>
        DataTable GetRPPaymentHeader(DALExecuteArgs args, t_BigID PaymentNo);
    }
}

/*
 * Declares one call that takes SQL text and returns a DataTable, with an error description passed
 * by ref.
 */
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWebOrder
{
    public interface IDALCommonHelper
    {
        DataTable DirectCall(DALExecuteArgs args, t_nText strSQL,
            ref t_nText ErrorDescription);
    }
}

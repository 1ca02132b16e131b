using System.Data.SqlClient;

using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
	/// <summary>
	///BLLSMInvoiceHeaderHistory
	/// </summary>
	public class BLLSMInvoiceHeaderHistory
	{
	}
}

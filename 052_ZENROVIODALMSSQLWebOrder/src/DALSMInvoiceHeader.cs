using ZENROVIO.DBWork;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWebOrder;
using CYSAREX.DWPUB.Contants.Code.DBAccess;
using CYSAREX.DWPUB.Contants.Code.ErrorProcess;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWebOrder
{
	public partial class DALSMInvoiceHeader : IDALSMInvoiceHeader
	{
	}
}

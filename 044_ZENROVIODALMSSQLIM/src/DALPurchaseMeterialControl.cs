using System.Data.SqlClient;
using ZENROVIO.DBWork;
using ZENROVIO.IDALIM;
using ZENROVIO.ModelIM;


namespace ZENROVIO.DALMSSQLIM
{
    /// 限额领料管理
    public class DALPurchaseMeterialControl : IDALPurchaseMeterialControl
    {

    }
}

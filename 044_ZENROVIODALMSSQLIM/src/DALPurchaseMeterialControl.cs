using System.Data.SqlClient;
using ZENROVIO.DBWork;
using ZENROVIO.IDALIM;


namespace ZENROVIO.DALMSSQLIM
{
    /// 限额领料管理
    public class DALPurchaseMeterialControl : IDALPurchaseMeterialControl
    {

    }
}

/*
 * Looks up whether an application shop name has its right flag set in SBApplicationShopRight and
 * returns the flag through an out argument.
 */
using System.Linq;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSBBase;
namespace ZENROVIO.DALMSSQLSBBase
{
    /// <summary>
    /// 类库：ZENROVIO.DALMSSQLSBBase
    /// 类名称: DALSBApplicationShop
    /// 数据库：MSSQL
    /// 功能描述: SBApplicationShop 表的数据访问类
    /// (完成对表的数据访问数据功能)
    /// </summary>
    public class DALSBApplicationShop : IDALSBApplicationShop
    {
        public void GetSBApplicationShopRight(DALExecuteArgs args,  t_Desc ApplicationShopName , out t_Bool IsRightForAppShop)
        {
            IsRightForAppShop = new t_Bool(new byte?(0));
            TSDbParameterCollection dbParameterCollection = new TSDbParameterCollection();
            string cmdText;
            dbParameterCollection.Add(new TSDbParameter("ApplicationShopName", ApplicationShopName));
            // The flag is bound as an output parameter starting at 0. The select assigns it from
            // the matching row, and isnull turns a null column into 0.
            dbParameterCollection.Add(new TSDbParameter("IsRightForAppShop", IsRightForAppShop, true));
            cmdText=@"

select @IsRightForAppShop = isnull(IsRightForAppShop,0)
from dbo.SBApplicationShopRight
where ApplicationShopName = @ApplicationShopName
";
   
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, cmdText, dbParameterCollection, true);
            // After execution the parameter's value is copied back into the out argument,
            // replacing its initial 0.
            IsRightForAppShop.SetValueWithObject(((TSDbParameter)dbParameterCollection["IsRightForAppShop"]).Value);
        
        }
    }
}

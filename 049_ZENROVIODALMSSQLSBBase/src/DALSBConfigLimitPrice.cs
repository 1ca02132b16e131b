// The limit price settings that the purchase price settings page (235) lists by SP 118 and saves back row by row
// (PMLimitPriceEffectMode, PMLimitPriceNotPass, PMLimitPricePassword, in that order), read as DALSBConfig.GetList
// reads a category's settings: from the category that holds them, those three only.
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;

namespace ZENROVIO.DALMSSQLSBBase
{
    public class DALSBConfigLimitPrice : IDALSBConfigLimitPrice
    {
        public DataTable GetLimitPriceList(DALExecuteArgs args, t_BigID SessionID)
        {
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("ConfigKey", new t_Desc("PMLimitPriceEffectMode")));
            DataTable category = (DataTable)DBHelper.ExecuteQueryUnCommitted(args,
                "select ConfigCategoryID from dbo.SBConfig where ConfigKey = @ConfigKey", p);
            t_ID categoryID = new t_ID(category.Rows.Count == 0 || category.Rows[0][0] == System.DBNull.Value ? 0 : System.Convert.ToInt32(category.Rows[0][0]));
            return new DALSBConfig().GetList(args, SessionID, categoryID,
                new t_BigDesc(" and ConfigKey in ( 'PMLimitPriceEffectMode', 'PMLimitPriceNotPass', 'PMLimitPricePassword' )"));
        }
    }
}

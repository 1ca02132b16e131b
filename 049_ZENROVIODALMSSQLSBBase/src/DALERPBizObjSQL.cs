/*
 * Reads one stored SQL text from ERP_BizObjSQL, chosen by business object ID and SQL name, through
 * a parameterized uncommitted read, and returns it as a string.
 */
using System;
using System.Linq;

using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSBBase;


namespace ZENROVIO.DALMSSQLSBBase
{
    /// <summary>
    /// 类库：ZENROVIO.DALMSSQLSBBase
    /// 类名称: DALERPBizObjSQL
    /// 数据库：MSSQL
    /// 功能描述: ERP_BizObjSQL 表的数据访问类
    /// (完成对表的数据访问数据功能)
    /// </summary>
    public class DALERPBizObjSQL : IDALERPBizObjSQL
    {
        public String GetBizObjSQL(DALExecuteArgs args, t_ID BizObjID, t_nDesc BizObjSQLName)
        {
            TSDbParameterCollection dbParameterCollection;
            string cmdText;
                            
            dbParameterCollection=new TSDbParameterCollection();
            dbParameterCollection.Add(new TSDbParameter("BizObjID", BizObjID));
            dbParameterCollection.Add(new TSDbParameter("BizObjSQLName", BizObjSQLName));
            
            cmdText="select BizObjSQL from dbo.ERP_BizObjSQL where BizObjID=@BizObjID and BizObjSQLName=@BizObjSQLName";
            
            System.Data.DataTable dt=(System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, cmdText, dbParameterCollection);
            // No table or no matching row gives an empty string, so a missing entry looks the same
            // as a blank one.
            if(dt==null || dt.Rows.Count <= 0) return "";
            // If the pair matches several rows only the first is used; TrimEnd with an empty char
            // array strips trailing whitespace.
            return dt.Rows[0]["BizObjSQL"].ToString().TrimEnd(new char[]{} );
        
        }
    }
}

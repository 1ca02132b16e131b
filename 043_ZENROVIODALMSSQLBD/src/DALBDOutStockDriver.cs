/*
 * Keeps out-stock driver serial codes in BDOutStockDriver. GetMaxCode reads the greatest stored
 * code with a given prefix through an output parameter, Insert adds an ID and code pair, and
 * Delete removes a row by ID. Each method sends one text statement through DBHelper with the
 * caller's args.
 */
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.DALFactory ;
using ZENROVIO.IDALBD;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.ExceptionProcess;

namespace ZENROVIO.DALMSSQLBD
{
    public class DALBDOutStockDriver:IDALBDOutStockDriver 
    {       
        /// <summary>
        /// 得到参数代码的当前最大号
        /// </summary>
        public void GetMaxCode(DALExecuteArgs args, t_Desc HeaderFont, out t_nDesc MaxSNCode) 
        {
            TSDbParameterCollection parms = null ;
            string strSQL ;

            // Codes are compared as strings, so with prefix "A" the code "A9" sorts above "A10"
            // and is the one returned.
            strSQL = @"

    select 	top 1 @MaxSNCode = OutStockDriverSNCode 
	from 	dbo.BDOutStockDriver
	where	OutStockDriverSNCode like @CurrentFont+'%'
	order by OutStockDriverSNCode desc

";
            parms = new TSDbParameterCollection() ;
            parms.Add(new TSDbParameter("CurrentFont",HeaderFont)) ;
            // The output parameter is created empty before it is added, and its value is read back
            // from the collection after the query has run.
            MaxSNCode = new t_nDesc("");
            parms.Add(new TSDbParameter("MaxSNCode",MaxSNCode,true)) ;

            DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);

            MaxSNCode.Value = ((TSDbParameter)parms["MaxSNCode"]).Value.ToString(); 
        }

	    /// <summary>
	    /// 向BDOutStockDriver表中添加一条记录
	    /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID OutStockDriverID ,t_Code OutStockDriverSNCode)
        {
        TSDbParameterCollection parms = null ;
        string strSQL;


	strSQL = @"
            insert dbo.BDOutStockDriver(OutStockDriverID,OutStockDriverSNCode)
            values(@OutStockDriverID,@OutStockDriverSNCode)
";


            parms = new TSDbParameterCollection() ;            
            parms.Add(new TSDbParameter("OutStockDriverID",OutStockDriverID)) ;            
            parms.Add(new TSDbParameter("OutStockDriverSNCode",OutStockDriverSNCode)) ;            
			
            // The ID comes from the caller; this statement does not generate one.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
        }
	///<summary>
	///删除BDOutStockDriver表中的一条记录
	///</summary>
        public void Delete(DALExecuteArgs args, t_BigID OutStockDriverID)
        {
         TSDbParameterCollection parms = null ;
        string strSQL;


	strSQL = @"
            delete dbo.BDOutStockDriver
            where OutStockDriverID = @OutStockDriverID
";


            parms = new TSDbParameterCollection() ;
            parms.Add(new TSDbParameter("OutStockDriverID",OutStockDriverID)) ;

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
        }

    }
}

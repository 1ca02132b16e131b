/*
 * Reads and writes monthly invoice statistics. GetLastMonth and InsertUpdateLastMonth keep a
 * stored LastMonth value in BDStatisticsInfo. GetMonthOrder and GetMonthInvoiceQty group
 * SMInvoiceHeader bills by month from a given month onward. GetMonthInvoiceQty also sums
 * quantities and door areas, but it first reads the width and height column names from
 * MMBOMDoorParm.
 */
using DWPUB = CYSAREX.DWPUB;
using System;
using System.Linq;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;

namespace ZENROVIO.DALMSSQLSBBase
{
    /// <summary>
    /// 类库：ZENROVIO.DALMSSQLSBBase
    /// 类名称: DALMTSStatistics
    /// 数据库：MSSQL
    /// 功能描述: BDStatisticsInfo 表的数据访问类
    /// (完成对表的数据访问数据功能)
    /// </summary>
    public class DALMTSStatistics : IDALMTSStatistics
    {
        /// <summary>
        /// Returns every row of BDStatisticsInfo with no filter; the parameter collection stays
        /// empty.
        /// </summary>
        public DataTable GetLastMonth(DALExecuteArgs args)
        {
            TSDbParameterCollection dbParameterCollection=new TSDbParameterCollection();
            
            string cmdText=@"
select * from dbo.BDStatisticsInfo
";


            object info;

            info = DBHelper.ExecuteQueryUnCommitted(args, cmdText, dbParameterCollection);
            return ( DataTable )info;
        
        }
        public void InsertUpdateLastMonth(DALExecuteArgs args, DWPUB.BLL.t_Code LastMonth)
        {
            TSDbParameterCollection dbParameterCollection;
            
            string cmdText;
                            
            dbParameterCollection=new TSDbParameterCollection();
            dbParameterCollection.Add(new TSDbParameter("LastMonth", LastMonth));

            // Sets LastMonth on every existing row and inserts a row only when the update touched
            // none, so afterwards at least one row holds the new value.
            cmdText=@"
update dbo.BDStatisticsInfo
set LastMonth = @LastMonth
if @@rowcount = 0 
begin
    insert BDStatisticsInfo( LastMonth ) values( @LastMonth )
end
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, cmdText, dbParameterCollection, false);

        }
        public DataTable GetMonthOrder(DALExecuteArgs args, DWPUB.BLL.t_DTSmall LastMonth)
        {
            TSDbParameterCollection dbParameterCollection;
            
            string cmdText;
            
            dbParameterCollection = new TSDbParameterCollection();
            dbParameterCollection.Add(new TSDbParameter("LastMonth", LastMonth));
             
            // Style 120 renders dates as yyyy-mm-dd, so varchar(7) keeps year and month as the
            // group key. A datediff of zero or more keeps bills from the LastMonth month onward;
            // for example, a bill dated one month later gives 1 and is counted.
            cmdText=@"
select convert( varchar(7), BillDate, 120 ) as BillMonth, count(1) as BillCount  from dbo.SMInvoiceHeader
where  datediff( month, @LastMonth, BillDate  ) >=0
group by convert( varchar(7), BillDate, 120 )
";

            object info;

            info = DBHelper.ExecuteQueryUnCommitted(args, cmdText, dbParameterCollection);
            return ( DataTable )info;
        
        }
        public DataTable GetMonthInvoiceQty(DALExecuteArgs args, DWPUB.BLL.t_DTSmall LastMonth)
        {
            TSDbParameterCollection dbParameterCollection;
            
            string cmdText;
            
            dbParameterCollection = new TSDbParameterCollection();
            dbParameterCollection.Add(new TSDbParameter("LastMonth", LastMonth));

            // These fallback column names apply when MMBOMDoorParm has no row for code 1 or code
            // 2.
            string iDoorWidthName, iDoorHeightName;
            iDoorWidthName="DoorParm_C_1";
            iDoorHeightName="DoorParm_C_2";

            string strCmdText=@"
 select ColumnName, ParmCodeContent
 from MMBOMDoorParm
 where ParmCodeContent in( 1, 2 )
";
            DataTable dtParm=(DataTable)DBHelper.ExecuteQueryUnCommitted(args, strCmdText, dbParameterCollection);
            // Code 1 names the width column and code 2 the height column; when several rows share
            // a code, the last one read wins.
            foreach (DataRow dr in dtParm.Rows)
            {
                if (dr["ParmCodeContent"].ToString().Trim() == "1")
                {
                    iDoorWidthName = dr["ColumnName"].ToString().Trim();
                }
                else if (dr["ParmCodeContent"].ToString().Trim() == "2")
                {
                    iDoorHeightName = dr["ColumnName"].ToString().Trim();
                }
            }
            
            // The column names are spliced into the SQL text. Each row's area is width/1000 times
            // height/1000, so 2000 and 900 give 2.0 * 0.9 = 1.8. Details with no matching
            // parameter row add null, which sum skips.
            cmdText=String.Format(@"
select convert( varchar(7), BillDate, 120 ) as BillMonth, sum(d.InvoiceQty) as SumInvoiceQty,
	sum(pv.{0}/1000.00 * pv.{1}/1000.00 ) as SumArea 
from dbo.SMInvoiceHeader h
	inner join dbo.SMInvoiceDetail d on d.InvoiceNo = h.InvoiceNo
	left join dbo.MMBOMHeaderParmColumnValue pv on pv.BOMHeaderID = d.BOMHeaderID
where datediff( month, @LastMonth, BillDate  ) >=0
group by convert( varchar(7), BillDate, 120 )
",iDoorWidthName,iDoorHeightName);
                    
            DataTable d=null;
            
            try
            {
                d=(DataTable)DBHelper.ExecuteQueryUnCommitted(args, cmdText, dbParameterCollection);
            }
            catch( Exception )
            {
            }

            // Any error from the query is swallowed, so callers get null instead of an exception
            // and must check for it.
            return d;
        
        }
    }
}

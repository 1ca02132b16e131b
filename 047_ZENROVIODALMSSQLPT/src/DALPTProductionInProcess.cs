/*
 * Stores and reads one stock-in record per invoice detail in the dbo.PTProductionInProcess table,
 * keyed by InvoiceDetailID. The class keeps no state of its own, so its two methods can be called
 * in any order. Each builds a parameter collection whose names match the @-placeholders in its SQL
 * text, then hands both to DBHelper together with the caller's DALExecuteArgs.
 */
namespace ZENROVIO.DALMSSQLPT
{
    using System.Data;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALPT;
    using CYSAREX.DWPUB.BLL;

    public class DALPTProductionInProcess : IDALPTProductionInProcess
    {
        #region 构造函数

        public DALPTProductionInProcess()
        {
        }

        #endregion

        #region 查询

        /// <summary>
        /// Returns every column of the rows whose InvoiceDetailID matches. An empty DataTable means
        /// that detail has no record yet. The save method below keeps this to at most one row per
        /// detail.
        /// </summary>
        public DataTable GetPTProductionInProcessByDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            string sql = @"
            select *
            from dbo.PTProductionInProcess p 
            where p.InvoiceDetailID = @InvoiceDetailID
";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

        #endregion

        #region 保存

        /// <summary>
        /// Upserts the record for one invoice detail. The four stock values for frame, fan, glass
        /// and fitting each come with a matching time. A repeat call for the same InvoiceDetailID
        /// overwrites all eight values in place instead of adding a second row.
        /// </summary>
        public void InsertAndUpdate(DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID FrameInStock, t_ID FanInStock, t_ID GlassInStock, t_ID FittingInStock, t_DTSmall FrameInStockTime, t_DTSmall FanInStockTime, t_DTSmall GlassInStockTime, t_DTSmall FittingInStockTime)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("FrameInStock", FrameInStock));
            parameters.Add(new TSDbParameter("FanInStock", FanInStock));
            parameters.Add(new TSDbParameter("GlassInStock", GlassInStock));
            parameters.Add(new TSDbParameter("FittingInStock", FittingInStock));
            parameters.Add(new TSDbParameter("FrameInStockTime", FrameInStockTime));
            parameters.Add(new TSDbParameter("FanInStockTime", FanInStockTime));
            parameters.Add(new TSDbParameter("GlassInStockTime", GlassInStockTime));
            parameters.Add(new TSDbParameter("FittingInStockTime", FittingInStockTime));
            // A single batch checks whether the row exists and then runs either the update or the
            // insert, so one round trip covers both cases.
            string sql = @"
            if exists(select 1 from dbo.PTProductionInProcess where InvoiceDetailID = @InvoiceDetailID)
            begin
                update dbo.PTProductionInProcess
                set FrameInStock = @FrameInStock,
                    FanInStock = @FanInStock,
                    GlassInStock = @GlassInStock,
                    FittingInStock = @FittingInStock,
                    FrameInStockTime = @FrameInStockTime,
                    FanInStockTime = @FanInStockTime,
                    GlassInStockTime = @GlassInStockTime,
                    FittingInStockTime = @FittingInStockTime
                where InvoiceDetailID = @InvoiceDetailID   
            end
            else
            begin
                insert dbo.PTProductionInProcess(InvoiceDetailID,FrameInStock,FanInStock,GlassInStock,FittingInStock,FrameInStockTime,FanInStockTime,GlassInStockTime,FittingInStockTime)
                values(@InvoiceDetailID,@FrameInStock,@FanInStock,@GlassInStock,@FittingInStock,@FrameInStockTime,@FanInStockTime,@GlassInStockTime,@FittingInStockTime)
            end
";
            // CommandType.Text is used because the SQL is an inline batch, not a stored procedure
            // name.
            DBHelper.ExecuteNonQuery(args,  CommandType.Text, sql, parameters, false);
        }

        #endregion
    }
}

/*
 * Reads and writes the production price result header rows kept against invoice details: one
 * insert, one update and three lookups through DBHelper, each sending a TSDbParameterCollection
 * whose entry names match the @-placeholders in its SQL and running under the caller's
 * DALExecuteArgs. The insert returns the new header's identity through its out parameter, and that
 * ID is what the update and the header-info lookup take later. The three reads join or filter
 * SMInvoiceDetail by ItemNCodeID and return DataTables from ExecuteQueryUnCommitted.
 */
using System.Linq;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLSM
{
    public class DALCMProgramPriceHeader : ZENROVIO.IDALSM.IDALCMProgramPriceHeader
    {

        /// <summary>
        /// CMProductionPriceResultHeader新增操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProductionPriceResultHeaderID"></param>
        public void CMProductionPriceHeader_Insert(DALProfile.DALExecuteArgs args,
        out t_BigID ProductionPriceResultHeaderID,
        t_BigID InvoiceDetailID,
        t_Bool IsUseTotalAreaMLYAreaPrice,
        t_Bool IsUseActiveFanQtyMLYSingleFanPrice,
        t_Bool IsUseActiveFanAreaMLYAreaPrice,
        t_Bool IsUseActiveAreaMLYAreaPrice,
        t_Bool IsUseFixedFanMLYFanPrice,
        t_Bool IsUseFixedFanAreaMLYAreaPrice,
        t_Bool IsUseFixedAreaMLYAreaPrice)
        {
            // The out parameter must be assigned before it is passed into a TSDbParameter below,
            // so it starts at its default and the real ID is copied in only after the statement
            // runs.
            ProductionPriceResultHeaderID = default(t_BigID);

            TSDbParameterCollection p=null;


            // The insert does not supply ProductionPriceResultHeaderID; scope_identity() reads the
            // identity generated by this statement's own scope and hands it back through
            // @ProductionPriceResultHeaderID.
            string sql = @"
insert CMProductionPriceResultHeader 
    (InvoiceDetailID,IsUseTotalAreaMLYAreaPrice,IsUseActiveFanQtyMLYSingleFanPrice,
     IsUseActiveFanAreaMLYAreaPrice,IsUseActiveAreaMLYAreaPrice,IsUseFixedFanMLYFanPrice,
     IsUseFixedFanAreaMLYAreaPrice,IsUseFixedAreaMLYAreaPrice)
values(@InvoiceDetailID,@IsUseTotalAreaMLYAreaPrice,@IsUseActiveFanQtyMLYSingleFanPrice,
    @IsUseActiveFanAreaMLYAreaPrice,@IsUseActiveAreaMLYAreaPrice,@IsUseFixedFanMLYFanPrice,
    @IsUseFixedFanAreaMLYAreaPrice, @IsUseFixedAreaMLYAreaPrice)

set @ProductionPriceResultHeaderID = scope_identity()
";
            // The ID entry is the only one built with the extra true argument, and it is the one
            // whose value is read back after execution.
            p = new TSDbParameterCollection();
            { p.Add(new TSDbParameter("ProductionPriceResultHeaderID", ProductionPriceResultHeaderID, true)); }
            { p.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID)); }
            { p.Add(new TSDbParameter("IsUseTotalAreaMLYAreaPrice", IsUseTotalAreaMLYAreaPrice)); }
            { p.Add(new TSDbParameter("IsUseActiveFanQtyMLYSingleFanPrice", IsUseActiveFanQtyMLYSingleFanPrice)); }
            { p.Add(new TSDbParameter("IsUseActiveFanAreaMLYAreaPrice", IsUseActiveFanAreaMLYAreaPrice)); }
            { p.Add(new TSDbParameter("IsUseActiveAreaMLYAreaPrice", IsUseActiveAreaMLYAreaPrice)); }
            { p.Add(new TSDbParameter("IsUseFixedFanMLYFanPrice", IsUseFixedFanMLYFanPrice)); }
            { p.Add(new TSDbParameter("IsUseFixedFanAreaMLYAreaPrice", IsUseFixedFanAreaMLYAreaPrice)); }
            { p.Add(new TSDbParameter("IsUseFixedAreaMLYAreaPrice", IsUseFixedAreaMLYAreaPrice)); }
            
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, p, false);
            // This has to come after ExecuteNonQuery, because the parameter's value holds the new
            // identity only once the batch has run; SetValueWithObject copies it into the out
            // variable.
            ProductionPriceResultHeaderID.SetValueWithObject(((TSDbParameter)p["ProductionPriceResultHeaderID"]).Value);
        }


        /// <summary>
        /// CMProductionPriceResultHeader修改操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProductionPriceResultHeaderID"></param>
        public void CMProductionPriceHeader_Update(DALProfile.DALExecuteArgs args,
        t_BigID ProductionPriceResultHeaderID,
        t_Bool IsUseTotalAreaMLYAreaPrice,
        t_Bool IsUseActiveFanQtyMLYSingleFanPrice,
        t_Bool IsUseActiveFanAreaMLYAreaPrice,
        t_Bool IsUseActiveAreaMLYAreaPrice,
        t_Bool IsUseFixedFanMLYFanPrice,
        t_Bool IsUseFixedFanAreaMLYAreaPrice,
        t_Bool IsUseFixedAreaMLYAreaPrice)
        {

            TSDbParameterCollection p=null;


            // Only the seven flag columns change; InvoiceDetailID set at insert is left as it was.
            // If no row has the given ID, nothing is updated and this method does not report it,
            // because the ExecuteNonQuery result is discarded.
            string sql = @"
update  CMProductionPriceResultHeader 
set IsUseTotalAreaMLYAreaPrice =@IsUseTotalAreaMLYAreaPrice,
    IsUseActiveFanQtyMLYSingleFanPrice =@IsUseActiveFanQtyMLYSingleFanPrice,
    IsUseActiveFanAreaMLYAreaPrice =@IsUseActiveFanAreaMLYAreaPrice,
    IsUseActiveAreaMLYAreaPrice =@IsUseActiveAreaMLYAreaPrice,
    IsUseFixedFanMLYFanPrice =@IsUseFixedFanMLYFanPrice,
    IsUseFixedFanAreaMLYAreaPrice =@IsUseFixedFanAreaMLYAreaPrice,
    IsUseFixedAreaMLYAreaPrice =@IsUseFixedAreaMLYAreaPrice
where ProductionPriceResultHeaderID = @ProductionPriceResultHeaderID
";
            // The ID is an ordinary input here, unlike the insert, since it only selects the row.
            p = new TSDbParameterCollection();
            { p.Add(new TSDbParameter("ProductionPriceResultHeaderID", ProductionPriceResultHeaderID)); }
            { p.Add(new TSDbParameter("IsUseTotalAreaMLYAreaPrice", IsUseTotalAreaMLYAreaPrice)); }
            { p.Add(new TSDbParameter("IsUseActiveFanQtyMLYSingleFanPrice", IsUseActiveFanQtyMLYSingleFanPrice)); }
            { p.Add(new TSDbParameter("IsUseActiveFanAreaMLYAreaPrice", IsUseActiveFanAreaMLYAreaPrice)); }
            { p.Add(new TSDbParameter("IsUseActiveAreaMLYAreaPrice", IsUseActiveAreaMLYAreaPrice)); }
            { p.Add(new TSDbParameter("IsUseFixedFanMLYFanPrice", IsUseFixedFanMLYFanPrice)); }
            { p.Add(new TSDbParameter("IsUseFixedFanAreaMLYAreaPrice", IsUseFixedFanAreaMLYAreaPrice)); }
            { p.Add(new TSDbParameter("IsUseFixedAreaMLYAreaPrice", IsUseFixedAreaMLYAreaPrice)); }
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, p, false);
        }

        /// <summary>
        /// CMProductionPrice_Vertify操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        public System.Data.DataTable CMProductionPrice_Vertify(DALProfile.DALExecuteArgs args,
        t_BigID ItemNCodeID)
        {

            TSDbParameterCollection p=null;
            string sql;


            p = new TSDbParameterCollection();
            { p.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID)); }
            // Because of the "is not null" filter, invoice details with no matching header are
            // dropped, so the left join acts as an inner join. An empty table therefore means no
            // header is linked to any invoice detail of the item.
            sql = @"
select ProductionPriceResultHeaderID
from SMInvoiceDetail s left join CMProductionPriceResultHeader c
on s.InvoiceNo = c.InvoiceNo
where s.ItemNCodeID = @ItemNCodeID and ProductionPriceResultHeaderID is not null
";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, p);
        }

        /// <summary>
        /// CMProductionPriceHeader_GetInfo操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="ProductionPriceResultHeaderID"></param>
        public DataTable CMProductionPriceHeader_GetInfo(DALProfile.DALExecuteArgs args,
        t_BigID ItemNCodeID,
        t_BigID ProductionPriceResultHeaderID)
        {

            TSDbParameterCollection p=null;
            string sql;


            p = new TSDbParameterCollection();
            { p.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID)); }
            { p.Add(new TSDbParameter("ProductionPriceResultHeaderID", ProductionPriceResultHeaderID)); }
            // The WHERE test on c.ProductionPriceResultHeaderID likewise drops unmatched details.
            // At most the rows for this one header under this item are returned, with the columns
            // of both tables from select *.
            sql = @"
select *
from SMInvoiceDetail s left join CMProductionPriceResultHeader c
on s.InvoiceNo = c.InvoiceNo
where s.ItemNCodeID = @ItemNCodeID and c.ProductionPriceResultHeaderID =@ProductionPriceResultHeaderID
";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, p);
        }
        /// <summary>
        ///CMProductionPrice_GetLeaseInvoiceNo操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        public DataTable CMProductionPrice_GetLeaseInvoiceNo
(DALProfile.DALExecuteArgs args, t_BigID ItemNCodeID)
        {

            TSDbParameterCollection p=null;


            // top 1 with order by InvoiceDetailID desc returns the single detail row with the
            // highest InvoiceDetailID for the item. For example, if the item has details 5, 9 and
            // 12, only row 12 comes back. InvoiceNo is listed again after *, so it appears as an
            // extra column. The table is empty when the item has no details.
            string sql = @"
select top 1*,s.InvoiceNo
from SMInvoiceDetail s 
where ItemNCodeID = @ItemNCodeID
order by InvoiceDetailID desc
";
            p = new TSDbParameterCollection();
            { p.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID)); }
            return DBHelper.ExecuteQueryUnCommitted(args, sql, p);
        }
    }
}

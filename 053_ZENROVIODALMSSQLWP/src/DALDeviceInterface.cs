/*
 * Reads and updates production records in SQL Server: material put-in headers and detail lines,
 * per-piece serial-number rows, put-item rows and device production codes. Each method builds a
 * named parameter collection and passes a fixed SQL batch to DBHelper. It then either casts the
 * query result to a DataTable or runs a non-query. The methods share no state. They meet at the
 * table PTPutMeterialDetailProduceSN, whose serial-code rows are read by ProduceSN_Get and
 * ProduceSN_GetByID and updated by the two status methods.
 */
using DWPUB = CYSAREX.DWPUB;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALDeviceInterface : IDALWP.IDALDeviceInterface
    {
        /// <summary>
        /// Finds serial-number rows by code and adds the item's name and code and the production
        /// task name. The inner joins drop any serial row whose put-item detail, item or task row
        /// is missing, so an empty table can mean either an unknown code or a broken link.
        /// </summary>
        public System.Data.DataTable ProduceSN_Get(ZENROVIO.DALProfile.DALExecuteArgs args, DWPUB.BLL.t_nDesc ProduceSNCode)
        {
            TSDbParameterCollection paras = null;
            string sqlTxt = "";
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ProduceSNCode", ProduceSNCode));

            sqlTxt = @"
select n.*,i.NCodeName as ItemNCodeName,i.NCode as ItemNCode,k.ProductionTaskName
from dbo.PTPutMeterialDetailProduceSN n
    inner join PTProductionPutItemDetail d on
        d.ProductionPutItemDetailID = n.ProductionPutItemDetailID
    inner join dbo.MMItemBase i on
        i.NCodeItemID = d.ItemNCodeID
    inner join dbo.PTProductionTask k on
        k.ProductionTaskNo = d.ProductionTaskNo
where ProduceSNCode =@ProduceSNCode";
            return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlTxt, paras);
        }

        /// <summary>
        /// Returns the detail lines of one put-in header, filtered by bill type. Type 0 keeps lines
        /// that have serial-number rows, and any other value keeps lines that have put-item rows. A
        /// null bill type also falls to the else branch, because null = 0 is not true.
        /// MeterialWidth comes from a left join, so it is null for items with no MMItemDXF row
        /// instead of the line being dropped.
        /// </summary>
        public System.Data.DataTable PTPutMeterialDetail_Get(ZENROVIO.DALProfile.DALExecuteArgs args, DWPUB.BLL.t_BigID PutMeterialHeaderNo, DWPUB.BLL.t_Status PutMeterialBillType)
        {
            TSDbParameterCollection paras = null;
            string sqlTxt = "";
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
            paras.Add(new TSDbParameter("PutMeterialBillType", PutMeterialBillType));

            sqlTxt = @"
if @PutMeterialBillType = 0
begin
    select d.*,i.NCodeName as ItemNCodeName,i.NCode as ItemNCode,f.MeterialWidth
    from dbo.PTPutMeterialDetail d
        inner join dbo.MMItemBase i on
            i.NCodeItemID = d.ItemNCodeID
        left outer join MMItemDXF f on
            f.ItemNCodeID = i.NCodeItemID
    where PutMeterialHeaderNo = @PutMeterialHeaderNo and
        PutMeterialDetailID in (
            select PutMeterialDetailID 
            from dbo.PTPutMeterialDetailProduceSN
        )
end
else
begin
    select d.*,i.NCodeName as ItemNCodeName,i.NCode as ItemNCode,f.MeterialWidth
    from dbo.PTPutMeterialDetail d
        inner join dbo.MMItemBase i on
            i.NCodeItemID = d.ItemNCodeID
        left outer join MMItemDXF f on
            f.ItemNCodeID = i.NCodeItemID
    where PutMeterialHeaderNo = @PutMeterialHeaderNo and
        PutMeterialDetailID in (
            select PutMeterialDetailID 
            from dbo.PTPutMeterialDetailPutItem
        )
end";
            return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlTxt, paras);
        }

        /// <summary>
        /// Returns the header row for the number, or an empty table when none exists.
        /// </summary>
        public System.Data.DataTable PTPutMeterialHeader_Get(ZENROVIO.DALProfile.DALExecuteArgs args, DWPUB.BLL.t_BigID PutMeterialHeaderNo)
        {
            TSDbParameterCollection paras = null;
            string sqlTxt = "";
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));

            sqlTxt = @"
select *
from dbo.PTPutMeterialHeader
where PutMeterialHeaderNo = @PutMeterialHeaderNo";
            return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlTxt, paras);
        }

        /// <summary>
        /// Lists the serial-number rows of one detail line with the task's sequence prefix and
        /// planned quantity; rows whose task number matches no task are left out by the inner join.
        /// </summary>
        public System.Data.DataTable ProduceSN_GetByID(ZENROVIO.DALProfile.DALExecuteArgs args, DWPUB.BLL.t_BigID PutMeterialDetailID)
        {
            TSDbParameterCollection paras = null;
            string sqlTxt = "";
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("PutMeterialDetailID", PutMeterialDetailID));

            sqlTxt = @"
select n.*,k.ProductionSeqPre,k.PlanProductionQty
from dbo.PTPutMeterialDetailProduceSN n
    inner join dbo.PTProductionTask k on
        n.ProductionTaskNo = k.ProductionTaskNo
where n.PutMeterialDetailID = @PutMeterialDetailID";
            return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlTxt, paras);
        }
        /// <summary>
        /// Lists the put-item rows of one detail line. Because of n.*,p.*, columns that exist in
        /// both tables, such as ProductionPutItemDetailID, appear twice in the result.
        /// </summary>
        public System.Data.DataTable ProducePutItem_GetByID(ZENROVIO.DALProfile.DALExecuteArgs args, DWPUB.BLL.t_BigID PutMeterialDetailID)
        {
            TSDbParameterCollection paras = null;
            string sqlTxt = "";
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("PutMeterialDetailID", PutMeterialDetailID));

            sqlTxt = @"
select n.*,p.*
from dbo.PTPutMeterialDetailPutItem n
    inner join dbo.PTProductionPutItemDetail p on
        p.ProductionPutItemDetailID = n.ProductionPutItemDetailID
where n.PutMeterialDetailID = @PutMeterialDetailID";
            return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlTxt, paras);
        }

        /// <summary>
        /// ProduceInfoID is matched against a different column depending on ProduceType: 0 or 1
        /// against FactorySeriesConnectInfoID, 2 against FactorySeriesLockConfigID, and 3 or 4
        /// against FactorySeriesDrainPCodeID. For example, type 3, device 7 and id 42 return rows
        /// with FactorySeriesDrainPCodeID 42, WPDeviceID 7 and ProduceType 3. Any other type, or
        /// null, runs no select, so the batch yields no result set.
        /// </summary>
        public System.Data.DataTable ProduceCode_Get(ZENROVIO.DALProfile.DALExecuteArgs args, DWPUB.BLL.t_BigID ProduceInfoID, DWPUB.BLL.t_ID WPDeviceID, DWPUB.BLL.t_Status ProduceType)
        {
            TSDbParameterCollection paras = null;
            string sqlTxt = "";
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ProduceType", ProduceType));
            paras.Add(new TSDbParameter("WPDeviceID", WPDeviceID));
            paras.Add(new TSDbParameter("ProduceInfoID", ProduceInfoID));

            sqlTxt = @"
if @ProduceType = 0 or @ProduceType = 1     --拼接或者组角
begin
    select *
    from WPFactorySeriesProduceCode
    where FactorySeriesConnectInfoID = @ProduceInfoID and
        WPDeviceID = @WPDeviceID and
        ProduceType = @ProduceType
end
else if @ProduceType = 2    --锁孔
begin
    select *
    from WPFactorySeriesProduceCode
    where FactorySeriesLockConfigID = @ProduceInfoID and
        WPDeviceID = @WPDeviceID and
        ProduceType = @ProduceType
end
else if @ProduceType = 3  or @ProduceType = 4   --固定或活动排水孔
begin
    select *
    from WPFactorySeriesProduceCode
    where FactorySeriesDrainPCodeID = @ProduceInfoID and
        WPDeviceID = @WPDeviceID and
        ProduceType = @ProduceType
end
";
            return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlTxt, paras);
        }

        /// <summary>
        /// Sets the produced flag and stamps ProducedTime with the database server's clock on every
        /// row carrying this serial code. An unknown code updates nothing and raises no error.
        /// </summary>
        public void UpdateProduceStatus(ZENROVIO.DALProfile.DALExecuteArgs args, DWPUB.BLL.t_nDesc ProduceSNCode, DWPUB.BLL.t_Bool IsMeterialProduced)
        {
            TSDbParameterCollection paras = null;
            string sqlTxt = "";
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("IsMeterialProduced", IsMeterialProduced));
            paras.Add(new TSDbParameter("ProduceSNCode", ProduceSNCode));
            sqlTxt = @"
update dbo.PTPutMeterialDetailProduceSN
set IsMeterialProduced = @IsMeterialProduced,
    ProducedTime = getdate()
where ProduceSNCode = @ProduceSNCode
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlTxt, paras, true);

        }

        /// <summary>
        /// Records cutting on every row with the code: the cut flag, the finished quantity and
        /// CuttedTime from the server clock.
        /// </summary>
        public void UpdateCuttedStatus(ZENROVIO.DALProfile.DALExecuteArgs args, DWPUB.BLL.t_nDesc ProduceSNCode, DWPUB.BLL.t_Bool IsMeterialCutted, DWPUB.BLL.t_ID CutFinishQty)
        {
            TSDbParameterCollection paras = null;
            string sqlTxt = "";
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("CutFinishQty", CutFinishQty));
            paras.Add(new TSDbParameter("IsMeterialCutted", IsMeterialCutted));
            sqlTxt = @"
update dbo.PTPutMeterialDetailProduceSN
set IsMeterialCutted = @IsMeterialCutted,
    CuttedTime = getdate(),
    CutFinishQty = @CutFinishQty
where ProduceSNCode = @ProduceSNCode
";
            // The SQL text is only a string until ExecuteNonQuery, so @ProduceSNCode still binds
            // when it is added after the text is built, as long as it is in the collection before
            // execution.
            paras.Add(new TSDbParameter("ProduceSNCode", ProduceSNCode));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlTxt, paras, true);
        }
    }
}

/*
 * Data-access methods for invoice detail rows and related tables, each building a T-SQL text,
 * filling its own TSDbParameterCollection and running it through ExecuteNonQuery or ExecuteQuery
 * with the caller's DALExecuteArgs. The writes log and correct out-stock quantities, save BOM
 * parameter values, switch the out-stock plan status through a stored procedure, set door colour
 * names and link detail rows to app order records. The reads return fittings, app pictures, an
 * existence check and single scalars. Apart from the parameter collection that each method creates
 * locally, the methods share no state. For scalar lookups, a parameter created with an extra true
 * argument is filled by the SQL, and after the call its value is copied back into the typed ref or
 * out argument.
 */
namespace ZENROVIO.DALMSSQLSM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Data;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALSM;
    using CYSAREX.DWPUB.BLL;

    public partial class DALSMInvoiceDetail : IDALSMInvoiceDetail
    {
        /// <summary>
        /// Writes one row to SMErrorSNData, stamped with the server's getdate(). The Ins*
        /// quantities go into the Pre* columns and the IMSN* quantities into the plain columns. The
        /// IMSN pair uses the same names that SMInvoiceDetail_CorrectOutStockQty writes into
        /// SMInvoiceDetail, so a caller can log both the old and new values of a correction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceDetail_InsertErrorSNData(DALExecuteArgs args, t_BigID InvoiceDetailID,
            t_Qty InsOutStockPlanQty, t_Qty InsOutStockFactQty, t_Qty IMSNOutStockPlanQty, t_Qty IMSNOutStockFactQty)
        {
            TSDbParameterCollection dbParameter = new TSDbParameterCollection();
            string strSQL = @"
insert into dbo.SMErrorSNData(InvoiceDetailID,ErrorDate,PreOutStockPlanQty,PreOutStockFactQty,OutStockPlanQty,OutStockFactQty)
values (@InvoiceDetailID,getdate(),@InsOutStockPlanQty,@InsOutStockFactQty,@IMSNOutStockPlanQty,@IMSNOutStockFactQty)
";

            // Parameters bind by name, so the order of these Add calls does not have to follow the
            // column order in the insert.
            dbParameter.Add(new TSDbParameter("InsOutStockPlanQty", InsOutStockPlanQty));
            dbParameter.Add(new TSDbParameter("InsOutStockFactQty", InsOutStockFactQty));
            dbParameter.Add(new TSDbParameter("IMSNOutStockPlanQty", IMSNOutStockPlanQty));
            dbParameter.Add(new TSDbParameter("IMSNOutStockFactQty", IMSNOutStockFactQty));
            dbParameter.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            this.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameter, true);
        }

        /// <summary>
        /// Overwrites both out-stock quantities on one detail row with the supplied values; it does
        /// not add them to the stored values. An InvoiceDetailID with no matching row updates
        /// nothing and raises no SQL error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceDetail_CorrectOutStockQty(DALExecuteArgs args, t_BigID InvoiceDetailID,
            t_Qty IMSNOutStockPlanQty, t_Qty IMSNOutStockFactQty)
        {
            TSDbParameterCollection dbParameter = new TSDbParameterCollection();
            string strSQL = @"
update  dbo.SMInvoiceDetail
set OutStockPlanQty = @IMSNOutStockPlanQty,
	OutStockFactQty = @IMSNOutStockFactQty
where   InvoiceDetailID = @InvoiceDetailID
";

            dbParameter.Add(new TSDbParameter("IMSNOutStockPlanQty", IMSNOutStockPlanQty));
            dbParameter.Add(new TSDbParameter("IMSNOutStockFactQty", IMSNOutStockFactQty));
            dbParameter.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            this.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameter, true);
        }

        /// <summary>
        /// Upsert keyed on BOMHeaderID and BOMDoorParmID: updates the value when the pair exists,
        /// otherwise inserts it. The check takes a key-range lock held to the end of the caller's
        /// transaction, so concurrent callers for the same pair run one after the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveWPMMBOMHeaderParmValue(DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID BOMDoorParmID,
            t_ID ParmCodeContent, t_nDesc ParmValue)
        {
            TSDbParameterCollection dbParameter = new TSDbParameterCollection();
            string strSQL = @"
if exists(select 1 from dbo.MMBOMHeaderParmValue with (updlock, holdlock) where BOMHeaderID=@BOMHeaderID and BOMDoorParmID=@BOMDoorParmID)
begin
    update dbo.MMBOMHeaderParmValue
    set BOMDoorParmValue = @ParmValue
    where BOMHeaderID=@BOMHeaderID and BOMDoorParmID=@BOMDoorParmID
end
else 
begin
    insert dbo.MMBOMHeaderParmValue(BOMHeaderID, BOMDoorParmID, BOMDoorParmValue)
    values(@BOMHeaderID, @BOMDoorParmID, @ParmValue)
end
";
            dbParameter.Add(new TSDbParameter("ParmCodeContent", ParmCodeContent));
            dbParameter.Add(new TSDbParameter("ParmValue", ParmValue));
            dbParameter.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            dbParameter.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            this.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameter, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveWPMMBOMHeaderParmColumnValue(DALExecuteArgs args, t_BigID BOMHeaderID, t_Desc ParmColumnName, t_nDesc ParmValue)
        {
            TSDbParameterCollection dbParameter = new TSDbParameterCollection();
            // The column name cannot be passed as a SQL parameter, so the {0} placeholder is
            // filled by text before execution; only the value and the key are bound.
            string strSQL = @"
update dbo.MMBOMHeaderParmColumnValue
set {0} = @ParmValue
where BOMHeaderID = @BOMHeaderID
";

            // The name is wrapped in square brackets, and every ] inside it is doubled so it stays
            // one quoted identifier. For example, Width becomes [Width] and a]b becomes [a]]b].
            strSQL = string.Format(strSQL, "[" + ("" + ParmColumnName.Value).Replace("]", "]]") + "]");
            dbParameter.Add(new TSDbParameter("ParmValue", ParmValue));
            dbParameter.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            this.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameter, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeOutStockPlanStatus(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Bool IsOutStockPlan)
        {
            // exec passes its arguments by position, so IsOutStockPlan must stay first and
            // InvoiceDetailID second to match the procedure. A nonzero return code from the
            // procedure ends the batch at once.
            string strSQL = @"
declare @Return int

exec    @Return = dbo.SMInvoiceDetail_OutStockPlanStatus
                        @IsOutStockPlan,
	                    @InvoiceDetailID
        if  @Return <> 0
            return
";

            TSDbParameterCollection dbParameter = new TSDbParameterCollection();
            // Adding these in the opposite order to the exec list is harmless, because binding
            // here is by name.
            dbParameter.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            dbParameter.Add(new TSDbParameter("IsOutStockPlan", IsOutStockPlan));
            this.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameter, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceDetailWPDistrictFitting(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID)
        {
            // Starts from fittings, goes through their district to the door, and keeps only rows
            // whose door has the requested InvoiceDetailWPDoorInfoID. Fittings whose district has
            // no door row are therefore dropped. The code and name joins are outer joins, so a
            // fitting with no BDNCode entry still appears with null names. The isnull calls turn
            // missing type columns into 0.
            string strSQL = @"
select f.InvoiceDetailWPDistrictFittingID, f.InvoiceDetailWPDistrictID, 
	f.BOMDoorStructID, n.NCode as BOMDoorStructNCode,n.NCodeName as BOMDoorStructNCodeName, 
	f.ItemNCodeID as FittingItemNCodeID, ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName, 
	f.ItemQty, f.IsLockFitting, isnull(f.DoorFanNameType,0) as DoorFanNameType,
isnull(FittingInstallType,0) as FittingInstallType,isnull(LeafUnitType,0) as LeafUnitType,f.FittingDescription,
	wi.WPFittingType
from dbo.SMInvoiceDetailWPDistrictFitting f
	inner join dbo.SMInvoiceDetailWPDistrict d on
		f.InvoiceDetailWPDistrictID = d.InvoiceDetailWPDistrictID
	left join dbo.SMInvoiceDetailWPDoor do on
		d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
	left outer join dbo.BDNCode n on
		n.NCodeItemID = f.BOMDoorStructID
	left outer join dbo.BDNCode ni on
		ni.NCodeItemID = f.ItemNCodeID
	left outer join dbo.WPFittingItemBase wi on
		wi.ItemNCodeID = f.ItemNCodeID
where   do.InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";

            TSDbParameterCollection dbParameter = new TSDbParameterCollection();
            dbParameter.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
            return (DataTable)this.ExecuteQuery(args, strSQL, dbParameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceDeteil_GetIDByInvoiceDetailWPDoorInfoID(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID,
            t_BigID InvoiceNo, ref t_BigID InvoiceDetailID)
        {
            // A null, empty or whitespace door-info ID returns at once and leaves the caller's
            // InvoiceDetailID as it was.
            if (InvoiceDetailWPDoorInfoID.IsNullOrEmptyOrWhiteSpace())
                return;
            // If no row matches, the assignment does not run and the variable keeps its input
            // value. If several rows match, one of them wins.
            string strSQL = @"
select  @InvoiceDetailID = InvoiceDetailID
from    dbo.SMInvoiceDetail
where   InvoiceNo = @InvoiceNo and InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";
            TSDbParameterCollection dbParameter = new TSDbParameterCollection();
            dbParameter.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
            dbParameter.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            dbParameter.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID, true));
            this.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameter, false);
            InvoiceDetailID.SetValueWithObject(((TSDbParameter)dbParameter["InvoiceDetailID"]).Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceDetailWPDoorInfo_Update(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID,
            t_nDesc WPColorNCodeName, t_nDesc WPInnerColorNCodeName, t_nDesc WPOuterColorNCodeName)
        {
            // Replaces all three colour names together; passing a null for one of them overwrites
            // that column as well.
            string strSQL = @"
update dbo.SMInvoiceDetailWPDoorInfo
set WPColorNCodeName = @WPColorNCodeName,
    WPInnerColorNCodeName = @WPInnerColorNCodeName,
    WPOuterColorNCodeName = @WPOuterColorNCodeName
where InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID 
";
            TSDbParameterCollection dbParameter = new TSDbParameterCollection();
            dbParameter.Add(new TSDbParameter("WPColorNCodeName", WPColorNCodeName));
            dbParameter.Add(new TSDbParameter("WPInnerColorNCodeName", WPInnerColorNCodeName));
            dbParameter.Add(new TSDbParameter("WPOuterColorNCodeName", WPOuterColorNCodeName));
            dbParameter.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
            this.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameter, true);
            InvoiceDetailWPDoorInfoID.SetValueWithObject(((TSDbParameter)dbParameter["InvoiceDetailWPDoorInfoID"]).Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SMInvoiceDetail_ExistsAppOrder(DALExecuteArgs args, t_BigID AppOrderDetailTempID)
        {
            // The join to the header restricts the check to headers with IsCanceled = 0, so a temp
            // order used only on canceled invoices counts as free.
            string strSQL = @"
select  1
from    dbo.SMInvoiceDetail d
    inner join dbo.SMInvoiceHeader h
        on d.InvoiceNo = h.InvoiceNo
where   d.AppOrderDetailTempID = @AppOrderDetailTempID
        and h.IsCanceled = 0
";

            TSDbParameterCollection dbParameter = new TSDbParameterCollection();
            dbParameter.Add(new TSDbParameter("AppOrderDetailTempID", AppOrderDetailTempID));
            DataTable tb = (DataTable)this.ExecuteQuery(args, strSQL, dbParameter);
            // A null table and an empty table both give false; one or more matching rows give
            // true.
            if (tb != null && tb.Rows.Count > 0)
                return true;
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SMInvoiceDetail_UpdateAppOrderDetail(DALExecuteArgs args, t_BigID InvoiceDetailID,
            t_BigID AppOrderDetailID, t_BigID AppOrderDetailTempID)
        {
            // Links the two records in both directions in one batch: the detail row receives the
            // app order IDs, and the temp row keyed by AppOrderDetailTempID receives the
            // InvoiceDetailID.
            string strSQL = @"
update  dbo.SMInvoiceDetail
set AppOrderDetailID = @AppOrderDetailID,
    AppOrderDetailTempID = @AppOrderDetailTempID
where   InvoiceDetailID = @InvoiceDetailID

update  dbo.Z_AppOrderDetailTemp
set InvoiceDetailID = @InvoiceDetailID
where   OrderDetailTempID = @AppOrderDetailTempID
";

            TSDbParameterCollection dbParameter = new TSDbParameterCollection();
            dbParameter.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            dbParameter.Add(new TSDbParameter("AppOrderDetailID", AppOrderDetailID));
            dbParameter.Add(new TSDbParameter("AppOrderDetailTempID", AppOrderDetailTempID));
            this.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameter, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable SMInvoiceDetail_GetAppPicture(DALExecuteArgs args, t_BigID AppOrderDetailTempID)
        {
            // Returns the two picture columns for one temp order; an ID with no matching row
            // yields a table with no rows.
            string strSQL = @"
select  OrderDetailPicContent, WindowPicContent
from    dbo.Z_AppOrderDetailTemp
where   OrderDetailTempID = @AppOrderDetailTempID
";

            TSDbParameterCollection dbParameter = new TSDbParameterCollection();
            dbParameter.Add(new TSDbParameter("AppOrderDetailTempID", AppOrderDetailTempID));

            return (DataTable)this.ExecuteQuery(args, strSQL, dbParameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetMaxDetailIndex(DALExecuteArgs args, t_BigID InvoiceNo, out t_ID DetailIndex)
        {
            TSDbParameterCollection dbParameter = new TSDbParameterCollection();
            // An out parameter must be assigned before it is read, so DetailIndex is given its
            // default and then used as the starting value of the output parameter.
            DetailIndex = default(t_ID);
            // Max over an invoice that has no detail rows yields NULL, and that NULL is what gets
            // copied back into DetailIndex.
            string strSQL = @"
select  @DetailIndex = Max(DetailIndex)
from    dbo.SMInvoiceDetail
where   InvoiceNo = @InvoiceNo
";

            dbParameter.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            dbParameter.Add(new TSDbParameter("DetailIndex", DetailIndex, true));
            // The result of ExecuteQuery is discarded; the answer arrives only through the
            // DetailIndex parameter that is read on the next line.
            this.ExecuteQuery(args, strSQL, dbParameter);
            DetailIndex.SetValueWithObject(((TSDbParameter)dbParameter["DetailIndex"]).Value);
        }
    }
}

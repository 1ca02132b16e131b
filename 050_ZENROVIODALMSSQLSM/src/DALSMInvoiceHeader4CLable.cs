/*
 * Groups serial numbers in dbo.IMSN under a combined label row. Callers pass the member codes as
 * one comma-separated string, which each query normalizes the same way and matches against SNCode.
 * VerifySNCreate checks whether any listed code is already labelled. Insert creates the label row,
 * then calls Update to point each member's CLableID at the label's SNCode. Delete undoes the
 * grouping. Update and Delete both end by recounting SMInvoiceDetail.CollectSNQty from labelled
 * IMSN rows, so that count follows CLableID.
 */
using System.Data;
using System.Linq;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;

using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLSM
{
	public class DALSMInvoiceHeader4CLable : IDALSMInvoiceHeader4CLable
	{
        /// <summary>
        /// Returns true when at least one listed code already has a non-empty CLableID. The list is
        /// normalized by stripping single quotes, trimming, dropping spaces beside commas and
        /// wrapping it in commas. For example, "'A', 'B'" becomes ",A,B,", so SNCode A matches as
        /// ",A," while AB does not.
        /// </summary>
        public bool VerifySNCreate(DALExecuteArgs args, t_nText StrSNCode)
        {
            string strSQL = @"
declare @SNList nvarchar(max)
set @SNList = @StrSNCode
set @SNList = ',' + replace(replace(ltrim(rtrim(replace(@SNList, '''', ''))), ', ', ','), ' ,', ',') + ','

select 1
from dbo.IMSN
where charindex(',' + SNCode + ',', @SNList) > 0 and isnull(CLableID,'')<>''
";
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StrSNCode", StrSNCode));
            if (DBHelper.ExecuteQueryUnCommitted(args, strSQL, parameters).Rows.Count>0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inserts the label row and links its members. In SQL, the InvoiceDetailID argument is
        /// replaced by the value from a matching member row, and BOMHeaderID is taken the same way;
        /// if nothing matches, both become null. The new row starts with status 2, zero quantity,
        /// print count and piece index, and stock status 0, and its name gets a fixed prefix.
        /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_nDesc SNCode, t_BigID ItemNCodeID, t_nDesc SNName, t_nText StrSNCode, t_BigID InvoiceDetailID)
        {
            t_Qty OriginalQty = new t_Qty(0);
            t_Status SNStatus = new t_Status(2);
            t_ID PrintCount = new t_ID(0);
            t_ID CurrentPieceIndex = new t_ID(0);

            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SessionID", SessionID));
            parameters.Add(new TSDbParameter("LockerID", LockerID));
            parameters.Add(new TSDbParameter("SNCode", SNCode));
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("SNName", SNName));
            parameters.Add(new TSDbParameter("OriginalQty", OriginalQty));
            parameters.Add(new TSDbParameter("SNStatus", SNStatus));
            parameters.Add(new TSDbParameter("PrintCount", PrintCount));
            parameters.Add(new TSDbParameter("CurrentPieceIndex", CurrentPieceIndex));
            parameters.Add(new TSDbParameter("LoginName", LoginName));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            parameters.Add(new TSDbParameter("StrSNCode", StrSNCode));

            if (true)
            {
                string sql = @" 
declare @BOMHeaderID        bigint
declare @SNList nvarchar(max)
set @SNList = @StrSNCode
set @SNList = ',' + replace(replace(ltrim(rtrim(replace(@SNList, '''', ''))), ', ', ','), ' ,', ',') + ','

set @InvoiceDetailID = (select top 1 InvoiceDetailID
                        from dbo.IMSN
                        where charindex(',' + SNCode + ',', @SNList) > 0)

set @BOMHeaderID = (select top 1 BOMHeaderID
                        from dbo.IMSN
                        where charindex(',' + SNCode + ',', @SNList) > 0)

insert	dbo.IMSN
(	SNCode, ItemNCodeID, SNName,OriginalQty,SNStatus,PrintCount,CurrentPieceIndex,InvoiceDetailID,SNOuStockStatus, BOMHeaderID,CreateTime,CreatedBy)
values
(	@SNCode, @ItemNCodeID, '(合)'+@SNName,@OriginalQty,@SNStatus,@PrintCount,@CurrentPieceIndex,@InvoiceDetailID,0,@BOMHeaderID,getdate(),@LoginName)

";
                DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
            }

            // Runs after the insert, so the label code exists before members point at it. The
            // label row itself keeps a null CLableID and is not counted.
            Update(args,SNCode,StrSNCode);

        }

        /// <summary>
        /// Sets CLableID to SNCode on every listed row. Then, for each invoice detail holding a
        /// listed row, it sets CollectSNQty to that detail's count of rows with a non-empty
        /// CLableID; three labelled members give 3.
        /// </summary>
        public void Update(DALExecuteArgs args, t_nDesc SNCode, t_nText StrSNCode)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            if (true)
            {
                string sql = @"
declare @SNList nvarchar(max)
set @SNList = @StrSNCode
set @SNList = ',' + replace(replace(ltrim(rtrim(replace(@SNList, '''', ''))), ', ', ','), ' ,', ',') + ','

update dbo.IMSN
set CLableID=@SNCode
where charindex(',' + SNCode + ',', @SNList) > 0
            
update d
set CollectSNQty = (select count(1) from IMSN i where i.InvoiceDetailID = d.InvoiceDetailID and isnull(CLableID,'')<>'')
from SMInvoiceDetail d
where InvoiceDetailID in (  select InvoiceDetailID 
                            from IMSN n 
                            where n.InvoiceDetailID = d.InvoiceDetailID and
                                charindex(',' + SNCode + ',', @SNList) > 0)
            ";
                parameters.Add(new TSDbParameter("SNCode", SNCode));
                parameters.Add(new TSDbParameter("StrSNCode", StrSNCode));
                DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, false);
            }
        }

        /// <summary>
        /// The affected detail IDs are saved first, because once CLableID is cleared the members
        /// can no longer be found by label. The members are then unlinked and the row with SNID is
        /// deleted. CollectSNQty is recounted for the saved details only.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID SNID, t_nDesc SNCode)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            if (true)
            {
                string sql = @"
declare @Details table (InvoiceDetailID bigint)
insert @Details (InvoiceDetailID)
select distinct InvoiceDetailID
from dbo.IMSN
where CLableID in (@SNCode)

update dbo.IMSN
set CLableID=null
where CLableID in (@SNCode)

Delete from IMSN 
where SNID=@SNID

update d
set CollectSNQty = (select count(1) from IMSN i where i.InvoiceDetailID = d.InvoiceDetailID and isnull(CLableID,'')<>'')
from SMInvoiceDetail d
where InvoiceDetailID in (  select InvoiceDetailID 
                            from @Details)

";
                parameters.Add(new TSDbParameter("SNID", SNID));
                parameters.Add(new TSDbParameter("SNCode", SNCode));
                DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters,true);
            }
        }
	}
}

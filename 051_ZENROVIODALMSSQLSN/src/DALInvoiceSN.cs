/*
 * Reads and writes serial-number rows in IMSN that hang off invoice detail lines, and keeps the
 * per-detail counters in SMInvoiceDetail and SMInvoiceDetailSN in step with those rows. Each
 * public method builds a T-SQL batch and a TSDbParameterCollection and passes both to DBHelper.
 * Reads go through ExecuteQueryUnCommitted and come back as a DataTable; changes go through
 * ExecuteNonQuery, and output parameters are read back from the collection afterwards. A serial
 * moves along two status columns: SNStatus (created 1, printed 2, in stock 3, affirmed shipped 4)
 * and SNOuStockStatus (none 0, planned 1, shipped 2, affirmed 3). The Synchro and Un methods
 * change one serial, and the ModifySMInvoice methods then recount that serial's detail from IMSN,
 * so the two are called in that order. Comma-separated lists of codes or IDs go through
 * AddInParameters, which binds each item as its own parameter inside an IN clause.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSN;
using CYSAREX.DWPUB.BLL;
using System.Data;
using ZENROVIO.DALFactorySN;


namespace ZENROVIO.DALMSSQLSN
{
    /// <summary>
    /// Holds no fields, so every call stands alone; all shared state lives in the database tables
    /// and in the DALExecuteArgs passed to each call.
    /// </summary>
    public class DALInvoiceSN : IDALInvoiceSN
    {
        #region IDALInvoiceSN 成员

        /// <summary>
        /// Returns CustomBrand for those listed detail IDs whose seven Fact*SNQty counters are all
        /// zero or null, meaning no serial has been counted against them yet. Because the join is a
        /// left outer join, a detail with no SMInvoiceDetailSN row also qualifies, since isnull
        /// turns the missing counters into 0.
        /// </summary>
        public DataTable GetUnSNCodeSMInvcoieDetail(DALExecuteArgs args, t_nDesc InvoiceDetailIDStr)
        {


            // The {0} placeholder receives the parameter-name list that AddInParameters builds, so
            // every listed ID is bound as a parameter rather than pasted into the text.
            string strsql = @"
select n.CustomBrand
from dbo.SMInvoiceDetail n
    left outer join dbo.SMInvoiceDetailSN d on
        d.InvoiceDetailID = n.InvoiceDetailID
where n.InvoiceDetailID in ({0}) and
    isnull(FactFramSNQty ,0) = 0 and 
    isnull(FactFanSNQty ,0) = 0 and 
    isnull(FactGlassSNQty ,0) = 0 and 
    isnull(FactBoardSNQty ,0) = 0 and 
    isnull(FactWaistSNQty ,0) = 0 and 
    isnull(FactFittingSNQty ,0) = 0 and 
    isnull(FactOtherSNQty ,0) = 0 

";
            TSDbParameterCollection paras = new TSDbParameterCollection();
            // For an input such as "'11','12'" this yields "@InvoiceDetailID0,@InvoiceDetailID1"
            // and adds both parameters; for an empty list the clause becomes "in (null)", which
            // matches no row, so an empty table comes back.
            strsql = string.Format(strsql, AddInParameters(paras, "InvoiceDetailID", InvoiceDetailIDStr.Value));



            // DBHelper returns an object, and the cast assumes the query path hands back a
            // DataTable.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);
        }



        /// <summary>
        /// Returns every column of the detail's SMInvoiceDetailSN row, plus BOMHeaderID, SNQty,
        /// InvoiceQty and ItemNCodeID from SMInvoiceDetail. The join is an inner join, so a detail
        /// with no SN row yields an empty table.
        /// </summary>
        public DataTable GetSMInvcoieDetailSN(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {

            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
            select n.*, d.BOMHeaderID,d.SNQty,d.InvoiceQty,d.ItemNCodeID
            from dbo.SMInvoiceDetailSN n
                inner join dbo.SMInvoiceDetail d on
                    n.InvoiceDetailID = d.InvoiceDetailID
            where n.InvoiceDetailID = @InvoiceDetailID";

            // The parameter name matches @InvoiceDetailID in the batch text; DBHelper binds by
            // that name.
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);
        }



        /// <summary>
        /// Deletes every IMSN row of the given detail. The Fact*SNQty, in-stock and outbound
        /// counters are left as they were, so they keep their old totals until a recount method
        /// such as ModifySMInvoiceInStockStatus or ModifySMInvoiceUnOutStockStatus runs for the
        /// same detail.
        /// </summary>
        public void DeleteSNByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
                delete 	IMSN
                where  InvoiceDetailID = @InvoiceDetailID	
";
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);
        }


        /// <summary>
        /// Inserts one serial with SNStatus 1, SNOuStockStatus 0, zeroed quantities and print
        /// count, blank stock users, and the creator taken from args.LoginName. The new identity is
        /// returned through SNID. When BelongToSNID is 0, the batch points the row at itself, so a
        /// top-level serial carries its own SNID, while a child serial carries the parent's ID.
        /// </summary>
        public void InsertIMSN(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ItemNCodeID, t_BigID BOMHeaderID,
            t_nDesc SNCode, t_nDesc SNName, t_Status SNCodeType, t_BigID BelongToSNID, out t_BigID SNID, t_BigDesc SNDescription,
            t_nDesc ItemAttrib4, t_Formula SNMoreDescription)
        {
            // An out parameter must be assigned on every path; this placeholder is overwritten by
            // the value read back after execution.
            SNID = default(t_BigID);
            t_nUser LoginName = new t_nUser(args.LoginName);
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            // scope_identity() returns the identity produced by this batch's insert, and the
            // conditional update that follows needs that value to make a top-level serial its own
            // owner.
            strsql = @"

insert 	IMSN
	(	SNCode, ItemNCodeID, SNStatus,
        OriginalQty, SndOriginalQty,
		PrintCount, PrintTime, InStockBy, InStockTime, OutStockBy, OutStockTime, AllPieceCount,
		CurrentPieceIndex, DoorFrameCount, DoorFanCount, EmployeeNCodeID, CreatedBy, CreateTime,
		DoorWaist, DoorFitting, DoorGlass, DoorBoard, SNName, SNDescription, 
        BOMHeaderID,InvoiceDetailID, SNCodeType,BelongToSNID,SNOuStockStatus,
        ItemAttrib1, ItemAttrib2, ItemAttrib4, SNMoreDescription )
	values
	(	@SNCode, @ItemNCodeID, 1,
        0,0,
		0, null, '', null, '', null, 0, 
		0, 0, 0, null, @LoginName, getdate(),
		0, 0, 0, 0, @SNName, @SNDescription,
        @BOMHeaderID, @InvoiceDetailID, @SNCodeType, @BelongToSNID,0,
        null, null, @ItemAttrib4, @SNMoreDescription  )
	
	set	@SNID = scope_identity() 	

    if @BelongToSNID = 0
    begin
        update IMSN
        set BelongToSNID = @SNID
        where SNID = @SNID
    end	
";
            // The true flag marks SNID as the parameter the batch writes with set @SNID, and its
            // value is read back from the collection after ExecuteNonQuery.
            paras.Add(new TSDbParameter("SNID", SNID, true));
            paras.Add(new TSDbParameter("SNName", SNName));
            paras.Add(new TSDbParameter("SNCode", SNCode));
            paras.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            paras.Add(new TSDbParameter("LoginName", LoginName));
            paras.Add(new TSDbParameter("SNDescription", SNDescription));
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paras.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            paras.Add(new TSDbParameter("SNCodeType", SNCodeType));
            paras.Add(new TSDbParameter("BelongToSNID", BelongToSNID));
            paras.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            paras.Add(new TSDbParameter("SNMoreDescription", SNMoreDescription));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);
            // The output value reaches the caller only here, by converting the parameter value to
            // Int64 and storing it into the out argument.
            SNID.Value = Convert.ToInt64(paras["SNID"].Value);
        }

        /// <summary>
        /// Returns the highest SNCode beginning with the CurrentFont prefix, by text order. For
        /// example, with prefix "A" and codes "A0009" and "A0010", the result is "A0010". Because
        /// the order is textual, "A9" would rank above "A10" if codes differ in length.
        /// </summary>
        public void GetMaxCode(DALExecuteArgs args, t_Desc CurrentFont, out t_nDesc MaxSNCode)
        {
            MaxSNCode = new t_nDesc("");
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            // select top 1 with order by desc assigns the single largest match to the output
            // variable; when no code matches the prefix, the select assigns nothing.
            strsql = @"

    select 	top 1 @MaxSNCode = SNCode 
	from 	dbo.IMSN
	where	SNCode like @CurrentFont+'%'
	order by SNCode desc

";
            paras.Add(new TSDbParameter("CurrentFont", CurrentFont));
            // MaxSNCode is registered as the output parameter so the value assigned inside the
            // batch can be collected after execution.
            paras.Add(new TSDbParameter("MaxSNCode", MaxSNCode, true));

            // The query path is used only to run the batch; its returned table is discarded and
            // the result is taken from the output parameter.
            DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);
            MaxSNCode.Value = paras["MaxSNCode"].Value.ToString();
        }

        /// <summary>
        /// Reads the detail's IsCreateSN flag into IsCreateSN, treating a null column as 0. If the
        /// detail ID does not exist, the select assigns nothing to the output variable.
        /// </summary>
        public void VierfyIfCreateSN(DALExecuteArgs args, t_BigID InvoiceDetailID, out t_Bool IsCreateSN)
        {
            IsCreateSN = new t_Bool((byte)0);
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
                select @IsCreateSN= isnull(IsCreateSN,0)
                from dbo.SMInvoiceDetail
                where  InvoiceDetailID = @InvoiceDetailID	
";
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paras.Add(new TSDbParameter("IsCreateSN", IsCreateSN, true));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);
            // The output parameter is converted to a byte before wrapping, because t_Bool is built
            // from a byte here, as with the initial value of 0.
            IsCreateSN = new t_Bool(Convert.ToByte(paras["IsCreateSN"].Value));

        }

        /// <summary>
        /// Adds SNQty to the one Fact*SNQty counter that SNType selects, then recomputes
        /// SMInvoiceDetail.SNQty as the sum of all seven counters, all in one batch. The increment
        /// runs only while the counter is below the number of IMSN rows of that type for the
        /// detail. Because sum(1) over no rows is NULL, a type with no serials leaves the counter
        /// unchanged.
        /// </summary>
        public void UpdateInvoiceSN(DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID SNQty, t_Status SNType)
        {
           
            #region None
            string strsql;
            TSDbParameterCollection paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paras.Add(new TSDbParameter("SNQty", SNQty));
            // Type 0 is Fram, 1 Fan, 2 Glass, 3 Waist, 4 Board, 5 Fitting and 6 Other.
            // DeleteSNCode and the recount methods use the same mapping.
            switch (SNType.Value)
            {
                case 0:
                    // Worked case: the detail has 3 type-0 serials and FactFramSNQty is 2, so with
                    // SNQty 1 the check 2<3 passes and the counter becomes 3; a later call sees
                    // 3<3 fail and adds nothing. The check compares the value before the addition.
                    strsql = @"
update d
set FactFramSNQty = isnull(FactFramSNQty,0) + @SNQty
from dbo.SMInvoiceDetailSN d
where InvoiceDetailID=@InvoiceDetailID and
    isnull(FactFramSNQty,0)<(select sum(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNCodeType = 0)
";
                    break;
                case 1:
                    strsql = @"
update d
set FactFanSNQty = isnull(FactFanSNQty,0) + @SNQty
from dbo.SMInvoiceDetailSN d
where InvoiceDetailID=@InvoiceDetailID and
    isnull(FactFanSNQty,0)<(select sum(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNCodeType = 1)
";
                    break;
                case 2:
                    strsql = @"
update d
set FactGlassSNQty = isnull(FactGlassSNQty,0) + @SNQty
from dbo.SMInvoiceDetailSN d
where InvoiceDetailID=@InvoiceDetailID and
    isnull(FactGlassSNQty,0)<(select sum(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNCodeType = 2)
";
                    break;
                case 3:
                    strsql = @"
update d
set FactWaistSNQty = isnull(FactWaistSNQty,0) + @SNQty
from dbo.SMInvoiceDetailSN d
where InvoiceDetailID=@InvoiceDetailID and
    isnull(FactWaistSNQty,0)<(select sum(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNCodeType = 3)
";
                    break;
                case 4:
                    strsql = @"
update d
set FactBoardSNQty = isnull(FactBoardSNQty,0) + @SNQty
from dbo.SMInvoiceDetailSN d
where InvoiceDetailID=@InvoiceDetailID and
    isnull(FactBoardSNQty,0)<(select sum(1) from imsn n where n.InvoiceDetailID =d.InvoiceDetailID and SNCodeType = 4)
";
                    break;
                case 5:
                    strsql = @"
update d
set FactFittingSNQty = isnull(FactFittingSNQty,0) + @SNQty
from dbo.SMInvoiceDetailSN d
where InvoiceDetailID=@InvoiceDetailID and
    isnull(FactFittingSNQty,0)<(select sum(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNCodeType = 5)
";
                    break;
                case 6:
                    strsql = @"
update d
set FactOtherSNQty = isnull(FactOtherSNQty,0) + @SNQty
from dbo.SMInvoiceDetailSN d
where InvoiceDetailID=@InvoiceDetailID and
    isnull(FactOtherSNQty,0)<(select sum(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNCodeType = 6)
";
                    break;
                default:
                    // Any SNType outside 0 to 6 contributes no increment, so only the SNQty
                    // recount below runs.
                    strsql = "";
                    break;
            }
            #endregion

            // The recount is appended after the increment so it sees the new counter value in the
            // same batch. Its inner join means a detail without an SMInvoiceDetailSN row keeps its
            // SNQty.
            strsql += @"
update d
set d.SNQty = isnull(FactFramSNQty,0) +isnull(FactFanSNQty,0) +isnull(FactGlassSNQty,0) +
            isnull(FactWaistSNQty,0) +isnull(FactBoardSNQty,0) +isnull(FactFittingSNQty,0) +isnull(FactOtherSNQty,0)
from dbo.SMInvoiceDetail d
    inner join  dbo.SMInvoiceDetailSN n on
        d.InvoiceDetailID = n.InvoiceDetailID
where d.InvoiceDetailID=@InvoiceDetailID
";

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);
        }


        /// <summary>
        /// Deletes one serial and undoes its effect on the counters. The batch first reads the
        /// serial's type, detail, SNStatus and SNOuStockStatus, because the row is gone after the
        /// delete. It then lowers the matching Fact*SNQty counter by one without going below 0, and
        /// deletes the row. If the serial had been in stock or planned for shipment, it recounts
        /// the outbound and in-stock totals from the rows that remain.
        /// </summary>
        public void DeleteSNCode(DALExecuteArgs args, t_BigID SNID)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            // A null SNCodeType is read as 0, so such a serial decrements the Fram counter. For an
            // unknown SNID all variables stay NULL: no branch matches, the delete removes nothing,
            // and the final condition is false.
            strsql = @"
declare @SNCodeType         t_Status
declare @InvoiceDetailID    t_BigID
declare @SNStatus           t_Status
declare @SNOuStockStatus    t_Status

select @SNCodeType = isnull(SNCodeType,0), @InvoiceDetailID = InvoiceDetailID,
       @SNStatus = SNStatus,@SNOuStockStatus = SNOuStockStatus
from dbo.IMSN
where SNID = @SNID

if @SNCodeType = 0
begin
    update dbo.SMInvoiceDetailSN
    set FactFramSNQty =case when  isnull(FactFramSNQty,0) >0 then  isnull(FactFramSNQty,0) - 1 else 0 end
    where InvoiceDetailID=@InvoiceDetailID
end
else if @SNCodeType = 1
begin
    update dbo.SMInvoiceDetailSN
    set FactFanSNQty =case when  isnull(FactFanSNQty,0) >0 then  isnull(FactFanSNQty,0) - 1 else 0 end
    where InvoiceDetailID=@InvoiceDetailID 
end
else if @SNCodeType = 2
begin
    update dbo.SMInvoiceDetailSN
    set FactGlassSNQty =case when  isnull(FactGlassSNQty,0) >0 then  isnull(FactGlassSNQty,0) - 1 else 0 end
    where InvoiceDetailID=@InvoiceDetailID 
end
else if @SNCodeType = 3
begin
    update dbo.SMInvoiceDetailSN
    set FactWaistSNQty =case when  isnull(FactWaistSNQty,0) >0 then  isnull(FactWaistSNQty,0) - 1 else 0 end
    where InvoiceDetailID=@InvoiceDetailID 
end
else if @SNCodeType = 4
begin
    update dbo.SMInvoiceDetailSN
    set FactBoardSNQty =case when  isnull(FactBoardSNQty,0) >0 then isnull(FactBoardSNQty,0) - 1 else 0 end
    where InvoiceDetailID=@InvoiceDetailID 
end
else if @SNCodeType = 5
begin
    update dbo.SMInvoiceDetailSN
    set FactFittingSNQty =case when  isnull(FactFittingSNQty,0) >0 then  isnull(FactFittingSNQty,0) - 1 else 0 end
    where InvoiceDetailID=@InvoiceDetailID 
end
else if @SNCodeType = 6
begin
    update dbo.SMInvoiceDetailSN
    set FactOtherSNQty =case when  isnull(FactOtherSNQty,0) >0 then isnull(FactOtherSNQty,0) - 1 else 0 end
    where InvoiceDetailID=@InvoiceDetailID 
end

/* update dbo.SMInvoiceDetail
set SNQty =case when isnull(SNQty,0)>0 then isnull(SNQty,0) - 1 else 0 end
where InvoiceDetailID=@InvoiceDetailID
*/

delete dbo.IMSN
where SNID = @SNID

if  @SNStatus>=3 or @SNOuStockStatus>=1
begin
    update d
    set FramOutStockPlanQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=1 and SNCodeType=0),
        FanOutStockPlanQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=1 and SNCodeType=1),
        GlassOutStockPlanQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=1 and SNCodeType=2),
        WaistOutStockPlanQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=1 and SNCodeType=3),
        BoardOutStockPlanQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=1 and SNCodeType=4),
        FittingOutStockPlanQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=1 and SNCodeType=5),
        OtherOutStockPlanQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=1 and SNCodeType=6),

        FramOutStockFactQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=2 and SNCodeType=0),
        FanOutStockFactQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=2 and SNCodeType=1),
        GlassOutStockFactQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=2 and SNCodeType=2),
        WaistOutStockFactQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=2 and SNCodeType=3),
        BoardOutStockFactQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=2 and SNCodeType=4),
        FittingOutStockFactQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=2 and SNCodeType=5),
        OtherOutStockFactQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus>=2 and SNCodeType=6)
    from dbo.SMInvoiceDetail d
    where d.InvoiceDetailID =@InvoiceDetailID

    update d
    set InStockedFramSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=0 and n.InvoiceDetailID=@InvoiceDetailID),
        InStockedFanSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=1 and n.InvoiceDetailID=@InvoiceDetailID),
        InStockedGlassSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=2 and n.InvoiceDetailID=@InvoiceDetailID),
        InStockedWaistSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=3 and n.InvoiceDetailID=@InvoiceDetailID),
        InStockedBoardSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=4 and n.InvoiceDetailID=@InvoiceDetailID),
        InStockedFittingSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=5 and n.InvoiceDetailID=@InvoiceDetailID),
        InStockedOhterSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=6 and n.InvoiceDetailID=@InvoiceDetailID)
    from dbo.SMInvoiceDetailSN d
    where d.InvoiceDetailID =@InvoiceDetailID
end

";
            // Only SNID is bound; the other values the batch needs are looked up inside it from
            // the IMSN row.
            paras.Add(new TSDbParameter("SNID", SNID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);
        }


        /// <summary>
        /// Deletes the IMSN rows of one detail, but only when that detail joins to an
        /// SMInvoiceHeader through InvoiceNo; a detail without a header row keeps its serials. No
        /// counters are recomputed here.
        /// </summary>
        public void DeleteSNAndVerifyInOutStatus(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"



delete s
from dbo.IMSN s
    inner join dbo.SMInvoiceDetail sd on
        s.InvoiceDetailID = sd.InvoiceDetailID
    inner join dbo.SMInvoiceHeader sh on
        sh.InvoiceNo = sd.InvoiceNo
where sd.InvoiceDetailID = @InvoiceDetailID
";
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);


        }


        #region 打印次数更新


        /// <summary>
        /// Adds PrintCount to the serial's stored count, stamps the print time and user, and moves
        /// a serial with status 1 to 2; any other status is written back unchanged. Example: status
        /// 1 with count 0, printed once, gives count 1 and status 2, while a serial with status 3
        /// stays 3. A missing SNID updates no row.
        /// </summary>
        public void UpdatePrintCount(DALExecuteArgs args, t_BigID SNID, t_ID PrintCount)
        {


            t_nUser LoginName = new t_nUser(args.LoginName);
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }


            // The status is read first so the update can write either the promoted value or the
            // existing one in a single statement.
            strsql = @"
declare @SNCodeType         t_Status
declare @InvoiceDetailID    t_BigID
declare @SNStatus           t_Status 

select @SNStatus = isnull(SNStatus,0)
from dbo.IMSN
where SNID = @SNID

if @SNStatus = 1    --如果当前状态为未打印，则标识其为已打印状态
begin
    set @SNStatus = 2
end

update  dbo.IMSN
set PrintCount = isnull(PrintCount,0) + @PrintCount,
    PrintTime = getdate(),
    PrintBy = @PrintBy,
    SNStatus = @SNStatus
where SNID = @SNID


";
            paras.Add(new TSDbParameter("SNID", SNID));
            paras.Add(new TSDbParameter("PrintCount", PrintCount));
            // The database column is PrintBy, while the value comes from the login carried by
            // args.
            paras.Add(new TSDbParameter("PrintBy", LoginName));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);

        }


        /// <summary>
        /// Overwrites PrintCount and SNStatus with the given values, rather than adding to the
        /// count, for every serial of the given type on the detail, and stamps the print time and
        /// user.
        /// </summary>
        public void UpdatePrintCount(DALExecuteArgs args, t_ID SNCodeType, t_BigID InvoiceDetailID, t_ID SNStatus, t_ID PrintCount)
        {
            t_nUser LoginName = new t_nUser(args.LoginName);
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
update  dbo.IMSN 
set PrintCount = @PrintCount,
    PrintTime = getdate(),
    PrintBy = @PrintBy,
    SNStatus = @SNStatus
where SNCodeType = @SNCodeType and InvoiceDetailID = @InvoiceDetailID 
";
            paras.Add(new TSDbParameter("SNCodeType", SNCodeType));
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paras.Add(new TSDbParameter("PrintCount", PrintCount));
            paras.Add(new TSDbParameter("PrintBy", LoginName));
            paras.Add(new TSDbParameter("SNStatus", SNStatus));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, false);


        }

        /// <summary>
        /// Same absolute overwrite of print count, status, time and user as the overload above,
        /// applied to the serials whose SNCode equals the argument.
        /// </summary>
        public void UpdatePrintCount(DALExecuteArgs args, t_ID SNStatus, t_ID PrintCount, t_Code SNCode)
        {
            t_nUser LoginName = new t_nUser(args.LoginName);
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
update  dbo.IMSN 
set PrintCount = @PrintCount,
    PrintTime = getdate(),
    PrintBy = @PrintBy,
    SNStatus = @SNStatus
where  SNCode = @SNCode 
";
            paras.Add(new TSDbParameter("PrintCount", PrintCount));
            paras.Add(new TSDbParameter("PrintBy", LoginName));
            paras.Add(new TSDbParameter("SNStatus", SNStatus));
            paras.Add(new TSDbParameter("SNCode", SNCode));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, false);
        }
        #endregion

        #region InMSN
        /// <summary>
        /// Returns ItemNCodeID and InStockstatus for one invoice detail, or an empty table if the
        /// ID is unknown.
        /// </summary>
        public DataTable GetInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            strsql = @"select ItemNCodeID, InStockstatus  from dbo.SMInvoiceDetail where InvoiceDetailID = @InvoiceDetailID";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);
        }

        /// <summary>
        /// Returns each listed serial with all of its IMSN columns, all columns of its detail, and
        /// the location name. The left join keeps serials without a location, whose name is null.
        /// The inner join drops serials whose detail row is missing.
        /// </summary>
        public DataTable GetIMSN(DALExecuteArgs args, t_nDesc SNCodeStr)
        {

            TSDbParameterCollection paras = new TSDbParameterCollection();
            string strsql = string.Format(@"
select n.*,d.*,bn.NCodeName as ItemLocationName 
from dbo.IMSN n
    inner join dbo.SMINvoiceDetail d on
        d.InvoiceDetailID = n.InvoiceDetailID
    left outer join dbo.BDNCode bn on
        bn.NCodeItemID = n.ItemLocationID
where SNCode in ({0})", AddInParameters(paras, "SNCode", SNCodeStr.Value));

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);

        }

        /// <summary>
        /// Returns a summary for each listed serial: status, in-stock and outbound users and times,
        /// brand, location, item name and customer name. The inner joins to header, item base and
        /// customer leave out any serial for which one of those rows is missing.
        /// </summary>
        public DataTable GetIMSNByCode(DALExecuteArgs args, t_nDesc SNCodeStr)
        {

            TSDbParameterCollection paras = new TSDbParameterCollection();
            string strsql = string.Format(@"
select  n.SNCode,n.SNName,n.SNStatus,n.InStockBy,n.InStockTime,n.OutStockBy,n.OutStockTime,
        d.CustomBrand,bn.NCodeName as ItemLocationName,i.NCodeName as ItemNCodeName,
        c.NCodeName as CustomerNCodeName,n.SNOuStockStatus
from dbo.IMSN n
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = n.InvoiceDetailID
    inner join dbo.SMInvoiceHeader h on 
        h.InvoiceNo= d.InvoiceNo
    left outer join dbo.BDNCode bn on
        bn.NCodeItemID = n.ItemLocationID
    inner join dbo.MMItemBase i on
        i.NCodeItemID = d.ItemNCodeID
    inner join dbo.BDCustomer c on
        c.NCodeItemID = h.CustomerNCodeID
where SNCode in ({0})"
                   , AddInParameters(paras, "SNCode", SNCodeStr.Value));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);

        }


        /// <summary>
        /// Returns every serial of one detail with the detail's CustomBrand attached; an unknown ID
        /// gives an empty table.
        /// </summary>
        public DataTable GetIMSNByDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {

            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
select n.*,d.CustomBrand 
from dbo.IMSN n
    inner join dbo.SMInvoiceDetail d on
        n.InvoiceDetailID = d.InvoiceDetailID
where n.InvoiceDetailID =@InvoiceDetailID";
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);

        }

        /// <summary>
        /// Returns the IMSN columns of every serial whose detail belongs to the given InvoiceNo.
        /// </summary>
        public DataTable GetIMSNByInvoiceNo(DALExecuteArgs args, t_BigID InvoiceNo)
        {

            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
select n.*
from dbo.IMSN n
    inner join dbo.SMInvoiceDetail d on
        n.InvoiceDetailID = d.InvoiceDetailID
where d.InvoiceNo =@InvoiceNo";
            paras.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);

        }

        #endregion


        #region 发货相关

        /// <summary>
        /// Moves one serial from planned (SNOuStockStatus 1) to shipped (2) and records the user,
        /// time and driver. IsSuccess is 1 only when the old outbound status was 1. A serial at 0,
        /// 2 or 3 is left untouched and reports 0, and so does an unknown code, whose variable
        /// stays NULL and fails the test.
        /// </summary>
        public void SynchroOutStockFact(DALExecuteArgs args, t_Code SNCode, out t_Bool IsSuccess, t_BigID OutStockDriverID)
        {
            t_nUser LoginName = new t_nUser(args.LoginName);
            IsSuccess = default(t_Bool);
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
declare @SNStatus_old           t_Status 
declare @SNOuStockStatus_old    t_Status

select @SNStatus_old = SNStatus, @SNOuStockStatus_old = isnull(SNOuStockStatus,0)
from dbo.IMSN
where SNCode = @SNCode

if @SNOuStockStatus_old = 1
begin
    update dbo.IMSN
    set SNOuStockStatus = 2,--实际已发货
        OutStockBy = @LoginName,
        OutStockTime = getdate(),
        OutStockDriverID=@OutStockDriverID
    where SNCode = @SNCode

    set @IsSuccess = 1
end
else
begin
    set @IsSuccess = 0
end


";
            paras.Add(new TSDbParameter("SNCode", SNCode));
            // IsSuccess is the output parameter that the batch sets on both branches and that is
            // read back after execution.
            paras.Add(new TSDbParameter("IsSuccess", IsSuccess, true));
            paras.Add(new TSDbParameter("LoginName", LoginName));
            paras.Add(new TSDbParameter("OutStockDriverID", OutStockDriverID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);

            // This conversion is the only place the out argument receives the batch's verdict; the
            // default assigned earlier only satisfies the out rule.
            IsSuccess = new t_Bool(Convert.ToByte(paras["IsSuccess"].Value));

        }

        /// <summary>
        /// 不计划发货
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SNCode"></param>
        public void UnOutStockPlanBySNCode(DALExecuteArgs args, t_nDesc SNCode)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
update  dbo.IMSN
set SNStatus = case when SNStatus>3 then 3 else SNStatus end,
    SNOuStockStatus = 0
where SNCode = @SNCode
";
            paras.Add(new TSDbParameter("SNCode", SNCode));

            t_nUser loginName = new t_nUser(args.LoginName);
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);

        }

        /// <summary>
        /// 不实际发货
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SNCode"></param>
        public void UnOutStockFactBySNCode(DALExecuteArgs args, t_nDesc SNCode)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }


            strsql = @"
update  dbo.IMSN
set SNStatus = case when SNStatus>3 then 3 else SNStatus end,
    SNOuStockStatus = 1
where SNCode = @SNCode

";
            paras.Add(new TSDbParameter("SNCode", SNCode));

            t_nUser loginName = new t_nUser(args.LoginName);
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);

        }


        /// <summary>
        /// 修改主表发货状态
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        public void ModifySMInvoiceUnOutStockStatus(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            // Because every count reads the same snapshot, all the updates agree. Example: type-0
            // serials with statuses 1, 2 and 3 give FramOutStockPlanQty 3 and FramOutStockFactQty
            // 2, and add 1 to the OutStockedQty total.
            strsql = @"
declare @OutStockSN table
(
    SNOuStockStatus int,
    SNCodeType      int
)

insert  @OutStockSN(SNOuStockStatus, SNCodeType)
select SNOuStockStatus, SNCodeType
from dbo.IMSN
where InvoiceDetailID =@InvoiceDetailID and SNOuStockStatus>=1

update d
set FramOutStockPlanQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=1 and SNCodeType=0),
    FanOutStockPlanQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=1 and SNCodeType=1),
    GlassOutStockPlanQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=1 and SNCodeType=2),
    WaistOutStockPlanQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=1 and SNCodeType=3),
    BoardOutStockPlanQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=1 and SNCodeType=4),
    FittingOutStockPlanQty = (select count(1) from @OutStockSN where SNOuStockStatus>=1 and SNCodeType=5),
    OtherOutStockPlanQty = (select count(1) from @OutStockSN  where SNOuStockStatus>=1 and SNCodeType=6),
    FramOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=0),
    FanOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=1),
    GlassOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=2),
    WaistOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=3),
    BoardOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=4),
    FittingOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=5),
    OtherOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=6)
from dbo.SMInvoiceDetail d
where d.InvoiceDetailID =@InvoiceDetailID

update  d
set OutStockedQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=3)
from dbo.SMInvoiceDetail d
where d.InvoiceDetailID =@InvoiceDetailID
";



            paras.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);
        }
        #endregion


        #region 入库相关

        /// <summary>
        /// Records the stock-in of one serial that is not yet in stock (SNStatus 2 or below). It
        /// writes the given SNStatus, the user, the time and the location, sets InStockType to 2
        /// for automatic and 1 for manual, and adds one to PrintCount. IsSuccess is 0 when the
        /// serial is already at 3 or more, or when the code is unknown, because the NULL old status
        /// fails the &lt;= test.
        /// </summary>
        public void SynchroInStock(DALExecuteArgs args, t_Bool IsAutoInStock, t_Code SNCode, t_BigID ItemLocationID, t_Status SNStatus, out t_Bool IsSuccess, t_Status SNOuStockStatus)
        {
            t_nUser LoginName = new t_nUser(args.LoginName);
            IsSuccess = default(t_Bool);
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            // SNOuStockStatus is replaced only when the argument reaches the server as non-null;
            // otherwise the row keeps its current outbound status.
            strsql = @"
declare @SNStatus_old           t_Status 
select @SNStatus_old = SNStatus
from dbo.IMSN
where SNCode = @SNCode

if @SNStatus_old <= 2
begin
    update dbo.IMSN
    set SNStatus = @SNStatus,
        InStockBy = @LoginName,
        InStockTime = getdate(),
        ItemLocationID = @ItemLocationID,
        SNOuStockStatus = case when @SNOuStockStatus is null then SNOuStockStatus else @SNOuStockStatus end,
        InStockType = (case when @IsAutoInStock = 1 then 2 else 1 end), --1手工入库   2自动入库
        PrintCount = PrintCount + 1
    where SNCode = @SNCode

    set @IsSuccess = 1
end
else
begin
    set @IsSuccess = 0
end
";
            paras.Add(new TSDbParameter("SNCode", SNCode));
            paras.Add(new TSDbParameter("IsSuccess", IsSuccess, true));
            paras.Add(new TSDbParameter("ItemLocationID", ItemLocationID));
            paras.Add(new TSDbParameter("LoginName", LoginName));
            paras.Add(new TSDbParameter("SNStatus", SNStatus));
            paras.Add(new TSDbParameter("SNOuStockStatus", SNOuStockStatus));
            paras.Add(new TSDbParameter("IsAutoInStock", IsAutoInStock));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);
            IsSuccess = new t_Bool(Convert.ToByte(paras["IsSuccess"].Value));
        }


        /// <summary>
        /// 刷新表头状态
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        public void ModifySMInvoiceInStockStatus(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
update d
set InStockedFramSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=0 and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockedFanSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=1 and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockedGlassSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=2 and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockedWaistSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=3 and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockedBoardSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=4 and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockedFittingSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=5 and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockedOhterSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=6 and n.InvoiceDetailID=d.InvoiceDetailID)
from dbo.SMInvoiceDetailSN d
where d.InvoiceDetailID = @InvoiceDetailID

update d
set InStockedQty = (select count(1) from IMSN n where SNStatus>=3  and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockTime = getdate(),
    InStockBy = @LoginName
from  dbo.SMInvoiceDetail d
where d.InvoiceDetailID = @InvoiceDetailID

";
            paras.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);
        }


        /// <summary>
        /// Returns one row per in-stock serial of the detail, holding only its type, so callers can
        /// count serials per type.
        /// </summary>
        public DataTable GetInStockStatusSN(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            strsql = @"
select SNCodeType
from IMSN
where InvoiceDetailID = @InvoiceDetailID and SNStatus>=3
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);
        }

        /// <summary>
        /// 不入库
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SNCode"></param>
        public void UnInStockBySNCode(DALExecuteArgs args, t_nDesc SNCode)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
update  dbo.IMSN
set SNStatus = 2,
    InStockBy = '',
    InStockTime = null,
    ItemLocationID = null,
    SNOuStockStatus=0,
    OutStockTime = null,
    OutStockBy = '',
    InStockType = 0,
    OutStockDriverID=null
where SNCode = @SNCode
";
            paras.Add(new TSDbParameter("SNCode", SNCode));

            t_nUser loginName = new t_nUser(args.LoginName);
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);

        }

        /// <summary>
        /// 撤销入库，刷新表头状态
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        public void ModifySMInvoiceUnInStockStatus(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
update d
set InStockedFramSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=0 and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockedFanSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=1 and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockedGlassSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=2 and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockedWaistSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=3 and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockedBoardSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=4 and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockedFittingSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=5 and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockedOhterSNQty = (select count(1) from IMSN n where SNStatus>=3 and SNCodeType=6 and n.InvoiceDetailID=d.InvoiceDetailID)
from dbo.SMInvoiceDetailSN d
where d.InvoiceDetailID = @InvoiceDetailID

update d
set InStockedQty = (select count(1) from IMSN n where SNStatus>=3  and n.InvoiceDetailID=d.InvoiceDetailID),
    InStockTime = (select top 1 InStockTime from IMSN n where SNStatus>=3 and n.InvoiceDetailID=d.InvoiceDetailID order by InStockTime desc)
from  dbo.SMInvoiceDetail d
where d.InvoiceDetailID = @InvoiceDetailID

";
            paras.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);
        }

        #endregion


        #region 计划发货相关


        /// <summary>
        /// Moves one serial from no plan (SNOuStockStatus 0 or null) to planned (1) and records the
        /// plan time and user. IsSuccess is 1 only in that case. A serial already planned or beyond
        /// reports 0, and so does an unknown code, because the select leaves the variable NULL.
        /// </summary>
        public void SynchroOutStockPlan(DALExecuteArgs args, t_Code SNCode, t_DTSmall OutStockPlanTime, out t_Bool IsSuccess)
        {
            IsSuccess = default(t_Bool);
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
declare @SNStatus_old           t_Status 
declare @SNOuStockStatus_old    t_Status

select @SNStatus_old = SNStatus, @SNOuStockStatus_old = isnull(SNOuStockStatus,0)
from dbo.IMSN
where SNCode = @SNCode

if @SNOuStockStatus_old = 0
begin
    update dbo.IMSN
    set SNOuStockStatus = 1,
        OutStockPlanTime = @OutStockPlanTime,
        OutStockPlanBy = @LoginName
    where SNCode = @SNCode

    set @IsSuccess = 1
end
else
begin
    set @IsSuccess = 0
end


";
            paras.Add(new TSDbParameter("SNCode", SNCode));
            paras.Add(new TSDbParameter("IsSuccess", IsSuccess, true));
            paras.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            paras.Add(new TSDbParameter("OutStockPlanTime", OutStockPlanTime));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);
            IsSuccess = new t_Bool(Convert.ToByte(paras["IsSuccess"].Value));
        }


        /// <summary>
        /// Recounts the planned serials (SNOuStockStatus 1 or more) per type on SMInvoiceDetail and
        /// writes the given OutStockPlanTime on the detail, whether or not any serial is planned.
        /// </summary>
        public void ModifySMInvoiceOutStockPlanStatus(DALExecuteArgs args, t_BigID InvoiceDetailID, t_DTSmall OutStockPlanTime)
        {

            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
update d
set FramOutStockPlanQty = (select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=0 and n.InvoiceDetailID=d.InvoiceDetailID),
    FanOutStockPlanQty = (select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=1 and n.InvoiceDetailID=d.InvoiceDetailID),
    GlassOutStockPlanQty =(select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=2 and n.InvoiceDetailID=d.InvoiceDetailID),
    WaistOutStockPlanQty =(select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=3 and n.InvoiceDetailID=d.InvoiceDetailID),
    BoardOutStockPlanQty = (select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=4 and n.InvoiceDetailID=d.InvoiceDetailID),
    FittingOutStockPlanQty =(select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=5 and n.InvoiceDetailID=d.InvoiceDetailID),
    OtherOutStockPlanQty = (select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=6 and n.InvoiceDetailID=d.InvoiceDetailID),
    OutStockPlanTime = @OutStockPlanTime
from dbo.SMInvoiceDetail d
where d.InvoiceDetailID = @InvoiceDetailID

";


            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paras.Add(new TSDbParameter("OutStockPlanTime", OutStockPlanTime));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);

        }



        /// <summary>
        /// Returns the type of each serial of the detail that is planned or further along, so
        /// callers can count serials per type.
        /// </summary>
        public DataTable GetOutStockPlanStatusSN(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            strsql = @"
select SNCodeType
from IMSN
where InvoiceDetailID = @InvoiceDetailID and SNOuStockStatus>=1
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);
        }

        #endregion

        #region 确认发货相关

        /// <summary>
        /// Recounts both the shipped (&gt;=2) and planned (&gt;=1) totals per type directly from
        /// IMSN and records the caller as OutStockBy. A second statement then sets OutStockTime
        /// from the detail's OutStockStatus, which this batch only reads: a value of 0 or null
        /// clears the time, and any other value sets it to now.
        /// </summary>
        public void ModifySMInvoiceOutStockFactStatus(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {

            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
update d
set FramOutStockFactQty =(select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=0 and n.InvoiceDetailID=d.InvoiceDetailID),
    FanOutStockFactQty = (select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=1 and n.InvoiceDetailID=d.InvoiceDetailID),
    GlassOutStockFactQty = (select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=2 and n.InvoiceDetailID=d.InvoiceDetailID),
    WaistOutStockFactQty = (select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=3 and n.InvoiceDetailID=d.InvoiceDetailID),
    BoardOutStockFactQty = (select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=4 and n.InvoiceDetailID=d.InvoiceDetailID),
    FittingOutStockFactQty = (select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=5 and n.InvoiceDetailID=d.InvoiceDetailID),
    OtherOutStockFactQty = (select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=6 and n.InvoiceDetailID=d.InvoiceDetailID),

    FramOutStockPlanQty = (select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=0 and n.InvoiceDetailID=d.InvoiceDetailID),
    FanOutStockPlanQty = (select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=1 and n.InvoiceDetailID=d.InvoiceDetailID),
    GlassOutStockPlanQty =(select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=2 and n.InvoiceDetailID=d.InvoiceDetailID),
    WaistOutStockPlanQty =(select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=3 and n.InvoiceDetailID=d.InvoiceDetailID),
    BoardOutStockPlanQty = (select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=4 and n.InvoiceDetailID=d.InvoiceDetailID),
    FittingOutStockPlanQty =(select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=5 and n.InvoiceDetailID=d.InvoiceDetailID),
    OtherOutStockPlanQty = (select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=6 and n.InvoiceDetailID=d.InvoiceDetailID),
    OutStockBy = @LoginName
from dbo.SMInvoiceDetail d
where d.InvoiceDetailID =@InvoiceDetailID

update d
set OutStockTime = case when isnull(OutStockStatus,0)=0 then null else getdate() end
from dbo.SMInvoiceDetail d
where d.InvoiceDetailID =@InvoiceDetailID
";
            paras.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);

        }


        /// <summary>
        /// Returns the type of each serial of the detail whose outbound status is shipped or
        /// affirmed.
        /// </summary>
        public DataTable GetOutStockFactStatusSN(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            strsql = @"
select SNCodeType
from IMSN
where InvoiceDetailID = @InvoiceDetailID and SNOuStockStatus>=2
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);
        }



        /// <summary>
        /// Confirms the shipment of one serial: from SNOuStockStatus 2 it moves to 3 and SNStatus
        /// becomes 4. IsSuccess is 1 only from status 2. Any other outbound status, or an unknown
        /// code, reports 0 and changes nothing.
        /// </summary>
        public void SynchroOutStockAffirm(DALExecuteArgs args, t_Code SNCode, out t_Bool IsSuccess)
        {
            t_nUser LoginName = new t_nUser(args.LoginName);
            IsSuccess = default(t_Bool);
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
declare @SNStatus_old           t_Status 
declare @SNOuStockStatus_old    t_Status

select @SNStatus_old = SNStatus, @SNOuStockStatus_old = isnull(SNOuStockStatus,0)
from dbo.IMSN
where SNCode = @SNCode

if @SNOuStockStatus_old =2
begin
    update dbo.IMSN
    set SNStatus = 4,    --确认已发货
        SNOuStockStatus = 3
    where SNCode = @SNCode

    set @IsSuccess = 1
end
else
begin
    set @IsSuccess = 0
end


";
            paras.Add(new TSDbParameter("LoginName", LoginName));
            paras.Add(new TSDbParameter("SNCode", SNCode));
            paras.Add(new TSDbParameter("IsSuccess", IsSuccess, true));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);
            IsSuccess = new t_Bool(Convert.ToByte(paras["IsSuccess"].Value));
        }



        /// <summary>
        /// Recounts shipped and planned totals per type and the affirmed total OutStockedQty from
        /// one snapshot of the detail's outbound serials, then sets OutStockTime from
        /// OutStockStatus as ModifySMInvoiceOutStockFactStatus does. The snapshot keeps the
        /// per-type counts and the total consistent with each other.
        /// </summary>
        public void ModifySMInvoiceOutStockAffirmStatus(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {

            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
declare @OutStockSN table
(
    SNOuStockStatus int,
    SNCodeType      int
)

insert  @OutStockSN(SNOuStockStatus, SNCodeType)
select SNOuStockStatus, SNCodeType
from dbo.IMSN
where InvoiceDetailID =@InvoiceDetailID and SNOuStockStatus>=1

update d
set FramOutStockFactQty =(select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=0),
    FanOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=1),
    GlassOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=2),
    WaistOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=3),
    BoardOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=4),
    FittingOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=5),
    OtherOutStockFactQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=2 and SNCodeType=6),

    FramOutStockPlanQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=1 and SNCodeType=0),
    FanOutStockPlanQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=1 and SNCodeType=1),
    GlassOutStockPlanQty =(select count(1) from @OutStockSN n where SNOuStockStatus>=1 and SNCodeType=2),
    WaistOutStockPlanQty =(select count(1) from @OutStockSN n where SNOuStockStatus>=1 and SNCodeType=3),
    BoardOutStockPlanQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=1 and SNCodeType=4),
    FittingOutStockPlanQty =(select count(1) from @OutStockSN n where SNOuStockStatus>=1 and SNCodeType=5),
    OtherOutStockPlanQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=1 and SNCodeType=6)
from dbo.SMInvoiceDetail d
where d.InvoiceDetailID =@InvoiceDetailID

update  d
set OutStockedQty = (select count(1) from @OutStockSN n where SNOuStockStatus>=3)
from dbo.SMInvoiceDetail d
where d.InvoiceDetailID =@InvoiceDetailID

update d
set OutStockTime = case when isnull(OutStockStatus,0)=0 then null else getdate() end
from dbo.SMInvoiceDetail d
where d.InvoiceDetailID =@InvoiceDetailID

/*
update d
set OutStockedQty = (select count(1) from imsn n where n.InvoiceDetailID = d.InvoiceDetailID and SNOuStockStatus=3),

    FramOutStockFactQty =(select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=0 and n.InvoiceDetailID=d.InvoiceDetailID),
    FanOutStockFactQty = (select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=1 and n.InvoiceDetailID=d.InvoiceDetailID),
    GlassOutStockFactQty = (select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=2 and n.InvoiceDetailID=d.InvoiceDetailID),
    WaistOutStockFactQty = (select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=3 and n.InvoiceDetailID=d.InvoiceDetailID),
    BoardOutStockFactQty = (select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=4 and n.InvoiceDetailID=d.InvoiceDetailID),
    FittingOutStockFactQty = (select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=5 and n.InvoiceDetailID=d.InvoiceDetailID),
    OtherOutStockFactQty = (select count(1) from IMSN n where SNOuStockStatus>=2 and SNCodeType=6 and n.InvoiceDetailID=d.InvoiceDetailID),

    FramOutStockPlanQty = (select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=0 and n.InvoiceDetailID=d.InvoiceDetailID),
    FanOutStockPlanQty = (select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=1 and n.InvoiceDetailID=d.InvoiceDetailID),
    GlassOutStockPlanQty =(select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=2 and n.InvoiceDetailID=d.InvoiceDetailID),
    WaistOutStockPlanQty =(select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=3 and n.InvoiceDetailID=d.InvoiceDetailID),
    BoardOutStockPlanQty = (select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=4 and n.InvoiceDetailID=d.InvoiceDetailID),
    FittingOutStockPlanQty =(select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=5 and n.InvoiceDetailID=d.InvoiceDetailID),
    OtherOutStockPlanQty = (select count(1) from IMSN n where SNOuStockStatus>=1 and SNCodeType=6 and n.InvoiceDetailID=d.InvoiceDetailID)
from dbo.SMInvoiceDetail d
where d.InvoiceDetailID =@InvoiceDetailID*/

";
            paras.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);

        }

        /// <summary>
        /// Returns the type of each serial of the detail whose outbound status is affirmed (3 or
        /// more).
        /// </summary>
        public DataTable GetOutStockAffirmStatusSN(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            strsql = @"
select SNCodeType
from IMSN
where InvoiceDetailID = @InvoiceDetailID and SNOuStockStatus>=3
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);
        }

        /// <summary>
        /// 撤销出库
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SNCode"></param>
        public void UnOutStockBySNCode(DALExecuteArgs args, t_nDesc SNCode)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
    update dbo.IMSN
    set SNOuStockStatus = 0,--实际已发货
        OutStockBy = '',
        OutStockTime = null,
        OutStockDriverID=null,
        SNStatus = case when SNStatus>=3 and InStockTime is not null then 3 else 2 end
    where SNCode = @SNCode
";
            paras.Add(new TSDbParameter("SNCode", SNCode));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);

        }
        #endregion

        #region SN序列号
        /// <summary>
        /// Returns true when at least one serial exists for the detail; only the row count of the
        /// query is used.
        /// </summary>
        public bool VerifyIsGenSNCode(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            paras.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            strsql = @"
select 1
from dbo.IMSN n
where InvoiceDetailID =@InvoiceDetailID";

            if (((DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras)).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the listed serials that are not yet in stock (SNStatus below 3); an empty list
        /// binds as "in (null)" and returns no rows.
        /// </summary>
        public DataTable GetOutStockUnInStock(DALExecuteArgs args, t_nDesc SNCodes)
        {

            TSDbParameterCollection paras = new TSDbParameterCollection();
            string strsql = string.Format(@"
select *
from dbo.IMSN n
where SNStatus<3  and SNCode in ({0})", AddInParameters(paras, "SNCode", SNCodes.Value));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);

        }

        /// <summary>
        /// Returns a row when the serial is in stock, was stocked in automatically (InStockType 2),
        /// and is not yet shipped (outbound status below 2). Callers judge the result by whether
        /// the table has rows.
        /// </summary>
        public DataTable GetUnOutStockInStock(DALExecuteArgs args, t_nDesc SNCode)
        {

            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
select 1
from dbo.IMSN n
where SNStatus>=3 and SNOuStockStatus<2 and InStockType = 2 and SNCode=@SNCode";
            paras.Add(new TSDbParameter("SNCode", SNCode));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);

        }
        #endregion

        #region 数据库同步
        
        /// <summary>
        /// Appends one row to IMSNSyncLog with the caller, the server time, the data file name and
        /// path, and the four quantities; IMSN itself is not read or changed.
        /// </summary>
        public void BackUpData(DALExecuteArgs args, t_nDesc DataFileName, t_nDesc DataFilePath
                                , t_ID NeedInStockQty, t_ID NeedOutStockQty
                                , t_ID FactInStockedQty, t_ID FactOutStockedQty)
        {
            
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
    insert into dbo.IMSNSyncLog(LoginName, SyncTime, DataFileName, DataFilePath, NeedInStockQty, NeedOutStockQty, FactInStockedQty, FactOutStockedQty)
    values(@LoginName, getdate(), @DataFileName, @DataFilePath, @NeedInStockQty, @NeedOutStockQty, @FactInStockedQty, @FactOutStockedQty)
";
            paras.Add(new TSDbParameter("NeedInStockQty", NeedInStockQty));
            paras.Add(new TSDbParameter("NeedOutStockQty", NeedOutStockQty));
            paras.Add(new TSDbParameter("FactInStockedQty", FactInStockedQty));
            paras.Add(new TSDbParameter("FactOutStockedQty", FactOutStockedQty));
            paras.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            paras.Add(new TSDbParameter("DataFileName", DataFileName));
            paras.Add(new TSDbParameter("DataFilePath", DataFilePath));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strsql, paras, true);
        }
        


        /// <summary>
        /// Returns the serials whose CLableID column equals the given code.
        /// </summary>
        public DataTable GetChildSN(DALExecuteArgs args, t_nDesc SNCode)
        {

            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            strsql = @"
select *
from dbo.IMSN n
where CLableID=@SNCode";

            paras.Add(new TSDbParameter("SNCode", SNCode));

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);
        }

        #endregion


        /// <summary>
        /// Returns the serials with exactly the given status and exactly the given print count,
        /// with the brand of their detail.
        /// </summary>
        public DataTable VerifyCheckSNCodePrint(DALExecuteArgs args, t_BigID SNStatus, t_ID PrintCount)
        {

            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            paras.Add(new TSDbParameter("SNStatus", SNStatus));
            paras.Add(new TSDbParameter("PrintCount", PrintCount));

            strsql = @"
select n.SNID,n.SNCode,n.SNName,n.SNStatus,n.PrintCount,d.CustomBrand 
from dbo.IMSN n
    inner join dbo.SMInvoiceDetail d on
        n.InvoiceDetailID = d.InvoiceDetailID
where n.SNStatus = @SNStatus and n.PrintCount = @PrintCount";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);
        }

        public DataTable GetConfigValue(DALExecuteArgs args, t_nDesc CPLB, t_nDesc CPMC, t_Formula ReportSQL)
        {
            TSDbParameterCollection paras = null;
            string strsql;
            if (true)
            {
                paras = new TSDbParameterCollection();
            }
            paras.Add(new TSDbParameter("CPLB", CPLB));
            paras.Add(new TSDbParameter("CPMC", CPMC));
            paras.Add(new TSDbParameter("ReportSQL", ReportSQL));

            // The expression text becomes part of the command itself, so it must be something that
            // fits inside parentheses in a select list, such as a scalar subquery returning at
            // most one value.
            strsql = "select (" + ReportSQL.Value + ") as ReportName ";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);
        }

        /// <summary>
        /// Returns the SNCode and the outbound header's BillCoding for each listed serial linked to
        /// an outbound-stock detail. A serial linked to several outbound details yields several
        /// rows, and a serial with no link is left out.
        /// </summary>
        public DataTable GetInvoiceOutStockDetailSN(DALExecuteArgs args, t_nDesc SNCodeStr)
        {



            TSDbParameterCollection paras = new TSDbParameterCollection();
            string strsql = string.Format(@"
select  sn.SNCode, h.BillCoding
from dbo.IMSN sn
    inner join dbo.SMINvoiceOutStockDetailSN dsn on
        dsn.SNID = sn.SNID
    inner join dbo.SMInvoiceOutStockDetail d on
        dsn.OutStockDetailID = d.OutStockDetailID
    inner join dbo.SMInvoiceOutStockHeader h on
        h.OutStockHeaderNo = d.OutStockHeaderNo
where sn.SNCode in ({0})"
                    , AddInParameters(paras, "SNCode", SNCodeStr.Value));

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strsql, paras);

        }

        #endregion

        /// <summary>
        /// 将逗号分隔的值列表转为参数并返回参数占位符列表
        /// </summary>
        private static string AddInParameters(TSDbParameterCollection paras, string prefix, string valueList)
        {
            // Splits the list on commas, trims each item, strips one pair of surrounding single
            // quotes and turns doubled quotes back into single ones. Each item becomes a t_nDesc
            // parameter named prefix plus its position. Example: "'A01', 'B''2'" with prefix
            // SNCode binds @SNCode0 to A01 and @SNCode1 to B'2, and returns "@SNCode0,@SNCode1".
            List<string> names = new List<string>();
            if (!string.IsNullOrEmpty(valueList))
            {
                // The split does not respect quotes, so a comma inside a quoted value splits the
                // item. Empty entries such as the middle of "A,,B" still produce a parameter
                // holding an empty value.
                string[] items = valueList.Split(',');
                for (int i = 0; i < items.Length; i++)
                {
                    string item = items[i].Trim();
                    // The length check stops a lone quote character from being treated as a quoted
                    // pair, which would make Substring's length negative.
                    if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                    {
                        item = item.Substring(1, item.Length - 2).Replace("''", "'");
                    }
                    // The index comes from the item's position, so names stay unique within one
                    // call; two calls with the same prefix on one collection would repeat names.
                    string name = prefix + i;
                    paras.Add(new TSDbParameter(name, new t_nDesc(item)));
                    names.Add("@" + name);
                }
            }
            // With no items the method returns "null", so callers' "in ({0})" becomes "in (null)",
            // which is valid SQL that matches no row, instead of an empty "in ()" that would not
            // parse.
            return names.Count > 0 ? string.Join(",", names.ToArray()) : "null";
        }
    }
}

/*
 * Reads BOM header parameter values and the parameter template, and updates or copies invoice
 * detail rows and their child rows in SQL Server. Most public methods build T-SQL text and a
 * TSDbParameterCollection, then hand both to DBWorkFactory.GetDbWork() with the caller's
 * DALExecuteArgs. Values are passed as named parameters wherever SQL allows it. Two private
 * helpers shape the only text spliced into SQL: an ID list for an IN clause and a column name. The
 * copy methods read child rows keyed by OldInvoiceDetailID and insert them under InvoiceDetailID.
 */
using System;
using System.Data;
using System.Text;
using ZENROVIO.DBWork;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLSM
{
    public partial class DALSMInvoiceDetail
        :IDALSMInvoiceDetail
    {
        /// <summary>
        /// Returns the parameter values of one or more BOM headers, each with its parameter name,
        /// as a DataTable. The inner joins keep a value only when its parameter is also configured
        /// for the door header of that BOM header. Rows come sorted by header, then by editor row
        /// and column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetMMBOMHeaderParmValueByBOM(DALExecuteArgs args, t_nDesc BOMHeaderIDStr)
        {
            // An empty value is replaced on the passed object itself, so the caller also sees "0"
            // afterwards.
            if (BOMHeaderIDStr.Value == "")
            {
                BOMHeaderIDStr.Value = "0";
            }
            // The comma-separated IDs go through ToSafeIDList and are spliced into the IN clause,
            // because a parameter cannot stand for a list.
            string sSql = @"
				select v.*,p.BOMParmName
				from dbo.MMBOMHeaderParmValue v
                    inner join dbo.MMBOMDoorParm p on
                        v.BOMDoorParmID = p.BOMDoorParmID
                    inner join dbo.MMBOMHeader h on
                        h.BOMHeaderID = v.BOMHeaderID
                    inner join dbo.MMBOMDoorHeaderParm mp on
                        mp.BOMDoorParmID = v.BOMDoorParmID and
                        mp.BOMDoorHeaderID = h.BOMDoorHeaderID
                where v.BOMHeaderID in (" + ToSafeIDList(BOMHeaderIDStr.Value.ToString()) + @") 
                order by v.BOMHeaderID asc,mp.EditorRow asc,mp.EditorColumn asc";

            return DBWorkFactory.GetDbWork().ExecuteTSDataTable(args, sSql);
        }

        /// <summary>
        /// Rebuilds a comma-separated list from only the parts that parse as a long, so nothing
        /// else can reach the SQL text. For example, " 12, '7' ,x" gives "12,7". A null or
        /// all-invalid input gives "0", so the IN clause is never empty.
        /// </summary>
        private static string ToSafeIDList(string idList)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string part in (idList ?? "").Split(','))
            {
                long id;
                // Whitespace is trimmed, then single quotes, then whitespace again, so " ' 7 ' "
                // becomes "7". Values that overflow a long, or are not numbers, fail TryParse and
                // are dropped.
                if (long.TryParse(part.Trim().Trim('\'').Trim(), out id))
                {
                    // A comma is added only before the second and later IDs, so there is no
                    // leading or trailing comma.
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(id);
                }
            }
            return sb.Length > 0 ? sb.ToString() : "0";
        }

        /// <summary>
        /// Wraps a name as a bracket-delimited T-SQL identifier and doubles any closing bracket, so
        /// "a]b" becomes "[a]]b]" and cannot end the identifier early. Null becomes "[]".
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Returns the trimmed ParmTemplate text from the first row of MMBOMDoorParmTemplate, or ""
        /// when the query returns no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetParmTemplate(DALExecuteArgs args)
        {
            string sSql = "";
            // The query text is set only when LG.g returns true for this key. Otherwise sSql stays
            // "" when it is executed.
            var dt = false
                || DALFactory.DALFactoryUtility.LG.g("Y0211142015")
                ;
            if (dt)
            {
                sSql = @"
				select *
				from dbo.MMBOMDoorParmTemplate
";
            }
            DataTable dtRV = DBWorkFactory.GetDbWork().ExecuteTSDataTable(args, sSql);

            if (dtRV.Rows.Count > 0)
            {
                // Only the first row is read. TrimEnd removes trailing blanks, such as the padding
                // in a fixed-length column.
                return dtRV.Rows[0]["ParmTemplate"].ToString().TrimEnd();
            }

            return "";
        }
        
        /// <summary>
        /// Sets an invoice detail's modify status, and the link to the modifying bill detail
        /// depends on the status value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeModifyStatus(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Status DetailModifyStatus, t_BigID CurrentModifyBillDetailID)
        {
            // Status 0 clears CurrentModifyBillDetailID. Status 1 stores the new ID but keeps the
            // old one when the parameter is SQL NULL, through isnull. Any other status changes
            // only DetailModifyStatus.
            string sSql = @"
if @DetailModifyStatus = 0
begin
    update dbo.SMInvoiceDetail
	set	DetailModifyStatus = @DetailModifyStatus,
        CurrentModifyBillDetailID = null
	where InvoiceDetailID = @InvoiceDetailID
end
else if @DetailModifyStatus = 1
begin
    update dbo.SMInvoiceDetail
	set	DetailModifyStatus = @DetailModifyStatus,
        CurrentModifyBillDetailID = isnull(@CurrentModifyBillDetailID,CurrentModifyBillDetailID)
	where InvoiceDetailID = @InvoiceDetailID
end
else
begin
    update dbo.SMInvoiceDetail
	set	DetailModifyStatus = @DetailModifyStatus
	where InvoiceDetailID = @InvoiceDetailID
end
";
            TSDbParameterCollection spParms = new TSDbParameterCollection();
            spParms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            spParms.Add(new TSDbParameter("DetailModifyStatus", DetailModifyStatus));
            spParms.Add(new TSDbParameter("CurrentModifyBillDetailID", CurrentModifyBillDetailID));
            DBWorkFactory.GetDbWork().ExecuteNonQuery(args, CommandType.Text, sSql, spParms, true);
        }
        
        /// <summary>
        /// Marks a detail closed and records who closed it, when and why. The adjustment amount is
        /// added to all four total columns, and DetailUnClose later subtracts it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetailClose(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc CloseReason, t_nUser ClosedBy, t_Amount CloseAdjustAmount)
        {
            TSDbParameterCollection spParms = null;
            string sSql = null;
            if (true)
            {
                spParms = new TSDbParameterCollection();
                spParms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
                spParms.Add(new TSDbParameter("CloseReason", CloseReason));
                spParms.Add(new TSDbParameter("ClosedBy", ClosedBy));
                // In SQL, adding NULL makes the result NULL. A null adjustment would therefore
                // wipe every total below, which is why the amount passes through IsNullToZero
                // before the parameter is built.
                CloseAdjustAmount.IsNullToZero();
                spParms.Add(new TSDbParameter("CloseAdjustAmount", CloseAdjustAmount));
            }
            if (true)
            {
                // Example: TotalAmount 100 with CloseAdjustAmount 5 becomes 105. The same 5 is
                // stored in CloseAdjustAmount so the reopen can remove it. A NULL total counts as
                // 0 through isnull.
                sSql = @"
                update dbo.SMInvoiceDetail
                set IsClosed = 1,
                    CloseReason = @CloseReason,
                    ClosedBy = @ClosedBy,
                    ClosedTime = getdate(),
                    CloseAdjustAmount = @CloseAdjustAmount,
                    TotalAmount = isnull(TotalAmount,0) + @CloseAdjustAmount,
                    TotalAmountReal = isnull(TotalAmountReal,0) + @CloseAdjustAmount,
                    OriginalTotalAmount = isnull(OriginalTotalAmount,0) + @CloseAdjustAmount,
                    OriginalTotalAmountReal = isnull(OriginalTotalAmountReal,0) + @CloseAdjustAmount
                where InvoiceDetailID = @InvoiceDetailID
";
            }
            DBWorkFactory.GetDbWork().ExecuteNonQuery(args, CommandType.Text, sSql, spParms, true);
        }
        
        /// <summary>
        /// Reopens a detail and undoes the close. The amount subtracted is the stored
        /// CloseAdjustAmount column, not a passed value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetailUnClose(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection spParms = null;
            string sSql = null;
            if (true)
            {
                spParms = new TSDbParameterCollection();
                spParms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            }
            if (true)
            {
                // All SET expressions read the values from before the update. The subtractions
                // therefore use the old adjustment even though CloseAdjustAmount is reset to 0 in
                // the same statement. Example: 105 minus the stored 5 gives 100 again. Calling it
                // twice in a row subtracts 0 the second time.
                sSql = @"
                update dbo.SMInvoiceDetail
                set IsClosed = 0,
                    CloseReason = '',
                    ClosedBy = '',
                    ClosedTime = null,
                    TotalAmount = isnull(TotalAmount,0) - CloseAdjustAmount,
                    TotalAmountReal = isnull(TotalAmountReal,0) - CloseAdjustAmount,
                    OriginalTotalAmount = isnull(OriginalTotalAmount,0) - CloseAdjustAmount,
                    OriginalTotalAmountReal = isnull(OriginalTotalAmountReal,0) - CloseAdjustAmount,
                    CloseAdjustAmount = 0
                where InvoiceDetailID = @InvoiceDetailID
";
            }
            DBWorkFactory.GetDbWork().ExecuteNonQuery(args, CommandType.Text, sSql, spParms, true);
        }

        /// <summary>
        /// Records a serial-number print. Every call adds the detail's current SNQty to the running
        /// count and stamps the time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SNPrint(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection spParms = null;
            string sSql = null;
            if (true)
            {
                spParms = new TSDbParameterCollection();
                spParms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            }
            if (true)
            {
                // Example: SNPrintedCount 10 and SNQty 4 give 14. NULL in either column counts as
                // 0.
                sSql = @"
                update dbo.SMInvoiceDetail
                set SNPrintedCount = isnull(SNPrintedCount,0)+isnull(SNQty,0),
                    SNPrintedTime = getdate()
                where InvoiceDetailID = @InvoiceDetailID
";
            }
            DBWorkFactory.GetDbWork().ExecuteNonQuery(args, CommandType.Text, sSql, spParms, true);
        }

        /// <summary>
        /// Stores the seven per-part serial-number quantities and recomputes SNQty as their sum in
        /// the same statement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ModifyDetailSNQty(DALExecuteArgs args
            , t_BigID InvoiceDetailID
            , t_ID FramSNValue
            , t_ID FanSNValue
            , t_ID GlassSNValue
            , t_ID BoardSNValue
            , t_ID WaistSNValue
            , t_ID FittingSNValue
            , t_ID OtherSNValue
            )
        {
            TSDbParameterCollection spParms = null;

            string sSql = null;
            if (true)
            {
                spParms = new TSDbParameterCollection();

                spParms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

                spParms.Add(new TSDbParameter("FramSNValue", FramSNValue));

                spParms.Add(new TSDbParameter("FanSNValue", FanSNValue));

                spParms.Add(new TSDbParameter("GlassSNValue", GlassSNValue));

                spParms.Add(new TSDbParameter("BoardSNValue", BoardSNValue));

                spParms.Add(new TSDbParameter("WaistSNValue", WaistSNValue));

                spParms.Add(new TSDbParameter("FittingSNValue", FittingSNValue));

                spParms.Add(new TSDbParameter("OtherSNValue", OtherSNValue));

            }
            if (true)
            {
                // The sum uses the parameters, not the columns, so SNQty always matches the values
                // just written. If any parameter is SQL NULL, the whole sum is NULL.
                sSql = @"
                update dbo.SMInvoiceDetail
	            set FramSNQty = @FramSNValue,
                    FanSNQty = @FanSNValue,
                    GlassSNQty = @GlassSNValue,
                    BoardSNQty = @BoardSNValue,
                    WaistSNQty = @WaistSNValue,
                    FittingSNQty = @FittingSNValue,
                    OhterSNQty = @OtherSNValue,
                    SNQty = @FramSNValue+@FanSNValue+ @GlassSNValue+@BoardSNValue+@WaistSNValue+@FittingSNValue+@OtherSNValue
                where InvoiceDetailID = @InvoiceDetailID
";
            }
            DBWorkFactory.GetDbWork().ExecuteNonQuery(args, CommandType.Text, sSql, spParms, true);

        }
        
        /// <summary>
        /// Writes one named column of the EXSMInvoiceDetail row for a detail. It updates the row
        /// when it exists and otherwise inserts a row with only that column and the key set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ModifyEXInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc FieldName, t_nDesc FieldValue)
        {
            TSDbParameterCollection spParms = null;
            string sSql = null;
            if (true)
            {
                spParms = new TSDbParameterCollection();

                spParms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

                spParms.Add(new TSDbParameter("FieldName", FieldName));

                spParms.Add(new TSDbParameter("FieldValue", FieldValue));

            }
            if (true)
            {
                // A column name cannot be passed as a parameter, so it is spliced in through
                // QuoteName. The value itself still goes in as @FieldValue.
                string sColumn = QuoteName(FieldName.Value);
                sSql = @"
if exists(select 1 from dbo.EXSMInvoiceDetail where InvoiceDetailID = @InvoiceDetailID)
begin

        update dbo.EXSMInvoiceDetail 
        set " + sColumn + @"=@FieldValue
        where InvoiceDetailID = @InvoiceDetailID

end
else
begin
    Insert dbo.EXSMInvoiceDetail (InvoiceDetailID," + sColumn + @")
        values(@InvoiceDetailID,@FieldValue)
end
";
            }
            DBWorkFactory.GetDbWork().ExecuteNonQuery(args, CommandType.Text, sSql, spParms, true);
        }
        
        /// <summary>
        /// Copies attachment rows from the old detail to the new one, keeping every attachment
        /// field but the owning bill ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyAccessory(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID OldInvoiceDetailID)
        {
            TSDbParameterCollection spParms = null;

            string sSql = null;
            if (true)
            {
                spParms = new TSDbParameterCollection();

                spParms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
                spParms.Add(new TSDbParameter("OldInvoiceDetailID", OldInvoiceDetailID));

            }
            if (true)
            {
                // Only rows whose AccessoryFileName is '2', '3' or '4' are copied. The rows on the
                // old detail are left unchanged.
                sSql = @"
insert dbo.BDAccessory(AccessoryBillID,AccessoryBillType,AccessoryDesc,
		AccessoryFileName,AccessoryFileSize,AccessoryContent,AccessoryData,AccessoryUploader,AccessoryUploadTime,
		AccessoryApprover,AccessoryApproveTime,AccessoryIsPicture)
select @InvoiceDetailID,AccessoryBillType,AccessoryDesc,
		AccessoryFileName,AccessoryFileSize,AccessoryContent,AccessoryData,AccessoryUploader,AccessoryUploadTime,
		AccessoryApprover,AccessoryApproveTime,AccessoryIsPicture
from dbo.BDAccessory
where  AccessoryBillID = @OldInvoiceDetailID and AccessoryFileName in ('2','3','4')
";
            }
            DBWorkFactory.GetDbWork().ExecuteNonQuery(args, CommandType.Text, sSql, spParms, true);

        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyEXSMInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID OldInvoiceDetailID)
        {
            TSDbParameterCollection spParms = new TSDbParameterCollection();

            spParms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            spParms.Add(new TSDbParameter("OldInvoiceDetailID", OldInvoiceDetailID));
        }
        
        /// <summary>
        /// Copies all price-adjustment items of the old detail onto the new detail. The rows on the
        /// old detail are left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopySMInvoiceAdjustPriceItem(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID OldInvoiceDetailID)
        {
            TSDbParameterCollection spParms = null;

            string sSql = null;
            if (true)
            {
                spParms = new TSDbParameterCollection();

                spParms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

                spParms.Add(new TSDbParameter("OldInvoiceDetailID", OldInvoiceDetailID));

            }
            if (true)
            {
                sSql = @"
insert dbo.SMInvoiceAdjustPriceItem(InvoiceDetailID,AdjustProjectName,InvoiceAdjusPrice,InvoiceAdjusNum,DiscountRate,DiscountAmount,Despriction,AdjustNCodeItemID)
select @InvoiceDetailID,AdjustProjectName,InvoiceAdjusPrice,InvoiceAdjusNum,DiscountRate,DiscountAmount,Despriction,AdjustNCodeItemID
from dbo.SMInvoiceAdjustPriceItem
where InvoiceDetailID = @OldInvoiceDetailID
";
            }
            DBWorkFactory.GetDbWork().ExecuteNonQuery(args, CommandType.Text, sSql, spParms, true);
        }

        /// <summary>
        /// Copies the old detail's subject rows to the new detail and marks the new detail's
        /// computed price as saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DALSMInvoiceDetail_CopySMInvoiceDetailWPSubject(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID OldInvoiceDetailID)
        {
            TSDbParameterCollection spParms = null;

            string sSql = null;
            if (true)
            {
                spParms = new TSDbParameterCollection();

                spParms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

                spParms.Add(new TSDbParameter("OldInvoiceDetailID", OldInvoiceDetailID));

            }
            if (true)
            {
                // Both statements run in one batch. The flag is set on the new detail even when
                // the old detail had no subject rows to copy.
                sSql = @"
insert dbo.SMInvoiceDetailWPSubject
    (InvoiceDetailID, WPSubjectName, WPSubjectType, 
    SubjectFactQty, SubjectPriceQty, SubjectPrice, SubjectAmount, SubjectUOM, 
    ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, 
    Description, ItemNCodeID, BOMDetailID, SubjectDiscount, DetailIndex, 
    FormulaFixOnlyCode, BOMDoorShapeIndexName, SingleNumName, IsManual, 
    APPRetailAmount, APPRetailPrice, InvoiceDetailChildItemID)
select @InvoiceDetailID, WPSubjectName, WPSubjectType, 
    SubjectFactQty, SubjectPriceQty, SubjectPrice, SubjectAmount, SubjectUOM, 
    ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, 
    Description, ItemNCodeID, BOMDetailID, SubjectDiscount, DetailIndex, 
    FormulaFixOnlyCode, BOMDoorShapeIndexName, SingleNumName, IsManual, 
    APPRetailAmount, APPRetailPrice, InvoiceDetailChildItemID
from dbo.SMInvoiceDetailWPSubject
where InvoiceDetailID = @OldInvoiceDetailID

update dbo.SMInvoiceDetail
set ComputePriceHasSave = 1 
where InvoiceDetailID = @InvoiceDetailID
";
            }
            DBWorkFactory.GetDbWork().ExecuteNonQuery(args, CommandType.Text, sSql, spParms, true);
        }
    }
}

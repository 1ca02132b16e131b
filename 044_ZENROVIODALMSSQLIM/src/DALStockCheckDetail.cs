using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALIM;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLIM
{
    /// <summary>
    /// 库存盘点明细: one dbo.IMStockCheckDetail row an item (with its six attributes) of a count. The book
    /// quantities, the spreadsheet import's look-ups and the price update read the stock book, which no
    /// file shows; those members refuse.
    /// </summary>
    public class DALStockCheckDetail : IDALStockCheckDetail
    {
        public bool ExistenceStockCheck(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            TSDbParameterCollection parameters = Attribs(StockCheckNo, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib5, ItemAttrib6);
            parameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            string sql = @"
select 1 from dbo.IMStockCheckDetail
where StockCheckNo = @StockCheckNo and ItemNCodeID = @ItemNCodeID
	and isnull(ItemAttrib1, 0) = isnull(@ItemAttrib1, 0) and isnull(ItemAttrib2, 0) = isnull(@ItemAttrib2, 0)
	and isnull(ItemAttrib3, 0) = isnull(@ItemAttrib3, 0) and isnull(ItemAttrib4, '') = isnull(@ItemAttrib4, '')
	and isnull(ItemAttrib5, '') = isnull(@ItemAttrib5, '') and isnull(ItemAttrib6, '') = isnull(@ItemAttrib6, '')
";
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters).Rows.Count > 0;
        }

        /// <summary>The count's warehouse; a count that is approved or gone takes no line.</summary>
        public void Verify(DALExecuteArgs args, t_BigID StockCheckNo, ref t_BigID LocationNCodeID, ref t_BigID WarehouseNCodeID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            parameters.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID, true));
            parameters.Add(new TSDbParameter("Msg", new t_nDesc("盘点单不存在或已审核，无法修改明细。")));
            string sql = @"
select @WarehouseNCodeID = WarehouseNCodeID
from dbo.IMStockCheckHeader
where StockCheckNo = @StockCheckNo and ApproveStatus <> 2

if @@rowcount = 0
begin
	raiserror( 80001, 11, 1, 60004, @Msg ) with seterror
	return
end
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters);
            WarehouseNCodeID.SetValueWithObject(parameters["WarehouseNCodeID"].Value);
        }

        public void Insert(DALExecuteArgs args, ref t_BigID StockCheckDetailID, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_BigID LocationNCodeID,
            t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_ID UOMID, t_Qty StockBookQty, t_Qty StockCheckQty, t_ID SndUOMID, t_Qty SndStockBookQty, t_Qty SndStockCheckQty,
            t_nDesc Description, t_Bool IsLockRate, t_ID StockBillUOMID, t_Qty StockBookComQty, t_Qty StockCheckComQty, t_Qty StockDiffComQty,
            t_Float SndUOMRate, t_Price StockBookPrice, t_Price StockCheckPrice, t_Amount StockBookAmount, t_Amount StockCheckAmount, t_Amount StockDiffAmount)
        {
            TSDbParameterCollection parameters = Line(StockCheckNo, WarehouseNCodeID, LocationNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3,
                ItemAttrib4, ItemAttrib5, ItemAttrib6, UOMID, StockBookQty, StockCheckQty, SndUOMID, SndStockBookQty, SndStockCheckQty, Description,
                IsLockRate, StockBillUOMID, StockBookComQty, StockCheckComQty, StockDiffComQty, SndUOMRate, StockBookPrice, StockCheckPrice,
                StockBookAmount, StockCheckAmount, StockDiffAmount);
            parameters.Add(new TSDbParameter("StockCheckDetailID", StockCheckDetailID, true));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            string sql = @"
insert dbo.IMStockCheckDetail
(	StockCheckNo, WarehouseNCodeID, LocationNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6,
	UOMID, StockBookQty, StockCheckQty, SndUOMID, SndStockBookQty, SndStockCheckQty, Description, IsLockRate, StockBillUOMID,
	StockBookComQty, StockCheckComQty, StockDiffComQty, SndUOMRate, StockBookPrice, StockCheckPrice, StockBookAmount, StockCheckAmount,
	StockDiffAmount, ChangedBy, ChangeTime )
values(	@StockCheckNo, @WarehouseNCodeID, @LocationNCodeID, @ItemNCodeID, @ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6,
	@UOMID, @StockBookQty, @StockCheckQty, @SndUOMID, @SndStockBookQty, @SndStockCheckQty, @Description, @IsLockRate, @StockBillUOMID,
	@StockBookComQty, @StockCheckComQty, @StockDiffComQty, @SndUOMRate, @StockBookPrice, @StockCheckPrice, @StockBookAmount, @StockCheckAmount,
	@StockDiffAmount, @LoginName, getdate() )

set	@StockCheckDetailID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
            StockCheckDetailID.SetValueWithObject(parameters["StockCheckDetailID"].Value);
        }

        /// <summary>
        /// Rewrites the line; a changed counted quantity (typed on the count's page) takes its difference to book as the
        /// line's comparison difference, which the count's 审核 makes its bill's line of (BLLStockCheckHeader.GetStockBill);
        /// an unchanged one keeps the line's difference, whatever the page sends again, but for a changed count in the
        /// second unit (a colour's pieces, whose difference the material count's colour update works out and sends).
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID StockCheckDetailID, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_BigID LocationNCodeID,
            t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_ID UOMID, t_Qty StockBookQty, t_Qty StockCheckQty, t_ID SndUOMID, t_Qty SndStockBookQty, t_Qty SndStockCheckQty,
            t_nDesc Description, t_Bool IsLockRate, t_ID StockBillUOMID, t_Qty StockBookComQty, t_Qty StockCheckComQty, t_Qty StockDiffComQty,
            t_Float SndUOMRate, t_Price StockBookPrice, t_Price StockCheckPrice, t_Amount StockBookAmount, t_Amount StockCheckAmount, t_Amount StockDiffAmount)
        {
            TSDbParameterCollection parameters = Line(StockCheckNo, WarehouseNCodeID, LocationNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3,
                ItemAttrib4, ItemAttrib5, ItemAttrib6, UOMID, StockBookQty, StockCheckQty, SndUOMID, SndStockBookQty, SndStockCheckQty, Description,
                IsLockRate, StockBillUOMID, StockBookComQty, StockCheckComQty, StockDiffComQty, SndUOMRate, StockBookPrice, StockCheckPrice,
                StockBookAmount, StockCheckAmount, StockDiffAmount);
            parameters.Add(new TSDbParameter("StockCheckDetailID", StockCheckDetailID));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            string sql = @"
update dbo.IMStockCheckDetail
set WarehouseNCodeID = @WarehouseNCodeID, LocationNCodeID = @LocationNCodeID, ItemNCodeID = @ItemNCodeID,
	ItemAttrib1 = @ItemAttrib1, ItemAttrib2 = @ItemAttrib2, ItemAttrib3 = @ItemAttrib3, ItemAttrib4 = @ItemAttrib4,
	ItemAttrib5 = @ItemAttrib5, ItemAttrib6 = @ItemAttrib6, UOMID = @UOMID, StockBookQty = @StockBookQty, StockCheckQty = @StockCheckQty,
	SndUOMID = @SndUOMID, SndStockBookQty = @SndStockBookQty, SndStockCheckQty = @SndStockCheckQty, Description = @Description,
	IsLockRate = @IsLockRate, StockBillUOMID = @StockBillUOMID, StockBookComQty = @StockBookComQty, StockCheckComQty = @StockCheckComQty,
	StockDiffComQty = case when @StockCheckQty = StockCheckQty then case when @SndStockCheckQty <> SndStockCheckQty then @StockDiffComQty else StockDiffComQty end else @StockCheckQty - @StockBookQty end, SndUOMRate = @SndUOMRate, StockBookPrice = @StockBookPrice, StockCheckPrice = @StockCheckPrice,
	StockBookAmount = @StockBookAmount, StockCheckAmount = @StockCheckAmount, StockDiffAmount = @StockDiffAmount,
	ChangedBy = @LoginName, ChangeTime = getdate()
where StockCheckDetailID = @StockCheckDetailID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        public void Delete(DALExecuteArgs args, t_BigID StockCheckDetailID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckDetailID", StockCheckDetailID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, "delete dbo.IMStockCheckDetail where StockCheckDetailID = @StockCheckDetailID", parameters, true);
        }

        /// <summary>The count's lines of the item whose attributes other than the colour (4) match.</summary>
        public DataTable GetStockCheckDetailColor(DALExecuteArgs args, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6, t_BigID StockCheckNo, t_BigID ItemNCodeID)
        {
            return DBHelper.ExecuteQueryUnCommitted(args, "select * from dbo.IMStockCheckDetail where " + SameItem,
                Attribs(StockCheckNo, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib5, ItemAttrib6));
        }

        /// <summary>Deletes those lines (every colour of the item).</summary>
        public void StockCheckColorDetail_Delete(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            DBHelper.ExecuteNonQuery(args, CommandType.Text, "delete dbo.IMStockCheckDetail where " + SameItem,
                Attribs(StockCheckNo, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib5, ItemAttrib6), true);
        }

        public bool GetExistsBDNCode4Name(DALExecuteArgs args, t_nDesc NCodeName)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("NCodeName", NCodeName));
            return DBHelper.ExecuteQueryUnCommitted(args, "select 1 from dbo.BDNCode where rtrim(NCodeName) = rtrim(@NCodeName)", parameters).Rows.Count > 0;
        }

        public DataTable GetStockCheckHeaderByExcelInfo(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            throw new NotSupportedException("The count's spreadsheet header is not available: no query for it exists.");
        }

        public DataTable GetStockCheckDetailByExcelInfo(DALExecuteArgs args, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_BigID StockCheckNo, t_BigID NCodeItemID)
        {
            throw new NotSupportedException("The count's spreadsheet lines are not available: no query for them exists.");
        }

        public DataTable GetStockBookQty(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_Bool IsAllWarehouse, t_DTSmall BeginDate,
            t_DTSmall EndDate, t_nDesc ItemNCodeFrom, t_nDesc ItemNCodeTo, t_Qty ItemAttrib1From, t_Qty ItemAttrib1To, t_Qty ItemAttrib2From,
            t_Qty ItemAttrib2To, t_Qty ItemAttrib3From, t_Qty ItemAttrib3To, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_Bool IsZeroStock, t_Bool IMInstantStock, t_BigID LocationNCodeID)
        {
            throw new NotSupportedException("The book quantities are not available: the stock book's tables are in no file.");
        }

        public void Price_Update(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            throw new NotSupportedException("The count's prices are not available: the stock book's tables are in no file.");
        }

        private const string SameItem = @"StockCheckNo = @StockCheckNo and ItemNCodeID = @ItemNCodeID
	and isnull(ItemAttrib1, 0) = isnull(@ItemAttrib1, 0) and isnull(ItemAttrib2, 0) = isnull(@ItemAttrib2, 0)
	and isnull(ItemAttrib3, 0) = isnull(@ItemAttrib3, 0) and isnull(ItemAttrib5, '') = isnull(@ItemAttrib5, '')
	and isnull(ItemAttrib6, '') = isnull(@ItemAttrib6, '')";

        private static TSDbParameterCollection Attribs(t_BigID StockCheckNo, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            parameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            parameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            parameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            parameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            return parameters;
        }

        private static TSDbParameterCollection Line(t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_BigID LocationNCodeID,
            t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_ID UOMID, t_Qty StockBookQty, t_Qty StockCheckQty, t_ID SndUOMID, t_Qty SndStockBookQty, t_Qty SndStockCheckQty,
            t_nDesc Description, t_Bool IsLockRate, t_ID StockBillUOMID, t_Qty StockBookComQty, t_Qty StockCheckComQty, t_Qty StockDiffComQty,
            t_Float SndUOMRate, t_Price StockBookPrice, t_Price StockCheckPrice, t_Amount StockBookAmount, t_Amount StockCheckAmount, t_Amount StockDiffAmount)
        {
            TSDbParameterCollection parameters = Attribs(StockCheckNo, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib5, ItemAttrib6);
            parameters.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
            parameters.Add(new TSDbParameter("LocationNCodeID", LocationNCodeID));
            parameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            parameters.Add(new TSDbParameter("UOMID", UOMID));
            parameters.Add(new TSDbParameter("StockBookQty", StockBookQty));
            parameters.Add(new TSDbParameter("StockCheckQty", StockCheckQty));
            parameters.Add(new TSDbParameter("SndUOMID", SndUOMID));
            parameters.Add(new TSDbParameter("SndStockBookQty", SndStockBookQty));
            parameters.Add(new TSDbParameter("SndStockCheckQty", SndStockCheckQty));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("IsLockRate", IsLockRate));
            parameters.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
            parameters.Add(new TSDbParameter("StockBookComQty", StockBookComQty));
            parameters.Add(new TSDbParameter("StockCheckComQty", StockCheckComQty));
            parameters.Add(new TSDbParameter("StockDiffComQty", StockDiffComQty));
            parameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
            parameters.Add(new TSDbParameter("StockBookPrice", StockBookPrice));
            parameters.Add(new TSDbParameter("StockCheckPrice", StockCheckPrice));
            parameters.Add(new TSDbParameter("StockBookAmount", StockBookAmount));
            parameters.Add(new TSDbParameter("StockCheckAmount", StockCheckAmount));
            parameters.Add(new TSDbParameter("StockDiffAmount", StockDiffAmount));
            return parameters;
        }
    }
}

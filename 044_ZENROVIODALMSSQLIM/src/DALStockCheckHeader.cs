using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALIM;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLIM
{
    /// <summary>
    /// 库存盘点表头: a count is one dbo.IMStockCheckHeader row, its lines dbo.IMStockCheckDetail rows made from the
    /// warehouse's balances. The members off the count's creation (its colour lines and colour settings' changes, its
    /// price look-up) refuse.
    /// </summary>
    public class DALStockCheckHeader : IDALStockCheckHeader
    {
        /// <summary>Inserts the header; the new count number comes back.</summary>
        public void Insert(DALExecuteArgs args, ref t_BigID StockCheckNo, t_nDesc StockCheckName, t_ID StockCheckIndex,
            t_BigID WarehouseNCodeID, t_BigID DepartmentNCodeID, t_nDesc Description, t_nUser Operator, t_BigID OperatorNCodeID,
            t_Bool IsGenStockBill, t_DTSmall EndDate, t_nUser LoginName, t_DTSmall CreateTime, t_Status StockCheckType,
            t_Status ApproveStatus, t_DTSmall BillDate, t_nDesc BillCoding)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo, true));
            parameters.Add(new TSDbParameter("StockCheckName", StockCheckName));
            parameters.Add(new TSDbParameter("StockCheckIndex", StockCheckIndex));
            parameters.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
            parameters.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("Operator", Operator));
            parameters.Add(new TSDbParameter("OperatorNCodeID", OperatorNCodeID));
            parameters.Add(new TSDbParameter("IsGenStockBill", IsGenStockBill));
            parameters.Add(new TSDbParameter("EndDate", EndDate));
            parameters.Add(new TSDbParameter("LoginName", LoginName));
            parameters.Add(new TSDbParameter("CreateTime", CreateTime));
            parameters.Add(new TSDbParameter("StockCheckType", StockCheckType));
            parameters.Add(new TSDbParameter("ApproveStatus", ApproveStatus));
            parameters.Add(new TSDbParameter("BillDate", BillDate));
            parameters.Add(new TSDbParameter("BillCoding", BillCoding));
            string sql = @"
insert dbo.IMStockCheckHeader
(	StockCheckName, StockCheckIndex, WarehouseNCodeID, DepartmentNCodeID, Description, Operator, OperatorNCodeID,
	IsGenStockBill, EndDate, StockCheckType, ApproveStatus, BillDate, BillCoding, CreatedBy, CreateTime, ChangedBy, ChangeTime )
values(	@StockCheckName, @StockCheckIndex, @WarehouseNCodeID, @DepartmentNCodeID, @Description, @Operator, @OperatorNCodeID,
	@IsGenStockBill, @EndDate, @StockCheckType, @ApproveStatus, @BillDate, @BillCoding, @LoginName, @CreateTime, @LoginName, getdate() )

set	@StockCheckNo = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
            StockCheckNo.SetValueWithObject(parameters["StockCheckNo"].Value);
        }

        /// <summary>
        /// Rewrites the header's name, department, description and operator; a count that is approved
        /// is not changed. An empty end date keeps the stored one.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID StockCheckNo, t_nDesc StockCheckName, t_BigID DepartmentNCodeID, t_nDesc Description,
            t_nUser Operator, t_BigID OperatorNCodeID, t_DTSmall EndDate, t_ID ItemVersion, t_nDesc BillCoding)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            parameters.Add(new TSDbParameter("StockCheckName", StockCheckName));
            parameters.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("Operator", Operator));
            parameters.Add(new TSDbParameter("OperatorNCodeID", OperatorNCodeID));
            parameters.Add(new TSDbParameter("EndDate", EndDate));
            parameters.Add(new TSDbParameter("BillCoding", BillCoding));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("Msg", new t_nDesc("该盘点单已审核，无法修改。")));
            string sql = @"
if exists( select 1 from dbo.IMStockCheckHeader where StockCheckNo = @StockCheckNo and ApproveStatus = 2 )
begin
	raiserror( 80001, 11, 1, 60004, @Msg ) with seterror
	return
end

update dbo.IMStockCheckHeader
set StockCheckName = @StockCheckName, DepartmentNCodeID = @DepartmentNCodeID, Description = @Description,
	Operator = @Operator, OperatorNCodeID = @OperatorNCodeID, EndDate = isnull(@EndDate, EndDate),
	BillCoding = @BillCoding, ChangedBy = @LoginName, ChangeTime = getdate()
where StockCheckNo = @StockCheckNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>Deletes the count's lines and its header.</summary>
        public void Delete(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            string sql = @"
delete dbo.IMStockCheckDetail
where StockCheckNo = @StockCheckNo

delete dbo.IMStockCheckHeader
where StockCheckNo = @StockCheckNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        public DataTable StockCheckHeader_Get(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            // with its warehouse's name, which the approval's generated bill is typed by
            return DBHelper.ExecuteQueryUnCommitted(args, "select h.*, w.NCodeName as WarehouseNCodeName from dbo.IMStockCheckHeader h"
                + " left join dbo.BDNCode w on w.NCodeItemID = h.WarehouseNCodeID where h.StockCheckNo = @StockCheckNo", parameters);
        }

        public DataTable StockCheckDetail_GetByHeader(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            // with each line's differences (counted less book), by which the approval finds the lines a bill takes
            return DBHelper.ExecuteQueryUnCommitted(args, "select *, StockCheckQty - StockBookQty as StockDiffQty, SndStockCheckQty - SndStockBookQty as SndStockDiffQty"
                + " from dbo.IMStockCheckDetail where StockCheckNo = @StockCheckNo order by StockCheckDetailID", parameters);
        }

        /// <summary>Marks the count approved (2) by the login user.</summary>
        public void IMStockCheckHeader_Approve(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            SetApproveStatus(args, StockCheckNo, 2);
        }

        /// <summary>Takes the approval back (0).</summary>
        public void IMStockCheckHeader_UnApprove(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            SetApproveStatus(args, StockCheckNo, 0);
        }

        private static void SetApproveStatus(DALExecuteArgs args, t_BigID StockCheckNo, byte status)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            parameters.Add(new TSDbParameter("ApproveStatus", new t_Status(status)));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            string sql = @"
update dbo.IMStockCheckHeader
set ApproveStatus = @ApproveStatus, ChangedBy = @LoginName, ChangeTime = getdate()
where StockCheckNo = @StockCheckNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>
        /// The warehouse's next count: its index one past the warehouse's last, its name the warehouse's code and that
        /// index (e.g. CK-1-3, the third count of warehouse CK-1).
        /// </summary>
        public void GenStockCheckName(DALExecuteArgs args, ref t_nDesc StockCheckName, ref t_ID StockCheckIndex, t_BigID WarehouseNCodeID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckName", StockCheckName, true));
            parameters.Add(new TSDbParameter("StockCheckIndex", StockCheckIndex, true));
            parameters.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
            string sql = @"
select @StockCheckIndex = isnull(max(StockCheckIndex), 0) + 1
from dbo.IMStockCheckHeader
where WarehouseNCodeID = @WarehouseNCodeID

select @StockCheckName = NCode + '-' + cast(@StockCheckIndex as varchar(10))
from dbo.BDNCode
where NCodeItemID = @WarehouseNCodeID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
            StockCheckIndex.SetValueWithObject(parameters["StockCheckIndex"].Value);
            StockCheckName.SetValueWithObject(parameters["StockCheckName"].Value);
        }

        /// <summary>
        /// The count's lines: the warehouse's current balances (dbo.IMBalWarehouse), each line's book and counted
        /// quantity its balance, within the given code range (a single code: that code), attribute ranges, colour and
        /// material series; forbidden items only when asked, hidden ones (dbo.MMItemCompany.IsHidden) unless left out,
        /// balances of nothing only with the items without occurrence.
        /// </summary>
        public void InsertDetail(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_Bool IncludeNoOccurItems,
            t_DTSmall EndDate, t_DTSmall CurrentDate, t_nDesc ItemNCode, t_nDesc ItemNCodeTo, t_Qty ItemAttrib1, t_Qty ItemAttrib1To,
            t_Qty ItemAttrib2, t_Qty ItemAttrib2To, t_Qty ItemAttrib3, t_Qty ItemAttrib3To, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6, t_Bool IncludeForbidden, t_Bool IMInstantStock, t_BigID MeterialSeriesNCodeID,
            t_Bool IncluedeHiddenItem, t_Bool IncluedeNonStockItem)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            parameters.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
            parameters.Add(new TSDbParameter("IncludeNoOccurItems", IncludeNoOccurItems));
            parameters.Add(new TSDbParameter("ItemNCode", ItemNCode));
            parameters.Add(new TSDbParameter("ItemNCodeTo", ItemNCodeTo));
            parameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            parameters.Add(new TSDbParameter("ItemAttrib1To", ItemAttrib1To));
            parameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            parameters.Add(new TSDbParameter("ItemAttrib2To", ItemAttrib2To));
            parameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            parameters.Add(new TSDbParameter("ItemAttrib3To", ItemAttrib3To));
            parameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            parameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            parameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            parameters.Add(new TSDbParameter("IncludeForbidden", IncludeForbidden));
            parameters.Add(new TSDbParameter("MeterialSeriesNCodeID", MeterialSeriesNCodeID));
            parameters.Add(new TSDbParameter("IncluedeHiddenItem", IncluedeHiddenItem));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            string sql = @"
insert dbo.IMStockCheckDetail
(	StockCheckNo, WarehouseNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6,
	StockBookQty, StockCheckQty, SndUOMID, SndStockBookQty, SndStockCheckQty, StockBookPrice, StockBookAmount, ChangedBy, ChangeTime )
select	@StockCheckNo, b.WarehouseNCodeID, b.ItemNCodeID, b.ItemAttrib1, b.ItemAttrib2, b.ItemAttrib3, b.ItemAttrib4, b.ItemAttrib5, b.ItemAttrib6,
	b.PureQtyBal, b.PureQtyBal, i.SndUOMID, b.SndPureQtyBal, b.SndPureQtyBal, b.StockPrice, b.StockAmount, @LoginName, getdate()
from dbo.IMBalWarehouse b
	inner join dbo.BDNCode c on c.NCodeItemID = b.ItemNCodeID
	left join dbo.MMItemBase i on i.NCodeItemID = b.ItemNCodeID
where b.WarehouseNCodeID = @WarehouseNCodeID
	and ( isnull(@ItemNCode, '') = '' or c.NCode between @ItemNCode and isnull(nullif(@ItemNCodeTo, ''), @ItemNCode) )
	and ( @ItemAttrib1 is null or b.ItemAttrib1 >= @ItemAttrib1 ) and ( @ItemAttrib1To is null or b.ItemAttrib1 <= @ItemAttrib1To )
	and ( @ItemAttrib2 is null or b.ItemAttrib2 >= @ItemAttrib2 ) and ( @ItemAttrib2To is null or b.ItemAttrib2 <= @ItemAttrib2To )
	and ( @ItemAttrib3 is null or b.ItemAttrib3 >= @ItemAttrib3 ) and ( @ItemAttrib3To is null or b.ItemAttrib3 <= @ItemAttrib3To )
	and ( isnull(@ItemAttrib4, '') = '' or b.ItemAttrib4 = @ItemAttrib4 )
	and ( isnull(@ItemAttrib5, '') = '' or b.ItemAttrib5 = @ItemAttrib5 )
	and ( isnull(@ItemAttrib6, '') = '' or b.ItemAttrib6 = @ItemAttrib6 )
	and ( @IncludeForbidden = 1 or c.NCodeForbidden = 0 )
	and ( @MeterialSeriesNCodeID is null or i.MeterialSeriesNCodeID = @MeterialSeriesNCodeID )
	and ( @IncludeNoOccurItems = 1 or isnull(b.PureQtyBal, 0) <> 0 )
	and ( @IncluedeHiddenItem = 1 or not exists ( select 1 from dbo.MMItemCompany m
		where m.IsHidden = 1 and m.ItemNCodeID = b.ItemNCodeID and isnull(m.ItemAttrib1, 0) = isnull(b.ItemAttrib1, 0)
			and isnull(m.ItemAttrib2, 0) = isnull(b.ItemAttrib2, 0) and isnull(m.ItemAttrib3, 0) = isnull(b.ItemAttrib3, 0)
			and isnull(m.ItemAttrib4, '') = isnull(b.ItemAttrib4, '') and isnull(m.ItemAttrib5, '') = isnull(b.ItemAttrib5, '')
			and isnull(m.ItemAttrib6, '') = isnull(b.ItemAttrib6, '') ) )
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        public void IMStockCheckColorInsertDetail(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_Bool IncludeNoOccurItems,
            t_DTSmall EndDate, t_DTSmall CurrentDate, t_nDesc ItemNCode, t_nDesc ItemNCodeTo, t_Qty ItemAttrib1, t_Qty ItemAttrib1To,
            t_Qty ItemAttrib2, t_Qty ItemAttrib2To, t_Qty ItemAttrib3, t_Qty ItemAttrib3To, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6, t_Bool IncludeForbidden, t_Bool ReadCurrent, t_BigID MeterialSeriesNCodeID, t_BigDesc ColorNames)
        {
            throw new NotSupportedException("A count's colour lines from the stock book are not available: the stock book's tables are in no file.");
        }

        /// <summary>The count's generated bills, which its take-back removed, no longer named on it.</summary>
        public void UnApproveCheckHeader(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            string sql = @"
update dbo.IMStockCheckHeader
set ToPlusStockBillNo = null, ToMinusStockBillNo = null, SndUOMAdjustStockBillNo = null, ToPlusMinusStockBillNo = null
where StockCheckNo = @StockCheckNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>Names the generated bill on the count by its type: 1 the gains', 2 the losses', 3 the second unit's, 4 the gains and losses'.</summary>
        public void UpdateGenStockBillNo(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID StockBillNo, t_Status GenType)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            parameters.Add(new TSDbParameter("StockBillNo", StockBillNo));
            parameters.Add(new TSDbParameter("GenType", GenType));
            string sql = @"
update dbo.IMStockCheckHeader
set ToPlusStockBillNo = case when @GenType = 1 then @StockBillNo else ToPlusStockBillNo end,
	ToMinusStockBillNo = case when @GenType = 2 then @StockBillNo else ToMinusStockBillNo end,
	SndUOMAdjustStockBillNo = case when @GenType = 3 then @StockBillNo else SndUOMAdjustStockBillNo end,
	ToPlusMinusStockBillNo = case when @GenType = 4 then @StockBillNo else ToPlusMinusStockBillNo end
where StockCheckNo = @StockCheckNo
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>The warehouse's row (its default location).</summary>
        public DataTable IMWarehouse_Get(DALExecuteArgs args, t_BigID WarehouseNCodeID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
            return DBHelper.ExecuteQueryUnCommitted(args, "select * from dbo.IMWarehouse where NCodeItemID = @WarehouseNCodeID", parameters);
        }

        /// <summary>The unit's row (its conversion's direction).</summary>
        public DataTable MMUOM_Get(DALExecuteArgs args, t_ID UOMID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("UOMID", UOMID));
            return DBHelper.ExecuteQueryUnCommitted(args, "select * from dbo.MMUOM where UOMID = @UOMID", parameters);
        }

        public void GetMeterialPrice(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_nDesc ItemAttrib4, ref t_Price UnitPrice)
        {
            throw new NotSupportedException("A material's count price is not available: no query for it exists.");
        }

        /// <summary>Adds the colour to the count's colour settings (dbo.IMStockCheckColorConfig) unless it is there.</summary>
        public void IMStockCheckColorConfig_Insert(DALExecuteArgs args, t_BigDesc ColorName, t_BigID StockCheckNo)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ColorName", ColorName));
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            string sql = @"
if not exists( select 1 from dbo.IMStockCheckColorConfig where StockCheckNo = @StockCheckNo and ColorName = @ColorName )
	insert dbo.IMStockCheckColorConfig ( StockCheckNo, ColorName ) values ( @StockCheckNo, @ColorName )
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>Removes the count's colours that the list (the callers' quoted names: 'a','b') does not name.</summary>
        public void IMStockCheckColorConfig_Delete(DALExecuteArgs args, t_BigID StockCheckNo, t_nDesc ColorNames)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            List<string> names = new List<string>();
            foreach (Match quoted in Regex.Matches(ColorNames.Value ?? "", "'((?:[^']|'')*)'"))
            {
                names.Add("@Color" + names.Count);
                parameters.Add(new TSDbParameter("Color" + (names.Count - 1), new t_nDesc(quoted.Groups[1].Value.Replace("''", "'"))));
            }
            if (names.Count == 0)
                return;
            string sql = @"
delete dbo.IMStockCheckColorConfig
where StockCheckNo = @StockCheckNo and ColorName not in ( " + string.Join(", ", names) + @" )
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        public void IMStockCheckColorSetting_Delete(DALExecuteArgs args, t_BigID StockCheckNo, t_nDesc ColorNames)
        {
            throw new NotSupportedException("A count's colour settings are not available: their table is in no file.");
        }

        public void IMStockCheckColor_Delete(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            throw new NotSupportedException("A count's colour settings are not available: their table is in no file.");
        }
    }
}

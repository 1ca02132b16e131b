using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALIM;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLIM
{
    /// <summary>
    /// 库存盘点表头: a count is one dbo.IMStockCheckHeader row, its lines dbo.IMStockCheckDetail rows.
    /// The count's generation from the stock book, its colour settings and its price and unit look-ups
    /// read tables and rules no file shows; those members refuse.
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
            return DBHelper.ExecuteQueryUnCommitted(args, "select * from dbo.IMStockCheckHeader where StockCheckNo = @StockCheckNo", parameters);
        }

        public DataTable StockCheckDetail_GetByHeader(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("StockCheckNo", StockCheckNo));
            return DBHelper.ExecuteQueryUnCommitted(args, "select * from dbo.IMStockCheckDetail where StockCheckNo = @StockCheckNo order by StockCheckDetailID", parameters);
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

        public void GenStockCheckName(DALExecuteArgs args, ref t_nDesc StockCheckName, ref t_ID StockCheckIndex, t_BigID WarehouseNCodeID)
        {
            throw new NotSupportedException("A new count's name is not available: the rule that numbers counts is in no file.");
        }

        public void InsertDetail(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_Bool IncludeNoOccurItems,
            t_DTSmall EndDate, t_DTSmall CurrentDate, t_nDesc ItemNCode, t_nDesc ItemNCodeTo, t_Qty ItemAttrib1, t_Qty ItemAttrib1To,
            t_Qty ItemAttrib2, t_Qty ItemAttrib2To, t_Qty ItemAttrib3, t_Qty ItemAttrib3To, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6, t_Bool IncludeForbidden, t_Bool IMInstantStock, t_BigID MeterialSeriesNCodeID,
            t_Bool IncluedeHiddenItem, t_Bool IncluedeNonStockItem)
        {
            throw new NotSupportedException("A count's lines from the stock book are not available: the stock book's tables are in no file.");
        }

        public void IMStockCheckColorInsertDetail(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_Bool IncludeNoOccurItems,
            t_DTSmall EndDate, t_DTSmall CurrentDate, t_nDesc ItemNCode, t_nDesc ItemNCodeTo, t_Qty ItemAttrib1, t_Qty ItemAttrib1To,
            t_Qty ItemAttrib2, t_Qty ItemAttrib2To, t_Qty ItemAttrib3, t_Qty ItemAttrib3To, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6, t_Bool IncludeForbidden, t_Bool ReadCurrent, t_BigID MeterialSeriesNCodeID, t_BigDesc ColorNames)
        {
            throw new NotSupportedException("A count's colour lines from the stock book are not available: the stock book's tables are in no file.");
        }

        public void UnApproveCheckHeader(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            throw new NotSupportedException("Taking back a count's generated bills is not available: no statement for it exists.");
        }

        public void UpdateGenStockBillNo(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID StockBillNo, t_Status GenType)
        {
            throw new NotSupportedException("Recording a count's generated bill is not available: no statement for it exists.");
        }

        public DataTable IMWarehouse_Get(DALExecuteArgs args, t_BigID WarehouseNCodeID)
        {
            throw new NotSupportedException("The count's warehouse is not available: no query for it exists.");
        }

        public DataTable MMUOM_Get(DALExecuteArgs args, t_ID UOMID)
        {
            throw new NotSupportedException("The count's unit is not available: no query for it exists.");
        }

        public void GetMeterialPrice(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_nDesc ItemAttrib4, ref t_Price UnitPrice)
        {
            throw new NotSupportedException("A material's count price is not available: no query for it exists.");
        }

        public void IMStockCheckColorConfig_Insert(DALExecuteArgs args, t_BigDesc ColorName, t_BigID StockCheckNo)
        {
            throw new NotSupportedException("A count's colour settings are not available: their table is in no file.");
        }

        public void IMStockCheckColorConfig_Delete(DALExecuteArgs args, t_BigID StockCheckNo, t_nDesc ColorNames)
        {
            throw new NotSupportedException("A count's colour settings are not available: their table is in no file.");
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

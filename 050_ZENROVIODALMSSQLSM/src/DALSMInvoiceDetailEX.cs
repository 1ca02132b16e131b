/*
 * Reads and writes dbo.EXSMInvoiceDetail, an extension table with at most one row per sales
 * invoice detail, keyed by InvoiceDetailID, plus a few reads and one write on dbo.SMInvoiceDetail
 * and the door BOM tables. Each method builds a parameterized T-SQL batch and runs it through
 * DBHelper with the caller's DALExecuteArgs, so the SQL runs in whatever context those args carry.
 * Some writers create the extension row when it is missing (glass readiness, glass in-stock
 * quantity, purchase print count, A/B colors, theory quantities), while others only update it and
 * change nothing when no row exists. A line that has never gone through one of the creating calls
 * therefore silently ignores the update-only calls. Readers return DataTables filtered by one
 * InvoiceDetailID.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSM
{
     /// <summary>
    /// 销售发票明细表(扩展表)数据操作类(DALMSSQLSM.SMInvoiceDetailEX)
    /// </summary>
    public class DALSMInvoiceDetailEX : ZENROVIO.IDALSM.IDALSMInvoiceDetailEX
    {
        #region 函数:UpdateGlassAllReady(DALExecuteArgs args,t_BigID InvoiceDetailID,t_Bool IsGlassAllReady)|SM|1
        /// <summary>
        /// 修改玻璃是否备齐
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        /// <param name="IsGlassAllReady">玻璃是否备齐</param>
        public void UpdateGlassAllReady(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Bool IsGlassAllReady)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            // Upsert of one flag: a new extension row gets only InvoiceDetailID and
            // IsGlassAllReady, and any other columns take their table defaults; an existing row
            // keeps all its other columns.
            sql = @"
if not exists(select 1 from dbo.EXSMInvoiceDetail where InvoiceDetailID = @InvoiceDetailID)
begin
    insert dbo.EXSMInvoiceDetail (InvoiceDetailID,IsGlassAllReady)
    values(@InvoiceDetailID,@IsGlassAllReady)
end
else
begin

    update dbo.EXSMInvoiceDetail
    set IsGlassAllReady = @IsGlassAllReady
    where InvoiceDetailID = @InvoiceDetailID
end
";
            paraCollec = new TSDbParameterCollection();
            paraCollec.Add(new TSDbParameter("IsGlassAllReady", IsGlassAllReady));
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // Runs the batch with no result read back; the caller learns nothing about whether an
            // insert or an update happened.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:VerifyHasGlass(DALExecuteArgs args,t_BigID InvoiceDetailID,out t_nDesc CustomBrand,out t_Bool HasGlass)|SM|1
        /// <summary>
        /// VerifyHasGlass
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        /// <param name="CustomBrand">定制品牌</param>
        /// <param name="HasGlass">有无玻璃(0:无,1:有)</param>
        public void VerifyHasGlass(DALExecuteArgs args, t_BigID InvoiceDetailID, out t_nDesc CustomBrand, out t_Bool HasGlass)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            // Out parameters must be assigned before they can be passed into the parameter
            // collection, so both start as their type defaults and are overwritten after
            // execution.
            CustomBrand = default(t_nDesc);
            HasGlass = default(t_Bool);
            paraCollec = new TSDbParameterCollection();
            // CustomBrand and HasGlass are built with a third argument of true and are read back
            // from this collection after the batch runs, which is how the SQL assignments to
            // @CustomBrand and @HasGlass reach the caller.
            paraCollec.Add(new TSDbParameter("CustomBrand",CustomBrand,true));
            paraCollec.Add(new TSDbParameter("HasGlass",HasGlass,true));
            // CustomBrand and BOMHeaderID come from the base invoice line; the line has glass if
            // its BOM has any customer door detail with BOMDoorFormulaType 1. If no base line
            // matches, @BOMHeaderID stays null, the equality test matches nothing, and HasGlass
            // comes back 0.
            sql = @"
declare @BOMHeaderID        t_BigID

select @CustomBrand = CustomBrand, @BOMHeaderID = BOMHeaderID
from dbo.SMInvoiceDetail
where InvoiceDetailID = @InvoiceDetailID

if exists(
select 1
from dbo.MMBOMDoorDetailCustomer c
where BOMDoorFormulaType = 1 and
    BOMHeaderID = @BOMHeaderID
)
begin
    set @HasGlass = 1
end
else
begin
    set @HasGlass = 0
end
";
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // The batch returns no result set, so a non-query call is enough; the outputs are read
            // from the collection afterwards.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
            // The SQL always sets @HasGlass to 0 or 1, so the byte conversion only ever sees one
            // of those two values.
            CustomBrand.Value = paraCollec["CustomBrand"].Value.ToString();
            HasGlass.Value = Convert.ToByte(paraCollec["HasGlass"].Value);
        }
        #endregion

        #region 函数:UpdateRepairInfo(DALExecuteArgs args,t_BigID InvoiceDetailID,t_nDesc RepairResion,t_Status RepairPrincipal,t_Price RepairPrice)|SM|1
        /// <summary>
        /// UpdateRepairInfo
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        /// <param name="RepairResion">返修原因</param>
        /// <param name="RepairPrincipal">返修原责任</param>
        /// <param name="RepairPrice">返修费用(售价为0的商品用到)</param>
        public void UpdateRepairInfo(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc RepairResion, t_Status RepairPrincipal, t_Price RepairPrice)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            // Unlike InsertRepairInfo, this never creates a row: a line without an extension row
            // keeps no repair data.
            paraCollec = new TSDbParameterCollection();
            paraCollec.Add(new TSDbParameter("RepairResion", RepairResion));
            paraCollec.Add(new TSDbParameter("RepairPrincipal", RepairPrincipal));
            paraCollec.Add(new TSDbParameter("RepairPrice", RepairPrice));
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // Overwrites all three repair columns together; passing a value for only one still
            // replaces the other two with whatever was passed.
            sql = @"
    update dbo.EXSMInvoiceDetail
    set RepairResion = @RepairResion,
        RepairPrincipal = @RepairPrincipal,
        RepairPrice = @RepairPrice
    where InvoiceDetailID = @InvoiceDetailID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:InsertRepairInfo(DALExecuteArgs args,t_BigID InvoiceDetailID,t_nDesc RepairResion,t_Status RepairPrincipal,t_BigID RepairInvoiceDetailID,t_nDesc RepairDetailCoding,t_Price RepairPrice)|SM|1
        /// <summary>
        /// 添加保存返修原因的数据
        /// </summary> 
        /// <param name="InvoiceDetailID">售货发票表明细编码</param>
        /// <param name="RepairResion">返修原因</param>
        /// <param name="RepairPrincipal">返修原责任</param>
        /// <param name="RepairInvoiceDetailID">返修完成后生成的发票明细ID</param>
        /// <param name="RepairDetailCoding">返修日志编码</param>
        /// <param name="RepairPrice">返修费用(售价为0的商品用到)</param>
        public void InsertRepairInfo(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc RepairResion, t_Status RepairPrincipal, t_BigID RepairInvoiceDetailID, t_nDesc RepairDetailCoding, t_Price RepairPrice)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            // Intended for a line with no extension row yet; every column it does not list takes
            // its table default.
            paraCollec = new TSDbParameterCollection();
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paraCollec.Add(new TSDbParameter("RepairResion", RepairResion));
            paraCollec.Add(new TSDbParameter("RepairPrincipal", RepairPrincipal));
            paraCollec.Add(new TSDbParameter("RepairInvoiceDetailID", RepairInvoiceDetailID));
            paraCollec.Add(new TSDbParameter("RepairDetailCoding", RepairDetailCoding));
            // A plain insert with no existence check, so the outcome for a line that already has
            // an extension row depends on the table's keys rather than on this code.
            sql = @"
    insert dbo.EXSMInvoiceDetail (InvoiceDetailID,RepairResion,RepairPrincipal,RepairInvoiceDetailID,RepairDetailCoding, RepairPrice)
    values(@InvoiceDetailID,@RepairResion,@RepairPrincipal,@RepairInvoiceDetailID,@RepairDetailCoding, @RepairPrice)

";
            // The price parameter is added after the SQL text is set; all six placeholders are
            // bound before execution either way.
            paraCollec.Add(new TSDbParameter("RepairPrice", RepairPrice));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:GetSMInvoiceDetailEXFew(DALExecuteArgs args,t_BigID InvoiceDetailID)|SM|1
        /// <summary>
        /// 获取简要信息(订单明细编码)
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        public DataTable GetSMInvoiceDetailEXFew(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            paraCollec = new TSDbParameterCollection();
            // Returns a single column; a line with no extension row yields an empty table rather
            // than a null value.
            sql = @"
                select FinishProductInvoiceDetailID 
                from dbo.EXSMInvoiceDetail
                where InvoiceDetailID = @InvoiceDetailID
";
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // The same InvoiceDetailID filter as the other readers, so at most one row is expected
            // when InvoiceDetailID is the table key.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, paraCollec);
        }
        #endregion

        #region 函数:GetSMInvoiceDetailEX(DALExecuteArgs args,t_BigID InvoiceDetailID)|SM|1
        /// <summary>
        /// 获取全部信息(订单明细编码)
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        public DataTable GetSMInvoiceDetailEX(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            paraCollec = new TSDbParameterCollection();
            // The column set of the returned table follows the current table definition, so
            // callers that read columns by name are affected by schema changes.
            sql = @"
                select *
                from dbo.EXSMInvoiceDetail
                where InvoiceDetailID = @InvoiceDetailID
";
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, paraCollec);
        }
        #endregion

        #region 函数:GetGlassTotalQty(DALExecuteArgs args,t_BigID InvoiceDetailID)|SM|1
        /// <summary>
        /// GetGlassTotalQty
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        public DataTable GetGlassTotalQty(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            paraCollec = new TSDbParameterCollection();
            // GlassTotalQty adds up ChildItemQty times the line's InvoiceQty over BOM door details
            // of formula type 1 whose code name contains the character 玻. Example: glass parts
            // with ChildItemQty 2 and 1 on a line with InvoiceQty 3 give (2 + 3 × 0) … that is 2×3
            // + 1×3 = 9. With no matching parts the sum is null and isnull turns it into 0.
            sql = @"
select	es.GlassInStockQty,
		isnull((	select sum(ChildItemQty* sd.InvoiceQty) 
				from dbo.MMBOMDoorDetailCustomer c
					inner join dbo.BDNCode n on
						n.NCodeItemID = c.BOMDoorStructID
					inner join dbo.SMInvoiceDetail sd on sd.BOMHeaderID = c.BOMHeaderID
				where 	sd.InvoiceDetailID = es.InvoiceDetailID 	and
					BOMDoorFormulaType = 1		and
					n.NCodeName like '%玻%'),0) as GlassTotalQty
from dbo.EXSMInvoiceDetail es 
where es.InvoiceDetailID=@InvoiceDetailID
";
            // Because the outer query reads from the extension table, a line without an extension
            // row returns no row at all, even if its BOM contains glass.
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, paraCollec);
        }
        #endregion

        #region 函数:DALSMInvoiceDetailEX_GetSMInvoiceDetailEXFewField(DALExecuteArgs args,t_BigID InvoiceDetailID)|SM|1
        /// <summary>
        /// GetSMInvoiceDetailEXFewField
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        public DataTable DALSMInvoiceDetailEX_GetSMInvoiceDetailEXFewField(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            paraCollec = new TSDbParameterCollection();
            // Returns the used quantity that DALSMInvoiceDetailEX_UpdateFinishProductUsedQty
            // accumulates together with the link stored by
            // DALSMInvoiceDetailEX_UpdateFinishProductInvoiceDetailID.
            sql = @"
                select d.FinishProductUsedInvoiceQty, d.FinishProductInvoiceDetailID
                from dbo.EXSMInvoiceDetail d
                where InvoiceDetailID = @InvoiceDetailID
";
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, paraCollec);
        }
        #endregion

        #region 函数:UpdateGlassInStockQty(DALExecuteArgs args,t_BigID InvoiceDetailID,t_Qty GlassInStockQty)|SM|1
        /// <summary>
        /// 修改玻璃入库数
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        /// <param name="GlassInStockQty">玻璃入库数</param>
        public void UpdateGlassInStockQty(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Qty GlassInStockQty)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            // Check-then-act upsert that touches only GlassInStockQty; IsGlassAllReady on an
            // existing row is left as it was.
            sql = @"
if not exists(select 1 from dbo.EXSMInvoiceDetail where InvoiceDetailID = @InvoiceDetailID)
begin
    insert dbo.EXSMInvoiceDetail (InvoiceDetailID,GlassInStockQty)
    values(@InvoiceDetailID,@GlassInStockQty)
end
else
begin

    update dbo.EXSMInvoiceDetail
    set GlassInStockQty = @GlassInStockQty
    where InvoiceDetailID = @InvoiceDetailID
end
";
            paraCollec = new TSDbParameterCollection();
            paraCollec.Add(new TSDbParameter("GlassInStockQty", GlassInStockQty));
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // A new row created here has no IsGlassAllReady value from this call, so readiness
            // must be set separately through UpdateGlassAllReady or the four-argument overload.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:UpdateGlassInStockQty(DALExecuteArgs args,t_BigID InvoiceDetailID,t_Qty GlassInStockQty,t_Bool IsGlassAllReady)|SM|1
        /// <summary>
        /// 修改玻璃入库数
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        /// <param name="GlassInStockQty">玻璃入库数</param>
        /// <param name="IsGlassAllReady">玻璃是否备齐</param>
        public void UpdateGlassInStockQty(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Qty GlassInStockQty, t_Bool IsGlassAllReady)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            // Writes the in-stock quantity and the readiness flag in one batch, so the two columns
            // cannot drift apart between separate calls.
            paraCollec = new TSDbParameterCollection();
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paraCollec.Add(new TSDbParameter("GlassInStockQty", GlassInStockQty));
            paraCollec.Add(new TSDbParameter("IsGlassAllReady", IsGlassAllReady));
            // Tries the update first and inserts only when @@rowcount reports that no row matched;
            // @@rowcount must be read directly after the update, because any statement placed
            // between the two would reset it.
            sql = @"

update dbo.EXSMInvoiceDetail
set GlassInStockQty = @GlassInStockQty, IsGlassAllReady = @IsGlassAllReady
where InvoiceDetailID = @InvoiceDetailID
if @@rowcount = 0
begin
    insert dbo.EXSMInvoiceDetail (InvoiceDetailID,GlassInStockQty, IsGlassAllReady)
    values(@InvoiceDetailID,@GlassInStockQty, @IsGlassAllReady)
end
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:UpdateGlassPurchasePrintCount(DALExecuteArgs args,t_BigID InvoiceDetailID)|SM|1
        /// <summary>
        /// 更改申请采购窗体打印次数+1
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        public void UpdateGlassPurchasePrintCount(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            // Each call adds exactly one to the print counter of the line.
            paraCollec = new TSDbParameterCollection();
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // A missing row starts at 1, and an existing row whose count is null is treated as 0,
            // so it also becomes 1; a count of 4 becomes 5.
            sql = @"
if not exists(select 1 from dbo.EXSMInvoiceDetail where InvoiceDetailID = @InvoiceDetailID)
begin
    insert dbo.EXSMInvoiceDetail (InvoiceDetailID,GlassPurchasePrintCount)
    values(@InvoiceDetailID,1)
end
else
begin

    update dbo.EXSMInvoiceDetail
    set GlassPurchasePrintCount = isnull(GlassPurchasePrintCount,0)+1
    where InvoiceDetailID = @InvoiceDetailID
end
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:SaveActualAddress(DALExecuteArgs args,t_BigID InvoiceDetailID,t_Desc ActualAddress)|SM|1
        /// <summary>
        /// 更新明细实际地址
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        /// <param name="ActualAddress">实际地址</param>
        public void SaveActualAddress(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Desc ActualAddress)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            paraCollec = new TSDbParameterCollection();
            // Update only: a line without an extension row keeps no actual address.
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paraCollec.Add(new TSDbParameter("ActualAddress", ActualAddress));
            sql = @"
            update dbo.EXSMInvoiceDetail 
            set ActualAddress = @ActualAddress
            where InvoiceDetailID = @InvoiceDetailID
";
            // No row count is returned, so a call for a line without an extension row cannot be
            // told apart from a successful one.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:SaveCustomBrand(DALExecuteArgs args,t_BigID InvoiceDetailID,t_nDesc CustomBrand)|SM|1
        /// <summary>
        /// 保存定制品牌信息
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        /// <param name="CustomBrand">定制品牌</param>
        public void SaveCustomBrand(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc CustomBrand)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            paraCollec = new TSDbParameterCollection();
            // Writes to the base dbo.SMInvoiceDetail table, not the extension table;
            // VerifyHasGlass reads CustomBrand back from the same base column.
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paraCollec.Add(new TSDbParameter("CustomBrand", CustomBrand));
            // Every base line matching the ID is updated; no extension row is needed.
            sql = @"
            update dbo.SMInvoiceDetail
            set CustomBrand = @CustomBrand
            where InvoiceDetailID = @InvoiceDetailID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:SaveBillCode(DALExecuteArgs args,t_BigID InvoiceDetailID,t_Desc BillCode)|SM|1
        /// <summary>
        /// 保存送货单号
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        /// <param name="BillCode">送货单号</param>
        public void SaveBillCode(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Desc BillCode)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            paraCollec = new TSDbParameterCollection();
            // Update only, like SaveActualAddress: the bill code is lost when the extension row
            // does not exist yet.
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paraCollec.Add(new TSDbParameter("BillCode", BillCode));
            sql = @"
            update dbo.EXSMInvoiceDetail
            set BillCode = @BillCode
            where InvoiceDetailID = @InvoiceDetailID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:SavePMCDescription(DALExecuteArgs args,t_BigID InvoiceDetailID,t_BigDesc PMCDescription)|SM|1
        /// <summary>
        /// 更新制造描述
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        /// <param name="PMCDescription">制造描述</param>
        public void SavePMCDescription(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigDesc PMCDescription)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            paraCollec = new TSDbParameterCollection();
            // Update only; the whole description is replaced, not appended to.
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paraCollec.Add(new TSDbParameter("PMCDescription", PMCDescription));
            sql = @"
            update dbo.EXSMInvoiceDetail
            set PMCDescription = @PMCDescription
            where InvoiceDetailID = @InvoiceDetailID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:UpdateCMParmsID(DALExecuteArgs args,t_BigID InvoiceDetailID,t_BigID GlassStyleID,t_BigID OpenModeID,t_BigID PutModeID,t_nDesc GlassStyleValue,t_nDesc OpenModeValue,t_nDesc PutModeValue)|SM|1
        /// <summary>
        /// 更新CMParmsID，GlassStyleValue
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        /// <param name="GlassStyleID">GlassStyleID</param>
        /// <param name="OpenModeID">OpenModeID</param>
        /// <param name="PutModeID">PutModeID</param>
        /// <param name="GlassStyleValue">GlassStyleValue</param>
        /// <param name="OpenModeValue">OpenModeValue</param>
        /// <param name="PutModeValue">PutModeValue</param>
        public void UpdateCMParmsID(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID GlassStyleID, t_BigID OpenModeID, t_BigID PutModeID, t_nDesc GlassStyleValue, t_nDesc OpenModeValue, t_nDesc PutModeValue)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            // The three IDs and their three display values are written together, so a caller
            // changing one pair must also pass the current values of the others.
            paraCollec = new TSDbParameterCollection();
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paraCollec.Add(new TSDbParameter("GlassStyleID", GlassStyleID));
            paraCollec.Add(new TSDbParameter("OpenModeID", OpenModeID));
            paraCollec.Add(new TSDbParameter("PutModeID", PutModeID));
            paraCollec.Add(new TSDbParameter("GlassStyleValue", GlassStyleValue));
            paraCollec.Add(new TSDbParameter("OpenModeValue", OpenModeValue));
            paraCollec.Add(new TSDbParameter("PutModeValue", PutModeValue));
            // Update only: a line without an extension row keeps none of these six values.
            sql = @"
            update dbo.EXSMInvoiceDetail
            set GlassStyleID=@GlassStyleID,
                OpenModeID=@OpenModeID,
                PutModeID=@PutModeID,
                GlassStyleValue=@GlassStyleValue,
                OpenModeValue=@OpenModeValue,
                PutModeValue=@PutModeValue
                
            where InvoiceDetailID =@InvoiceDetailID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:UpdateTheoryQty(DALExecuteArgs args,t_BigID InvoiceNo)|SM|1
        /// <summary>
        /// UpdateTheoryQty
        /// </summary> 
        /// <param name="InvoiceNo">销售单号</param>
        public void UpdateTheoryQty(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            // Works on every line of one order at once. Each line's TheoryQty is copied from
            // InvoiceQty and TheorySndQty from SndInvoiceQty. Example: an order with three lines,
            // one of which already has an extension row, gets one row updated and two rows
            // inserted.
            paraCollec = new TSDbParameterCollection();
            // Existing extension rows of the order are updated, and a row is inserted for every
            // line of the order that does not have one yet.
            sql = @"
if exists(select 1 from EXSMInvoiceDetail exd 
			inner join SMInvoiceDetail d on d.InvoiceDetailID=exd.InvoiceDetailID 
			where  d.InvoiceNo = @InvoiceNo)
begin
	update exd
	set exd.TheoryQty=InvoiceQty,
		exd.TheorySndQty=SndInvoiceQty
	from EXSMInvoiceDetail exd
	inner join SMInvoiceDetail d on
		d.InvoiceDetailID=exd.InvoiceDetailID 
	where d.InvoiceNo = @InvoiceNo
end
begin
	Insert into EXSMInvoiceDetail(InvoiceDetailID,TheoryQty, TheorySndQty)
	select InvoiceDetailID,InvoiceQty,SndInvoiceQty
	from SMInvoiceDetail d
	where InvoiceNo = @InvoiceNo
		and not exists(select 1 from EXSMInvoiceDetail x where x.InvoiceDetailID = d.InvoiceDetailID)
end
";
            // The parameter is matched against SMInvoiceDetail.InvoiceNo, not against an
            // InvoiceDetailID as in the other methods.
            paraCollec.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
            // The insert block runs whether or not the exists test passed; the exists guard only
            // skips an update that would match no rows. Running the method again refreshes the
            // copied quantities without creating duplicate rows, because of the not exists filter.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:DALSMInvoiceDetailEX_UpdateFinishProductInvoiceDetailID(DALExecuteArgs args,t_BigID InvoiceDetailID,t_BigID FinishProductInvoiceDetailID)|SM|1
        /// <summary>
        /// 保存成品三聚氰胺板编号
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        /// <param name="FinishProductInvoiceDetailID">成品三聚氰胺板编号</param>
        public void DALSMInvoiceDetailEX_UpdateFinishProductInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID FinishProductInvoiceDetailID)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            // Stores on this line the InvoiceDetailID of the finished-product line it draws from;
            // DALSMInvoiceDetailEX_UpdateFinishProductUsedQty later uses that ID as the key of the
            // row it increments.
            paraCollec = new TSDbParameterCollection();
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paraCollec.Add(new TSDbParameter("FinishProductInvoiceDetailID", FinishProductInvoiceDetailID));
            // Update only; a line without an extension row keeps no link.
            sql = @"
update dbo.EXSMInvoiceDetail
set FinishProductInvoiceDetailID = @FinishProductInvoiceDetailID
where InvoiceDetailID = @InvoiceDetailID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:DALSMInvoiceDetailEX_UpdateFinishProductUsedQty(DALExecuteArgs args,t_BigID FinishProductInvoiceDetailID,t_Qty InvoiceQty)|SM|1
        /// <summary>
        /// 增加三聚氰胺板已使用数量
        /// </summary> 
        /// <param name="FinishProductInvoiceDetailID">成品三聚氰胺板编号</param>
        /// <param name="InvoiceQty">订单数</param>
        public void DALSMInvoiceDetailEX_UpdateFinishProductUsedQty(DALExecuteArgs args, t_BigID FinishProductInvoiceDetailID, t_Qty InvoiceQty)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            // The row changed is the finished-product line's own extension row, identified by
            // FinishProductInvoiceDetailID, not the row of the line that consumes it.
            paraCollec = new TSDbParameterCollection();
            paraCollec.Add(new TSDbParameter("FinishProductInvoiceDetailID", FinishProductInvoiceDetailID));
            paraCollec.Add(new TSDbParameter("InvoiceQty", InvoiceQty));
            // Adds to a running total instead of overwriting it: a used quantity of 5 plus an
            // InvoiceQty of 3 gives 8, and a null total plus 3 gives 3. Calling this twice for the
            // same consumption counts it twice, and a finished-product line without an extension
            // row is not changed.
            sql = @"
update dbo.EXSMInvoiceDetail
set FinishProductUsedInvoiceQty = isnull(FinishProductUsedInvoiceQty,0) +  @InvoiceQty
where InvoiceDetailID = @FinishProductInvoiceDetailID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paraCollec, false);
        }
        #endregion

        #region 函数:DALSMInvoiceDetailEX_SaveABChildItemColor(DALExecuteArgs args,t_BigID InvoiceDetailID,t_nDesc ChildAItemColor,t_nDesc ChildBItemColor,t_Bool IsNeedProduce)|SM|1
        /// <summary>
        /// 如果明细存在更新颜色,不存在则添加
        /// </summary> 
        /// <param name="InvoiceDetailID">订单明细编码</param>
        /// <param name="ChildAItemColor">颜色A</param>
        /// <param name="ChildBItemColor">颜色B</param>
        /// <param name="IsNeedProduce">IsNeedProduce</param>
        public void DALSMInvoiceDetailEX_SaveABChildItemColor(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc ChildAItemColor, t_nDesc ChildBItemColor, t_Bool IsNeedProduce)
        {
            TSDbParameterCollection paraCollec;
            string sql;
            // IsNeedProduce is prepared before it is bound, so the value stored is the one it
            // holds after this call.
            IsNeedProduce.IsNullToZero();
            paraCollec = new TSDbParameterCollection();
            paraCollec.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            paraCollec.Add(new TSDbParameter("ChildAItemColor", ChildAItemColor));
            paraCollec.Add(new TSDbParameter("ChildBItemColor", ChildBItemColor));
            paraCollec.Add(new TSDbParameter("IsNeedProduce", IsNeedProduce));
            // Upsert of the two color values and the produce flag; an existing row keeps all its
            // other columns.
            sql = @"
if exists (select 1 from EXSMInvoiceDetail where InvoiceDetailID = @InvoiceDetailID )
begin
    update dbo.EXSMInvoiceDetail
    set ChildAItemColor = @ChildAItemColor,
        ChildBItemColor = @ChildBItemColor,
        IsNeedProduce = @IsNeedProduce
    where InvoiceDetailID = @InvoiceDetailID
end
else
begin
    insert into dbo.EXSMInvoiceDetail
        (InvoiceDetailID, ChildAItemColor, ChildBItemColor, IsNeedProduce)
    values
        (@InvoiceDetailID, @ChildAItemColor, @ChildBItemColor, @IsNeedProduce)
end
";
            // Runs through the query helper instead of ExecuteNonQuery; the batch returns no
            // result set, and whatever the helper returns is ignored.
            DBHelper.ExecuteQueryUnCommitted(args, sql, paraCollec);
        }
        #endregion
    }
}

/*
 * Reads and writes detail rows of the 领料表 (material-requisition detail) in
 * dbo.PTPutMeterialDetail, with one method each for add, edit and remove. Each method binds its
 * arguments into a TSDbParameterCollection and runs one inline T-SQL batch through
 * DBHelper.ExecuteNonQuery as CommandType.Text. Each batch checks, through
 * dbo.BDBill_VerifyUpdateStatus, that the owning bill can still be edited before it changes any
 * row. Update and Delete first check the record lock with dbo.SBLocker_CheckNotZero. Insert also
 * validates units, item attributes and batch rules, and hands back the new row's identity. The
 * class keeps no fields, so each call stands alone.
 */
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLPT 
{
	/// <summary>
	/// 对象"领料表"相关业务的数据访问对象
	/// </summary>
	public class DALPTPutMeterialDetail : ZENROVIO.IDALPT.IDALPTPutMeterialDetail
	{
        
		/// <summary>
		/// 领料表 - 新增
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID,CYSAREX.DWPUB.BLL.t_nUser LoginName,out CYSAREX.DWPUB.BLL.t_BigID PutMeterialDetailID,CYSAREX.DWPUB.BLL.t_BigID PutMeterialHeaderNo,CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6,CYSAREX.DWPUB.BLL.t_nDesc ItemBatch,CYSAREX.DWPUB.BLL.t_nDesc CuttingProgram,CYSAREX.DWPUB.BLL.t_Qty MeterialLeftLength,CYSAREX.DWPUB.BLL.t_Qty PutMeterialQty,CYSAREX.DWPUB.BLL.t_Qty SndPutMeterialQty,CYSAREX.DWPUB.BLL.t_ID UOMID,CYSAREX.DWPUB.BLL.t_ID SndUOMID,CYSAREX.DWPUB.BLL.t_BigID WarehouseNCodeID,CYSAREX.DWPUB.BLL.t_BigID LocationNCodeID,CYSAREX.DWPUB.BLL.t_Bool IsLockRate,CYSAREX.DWPUB.BLL.t_nDesc Description,CYSAREX.DWPUB.BLL.t_nUser ChangedBy,CYSAREX.DWPUB.BLL.t_DTSmall ChangedTime,CYSAREX.DWPUB.BLL.t_Float SndUOMRate,CYSAREX.DWPUB.BLL.t_DTSmall BillDate,CYSAREX.DWPUB.BLL.t_BigID StockBillUOMID,CYSAREX.DWPUB.BLL.t_Bool IsLessStock,CYSAREX.DWPUB.BLL.t_nDesc DetailDescription,CYSAREX.DWPUB.BLL.t_Status MeterialType)
		{
			PutMeterialDetailID = default(CYSAREX.DWPUB.BLL.t_BigID);
			// Each name here must match an @-variable in cmdText, because the batch refers to
			// every value by name only.
			var para = new TSDbParameterCollection();
para.Add(new TSDbParameter("SessionID", SessionID));
para.Add(new TSDbParameter("LoginName", LoginName));
// The extra true flag marks the one parameter whose value is read back after execution. Other
// values the batch rewrites are not returned to the caller, such as the UOM fields, the quantities
// and ItemAttrib1–3 changed by the verify procedures. Those rewritten values are stored in the row
// but never read back.
para.Add(new TSDbParameter("PutMeterialDetailID", PutMeterialDetailID, true));
para.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
para.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
para.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
para.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
para.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
para.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
para.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
para.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
para.Add(new TSDbParameter("ItemBatch", ItemBatch));
para.Add(new TSDbParameter("CuttingProgram", CuttingProgram));
para.Add(new TSDbParameter("MeterialLeftLength", MeterialLeftLength));
// If the caller passes null, the batch turns it into 0 before validation. A null PutMeterialQty is
// therefore stored as 0 and does not cause an error.
para.Add(new TSDbParameter("PutMeterialQty", PutMeterialQty));
para.Add(new TSDbParameter("SndPutMeterialQty", SndPutMeterialQty));
para.Add(new TSDbParameter("UOMID", UOMID));
para.Add(new TSDbParameter("SndUOMID", SndUOMID));
para.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
para.Add(new TSDbParameter("LocationNCodeID", LocationNCodeID));
para.Add(new TSDbParameter("IsLockRate", IsLockRate));
para.Add(new TSDbParameter("Description", Description));
para.Add(new TSDbParameter("ChangedBy", ChangedBy));
para.Add(new TSDbParameter("ChangedTime", ChangedTime));
para.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
para.Add(new TSDbParameter("BillDate", BillDate));
para.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
para.Add(new TSDbParameter("IsLessStock", IsLessStock));
para.Add(new TSDbParameter("DetailDescription", DetailDescription));
para.Add(new TSDbParameter("MeterialType", MeterialType));
// The batch runs in this order. First it replaces nulls with '' or 0. It takes BDBillNo from the
// header row and returns early if BDBill_VerifyUpdateStatus gives a nonzero code. MMUOM_Verify and
// MMItemBase_VerifyItemAttrib may rewrite their output arguments. The batch rule comes next: if
// the item's BatchManage is nonzero, an empty or null ItemBatch raises 80000 with argument 64045.
// If BatchManage is 0 and a batch is given, it raises 80000 with argument 64053. An item missing
// from MMItemBase skips both checks. The row is then inserted and scope_identity() gives its id.
// Finally BDBill_RefWriteBack runs with bill class 214.
var cmdText = "set nocount on\r\n\r\nset @DetailDescription = isnull(@DetailDescription,'')\r\nset @MeterialLeftLength = isnull( @MeterialLeftLength, 0) \r\nset @PutMeterialQty = isnull( @PutMeterialQty,0 )\r\nset @SndPutMeterialQty = isnull( @SndPutMeterialQty,0 )\r\nset @IsLockRate = isnull(@IsLockRate,0)\r\nset @SndUOMRate=isnull( @SndUOMRate, 0 )\r\nset @CuttingProgram = isnull(@CuttingProgram,'')\r\nset @Description = isnull(@Description,'')\r\nset @IsLessStock = isnull(@IsLessStock,0)\r\n\r\n-- ***********************************\r\n-- 校验单据可编辑性\r\ndeclare\t@Return\t\t\tint\r\ndeclare\t@BDBillNo\t\tt_BigID\r\ndeclare\t@ProductionTaskNo\tt_BigID\r\n\r\nselect\t@BDBillNo = BDBillNo\r\nfrom\tdbo.PTPutMeterialHeader \r\nwhere\tPutMeterialHeaderNo = @PutMeterialHeaderNo\r\n\r\nexec\t@Return = dbo.BDBill_VerifyUpdateStatus\r\n\t\t@BDBillNo\r\n\r\nif\t@Return <> 0\r\n\treturn\t@Return\r\n\t\r\n-- ***********************************\r\n-- 计量单位的处理\r\ndeclare\t@PrimaryQty_two\t\tt_Qty\r\ndeclare\t@SecondQty_two\t\tt_Qty\r\n\r\nexec\t@Return = dbo.MMUOM_Verify\r\n\t\t@ItemNCodeID, @UOMID output,\r\n\t\t@SndUOMID output, @SndUOMRate output,\r\n\t\t@PutMeterialQty output, @SndPutMeterialQty output,\r\n\t\t@PrimaryQty_two output, @SecondQty_two output\r\n\r\nif\t@Return <> 0\r\n\treturn\t@Return\r\n\r\n-- 校验辅助属性\r\nexec\t@Return = dbo.MMItemBase_VerifyItemAttrib\r\n\t\t@ItemNCodeID, @ItemAttrib1 output, @ItemAttrib2 output, @ItemAttrib3 output, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6,\r\n\t\t@SndUOMID\r\n\r\nif\t@Return <> 0\r\n\treturn\t@Return\r\n\t\r\nif exists(\tselect\tNCodeItemID\r\n\t\tfrom\tdbo.MMItemBase\r\n\t\twhere\tNCodeItemID = @ItemNCodeID\tand\r\n\t\t\tBatchManage <> 0\t)\r\nbegin\r\n\tif\t@ItemBatch is null or @ItemBatch = ''\r\n\tbegin\r\n\t\t-- 当前物料定义为采用批次管理，请输入批次信息。\r\n\t\traiserror( 80000, 11, 1, 64045 ) with seterror\r\n\t\treturn 80000\r\n\tend\r\nend\r\nelse if exists(\tselect\tNCodeItemID\r\n\t\tfrom\tdbo.MMItemBase\r\n\t\twhere\tNCodeItemID = @ItemNCodeID\tand\r\n\t\t\tBatchManage = 0\t)\r\nbegin\r\n\tif\t@ItemBatch is not null and @ItemBatch <> ''\r\n\tbegin\r\n\t\t-- 当前物料没有定义批次管理，请删除输入的批次信息。\r\n\t\traiserror( 80000, 11, 1, 64053 ) with seterror\r\n\t\treturn 80000\r\n\tend\r\nend\t\r\n\t\r\n-- 读取缺省仓位\r\n/*if\t@LocationNCodeID is null\r\nbegin\r\n\tselect\t@LocationNCodeID = DefaultLocationNCodeID\r\n\tfrom\tdbo.IMWarehouse\r\n\twhere\tNCodeItemID = @WarehouseNCodeID\r\n\r\n\tif\t@LocationNCodeID is null\r\n\tbegin\r\n\t\t-- 请指定当前明细行的收货仓位或者指定当前仓库的缺省收货仓位。\r\n\t\traiserror( 80000, 11, 1, 64043 ) with seterror\r\n\t\treturn 80000\r\n\tend\r\nend\r\nelse\r\nbegin\r\n\tif not exists(\tselect\tNCodeItemID\r\n\t\t\tfrom\tdbo.IMLocation\r\n\t\t\twhere\tWarehouseItemID = @WarehouseNCodeID\tand\r\n\t\t\t\tNCodeItemID = @LocationNCodeID\t)\r\n\tbegin\r\n\t\t-- 当前明细行的收货仓位不属于当前仓库，请重新输入。\r\n\t\traiserror( 80000, 11, 1, 64044 ) with seterror\r\n\t\treturn 80000\r\n\tend\r\nend*/\r\n\r\ninsert dbo.PTPutMeterialDetail\r\n(\r\n\tPutMeterialHeaderNo, BDBillNo, ItemNCodeID, ItemAttrib1,ItemAttrib2 , ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6,\r\n\tItemBatch, CuttingProgram, MeterialLeftLength, PutMeterialQty, SndPutMeterialQty, UOMID, SndUOMID, IsLockRate,\r\n\tDescription, ChangedBy, ChangedTime, WarehouseNCodeID, LocationNCodeID, SndUOMRate, StockBillUOMID,\r\n\tStockBillQty, SndStockBillQty, StockQty, SndStockQty, IsLessStock, DetailDescription, MeterialType\r\n)\r\nvalues\r\n(\r\n\t@PutMeterialHeaderNo, @BDBillNo, @ItemNCodeID, @ItemAttrib1, @ItemAttrib2 , @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6,\r\n\t@ItemBatch, @CuttingProgram, @MeterialLeftLength, @PutMeterialQty, @SndPutMeterialQty, @UOMID, @SndUOMID, @IsLockRate,\r\n\t@Description, @LoginName, getdate(), @WarehouseNCodeID, @LocationNCodeID, @SndUOMRate, @StockBillUOMID,\r\n\t0, 0, 0, 0, @IsLessStock, @DetailDescription, @MeterialType\r\n)\t\r\nset\t@PutMeterialDetailID = scope_identity()\r\n\r\n-- 关联单据的更新\r\nexec\t@Return = dbo.BDBill_RefWriteBack\r\n\t\t@SessionID, @LoginName,\r\n\t\t214,\t\t-- @BDBillClassID, \r\n\t\t@PutMeterialHeaderNo, @PutMeterialDetailID\r\n\r\nif\t@Return <> 0\r\n\treturn\t@Return";
// The insert stores ChangedBy from @LoginName and ChangedTime from getdate(). The four
// stock-quantity columns always start at 0, whatever the caller supplies.
DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, para, false);
// This converts the raw parameter value into the t_BigID type. It copies the identity that the
// batch assigned after its insert, before BDBill_RefWriteBack ran.
PutMeterialDetailID.SetValueWithObject(para["PutMeterialDetailID"].Value);
			return ;
		}
      
		/// <summary>
		/// 领料表 - 更新
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID,CYSAREX.DWPUB.BLL.t_nUser LoginName,CYSAREX.DWPUB.BLL.t_BigID LockerID,CYSAREX.DWPUB.BLL.t_BigID PutMeterialDetailID,CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2,CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5,CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6,CYSAREX.DWPUB.BLL.t_nDesc ItemBatch,CYSAREX.DWPUB.BLL.t_nDesc CuttingProgram,CYSAREX.DWPUB.BLL.t_Qty MeterialLeftLength,CYSAREX.DWPUB.BLL.t_Qty PutMeterialQty,CYSAREX.DWPUB.BLL.t_Qty SndPutMeterialQty,CYSAREX.DWPUB.BLL.t_ID UOMID,CYSAREX.DWPUB.BLL.t_ID SndUOMID,CYSAREX.DWPUB.BLL.t_BigID WarehouseNCodeID,CYSAREX.DWPUB.BLL.t_BigID LocationNCodeID,CYSAREX.DWPUB.BLL.t_Bool IsLockRate,CYSAREX.DWPUB.BLL.t_nDesc Description,CYSAREX.DWPUB.BLL.t_nUser ChangedBy,CYSAREX.DWPUB.BLL.t_DTSmall ChangedTime,CYSAREX.DWPUB.BLL.t_Float SndUOMRate,CYSAREX.DWPUB.BLL.t_BigID StockBillUOMID,CYSAREX.DWPUB.BLL.t_Bool IsLessStock,CYSAREX.DWPUB.BLL.t_nDesc DetailDescription,CYSAREX.DWPUB.BLL.t_Status MeterialType) 
		{
			// Update follows the same validation path as Insert but adds a lock check first. It
			// finds the header through the detail row, because no header number is passed in.
			var para = new TSDbParameterCollection();
para.Add(new TSDbParameter("SessionID", SessionID));
para.Add(new TSDbParameter("LoginName", LoginName));
// LockerID is checked together with SessionID and LoginName against the name 'TPutMeterialDetail'.
// The batch stops only when SBLocker_CheckNotZero returns a value greater than zero. Zero or a
// negative value lets it continue.
para.Add(new TSDbParameter("LockerID", LockerID));
// This id selects the single row that is changed. It is also the start of the detail-to-header
// join that finds BDBillNo for the editability check.
para.Add(new TSDbParameter("PutMeterialDetailID", PutMeterialDetailID));
para.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
para.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
para.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
para.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
para.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
para.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
para.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
para.Add(new TSDbParameter("ItemBatch", ItemBatch));
para.Add(new TSDbParameter("CuttingProgram", CuttingProgram));
para.Add(new TSDbParameter("MeterialLeftLength", MeterialLeftLength));
para.Add(new TSDbParameter("PutMeterialQty", PutMeterialQty));
para.Add(new TSDbParameter("SndPutMeterialQty", SndPutMeterialQty));
para.Add(new TSDbParameter("UOMID", UOMID));
para.Add(new TSDbParameter("SndUOMID", SndUOMID));
para.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
para.Add(new TSDbParameter("LocationNCodeID", LocationNCodeID));
para.Add(new TSDbParameter("IsLockRate", IsLockRate));
para.Add(new TSDbParameter("Description", Description));
para.Add(new TSDbParameter("ChangedBy", ChangedBy));
para.Add(new TSDbParameter("ChangedTime", ChangedTime));
para.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
para.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));
para.Add(new TSDbParameter("IsLessStock", IsLessStock));
para.Add(new TSDbParameter("DetailDescription", DetailDescription));
para.Add(new TSDbParameter("MeterialType", MeterialType));
// The steps differ from Insert in three ways. The lock check runs first. BDBillNo comes from
// joining the detail row to its header by PutMeterialDetailID, so an unknown id leaves @BDBillNo
// null when the verify procedure is called. The SET list leaves PutMeterialHeaderNo, BDBillNo and
// the four stock-quantity columns as stored. ChangedBy is set from @LoginName and ChangedTime from
// getdate(). The same unit, attribute and batch rules apply, and so do the error codes 80000 with
// arguments 64045 and 64053. The batch ends after the update, with no write-back call.
var cmdText = "set nocount on\r\n\r\nset @DetailDescription = isnull(@DetailDescription,'')\r\nset @MeterialLeftLength = isnull( @MeterialLeftLength, 0) \r\nset @PutMeterialQty = isnull( @PutMeterialQty,0 )\r\nset @SndPutMeterialQty = isnull( @SndPutMeterialQty,0 )\r\nset @IsLockRate = isnull(@IsLockRate,0)\r\nset @SndUOMRate=isnull( @SndUOMRate, 0 )\r\nset @CuttingProgram = isnull(@CuttingProgram,'')\r\nset @Description = isnull(@Description,'')\r\nset @IsLessStock = isnull(@IsLessStock,0)\r\n-- ***********************************\r\n-- 校验记录锁\r\ndeclare\t@Return\t\tt_ID\r\n\r\nexec\t@Return = dbo.SBLocker_CheckNotZero\r\n\t\t@LockerID, @SessionID, @LoginName, 'TPutMeterialDetail'\r\n\r\nif\t@Return > 0\r\n\treturn\t@Return\r\n-- ***********************************\r\n\r\n-- ***********************************\r\n-- 校验单据可编辑性\r\ndeclare\t@BDBillNo\t\t\tt_BigID\r\ndeclare\t@ProductionPutItemHeaderNo\tt_BigID\r\ndeclare\t@MustQtyQrg\t\t\tt_Qty\r\ndeclare\t@ProductionTaskNo\t\tt_BigID\r\n\r\nselect\t@BDBillNo = h.BDBillNo\r\nfrom\tdbo.PTPutMeterialDetail d\r\n\tinner join dbo.PTPutMeterialHeader h on\r\n\t\td.PutMeterialHeaderNo = h.PutMeterialHeaderNo\r\nwhere\td.PutMeterialDetailID = @PutMeterialDetailID\r\n\r\nexec\t@Return = dbo.BDBill_VerifyUpdateStatus\r\n\t\t@BDBillNo\r\n\r\nif\t@Return <> 0\r\n\treturn\t@Return\r\n\r\n-- ***********************************\r\n-- 计量单位的处理\r\ndeclare\t@PrimaryQty_two\t\tt_Qty\r\ndeclare\t@SecondQty_two\t\tt_Qty\r\n\r\nexec\t@Return = dbo.MMUOM_Verify\r\n\t\t@ItemNCodeID, @UOMID output,\r\n\t\t@SndUOMID output, @SndUOMRate output,\r\n\t\t@PutMeterialQty output, @SndPutMeterialQty output,\r\n\t\t@PrimaryQty_two output, @SecondQty_two output\r\n\r\nif\t@Return <> 0\r\n\treturn\t@Return\r\n\r\n-- 校验辅助属性\r\nexec\t@Return = dbo.MMItemBase_VerifyItemAttrib\r\n\t\t@ItemNCodeID, @ItemAttrib1  output, @ItemAttrib2 output, @ItemAttrib3 output, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6,\r\n\t\t@SndUOMID\r\n\r\nif\t@Return <> 0\r\n\treturn\t@Return\r\n\t\r\nif exists(\tselect\tNCodeItemID\r\n\t\tfrom\tdbo.MMItemBase\r\n\t\twhere\tNCodeItemID = @ItemNCodeID\tand\r\n\t\t\tBatchManage <> 0\t)\r\nbegin\r\n\tif\t@ItemBatch is null or @ItemBatch = ''\r\n\tbegin\r\n\t\t-- 当前物料定义为采用批次管理，请输入批次信息。\r\n\t\traiserror( 80000, 11, 1, 64045 ) with seterror\r\n\t\treturn 80000\r\n\tend\r\nend\r\nelse if exists(\tselect\tNCodeItemID\r\n\t\tfrom\tdbo.MMItemBase\r\n\t\twhere\tNCodeItemID = @ItemNCodeID\tand\r\n\t\t\tBatchManage = 0\t)\r\nbegin\r\n\tif\t@ItemBatch is not null and @ItemBatch <> ''\r\n\tbegin\r\n\t\t-- 当前物料没有定义批次管理，请删除输入的批次信息。\r\n\t\traiserror( 80000, 11, 1, 64053 ) with seterror\r\n\t\treturn 80000\r\n\tend\r\nend\t\r\n\t\r\n-- 读取缺省仓位\r\n/*if\t@LocationNCodeID is null\r\nbegin\r\n\tselect\t@LocationNCodeID = DefaultLocationNCodeID\r\n\tfrom\tdbo.IMWarehouse\r\n\twhere\tNCodeItemID = @WarehouseNCodeID\r\n\r\n\tif\t@LocationNCodeID is null\r\n\tbegin\r\n\t\t-- 请指定当前明细行的收货仓位或者指定当前仓库的缺省收货仓位。\r\n\t\traiserror( 80000, 11, 1, 64043 ) with seterror\r\n\t\treturn 80000\r\n\tend\r\nend\r\nelse\r\nbegin\r\n\tif not exists(\tselect\tNCodeItemID\r\n\t\t\tfrom\tdbo.IMLocation\r\n\t\t\twhere\tWarehouseItemID = @WarehouseNCodeID\tand\r\n\t\t\t\tNCodeItemID = @LocationNCodeID\t)\r\n\tbegin\r\n\t\t-- 当前明细行的收货仓位不属于当前仓库，请重新输入。\r\n\t\traiserror( 80000, 11, 1, 64044 ) with seterror\r\n\t\treturn 80000\r\n\tend\r\nend*/\r\n\r\nupdate\tdbo.PTPutMeterialDetail\r\nset\tItemNCodeID = @ItemNCodeID,\r\n\tItemAttrib1 = @ItemAttrib1,\r\n\tItemAttrib2 = @ItemAttrib2,\r\n\tItemAttrib3 = @ItemAttrib3,\r\n\tItemAttrib4 = @ItemAttrib4,\r\n\tItemAttrib5 = @ItemAttrib5,\r\n\tItemAttrib6 = @ItemAttrib6,\r\n\tItemBatch = @ItemBatch,\r\n\tUOMID = @UOMID,\r\n\tSndUOMID = @SndUOMID,\r\n\tSndUOMRate = @SndUOMRate,\r\n\tPutMeterialQty = @PutMeterialQty,\r\n\tSndPutMeterialQty = @SndPutMeterialQty,\r\n\tWarehouseNCodeID = @WarehouseNCodeID,\r\n\tLocationNCodeID = @LocationNCodeID,\r\n\tChangedBy = @LoginName,\r\n\tChangedTime = getdate(),\r\n\tDescription = @Description,\r\n\tIsLockRate = @IsLockRate,\r\n\tCuttingProgram = @CuttingProgram,\r\n\tStockBillUOMID = @StockBillUOMID,\r\n\tIsLessStock = @IsLessStock,\r\n\tDetailDescription = @DetailDescription,\r\n\tMeterialType = @MeterialType\r\nwhere\tPutMeterialDetailID = @PutMeterialDetailID\r\n\r\n-- 关联单据的更新\r\n/*exec\t@Return = dbo.BDBill_RefWriteBack\r\n\t\t@SessionID, @LoginName,\r\n\t\t214,\t\t-- @BDBillClassID, \r\n\t\t@PutMeterialHeaderNo, @PutMeterialDetailID\r\n\r\nif\t@Return <> 0\r\n\treturn\t@Return*/";
// Nothing is read back, so any values the verify procedures rewrite go only to the stored row.
DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, para, false);
return ;
		}

		/// <summary>
		/// 删除领料表
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID,CYSAREX.DWPUB.BLL.t_nUser LoginName,CYSAREX.DWPUB.BLL.t_BigID LockerID,CYSAREX.DWPUB.BLL.t_BigID PutMeterialDetailID)
		{
			// Delete needs only the detail id plus the session, user and lock identity. The bill
			// number is found inside the batch.
			var para = new TSDbParameterCollection();
para.Add(new TSDbParameter("SessionID", SessionID));
para.Add(new TSDbParameter("LoginName", LoginName));
// This must be the locker the caller holds for this record, or the lock check in the batch ends
// the run before the delete.
para.Add(new TSDbParameter("LockerID", LockerID));
para.Add(new TSDbParameter("PutMeterialDetailID", PutMeterialDetailID));
// Two guards come before the delete: the record lock, then the owning bill's editability found
// through the detail-to-header join. If either returns a stopping code, the batch ends and no row
// is removed. If no row has @PutMeterialDetailID, the delete matches zero rows.
var cmdText = "\r\nset nocount on\r\n\r\n-- ***********************************\r\n-- 校验记录锁\r\ndeclare\t@Return\t\tt_ID\r\n\r\nexec\t@Return = dbo.SBLocker_CheckNotZero\r\n\t\t@LockerID, @SessionID, @LoginName, 'TPutMeterialDetail'\r\n\r\nif\t@Return > 0\r\n\treturn\t@Return\r\n-- ***********************************\r\n\r\n-- ***********************************\r\n-- 校验单据可编辑性\r\ndeclare\t@BDBillNo\t\t\tt_BigID\r\ndeclare\t@ProductionPutItemHeaderNo\tt_BigID\r\ndeclare\t@MustQtyQrg\t\t\tt_Qty\r\ndeclare\t@ProductionTaskNo\t\tt_BigID\r\n\r\nselect\t@BDBillNo = h.BDBillNo\r\nfrom\tdbo.PTPutMeterialDetail d\r\n\tinner join dbo.PTPutMeterialHeader h on\r\n\t\td.PutMeterialHeaderNo = h.PutMeterialHeaderNo\r\nwhere\td.PutMeterialDetailID = @PutMeterialDetailID\r\n\r\nexec\t@Return = dbo.BDBill_VerifyUpdateStatus\r\n\t\t@BDBillNo\r\n\r\nif\t@Return <> 0\r\n\treturn\t@Return\r\n\r\n\r\n-- if exists(\tselect\tpid.ProductionPutItemDetailID\r\n-- \t\tfrom\tdbo.PTProductionPutItemDetail pid\r\n-- \t\t\tinner join dbo.PTProductionPutItemHeader pih on\r\n-- \t\t\t\tpid.ProductionPutItemHeaderNo = pih.ProductionPutItemHeaderNo\t\t\t\t\r\n-- \t\t\tinner join dbo.IMStockBillDetail d on\r\n-- \t\t\t\tpih.ProductionTaskNo = d.ProductionTaskNo\r\n-- \t\t\tinner join dbo.BDBill b on\r\n-- \t\t\t\td.BDBillNo = d.BDBillNo\r\n-- \t\twhere\tpid.ProductionPutItemDetailID = @ProductionPutItemDetailID\tand\r\n-- \t\t\t--( pid.StockBillQty <> 0\t\t\t\t\t\tor\r\n-- \t\t\t--pid.WIPQty <> 0\t)\t\t\t\t\t\tand\t\t\t\t\r\n-- \t\t\t( b.BDBillClassID = 101 and b.IsRedBill = 0 )\t\t\t\tand\r\n-- \t\t\tb.IsCanceled = 0\t)\t\r\n-- begin\r\n-- \t-- 当前明细已生成生产入库单，无法删除。\r\n-- \traiserror( 80000, 11, 1, 62019 )\r\n-- \treturn 80000\r\n-- end\r\n\r\n\r\ndelete\tdbo.PTPutMeterialDetail\r\nwhere\tPutMeterialDetailID = @PutMeterialDetailID\r\n";
// The call returns no row count, so the caller cannot tell from this method whether a row was
// actually deleted.
DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, para, false);
return ;
		}
	}
	
}

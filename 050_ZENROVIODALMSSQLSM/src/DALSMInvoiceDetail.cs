/*
 * Reads invoice detail rows from dbo.SMInvoiceDetail and marks them as planned. Rows are read
 * alone or joined with the invoice header, the item master MMItemBase, the extension table
 * EXSMInvoiceDetail and the SN quantity table. Each method builds one SQL text and, when that text
 * has @-named placeholders, fills a TSDbParameterCollection; it passes both to the class's
 * ExecuteQuery or ExecuteNonQuery helper and returns the DataTable unchanged. Lookups by invoice
 * number, and GetSMInvoiceHeaderDetail and its Few variant, format the ID's Value straight into
 * the text rather than binding a parameter. None of these methods reads or writes a field, so they
 * need no call order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Text;

using TSDBAManagerV20;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.BLL.SM;

namespace ZENROVIO.DALMSSQLSM
{
    public partial class DALSMInvoiceDetail : IDALSMInvoiceDetail
    {
        /// <summary>
        /// Returns one column, InvoiceQty, filtered by detail ID through a bound parameter. An ID
        /// with no row gives an empty table, not an exception from the SQL itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable DALSMInvoiceDetail_GetSMInvoiceDetailFewFieldByInvoiceDetailID(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paramCol = new TSDbParameterCollection();
            StringBuilder sbCmdText = new StringBuilder();
            /// <summary>
            /// 根据出货单子件编号获得相关信息（只备份重要字段InvoiceQty）
            /// </summary>
            sbCmdText.Append
            (@"
select	d.InvoiceQty
from	dbo.SMInvoiceDetail d
where	d.InvoiceDetailID = @InvoiceDetailID ");
                // The parameter name pairs with the @InvoiceDetailID placeholder in the text, so a
                // rename must change both.
                paramCol.Add
                    (new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
                return ExecuteQuery(args, sbCmdText.ToString(), paramCol);
        }
        /// <summary>
        /// Returns every detail row of one invoice with item, header and optional extension
        /// columns. Because EXSMInvoiceDetail is left-joined, an invoice with 3 detail rows, one
        /// lacking an extension row, still yields 3 rows, and that row's esm columns
        /// (IsNeedProduce, ChildAItemColor, ChildBItemColor) are DBNull. The inner joins to
        /// MMItemBase and SMInvoiceHeader drop any detail whose item or header row is absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceDetailByInvoiceNoFew(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            // String.Format writes InvoiceNo.Value into the text, so InvoiceNo 1024 gives "where
            // d.InvoiceNo = 1024" and the SQL text differs for every invoice.
            string strSQL = String.Format(
                                            @"
select d.SNQty,d.DetailModifyStatus,m.UnNeedArrangeFlow,
d.CustomBrand,d.InvoiceDetailID,d.InvoiceNo,d.IsPlanned,h.ApproveStatus,h.IsAllowProduce,h.BillVersionDone,
d.ItemNCodeID,m.NCodeName as ItemNCodeName,
d.ItemAttrib1,d.ItemAttrib2,d.ItemAttrib3,d.ItemAttrib4,d.ItemAttrib5,d.ItemAttrib6,
m.UseItemAttrib1,m.UseItemAttrib2,m.UseItemAttrib3,m.UseItemAttrib4,m.UseItemAttrib5,m.UseItemAttrib6,
m.ItemType,
d.InvoiceQty,d.SndInvoiceQty,d.UOMID,d.SndUOMID,d.SndUOMRate,esm.IsNeedProduce
, m.IsCutoffMeterial, esm.ChildAItemColor, esm.ChildBItemColor, 
d.OriginalBillPrice, d.OriginalTotalAmount, m.WallThickness, d.AllCube
from dbo.SMInvoiceDetail d
    inner join dbo.MMItemBase m on
        d.ItemNCodeID = m.NCodeItemID
    inner join dbo.SMInvoiceHeader h on
        h.InvoiceNo = d.InvoiceNo  
    left outer join EXSMInvoiceDetail esm on 
        esm.InvoiceDetailID = d.InvoiceDetailID
where	d.InvoiceNo = {0}",
                                                InvoiceNo.Value
                                             );
            return ExecuteQuery(args, strSQL);
        }

        /// <summary>
        /// Lists the detail and extension columns used when copying an invoice's lines. Unlike the
        /// Few variant, EXSMInvoiceDetail is inner-joined here, so in the 3-row example above only
        /// 2 rows come back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceDetailByInvoiceNoCopy(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            string strSQL = String.Format(
                                            @"
select d.InvoiceDetailID,d.BOMHeaderID,d.BOMDoorHeaderID,d.ItemNCodeID,d.ItemAttrib1,d.ItemAttrib2,
d.ItemAttrib3,d.ItemAttrib4,d.ItemAttrib5,d.ItemAttrib6,d.InvoiceQty,d.DoorPricePolicy,d.DoorComputePriceQty,
d.DoorPriceAddMinus,d.DiscountRate,d.OriginalBillPrice,d.OriginalTotalAmount,d.OriginalDiscountAmount,d.Description,
d.DoorPriceAddMinusDesc,d.MeterialDiscountRate,d.UOM,d.IsSpecial,d.DoorPriceAdjust,d.RoundAmount,d.RoundPrice,d.IsCustomDoor,
exd.GlassStyleID,exd.OpenModeID,exd.PutModeID,exd.GlassStyleValue,exd.OpenModeValue,exd.PutModeValue,d.DimensionType,
d.BOMDoorStructHeaderID,d.DetailIndex,d.InvoiceDetailWPDoorInfoID       
from dbo.SMInvoiceDetail d
    inner join dbo.EXSMInvoiceDetail exd on
        d.InvoiceDetailID = exd.InvoiceDetailID
where	d.InvoiceNo = {0}",
                                                InvoiceNo.Value
                                            );
            // No parameter collection is passed because the value is already inside strSQL.
            return ExecuteQuery(args, strSQL);
        }

        /// <summary>
        /// Returns all columns of all four joined tables. Columns with the same name in more than
        /// one table, such as InvoiceNo in both d and h, or InvoiceDetailID in both d and exd,
        /// appear more than once in the result. A detail missing from any of the joined tables is
        /// left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceDetailByInvoiceNo(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            string strSQL = String.Format(
                                            @"
select	*
from	dbo.SMInvoiceDetail d
    inner join dbo.MMItemBase m on
        d.ItemNCodeID = m.NCodeItemID
    inner join dbo.SMInvoiceHeader h on
        h.InvoiceNo = d.InvoiceNo
    inner join dbo.EXSMInvoiceDetail exd on
        d.InvoiceDetailID = exd.InvoiceDetailID
where	d.InvoiceNo = {0}",
                                                InvoiceNo.Value
                                            );

            return ExecuteQuery(args, strSQL);
        }

        /// <summary>
        /// Returns only the detail IDs of one invoice, with no joins, so every detail row of that
        /// invoice is listed even if it has no item, header or extension row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceDetailIDByInvoiceNo(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            string strSQL = String.Format(
                                            @"
select	d.InvoiceDetailID
from	dbo.SMInvoiceDetail d
where	d.InvoiceNo = {0}",
                                                InvoiceNo.Value
                                            );
            return ExecuteQuery(args, strSQL);
        }

        /// <summary>
        /// Returns the editing fields of one detail: its quantities, per-part out-stock plan and
        /// fact quantities, header status flags and item attribute switches. SMInvoiceDetailSN is
        /// left-joined, so a detail without an SN row still returns one row with its Fact*SNQty
        /// columns set to DBNull. The inner joins mean a detail whose header or item row is missing
        /// returns no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceDetailByInvoiceDetailIDFew(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paramCol = new TSDbParameterCollection();
            StringBuilder sbCmdText = new StringBuilder();
            /// <summary>
            /// 根据出货单子件编号获得相关信息(这里为了把出货单明细编辑的相关基础属性列出来即可，不需要全部信息下下来呢)
            /// </summary>
            sbCmdText.Append
            (@"
select d.CustomBrand,d.InvoiceNo,d.BOMDoorHeaderID,d.InvoiceQty,h.CustomerNCodeID,h.BDBillClassID,m.UnNeedArrangeFlow,d.IsPlanned,
d.DetailModifyStatus,d.InStockStatus,d.IsClosed,d.SNQty,d.InStockedQty,d.OutStockedQty,d.OutStockPlanQty,d.OutStockFactQty,d.FramOutStockPlanQty,
d.FramOutStockFactQty,d.FanOutStockPlanQty,d.FanOutStockFactQty,d.GlassOutStockPlanQty,d.GlassOutStockFactQty,d.BoardOutStockPlanQty,
d.BoardOutStockFactQty,d.WaistOutStockPlanQty,d.WaistOutStockFactQty,d.FittingOutStockPlanQty,d.FittingOutStockFactQty,d.OtherOutStockPlanQty,
d.OtherOutStockFactQty,d.OutStockStatus,d.ItemNCodeID,
d.ItemAttrib1,d.ItemAttrib2,d.ItemAttrib3,d.ItemAttrib4,d.ItemAttrib5,d.ItemAttrib6,
m.UseItemAttrib1,m.UseItemAttrib2,m.UseItemAttrib3,m.UseItemAttrib4,m.UseItemAttrib5,m.UseItemAttrib6,
m.SndUOMID,
d.DoorComputePriceQty,d.DoorComputePriceQtyCal,
sn.FactFramSNQty,sn.FactFanSNQty,sn.FactGlassSNQty,sn.FactBoardSNQty,sn.FactWaistSNQty,sn.FactFittingSNQty,sn.FactOtherSNQty,
h.OriginalReceivedAmount,d.OriginalTotalAmount,h.OriginalInvoiceAmount,m.ItemType,d.InvoiceDetailWPDoorInfoID,d.BOMHeaderID,
d.CurrentModifyBillDetailID,h.ApproveStatus,h.IsAllowProduce,h.GatheringStatus,m.NCodeName as ItemNCodeName
from	dbo.SMInvoiceDetail d
    inner join dbo.SMInvoiceHeader h on
        h.InvoiceNo = d.InvoiceNo
      inner join dbo.MMItemBase m on
        d.ItemNCodeID = m.NCodeItemID
     left outer join dbo.SMInvoiceDetailSN sn on
        sn.InvoiceDetailID = d.InvoiceDetailID
where	d.InvoiceDetailID = @InvoiceDetailID");
                paramCol.Add
                    (new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
                return ExecuteQuery(args, sbCmdText.ToString(), paramCol);
        }
        /// <summary>
        /// Reads one detail row's copyable columns without any join, so it returns a row even when
        /// the header, item or extension row is missing. Unlike GetSMInvoiceDetailByInvoiceNoCopy
        /// it adds InvoiceNo and SNQty but none of the EXSMInvoiceDetail glass, open-mode and
        /// put-mode columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceDetailByInvoiceDetailIDCopy(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paramCol = new TSDbParameterCollection();
            StringBuilder sbCmdText = new StringBuilder();
            /// <summary>
            /// 根据出货单子件编号获得相关信息（这里目前是复制存储过程调用）
            /// </summary>
            sbCmdText.Append
            (@"
select  d.InvoiceNo,d.InvoiceDetailID,d.BOMHeaderID,d.BOMDoorHeaderID,
        d.ItemNCodeID,d.ItemAttrib1,d.ItemAttrib2,d.ItemAttrib3,d.ItemAttrib4,
        d.ItemAttrib5,d.ItemAttrib6,d.InvoiceQty,d.DoorPricePolicy,d.DoorComputePriceQty,
        d.DoorPriceAddMinus,d.DiscountRate,d.OriginalBillPrice,d.OriginalTotalAmount,
        d.OriginalDiscountAmount,d.Description,d.DoorPriceAddMinusDesc,d.MeterialDiscountRate,
        d.UOM,d.IsSpecial,d.DoorPriceAdjust,d.SNQty,d.RoundAmount,d.RoundPrice,d.IsCustomDoor,
        d.DimensionType,d.BOMDoorStructHeaderID,d.DetailIndex,d.InvoiceDetailWPDoorInfoID
from	dbo.SMInvoiceDetail d
where	d.InvoiceDetailID = @InvoiceDetailID");
                paramCol.Add
                    (new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
                return ExecuteQuery(args, sbCmdText.ToString(), paramCol);
        }
        /// <summary>
        /// Reads the per-part out-stock plan quantities, OutStockPlanTime and BOMDoorStructHeaderID
        /// of one detail from SMInvoiceDetail alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceDetailByInvoiceDetailIDOnly(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paramCol = new TSDbParameterCollection();
            StringBuilder sbCmdText1 = new StringBuilder();

            /// <summary>
            /// 根据出货单子件编号获得出货单明细表中的相关字段
            /// MIS问题：138545
            /// </summary>
            sbCmdText1.Append
                (@"
select  d.BOMDoorStructHeaderID ,d.FramOutStockPlanQty,d.FanOutStockPlanQty,d.GlassOutStockPlanQty,
        d.WaistOutStockPlanQty,d.BoardOutStockPlanQty,d.FittingOutStockPlanQty,
        d.OtherOutStockPlanQty,d.OutStockPlanTime
   from	dbo.SMInvoiceDetail d
where	d.InvoiceDetailID = @InvoiceDetailID");

            paramCol.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            return ExecuteQuery(args, sbCmdText1.ToString(), paramCol);

        }

        /// <summary>
        /// Returns every column of the detail, header, item and SN tables for one detail ID, plus
        /// m.NCodeName again under the alias ItemNCodeName. The SN table is left-joined, so its
        /// columns are DBNull when the detail has no SN row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceDetailByInvoiceDetailID(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paramCol = new TSDbParameterCollection();
            StringBuilder sbCmdText = new StringBuilder();

            /// <summary>
            /// 根据出货单子件编号获得出货单表头与表身
            /// MIS 127253 出货单出货数量会修改成报价数量
            /// 查询字段中不再有AS InvoiceQty避免同名字段出现覆盖的情况发生
            /// </summary>
            sbCmdText.Append
                (@"
select	*, m.NCodeName as ItemNCodeName
from	dbo.SMInvoiceDetail d
    inner join dbo.SMInvoiceHeader h on
        h.InvoiceNo = d.InvoiceNo
    inner join dbo.MMItemBase m on
        d.ItemNCodeID = m.NCodeItemID
    left outer join dbo.SMInvoiceDetailSN sn on
        sn.InvoiceDetailID = d.InvoiceDetailID
where	d.InvoiceDetailID = @InvoiceDetailID");
                paramCol.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
                return ExecuteQuery(args, sbCmdText.ToString(), paramCol);
        }

        /// <summary>
        /// Finds details by CustomBrand, which can match rows on several invoices; each match comes
        /// back with all item, header and extension columns. Because all three joins are inner, a
        /// detail lacking an EXSMInvoiceDetail row is not returned even if its brand matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceDetailByCustomBrand(DALExecuteArgs args, t_BigID SessioniID, t_nDesc CustomBrand)
        {
            TSDbParameterCollection paramCol = new TSDbParameterCollection();
            StringBuilder sbCmdText = new StringBuilder();
            /// <summary>
            /// 根据出货单客户编号获得出货单明细相关信息
            /// </summary>
            sbCmdText.Append
            (@"
select	*
from	dbo.SMInvoiceDetail d
    inner join dbo.MMItemBase m on
        d.ItemNCodeID = m.NCodeItemID
    inner join dbo.SMInvoiceHeader h on
        h.InvoiceNo = d.InvoiceNo
    inner join dbo.EXSMInvoiceDetail exd on
        d.InvoiceDetailID = exd.InvoiceDetailID
where	d.CustomBrand = @CustomBrand");
                paramCol.Add(new TSDbParameter("CustomBrand", CustomBrand));
                return ExecuteQuery(args, sbCmdText.ToString(), paramCol);
        }
        /// <summary>
        /// Same filter as GetSMInvoiceDetailByCustomBrand but returns only InvoiceDetailID and uses
        /// no joins. It can therefore list details that the full variant drops. The unqualified
        /// column is unambiguous because only d is in the FROM clause.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceDetailByCustomBrandFew(DALExecuteArgs args, t_BigID SessioniID, t_nDesc CustomBrand)
        {
            TSDbParameterCollection paramCol = new TSDbParameterCollection();
            StringBuilder sbCmdText = new StringBuilder();
            /// <summary>
            /// 根据出货单客户编号获得出货单明细相关信息
            /// </summary>
            sbCmdText.Append
            (@"
select	InvoiceDetailID
from	dbo.SMInvoiceDetail d
where	d.CustomBrand = @CustomBrand");
                paramCol.Add(new TSDbParameter("CustomBrand", CustomBrand));
                return ExecuteQuery(args, sbCmdText.ToString(), paramCol);
        }
        /// <summary>
        /// Returns the amount, tax-amount and status columns that link one detail to its header.
        /// The detail ID is formatted into the text like the invoice-number lookups. The inner join
        /// returns nothing when the header row is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceHeaderDetailFew(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {
            string strSQL = String.Format(
                                                @"
select d.OriginalTotalAmount,d.InvoiceNo,h.CustomerNCodeID,
d.OriginalTotalAmount4Tax,d.OriginalTotalAmount4TaxReal,
d.TotalAmount4Tax,d.TotalAmount4TaxReal,d.BOMHeaderID,d.InvoiceQty,
h.IsAllowProduce,d.CustomBrand,h.GatheringStatus,h.ApproveStatus,h.PreferenceBill
from	dbo.SMInvoiceDetail d
	inner join dbo.SMInvoiceHeader h on
		d.InvoiceNo = h.InvoiceNo 
where	InvoiceDetailID = {0}",
                                                  InvoiceDetailID.Value
                                          );
            return ExecuteQuery(args, strSQL);
        }

        /// <summary>
        /// Returns all detail and header columns for one detail ID. As with the other select *
        /// queries, InvoiceNo appears twice in the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceHeaderDetail(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID)
        {
            string strSQL = String.Format(
                                                @"
select	*
from	dbo.SMInvoiceDetail d
	inner join dbo.SMInvoiceHeader h on
		d.InvoiceNo = h.InvoiceNo
where	InvoiceDetailID = {0}",
                                                  InvoiceDetailID.Value
                                          );
            return ExecuteQuery(args, strSQL);
        }

        /// <summary>
        /// Sets IsPlanned to 1 and records the caller's login name and time on one detail row. The
        /// update does not check the current IsPlanned value, so calling it again overwrites
        /// PlannedBy and PlannedTime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Planned(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID InvoiceDetailID, t_DTSmall PlannedTime)
        {
            TSDbParameterCollection paramCol = new TSDbParameterCollection();
            string strSQLcls = @"
update	dbo.SMInvoiceDetail
set		IsPlanned = 1,
		PlannedBy = @LoginName, 
		PlannedTime = @PlannedTime
where	InvoiceDetailID = @InvoiceDetailID
";
            paramCol.Add(new TSDbParameter("LoginName", LoginName));
            paramCol.Add(new TSDbParameter("PlannedTime", PlannedTime));
            paramCol.Add(new TSDbParameter("SessionID", SessionID));
            paramCol.Add(new TSDbParameter("LockerID", LockerID));
            paramCol.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            // No row count is read, so an ID that matches no row leaves the table unchanged
            // without raising anything from this method.
            ExecuteNonQuery(args, CommandType.Text, strSQLcls, paramCol, false);
        }
        /// <summary>
        /// Same update as Planned, but the time comes from the database server's getdate() instead
        /// of the caller, and the login name comes from args.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ProductionTask_Planned(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paramCol = new TSDbParameterCollection();
            string strSQLcls = @"
update	dbo.SMInvoiceDetail
set		IsPlanned = 1,
		PlannedBy = @LoginName, 
		PlannedTime = getdate()
where	InvoiceDetailID=@InvoiceDetailID
";
            // args.LoginName is wrapped in t_nUser so the parameter has the same type that Planned
            // binds for @LoginName.
            paramCol.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            paramCol.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            ExecuteNonQuery(args, CommandType.Text, strSQLcls, paramCol, false);
        }
        /// <summary>
        /// Returns the detail ID with its six ItemAttrib columns from SMInvoiceDetail only, so no
        /// item-master attribute switches are included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetItemAttrib(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection paramCol = new TSDbParameterCollection();
            string strSQLc = @"
select 
	InvoiceDetailID,ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,ItemAttrib5,ItemAttrib6 
from dbo.SMInvoiceDetail
where InvoiceDetailID=@InvoiceDetailID
";
            paramCol.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            return ExecuteQuery(args, strSQLc, paramCol);
        }
    }
}

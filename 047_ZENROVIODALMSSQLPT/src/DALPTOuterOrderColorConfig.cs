/*
 * Maintains the color list of an outer order in dbo.PTOuterOrderColorConfig by running SQL Server
 * text batches through DBHelper. Insert adds one color item if the order does not already have it.
 * Delete keeps only the listed items and removes the in-stock detail rows tied to the dropped
 * colors. Verify rejects duplicate color names, and GetColorConfig reads the list back. Delete
 * also rewrites ReSndInStockQty on the out-stock details, and it matches in-stock rows to colors
 * by comparing ItemAttrib4 with the stored ColorName.
 */
using System;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALPT;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLPT
{
	public class DALPTOuterOrderColorConfig : IDALPTOuterOrderColorConfig
	{
        /// <summary>
        /// Adds one pair of order and color item. Calling it again for a pair that is already
        /// stored does nothing, because the batch checks for the pair before it inserts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, t_BigID OuterOrderHeaderNo, t_BigID NCodeItemID)
		{
			TSDbParameterCollection sqlParams = null;
			String strSQL = "";
		sqlParams = new TSDbParameterCollection();
		sqlParams.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));
		sqlParams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
		sqlParams.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
		// ColorName is copied from BDNCode.NCodeName with trailing spaces removed, and Delete and
		// Verify later match on this copy. If no BDNCode row has the item id, @ColorName stays
		// null and the row is inserted without a name. ChangeTime is taken from the server clock.
		strSQL = @"
if	not exists( select 1
from	dbo.PTOuterOrderColorConfig
where	OuterOrderHeaderNo = @OuterOrderHeaderNo and
	NCodeItemID = @NCodeItemID)
begin
	declare	@ColorName	t_nDesc
	select	@ColorName = rtrim(NCodeName)
	from	dbo.BDNCode
	where	NCodeItemID = @NCodeItemID

	insert	dbo.PTOuterOrderColorConfig
	(	OuterOrderHeaderNo, NCodeItemID, ChangedBy, ChangeTime , ColorName)
	values(	@OuterOrderHeaderNo, @NCodeItemID, @LoginName, getdate() , @ColorName)
end
";
		DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, sqlParams, false);
        }

        /// <summary>
        /// NCodeItemIDstr holds the comma-separated ids of the colors to keep, and every other
        /// color of the order is removed. For example, if items 5, 7 and 9 are configured and the
        /// input is "5,9", item 7 and its in-stock detail rows are deleted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID OuterOrderHeaderNo, t_BigDesc NCodeItemIDstr)
		{
			TSDbParameterCollection sqlParams = null;
			String strSQL = "";
		sqlParams = new TSDbParameterCollection();
		sqlParams.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));
		// TrimEnd with an empty array strips trailing whitespace, so a blank or whitespace-only
		// string takes the remove-all branch.
		if(NCodeItemIDstr.Value.ToString().TrimEnd(new char[]{}) != "")
		{
		// The names of the dropped colors are saved first, while their config rows still exist. If
		// the header's ApproveStatus is nonzero, in-stock rows of those colors that point to an
		// out-stock line are checked in this order: generated quantities, closed lines, then
		// verified status. The first match raises error 80001, and return ends the batch before
		// any delete runs. Afterwards, each out-stock line's ReSndInStockQty is set to the sum of
		// SndOrderQty over the in-stock rows that still point to it, and lines with no such rows
		// get 0.
		strSQL = string.Format(@"
declare	@temp table(ColorName nvarchar(100))
insert	@temp(ColorName)
select	ColorName
from	dbo.PTOuterOrderColorConfig
where	OuterOrderHeaderNo = @OuterOrderHeaderNo and
	NCodeItemID  not in({0})

declare	@ApproveStatus t_Status

select  @ApproveStatus = ApproveStatus
from	dbo.PTOuterOrderHeader
where	OuterOrderHeaderNo = @OuterOrderHeaderNo

if	@ApproveStatus <> 0
begin
	declare	@temp_InStock table (OuterOrdeInStockDetailID	bigint,
				PTVerifiedStatus	int,
				IsLineClosed		tinyint,
				GenedInStockQty		numeric(22,10),
				GenedSndInStockQty	numeric(22,10))

	insert	@temp_InStock(OuterOrdeInStockDetailID, PTVerifiedStatus, IsLineClosed, GenedInStockQty, GenedSndInStockQty)
	select	OuterOrdeInStockDetailID, PTVerifiedStatus, IsLineClosed, GenedInStockQty, GenedSndInStockQty
	from	dbo.PTOuterOrdeInStockDetail d
			inner join @temp t on
				d.ItemAttrib4 = t.ColorName
	where	OuterOrderHeaderNo = @OuterOrderHeaderNo and
			isnull(ItemAttrib4,'') <> '' and
			isnull(ReOuterOrdeOutStockDetailID,0) <> 0 

	if exists( select 1
		from	@temp_InStock
		where	isnull(GenedInStockQty,0) <> 0 or
				isnull(GenedSndInStockQty,0) <> 0 )
	begin
		raiserror( 80001, 11, 1, 60004, '删除的颜色中存在已经生成了入库单的颜色，操作失败' )
		return 
	end
	else if exists( select 1
		from	@temp_InStock
		where	isnull(IsLineClosed,0) <> 0 )
	begin
		raiserror( 80001, 11, 1, 60004, '删除的颜色中存在已经行关闭的行，操作失败' )
		return 
	end
	else if exists( select 1
		from	@temp_InStock
		where	isnull(PTVerifiedStatus,0) <> 0 )
	begin
		raiserror( 80001, 11, 1, 60004, '删除的颜色中存在已经生成了入库单的颜色，操作失败' )
		return 
	end
end


delete	dbo.PTOuterOrdeInStockDetail
where	OuterOrderHeaderNo = @OuterOrderHeaderNo and
	isnull(ItemAttrib4,'') <> '' and
	ItemAttrib4 in( select	ColorName from @temp)

delete	dbo.PTOuterOrderColorConfig
where		OuterOrderHeaderNo = @OuterOrderHeaderNo and
	NCodeItemID not in({0})

declare	@temp_Qty table ( OuterOrdeOutStockDetailID bigint primary key,
				SndOrderQty numeric(22,10))

insert	@temp_Qty(OuterOrdeOutStockDetailID, SndOrderQty)
select	ReOuterOrdeOutStockDetailID, sum(isnull(SndOrderQty,0))
from	dbo.PTOuterOrdeInStockDetail
where	OuterOrderHeaderNo = @OuterOrderHeaderNo 
group by ReOuterOrdeOutStockDetailID
having ReOuterOrdeOutStockDetailID is not null

update d
set	ReSndInStockQty  =t.SndOrderQty
from	dbo.PTOuterOrdeOutStockDetail d
		inner join @temp_Qty t on
			d.OuterOrdeOutStockDetailID =t.OuterOrdeOutStockDetailID
where d.OuterOrderHeaderNo = @OuterOrderHeaderNo 

update d
set	ReSndInStockQty = 0
from	dbo.PTOuterOrdeOutStockDetail d
		left outer join @temp_Qty t on
			d.OuterOrdeOutStockDetailID =t.OuterOrdeOutStockDetailID
where d.OuterOrderHeaderNo = @OuterOrderHeaderNo  and
	t.OuterOrdeOutStockDetailID is null
", BuildIdList(NCodeItemIDstr.Value.ToString().TrimEnd(new char[]{})));
		}
		else
		{
		// Runs the same checks over every configured color, but the deletes are not filtered by
		// color. All in-stock detail rows of the order are removed, including those with no
		// ItemAttrib4, and every out-stock line's ReSndInStockQty becomes 0.
		strSQL = @"

declare	@ApproveStatus t_Status

select  @ApproveStatus = ApproveStatus
from	dbo.PTOuterOrderHeader
where	OuterOrderHeaderNo = @OuterOrderHeaderNo

if	@ApproveStatus <> 0
begin	
		declare	@temp table(ColorName nvarchar(100))
		insert	@temp(ColorName)
		select	ColorName
		from	dbo.PTOuterOrderColorConfig
		where	OuterOrderHeaderNo = @OuterOrderHeaderNo 

		declare	@temp_InStock table (OuterOrdeInStockDetailID	bigint,
								PTVerifiedStatus	int,
								IsLineClosed		tinyint,
								GenedInStockQty		numeric(22,10),
								GenedSndInStockQty	numeric(22,10))

		insert	@temp_InStock(OuterOrdeInStockDetailID, PTVerifiedStatus, IsLineClosed, GenedInStockQty, GenedSndInStockQty)
		select	OuterOrdeInStockDetailID, PTVerifiedStatus, IsLineClosed, GenedInStockQty, GenedSndInStockQty
		from	dbo.PTOuterOrdeInStockDetail d
				inner join @temp t on
					d.ItemAttrib4 = t.ColorName
		where	OuterOrderHeaderNo = @OuterOrderHeaderNo and
				isnull(ItemAttrib4,'') <> '' and
				isnull(ReOuterOrdeOutStockDetailID,0) <> 0 

		if exists( select 1
			from	@temp_InStock
			where	isnull(GenedInStockQty,0) <> 0 or
					isnull(GenedSndInStockQty,0) <> 0 )
		begin
			raiserror( 80001, 11, 1, 60004, '删除的颜色中存在已经生成了入库单的颜色，操作失败' )
			return 
		end
		else if exists( select 1
			from	@temp_InStock
			where	isnull(IsLineClosed,0) <> 0 )
		begin
			raiserror( 80001, 11, 1, 60004, '删除的颜色中存在已经行关闭的行，操作失败' )
			return 
		end
		else if exists( select 1
			from	@temp_InStock
			where	isnull(PTVerifiedStatus,0) <> 0 )
		begin
			raiserror( 80001, 11, 1, 60004, '删除的颜色中存在已经生成了入库单的颜色，操作失败' )
			return 
		end
end



delete	dbo.PTOuterOrdeInStockDetail
where	OuterOrderHeaderNo = @OuterOrderHeaderNo

delete	dbo.PTOuterOrderColorConfig
where		OuterOrderHeaderNo = @OuterOrderHeaderNo

update d
set	ReSndInStockQty = 0
from	dbo.PTOuterOrdeOutStockDetail d
where d.OuterOrderHeaderNo = @OuterOrderHeaderNo
";
		}
		DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, sqlParams, false);
        }

        /// <summary>
        /// Raises error 80001 when two or more config rows of the order share the same non-blank
        /// ColorName; null and empty names are ignored. Insert only blocks a repeated item id, so
        /// two different items whose names trim to the same text get past Insert and are caught
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Verify(DALExecuteArgs args, t_BigID OuterOrderHeaderNo)
		{
			TSDbParameterCollection sqlParams = null;
			String strSQL = "";
		sqlParams = new TSDbParameterCollection();
		sqlParams.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));
		strSQL = @"
if	exists( select 1
from	dbo.PTOuterOrderColorConfig
where	OuterOrderHeaderNo = @OuterOrderHeaderNo and
		isnull(ColorName,'') <> ''
group	by ColorName
having count(1)>1)
begin
	raiserror( 80001, 11, 1, 60004, '不能存在相同颜色的设置！' ) 
	return
end

";
		DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, sqlParams, false);
        }

        /// <summary>
        /// Returns every config row of the order, including OuterOrderColorConfigID, in no set
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetColorConfig(DALExecuteArgs args, t_BigID OuterOrderHeaderNo)
		{
			TSDbParameterCollection sqlParams = null;
			String strSQL = "";
		sqlParams = new TSDbParameterCollection();
		sqlParams.Add(new TSDbParameter("OuterOrderHeaderNo", OuterOrderHeaderNo));
		strSQL = @"
select	OuterOrderColorConfigID, OuterOrderHeaderNo, NCodeItemID, ChangedBy, ChangeTime, ColorName
from	dbo.PTOuterOrderColorConfig
where	OuterOrderHeaderNo = @OuterOrderHeaderNo
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, sqlParams);
        }

		/// <summary>
		/// Normalizes the id list that Delete splices into both NOT IN clauses. Each
		/// comma-separated entry has whitespace and single quotes trimmed and must parse as a long,
		/// or ArgumentException is thrown. For example, " 12,'34' " becomes "12,34", while "12,,34"
		/// or "12,a" throws, so only integer literals and commas reach the SQL text.
		/// </summary>
		private static string BuildIdList(string idList)
		{
			string[] values = idList.Split(',');
			for (int i = 0; i < values.Length; i++)
			{
				long id;
				// NumberStyles.Integer accepts a leading sign, so "-3" passes and is written back
				// as -3.
				if (!long.TryParse(values[i].Trim().Trim('\''), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
				{
					throw new ArgumentException("NCodeItemIDstr");
				}
				values[i] = id.ToString(CultureInfo.InvariantCulture);
			}
			return string.Join(",", values);
		}

	}
}

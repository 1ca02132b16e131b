/*
 * Builds SQL Server query text over the code tables (BDNCode, BDNCodeClass, MMItemBase,
 * MMBOMDoorHeader) for the web order data layer. Each method fills a TSDbParameterCollection and
 * passes its SQL and the caller's DALExecuteArgs to DBHelper.ExecuteQuery. The two tree methods
 * return flat rows of item id, parent id, text, name, leaf flag and count, which a caller can link
 * into a tree by parent id, with root rows under parent 0. getBOMDoorList lists BOM door headers
 * for one chosen property code. VerifyIfExists checks that a code name is unique within a code
 * class. No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.IDALWebOrder;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWebOrder
{
	/// <summary>
	/// Implements IDALBDNCode; every member is independent and only reads the database.
	/// </summary>
	public class DALBDNCode:IDALBDNCode 
	{
		/// <summary>
		/// 获取BOM门类查询条件树
		/// </summary>
		public DataTable getBOMDoorTree(DALExecuteArgs args)
		{
            TSDbParameterCollection ps = new TSDbParameterCollection();
            // The code class is fixed at 1009 and bound as @NCodeClassID; LoginName is bound
            // alongside it.
            t_BigID o = new t_BigID(1009L);
			ps.Add(new TSDbParameter("LoginName", new t_nDesc(args.LoginName)));
            ps.Add(new TSDbParameter("NCodeClassID", o));
            // The SQL first adds a root row, with parent 0, leaf flag 0 and text '无类别', keyed by
            // the class id when that class is not forbidden. It then adds every enabled code of
            // the class whose leaf flag is 0 or 1, with a null parent mapped to 0. The 补料 block
            // repeats this for class 2082. Next, @temp1 counts items per ItemPropertyNCodeID01,
            // counting only items whose own code is enabled. Only rows with a nonzero leaf flag
            // take these counts. For example, three such items with property 55 give leaf row 55 a
            // RelateCount of 3, while branch rows keep null.
            string strSQL =
@"
declare	@temp table(fTVItemID	bigint,
		fTVParentItemID	bigint,
		fTVItemText	nvarchar(100),
		fTVItemName	nvarchar(100),
		fTVNCodeIsLeaf		tinyint,
		RelateCount	int
)

declare	@NCodeClassName	nvarchar(100)
declare	@NCodeClassName4No	nvarchar(100)
		
set	@NCodeClassName = '物料类别'
set @NCodeClassName4No = '无类别'

insert	@temp
    (fTVItemID, fTVParentItemID,
    fTVItemText, fTVItemName,
    fTVNCodeIsLeaf
)
select	NCodeClassID as fTVItemID, 0 as fTVParentItemID,
	@NCodeClassName4No as fTVItemText, @NCodeClassName4No as fTVItemName,
	0 as fTVNCodeIsLeaf
from	dbo.BDNCodeClass
where	Forbidden = 0		and
	 NCodeClassID = @NCodeClassID 
union
select	i.NCodeItemID as fTVItemID, isnull( i.ParentNCodeItemID,0) as fTVParentItemID,
	i.NCodeCurrent as fTVItemText, i.NCodeName as fTVItemName,
	NCodeIsLeaf as fTVNCodeIsLeaf
from	dbo.BDNCode i
	inner join dbo.BDNCodeClass c on
		i.NCodeClassID = c.NCodeClassID
where	i.NCodeForbidden = 0		and
	( i.NCodeIsLeaf = 0 or i.NCodeIsLeaf = 1 )	and
	 i.NCodeClassID = @NCodeClassID

declare	@temp1 table(NCodeItemID	bigint,
		RelateCount	int)

declare	@RelateCount4No	int
declare @RelateCount4Replenish int

--添加补料产品--
insert	@temp
    (fTVItemID, fTVParentItemID,
    fTVItemText, fTVItemName,fTVNCodeIsLeaf)
select	NCodeClassID as fTVItemID, 0 as fTVParentItemID,
	'补料' as fTVItemText, '补料' as fTVItemName,
	0 as fTVNCodeIsLeaf
from	dbo.BDNCodeClass
where	Forbidden = 0		and
	    NCodeClassID = 2082 
union
select	i.NCodeItemID as fTVItemID, isnull( i.ParentNCodeItemID,0) as fTVParentItemID,
	i.NCodeCurrent as fTVItemText, i.NCodeName as fTVItemName,NCodeIsLeaf as fTVNCodeIsLeaf
from	dbo.BDNCode i
	inner join dbo.BDNCodeClass c on
		i.NCodeClassID = c.NCodeClassID
where	i.NCodeForbidden = 0		and
	( i.NCodeIsLeaf = 0 or i.NCodeIsLeaf = 1 )	and
	    i.NCodeClassID = 2082 
--添加补料产品--

insert	@temp1
(NCodeItemID,	RelateCount)
select	t.ItemPropertyNCodeID01, count(1) as RelateCount
from dbo.MMItemBase t
	inner join dbo.BDNCode n on
		t.NCodeItemID= n.NCodeItemID
where n.NCodeForbidden = 0		and
		isnull(t.ItemPropertyNCodeID01,0) <> 0
group by t.ItemPropertyNCodeID01

set	@RelateCount4No = (	select count(1)
from dbo.MMItemBase t
	inner join dbo.BDNCode n on
		t.NCodeItemID= n.NCodeItemID
where n.NCodeForbidden = 0		and
		isnull(t.ItemPropertyNCodeID01,0) = 0 and
        isnull(t.ItemType,0) = 0
group by isnull(t.ItemPropertyNCodeID01,0)	)

set	@RelateCount4Replenish = isnull((select count(1)
from dbo.MMItemBase t
	inner join dbo.BDNCode n on
		t.NCodeItemID= n.NCodeItemID
where n.NCodeForbidden = 0		and
        isnull(t.ItemType,0) = 21),0)

update t
set	RelateCount = t1.RelateCount
from @temp t
	inner join @temp1 t1 on
		t.fTVItemID = t1.NCodeItemID
where	t.fTVNCodeIsLeaf<> 0 

update	t
set	RelateCount = @RelateCount4No
from	@temp t
where	t.fTVItemText like '无类别'


select *
from @temp

";
			// Returns every row of @temp; the '无类别' root count comes from @RelateCount4No, which
			// is null when no item lacks a property with ItemType 0, because the grouped subquery
			// then yields no row.
			return DBHelper.ExecuteQuery( args, strSQL,ps);
		}

        /// <summary>
        /// 获取BOM门类查询条件树(BOM配置关系少的不显示)
        /// </summary>
        public DataTable getBOMDoorTree_New(DALExecuteArgs args)
        {
            // Builds the same tree as getBOMDoorTree, with the same fixed class 1009 and
            // parameters, but adds no 补料 rows.
            TSDbParameterCollection ps = new TSDbParameterCollection();
            t_BigID o = new t_BigID(1009L);
            ps.Add(new TSDbParameter("LoginName", new t_nDesc(args.LoginName)));
            ps.Add(new TSDbParameter("NCodeClassID", o));
            // The inner join to MMItemCategory drops codes that have no category row. It also
            // drops codes whose category has a nonzero status or is barred from net orders, with a
            // null status or bar read as 0.
            string strSQL =
@"
declare	@temp table(fTVItemID	bigint,
		fTVParentItemID	bigint,
		fTVItemText	nvarchar(100),
		fTVItemName	nvarchar(100),
		fTVNCodeIsLeaf		tinyint,
		RelateCount	int
)

declare	@NCodeClassName	nvarchar(100)
declare	@NCodeClassName4No	nvarchar(100)
		
set	@NCodeClassName = '物料类别'
set @NCodeClassName4No = '无类别'

insert	@temp
    (fTVItemID, fTVParentItemID,
    fTVItemText, fTVItemName,
    fTVNCodeIsLeaf
)
select	NCodeClassID as fTVItemID, 0 as fTVParentItemID,
	@NCodeClassName4No as fTVItemText, @NCodeClassName4No as fTVItemName,
	0 as fTVNCodeIsLeaf
from	dbo.BDNCodeClass
where	Forbidden = 0		and
	 NCodeClassID = @NCodeClassID 
union
select	i.NCodeItemID as fTVItemID, isnull( i.ParentNCodeItemID,0) as fTVParentItemID,
	i.NCodeCurrent as fTVItemText, i.NCodeName as fTVItemName,
	NCodeIsLeaf as fTVNCodeIsLeaf
from	dbo.BDNCode i
	inner join dbo.BDNCodeClass c on
		i.NCodeClassID = c.NCodeClassID
    inner join dbo.MMItemCategory ic on
        ic.NCodeItemID = i.NCodeItemID
where	i.NCodeForbidden = 0		and
	( i.NCodeIsLeaf = 0 or i.NCodeIsLeaf = 1 )	and
	 i.NCodeClassID = @NCodeClassID and
    isnull(ic.ItemCategoryStatus,0) = 0 and 
    isnull(ic.ForbiddenToNetOrder,0) = 0

declare	@temp1 table(NCodeItemID	bigint,
		RelateCount	int)

declare	@RelateCount4No	int
declare @RelateCount4Replenish int

insert	@temp1
(NCodeItemID,	RelateCount)
select	t.ItemPropertyNCodeID01, count(1) as RelateCount
from dbo.MMItemBase t
	inner join dbo.BDNCode n on
		t.NCodeItemID= n.NCodeItemID
where n.NCodeForbidden = 0		and
		isnull(t.ItemPropertyNCodeID01,0) <> 0
group by t.ItemPropertyNCodeID01

set	@RelateCount4No = (	select count(1)
from dbo.MMItemBase t
	inner join dbo.BDNCode n on
		t.NCodeItemID= n.NCodeItemID
where n.NCodeForbidden = 0		and
		isnull(t.ItemPropertyNCodeID01,0) = 0 and
        isnull(t.ItemType,0) = 0
group by isnull(t.ItemPropertyNCodeID01,0)	)

set	@RelateCount4Replenish = isnull((select count(1)
from dbo.MMItemBase t
	inner join dbo.BDNCode n on
		t.NCodeItemID= n.NCodeItemID
where n.NCodeForbidden = 0		and
        isnull(t.ItemType,0) = 21),0)

update t
set	RelateCount = t1.RelateCount
from @temp t
	inner join @temp1 t1 on
		t.fTVItemID = t1.NCodeItemID
where	t.fTVNCodeIsLeaf<> 0 

update	t
set	RelateCount = @RelateCount4No
from	@temp t
where	t.fTVItemText like '无类别'


select *
from @temp

";
            return DBHelper.ExecuteQuery(args, strSQL, ps);
        }


        /// <summary>
		/// 获取BOM门类列表
		/// </summary>
		public DataTable getBOMDoorList(DALExecuteArgs args, t_BigID ItemPropertyNCodeID01)
		{
			TSDbParameterCollection ps = new TSDbParameterCollection();
			string strSQL;
			// The property code chosen by the caller, usually a leaf id from one of the tree
			// methods, is bound as @ItemPropertyNCodeID01.
			ps.Add(new TSDbParameter("ItemPropertyNCodeID01", ItemPropertyNCodeID01));
			// Returns door headers whose item code is enabled, whose ItemType is 0, and whose
			// ItemPropertyNCodeID01 equals the single bound value, since the IN list holds one
			// parameter.
			strSQL =
	@"
select h.BOMDoorHeaderID, h.BOMDoorName, isnull(i.ItemType,0) as ItemType,i.ItemPropertyNCodeID01,
n.NCode as ItemNCode, n.NCodeName as ItemNCodeName, n.NCodeItemID,
	n.NCode,n.NCodeName,h.UpdateTime
from dbo.MMBOMDoorHeader h
	inner join dbo.BDNCode n on
		h.ItemNCodeID = n.NCodeItemID
	inner join dbo.MMItemBase i on
		h.ItemNCodeID = i.NCodeItemID
where  ItemType=0 and 
    ((n.NCodeForbidden = 0) and i.ItemPropertyNCodeID01 in( @ItemPropertyNCodeID01 ))
";
			return DBHelper.ExecuteQuery( args, strSQL,ps);
		}

		/// <summary>
		/// 根据编码id获取编码信息
		/// </summary>
		public DataTable GetNCodeByID(DALExecuteArgs args, t_BigID NCodeItemID)
		{
			TSDbParameterCollection spc;
			string strSQL;
			spc = new TSDbParameterCollection();
			spc.Add( new TSDbParameter("NCodeItemID",NCodeItemID) );
			// Returns all columns of the code row with this id, or an empty table when none
			// matches.
			strSQL = "select * from dbo.BDNCode where NCodeItemID = @NCodeItemID";
			return DBHelper.ExecuteQuery( args, strSQL, spc );
		}

		/// <summary>
		/// 验证编码是否已经存在
		/// </summary>
		public bool VerifyIfExists(DALExecuteArgs args, t_BigID NCodeItemID, t_nDesc NCodeName, t_ID NCodeClassID )
		{
			// Uppercases the name before it is bound, so the stored names being compared against
			// are expected to be uppercase too.
			NCodeName.Value = NCodeName.Value.ToUpper();
			TSDbParameterCollection spc = new TSDbParameterCollection();
			string strSQL;
			
			spc.Add( new TSDbParameter("NCodeName",NCodeName ) );

			spc.Add( new TSDbParameter("NCodeClassID",NCodeClassID) );
			spc.Add( new TSDbParameter("NCodeItemID",NCodeItemID) );
			// A null id means a new code: any row with the same name in the class counts as a
			// clash. Otherwise the code's own row is excluded, so code 7 keeping its own name is
			// not a clash, but a second code with that name is.
			strSQL = 
@"
				if @NCodeItemID is null
				begin
					select 1
					from dbo.BDNCode
					where	NCodeName = @NCodeName and
							NCodeClassID = @NCodeClassID
				end
				else
				begin
					select 1
					from dbo.BDNCode
					where	NCodeName = @NCodeName and
							NCodeClassID = @NCodeClassID and
							NCodeItemID<>@NCodeItemID
				end
";  

			// Any returned row means a clash, so the result is true; an empty result gives false.
			if( DBHelper.ExecuteQuery( args, strSQL, spc ).Rows.Count > 0 )
				return true;
			else
				return false;
		}

        public DataTable GetNCodeImage(DALExecuteArgs args)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            // Lists codes with their accessory data as NCodeImage. Accessories join on bill id
            // only for class 1008 rows, and only rows whose AccessoryBillType is 20 are returned.
            string strSQL = "select bn.NCodeItemID,bn.NCodeClassID,bn.NCode  as ParmCode ,bn.NCodeName,bn.NCodeForbidden,bn.Description,bc.AccessoryData as NCodeImage \r\n from dbo.BDNCode bn left join \r\n\r\n dbo.BDAccessory bc on bn.NCodeItemID = bc.AccessoryBillID and bn.NCodeClassID = 1008\r\nwhere  AccessoryBillType = 20";
            return DBHelper.ExecuteQuery(args, strSQL, ps);
        }

	}
}

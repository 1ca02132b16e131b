/*
 * Reads door and window structure detail rows and door constraint settings from SQL Server. Each
 * detail method formats one T-SQL batch, runs it through ExecuteQuery with the caller's args, and
 * casts the result to a DataTable. Each batch fills a table variable @temp and ends with `select *
 * from @temp`, so shared columns have the same names and SQL types in each detail result.
 * GetBOMDoorDetail picks among customer rows, master rows and a variant of the customer read,
 * depending on IsReCal and on whether customer rows exist. GetBOMDoorConstraint returns a formula
 * object only when the header's constraint flag is set; the methods share no state and need no
 * call order.
 */
#region
using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DBWork;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALMM;
using ZENROVIO.DALProfile;
#endregion

namespace ZENROVIO.DALMSSQLMM
{
	public partial class DALMMBOMHeaderCal : IDALMMBOMHeaderCal
	{



		#region BOM Cal
		/// <summary>
		/// 获取门窗结构明细表
		/// </summary>
		/// <param name="BOMDoorHeaderID">门窗表头编号</param>
		/// <param name="BOMHeaderID">BOM表头编号</param>
		/// <param name="IsReCal">1 重算 2 不需要重算</param>
		/// <returns></returns>
		public DataTable GetBOMDoorDetail(DALExecuteArgs args,
				t_BigID BOMDoorHeaderID,
				t_BigID BOMHeaderID,
				t_Status IsReCal)
		{
			// The batch has three branches. IsReCal 2 reads saved MMBOMDoorDetailCustomer rows
			// joined to their master detail and formula rows, with ISCustomerFirstAdd 0. IsReCal
			// 1, or any value when no customer row exists for BOMHeaderID, reads master rows only,
			// with ISCustomerFirstAdd 1, BOMCustomerAutoID null and ChildBOMHeaderID 0. Any other
			// value reads customer rows again but skips the BDNCode join. Example: IsReCal 2 with
			// no customer rows takes the first branch and returns an empty table, because that
			// test comes first.
			string strSql = String.Format(@"
declare	@temp table (
					BOMDoorHeaderID			        bigint,
					ItemAttrib1Formula				varchar(500),	
					ItemAttrib2Formula				varchar(500),	
					ItemAttrib3Formula				varchar(500),	
					ItemAttrib4Formula				varchar(500),	
					ItemAttrib5Formula				varchar(500),	
					ItemAttrib6Formula				varchar(500),
					ChildItemQtyFormula				varchar(500),
                    DoorIncisionFormula             varchar(500),
					ItemAttrib1Value				numeric(22,10),
					ItemAttrib2Value				numeric(22,10),
					ItemAttrib3Value				numeric(22,10),
					ItemAttrib4Value				nvarchar(100),
					ItemAttrib5Value				nvarchar(100),	
					ItemAttrib6Value				nvarchar(100),
					ChildItemQty					numeric(22,10),
					DoorIncisionQty					varchar(100),
					Description						nvarchar(100),
					WorkProcedureNCodeID			bigint,	
					SteelImageID					bigint,	
					BOMSteelDetailID				bigint,	
					DetailIndex						int,
					ISCustomerFirstAdd				tinyint,	
					BOMCustomerAutoID				bigint,
                    BomDetailID					    bigint,
					ChildItemQtySeq					int,
					BOMDoorStructID					bigint,
                    BOMDoorStructNCodeName			varchar(500),
					BOMDoorFormulaType				int,
					UOM								varchar(50),
                    GTStyleFormula                  varchar(500),
                    GTFittingFormula                varchar(500),
                    GTModelFormula                  varchar(500),           
                    GTStyleValue                    varchar(50),
                    GTFittingValue                  bigint,
                    GTModelValue                    nvarchar(100),
                    ChildBOMHeaderID                bigint,
                    ChildItemNCodeID                bigint,
                    MeterialSeriesNCodeID           bigint,
                    MeterialTypeName                varchar(100),
                    ChildItemValueMode              bigint,
                    ChildItemValueModeCode          varchar(50),
                    ChildItemValueModeName          varchar(50),
                    InStallDirection                nvarchar(100),
                    ChildItemValueModeClassID       bigint,
                    NotMerge                        tinyint,
                    SeriesMaterialName              nvarchar(100),
                    IsArcMaterial                   tinyint
)		

if	{2} = 2	--只是保存，不需要计算第一层
begin
	insert	@temp
				(	BOMDoorHeaderID, ChildItemNCodeID, MeterialSeriesNCodeID,
					ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula,
					ItemAttrib6Formula, ChildItemQtyFormula,
					ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, 
					ItemAttrib5Value, ItemAttrib6Value, ChildItemQty, DoorIncisionQty,
					ms.Description, WorkProcedureNCodeID, 
					SteelImageID, BOMSteelDetailID, DetailIndex, 
					ISCustomerFirstAdd,BOMCustomerAutoID, BomDetailID, BOMDoorStructID, ChildItemQtySeq, BOMDoorFormulaType,UOM,
                    GTStyleFormula, GTFittingFormula, GTModelFormula, GTStyleValue, GTFittingValue, GTModelValue, ChildBOMHeaderID,
                    BOMDoorStructNCodeName,MeterialTypeName,ChildItemValueMode,ChildItemValueModeCode,ChildItemValueModeName,
                    InStallDirection, ChildItemValueModeClassID,NotMerge,SeriesMaterialName,IsArcMaterial)
	select ld.BOMDoorHeaderID ,ms.ChildItemNCodeID, ms.MeterialSeriesNCodeID,
		mf.ItemAttrib1FormulaGen, mf.ItemAttrib2FormulaGen, mf.ItemAttrib3FormulaGen, mf.ItemAttrib4FormulaGen, mf.ItemAttrib5FormulaGen,
		mf.ItemAttrib6FormulaGen, mf.ChildItemQtyFormulaGen, 
		ld.ItemAttrib1Value, ld.ItemAttrib2Value, ld.ItemAttrib3Value, ld.ItemAttrib4Value, 
		ld.ItemAttrib5Value, ld.ItemAttrib6Value, ld.ChildItemQty, ld.DoorIncisionQty,
		ms.Description, ms.WorkProcedureNCodeID,
		ms.SteelImageID, ms.BOMSteelDetailID, ms.DetailIndex,
		 0 as ISCustomerFirstAdd,ld.BOMCustomerAutoID, ld.BOMDetailID as DoorBOMDetailID, ld.BOMDoorStructID, mf.ChildItemQtySeq,ld.BOMDoorFormulaType, ms.UOM,
        mf.GTStyleFormula4Gen, mf.GTFittingFormula4Gen, mf.GTModelFormula4Gen, ld.GTStyleValue, ld.GTFittingValue, ld.GTModelValue, ld.ChildBOMHeaderID, n.NCodeName, 
        ld.MeterialTypeName,ms.ChildItemValueMode,bdp.BOMParmCode as ChildItemValueModeCode,bdp.BOMParmName as ChildItemValueModeName,ms.InStallDirection,
        bdp.NCodeClassID,ms.NotMerge,ld.SeriesMaterialName,ld.IsArcMaterial
	from dbo.MMBOMDoorDetailCustomer ld
		inner join 	dbo.MMBOMDoorDetail ms  on
			ld.BomDetailID = ms.BomDetailID 
		inner join dbo.MMBOMDoorDetailFormu mf on
			ld.BomDetailID = mf.BomDetailID 
        left outer join dbo.BDNCode n on
            n.NCodeItemID = ms.BOMDoorStructID
	    left outer join MMBOMDoorParm bdp on
		    bdp.BOMDoorParmID = ms.ChildItemValueMode
	where	ld.BOMDoorHeaderID = {0} and
			ms.BOMDoorHeaderID = {0} and
			BOMHeaderID = {1}
end
else if {2} = 1  or 
	(not exists(select 1 from dbo.MMBOMDoorDetailCustomer where BOMHeaderID = {1}))
begin
		insert	@temp
				(	BOMDoorHeaderID, ChildItemNCodeID, MeterialSeriesNCodeID,
					ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula,
					ItemAttrib6Formula, ChildItemQtyFormula,
					ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, 
					ItemAttrib5Value, ItemAttrib6Value, ChildItemQty, DoorIncisionQty,
					ms.Description, WorkProcedureNCodeID, 
					SteelImageID, BOMSteelDetailID, DetailIndex, 
					ISCustomerFirstAdd, BOMCustomerAutoID, BomDetailID,BOMDoorStructID, ChildItemQtySeq, BOMDoorFormulaType,UOM ,
                    GTStyleFormula, GTFittingFormula, GTModelFormula, GTStyleValue, GTFittingValue, GTModelValue, ChildBOMHeaderID,
                    BOMDoorStructNCodeName,ChildItemValueMode,ChildItemValueModeCode,ChildItemValueModeName,
                    InStallDirection, ChildItemValueModeClassID,NotMerge)
		select 
			ms.BOMDoorHeaderID, ms.ChildItemNCodeID, ms.MeterialSeriesNCodeID,
			mf.ItemAttrib1FormulaGen, mf.ItemAttrib2FormulaGen, mf.ItemAttrib3FormulaGen, mf.ItemAttrib4FormulaGen, mf.ItemAttrib5FormulaGen,
			mf.ItemAttrib6FormulaGen, mf.ChildItemQtyFormulaGen,
			ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, 
			ItemAttrib5Value, ItemAttrib6Value, ChildItemQty, ms.DoorIncisionQty,
			ms.Description, WorkProcedureNCodeID, 
			SteelImageID, BOMSteelDetailID, DetailIndex, 
			1 as ISCustomerFirstAdd, null as BOMCustomerAutoID, ms.BOMDetailID as DoorBOMDetailID,BOMDoorStructID,mf.ChildItemQtySeq,
		ms.BOMDoorFormulaType, ms.UOM,
            mf.GTStyleFormula4Gen, mf.GTFittingFormula4Gen, mf.GTModelFormula4Gen, ms.GTStyleValue, ms.GTFittingValue, ms.GTModelValue,0, n.NCodeName,
            ms.ChildItemValueMode,bdp.BOMParmCode as ChildItemValueModeCode,bdp.BOMParmName as ChildItemValueModeName,ms.InStallDirection,bdp.NCodeClassID,ms.NotMerge
		from dbo.MMBOMDoorDetail ms
			inner join dbo.MMBOMDoorDetailFormu mf on
				ms.BomDetailID = mf.BomDetailID 
            left outer join dbo.BDNCode n on
                n.NCodeItemID = ms.BOMDoorStructID
	        left outer join MMBOMDoorParm bdp on
		        bdp.BOMDoorParmID = ms.ChildItemValueMode
		where	BOMDoorHeaderID = {0} 
end
else
begin
	insert	@temp
		(	BOMDoorHeaderID, ChildItemNCodeID, MeterialSeriesNCodeID,
			ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula,
			ItemAttrib6Formula, ChildItemQtyFormula,
			ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, 
			ItemAttrib5Value, ItemAttrib6Value, ChildItemQty, DoorIncisionQty,
			ms.Description, WorkProcedureNCodeID,
			SteelImageID, BOMSteelDetailID, DetailIndex, 
			ISCustomerFirstAdd, BOMCustomerAutoID, BomDetailID,BOMDoorStructID,	ChildItemQtySeq,BOMDoorFormulaType ,UOM,
            GTStyleFormula, GTFittingFormula, GTModelFormula, GTStyleValue, GTFittingValue, GTModelValue,ChildBOMHeaderID,
            MeterialTypeName,ChildItemValueMode,ChildItemValueModeCode,ChildItemValueModeName,InStallDirection, ChildItemValueModeClassID,NotMerge,
            SeriesMaterialName,IsArcMaterial)
	select	ld.BOMDoorHeaderID, ms.ChildItemNCodeID, ms.MeterialSeriesNCodeID,
		mf.ItemAttrib1FormulaGen, mf.ItemAttrib2FormulaGen, mf.ItemAttrib3FormulaGen, mf.ItemAttrib4FormulaGen, mf.ItemAttrib5FormulaGen,
		mf.ItemAttrib6FormulaGen, mf.ChildItemQtyFormulaGen,
		ld.ItemAttrib1Value, ld.ItemAttrib2Value, ld.ItemAttrib3Value, ld.ItemAttrib4Value, 
		ld.ItemAttrib5Value, ld.ItemAttrib6Value, ld.ChildItemQty, ld.DoorIncisionQty,
		ms.Description, ms.WorkProcedureNCodeID, 
		ms.SteelImageID, ms.BOMSteelDetailID, ms.DetailIndex, 
		0 as ISCustomerFirstAdd, BOMCustomerAutoID , ld.BOMDetailID, ld.BOMDoorStructID,ChildItemQtySeq, ld.BOMDoorFormulaType,ms.UOM,
        mf.GTStyleFormula4Gen, mf.GTFittingFormula4Gen, mf.GTModelFormula4Gen, ld.GTStyleValue, ld.GTFittingValue, ld.GTModelValue,ld.ChildBOMHeaderID,
        ld.MeterialTypeName,ms.ChildItemValueMode,bdp.BOMParmCode as ChildItemValueModeCode,bdp.BOMParmName as ChildItemValueModeName,ms.InStallDirection,
        bdp.NCodeClassID,ms.NotMerge,ld.SeriesMaterialName,ld.IsArcMaterial
	from dbo.MMBOMDoorDetailCustomer ld
		inner join 	dbo.MMBOMDoorDetail ms  on
			ld.BomDetailID = ms.BomDetailID 
		inner join dbo.MMBOMDoorDetailFormu mf on
			ms.BomDetailID = mf.BomDetailID 
        left outer join MMBOMDoorParm bdp on
	        bdp.BOMDoorParmID = ms.ChildItemValueMode
	where	ld.BOMDoorHeaderID = {0} and
			ms.BOMDoorHeaderID = {0} and
			BOMHeaderID = {1}
		
end
/*update	@temp
set	ParentConfigurationStructID = ConfigurationStructID*/

select *
from	@temp
", BOMDoorHeaderID.Value, BOMHeaderID.Value, IsReCal.Value);
			
			// The batch's last statement is `select * from @temp`, so the rows come from that
			// result set. The cast needs ExecuteQuery to return a DataTable object.
			return (DataTable)this.ExecuteQuery(args,strSql);
		
		}

		/// <summary>
		/// 获取子配置单的门窗结构明细表
		/// </summary>
		/// <param name="ChildBOMDoorHeaderID"></param>
		/// <returns></returns>
		public DataTable GetChildBOMDoorDetail(DALExecuteArgs args,t_BigID ChildBOMDoorHeaderID)
		{
			// Reads one child configuration's detail rows and renames its columns to the @temp
			// layout. LongFormulaGen goes to ItemAttrib1Formula, WidthFormulaGen to
			// ItemAttrib2Formula, ColorFormulaGen to ItemAttrib4Formula, QtyFormulaGen to
			// ChildItemQtyFormula, CutMethodFormulaGen to DoorIncisionQty and RowIndex to
			// DetailIndex. Every row gets ISCustomerFirstAdd 1 and ChildBOMHeaderID 0, and a null
			// BOMDoorFormulaType becomes 0. The inner join to MMChildBOMDoorHeader drops detail
			// rows that have no header row. Columns not in the insert list stay null.
			string strSql = String.Format(@"
declare	@temp table (
					BOMDoorHeaderID			bigint,
					ItemAttrib1Formula				varchar(500),	
					ItemAttrib2Formula				varchar(500),	
					ItemAttrib3Formula				varchar(500),	
					ItemAttrib4Formula				varchar(500),	
					ItemAttrib5Formula				varchar(500),	
					ItemAttrib6Formula				varchar(500),
					ChildItemQtyFormula				varchar(500),
                    DoorIncisionFormula             varchar(500),
					ItemAttrib1Value				numeric(22,10),
					ItemAttrib2Value				numeric(22,10),
					ItemAttrib3Value				numeric(22,10),
					ItemAttrib4Value				nvarchar(100),
					ItemAttrib5Value				nvarchar(100),	
					ItemAttrib6Value				nvarchar(100),
					ChildItemQty					numeric(22,10),
					DoorIncisionQty					varchar(100),
					Description						nvarchar(100),
					WorkProcedureNCodeID			bigint,	
					SteelImageID					bigint,	
					BOMSteelDetailID				bigint,	
					DetailIndex						int,
					ISCustomerFirstAdd				tinyint,	
					BOMCustomerAutoID				bigint,
					BomDetailID					bigint,
					ChildItemQtySeq					int,
					BOMDoorStructID					bigint,
                    BOMDoorStructNCodeName			varchar(500),
					BOMDoorFormulaType				int,
					UOM								varchar(50),
                    GTStyleFormula                  varchar(500),
                    GTFittingFormula                varchar(500),
                    GTModelFormula                  varchar(500),           
                    GTStyleValue                    varchar(50),
                    GTFittingValue                  bigint,
                    GTModelValue                    nvarchar(100),
                    ChildBOMHeaderID                bigint,
                    ChildItemNCodeID                bigint,
                    MeterialSeriesNCodeID           bigint,
                    MeterialTypeName                varchar(100),
                    BOMDoorShapeIndexName           varchar(50),
                    InStallDirection                 varchar(10)
)		

insert	@temp
				(	BOMDoorHeaderID, ChildItemNCodeID, 
					ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib4Formula,
					 ChildItemQtyFormula,DoorIncisionQty,DetailIndex,ISCustomerFirstAdd,
					 BOMDoorStructID,BOMDoorStructNCodeName,ChildBOMHeaderID,BOMDoorFormulaType,ItemAttrib6Formula,InStallDirection)
select d.ChildBOMDoorHeaderID,d.ChildItemNCodeID,d.LongFormulaGen,d.WidthFormulaGen,
        d.ColorFormulaGen,d.QtyFormulaGen,d.CutMethodFormulaGen,d.RowIndex,1 as ISCustomerFirstAdd,d.BOMDoorStructID,n.NCodeName,
        0 as ChildBOMHeaderID,isnull(d.BOMDoorFormulaType,0),d.ItemAttrib6FormulaGen,d.InStallDirection
    from MMChildBOMDoorDetail d
        inner join MMChildBOMDoorHeader h on
		    d.ChildBOMDoorHeaderID=h.ChildBOMDoorHeaderID
        left outer join dbo.BDNCode n on
                n.NCodeItemID = d.BOMDoorStructID
    where d.ChildBOMDoorHeaderID={0}

select *
from	@temp
", ChildBOMDoorHeaderID.Value);
			
			// The result set is the final `select * from @temp`, cast to DataTable as in the other
			// detail readers.
			return (DataTable)this.ExecuteQuery(args,strSql);
		}

		/// <summary>
		/// 下层窗表明细
		/// </summary>
		/// <param name="args"></param>
		/// <param name="ItemNCodeID"></param>
		/// <returns></returns>
		public DataTable GetDownBOMDoorDetail(DALExecuteArgs args,t_BigID ItemNCodeID)
		{
			// Reads master detail rows for every door header whose ItemNCodeID matches, so one
			// call can return rows from several headers. Rows are built as in GetBOMDoorDetail's
			// master branch, with ISCustomerFirstAdd 1, BOMCustomerAutoID null and
			// ChildBOMHeaderID 0. ChildItemNCodeID, MeterialSeriesNCodeID and the structure name
			// are absent from this @temp. GTStyleValue is bigint here, so each stored style value
			// must convert to a number or the insert fails.
			string strSql = String.Format(@"
declare	@temp table (
					BOMDoorHeaderID			bigint,
					ItemAttrib1Formula				varchar(500),	
					ItemAttrib2Formula				varchar(500),	
					ItemAttrib3Formula				varchar(500),	
					ItemAttrib4Formula				varchar(500),	
					ItemAttrib5Formula				varchar(500),	
					ItemAttrib6Formula				varchar(500),
					ChildItemQtyFormula				varchar(500),
					ItemAttrib1Value				numeric(22,10),
					ItemAttrib2Value				numeric(22,10),
					ItemAttrib3Value				numeric(22,10),
					ItemAttrib4Value				nvarchar(100),
					ItemAttrib5Value				nvarchar(100),	
					ItemAttrib6Value				nvarchar(100),
					ChildItemQty					numeric(22,10),
					DoorIncisionQty					varchar(100),
					Description						nvarchar(100),
					WorkProcedureNCodeID			bigint,	
					SteelImageID					bigint,	
					BOMSteelDetailID				bigint,	
					DetailIndex						int,
					ISCustomerFirstAdd				tinyint,	
					BOMCustomerAutoID				bigint,
					BomDetailID					bigint,
					ChildItemQtySeq					int,
					BOMDoorStructID					bigint,
					BOMDoorFormulaType				int,
					UOM								varchar(50),
                    GTStyleFormula                  varchar(500),
                    GTFittingFormula                varchar(500),
                    GTModelFormula                  varchar(500),           
                    GTStyleValue                    bigint,
                    GTFittingValue                  bigint,
                    GTModelValue                    nvarchar(100),
                    ChildBOMHeaderID                bigint
)		

insert	@temp
				(	BOMDoorHeaderID, 
					ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula,
					ItemAttrib6Formula, ChildItemQtyFormula,
					ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, 
					ItemAttrib5Value, ItemAttrib6Value, ChildItemQty, DoorIncisionQty,
					ms.Description, WorkProcedureNCodeID, 
					SteelImageID, BOMSteelDetailID, DetailIndex, 
					ISCustomerFirstAdd,BOMCustomerAutoID, BomDetailID,BOMDoorStructID, ChildItemQtySeq, BOMDoorFormulaType,UOM ,
                    GTStyleFormula, GTFittingFormula, GTModelFormula, GTStyleValue, GTFittingValue, GTModelValue, ChildBOMHeaderID)
		select 
			ms.BOMDoorHeaderID, 
			mf.ItemAttrib1FormulaGen, mf.ItemAttrib2FormulaGen, mf.ItemAttrib3FormulaGen, mf.ItemAttrib4FormulaGen, mf.ItemAttrib5FormulaGen,
			mf.ItemAttrib6FormulaGen, mf.ChildItemQtyFormulaGen,
			ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, 
			ItemAttrib5Value, ItemAttrib6Value, ChildItemQty, ms.DoorIncisionQty,
			ms.Description, WorkProcedureNCodeID, 
			SteelImageID, BOMSteelDetailID, DetailIndex, 
			1 as ISCustomerFirstAdd, null as BOMCustomerAutoID, ms.BOMDetailID as DoorBOMDetailID,BOMDoorStructID,mf.ChildItemQtySeq,
		ms.BOMDoorFormulaType, ms.UOM,
            mf.GTStyleFormula4Gen, mf.GTFittingFormula4Gen, mf.GTModelFormula4Gen, ms.GTStyleValue, ms.GTFittingValue, ms.GTModelValue,0		
		from dbo.MMBOMDoorDetail ms
			inner join dbo.MMBOMDoorDetailFormu mf on
				ms.BomDetailID = mf.BomDetailID
            inner join dbo.MMBOMDoorHeader mh on
                mh.BOMDoorHeaderID = ms.BOMDoorHeaderID
		where	mh.ItemNCodeID = {0} 

select *
from	@temp
", ItemNCodeID.Value);
			
			// The rows come from the final select on @temp; an item with no matching header gives
			// an empty table.
			return (DataTable)this.ExecuteQuery(args,strSql);
		}

		/// <summary>
		/// Looks up one door header's BOMDoorUseConstraint flag and its generated constraint text.
		/// It returns a t_Formula built from that text when the flag is non-blank and non-zero, and
		/// null otherwise. For example, flag 1 with text " x " gives a formula from "x"; flag 0 or
		/// a NULL flag gives null.
		/// </summary>
		public t_Formula GetBOMDoorConstraint(DALExecuteArgs args,t_BigID lBOMDoorHeaderID)
		{
			// Declared outside the try so the finally block can dispose whatever table was loaded.
			DataTable dt = null;
			// Stays null unless the flag test below passes; that null is the "no constraint"
			// result.
			t_Formula imgFormula = null;
			// Called on the header id before it is formatted into the query text below.
			lBOMDoorHeaderID.IsNullToZero();
			try
			{
				// Selects the generated constraint column under the alias BOMDoorConstraint, which
				// the code below reads by that alias.
				string strSql = String.Format(
					@"
select	BOMDoorUseConstraint,BOMDoorConstraintGen as BOMDoorConstraint 
from	dbo.MMBOMDoorHeader
where	BOMDoorHeaderID = {0}", lBOMDoorHeaderID.Value);
				// The code below reads Rows[0] without checking the row count, so a header id with
				// no row throws here instead of returning null.
				dt = (DataTable)this.ExecuteQuery(args,strSql);
                // A database NULL converts to an empty string through ToString, so a NULL flag and
                // a blank flag both skip the constraint.
                if (dt.Rows[0]["BOMDoorUseConstraint"].ToString().Trim() != "")
                {
                    // The flag must hold an integer value; text that Convert.ToInt32 cannot parse
                    // throws, and the finally block still disposes the table.
                    int flag = Convert.ToInt32(dt.Rows[0]["BOMDoorUseConstraint"]);
                    // Any non-zero value counts as using the constraint, not only 1.
                    if (flag != 0)
                    {
                        // The text is trimmed before it is wrapped; a NULL constraint column
                        // becomes an empty string here.
                        imgFormula = new t_Formula(dt.Rows[0]["BOMDoorConstraint"].ToString().Trim());
                    }
                }
			}
			finally
			{
				// Runs on both the normal path and the exception path, so the table is released
				// even when the query or conversion throws.
				if(dt!=null)dt.Dispose();
			}
			// Returns the formula, or null when the flag was blank or zero.
			return imgFormula;
		}
		#endregion

    }
}

/*
 * Stores and reads bills of material for door items on SQL Server: a header row in MMBOMHeader,
 * one value row per door parameter in MMBOMHeaderParmValue, and a wide MMBOMHeaderParmColumnValue
 * table that gets one column per parameter, added on demand. Each method builds one T-SQL batch,
 * binds typed values through a TSDbParameterCollection, and runs it through DBHelper with the
 * caller's DALExecuteArgs, so the class keeps no state between calls. The BOMHeaderID handed back
 * by MMBOMHeader_Insert is the key for every later write, read and delete of values. Item
 * attributes and door sizes are derived inside SQL from the stored parameter values, chosen by
 * each parameter's ItemAttribRefType or ParmCodeContent.
 */
using System;
using System.Data;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactoryMM;

namespace ZENROVIO.DALMSSQLMM
{
	///<summary>
	/// This class is the data access class of the MMBOMHeaderAndPram.
	///</summary>
	public partial class DALMMBOMHeaderAndPram : IDALMM.IDALMMBOMHeaderAndPram
	{
		#region Methods of IDALMMBOMHeader			

		/// <summary>
		/// Returns the item's base unit, which is the UOM group's base UOM exposed as UOMID,
		/// together with DoorComputePriceMethod. The ID is formatted into the SQL text as a number
		/// rather than bound as a parameter. The left outer join keeps the item row even when it
		/// has no UOM group, and in that case UOMID comes back null. An unknown item gives an empty
		/// table.
		/// </summary>
		public DataTable GetItemBase(DALExecuteArgs args, t_BigID ItemNCodeID)
		{
			string sql = string.Format(@"
select UOMGroupBaseUOMID as UOMID, i.DoorComputePriceMethod
from	dbo.MMItemBase i
	left outer join  dbo.MMUOMGroup g on
		i.UOMGroupID = g.UOMGroupID
where	NCodeItemID = {0}
", ItemNCodeID.Value);
			return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}

		/// <summary>
		/// Looks up door-parameter definitions by BOMParmCode. For each one it returns the storage
		/// type, format string, ID, digits type, code content and the ColumnName field.
		/// </summary>
		public DataTable GetDoorParm(DALExecuteArgs args, t_nCode BOMParmCode)
		{
			string sql = @"
select DoorParmDBType, FormatString, BOMDoorParmID, ParmDigitsType,ParmCodeContent,ColumnName
from	MMBOMDoorParm
where	BOMParmCode = @BOMParmCode
";
			TSDbParameterCollection parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("BOMParmCode", BOMParmCode));
			return DBHelper.ExecuteQueryUnCommitted(args, sql, parms);
		}

		#endregion

		#region Methods of IDALMMBOMHeader

		public void MMBOMHeader_Insert(DALExecuteArgs args, t_BigID ItemNCodeID,t_Qty ItemAttrib1,t_Qty ItemAttrib2,t_Qty ItemAttrib3,t_nDesc ItemAttrib4,t_nDesc ItemAttrib5,t_nDesc ItemAttrib6,t_nDesc Description,t_nUser ChangedBy,t_nUser ApproveBy,t_ID UOMID, ref t_BigID BOMHeaderID, t_BigID BOMDoorHeaderID)
		{
			TSDbParameterCollection parms = null;
								
			Description.IsNullToEmpty();
			// scope_identity() is read in the same batch, so it returns the identity made by this
			// insert and not one made by a trigger or by another session.
			string sql = @"
				declare @IsDefaultDefine	t_Bool
				set  @IsDefaultDefine = 0
				insert	dbo.MMBOMHeader
				(	 ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6,
					IsDefaultDefine, Description, ChangedBy, ChangeTime,ApproveStatus, ApproveBy, ApproveTime,PostInuse,
					UOMID,  BOMItemQty, BOMDoorHeaderID)
				values(	 @ItemNCodeID, @ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6,
					@IsDefaultDefine, '', @ChangedBy, getdate(),2, @ChangedBy, getdate(),1,
					@UOMID, 1,@BOMDoorHeaderID)

				set	@BOMHeaderID = scope_identity()
			"
;
			if(true)
			{
				parms = new TSDbParameterCollection();
				parms.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
				parms.Add(new TSDbParameter("ItemAttrib1",ItemAttrib1));
				parms.Add(new TSDbParameter("ItemAttrib2",ItemAttrib2));
				parms.Add(new TSDbParameter("ItemAttrib3",ItemAttrib3));
				parms.Add(new TSDbParameter("ItemAttrib4",ItemAttrib4));
				parms.Add(new TSDbParameter("ItemAttrib5",ItemAttrib5));
				parms.Add(new TSDbParameter("ItemAttrib6",ItemAttrib6));
				parms.Add(new TSDbParameter("Description",Description));
				parms.Add(new TSDbParameter("ChangedBy",ChangedBy));
				parms.Add(new TSDbParameter("ApproveBy",ApproveBy));
				parms.Add(new TSDbParameter("UOMID",UOMID));
				parms.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID));
				// BOMHeaderID is bound as an output parameter (third argument true), which is how
				// the new identity leaves the batch.
				parms.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID,true));
				
			}
			
			DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms, true);
			// When the batch yields no identity the parameter comes back DBNull, and the caller's
			// BOMHeaderID keeps the value it had on entry.
			if(parms["BOMHeaderID"].Value != System.DBNull.Value)
			{
				BOMHeaderID.Value=Convert.ToInt64(parms["BOMHeaderID"].Value);
			}
		}

		/// <summary>
		/// Rewrites every editable column of one header row, matched on BOMHeaderID. LoginName
		/// becomes both ChangedBy and ApproveBy, and both times come from getdate(). ApproveStatus,
		/// PostInuse and BOMItemQty are reset to 2, 1 and 1, the same values the insert uses. A
		/// BOMHeaderID that matches no row updates nothing and raises no error.
		/// </summary>
		public void MMBOMHeader_Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID, t_ID UOMID,
			t_BigID ItemNCodeID,t_Qty ItemAttrib1,t_Qty ItemAttrib2,t_Qty ItemAttrib3,t_nDesc ItemAttrib4,t_nDesc ItemAttrib5,t_nDesc ItemAttrib6,t_nDesc Description, t_BigID BOMHeaderID)
		{
			TSDbParameterCollection parms = null;
								
			Description.IsNullToEmpty();
			string sql = @"
update	dbo.MMBOMHeader
set	ItemNCodeID= @ItemNCodeID,
	ItemAttrib1 = @ItemAttrib1,
	ItemAttrib2 = @ItemAttrib2,
	ItemAttrib3 = @ItemAttrib3,
	ItemAttrib4 = @ItemAttrib4,
	ItemAttrib5 = @ItemAttrib5,
	ItemAttrib6 = @ItemAttrib6,	
	Description = '',
	ChangedBy = @LoginName,
	ChangeTime = getdate(),
	ApproveStatus=2,
	ApproveBy = @LoginName,
	ApproveTime = getdate(),
	PostInuse=1,
	BOMDoorHeaderID = @BOMDoorHeaderID,
	BOMItemQty = 1,
   UOMID= @UOMID	
where	BOMHeaderID = @BOMHeaderID
			";
			if(true)
			{
				parms = new TSDbParameterCollection();
				parms.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
				parms.Add(new TSDbParameter("ItemAttrib1",ItemAttrib1));
				parms.Add(new TSDbParameter("ItemAttrib2",ItemAttrib2));
				parms.Add(new TSDbParameter("ItemAttrib3",ItemAttrib3));
				parms.Add(new TSDbParameter("ItemAttrib4",ItemAttrib4));
				parms.Add(new TSDbParameter("ItemAttrib5",ItemAttrib5));
				parms.Add(new TSDbParameter("ItemAttrib6",ItemAttrib6));
				parms.Add(new TSDbParameter("Description",Description));
				parms.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID));
				parms.Add(new TSDbParameter("SessionID",SessionID));
				parms.Add(new TSDbParameter("LoginName",LoginName));
				parms.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID));
				parms.Add(new TSDbParameter("UOMID",UOMID));				
			}
			
			DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms, true);
		}

		/// <summary>
		/// Sets the stored value of one parameter of a header, chosen by the parameter's
		/// ParmCodeContent rather than by its ID. The query is written as a left join, but the
		/// WHERE test on p.ParmCodeContent drops value rows that have no matching MMBOMDoorParm, so
		/// it acts as an inner join. Every value row of the header whose parameter has that code
		/// content gets the same new value.
		/// </summary>
		public void Update_MMBOMHeaderParmValue(DALExecuteArgs args,t_Desc BOMDoorParmValueArea,t_BigID BOMHeaderID,t_nDesc ParmCodeContent, t_BigID BOMDoorHeaderID)
		{
			TSDbParameterCollection parms = null;

			string sql = 
@"
	
			update  v
			set	v.BOMDoorParmValue=@BOMDoorParmValueArea
			from   MMBOMHeaderParmValue v 
				left join MMBOMDoorParm p on 
					p.BOMDoorParmID=v.BOMDoorParmID
			where  v.BOMHeaderID=@BOMHeaderID and p.ParmCodeContent=
			@ParmCodeContent";
			
			if(true)
			{
				parms = new TSDbParameterCollection();				
				parms.Add(new TSDbParameter("BOMDoorParmValueArea",BOMDoorParmValueArea));
				parms.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID));
				parms.Add(new TSDbParameter("ParmCodeContent",ParmCodeContent));
				parms.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID));
			}

			DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms,true);
		}
		
		/// <summary>
		/// Returns every stored parameter value of the header joined to its MMBOMDoorParm
		/// definition. Because of select *, the columns of both tables come back, so BOMDoorParmID
		/// appears twice. The inner join drops any value whose definition row is missing.
		/// </summary>
		public DataTable MMBOMHeaderParmValue_Get(DALExecuteArgs args, t_BigID BOMHeaderID)
		{
			TSDbParameterCollection parms = null;
								
			string sql = @"
			select *
			from   MMBOMHeaderParmValue v
				inner join dbo.MMBOMDoorParm p on
					p.BOMDoorParmID = v.BOMDoorParmID
			where  v.BOMHeaderID=@BOMHeaderID
";
			if(true)
			{
				parms = new TSDbParameterCollection();
				parms.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID));
				
			}

			return DBHelper.ExecuteQueryUnCommitted(args, sql, parms);
		}

		/// <summary>
		/// Has the same shape as MMBOMHeaderParmValue_Get, but reads MMBOMDoorParmValue and is
		/// keyed by door header instead of BOM header.
		/// </summary>
		public DataTable MMBOMHeaderDoorParmValue_Get(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
		{
			TSDbParameterCollection parms = null;
								
			string sql = @"
			select *
			from   dbo.MMBOMDoorParmValue v
				inner join dbo.MMBOMDoorParm p on
					p.BOMDoorParmID = v.BOMDoorParmID
			where  v.BOMDoorHeaderID=@BOMDoorHeaderID
";
			if(true)
			{
				parms = new TSDbParameterCollection();
				parms.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID));
				
			}

			return DBHelper.ExecuteQueryUnCommitted(args, sql, parms);
		}

		/// <summary>
		/// Adds one parameter value to a header and copies the parameter's settings onto the new
		/// row, so later reads can use them without a join. DoorParmDBType and ControlType come
		/// from MMBOMDoorParm. CanBeEmpty, EditorWidth and EditorSeq come from the
		/// MMBOMDoorHeaderParm row for this door header and parameter. When either lookup finds no
		/// row, its variables stay NULL and NULLs are inserted. The batch does not look for an
		/// existing row with the same header and parameter.
		/// </summary>
		public void BOMHeaderParmValue_Insert(DALExecuteArgs args, t_BigID BOMHeaderID,t_ID BOMDoorParmID,t_nLongDesc BOMDoorParmValue, t_BigID BOMDoorHeaderID)
		{
			TSDbParameterCollection parms = null;
								
			string sql = @"	
			declare @CanBeEmpty		t_Bool
			declare @EditorWidth	t_Status
			declare @EditorSeq		t_Status
            declare @DoorParmDBType     t_Status
            declare @ControlType        t_Status
            
            select @DoorParmDBType = DoorParmDBType,@ControlType = ControlType
            from dbo.MMBOMDoorParm
            where BOMDoorParmID = @BOMDoorParmID

			select @CanBeEmpty = CanBeEmpty, @EditorWidth = EditorWidth, @EditorSeq = EditorSeq
			from dbo.MMBOMDoorHeaderParm
			where BOMDoorHeaderID = @BOMDoorHeaderID and
					BOMDoorParmID = @BOMDoorParmID
                        
			insert into	MMBOMHeaderParmValue
			( BOMHeaderID,BOMDoorParmID,BOMDoorParmValue ,CanBeEmpty, EditorWidth, EditorSeq,DoorParmDBType,ControlType)
			values( @BOMHeaderID,@BOMDoorParmID,@BOMDoorParmValue,@CanBeEmpty,@EditorWidth,@EditorSeq,@DoorParmDBType,@ControlType)";
			if(true)
			{
				parms = new TSDbParameterCollection();
				parms.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID));
				parms.Add(new TSDbParameter("BOMDoorParmID",BOMDoorParmID));
				parms.Add(new TSDbParameter("BOMDoorParmValue",BOMDoorParmValue));
				parms.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID));
				
			}

			DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms,true);
		}

		/// <summary>
		/// Mirrors one parameter value into the MMBOMHeaderParmColumnValue column named by
		/// ColumnName, adding that column first if the table lacks it. The new column's type
		/// follows DoorParmDBType: 0 or 4 give varchar(1000), 1 gives t_Status, 2 gives t_ID and 3
		/// gives t_Qty.
		/// </summary>
		public void MMBOMHeaderParmColumnValue_Update(DALExecuteArgs args, t_BigID BOMHeaderID,t_Status DoorParmDBType,t_nDesc ColumnName,t_nLongDesc BOMDoorParmValue)
		{
			TSDbParameterCollection parms = null;
			// The name is bracket-quoted because it is spliced into the ALTER TABLE and UPDATE
			// text, where a parameter cannot stand for a column name. The raw value is still bound
			// as @ColumnName for the catalog lookup.
			string columnName = QuoteColumnName(ColumnName.Value);
								
			// The first batch checks sysobjects and syscolumns, alters the table when the column
			// is missing, then selects 1 only if the column now exists. For a DoorParmDBType
			// outside 0 to 4, a missing column is never added, the final select returns no rows,
			// and the method stops at the check below.
			string sql = @"
    if not exists(
            select 1
			from sysobjects s,syscolumns c
			where 	s.id = c.id and 
				s.name='MMBOMHeaderParmColumnValue'  and
				c.name =@ColumnName)
begin
            if @DoorParmDBType in ( 0,4)
			begin
				alter table  MMBOMHeaderParmColumnValue add " + columnName + " varchar(1000)" +
			@"
			end
			else if @DoorParmDBType = 1
			begin
				alter table  MMBOMHeaderParmColumnValue add " + columnName + " t_Status " +
			@"
			end
			else if @DoorParmDBType = 2
			begin
				alter table  MMBOMHeaderParmColumnValue add " + columnName + " t_ID " +
			@"
			end
			else if @DoorParmDBType = 3
			begin
				alter table  MMBOMHeaderParmColumnValue add " + columnName + " t_Qty " +
			@"
			end
end

 select 1
			from sysobjects s,syscolumns c
			where 	s.id = c.id and 
				s.name='MMBOMHeaderParmColumnValue'  and
				c.name =@ColumnName
";
			if(true)
			{
				parms = new TSDbParameterCollection();
				parms.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
				parms.Add(new TSDbParameter("DoorParmDBType", DoorParmDBType));
				parms.Add(new TSDbParameter("ColumnName",ColumnName));
				parms.Add(new TSDbParameter("BOMDoorParmValue", BOMDoorParmValue));
			}

			// This runs as a query because the batch ends with a select; its only row, when
			// present, holds the constant 1.
			DataTable result = DBHelper.ExecuteQueryUnCommitted(args, sql, parms);
			// No row means the column still does not exist, so the update is skipped instead of
			// failing on an unknown column.
			if(result.Rows.Count <=0)
			{
				return;
			}

			// Creates the header's row in the wide table on first use; if a row for the header
			// already exists, the insert is skipped. The left join to SMInvoiceDetail inserts one
			// row for each invoice detail that carries this BOMHeaderID, or a single row with a
			// null InvoiceDetailID when none does.
			string insertSql = @"
if not exists(
    select 1 from dbo.MMBOMHeaderParmColumnValue
    where BOMHeaderID = @BOMHeaderID
)
begin
            insert dbo.MMBOMHeaderParmColumnValue(BOMHeaderID,InvoiceDetailID)
			select h.BOMHeaderID,InvoiceDetailID
			from dbo.MMBOMHeader h
                left outer join dbo.SMInvoiceDetail d on
                    h.BOMHeaderID = d.BOMHeaderID
			where h.BOMHeaderID = @BOMHeaderID
end
";
			// Text types store the value as given and turn null into ''. Other types store the
			// value only when isnumeric accepts it, and null otherwise: '12.5' is kept, while
			// 'abc' and null become null.
			if(DoorParmDBType.Value == 0 || DoorParmDBType.Value == 4)
			{
				sql = insertSql + string.Format(@"	
					update MMBOMHeaderParmColumnValue
					set {0}=isnull(@BOMDoorParmValue,'')
					where BOMHeaderID =@BOMHeaderID
	
				", columnName);
			}
			else
			{
				sql = insertSql + string.Format(@"	
					update MMBOMHeaderParmColumnValue
					set {0}= (case when @BOMDoorParmValue is not null and isnumeric(@BOMDoorParmValue)=1 then @BOMDoorParmValue else null end)
					where BOMHeaderID =@BOMHeaderID
				", columnName);
			}

			// Reuses the parameter collection of the first batch, so @BOMHeaderID and
			// @BOMDoorParmValue are already bound. The update reaches every row of the header,
			// including several rows created from several invoice details.
			DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms,true);
		}

		/// <summary>
		/// Wraps a name in square brackets and doubles any closing bracket inside it. For example,
		/// "Wid]th" becomes "[Wid]]th]", and null becomes "[]".
		/// </summary>
		private static string QuoteColumnName(string columnName)
		{
			return "[" + (columnName ?? string.Empty).Replace("]", "]]") + "]";
		}

		/// <summary>
		/// Removes the header's rows from the wide column table; the columns added to that table
		/// stay in place.
		/// </summary>
		public void MMBOMHeaderParmColumnValue_Delete(DALExecuteArgs args, t_BigID BOMHeaderID)
		{
			TSDbParameterCollection parms = null;
								
			string sql = @"	
			delete	MMBOMHeaderParmColumnValue
			where	BOMHeaderID = @BOMHeaderID
";
			if(true)
			{
				parms = new TSDbParameterCollection();
				parms.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID));
				
			}

			DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms,true);
		}

		/// <summary>
		/// Removes every parameter value row of the header, after which MMBOMHeaderParmValue_Get
		/// returns an empty table for it.
		/// </summary>
		public void BOMHeaderParmValue_Delete(DALExecuteArgs args, t_BigID BOMHeaderID)
		{
			TSDbParameterCollection parms = null;
								
			string sql = @"	
			delete		MMBOMHeaderParmValue
			where	BOMHeaderID = @BOMHeaderID


";
			if(true)
			{
				parms = new TSDbParameterCollection();
				parms.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID));
				
			}

			DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms,true);
		}

		#endregion

        #region Methods of IDALMMBOMHeaderAndPram        

        /// <summary>
        /// Derives the six item attributes of a header from its parameter values and returns them
        /// through out parameters, without changing the header. Attributes 1 to 3 are numeric; each
        /// takes one value whose parameter has ItemAttribRefType 1, 2 or 3. Attributes 4 to 6 are
        /// text, built in a cursor from displayed values of ref types 4, 5 and 6, ordered by ref
        /// type, EditorRow and EditorColumn. Blank values are skipped and the rest are joined with
        /// '、', so 'A', ' ', 'B' give 'A、B'.
        /// </summary>
        public void MMBOMHeader_GetItemAttrib(DALExecuteArgs args, t_BigID BOMHeaderID, out t_Qty ItemAttrib1, out t_Qty ItemAttrib2, out t_Qty ItemAttrib3, out t_nDesc ItemAttrib4, out t_nDesc ItemAttrib5, out t_nDesc ItemAttrib6)
        {
            TSDbParameterCollection parms = null;

            // For each numeric attribute, the type and decimal scale come from the
            // BDItemAttribConfigUser row named 'ItemAttrib1' to 'ItemAttrib3', and a missing scale
            // becomes 0. An empty stored value reads as 0 through nullif and isnull before the
            // cast to numeric(22,10). At the end, zero or null becomes null. Type 2 rounds to a
            // whole number, type 3 rounds to the configured scale (12.3456 with scale 2 gives
            // 12.35), and other types are left unrounded.
            string sql = @"
declare	@ItemAttribDBType1	t_ID
declare	@ItemAttribDBType2	t_ID
declare	@ItemAttribDBType3	t_ID
declare	@ItemAttribNumScale1	t_ID
declare	@ItemAttribNumScale2	t_ID
declare	@ItemAttribNumScale3	t_ID
declare	@ItemAttrib1FieldCaption	t_nLongDesc
declare	@ItemAttrib2FieldCaption	t_nLongDesc
declare	@ItemAttrib3FieldCaption	t_nLongDesc
declare @UseItemAttrib4		t_Bool
declare @UseItemAttrib5		t_Bool
declare @UseItemAttrib6		t_Bool
declare @BOMDoorParmValue	t_nDesc

select	@ItemAttribDBType1 = ItemAttribDBType,
	@ItemAttribNumScale1 = ItemAttribNumScale,
	@ItemAttrib1FieldCaption =rtrim( ItemAttribCaption )
from	dbo.BDItemAttribConfigUser
where	ItemAttribFieldName='ItemAttrib1'
	
select	@ItemAttribDBType2 = ItemAttribDBType,
	@ItemAttribNumScale2 = ItemAttribNumScale,
	@ItemAttrib2FieldCaption =rtrim( ItemAttribCaption )
from	dbo.BDItemAttribConfigUser
where	ItemAttribFieldName='ItemAttrib2'

select	@ItemAttribDBType3 = ItemAttribDBType,
	@ItemAttribNumScale3 = ItemAttribNumScale,
	@ItemAttrib3FieldCaption =rtrim( ItemAttribCaption )
from	dbo.BDItemAttribConfigUser
where	ItemAttribFieldName='ItemAttrib3'	
	
set	@ItemAttribNumScale1 =isnull(@ItemAttribNumScale1,0)
set	@ItemAttribNumScale2 =isnull(@ItemAttribNumScale2,0)
set	@ItemAttribNumScale3 =isnull(@ItemAttribNumScale3,0)

select top 1 	@ItemAttrib1 = cast(isnull(nullif(v.BOMDoorParmValue,''),0) as numeric(22,10))
from	MMBOMHeaderParmValue v
	left join MMBOMDoorParm p on 
		p.BOMDoorParmID=v.BOMDoorParmID
where	v.BOMHeaderID=@BOMHeaderID and p.ItemAttribRefType=1

select top 1 	@ItemAttrib2 = cast(isnull(nullif(v.BOMDoorParmValue,''),0) as numeric(22,10))
from	MMBOMHeaderParmValue v
	left join MMBOMDoorParm p on 
		p.BOMDoorParmID=v.BOMDoorParmID
where	v.BOMHeaderID=@BOMHeaderID and p.ItemAttribRefType=2

select top 1	@ItemAttrib3 = cast(isnull(nullif(v.BOMDoorParmValue,''),0) as numeric(22,10))
from	MMBOMHeaderParmValue v
	left join MMBOMDoorParm p on 
		p.BOMDoorParmID=v.BOMDoorParmID
where	v.BOMHeaderID=@BOMHeaderID and p.ItemAttribRefType=3

	declare	@ItemAttribRefType t_Status
set	@ItemAttrib4 = ''
set	@ItemAttrib5 = ''
set	@ItemAttrib6 = ''
set	@UseItemAttrib4 = 1
set	@UseItemAttrib5 = 1
set	@UseItemAttrib6 = 1

declare	mycursor cursor local static read_only
for	select	BOMDoorParmValue, ItemAttribRefType
	from	MMBOMHeaderParmValue v
		left join MMBOMDoorParm p on 
			p.BOMDoorParmID=v.BOMDoorParmID
	where	v.BOMHeaderID=@BOMHeaderID and 
		isnull(p.ItemAttribRefType,0) in( 4,5,6) and
		isnull(p.IsDisplay,0) <> 0 
	order by isnull(p.ItemAttribRefType,0),EditorRow,EditorColumn

open mycursor

while(1=1)
begin
	fetch next from	mycursor
	into @BOMDoorParmValue, @ItemAttribRefType
	
	if @@fetch_status <> 0
		break
		
	if rtrim(isnull(@BOMDoorParmValue,'')) <> ''
	begin
		if @UseItemAttrib4 <>0 	and @ItemAttribRefType=4
		begin
			if rtrim(isnull(@ItemAttrib4,'') ) <>'' 
				set	@ItemAttrib4 = rtrim(isnull(@ItemAttrib4,'') ) +'、' 
			set	@ItemAttrib4 = rtrim(isnull(@ItemAttrib4,'') )+ rtrim(isnull(@BOMDoorParmValue,''))
		end
		else if @UseItemAttrib5 <>0 and @ItemAttribRefType=5
		begin
			if rtrim(isnull(@ItemAttrib5,'') ) <>'' 
				set	@ItemAttrib5 = rtrim(isnull(@ItemAttrib5,'') ) +'、' 
			set	@ItemAttrib5 = rtrim(isnull(@ItemAttrib5,'') )+ rtrim(isnull(@BOMDoorParmValue,''))
		end
		else if  @UseItemAttrib6 <>0 and @ItemAttribRefType=6
		begin
			if rtrim(isnull(@ItemAttrib6,'') ) <>'' 
				set	@ItemAttrib6 = rtrim(isnull(@ItemAttrib6,'') ) +'、' 
			set	@ItemAttrib6 = rtrim(isnull(@ItemAttrib6,'') )+ rtrim(isnull(@BOMDoorParmValue,''))
		end
	end
end
close mycursor
deallocate mycursor
SET	@ItemAttrib1 = case when isnull(@ItemAttrib1,0)<> 0 
				then (case when @ItemAttribDBType1 =2 then round(isnull(@ItemAttrib1,0),0) when  @ItemAttribDBType1 =3  then round( isnull(@ItemAttrib1,0),@ItemAttribNumScale1) else @ItemAttrib1 end)
				else null
				end
SET	@ItemAttrib2 = case when isnull(@ItemAttrib2,0)<> 0 
				then (case when @ItemAttribDBType2 =2 then round(isnull(@ItemAttrib2,0),0) when  @ItemAttribDBType2 =3  then round( isnull(@ItemAttrib2,0),@ItemAttribNumScale2) else @ItemAttrib2 end)
				else null
				end
SET	@ItemAttrib3 = case when isnull(@ItemAttrib3,0)<> 0 
				then (case when @ItemAttribDBType3 =2 then round(isnull(@ItemAttrib3,0),0) when  @ItemAttribDBType3 =3  then round( isnull(@ItemAttrib3,0),@ItemAttribNumScale3) else @ItemAttrib3 end)
				else null
				end
			";

            // The out values start as fresh instances, and those same instances are bound below as
            // output parameters.
            ItemAttrib1 = new t_Qty();
            ItemAttrib2 = new t_Qty();
            ItemAttrib3 = new t_Qty();
            ItemAttrib4 = new t_nDesc();
            ItemAttrib5 = new t_nDesc();
            ItemAttrib6 = new t_nDesc();

            if (true)
            {
                parms = new TSDbParameterCollection();
                parms.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
                parms.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1, true));
                parms.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2, true));
                parms.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3, true));
                parms.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4, true));
                parms.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5, true));
                parms.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6, true));

            }

            DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms, true);
            // Each output is copied back only when it is not DBNull. So a numeric attribute that
            // the batch set to null, because it was zero or missing, leaves the fresh t_Qty from
            // above.
            if (parms["ItemAttrib1"].Value != System.DBNull.Value)
                ItemAttrib1.SetValueWithObject(parms["ItemAttrib1"].Value);
            if (parms["ItemAttrib4"].Value != System.DBNull.Value)
                ItemAttrib4.SetValueWithObject(parms["ItemAttrib4"].Value);
            if (parms["ItemAttrib2"].Value != System.DBNull.Value)
                ItemAttrib2.SetValueWithObject(parms["ItemAttrib2"].Value);
            if (parms["ItemAttrib5"].Value != System.DBNull.Value)
                ItemAttrib5.SetValueWithObject(parms["ItemAttrib5"].Value);
            if (parms["ItemAttrib3"].Value != System.DBNull.Value)
                ItemAttrib3.SetValueWithObject(parms["ItemAttrib3"].Value);
            if (parms["ItemAttrib6"].Value != System.DBNull.Value)
                ItemAttrib6.SetValueWithObject(parms["ItemAttrib6"].Value);
        }

        /// <summary>
        /// Writes six attribute values onto one header row and leaves every other column as it is.
        /// It takes the same six attribute types that MMBOMHeader_GetItemAttrib outputs.
        /// </summary>
        public void MMBOMHeader_UpdateItemAttrib(DALExecuteArgs args, t_BigID BOMHeaderID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            TSDbParameterCollection parms = null;

            string sql = @"
update	dbo.MMBOMHeader
set	ItemAttrib1 = @ItemAttrib1,
	ItemAttrib2 = @ItemAttrib2,
	ItemAttrib3 = @ItemAttrib3,
	ItemAttrib4 = @ItemAttrib4,
	ItemAttrib5 = @ItemAttrib5,
	ItemAttrib6 = @ItemAttrib6
where	BOMHeaderID = @BOMHeaderID";

            if (true)
            {
                parms = new TSDbParameterCollection();
                parms.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
                parms.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
                parms.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
                parms.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
                parms.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
                parms.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
                parms.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));

            }
            DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms, true);
        }

        #endregion

        #region Methods of IDALMMBOMHeaderAndPram        

        public void BOMHeaderParmValue_Cal(DALExecuteArgs args,t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_BigID BOMDoorHeaderID, t_Status DoorComputePriceMethod, out t_Qty DoorComputePriceQtyCal)
        {
            TSDbParameterCollection parms = null;

            string sql = string.Format(@"
			exec MMBOMHeaderParmValueCal_{0}
					@SessionID, @LoginName,@BOMDoorHeaderID,@BOMHeaderID, @DoorComputePriceMethod, @DoorComputePriceQtyCal output
		", BOMDoorHeaderID.Value);

            if (true)
            {
                parms = new TSDbParameterCollection();
                parms.Add(new TSDbParameter("SessionID", SessionID));
                parms.Add(new TSDbParameter("LoginName", LoginName));
                parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
                parms.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
                parms.Add(new TSDbParameter("DoorComputePriceMethod", DoorComputePriceMethod));
                // The out value is created as 0 and bound as an output parameter, so the procedure
                // starts from 0.
                DoorComputePriceQtyCal = new t_Qty(0m);
                parms.Add(new TSDbParameter("DoorComputePriceQtyCal", DoorComputePriceQtyCal, true));
            }

            DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms, true);
            // Whatever the procedure leaves in the parameter is copied into the out value through
            // SetValueWithObject.
            DoorComputePriceQtyCal.SetValueWithObject(parms["DoorComputePriceQtyCal"].Value);

        }

        /// <summary>
        /// Computes an area from the header's parameter values with code content '1' and '2'. Each
        /// value is trimmed, then divided by 1000 when isnumeric accepts it and taken as 0
        /// otherwise, and the two results are multiplied. For '2000' and '900' that gives 2 × 0.9 =
        /// 1.8. A blank or missing value makes the area 0.
        /// </summary>
        public void GetDoorAreaCal(DALExecuteArgs args,t_BigID BOMHeaderID,t_BigID ItemNCodeID,out t_Qty DoorParmAreaCal)
        {
            TSDbParameterCollection parms = null;

            string sql = @"
declare	@DoorParmL	t_Qty
declare	@DoorParmW	t_Qty
declare	@DoorParmLStr	t_nDesc
declare	@DoorParmWStr	t_nDesc

select top 1 @DoorParmLStr = rtrim(isnull(BOMDoorParmValue,''))
from MMBOMHeaderParmValue v left join MMBOMDoorParm p on p.BOMDoorParmID=v.BOMDoorParmID
	where v.BOMHeaderID=@BOMHeaderID and p.ParmCodeContent='1'

select top 1 @DoorParmWStr = rtrim(isnull(BOMDoorParmValue,''))
from MMBOMHeaderParmValue v left join MMBOMDoorParm p on p.BOMDoorParmID=v.BOMDoorParmID
	where v.BOMHeaderID=@BOMHeaderID and p.ParmCodeContent='2'

set @DoorParmL =case when isnumeric(@DoorParmLStr)=1 then cast(@DoorParmLStr as numeric(18,4))/1000 else 0 end
set @DoorParmW = case when isnumeric(@DoorParmWStr)=1 then cast(@DoorParmWStr as numeric(18,4))/1000 else 0 end

set	@DoorParmAreaCal =@DoorParmL*@DoorParmW
";
            if (true)
            {
                parms = new TSDbParameterCollection();
                parms.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
                DoorParmAreaCal = new t_Qty(0m);
                parms.Add(new TSDbParameter("DoorParmAreaCal", DoorParmAreaCal, true));
            }

            DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms,true);
            DoorParmAreaCal.SetValueWithObject(parms["DoorParmAreaCal"].Value);
        }

        /// <summary>
        /// Reads the same two inputs as GetDoorAreaCal and combines them as twice the first plus
        /// the second: '2000' and '900' give 2 × 2 + 0.9 = 4.9.
        /// </summary>
        public void GetDoorH2WCal(DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID ItemNCodeID, out t_Qty TotalLenght)
        {
            TSDbParameterCollection parms = null;

            string sql = @"
declare	@DoorParmL	t_Qty
declare	@DoorParmW	t_Qty
declare	@DoorParmLStr	t_nDesc
declare	@DoorParmWStr	t_nDesc

select top 1 @DoorParmLStr = rtrim(isnull(BOMDoorParmValue,''))
from MMBOMHeaderParmValue v left join MMBOMDoorParm p on p.BOMDoorParmID=v.BOMDoorParmID
	where v.BOMHeaderID=@BOMHeaderID and p.ParmCodeContent='1'

select top 1 @DoorParmWStr = rtrim(isnull(BOMDoorParmValue,''))
from MMBOMHeaderParmValue v left join MMBOMDoorParm p on p.BOMDoorParmID=v.BOMDoorParmID
	where v.BOMHeaderID=@BOMHeaderID and p.ParmCodeContent='2'

set @DoorParmL =case when isnumeric(@DoorParmLStr)=1 then cast(@DoorParmLStr as numeric(18,4))/1000 else 0 end
set @DoorParmW = case when isnumeric(@DoorParmWStr)=1 then cast(@DoorParmWStr as numeric(18,4))/1000 else 0 end


set	@TotalLenght =@DoorParmL*2+@DoorParmW
";
            if (true)
            {
                parms = new TSDbParameterCollection();
                parms.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));                
                TotalLenght = new t_Qty(0m);
                parms.Add(new TSDbParameter("TotalLenght", TotalLenght, true));
            }

            DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms, true);            
            TotalLenght.SetValueWithObject(parms["TotalLenght"].Value);
        }

        /// <summary>
        /// Reads the same two inputs again and combines them as twice their sum: '2000' and '900'
        /// give (2 + 0.9) × 2 = 5.8.
        /// </summary>
        public void GetDoorHW2Cal(DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID ItemNCodeID, out t_Qty TotalLenght)
        {
            TSDbParameterCollection parms = null;

            string sql = @"
declare	@DoorParmL	t_Qty
declare	@DoorParmW	t_Qty
declare	@DoorParmLStr	t_nDesc
declare	@DoorParmWStr	t_nDesc

select top 1 @DoorParmLStr = rtrim(isnull(BOMDoorParmValue,''))
from MMBOMHeaderParmValue v left join MMBOMDoorParm p on p.BOMDoorParmID=v.BOMDoorParmID
	where v.BOMHeaderID=@BOMHeaderID and p.ParmCodeContent='1'

select top 1 @DoorParmWStr = rtrim(isnull(BOMDoorParmValue,''))
from MMBOMHeaderParmValue v left join MMBOMDoorParm p on p.BOMDoorParmID=v.BOMDoorParmID
	where v.BOMHeaderID=@BOMHeaderID and p.ParmCodeContent='2'

set @DoorParmL =case when isnumeric(@DoorParmLStr)=1 then cast(@DoorParmLStr as numeric(18,4))/1000 else 0 end
set @DoorParmW = case when isnumeric(@DoorParmWStr)=1 then cast(@DoorParmWStr as numeric(18,4))/1000 else 0 end

set	@TotalLenght =(@DoorParmL+@DoorParmW)*2
";
            if (true)
            {
                parms = new TSDbParameterCollection();
                parms.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
                TotalLenght = new t_Qty(0m);
                parms.Add(new TSDbParameter("TotalLenght", TotalLenght, true));
            }

            DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms, true);
            TotalLenght.SetValueWithObject(parms["TotalLenght"].Value);
        }

        /// <summary>
        /// Returns the stored value of the header's parameter with the given ParmCodeContent. When
        /// several rows match, the variable assignment keeps the value of the last row read. When
        /// no row matches, the output keeps the value it was bound with.
        /// </summary>
        public void GetDoorParmByCodeContent(DALExecuteArgs args, t_BigID BOMHeaderID, t_Code ParmCodeContent, out t_nDesc DoorParmValue)
        {
            TSDbParameterCollection parms = null;

            string sql = @"
declare	@DoorParmL	t_Qty
declare	@DoorParmW	t_Qty
declare @DoorParmAreaCal	t_Qty

select	@DoorParmValue =BOMDoorParmValue
from MMBOMHeaderParmValue v 
	left join MMBOMDoorParm p on 
			p.BOMDoorParmID=v.BOMDoorParmID
	where v.BOMHeaderID=@BOMHeaderID and 
		p.ParmCodeContent=@ParmCodeContent

set	@DoorParmAreaCal =@DoorParmL*@DoorParmW
";
            if (true)
            {
                parms = new TSDbParameterCollection();
                parms.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
                parms.Add(new TSDbParameter("ParmCodeContent", ParmCodeContent));
                DoorParmValue = new t_nDesc();
                parms.Add(new TSDbParameter("DoorParmValue", DoorParmValue, true));
            }

            DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms, true);
            DoorParmValue.SetValueWithObject(parms["DoorParmValue"].Value);
        }

        #endregion

        /// <summary>
        /// Calling OnCreated is the constructor's only step, because the class has no fields to set
        /// up.
        /// </summary>
        public DALMMBOMHeaderAndPram()
        {
            OnCreated();
        }

        #region Methods define in this class or base class

        /// <summary>
        /// Deletes a header and its dependent rows in one batch, children first: customer door
        /// details, parameter values and BOM details, then the header itself. Rows in
        /// MMBOMHeaderParmColumnValue are removed by MMBOMHeaderParmColumnValue_Delete, not here.
        /// </summary>
        public void MMBOMHeader_Delete(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection parms = null;

            string sql = @"
delete	dbo.MMBOMDoorDetailCustomer
where	BOMHeaderID = @BOMHeaderID

delete	dbo.MMBOMHeaderParmValue
where	BOMHeaderID = @BOMHeaderID

delete	dbo.MMBOMDetail
where	BOMHeaderID  = @BOMHeaderID

delete	dbo.MMBOMHeader
where	BOMHeaderID = @BOMHeaderID
";

            if (true)
            {
                parms = new TSDbParameterCollection();
                parms.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));

            }

            DBHelper.ExecuteNonQuery(args,CommandType.Text, sql, parms, true);
        }

        #endregion
	}
}

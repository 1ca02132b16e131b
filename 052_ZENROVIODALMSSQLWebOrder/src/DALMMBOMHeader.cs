/*
 * Reads and writes bill-of-material header rows for items that carry door parameters, along with
 * the parameter values stored against each header, by sending SQL batches through DBHelper.
 * MMBOMHeader_Insert returns the new header id, and the parameter value, column value and
 * attribute methods all take that id. Parameter values are stored as rows in MMBOMHeaderParmValue
 * and copied into named columns of MMBOMHeaderParmColumnValue, adding a column when it is missing.
 * Item attributes are derived from those values and written back to the header, and lengths and
 * areas are computed from the parameters whose ParmCodeContent is '1' or '2'. No instance state
 * exists: each method builds its own parameter collection and reads any output parameters back
 * after execution.
 */
using System;

using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWebOrder;

namespace ZENROVIO.DALMSSQLWebOrder
{
    /// <summary>
    /// Implements IDALMMBOMHeader with one SQL batch per method and keeps no fields, so calls share
    /// nothing except the database and the DALExecuteArgs passed in.
    /// </summary>
    public class DALMMBOMHeader : IDALMMBOMHeader
    {
        /// <summary>
        /// Returns the item's base unit from its UOM group together with DoorComputePriceMethod.
        /// Because of the left outer join, an item with no matching UOM group still yields a row,
        /// but its UOMID is NULL; an unknown item yields no rows.
        /// </summary>
        public DataTable GetItemBase(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            string strSql= string.Format(@"
select UOMGroupBaseUOMID as UOMID, i.DoorComputePriceMethod
from	dbo.MMItemBase i
	left outer join  dbo.MMUOMGroup g on
		i.UOMGroupID = g.UOMGroupID
where	NCodeItemID = {0}
", ItemNCodeID.Value);
            return DBHelper.ExecuteQueryUnCommitted(args, strSql);
        }

        /// <summary>
        /// Looks up a parameter definition by BOMParmCode, returning its type, format, id, digits
        /// type, code content and ColumnName.
        /// </summary>
        public DataTable GetDoorParm(DALExecuteArgs args, t_nCode BOMParmCode)
        {
            TSDbParameterCollection DBParameterCollection = new TSDbParameterCollection();
            // isnull maps a NULL code to '', so a null BOMParmCode matches definitions whose code
            // is an empty string rather than matching nothing.
            string strSql = @"
select DoorParmDBType, FormatString, BOMDoorParmID, ParmDigitsType,ParmCodeContent,ColumnName
from	MMBOMDoorParm
where	BOMParmCode = isnull(@BOMParmCode,'')
";
            DBParameterCollection.Add(new TSDbParameter("BOMParmCode", BOMParmCode));
            return DBHelper.ExecuteQueryUnCommitted(args, strSql, DBParameterCollection);
        }

        /// <summary>
        /// Inserts one header for an item and writes the identity of the new row into BOMHeaderID,
        /// which is why that argument is passed by ref.
        /// </summary>
        public void MMBOMHeader_Insert(DALExecuteArgs args,  
            t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
			t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
			t_nDesc Description, t_nUser ChangedBy, t_nUser ApproveBy, t_ID UOMID, ref t_BigID BOMHeaderID,t_BigID BOMDoorHeaderID)
        {
			 TSDbParameterCollection DBParameterCollection;
			 string strSql="";
			 DBParameterCollection = new TSDbParameterCollection();
			 DBParameterCollection.Add(new TSDbParameter("Description",Description ));
			 DBParameterCollection.Add(new TSDbParameter("ChangedBy",ChangedBy ));
			 DBParameterCollection.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib1",ItemAttrib1 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib2",ItemAttrib2 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib3",ItemAttrib3 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib4",ItemAttrib4 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib5",ItemAttrib5 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib6",ItemAttrib6 ));
			 DBParameterCollection.Add(new TSDbParameter("UOMID",UOMID ));
			 DBParameterCollection.Add(new TSDbParameter("ApproveBy",ApproveBy ));
			 // The third argument marks BOMHeaderID as an output parameter, so the value the batch
			 // assigns from scope_identity can be read from the collection after execution.
			 DBParameterCollection.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID,true));
			 DBParameterCollection.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID ));
				// IsDefaultDefine is forced to 0, Description is written as '', ChangedBy is used
				// for both the changed and the approved user, and ApproveStatus 2, PostInuse 1 and
				// BOMItemQty 1 are fixed literals; MMBOMHeader_Update writes the same literals.
				strSql = @"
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
			";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSql,DBParameterCollection,true);
			// The id is copied back only when the output is not DBNull; otherwise BOMHeaderID
			// keeps whatever value the caller passed in.
			if(((TSDbParameter)(DBParameterCollection["BOMHeaderID"])).Value!= System.DBNull.Value)
			{
				BOMHeaderID.Value = Convert.ToInt64(((TSDbParameter)(DBParameterCollection["BOMHeaderID"])).Value);
			}
        }

        /// <summary>
        /// 按门产品的ItemNCodeID获取其参数
        /// </summary>
        public DataTable getMMBOMDoorHeaderParmByItemNCodeID(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection DBParameterCollection;
            string strSql = "";

            DBParameterCollection = new TSDbParameterCollection();
            // Lists every parameter configured on the door headers of the item, joined to its
            // definition. Rows whose ForbiddenToNetOrder is NULL are kept because isnull treats
            // them as 0, and only rows with a non-zero flag are dropped. Unlike most reads here,
            // this one goes through ExecuteQuery.
            strSql = @"
select * from dbo.MMBOMDoorHeaderParm hp
inner join dbo.MMBOMDoorParm dp on
	hp.BOMDoorParmID=dp.BOMDoorParmID
inner join MMBOMDoorHeader h on
	hp.BOMDoorHeaderID= h.BOMDoorHeaderID
where h.ItemNCodeID=@ItemNCodeID and 
    isnull(hp.ForbiddenToNetOrder,0)=0
";

            DBParameterCollection.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            return DBHelper.ExecuteQuery(args, strSql, DBParameterCollection);
        }

        /// <summary>
        /// 按门产品头计算门片的面积（取参数L、W，计算方式：参数L*参数W）
        /// </summary>
        public void GetDoorAreaCal(DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID ItemNCodeID, out t_Qty DoorParmAreaCal)
        {
            TSDbParameterCollection DBParameterCollection;
            string strSql = "";

            // The output starts at 0 and is bound as an output parameter, so the caller gets the
            // product computed by the batch rather than this initial value.
            DoorParmAreaCal = new t_Qty(0);
            DBParameterCollection = new TSDbParameterCollection();
            DBParameterCollection.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            DBParameterCollection.Add(new TSDbParameter("DoorParmAreaCal",DoorParmAreaCal,true));
            // Takes the first value of parameter code '1' (L) and code '2' (W) for the header and
            // divides each numeric value by 1000. A missing row leaves the string NULL, and
            // isnumeric(NULL) is 0, so a missing or non-numeric value becomes 0 and the area
            // becomes 0. Example: L '1200' and W '800' give 1.2 * 0.8 = 0.96.
            strSql = @"	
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
			// ItemNCodeID is not bound; only BOMHeaderID drives the lookup.
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSql,DBParameterCollection,true);
			DoorParmAreaCal.SetValueWithObject(((TSDbParameter)(DBParameterCollection["DoorParmAreaCal"])).Value);
        }

        /// <summary>
        /// 按门产品头计算门片的围长（取参数L、W，计算方式：参数L*2+参数W）
        /// </summary>
        public void GetDoorH2WCal(DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID ItemNCodeID, out t_Qty TotalLenght)
        {
            TSDbParameterCollection DBParameterCollection;
            string strSql = "";

            // Shares the L/W lookup and the divide-by-1000 rule with GetDoorAreaCal, but returns L
            // counted twice plus W once.
            TotalLenght = new t_Qty(0);
            DBParameterCollection = new TSDbParameterCollection();
            DBParameterCollection.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            DBParameterCollection.Add(new TSDbParameter("TotalLenght", TotalLenght, true));
            // Example: L '2000' and W '900' give 2.0 * 2 + 0.9 = 4.9. If W is missing or
            // non-numeric, the result is just 2 * L.
            strSql = @"	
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
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, DBParameterCollection, true);
            TotalLenght.SetValueWithObject(((TSDbParameter)(DBParameterCollection["TotalLenght"])).Value);
        }

        /// <summary>
        /// 按门产品头计算门片的围长（取参数L、W，计算方式：(参数L+参数W)*2）
        /// </summary>
        public void GetDoorHW2Cal(DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID ItemNCodeID, out t_Qty TotalLenght)
        {
            TSDbParameterCollection DBParameterCollection;
            string strSql = "";

            // Same inputs as GetDoorH2WCal, but both sides are doubled to give a full rectangle
            // perimeter.
            TotalLenght = new t_Qty(0);
            DBParameterCollection = new TSDbParameterCollection();
            DBParameterCollection.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            DBParameterCollection.Add(new TSDbParameter("TotalLenght", TotalLenght, true));
            // Example: L '1200' and W '800' give (1.2 + 0.8) * 2 = 4.0. If both values are
            // missing, the result is 0.
            strSql = @"	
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
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, DBParameterCollection, true);
            TotalLenght.SetValueWithObject(((TSDbParameter)(DBParameterCollection["TotalLenght"])).Value);
        }


        /// <summary>
        /// Returns the raw string value of the header's parameter whose definition has the given
        /// ParmCodeContent, without any numeric conversion.
        /// </summary>
        public void GetDoorParmByCodeContent(DALExecuteArgs args, t_BigID BOMHeaderID, t_Code ParmCodeContent, out t_nDesc DoorParmValue)
        {
            TSDbParameterCollection DBParameterCollection;
            string strSql = "";

            DoorParmValue = new t_nDesc();
            DBParameterCollection = new TSDbParameterCollection();
            DBParameterCollection.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            DBParameterCollection.Add(new TSDbParameter("ParmCodeContent", ParmCodeContent));
            // Bound as an output parameter and read back after the batch. When no row matches, the
            // batch never assigns it; when several rows match, the select assignment keeps the
            // value from whichever row SQL Server reads last.
            DBParameterCollection.Add(new TSDbParameter("DoorParmValue",DoorParmValue,true));
            strSql = @"	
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
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSql,DBParameterCollection,true);
			DoorParmValue.SetValueWithObject(((TSDbParameter)(DBParameterCollection["DoorParmValue"])).Value);
        }

        /// <summary>
        /// 获取门参数值
        /// </summary>
        public DataTable MMBOMHeaderParmValue_Get(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection DBParameterCollection;
            string strSql = "";

            DBParameterCollection = new TSDbParameterCollection();
            DBParameterCollection.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            // Returns every stored value of the header together with all columns of its parameter
            // definition. The inner join drops any value whose BOMDoorParmID has no definition
            // row.
            strSql=@"
			select *
			from   MMBOMHeaderParmValue v
				inner join dbo.MMBOMDoorParm p on
					p.BOMDoorParmID = v.BOMDoorParmID
			where  v.BOMHeaderID=@BOMHeaderID
";
			return DBHelper.ExecuteQueryUnCommitted(args,strSql,DBParameterCollection); 
        }

        /// <summary>
        /// 获取门单参数值
        /// </summary>
        public DataTable MMBOMHeaderDoorParmValue_Get(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            TSDbParameterCollection DBParameterCollection;
            string strSql = "";

            DBParameterCollection = new TSDbParameterCollection();
            DBParameterCollection.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            // Same shape as MMBOMHeaderParmValue_Get, but reads the values held against a door
            // header in MMBOMDoorParmValue rather than those held against a BOM header.
            strSql = @"
			select *
			from   dbo.MMBOMDoorParmValue v
				inner join dbo.MMBOMDoorParm p on
					p.BOMDoorParmID = v.BOMDoorParmID
			where  v.BOMDoorHeaderID=@BOMDoorHeaderID
";
            return DBHelper.ExecuteQueryUnCommitted(args, strSql, DBParameterCollection);
        }


        /// <summary>
        /// Stores one parameter value for a header and copies the per-parameter settings onto the
        /// new row, so later reads of MMBOMHeaderParmValue do not need to go back to the definition
        /// tables.
        /// </summary>
        public void BOMHeaderParmValue_Insert(DALExecuteArgs args, t_BigID BOMHeaderID, 
            t_ID BOMDoorParmID, t_nLongDesc BOMDoorParmValue, t_BigID BOMDoorHeaderID)
        {
			 TSDbParameterCollection DBParameterCollection;
			 string strSql="";
			 DBParameterCollection = new TSDbParameterCollection();
			 DBParameterCollection.Add(new TSDbParameter("BOMDoorParmID",BOMDoorParmID ));
			 DBParameterCollection.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID ));
			 DBParameterCollection.Add(new TSDbParameter("BOMDoorParmValue",BOMDoorParmValue ));
			 DBParameterCollection.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID ));
				// DoorParmDBType and ControlType come from the parameter definition, and
				// CanBeEmpty, EditorWidth and EditorSeq come from the door header's configuration
				// for the same parameter. If either lookup finds no row, its variables stay NULL
				// and NULL is inserted for those columns.
				strSql = @"	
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
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSql,DBParameterCollection,true);
        }

        /// <summary>
        /// Copies one parameter value into a column named after the parameter in
        /// MMBOMHeaderParmColumnValue, giving one row per header with one column per parameter. The
        /// column is created on first use, with an SQL type chosen by DoorParmDBType.
        /// </summary>
        public void MMBOMHeaderParmColumnValue_Update(DALExecuteArgs args, t_BigID BOMHeaderID, t_Status DoorParmDBType, t_nDesc ColumnName, t_nLongDesc BOMDoorParmValue)
        {
			 TSDbParameterCollection DBParameterCollection;
			 string strSql="";
			 DBParameterCollection = new TSDbParameterCollection();
			 DBParameterCollection.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID ));
			 DBParameterCollection.Add(new TSDbParameter("DoorParmDBType",DoorParmDBType ));
			 DBParameterCollection.Add(new TSDbParameter("ColumnName",ColumnName ));
			 DBParameterCollection.Add(new TSDbParameter("BOMDoorParmValue",BOMDoorParmValue ));
				 // Types 0 and 4 add varchar(1000), 1 adds t_Status, 2 adds t_ID and 3 adds t_Qty.
				 // For any other type no column is added, so a column that does not exist yet
				 // stays missing. The trailing select returns a row only when the column exists
				 // after this step.
				 strSql= string.Format(@"
    if not exists(
            select 1
			from sysobjects s,syscolumns c
			where 	s.id = c.id and 
				s.name='MMBOMHeaderParmColumnValue'  and
				c.name =@ColumnName)
begin
            if @DoorParmDBType in ( 0,4)
			begin
				alter table  MMBOMHeaderParmColumnValue add {0} varchar(1000)
			end
			else if @DoorParmDBType = 1
			begin
				alter table  MMBOMHeaderParmColumnValue add {0} t_Status
			end
			else if @DoorParmDBType = 2
			begin
				alter table  MMBOMHeaderParmColumnValue add {0} t_ID
			end
			else if @DoorParmDBType = 3
			begin
				alter table  MMBOMHeaderParmColumnValue add {0} t_Qty
			end
end

 select 1
			from sysobjects s,syscolumns c
			where 	s.id = c.id and 
				s.name='MMBOMHeaderParmColumnValue'  and
				c.name =@ColumnName
", QuoteIdentifier(ColumnName.Value));
			// The row count of that final select decides whether to write. Zero rows means the
			// column is absent (for example, an unmapped DoorParmDBType), and the value is then
			// silently not stored.
			long rows=(long)DBHelper.ExecuteQueryUnCommitted(args,strSql,DBParameterCollection).Rows.Count;
			if (rows>0)
			{
				// Makes sure the header has a row before the update. The row is seeded from
				// MMBOMHeader with InvoiceDetailID taken from SMInvoiceDetail through a left join,
				// so InvoiceDetailID is NULL when no invoice detail references the header.
				string strInsertSql = @"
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
				// Text types 0 and 4 store a NULL value as '', so the text column never receives
				// NULL from this path.
				if (DoorParmDBType.Value == 0 || DoorParmDBType.Value == 4)
				{
					strSql = string.Format(strInsertSql + @"	
					update MMBOMHeaderParmColumnValue
					set {0}=isnull(@BOMDoorParmValue,'')
					where BOMHeaderID =@BOMHeaderID
	
				",QuoteIdentifier(ColumnName.Value));
				}
				else
				{
					// For the typed columns, a NULL or non-numeric value is stored as NULL, so
					// text such as 'abc' becomes NULL rather than raising a conversion error. A
					// numeric string such as '12.5' is assigned as is and converted to the
					// column's type.
					strSql=string.Format(strInsertSql + @"	
					update MMBOMHeaderParmColumnValue
					set {0}= (case when @BOMDoorParmValue is not null and isnumeric(@BOMDoorParmValue)=1 then @BOMDoorParmValue else null end)
					where BOMHeaderID =@BOMHeaderID
				",QuoteIdentifier(ColumnName.Value));
				}
				DBHelper.ExecuteNonQuery(args,CommandType.Text,strSql,DBParameterCollection,true);
			}
        }


        /// <summary>
        /// Derives the six item attributes from the header's stored parameter values; the outputs
        /// line up with the inputs of MMBOMHeader_UpdateItemAttrib. Any output the batch leaves
        /// NULL is not copied and keeps its freshly constructed value.
        /// </summary>
        public void MMBOMHeader_GetItemAttrib(DALExecuteArgs args, t_BigID BOMHeaderID, out t_Qty ItemAttrib1, out t_Qty ItemAttrib2, out t_Qty ItemAttrib3, 
			out t_nDesc ItemAttrib4, out t_nDesc ItemAttrib5, out t_nDesc ItemAttrib6)
        {
			 ItemAttrib1 = new t_Qty();
			 ItemAttrib2 = new t_Qty();
			 ItemAttrib3 = new t_Qty();
			 ItemAttrib4 = new t_nDesc();
			 ItemAttrib5 = new t_nDesc();
			 ItemAttrib6 = new t_nDesc();
			 TSDbParameterCollection DBParameterCollection = new TSDbParameterCollection();
			 DBParameterCollection.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID ));
			 // All six attribute parameters are outputs; only BOMHeaderID is an input to the
			 // batch.
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib1",ItemAttrib1,true));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib2",ItemAttrib2,true));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib3",ItemAttrib3,true));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib4",ItemAttrib4,true));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib5",ItemAttrib5,true));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib6",ItemAttrib6,true));
			 string strSql="";
			 // Attributes 1 to 3 take the first value whose definition has ItemAttribRefType 1, 2
			 // or 3, cast to numeric(22,10) with '' treated as 0. Attributes 4 to 6 are built by a
			 // cursor over displayed definitions with ItemAttribRefType 4, 5 or 6, ordered by
			 // type, then EditorRow, then EditorColumn, and non-blank values of the same type are
			 // joined with '、'; for example, values 'A' and 'B' of type 4 give 'A、B'. At the end,
			 // a numeric attribute that is 0 or NULL becomes NULL. Otherwise it is rounded to 0
			 // places when BDItemAttribConfigUser gives DB type 2, or to ItemAttribNumScale places
			 // when it gives DB type 3, so 12.345 with scale 2 becomes 12.35.
			 strSql = @"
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
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSql,DBParameterCollection,true);
			// Attributes 4 to 6 start as '' in the batch and so normally come back as text,
			// possibly empty; attributes 1 to 3 come back as DBNull whenever they ended at 0 or
			// had no value, and are then skipped.
			if(((TSDbParameter)(DBParameterCollection["ItemAttrib1"])).Value!= System.DBNull.Value)
				ItemAttrib1.SetValueWithObject(((TSDbParameter)(DBParameterCollection["ItemAttrib1"])).Value);
			if(((TSDbParameter)(DBParameterCollection["ItemAttrib2"])).Value!= System.DBNull.Value)
				ItemAttrib2.SetValueWithObject(((TSDbParameter)(DBParameterCollection["ItemAttrib2"])).Value);
			if(((TSDbParameter)(DBParameterCollection["ItemAttrib3"])).Value!= System.DBNull.Value)
				ItemAttrib3.SetValueWithObject(((TSDbParameter)(DBParameterCollection["ItemAttrib3"])).Value);
			if(((TSDbParameter)(DBParameterCollection["ItemAttrib4"])).Value!= System.DBNull.Value)
				ItemAttrib4.SetValueWithObject(((TSDbParameter)(DBParameterCollection["ItemAttrib4"])).Value);
			if(((TSDbParameter)(DBParameterCollection["ItemAttrib5"])).Value!= System.DBNull.Value)
				ItemAttrib5.SetValueWithObject(((TSDbParameter)(DBParameterCollection["ItemAttrib5"])).Value);
			if(((TSDbParameter)(DBParameterCollection["ItemAttrib6"])).Value!= System.DBNull.Value)
				ItemAttrib6.SetValueWithObject(((TSDbParameter)(DBParameterCollection["ItemAttrib6"])).Value);
        }

        /// <summary>
        /// Overwrites only the six attribute columns of one header; NULL inputs are written through
        /// as given.
        /// </summary>
        public void MMBOMHeader_UpdateItemAttrib(DALExecuteArgs args, t_BigID BOMHeaderID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, 
			t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
			 TSDbParameterCollection DBParameterCollection;
			 string strSql="";
			 DBParameterCollection = new TSDbParameterCollection();
			 DBParameterCollection.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib1",ItemAttrib1 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib2",ItemAttrib2 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib3",ItemAttrib3 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib4",ItemAttrib4 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib5",ItemAttrib5 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib6",ItemAttrib6 ));
				strSql = @"
update	dbo.MMBOMHeader
set	ItemAttrib1 = @ItemAttrib1,
	ItemAttrib2 = @ItemAttrib2,
	ItemAttrib3 = @ItemAttrib3,
	ItemAttrib4 = @ItemAttrib4,
	ItemAttrib5 = @ItemAttrib5,
	ItemAttrib6 = @ItemAttrib6
where	BOMHeaderID = @BOMHeaderID";
			DBHelper.ExecuteNonQuery(args,CommandType.Text,strSql,DBParameterCollection,true);
        }


        /// <summary>
        /// Removes the header's row from the per-column copy filled by
        /// MMBOMHeaderParmColumnValue_Update.
        /// </summary>
        public void MMBOMHeaderParmColumnValue_Delete(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
			 TSDbParameterCollection DBParameterCollection;
			 string strSql="";
				strSql = @"	
			delete	MMBOMHeaderParmColumnValue
			where	BOMHeaderID = @BOMHeaderID
";
				 DBParameterCollection = new TSDbParameterCollection();
				 DBParameterCollection.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID ));
			int rows=DBHelper.ExecuteNonQuery(args,CommandType.Text,strSql,DBParameterCollection,true);
        }

        /// <summary>
        /// Deletes a header together with its customer detail rows, parameter values and BOM detail
        /// rows.
        /// </summary>
        public void MMBOMHeader_Delete(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
			 TSDbParameterCollection DBParameterCollection;
			 string strSql="";
				// Child rows keyed by BOMHeaderID are deleted first and the header last, so no
				// step leaves those rows pointing at a header that is already gone. This batch
				// does not touch MMBOMHeaderParmColumnValue; MMBOMHeaderParmColumnValue_Delete
				// clears that table.
				strSql = @"	
delete	dbo.MMBOMDoorDetailCustomer
where	BOMHeaderID = @BOMHeaderID

delete	dbo.MMBOMHeaderParmValue
where	BOMHeaderID = @BOMHeaderID

delete	dbo.MMBOMDetail
where	BOMHeaderID  = @BOMHeaderID

delete	dbo.MMBOMHeader
where	BOMHeaderID = @BOMHeaderID
";
				 DBParameterCollection = new TSDbParameterCollection();
				 DBParameterCollection.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID ));
			int rows=DBHelper.ExecuteNonQuery(args,CommandType.Text,strSql,DBParameterCollection,true);
        }

        /// <summary>
        /// Returns every MMBOMDoorDetailCustomer row for the header, with all of its columns.
        /// </summary>
        public DataTable GetBOMDoorDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
			 TSDbParameterCollection DBParameterCollection;
			 string strSql="";
			 DBParameterCollection = new TSDbParameterCollection();
			 DBParameterCollection.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID ));
				strSql = @" 
	            select *
	            from dbo.MMBOMDoorDetailCustomer
	            where	BOMHeaderID = @BOMHeaderID
";
			return DBHelper.ExecuteQueryUnCommitted(args,strSql,DBParameterCollection );
        }

        /// <summary>
        /// Deletes a single customer detail row by its own key, leaving any other rows of the same
        /// header in place.
        /// </summary>
        public void DeleteDetailCustomerByAutoID(DALExecuteArgs args, t_BigID BOMCustomerAutoID)
        {
			 TSDbParameterCollection DBParameterCollection;
			 string strSql="";
			 	strSql = @" 

	delete	dbo.MMBOMDoorDetailCustomer
	where	BOMCustomerAutoID = @BOMCustomerAutoID

";
				 DBParameterCollection = new TSDbParameterCollection();
				 DBParameterCollection.Add(new TSDbParameter("BOMCustomerAutoID",BOMCustomerAutoID ));
			int rows=DBHelper.ExecuteNonQuery(args,CommandType.Text,strSql,DBParameterCollection,true);
        }

        /// <summary>
        /// Rewrites an existing header in place, including its item, unit and door header, with the
        /// same fixed approval and quantity literals that MMBOMHeader_Insert uses. LoginName fills
        /// both the changed and the approved user, and ChangeTime and ApproveTime both take the
        /// current server time.
        /// </summary>
        public void MMBOMHeader_Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID, t_ID UOMID, t_BigID ItemNCodeID, 
			t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, 
			t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc Description, t_BigID BOMHeaderID)
        {
			 TSDbParameterCollection DBParameterCollection;
			 string strSql="";
			 DBParameterCollection = new TSDbParameterCollection();
			 DBParameterCollection.Add(new TSDbParameter("SessionID",SessionID ));
			 DBParameterCollection.Add(new TSDbParameter("LoginName",LoginName ));
			 DBParameterCollection.Add(new TSDbParameter("Description",Description ));
			 DBParameterCollection.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib1",ItemAttrib1 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib2",ItemAttrib2 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib3",ItemAttrib3 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib4",ItemAttrib4 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib5",ItemAttrib5 ));
			 DBParameterCollection.Add(new TSDbParameter("ItemAttrib6",ItemAttrib6 ));
			 DBParameterCollection.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID ));
			 DBParameterCollection.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID ));
			 DBParameterCollection.Add(new TSDbParameter("UOMID",UOMID ));
				strSql = @"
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
			int rows=DBHelper.ExecuteNonQuery(args,CommandType.Text,strSql,DBParameterCollection,true);
        }

        /// <summary>
        /// Clears every stored parameter value of the header, for example before
        /// BOMHeaderParmValue_Insert writes a fresh set; rows in MMBOMHeaderParmColumnValue are
        /// left as they are.
        /// </summary>
        public void BOMHeaderParmValue_Delete(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
			 TSDbParameterCollection DBParameterCollection;
			 string strSql="";
				 DBParameterCollection = new TSDbParameterCollection();
				 DBParameterCollection.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID ));
				strSql = @"	
			delete		MMBOMHeaderParmValue
			where	BOMHeaderID = @BOMHeaderID


";
			int rows=DBHelper.ExecuteNonQuery(args,CommandType.Text,strSql,DBParameterCollection,true);
        }

        /// <summary>
        /// Wraps a column name in square brackets so it can be spliced into the ALTER and UPDATE
        /// text built by string.Format.
        /// </summary>
        private static string QuoteIdentifier(object name)
        {
            // A null name gives an empty string here, which results in "[]".
            string text = Convert.ToString(name) ?? string.Empty;
            // Each ']' is doubled so the name cannot end the bracketed identifier early; for
            // example, "a]b" becomes "[a]]b]".
            return "[" + text.Replace("]", "]]") + "]";
        }
    }
}

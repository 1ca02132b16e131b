/*
 * Reads and writes door bill-of-materials data in SQL Server: headers keyed by BOMDoorHeaderID,
 * their parameter values, formulas, detail rows, detail images and formula tables, plus the item
 * master rows in MMItemBase and BDNCode they hang off. The methods build a T-SQL batch, bind
 * values through a TSDbParameterCollection and hand it to DBHelper with the caller's
 * DALExecuteArgs. Reads come back as a DataTable or a Boolean. Generated keys are produced by
 * scope_identity() inside the batch and read back from the parameter collection after execution.
 * CopyItemInfo creates a new item and header and returns the new header ID, while the other Copy
 * and WP _Copy methods take a source and a target ID, so a full copy needs the target created
 * first. Inserting a header sets ItemBOMDoorUseStatus to 1 on its item and deleting one sets it
 * back to 0.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLMM
{
	/// <summary>
 	/// DALMMBOMDoorHeaderAndPram
 	/// </summary>
	public partial class DALMMBOMDoorHeaderAndPram : ZENROVIO.IDALMM.IDALMMBOMDoorHeaderAndPram
	{
        /// <summary>
        /// Returns the item's route, base UOM from its UOM group, pricing fields and header ID.
        /// BDNCode and MMBOMDoorHeader are inner joins, so an item lacking either row gives an
        /// empty table, and an item with several headers gives one row per header. MMUOMGroup is a
        /// left join, so a missing group only leaves UOMID null.
        /// </summary>
        public DataTable GetItemBase(DALExecuteArgs args, t_BigID ItemNCodeID) 
        {
            // The item ID is written into the SQL text with string.Format instead of being bound
            // as a parameter.
            string sqlScript = string.Format(@"
select h.RouteNCodeID, UOMGroupBaseUOMID as UOMID, i.DoorComputePriceMethod, i.SndUOMID,i.DefaultDoorPricePolicy,h.BOMDoorHeaderID,
    h.FactorySeriesID,n.NCodeApproved
from	dbo.MMItemBase i
    inner join dbo.BDNCode n on
        n.NCodeItemID = i.NCodeItemID
    inner join dbo.MMBOMDoorHeader h on
        h.ItemNCodeID = i.NCodeItemID
	left outer join  dbo.MMUOMGroup g on
		i.UOMGroupID = g.UOMGroupID
where	i.NCodeItemID = {0}
",
                ItemNCodeID.Value);

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript) as DataTable;
        }

        /// <summary>
        /// Looks up a parameter definition by its code and returns its database type, format
        /// string, ID and digits type; an unknown code yields zero rows.
        /// </summary>
        public DataTable GetDoorParm(DALExecuteArgs args, t_nCode BOMParmCode)
        {
            string sqlScript = @"
select DoorParmDBType, FormatString, BOMDoorParmID, ParmDigitsType
from	MMBOMDoorParm
where	BOMParmCode = @BOMParmCode
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMParmCode", BOMParmCode));

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms) as DataTable;
        }

        /// <summary>
        /// Returns the same columns as GetDoorParm but matches on the name. Trailing spaces are
        /// stripped from the stored name with rtrim before it is compared with the argument.
        /// </summary>
        public DataTable GetDoorParmByName(DALExecuteArgs args, t_nCode BOMParmName)
        {
            string sqlScript = @"
select DoorParmDBType, FormatString, BOMDoorParmID, ParmDigitsType
from	MMBOMDoorParm
where	rtrim(BOMParmName) = @BOMParmName
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMParmName", BOMParmName));

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms) as DataTable;
        }

        /// <summary>
        /// Overwrites the code of the single parameter row chosen by BOMDoorParmID; an unknown ID
        /// changes no rows. After this call, GetDoorParm finds the row under the new code.
        /// </summary>
        public void UpdateDoorParmCode(DALExecuteArgs args, t_BigID BOMDoorParmID, t_nDesc BOMParmCode)
        {
            string sqlScript = @"
update	MMBOMDoorParm
set BOMParmCode = @BOMParmCode
where	BOMDoorParmID = @BOMDoorParmID
";

            TSDbParameterCollection parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            parms.Add(new TSDbParameter("BOMParmCode", BOMParmCode));


            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);

        }

        /// <summary>
        /// Returns every column of the parameter definitions whose BOMDoorParmRefID matches;
        /// UpdateParmRefID is what writes that column.
        /// </summary>
        public DataTable GetDoorParmByRefID(DALExecuteArgs args, t_ID BOMDoorParmRefID)
        {
            string sqlScript = @"
select *
from	MMBOMDoorParm
where	BOMDoorParmRefID = @BOMDoorParmRefID
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorParmRefID", BOMDoorParmRefID));

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms) as DataTable;
        }


        /// <summary>
        /// Sets BOMDoorParmRefID on one parameter definition chosen by its ID, which makes the row
        /// visible to GetDoorParmByRefID under that reference.
        /// </summary>
        public void UpdateParmRefID(DALExecuteArgs args, t_BigID BOMDoorParmID, t_ID BOMDoorParmRefID)
        {
            string sqlScript = @"
update	MMBOMDoorParm
set BOMDoorParmRefID = @BOMDoorParmRefID
where	BOMDoorParmID = @BOMDoorParmID
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorParmRefID", BOMDoorParmRefID));
            parms.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);

        }

       
        /// <summary>
        /// Only BDNCode rows that are leaves (NCodeIsLeaf=1) and belong to class 1025 are searched,
        /// so a matching reference ID on any other class or on a non-leaf row is not returned.
        /// </summary>
        public DataTable GetItemStructRefID(DALExecuteArgs args, t_ID NCodeItemRefID)
        {
            string sqlScript = @"
select *
from	BDNCode
where	NCodeItemRefID = @NCodeItemRefID and NCodeIsLeaf=1 and NCodeClassID=1025
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("NCodeItemRefID", NCodeItemRefID));

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms) as DataTable;
        }

        /// <summary>
        /// Uses the same class 1025 filter as GetItemStructRefID, but the leaf flag is supplied by
        /// the caller and the name must match exactly.
        /// </summary>
        public DataTable GetItemStructByName(DALExecuteArgs args, t_nDesc NCodeName,t_Bool NCodeIsLeaf)
        {
            string sqlScript = @"
select *
from	BDNCode
where	NCodeName = @NCodeName and NCodeIsLeaf=@NCodeIsLeaf and NCodeClassID=1025
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("NCodeName", NCodeName));
            parms.Add(new TSDbParameter("NCodeIsLeaf", NCodeIsLeaf));

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms) as DataTable;
        }

        /// <summary>
        /// Writes NCodeItemRefID on the BDNCode row with the given NCodeItemID. Unlike the two
        /// lookups above, it applies no class or leaf filter.
        /// </summary>
        public void UpdateItemStructRefID(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeItemRefID)
        {
            string sqlScript = @"
update	BDNCode
set NCodeItemRefID = @NCodeItemRefID
where	NCodeItemID = @NCodeItemID
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            parms.Add(new TSDbParameter("NCodeItemRefID", NCodeItemRefID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Returns all header columns plus the item's ItemPropertyNCodeID01 and name as
        /// ItemNCodeName. The inner join means a header whose item row is absent yields no rows.
        /// The ID is placed in quotes in the text, so SQL Server converts the string to the column
        /// type.
        /// </summary>
        public DataTable GetBOMDoorHeader(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            string sqlScript = String.Format(@"
select h.*,i.ItemPropertyNCodeID01, i.NCodeName as ItemNCodeName
from	MMBOMDoorHeader h
    inner join dbo.MMItemBase i on
        i.NCodeItemID = h.ItemNCodeID
where	BOMDoorHeaderID = '{0}'
", BOMDoorHeaderID.Value);

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlScript);
        }

        /// <summary>
        /// Returns invoice detail lines tagged with this header ID, with the item name added. Both
        /// inner joins require the line's item to exist in MMItemBase and to have a door header.
        /// </summary>
        public DataTable GetInvoiceDetailByBOMDoorHeaderID(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            string sqlScript = String.Format(@"
select d.*,n.NCodeName
from	dbo.SMInvoiceDetail d
	inner join dbo.MMItemBase n on
		d.ItemNCodeID =n.NCodeItemID
    inner join dbo.MMBOMDoorHeader bh on 
        bh.ItemNCodeID=d.ItemNCodeID
where	d.BOMDoorHeaderID = '{0}'
", BOMDoorHeaderID.Value);

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlScript);
        }

        /// <summary>
        /// Creates one header row and marks its item as in door-BOM use, returning the new identity
        /// through BOMDoorHeaderID. Approval starts at status 0 with an empty approver and null
        /// time, PostInUse starts at 0 and BOMDoorName is stored as an empty string. ChangedBy and
        /// CreatedBy both come from args.LoginName.
        /// </summary>
        public void MMBOMDoorHeader_Insert(DALExecuteArgs args, 
            t_BigID ItemNCodeID, 
            t_nDesc Description,
            t_ID UOMID,
            out t_BigID BOMDoorHeaderID,
            t_ID SndUOMID,
            t_BigDesc DoorPriceQtyFormula,
            t_Bool ApproveAutoCalculate,
            t_BigID RouteNCodeID,
            t_Qty LimitTime,
            t_BigID ProjectID,
            t_Status BOMDoorHeaderType,
            t_Status BOMDoorType,
            t_Image WPPutModeSerialize,
            t_BigID UnitProgramMoreID,
            t_BigID BOMDoorWPPictureID,
            t_BigID SNProgramSQLID
            )
        {
            // C# requires the out parameter to be assigned before it is passed in as the output
            // slot. If the batch yields DBNull, the value stays as it is.
            BOMDoorHeaderID = default(t_BigID);
            Description.IsNullToEmpty();

            // scope_identity() must run straight after the header insert to capture its key. The
            // item update afterwards uses @ItemNCodeID, not the new key, so it does not disturb
            // the captured value.
            string sqlScript = @"
declare	@BOMDoorName		t_nDesc
declare	@Return			int
set	@BOMDoorName = ''

	insert	dbo.MMBOMDoorHeader
(	 BOMDoorName,  ItemNCodeID, Description, 
	ApproveStatus, ApproveBy, ApproveTime, PostInUse, ChangedBy, ChangeTime,
	UOMID, SndUOMID, DoorPriceQtyFormula,ApproveAutoCalculate, RouteNCodeID,LimitTime,ProjectID,BOMDoorHeaderType,
    BOMDoorType,WPPutModeSerialize,UnitProgramMoreID,BOMDoorWPPictureID,CreatedBy,CreateTime, UpdateTime, SNProgramSQLID)
values(	 @BOMDoorName, @ItemNCodeID,  @Description, 
	0, '', null, 0, @LoginName, getdate(),
	@UOMID, @SndUOMID,@DoorPriceQtyFormula, @ApproveAutoCalculate,@RouteNCodeID,@LimitTime,@ProjectID,@BOMDoorHeaderType,
    @BOMDoorType,@WPPutModeSerialize,@UnitProgramMoreID,@BOMDoorWPPictureID,@LoginName, getdate(), getdate(), @SNProgramSQLID)

set	@BOMDoorHeaderID = scope_identity()

update	dbo.MMItemBase
set	ItemBOMDoorUseStatus = 1
where	NCodeItemID= @ItemNCodeID
			";

            TSDbParameterCollection parms = new TSDbParameterCollection();
            // The login name is taken from the execution arguments, not from a method parameter,
            // and feeds both ChangedBy and CreatedBy.
            parms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parms.Add(new TSDbParameter("Description", Description));
            parms.Add(new TSDbParameter("UOMID", UOMID));
            // Bound with the extra true flag and read back after execution; this is how the
            // scope_identity() value reaches C#.
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID, true));
            parms.Add(new TSDbParameter("SndUOMID", SndUOMID));
            parms.Add(new TSDbParameter("DoorPriceQtyFormula", DoorPriceQtyFormula));
            parms.Add(new TSDbParameter("ApproveAutoCalculate", ApproveAutoCalculate));
            parms.Add(new TSDbParameter("RouteNCodeID", RouteNCodeID));
            parms.Add(new TSDbParameter("LimitTime", LimitTime));
            parms.Add(new TSDbParameter("ProjectID", ProjectID));
            parms.Add(new TSDbParameter("BOMDoorHeaderType", BOMDoorHeaderType));
            parms.Add(new TSDbParameter("BOMDoorType", BOMDoorType));
            parms.Add(new TSDbParameter("WPPutModeSerialize", WPPutModeSerialize));
            parms.Add(new TSDbParameter("UnitProgramMoreID", UnitProgramMoreID));
            parms.Add(new TSDbParameter("BOMDoorWPPictureID", BOMDoorWPPictureID));
            parms.Add(new TSDbParameter("SNProgramSQLID", SNProgramSQLID));

            // The insert and the ItemBOMDoorUseStatus update go to the server as one batch in a
            // single call.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);

            // The ID is copied back only when the server supplied a value; Convert.ToInt64 accepts
            // the numeric type that scope_identity() returns.
            if (parms["BOMDoorHeaderID"].Value != DBNull.Value)
                BOMDoorHeaderID.Value = (Convert.ToInt64(parms["BOMDoorHeaderID"].Value));

        }

        /// <summary>
        /// Rewrites the editable columns of one header and stamps ChangedBy, ChangeTime and
        /// UpdateTime. BOMDoorType, UnitProgramMoreID, the approval columns and
        /// CreatedBy/CreateTime are not in the SET list, so they keep the values set on insert. An
        /// unknown BOMDoorHeaderID updates nothing.
        /// </summary>
        public void MMBOMDoorHeader_Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID,t_ID UOMID,
            t_BigID ItemNCodeID, t_nDesc Description, t_ID SndUOMID,t_BigDesc DoorPriceQtyFormula,t_Bool ApproveAutoCalculate,
            t_BigID RouteNCodeID,t_Qty LimitTime,t_BigID ProjectID,t_Status BOMDoorHeaderType, t_Image WPPutModeSerialize, t_BigID BOMDoorWPPictureID, t_BigID SNProgramSQLID)
        {
            Description.IsNullToEmpty();

            string sqlScript = @"
update	dbo.MMBOMDoorHeader
set	ItemNCodeID= @ItemNCodeID,
	Description = @Description,
	ChangedBy = @LoginName,
	ChangeTime = getdate(),
	SndUOMID= @SndUOMID,
   UOMID= @UOMID,
	DoorPriceQtyFormula= @DoorPriceQtyFormula,
	ApproveAutoCalculate = @ApproveAutoCalculate,
    RouteNCodeID = @RouteNCodeID,
    LimitTime = @LimitTime,
    ProjectID = @ProjectID,
    BOMDoorHeaderType = @BOMDoorHeaderType,
    WPPutModeSerialize=@WPPutModeSerialize,
    BOMDoorWPPictureID=@BOMDoorWPPictureID,
    UpdateTime=getdate(),
    SNProgramSQLID = @SNProgramSQLID
where	BOMDoorHeaderID = @BOMDoorHeaderID
			";

            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("SessionID", SessionID));
            parms.Add(new TSDbParameter("LoginName", LoginName));

            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parms.Add(new TSDbParameter("Description", Description));
            parms.Add(new TSDbParameter("UOMID", UOMID));
            parms.Add(new TSDbParameter("SndUOMID", SndUOMID));
            parms.Add(new TSDbParameter("DoorPriceQtyFormula", DoorPriceQtyFormula));
            parms.Add(new TSDbParameter("ApproveAutoCalculate", ApproveAutoCalculate));
            parms.Add(new TSDbParameter("RouteNCodeID", RouteNCodeID));
            parms.Add(new TSDbParameter("LimitTime", LimitTime));
            parms.Add(new TSDbParameter("ProjectID", ProjectID));
            parms.Add(new TSDbParameter("BOMDoorHeaderType", BOMDoorHeaderType));
            parms.Add(new TSDbParameter("WPPutModeSerialize", WPPutModeSerialize));
            parms.Add(new TSDbParameter("BOMDoorWPPictureID", BOMDoorWPPictureID));
            parms.Add(new TSDbParameter("SNProgramSQLID", SNProgramSQLID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Adds one parameter value to a header. DoorParmDBType and ControlType are copied from the
        /// definition at insert time. If BOMDoorParmID has no definition, both variables stay null
        /// and the row is still inserted.
        /// </summary>
        public void BOMDoorHeaderParmValue_Insert(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_ID BOMDoorParmID, t_nDesc BOMDoorParmValue,t_nDesc IsVerStrFront)
        {
            // IsVerStrFront arrives as text and is cast to tinyint. A null becomes 0 and '1'
            // becomes 1, while text that is not a number makes the cast and therefore the whole
            // insert fail.
            string sqlScript = @"	
            declare @DoorParmDBType     t_Status
            declare @ControlType        t_Status

            select @DoorParmDBType = DoorParmDBType,@ControlType = ControlType
            from dbo.MMBOMDoorParm
            where BOMDoorParmID = @BOMDoorParmID

			insert	dbo.MMBOMDoorParmValue
			(	BOMDoorHeaderID,BOMDoorParmID,BOMDoorParmValue, BOMDoorParmIsVerify,DoorParmDBType,ControlType)
			values(	@BOMDoorHeaderID,@BOMDoorParmID,@BOMDoorParmValue, cast(isnull(@IsVerStrFront,0) as tinyint) ,@DoorParmDBType,@ControlType )";

            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parms.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            parms.Add(new TSDbParameter("BOMDoorParmValue", BOMDoorParmValue));
            parms.Add(new TSDbParameter("IsVerStrFront", IsVerStrFront));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }
        /// <summary>
        /// Removes every parameter value row of the header in one statement. A caller can then
        /// write the whole set again with BOMDoorHeaderParmValue_Insert.
        /// </summary>
        public void BOMDoorHeaderParmValue_Delete(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            string sqlScript = string.Format(@"	
			delete		MMBOMDoorParmValue
			where	BOMDoorHeaderID = @BOMDoorHeaderID");

            TSDbParameterCollection parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }


        /// <summary>
        /// Runs a stored procedure whose name ends in the header ID, so each header needs its own
        /// procedure: for ID 42 the batch executes MMBOMDoorHeaderParmValueCal_42. If no such
        /// procedure exists, the exec fails. The computed quantity comes back through the
        /// DoorComputePriceQtyCal output parameter.
        /// </summary>
        public void BOMDoorHeaderParmValue_Cal(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID, t_Status DoorComputePriceMethod,out t_Qty DoorComputePriceQtyCal)
        {
            string sqlScript = string.Format(@"	
			exec MMBOMDoorHeaderParmValueCal_{0}
					@SessionID, @LoginName,@BOMDoorHeaderID,@DoorComputePriceMethod, @DoorComputePriceQtyCal output
			",
                BOMDoorHeaderID.Value);

            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("SessionID", SessionID));
            parms.Add(new TSDbParameter("LoginName", LoginName));
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parms.Add(new TSDbParameter("DoorComputePriceMethod", DoorComputePriceMethod));

            // A zero decimal seeds the out value, so the output parameter carries a decimal before
            // the procedure runs.
            decimal def;
            def = new decimal();

            DoorComputePriceQtyCal = new t_Qty(def);

            parms.Add(new TSDbParameter("DoorComputePriceQtyCal", DoorComputePriceQtyCal, true));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);

            // The procedure's output value is written into the t_Qty returned to the caller,
            // replacing the zero seed.
            DoorComputePriceQtyCal.SetValueWithObject(parms["DoorComputePriceQtyCal"].Value);
        }

        /// <summary>
        /// Returns one row per parameter definition with a starting value. DoorParmDBType 1, 2 or 3
        /// gets '0' and any other type gets an empty string; for example, a type 2 row yields '0'
        /// and a type 5 row yields ''.
        /// </summary>
        public DataTable GetFixationParm(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            // BOMDoorParmID is the primary key of the table variable, so two definitions sharing
            // an ID would make the insert fail.
            string sqlScript = @"
declare	 @temp table (
BOMDoorParmID	bigint	primary key,
BOMDoorParmValue nvarchar(100),
BOMParmCode	nchar(20),
DoorParmDBType	int)

insert	@temp
(BOMDoorParmID, BOMParmCode,DoorParmDBType, BOMDoorParmValue)
select	BOMDoorParmID,  BOMParmCode,DoorParmDBType,
		(case when DoorParmDBType in(1,2,3) then '0' else '' end)
from	dbo.MMBOMDoorParm p

select *
from	@temp";

            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            return	DBHelper.ExecuteQueryUnCommitted(args, sqlScript,parms) as DataTable;
        }

        /// <summary>
        /// Returns every formula row stored for the header; UpdateFormuParm writes the
        /// generated-formula and sequence columns of these rows.
        /// </summary>
        public DataTable GetBOMDoorFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            string sqlScript = @"
select	*
from	MMBOMDoorFormula
where	BOMDoorHeaderID = @BOMDoorHeaderID";

            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms) as DataTable;
        }

        /// <summary>
        /// Updates the rows found by header plus FormulaCode, setting the generated formula text
        /// and its sequence number. No row is inserted when none matches.
        /// </summary>
        public void UpdateFormuParm(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_Code FormulaCode,t_Formula ParmFormulaGen,t_ID ParmFormulaSeq)
        {
            string sqlScript = @"
Update	dbo.MMBOMDoorFormula
set ParmFormulaGen = @ParmFormulaGen,
	ParmFormulaSeq = @ParmFormulaSeq
  where	BOMDoorHeaderID = @BOMDoorHeaderID and 
				FormulaCode =@FormulaCode";

            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FormulaCode", FormulaCode));
            parms.Add(new TSDbParameter("ParmFormulaGen", ParmFormulaGen));
            parms.Add(new TSDbParameter("ParmFormulaSeq", ParmFormulaSeq));
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }


        /// <summary>
        /// IsNullToZero is applied to the ID before it is formatted into the SQL text.
        /// GetMMBOMDoorDetailImage returns the same rows, but ordered by image ID.
        /// </summary>
        public DataTable GetMMBOMDoorImage(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            BOMDoorHeaderID.IsNullToZero();

            string sqlScript = string.Format(@"
select *
from dbo.MMBOMDoorDetailImage
where	BOMDoorHeaderID = {0}",BOMDoorHeaderID.Value);

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript) as DataTable;
        }

        /// <summary>
        /// Returns the formula rows of one detail image, with the ID formatted into the text after
        /// IsNullToZero.
        /// </summary>
        public DataTable GetMMBOMDoorHeaderImageFormula(DALExecuteArgs args, t_BigID BOMDoorDetailImageID)
        {
            BOMDoorDetailImageID.IsNullToZero();

            string sqlScript = string.Format(@"
select *
from MMBOMDoorDetailImageFormula
where	BOMDoorDetailImageID = {0}",BOMDoorDetailImageID.Value);
            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript) as DataTable;
        }


        /// <summary>
        /// Writes a generated formula into one of two tables, chosen by the prefix of FormulaCode.
        /// All five parameters are bound, but each branch uses only some of them.
        /// </summary>
        public void UpdateImageSeq(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID BOMDoorDetailImageID, t_Code FormulaCode, t_Formula ParmFormulaGen, t_ID ParmFormulaSeq)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parms.Add(new TSDbParameter("BOMDoorDetailImageID", BOMDoorDetailImageID));
            parms.Add(new TSDbParameter("FormulaCode", FormulaCode));
            parms.Add(new TSDbParameter("ParmFormulaGen", ParmFormulaGen));
            parms.Add(new TSDbParameter("ParmFormulaSeq", ParmFormulaSeq));

            string FormulaCodeValue = FormulaCode.Value;

            string sqlScript = "";

            // The check is case-sensitive, so "ChildQty" takes the first branch and "childQty" the
            // second. A null FormulaCode.Value throws here before any SQL runs.
            if (FormulaCodeValue.StartsWith("Child"))
            {
                // For child-quantity codes, only ChildItemQtyFormulaGen on the image row is set;
                // the sequence and FormulaCode are not used.
                sqlScript = sqlScript + @"
Update	dbo.MMBOMDoorDetailImage
set ChildItemQtyFormulaGen = @ParmFormulaGen
where	BOMDoorDetailImageID = @BOMDoorDetailImageID";
            }
            else
            {
                // For other codes, the formula row must match DoorImageLenCode and have a
                // non-empty DoorImageLenFormula. Rows whose formula is null or empty are left
                // unchanged.
                sqlScript = sqlScript + @"
Update	dbo.MMBOMDoorDetailImageFormula
set DoorImageLenFormulaGen = @ParmFormulaGen,
	ImageFormulaSeq= @ParmFormulaSeq
where	BOMDoorDetailImageID = @BOMDoorDetailImageID and 
		isnull(DoorImageLenFormula,'') <>'' and
	DoorImageLenCode = @FormulaCode";
            }

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Returns every detail row of the header; the BomDetailID values are what
        /// UpdateDetialFormu writes against.
        /// </summary>
        public DataTable GetBOMDoorDetail(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            string sqlScript = @"
select	*
from	dbo.MMBOMDoorDetail
where	BOMDoorHeaderID = @BOMDoorHeaderID";

            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms) as DataTable;
        }


        /// <summary>
        /// Stores the generated formulas and sequence numbers for one detail row as an upsert. The
        /// row is updated if it exists; otherwise it is inserted with the same values.
        /// </summary>
        public void UpdateDetialFormu(DALExecuteArgs args, t_BigID BomDetailID,
            t_Formula ItemAttrib1FormulaGen,
            t_Formula ItemAttrib2FormulaGen,
            t_Formula ItemAttrib3FormulaGen,
            t_Formula ItemAttrib4FormulaGen,
            t_Formula ItemAttrib5FormulaGen ,
            t_Formula ItemAttrib6FormulaGen,
            t_Formula ChildItemQtyFormulaGen,
            t_Formula ChildItemSndQtyFormulaGen,
            t_Formula BOMDoorAddPriceFormulaGen,
            t_ID ChildItemQtySeq,
            t_ID ChildItemSndQtySeq,
            t_ID BOMDoorAddPriceSeq,
            t_ID ChildSndUOMRateSeq,
            t_ID DoorUnitPriceCodeSeq
            )
        {

            // @@rowcount is read immediately after the UPDATE. Any statement placed between them
            // would reset it and break the insert-if-missing branch.
            string sqlScript = @"
update dbo.MMBOMDoorDetailFormu
set	ItemAttrib1FormulaGen  = @ItemAttrib1FormulaGen,
	ItemAttrib2FormulaGen  = @ItemAttrib2FormulaGen,
	ItemAttrib3FormulaGen  = @ItemAttrib3FormulaGen,
	ItemAttrib4FormulaGen  = @ItemAttrib4FormulaGen,
	ItemAttrib5FormulaGen  = @ItemAttrib5FormulaGen,
	ItemAttrib6FormulaGen  = @ItemAttrib6FormulaGen,
	ChildItemQtyFormulaGen  = @ChildItemQtyFormulaGen,
	ChildItemSndQtyFormulaGen  = @ChildItemSndQtyFormulaGen,
	BOMDoorAddPriceFormulaGen  = @BOMDoorAddPriceFormulaGen,
	ChildItemQtySeq  = @ChildItemQtySeq,
	ChildItemSndQtySeq  = @ChildItemSndQtySeq,
	BOMDoorAddPriceSeq  = @BOMDoorAddPriceSeq,
	ChildSndUOMRateSeq = @ChildSndUOMRateSeq,
	DoorUnitPriceCodeSeq  = @DoorUnitPriceCodeSeq
where	BomDetailID= @BomDetailID

if @@rowcount  = 0
begin
	insert	dbo.MMBOMDoorDetailFormu
	(BomDetailID, ItemAttrib1FormulaGen, ItemAttrib2FormulaGen, ItemAttrib3FormulaGen, ItemAttrib4FormulaGen, ItemAttrib5FormulaGen,
	ItemAttrib6FormulaGen, ChildItemQtyFormulaGen, ChildItemSndQtyFormulaGen, BOMDoorAddPriceFormulaGen, 
	ChildItemQtySeq, ChildItemSndQtySeq, BOMDoorAddPriceSeq, ChildSndUOMRateSeq, DoorUnitPriceCodeSeq)
values
(	@BomDetailID, @ItemAttrib1FormulaGen, @ItemAttrib2FormulaGen, @ItemAttrib3FormulaGen, @ItemAttrib4FormulaGen, @ItemAttrib5FormulaGen, 
	@ItemAttrib6FormulaGen, @ChildItemQtyFormulaGen, @ChildItemSndQtyFormulaGen, @BOMDoorAddPriceFormulaGen,
	@ChildItemQtySeq, @ChildItemSndQtySeq, @BOMDoorAddPriceSeq, @ChildSndUOMRateSeq, @DoorUnitPriceCodeSeq)
end
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BomDetailID", BomDetailID));
            parms.Add(new TSDbParameter("ItemAttrib1FormulaGen", ItemAttrib1FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib2FormulaGen", ItemAttrib2FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib3FormulaGen", ItemAttrib3FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib4FormulaGen", ItemAttrib4FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib5FormulaGen", ItemAttrib5FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib6FormulaGen", ItemAttrib6FormulaGen));
            parms.Add(new TSDbParameter("ChildItemQtyFormulaGen", ChildItemQtyFormulaGen));
            parms.Add(new TSDbParameter("ChildItemSndQtyFormulaGen", ChildItemSndQtyFormulaGen));
            parms.Add(new TSDbParameter("BOMDoorAddPriceFormulaGen", BOMDoorAddPriceFormulaGen));
            parms.Add(new TSDbParameter("ChildItemQtySeq", ChildItemQtySeq));
            parms.Add(new TSDbParameter("ChildItemSndQtySeq", ChildItemSndQtySeq));
            parms.Add(new TSDbParameter("BOMDoorAddPriceSeq",BOMDoorAddPriceSeq));
            parms.Add(new TSDbParameter("ChildSndUOMRateSeq", ChildSndUOMRateSeq));
            parms.Add(new TSDbParameter("DoorUnitPriceCodeSeq", DoorUnitPriceCodeSeq));


            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Deletes a header with its parameter values, detail rows, formulas and editor parameters,
        /// then clears ItemBOMDoorUseStatus on its item.
        /// </summary>
        public void MMBOMDoorHeader_Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID)
        {
            // The item ID is read first because the header row that holds it is deleted further
            // down. If the header does not exist, @ItemNCodeID stays null and the final update
            // matches no item.
            string sqlScript = String.Format(@"	
declare	@ItemNCodeID	t_BigID
	
select	@ItemNCodeID = ItemNCodeID
from	dbo.MMBOMDoorHeader
where	BOMDoorHeaderID = @BOMDoorHeaderID

delete	MMBOMDoorParmValue
where	BOMDoorHeaderID = @BOMDoorHeaderID

delete	dbo.MMBOMDoorDetail
where	BOMDoorHeaderID = @BOMDoorHeaderID

delete	dbo.MMBOMDoorFormula
where	BOMDoorHeaderID = @BOMDoorHeaderID

delete dbo.MMBOMDoorHeaderParm
where BOMDoorHeaderID = @BOMDoorHeaderID

delete	dbo.MMBOMDoorHeader
where	BOMDoorHeaderID = @BOMDoorHeaderID

update	dbo.MMItemBase
set	ItemBOMDoorUseStatus = 0
where	NCodeItemID= @ItemNCodeID
", BOMDoorHeaderID.Value);

            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("SessionID", SessionID));
            parms.Add(new TSDbParameter("LoginName", LoginName));
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript,parms,true);
        }

       

        /// <summary>
        /// Returns the detail rows of one parameter group. The ID is appended to the text with
        /// String.Concat after IsNullToZero.
        /// </summary>
        public DataTable GetDefaultParam(DALExecuteArgs args, t_BigID DoorParmGroupHeaderID)
        {
            DoorParmGroupHeaderID.IsNullToZero();

            string sqlScript = String.Concat(
            @"
				select * from dbo.MMBOMDoorParmGoupDetail where DoorParmGroupHeaderID = ", DoorParmGroupHeaderID.Value);

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript) as DataTable;
        }

        /// <summary>
        /// Changes only the ApproveAutoCalculate flag of the header; ChangeTime and UpdateTime are
        /// not stamped.
        /// </summary>
        public void ApproveAndCalculate(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_Bool ApproveAutoCalculate)
        {
            string sqlScript = @"
update dbo.MMBOMDoorHeader
set 	ApproveAutoCalculate = @ApproveAutoCalculate
where BOMDoorHeaderID =@BOMDoorHeaderID
			
";

            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("ApproveAutoCalculate", ApproveAutoCalculate));
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        #region WF


        /// <summary>
        /// Returns all item and header columns plus the code's name and approval flag. Both inner
        /// joins must match, so an item without a door header yields nothing, and an item with two
        /// headers yields two rows.
        /// </summary>
        public DataTable GetItemInfo(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            string sqlScript = String.Format(
            @"
select i.*, m.*,n.NCodeName,n.NCodeApproved
from	dbo.MMItemBase i
	inner join dbo.MMBOMDoorHeader m on
		i.NCodeItemID = m.ItemNCodeID
    inner join dbo.BDNCode n on
        n.NCodeItemID = i.NCodeItemID
where	i.NCodeItemID = {0}
", ItemNCodeID.Value);

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript) as DataTable;
        }

        /// <summary>
        /// Lists every item linked to the factory series through WPFactorySeriesID. There is no
        /// header join, so items without a door header are included.
        /// </summary>
        public DataTable GetItemInfoByWP(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            string sqlScript = String.Format(
            @"
select i.*,n.NCodeApproved
from	dbo.MMItemBase i
    inner join dbo.BDNCode n on
        n.NCodeItemID = i.NCodeItemID
where	i.WPFactorySeriesID = {0}
", FactorySeriesID.Value);

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript) as DataTable;
        }


        /// <summary>
        /// Returns a row for each parameter of the item's headers that has both an editor row in
        /// MMBOMDoorHeaderParm and a value row in MMBOMDoorParmValue. A parameter missing either
        /// row is left out.
        /// </summary>
        public DataTable GetParmByItemNCodeID(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            string sqlScript = String.Format(
            @"
select *
from	dbo.MMBOMDoorHeader m
	inner join dbo.MMBOMDoorHeaderParm p on
		m.BOMDoorHeaderID = p.BOMDoorHeaderID
	inner join dbo.MMBOMDoorParm mp on
		p.BOMDoorParmID = mp.BOMDoorParmID
	inner join dbo.MMBOMDoorParmValue mpv on
		p.BOMDoorParmID = mpv.BOMDoorParmID and
		m.BOMDoorHeaderID = mpv.BOMDoorHeaderID
where	m.ItemNCodeID = {0}
", ItemNCodeID.Value);

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript) as DataTable;
        }


        /// <summary>
        /// Copies every detail row from one header to another. ChangedBy and ChangeTime are taken
        /// over unchanged, and new BomDetailID values are generated.
        /// </summary>
        public void CopyBOMDoorDetail(DALExecuteArgs args, t_BigID BOMDoorHeaderIDFrom, t_BigID BOMDoorHeaderIDTo)
        {
            // In SQL Server, the ORDER BY on an INSERT...SELECT fixes the order in which
            // identities are assigned. New detail IDs therefore follow the source rows'
            // BomDetailID order.
            string sqlScript = @"
insert	dbo.MMBOMDoorDetail
(	BOMDoorHeaderID, 
	ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ItemAttrib7Formula, ItemAttrib8Formula, 
	ChildItemQty, Description, 
	ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, ItemAttrib5Value, ItemAttrib6Value, ItemAttrib7Value, ItemAttrib8Value,
	ChangedBy, ChangeTime, BOMDoorFormulaType, UOM, BOMDoorStructID,DoorIncisionQty, MeterialSeriesNCodeID, ChildItemNCodeID,DetailIndex)

select @BOMDoorHeaderIDTo, 
	ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ItemAttrib7Formula, ItemAttrib8Formula, 
	ChildItemQty, Description, 
	ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, ItemAttrib5Value, ItemAttrib6Value, ItemAttrib7Value, ItemAttrib8Value,
	ChangedBy, ChangeTime, BOMDoorFormulaType, UOM, BOMDoorStructID,DoorIncisionQty, MeterialSeriesNCodeID, ChildItemNCodeID,DetailIndex
from dbo.MMBOMDoorDetail
where BOMDoorHeaderID = @BOMDoorHeaderIDFrom
order by BomDetailID asc

";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderIDFrom", BOMDoorHeaderIDFrom));
            parms.Add(new TSDbParameter("BOMDoorHeaderIDTo", BOMDoorHeaderIDTo));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Copies the editor layout, default value, formula and CanBeEmpty settings of each
        /// parameter to the target header. If the source has no rows, nothing is inserted.
        /// </summary>
        public void CopyFormulaParm(DALExecuteArgs args, t_BigID BOMDoorHeaderIDFrom, t_BigID BOMDoorHeaderIDTo)
        {
            string sqlScript = @"
insert dbo.MMBOMDoorHeaderParm(BOMDoorParmID,EditorRow,EditorColumn,EditorWidth,EditorHeight,DefaultValue,BOMDoorHeaderID,ParamFormula,CanBeEmpty,EditorSeq)
select BOMDoorParmID,EditorRow,EditorColumn,EditorWidth,EditorHeight,DefaultValue,@BOMDoorHeaderIDTo,ParamFormula,CanBeEmpty,EditorSeq
from dbo.MMBOMDoorHeaderParm
where BOMDoorHeaderID = @BOMDoorHeaderIDFrom
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderIDFrom", BOMDoorHeaderIDFrom));
            parms.Add(new TSDbParameter("BOMDoorHeaderIDTo", BOMDoorHeaderIDTo));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Copies parameter values to the target header. DoorParmDBType and ControlType are taken
        /// from the current definitions, not from the source value rows. Values whose definition no
        /// longer exists are dropped by the inner join.
        /// </summary>
        public void CopyParmValue(DALExecuteArgs args, t_BigID BOMDoorHeaderIDFrom, t_BigID BOMDoorHeaderIDTo)
        {
            string sqlScript = @"
declare @DoorParmDBType     t_Status
declare @ControlType        t_Status

insert	dbo.MMBOMDoorParmValue
(	BOMDoorHeaderID,BOMDoorParmID,BOMDoorParmValue, BOMDoorParmIsVerify,DoorParmDBType,ControlType)
select @BOMDoorHeaderIDTo,v.BOMDoorParmID,BOMDoorParmValue, BOMDoorParmIsVerify,p.DoorParmDBType,p.ControlType
from dbo.MMBOMDoorParmValue v
    inner join dbo.MMBOMDoorParm p on
        v.BOMDoorParmID = p.BOMDoorParmID
where BOMDoorHeaderID = @BOMDoorHeaderIDFrom
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderIDFrom", BOMDoorHeaderIDFrom));
            parms.Add(new TSDbParameter("BOMDoorHeaderIDTo", BOMDoorHeaderIDTo));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Copies the header's SN formula rows. ItemNCodeID is copied from the source row, so only
        /// BOMDoorHeaderID points at the target.
        /// </summary>
        public void CopySNFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderIDFrom, t_BigID BOMDoorHeaderIDTo)
        {
            string sqlScript = @"
insert dbo.MMBOMDoorSNFormula(ItemNCodeID, FramSNFormula, FanSNFormula, GlassSNFormula, BoardSNFormula, WaistSNFormula, FittingSNFormula, OtherSNFormula, 
        FramSNValue, FanSNValue, GlassSNValue, BoardSNValue, WaistSNValue, FittingSNValue, OtherSNValue, 
        FramSNFormulaSP, FanSNFormulaSP, GlassSNFormulaSP, BoardSNFormulaSP, WaistSNFormulaSP, FittingSNFormulaSP, OtherSNFormulaSP,BOMDoorHeaderID)
select ItemNCodeID, FramSNFormula, FanSNFormula, GlassSNFormula, BoardSNFormula, WaistSNFormula, FittingSNFormula, OtherSNFormula, 
        FramSNValue, FanSNValue, GlassSNValue, BoardSNValue, WaistSNValue, FittingSNValue, OtherSNValue, 
        FramSNFormulaSP, FanSNFormulaSP, GlassSNFormulaSP, BoardSNFormulaSP, WaistSNFormulaSP, FittingSNFormulaSP, OtherSNFormulaSP, @BOMDoorHeaderIDTo
from dbo.MMBOMDoorSNFormula
where BOMDoorHeaderID = @BOMDoorHeaderIDFrom
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderIDFrom", BOMDoorHeaderIDFrom));
            parms.Add(new TSDbParameter("BOMDoorHeaderIDTo", BOMDoorHeaderIDTo));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);

        }

        /// <summary>
        /// Duplicates an item under a new name. It creates a new BDNCode row with a unique code,
        /// copies the MMItemBase row, copies the door header and flags the new item. The new item
        /// and header IDs are returned through the out parameters.
        /// </summary>
        public void CopyItemInfo(DALExecuteArgs args, t_BigID OldItemNCodeID, out t_BigID NewItemNCodeID,t_nDesc NewItemNCodeName, t_BigID OldBOMDoorHeaderID, out t_BigID NewBOMDoorHeaderID,t_BigID ItemPropertyNCodeID01)
        {
            // Both out parameters must be assigned before they are bound as output slots.
            NewItemNCodeID = default(t_BigID);
            NewBOMDoorHeaderID = default(t_BigID);

            // The code is dbo.FN_BDNCode_PY of the name plus a numeric suffix. The suffix starts
            // at one more than the highest NCodeItemIDSeq among class 3 rows with that
            // NCodeCurrent, or 0 if there are none, and the while loop skips suffixes already used
            // in class 3. Example: if the function returns 'ABC', the highest existing seq is 4
            // and 'ABC5' is taken, the loop stops at 6 and the code is 'ABC6'. ltrim(str(n)) turns
            // 6 into '6' without the padding that str adds.
            string sqlScript = @"
declare @Description			t_nDesc
				declare @ParentNCodeItemID		t_BigID
				declare @SessionID				t_BigID
				declare @Return					int
				declare @NCodeItemIDSeq			int
				declare @NCodeCurrent			t_NumCode
				declare @ItemNCode			    t_NumCode
				declare @NCodeClassID			t_ID
				
set @NCodeClassID = 3

				set @Description = ''

--***********************

declare	@NCodeIsLeaf		t_Bool
declare	@NCodeLevel		t_SmallID

set		@NCodeIsLeaf=1
set		@NCodeLevel = 1

declare	@NCodeFull	t_nLongDesc
declare	@NCodeNameFull	t_nLongDesc

select @ItemNCode = dbo.FN_BDNCode_PY(rtrim(@NewItemNCodeName))

set	@NCodeCurrent = @ItemNCode

select top 1 @NCodeItemIDSeq= NCodeItemIDSeq
from	dbo.BDNCode
where	NCodeClassID= @NCodeClassID and
	rtrim(NCodeCurrent) = @ItemNCode
order by NCodeItemIDSeq desc

if	@@rowcount <> 0
begin
	set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)+1
end
else
begin
	set	@NCodeItemIDSeq =0
end
set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,1)

while exists(   select 1
                from	dbo.BDNCode
                where	NCodeClassID= @NCodeClassID and
	                rtrim(NCode) = rtrim(@ItemNCode)+ ltrim(str(@NCodeItemIDSeq)))
begin
    set @NCodeItemIDSeq = @NCodeItemIDSeq + 1
end

set	@ItemNCode = rtrim(@ItemNCode)+ ltrim(str(@NCodeItemIDSeq))

insert dbo.BDNCode
(	NCodeClassID, NCode, NCodeName, NCodeFull, NCodeNameFull, Description, 
	NCodeCurrent, ParentNCodeItemID, NCodeIsLeaf, NCodeLevel, ChangedBy, ChangeTime , NCodeItemIDSeq)
select NCodeClassID, @ItemNCode, @NewItemNCodeName, @ItemNCode, @NewItemNCodeName, Description, 
	NCodeCurrent, ParentNCodeItemID, NCodeIsLeaf, NCodeLevel, ChangedBy, ChangeTime , @NCodeItemIDSeq
from dbo.BDNCode
where NCodeItemID = @OldItemNCodeID

set	@NewItemNCodeID = scope_identity()

insert	dbo.MMItemBase
				(	NCodeItemID, NCode, NCodeName, NCodeNameFull, ItemNetWeight, ItemGrossWeight, ItemSG, 
					ItemVolume, ItemLength, ItemWidth, ItemHeight, ItemArea, 
					UOMGroupID, SndUOMID, SpecNCodeID, ColorNCodeID, BrandNCodeID, RankNCodeID, 
					ItemPropertyNCodeID01, ItemPropertyNCodeID02, ItemPropertyNCodeID03, ItemPropertyNCodeID04, ItemPropertyNCodeID05,
					ItemPropertyDesc06, ItemPropertyDesc07, ItemPropertyDesc08, ItemPropertyDesc09, ItemPropertyDesc10,
					IntoMarketDate, ItemModel, ItemDrawing, ItemComboType, 
					CompanyDivideAttribute, SupplierDivideAttribute, BOMDivideAttribute, STDivideAttribute, BatchManage, DefaultWarehouseNCodeID, DefaultLocationNCodeID,
					ComputePriceMethod, IsCharge, PurchasePrice, LowStorage, HightStorage, SaftyStorage, 
					SubjectID, SaleSubjectID, CostSubjectID, UseItemAttrib1, UseItemAttrib2, UseItemAttrib3, UseItemAttrib4, UseItemAttrib5, UseItemAttrib6,
					ChangedBy, ChangeTime,ItemEvaluatePrice, IsTicketItem, TicketToItemNCodeID, ItemSndUOMRate, ItemSNManage,
					ItemIsLockRate, DoorComputePriceMethod, ComputeUOMID, DoorComputePriceMode, DoorComputePriceRadix,
					PurchaseUOMID, StockBillUOMID, SalesUOMID, BatchAppendQty, MinOrderQty, DoorComputePriceMinArea,
					STDivideAttribute1, STDivideAttribute2, STDivideAttribute3, STDivideAttribute4, STDivideAttribute5, STDivideAttribute6, PurchasePeriods, ProducePeriods,
					DefaultSupplierNCodeID, UnEligibleRate, CustomerDivideAttribute,IsRelateProductionTask,UOM,ItemType ,CanningTypeNCodeID,WPFactorySeriesID,StuffStyle,UnNeedArrangeFlow,DoorFanQty,DoorWaistQty )

select @NewItemNCodeID, @ItemNCode, @NewItemNCodeName, @NewItemNCodeName, ItemNetWeight, ItemGrossWeight, ItemSG, 
					ItemVolume, ItemLength, ItemWidth, ItemHeight, ItemArea, 
					UOMGroupID, SndUOMID, SpecNCodeID, ColorNCodeID, BrandNCodeID, RankNCodeID, 
					isnull(@ItemPropertyNCodeID01,ItemPropertyNCodeID01), ItemPropertyNCodeID02, ItemPropertyNCodeID03, ItemPropertyNCodeID04, ItemPropertyNCodeID05,
					ItemPropertyDesc06, ItemPropertyDesc07, ItemPropertyDesc08, ItemPropertyDesc09, ItemPropertyDesc10,
					IntoMarketDate, ItemModel, ItemDrawing, ItemComboType, 
					CompanyDivideAttribute, SupplierDivideAttribute, BOMDivideAttribute, STDivideAttribute, BatchManage, DefaultWarehouseNCodeID, DefaultLocationNCodeID,
					ComputePriceMethod, IsCharge, PurchasePrice, LowStorage, HightStorage, SaftyStorage, 
					SubjectID, SaleSubjectID, CostSubjectID, UseItemAttrib1, UseItemAttrib2, UseItemAttrib3, UseItemAttrib4, UseItemAttrib5, UseItemAttrib6,
					ChangedBy, ChangeTime,ItemEvaluatePrice, IsTicketItem, TicketToItemNCodeID, ItemSndUOMRate, ItemSNManage,
					ItemIsLockRate, DoorComputePriceMethod, ComputeUOMID, DoorComputePriceMode, DoorComputePriceRadix,
					PurchaseUOMID, StockBillUOMID, SalesUOMID, BatchAppendQty, MinOrderQty, DoorComputePriceMinArea,
					STDivideAttribute1, STDivideAttribute2, STDivideAttribute3, STDivideAttribute4, STDivideAttribute5, STDivideAttribute6, PurchasePeriods, ProducePeriods,
					DefaultSupplierNCodeID, UnEligibleRate, CustomerDivideAttribute,IsRelateProductionTask,UOM,ItemType,CanningTypeNCodeID,WPFactorySeriesID,StuffStyle,UnNeedArrangeFlow,DoorFanQty,DoorWaistQty
from dbo.MMItemBase
where NCodeItemID=@OldItemNCodeID

insert	dbo.MMBOMDoorHeader
(	 BOMDoorName,  ItemNCodeID, Description, 
	ApproveStatus, ApproveBy, ApproveTime, PostInUse, ChangedBy, ChangeTime,
	UOMID, SndUOMID, DoorPriceQtyFormula,ApproveAutoCalculate,BOMDoorHeaderType,LimitTime,RouteNCodeID,BOMDoorWPPictureID,
    CreatedBy, CreateTime, ProjectID)
select BOMDoorName,  @NewItemNCodeID, Description, 
	ApproveStatus, ApproveBy, ApproveTime, PostInUse, ChangedBy, ChangeTime,
	UOMID, SndUOMID, DoorPriceQtyFormula,ApproveAutoCalculate,BOMDoorHeaderType,LimitTime,RouteNCodeID,BOMDoorWPPictureID,
    @LoginName, getdate(),ProjectID 
from dbo.MMBOMDoorHeader
where BOMDoorHeaderID = @OldBOMDoorHeaderID

set	@NewBOMDoorHeaderID = scope_identity()

update	dbo.MMItemBase
set	ItemBOMDoorUseStatus = 1
where	NCodeItemID= @NewItemNCodeID
";
            // Class 3 is used only for the uniqueness check; the inserted BDNCode row copies
            // NCodeClassID, parent, level and leaf flag from the old row.
            TSDbParameterCollection parms = new TSDbParameterCollection();
            // Feeds CreatedBy on the copied header; ChangedBy and ChangeTime are carried over from
            // the old header.
            parms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parms.Add(new TSDbParameter("OldItemNCodeID", OldItemNCodeID));
            // Set by scope_identity() after the BDNCode insert and then reused as the key of the
            // new MMItemBase row, so BDNCode and MMItemBase share the ID.
            parms.Add(new TSDbParameter("NewItemNCodeID", NewItemNCodeID, true));
            parms.Add(new TSDbParameter("NewItemNCodeName", NewItemNCodeName));
            parms.Add(new TSDbParameter("OldBOMDoorHeaderID", OldBOMDoorHeaderID));
            parms.Add(new TSDbParameter("NewBOMDoorHeaderID", NewBOMDoorHeaderID, true));
            // A non-null ItemPropertyNCodeID01 replaces the old item's value through isnull; null
            // keeps the old value.
            parms.Add(new TSDbParameter("ItemPropertyNCodeID01",ItemPropertyNCodeID01));
            // The header copy lists only some columns. FactorySeriesID, SNProgramSQLID,
            // BOMDoorType, WPPutModeSerialize, UnitProgramMoreID and BOMDoorStructHeaderID are not
            // carried over and take the table's defaults.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlScript, parms,true);

            // Both IDs are read back after the batch: the item ID from the BDNCode insert and the
            // header ID from the header insert.
            NewItemNCodeID.SetValueWithObject(parms["NewItemNCodeID"].Value);

            NewBOMDoorHeaderID.SetValueWithObject(parms["NewBOMDoorHeaderID"].Value);
        }


        /// <summary>
        /// Copies the parameter value limit rows, each pairing a parameter with an allowed
        /// NCodeItemID, from one header to another.
        /// </summary>
        public void CopyParmValueLimit(DALExecuteArgs args,t_BigID BOMDoorHeaderIDFrom, t_BigID BOMDoorHeaderIDTo)
        {
            string sqlScript = @"
insert into dbo.MMBOMDoorParmValueLimit (BOMDoorHeaderID,BOMDoorParmID,NCodeItemID)
select @BOMDoorHeaderIDTo,BOMDoorParmID,NCodeItemID
  from MMBOMDoorParmValueLimit
 where BOMDoorHeaderID=@BOMDoorHeaderIDFrom
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderIDFrom",BOMDoorHeaderIDFrom));
            parms.Add(new TSDbParameter("BOMDoorHeaderIDTo", BOMDoorHeaderIDTo));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Ordered by image ID, so copying the returned rows one at a time with
        /// CopyMMBOMDoorDetailImage recreates them in source order.
        /// </summary>
        public DataTable GetMMBOMDoorDetailImage(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            string sqlScript = @"
select *
from dbo.MMBOMDoorDetailImage
where BOMDoorHeaderID = @BOMDoorHeaderID
order by BOMDoorDetailImageID asc
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms) as DataTable;
        }

        /// <summary>
        /// Copies one detail image row to the target header and returns its new ID, which
        /// CopyMMBOMDoorDetailImageFormula needs as its target.
        /// </summary>
        public void CopyMMBOMDoorDetailImage(DALExecuteArgs args, t_BigID BOMDoorHeaderIDTo, t_BigID BOMDoorDetailImageIDFrom,out t_BigID BOMDoorDetailImageIDNew)
        {
            // The out value must be set before it is bound. The server's scope_identity() result
            // replaces it after execution.
            BOMDoorDetailImageIDNew = default(t_BigID);

            string sqlScript = @"
insert dbo.MMBOMDoorDetailImage( BOMDoorHeaderID, ChildItemDesc, ChildItemQtyFormula, ChildItemQtyValue, ChildItemQtyValueFinal, SteelImageID, Description, 
        ChangedBy, ChangeTime, ChildItemQtyFormulaGen, SteelImageContent)
select @BOMDoorHeaderIDTo, ChildItemDesc, ChildItemQtyFormula, ChildItemQtyValue, ChildItemQtyValueFinal, SteelImageID, Description, 
        ChangedBy, ChangeTime, ChildItemQtyFormulaGen, SteelImageContent
from dbo.MMBOMDoorDetailImage
where BOMDoorDetailImageID = @BOMDoorDetailImageIDFrom

set	@BOMDoorDetailImageIDNew = scope_identity()

";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderIDTo", BOMDoorHeaderIDTo));
            parms.Add(new TSDbParameter("BOMDoorDetailImageIDFrom", BOMDoorDetailImageIDFrom));
            parms.Add(new TSDbParameter("BOMDoorDetailImageIDNew", BOMDoorDetailImageIDNew, true));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);

            BOMDoorDetailImageIDNew.SetValueWithObject(parms["BOMDoorDetailImageIDNew"].Value);
        }

        /// <summary>
        /// Copies all formula rows of one image to another image. The ORDER BY makes the new
        /// formula IDs follow the source BOMDoorDetailImageFormulaID order.
        /// </summary>
        public void CopyMMBOMDoorDetailImageFormula(DALExecuteArgs args, t_BigID BOMDoorDetailImageIDFrom, t_BigID BOMDoorDetailImageIDTo)
        {
            string sqlScript = @"
insert dbo.MMBOMDoorDetailImageFormula ( BOMDoorDetailImageID, DoorImageLenCode, DoorImageLenFormula, DoorImageLenValue, DoorImageLenFormulaGen, 
        ImageFormulaSeq, DoorImageLenName, Description, EditorX, EditorY, EditorWidth, EditorHeight, EditorType)
select @BOMDoorDetailImageIDTo, DoorImageLenCode, DoorImageLenFormula, DoorImageLenValue, DoorImageLenFormulaGen, 
        ImageFormulaSeq, DoorImageLenName, Description, EditorX, EditorY, EditorWidth, EditorHeight, EditorType
from dbo.MMBOMDoorDetailImageFormula
where BOMDoorDetailImageID = @BOMDoorDetailImageIDFrom
order by BOMDoorDetailImageFormulaID asc
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorDetailImageIDFrom", BOMDoorDetailImageIDFrom));
            parms.Add(new TSDbParameter("BOMDoorDetailImageIDTo", BOMDoorDetailImageIDTo));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Links the header to a door structure header; an unknown BOMDoorHeaderID updates nothing.
        /// </summary>
        public void UpdateBOMDoorStructHeader(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID BOMDoorStructHeaderID)
        {
            string sqlScript = @"
update dbo.MMBOMDoorHeader
set BOMDoorStructHeaderID = @BOMDoorStructHeaderID
where BOMDoorHeaderID = @BOMDoorHeaderID
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorStructHeaderID", BOMDoorStructHeaderID));
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);

        }

        /// <summary>
        /// Sets FactorySeriesID on the header row only. The item's WPFactorySeriesID is set
        /// separately by UpdateWPFactorySeriesID.
        /// </summary>
        public void UpdateFactorySeriesID(DALExecuteArgs args, t_BigID BOMDoorHeaderID,t_BigID FactorySeriesID)
        {
            string sqlScript = @"
update dbo.MMBOMDoorHeader
set FactorySeriesID = @FactorySeriesID
where BOMDoorHeaderID = @BOMDoorHeaderID
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }


        /// <summary>
        /// Sets the series link on the item row. GetItemInfoByWP, UpdateItemName and
        /// GetFactorySeriesBOMDoorHeader all filter on this column.
        /// </summary>
        public void UpdateWPFactorySeriesID(DALExecuteArgs args, t_BigID FactorySeriesID,t_BigID ItemNCodeID)
        {
            string sqlScript = @"
update dbo.MMItemBase
set WPFactorySeriesID = @FactorySeriesID
where NCodeItemID = @ItemNCodeID
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Writes the same name to the item's BDNCode and MMItemBase rows and to the
        /// SLFactorySeries row. Each UPDATE is independent, so a missing row in one table does not
        /// stop the others.
        /// </summary>
        public void UpdateFactoryName(DALExecuteArgs args,t_BigID ItemNCodeID,t_BigID FactorySeriesID, t_nDesc FactorySeriesName)
        {
            string sqlScript = @"
update dbo.BDNCode
set NCodeName = @FactorySeriesName
where NCodeItemID = @ItemNCodeID

update dbo.MMItemBase
set NCodeName = @FactorySeriesName
where NCodeItemID = @ItemNCodeID

update dbo.SLFactorySeries
set FactorySeriesName = @FactorySeriesName
where FactorySeriesID = @FactorySeriesID
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            parms.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName));
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);

        }

        /// <summary>
        /// Returns true when another item with ItemType 30 already has the name. The item itself is
        /// excluded by the &lt;&gt; test, and the name must match exactly.
        /// </summary>
        public Boolean VerifyFactoryName(DALExecuteArgs args, t_BigID ItemNCodeID, t_nDesc FactorySeriesName)
        {
            string sqlScript = @"
select  1
from    dbo.MMItemBase i
where   i.ItemType = 30 and i.NCodeItemID <> @ItemNCodeID and i.NCodeName = @FactorySeriesName
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            parms.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName));

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms).Rows.Count > 0;
        }

        /// <summary>
        /// Sets ProjectID on one header; an unknown header ID changes no rows.
        /// </summary>
        public void UpdateProjectID(DALExecuteArgs args,t_BigID BOMDoorHeaderID,t_BigID ProjectID)
        {
            string sqlScript = @"
update dbo.MMBOMDoorHeader
set ProjectID = @ProjectID
where BOMDoorHeaderID = @BOMDoorHeaderID
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parms.Add(new TSDbParameter("ProjectID", ProjectID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);

        }

        /// <summary>
        /// Renames every item linked to the factory series, plus the given item, in both BDNCode
        /// and MMItemBase. Both statements use the same inner join and filter, so an item lacking a
        /// BDNCode row is renamed in neither table.
        /// </summary>
        public void UpdateItemName(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID FactorySeriesID, t_nDesc FactorySeriesName)
        {
            string sqlScript = @"
update  b
set b.NCodeName = @FactorySeriesName
from    dbo.BDNCode b
    inner join dbo.MMItemBase i on
        i.NCodeItemID = b.NCodeItemID
where i.WPFactorySeriesID = @FactorySeriesID or
    i.NCodeItemID = @ItemNCodeID

update  i
set i.NCodeName = @FactorySeriesName
from    dbo.BDNCode b
    inner join dbo.MMItemBase i on
        i.NCodeItemID = b.NCodeItemID
where i.WPFactorySeriesID = @FactorySeriesID or
    i.NCodeItemID = @ItemNCodeID
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            parms.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Returns true when the item's linked WPFactorySeries name differs from the item name
        /// after trailing spaces are trimmed. Returns false when they match or when the item has no
        /// series link.
        /// </summary>
        public Boolean VerifyFactoryNameIsNotEqualsItemName(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID FactorySeriesID)
        {
            string sqlScript = @"

select  1 as Error
from    dbo.MMItemBase i 
    inner join dbo.WPFactorySeries f on
        i.WPFactorySeriesID = f.FactorySeriesID
where i.NCodeItemID= @ItemNCodeID and 
    rtrim(f.FactorySeriesName)<>rtrim(i.NCodeName)
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            if (DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms).Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Fills the ref parameters with the header and item of an item linked to the series. When
        /// several rows match, TOP 1 without ORDER BY lets SQL Server return any one of them. When
        /// none match, the SELECT assigns nothing, so the parameters keep whatever they held before
        /// it ran.
        /// </summary>
        public void GetFactorySeriesBOMDoorHeader(DALExecuteArgs args, t_BigID FactorySeriesID, ref t_BigID BOMDoorHeaderID,ref t_BigID ItemNCodeID)
        {
            string sqlScript = @"
select top 1 @BOMDoorHeaderID = BOMDoorHeaderID,@ItemNCodeID = h.ItemNCodeID
from MMBOMDoorHeader h
    inner join dbo.MMItemBase i on
        i.NCodeItemID = h.ItemNCodeID
where WPFactorySeriesID = @FactorySeriesID
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID, true));
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID, true));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);

            BOMDoorHeaderID.SetValueWithObject(parms["BOMDoorHeaderID"].Value);
            ItemNCodeID.SetValueWithObject(parms["ItemNCodeID"].Value);
            
        }


        /// <summary>
        /// Clones one formula row under the new header, then copies its single-condition rows to
        /// the new formula ID. The new formula ID stays inside the batch and is not returned.
        /// </summary>
        public void WPFormulaSingleCondition_Copy(DALExecuteArgs args, t_BigID FormulaID, t_BigID BOMDoorHeaderIDNew)
        {
            // scope_identity() is read straight after the WPFormula insert so that the condition
            // rows point at the clone, not at the source formula.
            string sqlScript = @"
declare @FormulaIDNew t_BigID 
insert	dbo.WPFormula
( FormulaCode,FormulaName,DoorParmDBType,BOMDoorHeaderID ,ProgramID,FormulaOperateType,MoreConditionColumnCount,FormulaParmType,
IsApproved,ApprovedBy,ApproveTime,GenerateSQL,ElseValueFormula,FormulaParmInitType,AnalogValue,FormulaParmTypeRefID,Description,BOMDoorParmID)
select 
  FormulaCode,FormulaName,DoorParmDBType,@BOMDoorHeaderIDNew,ProgramID,FormulaOperateType,MoreConditionColumnCount,FormulaParmType,
IsApproved,ApprovedBy,ApproveTime,GenerateSQL,ElseValueFormula,FormulaParmInitType,AnalogValue,FormulaParmTypeRefID,Description,BOMDoorParmID 
from dbo.WPFormula 
where FormulaID = @FormulaID

set	@FormulaIDNew = scope_identity()

insert	dbo.WPFormulaSingleCondition
( FormulaID, SingleCondition, FormulaValue, DetailIndex)
select  @FormulaIDNew, SingleCondition, FormulaValue, DetailIndex
from    dbo.WPFormulaSingleCondition
where   FormulaID = @FormulaID
";

            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FormulaID", FormulaID));
            parms.Add(new TSDbParameter("BOMDoorHeaderIDNew", BOMDoorHeaderIDNew));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Works like WPFormulaSingleCondition_Copy, but the rows copied are the multi-condition
        /// rows with their vertical condition and ten horizontal condition columns.
        /// </summary>
        public void WPFormulaMoreCondition_Copy(DALExecuteArgs args, t_BigID FormulaID, t_BigID BOMDoorHeaderIDNew)
        {
            string sqlScript = @"
declare @FormulaIDNew t_BigID 
insert	dbo.WPFormula
( FormulaCode,FormulaName,DoorParmDBType,BOMDoorHeaderID ,ProgramID,FormulaOperateType,MoreConditionColumnCount,FormulaParmType,
IsApproved,ApprovedBy,ApproveTime,GenerateSQL,ElseValueFormula,FormulaParmInitType,AnalogValue,FormulaParmTypeRefID,Description,BOMDoorParmID)
select 
  FormulaCode,FormulaName,DoorParmDBType,@BOMDoorHeaderIDNew,ProgramID,FormulaOperateType,MoreConditionColumnCount,FormulaParmType,
IsApproved,ApprovedBy,ApproveTime,GenerateSQL,ElseValueFormula,FormulaParmInitType,AnalogValue,FormulaParmTypeRefID,Description,BOMDoorParmID 
from dbo.WPFormula 
where FormulaID = @FormulaID

set	@FormulaIDNew = scope_identity()

insert	dbo.WPFormulaMoreCondition
( FormulaID, VerCondition, 
HorCondition1, HorCondition2, HorCondition3, HorCondition4, HorCondition5, 
HorCondition6, HorCondition7, HorCondition8, HorCondition9, HorCondition10, 
RowIsHorConditon, DetailIndex)
select  @FormulaIDNew, VerCondition, 
        HorCondition1, HorCondition2, HorCondition3, HorCondition4, HorCondition5, 
        HorCondition6, HorCondition7, HorCondition8, HorCondition9, HorCondition10, 
        RowIsHorConditon, DetailIndex
from    dbo.WPFormulaMoreCondition
where   FormulaID = @FormulaID
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FormulaID", FormulaID));
            parms.Add(new TSDbParameter("BOMDoorHeaderIDNew", BOMDoorHeaderIDNew));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        /// <summary>
        /// Clones one variable header under the new header together with its detail rows. The five
        /// variable formula IDs are supplied by the caller, so the clone can point at formulas
        /// already copied to the new header.
        /// </summary>
        public void WPFormulaMoreVariableHeader_Copy(DALExecuteArgs args, t_BigID FormulaMoreVariableHeaderID, t_BigID BOMDoorHeaderIDNew,t_nDesc lVariable1FormulaID,
            t_nDesc lVariable2FormulaID, t_nDesc lVariable3FormulaID, t_nDesc lVariable4FormulaID, t_nDesc lVariable5FormulaID)
        {
            // nullif turns the literal text 'null' into SQL NULL. Passing "null" stores NULL,
            // while "57" is stored after implicit conversion to the column type, and text that
            // cannot convert fails the insert.
            string sqlScript = @"
declare @FormulaMoreVariableHeaderIDNew t_BigID 

insert dbo.WPFormulaMoreVariableHeader 
(  ConditionColumnCount, BOMDoorHeaderID, ProgramID, 
Variable1FormulaID, 
Variable2FormulaID, 
Variable3FormulaID, 
Variable4FormulaID, 
Variable5FormulaID, 
FormulaParmType, VariableColumnCount, FormulaParmInitType, FormulaParmTypeRefID )
select 
   ConditionColumnCount, @BOMDoorHeaderIDNew, ProgramID,
nullif(@lVariable1FormulaID, 'null'),
nullif(@lVariable2FormulaID, 'null'),
nullif(@lVariable3FormulaID, 'null'),
nullif(@lVariable4FormulaID, 'null'),
nullif(@lVariable5FormulaID, 'null'), 
FormulaParmType, VariableColumnCount, FormulaParmInitType, FormulaParmTypeRefID 
from dbo.WPFormulaMoreVariableHeader 
where FormulaMoreVariableHeaderID = @FormulaMoreVariableHeaderID

set @FormulaMoreVariableHeaderIDNew = scope_identity()

insert dbo.WPFormulaMoreVariableDetail 
( FormulaMoreVariableHeaderID, HorCondition1, HorCondition2, HorCondition3, HorCondition4, HorCondition5, HorCondition6, 
HorCondition7, HorCondition8, HorCondition9, HorCondition10, Variable1, Variable2, Variable3, Variable4, Variable5, DetailIndex)
select 
 @FormulaMoreVariableHeaderIDNew, HorCondition1, HorCondition2, HorCondition3, HorCondition4, HorCondition5, HorCondition6, 
HorCondition7, HorCondition8, HorCondition9, HorCondition10, Variable1, Variable2, Variable3, Variable4, Variable5, DetailIndex
from dbo.WPFormulaMoreVariableDetail
where FormulaMoreVariableHeaderID = @FormulaMoreVariableHeaderID
";

            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FormulaMoreVariableHeaderID", FormulaMoreVariableHeaderID));
            parms.Add(new TSDbParameter("BOMDoorHeaderIDNew", BOMDoorHeaderIDNew));
            parms.Add(new TSDbParameter("lVariable1FormulaID", lVariable1FormulaID));
            parms.Add(new TSDbParameter("lVariable2FormulaID", lVariable2FormulaID));
            parms.Add(new TSDbParameter("lVariable3FormulaID", lVariable3FormulaID));
            parms.Add(new TSDbParameter("lVariable4FormulaID", lVariable4FormulaID));
            parms.Add(new TSDbParameter("lVariable5FormulaID", lVariable5FormulaID));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);
        }

        public void WPFormulaMoreVariableDetail_Copy()
        {

        }

        /// <summary>
        /// Clones only the WPFormula row under the new header and returns its new ID. Its condition
        /// rows are not copied.
        /// </summary>
        public void WPFormula_Copy(DALExecuteArgs args, t_BigID FormulaID, out t_BigID FormulaIDNew, t_BigID BOMDoorHeaderIDNew)
        {
            FormulaIDNew = default(t_BigID);

            string sqlScript = @"
insert	dbo.WPFormula
( FormulaCode,FormulaName,DoorParmDBType,BOMDoorHeaderID ,ProgramID,FormulaOperateType,MoreConditionColumnCount,FormulaParmType,
IsApproved,ApprovedBy,ApproveTime,GenerateSQL,ElseValueFormula,FormulaParmInitType,AnalogValue,FormulaParmTypeRefID,Description,BOMDoorParmID)
select 
  FormulaCode,FormulaName,DoorParmDBType,@BOMDoorHeaderIDNew,ProgramID,FormulaOperateType,MoreConditionColumnCount,FormulaParmType,
IsApproved,ApprovedBy,ApproveTime,GenerateSQL,ElseValueFormula,FormulaParmInitType,AnalogValue,FormulaParmTypeRefID,Description,BOMDoorParmID 
from dbo.WPFormula 
where FormulaID = @FormulaID

set	@FormulaIDNew = scope_identity()";

            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FormulaID", FormulaID));
            parms.Add(new TSDbParameter("FormulaIDNew", FormulaIDNew, true));
            parms.Add(new TSDbParameter("BOMDoorHeaderIDNew", BOMDoorHeaderIDNew));

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlScript, parms, true);

            FormulaIDNew.SetValueWithObject(parms["FormulaIDNew"].Value);
        }


        /// <summary>
        /// Lists each formula of the header with its FormulaOperateType. The type lets a caller
        /// choose which of the formula copy methods to use.
        /// </summary>
        public DataTable GetWPFormulaTableInfo(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            string sqlScript = @"
select FormulaID,FormulaOperateType  
from dbo.WPFormula 
where BOMDoorHeaderID = @BOMDoorHeaderID 
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms) as DataTable;
        }

        /// <summary>
        /// Lists each variable header of the header with its five formula references. These are the
        /// values WPFormulaMoreVariableHeader_Copy receives after remapping.
        /// </summary>
        public DataTable GetWPFormulaMoreVariableHeaderTableInfo(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            string sqlScript = @"
select FormulaMoreVariableHeaderID,Variable1FormulaID,Variable2FormulaID,Variable3FormulaID,Variable4FormulaID,Variable5FormulaID   
from dbo.WPFormulaMoreVariableHeader  
where BOMDoorHeaderID = @BOMDoorHeaderID 
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms) as DataTable;
        }

        /// <summary>
        /// isnull maps a null FactorySeriesLevelID to 0, so passing 0 also matches categories with
        /// no level. A null DoorStructSeriesID switches off the second filter; for example, level 5
        /// with a null structure returns every category at level 5.
        /// </summary>
        public DataTable DALMMBOMDoorHeaderAndPram_GetNCodeItemID4WindowLevel(DALExecuteArgs args, t_BigID FactorySeriesLevelID,t_BigID DoorStructSeriesID)
        {
            string sqlScript = @"  
select NCodeItemID 
from dbo.MMItemCategory 
where isnull(FactorySeriesLevelID,0) = @FactorySeriesLevelID and 
      (@DoorStructSeriesID is null or  DoorStructSeriesID=@DoorStructSeriesID)";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesLevelID", FactorySeriesLevelID));
            parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));

            return DBHelper.ExecuteQueryUnCommitted(args, sqlScript, parms) as DataTable;
        }


        #endregion
    }
}

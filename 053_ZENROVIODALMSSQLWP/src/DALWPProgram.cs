/*
 * Data access for pricing programs: runs parameterized T-SQL against SQL Server on dbo.WPProgram
 * and its child tables (subjects, parameters, items, formulas and formula conditions), plus
 * MMSNCustomDetail rows keyed by BOMHeaderID. Each method builds a new TSDbParameterCollection,
 * adds typed values by name, and passes the SQL text and the caller's DALExecuteArgs to DBHelper.
 * Values the SQL assigns, such as new identities, come back through parameters added with a true
 * third argument and are read from the collection after execution. Insert creates a bare program,
 * WPProgram_UpdateSetting fills its settings columns, and Copy and Delete walk the child tables in
 * an order that keeps the formula-to-condition links intact.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Keeps no fields, so one instance can serve any number of calls.
    /// </summary>
    public class DALWPProgram : IDALWPProgram
    {
        /// <summary>
        /// Adds one WPProgram row carrying only a name and type; the settings columns are filled
        /// separately by WPProgram_UpdateSetting, and the new key is returned through ProgramID.
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID ProgramID, t_nDesc ProgramName, t_Status ProgramType)
        {
            TSDbParameterCollection paras;
            // The out parameter must be assigned before it can be put in the parameter list; this
            // default only seeds the slot and is replaced after execution.
            ProgramID = default(t_BigID);
            paras = new TSDbParameterCollection();
            // The true argument marks the parameter whose value is read back after execution,
            // because the SQL assigns @ProgramID itself.
            paras.Add(new TSDbParameter("ProgramID", ProgramID, true));
            paras.Add(new TSDbParameter("ProgramName", ProgramName));
            paras.Add(new TSDbParameter("ProgramType", ProgramType));
            // scope_identity returns the identity created in this batch's scope, not one created
            // by a trigger, so @ProgramID gets the key of the row just inserted.
            string sql = @"
insert dbo.WPProgram(ProgramName,ProgramType)
values(@ProgramName,@ProgramType)

set @ProgramID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras, true);
            // Copies the value written by the SQL onto the caller's ProgramID; without this step
            // the caller would see only the default.
            ProgramID.SetValueWithObject(paras["ProgramID"].Value);
        }

        /// <summary>
        /// Only ProgramName changes; an unknown ProgramID updates zero rows and raises no error.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ProgramID, t_nDesc ProgramName)
        {
            TSDbParameterCollection paras;
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ProgramID", ProgramID));
            paras.Add(new TSDbParameter("ProgramName", ProgramName));

            string sql = @"
update  dbo.WPProgram
set     ProgramName = @ProgramName
where   ProgramID = @ProgramID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras, true);
        }

        public void Delete(DALExecuteArgs args, t_BigID ProgramID)
        {
            TSDbParameterCollection paras;
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ProgramID", ProgramID));

            // Order matters: condition rows are found through a subquery on WPProgramFormula, so
            // they must be deleted before the formulas, or the subquery would match nothing and
            // the conditions would remain. The WPProgram row goes last, after every child table
            // keyed by its ProgramID.
            string sql = @"
delete  dbo.WPProgramSubject
where   ProgramID = @ProgramID

delete  dbo.WPProgramParm
where   ProgramID = @ProgramID

delete  dbo.WPProgramItem
where   ProgramID = @ProgramID

--delete  dbo.WPProgramFormulaCriteria
--where   ProgramFormulaID in (select ProgramFormulaID from dbo.WPProgramFormula where ProgramID = @ProgramID)

--delete  dbo.WPProgramFormulaRelateParm
--where   ProgramFormulaID in (select ProgramFormulaID from dbo.WPProgramFormula where ProgramID = @ProgramID)

delete  dbo.WPProgramFormulaCondition
where   ProgramFormulaID in (select ProgramFormulaID from dbo.WPProgramFormula where ProgramID = @ProgramID)

delete  dbo.WPProgramFormula
where   ProgramID = @ProgramID

delete  dbo.WPProgram
where   ProgramID = @ProgramID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras, true);
        }

        /// <summary>
        /// Creates a program named ProgramNameNew from ProgramID and returns its key in
        /// ProgramIDNew. Subjects, parameters, formulas, conditions and the settings columns are
        /// copied; WPProgramItem rows, ProgramType and the approval and posting columns are not,
        /// since the insert sets only the name.
        /// </summary>
        public void Copy(DALExecuteArgs args, t_BigID ProgramID, t_nDesc ProgramNameNew, out t_BigID ProgramIDNew, string strWPProgramSubjectFieldStr)
        {
            TSDbParameterCollection paras=new TSDbParameterCollection();
            ProgramIDNew = default(t_BigID);

            paras.Add(new TSDbParameter("ProgramIDNew", ProgramIDNew, true));
            paras.Add(new TSDbParameter("ProgramID", ProgramID));
            paras.Add(new TSDbParameter("ProgramNameNew", ProgramNameNew));

            // strWPProgramSubjectFieldStr is spliced into the SQL text rather than sent as a
            // parameter, so it is checked first: only word characters, whitespace, commas, square
            // brackets and dots pass. For example ",ColA,[ColB]" passes, while any value with a
            // quote, semicolon or dash throws ArgumentException before any SQL runs. Null or empty
            // skips the check.
            if (!string.IsNullOrEmpty(strWPProgramSubjectFieldStr) && !Regex.IsMatch(strWPProgramSubjectFieldStr, @"^[\w\s,\[\]\.]*$"))
            {
                throw new ArgumentException("strWPProgramSubjectFieldStr");
            }

            // If the source program is missing, raiserror at severity 11 reports an error and
            // return ends the batch before anything is inserted. The field list is appended right
            // after ProgramID in both the column list and the select list, so it must start with a
            // comma: ",ColA,ColB" gives insert (ProgramID,ColA,ColB) select
            // @ProgramIDNew,ColA,ColB. Null or empty copies subject rows holding only the new
            // ProgramID.
            string sql = @"
if not exists (select 1 from dbo.WPProgram where ProgramID = @ProgramID)
begin
	raiserror( 80001, 11, 1, 60004,'方案不存在，不能复制！' )
	return
end

insert dbo.WPProgram(ProgramName) values (@ProgramNameNew)
set	@ProgramIDNew = scope_identity()

-- 更新新计价方案字段
update a
set a.UseTotalArea = b.UseTotalArea,
    a.TotalAreaPriceFormula = b.TotalAreaPriceFormula,
    a.TotalAreaQtyFormula = b.TotalAreaQtyFormula,
    a.UseActivity = b.UseActivity,
    a.UseFanQty = b.UseFanQty,
    a.FanPrice = b.FanPrice,
    a.UseSingleFanArea = b.UseSingleFanArea,
    a.FanSingleAreaPriceFormula = b.FanSingleAreaPriceFormula,
    a.FanSingleAreaQtyFormula = b.FanSingleAreaQtyFormula,
    a.UseActivityArea = b.UseActivityArea,
    a.ActivityAreaPriceFormula = b.ActivityAreaPriceFormula,
    a.ActivityAreaQtyFormula = b.ActivityAreaQtyFormula,
    a.UseFixed = b.UseFixed,
    a.UseFixedQty = b.UseFixedQty,
    a.FixedPrice = b.FixedPrice,
    a.UseSingleFixedArea = b.UseSingleFixedArea,
    a.FixedSingleAreaPriceFormula = b.FixedSingleAreaPriceFormula,
    a.FixedSingleAreaQtyFormula = b.FixedSingleAreaQtyFormula,
    a.UseFixedArea = b.UseFixedArea,
    a.FixedAreaPriceFormula = b.FixedAreaPriceFormula,
    a.FixedAreaQtyFormula = b.FixedAreaQtyFormula,
    a.UseMaterialPrice = b.UseMaterialPrice,
    a.MaterialPriceFormula = b.MaterialPriceFormula,
    a.MaterialAreaFormula = b.MaterialAreaFormula,
    a.UseMaterial4Combo = b.UseMaterial4Combo,
    a.TotalAreaName = b.TotalAreaName,
    a.FanQtyName = b.FanQtyName,
    a.SingleFanAreaName = b.SingleFanAreaName,
    a.ActivityAreaName = b.ActivityAreaName,
    a.FixedQtyName = b.FixedQtyName,
    a.SingleFixedAreaName = b.SingleFixedAreaName,
    a.FixedAreaName = b.FixedAreaName
from dbo.WPProgram a,WPProgram b
where a.ProgramID = @ProgramIDNew
and b.ProgramID = @ProgramID

insert dbo.WPProgramSubject(ProgramID" + strWPProgramSubjectFieldStr + @")
select @ProgramIDNew" + strWPProgramSubjectFieldStr + @"
from dbo.WPProgramSubject
where ProgramID = @ProgramID
order by ProgramSubjectID

insert dbo.WPProgramParm(ProgramID, PreParmID, ParmCode, ParmName, DoorParmDBType, ParmSQL, Description)
select @ProgramIDNew, PreParmID, ParmCode, ParmName, DoorParmDBType, ParmSQL, Description
from dbo.WPProgramParm
where ProgramID = @ProgramID
order by ProgramParmID

declare @ProgramFormulaID t_BigID
declare @ProgramFormulaIDNew t_BigID

declare	cur cursor local read_only
for
select 	ProgramFormulaID
from dbo.WPProgramFormula
where ProgramID = @ProgramID
order by ProgramFormulaID
open cur
while 1 = 1
begin
	fetch next from cur
	into @ProgramFormulaID
	if @@fetch_status <> 0
		break
    insert dbo.WPProgramFormula(ProgramID, FormulaCode, FormulaName, DoorParmDBType, FormulaType, FormulaSQL, Description)
    select @ProgramIDNew, FormulaCode, FormulaName, DoorParmDBType, FormulaType, FormulaSQL, Description
    from dbo.WPProgramFormula
    where ProgramID = @ProgramID and ProgramFormulaID = @ProgramFormulaID
	set	@ProgramFormulaIDNew = scope_identity()

    insert dbo.WPProgramFormulaCondition(ProgramFormulaID, ConditionFormula, ValueFormula, Description, DetailIndex)
    select @ProgramFormulaIDNew, ConditionFormula, ValueFormula, Description, DetailIndex
    from dbo.WPProgramFormulaCondition
    where ProgramFormulaID = @ProgramFormulaID
    order by ProgramFormulaConditionID
end
";

            // Inside the batch, formulas are copied one at a time with a cursor because each new
            // formula's identity, taken by scope_identity right after its insert, is needed to
            // point that formula's condition rows at the copy; a single set-based insert would
            // lose the pairing of old and new formula IDs.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras, true);
            // Passes the identity assigned inside the batch back to the caller.
            ProgramIDNew.SetValueWithObject(paras["ProgramIDNew"].Value);
        }

        // 获取计价方案
        public DataTable WPProgram_Get(DALExecuteArgs args, t_BigID ProgramID)
        {
            TSDbParameterCollection paras;
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ProgramID", ProgramID));

            string sql = @"
select  ProgramName, ApproveStatus, ApproveBy, ApproveTime, PostInUse, PostInUseBy, PostInUseTime
from    dbo.WPProgram
where   ProgramID = @ProgramID
";

            // An unknown ProgramID yields an empty table with these seven columns rather than an
            // error; the helper returns an object that is cast to DataTable.
            return (DataTable)DBHelper.ExecuteQuery(args, sql, paras, DBHelper.enQueryTransType.Normal);
        }

        /// <summary>
        /// Sets ApproveStatus to 2 and stamps who approved and when, using the database server's
        /// clock through getdate.
        /// </summary>
        public void WPProgram_Approve(DALExecuteArgs args, t_BigID ProgramID)
        {
            TSDbParameterCollection paras;
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ProgramID", ProgramID));

            string sql = @"
update  dbo.WPProgram
set ApproveStatus = 2,
    ApproveBy = @LoginName,
    ApproveTime = getdate()
where   ProgramID = @ProgramID
";
            // The login comes from the call context, not from a method argument, wrapped in
            // t_nUser like the other typed values.
            paras.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras, true);

        }

        // UnApprove
        public void WPProgram_UnApprove(DALExecuteArgs args, t_BigID ProgramID)
        {
            TSDbParameterCollection paras;
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ProgramID", ProgramID));

            // Puts back 0, an empty ApproveBy and a null ApproveTime, undoing all three columns
            // WPProgram_Approve sets; running it on an unapproved program just writes the same
            // values again.
            string sql = @"
update  dbo.WPProgram
set ApproveStatus = 0,
    ApproveBy = '',
    ApproveTime = null
where   ProgramID = @ProgramID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras, true);
        }

        // Post In Use
        public void WPProgram_PostInUse(DALExecuteArgs args, t_BigID ProgramID)
        {
            TSDbParameterCollection paras;
            string sql;
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ProgramID", ProgramID));

            // Same pattern as WPProgram_Approve on the posting columns: PostInUse becomes 1 with
            // the current login and server time, and approval columns are left as they are.
            sql = @"
update  dbo.WPProgram
set PostInUse = 1,
    PostInUseBy = @LoginName,
    PostInUseTime = getdate()
where   ProgramID = @ProgramID
";
            paras.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras, true);
        }

        // UnPost InUse
        public void WPProgram_UnPostInUse(DALExecuteArgs args, t_BigID ProgramID)
        {
            TSDbParameterCollection paras;
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ProgramID", ProgramID));

            // Reverses WPProgram_PostInUse by setting PostInUse to 0 and clearing both the poster
            // and the time; approval columns are not touched, so posting and approval change
            // independently.
            string sql = @"
update  dbo.WPProgram
set PostInUse = 0,
    PostInUseBy = '',
    PostInUseTime = null
where   ProgramID = @ProgramID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras, true);
        }

        public void WPProgram_MMSNCustomDetail_Insert(DALExecuteArgs args, t_BigID BOMHeaderID, t_Status CustomSNType, t_nDesc SNDescription, t_Qty SNQty)
        {
            TSDbParameterCollection paras;
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));

            // The four values map one to one onto the insert's columns; nothing in this method
            // looks for an existing row with the same values, so repeating the call adds another
            // row.
            string sql = "insert MMSNCustomDetail (BOMHeaderID,CustomSNType,SNDescription,SNQty)" + "\r\n" +
                         "                              values (@BOMHeaderID,@CustomSNType,@SNDescription,@SNQty)";

            paras.Add(new TSDbParameter("CustomSNType", CustomSNType));
            paras.Add(new TSDbParameter("SNDescription", SNDescription));
            paras.Add(new TSDbParameter("SNQty", SNQty));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras, true);

        }

        public void WPProgram_MMSNCustomDetail_Delete(DALExecuteArgs args, t_BigID MMSNCustomDetailID, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection paras;
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("MMSNCustomDetailID", MMSNCustomDetailID));

            // Matches a single row by its own ID; an ID that matches nothing deletes nothing and
            // raises no error.
            string sql = "delete MMSNCustomDetail where MMSNCustomDetailID=@MMSNCustomDetailID";

            paras.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras, true);

        }


        public DataTable WPProgram_MMSNCustomDetail_Get(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection paras;
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));

            // Returns every detail row for the header, or an empty table; the row's own ID column
            // is not selected.
            string sql = "SELECT BOMHeaderID,CustomSNType,SNDescription,SNQty " + "\r\n" +
                         "                              FROM MMSNCustomDetail where BOMHeaderID=@BOMHeaderID";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, paras);
        }

        /// <summary>
        /// 计价方案定义设置指定的计价规则科目
        /// </summary>
        public void WPProgram_UpdateSetting(DALExecuteArgs args
            , t_BigID ProgramID
            , t_Bool UseTotalArea
            , t_Formula TotalAreaPriceFormula
            , t_Formula TotalAreaQtyFormula
            , t_Bool UseActivity
            , t_Bool UseFanQty
            , t_Formula FanPrice
            , t_Bool UseSingleFanArea
            , t_Formula FanSingleAreaPriceFormula
            , t_Formula FanSingleAreaQtyFormula
            , t_Bool UseActivityArea
            , t_Formula ActivityAreaPriceFormula
            , t_Formula ActivityAreaQtyFormula
            , t_Bool UseFixed
            , t_Bool UseFixedQty
            , t_Formula FixedPrice
            , t_Bool UseSingleFixedArea
            , t_Formula FixedSingleAreaPriceFormula
            , t_Formula FixedSingleAreaQtyFormula
            , t_Bool UseFixedArea
            , t_Formula FixedAreaPriceFormula
            , t_Formula FixedAreaQtyFormula
            , t_Bool UseMaterialPrice
            , t_Formula MaterialPriceFormula
            , t_Formula MaterialAreaFormula
            , t_Bool UseMaterial4Combo
            , t_nDesc TotalAreaName
            , t_nDesc FanQtyName
            , t_nDesc SingleFanAreaName
            , t_nDesc ActivityAreaName
            , t_nDesc FixedQtyName
            , t_nDesc SingleFixedAreaName
            , t_nDesc FixedAreaName)
        {
            TSDbParameterCollection paras;
            paras = new TSDbParameterCollection();

            // Overwrites every settings column at once, so callers must pass the current value of
            // any setting they mean to keep. This column list matches the one Copy transfers
            // between programs; a settings column added here and not there would be lost when a
            // program is copied.
            string sql = @"
update  dbo.WPProgram
set UseTotalArea = @UseTotalArea,
    TotalAreaPriceFormula = @TotalAreaPriceFormula,
    TotalAreaQtyFormula = @TotalAreaQtyFormula,
    UseActivity = @UseActivity,
    UseFanQty = @UseFanQty,
    FanPrice = @FanPrice,
    UseSingleFanArea = @UseSingleFanArea,
    FanSingleAreaPriceFormula = @FanSingleAreaPriceFormula,
    FanSingleAreaQtyFormula = @FanSingleAreaQtyFormula,
    UseActivityArea = @UseActivityArea,
    ActivityAreaPriceFormula = @ActivityAreaPriceFormula,
    ActivityAreaQtyFormula = @ActivityAreaQtyFormula,
    UseFixed = @UseFixed,
    UseFixedQty = @UseFixedQty,
    FixedPrice = @FixedPrice,
    UseSingleFixedArea = @UseSingleFixedArea,
    FixedSingleAreaPriceFormula = @FixedSingleAreaPriceFormula,
    FixedSingleAreaQtyFormula = @FixedSingleAreaQtyFormula,
    UseFixedArea = @UseFixedArea,
    FixedAreaPriceFormula = @FixedAreaPriceFormula,
    FixedAreaQtyFormula = @FixedAreaQtyFormula,
    UseMaterialPrice = @UseMaterialPrice,
    MaterialPriceFormula = @MaterialPriceFormula,
    MaterialAreaFormula = @MaterialAreaFormula,
    UseMaterial4Combo = @UseMaterial4Combo,
    TotalAreaName = @TotalAreaName,
    FanQtyName = @FanQtyName,
    SingleFanAreaName = @SingleFanAreaName,
    ActivityAreaName = @ActivityAreaName,
    FixedQtyName = @FixedQtyName,
    SingleFixedAreaName = @SingleFixedAreaName,
    FixedAreaName = @FixedAreaName
where   ProgramID = @ProgramID
";
            // Each @name in the SQL needs a parameter added under exactly that name; one left out
            // would make SQL Server reject the batch as an undeclared variable.
            paras.Add(new TSDbParameter("ProgramID", ProgramID));
            paras.Add(new TSDbParameter("UseTotalArea", UseTotalArea));
            paras.Add(new TSDbParameter("TotalAreaPriceFormula", TotalAreaPriceFormula));
            paras.Add(new TSDbParameter("TotalAreaQtyFormula", TotalAreaQtyFormula));
            paras.Add(new TSDbParameter("UseActivity", UseActivity));
            paras.Add(new TSDbParameter("UseFanQty", UseFanQty));
            paras.Add(new TSDbParameter("FanPrice", FanPrice));
            paras.Add(new TSDbParameter("UseSingleFanArea", UseSingleFanArea));
            paras.Add(new TSDbParameter("FanSingleAreaPriceFormula", FanSingleAreaPriceFormula));
            paras.Add(new TSDbParameter("FanSingleAreaQtyFormula", FanSingleAreaQtyFormula));
            paras.Add(new TSDbParameter("UseActivityArea", UseActivityArea));
            paras.Add(new TSDbParameter("ActivityAreaPriceFormula", ActivityAreaPriceFormula));
            paras.Add(new TSDbParameter("ActivityAreaQtyFormula", ActivityAreaQtyFormula));
            paras.Add(new TSDbParameter("UseFixed", UseFixed));
            paras.Add(new TSDbParameter("UseFixedQty", UseFixedQty));
            paras.Add(new TSDbParameter("FixedPrice", FixedPrice));
            paras.Add(new TSDbParameter("UseSingleFixedArea", UseSingleFixedArea));
            paras.Add(new TSDbParameter("FixedSingleAreaPriceFormula", FixedSingleAreaPriceFormula));
            paras.Add(new TSDbParameter("FixedSingleAreaQtyFormula", FixedSingleAreaQtyFormula));
            paras.Add(new TSDbParameter("UseFixedArea", UseFixedArea));
            paras.Add(new TSDbParameter("FixedAreaPriceFormula", FixedAreaPriceFormula));
            paras.Add(new TSDbParameter("FixedAreaQtyFormula", FixedAreaQtyFormula));
            paras.Add(new TSDbParameter("UseMaterialPrice", UseMaterialPrice));
            paras.Add(new TSDbParameter("MaterialPriceFormula", MaterialPriceFormula));
            paras.Add(new TSDbParameter("MaterialAreaFormula", MaterialAreaFormula));
            paras.Add(new TSDbParameter("UseMaterial4Combo", UseMaterial4Combo));
            paras.Add(new TSDbParameter("TotalAreaName", TotalAreaName));
            paras.Add(new TSDbParameter("FanQtyName", FanQtyName));
            paras.Add(new TSDbParameter("SingleFanAreaName", SingleFanAreaName));
            paras.Add(new TSDbParameter("ActivityAreaName", ActivityAreaName));
            paras.Add(new TSDbParameter("FixedQtyName", FixedQtyName));
            paras.Add(new TSDbParameter("SingleFixedAreaName", SingleFixedAreaName));
            paras.Add(new TSDbParameter("FixedAreaName", FixedAreaName));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras, true);

        }

        /// <summary>
        /// 按物料ID获取计价方案ID
        /// </summary>
        public void WPProgram_GetByItem(DALExecuteArgs args
            , t_BigID ItemNCodeID
            , ref t_BigID ProgramID)
        {
            TSDbParameterCollection paras;
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            // ProgramID is ref and is sent with its incoming value because a select-assignment
            // that matches no rows leaves the variable unchanged: an item with no WPProgramItem
            // row hands back whatever ProgramID the caller passed in. If several rows match, the
            // variable ends with one of their values, with no order given.
            paras.Add(new TSDbParameter("ProgramID", ProgramID, true));

            string sql = @"
select  @ProgramID = ProgramID 
from    dbo.WPProgramItem
where   ItemNCodeID = @ItemNCodeID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, paras, false);
            // The result is read from the output parameter rather than from a result set, so no
            // DataTable is built.
            ProgramID.SetValueWithObject(paras["ProgramID"].Value);
        }

    }
}

/*
 * Stores and reads custom unit program records in dbo.WPUnitProgramCustom: insert, full update,
 * delete, and two reads, one for the three image columns and one for the name, type and fill-in
 * flags. Each method builds a SQL text and a TSDbParameterCollection whose names match the @
 * placeholders, then hands both to DBHelper with the caller's DALExecuteArgs. Insert and update
 * stamp ChangedBy from args.LoginName and ChangeTime from the server clock. The methods share no
 * state; the ID produced by insert is the key the others take.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPUnitProgramCustom : IDALWPUnitProgramCustom
    {
        #region IDALWPUnitProgramCustom 成员

        /// <summary>
        /// Adds one row from the caller's values and hands the generated key back through the ref
        /// ID; the images and the serialized data are stored as t_Image values.
        /// </summary>
        public void WPUnitProgramCustom_Insert(DALExecuteArgs args, ref t_BigID UnitProgramCustomID, 
            t_nDesc UnitProgramCustomName, t_Status UnitProgramCustomType, t_Image UnitProgramCustomImg,
            t_Image UnitProgramCustomThumbImg,t_Image UnitProgramCustomSerialize, 
            t_Status CustomUnitType, t_Bool IsAllowFillInFan, t_Bool IsAllowFillInFix, 
            t_ID ActivityGlassCount, t_ID ActivityGauzeCount, t_ID FixedCount, t_Bool IsUseFixedLength, t_Float FixedLength, 
            t_Bool IsCommon, t_BigID UnitProgramCustomCategoryID)
        {
            // Insert and identity read run as one batch, so scope_identity() returns the ID
            // generated by this insert in the batch's scope, and it is assigned to
            // @UnitProgramCustomID.
            string sql = @"
insert	dbo.WPUnitProgramCustom
(	UnitProgramCustomName, UnitProgramCustomType,
	UnitProgramCustomImg, UnitProgramCustomThumbImg,UnitProgramCustomSerialize,
	CustomUnitType, IsAllowFillInFan, IsAllowFillInFix, ChangedBy, ChangeTime,
    ActivityGlassCount, ActivityGauzeCount, FixedCount, IsUseFixedLength, FixedLength,IsCommon,UnitProgramCustomCategoryID)
values(	@UnitProgramCustomName, @UnitProgramCustomType, 
	@UnitProgramCustomImg, @UnitProgramCustomThumbImg,@UnitProgramCustomSerialize,
	@CustomUnitType, @IsAllowFillInFan, @IsAllowFillInFix, @ChangedBy, getdate(),
             @ActivityGlassCount, @ActivityGauzeCount, @FixedCount, @IsUseFixedLength, @FixedLength,@IsCommon,@UnitProgramCustomCategoryID)

set	@UnitProgramCustomID = scope_identity()
";
            TSDbParameterCollection param = new TSDbParameterCollection();
            // The incoming ID value is not inserted; the SQL only assigns @UnitProgramCustomID,
            // and its value is read back from the collection after execution.
            param.Add(new TSDbParameter("UnitProgramCustomID", UnitProgramCustomID, true));//key 入参
            param.Add(new TSDbParameter("UnitProgramCustomName", UnitProgramCustomName));
            param.Add(new TSDbParameter("UnitProgramCustomType", UnitProgramCustomType));
            param.Add(new TSDbParameter("UnitProgramCustomImg", UnitProgramCustomImg));
            param.Add(new TSDbParameter("UnitProgramCustomThumbImg", UnitProgramCustomThumbImg));
            param.Add(new TSDbParameter("UnitProgramCustomSerialize", UnitProgramCustomSerialize));
            param.Add(new TSDbParameter("CustomUnitType", CustomUnitType));
            param.Add(new TSDbParameter("IsAllowFillInFan", IsAllowFillInFan));
            param.Add(new TSDbParameter("IsAllowFillInFix", IsAllowFillInFix));
            // ChangedBy comes from the login in args, not from a caller argument, so the recorded
            // user cannot be passed in.
            param.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));

            param.Add(new TSDbParameter("ActivityGlassCount", ActivityGlassCount));
            param.Add(new TSDbParameter("ActivityGauzeCount", ActivityGauzeCount));
            param.Add(new TSDbParameter("FixedCount", FixedCount));
            param.Add(new TSDbParameter("IsUseFixedLength", IsUseFixedLength));
            param.Add(new TSDbParameter("FixedLength", FixedLength));
            param.Add(new TSDbParameter("IsCommon", IsCommon));
            param.Add(new TSDbParameter("UnitProgramCustomCategoryID", UnitProgramCustomCategoryID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, param,false);
            // Copies the value read back from the collection into the caller's ref ID, e.g. a new
            // row given identity 42 leaves UnitProgramCustomID holding 42.
            UnitProgramCustomID.SetValueWithObject(param["UnitProgramCustomID"].Value); //key 出参
        }

        public void WPUnitProgramCustom_Update(DALExecuteArgs args, t_BigID UnitProgramCustomID, 
            t_nDesc UnitProgramCustomName, t_Status UnitProgramCustomType, t_Image UnitProgramCustomImg,
            t_Image UnitProgramCustomThumbImg, t_Image UnitProgramCustomSerialize, 
            t_Status CustomUnitType, t_Bool IsAllowFillInFan, t_Bool IsAllowFillInFix, 
            t_ID ActivityGlassCount, t_ID ActivityGauzeCount, t_ID FixedCount, t_Bool IsUseFixedLength, t_Float FixedLength,
             t_Bool IsCommon, t_BigID UnitProgramCustomCategoryID)
        {
            // Every column is overwritten, so a caller changing one field must pass the current
            // values of all others; an ID with no row updates nothing and raises no error.
            string sql = @"
update	dbo.WPUnitProgramCustom
set	UnitProgramCustomName = @UnitProgramCustomName,
	UnitProgramCustomType = @UnitProgramCustomType,
	UnitProgramCustomImg = @UnitProgramCustomImg,
	UnitProgramCustomThumbImg = @UnitProgramCustomThumbImg,
	UnitProgramCustomSerialize=@UnitProgramCustomSerialize,
	CustomUnitType = @CustomUnitType,
	IsAllowFillInFan = @IsAllowFillInFan,
	IsAllowFillInFix = @IsAllowFillInFix,
	ChangedBy = @ChangedBy,
	ChangeTime = getdate(),
    ActivityGlassCount=@ActivityGlassCount,
    ActivityGauzeCount=@ActivityGauzeCount,
    FixedCount=@FixedCount,
    IsUseFixedLength = @IsUseFixedLength,
    FixedLength = @FixedLength,
    IsCommon=@IsCommon,
    UnitProgramCustomCategoryID=@UnitProgramCustomCategoryID
where	UnitProgramCustomID = @UnitProgramCustomID
";
            TSDbParameterCollection param = new TSDbParameterCollection();
            // Unlike insert, the ID is an ordinary input parameter here and only selects the row
            // to update.
            param.Add(new TSDbParameter("UnitProgramCustomID", UnitProgramCustomID));
            param.Add(new TSDbParameter("UnitProgramCustomName", UnitProgramCustomName));
            param.Add(new TSDbParameter("UnitProgramCustomType", UnitProgramCustomType));
            param.Add(new TSDbParameter("UnitProgramCustomImg", UnitProgramCustomImg));
            param.Add(new TSDbParameter("UnitProgramCustomThumbImg", UnitProgramCustomThumbImg));
            param.Add(new TSDbParameter("UnitProgramCustomSerialize", UnitProgramCustomSerialize));
            param.Add(new TSDbParameter("CustomUnitType", CustomUnitType));
            param.Add(new TSDbParameter("IsAllowFillInFan", IsAllowFillInFan));
            param.Add(new TSDbParameter("IsAllowFillInFix", IsAllowFillInFix));
            param.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            param.Add(new TSDbParameter("ActivityGlassCount", ActivityGlassCount));
            param.Add(new TSDbParameter("ActivityGauzeCount", ActivityGauzeCount));
            param.Add(new TSDbParameter("FixedCount", FixedCount));
            param.Add(new TSDbParameter("IsUseFixedLength", IsUseFixedLength));
            param.Add(new TSDbParameter("FixedLength", FixedLength));
            param.Add(new TSDbParameter("IsCommon", IsCommon));
            param.Add(new TSDbParameter("UnitProgramCustomCategoryID", UnitProgramCustomCategoryID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, param, false);
        }

        public void WPUnitProgramCustom_Delete(DALExecuteArgs args, t_BigID UnitProgramCustomID)
        {
            // Removes the record and then the WPFactorySeriesForbidCustomUnit rows pointing at it
            // in one batch; an unknown ID deletes zero rows in both statements without error.
            string sql = @"
delete	dbo.WPUnitProgramCustom
where	UnitProgramCustomID = @UnitProgramCustomID

delete dbo.WPFactorySeriesForbidCustomUnit
where	UnitProgramCustomID = @UnitProgramCustomID


";
            TSDbParameterCollection param = new TSDbParameterCollection();
            param.Add(new TSDbParameter("UnitProgramCustomID", UnitProgramCustomID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, param,false);
        }

        /// <summary>
        /// Fetches the full image, thumbnail and serialized columns by ID, kept apart from
        /// WPUnitProgramCustom_Get, which returns only the scalar fields.
        /// </summary>
        public void WPUnitProgramCustom_GetImg(DALExecuteArgs args, t_BigID UnitProgramCustomID,
            out t_Image UnitProgramCustomImg, out t_Image UnitProgramCustomThumbImg,out t_Image UnitProgramCustomSerialize)
        {
            string sql = @"
select UnitProgramCustomImg,UnitProgramCustomThumbImg,UnitProgramCustomSerialize
from dbo.WPUnitProgramCustom
where	UnitProgramCustomID = @UnitProgramCustomID
";
            TSDbParameterCollection param = new TSDbParameterCollection();
            param.Add(new TSDbParameter("UnitProgramCustomID", UnitProgramCustomID));

            DataTable dt = DBHelper.ExecuteQueryUnCommitted(args, sql, param) as DataTable;

            // The three out values are created before the row check, so a missing ID yields three
            // empty t_Image objects rather than unassigned or null outputs.
            UnitProgramCustomImg = new t_Image();
            UnitProgramCustomThumbImg = new t_Image();
            UnitProgramCustomSerialize = new t_Image();

            // Only the first row is read; any further rows with the same ID are ignored.
            if (dt.Rows.Count > 0)
            {
                UnitProgramCustomImg.SetValueWithObject(dt.Rows[0]["UnitProgramCustomImg"]);
                UnitProgramCustomThumbImg.SetValueWithObject(dt.Rows[0]["UnitProgramCustomThumbImg"]);
                UnitProgramCustomSerialize.SetValueWithObject(dt.Rows[0]["UnitProgramCustomSerialize"]);
            }
        }

        public DataTable WPUnitProgramCustom_Get(DALExecuteArgs args, t_BigID UnitProgramCustomID)
        {
            // Null fill-in flags come back as 0 through isnull, so callers see false instead of
            // DBNull; images, counts and category are not selected here, and images come from
            // WPUnitProgramCustom_GetImg instead.
            string sql = @"
select UnitProgramCustomName,UnitProgramCustomType,CustomUnitType,
		isnull(IsAllowFillInFan,0) as IsAllowFillInFan,isnull(IsAllowFillInFix,0) as IsAllowFillInFix
from dbo.WPUnitProgramCustom
where	UnitProgramCustomID = @UnitProgramCustomID
";
            TSDbParameterCollection param = new TSDbParameterCollection();
            param.Add(new TSDbParameter("UnitProgramCustomID", UnitProgramCustomID));

            // Returns an empty table when the ID has no row; the as cast yields null for any
            // result that is not a DataTable.
            return DBHelper.ExecuteQueryUnCommitted(args, sql, param) as DataTable;
        }
        #endregion
    }
}

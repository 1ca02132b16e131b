/*
 * Writes material-type records to SQL Server through DBHelper using parameterized text commands.
 * Each type has a row in dbo.WPMaterialType, plus per-type rows in dbo.WPFactoryMaterialTypeSeq
 * and dbo.WPFactoryMaterialTypeClass. Every method builds a TSDbParameterCollection whose names
 * match the @-placeholders in its SQL, then runs it with the caller's DALExecuteArgs. Insert is
 * the only method that hands data back, reading the new identity out of its parameter collection.
 * The two Save methods are upserts keyed on MaterialTypeID, so they can be called repeatedly.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPMaterialType : IDALWPMaterialType
    {
        public void WPMaterialType_Insert(DALExecuteArgs args, out t_BigID MaterialTypeID,
            t_nDesc MaterialTypeName,
            t_BigID DoorStructSeriesID,
            t_Image MaterialTypeImage,
            t_Status MaterialColorSettingType,
            t_Status MaterialClassType)
        {
            TSDbParameterCollection colms = null;

            string sql = @"
insert dbo.WPMaterialType(MaterialTypeName, DoorStructSeriesID, MaterialTypeImage, MaterialColorSettingType, MaterialClassType)
values(@MaterialTypeName, @DoorStructSeriesID, @MaterialTypeImage, @MaterialColorSettingType, @MaterialClassType)

set @MaterialTypeID = scope_identity()
";

            MaterialColorSettingType.IsNullToZero();
            // An out parameter must be assigned before it can be read, so it gets a default here
            // before it is wrapped as the @MaterialTypeID parameter.
            MaterialTypeID = default(t_BigID);
            colms = new TSDbParameterCollection();
            colms.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID, true));
            colms.Add(new TSDbParameter("MaterialTypeName", MaterialTypeName));
            colms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            colms.Add(new TSDbParameter("MaterialTypeImage", MaterialTypeImage));
            colms.Add(new TSDbParameter("MaterialColorSettingType", MaterialColorSettingType));
            colms.Add(new TSDbParameter("MaterialClassType", MaterialClassType));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, colms, true);
            // Looks the parameter up by the same name used when it was added, after execution has
            // filled it; renaming one without the other breaks the lookup.
            MaterialTypeID.SetValueWithObject(colms["MaterialTypeID"].Value);
        }

        /// <summary>
        /// Overwrites all four listed columns of the matching row, so callers must pass current
        /// values for fields they do not mean to change. DoorStructSeriesID is not in the SET list,
        /// and no method here changes it after insert.
        /// </summary>
        public void WPMaterialType_Update(DALExecuteArgs args, t_BigID MaterialTypeID,
            t_nDesc MaterialTypeName,
            t_Image MaterialTypeImage,
            t_Status MaterialColorSettingType,
            t_Status MaterialClassType)
        {
            TSDbParameterCollection colms = null;

            string sql = @"
update dbo.WPMaterialType
set MaterialTypeName = @MaterialTypeName,
    MaterialTypeImage =  @MaterialTypeImage,
    MaterialColorSettingType =  @MaterialColorSettingType,
    MaterialClassType =  @MaterialClassType
where MaterialTypeID = @MaterialTypeID
";
            MaterialColorSettingType.IsNullToZero();
            colms = new TSDbParameterCollection();
            colms.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID, true));
            colms.Add(new TSDbParameter("MaterialTypeName", MaterialTypeName));
            colms.Add(new TSDbParameter("MaterialTypeImage", MaterialTypeImage));
            colms.Add(new TSDbParameter("MaterialColorSettingType", MaterialColorSettingType));
            colms.Add(new TSDbParameter("MaterialClassType", MaterialClassType));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, colms, true);
        }

        /// <summary>
        /// Removes matching rows from dbo.WPMaterialType only; an unknown ID deletes nothing.
        /// </summary>
        public void WPMaterialType_Delete(DALExecuteArgs args,
            t_BigID MaterialTypeID)
        {
            TSDbParameterCollection colms = null;

            string sql = @"
delete dbo.WPMaterialType
where MaterialTypeID=@MaterialTypeID
";
            colms = new TSDbParameterCollection();
            colms.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID, true));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, colms, true);
        }

        /// <summary>
        /// Upsert: the first call for an ID inserts a row, and later calls overwrite its
        /// DisplayIndexSeq. For example, saving 3 and then 7 for ID 5 leaves DisplayIndexSeq at 7.
        /// </summary>
        public void WPFactoryMaterialTypeSeq_Save(DALExecuteArgs args,
             t_BigID MaterialTypeID,
             t_ID DisplayIndexSeq)
        {
            TSDbParameterCollection colms = null;

            string sql = @"
if exists(select 1 from dbo.WPFactoryMaterialTypeSeq where MaterialTypeID = @MaterialTypeID)
begin
    update dbo.WPFactoryMaterialTypeSeq
    set DisplayIndexSeq = @DisplayIndexSeq
    where MaterialTypeID = @MaterialTypeID
end
else
begin
    insert dbo.WPFactoryMaterialTypeSeq(MaterialTypeID,DisplayIndexSeq)
    values(@MaterialTypeID,@DisplayIndexSeq)
    
end
";
            colms = new TSDbParameterCollection();
            colms.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));
            colms.Add(new TSDbParameter("DisplayIndexSeq", DisplayIndexSeq));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, colms, true);
        }

        /// <summary>
        /// Same upsert pattern, writing the class value to its own table. This is separate from the
        /// MaterialClassType column that Insert and Update write on dbo.WPMaterialType.
        /// </summary>
        public void WPFactoryMaterialTypeClass_Save(DALExecuteArgs args,
            t_BigID MaterialTypeID,
            t_Status MaterialClassType)
        {
            TSDbParameterCollection colms = null;

            string sql = @"
if exists(select 1 from dbo.WPFactoryMaterialTypeClass where MaterialTypeID = @MaterialTypeID)
begin
    update dbo.WPFactoryMaterialTypeClass
    set MaterialClassType = @MaterialClassType
    where MaterialTypeID = @MaterialTypeID
end
else
begin
    insert dbo.WPFactoryMaterialTypeClass(MaterialTypeID, MaterialClassType)
    values(@MaterialTypeID, @MaterialClassType)
    
end
";
            colms = new TSDbParameterCollection();
            colms.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));
            colms.Add(new TSDbParameter("MaterialClassType", MaterialClassType));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, colms, true);
        }

        /// <summary>
        /// Changes only IsNeedProduce and leaves the columns written by WPMaterialType_Update as
        /// they are.
        /// </summary>
        public void WPMaterialType_UpdateIsNeedProduce(DALExecuteArgs args, t_BigID MaterialTypeID, t_Bool IsNeedProduce)
        {
            TSDbParameterCollection colms = null;

            string sql = @"
update dbo.WPMaterialType
set IsNeedProduce = @IsNeedProduce
where MaterialTypeID = @MaterialTypeID
";
            IsNeedProduce.IsNullToZero();
            colms = new TSDbParameterCollection();
            colms.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));
            colms.Add(new TSDbParameter("IsNeedProduce", IsNeedProduce));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, colms, true);
        }
    }
}

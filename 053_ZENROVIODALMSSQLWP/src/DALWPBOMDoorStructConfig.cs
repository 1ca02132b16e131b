/*
 * Writes rows of dbo.WPBOMDoorStructConfig, each tying a structure type and a category to a door
 * structure series, along with a detail index and an image. Each method builds a
 * TSDbParameterCollection and embeds one T-SQL batch. It runs both through
 * DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. Insert and update check in SQL for
 * another row with the same series, structure type and category; if one exists, they raise an
 * error and return before writing. Delete removes by identity with no such check.
 */
namespace ZENROVIO.DALMSSQLWP
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALWP;
    using CYSAREX.DWPUB.BLL;

    public class DALWPBOMDoorStructConfig : IDALWPBOMDoorStructConfig
    {
        #region IDALWPBOMDoorStructConfig 成员

        /// <summary>
        /// Inserts one configuration row and returns its new identity through
        /// BOMDoorStructConfigID. If the series already has a row with this structure type and
        /// category, the batch raises the error and returns, so no row is inserted and
        /// scope_identity() is never assigned to the output.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void WPBOMDoorStructConfig_Insert(DALExecuteArgs args,
                            out t_BigID BOMDoorStructConfigID,
                            t_ID BOMDoorStructType, 
                            t_BigID DoorStructSeriesID, 
                            t_Status StructCategoryType,
                            t_ID DetailIndex,
                            t_Image BOMDoorStructImage)
        {
            TSDbParameterCollection paramters = null;

            //  确保接口的输出参数 BOMDoorStructConfigID 赋值
            BOMDoorStructConfigID = default(t_BigID);

            paramters = new TSDbParameterCollection();
            paramters.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));
            paramters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            paramters.Add(new TSDbParameter("StructCategoryType", StructCategoryType));
            paramters.Add( new TSDbParameter( "DetailIndex", DetailIndex ) );
            paramters.Add( new TSDbParameter( "BOMDoorStructImage", BOMDoorStructImage ) );

            // This parameter takes the defaulted out value and the extra true flag. The batch sets
            // it with scope_identity(), and its Value is copied back into BOMDoorStructConfigID
            // after execution.
            paramters.Add(new TSDbParameter("BOMDoorStructConfigID", BOMDoorStructConfigID, true));

            // The duplicate check and the insert share one batch, so scope_identity() returns the
            // identity of this insert. For example, if the new row gets 42, @BOMDoorStructConfigID
            // becomes 42.
            string strSQLCommand = @"
if exists ( select 1 from dbo.WPBOMDoorStructConfig 
            where   DoorStructSeriesID = @DoorStructSeriesID and
                    BOMDoorStructType = @BOMDoorStructType  and
                    StructCategoryType = @StructCategoryType)
begin
    raiserror( 80001, 11, 1, 60004,'同一所属分类的结构描述不能重复！' )
return
end

insert dbo.WPBOMDoorStructConfig(BOMDoorStructType, DoorStructSeriesID, StructCategoryType,
    DetailIndex, BOMDoorStructImage)
values(@BOMDoorStructType, @DoorStructSeriesID, @StructCategoryType, 
    @DetailIndex, @BOMDoorStructImage)

set @BOMDoorStructConfigID = scope_identity()
";

            //  执行SQL的更新命令
            DBHelper.ExecuteNonQuery( args, CommandType.Text, strSQLCommand, paramters, true );

            //  为BOMDoorStructConfigID赋值。
            BOMDoorStructConfigID.SetValueWithObject( ( (TSDbParameter)paramters[ "BOMDoorStructConfigID" ] ).Value );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public void WPBOMDoorStructConfig_Update(DALExecuteArgs args, t_BigID BOMDoorStructConfigID, t_ID BOMDoorStructType, t_BigID DoorStructSeriesID, t_Status StructCategoryType,t_ID DetailIndex,t_Image BOMDoorStructImage)
        {
            TSDbParameterCollection paramters = null;

            paramters = new TSDbParameterCollection();
            paramters.Add(new TSDbParameter("BOMDoorStructConfigID", BOMDoorStructConfigID));
            paramters.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));
            paramters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            paramters.Add(new TSDbParameter("StructCategoryType", StructCategoryType));
            paramters.Add( new TSDbParameter( "DetailIndex", DetailIndex ) );
            paramters.Add( new TSDbParameter( "BOMDoorStructImage", BOMDoorStructImage ) );

            string strSQLCommand = @"
if exists ( select 1 from dbo.WPBOMDoorStructConfig 
            where   DoorStructSeriesID = @DoorStructSeriesID and
                    BOMDoorStructType = @BOMDoorStructType   and
                    StructCategoryType = @StructCategoryType and
                    BOMDoorStructConfigID <> @BOMDoorStructConfigID)
begin
    raiserror( 80001, 11, 1, 60004,'同一所属分类的结构描述不能重复！' )
return
end

update  dbo.WPBOMDoorStructConfig
set     BOMDoorStructType = @BOMDoorStructType,
        DoorStructSeriesID = @DoorStructSeriesID,
        StructCategoryType = @StructCategoryType,
        DetailIndex = @DetailIndex,
        BOMDoorStructImage = @BOMDoorStructImage
where   BOMDoorStructConfigID = @BOMDoorStructConfigID
";

            //  执行SQL的更新命令
            DBHelper.ExecuteNonQuery( args, CommandType.Text, strSQLCommand, paramters, true );
        }

        /// <summary>
        /// Deletes by identity only and checks no dependent rows. An identity that matches no row
        /// removes nothing and raises no error.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void WPBOMDoorStructConfig_Delete(DALExecuteArgs args, t_BigID BOMDoorStructConfigID)
        {
            TSDbParameterCollection paramters = null;
            paramters = new TSDbParameterCollection();
            paramters.Add(new TSDbParameter("BOMDoorStructConfigID", BOMDoorStructConfigID));

            string strSQLCommand = @"
delete  dbo.WPBOMDoorStructConfig
where   BOMDoorStructConfigID = @BOMDoorStructConfigID
";

            //  执行SQL的更新命令
            DBHelper.ExecuteNonQuery( args, CommandType.Text, strSQLCommand, paramters, true );
        }

        #endregion
    }
}

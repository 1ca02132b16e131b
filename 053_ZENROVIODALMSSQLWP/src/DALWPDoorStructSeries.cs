/*
 * Maintains rows of dbo.WPDoorStructSeries: it creates a series from a name, renames it, replaces
 * its image or its WPWindowHeaderVersion, and deletes it. Every method builds named parameters and
 * embeds one T-SQL batch. It runs them through DBHelper.ExecuteNonQuery with the caller's
 * DALExecuteArgs and false as the last argument. Insert hands back the new identity through an out
 * parameter that is read after execution. Delete first checks five tables that reference the
 * series, including dbo.WPBOMDoorStructConfig, and refuses while any of them still holds rows for
 * it.
 */
namespace ZENROVIO.DALMSSQLWP
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALWP;
    using CYSAREX.DWPUB.BLL;

    public class DALWPDoorStructSeries : IDALWPDoorStructSeries
    {
        #region IDALWPDoorStructSeries 成员

        /// <summary>
        /// Writes only DoorStructSeriesName. SeriesImage and WPWindowHeaderVersion are not set
        /// here; the separate update methods below set them later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPDoorStructSeries_Insert(DALExecuteArgs args, out t_BigID DoorStructSeriesID, t_nDesc DoorStructSeriesName)
        {
            TSDbParameterCollection paramters = null;

            //  确保接口的输出参数 DoorStructSeriesID 赋值
            DoorStructSeriesID = default(t_BigID);

            paramters = new TSDbParameterCollection();
            paramters.Add(new TSDbParameter("DoorStructSeriesName", DoorStructSeriesName));

            // The out value has to be assigned above before it can be passed here, because C# does
            // not allow reading an unassigned out parameter. The batch's scope_identity()
            // assignment fills this parameter, and its Value is copied back into
            // DoorStructSeriesID after execution.
            paramters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID, true));

            string strSQLCommand = @"
insert dbo.WPDoorStructSeries(DoorStructSeriesName)
values(@DoorStructSeriesName)

set @DoorStructSeriesID = scope_identity()
";

            //  执行SQL的更新命令
            DBHelper.ExecuteNonQuery( args, CommandType.Text, strSQLCommand, paramters, false );

            //  为DoorStructSeriesID赋值。
            DoorStructSeriesID.SetValueWithObject( ( (TSDbParameter)paramters[ "DoorStructSeriesID" ] ).Value );
        }

        /// <summary>
        /// Changes only the name. An identity that matches no row changes nothing and raises no
        /// error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPDoorStructSeries_Update(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_nDesc DoorStructSeriesName)
        {
            TSDbParameterCollection paramters = null;

            paramters = new TSDbParameterCollection();
            paramters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            paramters.Add(new TSDbParameter("DoorStructSeriesName", DoorStructSeriesName));

            string strSQLCommand = @"
update  dbo.WPDoorStructSeries
set     DoorStructSeriesName = @DoorStructSeriesName
where   DoorStructSeriesID = @DoorStructSeriesID
";

            //  执行SQL的更新命令
            DBHelper.ExecuteNonQuery( args, CommandType.Text, strSQLCommand, paramters, false );
        }

        /// <summary>
        /// The checks run in a fixed order. Each one that finds a referencing row raises its own
        /// message and returns, so only the first blocking table is reported and the delete never
        /// runs. For example, a series with both WPUnitFormula rows and WPBOMDoorStructConfig rows
        /// reports the WPUnitFormula message. A series that passes all five checks is deleted, and
        /// an unknown identity deletes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPDoorStructSeries_Delete(DALExecuteArgs args, t_BigID DoorStructSeriesID)
        {
            TSDbParameterCollection paramters = null;
            paramters = new TSDbParameterCollection();
            paramters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));

            string strSQLCommand = @"
if exists (select 1 from dbo.WPDoorStructSeriesRefUnit where DoorStructSeriesID = @DoorStructSeriesID)
begin
    raiserror( 80001, 11, 1, 60004,'单元已设置，不能删除！' )
    return
end

if exists (select 1 from dbo.WPUnitFormula where DoorStructSeriesID = @DoorStructSeriesID)
begin
    raiserror( 80001, 11, 1, 60004,'单元公式已设置，不能删除！' )
    return
end

if exists (select 1 from dbo.WPConstParm where DoorStructSeriesID = @DoorStructSeriesID)
begin
    raiserror( 80001, 11, 1, 60004,'型材参数已设置，不能删除！' )
    return
end

if exists (select 1 from dbo.WPBOMDoorStructConfig where DoorStructSeriesID = @DoorStructSeriesID)
begin
    raiserror( 80001, 11, 1, 60004,'结构描述分类已设置，不能删除！' )
    return
end

if exists (select 1 from dbo.WPDoorStructSeriesLevel where DoorStructSeriesID = @DoorStructSeriesID)
begin
    raiserror( 80001, 11, 1, 60004,'窗型图库已存在下级分类，不能删除！' )
    return
end

delete  dbo.WPDoorStructSeries
where   DoorStructSeriesID = @DoorStructSeriesID
";

            //  执行SQL的更新命令
            DBHelper.ExecuteNonQuery( args, CommandType.Text, strSQLCommand, paramters, false );
        }

        /// <summary>
        /// Replaces only SeriesImage and leaves the name and version untouched, so the image is
        /// saved apart from WPDoorStructSeries_Update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPDoorStructSeries_UpdateSeriesImage(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_Image SeriesImage)
        {
            TSDbParameterCollection paramters = null;

            paramters = new TSDbParameterCollection();
            paramters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            paramters.Add( new TSDbParameter( "SeriesImage", SeriesImage ) );

            string strSQLCommand = @"
update dbo.WPDoorStructSeries
set SeriesImage = @SeriesImage
where DoorStructSeriesID = @DoorStructSeriesID
";

            //  执行SQL的更新命令
            DBHelper.ExecuteNonQuery( args, CommandType.Text, strSQLCommand, paramters, false );

        }


        /// <summary>
        /// Writes only WPWindowHeaderVersion for the given series. The value is stored as passed,
        /// with no comparison against the version already in the row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateWPDoorStructVersion(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID WPWindowHeaderVersion)
        {
            TSDbParameterCollection paramters = null;
            paramters = new TSDbParameterCollection();
            paramters.Add( new TSDbParameter( "WPWindowHeaderVersion", WPWindowHeaderVersion ) );
            paramters.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));

            string strSQLCommand = @"
update dbo.WPDoorStructSeries
set WPWindowHeaderVersion = @WPWindowHeaderVersion
where DoorStructSeriesID = @DoorStructSeriesID
";
            //  执行SQL的更新命令
            DBHelper.ExecuteNonQuery( args, CommandType.Text, strSQLCommand, paramters, false );
       
        }

        #endregion
    }
}

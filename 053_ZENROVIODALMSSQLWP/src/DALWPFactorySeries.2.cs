#define CODE
#define File
#if File
#region 命名空间
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
#endregion
namespace ZENROVIO.DALMSSQLWP
{
    public partial class DALWPFactorySeries : IDALWPFactorySeries
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPFactorySeriesConstraint_Save(DALExecuteArgs args, t_BigID FactorySeriesID,
             t_Bool CheckedDoor, t_Bool CheckedDoorArea, t_Float DoorAreaMin, t_Float DoorAreaMax,
             t_Bool CheckedDoorHeight, t_Float DoorHeightMin, t_Float DoorHeightMax,
             t_Bool CheckedDoorWidth, t_Float DoorWidthMin, t_Float DoorWidthMax,

             t_Bool CheckedGlassFan, t_Bool CheckedGlassFanArea, t_Float GlassFanAreaMin, t_Float GlassFanAreaMax,
             t_Bool CheckedGlassFanHeight, t_Float GlassFanHeightMin, t_Float GlassFanHeightMax,
             t_Bool CheckedGlassFanWidth, t_Float GlassFanWidthMin, t_Float GlassFanWidthMax,

             t_Bool CheckedScreeFan, t_Bool CheckedScreeFanArea, t_Float ScreeFanAreaMin, t_Float ScreeFanAreaMax,
             t_Bool CheckedScreeFanHeight, t_Float ScreeFanHeightMin, t_Float ScreeFanHeightMax,
             t_Bool CheckedScreeFanWidth, t_Float ScreeFanWidthMin, t_Float ScreeFanWidthMax,

             t_Bool CheckedFixed, t_Bool CheckedFixedArea, t_Float FixedAreaMin, t_Float FixedAreaMax,
             t_Bool CheckedFixedHeight, t_Float FixedHeightMin, t_Float FixedHeightMax,
             t_Bool CheckedFixedWidth, t_Float FixedWidthMin, t_Float FixedWidthMax,t_Bool CheckedLockToFanWidth,
             t_Float LockToFanWidthMin, t_Float LockToFanWidthMax)
        {
            string cmdText = @"
if  exists  
(select 1 from dbo.WPFactorySeriesConstraint where FactorySeriesID = @FactorySeriesID)
begin
    update dbo.WPFactorySeriesConstraint
    set 
        CheckedDoor = @CheckedDoor,
        CheckedDoorArea = @CheckedDoorArea,
        DoorAreaMin = @DoorAreaMin,
        DoorAreaMax = @DoorAreaMax,
        CheckedDoorHeight = @CheckedDoorHeight,
        DoorHeightMin = @DoorHeightMin,
        DoorHeightMax = @DoorHeightMax,
        CheckedDoorWidth = @CheckedDoorWidth,
        DoorWidthMin = @DoorWidthMin,
        DoorWidthMax = @DoorWidthMax,
        CheckedLockToFanWidth = @CheckedLockToFanWidth,
        LockToFanWidthMin = @LockToFanWidthMin,
        LockToFanWidthMax = @LockToFanWidthMax,

        CheckedGlassFan = @CheckedGlassFan,
        CheckedGlassFanArea = @CheckedGlassFanArea,
        GlassFanAreaMin = @GlassFanAreaMin,
        GlassFanAreaMax = @GlassFanAreaMax,
        CheckedGlassFanHeight = @CheckedGlassFanHeight,
        GlassFanHeightMin = @GlassFanHeightMin,
        GlassFanHeightMax = @GlassFanHeightMax,
        CheckedGlassFanWidth = @CheckedGlassFanWidth,
        GlassFanWidthMin = @GlassFanWidthMin,
        GlassFanWidthMax = @GlassFanWidthMax,

        CheckedScreeFan = @CheckedScreeFan,
        CheckedScreeFanArea = @CheckedScreeFanArea,
        ScreeFanAreaMin = @ScreeFanAreaMin,
        ScreeFanAreaMax = @ScreeFanAreaMax,
        CheckedScreeFanHeight = @CheckedScreeFanHeight,
        ScreeFanHeightMin = @ScreeFanHeightMin,
        ScreeFanHeightMax = @ScreeFanHeightMax,
        CheckedScreeFanWidth = @CheckedScreeFanWidth,
        ScreeFanWidthMin = @ScreeFanWidthMin,
        ScreeFanWidthMax = @ScreeFanWidthMax,

        CheckedFixed = @CheckedFixed,
        CheckedFixedArea = @CheckedFixedArea,
        FixedAreaMin = @FixedAreaMin,
        FixedAreaMax = @FixedAreaMax,
        CheckedFixedHeight = @CheckedFixedHeight,
        FixedHeightMin = @FixedHeightMin,
        FixedHeightMax = @FixedHeightMax,
        CheckedFixedWidth = @CheckedFixedWidth,
        FixedWidthMin = @FixedWidthMin,
        FixedWidthMax = @FixedWidthMax
    where FactorySeriesID = @FactorySeriesID
end
else
begin
    insert dbo.WPFactorySeriesConstraint(
        FactorySeriesID,
        CheckedDoor, 
        CheckedDoorArea,DoorAreaMin, DoorAreaMax, 
        CheckedDoorHeight,DoorHeightMin, DoorHeightMax, 
        CheckedDoorWidth, DoorWidthMin,DoorWidthMax,
        CheckedGlassFan,
        CheckedGlassFanArea,GlassFanAreaMin,GlassFanAreaMax,
        CheckedGlassFanHeight,GlassFanHeightMin,GlassFanHeightMax,
        CheckedGlassFanWidth,GlassFanWidthMin,GlassFanWidthMax,
        CheckedScreeFan,
        CheckedScreeFanArea,ScreeFanAreaMin,ScreeFanAreaMax,
        CheckedScreeFanHeight,ScreeFanHeightMin,ScreeFanHeightMax,
        CheckedScreeFanWidth,ScreeFanWidthMin,ScreeFanWidthMax,
        CheckedFixed, 
        CheckedFixedArea, FixedAreaMin,FixedAreaMax,
        CheckedFixedHeight,FixedHeightMin,FixedHeightMax,
        CheckedFixedWidth,FixedWidthMin,FixedWidthMax,CheckedLockToFanWidth,
        LockToFanWidthMin,LockToFanWidthMax)
    values(
        @FactorySeriesID,
        @CheckedDoor, 
        @CheckedDoorArea,@DoorAreaMin, @DoorAreaMax, 
        @CheckedDoorHeight,@DoorHeightMin, @DoorHeightMax, 
        @CheckedDoorWidth, @DoorWidthMin,@DoorWidthMax,
        @CheckedGlassFan,
        @CheckedGlassFanArea,@GlassFanAreaMin,@GlassFanAreaMax,
        @CheckedGlassFanHeight,@GlassFanHeightMin,@GlassFanHeightMax,
        @CheckedGlassFanWidth,@GlassFanWidthMin,@GlassFanWidthMax,
        @CheckedScreeFan,
        @CheckedScreeFanArea,@ScreeFanAreaMin,@ScreeFanAreaMax,
        @CheckedScreeFanHeight,@ScreeFanHeightMin,@ScreeFanHeightMax,
        @CheckedScreeFanWidth,@ScreeFanWidthMin,@ScreeFanWidthMax,
        @CheckedFixed, 
        @CheckedFixedArea, @FixedAreaMin,@FixedAreaMax,
        @CheckedFixedHeight,@FixedHeightMin,@FixedHeightMax,
        @CheckedFixedWidth,@FixedWidthMin,@FixedWidthMax,
        @CheckedLockToFanWidth,@LockToFanWidthMin,@LockToFanWidthMax)
end
";
            TSDbParameterCollection argList = null;
            if (true) 
            {
                argList = new TSDbParameterCollection();
            }
            argList.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            argList.Add(new TSDbParameter("CheckedDoor", CheckedDoor));
            argList.Add(new TSDbParameter("CheckedDoorArea", CheckedDoorArea));
            argList.Add(new TSDbParameter("DoorAreaMin", DoorAreaMin));
            argList.Add(new TSDbParameter("DoorAreaMax", DoorAreaMax));
            argList.Add(new TSDbParameter("CheckedDoorHeight", CheckedDoorHeight));
            argList.Add(new TSDbParameter("DoorHeightMin", DoorHeightMin));
            argList.Add(new TSDbParameter("DoorHeightMax", DoorHeightMax));
            argList.Add(new TSDbParameter("CheckedDoorWidth", CheckedDoorWidth));
            argList.Add(new TSDbParameter("DoorWidthMin", DoorWidthMin));
            argList.Add(new TSDbParameter("DoorWidthMax", DoorWidthMax));

            argList.Add(new TSDbParameter("CheckedLockToFanWidth", CheckedLockToFanWidth));
            argList.Add(new TSDbParameter("LockToFanWidthMin", LockToFanWidthMin));
            argList.Add(new TSDbParameter("LockToFanWidthMax", LockToFanWidthMax));

            argList.Add(new TSDbParameter("CheckedGlassFan", CheckedGlassFan));
            argList.Add(new TSDbParameter("CheckedGlassFanArea", CheckedGlassFanArea));
            argList.Add(new TSDbParameter("GlassFanAreaMin", GlassFanAreaMin));
            argList.Add(new TSDbParameter("GlassFanAreaMax", GlassFanAreaMax));
            argList.Add(new TSDbParameter("CheckedGlassFanHeight", CheckedGlassFanHeight));
            argList.Add(new TSDbParameter("GlassFanHeightMin", GlassFanHeightMin));
            argList.Add(new TSDbParameter("GlassFanHeightMax", GlassFanHeightMax));
            argList.Add(new TSDbParameter("CheckedGlassFanWidth", CheckedGlassFanWidth));
            argList.Add(new TSDbParameter("GlassFanWidthMin", GlassFanWidthMin));
            argList.Add(new TSDbParameter("GlassFanWidthMax", GlassFanWidthMax));

            argList.Add(new TSDbParameter("CheckedScreeFan", CheckedScreeFan));
            argList.Add(new TSDbParameter("CheckedScreeFanArea", CheckedScreeFanArea));
            argList.Add(new TSDbParameter("ScreeFanAreaMin", ScreeFanAreaMin));
            argList.Add(new TSDbParameter("ScreeFanAreaMax", ScreeFanAreaMax));
            argList.Add(new TSDbParameter("CheckedScreeFanHeight", CheckedScreeFanHeight));
            argList.Add(new TSDbParameter("ScreeFanHeightMin", ScreeFanHeightMin));
            argList.Add(new TSDbParameter("ScreeFanHeightMax", ScreeFanHeightMax));
            argList.Add(new TSDbParameter("CheckedScreeFanWidth", CheckedScreeFanWidth));
            argList.Add(new TSDbParameter("ScreeFanWidthMin", ScreeFanWidthMin));
            argList.Add(new TSDbParameter("ScreeFanWidthMax", ScreeFanWidthMax));


            argList.Add(new TSDbParameter("CheckedFixed", CheckedFixed));
            argList.Add(new TSDbParameter("CheckedFixedArea", CheckedFixedArea));
            argList.Add(new TSDbParameter("FixedAreaMin", FixedAreaMin));
            argList.Add(new TSDbParameter("FixedAreaMax", FixedAreaMax));
            argList.Add(new TSDbParameter("CheckedFixedHeight", CheckedFixedHeight));
            argList.Add(new TSDbParameter("FixedHeightMin", FixedHeightMin));
            argList.Add(new TSDbParameter("FixedHeightMax", FixedHeightMax));
            argList.Add(new TSDbParameter("CheckedFixedWidth", CheckedFixedWidth));
            argList.Add(new TSDbParameter("FixedWidthMin", FixedWidthMin));
            argList.Add(new TSDbParameter("FixedWidthMax", FixedWidthMax));

            ExecuteNonQuery(args, CommandType.Text, cmdText, argList, true);
            
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPFactorySeriesData_Save(DALExecuteArgs args, t_BigID FactorySeriesID, t_nText FactorySeriesData, t_BigID DoorStructSeriesID)
        {
            string cmdText = @"
if  exists  
(select 1 from dbo.WPFactorySeriesData where FactorySeriesID = @FactorySeriesID)
begin
    update dbo.WPFactorySeriesData
    set 
        FactorySeriesData = @FactorySeriesData,
        DoorStructSeriesID = @DoorStructSeriesID 
    where FactorySeriesID = @FactorySeriesID
end
else
begin
    insert dbo.WPFactorySeriesData(
        FactorySeriesID,
        FactorySeriesData, 
        DoorStructSeriesID 
)
    values(
        @FactorySeriesID,
        @FactorySeriesData, 
        @DoorStructSeriesID
)
end
";
            TSDbParameterCollection argList = null;
            if (true) 
            {
                argList = new TSDbParameterCollection();
            }
            argList.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            argList.Add(new TSDbParameter("FactorySeriesData", FactorySeriesData));
            argList.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            ExecuteNonQuery(args, CommandType.Text, cmdText, argList, true);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPFactorySeries_Insert(DALExecuteArgs args, out t_BigID FactorySeriesID, t_nDesc FactorySeriesName,
          t_BigID DoorStructSeriesID, t_Status MaterialSeriesType, t_Status PullDoorType, t_Status PushTrackType)
        {
            FactorySeriesID = default(t_BigID);
            string cmdText = @"
insert dbo.WPFactorySeries(FactorySeriesName, DoorStructSeriesID, MaterialSeriesType, PullDoorType, PushTrackType,UpdateTime)
values(@FactorySeriesName, @DoorStructSeriesID, @MaterialSeriesType, @PullDoorType, @PushTrackType, getdate())

set @FactorySeriesID = scope_identity()
";
            TSDbParameterCollection argList = null;
            if (true) 
            {
                argList = new TSDbParameterCollection();
            }
            argList.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName));
            argList.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            argList.Add(new TSDbParameter("MaterialSeriesType", MaterialSeriesType));
            argList.Add(new TSDbParameter("PullDoorType", PullDoorType));
            argList.Add(new TSDbParameter("PushTrackType", PushTrackType));
            argList.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID, ParameterDirection.Output));

            ExecuteNonQuery(args, CommandType.Text, cmdText, argList, true);
            FactorySeriesID.SetValueWithObject(((TSDbParameter)(argList["FactorySeriesID"])).Value);

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPFactorySeries_Update(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc FactorySeriesName,
            t_BigID DoorStructSeriesID, t_Status MaterialSeriesType, t_Status PullDoorType, t_Status PushTrackType)
        {
            string cmdText = @"
update  dbo.WPFactorySeries
set     FactorySeriesName = @FactorySeriesName,
        --DoorStructSeriesID = @DoorStructSeriesID,
        MaterialSeriesType = @MaterialSeriesType,
        PullDoorType = @PullDoorType,
        PushTrackType = @PushTrackType,
        UpdateTime=getDate()
where   FactorySeriesID = @FactorySeriesID
";
            TSDbParameterCollection argList = null;
            if (true) 
            {
                argList = new TSDbParameterCollection();
            }
            argList.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            argList.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName));
            argList.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            argList.Add(new TSDbParameter("MaterialSeriesType", MaterialSeriesType));
            argList.Add(new TSDbParameter("PullDoorType", PullDoorType));
            argList.Add(new TSDbParameter("PushTrackType", PushTrackType));
            ExecuteNonQuery(args, CommandType.Text, cmdText, argList, true);

        }
    }
}
#endif

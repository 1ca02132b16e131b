/*
 * Reads and writes the configuration of a factory series in SQL Server. Each public method fills a
 * TSDbParameterCollection with named values and writes a SQL text whose @-placeholders use those
 * names. It then passes both to TSDbExecute.ExecuteSQL along with the caller's DALExecuteArgs.
 * Updates write columns of dbo.WPFactorySeries, two save methods upsert by checking for an
 * existing row first, and the query methods return the result cast to DataTable. The
 * forbidden-unit save is the one place where text is spliced into the SQL, and it does so only
 * after ToSafeIDList has reduced the input to parsed integers.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

[module: SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Scope = "type", Target = "ZENROVIO.DALMSSQLWP.DALWPFactorySeries")]
[module: SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Scope = "type", Target = "ZENROVIO.DALMSSQLWP.DALWPFactorySeries")]

namespace ZENROVIO.DALMSSQLWP
{
    public partial class DALWPFactorySeries : IDALWPFactorySeries
    {
        /// <summary>
        /// 系列更新配置信息第一部分
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateSettingPart1(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status FixedPressType, t_Status ActivityPressType, t_Status ScreenPressType, t_Status FixedConvertType, t_Status ActivityConvertType, t_Status FanGlassConnectType, t_Status FanScreenConnectType, t_Bool IsPullContainScreen, t_Bool IsPushContainScreen)
        {
            // Every name added below must match a placeholder in the statement, because the values
            // reach the SQL only by name.
            TSDbParameterCollection pcollInput = new TSDbParameterCollection();
            // Sets nine setting columns for the row with this FactorySeriesID and leaves
            // UpdateTime unchanged. If no row has that ID, the statement changes nothing and no
            // error comes back here.
            string strSQL = @"
update  dbo.WPFactorySeries
set FixedPressType = @FixedPressType,
    ActivityPressType = @ActivityPressType,
    ScreenPressType = @ScreenPressType,
    FixedConvertType = @FixedConvertType,
    ActivityConvertType = @ActivityConvertType,
    FanGlassConnectType = @FanGlassConnectType,
    FanScreenConnectType = @FanScreenConnectType,
    IsPullContainScreen = @IsPullContainScreen,
    IsPushContainScreen = @IsPushContainScreen
where   FactorySeriesID = @FactorySeriesID
";

            pcollInput.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            pcollInput.Add(new TSDbParameter("FixedPressType", FixedPressType));
            pcollInput.Add(new TSDbParameter("ActivityPressType", ActivityPressType));
            pcollInput.Add(new TSDbParameter("ScreenPressType", ScreenPressType));
            pcollInput.Add(new TSDbParameter("FixedConvertType", FixedConvertType));
            pcollInput.Add(new TSDbParameter("ActivityConvertType", ActivityConvertType));
            pcollInput.Add(new TSDbParameter("FanGlassConnectType", FanGlassConnectType));
            pcollInput.Add(new TSDbParameter("FanScreenConnectType", FanScreenConnectType));
            pcollInput.Add(new TSDbParameter("IsPullContainScreen", IsPullContainScreen));
            pcollInput.Add(new TSDbParameter("IsPushContainScreen", IsPushContainScreen));

            // Nothing is returned to the caller, so a missing series row cannot be detected from
            // this method.
            TSDbExecute.ExecuteSQL(args, CommandType.Text, strSQL, pcollInput, true);
        }

        /// <summary>
        /// 系列更新配置信息第二部分
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateSettingPart2(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status PlatePressType, t_Status FixedPressType, t_Status ActivityPressType, t_Status ScreenPressType, t_Status LockMarkType, t_Status FixedConvertType, t_Status ActivityConvertType, t_Bool IsPullContainScreen, t_Status PushGrooveUpConnectType, t_Status PushGrooveDownConnectType, t_Status TrackConnectType, t_Bool IsPushContainScreen, t_Bool IsFixedPressDouble, t_Bool IsDrawCleanerValue, t_Status FanGlassConnectType, t_Status FanScreenConnectType,
            t_BigID DefaultGlassNCodeID, t_Status DefaultGlassInstallType, t_Status WPDoubleGlassType, t_Status DrawViewType, t_Bool IsContainLayer,
            t_Status InDoorText, t_Status OutDoorText, t_Status PhotonucleationSizeCompute, t_Status DisplayGroupGauge,
            t_Status AgainstCalConvert, t_Status ArcFrameMoveStileLimitType, t_Status ArcFrameStileValueType)
        {
            // Every parameter that appears in the statement gets a matching Add below, keyed by
            // the same name.
            TSDbParameterCollection pcollInput = new TSDbParameterCollection();
            // Besides the setting columns, this statement stamps UpdateTime with the database
            // server's clock through getDate(), not the client's.
            string strSQL = @"
update  dbo.WPFactorySeries
set    PlatePressType = @PlatePressType,
       FixedPressType = @FixedPressType,
       ActivityPressType = @ActivityPressType,
       ScreenPressType = @ScreenPressType,
       LockMarkType = @LockMarkType,
       FixedConvertType = @FixedConvertType,
       ActivityConvertType = @ActivityConvertType,
       IsFixedPressDouble = @IsFixedPressDouble,
       IsDrawCleanerValue = @IsDrawCleanerValue,
       FanGlassConnectType = @FanGlassConnectType,
       FanScreenConnectType = @FanScreenConnectType,
       DefaultGlassNCodeID = @DefaultGlassNCodeID,
       DefaultGlassInstallType = @DefaultGlassInstallType,
       WPDoubleGlassType = @WPDoubleGlassType,
       DrawViewType = @DrawViewType,
       IsContainLayer = @IsContainLayer,
       InDoorText = @InDoorText,
       OutDoorText = @OutDoorText,
       PhotonucleationSizeCompute = @PhotonucleationSizeCompute,
       DisplayGroupGauge = @DisplayGroupGauge,
       AgainstCalConvert = @AgainstCalConvert,
       ArcFrameMoveStileLimitType = @ArcFrameMoveStileLimitType,
       ArcFrameStileValueType = @ArcFrameStileValueType,
       UpdateTime=getDate()
where   FactorySeriesID = @FactorySeriesID
";
            // The collection holds one entry per placeholder, including FactorySeriesID for the
            // where clause.
            pcollInput.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            pcollInput.Add(new TSDbParameter("PlatePressType", PlatePressType));
            pcollInput.Add(new TSDbParameter("FixedPressType", FixedPressType));
            pcollInput.Add(new TSDbParameter("ActivityPressType", ActivityPressType));
            pcollInput.Add(new TSDbParameter("ScreenPressType", ScreenPressType));
            pcollInput.Add(new TSDbParameter("LockMarkType", LockMarkType));
            pcollInput.Add(new TSDbParameter("FixedConvertType", FixedConvertType));
            pcollInput.Add(new TSDbParameter("ActivityConvertType", ActivityConvertType));
            pcollInput.Add(new TSDbParameter("IsFixedPressDouble", IsFixedPressDouble));
            pcollInput.Add(new TSDbParameter("IsDrawCleanerValue", IsDrawCleanerValue));
            pcollInput.Add(new TSDbParameter("FanGlassConnectType", FanGlassConnectType));
            pcollInput.Add(new TSDbParameter("FanScreenConnectType", FanScreenConnectType));
            pcollInput.Add(new TSDbParameter("DefaultGlassNCodeID", DefaultGlassNCodeID));
            pcollInput.Add(new TSDbParameter("DefaultGlassInstallType", DefaultGlassInstallType));
            pcollInput.Add(new TSDbParameter("WPDoubleGlassType", WPDoubleGlassType));
            pcollInput.Add(new TSDbParameter("DrawViewType", DrawViewType));
            pcollInput.Add(new TSDbParameter("IsContainLayer", IsContainLayer));
            pcollInput.Add(new TSDbParameter("InDoorText", InDoorText));
            pcollInput.Add(new TSDbParameter("OutDoorText", OutDoorText));
            pcollInput.Add(new TSDbParameter("PhotonucleationSizeCompute", PhotonucleationSizeCompute));
            pcollInput.Add(new TSDbParameter("DisplayGroupGauge", DisplayGroupGauge));
            pcollInput.Add(new TSDbParameter("AgainstCalConvert", AgainstCalConvert));
            pcollInput.Add(new TSDbParameter("ArcFrameMoveStileLimitType", ArcFrameMoveStileLimitType));
            pcollInput.Add(new TSDbParameter("ArcFrameStileValueType", ArcFrameStileValueType));
 
            // As in Part1, success does not prove that a row was matched.
            TSDbExecute.ExecuteSQL(args, CommandType.Text, strSQL, pcollInput, true);
        }

        /// <summary>
        /// 修改下压式默认推拉门的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_PushDefaultSetting(DALExecuteArgs args, t_BigID FactorySeriesID, t_Bool IsFixedPressDouble,t_Bool IsPushContainScreen)
        {
            TSDbParameterCollection pcollInput = new TSDbParameterCollection();
            // Only these two flags change; the other setting columns of the series row keep their
            // values.
            string strSQL = @"
update  dbo.WPFactorySeries
set     IsFixedPressDouble = @IsFixedPressDouble,
		IsPushContainScreen = @IsPushContainScreen
where   FactorySeriesID = @FactorySeriesID
";
            pcollInput.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            pcollInput.Add(new TSDbParameter("IsFixedPressDouble", IsFixedPressDouble));
            pcollInput.Add(new TSDbParameter("IsPushContainScreen", IsPushContainScreen));
            TSDbExecute.ExecuteSQL(args, CommandType.Text, strSQL, pcollInput, true);
        }
        /// <summary>
        /// 系列下压图片管理（保存或修改）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesPushImage_Update(DALExecuteArgs args, t_BigID FactorySeriesID, 
            t_Status PushDoorType, t_Image FactoryPushImage, t_Bool IsVisible)
        {
            TSDbParameterCollection pcollInput = new TSDbParameterCollection();
            // Upserts one image row keyed by the pair (FactorySeriesID, PushDoorType). If a row
            // with that pair exists, its image and visibility are replaced; otherwise a new row is
            // inserted. So a series holds at most one image per push door type as long as all
            // writes go through here.
            string strSQL = @"
declare @FactoryPushImageID t_BigID
if exists (select 1 from dbo.WPFactorySeriesPushImage 
where FactorySeriesID = @FactorySeriesID and PushDoorType=@PushDoorType)
begin
    update dbo.WPFactorySeriesPushImage
    set
        FactoryPushImage=@FactoryPushImage,
        IsVisible=@IsVisible
    where FactorySeriesID=@FactorySeriesID and PushDoorType=@PushDoorType
end
else
begin
insert dbo.WPFactorySeriesPushImage(FactorySeriesID,PushDoorType,FactoryPushImage,IsVisible)
values(@FactorySeriesID,@PushDoorType,@FactoryPushImage,@IsVisible)
end
";
            pcollInput.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            pcollInput.Add(new TSDbParameter("PushDoorType", PushDoorType));
            // The image value goes in as a parameter, so binary content is never turned into SQL
            // text.
            pcollInput.Add(new TSDbParameter("FactoryPushImage", FactoryPushImage));
            pcollInput.Add(new TSDbParameter("IsVisible", IsVisible));
           
            TSDbExecute.ExecuteSQL(args, CommandType.Text, strSQL, pcollInput, true);
        }
        /// <summary>
        /// 系列配置信息（查询）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable WPFactorySeries_Get(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection pcollInput = null;
            // select * returns every column, so the DataTable's column set follows the table's
            // schema. It has zero rows when the ID is unknown.
            string strSQL = @"
select *
from dbo.WPFactorySeries m
where FactorySeriesID = @FactorySeriesID
";
            pcollInput = new TSDbParameterCollection();
            // The ID parameter is added only when the value is not null.
            if (FactorySeriesID.IsNotNull) 
                pcollInput.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            
            // The untyped result of this ExecuteSQL overload is cast to DataTable.
            return (DataTable)TSDbExecute.ExecuteSQL(args, strSQL, pcollInput);
        }
        /// <summary>
        /// 系列日程判配置 保存
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesUnitConfig_Save(DALExecuteArgs args, ref t_BigID FactorySeriesUnitConfigID,
            t_BigID FactorySeriesID, t_BigID UnitProgramID, t_nCode UnitConnectCode,t_nDesc UnitConnectDesc)
        {
            TSDbParameterCollection pcollInput = new TSDbParameterCollection();
            // Upserts keyed by (FactorySeriesID, UnitProgramID); UnitConnectCode is not part of
            // the match because that condition is commented out. An existing pair has its code and
            // description overwritten. A new pair is inserted, and its identity is captured with
            // scope_identity(), which ignores identities produced by triggers.
            string strSQL = @"
if  exists  (select 1 from dbo.WPFactorySeriesUnitConfig
             where FactorySeriesID = @FactorySeriesID and UnitProgramID = @UnitProgramID
             --and UnitConnectCode = @UnitConnectCode
            )
begin
    update dbo.WPFactorySeriesUnitConfig
    set UnitConnectCode = @UnitConnectCode,
        UnitConnectDesc = @UnitConnectDesc
    where FactorySeriesID = @FactorySeriesID and UnitProgramID = @UnitProgramID 
end
else
begin
    insert dbo.WPFactorySeriesUnitConfig(FactorySeriesID, UnitProgramID, UnitConnectCode,UnitConnectDesc)--, UnitConnectType
    values(@FactorySeriesID, @UnitProgramID, @UnitConnectCode,@UnitConnectDesc)--, @UnitConnectType
    set @FactorySeriesUnitConfigID = scope_identity()
end
";
            pcollInput.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            pcollInput.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            pcollInput.Add(new TSDbParameter("UnitConnectCode", UnitConnectCode));
            pcollInput.Add(new TSDbParameter("UnitConnectDesc", UnitConnectDesc));
            // The extra true argument goes with the value being read back after execution at the
            // next steps. Only the insert branch of the SQL assigns this parameter.
            pcollInput.Add(new TSDbParameter("FactorySeriesUnitConfigID", FactorySeriesUnitConfigID, true));
               
            TSDbExecute.ExecuteSQL(args, CommandType.Text, strSQL, pcollInput, true);
            // Copies the parameter's value after execution back into the ref argument. After an
            // insert it holds the new row's identity; the update branch does not assign it.
            FactorySeriesUnitConfigID.SetValueWithObject(pcollInput["FactorySeriesUnitConfigID"].Value);
        
        }

        /// <summary>
        /// 系列日程盘配置（查询）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable WPFactorySeriesUnitConfig_Get(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection pcollInput = null;
            // Returns one row per entry of dbo.WPUnitProgramDefaultConnect whose UnitProgramID
            // exists in dbo.WPUnitProgram, because the inner join drops the others. The series'
            // own code or description wins unless it is null or empty. For example, with a default
            // code 'A' and a series code '' the result is 'A', and with a series code 'B' it is
            // 'B'. FactorySeriesUnitConfigID is null when the series has no row of its own for
            // that program.
            string strSQL = @"
select  t.UnitProgramDefaultConnectID, t.UnitProgramID,
	    (case when isnull(c.UnitConnectCode,'') = '' then t.UnitConnectCode else c.UnitConnectCode end) 
        as UnitConnectCode, 
        (case when isnull(c.UnitConnectDesc,'') = '' then t.UnitConnectDesc else c.UnitConnectDesc end) 
        as UnitConnectDesc, 
        c.FactorySeriesUnitConfigID,p.WPUnitType
from    dbo.WPUnitProgramDefaultConnect t
    left outer join dbo.WPFactorySeriesUnitConfig c on
		c.UnitProgramID = t.UnitProgramID and c.FactorySeriesID = @FactorySeriesID
    inner join dbo.WPUnitProgram p on
        p.UnitProgramID = t.UnitProgramID
";
            pcollInput = new TSDbParameterCollection();
            // Only a non-null ID is added.
            if (FactorySeriesID.IsNotNull)
                pcollInput.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            return (DataTable)TSDbExecute.ExecuteSQL(args, strSQL, pcollInput);
        }

        /// <summary>
        /// 日程盘连接方式缺省值（查询）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable WPUnitProgramDefaultConnect_Get(DALExecuteArgs args)
        {
            TSDbParameterCollection pcollInput = null;
            // Reads every default row without a filter, so the collection below stays empty.
            string strSQL = @"
select  UnitProgramDefaultConnectID, UnitProgramID, UnitConnectCode
from    dbo.WPUnitProgramDefaultConnect
";
            pcollInput = new TSDbParameterCollection();
           
            return (DataTable)TSDbExecute.ExecuteSQL(args, strSQL, pcollInput);
        }

        /// <summary>
        /// 系列禁用日程判配置（保存）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesForbidUnit_Save(DALExecuteArgs args, t_BigID FactorySeriesID, string strForbidUnitProgramIDStr)
        {
            TSDbParameterCollection pcollInput = null;
            // The caller's comma list is never spliced in directly; only the normalized list from
            // ToSafeIDList reaches the SQL text.
            string strIDList = ToSafeIDList(strForbidUnitProgramIDStr);
            // An empty list would produce the invalid SQL "in ()". Instead, a subquery that
            // returns no rows is used. With it, the delete removes every forbidden row of the
            // series and the insert adds nothing.
            if (strIDList.Length == 0)
                strIDList = "select UnitProgramID from dbo.WPUnitProgram where 1 = 0";
            // Makes the forbidden set equal the given list in three steps. First it deletes rows
            // not in the list, then it records the ones already present in #ForbidUnit, then it
            // inserts the rest, restricted to IDs that exist in dbo.WPUnitProgram. Example: the
            // stored set is {1,2} and the input is "2,3". Row 1 is deleted, #ForbidUnit holds 2,
            // and 3 is inserted if program 3 exists, which leaves {2,3}.
            string strSQL = string.Format(@"
delete from dbo.WPFactorySeriesForbidUnit
where FactorySeriesID = @FactorySeriesID and UnitProgramID not in ({0})

select UnitProgramID into #ForbidUnit
from dbo.WPFactorySeriesForbidUnit
where FactorySeriesID = @FactorySeriesID and UnitProgramID in ({0})

insert into dbo.WPFactorySeriesForbidUnit(FactorySeriesID,UnitProgramID)
select @FactorySeriesID, UnitProgramID
from dbo.WPUnitProgram 
where UnitProgramID in ({0}) and 
	UnitProgramID not in (select UnitProgramID from #ForbidUnit)
", strIDList);
            pcollInput = new TSDbParameterCollection();
            // Only a non-null ID is added.
            if (FactorySeriesID.IsNotNull)
                pcollInput.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            TSDbExecute.ExecuteSQL(args, CommandType.Text, strSQL, pcollInput, true);
        }

        /// <summary>
        /// 将逗号分隔的ID串规范为只含数字ID的列表
        /// </summary>
        private static string ToSafeIDList(string strIDs)
        {
            // Builds the output from parsed long values only, so the result holds nothing but
            // numbers and commas.
            StringBuilder sbIDs = new StringBuilder();
            // Null or empty input yields an empty string, which the caller replaces with a
            // subquery that returns no rows.
            if (!string.IsNullOrEmpty(strIDs))
            {
                foreach (string strPart in strIDs.Split(','))
                {
                    long lID;
                    // Each part is trimmed of whitespace and then of single quotes before parsing.
                    // For example, " '12' " gives 12. Parts that do not parse, such as "abc" or an
                    // empty part between two commas, are skipped, so "1,,x,3" becomes "1,3".
                    if (long.TryParse(strPart.Trim().Trim('\''), out lID))
                    {
                        // A comma is written only before the second and later IDs, so the list
                        // never starts or ends with one.
                        if (sbIDs.Length > 0)
                            sbIDs.Append(',');
                        // The parsed number is appended, not the input text, so quotes, spaces or
                        // other characters around it are dropped.
                        sbIDs.Append(lID);
                    }
                }
            }
            // Returns an empty string when no part parsed, which the caller checks through Length.
            return sbIDs.ToString();
        }
    }
}

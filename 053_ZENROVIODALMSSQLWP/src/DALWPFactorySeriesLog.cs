/*
 * Writes one change-history row to dbo.WPFactorySeriesLog for a factory series. It records the
 * caller's name, content, sync flag and prior version, together with the series' current version,
 * which it reads from dbo.WPFactorySeries in the same batch.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using TSEnum = CYSAREX.DWPUB.Contants.TSEnum;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 工厂产品系列修改历史
    /// </summary>
    public class DALWPFactorySeriesLog : ZENROVIO.IDALWP.IDALWPFactorySeriesLog
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="FactorySeriesName">工厂产品系列名</param>
        /// <param name="FactorySeriesID">工厂产品系列ID</param>
        /// <param name="LogContent">变更内容</param>
        /// <param name="IsNeedUpdateDoorInfo">自动同步</param>
        /// <param name="LastVersion">之前的版本</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertLog(DALExecuteArgs args, t_nDesc FactorySeriesName, t_BigID FactorySeriesID, t_BigDesc LogContent, t_Bool IsNeedUpdateDoorInfo, t_BigID LastVersion)
        {
            TSDbParameterCollection db_p = new TSDbParameterCollection();
            db_p.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            db_p.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName));
            // LogTime comes from the application's local clock rather than the database server's,
            // and LogUser comes from the caller's login in args.
            db_p.Add(new TSDbParameter("LogTime", new t_DTSmall(DateTime.Now)));
            db_p.Add(new TSDbParameter("LogUser", new t_nUser(args.LoginName)));
            db_p.Add(new TSDbParameter("LogContent", LogContent));
            db_p.Add(new TSDbParameter("IsNeedUpdateDoorInfo", IsNeedUpdateDoorInfo));
            db_p.Add(new TSDbParameter("LastVersion", LastVersion));
            
            // ForwordVersion is the series' FactorySeriesVersion at the moment of logging, while
            // LastVersion comes from the caller. If no series row has this ID, the variable stays
            // null and the insert is still attempted with a null ForwordVersion.
            string dbTextCommand = @"
declare @ForwordVersion t_BigID
select @ForwordVersion = FactorySeriesVersion
from dbo.WPFactorySeries
where FactorySeriesID = @FactorySeriesID

insert	dbo.WPFactorySeriesLog
(	FactorySeriesID, FactorySeriesName, LogContent, IsNeedUpdateDoorInfo, ForwordVersion, LastVersion, LogUser, LogTime )
values(	@FactorySeriesID, @FactorySeriesName, @LogContent, @IsNeedUpdateDoorInfo, @ForwordVersion, @LastVersion, @LogUser, @LogTime )

";
            
            DBHelper.ExecuteNonQuery(args, CommandType.Text, dbTextCommand, db_p, false);
        }
        
    }
}

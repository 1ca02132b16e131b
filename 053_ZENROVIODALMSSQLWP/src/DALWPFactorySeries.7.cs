/*
 * Builds T-SQL text with named parameters for factory-series rows and their linked unit-program
 * tables, and runs it through DBWorkByMSSQL using the caller's DALExecuteArgs. Comma-separated ID
 * strings pass through the private BuildIDList helper before being formatted into IN clauses,
 * while single values travel as parameters. Scalar lookups assign a SQL variable bound to a
 * flagged parameter, then copy that parameter's value back into a ref argument. The invoice-detail
 * lookup reads the item's StuffStyle first, then either hands off to the plain invoice-detail
 * lookup or scans that detail's WPDoor rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using ZENROVIO.DBWork;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 基础成品系列
    /// </summary>
    public partial class DALWPFactorySeries : IDALWPFactorySeries
    {
        /// <summary>
        /// 保存成品特色特供机型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesSpecialUnit_Save(DALExecuteArgs args,
            t_BigID FactorySeriesID, string strSpecialUnitProgramIDStr)
        {
            TSDbParameterCollection tsdbPar;
            string strSql;

            // The three statements make the table match the list. Rows for this series that are
            // not listed are deleted. Listed rows already present are kept in #SpecialUnit. Only
            // the remaining listed IDs that exist in WPUnitProgram are inserted, so saving the
            // same list twice inserts nothing the second time.
            strSql = @"
delete from dbo.WPFactorySeriesSpecialUnit
where FactorySeriesID = @FactorySeriesID and UnitProgramID not in ({0})

select UnitProgramID into #SpecialUnit
from dbo.WPFactorySeriesSpecialUnit
where FactorySeriesID = @FactorySeriesID and UnitProgramID in ({0})

insert into dbo.WPFactorySeriesSpecialUnit(FactorySeriesID,UnitProgramID)
select @FactorySeriesID, UnitProgramID
from dbo.WPUnitProgram 
where UnitProgramID in ({0}) and 
	UnitProgramID not in (select UnitProgramID from #SpecialUnit)
";
            // Parts that are not numbers are dropped, so "12, '34',x" becomes "12,34".
            string strIDList = BuildIDList(strSpecialUnitProgramIDStr);
            // When the cleaned list is empty, the subquery yields no rows and "in ()" is avoided.
            // "not in" is then true for every row, so all of this series' rows are deleted, and
            // "in" matches nothing, so nothing is inserted.
            strSql = string.Format(strSql, strIDList.Length > 0 ? strIDList : "select null where 1=0");

            tsdbPar = new TSDbParameterCollection();
            tsdbPar.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            DBWorkByMSSQL.ExecuteNonQuery(args, CommandType.Text, strSql, tsdbPar);
        }

        /// <summary>
        /// 更新：成品系列产品生成时是否使用公式计算。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateIsUseProduceSetting(DALExecuteArgs args,
            t_BigID SessionID, t_BigID FactorySeriesID, t_Bool IsUseProduceSetting,
            t_Float ProduceTrackTwoDiff, t_Float ProduceTrackThreeDiff)
        {
            TSDbParameterCollection tsdbPar;
            string strSql;

            tsdbPar = new TSDbParameterCollection();
            tsdbPar.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            tsdbPar.Add(new TSDbParameter("IsUseProduceSetting", IsUseProduceSetting));
            tsdbPar.Add(new TSDbParameter("ProduceTrackTwoDiff", ProduceTrackTwoDiff));
            tsdbPar.Add(new TSDbParameter("ProduceTrackThreeDiff", ProduceTrackThreeDiff));

            // All three columns change in one statement. If no series has this FactorySeriesID, no
            // row is updated and this SQL raises nothing.
            strSql = @"
update  dbo.WPFactorySeries
set IsUseProduceSetting = @IsUseProduceSetting,
    ProduceTrackTwoDiff = @ProduceTrackTwoDiff,
    ProduceTrackThreeDiff = @ProduceTrackThreeDiff
where   FactorySeriesID = @FactorySeriesID
";
            DBWorkByMSSQL.ExecuteNonQuery(args, CommandType.Text, strSql, tsdbPar, false);

        }

        /// <summary>
        /// 获取：项目销售单明细成品是否使用公式计算。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_IsUseProduceSetting(DALExecuteArgs args,
            t_BigID SessionID, t_BigID InvoiceDetailID, ref t_Bool IsUseProduceSetting)
        {
            TSDbParameterCollection tsdbPar;
            string strSql;

            tsdbPar = new TSDbParameterCollection();
            tsdbPar.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // The extra true flag binds this parameter so the value assigned inside the SQL can be
            // read back after the call.
            tsdbPar.Add(new TSDbParameter("IsUseProduceSetting", IsUseProduceSetting, true));

            // The inner join needs a matching item, while the left join lets an item without a
            // series produce NULL instead of dropping the row.
            strSql = @"
select  @IsUseProduceSetting = f.IsUseProduceSetting
from    dbo.SMInvoiceDetail sd
    inner join dbo.MMItemBase m
        on sd.ItemNCodeID = m.NCodeItemID
    left join dbo.WPFactorySeries f
        on m.WPFactorySeriesID = f.FactorySeriesID
where   sd.InvoiceDetailID = @InvoiceDetailID
";
            DBWorkByMSSQL.ExecuteTable(args, strSql, tsdbPar);

            // Copies the value the query assigned into the caller's ref argument; this must follow
            // the query because the parameter is only filled by running it.
            IsUseProduceSetting.SetValueWithObject(((TSDbParameter)tsdbPar.FindByName("IsUseProduceSetting")).Value);
        }

        /// <summary>
        /// 获取：基础成品系列是否使用公式计算。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_GetInvoiceDetailIsUseProduceSetting(DALExecuteArgs args,
            t_BigID SessionID, t_BigID InvoiceDetailID, ref t_Bool IsUseProduceSetting)
        {
            TSDbParameterCollection tsdbPar;
            // StuffStyle starts at its default and is bound the same way as the other output
            // values, so the first query can return the item's StuffStyle.
            t_Status StuffStyle = default(t_Status);
            string strSql;
            DataTable dt;
            int add;

            tsdbPar = new TSDbParameterCollection();
            tsdbPar.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            tsdbPar.Add(new TSDbParameter("StuffStyle", StuffStyle, true));

            strSql = @"
select  @StuffStyle = StuffStyle
from    dbo.SMInvoiceDetail sd
inner join dbo.MMItemBase m
   on sd.ItemNCodeID = m.NCodeItemID
where   sd.InvoiceDetailID = @InvoiceDetailID
";
            DBWorkByMSSQL.ExecuteTable(args, strSql, tsdbPar);
            StuffStyle.SetValueWithObject(((TSDbParameter)tsdbPar.FindByName("StuffStyle")).Value);

            // Only a StuffStyle of 17 goes on to the door rows below. Any other value gets its
            // answer from WPFactorySeries_IsUseProduceSetting, using the same args and ref
            // argument.
            if (StuffStyle.Value != 17)
            {
                WPFactorySeries_IsUseProduceSetting(args, SessionID,
                    InvoiceDetailID, ref IsUseProduceSetting);
                return;
            }

            // This second query reuses tsdbPar, which still holds the StuffStyle parameter next to
            // InvoiceDetailID.
            strSql = @"
select f.IsUseProduceSetting
from dbo.SMInvoiceDetailWPDoor sd
left join dbo.MMItemBase m 
	on sd.ItemNCodeID = m.NCodeItemID
left join dbo.WPFactorySeries f
	on m.WPFactorySeriesID = f.FactorySeriesID
where InvoiceDetailID = @InvoiceDetailID
";
            dt = (DataTable)DBWorkByMSSQL.ExecuteTable(args, strSql, tsdbPar);
            // Each row either returns true at once or sets false and goes on, so the result is
            // true if any door row's series has the value 1. For rows holding NULL, 0 and 1, the
            // result becomes false, stays false, then becomes true and the method returns. With no
            // rows, the ref argument is left as passed in.
            foreach (DataRow row in dt.Rows)
            {
                if (row["IsUseProduceSetting"] == System.DBNull.Value
                    || null == row["IsUseProduceSetting"])
                {
                    IsUseProduceSetting = new t_Bool(false);
                    continue;
                }
                add = 0;
                // Text that does not parse as an integer leaves add at 0, so that row counts as
                // false.
                int.TryParse(row["IsUseProduceSetting"].ToString(), out add);
                if (add == 1)
                {
                    IsUseProduceSetting = new t_Bool(true);
                    return;
                }
                IsUseProduceSetting = new t_Bool(false);
            }
        }

        /// <summary>
        /// 获取项目销售单成品的WPDoor明细
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSMInvoiceDetailWPDoor(DALExecuteArgs args, t_BigID lInvoiceDetailID)
        {
            TSDbParameterCollection tsdbPar;
            string strSql;

            tsdbPar = new TSDbParameterCollection();
            tsdbPar.Add(new TSDbParameter("InvoiceDetailID", lInvoiceDetailID));
            // Only door rows whose WPDoorName starts with "T" are returned, and only these five
            // columns.
            strSql = @"
select  s.InvoiceDetailWPDoorID,s.InvoiceDetailID,s.WPDoorName,s.FactorySeriesMaterialID,s.CornerInstallType
from    dbo.SMInvoiceDetailWPDoor s
where (s.WPDoorName like 'T%') and  s.InvoiceDetailID = @InvoiceDetailID
";

            return (System.Data.DataTable)DBWorkByMSSQL.ExecuteTable(args,
                strSql, tsdbPar);
        }

        /// <summary>
        /// 更新：成品系列产品生成时是否使用公式计算。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateIsUseProduceConnectSetting(DALExecuteArgs args,
            t_BigID SessionID, t_BigID FactorySeriesID, t_Bool IsUseProduceConnectSetting)
        {
            TSDbParameterCollection tsdbPar;
            string strSql;

            tsdbPar = new TSDbParameterCollection();
            tsdbPar.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            tsdbPar.Add(new TSDbParameter("IsUseProduceConnectSetting", IsUseProduceConnectSetting));

            // Same pattern as the produce-setting update, but it changes just the connect flag for
            // one series.
            strSql = @"
update  dbo.WPFactorySeries
set IsUseProduceConnectSetting = @IsUseProduceConnectSetting
where   FactorySeriesID = @FactorySeriesID
";
            DBWorkByMSSQL.ExecuteNonQuery(args, CommandType.Text,
                strSql, tsdbPar, false);
        }

        /// <summary>
        /// 更新：成品系列产品生成时是否锁定公式计算。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateIsUseProduceLockSetting(DALExecuteArgs args,
            t_BigID SessionID, t_BigID FactorySeriesID, t_Bool IsUseProduceLockSetting)
        {
            TSDbParameterCollection tsdbPar;
            string strSql;

            strSql = @"
update  dbo.WPFactorySeries
set IsUseProduceLockSetting = @IsUseProduceLockSetting
where   FactorySeriesID = @FactorySeriesID
";
            // Building the parameters after the SQL text is fine, because the text refers to them
            // only by name.
            tsdbPar = new TSDbParameterCollection();
            tsdbPar.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            tsdbPar.Add(new TSDbParameter("IsUseProduceLockSetting", IsUseProduceLockSetting));

            DBWorkByMSSQL.ExecuteNonQuery(args, CommandType.Text,
                strSql, tsdbPar, false);
        }

        /// <summary>
        /// 新增：成品系列禁用的机型。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesForbidUnit_Insert(DALExecuteArgs args,
            t_BigID FactorySeriesID, t_BigID UnitProgramID)
        {
            TSDbParameterCollection tsdbPar;
            string strSql;

            // No existence check is made here, so what a repeated pair does depends on the table's
            // keys and constraints.
            strSql = @"
insert dbo.WPFactorySeriesForbidUnit(FactorySeriesID, UnitProgramID) values(@FactorySeriesID, @UnitProgramID) 
";

            tsdbPar = new TSDbParameterCollection();
            tsdbPar.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            tsdbPar.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            DBWorkByMSSQL.ExecuteNonQuery(args, CommandType.Text, strSql, tsdbPar, false);
        }

        /// <summary>
        /// 删除：成品系列禁用的机型。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesForbidUnit_Delete(DALExecuteArgs args,
            t_BigID FactorySeriesID, t_BigID UnitProgramID)
        {
            TSDbParameterCollection tsdbPar;
            string strSql;

            tsdbPar = new TSDbParameterCollection();
            // string.Format with no arguments returns the text as written, since it contains no
            // braces.
            strSql = string.Format(@"
delete from dbo.WPFactorySeriesForbidUnit 
where FactorySeriesID = @FactorySeriesID and UnitProgramID = @UnitProgramID");

            tsdbPar.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            tsdbPar.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            DBWorkByMSSQL.ExecuteNonQuery(args, CommandType.Text, strSql, tsdbPar, false);
        }

        /// <summary>
        /// 更新：成品系列五金是否配五金包。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateFittingUse(
            DALExecuteArgs args, t_nDesc FactorySeriesIDs, t_Bool IsUseFittingPackage)
        {
            TSDbParameterCollection tsdbPar;
            string strSql;

            tsdbPar = new TSDbParameterCollection();
            // BuildIDList keeps only numeric parts, so "3,abc, 5" updates series 3 and 5 in one
            // statement.
            strSql = string.Format(@"
update  dbo.WPFactorySeries
set IsUseFittingPackage = @IsUseFittingPackage
where  FactorySeriesID in ( {0} )
", BuildIDList(Convert.ToString(FactorySeriesIDs.Value)));
            tsdbPar.Add(new TSDbParameter("FactorySeriesID", FactorySeriesIDs));
            tsdbPar.Add(new TSDbParameter("IsUseFittingPackage", IsUseFittingPackage));

            DBWorkByMSSQL.ExecuteNonQuery(args, CommandType.Text, strSql, tsdbPar, false);

        }

        /// <summary>
        /// 更新：成品五金组件是否使用。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateFittingBomUse(
            DALExecuteArgs args, t_nDesc FactorySeriesIDs, t_Bool IsUseFittingPackageLimit)
        {
            TSDbParameterCollection tsdbPar;
            string strSql;

            tsdbPar = new TSDbParameterCollection();
            // The same ID handling as the fitting-package update applies, but here the limit flag
            // is set across the listed series.
            strSql = string.Format(@"
update  dbo.WPFactorySeries
set IsUseFittingPackageLimit = @IsUseFittingPackageLimit
where  FactorySeriesID in ( {0} )
", BuildIDList(Convert.ToString(FactorySeriesIDs.Value)));
            tsdbPar.Add(new TSDbParameter("FactorySeriesID", FactorySeriesIDs));
            tsdbPar.Add(new TSDbParameter("IsUseFittingPackageLimit", IsUseFittingPackageLimit));

            DBWorkByMSSQL.ExecuteNonQuery(args, CommandType.Text, strSql, tsdbPar, false);

        }

        #region 停用使用

        /// <summary>
        /// 停用：成品系列。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_Forbid(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection tsdbPar = null;
            string strSql;

            tsdbPar = new TSDbParameterCollection();
            tsdbPar.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // Forbidden is checked first. If it is already non-zero, error 80000 is raised and the
            // script returns before updating, so a second forbid of the same series fails. If no
            // row matches, @Forbidden stays NULL, the <>0 test is not true, and the update touches
            // no rows.
            strSql = @"
declare	@Forbidden		t_Bool

select	@Forbidden  = Forbidden
from	dbo.WPFactorySeries
where	FactorySeriesID = @FactorySeriesID 

if	@Forbidden <>0
begin
	-- 该项已禁用。
	raiserror( 80000, 11, 1, 63252 ) with seterror
	return
end

update	dbo.WPFactorySeries
set	Forbidden = 1,
    ForbiddenBy=@LoginName,
    ForbiddenTime=getdate()
where	FactorySeriesID = @FactorySeriesID
";
            // The login is taken from args.ExtraParameter. A value that is not a string makes this
            // cast throw InvalidCastException before any SQL runs.
            tsdbPar.Add(new TSDbParameter("LoginName", new t_nUser((string)args.ExtraParameter)));
            DBWorkByMSSQL.ExecuteNonQuery(args, CommandType.Text, strSql, tsdbPar);
        }
        #endregion

        /// <summary>
        /// 将逗号分隔的ID串整理为只含数字ID的列表。
        /// </summary>
        private static string BuildIDList(string strIDs)
        {
            // Splits on commas, trims spaces and single quotes from each part, and keeps the parts
            // that parse as long. Each kept part is written back through ToString, so "'007'"
            // becomes "7". Duplicates are kept, and values outside the long range are dropped.
            List<string> ids = new List<string>();
            long id;

            // A null or empty input skips the loop and returns "", which the special-unit save
            // checks for by length.
            if (!string.IsNullOrEmpty(strIDs))
            {
                foreach (string part in strIDs.Split(','))
                {
                    if (long.TryParse(part.Trim().Trim('\'').Trim(), out id))
                        ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids.ToArray());
        }
    }
}

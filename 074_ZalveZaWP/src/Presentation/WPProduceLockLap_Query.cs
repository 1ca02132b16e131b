/*
 * Loads the lock configuration and the lock-lap detail rows for a lock-lap screen. As in the hinge
 * setting query, OnPerformQuery shows an error and fills nothing when no data source is selected
 * in the main form. Otherwise it replaces two adapter keys with DataViews. Both lookups take their
 * filter values from this class's properties or from the main form, not from the arguments passed
 * in.
 */
using System.Data;
using System.Windows.Forms;

using ZalveZa.Presentation;
using CYSAREX.Com.Base;
using CYSAREX.Data.Base;
using CYSAREX.Data.QueryDataProxy;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZENROVIO.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.WP.TSEnum;

namespace ZalveZa.WP.Presentation
{
    public class WPProduceLockLap_Query : PresentationQuery
    {
        public long FactorySeriesLockConfigID { get; set; }
        public enProduceOffsetType ProduceOffsetType { get; set; }
        public enHingeProduceLocation ProduceLocation { get; set; }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            if (this.FormManagement.myEvent.fMainForm.cbDataSources.SelectedIndex < 0)
            {
                TSMessageBox.ShowTopDW(this, SelectDbPromptStr.TextSelectDbPrompt, MsgBoxType.Error);
            }
            else
            {
                // The FactorySeriesLockConfigID key is read as input and then overwritten with the
                // view, so afterwards it holds data rather than an ID.
                e.AdapterObj["FactorySeriesLockConfigID"] = GetFactorySeriesLockConfig(e.AdapterObj["FactorySeriesLockConfigID"]);
                e.AdapterObj["ProduceDatasID"] = GetProduceLockLapDatas(e.AdapterObj["ProduceDatasID"], e.AdapterObj["ProduceDatasID2"]);
            }
        }

        /// <summary>
        /// Filters by the FactorySeriesLockConfigID property and skips deleted rows, so the view
        /// holds the matching configuration or is empty.
        /// </summary>
        protected DataView GetFactorySeriesLockConfig(object obj)
        {
            string strSql = @"SELECT * FROM dbo.FactorySeriesLockConfig WITH(NOLOCK)
WHERE FactorySeriesLockConfig.IsDeleted = 0 
AND FactorySeriesLockConfig.FactorySeriesLockConfigID=@FactorySeriesLockConfigID 
                ";
            SqlDb sqlDb = this.GlobalizationLoadDB();
            sqlDb.AddRealParameter("@FactorySeriesLockConfigID", this.FactorySeriesLockConfigID);

            DataView FactorySeriesLockConfig = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "FactorySeriesLockConfig")).DefaultView;

            return FactorySeriesLockConfig;
        }

        /// <summary>
        /// Returns the rows for the main form's lock-lap ID, limited to the Standard and
        /// SpecialType option types. Grouping by option type, lock-lap ID, side and parts ID gives
        /// one row per group. ISNULL is applied before MAX, so a group whose ForRepairGlass values
        /// are all null reports 0, and an all-null PanelTitle reports an empty string. The ten
        /// ToolName columns come from dbo.WPGetProduce for each group.
        /// </summary>
        protected DataView GetProduceLockLapDatas(object obj,object obj1)
        {
            string strSql = @"SELECT T1.LockLapID,max(ISNULL(T1.ForRepairGlass,0)) as ForRepairGlass,max(T1.NumberDisplay) as NumberDisplay,
		MAX(ISNULL(T1.PanelTitle,'')) as PanelTitle,
	dbo.WPGetProduce('ToolName',ProgramOptType,OptimizeOptPartsID) AS ToolName,
	dbo.WPGetProduce('ToolName2',ProgramOptType,OptimizeOptPartsID) AS ToolName2,
	dbo.WPGetProduce('ToolName3',ProgramOptType,OptimizeOptPartsID) AS ToolName3,
	dbo.WPGetProduce('ToolName4',ProgramOptType,OptimizeOptPartsID) AS ToolName4,
	dbo.WPGetProduce('ToolName5',ProgramOptType,OptimizeOptPartsID) AS ToolName5,
	dbo.WPGetProduce('ToolName6',ProgramOptType,OptimizeOptPartsID) AS ToolName6,
	dbo.WPGetProduce('ToolName7',ProgramOptType,OptimizeOptPartsID) AS ToolName7,
	dbo.WPGetProduce('ToolName8',ProgramOptType,OptimizeOptPartsID) AS ToolName8,
	dbo.WPGetProduce('ToolName9',ProgramOptType,OptimizeOptPartsID) AS ToolName9,
	dbo.WPGetProduce('ToolName10',ProgramOptType,OptimizeOptPartsID) AS ToolName10
FROM dbo.ProduceLockLapDatas  T1 WITH(NOLOCK) 
WHERE T1.IsDeleted = 0  AND T1.ProduceLockLapID = @ProduceLockLapID 
AND  (T1.ProgramOptType=@ProgramOptType OR T1.ProgramOptType=@ProgramOptType1)
group by ProgramOptType,T1.ProduceLockLapID,LeftOrRightType,OptimizeOptPartsID
 ORDER BY T1.NumberDisplay ASC 
                ";
            SqlDb sqlDb = this.GlobalizationLoadDB();
            // The Facade location uses FacadeProduceLockLap from the main form; every other
            // location uses FrameProduceLockLap.
            sqlDb.AddRealParameter("@ProduceLockLapID", this.ProduceLocation == enHingeProduceLocation.Facade? this.FormManagement.myEvent.fMainForm.FacadeProduceLockLap : this.FormManagement.myEvent.fMainForm.FrameProduceLockLap);
            sqlDb.AddRealParameter("@ProgramOptType", (int)enProgramOptType.Standard);
            sqlDb.AddRealParameter("@ProgramOptType1", (int)enProgramOptType.SpecialType);

            DataView ProduceLockLapDatas = ((DataTable)this.PerformSQLTransSQL(sqlDb, strSql, "ProduceLockLapDatas")).DefaultView;

            return ProduceLockLapDatas;
        }
    }
}

/*
 * Maintains product catalog ("window header") records and supporting lookups for door and window
 * product series. Insert, update and delete pass through to the IDALWPWindowHeader data object.
 * Each then refreshes the owning series' price data through mBLLWPDoorStructSeries, passing the
 * same DALExecuteArgs. The constructor builds every DAL helper from the DataAccess factory and
 * creates empty caches and DataViews, which other members fill and filter later. OnGetSPTypeMethod
 * maps numeric operation codes to stored procedure names. WriteTimeSpan records slow steps into
 * mLogTable, and FindParmValue answers parameter lookups by filtering the shared district view.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLWP.Function;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IBLLMM;
using ZENROVIO.IDALWP;
using DataAccess = ZENROVIO.DALFactoryWP.DataOpeartion;
using System.Runtime.CompilerServices;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 产品型录设置(逻辑)
    /// </summary>
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        //产品型录设置数据对象
        private IDALWPWindowHeader mWPWindowHeader;
        //单元计算公式
        private IDALWPUnitFormula mWPUnitFormula;
        //单元设定程式(通用程式
        private IDALWPUnitProgram mWPUnitProgram;
        //门窗公式
        private IDALWPDoorStructSeriesFormula mWPDoorStructSeriesFormula;
        //门窗窗型适用单元
        private IDALWPDoorStructSeriesRefUnit mWPDoorStructSeriesRefUnit;
        //产品系列参数预设值
        private IDALWPFactorySeriesParmValue mWPFactorySeriesParmValue;
        //材料BOM表(原材料没有N码
        private IDALWPBOMDoorStructRefNCode mWPBOMDoorStructRefNCode;
        //产品设定
        private IDALWPFactoryProductSetting mWPFactoryProductSetting;
        //产品系列
        private IDALWPFactorySeries mWPFactorySeries;
        //不属于或不计入WP结转处理
        private IDALWPDisconnectItem mWPDisconnectItem;
        //产品系列结构
        private IDALWPFactorySeriesStruct mWPFactorySeriesStruct;
        //自定义单元程序
        public IDALWPUnitProgramCustom mWPUnitProgramCustom;
        //自定义单元程序明细
        public IDALWPUnitProgramCustomDetail mWPUnitProgramCustomDetail;
        // 门窗系列对象
        private IBLLWPDoorStructSeries mBLLWPDoorStructSeries;
        //门窗对应工序程序
        private IDALWPDoorAgainstLineProgram mDALWPDoorAgainstLineProgram;
        //门窗开单
        private IDALSMInvoiceDetailWPSubject mDALSMInvoiceDetailWPSubject;
        //门窗窗型材料BOM表配置
        private IDALWPMaterialStruct mDALWPMaterialStruct;

        //该产品系列下所有窗型的DataView
        private DataView mWindowHeaderDataView;
        //该产品系列下所有门窗的DataView
        private DataView mDoorStructSeriesDataView;
        //该产品系列下所有门窗的ID和窗型的ID
        private Dictionary<Int32, Int64> mWindowHeaderDic;
        //窗型类别
        private DoorStructSeriesType mDoorStructSeriesType;
        //公式项目缓存
        private Dictionary<string, string> mFormulaNameCache;

        //公式项目格式缓存
        private Dictionary<long, DataTable> mFormulaValueCache;
        //门窗类别，可以通过ID，获取类别名称
        private Dictionary<string, string> mDoorStructTypeCache;

        //门窗转换完成后，从缓存里获取
        private Dictionary<string, DataRow> mWindowHeaderCache;

        //不属于门窗的缓存
        private Dictionary<long, DataTable> mDisconnectItemCache;

        //材料清单视图
        private DataView mWPDoorStructSeriesAccessoriesDataView;
        //地区视图
        private DataView mWPDistrictDataView;
        /// <summary>
        /// Created as an empty DataView in the constructor, like the other views below, so it is
        /// never null right after construction.
        /// </summary>
        private DataView mWPFactorySeriesStructDataView;
        //公式视图
        private DataView mWPFormulaDataView;
        //公式项目视图
        private DataView mWPFormulaItemDataView;
        //公式项目价格视图
        private DataView mWPFormulaItemPriceDataView;
        //窗型材料bom表配置视图
        private DataView mWPMaterialStructDataView;
        //成本计数器
        private Dictionary<string, string> mWPFormulaCostCounter;
        //工序程序
        private DataView mLineProgramDataView;
        //标准工序
        private static Dictionary<Int32, DataRow> mStandardLineDic;
        private DataRow mCurrentRow;
        //门窗工时
        private DataTable mWPDoorStructSeriesDayTable;
        //窗型BOM
        private DataTable mWPWindowHeaderBOMTable;
        //窗型规格
        private DataTable mWPWindowHeaderSpecTable;
        //当前选择的门窗系列
        private string mDoorStructSeriesName;
        //当前选择的门窗系列
        private int mDoorStructSeriesID;
        //是否催单
        private bool mIsRush;
        //公式项目对应的高度分键公差，键为公式Name+ParmName
        private Dictionary<string, int> mFormulaItemDeltaH;
        //公式项目对应的宽度分键公差，键为公式Name+ParmName
        private Dictionary<string, int> mFormulaItemDeltaB;
        //公式项目，在宽度公式里不叠加，键为公式Name+ParmName
        private Dictionary<string, int> mFormulaItemCalcB;
        //公式项目，在高度公式里不叠加，键为公式Name+ParmName
        private Dictionary<string, int> mFormulaItemCalcH;
        //已经获取过的参数编号
        private Dictionary<string, ZENROVIO.IDALWP.ParamCodeInfo> mParamCodeDict;
        //未发现的参数
        private Dictionary<string, ParamCodeInfo> mNotFoundWParamCode;
        //未发现的参数
        private Dictionary<string, ParamCodeInfo> mNotFoundDParamCode;
        //未发现的参数
        private Dictionary<string, ParamCodeInfo> mNotFoundPParamCode;
        //需要联动的项目
        private List<string> mRelationItems;
        //窗型结构名称
        private Dictionary<long, string> mDoorStructTypeName;
        //通用影响修改因子配置
        private Dictionary<string, object> mPubEffectFactorList;
        //门窗BOM表是否已经转入开单材料BOM表
        private bool mIsBomTransInvoice;
        // 门窗明细是否已经转入开单门窗明细表
        private bool mIsTransInvoice;
        //是否已经接单
        private bool mAlreadyReceipted = false;
        //独立接活性扇计数
        public int mFlexibleCount = 0;
        //是不是软件自带的9种门窗系列，比如铝合金框扇基础信息：平开门 推拉门
        private bool mbIsBasicSeries;
        //当前窗型返回的SeriesStructID
        private long mCurrSeriesStructID;
        //是否要使用联动
        private int mWillRelation;
        /// <summary>
        /// Like mLogTable below, these tables are not created by the constructor and stay null
        /// until something assigns them.
        /// </summary>
        private DataTable mUnitProgramTable;
        private DataTable mFormulaItemTable;
        /// <summary>
        /// Receives one row per slow step from WriteTimeSpan. It must hold a table with SpanName
        /// and SpanTime columns before that method runs, because the constructor leaves it null.
        /// </summary>
        private DataTable mLogTable;
        private string mLineName = "";
        //工序程序名称
        private string mLineProgramName = "";
        //角码参数
        private string gCornerCodeName = "";
        //中空条款
        private string mHollowHardTransfmtFormulaName = "";
        private string mDoorPanelNo = "";
        private string mCurrentFormulaName = "";
        private long mCurrentWindowHeaderID;
        private long mCurrentDoorStructID;
        private long mCurrentFormulaID;
        private bool mIsCalcCutSize;
        private bool mIsRecalc;
        private int mCalcCount;

        //开料尺寸
        private string mKeyCutSizeValue = "";
        //开料小于多少则增加
        private decimal mKeyCutSizeXValue;
        //开料的数量
        private long mKeyCutSizeCount;
        private int mKeyCutSizeSetting;
        //门窗公式存放其他信息的临时表
        private Dictionary<long, decimal> mWPSetUnitObj;

        /// <summary>
        /// 产品型录设置(逻辑)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BLLWPWindowHeader()
            : base()
        {
            // Each data access object comes from the DataAccess factory and is cast to its
            // interface. An incompatible factory result fails here with an InvalidCastException,
            // so construction fails rather than later calls.
            mWPWindowHeader = (IDALWPWindowHeader)DataAccess.CreateWPWindowHeader();
            mWPFormulaCostCounter = new Dictionary<string, string>();
            mWPUnitProgram = (IDALWPUnitProgram)DataAccess.CreateWPUnitProgram();
            mWPDoorStructSeriesRefUnit = (IDALWPDoorStructSeriesRefUnit)DataAccess.CreateWPDoorStructSeriesRefUnit();
            mWPUnitProgramCustom = (IDALWPUnitProgramCustom)DataAccess.CreateWPUnitProgramCustom();
            mWPUnitProgramCustomDetail = (IDALWPUnitProgramCustomDetail)DataAccess.CreateWPUnitProgramCustomDetail();
            mWPDoorStructSeriesFormula = (IDALWPDoorStructSeriesFormula)DataAccess.CreateWPDoorStructSeriesFormula();
            mWPUnitFormula = (IDALWPUnitFormula)DataAccess.CreateWPUnitFormula();
            mWPFactorySeriesParmValue = (IDALWPFactorySeriesParmValue)DataAccess.CreateWPFactorySeriesParmValue();
            mWPBOMDoorStructRefNCode = (IDALWPBOMDoorStructRefNCode)DataAccess.CreateWPBOMDoorStructRefNCode();
            mWPFactoryProductSetting = (IDALWPFactoryProductSetting)DataAccess.CreateWPFactoryProductSetting();
            mWPFactorySeries = (IDALWPFactorySeries)DataAccess.CreateWPFactorySeries();
            mWPDisconnectItem = (IDALWPDisconnectItem)DataAccess.CreateWPDisconnectItem();
            mWPFactorySeriesStruct = (IDALWPFactorySeriesStruct)DataAccess.CreateWPFactorySeriesStruct();
            // The views and dictionaries start empty, not null. Lookups such as FindParmValue can
            // therefore run before any data is loaded and simply find nothing.
            mWPMaterialStructDataView = new DataView();
            mWPDoorStructSeriesAccessoriesDataView = new DataView();
            // Not every field gets a value here: mWindowHeaderDataView, mDoorStructSeriesDataView,
            // mUnitProgramTable, mFormulaItemTable, mLogTable and the static mStandardLineDic stay
            // null until assigned elsewhere.
            mWindowHeaderDic = new Dictionary<int, long>();
            mFormulaNameCache = new Dictionary<string, string>();
            mFormulaValueCache = new Dictionary<long, DataTable>();
            mDoorStructTypeCache = new Dictionary<string, string>();
            mWindowHeaderCache = new Dictionary<string, DataRow>();
            mWPWindowHeaderBOMTable = new DataTable();
            mLineProgramDataView = new DataView();
            mFormulaItemCalcB = new Dictionary<string, int>();
            mFormulaItemCalcH = new Dictionary<string, int>();
            mFormulaItemDeltaB = new Dictionary<string, int>();
            mFormulaItemDeltaH = new Dictionary<string, int>();
            mNotFoundWParamCode = new Dictionary<string, ParamCodeInfo>();
            mNotFoundDParamCode = new Dictionary<string, ParamCodeInfo>();
            mNotFoundPParamCode = new Dictionary<string, ParamCodeInfo>();
            mRelationItems = new List<string>();
            mDisconnectItemCache = new Dictionary<long, DataTable>();
            mWPDistrictDataView = new DataView();
            mWPFormulaDataView = new DataView();
            mWPFormulaItemDataView = new DataView();
            mWPFormulaItemPriceDataView = new DataView();
            mWPFactorySeriesStructDataView = new DataView();
            // The series business object is obtained through BLLHelper's event with code 1230607
            // rather than from the DAL factory. Insert, update and delete all rely on it to
            // refresh series price data.
            mBLLWPDoorStructSeries = (IBLLWPDoorStructSeries)BLLHelper.RaiseGetBLLObjectEvent(1230607);
            mDALWPDoorAgainstLineProgram = (IDALWPDoorAgainstLineProgram)DataAccess.CreateWPDoorAgainstLineProgram();
            mDALSMInvoiceDetailWPSubject = (IDALSMInvoiceDetailWPSubject)DataAccess.CreateSMInvoiceDetailWPSubject();
            mDALWPMaterialStruct = (IDALWPMaterialStruct)DataAccess.CreateWPMaterialStruct();
            // An empty name and ID 0 mean no door structure series is selected yet.
            mDoorStructSeriesName = "";
            mDoorStructSeriesID = 0;
            // Both transfer flags start false, so the BOM and details are treated as not yet moved
            // to the invoice tables.
            mIsBomTransInvoice = false;
            mIsTransInvoice = false;
            mParamCodeDict = new Dictionary<string, ParamCodeInfo>();

            mDoorStructTypeName = new Dictionary<long, string>();
            mPubEffectFactorList = new Dictionary<string, object>();
            mWPSetUnitObj = new Dictionary<long, decimal>();
        }
        #region "获取SQLSerevr数据库的操作"
        /// <summary>
        /// Translates an operation code into a stored procedure name, for example 1231602 to
        /// "WPWindowHeader_Delete". Codes 1231600 to 1231603 cover row maintenance, and 1231610 to
        /// 1231613 cover formula generation and material parameter lookups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any code not listed in the switch falls to the default case and returns this empty
            // string.
            String mSPTypeMethod = "";

            switch (iSPType)
            {
                /*----------产品系列|产品型录----------*/
                //产品型录|产品系列
                case 1231600:
                    mSPTypeMethod = "WPWindowHeader_Insert";
                    break;
                case 1231601:
                    mSPTypeMethod = "WPWindowHeader_Update";
                    break;
                case 1231602:
                    mSPTypeMethod = "WPWindowHeader_Delete";
                    break;
                case 1231603:
                    mSPTypeMethod = "WPWindowHeader_UpdateIsHidden";
                    break;
                case 1231610:
                    mSPTypeMethod = "WPWindowHeader_GenCommonFormula";
                    break;
                case 1231611:
                    mSPTypeMethod = "WPWindowHeader_GenDoorFormula";
                    break;
                case 1231612:
                    mSPTypeMethod = "GetMaterialParmValue";
                    break;
                case 1231613:
                    mSPTypeMethod = "GetFactoryMaterialParmValue";
                    break;
                default:
                    break;
            }

            return mSPTypeMethod;
        }

        #region "产品型录|产品系列"
        /// <summary>
        /// 产品系列及系列型录插入操作
        /// </summary>
        /// <param name="args">DAL层参数对象</param>
        /// <param name="WindowHeaderID">出参：产品型录编号</param>
        /// <param name="DoorStructSeriesID">入参：产品系列编号</param>
        /// <param name="DoorStructSeriesLevelID">入参：产品系列级别编号</param>
        /// <param name="WindowHeaderName">入参：产品型录名称</param>
        /// <param name="IsHidden">入参：是否隐藏</param>
        /// <param name="WindowSerialize">入参：产品型录系列化数据</param>
        /// <param name="FixedCount">入参：固定扇数量</param>
        /// <param name="ActivityCount">入参：活扇数量</param>
        /// <param name="WindowMoreInfo">入参：门窗其他信息</param>
        /// <param name="Description">入参：备注</param>
        /// <param name="WindowImage">入参：图片</param>
        /// <param name="GlassFanCount">入参：玻璃扇数量</param>
        /// <param name="ScreenFanCount">入参：纱扇数量</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPWindowHeader_Insert(DALExecuteArgs args, out t_BigID WindowHeaderID, t_BigID DoorStructSeriesID, t_BigID DoorStructSeriesLevelID, t_nDesc WindowHeaderName, t_Bool IsHidden, t_Image WindowSerialize, t_Status FixedCount, t_Status ActivityCount, t_nDesc WindowMoreInfo, t_nDesc Description, t_Image WindowImage, t_Status GlassFanCount, t_Status ScreenFanCount)
        {
            // WindowHeaderID is filled by the DAL insert, so the caller gets the new key through
            // the out parameter.
            this.mWPWindowHeader.WPWindowHeader_Insert(args, out WindowHeaderID, DoorStructSeriesID, DoorStructSeriesLevelID, WindowHeaderName, IsHidden, WindowSerialize, FixedCount, ActivityCount, WindowMoreInfo, Description, WindowImage, GlassFanCount, ScreenFanCount);
            // The series price data is refreshed only after the insert returns. If the insert
            // throws, this refresh never runs.
            this.mBLLWPDoorStructSeries.UpdatePriceSerialize(args, DoorStructSeriesID);
        }

        /// <summary>
        /// 产品系列及系列型录更新操作
        /// </summary>
        /// <param name="args">DAL层参数对象</param>
        /// <param name="WindowHeaderID">入参：产品型录编号</param>
        /// <param name="DoorStructSeriesID">入参：产品系列编号</param>
        /// <param name="DoorStructSeriesLevelID">入参：产品系列级别编号</param>
        /// <param name="WindowHeaderName">入参：产品型录名称</param>
        /// <param name="IsHidden">入参：是否隐藏</param>
        /// <param name="WindowSerialize">入参：产品型录系列化数据</param>
        /// <param name="FixedCount">入参：固定扇数量</param>
        /// <param name="ActivityCount">入参：活扇数量</param>
        /// <param name="WindowMoreInfo">入参：门窗其他信息</param>
        /// <param name="Description">入参：备注</param>
        /// <param name="WindowImage">入参：门窗图片</param>
        /// <param name="GlassFanCount">入参：玻璃扇数量</param>
        /// <param name="ScreenFanCount">入参：纱扇数量</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPWindowHeader_Update(DALExecuteArgs args, t_BigID WindowHeaderID, t_BigID DoorStructSeriesID, t_BigID DoorStructSeriesLevelID, t_nDesc WindowHeaderName, t_Bool IsHidden, t_Image WindowSerialize, t_Status FixedCount, t_Status ActivityCount, t_nDesc WindowMoreInfo, t_nDesc Description, t_Image WindowImage, t_Status GlassFanCount, t_Status ScreenFanCount)
        {
            // The update writes every column passed in, so callers supply the full set of values,
            // not just the changed ones.
            this.mWPWindowHeader.WPWindowHeader_Update(args, WindowHeaderID, DoorStructSeriesID, DoorStructSeriesLevelID, WindowHeaderName, IsHidden, WindowSerialize, FixedCount, ActivityCount, WindowMoreInfo, Description, WindowImage, GlassFanCount, ScreenFanCount);
            // The refresh uses the DoorStructSeriesID passed in, so only the series named in this
            // call is refreshed.
            this.mBLLWPDoorStructSeries.UpdatePriceSerialize(args, DoorStructSeriesID);
        }

        /// <summary>
        /// 产品系列及系列型录删除操作
        /// </summary>
        /// <param name="args">DAL层参数对象</param>
        /// <param name="WindowHeaderID">入参：产品型录编号</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPWindowHeader_Delete(DALExecuteArgs args, t_BigID WindowHeaderID)
        {
            DataTable rObj = null;

            // The row is read before the delete to learn its series. If no row comes back, the
            // series price data is not refreshed.
            rObj = (DataTable)this.mWPWindowHeader.WPWindowHeader_GetDataViewByID(args, WindowHeaderID);
            // The finally block disposes the fetched table even when the delete or the refresh
            // throws.
            try
            {
                // The delete runs before the row count is checked, so it happens whether or not
                // the earlier read found the row.
                this.mWPWindowHeader.WPWindowHeader_Delete(args, WindowHeaderID);
                if (rObj.Rows.Count > 0)
                {
                    t_BigID tDoorStructSeriesID = 0;//主表：产品系列编号
                    // The series ID is taken from the first returned row. Only that series is
                    // refreshed, even if the read returned more rows.
                    tDoorStructSeriesID = new t_BigID(rObj.Rows[0]["DoorStructSeriesID"]);//主表：产品系列编号
                    this.mBLLWPDoorStructSeries.UpdatePriceSerialize(args, tDoorStructSeriesID);
                }
            }
            finally
            {
                if (rObj != null)
                    rObj.Dispose();
            }
        }

        /// <summary>
        /// 更新隐藏字段
        /// </summary>
        /// <param name="args">DAL层参数对象</param>
        /// <param name="WindowHeaderID">产品型录编号</param>
        /// <param name="IsHidden">是否隐藏</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPWindowHeader_UpdateIsHidden(DALExecuteArgs args, t_BigID WindowHeaderID, t_Bool IsHidden)
        {
            // Unlike insert, update and delete, changing only the hidden flag does not trigger a
            // series price refresh.
            this.mWPWindowHeader.WPWindowHeader_UpdateIsHidden(args, WindowHeaderID, IsHidden);
        }
        #endregion
        #endregion

        #region "方法开始"
        /// <summary>
        /// 记录耗时超过50毫秒的步骤
        /// </summary>
        /// <param name="SpanName"></param>
        /// <param name="preTime"></param>
        /// <param name="nowTime"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteTimeSpan(string SpanName, DateTime preTime, DateTime nowTime)
        {
            // Elapsed milliseconds for the step. This value decides whether the step gets logged.
            int mTimeSpanDec = 0;
            DataRow tDr = null;

            TimeSpan tsTime = new TimeSpan();
            tsTime = nowTime - preTime;
            // Only the Seconds and Milliseconds parts of the TimeSpan are combined. For example,
            // 2.345 s gives 2 * 1000 + 345 = 2345, while minutes and larger parts are not
            // included.
            mTimeSpanDec = tsTime.Seconds * 1000 + tsTime.Milliseconds;
            // Steps under 50 ms are dropped. Exactly 50 ms or more is written as a log row.
            if (mTimeSpanDec < 50)
            {
                return;
            }
            // NewRow follows mLogTable's schema, so the table needs SpanName and SpanTime columns
            // or the assignments below throw.
            tDr = mLogTable.NewRow();
            tDr["SpanName"] = SpanName;
            tDr["SpanTime"] = mTimeSpanDec;
            mLogTable.Rows.Add(tDr);
        }

        /// <summary>
        /// 利用参数名称和门窗名称，从缓存里查找参数值
        /// </summary>
        /// <param name="DoorName"></param>
        /// <param name="DistrictName"></param>
        /// <param name="ParmName"></param>
        /// <param name="ParmValue"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool FindParmValue(string DoorName, string DistrictName, string ParmName, ref string ParmValue)
        {
            // Sets a filter on the shared district view that matches door, district and parameter
            // name together. Null arguments become empty strings, and each single quote is doubled
            // so the value stays a valid quoted literal: a name like a'b becomes 'a''b'.
            if (mWPDistrictDataView != null)
            {
                // The filter stays on mWPDistrictDataView after this method returns. Any other
                // code reading that view sees only the rows from the last lookup until the filter
                // is changed.
                mWPDistrictDataView.RowFilter = "DoorName='" + (DoorName ?? "").Replace("'", "''") + "' and DistrictName='" + (DistrictName ?? "").Replace("'", "''") + "' and ParmName='" + (ParmName ?? "").Replace("'", "''") + "'";
            }
            // A match requires a non-null view with at least one row passing the filter.
            if (mWPDistrictDataView != null && mWPDistrictDataView.Count > 0)
            {
                // Only the first matching row in view order is used when several rows match. A
                // DBNull ParmValue turns into an empty string through ToString, yet the method
                // still returns true.
                ParmValue = mWPDistrictDataView[0]["ParmValue"].ToString();
            }
            else
            {
                // With no view or no match, ParmValue is cleared to an empty string and false is
                // returned. Callers can therefore tell a missing parameter apart from an empty
                // value that was found.
                ParmValue = "";
                return false;
            }
            return true;

        }

        #endregion
    }
}

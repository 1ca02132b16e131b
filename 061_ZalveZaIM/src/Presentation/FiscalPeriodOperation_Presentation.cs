/*
 * Holds the fiscal-period state for an inventory query screen and fills it from two
 * stored-procedure calls made through WSSynCaller. GetFiscalPeriod sends a one-row "IN" table and
 * copies the returned period ID, year, period number and date bounds into the properties.
 * GetLastFiscalPeriod reads DateFrom, so it must run after GetFiscalPeriod has set it; it asks for
 * the period containing the day before DateFrom and returns that period's ID. The page, control
 * and query-object properties only store and return what callers assign; no method here reads
 * them.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Base;
using ZalveZa.Data;
using ZalveZa.Helper;

using CYSAREX.Data.Contants;

using ZalveZa.IM.Adapter;

namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// Adds no construction logic of its own: the page parameters and control collection go
    /// straight to the PresentationQuery base constructor.
    /// </summary>
    public class FiscalPeriodOperation_Presentation : PresentationQuery
    {
        public FiscalPeriodOperation_Presentation(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        #region 字段區域

        private int _LastRelationBill;
        private string _Operation;
        private bool _IsFiscalPeriodShow;
        private string _FiscalPeriodID = "";
        private string _FiscalYearID;
        private int _FiscalYear;
        private int _FiscalPeriod;
        private DateTime _DateFrom;
        private DateTime _DateTo;
        private DateTime _LessThanDate;
        private ZalveZa.IUI.IPageApp _IPage0;
        private ZalveZa.IUI.IPageApp _IPage1;
        private IMStockBillHeader_q _Page0;
        private ZalveZa.UIBase.UIQuery _Page1;
        private ZalveZa.Presentation.PresentationQuery _FiscalYear_PresentationQuery;
        /// <summary>
        /// Typed as the concrete result class, while the public property exposes it as
        /// AdapterResultGrid; the setter's cast decides what ends up stored here.
        /// </summary>
        private FiscalPeriodOperation_Result _FiscalYear_AdapterResult;
        private Control _Ctrl0;
        private Control _Ctrl1;

        #region LastRelationBill
        public int LastRelationBill
        {
            get { return _LastRelationBill; }
            set { _LastRelationBill = Convert.ToInt32(value); }
        }
        #endregion LastRelationBill

        #region Operation
        public string Operation
        {
            get { return _Operation; }
            // The string setters trim trailing whitespace on assignment, so "ABC  " is stored and
            // later compared as "ABC"; this matters for the empty check in GetFiscalPeriod.
            set { _Operation = Convert.ToString(value).TrimEnd(); }
        }
        #endregion Operation
        
        #region IsFiscalPeriodShow
        public bool IsFiscalPeriodShow
        {
            get { return _IsFiscalPeriodShow; }
            set { _IsFiscalPeriodShow = Convert.ToBoolean(value); }
        }
        #endregion IsFiscalPeriodShow

        #region FiscalPeriodID
        public string FiscalPeriodID
        {
            get { return _FiscalPeriodID; }
            set { _FiscalPeriodID = Convert.ToString(value).TrimEnd(); }
        }
        #endregion FiscalPeriodID

        #region FiscalYearID
        public string FiscalYearID
        {
            get { return _FiscalYearID; }
            set { _FiscalYearID = Convert.ToString(value).TrimEnd(); }
        }
        #endregion FiscalYearID

        #region FiscalYear
        public int FiscalYear
        {
            get { return _FiscalYear; }
            set { _FiscalYear = Convert.ToInt32(value); }
        }
        #endregion FiscalYear

        #region FiscalPeriod
        public int FiscalPeriod
        {
            get { return _FiscalPeriod; }
            set { _FiscalPeriod = Convert.ToInt32(value); }
        }
        #endregion FiscalPeriod

        #region DateFrom
        public DateTime DateFrom
        {
            get { return _DateFrom; }
            set { _DateFrom = Convert.ToDateTime(value); }
        }
        #endregion DateFrom

        #region DateTo
        public DateTime DateTo
        {
            get { return _DateTo; }
            set { _DateTo = Convert.ToDateTime(value); }
        }
        #endregion DateTo

        #region LessThanDate
        public DateTime LessThanDate
        {
            get { return _LessThanDate; }
            set { _LessThanDate = Convert.ToDateTime(value); }
        }
        #endregion LessThanDate

        #region IPage0
        public ZalveZa.IUI.IPageApp  IPage0
        {
            get { return _IPage0; }
            set { _IPage0 = value; }
        }
        #endregion IPage0

        #region IPage1
        public ZalveZa.IUI.IPageApp IPage1
        {
            get { return _IPage1; }
            set { _IPage1 = value; }
        }
        #endregion IPage1

        #region Page0
        public IMStockBillHeader_q Page0
        {
            get { return _Page0; }
            set { _Page0 = value; }
        }
        #endregion Page0

        #region Page1
        public ZalveZa.UIBase.UIQuery Page1
        {
            get { return _Page1; }
            set { _Page1 = value; }
        }
        #endregion Page1

        #region FiscalYear_PresentationQuery
        public ZalveZa.Presentation.PresentationQuery FiscalYear_PresentationQuery
        {
            get { return _FiscalYear_PresentationQuery; }
            set { _FiscalYear_PresentationQuery = value; }
        }
        #endregion FiscalYear_PresentationQuery
        
        #region FiscalYear_AdapterResult
        public AdapterResultGrid FiscalYear_AdapterResult
        {
            get { return _FiscalYear_AdapterResult; }
            // The `as` cast stores null when the assigned grid result is not a
            // FiscalPeriodOperation_Result, so the getter then returns null rather than the
            // assigned object.
            set { _FiscalYear_AdapterResult = value as FiscalPeriodOperation_Result; }
        }
        #endregion

        #region Ctrl0
        public Control Ctrl0
        {
            get { return _Ctrl0; }
            set { _Ctrl0 = value; }
        }
        #endregion Ctrl0

        #region Ctrl1
        public Control Ctrl1
        {
            get { return _Ctrl1; }
            set { _Ctrl1 = value; }
        }
        #endregion Ctrl1
        
        #endregion 字段區域

        #region GetFiscalPeriod-獲取時間
        /// <summary>
        /// 根据In表中的时间
        /// 获取时间所在会计年,会计月及相关参数
        /// </summary>
        public void GetFiscalPeriod()
        {
            // These locals start empty and are filled by reference by WSSynCaller.Execute; only
            // _dsData is read afterwards.
            int _Result = 0;
            enDataProxyError _enDataProxyError = default(enDataProxyError);
            string _ResultMessage = String.Empty;
            int _Index = 0;

            DataView _dvProc = null;
            DataSet _dsData = null;

            //定義輸入參數
            DataTable dataTable = new DataTable("IN");
            dataTable.Columns.Add("SessionID", typeof(Int64));
            dataTable.Columns.Add("LoginName");
            dataTable.Columns.Add("Model", typeof(byte));
            dataTable.Columns.Add("FiscalYearID", typeof(Int32));
            dataTable.Columns.Add("FiscalPeriodID", typeof(Int32));
            dataTable.Columns.Add("FiscalYear", typeof(Int32));
            dataTable.Columns.Add("FiscalPeriod", typeof(Int32));
            dataTable.Columns.Add("DateFrom", typeof(DateTime));
            dataTable.Columns.Add("DateTo", typeof(DateTime));
            dataTable.Columns.Add("LessThanDate", typeof(DateTime));

            DataRow dataRow = dataTable.NewRow();
            // Only Model is filled in, so every other column in the single row goes out as DBNull.
            dataRow["Model"] = 0;
            dataTable.Rows.Add(dataRow);
            dataTable.AcceptChanges();

            //執行統一查詢外掛程式
            WSSynCaller.Execute(
                                enProc.usp_TSSYCommon_IM_FiscalPeriod_Query,
                                 dataTable,
                                String.Empty,
                                ref _dvProc,
                                ref _dsData,
                                ref _Result,
                                ref _enDataProxyError,
                                ref _ResultMessage,
                                ref _Index);

            //轉換返回結果
            WinFunction.ParseDBReturn(_Result, _enDataProxyError, _ResultMessage);

            // A result is used only when the first table has exactly one row; zero or several rows
            // leave all properties unchanged from their earlier values.
            if (_dsData.Tables[0] != null && _dsData.Tables[0].Rows.Count == 1)
            {
                // The row is taken through DefaultView, which has no sort or filter set here, so
                // it is the table's only row.
                DataRow _DataRow = ((DataTable)_dsData.Tables[0]).DefaultView[0].Row;

                // Returned columns carry an "@" prefix. A DBNull ID turns into an empty string
                // through ToString, which skips the block below and keeps the earlier year, period
                // and dates.
                FiscalPeriodID = Convert.ToString(_DataRow["@FiscalPeriodID"].ToString()).TrimEnd();

                if (FiscalPeriodID != string.Empty)
                {
                    FiscalYearID = Convert.ToString(_DataRow["@FiscalYearID"].ToString()).TrimEnd();
                    // Whenever a period ID comes back, these columns must hold values, because
                    // Convert.ToInt32 and Convert.ToDateTime throw on DBNull.
                    FiscalYear = Convert.ToInt32(_DataRow["@FiscalYear"]);
                    FiscalPeriod = Convert.ToInt32(_DataRow["@FiscalPeriod"]);

                    // DateFrom set here is the input GetLastFiscalPeriod later builds its query
                    // date from.
                    DateFrom = Convert.ToDateTime(_DataRow["@DateFrom"]);
                    DateTo = Convert.ToDateTime(_DataRow["@DateTo"]);
                    LessThanDate = Convert.ToDateTime(_DataRow["@LessThanDate"]);
                }
            }
        }
        #endregion

        #region GetLastFiscalPeriod-获取上期时间
        /// <summary>
        /// 根据本期开始日期的前一天
        /// 获取上期会计月ID
        /// </summary>
        public int GetLastFiscalPeriod()
        {
            // Stays 0 when no single row or no period ID is returned, so callers get 0 for "no
            // previous period".
            int _LastFiscalPeriodID = 0;
            int _Result = 0;
            enDataProxyError _enDataProxyError = default(enDataProxyError);
            string _ResultMessage = String.Empty;
            int _Index = 0;

            DataView _dvProc = null;
            DataSet _dsData = null;

            //定義輸入參數
            DataTable dataTable = new DataTable("IN");
            // This input table differs from the one in GetFiscalPeriod: it has no Model or
            // date-range columns, only a single Date column besides the ID fields.
            dataTable.Columns.Add("SessionID", typeof(Int64));
            dataTable.Columns.Add("LoginName");
            dataTable.Columns.Add("FiscalYearID", typeof(Int32));
            dataTable.Columns.Add("FiscalPeriodID", typeof(Int32));
            dataTable.Columns.Add("FiscalYear", typeof(Int32));
            dataTable.Columns.Add("FiscalPeriod", typeof(Int32));
            dataTable.Columns.Add("Date", typeof(DateTime));

            DataRow dataRow = dataTable.NewRow();
            // One day before the current period's start falls inside the preceding period; for a
            // period starting on day 1, the query date is the last day of the previous month.
            // DateFrom still at its default minimum value makes AddDays(-1) throw, so
            // GetFiscalPeriod has to run first.
            dataRow["Date"] = DateFrom.AddDays(-1);
            dataTable.Rows.Add(dataRow);

            dataTable.AcceptChanges();

            //執行統一查詢外掛程式
            WSSynCaller.Execute(
                                enProc.usp_TSSYCommon_IM_LastFiscalPeriod_Query,
                                 dataTable,
                                String.Empty,
                                ref _dvProc,
                                ref _dsData,
                                ref _Result,
                                ref _enDataProxyError,
                                ref _ResultMessage,
                                ref _Index);
            
            //轉換返回結果
            WinFunction.ParseDBReturn(_Result, _enDataProxyError, _ResultMessage);

            // Uses the same one-row rule as GetFiscalPeriod; any other row count returns 0.
            if (_dsData.Tables[0] != null && _dsData.Tables[0].Rows.Count == 1)
            {
                DataRow _DataRow = ((DataTable)_dsData.Tables[0]).DefaultView[0].Row;

                // A DBNull ID means there is no earlier period, and the result stays 0 instead of
                // throwing in Convert.ToInt32.
                if (_DataRow["@FiscalPeriodID"] != DBNull.Value)
                {
                    _LastFiscalPeriodID = Convert.ToInt32(_DataRow["@FiscalPeriodID"]);
                }
            }
            // Only returns the ID and stores nothing: none of the fields of this object are
            // changed by this method.
            return _LastFiscalPeriodID;
        }
        #endregion

    }
}

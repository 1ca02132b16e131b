/*
 * Fiscal-year query page logic. When the UI is ready it enables or disables the buttons from page
 * parameters and tells the result adapter whether period dates may be edited. Each query adds a
 * FiscalYearID filter to the grid criteria, runs the base query, then applies that edit setting
 * again. GetFiscalPeriod calls stored procedure 32113 and may set FiscalYearID and FiscalYear.
 * FiscalYearID is the value OnPerformQuery filters on, so GetFiscalPeriod should run before
 * querying. StartUse, set in OnUIReady, decides how OnPerformQuery applies the edit setting.
 */
#region 引用

using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.IM.Adapter;

// unused aliases: no SQL_DataTypes type exists, and a type nested in a type of its own name cannot be declared
//using SQL_DataTypes = CYSAREX.DWPUB.Contants.SQL_DataTypes;
//using Fields_SQLSetParms = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.Fields_SQLSetParms.Fields_SQLSetParms;
#endregion

namespace ZalveZa.IM.Presentation
{
	#region FDFiscalYear_Query
	public partial class FDFiscalYear_Query : PresentationQuery
	{
	    public FDFiscalYear_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
	        : base(pageParms, controls)
	    {
	    }

		private FDFiscalYear_Button _FDFiscalYear_Button;
		private FDFiscalYear_Result _FDFiscalYear_Result;
		/// <summary>
		/// Passed unchanged to every SetPeriodDateCanBeModified call; nothing here assigns it, so
		/// it keeps its default of 0.
		/// </summary>
		private int _PeriodDateOption;
		private string _FiscalPeriodIDText;

		#region Event Functions

		private
		void OnUIReady(object sender, UIReadyEventArgs e)
		{
			// The adapters are fetched lazily with an as-cast, so the field stays null if the
			// adapter is of another type.
			if (_FDFiscalYear_Button == null)
			{
				_FDFiscalYear_Button = AdapterButton as FDFiscalYear_Button;
			}

			// The buttons are disabled if either FiscalPeriodOperation or STPeriodClose is present
			// and converts to true. Otherwise they are enabled.
			if ((PageParms.ContainsKey("FiscalPeriodOperation")) && (Convert.ToBoolean(PageParms["FiscalPeriodOperation"])))
			{
				_FDFiscalYear_Button.SetButtonStatus(false);
			}
			else if ((PageParms.ContainsKey("STPeriodClose")) && (Convert.ToBoolean(PageParms["STPeriodClose"])))
			{
				_FDFiscalYear_Button.SetButtonStatus(false);
			}
			else
			{
				_FDFiscalYear_Button.SetButtonStatus(true);
			}

			if (_FDFiscalYear_Result == null)
			{
				_FDFiscalYear_Result = AdapterResult as FDFiscalYear_Result;
			}

			// A true StartUse parameter makes period dates editable whatever NaturePeriod holds.
			// Without it, NaturePeriod decides. The outcome is stored in StartUse so that
			// OnPerformQuery repeats the same choice.
			if ((PageParms.ContainsKey("StartUse")) && (Convert.ToBoolean(PageParms["StartUse"])))
			{
				_FDFiscalYear_Result.SetPeriodDateCanBeModified(true, _PeriodDateOption);

				StartUse = true;
			}
			else
			{
				_FDFiscalYear_Result.SetPeriodDateCanBeModified(NaturePeriod, _PeriodDateOption);

				StartUse = false;
			}
		}

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string Mykey = Convert.ToString(e.FieldsCriteria);
            string strWhere = Convert.ToString(e.GridCriteria);
            Int32 iToPage = Convert.ToInt32(e.ToPageIndex);
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;

            if (_FDFiscalYear_Result == null)
            {
                _FDFiscalYear_Result = AdapterResult as FDFiscalYear_Result;
            }

            // A FiscalYearID of zero adds no filter. For example, grid criteria "Status = 1" with
            // FiscalYearID 5 become "Status = 1 And FiscalYearID = 5". Empty criteria become just
            // "FiscalYearID = 5".
            if (FiscalYearID != 0)
            {
                if (strWhere != "")
                {
                    strWhere += " And ";
                }

                strWhere += "FiscalYearID = " + FiscalYearID;
            }

            // New arguments carry the extended where clause. The paging values are passed through
            // unchanged.
            base.OnPerformQuery(new PerformQueryEventArgs(Mykey, strWhere, iToPage, bToFirstPage, bToLastPage));

            // The edit setting is applied again after the base query, using the same rule
            // OnUIReady chose.
            if (StartUse == true)
            {
                _FDFiscalYear_Result.SetPeriodDateCanBeModified(true, _PeriodDateOption);
            }
            else
            {
                _FDFiscalYear_Result.SetPeriodDateCanBeModified(NaturePeriod, _PeriodDateOption);
            }
        }

        #endregion


        #region Properties

		// 	当年ID
		private int _FiscalYearID;
		internal int FiscalYearID
		{
			get { return _FiscalYearID; }
			// The setters round-trip through Convert, so an int or bool value is stored as given.
			set { _FiscalYearID = Convert.ToInt32(value); }
		}

		// 	财年
		private int _FiscalYear;
		internal int FiscalYear
		{
			get { return _FiscalYear; }
			set { _FiscalYear = Convert.ToInt32(value); }
		}

		//是否允许修改自然期间
		private bool _AllowModifyPeriodDate = false;

		internal bool AllowModifyPeriodDate
		{
			get { return _AllowModifyPeriodDate; }
			set { _AllowModifyPeriodDate = Convert.ToBoolean(value); }
		}

		//是否允许修改会计期间数
		private bool _AllowChoosePeriodCount = false;

		internal bool AllowChoosePeriodCount
		{
			get { return _AllowChoosePeriodCount; }
			set { _AllowChoosePeriodCount = Convert.ToBoolean(value); }
		}

		// 会计期间数
		private int _FiscalPeriodCount;
		internal int FiscalPeriodCount
		{
			get { return _FiscalPeriodCount; }
			set { _FiscalPeriodCount = Convert.ToInt32(value); }
		}

        //自然会计期间
        private bool _NaturePeriod = false;

        internal bool NaturePeriod
        {
          get { return _NaturePeriod; }
          set { _NaturePeriod = Convert.ToBoolean(value); }

        }

        // 是否是总账期间结算标识
		private bool _STPeriodClose = false;

		internal bool STPeriodClose
		{
		  get { return _STPeriodClose; }
		  set { _STPeriodClose = Convert.ToBoolean(value); }
	
		}

        // 是否是期末调汇标识
        private bool _ExchangeRate = false;

        internal bool ExchangeRate
        {
            get { return _ExchangeRate; }
            set { _ExchangeRate = Convert.ToBoolean(value); }

        }

		// 是否是开始使用年
		private bool _StartUse;
		internal bool StartUse
		{
			get { return _StartUse; }
			set { _StartUse = Convert.ToBoolean(value); }
		}

		// 	撤消会计期ID
		private int _FiscalPeriodID4Delete;
		public int FiscalPeriodID4Delete
		{
			get { return _FiscalPeriodID4Delete; }
			set { _FiscalPeriodID4Delete = Convert.ToInt32(value); }
		}

		//得到年会计期间
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetFiscalPeriod()
		{
			// The input table "IN" holds one row in which only Model is set, to 0. Every other
			// column stays DBNull.
			DataTable dbINTable = new DataTable("IN");
			DataColumnCollection dbColumns = dbINTable.Columns;
			dbColumns.Add("SessionID", typeof(long));
			dbColumns.Add("LoginName", typeof(string));
			dbColumns.Add("Model", typeof(byte));
			dbColumns.Add("FiscalYearID", typeof(int));
			dbColumns.Add("FiscalPeriodID", typeof(int));
			dbColumns.Add("FiscalYear", typeof(int));
			dbColumns.Add("FiscalPeriod", typeof(int));
			dbColumns.Add("DateFrom", typeof(DateTime));
			dbColumns.Add("DateTo", typeof(DateTime));
			dbColumns.Add("LessThanDate", typeof(DateTime));

			DataRow drNew = dbINTable.NewRow();
			drNew["Model"] = 0;
			dbINTable.Rows.Add(drNew);
			dbINTable.AcceptChanges();

			DataView dvData = null;
			DataSet dsData = null;

			// dvData and dsData are filled by reference. The code below reads only dsData.
			ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(32113, dbINTable, ref dvData,
				ref dsData);

			if (dsData.Tables[0] == null)
			{
				return;
			}

			// Any result other than exactly one row leaves FiscalYearID and FiscalYear unchanged.
			if (dsData.Tables[0].Rows.Count != 1)
			{
				return;
			}

            DataRow drr = dsData.Tables[0].DefaultView[0].Row;
            // The output columns carry an "@" prefix. A blank @FiscalPeriodID skips the
            // assignments, which leaves the previous year values in place.
            _FiscalPeriodIDText = drr["@FiscalPeriodID"].ToString().TrimEnd();

			if (_FiscalPeriodIDText != "")
			{
				FiscalYearID = Convert.ToInt32(drr["@FiscalYearID"]);
				FiscalYear = Convert.ToInt32(drr["@FiscalYear"]);
			}
		}
		#endregion
	}
	#endregion
}

/*
 * Business-layer wrapper for fiscal period operations. Each public method clears its out
 * parameters and forwards every argument unchanged to the IDALFDFiscalPeriod object held in
 * mFDFiscalPeriod, and that data-access object supplies all results. The constructor calls
 * BLLConfigCommon.InitializeFactoryGeneral on this instance and then asks DataOpeartion for the
 * data-access object. OnGetSPTypeMethod turns SPType codes into the names of these public methods
 * as strings.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.IDALIM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLIM
{
	public class BLLFDFiscalPeriod : BLLObjectBase
	{
		#region Construct / Destruct
		public BLLFDFiscalPeriod()
		{
			BLLConfigCommon.InitializeFactoryGeneral(this);
			// The cast throws InvalidCastException during construction if the factory's object
			// does not implement IDALFDFiscalPeriod. The other methods use mFDFiscalPeriod with no
			// null check, so they depend on this assignment having succeeded.
			mFDFiscalPeriod = (IDALFDFiscalPeriod)DataOpeartion.CreateFDFiscalPeriod();
		}
		#endregion

		/// <summary>
		/// Each listed SPType code returns the exact name of a public method in this class; for
		/// example, FDFiscalPeriod_Close gives "PeriodClose". Any code not listed falls through the
		/// switch and returns the empty string set first.
		/// </summary>
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string strMethodName = "";
			switch (iSPType)
			{
				case (int)SPType.FDFiscalPeriod_GetCurrent:
					strMethodName = "GetCurrent";
					break;
				case (int)SPType.FDFiscalPeriod_GetByDate:
					strMethodName = "GetByDate";
					break;
				case (int)SPType.FDFiscalPeriod_Close:
					strMethodName = "PeriodClose";
					break;
				case (int)SPType.FDFiscalPeriod_UnClose:
					strMethodName = "PeriodUnClose";
					break;
				case (int)SPType.FDFiscalPeriod_GetDateRange:
					strMethodName = "GetDateRange";
					break;
				case (int)SPType.FDFiscalPeriod_ValidateStatus:
					strMethodName = "ValidateStatus";
					break;
			}
			return strMethodName;
		}

		/*</Function>*/
		/// <summary>
		/// 获取当前的会计年、月、期间, 及会计年月的日期范围
		/// </summary>
		/// <param name="Model">1-总账模块, 2-应收应付模块, 3-进销存模块</param>
		public void GetCurrent(DALExecuteArgs args,  t_BigID SessionID,  t_Status Model, 
			out t_ID FiscalYearID,  out t_ID FiscalPeriodID,  out t_ID FiscalYear, 
		    out t_Status FiscalPeriod, out t_DTSmall DateFrom,  out t_DTSmall DateTo, out t_DTSmall LessThanDate)
		{
			FiscalYearID = null;
			FiscalPeriodID = null;
			FiscalPeriod = null;
			FiscalYear = null;
			DateFrom = null;
			DateTo = null;
			LessThanDate = null;

			// All seven results come from the data layer. Model is not checked here, so values
			// outside the documented 1 to 3 reach the data layer as given.
			mFDFiscalPeriod.GetCurrent(args, SessionID, Model, out FiscalYearID, out FiscalPeriodID, out FiscalYear, out FiscalPeriod, out DateFrom, out DateTo, out LessThanDate);
		}

		public void GetByDate(DALExecuteArgs args,  t_BigID SessionID, 
			out t_ID FiscalYearID,  out t_ID FiscalPeriodID,  out t_ID FiscalYear, 
			out t_Status FiscalPeriod, t_DTSmall Date)
		{
			FiscalYearID = null;
			FiscalPeriodID = null;
			FiscalPeriod = null;
			FiscalYear = null;

			// Date is the only input besides the session. The year, period and both IDs returned
			// describe whatever period the data layer resolves for that date.
			mFDFiscalPeriod.GetByDate(args, SessionID, out FiscalYearID, out FiscalPeriodID, out FiscalYear, out FiscalPeriod, Date);
		}

		/// <summary>
		/// 关帐
		/// </summary>
		public void PeriodClose(DALExecuteArgs args,  t_BigID SessionID,  t_ID FiscalPeriodID,
			out t_ID FiscalPeriodID_new,  out t_Status FiscalPeriod_new,  out t_ID FiscalYear_new)
		{
			FiscalPeriodID_new = null;
			FiscalPeriod_new = null;
			FiscalYear_new = null;

			// Takes the ID of the period to close. The _new outputs return the period ID, period
			// number and year that the data layer reports after the close.
			mFDFiscalPeriod.PeriodClose(args, SessionID, FiscalPeriodID, out FiscalPeriodID_new, out FiscalPeriod_new, out FiscalYear_new);
		}

		/// <summary>
		/// 反关帐(反初始化)
		/// </summary>
		public void PeriodUnClose(DALExecuteArgs args,  t_BigID SessionID,  t_ID FiscalPeriodID,
			out t_ID FiscalPeriodID_new,  out t_Status FiscalPeriod_new,  out t_ID FiscalYear_new)
		{
			FiscalPeriodID_new = null;
			FiscalPeriod_new = null;
			FiscalYear_new = null;

			// Takes the same inputs and returns the same outputs as PeriodClose, but forwards them
			// to the data layer's PeriodUnClose.
			mFDFiscalPeriod.PeriodUnClose(args, SessionID, FiscalPeriodID, out FiscalPeriodID_new, out FiscalPeriod_new, out FiscalYear_new);
		}

		/// <summary>
		/// 查询会计期间
		/// </summary>
		/// <param name="FiscalYearFrom">会计年-开始</param>
		/// <param name="FiscalPeriodFrom">会计期间-开始</param>
		/// <param name="FiscalYearTo">会计年-结束</param>
		/// <param name="FiscalPeriodTo">会计期间-结束</param>
		/// <param name="DateFrom">日期从有效</param>
		/// <param name="DateTo">日期到有效</param>
		/// <param name="LessThanDate">小于指定日期</param>
		/// <param name="PeriodFromType">是否初始化期间</param>
		/// <param name="PeriodToType">会计年月的状态</param>
		/// <param name="PeriodStatusIM">进销存模块当前会计年月的状态</param>
		public void GetDateRange(DALExecuteArgs args, t_BigID SessionID,  t_ID FiscalYearFrom,  t_Status FiscalPeriodFrom,
			 t_ID FiscalYearTo,  t_Status FiscalPeriodTo,
			out t_DTSmall DateFrom,  out t_DTSmall DateTo,  out t_DTSmall LessThanDate,
			out t_Status PeriodFromType,  out t_Status PeriodToType, out t_Status PeriodStatusIM)
		{
			DateFrom = null;
			DateTo = null;
			LessThanDate = null;
			PeriodFromType = null;
			PeriodToType = null;
			PeriodStatusIM = null;

			// The four from/to bounds pass through as given. Nothing here checks that the start
			// year and period come before the end year and period.
			mFDFiscalPeriod.GetDateRange(args, SessionID, FiscalYearFrom, FiscalPeriodFrom, FiscalYearTo, FiscalPeriodTo, out DateFrom, out DateTo, out LessThanDate, out PeriodFromType, out PeriodToType, out PeriodStatusIM);
		}

		/// <summary>
		/// 验证当前会计月是否为本月
		/// </summary>
		public void ValidateStatus(DALExecuteArgs args, t_BigID SessionID, t_ID FiscalYear, t_Status FiscalPeriod,
			out t_Bool IsStartPeriod, out t_Status PeriodStatusIM, out t_Status PeriodStatusIM_Last)
		{
			IsStartPeriod = null;
			PeriodStatusIM = null;
			PeriodStatusIM_Last = null;

			// FiscalYear and FiscalPeriod are year and period values, not the FiscalPeriodID that
			// PeriodClose takes. All three status outputs come back from the data layer.
			mFDFiscalPeriod.ValidateStatus(args, SessionID, FiscalYear, FiscalPeriod, out IsStartPeriod, out PeriodStatusIM, out PeriodStatusIM_Last);
		}

		/*</Function>*/
		/*<Function Num="6" Desc="属性和字段">*/

		public IDALFDFiscalPeriod mFDFiscalPeriod;

		/*</Function>*/
	}
}

/*
 * Serves the stock in/out daily balance report. Construction creates a data-access object, and
 * report code 42300 is mapped to the GetIMStockDailyBalance method name. Running the report takes
 * two data-access calls: CheckFiscalPeriod first resolves fiscal values for the start date, and
 * those values are then passed into the report query. The resulting DataTable is handed back
 * through args.SelectResult.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryIM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLIM
{
    public class BLLItemInOutDailyReport : BLLObjectBase
    {
        public ZENROVIO.IDALIM.IDALItemInOutDailyReport mItemInOutDailyReport = null;
        public BLLItemInOutDailyReport()
        {
            // The object returned by DataOpeartion.CreateItemInOutDailyReport is cast to the
            // report interface, so an object that does not implement it makes the constructor
            // throw InvalidCastException.
            mItemInOutDailyReport = (ZENROVIO.IDALIM.IDALItemInOutDailyReport)DataOpeartion.CreateItemInOutDailyReport();
        }

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // 42300 is the only code handled, and every other code yields an empty string. The
            // returned name matches the public report method in this class.
            if (iSPType == 42300)
            {
                return "GetIMStockDailyBalance";
            }

            return "";
        }

        /// <summary>
        /// 进销存日报表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetIMStockDailyBalance(DALExecuteArgs args,
               CYSAREX.DWPUB.BLL.t_BigID SessionID,
                CYSAREX.DWPUB.BLL.t_nUser LoginName,
                CYSAREX.DWPUB.BLL.t_DTSmall StartDate,
                CYSAREX.DWPUB.BLL.t_nDesc ItemNCodeFrom,
                CYSAREX.DWPUB.BLL.t_nDesc ItemNCodeTo,
                CYSAREX.DWPUB.BLL.t_Bool IMBookDivideAttribute,
                CYSAREX.DWPUB.BLL.t_Bool IMBookDivideBatch,
                CYSAREX.DWPUB.BLL.t_Status ItemType,
                CYSAREX.DWPUB.BLL.t_Bool ContainUnApprove,
                CYSAREX.DWPUB.BLL.t_BigID WarehouseNCodeID,
                CYSAREX.DWPUB.BLL.t_nDesc ItemNCodeName)
        {
            // These start as defaults and are filled by CheckFiscalPeriod through its ref
            // parameters.
            CYSAREX.DWPUB.BLL.t_ID o_RetVal = default(CYSAREX.DWPUB.BLL.t_ID);
            CYSAREX.DWPUB.BLL.t_Status o_EnumCalendarType = default(CYSAREX.DWPUB.BLL.t_Status);
            CYSAREX.DWPUB.BLL.t_DTSmall o_DailyBalance = default(CYSAREX.DWPUB.BLL.t_DTSmall);


            mItemInOutDailyReport.CheckFiscalPeriod(args, StartDate, ref o_RetVal, ref o_EnumCalendarType, ref o_DailyBalance);
            // Code 64054 is thrown when either the return value or the calendar type came back
            // empty. o_DailyBalance is not checked, so it may reach the query without a value.
            if (!o_RetVal.Value.HasValue || !o_EnumCalendarType.Value.HasValue)
            {
                throw new TSDbException(64054);
            }

            // The three values from CheckFiscalPeriod go in after ItemType and before
            // ContainUnApprove. A non-null result that is not a DataTable makes the cast throw
            // InvalidCastException.
            DataTable dt = (DataTable)mItemInOutDailyReport.GetIMStockDailyBalance(
                                                                                    args,
                                                                                    SessionID,
                                                                                    LoginName,
                                                                                    StartDate,
                                                                                    ItemNCodeFrom,
                                                                                    ItemNCodeTo,
                                                                                    IMBookDivideAttribute,
                                                                                    IMBookDivideBatch,
                                                                                    ItemType,
                                                                                    o_RetVal,
                                                                                    o_EnumCalendarType,
                                                                                    o_DailyBalance,
                                                                                    ContainUnApprove,
                                                                                    WarehouseNCodeID,
                                                                                    ItemNCodeName);
            // The method returns nothing, so callers read the report from args.SelectResult.
            args.SelectResult = dt;
        }
    }
}

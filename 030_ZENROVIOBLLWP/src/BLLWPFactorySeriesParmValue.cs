/*
 * Forwards the save and delete of a factory-series parameter value to a data-access object that
 * DataOpeartion creates once in the constructor. Save validates the data state first, passes the
 * values to the data layer, and only then acts on the validation result. Delete goes straight to
 * the data layer with no validation. OnGetSPTypeMethod maps numeric operation codes to the stored
 * procedure names for these two operations.
 */
using System;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DWPUB.BLL;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.SPID;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLWP
{
    public class BLLWPFactorySeriesParmValue : BLLObjectBase
    {
        /// <summary>
        /// Data-access object that both operations delegate to; it is set only by the constructor.
        /// </summary>
        private IDALWPFactorySeriesParmValue mWPFactorySeriesParmValue = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLWPFactorySeriesParmValue()
        {
            // The factory result is cast to the interface, so a factory object of another type
            // throws InvalidCastException while this object is being constructed.
            this.mWPFactorySeriesParmValue = (IDALWPFactorySeriesParmValue)DataOpeartion.CreateWPFactorySeriesParmValue();
        }
        #region GetSPType

        /// <summary>
        /// 获取存储过程的名字
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string spname = "";

            // Code 1231000 gives the save procedure name and 1231001 gives the delete name; any
            // other code falls through and returns an empty string.
            switch (iSPType)
            {
                case 1231000: 
                    spname = "WPFactorySeriesParmValue_Save";
                    break;
                case 1231001: 
                    spname = "WPFactorySeriesParmValue_Delete";
                    break;
            }

            return spname;
        }
        #endregion

        /// <summary>
        /// 保存WPFactorySeriesParmValue
        /// </summary>
        /// <param name="SessionID">Session ID</param>
        /// <param name="FactorySeriesParmValueID">FactorySeriesParmValueID</param>
        /// <param name="FactorySeriesID">FactorySeriesID</param>
        /// <param name="SeriesParmValue">SeriesParmValue</param>
        /// <param name="ConstParmID">ConstParmID</param>
        public void WPFactorySeriesParmValue_Save(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID SessionID, ref t_BigID FactorySeriesParmValueID, t_BigID FactorySeriesID, t_Formula SeriesParmValue, t_BigID ConstParmID)
        {
            string validateStateErrorMsg = "";
            Boolean bHasError = false;

            // Validation checks FactorySeriesID, SeriesParmValue and ConstParmID, returns a
            // message and sets bHasError through the out parameter.
            validateStateErrorMsg = DBPageingSearch.T4CommonBLL.mWorkFlowDataValidator.ValidateDataState(args, SessionID, out bHasError, FactorySeriesID, SeriesParmValue, ConstParmID);

            // This save runs whatever the validation found, and the ID is passed by ref so any
            // value the data layer assigns reaches the caller.
            mWPFactorySeriesParmValue.WPFactorySeriesParmValue_Save(args, ref FactorySeriesParmValueID, FactorySeriesID, SeriesParmValue, ConstParmID);

            // A raised flag goes to ReportDataStateError, a non-blank message without the flag
            // goes to ExistConstraint, and a blank message with no flag reports nothing.
            if (bHasError)
            {
                Tools.ReportDataStateError(args, SessionID, FactorySeriesID, "WPFactorySeriesParmValue", string.Empty, validateStateErrorMsg);
            }
            else if (!string.IsNullOrWhiteSpace(validateStateErrorMsg))
            {
                Tools.ExistConstraint(args, SessionID, FactorySeriesID, "WPFactorySeriesParmValue", string.Empty, validateStateErrorMsg);
            }
        }

        /// <summary>
        /// 删除WPFactorySeriesParmValue
        /// </summary>
        /// <param name="FactorySeriesParmValueID">FactorySeriesParmValueID</param>
        public void WPFactorySeriesParmValue_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FactorySeriesParmValueID)
        {
            this.mWPFactorySeriesParmValue.WPFactorySeriesParmValue_Delete(args, FactorySeriesParmValueID);
        }
    }
}

/*
 * Packs the fiscal period details to display into a read-only argument object: the period text,
 * its ID, year and month value, whether the request came from period info, and the name of the
 * module to open. The single constructor sets every value once, and getters expose them.
 */
namespace ZalveZa.BaseType
{
    /// <summary>
    /// 要显示会计期期间的事件参数
    /// </summary>
    public class ShowPeriodArgs
    {
        /// <summary>
        /// The initial values here (empty strings, FromPeriodInfo true) never reach a getter,
        /// because the only constructor assigns every field.
        /// </summary>
        private string _strPeriodInfo = "";
        private int _iFiscalPeriodID;
        private int _iFiscalYear;
        /// <summary>
        /// Stored as a byte, so the period value can range from 0 to 255 and is not range-checked
        /// here.
        /// </summary>
        private byte _bytFiscalPeriod;
        private bool _FromPeriodInfo = true;
        private string _strModuleName = "";

        public ShowPeriodArgs(
            // 期别信息
            string strPeriodInfo,
            // 期别序列号
            int iFiscalPeriodID,
            // 期别年份
            int iFiscalYear,
            // 期别的月份值
            byte bytFiscalPeriod,
            // 是不是地会计期PeriodInfo打开
            bool bFromPeriodInfo,
            // 增加传输的参数，存储打开模块的名称，不能为空
            // 所有要传对应的模块的名称，不然无法打开期别信息
            string strModuleName
            )
        {
            _strPeriodInfo = strPeriodInfo;
            _iFiscalPeriodID = iFiscalPeriodID;
            _iFiscalYear = iFiscalYear;
            _bytFiscalPeriod = bytFiscalPeriod;
            _FromPeriodInfo = bFromPeriodInfo;
            _strModuleName = strModuleName;
        }

        public string PeriodInfo
        {
            get { return _strPeriodInfo; }
        }
        /// <summary>
        /// 增加这个模块名称
        /// </summary>
        public string ModuleName
        {
            get { return _strModuleName; }
        }
        public int FiscalPeriodID
        {
            get { return _iFiscalPeriodID; }
        }

        public int FiscalYear
        {
            get { return _iFiscalYear; }
        }

        public byte FiscalPeriod
        {
            get { return _bytFiscalPeriod; }
        }

        public bool FromPeriodInfo
        {
            get { return _FromPeriodInfo; }
        }
    }
}

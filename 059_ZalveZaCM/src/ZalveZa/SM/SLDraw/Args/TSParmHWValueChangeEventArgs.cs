/*
 * Pairs a decimal value with a code string; both are set once by the constructor and read back
 * through ParmValue and ParmCode, which have no setters.
 */
namespace ZalveZa.SM.SLDraw.Args
{
    /// <summary>
    /// FormValue事件数据类
    /// </summary>
    public class TSParmHWValueChangeEventArgs
    {
        #region ● 属性(简单) ======================================== 
        /// <summary>
        /// 值
        /// </summary>
        private decimal mobjParmValue = 0;
        /// <summary>
        /// 值
        /// </summary>
        public decimal ParmValue
        {
            get { return mobjParmValue; }
        }
        /// <summary>
        ///代码
        /// </summary>
        private string mstrParmCode = "";
        /// <summary>
        ///代码
        /// </summary>
        public string ParmCode
        {
            // The code is stored as passed, so a null argument yields null here rather than the
            // empty default.
            get { return mstrParmCode; }
        }
        #endregion ● 属性(简单) =====================================

        #region ● 构造函数 ===========================================
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strParmCode"></param>
        /// <param name="iParmValue"></param>
        public TSParmHWValueChangeEventArgs(decimal iParmValue, string strParmCode) : base()
        {
            // The value comes first in the argument list and the code second, so callers must pass
            // them in that order.
            mobjParmValue = iParmValue;
            mstrParmCode = strParmCode;
        }
        #endregion ● 构造函数 ========================================
    }
}

/*
 * Business-layer reads and writes of key/value system settings. Each getter calls the same
 * data-access Get, which returns the stored value as text. GetBool and GetBigint then convert that
 * text to a boolean or a big integer, and GetString returns it as it is. Save writes a text value
 * under a key. The constructor gets the data-access object from DataOpeartion, and
 * OnGetSPTypeMethod maps four operation codes to method names.
 */
namespace ZENROVIO.BLLSBBase
{
    using System;
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALFactorySBBase;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALSBBase;
    using CYSAREX.DWPUB.BLL;

    /// <summary>
    /// 系统值 BLLSBSystemValue 的摘要说明。
    /// </summary>
    public class BLLSBSystemValue : BLLObjectBase
    {
        /// <summary>
        /// BLLSBSystemValue所处理的逻辑类型
        /// </summary>
        public IDALSBSystemValue mSBSystemValue;


        /// <summary>
        /// 构造函数BLLSBSystemValue,用来初始化BLLSBSystemValue类的一个实例。
        /// </summary>
        public BLLSBSystemValue()
        {
            this.mSBSystemValue = (IDALSBSystemValue) DataOpeartion.CreateSBSystemValue();
        }

        /// <summary>
        ///  重载OnGetSPTypeMethod方法获取枚举的数据操作类型的真正方法
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns>返回属性的字符串</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPType;

            // Any code other than the four listed gives an empty string.
            switch (iSPType)
            {
                case 1025001 :
                    strSPType = "GetBool";
                    break;
                case 1025002 :
                    strSPType = "GetBigint";
                    break;
                case 1025003 :
                    strSPType = "GetString";
                    break;
                case 1025000 :
                    strSPType = "Save";
                    break;
                default :
                    strSPType = "";
                    break;

            }
            return strSPType;
        }

        /// <summary>
        /// 根据关键字获取系统表的值(布尔型)
        /// </summary>
        /// <param name="args">数据库接口访问参数</param>
        /// <param name="SBSystemKey">关键字</param>
        /// <param name="SBSystemValue">读取的值(布尔型)</param>
        public void GetBool(DALExecuteArgs args, t_Desc SBSystemKey, out t_Bool SBSystemValue)
        {
            t_nDesc V = new t_nDesc();

            this.mSBSystemValue.Get(args, SBSystemKey, out V);
            // Empty text or any integer equal to zero gives t_Bool(0), and any other integer gives
            // t_Bool(1); for example "0" gives 0 and "5" gives 1. Text that is not an integer
            // makes Convert.ToInt32 throw.
            if (V.Value != "" && Convert.ToInt32(V.Value) != 0)
            {
                SBSystemValue = new t_Bool(1);

            }
            else
            {
                SBSystemValue = new t_Bool(0);
            }
        }
        /// <summary>
        /// 根据关键字获取系统表的值(bigint)
        /// </summary>
        /// <param name="args">数据库接口访问参数</param>
        /// <param name="SBSystemKey">关键字</param>
        /// <param name="SBSystemValue">读取的值(bigint)</param>
        public void GetBigint(DALExecuteArgs args, t_Desc SBSystemKey, out t_BigID SBSystemValue)
        {
            t_nDesc V = new t_nDesc();

            this.mSBSystemValue.Get(args, SBSystemKey, out V);
            // An empty stored value gives a t_BigID whose Value is null rather than 0, so a
            // missing setting can be told apart from a stored zero; "42" gives 42.
            if (V.Value == "")
            {
                SBSystemValue = new t_BigID(0);
                SBSystemValue.Value = null;
            }
            else
            {
                // Non-numeric text, or a number outside the long range, makes Convert.ToInt64
                // throw.
                SBSystemValue = new t_BigID(Convert.ToInt64(V.Value));
            }
        }
        /// <summary>
        /// 根据关键字获取系统表的值(字符串)
        /// </summary>
        /// <param name="args">数据库接口访问参数</param>
        /// <param name="SBSystemKey">关键字</param>
        /// <param name="SBSystemValue">读取的值(字符串)</param>
        public void GetString(DALExecuteArgs args, t_Desc SBSystemKey, out t_nDesc SBSystemValue)
        {
            // This initial object is replaced by whatever Get assigns to the out parameter, and
            // the text comes back without conversion.
            SBSystemValue = new t_nDesc();
            this.mSBSystemValue.Get(args, SBSystemKey, out SBSystemValue);
        }
        /// <summary>
        /// 根据关键字保存系统值
        /// </summary>
        /// <param name="args">数据库交互传出和传入接口</param>
        /// <param name="SBSystemKey">系统关键字</param>
        /// <param name="SBSystemValue">系统表的值</param>
        public void Save(DALExecuteArgs args, t_Desc SBSystemKey, t_nDesc SBSystemValue)
        {
            // The value is stored as given, so GetBool and GetBigint can only read it later if it
            // is integer text.
            this.mSBSystemValue.Save(args, SBSystemKey, SBSystemValue);
        }
    }
}

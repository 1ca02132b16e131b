/*
 * Holds one parameter's code, type, name, value and formula, normalising the value according to
 * its type on construction. The constructor sets defaults, creates an empty relation dictionary,
 * runs the OnInitialized hook, converts the value, then assigns every argument. Copy builds
 * through the same constructor, so the value is normalised again and the copy gets its own new
 * DictRelateCode.
 */
using System;
using System.Collections.Generic;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 参数相关信息
    /// </summary>
    public partial class ParamCodeInfo
    {
        #region 字段定义

        //字段定义
        public string ParmCode;
        public enDoorParmDBType DoorParmDBType;
        public string ParmName;
        public string ParmValue;
        public string ParmFormula;
        /// <summary>
        ///  是否需要重新运算
        /// </summary>
        public bool NeedCalculate;
        /// <summary>
        /// 是否有@ 符号
        /// </summary>
        private bool _HasAtSymbol;
        public bool HasAtSymbol { get { return _HasAtSymbol; } set { _HasAtSymbol = value; } }
        public Dictionary<string, string> DictRelateCode;

        #endregion

        /// <summary>
        /// Model的构造函数，根据参数的不同，对全部或单个参数进行赋值
        /// </summary>
        /// <param name="ParmCode">ParmCode</param>
        /// <param name="DoorParmDBType"></param>
        /// <param name="ParmName"></param>        
        /// <param name="ParmValue"></param>
        /// <param name="ParmFormula"></param>
        /// <param name="NeedCalculate"></param>
        public ParamCodeInfo(string ParmCode, enDoorParmDBType DoorParmDBType, string ParmName, string ParmValue, string ParmFormula, bool NeedCalculate)
        {
            // 初始化
            this.ParmCode = "";
            this.ParmName = "";
            this.ParmValue = "";
            this.ParmFormula = "";
            this.NeedCalculate = true;
            DictRelateCode = new Dictionary<string, string>();
            // The hook runs before conversion and assignment, so it sees only the default field
            // values; without an implementation of the partial method the call is dropped.
            OnInitialized(this);

            // 针对不同类型控制转换
            if (DoorParmDBType == enDoorParmDBType.Boolean)
            {
                // Case-insensitive "true" or "1" become "1"; anything else, such as "yes", becomes
                // "0"; a null value throws here.
                if (ParmValue.ToUpper().Equals("TRUE") || ParmValue.ToUpper().Equals("1"))
                    ParmValue = "1";
                else
                    ParmValue = "0";
            }
            else if (DoorParmDBType == enDoorParmDBType.Decimal)
            {
                decimal dec;
                // A failed parse leaves dec at zero, so "abc" is stored as "0".
                decimal.TryParse(ParmValue, out dec);
                ParmValue = dec.ToString();
            }
            else if (DoorParmDBType == enDoorParmDBType.Long)
            {
                decimal dec;
                // Text that is not a decimal is kept unchanged; otherwise it is rounded to a whole
                // number, so "12.7" becomes "13", and a result outside the long range becomes "0".
                if (decimal.TryParse(ParmValue, out dec))
                {
                    long bol;
                    long.TryParse(dec.ToString("0"), out bol);
                    ParmValue = bol.ToString();
                }
            }

            // 赋值
            this.ParmCode = ParmCode;
            this.DoorParmDBType = DoorParmDBType;
            this.ParmName = ParmName;
            this.ParmValue = ParmValue;
            this.ParmFormula = ParmFormula;
            this.NeedCalculate = NeedCalculate;
        }

        static partial void OnInitialized(ParamCodeInfo info);

        #region 拷贝方法

        public ParamCodeInfo Copy()
        {
            return new ParamCodeInfo(ParmCode, DoorParmDBType, ParmName, ParmValue, ParmFormula, NeedCalculate);
        }

        #endregion
    }
}

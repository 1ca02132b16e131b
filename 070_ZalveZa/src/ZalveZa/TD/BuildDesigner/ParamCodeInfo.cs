/*
 * Holds one parameter's code, type, name, value and formula. The constructor rewrites the value
 * into a canonical text form for its declared type before storing it. Boolean values become "1" or
 * "0". Decimal values are reparsed. Long values are rounded to a whole number when numeric. Copy
 * builds a fresh instance through the same constructor.
 */
using System.Collections.Generic;
using ZalveZa.TD.BuildDesigner.Utils;
using ZalveZa.DoorDesign;

namespace ZalveZa.TD.BuildDesigner
{
    public class ParamCodeInfo
    {
        public string ParmCode = "";
        public enDoorParmDBType DoorParmDBType;
        public string ParmName = "";
        public string ParmValue = "";
        public string ParmFormula = "";
        public bool NeedCalculate = true;

        //是参数值时：为空; 如果是其他参数的对应码时：主表对应码 - 从表对应码
        public Dictionary<string, string> DictRelateCode;

        public ParamCodeInfo(string ParmCode, enDoorParmDBType DoorParmDBType, string ParmName, string ParmValue, string ParmFormula,
            bool NeedCalculate)
        {
            // Any case of "true", and "1", give "1". Every other text, for example "yes", gives
            // "0".
            if (DoorParmDBType == enDoorParmDBType.Boolean)
            {
                if (ParmValue.ToUpper().Equals("TRUE") || ParmValue.ToUpper().Equals("1"))
                    ParmValue = "1";
                else
                    ParmValue = "0";
            }
            else if (DoorParmDBType == enDoorParmDBType.Decimal)
            {
                decimal dValue;
                // A failed parse leaves dValue at 0, so "abc" is stored as "0".
                decimal.TryParse(ParmValue, out dValue);
                ParmValue = dValue.ToString();
            }
            else if (DoorParmDBType == enDoorParmDBType.Long)
            {
                decimal dValue;
                // Text that is not numeric is kept unchanged for Long, unlike Decimal.
                if (decimal.TryParse(ParmValue, out dValue))
                {
                    long lValue;
                    // Formatting with "0" rounds to a whole number first, so "12.7" becomes "13".
                    long.TryParse(dValue.ToString("0"), out lValue);
                    ParmValue = lValue.ToString();
                }
            }

            this.ParmCode = ParmCode;
            this.DoorParmDBType = DoorParmDBType;
            this.ParmName = ParmName;
            this.ParmValue = ParmValue;
            this.ParmFormula = ParmFormula;

            this.NeedCalculate = NeedCalculate;

            this.DictRelateCode = new Dictionary<string, string>();
        }

        #region 浅层拷贝

        public ParamCodeInfo Copy()
        {
            // Goes back through the constructor, so the value is normalized again. DictRelateCode
            // is not carried over: the copy gets a new, empty dictionary.
            return new ParamCodeInfo(this.ParmCode, this.DoorParmDBType, this.ParmName, this.ParmValue, this.ParmFormula, this.NeedCalculate);
        }

        #endregion
    }
}

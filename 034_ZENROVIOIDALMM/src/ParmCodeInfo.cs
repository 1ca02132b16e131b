using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    /// <summary>
    /// 参数编码信息父类
    /// </summary>
    public class ParmCodeInfo
    {
        #region 构造方法
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="ParmCode"></param>
        /// <param name="DoorParmDBType"></param>
        /// <param name="ParmName"></param>
        /// <param name="ParmValue"></param>
        /// <param name="ParmFormula"></param>
        public ParmCodeInfo(string ParmCode, int DoorParmDBType, string ParmName,
                            string ParmValue, string ParmFormula)
        {
            // The fields are copied as given, with no checks. A null code, name, value or formula
            // stays null, and DoorParmDBType is not limited to the documented values 1, 2 and 3.
            this.ParmCode = ParmCode;
            this.DoorParmDBType = DoorParmDBType;
            this.ParmName = ParmName;
            this.ParmValue = ParmValue;
            this.ParmFormula = ParmFormula;
            // ParmFormulaSP is not a constructor argument, so it starts as an empty string rather
            // than null. Callers that read it before assigning a stored-procedure formula get ""
            // and can test it without a null check.
            this.ParmFormulaSP = "";
        }
        #endregion 构造方法

        /// <summary>
        /// 参数编码
        /// </summary>
        public string ParmCode;
        /// <summary>
        /// 参数数据库类型（1、数字型（以及日期型）；2、浮点型；3、区间类型：以逗号相隔）
        /// </summary>
        public int DoorParmDBType;
        /// <summary>
        /// 参数名称
        /// </summary>
        public string ParmName;
        /// <summary>
        /// 参数值，用于报价
        /// </summary>
        public string ParmValue;
        /// <summary>
        /// 公式SQL，用于报价
        /// </summary>
        public string ParmFormula;
        /// <summary>
        /// 公式SP，用于工厂报价
        /// </summary>
        public string ParmFormulaSP;
    }
}

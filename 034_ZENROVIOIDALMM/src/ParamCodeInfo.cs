namespace ZENROVIO.IDALMM
{
    /// <summary>
    /// 参数编码信息父类
    /// </summary>
    public class ParamCodeInfo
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
        public ParamCodeInfo(string ParmCode, int DoorParmDBType, string ParmName,
                            string ParmValue, string ParmFormula)
        {
            // Arguments are stored unchecked, so nulls pass through. Unlike ParmCodeInfo, this
            // class has no ParmFormulaSP field; changing one class does not change the other.
            this.ParmCode = ParmCode;
            this.DoorParmDBType = DoorParmDBType;
            this.ParmName = ParmName;
            this.ParmValue = ParmValue;
            this.ParmFormula = ParmFormula;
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
    }
}

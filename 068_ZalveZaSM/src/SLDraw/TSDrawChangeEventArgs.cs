namespace ZalveZa.SM.SLDraw
{
    /// <summary>
    /// 绘制图片更改的事件参数
    /// </summary>
    public class TSDrawChangeEventArgs
    {
        private System.Drawing.Image img;

        /// <summary>
        /// 用于外部读取新的图片
        /// </summary>
        public System.Drawing.Image ReturnDrawImage => img;

        /// <summary>
        /// 绘制图片更改的事件参数
        /// </summary>
        /// <param name="img"></param>
        public TSDrawChangeEventArgs(System.Drawing.Image img)
        {
            this.img = img; 
        }
    }

    /// <summary>
    /// 横竖艾值改变事件的事件参数
    /// </summary>
    public class TSParmHWValueChangeEventArgs
    {
        private decimal iParmValue;
        private string strParmCode;

        /// <summary>
        /// 用于读取继续后的横竖艾值
        /// </summary>
        public decimal ParmValue => iParmValue;
        /// <summary>
        /// 用于读取横竖艾的代码
        /// </summary>
        public string ParmCode => strParmCode;

        /// <summary>
        /// 横竖艾值改变事件的事件参数
        /// </summary>
        /// <param name="iParmValue"></param>
        /// <param name="strParmCode"></param>
        public TSParmHWValueChangeEventArgs(decimal iParmValue, string strParmCode)
        {
            this.iParmValue = iParmValue;
            this.strParmCode = strParmCode;
        }
    }
}

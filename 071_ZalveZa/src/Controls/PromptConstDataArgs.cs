namespace ZalveZa.Controls
{
    /// <summary>
    /// TSDataGridViewColumnInfoExt类的PromptConstDataArgs传入参数
    /// </summary>
    public class PromptConstDataArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strFieldName">第一个返回列名</param>
        /// <param name="strCustomerCriteria">自定义条件语句(例如:姓名 like '张%')</param>
        public PromptConstDataArgs(string strFieldName, string strCustomerCriteria)
        {
            // The field name is fixed after construction; only the criteria can change later.
            this.strFieldName = strFieldName;
            this.strCustomerCriteria = strCustomerCriteria;
        }

        /// <summary>
        /// 第一个返回列名
        /// </summary>
        public string FieldName
        {
            get { return strFieldName; }
        }

        /// <summary>
        /// 自定义条件语句(例如:姓名 like '张%')
        /// </summary>
        public string CustomerCriteria
        {
            get { return strCustomerCriteria; }
            set { strCustomerCriteria = value; }
        }

        /// <summary>
        /// These initializers run before the constructor body, so the constructor arguments always
        /// replace them, including null.
        /// </summary>
        private string strFieldName = "";
        private string strCustomerCriteria = "";
    }
}

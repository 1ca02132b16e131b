/*
 * Holds the settings of a grid column's prompt lookup: a business object id, a constant field name
 * and a class id. Clone copies them into a new instance.
 */
using System;

namespace ZalveZa.Controls
{
    /// <summary>
    /// 扩展的TSDataGridViewColumnInfo
    /// </summary>
    public class TSDataGridViewColumnInfoExt : ICloneable
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TSDataGridViewColumnInfoExt()
		{
            // Starts the field name as an empty string rather than null; the two ids start at 0.
            ConstantFieldName = "";
		}

        private int m_PromptBizObjID;
        /// <summary>
        /// BizObjID
        /// </summary>
        public int PromptBizObjID
        {
            get { return m_PromptBizObjID; }
            set { m_PromptBizObjID = value; }
        }

        private string m_ConstantFieldName;
        /// <summary>
        /// 常数第一个返回列字段名
        /// </summary>
        public string ConstantFieldName
        {
            get { return m_ConstantFieldName; }
            set { m_ConstantFieldName = value; }
        }

        private int m_NCodeClassID;
        /// <summary>
        /// 电子名片类目ID
        /// </summary>
        public int NCodeClassID
        {
            get { return m_NCodeClassID; }
            set { m_NCodeClassID = value; }
        }

        #region ICloneable 成员

        /// <summary>
        /// 克隆
        /// </summary>
        public object Clone()
        {
            // Creates the object's runtime type, so cloning a subclass gives that subclass, which
            // needs a public parameterless constructor; only these three properties are copied.
            TSDataGridViewColumnInfoExt item = (TSDataGridViewColumnInfoExt)Activator.CreateInstance(this.GetType());
            item.NCodeClassID = NCodeClassID;
            item.PromptBizObjID = PromptBizObjID;
            item.ConstantFieldName = ConstantFieldName;
            return item;
        }

        #endregion
    }
}

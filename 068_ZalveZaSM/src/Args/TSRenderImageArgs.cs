using System.Data;

namespace ZalveZa.SM.Args
{
    /// <summary>
    /// LayoutOptions 使用
    /// </summary>
    public class TSRenderImageArgs
    {
        /// <summary>
        /// 所选中Item行，里面主要包含renderbase的数据
        /// </summary>
        DataRow m_drSelectedItem;
        /// <summary>
        /// 所选中Item行，里面只要包含renderbase的数据
        /// </summary>
        public DataRow SelectedItemRow
        {
            // The row is kept by reference, so it still points at its DataTable and reflects later
            // edits made to that row.
            get { return m_drSelectedItem; }
            set { m_drSelectedItem = value; }
        }
        
        /// <summary>
        /// Renderbase TYPE的类型
        /// </summary>
        int m_iRenderBaseType;
        /// <summary>
        /// Renderbase TYPE的类型
        /// </summary>
        public int RenderBaseType
        {
            // The type is a plain int with no range check. Whatever the caller passes is stored
            // unchanged.
            get { return m_iRenderBaseType; }
            set { m_iRenderBaseType = value; }
        }


        /// <summary>
        /// 类的初始化
        /// </summary>
        /// <param name="drSelectedItem">所选中Item行，里面主要包含renderbase的数据</param>
        /// <param name="iRenderBaseType">Renderbase TYPE的类型</param>
        public TSRenderImageArgs(DataRow drSelectedItem, int iRenderBaseType)
        {
            // Both values come from the caller and neither is validated. A null row is stored as
            // null.
            this.m_drSelectedItem = drSelectedItem;
            this.m_iRenderBaseType=iRenderBaseType;
        }
    }

}

/*
 * Carries the index of a tab being closed. The index is set once in the constructor and read back
 * through the read-only CloseTabIndex property.
 */
using ZalveZa.BaseType;
using System.Windows.Forms;

namespace ZalveZa.UIBase_Perm.MenuTab
{
    public class AppTabCloseEventArgs
    {
        private int m_CloseTabIndex;
        /// <summary>
        /// 关闭Tab的序号（APP_UI_MENUTAB_TAG.Tab_Index）
        /// </summary>
        public int CloseTabIndex
        {
            get { return m_CloseTabIndex; }
        }

        public AppTabCloseEventArgs(int closeTabIndex)
        {
            m_CloseTabIndex = closeTabIndex;
        }
    }
}

/*
 * Carries the business object ID and the child PluginQuery to subscribers after a child form has
 * been added to a query. Both values are fixed by the constructor and are read-only afterwards.
 */
using ZalveZa.Controls;
using ZalveZa.Presentation;
using System.Windows.Forms;

namespace ZalveZa.Plugin
{
    /// <summary>
    /// 子表单加入Query后的事件参数类
    /// </summary>
    public class ChildQueryAddedEventArgs
    {
        private PluginQuery pluginQuery;
        public PluginQuery ChildPluginQuery
        {
            get
            {
                return pluginQuery;
            }
        }
        private int iBizObjID;
        public int BizObjID
        {
            get
            {
                return iBizObjID;
            }
        }
        /// <summary>
        /// The arguments come in the order ID, then query. Both are stored without checks, so a
        /// null query reaches subscribers unchanged.
        /// </summary>
        public ChildQueryAddedEventArgs(int iBizObjID, PluginQuery query)
        {
            pluginQuery = query;
            this.iBizObjID = iBizObjID;
        }

    }
}

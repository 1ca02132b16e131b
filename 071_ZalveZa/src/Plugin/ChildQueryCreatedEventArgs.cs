/*
 * Carries the business object ID and the child PluginQuery to subscribers once a child form has
 * been initialized. It has the same shape as the added-event arguments, and both values are
 * read-only after construction.
 */
using ZalveZa.Controls;
using ZalveZa.Presentation;
using System.Windows.Forms;
namespace ZalveZa.Plugin
{
    /// <summary>
    /// 子表单初始化后的事件参数类
    /// </summary>
    public class ChildQueryCreatedEventArgs 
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
        /// Stores both values as given, with no validation. A null query is passed on to
        /// subscribers as null.
        /// </summary>
        public ChildQueryCreatedEventArgs(int iBizObjID, PluginQuery query)
        {
            pluginQuery = query;
            this.iBizObjID = iBizObjID;
        }
    }

}

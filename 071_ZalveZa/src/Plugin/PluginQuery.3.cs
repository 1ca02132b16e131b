/*
 * Publishes the query plugin's events through explicit add and remove accessors. Each event
 * forwards its subscribers to its own private backing delegate, and no two events share one.
 * Raising the events is left to the other parts of this partial class.
 */
namespace ZalveZa.Plugin
{

    using System;
    using ZalveZa.Presentation;
    using ZalveZa.UIControl;

    /// <summary>
    /// Query插件
    /// </summary>
    public sealed partial class PluginQuery : ZalveZa.IUI.IPlugin
    {
        /// <summary>
        /// The add accessor combines the handler into gdf. Adding the same handler twice makes it
        /// run twice. One remove drops only its last occurrence, and removing a handler that was
        /// never added leaves gdf unchanged.
        /// </summary>
        public event BeforeSaveCriteriaProjectEventHandler BeforeSaveCriteriaProject
        {
            add { gdf += value; }
            remove { gdf -= value; }
        }
        /// <summary>
        /// 获取Editor界面要保存的数据
        /// </summary>
        public event PlgGetCriteriaProjectData4SaveEventHandler GetCriteriaProjectData4SaveEvent
        {
            add { gdg += value; }
            remove { gdg -= value; }
        }
        /// <summary>
        /// 获取要求被显示的数据
        /// </summary>
        public event PlgDisplaySelectedProjectCriteriaEventHandler DisplaySelectedProjectCriteriaEvent
        {
            add { gdh += value; }
            remove { gdh -= value; }
        }
        public event PrepareGridCriteriaFieldEventHandler PrepareGridCriteriaFieldEvent
        {
            add { gdi += value; }
            remove { gdi -= value; }
        }
        /// <summary>
        /// Uses the plain System.EventHandler, so handlers receive only the sender and an
        /// EventArgs.
        /// </summary>
        public event System.EventHandler CriteriaEditorCreated
        {
            add { gdj += value; }
            remove { gdj -= value; }
        }

        public event MakeListPageBySPParmTableEventHandler MakeListPageBySPParmTableEvent
        {
            add { gdk += value; }
            remove { gdk -= value; }
        }
        /// <summary>
        /// 查询前发生事件
        /// </summary>
        public event BeforeQueryEventHandler BeforeQuery
        {
            add { gdl += value; }
            remove { gdl -= value; }
        }


        /// <summary>
        /// 检索页面数据与Page不同，需要指定DataTableName
        /// </summary>
        /// <remarks>
        /// 检索页面数据与Page不同，需要指定DataTableName
        /// </remarks>
        public event TSGetPageDataEventHandler RetrievePageDataEvent
        {
            // This event and RetrieveOverviewDataEvent share the same summary text but have
            // different handler types and separate backing delegates. Subscribing to one never
            // subscribes to the other.
            add { gdm += value; }
            remove { gdm -= value; }
        }

        /// <summary>
        /// 检索页面数据与Page不同，需要指定DataTableName
        /// </summary>
        /// <remarks>
        /// 检索页面数据与Page不同，需要指定DataTableName
        /// </remarks>
        public event TSGetOverviewDataEventHandler RetrieveOverviewDataEvent
        {
            add { gdn += value; }
            remove { gdn -= value; }
        }

        /// <summary>
        /// 检索Schema数据，与Page不同，需要指定DataTableName
        /// </summary>
        public event TSGetDataEventHandler RetrieveSchemaDataEvent
        {
            // Removing the last subscriber leaves gdo null.
            add { gdo += value; }
            remove { gdo -= value; }
        }
    }
}

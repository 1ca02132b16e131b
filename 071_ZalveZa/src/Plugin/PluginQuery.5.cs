/*
 * Exposes a query screen to plugin code by forwarding subscriptions for ten events into private
 * delegate fields, handing out an advanced query built from the same screen, sharing one parameter
 * dictionary with callers, and relaying toolbar button lookup, addition and indexing to the
 * screen's button adapter. The button members need that adapter to exist on the screen first, and
 * throw otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CYSAREX;
using ZalveZa;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using ZalveZa.IUI;
using CYSAREX.DWPUB.Contants;


namespace ZalveZa.Plugin
{
    public sealed partial class PluginQuery : IPlugin
    {
        /// <summary>
        /// 界面外部处理控件中的结果事件
        /// </summary>
        public event PromptReturnEventHandler UIPromptReturn
        {
            // Each accessor in this block adds a handler to, or removes one from, a private
            // delegate field. Raising the event means invoking that field. Removing a handler that
            // was never added leaves the field unchanged.
            add { this.gea += value; }
            remove { this.gea -= value; }
        }
        /// <summary>
        /// 界面关闭事件
        /// </summary>
        public event UIClosingEventHandler UIClosing
        {
            add { this.geb += value; }
            remove { this.geb -= value; }
        }
        /// <summary>
        /// 界面创建完成事件
        /// </summary>
        public event EventHandler UIReady
        {
            add { this.gec += value; }
            remove { this.gec -= value; }
        }
        /// <summary>
        /// 外部查看选择结果时选择将事件 ----- 当选择状态时将调用此事件
        /// </summary>      
        public event UIShowEditEventHandler UIShowEdit
        {
            add { this.ged += value; }
            remove { this.ged -= value; }
        }

        /// <summary>
        /// 在其他单据中创建编辑时的事件
        /// </summary>
        public event UIOpenEditEventHandler UICreateEdit
        {
            add { this.gee += value; }
            remove { this.gee -= value; }
        }
        /// <summary>
        /// 获取工程过滤数据
        /// </summary>
        public event GetCriteriaProjectDataEventHandler GetCriteriaProjectDataEvent
        {
            add { this.gef += value; }
            remove { this.gef -= value; }
        }
        /// <summary>
        /// 获取供应商过滤数据
        /// </summary>
        public event GetSupplierCriteriaProjectDataEventHandler GetSupplierCriteriaProjectDataEvent
        {
            add { this.geg += value; }
            remove { this.geg -= value; }
        }

        /// <summary>
        /// 由业务调用获取查询对象Guid
        /// </summary>
        public event GetPKeyValueEventHandler GetPKeyValueEvent
        {
            add { this.geh += value; }
            remove { this.geh -= value; }
        }

        /// <summary>
        /// 网格配置数据
        /// </summary>
        public event GetResultConfigDataEventHandler GetResultConfigDataEvent
        {
            add { this.gei += value; }
            remove { this.gei -= value; }
        }

        /// <summary>
        /// 过滤器设置数据
        /// </summary>
        public event GetCriteriaConfigDataEventHandler GetCriteriaConfigDataEvent
        {
            add { this.gej += value; }
            remove { this.gej -= value; }
        }
        /// <summary>
        /// Internal so only the query screen creates the plugin; the advanced query gets both the
        /// screen and this plugin, so it must be built after query is assigned.
        /// </summary>
        internal PluginQuery(PresentationQuery query, Control.ControlCollection controls)
        {
            this.query = query;
            // Created here in the constructor, before any caller can reach PassValue, so that
            // property never returns null on a freshly built plugin.
            this.qParms = new Dictionary<string, object>();
            // Runs last, after query and qParms are assigned, so the partly built plugin handed to
            // AdvanceQuery already has both fields set.
            this.advanceQuery = new AdvanceQuery(query, this, controls);
        }

        public AdvanceQuery Advance
        {
            get
            {
                return this.advanceQuery;
            }
        }
        public Dictionary<string, object> PassValue
        {
            get
            {
                // Returns the same dictionary instance rather than a copy, so entries that callers
                // add or change are shared with this plugin.
                return this.qParms;
            }
        }
        /// <summary>
        /// 按钮工具栏上存在的所有按钮
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public IERPButton GetButtonInAll(string name)
        {
            // Throws a plain Exception when the screen's button adapter is null, for example
            // before the toolbar is built. AddButton and IndexOf repeat this same guard.
            if (this.query.AdapterButton == null) throw new Exception("按钮工具栏未创建，不能访问按钮。"); 
            return this.query.AdapterButton.GetButtonInAll(name);
        }
        public IERPButton AddButton(IAdapterButtonCreateArgs args)
        {
            if (this.query.AdapterButton == null) throw new Exception("按钮工具栏未创建，不能添加按钮。"); 
            // Whatever the adapter returns for the new button is passed straight back to the
            // caller.
            return this.query.AdapterButton.AddButton(args); 
        }
        public int IndexOf(IERPButton button)
        {
            if (this.query.AdapterButton == null) throw new Exception("按钮工具栏未创建，不能访问按钮。"); 
            // The result comes entirely from the adapter's IndexOf; this wrapper adds only the
            // null check.
            return this.query.AdapterButton.IndexOf(button);
        }

    }
}

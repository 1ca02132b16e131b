/*
 * Wraps a PresentationQuery handed in by the plugin and exposes it to plugin code: its config
 * tables, adapters, business object and parent presentation, plus six query-page events that are
 * re-raised with the PluginQuery as sender. Each event keeps its subscribers in a private delegate
 * field, which the add and remove accessors update without locks through a compare-exchange retry
 * loop. The internal On* methods read those fields and fire them through static Raise* helpers.
 * Nearly all access to the query goes through small internal static helpers that take and return
 * object, and the caller casts the result. The constructor calls RuntimeInit and fqu before it
 * stores any argument.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.BizObj;

namespace ZalveZa.Plugin
{
    public sealed partial class AdvanceQuery
    {
        #region 变量
        /// <summary>
        /// 由Plugin传入的Query对象
        /// </summary>
        private ZalveZa.Presentation.PresentationQuery query = null;

        /// <summary>
        /// 记录Plugin自身的对象
        /// </summary>
        private PluginQuery plugin = null;

        /// <summary>
        /// KJB中需要监视的Control
        /// </summary>
        private Control.ControlCollection monitoredControls = null;

        /// <summary>
        /// Query UI的控件集合
        /// </summary>
        private AdvanceUIQueryControls queryControls = null;
        #endregion

        #region 重定义UIBase事件
        /// <summary>
        /// UIOpenFilter事件
        /// </summary>
        private UIOpenFilterEventHandler uiOpenFilter = null;

        /// <summary>
        /// UIFilterReady事件
        /// </summary>
        private PlgUIFilterReadyEventHandler uiFilterReady = null;

        /// <summary>
        /// UIOpenResult事件
        /// </summary>
        private UIOpenResultEventHandler uiOpenResult = null;

        /// <summary>
        /// UIOpenButton事件
        /// </summary>
        private UIOpenButtonEventHandler uiOpenButton = null;

        /// <summary>
        /// AdapterCriteriaCreated事件
        /// </summary>
        private AdapterCriteriaCreatedEventHandler adapterCriteriaCreated = null;

        /// <summary>
        /// AdapterResultCreated事件
        /// </summary>
        private AdapterResultCreatedEventHandler adapterResultCreated = null;
        #endregion

        #region 重定义UIBase事件

        /// <summary>
        /// UIOpenFilter重定义
        /// </summary>
        public event UIOpenFilterEventHandler UIOpenFilter
        {
            #region add
            // The MethodImpl attribute with NoInlining stops the JIT from inlining this accessor.
            // It is put on every member of this class.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // hevUnUse holds the snapshot that the current pass of the loop builds from. Only
                // if the field still holds this snapshot does the exchange below succeed.
                UIOpenFilterEventHandler hevUnUse;
                UIOpenFilterEventHandler hevOriginal, hevNew;
                // The field is read once before the loop. After that, each retry takes its
                // snapshot from the value CompareExchange returned, not from a fresh read.
                hevOriginal = this.uiOpenFilter;
                do
                {
                    hevUnUse = hevOriginal;
                    // Delegates are immutable, so Combine returns a new delegate and leaves the
                    // snapshot untouched. For example, with the field still null, Combine(null,
                    // value) returns value itself.
                    hevNew = (UIOpenFilterEventHandler)CombineHandler(hevUnUse, value);
                    // The new delegate is written only if the field still equals the snapshot, and
                    // the call returns whatever the field held. Suppose two threads add A and B to
                    // a null field at once. Both start from null and one stores A. The other gets
                    // A back, which differs from its null snapshot, so it loops again, combines
                    // from A and stores A+B. Neither handler is lost.
                    hevOriginal = System.Threading.Interlocked.CompareExchange<UIOpenFilterEventHandler>(ref this.uiOpenFilter, hevNew, hevUnUse);
                }
                while ((object)hevOriginal != (object)hevUnUse);
            }
            #endregion
            #region remove
            // Removal uses the same snapshot-and-exchange loop as add, with Delegate.Remove in
            // place of Combine.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                // hevUnUse is the snapshot the retry loop compares against, exactly as in add.
                UIOpenFilterEventHandler hevUnUse;
                UIOpenFilterEventHandler hevOriginal, hevNew;
                // The initial read is made once; later passes reuse the value returned by the
                // exchange.
                hevOriginal = this.uiOpenFilter;
                do
                {
                    hevUnUse = hevOriginal;
                    // Remove drops the last occurrence of value's invocation list from the
                    // snapshot. If value is not subscribed, the snapshot comes back unchanged, so
                    // the exchange rewrites the same delegate and the loop ends. Removing the only
                    // handler yields null.
                    hevNew = (UIOpenFilterEventHandler)RemoveHandler(hevUnUse, value);
                    // The write happens only if no other thread changed uiOpenFilter since the
                    // snapshot was taken. Otherwise the loop retries with the value that thread
                    // left.
                    hevOriginal = System.Threading.Interlocked.CompareExchange<UIOpenFilterEventHandler>(ref this.uiOpenFilter, hevNew, hevUnUse);
                }
                while ((object)hevOriginal != (object)hevUnUse);
            }
            #endregion
        }


        /// <summary>
        /// UIFilterReady重定义
        /// </summary>
        public event PlgUIFilterReadyEventHandler UIFilterReady
        {
            #region add
            // UIFilterReady follows the same lock-free pattern as UIOpenFilter, working on the
            // uiFilterReady field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                PlgUIFilterReadyEventHandler hevUnUse;
                PlgUIFilterReadyEventHandler hevOriginal, hevNew;
                // This is the first snapshot of uiFilterReady; retries take theirs from the
                // exchange result.
                hevOriginal = this.uiFilterReady;
                do
                {
                    hevUnUse = hevOriginal;
                    // The snapshot is combined with the new handler. A null snapshot yields the
                    // handler alone.
                    hevNew = (PlgUIFilterReadyEventHandler)CombineHandler(hevUnUse, value);
                    // The exchange succeeds only if uiFilterReady still matches the snapshot;
                    // otherwise the loop repeats.
                    hevOriginal = System.Threading.Interlocked.CompareExchange<PlgUIFilterReadyEventHandler>(ref this.uiFilterReady, hevNew, hevUnUse);
                }
                while ((object)hevOriginal != (object)hevUnUse);
            }
            #endregion
            #region remove
            // Removal from uiFilterReady works the same way as removal from uiOpenFilter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                PlgUIFilterReadyEventHandler hevUnUse;
                PlgUIFilterReadyEventHandler hevOriginal, hevNew;
                hevOriginal = this.uiFilterReady;
                do
                {
                    hevUnUse = hevOriginal;
                    // If value is not subscribed, Remove returns the snapshot unchanged; if it was
                    // the last handler, the result is null.
                    hevNew = (PlgUIFilterReadyEventHandler)RemoveHandler(hevUnUse, value);
                    hevOriginal = System.Threading.Interlocked.CompareExchange<PlgUIFilterReadyEventHandler>(ref this.uiFilterReady, hevNew, hevUnUse);
                }
                while ((object)hevOriginal != (object)hevUnUse);
            }
            #endregion
        }


        /// <summary>
        /// UIOpenResult重定义
        /// </summary>
        public event UIOpenResultEventHandler UIOpenResult
        {
            #region add
            // UIOpenResult uses the same add and remove retry loops, on the uiOpenResult field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                UIOpenResultEventHandler hevUnUse;
                UIOpenResultEventHandler hevOriginal, hevNew;
                hevOriginal = this.uiOpenResult;
                do
                {
                    hevUnUse = hevOriginal;
                    // The new combined delegate is built from the snapshot, never from the live
                    // field.
                    hevNew = (UIOpenResultEventHandler)CombineHandler(hevUnUse, value);
                    // If another thread changed uiOpenResult in the meantime, its value is
                    // returned and becomes the next snapshot.
                    hevOriginal = System.Threading.Interlocked.CompareExchange<UIOpenResultEventHandler>(ref this.uiOpenResult, hevNew, hevUnUse);
                }
                while ((object)hevOriginal != (object)hevUnUse);
            }
            #endregion
            #region remove
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                UIOpenResultEventHandler hevUnUse;
                UIOpenResultEventHandler hevOriginal, hevNew;
                hevOriginal = this.uiOpenResult;
                do
                {
                    hevUnUse = hevOriginal;
                    // Removing an absent handler leaves the delegate unchanged, so the loop still
                    // finishes after one successful exchange.
                    hevNew = (UIOpenResultEventHandler)RemoveHandler(hevUnUse, value);
                    hevOriginal = System.Threading.Interlocked.CompareExchange<UIOpenResultEventHandler>(ref this.uiOpenResult, hevNew, hevUnUse);
                }
                while ((object)hevOriginal != (object)hevUnUse);
            }
            #endregion
        }


        /// <summary>
        /// UIOpenButton重定义
        /// </summary>
        public event UIOpenButtonEventHandler UIOpenButton
        {
            #region add
            // UIOpenButton keeps its subscribers in uiOpenButton and updates them with the same
            // retry loop.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                UIOpenButtonEventHandler hevUnUse;
                UIOpenButtonEventHandler hevOriginal, hevNew;
                hevOriginal = this.uiOpenButton;
                do
                {
                    hevUnUse = hevOriginal;
                    // Combining with a null snapshot returns value, so the first subscriber is
                    // stored directly.
                    hevNew = (UIOpenButtonEventHandler)CombineHandler(hevUnUse, value);
                    // The loop ends once the exchange returns the same snapshot it was given,
                    // meaning this thread's write went through.
                    hevOriginal = System.Threading.Interlocked.CompareExchange<UIOpenButtonEventHandler>(ref this.uiOpenButton, hevNew, hevUnUse);
                }
                while ((object)hevOriginal != (object)hevUnUse);
            }
            #endregion
            #region remove
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                UIOpenButtonEventHandler hevUnUse;
                UIOpenButtonEventHandler hevOriginal, hevNew;
                hevOriginal = this.uiOpenButton;
                do
                {
                    hevUnUse = hevOriginal;
                    // When the last subscriber is removed, Remove returns null, and OnUIOpenButton
                    // then raises nothing.
                    hevNew = (UIOpenButtonEventHandler)RemoveHandler(hevUnUse, value);
                    hevOriginal = System.Threading.Interlocked.CompareExchange<UIOpenButtonEventHandler>(ref this.uiOpenButton, hevNew, hevUnUse);
                }
                while ((object)hevOriginal != (object)hevUnUse);
            }
            #endregion
        }


        /// <summary>
        /// AdapterCriteriaCreated重定义
        /// </summary>
        public event AdapterCriteriaCreatedEventHandler AdapterCriteriaCreated
        {
            #region add
            // AdapterCriteriaCreated applies the same pattern to the adapterCriteriaCreated field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                AdapterCriteriaCreatedEventHandler hevUnUse;
                AdapterCriteriaCreatedEventHandler hevOriginal, hevNew;
                hevOriginal = this.adapterCriteriaCreated;
                do
                {
                    hevUnUse = hevOriginal;
                    // The combined delegate lists the existing handlers first and value last, and
                    // that is the order in which they are invoked.
                    hevNew = (AdapterCriteriaCreatedEventHandler)CombineHandler(hevUnUse, value);
                    // The write succeeds only against an unchanged adapterCriteriaCreated; a lost
                    // race retries from the returned value.
                    hevOriginal = System.Threading.Interlocked.CompareExchange<AdapterCriteriaCreatedEventHandler>(ref this.adapterCriteriaCreated, hevNew, hevUnUse);
                }
                while ((object)hevOriginal != (object)hevUnUse);
            }
            #endregion
            #region remove
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                AdapterCriteriaCreatedEventHandler hevUnUse;
                AdapterCriteriaCreatedEventHandler hevOriginal, hevNew;
                hevOriginal = this.adapterCriteriaCreated;
                do
                {
                    hevUnUse = hevOriginal;
                    // Delegate.Remove takes out the last matching occurrence, so a handler added
                    // twice must be removed twice.
                    hevNew = (AdapterCriteriaCreatedEventHandler)RemoveHandler(hevUnUse, value);
                    hevOriginal = System.Threading.Interlocked.CompareExchange<AdapterCriteriaCreatedEventHandler>(ref this.adapterCriteriaCreated, hevNew, hevUnUse);
                }
                while ((object)hevOriginal != (object)hevUnUse);
            }
            #endregion
        }


        /// <summary>
        /// AdapterResultCreated重定义
        /// </summary>
        public event AdapterResultCreatedEventHandler AdapterResultCreated
        {
            #region add
            // AdapterResultCreated is the last of the six events, and it uses the same lock-free
            // accessors on adapterResultCreated.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                AdapterResultCreatedEventHandler hevUnUse;
                AdapterResultCreatedEventHandler hevOriginal, hevNew;
                hevOriginal = this.adapterResultCreated;
                do
                {
                    hevUnUse = hevOriginal;
                    // Combine is given the snapshot and value; a null value returns the snapshot
                    // unchanged.
                    hevNew = (AdapterResultCreatedEventHandler)CombineHandler(hevUnUse, value);
                    // The exchange is retried until no other thread has written
                    // adapterResultCreated between the read and the write.
                    hevOriginal = System.Threading.Interlocked.CompareExchange<AdapterResultCreatedEventHandler>(ref this.adapterResultCreated, hevNew, hevUnUse);
                }
                while ((object)hevOriginal != (object)hevUnUse);
            }
            #endregion
            #region remove
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                AdapterResultCreatedEventHandler hevUnUse;
                AdapterResultCreatedEventHandler hevOriginal, hevNew;
                hevOriginal = this.adapterResultCreated;
                do
                {
                    hevUnUse = hevOriginal;
                    // A null result here means adapterResultCreated has no subscribers left.
                    hevNew = (AdapterResultCreatedEventHandler)RemoveHandler(hevUnUse, value);
                    hevOriginal = System.Threading.Interlocked.CompareExchange<AdapterResultCreatedEventHandler>(ref this.adapterResultCreated, hevNew, hevUnUse);
                }
                while ((object)hevOriginal != (object)hevUnUse);
            }
            #endregion
        }
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="query"></param>
        /// <param name="plugin"></param>
        /// <param name="controls"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AdvanceQuery(ZalveZa.Presentation.PresentationQuery query, PluginQuery plugin, Control.ControlCollection controls)
        {
            // When this runs, query, plugin, monitoredControls and queryControls are all still
            // null, so neither RuntimeInit nor fqu can see the arguments through them.
            AdvanceQuery.RuntimeInit();
            // fqu is given this partly built instance, before any of the constructor's arguments
            // are stored.
            fqu(this);
            // Every query-backed property and interface method later casts and dereferences this
            // field, so a null query makes those calls throw NullReferenceException.
            this.query = query;
            // plugin is stored only to be passed as the sender when the events are raised.
            this.plugin = plugin;
            this.monitoredControls = controls;
            // AdvanceUIQueryControls is built from the same collection that is kept in
            // monitoredControls. Controls returns that collection as it is; ControlsUIQuery
            // returns the wrapper.
            this.queryControls = new AdvanceUIQueryControls(controls);
        }
        #endregion

        #region 接口方法
        /// <summary>
        /// 设置上级Pre对象
        /// </summary>
        /// <param name="parent"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetParentPresentation(ZalveZa.Presentation.PresentationEdit parent)
        {
            // SetParent casts query and parent and calls SetParentPresentation on the query. A
            // null parent is passed through as null, while a null query throws.
            AdvanceQuery.SetParent(query, parent);
        }

        /// <summary>
        /// 创建菜单
        /// </summary>
        /// <param name="controls"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CreateDevConfigMenu(params Control[] controls)
        {
            // The params array is forwarded as it is. Calling this with no arguments passes an
            // empty array, not null.
            query.CreateDevConfigMenu(controls);
        }

        /// <summary>
        /// 根据类型取对应的ConfigData
        /// </summary>
        /// <param name="configType"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetConfigData(enQueryPageConfigType configType)
        {
            // Each case passes the stored query to a static helper and casts the object it returns
            // to DataTable. A returned object of another type throws InvalidCastException; a null
            // result passes the cast and is returned as null.
            switch (configType)
            {
                // Button config comes from the query's GetBizMTButton.
                case enQueryPageConfigType.Button:
                    return (DataTable)AdvanceQuery.GetButtonConfig(query);
                // Criteria config comes from the query's GetCriteriaConfigData.
                case enQueryPageConfigType.Criteria:
                    return (DataTable)AdvanceQuery.GetCriteriaConfig(query);
                case enQueryPageConfigType.Result:
                // Result and any value outside the three declared members share one branch. For
                // example, (enQueryPageConfigType)7 returns the result config data.
                default:
                    return (DataTable)AdvanceQuery.GetResultConfigData(query);
            }
        }

        /// <summary>
        /// 返回固定序，列序，ColsOrderBy的定义，用户客制化的列定义，相对列宽度
        /// </summary>
        /// <param name="iFrozenColCount"></param>
        /// <param name="strOrderBy"></param>
        /// <param name="dtListCustomConfig"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetResultConfig(out int iFrozenColCount, out string[] strOrderBy, out DataTable dtListCustomConfig)
        {
            // All three out values are filled by the query; this method neither checks nor changes
            // them.
            query.GetResultConfig(out iFrozenColCount, out strOrderBy, out dtListCustomConfig);
        }
        #endregion

        #region 重定义UI事件方法
        /// <summary>
        /// 重定义的UIOpenFilter方法
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnUIOpenFilter(UIOpenFilterEventArgs e)
        {
            // With no subscribers nothing is raised, and e is not touched.
            if (uiOpenFilter != null)
            {
                // The sender passed to the handlers is the plugin object, not this wrapper, so
                // handlers receive the PluginQuery as their sender.
                RaiseUIOpenFilter(uiOpenFilter, plugin, e);
            }
        }

        /// <summary>
        /// 重定义的UIFilterReady方法
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnUIFilterReady(PlgUIFilterReadyEventArgs e)
        {
            // uiFilterReady is raised only when at least one handler is subscribed.
            if (uiFilterReady != null)
            {
                // As with the other events, plugin is passed as the sender and e is passed on
                // unchanged.
                RaiseUIFilterReady(uiFilterReady, plugin, e);
            }
        }

        /// <summary>
        /// 重定义的UIOpenResult方法
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnUIOpenResult(UIOpenResultEventArgs e)
        {
            // uiOpenResult is raised only when at least one handler is subscribed.
            if (uiOpenResult != null)
            {
                // The delegate passes through RaiseUIOpenResult as an object and is cast back to
                // its handler type there.
                RaiseUIOpenResult(uiOpenResult, plugin, e);
            }
        }

        /// <summary>
        /// 重定义的UIOpenButton方法
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnUIOpenButton(UIOpenButtonEventArgs e)
        {
            // uiOpenButton is raised only when at least one handler is subscribed.
            if (uiOpenButton != null)
            {
                // Handlers run in the order they were added, each with plugin as the sender.
                RaiseUIOpenButton(uiOpenButton, plugin, e);
            }
        }

        /// <summary>
        /// 重定义的AdapterCriteriaCreated方法
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnAdapterCriteriaCreated(AdapterCriteriaCreatedEventArgs e)
        {
            // adapterCriteriaCreated is raised only when at least one handler is subscribed.
            if (adapterCriteriaCreated != null)
            {
                // The args object is passed on as it is, so handlers all see the same instance.
                RaiseAdapterCriteriaCreated(adapterCriteriaCreated, plugin, e);
            }
        }

        /// <summary>
        /// 重定义的AdapterResultCreated方法
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnAdapterResultCreated(AdapterResultCreatedEventArgs e)
        {
            // adapterResultCreated is raised only when at least one handler is subscribed.
            if (adapterResultCreated != null)
            {
                // Every handler on adapterResultCreated is invoked with plugin and e.
                RaiseAdapterResultCreated(adapterResultCreated, plugin, e);
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// Returns the query object received by the constructor.
        /// </summary>
        public ZalveZa.Presentation.PresentationQuery PresentationQuery
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return query; }
        }

        /// <summary>
        /// The parent is read from the query on each access, not kept here. It is null until a
        /// parent has been set, unless the query supplies one some other way.
        /// </summary>
        public ZalveZa.Presentation.PresentationEdit ParentPresentation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (ZalveZa.Presentation.PresentationEdit)AdvanceQuery.GetParentPresentation(query); }
        }

        /// <summary>
        /// The value is read through the query's doi method and cast to ERPBizObjBase.
        /// </summary>
        public ERPBizObjBase BizObj
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (ERPBizObjBase)AdvanceQuery.GetBizObj(query); }
        }

        /// <summary>
        /// This is the query's AdapterCriteria, read on each access and cast to IAdapterCriteria.
        /// </summary>
        public IAdapterCriteria AdapterCriteria
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (IAdapterCriteria)AdvanceQuery.GetAdapterCriteria(query); }
        }

        /// <summary>
        /// This is the query's AdapterButton, read on each access and cast to IAdapterButton.
        /// </summary>
        public IAdapterButton AdapterButton
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (IAdapterButton)AdvanceQuery.GetAdapterButton(query); }
        }

        /// <summary>
        /// This is the query's AdapterResult, read on each access and cast to IAdapterResult.
        /// </summary>
        public IAdapterResult AdapterResult
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (IAdapterResult)AdvanceQuery.GetAdapterResult(query); }
        }

        /// <summary>
        /// Returns the control collection passed to the constructor, not a copy of it.
        /// </summary>
        public Control.ControlCollection Controls
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return monitoredControls; }
        }

        /// <summary>
        /// Returns the wrapper created once in the constructor.
        /// </summary>
        public AdvanceUIQueryControls ControlsUIQuery
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return queryControls; }
        }
        #endregion

        #region 事件及其事件内的方法
        /// <summary>
        /// This is Delegate.Combine on two delegates passed as objects. If one is null, the other
        /// is returned. Two delegates of different types throw ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CombineHandler(object e, object m)
        {
            return System.Delegate.Combine((Delegate)e, (Delegate)m);
        }

        /// <summary>
        /// This is Delegate.Remove. A null source gives null, and a null or absent value gives the
        /// source unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RemoveHandler(object e, object m)
        {
            return System.Delegate.Remove((Delegate)e, (Delegate)m);
        }

        /// <summary>
        /// This is the first call made by the constructor; it calls q.bc.lke with no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RuntimeInit()
        {
            // This call takes no arguments and returns nothing.
            q.bc.lke();
        }

        /// <summary>
        /// Takes the query and the parent as objects and casts each to its presentation type before
        /// the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetParent(object e, object m)
        {
            ((ZalveZa.Presentation.PresentationQuery)e).SetParentPresentation((ZalveZa.Presentation.PresentationEdit)m);
        }

        /// <summary>
        /// Returns the button config as an object; GetConfigData casts it to DataTable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetButtonConfig(object e)
        {
            return ((ZalveZa.Presentation.PresentationQuery)e).GetBizMTButton();
        }

        /// <summary>
        /// Returns the criteria config as an object; GetConfigData casts it to DataTable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCriteriaConfig(object e)
        {
            return ((ZalveZa.Presentation.PresentationQuery)e).GetCriteriaConfigData();
        }

        /// <summary>
        /// Returns the result config as an object; GetConfigData casts it to DataTable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResultConfigData(object e)
        {
            return ((ZalveZa.Presentation.PresentationQuery)e).GetResultConfigData();
        }

        /// <summary>
        /// Invokes the whole multicast delegate in one call. Handlers run in subscription order,
        /// and an exception in one of them stops the ones after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseUIOpenFilter(object e, object m, object o)
        {
            ((UIOpenFilterEventHandler)e)((object)m, (UIOpenFilterEventArgs)o);
        }

        /// <summary>
        /// Casts e to the filter-ready handler type and o to its args type, then invokes the
        /// delegate with m as the sender.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseUIFilterReady(object e, object m, object o)
        {
            ((PlgUIFilterReadyEventHandler)e)((object)m, (PlgUIFilterReadyEventArgs)o);
        }

        /// <summary>
        /// Casts e and o to the open-result types and invokes the delegate with m as the sender.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseUIOpenResult(object e, object m, object o)
        {
            ((UIOpenResultEventHandler)e)((object)m, (UIOpenResultEventArgs)o);
        }

        /// <summary>
        /// Casts e and o to the open-button types and invokes the delegate with m as the sender.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseUIOpenButton(object e, object m, object o)
        {
            ((UIOpenButtonEventHandler)e)((object)m, (UIOpenButtonEventArgs)o);
        }

        /// <summary>
        /// Casts e and o to the criteria-created types and invokes the delegate with m as the
        /// sender.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseAdapterCriteriaCreated(object e, object m, object o)
        {
            ((AdapterCriteriaCreatedEventHandler)e)((object)m, (AdapterCriteriaCreatedEventArgs)o);
        }

        /// <summary>
        /// Casts e and o to the result-created types and invokes the delegate with m as the sender.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseAdapterResultCreated(object e, object m, object o)
        {
            ((AdapterResultCreatedEventHandler)e)((object)m, (AdapterResultCreatedEventArgs)o);
        }

        /// <summary>
        /// Reads ParentPresentation from the query cast out of e.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParentPresentation(object e)
        {
            return ((ZalveZa.Presentation.PresentationQuery)e).ParentPresentation;
        }

        /// <summary>
        /// Returns the query's doi result without casting it; the BizObj property applies the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBizObj(object e)
        {
            return ((ZalveZa.Presentation.PresentationQuery)e).doi();
        }

        /// <summary>
        /// Returns the query's AdapterCriteria as an object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAdapterCriteria(object e)
        {
            return ((ZalveZa.Presentation.PresentationQuery)e).AdapterCriteria;
        }

        /// <summary>
        /// Returns the query's AdapterButton as an object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAdapterButton(object e)
        {
            return ((ZalveZa.Presentation.PresentationQuery)e).AdapterButton;
        }

        /// <summary>
        /// Returns the query's AdapterResult as an object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAdapterResult(object e)
        {
            return ((ZalveZa.Presentation.PresentationQuery)e).AdapterResult;
        }
        #endregion

        #region ConfigData类型枚举
        /// <summary>
        /// ConfigData类型枚举
        /// </summary>
        public enum enQueryPageConfigType { Button = 0, Criteria = 1, Result = 2 }
        #endregion
    }
}

/*
 * Opens the query report window in stages: it sets up the query button, then the result view, then
 * the criteria page, and then may run the query and raise UIReady. OpenByConfig runs these stages
 * in that order. Each stage builds an args object and passes it through an On… hook.
 * OnUIOpenButton and OnUIOpenResult let _PluginQuery fill the args first and skip the public event
 * once it has. OpenFilter wires the criteria page's events to the Criteria_* handlers and can
 * switch AutoQuery on. The detail-opening methods get a key string from OnGetPKeyValue and pass it
 * to dqr with "_Add", "_Edit" or "_View".
 */
using System;
using System.Data;
using System.Windows.Forms;
using Plugin = ZalveZa.Plugin;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.UIBase;

namespace ZalveZa.Presentation
{
    public partial class PresentationQuery
    {
        /// <summary>
        /// 打开报表主窗口
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OpenByConfig()
        {
            string title;
            UIOpenButtonEventArgs openButton;
            UIOpenResultEventArgs openResult;

            bool bFlag;
            bool bHasNoCondition;
            int hideCloseButton;

            AdapterResultGrid ResultGrid;
            Plugin.AdapterResultCreatedEventArgs resultCreatedArgs;
            UIReadyEventArgs readyArgs;

            // Each stage is enclosed by an edt/edy pair with the same label, and this outer pair
            // encloses the whole method; a new stage needs both calls with a matching label.
            edt("PresentationQuery_OpenByConfig");

            title = this.PageTitle;
            doj(title);

            edt("PresentationQuery_OpenByConfig_ShowQurtyButton");

            // The args start with no button; the plugin or UIOpenButton subscribers supply one,
            // which is read back through edv.
            openButton = new UIOpenButtonEventArgs(dtt(_obj), null);
            this.OnUIOpenButton(openButton);

            // If nobody supplied a button, this whole block is skipped, so HideQueryTabCloseButton
            // has no effect.
            if (edv(openButton) != null)
            {
                dpb((IAdapterButton)edv(openButton));

                // Only 1 and 2 change anything: 1 passes false to edw and 2 passes true; any other
                // value leaves the args as they are.
                hideCloseButton = this.HideQueryTabCloseButton;

                if (hideCloseButton == 1)
                    edw(openButton, false);
                else if (hideCloseButton == 2)
                    edw(openButton, true);

                if (edx(openButton))
                    dpf();
            }

            edy("PresentationQuery_OpenByConfig_ShowQurtyButton");

            edt("PresentationQuery_OpenByConfig_InitResult");

            // The result view follows the same pattern as the button: the args start empty and the
            // hooks fill them, read back through eea.
            openResult = new UIOpenResultEventArgs(dtt(_obj), null);
            this.OnUIOpenResult(openResult);

            if (eea(openResult) != null)
            {
                // Plugins are told about the result grid before it is attached by doz, so they can
                // adjust grdMain first; a result that is not an AdapterResultGrid (a tree) has no grid to tell of.
                if (_PluginQuery != null && eea(openResult) is AdapterResultGrid)
                {
                    ResultGrid = eea(openResult) as AdapterResultGrid;
                    resultCreatedArgs = new Plugin.AdapterResultCreatedEventArgs((ResultGrid == null) ? null : ResultGrid.grdMain);
                    eeb(dtv(_PluginQuery), resultCreatedArgs);
                }

                doz((IAdapterResult)eea(openResult));
            }

            edy("PresentationQuery_OpenByConfig_InitResult");

            edt("PresentationQuery_OpenByConfig_OpenFilter");

            // The criteria page opens active only when AutoQuery is off and the page is not
            // hidden, and dom() or don() override that to inactive. Example: AutoQuery false,
            // HideCriteriaPage false, dom and don false gives true.
            bFlag = this.AutoQuery == false && this.HideCriteriaPage == false;

            if (dom() || don())
                bFlag = false;

            // This must run before the AutoQuery test below, because OpenFilter can set AutoQuery
            // to true when an auto-used data source name is found.
            this.OpenFilter(bFlag, out bHasNoCondition);

            edy("PresentationQuery_OpenByConfig_OpenFilter");

            // When OpenFilter reports true here, it has already raised OnUIReady itself, so both
            // the query and this second UIReady are skipped.
            if (bHasNoCondition == false)
            {
                edt("PresentationQuery_OpenByConfig_自动查询");

                // The query runs when AutoQuery is on, including when OpenFilter just turned it
                // on, or when dom() or don() holds.
                if (AutoQuery == true || dom() || don())
                    this.PerformQuery();

                edy("PresentationQuery_OpenByConfig_自动查询");

                edt("PresentationQuery_OpenByConfig_OnUIReady");

                readyArgs = new UIReadyEventArgs();
                OnUIReady(readyArgs);

                edy("PresentationQuery_OpenByConfig_OnUIReady");
            }

            edy("PresentationQuery_OpenByConfig");
        }

        /// <summary>
        /// 报表窗口初始化的事件
        /// 上游调用框架时，重载这个事件就可以在窗口打开前更改查询条件等信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnUIReady(UIReadyEventArgs args)
        {
            Delegate[] delegates;
            Delegate queryDelegate;
            Delegate d;

            // The plugin is notified before the early return, so it hears of readiness even when
            // UIReady has no subscribers.
            if (_PluginQuery != null)
                eed(_PluginQuery, EventArgs.Empty);

            if (UIReady == null)
                return;

            delegates = UIReady.GetInvocationList();
            queryDelegate = null;

            for (int i = 0; i < delegates.Length; i++)
            {
                d = delegates[i];

                // A subscriber whose target's exact runtime type is UIQuery is held back and
                // invoked after the loop; subclasses of UIQuery do not match this test and run in
                // order.
                if (d.Target.GetType() == typeof(UIQuery))
                {
                    queryDelegate = d;
                    continue;
                }

                try
                {
                    // A TargetInvocationException from one subscriber is handed to eel and the
                    // loop goes on to the next subscriber; any other exception type propagates out
                    // of OnUIReady.
                    eek(d.Target, d.Method, new object[] { this, args });
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    eel(ex);
                }
            }

            if (queryDelegate != null)
            {
                try
                {
                    eek(queryDelegate.Target, queryDelegate.Method, new object[] { this, args });
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    eel(ex);
                }
            }
        }

        /// <summary>
        /// 打开报表的查询条件界面，留给报表调用者
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OpenFilter()
        {
            bool bFlag;
            // The public entry always opens the criteria page as active and discards the flag that
            // tells whether UIReady was already raised.
            OpenFilter(true, out bFlag);
        }

        /// <summary>
        /// OpenFilter 的重载函数
        /// </summary>
        /// <param name="isActive"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenFilter(bool isActive, out bool HasNoCondition)
        {
            UIOpenFilterEventArgs filterOpenArgs;
            IAdapterCriteria AdapterCriteria;
            UIFilterReadyEventArgs filterReadyArgs;
            Plugin.AdapterCriteriaCreatedEventArgs plugin;

            string datasourceName;
            UIReadyEventArgs args;

            // The flag starts false and only becomes true at the end, when dvc reports it on the
            // ready args.
            HasNoCondition = false;

            filterOpenArgs = new UIOpenFilterEventArgs(dtt(_obj), null);
            dop(filterOpenArgs);

            AdapterCriteria = (IAdapterCriteria)dty(filterOpenArgs);

            if (_PluginQuery != null && AdapterCriteria != null)
            {
                // The plugin receives the criteria adapter's control collection, obtained through
                // eem, and only when both a plugin and an adapter exist.
                plugin = new Plugin.AdapterCriteriaCreatedEventArgs((Control.ControlCollection)eem(AdapterCriteria));
                een(dtv(_PluginQuery), plugin);
            }

            if (eeo(filterOpenArgs) != null)
            {
                // The page is kept in _ResultFilterPage for Criteria_UIReady and the ready args
                // below. When eeo yields null, the earlier page stays in the field.
                _ResultFilterPage = (IPageCriteria)eeo(filterOpenArgs);

                // All eight page events are routed to the Criteria_* handlers of this class.
                eep(_ResultFilterPage, new UICriteriaConfirmEventHandler(Criteria_Confirm));
                eeq(_ResultFilterPage, new EventHandler(Criteria_FindCheck));
                eer(_ResultFilterPage, new EventHandler(Criteria_FindStarting));
                ees(_ResultFilterPage, new EventHandler(Criteria_FindStarted));
                eet(_ResultFilterPage, new EventHandler(Criteria_Changed));
                eeu(_ResultFilterPage, new EventHandler(Criteria_Finished));
                eev(_ResultFilterPage, new UIReadyEventHandler(Criteria_UIReady));
                eew(_ResultFilterPage, new EventHandler(Criteria_OnLoad));
            }

            // doq and dor run only for a non-null adapter that differs from the current _Criteria.
            // Reopening with the same adapter skips them.
            if (AdapterCriteria != _Criteria && AdapterCriteria != null)
            {
                doq((IAdapterCriteria)dty(filterOpenArgs));

                datasourceName = "";

                // When dsu(_obj) is false and the returned name satisfies dtn(datasourceName, ""),
                // AutoQuery is forced on and the page becomes inactive, which changes
                // OpenByConfig's later choice to run the query.
                if (dsu(_obj) == false)
                {
                    _obj.GetAutoUsedProject(out datasourceName);

                    if (dtn(datasourceName, ""))
                    {
                        AutoQuery = true;
                        isActive = false;
                    }
                }

                dor(isActive, datasourceName);
            }

            filterReadyArgs = new UIFilterReadyEventArgs(isActive, _ResultFilterPage);
            dos(filterReadyArgs);

            // In this case UIReady is raised here with eex set to true. The same dvc result is
            // returned to the caller so it does not raise UIReady again.
            if (dvc(filterReadyArgs))
            {
                args = new UIReadyEventArgs();
                eex(args, true);
                OnUIReady(args);
            }

            HasNoCondition = dvc(filterReadyArgs);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Criteria_FindStarted(object sender, EventArgs e)
        {
            // Each Criteria_* page handler ignores sender and e and forwards to one method of its
            // own.
            dot();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Criteria_FindStarting(object sender, EventArgs e)
        {
            dov();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Criteria_FindCheck(object sender, EventArgs e)
        {
            dou();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Criteria_Changed(object sender, EventArgs e)
        {
            dow();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Criteria_Finished(object sender, EventArgs e)
        {
            dox();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Criteria_Confirm(object sender, UICriteriaConfirmArgs e)
        {
            // The confirm result is written into the page's args from doy() before the plugin is
            // told of the confirmation.
            eey(e, doy());

            this.OnCriteriaPageConfirm();
        }

        /// <summary>
        /// 查询条件页面确认后触发
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnCriteriaPageConfirm()
        {
            if (_PluginQuery != null)
                efa(_PluginQuery, EventArgs.Empty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Criteria_UIReady(object sender, UIReadyEventArgs e)
        {
            // The development configuration menu is built from the criteria page's controls, given
            // by efc, only when efb() holds and a page is stored.
            if (efb())
            {
                if (_ResultFilterPage != null)
                    this.CreateDevConfigMenu((Control[])efc(_ResultFilterPage));
            }
        }

        /// <summary>
        /// 查询页面OnLoad方法,Handle
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Criteria_OnLoad(object sender, EventArgs e)
        {
            try
            {
                // The load args are created once with the query tab page type and the same object
                // is reused on every later load.
                if (m_CriteriaOnLoadArgs == null)
                    m_CriteriaOnLoadArgs = new UICriteriaOnLoadArgs(UICriteriaOnLoadArgs.enTabPageType.tpQuery);

                dvg(_Criteria, m_CriteriaOnLoadArgs);
            }
            catch (Exception ex)
            {
                // Any exception from the load step is handed to eel instead of leaving the page's
                // load handler.
                eel(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnUIOpenButton(UIOpenButtonEventArgs args)
        {
            // The plugin goes first; once it has set a button, UIOpenButton subscribers are not
            // raised.
            if (_PluginQuery != null)
                efd(dtv(_PluginQuery), args);

            if (edv(args) != null)
                return;

            if (UIOpenButton != null)
                UIOpenButton(this, args);
        }

        /// <summary>
        /// 打开时，传入并行Result控件给上游的对象
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnUIOpenResult(UIOpenResultEventArgs args)
        {
            // The same rule as for the button applies: a result set by the plugin keeps
            // UIOpenResult subscribers from running.
            if (_PluginQuery != null)
                eff(dtv(_PluginQuery), args);

            if (eea(args) != null)
                return;

            if (UIOpenResult != null)
                UIOpenResult(this, args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenDetailToAdd()
        {
            GetPKeyValueEventArgs args;
            string declareValues;

            // Adding passes no row, so the key is "" unless the plugin sets one, and dqr is called
            // even then, unlike the edit and view paths.
            args = new GetPKeyValueEventArgs(null, "");
            this.OnGetPKeyValue(args);

            declareValues = (string)efi(args);

            dqr("_Add", declareValues, false);
        }

        /// <summary>
        /// 打开单据窗口
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OpenDetailToEdit()
        {
            GetPKeyValueEventArgs args = null;
            string declareValues;

            // CheckValue may throw for a deleted row; the exception leaves this method before any
            // key is read or window opened.
            CheckValue();

            args = new GetPKeyValueEventArgs(((DataRow)efj(_Result)), "");
            this.OnGetPKeyValue(args);

            declareValues = (string)efi(args);

            // When dyg(declareValues) holds, no window is opened.
            if (dyg(declareValues))
                return;

            dqr("_Edit", declareValues, false);
        }

        /// <summary>
        /// 打开单据窗口
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OpenDetailToView()
        {
            GetPKeyValueEventArgs args = null;
            string declareValues;

            CheckValue();

            args = new GetPKeyValueEventArgs(((DataRow)efj(_Result)), "");
            this.OnGetPKeyValue(args);

            declareValues = (string)efi(args);

            if (dyg(declareValues))
                return;

            dqr("_View", declareValues, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private IPageApp OpenDetailForView(string ParameterValue)
        {
            // Unlike the public view path, this passes true to dqr and returns the opened page, or
            // null when dyg holds.
            if (dyg(ParameterValue) == false)
                return dqr("_View", ParameterValue, true);

            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private UIBill GetBillPage(string ParameterValue)
        {
            UIBill UIBill;

            // The first call opens the bill page and caches it in _app; later calls reuse that page
            // and only pass the new key, instead of opening another window.
            if (_app == null)
            {
                // If nothing is opened, _app stays null and the next call tries to open a page
                // again.
                _app = OpenDetailForView(ParameterValue);
                return _app as UIBill;
            }

            // If _app holds a page that is not a UIBill, null is returned and no new page is
            // opened.
            UIBill = _app as UIBill;
            if (UIBill != null)
                efl(efk(UIBill), ParameterValue);
            return UIBill;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CheckValue()
        {
            int ID;

            if (dwpRD == null)
                return;

            // The check applies only when both dwpRD is present and dly is on; a row index of -1 or
            // below means no current row and is not checked.
            if (!dly)
                return;

            ID = efm(_Result);

            if (ID <= -1)
                return;

            // A throw here aborts OpenDetailToEdit and OpenDetailToView before they read the row's
            // key.
            if (efn(dwpRD, ID))
                throw new Exception("当前数据行不存在，可能已被删除。");
        }

        /// <summary>
        /// 窗口打开前获取待打开列表的主键值传入
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnGetPKeyValue(GetPKeyValueEventArgs e)
        {
            DataRow row;
            string Result;

            // With no row, or a table lacking the column named by dls, the key stays "". Otherwise
            // the cell's ToString() value is passed through duf with an empty char array.
            row = (DataRow)efo(e);
            Result = "";

            if (row != null)
            {
                if (row.Table.Columns.Contains(dls))
                    Result = (string)duf(row[dls].ToString(), new char[0]);
            }

            // The default key is stored before the plugin is called, so the plugin sees it and can
            // replace it.
            efq(e, Result);

            if (_PluginQuery != null)
                efr(_PluginQuery, e);
        }

        /// <summary>
        /// 单据打开前的事件
        /// 用户也可以重载该方法进行扩展控制
        /// </summary>
        /// <param name="args"></param>
        /// <summary>
        /// 编辑界面显示前的事件（用户可重载）：UIShowEdit 的订阅者先得到，再是插件
        /// </summary>
        protected virtual void OnUIShowEdit(UIShowEditEventArgs args)
        {
            if (UIShowEdit != null)
                UIShowEdit(this, args);
            if (_PluginQuery != null)
                _PluginQuery.OnUIShowEdit(args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnUICreateEdit(UICreateEditEventArgs args)
        {
            // Subscribers run first, then the plugin. The default value is built from efv and efw
            // through efx and efy only when efu(args) is false after both have had their turn.
            if (UICreateEdit != null)
                UICreateEdit(this, args);

            if (_PluginQuery != null)
                eft(_PluginQuery, args);

            if (efu(args))
                return;

            efz(args, efy(efx(efv(args), efw(args))));
        }
    }
}

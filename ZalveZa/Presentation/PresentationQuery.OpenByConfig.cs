// Members of PresentationQuery that PresentationQuery.9 (OpenByConfig, OpenFilter, the criteria page handlers, the
// detail pages) calls under obfuscated names and no piece declares, declared from their use: each forwards to the
// member its argument and result show (the readable helpers of PresentationQuery.4/.5 where one is meant).
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Plugin;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.Presentation
{
    public partial class PresentationQuery
    {
        /// <summary>Start and end of a timed step (TimeWatch).</summary>
        private static void edt(string name) { TimeWatch.Start(name); }
        private static void edy(string name) { TimeWatch.End(name); }

        private static int dtt(ERPBizObjBase bizObj) { return bizObj.BizObjID; }
        private void doj(string title) { OnSetPageTitle(title); }

        private static object edv(UIOpenButtonEventArgs e) { return e.ButtonAdapter; }
        private static void edw(UIOpenButtonEventArgs e, bool show) { e.ShowCloseButton = show; }
        private static bool edx(UIOpenButtonEventArgs e) { return e.ShowCloseButton; }
        private void dpb(IAdapterButton adapter) { InitAdapterButton(adapter); }

        private static object eea(UIOpenResultEventArgs e) { return e.ResultAdapter; }
        private static AdvanceQuery dtv(PluginQuery plugin) { return plugin.Advance; }
        private static void eeb(AdvanceQuery advance, AdapterResultCreatedEventArgs e) { advance.OnAdapterResultCreated(e); }
        private static void een(AdvanceQuery advance, AdapterCriteriaCreatedEventArgs e) { advance.OnAdapterCriteriaCreated(e); }
        private static void efd(AdvanceQuery advance, UIOpenButtonEventArgs e) { advance.OnUIOpenButton(e); }
        private static void eff(AdvanceQuery advance, UIOpenResultEventArgs e) { advance.OnUIOpenResult(e); }
        private void doz(IAdapterResult adapter) { InitAdapterResult(adapter); }

        /// <summary>The prompt modes query as soon as the page opens (no active criteria page).</summary>
        private bool dom() { return IsPromptMode; }
        private bool don() { return IsMultiPromptMode; }

        private static void eek(object target, MethodInfo method, object[] args) { method.Invoke(target, args); }
        private static void eel(Exception ex) { WinFunction.DealWithError(ex); }
        private static void eed(PluginQuery plugin, EventArgs e) { plugin.OnUIReady(e); }
        private static void efa(PluginQuery plugin, EventArgs e) { plugin.OnCriteriaPageConfirm(e); }

        private void dop(UIOpenFilterEventArgs e) { DoUIOpenFilter(e); }
        private static object dty(UIOpenFilterEventArgs e) { return e.CriteriaAdapter; }
        private static object eeo(UIOpenFilterEventArgs e) { return e.CriteriaPage; }
        private static object eem(IAdapterCriteria criteria) { return criteria.Controls; }
        private void doq(IAdapterCriteria adapter) { InitAdapterCriteria(adapter); }
        private static bool dsu(ERPBizObjBase bizObj) { return bizObj.HideCriteriaPage; }
        private static bool dtn(string a, string b) { return a != b; }
        private void dor(bool display, string autoUsedProjectName) { SetCriteriaEnabled(display, autoUsedProjectName); }
        private void dos(UIFilterReadyEventArgs e) { RaiseUIFilterReady(e); }
        private static bool dvc(UIFilterReadyEventArgs e) { return e.UICancel; }
        private static void eex(UIReadyEventArgs e, bool cancel) { e.UICancel = cancel; }

        /// <summary>The criteria page's events, wired by OpenFilter.</summary>
        private static void eep(IPageCriteria page, UICriteriaConfirmEventHandler h) { page.CriteriaConfirm += h; }
        private static void eeq(IPageCriteria page, EventHandler h) { page.FindCheck += h; }
        private static void eer(IPageCriteria page, EventHandler h) { page.FindStarting += h; }
        private static void ees(IPageCriteria page, EventHandler h) { page.FindStarted += h; }
        private static void eet(IPageCriteria page, EventHandler h) { page.Changed += h; }
        private static void eeu(IPageCriteria page, EventHandler h) { page.Finished += h; }
        private static void eev(IPageCriteria page, UIReadyEventHandler h) { page.PageReady += h; }
        private static void eew(IPageCriteria page, EventHandler h) { page.Load += h; }

        /// <summary>The criteria page handlers' work, the PresentationQuery.4 helpers in their order.</summary>
        private void dot() { DisableCriteria(); }
        private void dou() { EnableCriteria(); }
        private void dov() { DisableQueryButton(); }
        private void dow() { EnableQueryButton(); }
        private void dox() { PerformButtonQuery(); }
        private bool doy() { return ValidateCriteria(); }
        private static void eey(UICriteriaConfirmArgs e, bool pass) { e.ValidatePass = pass; }
        private static bool efb() { return WinFunction.IsDevMenuEnabled(); }
        private static object efc(IPageCriteria page) { return page.GetMakeDevConfigMenuControls(); }
        private static void dvg(IAdapterCriteria criteria, UICriteriaOnLoadArgs e) { criteria.OnUILoad(e); }

        private static object efi(GetPKeyValueEventArgs e) { return e.PKeyValue; }
        private static object efo(GetPKeyValueEventArgs e) { return e.DataRecord; }
        private static void efq(GetPKeyValueEventArgs e, string value) { e.PKeyValue = value; }
        private static void efr(PluginQuery plugin, GetPKeyValueEventArgs e) { plugin.OnUserGetPKeyValue(e); }
        private static object duf(string text, char[] trimChars) { return text.Trim(trimChars); }
        private static object efj(IAdapterResult result) { return result.CurrentRow; }
        private static int efm(IAdapterResult result) { return result.CurrentRowIndex; }
        private static bool dyg(string text) { return string.IsNullOrEmpty(text); }
        private static PresentationEdit efk(UIBill bill) { return bill.EditPresentation; }
        private static void efl(PresentationEdit edit, string pkeyValue) { edit.ViewRecord(pkeyValue); }

        /// <summary>True when the row at the index is no longer in the retrieved result (deleted meanwhile).</summary>
        private bool efn(TSDataPageRetrieve retrieve, int rowIndex)
        {
            DataView view = _Result.ReadDataSource();
            return view == null || rowIndex >= view.Count;
        }

        /// <summary>
        /// Opens the object's edit page in the given status for the key values: OnUICreateEdit makes it (a handler
        /// or the default URL page, the object's EditPageType); it is shown unless the caller keeps it hidden (the bill page printing reuses),
        /// to UIShowEdit first (the list hears the page's saves and its close), as a dialog where UIShowEdit asks for one over a list in a dialog.
        /// </summary>
        private IPageApp dqr(string pageStatus, string pkeyValues, bool keepHidden)
        {
            StringDict parms = new StringDict();
            parms["_BizObjID"] = this.BizObjID.ToString();
            parms["_PageStatus"] = pageStatus;
            parms["_PKeyValue"] = pkeyValues;
            UICreateEditEventArgs args = new UICreateEditEventArgs(this.BizObjID, this._obj.EditPageType, parms, pageStatus, null);
            this.OnUICreateEdit(args);
            if (args.EditPage != null && !keepHidden)
            {
                UIShowEditEventArgs show = new UIShowEditEventArgs(args.BizObjID, args.PageType, args.PageParms, args.PageStatus, null, args.EditPage, false);
                this.OnUIShowEdit(show);
                // asked from a list in a dialog (UIQuery asks there), over it: a tab could not be used until the list closes
                if (show.ShowInDialog && Application.OpenForms.Cast<Form>().Any(f => f.Modal))
                    RequestPage.ShowDialogPage(args.EditPage);
                else
                    RequestPage.ShowMainPage(args.EditPage);
            }
            return args.EditPage;
        }

        private static void eft(PluginQuery plugin, UICreateEditEventArgs e) { plugin.OnUICreateEdit(e); }
        private static bool efu(UICreateEditEventArgs e) { return e.Handled; }
        private static int efv(UICreateEditEventArgs e) { return e.PageType; }
        private static StringDict efw(UICreateEditEventArgs e) { return e.PageParms; }
        private static string[] efx(int pageType, StringDict parms) { return RequestPage.ConvertDictToArray(pageType, parms); }
        private static IPageApp efy(string[] urlParams) { return RequestPage.GetPageByURLParams(urlParams); }
        private static void efz(UICreateEditEventArgs e, IPageApp page) { e.EditPage = page; }
    }
}

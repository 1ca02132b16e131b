using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

using ZalveZa.IUI;

namespace ZalveZa.BaseType
{
    public class RequestPage
    {
        /// <summary>
        /// App main form
        /// </summary>
        public static Form AppMainForm = null;

        /// <summary>
        /// MessageAlertForm
        /// </summary>
        public static Form AlarmForm = null;

        /// <summary>
        /// MessageCenterForm
        /// </summary>
        public static Form MessageCenterForm = null;

        /// <summary>
        /// in SelectData page,MultiSelect select mode of Property Fields 
        /// </summary>
        public enum enSelectFieldsMode 
        { 
            Normal = 0, //choose by user
            AllFields = 1, // for browse table
            AlwaysFields = 2, // for select columns for print
            Disabled = 3, // no user field selection: the configured/default columns
            ConfigFields = 4, // always select the configured fields
            All = AllFields, AllColumns = AllFields, SysFieldSelected = AlwaysFields, Simple = Disabled, OnlyShow = Disabled
        }
        public static enSelectFieldsMode SelectFieldsMode = enSelectFieldsMode.Normal;

        /// <summary>
        /// 查询的最大行数(WinFunction.TSQueryMaxRows)
        /// </summary>
        public static int QueryMaxRows { get { return ZalveZa.Helper.WinFunction.TSQueryMaxRows; } }

        /// <summary>
        /// 存儲資料彈窗的類型
        /// </summary>
        public static Type DialogFormType = null;

        /// <summary>
        /// 顯示頁面事件
        /// </summary>
        public static event ShowDialogPageEventHandle ShowDialogPageEvent = null;

        /// <summary>
        /// 彈出一個頁，返回一個對話結果
        /// </summary>
        /// <param name="ipage"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DialogResult ShowDialogPage(IPageApp ipage)
        {
            if (ShowDialogPageEvent != null)
            {
                if (ipage.IsPageReady)
                {
                    ShowDialogPageEventArgs e = new ShowDialogPageEventArgs(ipage);
                    MyInvoke(e);
                    DialogResult dr = e.DialogResult;
                    // Lets pending window messages run before the result goes back to the caller.
                    Application.DoEvents();
                    return dr;
                }
                else
                {
                    // Cleared before PreShowPage so the wait loop below blocks until
                    // RequestPage_ShowDialogPageEvent sets it again once the page reports ready or
                    // cancelled. The flag is shared static state, so only one not-ready dialog can
                    // be waited on at a time; sLock serialises callers from different threads.
                    Monitor.Enter(sLock);
                    RequestPage_DialogPageShown = false;
                    RequestPage_ShowDialogResult = DialogResult.Cancel;
                    if (!ipage.PageReadyBindByShow)
                    {
                        // PageReadyBindByShow prevents a second subscription when the same page is
                        // shown again, which would run the dialog handler twice per ready signal.
                        ipage.PageReady += new UIReadyEventHandler(RequestPage_ShowDialogPageEvent);
                        ipage.PageReadyBindByShow = true;
                    }
                    ipage.PreShowPage();
                    // Busy-waits until the PageReady handler sets the flag. If the page never
                    // raises PageReady this loop never ends and sLock is never released. If
                    // PageReady is raised on this same thread and not during PreShowPage, the
                    // handler cannot run while this thread spins.
                    while (!RequestPage_DialogPageShown)
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                    Monitor.Exit(sLock);
                    // Read after the flag is set, so it holds the result stored by the handler. If
                    // the page was cancelled, it holds Cancel.
                    return RequestPage_ShowDialogResult;
                }
            }
            return System.Windows.Forms.DialogResult.Abort;
        }
        private static bool RequestPage_DialogPageShown = false;
        private static DialogResult RequestPage_ShowDialogResult = DialogResult.None;
        private static string sLock = "";
        /// <summary>
        /// 不同的執行緒都會掛接到這個事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void RequestPage_ShowDialogPageEvent(object sender, object e)
        {
            if (!((UIReadyEventArgs)e).UICancel)
            {
                ShowDialogPageEventArgs evt = new ShowDialogPageEventArgs((IPageApp)sender);
                MyInvoke(evt);
                RequestPage_ShowDialogResult = evt.DialogResult;
                Application.DoEvents();
            }
            // Set even when the page cancelled, so the waiting loop in ShowDialogPage always ends
            // once PageReady fires.
            RequestPage_DialogPageShown = true;
        }
        /// <summary>
        /// 調用客戶端Application執行委託
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void MyInvoke(object e)
        {
            // Handlers are invoked one by one so the one whose target is AppMainForm can be held
            // back and run last, after every other subscriber has seen the same args. The sender
            // passed is always null. Handlers are called through reflection, so an exception in
            // one is wrapped in TargetInvocationException and stops the ones after it.
            Delegate[] d;
            List<Delegate> dd = new List<Delegate>();
            if (ShowDialogPageEvent != null)
            {
                d = ShowDialogPageEvent.GetInvocationList();
                for (int i = 0; i < d.Length; i++)
                {
                    // When more than one handler targets AppMainForm, all of them are kept and
                    // run in order after the others.
                    if (d[i].Target == RequestPage.AppMainForm)
                        dd.Add(d[i]);
                    else
                        d[i].Method.Invoke(d[i].Target, new Object[] { null, e });
                }
                foreach (Delegate m in dd)
                    m.Method.Invoke(m.Target, new Object[] { null, e });
            }
        }

        /// <summary>
        /// 主窗口顯示的委託定義
        /// </summary>
        /// <param name="ipage">窗體頁面</param>
        /// <param name="bOpenNew">是否一定開啟新頁面</param>
        public delegate void ShowMainPageEventHandle(IPageApp ipage, bool bOpenNew);
        /// <summary>
        /// 主窗口顯示的事件
        /// </summary>
        public static event ShowMainPageEventHandle ShowMainPageEvent = null;

        /// <summary>
        /// 彈出一個頁
        /// </summary>
        /// <param name="ipage"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowMainPage(IPageApp ipage)
        {
            ShowMainPage(ipage, true);
        }
        /// <summary>
        /// 彈出一個頁, 是否強制打開頁，若不強制，該頁已經被開啟時，自動關係該頁
        /// </summary>
        /// <param name="ipage"></param>
        /// <param name="bOpenNew"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowMainPage(IPageApp ipage, bool bOpenNew)
        {
            if (ShowMainPageEvent != null)
            {
                if (ipage != null)
                {
                    if (ipage.IsPageReady)
                    {
                        ShowMainPageEvent(ipage, bOpenNew);
                    }
                    else
                    {
                        #region 顯示
                        // The wrapper for the chosen bOpenNew is re-run through ShowMainPage once
                        // the page is ready. Any earlier wrapper is removed first, so only one
                        // subscription is kept.
                        ipage.PageReady -= new UIReadyEventHandler(RequestPage_ShowMainPageEvent_Open);
                        ipage.PageReady -= new UIReadyEventHandler(RequestPage_ShowMainPageEvent_Close);
                        if (bOpenNew)
                            ipage.PageReady += new UIReadyEventHandler(RequestPage_ShowMainPageEvent_Open);
                        else
                            ipage.PageReady += new UIReadyEventHandler (RequestPage_ShowMainPageEvent_Close);
                        ipage.PreShowPage();                 
                        #endregion
                    }
                }
            }
        }
        /// <summary>
        /// 繫結事件，子窗體初始化並顯示後觸發事件顯示頁面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void RequestPage_ShowMainPageEvent_Open(object sender, object e)
        {
            if (!((UIReadyEventArgs)e).UICancel)
                ShowMainPage((IPageApp)sender, true);
        }
        /// <summary>
        /// 繫結事件，子窗體初始化並顯示後觸發事件顯示頁面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void RequestPage_ShowMainPageEvent_Close(object sender, object e)
        {
            if (!((UIReadyEventArgs)e).UICancel)
                ShowMainPage((IPageApp)sender, false);
        }

        public delegate void GetPageEventHandle(GetPageEventArgs e);
        /// <summary>
        /// 取得頁面事件
        /// </summary>
        public static event GetPageEventHandle GetPageEvent = null;

        /// <summary>
        /// 轉換陣列為 key value pair, 需偶數個陣列資料
        /// </summary>
        /// <param name="strURLParams"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static StringDict ConvertArrayToDict(params string[] strURLParams)
        {
            // Element 0 is the page type and is skipped; pairs start at index 1. An empty array
            // throws here. For {"5","a","1","b","2"}, loopCount = (5-1)/2 = 2 and the result is
            // {a:1, b:2}. A trailing key with no value is dropped. Null keys are skipped, and for
            // a duplicate key only the first value is kept.
            string x = strURLParams[0];
            int length = strURLParams.Length;
            StringDict dict = null;
            if (length > 1)
            {
                dict = new StringDict();
                int loopCount = (length - 1) / 2;
                for (int i = 0; i < loopCount; i++)
                {
                    //check dict contains arg[key]
                    if (strURLParams[i * 2 + 1] != null)
                    {
                        if (!dict.ContainsKey(strURLParams[i * 2 + 1]))
                            dict.Add(strURLParams[i * 2 + 1], strURLParams[i * 2 + 2]);
                    }
                }
            }
            // Null when only the page type was given, not an empty dictionary.
            return dict;
        }
        /// <summary>
        /// 轉換 Key Value配對 數陣列格式
        /// </summary>
        /// <param name="iPageType"></param>
        /// <param name="dictParms"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string[] ConvertDictToArray(int iPageType, StringDict dictParms)
        {
            // Inverse of ConvertArrayToDict: slot 0 is the page type, then key and value
            // alternate. Two entries make an array of 5. A null dictionary throws.
            string[] arrayDict = new string[dictParms.Count * 2 + 1];
            arrayDict[0] = iPageType.ToString();
            int j=0;

            foreach(System.Collections.Generic.KeyValuePair<string, string> kv in dictParms)
            {
                j++;
                arrayDict[j]=kv.Key;
                j++;
                arrayDict[j] = kv.Value;
            }
            return arrayDict;
        }
        
        /// <summary>
        /// 通過參數取得頁面,第一個為PageType,參數偶數個,前為KEY，後為VALUE
        /// </summary>
        /// <param name="strURLParams"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IPageApp  GetPageByURLParams(params string[] strURLParams)
        {
            StringDict dict = ConvertArrayToDict(strURLParams);          
            // The page type must parse as an integer, or a FormatException is thrown.
            int iPageType = Convert.ToInt32(strURLParams[0]);
            GetPageEventArgs evt = new GetPageEventArgs(iPageType, dict);
            // No null check here, unlike GetPageByURL, so calling this with no subscriber throws
            // NullReferenceException.
            GetPageEvent(evt);
            object o = evt.PageResult;
            // A null result is only accepted when the handler set NoPage to say that no page is
            // expected.
            if (o == null && !evt.NoPage)
                throw new Exception(string.Format("The PageType({0}) return null.", iPageType));
            return (IPageApp)o;
        }
        /// <summary>
        /// 通過PageURL取得頁面
        /// </summary>
        /// <param name="strPageURL">conform information to URL,letter rule:common formatReplace((1,2))?bs_insert_m.com_code=3268</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IPageApp GetPageByURL(string strPageURL)
        {
            IPageApp ipage = null;
            // The empty check comes first, but null also reaches the second check, since
            // String.Equals(null, "") is false.
            if (String.Equals(strPageURL, ""))
                throw new Exception("The PageURL could not be empty or null.");
            if (strPageURL == null)
                throw new Exception("The PageURL could not be empty or null.");
            bool noPage = false;
            if (GetPageEvent != null)
            {
                StringDict stParams = null;
                // Format is "type?k1=v1&k2=v2". Only the first '?' splits the page type from the
                // query. Empty pairs are skipped; each other pair needs an '=' or dd[1] throws. A
                // duplicate key throws from Add, and the value runs to the end of the pair.
                string[] temp = strPageURL.Split('?');
                string pageType = "";
                if (temp.Length != 1)
                {
                    string[] array = temp[1].Split('&');
                    stParams = new StringDict();
                    int iLength = array.Length;
                    for (int i = 0; i < iLength; i++)
                    {
                        if (array[i].Length == 0)
                            continue;
                        string[] dd = array[i].Split(new char[] { '=' }, 2);
                        stParams.Add(dd[0], dd[1]);
                    }
                    // The page type must be an integer string, because Convert.ToInt32 parses it
                    // below.
                    pageType = temp[0];
                }
                else
                {
                    pageType = strPageURL;
                }
                GetPageEventArgs evt = new GetPageEventArgs(Convert.ToInt32(pageType), stParams);
                GetPageEvent(evt);
                ipage = (IPageApp)evt.PageResult;
                noPage = evt.NoPage;
            }
            // With no GetPageEvent subscriber, ipage stays null and noPage stays false, so this
            // always throws.
            if (ipage == null && !noPage)
                throw new Exception(string.Format("The PageURL({0}) return null.", strPageURL));
            return ipage;
        }

        //Deal with login
        /// <summary>
        /// redirect Login form(unmanaged resource pointer), let login user put something from login form to client
        /// </summary>
        public static event EventHandler AppReLogInEvent = null;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AppReLogIn()
        {
            if (AppReLogInEvent != null)
                AppReLogInEvent(null, EventArgs.Empty);
        }

        public delegate void SystemLogoutEventHandle();
        /// <summary>
        /// redirect login form directly
        /// </summary>
        public static event SystemLogoutEventHandle SystemLogoutEvent = null;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SystemLogout()
        {
            if (SystemLogoutEvent != null)
                SystemLogoutEvent();
        }

        /// <summary>
        /// logout system before application was closed, login user will be found closing account alert.
        /// </summary>
        public static event SystemLogoutEventHandle SystemExitEvent = null;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SystemExit()
        {
            if (SystemExitEvent != null)
                SystemExitEvent();
        }

        /// <summary>
        /// SetMessageRead in MessagCenterForm be directly ,refresh MessageCenterForm(localmessage)
        /// </summary>
        public static event EventHandler MessageAllReadEvent = null;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RaiseMessageAllRead()
        {
            if (MessageAllReadEvent != null)
                MessageAllReadEvent(null, EventArgs.Empty);
        }

        /// <summary>
        /// display status message
        /// </summary>
        /// <param name="e"></param>
        public delegate void ShowStatusMessageEventHandler(RequestStatusMessageArgs e);
        /// <summary>
        /// 顯示狀態訊息
        /// </summary>
        public static event ShowStatusMessageEventHandler ShowStatusMessageEvent = null;


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowStatusMessage(string msg, StatusMessageType msgType)
        {
            if (ShowStatusMessageEvent != null)
            {
                RequestStatusMessageArgs evt = new RequestStatusMessageArgs(msg, msgType);
                ShowStatusMessageEvent(evt);
            }
        }

        #region ShowPeriod
       
        public delegate void ShowPeriodEventHandler(ShowPeriodArgs e);

        public static event ShowPeriodEventHandler ShowPeriodEvent = null;
        /// <summary>
        /// for visual 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void ShowPeriod(object fiscalPeriodStartDate, int iFiscalPeriodID, int iFiscalYear, byte bytFiscalPeriod, bool bShowPeriod, object strModuleName)
        {
            if (ShowPeriodEvent != null)
            {
                // Both object arguments are cast to string, so any other non-null type throws
                // InvalidCastException.
                ShowPeriodArgs evt = new ShowPeriodArgs((string)fiscalPeriodStartDate, iFiscalPeriodID, iFiscalYear, bytFiscalPeriod, bShowPeriod, (string)strModuleName);
                ShowPeriodEvent(evt);
            }
        }
        /// <summary>
        /// show period after show another page
        /// </summary>
        /// <param name="strPeriodInfo"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowPeriod(string strPeriodInfo)
        {
            if (ShowPeriodEvent != null)
            {
                // Only the text is passed. The numeric fields are zero, and true marks it as a
                // text display.
                ShowPeriodArgs evt = new ShowPeriodArgs(strPeriodInfo, 0, 0, 0, true, "");
                ShowPeriodEvent(evt);
            }
        }
        /// <summary>
        /// show period again by BS select command
        /// </summary>
        /// <param name="iFiscalPeriodID"></param>
        /// <param name="iFiscalYear"></param>
        /// <param name="bytFiscalPeriod"></param>
        /// <param name="strModuleName"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowPeriod(int iFiscalPeriodID, int iFiscalYear, byte bytFiscalPeriod, string strModuleName)
        {
            if (ShowPeriodEvent != null)
            {
                // The numeric form passes empty text and false, the opposite of the string
                // overload.
                ShowPeriodArgs evt = new ShowPeriodArgs("", iFiscalPeriodID, iFiscalYear, bytFiscalPeriod, false, strModuleName);
                ShowPeriodEvent(evt);
            }
        }

        #endregion
        
        private static string strLoadedPluginDLL = "";
        /// <summary>
        /// Set,Get PluginBizFormView dll path from PluginBizFormView.xml
        /// </summary>
        public static string LoadedPluginDLL
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return RequestPage.strLoadedPluginDLL; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { RequestPage.strLoadedPluginDLL = value; }
        }

        /// <summary>
        /// return loaded dll file list
        /// </summary>
        private static List<string> loadedPluginExDLLs = new List<string>();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddLoadedPluginExDLL(string strPluginEx)
        {
            // Strips the directory only when the backslash is not at index 0. Then ".dll" is
            // stripped in any case, so "C:\\x\\Foo.DLL" is stored as "Foo". The list is compared
            // case-sensitively, so "foo" and "Foo" are kept as two entries.
            if (strPluginEx.IndexOf("\\") > 0)
                strPluginEx = strPluginEx.Substring(strPluginEx.LastIndexOf("\\") + 1);
            if (strPluginEx.EndsWith(".dll", StringComparison.CurrentCultureIgnoreCase))
                strPluginEx = strPluginEx.Substring(0, strPluginEx.LastIndexOf("."));
            if (!loadedPluginExDLLs.Contains(strPluginEx))
                loadedPluginExDLLs.Add(strPluginEx);
        }
        /// <summary>
        /// return loaded dll file list,first part by page registered.
        /// third-part/reversed file is behind.
        /// </summary>
        public static string LoadedPluginExDLL
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Names are joined with newlines in the order they were added; there is no
                // trailing newline. The result is empty when nothing was loaded.
                string tr = "";
                if (loadedPluginExDLLs != null)
                {
                    int j = loadedPluginExDLLs.Count;
                    for (int i = 0; i < j; i++)
                        tr += (i == 0 ? "" : Environment.NewLine) + loadedPluginExDLLs[i];
                }
                return tr;
            }
        }
    }
}

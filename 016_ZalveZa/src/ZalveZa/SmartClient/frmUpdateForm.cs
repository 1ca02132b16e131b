/*
 * Runs the launcher window that picks a client program, checks the server for a newer client
 * version, has ClientFileUpdater fill a versioned App folder beside the launcher, and then starts
 * the chosen program from that folder. The constructor builds the program list, applies
 * command-line switches to ConfigHelper and restores the saved customer number. btnStart_Click
 * validates the input, resolves the server settings and starts StartUpdate on a worker thread.
 * That thread and the 500 ms timer share mNewAppExist, mUpdating, mEndUpdate, updater and the
 * exceptions list: the thread sets them, and timer1_Tick polls them on the UI thread to drive
 * progress and, once mEndUpdate is set, to report errors or call StartApp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using ZalveZa.Client;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Xml;
using System.Text;
using System.Data;
using System.Drawing;
using CYSAREX.RMT.Base;
using Frame;
using Frame.Global;
using ZalveZa.SmartClient.FileLoad;
using System.Net;
using System.Net.NetworkInformation;

namespace ZalveZa.SmartClient
{
    /// <summary>
    /// 应用程序升级窗口
    /// </summary>
    public class frmUpdateForm : Form
    {
        /// <summary>
        /// 是否启动程序
        /// </summary>
        private bool isStartApp = false;
        /// <summary>
        /// 桌面快捷方式
        /// </summary>
        private ShortcutHelper shortcutHelper = null;
        /// <summary>
        /// 进度显示计数
        /// </summary>
        private int mRetryNumber = 0;
        /// <summary>
        /// 更新是否结束
        /// </summary>
        private bool mEndUpdate = false;
        /// <summary>
        /// Full path, with no trailing backslash, of the highest App folder whose name sorts at or
        /// below the target folder. StartUpdate sets it and EndUpdate deletes that folder when it
        /// differs from the new one. It is empty when no such folder exists.
        /// </summary>
        private string mClientOldVersion = "";
        /// <summary>
        /// Target version folder with a trailing backslash. StartApp launches from here and
        /// EndUpdate copies Remoting.Config into it.
        /// </summary>
        private string clientNewVersionFolder = "";
        /// <summary>
        /// First App* folder found at construction, with a trailing backslash. It is used only by
        /// StartApp4NotStart when the server cannot be reached.
        /// </summary>
        private string clientCurrentFolder = "";
        /// <summary>
        /// First line of Version.ini in the current folder. StartUpdate parses it as a number; it
        /// stays empty, and so parses as 0, when the file is missing.
        /// </summary>
        private string mCurrentClientVersio = "";
        /// <summary>
        /// Created on the worker thread. It stays null until then, so timer1_Tick skips the
        /// progress update while it is null.
        /// </summary>
        private ClientFileUpdater updater;
        /// <summary>
        /// Shared error list. The worker thread, EndUpdate and ClientFileUpdater (which receives
        /// this same list) add to it, btnStart_Click clears it, and timer1_Tick reports its
        /// contents.
        /// </summary>
        private List<Exception> exceptions = new List<Exception>();
        /// <summary>
        /// Receives the out value of updater.Start.
        /// </summary>
        private bool appUpdated = false;
        /// <summary>
        /// One-shot signal from the worker thread that the server version is newer. The timer
        /// clears it and shows the "updating" notice.
        /// </summary>
        private bool mNewAppExist = false;
        /// <summary>
        /// True from the moment a newer version is found until the timer sees the end of the run.
        /// While it is set, Cancel, Close and closing the form are refused.
        /// </summary>
        private bool mUpdating = false;
        /// <summary>
        /// Stops StartApp from launching the program a second time from the same window.
        /// </summary>
        private bool mAppStarted = false;
        /// <summary>
        /// PortVersion taken from the customer lookup in ReadSaaSURL. When it is non-blank,
        /// GetServerClientVersion4OSS returns it instead of downloading Version.ini.
        /// </summary>
        private string mPortVersion = "";
        /// <summary>
        /// Display name captured when an update starts, used in the status texts.
        /// </summary>
        private string mAppName = "";
        /// <summary>
        /// Database name loaded by ReadConfigURL or ReadSaaSURL and written back by ConfigURL.
        /// </summary>
        private string mDBName = "";
        /// <summary>
        /// Set only by ReadSaaSURL. StartApp passes it to the launched program as IsWebRegConnect.
        /// </summary>
        private bool mInternetValid = false;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox txtAddress;
        private Button btnConfig;
        private ListView lstApp;
        private Label label2;
        private Button btnSend;
        private Button btnClose;
        private Button btnStart;
        private ProgressBar pbUpdate;
        private Label lblInfo;
        private System.Windows.Forms.Timer timer1;
        private Label lblInfoTitle;
        private Label lblStartApp;
        private Button btnCancel;
        private Label lblUpdateApp;
        private Label lblCustm;
        private TextBox txtCustomerType;
        private Label lblWriteTime;

        /// <summary>
        /// Used with Invoke so that the "updating" notice is shown from the timer through a
        /// delegate.
        /// </summary>
        private delegate void ShowMessageHandler();

        #region 获取客户端需要启动的应用程序名称
        /// <summary>
        /// 获取客户端需要启动的应用程序名称
        /// </summary>
        private string AppStartName()
        {
            // The selected item's Tag holds the executable file name relative to the version
            // folder. The method falls back to the main program name when nothing is selected or
            // the tag is empty.
            string agreeRet = "";

            if (lstApp.SelectedItems.Count > 0)
            {
                agreeRet = lstApp.SelectedItems[0].Tag.ToString();
            }

            if (agreeRet != "")
            {
                return agreeRet;
            }
            return "ZalveZa.MainForm.exe";
        }
        #endregion

        #region 获取客户端需要启动的应用程序显示名称
        /// <summary>
        /// 获取客户端需要启动的应用程序显示名称
        /// </summary>
        private string AppDisplayName()
        {
            // Returns the selected item's caption, with the same fallback rule as AppStartName.
            string agreeRet = "";

            if (lstApp.SelectedItems.Count > 0)
            {
                agreeRet = lstApp.SelectedItems[0].Text;
            }

            if (agreeRet != "")
            {
                return agreeRet;
            }
            return "专业版";
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 
        /// </summary>
        /// <param name="args"></param>
        public frmUpdateForm(string[] args)
        {
            // Fills clientCurrentFolder and mCurrentClientVersio before anything else, so the
            // version comparison in StartUpdate and the fallback launch both have their data.
            InitializeComponent();
            ReadVersionINI();
            btnCancel.Enabled = false;
            bool selected = false;

            // Image 0 is the bundled list picture. Every program without an icon of its own keeps
            // index 0.
            lstApp.LargeImageList = new ImageList();
            lstApp.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
            lstApp.LargeImageList.ImageSize = new Size(48, 48);
            lstApp.LargeImageList.Images.Add(ZalveZa.Properties.Resources.AppList);
            // One row per program, with AppFile and AppName columns. A null or empty table falls
            // back to the single local entry in the else branch.
            DataTable dt = AppList.getAppList();

            if (dt != null && dt.Rows.Count > 0)
            {
                #region 云窗程序列表
                string appFolder = Application.StartupPath;
                appFolder = appFolder + (appFolder.EndsWith("\\") ? "" : "\\");
                // Icons are read only from the first App* folder. With no such folder, appFolder
                // becomes empty and every item uses image 0.
                string[] appFolders = Directory.GetDirectories(appFolder, "App*", SearchOption.TopDirectoryOnly);
                if (appFolders.Length == 0)
                {
                    appFolder = "";
                }
                else
                {
                    appFolder = appFolders[0];
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    string AppFile = dr["AppFile"].ToString().Trim();
                    string AppName = dr["AppName"].ToString().Trim();
                    int iConIndex = 0;
                    if (appFolder != "")
                    {
                        string iconFile = appFolder + "\\" + AppFile;
                        if (File.Exists(iconFile))
                        {
                            Icon aicon = FileIcon.GetFileIcon(iconFile);
                            if (aicon != null)
                            {
                                lstApp.LargeImageList.Images.Add(aicon);
                                // A newly added icon is always the last image, so its index is
                                // Count - 1.
                                iConIndex = lstApp.LargeImageList.Images.Count - 1;
                            }
                        }
                    }
                    ListViewItem item = new ListViewItem(AppName, iConIndex);
                    // The file name in Tag is what AppStartName returns, what the -R switch is
                    // matched against, and what btnSend_Click writes into shortcuts.
                    item.Tag = AppFile;
                    lstApp.Items.Add(item);
                }
                #endregion
            }
            else
            {
                #region 本地程序
                ListViewItem item = new ListViewItem("专业版", 0);
                item.Tag = "ZalveZa.MainForm.exe";
                lstApp.Items.Add(item);
                #endregion
            }

            // The saved configuration is loaded first so that command-line switches override it.
            // WriteXMLConfig below then persists the merged values.
            ConfigHelper.ReadXMLConfig();

            #region 命令行
            if (args != null && args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Each argument is one prefix character, a switch letter and a value with no
                    // space between them. For example, "-P8080" gives letter P and value "8080".
                    // Arguments of two characters or fewer carry no value and are skipped, and the
                    // prefix character is never checked.
                    if (args[i].Length <= 2)
                    {
                        continue;
                    }
                    string value = args[i].Substring(2, args[i].Length - 2);
                    switch (args[i].Substring(1, 1).ToUpper())
                    {
                        case "S":
                            ConfigHelper.ServerName = value;
                            break;
                        case "P":
                            try
                            {
                                // A value that is not a number is ignored, so the previously
                                // loaded port stays.
                                ConfigHelper.Port = Convert.ToInt32(value);
                            }
                            catch
                            {
                            }
                            break;
                        case "F":
                            // Only "2" selects channel 2; any other value, including an empty one,
                            // gives "1".
                            if (value == "2")
                            {
                                ConfigHelper.RMTChannel = "2";
                            }
                            else
                                ConfigHelper.RMTChannel = "1";
                            break;
                        case "N":
                            try
                            {
                                // The value is read as an integer and then as a boolean: "0" gives
                                // false and any other integer gives true. Text that is not a
                                // number is ignored.
                                ConfigHelper.Intranet = Convert.ToBoolean(Convert.ToInt32(value));
                            }
                            catch
                            {
                            }
                            break;
                        case "R":
                            // -R accepts the aliases POS and Main, or an executable name with its
                            // dots removed. For example, "-RPOS" becomes the dotless POS file name
                            // and is compared case-insensitively with each item's Tag, also
                            // stripped of dots. A match selects that item and sets isStartApp, so
                            // Load presses Start without user input.
                            if (value.Equals("POS", StringComparison.CurrentCultureIgnoreCase))
                            {
                                value = "ZalveZaPOS.Main.exe".Replace(".", "");
                            }
                            else if (value.Equals("Main", StringComparison.CurrentCultureIgnoreCase))
                            {
                                value = "ZalveZa.MainForm.exe".Replace(".", "");
                            }
                            for (int j = 0; j < lstApp.Items.Count; j++)
                            {
                                if (lstApp.Items[j].Tag.ToString().Trim().Replace(".", "").Equals(value, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    lstApp.Items[j].Selected = true;
                                    selected = true;
                                    isStartApp = true;
                                    break;
                                }
                            }
                            break;
                    }
                }
            }
            #endregion

            ConfigHelper.WriteXMLConfig();

            // The list always holds at least one item (one per table row, or the local fallback),
            // so index 0 exists.
            if (!selected)
            {
                lstApp.Items[0].Selected = true;
            }

            txtAddress.Text = ConfigHelper.ServerURL;
            // ReadConfigURL loads only into an empty customer box. The box is always empty here,
            // because the designer sets no text.
            ReadConfigURL();
            AppHelper.LoadOssSettings();

            // Shows the launcher assembly's own version.
            lblWriteTime.Text = "关于：" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmUpdateForm_Load(object sender, EventArgs e)
        {
            try
            {
                // isStartApp can only be true here when a -R switch matched. In that case a
                // shortcut launch starts the update at once.
                if (isStartApp)
                {
                    btnStart.PerformClick();
                }
            }
            catch (Exception ex)
            {
                AppHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 开始更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // The customer number must be non-blank and a valid integer, because ReadSaaSURL
                // later converts it with Convert.ToInt32.
                if (string.IsNullOrWhiteSpace(txtCustomerType.Text.Trim()))
                {
                    AppHelper.ShowInfo("请输入客户号！");
                    txtCustomerType.Focus();
                    return;
                }
                int number;
                if (!int.TryParse(txtCustomerType.Text.Trim(), out number))
                {
                    AppHelper.ShowInfo("请输入正确客户号！");
                    txtCustomerType.Focus();
                    return;
                }
                // A failed ping only asks for confirmation. Answering Yes continues as if the
                // machine were online.
                if (!InternetValid())
                {
                    if (AppHelper.ShowConfirm("检测不到联网，请人工确认本电脑能否上网。若可以上网，则选择【是】继续启动，否则请确保电脑联网再重新操作。") != DialogResult.Yes)
                    {
                        return;
                    }
                }
                // In OSS mode, ReadSaaSURL resolves the environment code and server from the
                // customer number. It shows its own message and then throws, which jumps to the
                // catch below and restores the buttons.
                if (GlobalData.UseOSS)
                {
                    ReadSaaSURL();
                }
                // Persists the customer number and server settings before the update, so the next
                // start restores them.
                ConfigURL();

                // Clears the previous run's shared state before the thread starts. A stale
                // mEndUpdate of true would otherwise make the first timer tick end the run at
                // once.
                exceptions.Clear();
                mEndUpdate = false;
                ClientFileUpdater.CancelAll = false;

                if (!GlobalData.UseOSS)
                {
                    // Outside OSS mode, StartRemoting may launch the current local version and
                    // close the window when the server is unreachable.
                    StartRemoting();
                }

                lblInfo.Visible = true;
                pbUpdate.Visible = true;
                lblInfoTitle.Visible = true;
                btnCancel.Enabled = true;
                btnStart.Enabled = false;
                mAppName = AppDisplayName();
                lblInfo.Text = "正在更新" + mAppName;
                // The worker thread does the version check and the file transfer. The timer polls
                // its progress every 500 ms on the UI thread.
                new Thread(new ThreadStart(StartUpdate)).Start();
                timer1.Enabled = true;
            }
            catch (Exception ex)
            {
                lblInfo.Visible = false;
                pbUpdate.Visible = false;
                lblInfoTitle.Visible = false;
                btnCancel.Enabled = false;
                btnStart.Enabled = true;
                AppHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstApp_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double-click on a program behaves exactly like pressing Start, with btnStart
                // as the sender.
                this.btnStart_Click(this.btnStart, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                AppHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // The flag is cleared before the notice is shown, so the notice appears only once
                // per run.
                if (mNewAppExist)
                {
                    mNewAppExist = false;
                    this.Invoke(new ShowMessageHandler(ShowUpdatingMessage));
                }

                // The end check comes before the updater null check, so failures that happen
                // before the updater exists, such as a failed version query, are still reported.
                if (mEndUpdate)
                {
                    timer1.Stop();
                    timer1.Enabled = false;

                    if (exceptions.Count > 0)
                    {
                        string message = "";
                        for (int i = 0; i < exceptions.Count; i++)
                        {
                            // Any message containing "403" is replaced by a hint to check the
                            // system clock, while other messages are kept as they are. The lines
                            // are joined with newlines, and every exception is logged.
                            if (exceptions[i].Message.Contains("403"))
                            {
                                message = message + (message == "" ? "" : Environment.NewLine) + "请求失败！可能是当前电脑的系统时间不正确，请检查系统时间后重新操作。";
                            }
                            else
                            {
                                message = message + (message == "" ? "" : Environment.NewLine) + exceptions[i].Message;
                            }
                            AppHelper.LogError(exceptions[i]);
                        }
                        lblInfo.Visible = false;
                        pbUpdate.Value = pbUpdate.Maximum;
                        pbUpdate.Visible = false;
                        lblInfoTitle.Visible = false;
                        btnCancel.Enabled = false;
                        btnStart.Enabled = true;
                        mUpdating = false;
                        lblInfo.Text = mAppName + "更新失败";
                        // Thrown after the UI has been reset. The method's own catch shows it
                        // through ShowError.
                        throw new Exception(message);
                    }

                    lblInfo.Text = mAppName + "更新成功";
                    mUpdating = false;
                    // StartApp sets isStartApp to true unless the run was cancelled. As a result,
                    // the window closes after a normal run, while after a cancel it stays open
                    // with Start enabled again.
                    StartApp();
                    if (isStartApp)
                    {
                        this.Close();
                    }
                    lblInfo.Visible = false;
                    pbUpdate.Value = pbUpdate.Maximum;
                    pbUpdate.Visible = false;
                    lblInfoTitle.Visible = false;
                    btnCancel.Enabled = false;
                    btnStart.Enabled = true;
                    return;
                }

                if (updater == null)
                {
                    return;
                }

                // Maximum is set before Value, so that Value stays within range as the updater's
                // counts grow.
                pbUpdate.Maximum = updater.TotalCount;
                pbUpdate.Value = updater.DoneCount;
                string agreeRet = "";
                // mRetryNumber cycles 0, 1, 2, 3 and then wraps, so successive ticks show |, /, —,
                // \, | … as a spinner in place of the status text.
                switch (mRetryNumber)
                {
                    case 0:
                        agreeRet = "|";
                        break;
                    case 1:
                        agreeRet = "/";
                        break;
                    case 2:
                        agreeRet = "—";
                        break;
                    case 3:
                        agreeRet = "\\";
                        break;
                }
                lblInfo.Text = agreeRet;
                // Lets the label and progress bar repaint during the tick.
                Application.DoEvents();
                mRetryNumber++;
                if (mRetryNumber > 3)
                {
                    mRetryNumber = 0;
                }
            }
            catch (Exception ex)
            {
                AppHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 取消更新
        /// </summary>
        private void CancelUpdate()
        {
            // Once the run has ended there is nothing left to cancel.
            if (mEndUpdate)
            {
                return;
            }
            // The static flag is seen by every ClientFileUpdater and by StartApp, which then skips
            // the launch.
            ClientFileUpdater.CancelAll = true;
            if (updater != null)
            {
                updater.Cancel();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // After the dialog closes, the address box is refreshed from
                // ConfigHelper.ServerURL.
                using (frmRemoteConfig frm = new frmRemoteConfig())
                {
                    frm.ShowDialog();
                    Application.DoEvents();
                    txtAddress.Text = ConfigHelper.ServerURL;
                }
            }
            catch (Exception ex)
            {
                AppHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 创建桌面快捷方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                if (shortcutHelper == null)
                {
                    shortcutHelper = new ShortcutHelper();
                }
                // Builds the same switches that the constructor parses, for example " -Shost
                // -P8888 -F1 -N0 -R<dotless name>". Intranet true becomes -N1, so the shortcut
                // restores the current server, port, channel, network flag and program.
                string startArgs = "";
                startArgs = startArgs + " -S" + ConfigHelper.ServerName;
                startArgs = startArgs + " -P" + ConfigHelper.Port.ToString();
                startArgs = startArgs + " -F" + ConfigHelper.RMTChannel;
                startArgs = startArgs + " -N" + Convert.ToInt32(ConfigHelper.Intranet).ToString();
                startArgs = startArgs + " -R" + AppStartName().Replace(".", "");
                mAppName = AppDisplayName();
                string shortcutName;
                if (mAppName != "")
                {
                    shortcutName = mAppName;
                }
                else
                {
                    shortcutName = "T3";
                }
                // The shortcut targets this launcher's own executable, so it reruns the launcher
                // with these switches.
                shortcutHelper.CreateShortcut(shortcutName, Assembly.GetExecutingAssembly().Location, startArgs);
            }
            catch (Exception ex)
            {
                AppHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstApp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the selection in the label; the label is cleared when nothing is
                // selected.
                if (lstApp.SelectedItems.Count > 0)
                {
                    lblStartApp.Text = lstApp.SelectedItems[0].Text;
                }
                else
                {
                    lblStartApp.Text = "";
                }
            }
            catch (Exception ex)
            {
                AppHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing is refused while a newer version is being installed. Otherwise any
                // pending run is cancelled before the window closes.
                if (mUpdating)
                {
                    AppHelper.ShowInfo("正在更新系统，请耐心等待。。。。");
                    return;
                }
                CancelUpdate();
                this.Close();
            }
            catch (Exception ex)
            {
                AppHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Same guard as Close: cancelling is refused while mUpdating is set.
                if (mUpdating)
                {
                    AppHelper.ShowInfo("正在更新系统，请耐心等待。。。。");
                    return;
                }
                CancelUpdate();
            }
            catch (Exception ex)
            {
                AppHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Setting Cancel keeps the window open, but the shortcut helper below is released
                // either way.
                if (mUpdating)
                {
                    AppHelper.ShowInfo("正在更新系统，请耐心等待。。。。");
                    e.Cancel = true;
                }
                if (shortcutHelper != null)
                {
                    shortcutHelper.Release();
                }
            }
            catch (Exception ex)
            {
                AppHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 服务端启动程序
        /// </summary>
        public void StartRemoting()
        {
            try
            {
                // Errors from starting the client are swallowed; ClientRunning alone decides what
                // happens next.
                ClientHelper.ClientStart();
            }
            catch
            {
            }
            bool startFailed = false;
            if (ClientHelper.ClientRunning)
            {
                bool remotingStart = true;
                try
                {
                    // An exception from the service check counts as a failed start.
                    WSHelper.CheckWS();
                }
                catch (Exception)
                {
                    remotingStart = false;
                }
                startFailed = !remotingStart;
            }
            else
            {
                startFailed = true;
            }
            // On failure, the program is launched from the current local folder without updating,
            // and the window closes.
            if (startFailed)
            {
                StartApp4NotStart();
                this.Close();
            }
        }

        /// <summary>
        /// 开始更新
        /// </summary>
        public void StartUpdate()
        {
            try
            {
                // The version text comes from the OSS Version.ini or from the remote service, and
                // is logged.
                string serverVersion = GlobalData.UseOSS ? GetServerClientVersion4OSS() : GetServerClientVersion();
                AppHelper.WriteLog("", "Version:" + serverVersion);
                long newVersion = 0L;
                long oldVersion = 0L;
                // TryParse leaves 0 for empty or non-numeric text. For example, server "105" and
                // local "103" give 105 > 103, which raises both flags.
                long.TryParse(serverVersion, out newVersion);
                long.TryParse(mCurrentClientVersio, out oldVersion);
                if (newVersion > oldVersion)
                {
                    mNewAppExist = true;
                    mUpdating = true;
                }
                mClientOldVersion = "";
                string rootFolder = Application.StartupPath;
                rootFolder = rootFolder + (rootFolder.EndsWith("\\") ? "" : "\\");
                string newFolder = rootFolder + "App" + serverVersion;
                clientNewVersionFolder = newFolder + "\\";
                // Candidate App* names are rebuilt under rootFolder and sorted as text. The loop
                // walks them from the highest: the first name at or below the target (compared
                // case-insensitively) becomes mClientOldVersion, and every lower one is removed.
                // Folders that sort above the target are left alone.
                string[] strTempFolder = Directory.GetDirectories(rootFolder, "App*", SearchOption.TopDirectoryOnly);
                if (strTempFolder.Length != 0)
                {
                    List<string> folders = new List<string>(strTempFolder.Length);
                    // Named as newFolder is, so the same folder compares equal (Mono's mapped "\" separators).
                    foreach (string folder in strTempFolder) folders.Add(rootFolder + Path.GetFileName(folder));
                    folders.Sort();
                    // Example: with App101 and App103 and a target of App105, App103 is kept as
                    // the old folder and App101 is removed. If App105 already exists, it becomes
                    // the old folder itself and App103 is removed. Because the names compare as
                    // text, App99 sorts above App100.
                    for (int i = folders.Count - 1; i >= 0; i--)
                    {
                        if (string.Compare(folders[i], newFolder, true) <= 0)
                        {
                            if (mClientOldVersion == "")
                            {
                                mClientOldVersion = folders[i];
                            }
                            else
                            {
                                bool cleared = false;
                                try
                                {
                                    // The .exe files are deleted first. The folder is deleted only
                                    // if all of them were deleted, so a folder holding a locked
                                    // program stays in place.
                                    ClearReadOnly(folders[i]);
                                    cleared = true;
                                }
                                catch
                                {
                                }
                                try
                                {
                                    if (cleared)
                                    {
                                        Directory.Delete(folders[i], true);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                // When the server version cannot be read but a local one exists, the user is asked
                // to confirm. On Yes, the run reuses the old folder and ends without a transfer.
                // On No, it continues with a target named "App" plus the raw version text, which
                // is just "App" when that text is empty.
                if (newVersion == 0L && oldVersion > 0L && AppHelper.ShowConfirm("校验文件版本失败，是否继续？") == DialogResult.Yes)
                {
                    clientNewVersionFolder = mClientOldVersion + "\\";
                    EndUpdate();
                    return;
                }
                if (!Directory.Exists(newFolder))
                {
                    Directory.CreateDirectory(newFolder);
                }
                AppHelper.WriteLog("", "开始更新文件");
                // The updater receives the target folder, the previous folder and the shared
                // exceptions list. EndUpdate is passed as its completion callback, and the timer
                // reads its TotalCount and DoneCount.
                updater = new ClientFileUpdater(newFolder, mClientOldVersion, 1, exceptions);
                updater.LocalVersion = oldVersion;
                updater.ServerVersion = newVersion;
                updater.Start(out appUpdated, false, new AppHelper.SimpleHandler(EndUpdate));
            }
            catch (Exception ex)
            {
                // Any failure on this thread ends the run and is reported by the timer.
                mEndUpdate = true;
                exceptions.Add(ex);
            }
        }

        #region 文件操作
        #region 下载文件结束
        /// <summary>
        /// 下载文件结束
        /// </summary>
        public void EndUpdate()
        {
            try
            {
                // The old folder is deleted only when it differs from the new target. As in
                // StartUpdate, the .exe files go first, and errors are logged but not reported.
                if (mClientOldVersion != "" && clientNewVersionFolder != mClientOldVersion + "\\")
                {
                    bool updatedCoreApp = false;
                    try
                    {
                        ClearReadOnly(mClientOldVersion);
                        updatedCoreApp = true;
                    }
                    catch (Exception ex)
                    {
                        AppHelper.LogError(ex);
                    }
                    try
                    {
                        if (updatedCoreApp) Directory.Delete(mClientOldVersion, true);
                    }
                    catch (Exception ex)
                    {
                        AppHelper.LogError(ex);
                    }
                }

                string rootFolder = Application.StartupPath;
                rootFolder = rootFolder + (rootFolder.EndsWith("\\") ? "" : "\\");
                string configName = "Remoting.Config";
                string ClientBaseFile = rootFolder + configName;
                string mClientNewFile = clientNewVersionFolder + configName;
                // Makes sure a root Remoting.Config exists through WriteXMLConfig before it is
                // copied.
                if (File.Exists(ClientBaseFile) == false)
                {
                    ConfigHelper.WriteXMLConfig();
                }
                FileInfo fileInfoe = null;
                // Repeats until the new folder's copy is gone, sleeping 10 ms after each failed
                // delete. A FileInfo for the copy found first is kept for the timestamp step
                // below.
                while (File.Exists(mClientNewFile))
                {
                    if (null == fileInfoe)
                    {
                        fileInfoe = new FileInfo(mClientNewFile);
                    }
                    try
                    {
                        File.Delete(mClientNewFile);
                    }
                    catch
                    {
                        System.Threading.Thread.Sleep(10);
                    }
                }

                // The launched program gets the root settings. If the root file still does not
                // exist, Copy throws and the error is recorded.
                File.Copy(ClientBaseFile, mClientNewFile);

                // Applies the kept FileInfo's creation and write times to the root file.
                if (fileInfoe != null)
                {
                    FileInfo fileinfo = new FileInfo(ClientBaseFile);
                    fileinfo.CreationTime = fileInfoe.CreationTime;
                    fileinfo.LastWriteTime = fileInfoe.LastWriteTime;
                }
            }
            catch (Exception ex)
            {
                exceptions.Add(ex);
            }
            finally
            {
                // Runs in every case, so the timer always sees the end of the run, even after an
                // error.
                mEndUpdate = true;
            }
        }
        #endregion

        #region 删除目录下的程序文件
        /// <summary>
        /// 删除目录下的exe文件
        /// </summary>
        private void ClearReadOnly(string filename)
        {
            // Deletes every .exe directly in the folder, not in subfolders. Any failure
            // propagates, and the callers use that to skip deleting the folder.
            string[] files = System.IO.Directory.GetFiles(filename, "*.exe");
            for (int i = 0; i < files.Length; i++)
            {
                File.Delete(files[i]);
            }
        }
        #endregion
        #endregion

        #region 获取服务端应用程序版本
        /// <summary>
        /// 获取服务端应用程序版本
        /// </summary>
        private string GetServerClientVersion()
        {
            // Sends a one-row DSIN/DTIN dataset carrying the USBSerial value through
            // WSHelper.CallServer.
            string version = "";
            DataSet dsIN = new DataSet("DSIN");
            DataTable dtIN = new DataTable("DTIN");
            dtIN.Columns.Add("USBSerial", typeof(string));
            dsIN.Tables.Add(dtIN);
            DataRow dr = dtIN.NewRow();
            dr["USBSerial"] = GetUSBSerial();
            dtIN.Rows.Add(dr);
            dsIN.AcceptChanges();

            CYSAREX.DWPUB.ServiceBase.WSParam.ParamIN objparain = new CYSAREX.DWPUB.ServiceBase.WSParam.ParamIN();
            objparain.WSType = 92;
            objparain.dsIN = dsIN;
            CYSAREX.DWPUB.ServiceBase.WSParam.ParamOUT objParout = (CYSAREX.DWPUB.ServiceBase.WSParam.ParamOUT)WSHelper.CallServer(objparain);
            // A non-zero database or proxy error code throws with the server's error description.
            if (objParout.ErrorDataBase != 0)
            {
                throw (new Exception(objParout.ErrorDescription));
            }
            if (objParout.ErrorDataProxy != 0)
            {
                throw (new Exception(objParout.ErrorDescription));
            }
            DataSet dsOUT = objParout.dsOUT;
            // The version is read from the first row's Version column with trailing spaces
            // trimmed. It is empty when no rows come back.
            if (dsOUT != null && dsOUT.Tables.Count > 0 && dsOUT.Tables[0].Rows.Count > 0)
            {
                version = dsOUT.Tables[0].Rows[0]["Version"].ToString().TrimEnd();
            }
            return version;
        }
        #endregion

        #region 从OSS获取服务端应用程序版本
        /// <summary>
        /// 从OSS获取服务端应用程序版本
        /// </summary>
        private string GetServerClientVersion4OSS()
        {
            // Reuses the version from the customer lookup when there is one.
            if (!string.IsNullOrWhiteSpace(mPortVersion))
            {
                return mPortVersion;
            }
            string version = "";
            AppHelper.WriteLog("", "GetServerClientVersion4OSS");
            string customefolder = Path.Combine(Application.StartupPath, "Version.ini");
            string iniKey = GlobalData.EnvCode + "/Version.ini";
            AppHelper.WriteLog("", GlobalData.BucketName + Environment.NewLine + "VersionINIKey:" + iniKey);
            // The file is downloaded only when the object exists under EnvCode + "/Version.ini",
            // for example "R1_P2/Version.ini". The log keeps only the part of the URL before '?'.
            if (GlobalData.GetOSSHelper().DoesObjectExist(iniKey))
            {
                string iniUrlValue = GlobalData.GetOSSHelper().GetObjectDownLoadUrl(iniKey);
                AppHelper.WriteLog("", "INI-URL:" + iniUrlValue.Split('?')[0]);
                new WebClient().DownloadFile(iniUrlValue, customefolder);
            }
            // The first trimmed line becomes the version, and the downloaded file is deleted
            // afterwards. With no object, the result is empty.
            if (File.Exists(customefolder))
            {
                AppHelper.WriteLog("", "ReadVersionINI");
                StreamReader stream = new StreamReader(customefolder);
                version = stream.ReadLine().Trim();
                stream.Close();
                File.Delete(customefolder);
            }
            return version;
        }
        #endregion

        #region 获取USBSerial
        /// <summary>
        /// 获取USBSerial
        /// </summary>
        private string GetUSBSerial()
        {
            // Returns the first trimmed line of the serial file in the startup folder. It is empty
            // when the file is missing or empty.
            string Serial = "";
            string filename = Application.StartupPath;
            filename = filename + (filename.EndsWith("\\") ? "" : "\\") + "ZalveZa.ClientSerail.dll";
            if (File.Exists(filename))
            {
                using (FileStream stream = File.OpenRead(filename))
                {
                    StreamReader reader = new StreamReader(stream);
                    if (!reader.EndOfStream)
                    {
                        Serial = reader.ReadLine().Trim();
                    }
                    stream.Close();
                }
            }
            return Serial;
        }
        #endregion

        /// <summary>
        /// 更新后启动客户端程序
        /// </summary>
        public void StartApp()
        {
            lblInfo.Text = "";
            // After a cancel, nothing is launched and isStartApp is left unchanged.
            if (ClientFileUpdater.CancelAll)
            {
                return;
            }
            lblInfo.Text = "正在启动" + mAppName;
            // Launches only when the selected executable exists in the new folder, and only once
            // per window. It passes one argument such as "IsWebRegConnect=True"; a missing
            // executable produces a notice instead.
            if (clientNewVersionFolder != "")
            {
                if (File.Exists(clientNewVersionFolder + AppStartName()))
                {
                    if (!mAppStarted)
                    {
                        mAppStarted = true;
                        List<string> value = new List<string>();
                        value.Add(string.Format("IsWebRegConnect={0}", mInternetValid));
                        string startargss = string.Join(" ", value);
                        Process.Start(clientNewVersionFolder + AppStartName(), startargss);
                    }
                }
                else
                {
                    AppHelper.ShowInfo("更新不成功，启动程序不存在，请确认服务器安装是否正确。");
                }
            }
            lblInfo.Text = "";
            // Setting this makes timer1_Tick close the window right after the launch.
            isStartApp = true;
        }

        /// <summary>
        /// 服务端未启动时，启动当前版本的客户端程序
        /// </summary>
        public void StartApp4NotStart()
        {
            lblInfo.Text = "";
            lblInfo.Text = "正在启动" + mAppName;
            // Uses the folder found by ReadVersionINI and passes no arguments.
            if (clientCurrentFolder != "")
            {
                if (File.Exists(clientCurrentFolder + AppStartName()))
                {
                    if (!mAppStarted)
                    {
                        Process.Start(clientCurrentFolder + AppStartName());
                    }
                }
                else
                {
                    AppHelper.ShowInfo("更新不成功，启动程序不存在，请确认服务器安装是否正确。");
                }
            }
            lblInfo.Text = "";
            // As in StartApp, marking the launch lets the caller treat the window as finished.
            isStartApp = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAddress_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Only a double-click with Ctrl alone held opens the dialog; Ctrl+Shift does not.
                // This is the only way to reach it, because btnConfig is hidden.
                if (Control.ModifierKeys.Equals(Keys.Control))
                {
                    using (frmRemoteConfig frm = new frmRemoteConfig())
                    {
                        frm.ShowDialog();
                        Application.DoEvents();
                        txtAddress.Text = ConfigHelper.ServerURL;
                    }
                }
            }
            catch (Exception ex)
            {
                AppHelper.ShowError(ex);
            }
        }

        #region 配置URL
        /// <summary>
        /// 保存客户号及服务配置
        /// </summary>
        private void ConfigURL()
        {
            try
            {
                // Nothing is saved without a customer number. All errors are swallowed, so a
                // failure partway leaves the file on disk unchanged.
                if (string.IsNullOrWhiteSpace(txtCustomerType.Text.Trim()))
                {
                    return;
                }
                string strPath = Path.Combine(Application.StartupPath, "RENVATORSaasURL.xml");
                XmlDocument xmlDoc = new XmlDocument();
                // Loads the existing file, or builds a skeleton: a root Customers element with
                // empty CustomerType, URL, ClientPort and DBName elements.
                if (File.Exists(strPath))
                {
                    xmlDoc.Load(strPath);
                }
                else
                {
                    XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", Encoding.UTF8.WebName, null);
                    xmlDoc.AppendChild(xmldecl);
                    XmlElement eleRoot = xmlDoc.CreateElement("Customers");
                    xmlDoc.AppendChild(eleRoot);
                    XmlElement eleNew = xmlDoc.CreateElement("CustomerType");
                    eleNew.SetAttribute("value", "");
                    xmlDoc.DocumentElement.AppendChild(eleNew);
                    eleNew = xmlDoc.CreateElement("URL");
                    eleNew.SetAttribute("value", "");
                    xmlDoc.DocumentElement.AppendChild(eleNew);
                    eleNew = xmlDoc.CreateElement("ClientPort");
                    eleNew.SetAttribute("value", "");
                    xmlDoc.DocumentElement.AppendChild(eleNew);
                    eleNew = xmlDoc.CreateElement("DBName");
                    eleNew.SetAttribute("value", "");
                    xmlDoc.DocumentElement.AppendChild(eleNew);
                }

                XmlElement eleCustomerType = xmlDoc.DocumentElement["CustomerType"];
                // CustomerType is expected to exist. If it is absent, the exception is swallowed
                // and nothing is saved.
                eleCustomerType.Attributes["value"].Value = txtCustomerType.Text.Trim();

                // Each remaining element is updated or appended, so older files gain a
                // SaasServerCode element on their next save.
                XmlElement eleServer = xmlDoc.DocumentElement["URL"];
                if (eleServer != null)
                {
                    eleServer.Attributes["value"].Value = ConfigHelper.ServerName;
                }
                else
                {
                    eleServer = xmlDoc.CreateElement("URL");
                    eleServer.SetAttribute("value", ConfigHelper.ServerName);
                    xmlDoc.DocumentElement.AppendChild(eleServer);
                }

                XmlElement elePort = xmlDoc.DocumentElement["ClientPort"];
                if (elePort != null)
                {
                    elePort.Attributes["value"].Value = ConfigHelper.Port.ToString();
                }
                else
                {
                    elePort = xmlDoc.CreateElement("ClientPort");
                    elePort.SetAttribute("value", ConfigHelper.Port.ToString());
                    xmlDoc.DocumentElement.AppendChild(elePort);
                }

                XmlElement eleDBName = xmlDoc.DocumentElement["DBName"];
                if (eleDBName != null)
                {
                    eleDBName.Attributes["value"].Value = mDBName;
                }
                else
                {
                    eleDBName = xmlDoc.CreateElement("DBName");
                    eleDBName.SetAttribute("value", mDBName);
                    xmlDoc.DocumentElement.AppendChild(eleDBName);
                }

                XmlElement eleServerCode = xmlDoc.DocumentElement["SaasServerCode"];
                if (eleServerCode != null)
                {
                    eleServerCode.Attributes["value"].Value = GlobalData.EnvCode;
                }
                else
                {
                    eleServerCode = xmlDoc.CreateElement("SaasServerCode");
                    eleServerCode.SetAttribute("value", GlobalData.EnvCode);
                    xmlDoc.DocumentElement.AppendChild(eleServerCode);
                }
                xmlDoc.Save(strPath);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 从配置读取客户号
        /// <summary>
        /// 从配置读取客户号
        /// </summary>
        private void ReadConfigURL()
        {
            try
            {
                // Only fills an empty customer box and never overwrites typed input.
                if (!string.IsNullOrWhiteSpace(txtCustomerType.Text.Trim()))
                {
                    return;
                }
                string strPath = Path.Combine(Application.StartupPath, "RENVATORSaasURL.xml");
                XmlDocument xmlDoc = new XmlDocument();
                if (File.Exists(strPath) == false)
                {
                    return;
                }
                xmlDoc.Load(strPath);
                XmlElement eleCustomerType = xmlDoc.DocumentElement["CustomerType"];
                // Restores the customer number. EnvCode is replaced only by a non-blank
                // SaasServerCode, and DBName is kept for the next ConfigURL.
                txtCustomerType.Text = eleCustomerType.Attributes["value"].Value.Trim();
                XmlElement eleservercode = xmlDoc.DocumentElement["SaasServerCode"];
                if (eleservercode != null && !string.IsNullOrWhiteSpace(eleservercode.Attributes["value"].Value))
                {
                    GlobalData.EnvCode = eleservercode.Attributes["value"].Value.Trim();
                    AppHelper.WriteLog("", "XML环境编码：【" + GlobalData.EnvCode + "】");
                }
                XmlElement eleDB = xmlDoc.DocumentElement["DBName"];
                if (eleDB != null)
                {
                    mDBName = eleDB.Attributes["value"].Value.Trim();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 读取客户号URL适配器
        /// <summary>
        /// 读取客户号URL适配器
        /// </summary>
        private void ReadSaaSURL()
        {
            // A non-blank ServerCode in the ini file takes over EnvCode before the online lookup.
            if (AppHelper.ConfigFile.ExistIniFile())
            {
                string serverCode = AppHelper.ConfigFile.IniReadValue("OSS", "ServerCode");
                if (serverCode.Trim() != "")
                {
                    GlobalData.EnvCode = serverCode;
                }
            }

            mInternetValid = AppHelper.TestWebConnection();
            // Offline with no environment code, the method shows a message and then throws an
            // empty exception to abort the start.
            if (!mInternetValid && GlobalData.EnvCode == "")
            {
                AppHelper.ShowInfo("无法连接系统后台，请检查本地网络是否正常。" + Environment.NewLine + "如果本地网络正常，请联系软件供应商。");
                throw new Exception("");
            }

            if (mInternetValid)
            {
                // Looks up the server settings by the numeric customer number.
                DataTable dt = AppHelper.GetSaasServer(Convert.ToInt32(txtCustomerType.Text));
                if (dt != null)
                {
                    if (dt.Rows.Count == 0 && GlobalData.EnvCode == "")
                    {
                        AppHelper.ShowInfo("在后台无法找到该客户号对应的信息，请检查输入的客户号是否正确。" + Environment.NewLine + "如果输入的客户号确实无误，请联系软件供应商。");
                        throw new Exception("");
                    }
                    if (dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        // For example, "R1" + "_" + "P2" gives "R1_P2". When both parts are blank
                        // the result is "_", which trims to empty, so the existing EnvCode is
                        // kept.
                        string envCode = dr["ServerRegion"].ToString().Trim() + "_" + dr["PortCode"].ToString().Trim();
                        if (envCode.Trim(new char[] { '_' }) != "")
                        {
                            GlobalData.EnvCode = envCode;
                        }
                        if (dt.Columns.Contains("PortVersion"))
                        {
                            mPortVersion = dr["PortVersion"].ToString().Trim();
                        }
                        if (dt.Columns.Contains("ServerIP"))
                        {
                            ConfigHelper.ServerName = dr["ServerIP"].ToString().Trim();
                        }
                        if (dt.Columns.Contains("Port"))
                        {
                            // A blank Port column falls back to 8888.
                            ConfigHelper.Port = (dr["Port"].ToString().Trim() == "") ? 8888 : Convert.ToInt32(dr["Port"]);
                        }
                        // Persists the server and port taken from the lookup.
                        ConfigHelper.WriteXMLConfig();
                        if (dt.Columns.Contains("DBName"))
                        {
                            mDBName = dr["DBName"].ToString().Trim();
                        }
                    }
                }
            }

            // Every path ends here: without an environment code the start is aborted.
            if (GlobalData.EnvCode == "")
            {
                AppHelper.ShowInfo("获取环境编码失败，请联系软件供应商");
                throw new Exception("");
            }
        }
        #endregion

        #region 当前版本信息
        /// <summary>
        /// 当前版本信息
        /// </summary>
        private void ReadVersionINI()
        {
            // Only the first App* directory counts. clientCurrentFolder is set even when it has no
            // Version.ini, and the version then stays empty.
            string[] strTempFolder = Directory.GetDirectories(Application.StartupPath, "App*", SearchOption.TopDirectoryOnly);
            if (strTempFolder.Length == 0)
            {
                return;
            }
            clientCurrentFolder = strTempFolder[0] + "\\";
            if (File.Exists(clientCurrentFolder + "Version.ini") == false)
            {
                return;
            }
            using (FileStream stream = File.OpenRead(clientCurrentFolder + "Version.ini"))
            {
                StreamReader reader = new StreamReader(stream);
                if (!reader.EndOfStream)
                {
                    mCurrentClientVersio = reader.ReadLine().Trim();
                }
                stream.Close();
            }
        }
        #endregion

        /// <summary>
        /// 提示正在更新
        /// </summary>
        private void ShowUpdatingMessage()
        {
            // Called once per run through Invoke from the timer.
            AppHelper.ShowInfo("正在更新系统，请耐心等待。。。。");
        }

        #region 检测是否联网
        /// <summary>
        /// 检测是否联网
        /// </summary>
        private bool InternetValid()
        {
            // Stays false until a ping succeeds. Each host gets a 2000 ms timeout, and the first
            // success stops the loop. A thrown exception ends the checks of the remaining hosts
            // and is logged.
            bool Print = false;
            try
            {
                List<string> IPlist = new List<string>();   // 新建一个IP列表
                IPlist.Add("www.baidu.com");
                IPlist.Add("www.qq.com");
                IPlist.Add("www.taobao.com");
                IPlist.Add("www.tutor-site.example");
                IPlist.Add("www.vendor-site.example");
                // TSTestURL.ini [webservice] PingHost replaces the hosts above (127.0.0.1 on a test machine).
                string pingHost = AppHelper.ConfigFile.IniReadValue("webservice", "PingHost");
                if (pingHost != "") { IPlist.Clear(); IPlist.Add(pingHost); }

                foreach (string ip in IPlist)
                {
                    Ping pingSend = new Ping();
                    if (pingSend.Send(ip, 2000).Status == IPStatus.Success)
                    {
                        Print = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                AppHelper.LogError(ex);
            }
            return Print;
        }
        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns timer1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计
        /// <summary>
        /// Designer layout: timer1 ticks every 500 ms, Enter triggers btnStart through
        /// AcceptButton, btnConfig is hidden, and the address box is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdateForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.btnConfig = new System.Windows.Forms.Button();
            this.lstApp = new System.Windows.Forms.ListView();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.pbUpdate = new System.Windows.Forms.ProgressBar();
            this.lblInfo = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.lblStartApp = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblUpdateApp = new System.Windows.Forms.Label();
            this.lblCustm = new System.Windows.Forms.Label();
            this.txtCustomerType = new System.Windows.Forms.TextBox();
            this.lblWriteTime = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = System.Drawing.SystemColors.Control;
            this.txtAddress.Location = new System.Drawing.Point(93, 19);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(282, 21);
            this.txtAddress.TabIndex = 1;
            this.txtAddress.DoubleClick += new System.EventHandler(this.txtAddress_DoubleClick);
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(419, 281);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(75, 23);
            this.btnConfig.TabIndex = 2;
            this.btnConfig.Text = "";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Visible = false;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // lstApp
            // 
            this.lstApp.HideSelection = false;
            this.lstApp.Location = new System.Drawing.Point(24, 78);
            this.lstApp.MultiSelect = false;
            this.lstApp.Name = "lstApp";
            this.lstApp.Size = new System.Drawing.Size(351, 170);
            this.lstApp.TabIndex = 0;
            this.lstApp.UseCompatibleStateImageBehavior = false;
            this.lstApp.SelectedIndexChanged += new System.EventHandler(this.lstApp_SelectedIndexChanged);
            this.lstApp.DoubleClick += new System.EventHandler(this.lstApp_DoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 257);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "";
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(398, 102);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 37);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(398, 222);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(398, 49);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 4;
            this.btnStart.Text = "";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // pbUpdate
            // 
            this.pbUpdate.Location = new System.Drawing.Point(24, 275);
            this.pbUpdate.Name = "pbUpdate";
            this.pbUpdate.Size = new System.Drawing.Size(351, 23);
            this.pbUpdate.TabIndex = 8;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(360, 257);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(11, 12);
            this.lblInfo.TabIndex = 9;
            this.lblInfo.Text = "";
            this.lblInfo.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblInfoTitle
            // 
            this.lblInfoTitle.AutoSize = true;
            this.lblInfoTitle.Location = new System.Drawing.Point(253, 257);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(101, 12);
            this.lblInfoTitle.TabIndex = 11;
            this.lblInfoTitle.Text = "";
            this.lblInfoTitle.Visible = false;
            // 
            // lblStartApp
            // 
            this.lblStartApp.AutoSize = true;
            this.lblStartApp.Location = new System.Drawing.Point(93, 54);
            this.lblStartApp.Name = "lblStartApp";
            this.lblStartApp.Size = new System.Drawing.Size(0, 12);
            this.lblStartApp.TabIndex = 12;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(398, 169);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblUpdateApp
            // 
            this.lblUpdateApp.AutoSize = true;
            this.lblUpdateApp.Location = new System.Drawing.Point(159, 257);
            this.lblUpdateApp.Name = "lblUpdateApp";
            this.lblUpdateApp.Size = new System.Drawing.Size(0, 12);
            this.lblUpdateApp.TabIndex = 13;
            // 
            // lblCustm
            // 
            this.lblCustm.AutoSize = true;
            this.lblCustm.Location = new System.Drawing.Point(22, 54);
            this.lblCustm.Name = "lblCustm";
            this.lblCustm.Size = new System.Drawing.Size(65, 12);
            this.lblCustm.TabIndex = 14;
            this.lblCustm.Text = "";
            // 
            // txtCustomerType
            // 
            this.txtCustomerType.BackColor = System.Drawing.SystemColors.Info;
            this.txtCustomerType.Location = new System.Drawing.Point(93, 50);
            this.txtCustomerType.Name = "txtCustomerType";
            this.txtCustomerType.Size = new System.Drawing.Size(282, 21);
            this.txtCustomerType.TabIndex = 15;
            // 
            // lblWriteTime
            // 
            this.lblWriteTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWriteTime.AutoSize = true;
            this.lblWriteTime.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.lblWriteTime.Location = new System.Drawing.Point(372, 307);
            this.lblWriteTime.Name = "lblWriteTime";
            this.lblWriteTime.Size = new System.Drawing.Size(41, 12);
            this.lblWriteTime.TabIndex = 16;
            this.lblWriteTime.Text = "";
            // 
            // frmUpdateForm
            // 
            this.AcceptButton = this.btnStart;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 322);
            this.Controls.Add(this.lblWriteTime);
            this.Controls.Add(this.txtCustomerType);
            this.Controls.Add(this.lblCustm);
            this.Controls.Add(this.lblUpdateApp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblStartApp);
            this.Controls.Add(this.lblInfoTitle);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pbUpdate);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstApp);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUpdateForm_FormClosing);
            this.Load += new System.EventHandler(this.frmUpdateForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

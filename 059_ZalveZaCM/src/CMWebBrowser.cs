/*
 * Hosts a WinForms WebBrowser page that, before navigating, may write per-executable Internet
 * Explorer emulation settings to the registry so the embedded control renders with the installed
 * IE engine. The constructor reads the installed IE version and passes it to the emulation setup,
 * which maps it to an emulation value and may prompt for a restart. It then builds the target URL
 * from an optional INI setting or a built-in default, appends the agent ID when one is configured,
 * and navigates. PreShowPage only signals readiness to the host page framework.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.PageCommon.HelperCenter;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;
using IniClass = ZENROVIO.Setting.IniClass;

namespace ZalveZa.CM
{
    public class CMWebBrowser : UIPageBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser;

        public CMWebBrowser(StringDict pageParms)
        {
            InitializeComponent();

            // A missing or pre-7 version throws, so in practice only versions 7 through 11 reach
            // the emulator setup; 12 or higher skips it.
            int minorIEVersion = GetIEMinorVersion();
            if (minorIEVersion > 6 && minorIEVersion < 12)
            {
                LoadLastestIEEmulator(minorIEVersion);
            }

            string url;

            IniClass ini = new IniClass(System.Windows.Forms.Application.StartupPath + "\\TSTestURL.ini");
            url = "";
            if(ini.ExistIniFile())
            {
                // An empty or whitespace HelpUrl falls through to the default below, the same as a
                // missing file.
                url=ini.IniReadValue("webservice", "HelpUrl");
            }       

            if(string.IsNullOrWhiteSpace(url))
            {
                url = "http://192.168.8.5:8038/login.html";
            }

            TSAgentSettingHelper tsAgent = new TSAgentSettingHelper();
            long AgentID = 0;
            // A missing or non-numeric ID leaves AgentID at 0, so no query string is added; an ID
            // of "42" yields url + "?AgentID=42".
            long.TryParse(tsAgent.GetAgentIDFromAgentIni(), out AgentID);

            if (AgentID > 0)
            {
                url += "?AgentID=" + AgentID.ToString();
            }

            this.webBrowser.Navigate(url);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Raises the ready event right after the base preparation; navigation progress is not
            // checked first.
            UIReadyEventArgs readyArgs = new UIReadyEventArgs();
            OnPageReady(readyArgs);
        }

        private void LoadLastestIEEmulator(int minorIEVersion)
        {
            // Skips registry writes when running inside the designer.
            if (System.ComponentModel.LicenseManager.UsageMode != LicenseUsageMode.Runtime)
                return;

            #region [ValueName]放行系统当前执行程序
            //获取系统当前执行程序
            Process cur_process = Process.GetCurrentProcess();
            ProcessModule cur_module = cur_process.MainModule;
            // The emulation values are keyed by the bare executable name, not the full path.
            string app_name = Path.GetFileName(cur_module.FileName);
            #endregion [ValueName]放行系统当前执行程序

            #region 获取系统最满足的IE版本
            uint emulatorType = GetIEEmulatorType(minorIEVersion);
            string webBrowserEmulationKey = @"HKEY_CURRENT_USER\Software\Microsoft\Internet Explorer\Main\FeatureControl\";
            #endregion 获取系统最满足的IE版本

            #region 添加注册
            string regkey1 = webBrowserEmulationKey + "FEATURE_BROWSER_EMULATION";
            // Convert.ToString turns a missing key's null into an empty string, and a stored DWORD
            // of 11000 reads back as "11000", so this matches emulatorType.ToString() only when
            // the desired mode is already set.
            string ValueData = Convert.ToString(Registry.GetValue(regkey1, app_name, ""));
            if (!(ValueData == emulatorType.ToString()) || string.IsNullOrWhiteSpace(ValueData))
            {
                // The emulation value only takes effect in a newly started process, hence the
                // restart prompt below.
                Registry.SetValue(regkey1, app_name, emulatorType, RegistryValueKind.DWord);

                string regkey2 = webBrowserEmulationKey + "FEATURE_ENABLE_CLIPCHILDREN_OPTIMIZATION";
                Registry.SetValue(regkey2, app_name, 1, RegistryValueKind.DWord);

                DialogResult result = WinFunction.ShowConfirmMessage("您为首次加载此页面,后台已为您更新配置,重启软件后生效\r\n请确保所有单据或数据保存");
                if (result == DialogResult.Yes)
                {
                    // Application.Exit returns to this method, so the constructor still goes on to
                    // navigate.
                    Application.Exit();
                }
                else
                {
                    WinFunction.ShowErrorMessage("您取消了重启软件");
                    // Declining leaves the registry updated, so the next check finds a matching
                    // value and does not prompt again.
                    return;
                }

            }
            #endregion 添加注册
        }

        /// <summary>
        /// 获取IE主版本号
        /// </summary>
        /// <returns></returns>
        private int GetIEMinorVersion()
        {
            #region 获取IE版本
            RegistryKey reg = null;
            try
            {
                reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer", RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.QueryValues);
                // svcVersion is read first, with Version as the fallback.
                var ver = reg.GetValue("svcVersion");
                if (ver == null)
                {
                    ver = reg.GetValue("Version");
                }
                if (ver == null)
                {
                    throw new ApplicationException("Microsoft Internet Explorer is required!");
                }
                int mverIE = 0;
                // Only the part before the first dot is parsed, so "11.0.9600.0" gives 11; an
                // unparsable part gives 0 and triggers the unsupported-version exception.
                int.TryParse(ver.ToString().Split('.')[0], out mverIE);
                if (mverIE < 7)
                {
                    throw new ApplicationException("不支持的浏览器版本!");
                }
                return mverIE;
            }
            finally
            {
                // Disposes the key on both the return and the exception paths.
                if (reg != null) reg.Dispose();
            }
            #endregion
        }

        /// <summary>
        /// 根据IE主版本号获取模拟的EmulatorType
        /// </summary>
        /// <param name="mverIE"></param>
        /// <returns></returns>
        private uint GetIEEmulatorType(int mverIE)
        {
            #region 获取指定IE版本的内核模式。
            // Maps the major version to its emulation value (version × 1000); any other version
            // falls back to 11000.
            uint iev = 11000;
            switch (mverIE)
            {
                case 11:
                    iev = 11000;
                    break;
                case 8:
                    iev = 8000;
                    break;
                case 7:
                    iev = 7000;
                    break;
                case 9:
                    iev = 9000;
                    break;
                case 10:
                    iev = 10000;
                    break;
                default:
                    iev = 11000;
                    break;
            }
            #endregion
            return iev;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the WebBrowser, as a child in
            // Controls, is disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(703, 517);
            this.webBrowser.TabIndex = 0;
            // 
            // CMWebBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser);
            this.Name = "CMWebBrowser";
            this.Size = new System.Drawing.Size(703, 517);
            this.ResumeLayout(false);
        }

    }
}

// The client's session and settings: who is logged in (filled by the login), the session ID every server
// call carries, and the configuration values. Written from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.AppConfig
{
    public static class Settings
    {
        /// <summary>Edition of the client the session runs.</summary>
        public enum enClientSoftFlag
        {
            Standard, Default,Desktop,ERP,HeadBillManage_CS,Internal,Intranet,JC,MainDetailBillManage_CS,Normal,SupplierSoft,WinCE,WinClient,WinFrameA,供应商专用
            // Editions CM (059) compares with.
            , Door, Shop, Steel, Closet, KitChenCabinet, Server, 连接查看版
            // Editions SB (067) compares with.
            , Producing, QSoft, Retail
            // Editions BD (058) compares with.
            , 客户端, 工控机
            // The edition PM (064) compares with.
            , Subscription
            // Editions SM (068) compares with.
            , Mobile, GREEN, SOLRELIA, ants, Superior, InModularContainer
            // The edition SB's operation list (067) compares with.
            , OEM
            // The edition SB's rights configuration (067) compares with.
            , DW
            // The editions BD's formula library (058) compares with.
            , DuoDuan, RALSATIADuoDuan
            // The edition SM's material import (068) compares with.
            , DTMater
            // The edition SM's Excel material import (068) compares with.
            , SingleUser
            // Editions SM's material configuration (068: 30029 and its glass list) compares with.
            , DZMC, aldera, OpenSourceSupportVer
        }

        private static readonly Dictionary<string, string> s_Config = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static string LoginName = "";
        public static int LoginUserID;
        public static long SessionID;
        public static string DataBaseName = "";
        public static string UserSignature = "";
        public static enClientSoftFlag ClientSoftFlag = enClientSoftFlag.Standard;
        public static int QueryPageSize = 100;
        public static bool ApplyCSTProject = true;
        public static bool DisplayMoreInfo;
        public static bool ButtonShowProcess;
        public static bool PageConfigCache = true;
        public static bool AllowDevConfig;
        public static Icon IconMain;

        /// <summary>Reads a configuration value; false when it is not set.</summary>
        public static bool GetConfigValue(string name, ref string value)
        {
            string v;
            if (!s_Config.TryGetValue(name, out v))
                return false;
            value = v;
            return true;
        }

        /// <summary>Reads a yes/no configuration value (true/false or a number, non-zero is yes); false when it is not set
        /// or is not such a value, the value then unchanged.</summary>
        public static bool GetConfigValue(string name, ref bool value)
        {
            string text = null;
            if (!GetConfigValue(name, ref text))
                return false;
            bool flag;
            int number;
            if (bool.TryParse(text.Trim(), out flag))
                value = flag;
            else if (int.TryParse(text.Trim(), out number))
                value = number != 0;
            else
                return false;
            return true;
        }

        /// <summary>Reads a whole-number configuration value; false when it is not set or not a number, the value then unchanged.</summary>
        public static bool GetConfigValue(string name, ref long value)
        {
            string text = null;
            long number;
            if (!GetConfigValue(name, ref text) || !long.TryParse(text.Trim(), out number))
                return false;
            value = number;
            return true;
        }

        public static void SetConfigValue(string name, string value)
        {
            s_Config[name] = value ?? "";
        }

        /// <summary>Puts text (key values of records) on the clipboard.</summary>
        public static void CopyKeyValues(string text)
        {
            if (!string.IsNullOrEmpty(text))
                Clipboard.SetText(text);
        }

        /// <summary>Whether this install is registered over the web (063 RENVATORGreenHelper, 068): nothing sets it here.</summary>
        public static bool NeedWebRegister;
        /// <summary>The logged-in employee's name, printed on reports (069 and 058 read it).</summary>
        public static string LoginEmployeeName = "";
        /// <summary>The caption of the client's main form (its edition's name; 058's material grid reads it): nothing sets it here.</summary>
        public static string ClientFormCaption = "";

        /// <summary>Sets a configuration value the client keeps (061's period close sets the current fiscal period).</summary>
        public static void RefreshConfigValue(string name, object value)
        {
            SetConfigValue(name, Convert.ToString(value));
        }

        /// <summary>The registered modules' row (columns "@ExpireDate", "@ExpireDate"+module, "@Display"+module) the
        /// registration fills; nothing fills it here, so it is a row without columns: no module, no expiry date.</summary>
        public static System.Data.DataRow ModuleDisplay;

        /// <summary>The registered modules' row (063 frmBuyPrompt, 059, 068 read their expiry dates and display flags).</summary>
        public static System.Data.DataRow GetModuleDisplay()
        {
            if (ModuleDisplay == null)
                ModuleDisplay = new System.Data.DataTable("ModuleDisplay").NewRow();
            return ModuleDisplay;
        }
    }
}

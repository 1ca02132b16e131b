/*
 * Two classes each bind a settings helper to one ini file, named TSTestURL.ini or
 * VideoHelperURL.ini, in the Windows startup path. Their properties read keys from a default
 * section, "webservice" or "ts". Deleting targets a file of the same name under the server startup
 * path instead.
 */
using System;
using System.Windows.Forms;

using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.PageCommon.Utility;
using ZalveZa.BaseType.Model;
using ZalveZa.Base.Control;

using ZalveZa.BaseType.Model.Views;
using IniClass = ZENROVIO.Setting.IniClass;

namespace ZalveZa.PageCommon.IniFileHelp
{
    public class Ini4TSTestURL
    {

        /// <summary>
        /// Created once in the constructor; every read, write and existence check goes through it.
        /// </summary>
        IniClass ini;
        public bool NeedLog
        {
            get
            {
                // Any value that is not blank counts as enabled, so "0" or "false" still gives
                // true, while a missing key gives false.
                return !string.IsNullOrWhiteSpace(IniReadValue("NeedLog", "webservice"));
            }
        }

        public string MaterialSaleUrl
        {
            get
            {
                return IniReadValue("MaterialSaleUrl", "webservice").ToString();
            }
        }

        public Ini4TSTestURL()
        {
            string iniFilePath;
            iniFilePath = new StartupPathHelp().WinStartupPath;
            // The path is the startup folder plus a backslash and the file name, with no check
            // that the file exists yet.
            iniFilePath = iniFilePath + "\\TSTestURL.ini";
            ini = new IniClass(iniFilePath);
        }

        public void IniWriteValue(string Key, string Value, string Section = "webservice")
        {
            ini.IniWriteValue(Section, Key, Value);
        }

        /// <summary>
        /// Unlike in Ini4VideoHelperURL, reading is public here, so callers can read any key and
        /// section.
        /// </summary>
        public string IniReadValue(string Key, string Section = "webservice")
        {
            return ini.IniReadValue(Section, Key);
        }


        /// <summary>
        /// 检测当前MAC是否存在ini文件
        /// </summary>
        public bool ExistIniFile
        {
            get { return ini.ExistIniFile(); }
        }

        public void DeleteIniFile()
        {
            string file;
            // This uses ServerStartupPath, while the constructor used WinStartupPath, so it
            // removes a file other than the one being read.
            file = new StartupPathHelp().ServerStartupPath;
            file = file + "\\TSTestURL.ini";
            if (System.IO.File.Exists(file))
            {
                System.IO.File.Delete(file);
            }
        }

    }

    /// <summary>
    /// 获取巡检助手中相关URL
    /// </summary>
    public class Ini4VideoHelperURL
    {

        IniClass ini;

        public Ini4VideoHelperURL()
        {
            string iniFilePath;
            iniFilePath = new StartupPathHelp().WinStartupPath;
            iniFilePath = iniFilePath + "\\VideoHelperURL.ini";
            ini = new IniClass(iniFilePath);
        }

        public void IniWriteValue(string Key, string Value, string Section = "ts")
        {
            ini.IniWriteValue(Section, Key, Value);
        }

        /// <summary>
        /// 检测当前MAC是否存在ini文件
        /// </summary>
        public bool ExistIniFile
        {
            get { return ini.ExistIniFile(); }
        }

        public string OnlineTrain
        {
            get { return IniReadValue("OnlineTrain"); }
        }


        public string Version
        {
            get { return IniReadValue("version"); }
        }
        /// <summary>
        /// Private, so callers read only through OnlineTrain and Version, both from section "ts".
        /// </summary>
        private string IniReadValue(string Key, string Section = "ts")
        { return ini.IniReadValue(Section, Key); }

        public void DeleteIniFile()
        {
            string file;
            // As in Ini4TSTestURL, deletion uses the server path rather than the constructor's
            // path.
            file = new StartupPathHelp().ServerStartupPath;
            file = file + "\\VideoHelperURL.ini";
            if (System.IO.File.Exists(file))
            {
                System.IO.File.Delete(file);
            }
        }

    }

}

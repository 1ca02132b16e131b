/*
 * Reads and writes settings in Register.ini under the server startup path, using the
 * "RegesterTask" section unless a caller names another. The constructor binds one IniClass
 * instance to that path, and every read, write and existence check goes through it. UserName and
 * PassWord are shortcuts that read fixed keys. DeleteIniFile builds the same path a second time
 * and removes the file directly.
 */
using System;
using System.IO;
using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.BaseQuery;
using ZalveZa;
using ZalveZa.Base;
using ZalveZa.UIBase;
using ZalveZa.PageCommon.Company;
using System.Windows.Forms;
using ZalveZa.PageCommon.Login;
using ZalveZa.PageCommon;
using IniClass = ZENROVIO.Setting.IniClass;

namespace ZalveZa.PageCommon.IniFileHelp
{
    public class Ini4Register
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so all members of an instance work on
        /// the same file.
        /// </summary>
        private IniClass IniClass;

        public string UserName
        {
            get
            {
                // The value is read again on every get, so a value written through IniWriteValue
                // shows up on the next access.
                return IniReadValue("UserName", "RegesterTask");
            }
        }

        public string PassWord
        {
            get
            {
                return IniReadValue("Password", "RegesterTask");
            }
        }

        public Ini4Register()
        {
            IniClass = new IniClass(new StartupPathHelp().ServerStartupPath + @"\Register.ini");
        }

        /// <summary>
        /// 文件已存在，用文件里的值覆盖该值；
        /// 文件不存在，创建文件并写入该值。
        /// </summary>
        /// <param name="Key">ini文件中的关键字</param>
        /// <param name="Value">该关键字对应的值</param>
        /// <param name="Section">Key关键字的分组名</param>
        public void IniWriteValue(String Key, String Value, String Section = "RegesterTask")
        {
            IniClass.IniWriteValue(Section, Key, Value);
        }

        /// <summary>
        /// Section defaults to the same spelling as IniWriteValue, so a key written and read with
        /// defaults lands in one group.
        /// </summary>
        public string IniReadValue(String Key, String Section = "RegesterTask")
        {
            return IniClass.IniReadValue(Section, Key);
        }

        public bool ExistIniFile
        {
            get
            {
                return IniClass.ExistIniFile();
            }
        }

        public void DeleteIniFile()
        {
            // This path must match the one in the constructor. The File.Exists check makes a call
            // with no file on disk do nothing.
            string iniName = new StartupPathHelp().ServerStartupPath + @"\Register.ini";
            if (File.Exists(iniName))
            {
                File.Delete(iniName);
            }
        }
    }
}

/*
 * Reads and writes settings in strSoftWareType.ini under the server startup path, using the
 * "SoftWareType" section by default. One IniClass instance, created in the constructor, handles
 * reads, writes and the existence check. DeleteIniFile removes the file by path without using that
 * instance.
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
using ZalveZa.UIControl.Prompt;
using IniClass = ZENROVIO.Setting.IniClass;

namespace ZalveZa.PageCommon.IniFileHelp
{
    public class Ini4strSoftWareType
    {
        /// <summary>
        /// Bound to strSoftWareType.ini for the life of the object. Every member except
        /// DeleteIniFile uses it.
        /// </summary>
        private IniClass IniClass;

        public Ini4strSoftWareType()
        {
            IniClass = new IniClass(new StartupPathHelp().ServerStartupPath + @"\strSoftWareType.ini");
        }

        /// <summary>
        /// 文件已存在，用文件里的值覆盖该值；
        /// 文件不存在，创建文件并写入该值。
        /// </summary>
        /// <param name="Key">ini文件中的关键字</param>
        /// <param name="Value">该关键字对应的值</param>
        /// <param name="Section">Key关键字的分组名</param>
        public void IniWriteValue(String Key, String Value, String Section = "SoftWareType")
        {
            IniClass.IniWriteValue(Section, Key, Value);
        }

        /// <summary>
        /// Section defaults to "SoftWareType", matching IniWriteValue. Passing another section
        /// reads a different group in the same file.
        /// </summary>
        public string IniReadValue(String Key, String Section = "SoftWareType")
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
            // The path is rebuilt here, and a file rename must change it here and in the
            // constructor together. A missing file is skipped with no error.
            string iniName = new StartupPathHelp().ServerStartupPath + @"\strSoftWareType.ini";
            if (File.Exists(iniName))
            {
                File.Delete(iniName);
            }
        }
    }
}

/*
 * Reads IBS_Setting.ini from the Bin folder under the application base directory and exposes two
 * keys: whether the new log is on (USENEWLOG) and a local URL string (LOCALURL), stored
 * upper-cased.
 */
namespace ZENROVIOWin.IniFileHelp
{
    using System;
    using System.IO;
    using System.Text;

    public class Ini4TSTestURL
    {
        private bool _bNeedLog;

        public Ini4TSTestURL()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + @"Bin\IBS_Setting.ini";
            this._bNeedLog = false;
            if (File.Exists(path))
            {
                foreach (string str2 in File.ReadAllLines(path, Encoding.Default))
                {
                    if (!string.IsNullOrWhiteSpace(str2))
                    {
                        // Only lines with exactly one '=' and a non-blank value are used, so a
                        // line such as A=B=C splits into three parts and is skipped. Keys are
                        // trimmed and upper-cased before they are compared.
                        string[] strArray = str2.Split(new char[] { '=' });
                        if ((strArray.Length == 2) && !string.IsNullOrWhiteSpace(strArray[1]))
                        {
                            string str = strArray[0].Trim().ToUpper();
                            if (str == "USENEWLOG")
                            {
                                // A non-numeric value makes Convert.ToInt32 throw out of the
                                // constructor. Any number other than 1 leaves logging off.
                                if (Convert.ToInt32(strArray[1].Trim().ToUpper()) == 1)
                                {
                                    this._bNeedLog = true;
                                }
                            }
                            else if (str == "LOCALURL")
                            {
                                TestLocal = strArray[1].Trim().ToUpper();
                            }
                        }
                    }
                }
            }
        }

        public bool NeedLog =>
            this._bNeedLog;

        public string TestLocal { get; private set; }
    }
}

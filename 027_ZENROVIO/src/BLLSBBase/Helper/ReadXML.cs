/*
 * Reads single INI values through the Win32 profile API and keeps Name/Value string tables in XML
 * files. Writes always go under the application's startup folder, while reads take whatever path
 * the caller passes, so a caller must combine the two paths itself to read back what it wrote.
 */
using System;
using System.Text;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZENROVIO.BLLSBBase.Helper
{
    public class ReadXML
    {
        [DllImport("kernel32")]
        public static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string def, byte[] retVal, int size, string filePath);

        /// <summary>
        /// 取得配置文件字段
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string GetValue(string Section, string Key, string filename)
        {
            // A missing key leaves the buffer zeroed, so the result trims to empty; values longer
            // than the 499 bytes that fit are cut short.
            Byte[] Buffer = new Byte[500];
            GetPrivateProfileString(Section, Key, "", Buffer, 500, filename);
            return Encoding.Default.GetString(Buffer).Replace('\0', ' ').TrimEnd();
        }



        public static DataTable ReadXMLData(string strXMLName, string strFileName)
        {
            DataTable dtResult = GetEmptyTable(strXMLName);

            try
            {
                DataSet dsSet = new DataSet("Special");

                dsSet.ReadXml(strFileName);

                foreach (DataRow row in dsSet.Tables[0].Rows)
                {
                    // ImportRow matches columns by name, so only Name and Value survive and other
                    // columns are dropped.
                    dtResult.ImportRow(row);
                }

            }
            catch (Exception ex)
            {

            }
            // Any read or parse failure ends up here with only the rows imported so far, possibly
            // none.
            return dtResult;
        }

        public static void WriteXMLData(string strXMLName, DataTable dtData)
        {
            try
            {

                if (dtData == null || dtData.Columns.Count == 0)
                {
                    dtData = GetEmptyTable(strXMLName);
                }
                DataSet dsSet = new DataSet("Special");
                // A copy is added because a DataTable can belong to just one DataSet, and adding
                // the caller's table would throw if it already had one.
                dsSet.Tables.Add(dtData.Copy());

                dsSet.WriteXml(GetAbsolute(strXMLName));
            }
            catch (Exception ex) { throw; }
        }

        private static string GetAbsolute(object oXMLName)
        {
            string strDataSourceServerName = Application.StartupPath;
            if (!strDataSourceServerName.EndsWith("\\"))
            {
                strDataSourceServerName += "\\";
            }
            // For example, a startup folder of App and a name of cfg.xml give App\cfg.xml.
            return strDataSourceServerName + oXMLName;
        }

        public static DataTable GetEmptyTable(string strXMLName)
        {
            DataTable dtResult = new DataTable(strXMLName);
            dtResult.Columns.Add("Name", typeof(string));
            dtResult.Columns.Add("Value", typeof(string));
            return dtResult;
        }


    }
}

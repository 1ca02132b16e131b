/*
 * Resolves the addresses of the member-registration and purchase web services, and fetches a
 * serial code once through a synchronous service call. SerialCode caches that code in a static
 * field. Both URL methods compare it with the SoftCode entry of TSTestURL.ini beside the
 * executable. Only when that file exists and the entry matches do they use the ini's address
 * instead of the fixed default.
 */
using System;
using ZalveZa.Data;
using CYSAREX.Data;
using ZalveZa;
using System.Windows.Forms;
using System.Data;
using CYSAREX.Data.Contants;
using ZENROVIO.Setting;

namespace Registration
{
    // app公共模块
    class AppCommMethods
    {
        /// <summary>
        /// Shared cache behind SerialCode; if the service returns no row it stays empty, so every
        /// later read calls the service again.
        /// </summary>
        private static string _serialcode=string.Empty;

        public static string SerialCode
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_serialcode))
                    GetSerialCode();
                return _serialcode;
            }
        }

        public static string GetMemberURl()
        {
            string st;
            IniClass abc = new IniClass(Application.StartupPath+"\\TSTestURL.ini");
            // Reading SerialCode here may trigger the service call, so the first URL lookup can
            // block on the network before the ini comparison runs.
            if(abc.ExistIniFile()==true && ((string)abc.IniReadValue("webservice", "SoftCode")).Equals(SerialCode))
                st = (string)abc.IniReadValue("webservice", "UserRegisterUrl");
            else
                st = "http://server.example:8012/WebRegister.asmx";
            return st;
        }

        public static string GetRegURl()
        {
            string st;
            IniClass abc = new IniClass(Application.StartupPath+"\\TSTestURL.ini");
            // Same override rule as GetMemberURl, but reads UserBuyUrl from the same ini section.
            if (abc.ExistIniFile() == true && ((string)abc.IniReadValue("webservice", "SoftCode")).Equals(SerialCode))
                st = (string)abc.IniReadValue("webservice", "UserBuyUrl");
            else
                st = "http://server.example:8012/SelFunctions.aspx";
            return st;
        }

        private static void GetSerialCode()
        {
            int iCode = 0;
            enDataProxyError enErrorCode = default(enDataProxyError);
            string sMsg = "";
            int iTotalCount = 0;
            DataView dvResult=null;
            DataSet dsRec = null;
            string serialcode = string.Empty;
            // Only the DataSet is used afterward; its first table is expected to hold the code
            // under the "@SerialCode" column.
            WSSynCaller.Execute(210733, new DataTable(), "", ref dvResult, ref dsRec, ref iCode, ref enErrorCode, ref sMsg, ref iTotalCount);
            // With zero rows the local stays empty and is stored as such, leaving the cache
            // unfilled.
            if (dsRec.Tables[0].Rows.Count > 0)
                serialcode = dsRec.Tables[0].Rows[0]["@SerialCode"].ToString();
            _serialcode = serialcode;
        }
    }

   
}

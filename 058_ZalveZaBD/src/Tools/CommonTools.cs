/*
 * Static helpers for the client: salted password hashing, SMS validation-code requests, form POSTs
 * to a JSON service, ini lookups and JSON conversion to a DataTable or dictionary. AddSalt feeds
 * its concatenation into SHA1, and GetSmsValidateCode derives the value it sends from SHA384.
 * GetUrlEcodeValue builds its address from GetModuleInfo, which reads ConnectConfig.ini. The SMS
 * and ini helpers report errors in message boxes instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net;
using System.Data;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using ZalveZa;

namespace Tools
{
class CommonTools
{
    /// <summary>
    /// Fixed prefix that AddSalt places before every password.
    /// </summary>
    public static object setsalt=(object)"<YOUR_PASSWORD_SALT>";
    static CommonTools()
    {
        
    }

    public CommonTools()
    {
        
    }


    #region 密码加密相关的方法
    
    /// <summary>
    /// The hash input is setsalt, then password, then salt, joined with no separator, so "ab"+"c"
    /// and "a"+"bc" hash the same and any change in order changes the result.
    /// </summary>
    public static string AddSalt(object _Pwd, object _Salt)
    {
        string[] pwdWithSalt = new string[3] { (string)setsalt, (string)_Pwd, (string)_Salt };
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < pwdWithSalt.Length; i++)
        {
            sb.Append(pwdWithSalt[i]);
        }
        return SHA1((object)sb.ToString());
    }


    /// <summary>
    /// Hashes the UTF-8 bytes; the 20-byte SHA-1 digest becomes a 28-character Base64 string.
    /// </summary>
    public static string SHA1(object val)
    {
        SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
        byte[] data = (byte[])Encoding.UTF8.GetBytes((string)val);
        byte[] result = sha1.ComputeHash(data);
        sha1.Clear();
        ((IDisposable)sha1).Dispose();
        return Convert.ToBase64String(result);
    }


    /// <summary>
    /// 进行 SHA384 加密，返回加密后的密码.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static string SHA384(object val)
    {
        SHA384 sha384 = new SHA384Managed();
        // Encodes as UTF-16 (Encoding.Unicode), unlike SHA1's UTF-8; the 48-byte digest becomes 64
        // Base64 characters.
        byte[] dateResult = Encoding.Unicode.GetBytes((string)val);
        byte[] resultHash = sha384.ComputeHash(dateResult);
        return Convert.ToBase64String(resultHash);
    }
#endregion

    /// <summary>
    /// On any validation or service failure the message is shown and scode stays empty, so callers
    /// should check it.
    /// </summary>
    public static void GetSmsValidateCode(object mobilePhone, out string scode)
    {
        string value = string.Empty;
        scode = string.Empty;
        try
        {           
            long l;
            if ((string)mobilePhone == string.Empty)
            {
                throw new Exception("请输入负责人手机号码");
            }
            if (!long.TryParse((string)mobilePhone, out l))
            {
                throw new Exception("输入负责人手机号码格式不正确，请重新输入！");
            }
            // Strict bounds accept only 11-digit numbers starting with 1: 13800000000 passes,
            // 10000000000 and 20000000000 fail.
            if (!(l > 10000000000L && l < 20000000000L))
            {
                throw new Exception("输入负责人手机号码不是有效的手机号码，请重新输入！");
            }
            ZENROVIOWin.ERPSystemAutoRegister.ERPAutoRegister reg = new ZENROVIOWin.ERPSystemAutoRegister.ERPAutoRegister();
            // The value sent alongside the phone is the SHA-384 of "tutor" followed by the number.
            string svalue = (string)CommonTools.SHA384((object)("tutor" + (string)mobilePhone));
            reg.GetMobliePhoneValidateCode((string)mobilePhone, svalue, out scode, out value);
            // A non-empty error text from the service is rethrown so the catch below shows it.
            if ((string)value != string.Empty)            
                throw new Exception(value);            
            MessageBox.Show("手机验证码已发送,请留意手机短信！\n注意：该验证码当前界面有效。");
        }
        catch (Exception ex)
        {
            MessageBox.Show((string)ex.Message);
        }
    }


    /// <summary>
    /// The request URL is the ini's JsonService URL with ContentType appended; the body is sent and
    /// the reply decoded as UTF-8, and network errors reach the caller because nothing here catches
    /// them.
    /// </summary>
    public static void GetUrlEcodeValue(object ContentType, object postData, out string GetReturnValue)
    {       
        string url = (string)CommonTools.GetModuleInfo("JsonService", "URL") + (string)ContentType;
        using (System.Net.WebClient MyWebClient = new System.Net.WebClient())
        {
            MyWebClient.Headers.Add("Content-Type", "application/x-www-urlencoded"); 
            byte[] PostData = (byte[])Encoding.UTF8.GetBytes((string)postData);
            byte[] responseData = (byte[])MyWebClient.UploadData((string)url, (string)"POST", (byte[])PostData);
            GetReturnValue = (string)Encoding.UTF8.GetString((byte[])responseData);
        }
    }

    /// <summary>
    /// Returns an empty string when reading the ini fails, after showing the error.
    /// </summary>
    public static string GetModuleInfo(object ModuleName, object ERPQuery)
    {
        string strVal = "";
        try
        {
            IniClass inif = new IniClass(Application.StartupPath + "\\ConnectConfig.ini");
            strVal = (string)inif.IniReadValue((string)ModuleName, (string)ERPQuery);
        }
        catch (Exception ex)
        {
            MessageBox.Show((string)ex.Message);
        }
        return strVal;
    }


    /// <summary>
    /// Expects a JSON array of objects; each non-empty object becomes one row, and a key first seen
    /// later adds a column whose earlier cells are DBNull, e.g. [{"a":1},{"a":2,"b":3}] gives row
    /// one b = DBNull.
    /// </summary>
    public static DataTable JsonToDataTable(object json)
    {
        ArrayList arrayList = new ArrayList();
        DataTable dataTable = new DataTable();
        JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
        javaScriptSerializer.MaxJsonLength = int.MaxValue;
        arrayList = javaScriptSerializer.Deserialize<ArrayList>((string)json);
        if (arrayList.Count > 0)
        {
            foreach (Dictionary<string, object> jsonarr in arrayList)
            {
                if (jsonarr.Keys.Count > 0)
                {
                    DataRow tdr = dataTable.NewRow();
                    foreach (string key in jsonarr.Keys)
                    {
                        if (!dataTable.Columns.Contains(key))
                        {
                            if (jsonarr[key] != null)
                                dataTable.Columns.Add(key, typeof(object));
                            else
                                dataTable.Columns.Add(key, typeof(object));
                        }
                        if (jsonarr[key] != null)
                            tdr[key] = jsonarr[key];
                        else
                            tdr[key] = DBNull.Value;
                    }
                    dataTable.Rows.Add(tdr);
                }
            }
            // Marks all rows Unchanged so the table reads as freshly loaded rather than pending
            // inserts.
            dataTable.AcceptChanges();
        }
        return dataTable;
    }



    /// <summary>
    /// 描述：将JSON数据转换成Dictionary
    /// </summary>
    /// <param name="json">转成字符串类型的json格式的数据</param>
    public static Dictionary<string, string> JsonToDictionary(object json)
    {
        var dt = new DataTable();
        JavaScriptSerializer JS = new JavaScriptSerializer();
        // Raising the limit keeps long replies from being rejected by the serializer's default
        // length check; the JSON must be one object whose values are strings.
        JS.MaxJsonLength = Int32.MaxValue;
        var result = JS.Deserialize<Dictionary<string, string>>((string)json);
        return result;
    }

}
}

/*
 * Helper routines for a WinForms client. They decide whether an action button may run on a bound
 * record, using its approval and bill-version fields. They also read trimmed field values, find
 * the linked edit menu, and parse a menu row's PageURL into a menu ID and parameters. The rest
 * clamp row limits, turn database and proxy error codes into user messages, and show errors and
 * message boxes. A remote call fills error codes by reference, then ParseDBReturn either returns
 * the formatted text or throws it as an exception. The static fields eud, eue and euf back the
 * three row-limit properties.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.PERef;
using TSRef = ZalveZa.PERef.TSHelper;
using ZalveZa.Constants;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;
using CYSAREX.DWPUB.Contants;
using ZalveZa.ConfigData;
using ZalveZa.AppConfig;
using System.Diagnostics;

namespace ZalveZa.Helper
{
    #region WinFunction
    public partial class WinFunction
    {
        #region 判断指定按钮的当前状态
        /// <summary>
        /// Checks run in a fixed order: an ApproveStatus of "2" decides first, by bIsGrantable
        /// alone, even if the row is also version-locked. Otherwise a BillVersionDone of "1"
        /// decides by bIsEnabled. Otherwise the button is allowed. A null row is never allowed.
        /// </summary>
        internal static bool ButtonValid(object obj, bool bIsEnabled, bool bIsGrantable)
        {
            if (obj == null) return false;
            // Each field is first checked in the row's metadata, and the && only reads it when
            // present, so rows without these fields count as neither denied nor locked.
            object objMeta = TSRef.ModelOfMetadata(obj);
            bool bApproveDenied = TSRef.Contains(objMeta, "ApproveStatus") && TSRef.Get(obj, "ApproveStatus").ToString().Equals("2");
            bool bBillVersionLocked = TSRef.Contains(objMeta, "BillVersionDone") &&    //存在BillVersionDone字段，且为['1']--打印后不可改
                        TSRef.Get(obj, "BillVersionDone").ToString().Equals("1");
            if (bApproveDenied)
            {
                if (bIsGrantable)
                    return true;
                return false;
            }
            if (bBillVersionLocked)
            {
                if (bIsEnabled)
                    return true;
                return false;
            }
            return true;
        }
        #endregion

        #region 二合一：判断指定按钮的当前状态和是否具备指定权限，连同客户端参数，计算出按钮是否可用
        /// <summary>根据传入的条件，结合系统已经处理过的菜单权限，判断按钮是否允许执行操作</summary>
        /// <param name="obj">执行操作的当前数据行</param>
        /// <param name="bIsEnabled">是否按照菜单权限设置按钮的可用性。</param>
        /// <param name="bIsGrantable">是否按照系统权限设置按钮的可用性。</param>
        /// <returns>按钮是否可用</returns>
        internal static bool ButtonValidEx(object obj, bool bIsEnabled, bool bIsGrantable)
        {
            // Same checks in the same order as ButtonValid, written as an if/else-if chain; for
            // every input it returns the same result.
            if (obj == null) return false;
            object objMeta = TSRef.ModelOfMetadata(obj);
            bool bApproveDenied = TSRef.Contains(objMeta, "ApproveStatus") && TSRef.Get(obj, "ApproveStatus").ToString().Equals("2");
            bool bBillVersionLocked = TSRef.Contains(objMeta, "BillVersionDone") &&    //存在BillVersionDone字段，且为['1']--打印后不可改
                        TSRef.Get(obj, "BillVersionDone").ToString().Equals("1");
            if (bApproveDenied)
            {
                if (bIsGrantable)
                    return true;
                else
                    return false;
            }
            else if (bBillVersionLocked)
            {
                if (bIsEnabled)
                    return true;
                else
                    return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region 传入网格和网格列名，返回网格值
        /// <summary>
        /// Returns an empty string when the grid is null or the field is not in its metadata;
        /// otherwise the value's text with trailing whitespace removed, e.g. "AB  " becomes "AB".
        /// </summary>
        internal static string GetColumnValue(object Grid, object FieldName)
        {
            if (Grid == null || !TSRef.Contains(TSRef.ModelOfMetadata(Grid), FieldName))
                return string.Empty;
            return TSRef.Get(Grid, FieldName).ToString().TrimEnd();
        }
        #endregion

        /// <summary>传入菜单标识，结合业务数据结构，返回相关菜单属性信息</summary>
        /// <param name="MenuID">菜单标识</param>
        /// <returns>菜单属性信息</returns>
        internal static DataRow GetMenuFromMenuID(int MenuID)
        {
            // These locals receive the error code, proxy status, message and row index from
            // DirectQuery by reference.
            DataRow dr = null;
            int nErrorDataBase = 0;
            enDataProxyError ErrorDataProxyError = 0;
            string strErrorDescription = "";
            int nErrorRowIndex = 0;
            DataView dv = null;
            // Selects the menus whose MenuID equals the EditMenuID of the menu with the given ID,
            // so the result is the edit menu linked to MenuID. The integer is formatted straight
            // into the SQL text.
            dv = WSSynCaller.DirectQuery(string.Format(@"
select  sbe.*
from    dbo.SBMenu sbe
where   exists (select  1
                from    dbo.SBMenu sbq
                where   sbq.EditMenuID = sbe.MenuID
                        and sbq.MenuID = {0})
", MenuID), "", ref nErrorDataBase, ref ErrorDataProxyError, ref strErrorDescription, ref nErrorRowIndex);
            // Throws when the call reported an error with a message, so the view is only read
            // afterwards.
            WinFunction.ParseDBReturn(nErrorDataBase, ErrorDataProxyError, strErrorDescription);
            if (dv != null)
            {
                // Only the first matching row is returned; with no match or no view the result
                // stays null.
                if (dv.Count > 0)
                    dr = (DataRow)dv[0].Row;
            }

            return dr;
        }

        #region ParseSpecialCharacters
        /// <summary>
        /// Expects PageURL as "menuId?key=value&amp;key=value". For "305?Type=A&amp;Mode = 2" on a
        /// row with MenuID 12, MenuID becomes 305 and mapedic gets Type=A, Mode=2 and _MenuID=12.
        /// Returns false, leaving MenuID unchanged, when the row is null, the URL is empty or the
        /// part before '?' is not an integer.
        /// </summary>
        internal static bool ParseSpecialCharacters(object objCurrentDataRow, ref int MenuID, ref StringDict mapedic)
        {
            string pageurl;
            string[] sarr1;
            int i;
            string[] sarr2;
            string[] sarr3;
            int nMenuID;
            int nRowMenuID = 0;
            string key = "";
            string value = "";

            if (objCurrentDataRow == null)
                return false;
            pageurl = TSRef.Get(objCurrentDataRow, "PageURL").ToString().TrimEnd();
            if (pageurl.Equals(String.Empty))
                return false;
            sarr1 = pageurl.Split('?');
            if (!int.TryParse(sarr1[0], out nMenuID))
                return false;
            MenuID = nMenuID;
            // A dictionary is created when the caller passed null, and it reaches the caller
            // through the ref parameter. Existing entries are kept, and same-named keys are
            // overwritten.
            if (mapedic == null)
                mapedic = new StringDict();
            if (sarr1.Length > 1)
            {
                sarr2 = sarr1[1].Split('&');
                for (i = 0; i < sarr2.Length; i++)
                {
                    sarr3 = sarr2[i].Split('=');
                    // Pairs without '=' are skipped. For "a=b=c" only "b" is taken as the value,
                    // and a later duplicate key replaces an earlier one.
                    if (sarr3.Length < 2)
                        continue;
                    key = sarr3[0].Trim();
                    value = sarr3[1].Trim();
                    if (mapedic.ContainsKey(key))
                        mapedic[key] = value;
                    else
                        mapedic.Add(key, value);
                }
            }
            // If the row's MenuID is not an integer, TryParse leaves 0, so _MenuID becomes "0".
            int.TryParse(TSRef.Get(objCurrentDataRow, "MenuID").ToString(), out nRowMenuID);
            if (mapedic.ContainsKey("_MenuID"))
                mapedic["_MenuID"] = nRowMenuID.ToString();
            else
                mapedic.Add("_MenuID", nRowMenuID.ToString());
            return true;
        }
        #endregion
        /// <summary>计算汉字的字节数, 这种方法是按照数据库字段类型计算的</summary>
        /// <param name="str">"汉字"字符串</param>
        /// <returns>汉字的字节数</returns>
        public static int GetStringByteLength(string str)
        {
            if (string.IsNullOrEmpty(str))
                return 0;
            // GB2312 uses two bytes per Chinese character and one per ASCII character, so "ab汉"
            // counts as 4.
            byte[] byteArray = Encoding.GetEncoding("gb2312").GetBytes(str);
            if (byteArray == null)
                return 0;
            return byteArray.Length;
        }
        #region 命令（值）常量
        #region 设置通用属性常量
        /// <summary>
        /// Values below 8 are stored as 8, e.g. setting 5 stores 8 and setting 20 stores 20. There
        /// is no upper bound.
        /// </summary>
        public static int TSPromptMaxRows
        {
            get { return WinFunction.eud; }
            set { if (value >= 8) WinFunction.eud = value; else WinFunction.eud = 8; }
        }
        /// <summary>
        /// Values below 100 are stored as 100.
        /// </summary>
        public static int TSQueryMaxRows
        {
            get { return WinFunction.eue; }
            set
            {
                if (value >= 100)
                    WinFunction.eue = value;
                else
                    WinFunction.eue = 100;
            }
        }
        /// <summary>
        /// Values below 30 are stored as 30.
        /// </summary>
        public static int TSQueryPageRows
        {
            get { return WinFunction.euf; }
            set { if (value >= 30) WinFunction.euf = value; else WinFunction.euf = 30; }
        }
        #endregion

        #endregion

        #region 解释数据字典的返回信息，并得到一个出错行索引和一个出错信息
        /// <summary>
        /// <para>传入:ErrorDataBase,ErrorDataProxy,ErrorDescription,ErrorRowIndex，出错时抛出解释后的错误信息</para>
        /// <para>将DWSQL过程在SQLServer执行返回的结果，或程序代理给出的状态进行解释</para>
        /// </summary>
        /// <param name="ErrorDataBase">数据库错误码</param>
        /// <param name="ErrorDataProxy">程序代理错误码</param>
        /// <param name="ErrorDescription">数据字典返回的错误信息</param>
        /// <param name="ErrorRowIndex">错误行索引</param>
        public static void ParseDBReturn(int ErrorDataBase, enDataProxyError ErrorDataProxy, string ErrorDescription, int ErrorRowIndex)
        {
            // Interprets the codes through the six-argument overload and throws a plain Exception
            // carrying the message when it is not empty.
            string Msg = "";
            int OriginalErrorDataBase;
            ParseDBReturn(ErrorDataBase, ErrorDataProxy, ErrorDescription, ErrorRowIndex, ref Msg, out OriginalErrorDataBase);
            if (Msg != "")
                throw new System.Exception(Msg);
        }
        #region 这个版本还支持同时提示每个行的数据记录错误
        /// <summary>
        /// The interpreted text is appended to whatever Msg already holds. OriginalErrorDataBase
        /// receives the code parsed from the description in the 80000-and-above branch, and the
        /// passed code otherwise. Proxy statuses are tested before the database code, so a proxy
        /// error wins over a database code of 80000 or more.
        /// </summary>
        public static void ParseDBReturn(int ErrorDataBase, enDataProxyError ErrorDataProxy, string ErrorDescription, int ErrorRowIndex, ref string Msg, out int OriginalErrorDataBase)
        {
            string[] parr;
            string strTail;
            string[] sarr;
            string strFormat;
            string[] terr;
            int nRowLen, i;
            int pos;
            string strLine;
            StringReader srMsg = null;
            string msg = "";

            OriginalErrorDataBase = ErrorDataBase;
            // Zero codes on both sides mean success, and Msg is left as it was.
            if (ErrorDataBase == 0 && ErrorDataProxy == 0)
                return;

            if (ErrorDataProxy == enDataProxyError.eError_TooManyConnects)
            {
                ErrorDescription = "并发用户数超出范围。";
            }
            else if (ErrorDataProxy == enDataProxyError.eError_AccountNotMatch)
            {
                ErrorDescription = "账套不符合系统要求。";
            }
            else if (ErrorDataProxy == enDataProxyError.eError_ForSixErrMsg)
            {
                // The description is cleared, so with no positive row index nothing is appended
                // and the four-argument overload does not throw.
                ErrorDescription = "";
            }
            else if (ErrorDataProxy == enDataProxyError.eError_NoAuthority)
            {
                if (ErrorDescription != "")
                {
                    parr = ErrorDescription.Split(',');
                    // Expects "code,text,text". Fewer parts leave the description as received.
                    if (parr.Length > 2)
                        ErrorDescription = WinFunction.GetSQLErrorMessage(int.Parse(parr[0])) + parr[1] + "-" + parr[2];
                    if (ErrorDescription.Equals(""))
                        ErrorDescription = parr[0];
                }
                // The description, converted or as received, is wrapped in the no-permission
                // sentence.
                ErrorDescription = "没有执行本操作（" + ErrorDescription + "）的权限。";
            }
            else if (ErrorDataBase >= 80000)
            {
                // The first line has the form "code|arg1|arg2". The code selects a format string
                // from GetErrorMessage, the remaining parts fill its placeholders, and any further
                // lines are appended unchanged. For example, if GetErrorMessage(80012) gave "{0}
                // row {1}", then "80012|Order|5" plus an extra line becomes "Order row 5" plus
                // that line, and OriginalErrorDataBase is 80012.
                try
                {
                    // The line break is searched as Environment.NewLine, then "\n", then "\r". The
                    // tail keeps the break itself, so appending it restores the line layout.
                    pos = ErrorDescription.IndexOf(Environment.NewLine);
                    if (pos < 0)
                        pos = ErrorDescription.IndexOf("\n");
                    if (pos < 0)
                        pos = ErrorDescription.IndexOf("\r");
                    strTail = "";
                    if (pos >= 0)
                    {
                        strTail = ErrorDescription.Substring(pos);
                        ErrorDescription = ErrorDescription.Substring(0, pos);
                    }
                    sarr = ErrorDescription.Split('|');
                    // A non-numeric code, a null description or too few arguments for the format
                    // throws, and the catch handles it.
                    OriginalErrorDataBase = int.Parse(sarr[0]);
                    strFormat = WinFunction.GetErrorMessage(OriginalErrorDataBase);
                    if (sarr.Length == 1)
                    {
                        ErrorDescription = strFormat;
                    }
                    else
                    {
                        terr = new string[sarr.Length - 1];
                        nRowLen = sarr.Length;
                        for (i = 1; i < nRowLen; i++)
                            terr[i - 1] = sarr[i];
                        ErrorDescription = String.Format(strFormat, terr);
                    }
                    ErrorDescription = ErrorDescription + strTail;
                }
                catch
                {
                    // By this point the description may already be cut to its first line. The two
                    // exact strings map to fixed login messages, and anything else is shown raw
                    // below a header line.
                    if (ErrorDescription.Equals("60000"))
                        ErrorDescription = "用户不存在！";
                    else if (ErrorDescription.Equals("60001"))
                        ErrorDescription = "密码不正确！";
                    else
                        ErrorDescription = "解释错误信息失败。原信息为：" + Environment.NewLine + ErrorDescription;
                }
            }

            // The index is zero-based and shown one-based, e.g. 2 gives "第3行". Only positive
            // indexes get this prefix; the three-argument overload passes -1.
            if (ErrorRowIndex > 0)
            {
                Msg = (Msg + String.Format("第{0}行发生错误：{1}", ErrorRowIndex + 1, ErrorDescription));
            }
            else
            {
                Msg = (Msg + ErrorDescription);
            }

            if (Msg != "")
            {
                msg = "";
                // Lines are copied until the first one containing ".NET Framework" after its first
                // character, and the rest is dropped. A line starting with that text is kept. Kept
                // lines are rejoined with Environment.NewLine.
                srMsg = new StringReader(Msg);
                try
                {
                    strLine = srMsg.ReadLine();
                    while (strLine != null)
                    {
                        if (strLine.IndexOf(".NET Framework", StringComparison.CurrentCultureIgnoreCase) > 0)
                            break;
                        msg = msg + (msg.Equals("") ? "" : Environment.NewLine) + strLine;
                        strLine = srMsg.ReadLine();
                    }
                }
                finally
                {
                    if (srMsg != null)
                        srMsg.Dispose();
                }
                Msg = msg;
            }
        }
        #endregion
        /// <summary>
        /// <para>传入:ErrorDataBase,ErrorDataProxy,ErrorDescription，出错时抛出解释后的错误信息</para>
        /// <para>将DWSQL过程在SQLServer执行返回的结果，或程序代理给出的状态进行解释</para>
        /// </summary>
        /// <param name="ErrorDataBase">数据库错误码</param>
        /// <param name="ErrorDataProxy">程序代理错误码</param>
        /// <param name="ErrorDescription">数据字典返回的错误信息</param>
        /// <remarks>
        /// <para>调用ParseDBReturn(ErrorDataBase,ErrorDataProxy,ErrorDescription,-1);</para>
        /// </remarks>
        public static void ParseDBReturn(int ErrorDataBase, enDataProxyError ErrorDataProxy, string ErrorDescription)
        {
            // Passing -1 means the message never gets a row prefix.
            ParseDBReturn(ErrorDataBase, ErrorDataProxy, ErrorDescription, -1);
        }
        #endregion

        #region 处理错误信息
        public static void DealWithError(System.Exception err)
        {
            // The error dialog is shown with its open-file option enabled.
            DealWithError(err, true);
        }

        public static void DealWithError(System.Exception err, bool bShowOpenFileDialog)
        {
            string strCompany = null;
            TSErrorShower ErrorShower = null;
            // err must not be null, since its Message is read first. A non-empty message is shown
            // in the error dialog with the configured company name and the product name, then
            // logged with the current time, closed and disposed. After that the method returns, so
            // the session check below runs only for an empty message.
            if (err.Message != "")
            {
                AppConfig.Settings.GetConfigValue("CompanyName", ref strCompany);
                ErrorShower = new TSErrorShower(err, strCompany, Application.ProductName, WinFunction.eug);
                try
                {
                    ErrorShower.ShowDialog(bShowOpenFileDialog);
                    ErrorShower.WriteLogByDateTime(DateTime.Now);
                    ErrorShower.Close();
                }
                finally
                {
                    if (ErrorShower != null)
                        ErrorShower.Dispose();
                }
                // Lets pending window messages run after the modal dialog closes.
                Application.DoEvents();
                return;
            }

            //会话已断开时，提示后退出系统
            if (WSObject.RaiseSessionError)
            {
                // The user is told the session was dropped, ExitApp is called, and then the
                // session flag is cleared.
                Helper.WinFunction.ShowErrorMessage("当前会话连接已被断开，请重新登录。");
                ExitAppAtErrorException.ExitApp();
                WSObject.RaiseSessionError = false;
            }
        }

        public static void WriteEventLog(string strInfo)
        {
            try
            {
                // Any exception from creating or writing the event log entry is caught and
                // ignored, so this call never fails for its caller.
                using (EventLog objEventLog = new EventLog())
                {
                    objEventLog.Log = "AlteFen";
                    objEventLog.WriteEntry(strInfo);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region ERP前端消息弹出框
        /// <summary>不操作业务函数的，提示信息</summary>
        public static void ShowNormalMessage(string msg)
        {
            // An OK box with the information (asterisk) icon.
            MessageBox.Show(msg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>提示用户确定</summary>
        public static DialogResult ShowConfirmMessage(string msg)
        {
            // Yes/No with the second button, No, as default, so pressing Enter answers No.
            return MessageBox.Show(msg, "确认信息", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
        }
        /// <summary>提示用户确定</summary>
        public static DialogResult ShowConfirmMessage(string msg, MessageBoxDefaultButton defaultButton)
        {
            // Same box as above, but the caller chooses which button is the default.
            return MessageBox.Show(msg, "确认信息", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, defaultButton);
        }
        /// <summary>报告DLL错误</summary>
        public static void ShowErrorMessage(string msg)
        {
            // An OK box with the exclamation icon.
            MessageBox.Show(msg, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        #endregion
    }
    #endregion
}

/*
 * Maps numeric stored-procedure type codes to the names of this class's own methods, and provides
 * those methods, which identify this machine by a disk ID from RegDBTools.GetDiskID. The two
 * SerialNumberExists variants also check that ID against a remote web service. The service address
 * is the first line of a QALink.ini file beside the executing assembly, with "/WebService.asmx"
 * appended. If the remote check passes, the user info returned for the login name and company type
 * comes back through the Random output; otherwise ErrorMsg gets a permission message.
 */
using System;
using System.Web.Services;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALProfile.SystemIDFactory;
using ZENROVIO.DALProfile.SystemConfiguration;
using System.IO;
using ZENROVIO.WebService;
using System.Reflection;
using ZENROVIO.Setting;
using ZalveZa.Encryptor;
using System.Text;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    ///实现:BD序列号校验及Web Service访问的Business Logic Layer
    /// 实现: 智造窗批次：毛坯查看功能 service追加BDGetSerialCode
    /// </summary>
    public class BLLBDWebService : BLLObjectBase
    {

        /// <summary>
        /// 根据sp类型返回其执行存储过程名称
        /// </summary>
        /// <param name="iSPType">sp类型标识</param>
        /// <returns>sp类型对应的存储过程名称</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {

            // Each code maps to the public method of the same name; for example 210733 yields
            // "BDGetSerialCode".
            switch (iSPType)
            {
                //SerialNumberExists
                case 210730:
                    return "SerialNumberExists";

                //SerialNumberExistsNew 取序列号值
                case 210731:
                    return "SerialNumberExistsNew"; 
                //获取序列号
                case 210732:
                    return "GetSerialNumber"; 
                //获取序列号
                case 210733:
                    return "BDGetSerialCode"; 
            }

            // Any unlisted code, including zero or a negative value, falls through to an empty
            // string instead of throwing.
            return "";

        }

        

        public BLLBDWebService()
        {
           
        }

        /// <summary>
        /// 打开Web Service 获得其他子公司帐号
        /// </summary>
        /// <param name="LoginName">登陆帐号</param>
        /// <param name="ErrorMsg">ErrorMsg</param>
        /// <param name="Random">Random</param>
        /// <param name="StrURL">StrURL</param>
        /// <History>
        /// [2014/02/13 批次：毛坯查看功能]
        /// </History>
        public void SerialNumberExists(t_nUser LoginName, t_ID CompanyType, out t_nDesc ErrorMsg, out t_nDesc Random, out t_nDesc StrURL, out t_nDesc SerialNumber)
        {
            ErrorMsg = new t_nDesc();
            Random = new t_nDesc();
            StrURL = new t_nDesc();
            string strNameSpace = "";
            string strCurrentDir = null;
            t_nDesc wLan;
            ZENROVIO.WebService.WebService web;
            //路径
            strCurrentDir = Assembly.GetExecutingAssembly().Location;
            // Trims off the file name: for a Location of C:\App\bin\ZENROVIO.BLLBD.dll this keeps
            // C:\App\bin, since the last backslash is excluded. A path with no backslash makes
            // LastIndexOf return -1, and Substring then throws.
            strCurrentDir = strCurrentDir.Substring(0, strCurrentDir.LastIndexOf("\\"));
            // Continuing the example, the separator is added back, giving C:\App\bin\QALink.ini.
            strCurrentDir = strCurrentDir + (strCurrentDir.EndsWith("\\") ? "" : "\\") + "QALink.ini";
            if (File.Exists(strCurrentDir))
            {
                //先获取序列号
                string[] strListWan = File.ReadAllLines(strCurrentDir, Encoding.GetEncoding("GB2312"));
                //获取网址 
                strNameSpace = strListWan[0] + "/WebService.asmx";
                // Only the first line of the file, read as GB2312, is used, and an empty file
                // makes index 0 throw. StrURL gets that line without the "/WebService.asmx" suffix
                // that the service address carries.
                StrURL.Value = strListWan[0];
            }
            else
            {
                // Unlike SerialNumberExistsNew, a missing ini file stops this method here, before
                // any disk ID is read or any service is called.
                throw new Exception("缺少连接数据库的QALink.ini文件");
            }
            // The same disk ID is sent to the remote check, passed to GetUserInfo and returned as
            // SerialNumber.
            wLan = new t_nDesc(RegDBTools.GetDiskID());
            web = new ZENROVIO.WebService.WebService(strNameSpace);
            //验证序列号是否正确
            if (!web.CheckSerialNumber(wLan.Value))
            {
                // When the check fails, GetUserInfo is never called and Random keeps the empty
                // value it was given at the start.
                ErrorMsg.Value = "您没有权限访问该功能,请联系相关M3的客服";
            }
            else
            {
                //从网上更新版本信息至本机
                Random.Value = web.GetUserInfo(wLan.Value, CompanyType.Value.Value, LoginName.Value);
            }
            SerialNumber.Value = wLan.Value;
        }

        /// <summary>
        /// 打开Web Service 获得其他子公司帐号
        /// </summary>
        /// <param name="LoginName">登陆帐号</param>
        /// <param name="ErrorMsg">ErrorMsg</param>
        /// <param name="Random">Random</param>
        /// <param name="StrURL">StrURL</param>
        /// <History>
        /// [2014/02/13 批次：毛坯查看功能]
        /// </History>
        public void SerialNumberExistsNew(t_nUser LoginName, t_ID CompanyType, out t_nDesc ErrorMsg, out t_nDesc Random, out t_nDesc StrURL, out t_nDesc SerialNumber)
        {
            ErrorMsg = new t_nDesc();
            Random = new t_nDesc();
            StrURL = new t_nDesc();
            SerialNumber = new t_nDesc();
            string strNameSpace = "";
            string strCurrentDir = null;
            t_nDesc wLan;
            ZENROVIO.WebService.WebService web;
            //路径
            strCurrentDir = Assembly.GetExecutingAssembly().Location;
            strCurrentDir = strCurrentDir.Substring(0, strCurrentDir.LastIndexOf("\\"));
            strCurrentDir = strCurrentDir + (strCurrentDir.EndsWith("\\") ? "" : "\\") + "QALink.ini";
            if (File.Exists(strCurrentDir))
            {
                //先获取序列号
                string[] strListWan = File.ReadAllLines(strCurrentDir, Encoding.GetEncoding("GB2312"));
                //获取网址 
                strNameSpace = strListWan[0] + "/WebService.asmx";
                StrURL.Value = strListWan[0];
            }
            else
            {
                // Instead of throwing, this variant reports the missing file through ErrorMsg and
                // goes on to the disk ID and service steps with the address still empty.
                ErrorMsg.Value = "缺少连接数据库的QALink.ini文件";
                
            }
            wLan = new t_nDesc(RegDBTools.GetDiskID());
            web = new ZENROVIO.WebService.WebService(strNameSpace);
            //验证序列号是否正确
            if (!web.CheckSerialNumber(wLan.Value.ToString()))
            {
                ErrorMsg.Value = "您没有权限访问该功能,请联系相关M3的客服";
            }
            else
            {
                //从网上更新版本信息至本机
                Random.Value = web.GetUserInfo(wLan.Value, CompanyType.Value.Value, LoginName.Value);
            }
            SerialNumber.Value = wLan.Value;
        }

        /// <summary>
        /// 获取序列号
        /// </summary>
        /// <History>
        /// [2014/02/13 批次：毛坯查看功能]
        /// </History>
        public void GetSerialNumber(out t_nDesc SerialNumber)
        {
            // Reads the disk ID directly, with no ini file and no web service call.
            t_nDesc retBarcode = new t_nDesc(RegDBTools.GetDiskID());
            SerialNumber.Value = retBarcode.Value;
           
        }
        /// <summary>
        /// M3获取序列号
        /// </summary>
        /// <History>
        /// [2014/02/10 批次：智造窗批次：毛坯查看功能]
        /// </History>
        public void BDGetSerialCode(out t_nDesc SerialCode)
        {
            SerialCode = new t_nDesc();
            try
            {
                // Settings and registration info are loaded in this order before the disk ID is
                // read.
                SettingHelper.ReadAllSetting();
                SettingHelper.ReadRegInfo();
                string serialCode = RegDBTools.GetDiskID();
                SerialCode.Value = serialCode;
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception whose message is the original's
                // full text, stack trace included.
                throw new Exception(e.ToString());
            }
        }
    }
}

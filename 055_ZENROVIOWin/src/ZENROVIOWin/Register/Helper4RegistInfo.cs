/*
 * Exposes registration data as static properties. The serial code and customer number are loaded
 * on first read and cached in static fields, which the static constructor sets to "not loaded"
 * markers (an empty string and -1). Reged is worked out again on every read from freshly loaded
 * settings. The values come from SettingHelper and SettingDBType and depend on
 * SoftwareContext.SoftWareCode. Failures are logged through RegHelper.WriteErrorLog and rethrown
 * as a new Exception with a Chinese prompt for the user.
 */
using System;
using ZENROVIO.Setting;

namespace ZENROVIOWin.Register
{
    /// <summary>
    /// 
    /// 
    /// Register.exe:系统功能：软件注册
    /// 
    /// </summary>
    public class Helper4RegistInfo
    {
        #region "属性定义"

        /// <summary>
        /// An empty string means the serial is not loaded yet. Both SoftWareSerialCode and IsRockey
        /// fill it on their first read.
        /// </summary>
        private static string mSoftWareSerialCode; //软件加密序列号
        private static bool mIsRockeyValidate; //是否USB加密狗激活    
        /// <summary>
        /// -1 marks the customer number as not loaded yet.
        /// </summary>
        private static int mCustomerID; //客户订制号

        public static string SoftWareSerialCode
        {
            get
            {
                // A blank result is not treated as loaded, so an empty serial is fetched again on
                // every read.
                if (string.IsNullOrWhiteSpace(mSoftWareSerialCode))
                {
                    mSoftWareSerialCode = GetSoftWareSerialCode(mIsRockeyValidate);
                }
                return mSoftWareSerialCode;
            }
        }

        public static bool IsRockey
        {
            get
            {
                // If nothing is cached yet, this runs the same serial load as SoftWareSerialCode.
                // Whichever of the two properties is read first therefore reads the settings.
                if (string.IsNullOrWhiteSpace(mSoftWareSerialCode))
                {
                    mSoftWareSerialCode = GetSoftWareSerialCode(mIsRockeyValidate);
                }
                return mIsRockeyValidate;
            }
        }

        public static int CustomerID
        {
            get
            {
                // Any result other than -1, including 0, is cached after the first call.
                if (mCustomerID == -1)
                {
                    mCustomerID = GetCustomerID();
                }
                return mCustomerID;
            }
        }

        public static bool Reged
        {
            // Not cached: every read calls IsReged, which reloads all settings.
            get { return IsReged(); }
        }

        #endregion "属性定义"

        #region "method"

        static Helper4RegistInfo()
        {
            mSoftWareSerialCode = string.Empty;
            mIsRockeyValidate = false;
            mCustomerID = -1;
        }

        /// <summary>
        /// Register.exe:读取设置，获取加密序列号
        /// </summary>
        /// <param name="isRockeyValidate"></param>
        /// <returns></returns>
        private static string GetSoftWareSerialCode(bool isRockeyValidate)
        {
            try
            {
                string serial = string.Empty;

                try
                {
                    #region "新加密方式获取序列号"

                    // Loads all settings and the registration info before the serial is requested
                    // from SettingHelper.
                    SettingHelper.ReadAllSetting();
                    SettingHelper.ReadRegInfo();
                    SettingHelper.GetSerial(out serial, out isRockeyValidate);

                    #endregion "新加密方式获取序列号"

                    // Records the serial in the registration log. The line is written only when
                    // USENEWLOG=1 in IBS_Setting.ini.
                    RegHelper.WriteErrorLog("Helper --> GetSoftWareSerialCode", serial);
                }
                catch (Exception ex)
                {
                    // Wrapping with ToString puts the full inner text, stack trace included, into
                    // the Message that the outer catch adds to its user-facing text.
                    throw new Exception(ex.ToString());
                }

                return serial;
            }
            catch (Exception e)
            {
                RegHelper.WriteErrorLog("Register.exe --> Helper4RegistInfo --> GetSoftWareSerialCode()", e.ToString());
                // Callers get a new Exception carrying a Chinese prompt plus the original message.
                // The caught exception is not attached as InnerException.
                throw new Exception("读取加密序列号失败，请将该错误信息截图给客服人员：" + e.Message);
            }
        }

        /// <summary>
        /// Register.exe:获得客户订制号
        /// </summary>
        /// <returns></returns>
        private static int GetCustomerID()
        {
            try
            {
                int iCustomerID = 0;

                eSoftWareType softType = ZENROVIO.Base.SoftwareContext.SoftWareCode;
                // Software types other than DW and RENVATOR keep the customer number 0.
                switch (softType)
                {
                    // For DW the number is read from SettingDBType.CustomerID. If that value is
                    // -1, it is not cached and is read again on the next access.
                    case eSoftWareType.DW:
                        iCustomerID = SettingDBType.CustomerID;
                        break;
                    case eSoftWareType.RENVATOR:
                        iCustomerID = 0;
                        break;
                }

                return iCustomerID;
            }
            catch (Exception e)
            {
                RegHelper.WriteErrorLog("Register.exe --> Helper4RegistInfo --> GetCustomerID()", e.ToString());
                throw new Exception("读取客户订制号失败，请将该错误信息截图给客服人员：" + e.Message);
            }
        }

        private static bool IsReged()
        {
            // Settings are reread on every call before the module flags are checked.
            SettingHelper.ReadAllSetting();

            bool reged = false;
            eSoftWareType softType = ZENROVIO.Base.SoftwareContext.SoftWareCode;
            switch (softType)
            {
                case eSoftWareType.DW:
                    // DW counts as registered when Reged is set and either ModelApp14 or
                    // ModelApp15 is displayed. For example, Reged true, App14 false and App15 true
                    // gives true, while Reged false gives false whatever the modules show.
                    reged = SettingDBType.Reged && (SettingDBType.Modules[ModuleNames.ModelApp14].Display || SettingDBType.Modules[ModuleNames.ModelApp15].Display);
                    break;

                case eSoftWareType.RENVATOR:
                    {
                        // RENVATOR needs Reged and ModelRENVATOR01 displayed. The log lines after this only
                        // record module flags for diagnosis and do not change the result.
                        reged = SettingDBType.Reged && SettingDBType.Modules[ModuleNames.ModelRENVATOR01].Display;
                        RegHelper.WriteErrorLog("Register.exe -> SettingDBType.Modules[ModuleNames.ModelRENVATOR01]", SettingDBType.Modules[ModuleNames.ModelRENVATOR01].Display.ToString());
                        RegHelper.WriteErrorLog("Register.exe -> SettingDBType.Modules[ModuleNames.ModelRENVATOR02]", SettingDBType.Modules[ModuleNames.ModelRENVATOR02].Display.ToString());
                        RegHelper.WriteErrorLog("Register.exe -> SettingDBType.Modules[ModuleNames.ModelRENVATOR03]", SettingDBType.Modules[ModuleNames.ModelRENVATOR03].Display.ToString());
                        RegHelper.WriteErrorLog("Register.exe -> SettingDBType.Modules[ModuleNames.ModelRENVATOR04]", SettingDBType.Modules[ModuleNames.ModelRENVATOR04].Display.ToString());
                        RegHelper.WriteErrorLog("Register.exe -> SettingDBType.Modules[ModuleNames.ModelRENVATOR05]", SettingDBType.Modules[ModuleNames.ModelRENVATOR05].Display.ToString());
                        RegHelper.WriteErrorLog("Register.exe -> SettingDBType.Modules[ModuleNames.ModelApp14]", SettingDBType.Modules[ModuleNames.ModelApp14].Display.ToString());
                        RegHelper.WriteErrorLog("Register.exe -> SettingDBType.Modules[ModuleNames.ModelApp15]", SettingDBType.Modules[ModuleNames.ModelApp15].Display.ToString());
                        RegHelper.WriteErrorLog("Register.exe -> SettingDBType.Modules[ModuleNames.ModelApp16]", SettingDBType.Modules[ModuleNames.ModelApp16].Display.ToString());
                        RegHelper.WriteErrorLog("Register.exe -> SettingDBType.Modules[ModuleNames.ModelApp17]", SettingDBType.Modules[ModuleNames.ModelApp17].Display.ToString());
                    }
                    break;
            }

            // Software types with no case here return false.
            return reged;
        }
        #endregion "method"

    }
}

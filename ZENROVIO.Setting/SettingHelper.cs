using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace ZENROVIO.Setting
{
    /// <summary>Registration settings read by ReadAllSetting.</summary>
    public static class SettingDW
    {
        public static int RegKeyType;
        public static bool DisplayMoreInfo;
    }

    /// <summary>One licensed module: shown only when the licence file grants it.</summary>
    public class ModuleSetting
    {
        public bool Display;
    }

    /// <summary>The licence state: registered flag, customer number and module flags.</summary>
    public static partial class SettingDBType
    {
        public static bool Reged;
        public static DateTime ExpireDate;
        public static int CustomerID;
        public static readonly Dictionary<ModuleNames, ModuleSetting> Modules = NewModules();

        private static Dictionary<ModuleNames, ModuleSetting> NewModules()
        {
            Dictionary<ModuleNames, ModuleSetting> modules = new Dictionary<ModuleNames, ModuleSetting>();
            foreach (ModuleNames name in Enum.GetValues(typeof(ModuleNames)))
                modules[name] = new ModuleSetting();
            return modules;
        }
    }

    /// <summary>
    /// Reads and writes the settings of the installation folder. The module licence file
    /// DBModules.tsr holds one cipher text a line as the registration service issues them; its
    /// cipher is the vendor's and is not rebuilt here, so no line is taken as a valid licence.
    /// </summary>
    public static class SettingHelper
    {
        public enum enOldRegType
        {
            RegOnline,
            RegPrivateCloud,
            // the client's (063 WebServiceHelper) kinds of an old registration: trade-in, register by the old one, none
            以旧换新,
            以旧注册,
            None
        }

        private static string StartupFile(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        public static void ReadAllSetting()
        {
            SettingDBType.Reged = GetModuleRegFileIsValid();
            foreach (ModuleSetting module in SettingDBType.Modules.Values)
                module.Display = SettingDBType.Reged;
        }

        /// <summary>Reads the settings a program needs before its first window.</summary>
        public static void PreReadConfig()
        {
            ReadAllSetting();
        }

        /// <summary>The registration service's address: RegisterServiceUrl in Register.ini [RegesterTask].</summary>
        public static string GetServiceRegisterURL()
        {
            return new IniClass(StartupFile("Register.ini")).IniReadValue("RegesterTask", "RegisterServiceUrl");
        }

        public static void ReadRegInfo()
        {
            ReadAllSetting();
        }

        /// <summary>The machine's serial: a hash of its identity; no USB key is read here.</summary>
        public static void GetSerial(out string serial, out bool isRockeyValidate)
        {
            string identity = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
            using (MD5 md5 = MD5.Create())
                serial = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(identity))).Replace("-", "");
            isRockeyValidate = false;
        }

        /// <summary>
        /// True only for a licence file whose lines verify. Their cipher cannot be checked here, so
        /// a missing, empty or filled file is never valid.
        /// </summary>
        public static bool GetModuleRegFileIsValid()
        {
            return false;
        }

        public static void WriteRegModuleInfos(List<string> moduleInfos)
        {
            File.WriteAllLines(StartupFile("DBModules.tsr"), moduleInfos.ToArray());
            ReadAllSetting();
        }

        public static void GetOldRegInfo(out enOldRegType regType, out string macAddress, out string regKey)
        {
            regType = SettingDW.RegKeyType == enuRegType.RegPrivateCloud ? enOldRegType.RegPrivateCloud : enOldRegType.RegOnline;
            macAddress = "";
            regKey = "";
        }
    }
}

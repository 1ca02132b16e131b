/*
 * Checks that the running executable and four fixed DLLs in its folder are each signed with a
 * certificate whose serial number equals an expected value. IsLegalVersion builds the file list
 * and requires every file to pass CheckSignedSerialNumber. That method reads the signer
 * certificate from the file and compares serials without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Diagnostics;

namespace CYSAREX.Common.Helper
{
    public class SignedCheckHelper
    {
        private static readonly string _serialNumber = "0170c5d8e62abac7db20918f8c95b7e8";

        /// <summary>
        /// 检查安装包中所有文件是否为合法签名
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static bool IsLegalVersion(string serialNumber = "")
        {
            try
            {
                // A caller's serial is used only when it has the same length as the built-in one;
                // empty or other-length input falls back to the built-in value.
                var curSerialNumber = string.IsNullOrEmpty(serialNumber) || serialNumber.Length != _serialNumber.Length ? _serialNumber : serialNumber;

                var mainExeFilePath = Process.GetCurrentProcess().MainModule.FileName;
                var exeDir = Path.GetDirectoryName(mainExeFilePath);
                var libList = new List<string>() { "CommonRegister.dll", "Register.dll", "RegisterAndLog.dll", "SecurityLaunchCLR.dll" }.ConvertAll(o => Path.Combine(exeDir, o));
                libList.Add(mainExeFilePath);
                // One missing, unsigned or differently signed file makes the result false; any
                // exception also gives false.
                return libList.All(o => CheckSignedSerialNumber(o, curSerialNumber));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 检查Path文件是否为当前有效App签名
        /// </summary>
        /// <param name="signedFilePath"></param>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static bool CheckSignedSerialNumber(string signedFilePath, string serialNumber)
        {
            try
            {
                if(string.IsNullOrEmpty(signedFilePath) || string.IsNullOrEmpty(serialNumber) || !File.Exists(signedFilePath))
                {
                    return false;
                }
                return X509Certificate.CreateFromSignedFile(signedFilePath)?.GetSerialNumberString()?.ToLower() == serialNumber.ToLower();
            }
            catch
            {
                return false;
            }
        }
    }
}

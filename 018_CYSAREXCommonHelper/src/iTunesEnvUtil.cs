/*
 * Finds where the Apple Mobile Device components are installed and reads the version of the DLL
 * found there. The install is either a Store install of iTunes or the desktop install under Common
 * Files. GetStoreTunesExePath first looks up iTunes.exe in the App Paths registry key, read
 * through MyLocalMachine so that a 32-bit process on 64-bit Windows sees the 64-bit view, and then
 * scans WindowsApps. StoreiTunesFolder caches the folder found, and CheckHasStoreTunes and the
 * Store path helpers build AMDS64 or AMDS32 paths from it according to OS bitness.
 * GetComponentVersion picks the Store or Common Files location by whether the service exists, then
 * falls back from MobileDevice.dll to iTunesMobileDevice.dll.
 */
using System;
using System.IO;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 2019.11.20 增加x86兼容（升级时有对应升级）
    /// </summary>
    internal class iTunesEnvUtil
    {
        /// <summary>
        /// 用于解决C# 在x64位下访问 注册表LocalMachine/Software/Wow6432Mode时，会被定义到LocalMachine/Software下，解决LocalMachine读取时读错位置的问题
        /// </summary>
        internal static Microsoft.Win32.RegistryKey MyLocalMachine
        {
            // In the 32-bit-process case, each get opens a new key that the caller must Close. The
            // other cases return the shared Registry.LocalMachine, which callers leave open, as
            // GetStoreTunesExePath does.
            get
            {
                //x86 进程仅可读32位注册表，x64，AnyCpu的进程可读全部的，但需要Is64BitOperatingSystem
                //判断是否Anycpu，AnyCpu在x86系统下运行x86,在x64下运行x64代码。为了安全起见，这里未判断Constant.Is64BitOs，而是判断进程位数
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess)
                    {
                        return Microsoft.Win32.Registry.LocalMachine;
                    }
                    else
                    {
                        //(anycpu运行的x64系统的进程，x86进程)读部分64位，用.NET 的OpenBaseKey()读64位
                        return Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);
                    }
                }
                else
                {
                    return Microsoft.Win32.Registry.LocalMachine;
                }
            }
        }

        string _storeiTunesFolder = string.Empty;
        /// <summary>
        /// 当使用Store版本的iTunes,返回iTunes所在目录
        /// </summary>
        protected string StoreiTunesFolder
        {
            get
            {
                // An empty result is not cached, so while no Store install is found, each access
                // repeats the registry and folder search.
                if (string.IsNullOrEmpty(_storeiTunesFolder))
                {
                    var p = GetStoreTunesExePath();
                    _storeiTunesFolder = string.IsNullOrEmpty(p) ? string.Empty : Path.GetDirectoryName(p);
                }
                return _storeiTunesFolder;
            }
        }

        /// <summary>
        /// 检测是否从应用商店安装iTunes？
        /// </summary>
        /// <returns></returns>
        public bool CheckHasStoreTunes()
        {
            bool exist = false;
            if (!string.IsNullOrEmpty(StoreiTunesFolder))
            {
                string aMDSProcessPath = string.Empty;
                // The AMDS folder follows OS bitness, not process bitness, so a 32-bit process on
                // 64-bit Windows checks AMDS64.
                if (Environment.Is64BitOperatingSystem)
                {
                    aMDSProcessPath = Path.Combine(StoreiTunesFolder, "AMDS64", "AppleMobileDeviceProcess.exe");
                }
                else
                {
                    aMDSProcessPath = Path.Combine(StoreiTunesFolder, "AMDS32", "AppleMobileDeviceProcess.exe");
                }

                if (File.Exists(aMDSProcessPath))
                {
                    exist = true;
                }
            }
            return exist;
        }

        /// <summary>
        /// 获取应用商店中iTunes.exe路径
        /// x64进程在x64系统中注册表会通过软链映射到X86系统查找时，会全都找到
        /// 同时查询两个，防止Klog组件遗漏
        /// x86:只检测x86路径，避免误检测到x64系统的路径
        /// </summary>
        /// <returns></returns>
        protected string GetStoreTunesExePath()
        {
            string storeExePath = string.Empty;

            #region 注册表路径（解决快捷方式5.0 -> 应用商店版本5.0.1）
            var baseKey = MyLocalMachine;
            var iTunesExe = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\iTunes.exe");
            if (iTunesExe != null)
            {
                // GetValue(string.Empty) reads the key's default value. The path counts only if
                // that file exists.
                string exePath = iTunesExe.GetValue(string.Empty) as string;
                iTunesExe.Close();
                if (!string.IsNullOrEmpty(exePath))
                {
                    if (File.Exists(exePath))
                    {
                        storeExePath = exePath;
                    }
                }
            }
            #endregion

            // Closes only a key opened by OpenBaseKey. The static Registry.LocalMachine is left
            // open for other callers.
            if (baseKey != Microsoft.Win32.Registry.LocalMachine)
            {
                baseKey.Close();
            }

            if (!string.IsNullOrEmpty(storeExePath))
            {
                return storeExePath;
            }

            //非管理员/system权限且开启了UIPocicy时，只能看到所在目录的字符串(原因不明确）
            #region 环境变量路径
            string WindowsAppsFolder = string.Empty;
            // ProgramW6432 names the 64-bit Program Files folder even in a 32-bit process, where
            // ProgramFiles would point to the x86 folder.
            if (Environment.Is64BitOperatingSystem)
            {
                WindowsAppsFolder = Environment.GetEnvironmentVariable("ProgramW6432");
            }
            else
            {
                WindowsAppsFolder = Environment.GetEnvironmentVariable("ProgramFiles");
            }

            DirectoryInfo dir = new DirectoryInfo(Path.Combine(WindowsAppsFolder, "WindowsApps"));
            DirectoryInfo[] diary;
            try
            {
                // Listing WindowsApps can be denied. That exception is treated as finding no
                // matching folders.
                diary = dir.Exists ? dir.GetDirectories("AppleInc.iTunes*") : new DirectoryInfo[0];
            }
            catch (UnauthorizedAccessException)
            {
                diary = new DirectoryInfo[0];
            }
            if (diary.Length > 0)
            {
                // Takes the first matching folder, in the order GetDirectories returns them, that
                // contains iTunes.exe. If none does, the result stays empty.
                foreach (var item in diary)
                {
                    string exePath = Path.Combine(item.FullName, "iTunes.exe");
                    if (File.Exists(exePath))
                    {
                        storeExePath = exePath;
                        break;
                    }
                }
            }

            #endregion

            return storeExePath;
        }

        /// <summary>
        /// 获得GBK编码的路径D:\Program Files\Common Files\Apple\Mobile Device Support\iTunesMobileDevice.dll
        /// </summary>
        /// <returns></returns>
        private string GetiTunesMobileDevicePath()
        {
            string commonProgramFolder = string.Empty;
            if (Environment.Is64BitOperatingSystem)
            {
                // CommonProgramW6432 gives the 64-bit Common Files folder whatever the process
                // bitness. On 32-bit Windows, CommonProgramFiles is used instead.
                commonProgramFolder = Environment.GetEnvironmentVariable("CommonProgramW6432");
            }
            else
            {
                commonProgramFolder = Environment.GetEnvironmentVariable("CommonProgramFiles");

            }

            return Path.Combine(commonProgramFolder, @"Apple\Mobile Device Support\iTunesMobileDevice.dll");
        }

        /// <summary>
        /// 从应用商店中获取iTunesMobileDevice.dll路径
        /// </summary>
        /// <returns></returns>
        private string GetiTunesMobileDevicePathWithStore()
        {
            // Returns empty when no Store install was found, and File.Exists then treats the path
            // as missing.
            if (string.IsNullOrEmpty(StoreiTunesFolder))
            {
                return string.Empty;
            }

            string targetPath = string.Empty;
            if (Environment.Is64BitOperatingSystem)
            {
                targetPath = Path.Combine(StoreiTunesFolder, "AMDS64", "iTunesMobileDevice.dll");
            }
            else
            {
                targetPath = Path.Combine(StoreiTunesFolder, "AMDS32", "iTunesMobileDevice.dll");
            }
            return targetPath;
        }

        /// <summary>
        /// 获得GBK编码的路径C:\Program Files (x86)\Common Files\Apple\Mobile Device Support\MobileDevice.dll
        /// </summary>
        /// <returns></returns>
        private string GetMobileDevicePath()
        {
            string commonProgramFolder = string.Empty;
            if (Environment.Is64BitOperatingSystem)
            {
                commonProgramFolder = Environment.GetEnvironmentVariable("CommonProgramW6432");
            }
            else
            {
                commonProgramFolder = Environment.GetEnvironmentVariable("CommonProgramFiles");

            }

            return Path.Combine(commonProgramFolder, @"Apple\Mobile Device Support\MobileDevice.dll");
        }

        /// <summary>
        /// 从应用商店中获取MobileDevice.dll路径
        /// </summary>
        /// <returns></returns>
        private string GetMobileDevicePathWithStore()
        {
            if (string.IsNullOrEmpty(StoreiTunesFolder))
            {
                return string.Empty;
            }
            string targetPath = string.Empty;
            if (Environment.Is64BitOperatingSystem)
            {
                targetPath = Path.Combine(StoreiTunesFolder, "AMDS64", "MobileDevice.dll");
            }
            else
            {
                targetPath = Path.Combine(StoreiTunesFolder, "AMDS32", "MobileDevice.dll");
            }
            return targetPath;
        }

        /// <summary>
        /// No character equals both 'c' and 'C', so the test always holds and any non-empty path
        /// gets 'C' as its first character. For example, "D:\Apple\x.dll" becomes "C:\Apple\x.dll"
        /// and "c:\x" becomes "C:\x". A null or empty path is left unchanged.
        /// </summary>
        private void ReplaceRootC(ref string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            if (path[0] != 'c' || path[0] != 'C')
            {
                path = "C" + path.Substring(1);
            }
        }

        /// <summary>
        /// 从服务/应用商店安装Tunes组件获取Apple版本(最新的Apple组件才有正确处理PTHREAD_ODD_MUTEXES的问题)
        /// </summary>
        /// <returns></returns>
        internal Version GetComponentVersion()
        {
            string mobileDevicePath = string.Empty;
            // The service name checked depends on OS bitness. If the service is missing, the
            // components are taken from the Store install.
            bool isServiceExisted = ServiceHelper.IsServiceExisted(Environment.Is64BitOperatingSystem ? "Apple Mobile Device Service" : "Apple Mobile Device");
            bool shouldUseStore = (!isServiceExisted);
            if (shouldUseStore)
            {
                mobileDevicePath = GetMobileDevicePathWithStore();
            }
            else
            {
                mobileDevicePath = GetMobileDevicePath();
            }

            // Retries the same path on drive C before falling back to the other DLL.
            if (!File.Exists(mobileDevicePath))
            {
                ReplaceRootC(ref mobileDevicePath);
            }

            //商店下存在一定优先级，需要根据组件类型选择：MobileDevice.dll>other
            if (!File.Exists(mobileDevicePath))
            {
                if (shouldUseStore)//在商店安装iTunes，AMDS中有MobileDevice.Dll,但是一直跑的iTunesMobileDevice.dll
                {
                    mobileDevicePath = GetiTunesMobileDevicePathWithStore();
                }
                else//在C:\Program Files (x86)\Common Files\Apple\Mobile Device Support只有iTunesMobileDevice.dll
                {
                    mobileDevicePath = GetiTunesMobileDevicePath();
                }
            }

            // Gives the iTunesMobileDevice.dll path a second try on drive C. If the file is still
            // missing, no version can be read and the method returns null.
            if (!File.Exists(mobileDevicePath))
            {
                ReplaceRootC(ref mobileDevicePath);
            }

            if (!File.Exists(mobileDevicePath))
            {
                return null;
            }

            try
            {
                // FileVersion may be null or fail to parse as a Version, for example when it has
                // text after the numbers. Either case throws, and the method returns null.
                var v = new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(mobileDevicePath).FileVersion);
                return v;
            }
            catch
            {
                return null;
            }
        }
    }
}

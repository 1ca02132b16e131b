/*
 * Picks an installer download address based on the OS major version and whether the OS is 64-bit.
 */
using System;

namespace CYSAREX.Service.Helpers
{
    public static class iTunesHelper
    {
        public static Uri GetITunesUri()
        {
            Uri wsUri = null;
            var majorVersion = Environment.OSVersion.Version.Major;

            bool isLatestSystem = true;
            try
            {
                // Major versions below 10 get fixed links to specific installer files. Version 10
                // and above get the generic download pages.
                if (majorVersion < 10)
                {
                    isLatestSystem = false;
                }
                else
                {
                    isLatestSystem = true;
                }
            }
            catch (System.Exception ex)
            {

            }
            if (!isLatestSystem)
            {
                // The choice follows the OS bitness, not the bitness of the running process.
                if (Environment.Is64BitOperatingSystem)
                {
                    wsUri = new Uri("https://secure-appldnld.apple.com/itunes12/001-50023-20201019-A1CA6082-1239-11EB-990E-FA5946985FC9/iTunes64Setup.exe");
                }
                else
                {
                    wsUri = new Uri("https://secure-appldnld.apple.com/itunes12/001-50021-20201019-A1CAB6C2-1239-11EB-AE89-F95946985FC9/iTunesSetup.exe");
                }
            }
            else
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    wsUri = new Uri("https://www.apple.com/itunes/download/win64");
                }
                else
                {
                    wsUri = new Uri("https://www.apple.com/itunes/download/win32");
                }
            }

            return wsUri;
        }
    }
}

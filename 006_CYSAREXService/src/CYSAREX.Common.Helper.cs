// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Common.Helper
{
    /// <summary>Reads and writes one named value under a registry key.</summary>
    public static class RegistryHelper
    {
        public static string GetRegistryData(global::Microsoft.Win32.RegistryKey root, string subKey, string name)
        {
            using (var key = root.OpenSubKey(subKey))
                return key?.GetValue(name)?.ToString() ?? string.Empty;
        }
        public static void SetRegistryData(global::Microsoft.Win32.RegistryKey root, string subKey, string name, string value)
        {
            using (var key = root.CreateSubKey(subKey))
                key.SetValue(name, value);
        }
    }
}

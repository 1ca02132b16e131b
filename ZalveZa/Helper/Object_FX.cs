// Loading of the plugin classes a configuration names by file and class (WinFunction's plugin loaders): the
// assembly is loaded from its file once and kept until UnLoadDomain forgets it (an assembly loaded into the
// running domain stays loaded; a later load reads the file again).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ZalveZa.Helper
{
    internal static class Object_FX
    {
        private static readonly Dictionary<string, Assembly> loaded = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);

        /// <summary>An instance of the class (full name) from the assembly file; null when the class is not in it.</summary>
        internal static object LoadInstance_FromFile(string fileName, string className)
        {
            Assembly assembly;
            if (!loaded.TryGetValue(fileName, out assembly))
            {
                assembly = Assembly.LoadFrom(fileName);
                loaded[fileName] = assembly;
            }
            Type type = assembly.GetType(className, false, true);
            return type == null ? null : Activator.CreateInstance(type);
        }

        internal static void UnLoadDomain(string fileName)
        {
            loaded.Remove(fileName);
        }
    }
}

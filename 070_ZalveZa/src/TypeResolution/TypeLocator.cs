using System;
using System.Reflection;

namespace TypeResolution
{
    /// <summary>
    /// Turns a short designer class name into a Type from the executing assembly.
    /// </summary>
    internal class TypeLocator
    {
        public static Type ResolveType(object typeName)
        {
            // The name must be a string; a null name throws NullReferenceException at the prefix
            // checks.
            string name = (string)typeName;
            string text = "ZalveZa.TD.BuildDesigner.";

            // The name prefix picks the sub-namespace, for example "Casement1" resolves to
            // "ZalveZa.TD.BuildDesigner.Casement.Casement1"; names matching no prefix stay in
            // the base namespace.
            if (name.StartsWith("Casement"))
            {
                text = text + "Casement." + name;
            }
            else if (name.StartsWith("Hourse"))
            {
                text = text + "Hourse." + name;
            }
            else if (name.StartsWith("Sliding"))
            {
                text = text + "Sliding." + name;
            }
            else if (name.StartsWith("Label"))
            {
                text = text + "Labels." + name;
            }
            else
            {
                text = text + name;
            }

            // GetType returns null rather than throwing when no type of that full name exists in
            // this assembly.
            return Assembly.GetExecutingAssembly().GetType(text);
        }
    }
}

namespace ZalveZa.Properties
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            get
            {
                if (resourceMan == null)
                {
                    ResourceManager temp0 = new ResourceManager("ZalveZa.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp0;
                }
                return resourceMan;
            }
        }

        internal static CultureInfo GetResourceCulture()
        {
            return resourceCulture;
        }

        internal static void SetResourceCulture(CultureInfo culture)
        {
            resourceCulture = culture;
        }
    }
}

namespace ZalveZa.WP.ExportPic.l
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return null;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        internal static global::System.Drawing.Icon Arrow
        {
            get
            {
                return null;
            }
        }

        internal static byte[] Arrow1
        {
            get
            {
                return null;
            }
        }

        internal static byte[] ArrowNew
        {
            get
            {
                return null;
            }
        }

        internal static global::System.Drawing.Icon Break
        {
            get
            {
                return null;
            }
        }

        internal static byte[] Cross
        {
            get
            {
                return null;
            }
        }

        internal static byte[] CrossNew
        {
            get
            {
                return null;
            }
        }

        internal static global::System.Drawing.Icon Delete
        {
            get
            {
                return null;
            }
        }

        internal static global::System.Drawing.Icon Download
        {
            get
            {
                return null;
            }
        }

        internal static global::System.Drawing.Icon FILE
        {
            get
            {
                return null;
            }
        }

        internal static global::System.Drawing.Icon Full
        {
            get
            {
                return null;
            }
        }

        internal static global::System.Drawing.Bitmap noHaveDrawImage
        {
            get
            {
                return null;
            }
        }

        internal static global::System.Drawing.Icon PattleRoom
        {
            get
            {
                return null;
            }
        }

        internal static global::System.Drawing.Icon Text
        {
            get
            {
                return null;
            }
        }
    }
}

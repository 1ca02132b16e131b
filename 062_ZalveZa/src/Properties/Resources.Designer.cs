namespace ZalveZa.Properties {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager ResourceManager_Value;
        
        private static global::System.Globalization.CultureInfo culture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                global::System.Resources.ResourceManager temp = null;
                if (ResourceManager_Value == null)
                {
                    temp = new global::System.Resources.ResourceManager("ZalveZa.Properties.Resources", typeof(Resources).Assembly);
                    ResourceManager_Value = temp;
                }
                return ResourceManager_Value;
                
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return culture;
            }
            set {
                culture = value;
            }
        }
        
        /// <summary>
        ///   查找键为 zh_CH 的本地化字符串。
        /// </summary>
        internal static string zh_CH
        {
            get
            {
                return ResourceManager.GetString("zh_CH", culture);
            }
        }
        
        /// <summary>
        ///   查找键为 zh_En 的本地化字符串。
        /// </summary>
        internal static string zh_En
        {
            get
            {
                return ResourceManager.GetString("zh_En", culture);
            }
        }
        
        /// <summary>
        ///   查找键为 zh_TW 的本地化字符串。
        /// </summary>
        internal static string zh_TW
        {
            get
            {
                return ResourceManager.GetString("zh_TW", culture);
            }
        }
    }
}

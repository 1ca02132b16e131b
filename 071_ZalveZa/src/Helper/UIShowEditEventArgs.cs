/*
 * Carries data for two kinds of request. ParsePredefineDefaultValueEventArgs holds a configuration
 * string that is fixed when the object is built, plus a writable Value that stays null until
 * something assigns it. RequestDevMenuEventArgs bundles a context menu, a business object, and a
 * menu key and text. The key and text come from the caller, or fall back to fixed defaults. Its
 * DevMenu slot starts empty so that a receiver can fill it in.
 */
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.BizObj;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.Helper
{
    /// <summary>
    /// Variant参数处理 
    /// </summary>
    public class ParsePredefineDefaultValueEventArgs
    {
        /// <summary>
        /// Written only by the constructor and there is no setter, so the string stays the same for
        /// the object's whole life.
        /// </summary>
        private string _defaultConfig;
        /// <summary>
        /// Starts null and changes only through the Value setter; it is typed as object, so readers
        /// must cast it to the type they expect.
        /// </summary>
        private object _value;

        /// <summary>
        /// Internal, so only code in the same assembly can create these arguments; defaultConfig is
        /// stored as given, with no check for null or empty.
        /// </summary>
        internal ParsePredefineDefaultValueEventArgs(string defaultConfig)
        {
            this._defaultConfig = defaultConfig;
        }

        /// <summary>
        /// 参数
        /// </summary>
        public string DefaultConfig
        {
            get
            {
                return this._defaultConfig;
            }
        }

        /// <summary>
        /// 字段值
        /// </summary>
        public object Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
    }

    /// <summary>
    /// 程序配置菜单参数处理 
    /// </summary>
    public class RequestDevMenuEventArgs
    {
        /// <summary>
        /// Read-only after construction, like the menu key and text fields below.
        /// </summary>
        private ERPBizObjBase _bizObj;

        private string _devConfigMenuKey;

        private string _devConfigMenuText;

        /// <summary>
        /// Neither constructor sets this, so it is null until a receiver assigns a menu item
        /// through the DevMenu setter.
        /// </summary>
        private ToolStripItem _devMenu;

        /// <summary>
        /// Set by the constructor, but the public setter lets it be replaced later.
        /// </summary>
        private TSContextMenuStrip _contextMenuStrip;

        public ERPBizObjBase BizObj
        {
            get
            {
                return _bizObj;
            }
        }

        public string DevConfigMenuKey
        {
            get
            {
                return _devConfigMenuKey;
            }
        }

        public string DevConfigMenuText
        {
            get
            {
                return _devConfigMenuText;
            }
        }

        /// <summary>
        /// 配置菜单设定
        /// </summary>
        public ToolStripItem DevMenu
        {
            get
            {
                return _devMenu;
            }
            set
            {
                _devMenu = value;
            }
        }

        /// <summary>
        /// 配置菜单所属的上下文菜单
        /// </summary>
        public TSContextMenuStrip ContextMenuStrip
        {
            get
            {
                return _contextMenuStrip;
            }
            set
            {
                _contextMenuStrip = value;
            }
        }

        /// <summary>
        /// 参数处理构造函数 
        /// </summary>
        /// <param name="contextMenu"></param>
        /// <param name="bizObj"></param>
        public RequestDevMenuEventArgs(TSContextMenuStrip contextMenu, ERPBizObjBase bizObj)
            : this(contextMenu, bizObj, "DevConfig", "当前对象配置")
        {
        }

        /// <summary>
        /// 参数处理构造函数 
        /// </summary>
        /// <param name="contextMenu"></param>
        /// <param name="bizObj"></param>
        /// <param name="strDevConfigMenuKey"></param>
        /// <param name="strDevConfigMenuText"></param>
        public RequestDevMenuEventArgs(TSContextMenuStrip contextMenu, ERPBizObjBase bizObj,
            string strDevConfigMenuKey, string strDevConfigMenuText)
        {
            // Both constructors end here; the two-argument overload passes the key "DevConfig" and
            // a fixed display text, so callers only need the four-argument form to override those.
            this._contextMenuStrip = contextMenu;
            this._bizObj = bizObj;
            this._devConfigMenuKey = strDevConfigMenuKey;
            this._devConfigMenuText = strDevConfigMenuText;
        }
    }
}

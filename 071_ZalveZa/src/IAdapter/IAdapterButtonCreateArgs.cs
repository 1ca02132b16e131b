/*
 * Carries the settings an adapter supplies for building one menu button: type, position index,
 * name, caption, image, click handler, visibility, enabled state, shortcut key parts and an
 * optional parent drop-down button. There are two families of constructors. One takes an Image
 * directly; the other takes an image name and resolves it through
 * ZalveZa.Styles.Sheet.GetButtonImage during construction. The short overloads chain to the full
 * ones with fixed defaults. After construction only Visible and the shortcut key properties can be
 * changed, and everything else is read-only.
 */
namespace ZalveZa.IAdapter
{
    using System;
    using System.Drawing;

    /// <summary>
    /// 根据适配器传入的参数，来动态创建UI界面菜单(ERPButton)组件的参数，用于参数传递，保持接口的稳定性
    /// </summary>
    public class IAdapterButtonCreateArgs
    {
        /// <summary>
        /// 按钮类型
        /// 参见TS.Win.IAdapter.enButtonType
        /// </summary>
        private enButtonType buttonType;
        /// <summary>
        /// The initializer value -1 is also what every overload without an index parameter passes.
        /// This class only stores the index and never interprets it.
        /// </summary>
        private int index = -1;
        private string name;
        private string text;
        private Image image;
        private EventHandler click;
        /// <summary>
        /// Both visible and bEnabled are set only through a constructor, and the short overloads
        /// pass true for both.
        /// </summary>
        private bool visible;
        private bool bEnabled;
        /// <summary>
        /// A shortcut is stored as separate parts: three modifier flags plus the keyOther and
        /// keyAccess strings. The short overloads pass false for the flags and null for the
        /// strings.
        /// </summary>
        private bool keyAlt;
        private bool keyControl;
        private bool keyShift;
        private string keyOther;
        private string keyAccess;
        /// <summary>
        /// Stays null unless a full constructor is given a parent button; every short overload
        /// passes null.
        /// </summary>
        private ZalveZa.BaseType.IERPButton parentDropDownButton;

        /// <summary>
        /// 禁止使用无参构造函数
        /// </summary>
        public IAdapterButtonCreateArgs(enButtonType buttonType, string name, string text, Image image, EventHandler click)
            : this(buttonType, -1, name, text, image, click, null, true, true, false, false, false, null, null)
        {
        }

        /// <summary>
        /// Same defaults as the overload above, but the caller chooses the index instead of getting
        /// -1.
        /// </summary>
        public IAdapterButtonCreateArgs(enButtonType buttonType, int index, string name, string text, Image image, EventHandler click)
            : this(buttonType, index, name, text, image, click, null, true, true, false, false, false, null, null)
        {
        }

        /// <summary>
        /// Copies every argument unchanged with no checks, so a null name, text, image or click
        /// handler is stored as null.
        /// </summary>
        public IAdapterButtonCreateArgs(enButtonType buttonType, int index, string name, string text, Image image, EventHandler click,
            BaseType.IERPButton parentDropDownButton,
            bool visible, bool bEnabled,
            bool keyAlt, bool keyControl, bool keyShift, string keyOther, string keyAccess)
        {
            this.buttonType = buttonType;
            this.index = index;
            this.name = name;
            this.text = text;
            this.image = image;
            this.click = click;
            this.parentDropDownButton = parentDropDownButton;
            this.visible = visible;
            this.bEnabled = bEnabled;
            this.keyAlt = keyAlt;
            this.keyControl = keyControl;
            this.keyShift = keyShift;
            this.keyOther = keyOther;
            this.keyAccess = keyAccess;
        }

        /// <summary>
        /// 禁止使用无参构造函数
        /// </summary>
        public IAdapterButtonCreateArgs(enButtonType buttonType, string name, string text, string imageName, EventHandler click)
            : this(buttonType, -1, name, text, imageName, click, null, true, true, false, false, false, null, null)
        {
        }

        /// <summary>
        /// Image-name counterpart of the index overload; it forwards to the full image-name
        /// constructor so the image is still resolved there.
        /// </summary>
        public IAdapterButtonCreateArgs(enButtonType buttonType, int index, string name, string text, string imageName, EventHandler click)
            : this(buttonType, index, name, text, imageName, click, null, true, true, false, false, false, null, null)
        {
        }

        /// <summary>
        /// Differs from the Image-based full constructor only in how the image is obtained; all
        /// other fields are copied the same way.
        /// </summary>
        public IAdapterButtonCreateArgs(enButtonType buttonType, int index, string name, string text, string imageName, EventHandler click,
            BaseType.IERPButton parentDropDownButton,
            bool visible, bool bEnabled,
            bool keyAlt, bool keyControl, bool keyShift, string keyOther, string keyAccess)
        {
            this.buttonType = buttonType;
            this.index = index;
            this.name = name;
            this.text = text;
            // The lookup runs once, here. ButtonImage later returns this stored result, and no
            // further lookup by name is made.
            this.image = ZalveZa.Styles.Sheet.GetButtonImage(imageName);
            this.click = click;
            this.parentDropDownButton = parentDropDownButton;
            this.visible = visible;
            this.bEnabled = bEnabled;
            this.keyAlt = keyAlt;
            this.keyControl = keyControl;
            this.keyShift = keyShift;
            this.keyOther = keyOther;
            this.keyAccess = keyAccess;
        }


        #region 公用属性
        public enButtonType ButtonType
        {
            get { return this.buttonType; }
        }

        public int Index
        {
            get { return this.index; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public string Text
        {
            get { return this.text; }
        }

        public Image ButtonImage
        {
            get { return this.image; }
        }

        public EventHandler Click
        {
            get { return this.click; }
        }

        /// <summary>
        /// Unlike Enabled, visibility is writable, so a holder can change it after the object has
        /// been built.
        /// </summary>
        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; }
        }

        /// <summary>
        /// Read-only; the value comes only from the constructor argument, which is true in all
        /// short overloads.
        /// </summary>
        public bool Enabled
        {
            get { return this.bEnabled; }
        }

        /// <summary>
        /// The shortcut parts are writable, so a shortcut can be assigned after construction even
        /// when a short overload was used.
        /// </summary>
        public bool KeyAlt
        {
            get { return this.keyAlt; }
            set { this.keyAlt = value; }
        }

        public bool KeyControl
        {
            get { return this.keyControl; }
            set { this.keyControl = value; }
        }

        public bool KeyShift
        {
            get { return this.keyShift; }
            set { this.keyShift = value; }
        }

        public string KeyOther
        {
            get { return this.keyOther; }
            set { this.keyOther = value; }
        }

        public string KeyAccess
        {
            get { return this.keyAccess; }
            set { this.keyAccess = value; }
        }

        /// <summary>
        /// Null unless a full constructor received a parent button.
        /// </summary>
        public BaseType.IERPButton ParentDropDownButton
        {
            get { return this.parentDropDownButton; }
        }
        #endregion
    }
}

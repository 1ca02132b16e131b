// A stand-in for the DotNetBar toolbar controls bundled in FastReport .NET (FastReport.DevComponents.DotNetBar):
// the ribbon, item containers and button items the client builds its report buttons from, holding their
// items and settings; they draw nothing. Also the DotNetBar namespaces that client files import without
// using any of their types (each holds only an internal marker, so
// that the imports resolve).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FastReport.DevComponents.DotNetBar
{
    public enum eImagePosition { Left, Top }
    public enum eCornerType { Square }
    public enum eOrientation { Vertical }
    public enum eButtonStyle { ImageAndText }
    public enum eDotNetBarStyle { StyleManagerControlled }

    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
    }

    public class SubItemsCollection : Collection<BaseItem> { }

    public class BaseItem : Component
    {
        private bool visible = true;
        private readonly SubItemsCollection subItems = new SubItemsCollection();
        public string Name { get; set; }
        public string Text { get; set; }
        public Rectangle Bounds { get; set; }
        public bool IsDisposed { get; private set; }
        public SubItemsCollection SubItems { get { return subItems; } }
        public event EventHandler Click;
        public event EventHandler VisibleChanged;

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (VisibleChanged != null) VisibleChanged(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            IsDisposed = true;
            base.Dispose(disposing);
        }
    }

    public class PopupItem : BaseItem
    {
        public Control PopupControl { get; set; }
        public void ClosePopup()
        {
            if (PopupControl != null) PopupControl.Visible = false;
        }
    }

    public class ButtonItem : PopupItem
    {
        public eImagePosition ImagePosition { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public Image Image { get; set; }
        public int ImagePaddingVertical { get; set; }
        public string Tooltip { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public void ShowToolTip() { }
    }

    public class ItemContainer : BaseItem
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();
        public ElementStyle BackgroundStyle { get { return backgroundStyle; } }
        public eOrientation LayoutOrientation { get; set; }
        public int ItemSpacing { get; set; }
    }

    public class RibbonBar : Control
    {
        private readonly SubItemsCollection items = new SubItemsCollection();
        private readonly ElementStyle backgroundStyle = new ElementStyle();
        private readonly ElementStyle backgroundMouseOverStyle = new ElementStyle();
        public SubItemsCollection Items { get { return items; } }
        public ElementStyle BackgroundStyle { get { return backgroundStyle; } }
        public ElementStyle BackgroundMouseOverStyle { get { return backgroundMouseOverStyle; } }
        public eDotNetBarStyle Style { get; set; }
        public string LicenseKey { get; set; }
        public bool DragDropSupport { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool AutoOverflowEnabled { get; set; }
    }

    public class RibbonPanel : Panel
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }
}

namespace FastReport.DevComponents.DotNetBar.Controls { internal static class NamespaceMarker { } }
namespace FastReport.DevComponents.Editors.IntegerInput { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar { internal static class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Controls { internal static class NamespaceMarker { } }
namespace DevComponents.AdvTree { internal static class NamespaceMarker { } }

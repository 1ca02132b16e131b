/*
 * Shows a text and an icon that belong to whichever DisplayState is the first child control; the
 * control stores neither value itself and reads or writes them through GetDocument. When a child
 * is added, the control listens to that child's TextChanged and raises its own TextChanged right
 * away, so listeners on this control follow the hosted document's text. It also holds a
 * DockContainer and two VoidCallback values that its own code only stores and returns.
 */
namespace App.Controls
{
    using App.Docking2;
    using Bootstrap;
    using Callbacks;
    using Rendering;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class IconTextControl : Control
    {
        /// <summary>
        /// Stored as object and cast back by the getters; the setters take only the matching type,
        /// so a getter returns either that value or null.
        /// </summary>
        private object dockContainer;
        private object leftItem;
        private object rightItem;

        public IconTextControl() {
            Bootstrapper.Initialize();
            InitializeComponent();
        }

        protected override void OnControlAdded(ControlEventArgs e) {
            // Raising OnTextChanged here tells listeners that Text now comes from the newly added
            // child.
            e.Control.TextChanged += new EventHandler(this.OnChildTextChanged);
            this.OnTextChanged(e);
            base.OnControlAdded(e);
        }

        protected override void OnControlRemoved(ControlEventArgs e) {
            // A new delegate over the same target and method compares equal, so this removes the
            // handler added in OnControlAdded.
            e.Control.TextChanged -= new EventHandler(this.OnChildTextChanged);
            base.OnControlRemoved(e);
        }

        private void OnChildTextChanged(object sender, EventArgs e) {
            this.OnTextChanged(e);
        }

        /// <summary>
        /// With no DisplayState at index 0, the getter returns an empty string and the setter does
        /// nothing.
        /// </summary>
        public override string Text {
            get {
                if (this.GetDocument() != null)
                {
                    return this.GetDocument().Text;
                }
                return string.Empty;
            }
            set {
                if (this.GetDocument() != null)
                {
                    this.GetDocument().Text = value;
                }
            }
        }

        public Icon GetIcon() {
            if (this.GetDocument() != null)
            {
                return this.GetDocument().GetIcon();
            }
            return null;
        }

        public void SetIcon(Icon icon) {
            if (this.GetDocument() != null)
            {
                this.GetDocument().SetIcon(icon);
            }
        }

        public DockContainer GetDockContainer() {
            return (DockContainer)this.dockContainer;
        }

        public void SetDockContainer(DockContainer container) {
            this.dockContainer = container;
        }

        public VoidCallback GetLeftItem() {
            return (VoidCallback)this.leftItem;
        }

        public void SetLeftItem(VoidCallback item) {
            this.leftItem = item;
        }

        public VoidCallback GetRightItem() {
            return (VoidCallback)this.rightItem;
        }

        public void SetRightItem(VoidCallback item) {
            this.rightItem = item;
        }

        /// <summary>
        /// Looks only at index 0; a first child of another type gives null even if a later child is
        /// a DisplayState.
        /// </summary>
        public DisplayState GetDocument() {
            if (this.Controls.Count > 0)
            {
                return this.Controls[0] as DisplayState;
            }
            return null;
        }
    }
}

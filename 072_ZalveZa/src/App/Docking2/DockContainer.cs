/*
 * Arranges nested DockContainers through a DockControlCollection that acts as the control's
 * Controls collection. Each container either holds one DisplayState item or splits its area
 * between two child containers, side by side or stacked. SetDocument, AttachDocument and the two
 * layout methods all replace the collection's contents through that collection, and every one
 * except SetDocument clears currentDocument. The container's Region follows the current dock item,
 * and is updated by an event the collection raises whenever that item changes.
 */
namespace App.Docking2
{
    using Bootstrap;
    using Docking4;
    using Rendering;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class DockContainer : Control
    {
        private readonly Size minimumSize;
        private DockStyle dockStyle;
        private DisplayState currentDocument;
        private DockControlCollection dockControls;
        private Splitter splitter;

        public DockContainer() {
            Bootstrapper.Initialize();
            // The MinimumSize getter returns this fixed 80 by 80 size whatever the setter was
            // given.
            this.minimumSize = new Size(80, 80);
            this.InitializeComponent();
            // WinForms builds Controls through CreateControlsInstance, which returns the lazily
            // made DockControlCollection; any other collection type stops construction here.
            if (this.Controls.GetType() != typeof(DockControlCollection))
            {
                throw new InvalidOperationException();
            }
        }

        public DisplayState GetDocumentItem() {
            return (DisplayState)this.GetDockControls().CurrentDockItem();
        }

        public DockContainer GetLeftContainer() {
            return (DockContainer)this.GetDockControls().LeftControl();
        }

        public DockContainer GetRightContainer() {
            return (DockContainer)this.GetDockControls().FillControl();
        }

        public DockContainer GetTopContainer() {
            return (DockContainer)this.GetDockControls().TopControl();
        }

        public DockContainer GetBottomContainer() {
            return (DockContainer)this.GetDockControls().BottomControl();
        }

        public Splitter GetLeftSplitter() {
            return (Splitter)this.GetDockControls().Splitter();
        }

        public Splitter GetRightSplitter() {
            return (Splitter)this.GetDockControls().Splitter();
        }

        /// <summary>
        /// Made on first call with the system control colour, then reused on later calls.
        /// </summary>
        public Splitter GetSplitter() {
            if (this.splitter == null)
            {
                this.splitter = new Splitter();
                this.splitter.BackColor = SystemColors.Control;
            }
            return this.splitter;
        }

        public DockStyle GetDockStyle() {
            return this.dockStyle;
        }

        public void SetDockStyle(DockStyle style) {
            this.dockStyle = style;
        }

        public override Size MinimumSize {
            get {
                return this.minimumSize;
            }
            set {
                base.MinimumSize = value;
            }
        }

        public DisplayState GetCurrentDocument() {
            return this.currentDocument;
        }

        public void ClearDocument() {
            this.currentDocument = null;
            this.GetDockControls().RemoveAllControls();
        }

        /// <summary>
        /// The collection is emptied first, so the stored document is not one of the container's
        /// child controls.
        /// </summary>
        public void SetDocument(DisplayState document) {
            this.GetDockControls().RemoveAllControls();
            this.currentDocument = document;
        }

        public void AttachDocument(DisplayState document) {
            this.currentDocument = null;
            this.GetDockControls().AddDockItem(document);
        }

        public void DockBetween(DockContainer first, DockContainer second) {
            this.currentDocument = null;
            this.GetDockControls().LayoutHorizontal(first, second);
        }

        public void DockAlongside(DockContainer first, DockContainer second) {
            this.currentDocument = null;
            this.GetDockControls().LayoutVertical(first, second);
        }

        /// <summary>
        /// Returns the sibling in the opposite slot: given the left container it returns
        /// GetRightContainer, given the top one it returns the bottom one; null if the argument
        /// fills none of the four slots.
        /// </summary>
        public DockContainer FindNeighbor(DockContainer container) {
            if (container == this.GetLeftContainer())
            {
                return this.GetRightContainer();
            }
            if (container == this.GetRightContainer())
            {
                return this.GetLeftContainer();
            }
            if (container == this.GetTopContainer())
            {
                return this.GetBottomContainer();
            }
            if (container == this.GetBottomContainer())
            {
                return this.GetTopContainer();
            }
            return null;
        }

        /// <summary>
        /// Recurses through the tree; a left container holding item A beside a right one holding
        /// item B gives "DC[DC: A | DC: B]".
        /// </summary>
        public override string ToString() {
            if (this.GetDocumentItem() != null)
            {
                return "DC: " + this.GetDocumentItem().Text;
            }
            if (this.GetLeftContainer() != null)
            {
                return "DC[" + this.GetLeftContainer().ToString() + " | " + this.GetRightContainer().ToString() + "]";
            }
            if (this.GetTopContainer() != null)
            {
                return "DC[" + this.GetTopContainer().ToString() + " | " + this.GetBottomContainer().ToString() + "]";
            }
            return "DC<ModeEmpty>";
        }

        protected override Control.ControlCollection CreateControlsInstance() {
            return this.GetDockControls();
        }

        /// <summary>
        /// e.Control is the item that was replaced; its handler is removed so a document no longer
        /// shown cannot reshape this container.
        /// </summary>
        private void OnDockItemChanged(object sender, ControlEventArgs e) {
            if (e.Control != null)
            {
                e.Control.RegionChanged -= new EventHandler(this.UpdateRegion);
            }
            if (this.dockControls.CurrentDockItem() != null)
            {
                this.dockControls.CurrentDockItem().RegionChanged += new EventHandler(this.UpdateRegion);
            }
            this.UpdateRegion(this, EventArgs.Empty);
        }

        private void UpdateRegion(object sender, EventArgs e) {
            // Cleared first, so the container becomes rectangular when there is no item, its
            // region is suppressed, it has no region, or the assignment below throws.
            this.Region = null;
            if (this.GetDocumentItem() != null && !this.GetDocumentItem().IsRegionSuppressed() && this.GetDocumentItem().Region != null)
            {
                try
                {
                    this.Region = this.GetDocumentItem().Region;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Lazily created because the base Control constructor may request Controls, through
        /// CreateControlsInstance, before field initialisers in this class have run.
        /// </summary>
        private DockControlCollection GetDockControls() {
            if (this.dockControls == null)
            {
                this.dockControls = new DockControlCollection(this);
                this.dockControls.AddDockItemChanged(new EventHandler<ControlEventArgs>(this.OnDockItemChanged));
            }
            return this.dockControls;
        }
    }
}

/*
 * Manages the auto-hide strips of one host control: four side strips, each paired with an edge
 * control docked to the same side, all created in the constructor and laid out again by
 * ArrangePanels whenever the host's size or visibility changes. ApplyDockLayout moves a
 * DisplayState out of its docking container into a new IconTextControl on the strip for its side,
 * and UndockControl moves it back; both raise the dock-changed event. Hovering a strip item shows
 * a preview panel, and activating one runs ShowForm and SetHoverItem. These chain the Collapse and
 * Expand callbacks through m_Binding, so the previous item slides away before the new one slides
 * in, m_DragOffset pixels per step. UpdateDragTarget closes the expanded item and the preview once
 * the mouse is over neither of them and over no edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Controls;
using App.Docking.DockEvents;
using App.Docking.PointEvents;
using an;
using Callbacks;
using ControlHost;
using ControlLayout;
using Docking.Preview;
using Hosting;
using ParentLookup;
using Rendering;
using Resizing;
using ZalveZa.Jalnelia.Public.Docking.Enums;
using ZalveZa.Jalnelia.Public.Docking.Renderers;

namespace App.Docking3
{
    /// <summary>
    /// 自动隐藏方式的DockPanel管理，将左右上下四个边条添加到宿主上
    /// </summary>
    internal partial class DockContainer
    {
        #region Private Fields

        /// <summary>
        /// Host that owns every control created here; its layout slots and ordered-control slots
        /// are filled by the constructor and the strip getters.
        /// </summary>
        private ControlHost2 m_Host;
        /// <summary>
        /// Edge controls use WinForms docking to reserve a band on their side, and IsOverEdge
        /// hit-tests them. The matching strips below are placed by hand in ArrangePanels.
        /// </summary>
        private DockPanel m_LeftEdge;
        private DockPanel m_TopEdge;
        private DockPanel m_RightEdge;
        private DockPanel m_BottomEdge;

        /// <summary>
        /// Strips that hold the IconTextControl items of their side. Each is created on first
        /// access through its getter, which also creates the paired edge.
        /// </summary>
        private DockPanel m_LeftPanel;
        private DockPanel m_TopPanel;
        private DockPanel m_RightPanel;
        private DockPanel m_BottomPanel;

        /// <summary>
        /// Item that is currently expanded or expanding; while it is set, the hover handlers show
        /// no preview.
        /// </summary>
        private IconTextControl m_HoverItem;
        /// <summary>
        /// Item that is being collapsed; the Collapse methods slide it and then hide it.
        /// </summary>
        private IconTextControl m_LastItem;
        /// <summary>
        /// Replaced by the constructor's binding argument. Every animation step passes its next
        /// callback to this object's Host method.
        /// </summary>
        private HostBinding m_Binding = new HostBinding();
        /// <summary>
        /// Pixels an item moves per Expand or Collapse call.
        /// </summary>
        private int m_DragOffset = 25;
        /// <summary>
        /// Base index into the host's layout-control array: left, right, top and bottom strips go
        /// to slots +0 to +3 and the preview panel to +4.
        /// </summary>
        private int m_LayoutIndex;
        /// <summary>
        /// Preview shown beside a strip while the mouse hovers an item; it starts hidden and is
        /// shown only when a renderer is set.
        /// </summary>
        private DockPreviewPanel m_PreviewPanel = new DockPreviewPanel();

        /// <summary>
        /// Preview size beside the left and right strips, 150 wide and 250 tall; the vertical size
        /// below is the same size turned for the top and bottom strips.
        /// </summary>
        private readonly Size m_HorPanelSize = new Size(150, 250);
        private readonly Size m_VerPanelSize = new Size(250, 150);
        /// <summary>
        /// Raised through OnDockChanged when a state is docked into a strip or taken out of one.
        /// </summary>
        private EventHandler<DockControlEventArgs> m_DockChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DockContainer(ControlHost2 host, int layoutIndex, HostBinding binding)
        {
            InitializeInstance(this);
            m_Host = host;
            // The binding passed in replaces the one created by the field initializer.
            m_Binding = binding;
            m_LayoutIndex = layoutIndex;
            m_PreviewPanel.Visible = false;
            // The preview goes into the host and into layout slot m_LayoutIndex + 4, after the
            // four strip slots.
            m_Host.AppendControl(m_PreviewPanel);
            ((object[])m_Host.GetLayoutControls())[4 + m_LayoutIndex] = m_PreviewPanel;
            m_PreviewPanel.BackColor = Color.Black;
            // Any resize or visibility change of the host re-runs ArrangePanels, so the strips
            // follow the host's client size.
            m_Host.AddSizeChanged(new EventHandler(Host_SizeChanged));
            m_Host.AddVisibleChanged(new EventHandler(Host_VisibleChanged));
            // Calling each getter here creates all four strips and their edges at construction.
            // Each getter runs ArrangePanels while the later strips are still null, which is why
            // ArrangePanels checks every field for null.
            GetLeftPanel().Visible = false;
            GetRightPanel().Visible = false;
            GetTopPanel().Visible = false;
            GetBottomPanel().Visible = false;
            // Visibility of the strips is set from their item counts, so strips without items stay
            // hidden.
            ArrangePanels();
        }

        #endregion

        #region Public Methods

        public void AddDockChangedHandler(EventHandler<DockControlEventArgs> value)
        {
            m_DockChanged += value;
        }

        public void RemoveDockChangedHandler(EventHandler<DockControlEventArgs> value)
        {
            m_DockChanged -= value;
        }

        public int GetDragOffset()
        {
            return m_DragOffset;
        }

        /// <summary>
        /// The value is stored unchecked. The slide methods step by it, so 0 leaves an item where
        /// it is on every step.
        /// </summary>
        public void SetDragOffset(int value)
        {
            m_DragOffset = value;
        }

        /// <summary>
        /// 鼠标离开预览或展开的面板时收起
        /// </summary>
        public void UpdateDragTarget()
        {
            // Control.MousePosition is in screen coordinates, so both rectangles below are
            // converted to screen space before testing.
            Point mouse = Control.MousePosition;
            bool leftItem = false;
            // Starts as true only when the preview is shown; it stays true only if the mouse is
            // outside the preview.
            bool leftPreview = m_PreviewPanel.Visible;
            if (leftPreview)
            {
                Rectangle bounds = m_Host.ToScreenRectangle(m_PreviewPanel.Bounds);
                leftPreview = !bounds.Contains(mouse);
            }

            // An expanded item that has been hidden meanwhile is dropped from m_HoverItem instead
            // of being tested.
            IconTextControl item = m_HoverItem;
            if (item != null)
            {
                if (item.Visible)
                {
                    Rectangle bounds = item.RectangleToScreen(item.ClientRectangle);
                    leftItem = !bounds.Contains(mouse);
                }
                else
                    m_HoverItem = null;
            }

            // Nothing to do while the mouse is still over the expanded item and the preview, or
            // over whichever of them is shown.
            if (!(leftItem | leftPreview))
                return;

            // Edges are hit-tested in host client coordinates, so the mouse point is converted
            // back first. Over an edge, both the item and the preview stay open.
            Point clientPoint = m_Host.ToClientPoint(mouse);
            if (IsOverEdge(clientPoint))
                return;

            if (leftItem)
            {
                // The expanded item becomes the one to collapse, and its left callback, which
                // ApplyDockLayout set to the Collapse method of its side, is handed to the
                // binding.
                m_LastItem = item;
                m_Binding.Host((VoidCallback)item.GetLeftItem());
            }

            if (leftPreview)
                m_PreviewPanel.Visible = false;
        }

        public PreviewRenderer GetPreviewRenderer()
        {
            return (PreviewRenderer)m_PreviewPanel.GetRenderer();
        }

        public void SetPreviewRenderer(PreviewRenderer renderer)
        {
            // A null renderer hides the preview first; the hover handlers show it only when a
            // renderer is present.
            if (renderer == null)
                m_PreviewPanel.Visible = false;
            m_PreviewPanel.SetRenderer(renderer);
        }

        public void HandleFormChanged(Form form)
        {
            // The form's third-level parent is its DisplayState, and that state's parent is the
            // IconTextControl that the state sits in while it is docked in a strip.
            IconTextControl item = ((Control)ParentResolver.FindLevel3Parent(form)).Parent as IconTextControl;
            if (item == null)
                return;

            // The fields are tested directly instead of through the getters, so this check never
            // creates a strip. The first strip that contains the item decides which activation
            // runs.
            if (m_LeftPanel != null && m_LeftPanel.ContainsDocument(item))
            {
                LeftPanel_ItemActivated(this, new ControlEventArgs(form));
                return;
            }
            if (m_RightPanel != null && m_RightPanel.ContainsDocument(item))
            {
                RightPanel_ItemActivated(this, new ControlEventArgs(form));
                return;
            }
            if (m_TopPanel != null && m_TopPanel.ContainsDocument(item))
            {
                TopPanel_ItemActivated(this, new ControlEventArgs(form));
                return;
            }
            if (m_BottomPanel != null && m_BottomPanel.ContainsDocument(item))
            {
                BottomPanel_ItemActivated(this, new ControlEventArgs(form));
            }
        }

        /// <summary>
        /// 将DisplayState放入对应边条
        /// </summary>
        public void ApplyDockLayout(DisplayState state)
        {
            // New strip item that will hold the state. It stays hidden until an Expand method
            // slides it in.
            IconTextControl item = new IconTextControl();
            // The item remembers the state's current container, and UndockControl returns the
            // state to it later.
            item.SetDockContainer((App.Docking2.DockContainer)state.Parent);
            item.Size = state.Size;
            item.Visible = false;
            // Runs while the state is still a visible child of its container. A count of 1 or less
            // therefore means the state is the only visible child, and that container and any
            // ancestors left equally empty are hidden.
            CollectDockedItems(item);
            ((App.Docking2.DockContainer)item.GetDockContainer()).SetDocument(state);
            // Setting Parent moves the state control out of its container and into the item.
            state.Parent = item;
            // The side is read from the state before the event is raised and before the dock
            // handler is attached.
            DockStyle dockStyle = state.GetDockStyle();
            // The dock style sent with this event is a fixed cast value, not the side read on the
            // line above; UndockControl sends the real side.
            OnDockChanged(state, (DockStyle)int.MaxValue);
            state.AttachDockHandler(new ControlWrapper(item));
            ((ControlWrapper)state.GetDockedPanel()).SetEnabled(false);

            // Each side places the item just inside its strip, clears three of the wrapper's
            // flags, and sets the item's left callback to Collapse and its right callback to
            // Expand for that side. Any other dock style returns here, before the item is added to
            // the host.
            if (dockStyle == DockStyle.Left)
            {
                // Example: strip Right 18, Top 18, Height 564 and state width 200 give bounds (18,
                // 18, 200, 564), so the item opens beside the strip at its full height.
                item.Bounds = new Rectangle(GetLeftPanel().Right, GetLeftPanel().Top, state.Width, GetLeftPanel().Height);
                ((ControlWrapper)state.GetDockedPanel()).SetVisible(false);
                ((ControlWrapper)state.GetDockedPanel()).SetActive(false);
                ((ControlWrapper)state.GetDockedPanel()).SetExpanded(false);
                item.SetLeftItem(new VoidCallback(CollapseLeftItem));
                item.SetRightItem(new VoidCallback(ExpandLeftItem));
                GetLeftPanel().AddDocument(item);
            }
            else if (dockStyle == DockStyle.Right)
            {
                // The right-side item sits state.Width pixels to the left of the strip's left
                // edge.
                item.Bounds = new Rectangle(GetRightPanel().Left - state.Width, GetRightPanel().Top, state.Width, GetRightPanel().Height);
                ((ControlWrapper)state.GetDockedPanel()).SetChecked(false);
                ((ControlWrapper)state.GetDockedPanel()).SetActive(false);
                ((ControlWrapper)state.GetDockedPanel()).SetExpanded(false);
                item.SetLeftItem(new VoidCallback(CollapseRightItem));
                item.SetRightItem(new VoidCallback(ExpandRightItem));
                GetRightPanel().AddDocument(item);
            }
            else if (dockStyle == DockStyle.Top)
            {
                // The top item spans the strip's width and sits just below it, state.Height pixels
                // tall.
                item.Bounds = new Rectangle(GetTopPanel().Left, GetTopPanel().Bottom, GetTopPanel().Width, state.Height);
                ((ControlWrapper)state.GetDockedPanel()).SetVisible(false);
                ((ControlWrapper)state.GetDockedPanel()).SetChecked(false);
                ((ControlWrapper)state.GetDockedPanel()).SetActive(false);
                item.SetLeftItem(new VoidCallback(CollapseTopItem));
                item.SetRightItem(new VoidCallback(ExpandTopItem));
                GetTopPanel().AddDocument(item);
            }
            else if (dockStyle == DockStyle.Bottom)
            {
                // The bottom item spans the strip's width and sits just above it.
                item.Bounds = new Rectangle(GetBottomPanel().Left, GetBottomPanel().Top - state.Height, GetBottomPanel().Width, state.Height);
                ((ControlWrapper)state.GetDockedPanel()).SetVisible(false);
                ((ControlWrapper)state.GetDockedPanel()).SetChecked(false);
                ((ControlWrapper)state.GetDockedPanel()).SetExpanded(false);
                item.SetLeftItem(new VoidCallback(CollapseBottomItem));
                item.SetRightItem(new VoidCallback(ExpandBottomItem));
                GetBottomPanel().AddDocument(item);
            }
            else
                return;

            // The item becomes a host control only after it has been sized and added to its strip.
            m_Host.AppendControl(item);
            state.SetDockActive(true);
            ((ResizablePanel)state.GetDockContent()).SetCaptionFlag(true);
            // The strip just gained an item, so its visibility and the insets of the other strips
            // are recomputed.
            ArrangePanels();
        }

        /// <summary>
        /// 将DisplayState从边条中取出
        /// </summary>
        public void UndockControl(DisplayState state)
        {
            // Reverses ApplyDockLayout: the state's parent is the strip item, and that item still
            // holds the container the state came from.
            IconTextControl item = (IconTextControl)state.Parent;
            App.Docking2.DockContainer container = (App.Docking2.DockContainer)item.GetDockContainer();
            // Stays None if no strip holds the item, and that None is what the event then reports.
            DockStyle dockStyle = DockStyle.None;
            if (GetLeftPanel().HasDocument(item))
                dockStyle = DockStyle.Left;
            else if (GetRightPanel().HasDocument(item))
                dockStyle = DockStyle.Right;
            else if (GetTopPanel().HasDocument(item))
                dockStyle = DockStyle.Top;
            else if (GetBottomPanel().HasDocument(item))
                dockStyle = DockStyle.Bottom;

            // The item is taken off the host before the state is reattached to its original
            // container.
            m_Host.RemoveControl(item);
            container.AttachDocument(state);
            // Unlike docking, this raises the event with the side that was found above.
            OnDockChanged(state, dockStyle);
            state.SetDockActive(false);
            ((ResizablePanel)state.GetDockContent()).SetCaptionFlag(false);
            // Brings back the container chain that CollectDockedItems hid when the state was
            // docked.
            ShowDockedItems(item);
            ArrangePanels();
            // Any expanded-item reference is cleared, so the hover preview works again.
            m_HoverItem = null;
        }

        /// <summary>
        /// 隐藏只剩一个可见子项的上层容器
        /// </summary>
        public static void CollectDockedItems(object item)
        {
            // The item's container is the state's former parent, and the walk starts there.
            App.Docking2.DockContainer container = (App.Docking2.DockContainer)((IconTextControl)item).GetDockContainer();
            List<App.Docking2.DockContainer> containers = new List<App.Docking2.DockContainer>();
            // Climbs while each container has at most one visible child, and stops at the first
            // busier container or at a parent that is not a docking container. Example: state
            // alone in A, A alone in B, B beside a sibling in C gives the list [A, B].
            while (container != null && CountVisibleControls(container) <= 1)
            {
                containers.Add(container);
                container = container.Parent as App.Docking2.DockContainer;
            }

            // Hides from the outermost collected container inward: B and its splitter first, then
            // A and its splitter.
            for (int i = containers.Count - 1; i >= 0; i--)
            {
                container = containers[i];
                ((Control)container.GetSplitter()).Visible = false;
                container.Visible = false;
            }
        }

        #endregion

        #region Private Methods

        private void Host_SizeChanged(object sender, EventArgs e)
        {
            ArrangePanels();
        }

        private void Host_VisibleChanged(object sender, EventArgs e)
        {
            ArrangePanels();
        }

        private void LeftPanel_ItemActivated(object sender, ControlEventArgs e)
        {
            // The shown item keeps the form's width and takes the strip's full height; the top and
            // bottom handlers swap this, taking the strip's width and keeping the form's height.
            ShowForm((Form)e.Control, e.Control.Width, GetLeftPanel().Height);
        }

        private void LeftPanel_ItemHover(object sender, FormPointEventArgs e)
        {
            // No preview while an item is expanded or expanding.
            if (m_HoverItem != null)
                return;

            // The preview opens just right of the left strip, and its top follows the mouse.
            m_PreviewPanel.Size = m_HorPanelSize;
            m_PreviewPanel.Left = GetLeftPanel().Right;
            Point location = e.Location;
            int top = location.Y;
            // Clamps the preview inside the strip's vertical span. Example: strip 18 to 582, mouse
            // Y 400: 400 + 250 = 650 > 582, so top becomes 582 - 250 = 332.
            if (top < GetLeftPanel().Top)
                top = GetLeftPanel().Top;
            else if (top + m_PreviewPanel.Height > GetLeftPanel().Bottom)
                top = GetLeftPanel().Bottom - m_PreviewPanel.Height;
            m_PreviewPanel.Top = top;

            // The hovered form is passed to the renderer, so it can draw that form; without a
            // renderer the preview stays hidden.
            if (m_PreviewPanel.GetRenderer() != null)
                ((PreviewRenderer)m_PreviewPanel.GetRenderer()).SelectedForm = (Form)e.Form;
            m_PreviewPanel.Visible = GetPreviewRenderer() != null;
        }

        private void RightPanel_ItemActivated(object sender, ControlEventArgs e)
        {
            ShowForm((Form)e.Control, e.Control.Width, GetRightPanel().Height);
        }

        private void RightPanel_ItemHover(object sender, FormPointEventArgs e)
        {
            if (m_HoverItem != null)
                return;

            m_PreviewPanel.Size = m_HorPanelSize;
            // Sits flush against the right strip's left edge, one preview width to its left.
            m_PreviewPanel.Left = GetRightPanel().Left - m_PreviewPanel.Width;
            Point location = e.Location;
            int top = location.Y;
            if (top < GetRightPanel().Top)
                top = GetRightPanel().Top;
            else if (top + m_PreviewPanel.Height > GetRightPanel().Bottom)
                top = GetRightPanel().Bottom - m_PreviewPanel.Height;
            m_PreviewPanel.Top = top;

            if (m_PreviewPanel.GetRenderer() != null)
                ((PreviewRenderer)m_PreviewPanel.GetRenderer()).SelectedForm = (Form)e.Form;
            m_PreviewPanel.Visible = GetPreviewRenderer() != null;
        }

        private void TopPanel_ItemActivated(object sender, ControlEventArgs e)
        {
            ShowForm((Form)e.Control, GetTopPanel().Width, e.Control.Height);
        }

        private void TopPanel_ItemHover(object sender, FormPointEventArgs e)
        {
            if (m_HoverItem != null)
                return;

            // Top and bottom previews use the wide size and clamp their left edge to the strip's
            // horizontal span instead of their top.
            m_PreviewPanel.Size = m_VerPanelSize;
            Point location = e.Location;
            int left = location.X;
            if (left < GetTopPanel().Left)
                left = GetTopPanel().Left;
            else if (left + m_PreviewPanel.Width > GetTopPanel().Right)
                left = GetTopPanel().Right - m_PreviewPanel.Width;
            m_PreviewPanel.Left = left;
            m_PreviewPanel.Top = GetTopPanel().Bottom;

            if (m_PreviewPanel.GetRenderer() != null)
                ((PreviewRenderer)m_PreviewPanel.GetRenderer()).SelectedForm = (Form)e.Form;
            m_PreviewPanel.Visible = GetPreviewRenderer() != null;
        }

        private void BottomPanel_ItemActivated(object sender, ControlEventArgs e)
        {
            ShowForm((Form)e.Control, GetBottomPanel().Width, e.Control.Height);
        }

        private void BottomPanel_ItemHover(object sender, FormPointEventArgs e)
        {
            if (m_HoverItem != null)
                return;

            m_PreviewPanel.Size = m_VerPanelSize;
            Point location = e.Location;
            int left = location.X;
            if (left < GetBottomPanel().Left)
                left = GetBottomPanel().Left;
            else if (left + m_PreviewPanel.Width > GetBottomPanel().Right)
                left = GetBottomPanel().Right - m_PreviewPanel.Width;
            m_PreviewPanel.Left = left;
            // The bottom preview sits its full height above the bottom strip.
            m_PreviewPanel.Top = GetBottomPanel().Top - m_PreviewPanel.Height;

            if (m_PreviewPanel.GetRenderer() != null)
                ((PreviewRenderer)m_PreviewPanel.GetRenderer()).SelectedForm = (Form)e.Form;
            m_PreviewPanel.Visible = GetPreviewRenderer() != null;
        }

        /// <summary>
        /// 重新显示容器及其上层容器
        /// </summary>
        private static void ShowDockedItems(object item)
        {
            // The item's own container and its splitter are always shown.
            App.Docking2.DockContainer container = (App.Docking2.DockContainer)((IconTextControl)item).GetDockContainer();
            container.Visible = true;
            ((Control)container.GetSplitter()).Visible = true;
            container = container.Parent as App.Docking2.DockContainer;
            // Climbs only through hidden ancestors and stops at the first visible one, matching
            // the chain that CollectDockedItems hid.
            while (container != null && !container.Visible)
            {
                container.Visible = true;
                ((Control)container.GetSplitter()).Visible = true;
                container = container.Parent as App.Docking2.DockContainer;
            }
        }

        /// <summary>
        /// 当改变form的DockMode时触发，把event传到外部去
        /// </summary>
        private void OnDockChanged(DisplayState state, DockStyle dockStyle)
        {
            // Copying the delegate to a local keeps an unsubscribe between the null check and the
            // call from clearing it.
            EventHandler<DockControlEventArgs> handler = m_DockChanged;
            if (handler != null)
                handler(this, new DockControlEventArgs(state, dockStyle, zDockMode.Inner));
        }

        private DockPanel GetLeftPanel()
        {
            //左边边条
            if (m_LeftPanel == null)
            {
                // Lazy creation: hover and activation events of the strip are routed to this
                // side's handlers.
                m_LeftPanel = new DockPanel();
                m_LeftPanel.AddItemHoverHandler(new EventHandler<FormPointEventArgs>(LeftPanel_ItemHover));
                m_LeftPanel.AddItemActivatedHandler(new EventHandler<ControlEventArgs>(LeftPanel_ItemActivated));
                // The edge is added with InsertControl and the strip with AppendControl; the edge
                // takes ordered slot 0 and the strip layout slot m_LayoutIndex.
                m_LeftEdge = new DockPanel();
                m_Host.InsertControl(m_LeftEdge);
                m_Host.AppendControl(m_LeftPanel);
                ((object[])m_Host.GetOrderedControls())[0] = m_LeftEdge;
                ((object[])m_Host.GetLayoutControls())[m_LayoutIndex] = m_LeftPanel;
                // Only the edge uses WinForms docking. The strip's own PanelDock is set to its
                // side, and ArrangePanels positions it by hand.
                m_LeftEdge.Dock = DockStyle.Left;
                m_LeftEdge.SetPanelDock(DockStyle.None);
                m_LeftPanel.SetPanelDock(DockStyle.Left);
                // ArrangePanels reads the fields directly and never calls the getters, so this
                // call does not recurse.
                ArrangePanels();
            }
            return m_LeftPanel;
        }

        private DockPanel GetRightPanel()
        {
            //右边边条
            if (m_RightPanel == null)
            {
                // Same as the left strip, using ordered slot 1 and layout slot m_LayoutIndex + 1.
                m_RightPanel = new DockPanel();
                m_RightPanel.AddItemHoverHandler(new EventHandler<FormPointEventArgs>(RightPanel_ItemHover));
                m_RightPanel.AddItemActivatedHandler(new EventHandler<ControlEventArgs>(RightPanel_ItemActivated));
                m_RightEdge = new DockPanel();
                m_Host.InsertControl(m_RightEdge);
                m_Host.AppendControl(m_RightPanel);
                ((object[])m_Host.GetOrderedControls())[1] = m_RightEdge;
                ((object[])m_Host.GetLayoutControls())[1 + m_LayoutIndex] = m_RightPanel;
                m_RightEdge.Dock = DockStyle.Right;
                m_RightEdge.SetPanelDock(DockStyle.None);
                m_RightPanel.SetPanelDock(DockStyle.Right);
                ArrangePanels();
            }
            return m_RightPanel;
        }

        private DockPanel GetTopPanel()
        {
            //上边边条
            if (m_TopPanel == null)
            {
                // Same as the left strip, using ordered slot 2 and layout slot m_LayoutIndex + 2.
                m_TopPanel = new DockPanel();
                m_TopPanel.AddItemHoverHandler(new EventHandler<FormPointEventArgs>(TopPanel_ItemHover));
                m_TopPanel.AddItemActivatedHandler(new EventHandler<ControlEventArgs>(TopPanel_ItemActivated));
                m_TopEdge = new DockPanel();
                m_Host.InsertControl(m_TopEdge);
                m_Host.AppendControl(m_TopPanel);
                ((object[])m_Host.GetOrderedControls())[2] = m_TopEdge;
                ((object[])m_Host.GetLayoutControls())[2 + m_LayoutIndex] = m_TopPanel;
                m_TopEdge.Dock = DockStyle.Top;
                m_TopEdge.SetPanelDock(DockStyle.None);
                m_TopPanel.SetPanelDock(DockStyle.Top);
                ArrangePanels();
            }
            return m_TopPanel;
        }

        private DockPanel GetBottomPanel()
        {
            //下边边条
            if (m_BottomPanel == null)
            {
                // Same as the left strip, using ordered slot 3 and layout slot m_LayoutIndex + 3.
                m_BottomPanel = new DockPanel();
                m_BottomPanel.AddItemHoverHandler(new EventHandler<FormPointEventArgs>(BottomPanel_ItemHover));
                m_BottomPanel.AddItemActivatedHandler(new EventHandler<ControlEventArgs>(BottomPanel_ItemActivated));
                m_BottomEdge = new DockPanel();
                m_Host.InsertControl(m_BottomEdge);
                m_Host.AppendControl(m_BottomPanel);
                ((object[])m_Host.GetOrderedControls())[3] = m_BottomEdge;
                ((object[])m_Host.GetLayoutControls())[3 + m_LayoutIndex] = m_BottomPanel;
                m_BottomEdge.Dock = DockStyle.Bottom;
                m_BottomEdge.SetPanelDock(DockStyle.None);
                m_BottomPanel.SetPanelDock(DockStyle.Bottom);
                ArrangePanels();
            }
            return m_BottomPanel;
        }

        private void SetHoverItem(IconTextControl item)
        {
            // Re-activating the item that is already expanded changes nothing.
            if (m_HoverItem == item)
                return;

            // The binding gets null before the next callback is chosen.
            m_Binding.Host(null);
            // The previously expanded item becomes the one to collapse.
            m_LastItem = m_HoverItem;
            m_HoverItem = item;
            // If an old item exists, its Collapse runs first; when it finishes, Collapse hands
            // over the new item's Expand. With no old item, the new item expands at once; with
            // neither item, only UpdateDragTarget is bound.
            if (m_LastItem != null)
                m_Binding.Host((VoidCallback)m_LastItem.GetLeftItem());
            else if (m_HoverItem != null)
                m_Binding.Host((VoidCallback)m_HoverItem.GetRightItem());
            else
                m_Binding.Host(new VoidCallback(UpdateDragTarget));
        }

        /// <summary>
        /// 重新计算四个边条的位置和大小
        /// </summary>
        private void ArrangePanels()
        {
            // Thickness of a strip. Each strip is inset by this much where the strip on a
            // neighbouring side is shown.
            int edgeSize = 18;

            if (m_LeftPanel != null)
            {
                m_LeftPanel.Left = 0;
                // Example: host 800x600 with top and bottom strips shown gives the left strip Top
                // 18 and Height 600 - 18 - 18 = 564.
                if (IsTopPanelShown())
                    m_LeftPanel.Top = edgeSize;
                else
                    m_LeftPanel.Top = 0;
                if (IsBottomPanelShown())
                    m_LeftPanel.Height = m_Host.GetClientSize().Height - m_LeftPanel.Top - edgeSize;
                else
                    m_LeftPanel.Height = m_Host.GetClientSize().Height - m_LeftPanel.Top;
                // A strip and its edge are visible only while the strip holds at least one item.
                bool leftShown = m_LeftPanel.GetPanelCount() > 0;
                m_LeftPanel.Visible = leftShown;
                m_LeftEdge.Visible = leftShown;
            }

            if (m_RightPanel != null)
            {
                // The right strip is placed by its left edge: 800 - 18 = 782 in an 800-wide host.
                m_RightPanel.Left = m_Host.GetClientSize().Width - edgeSize;
                if (IsTopPanelShown())
                    m_RightPanel.Top = edgeSize;
                else
                    m_RightPanel.Top = 0;
                if (IsBottomPanelShown())
                    m_RightPanel.Height = m_Host.GetClientSize().Height - m_RightPanel.Top - edgeSize;
                else
                    m_RightPanel.Height = m_Host.GetClientSize().Height - m_RightPanel.Top;
                bool rightShown = m_RightPanel.GetPanelCount() > 0;
                m_RightPanel.Visible = rightShown;
                m_RightEdge.Visible = rightShown;
            }

            if (m_TopPanel != null)
            {
                m_TopPanel.Top = 0;
                if (IsLeftPanelShown())
                    m_TopPanel.Left = edgeSize;
                else
                    m_TopPanel.Left = 0;
                if (IsRightPanelShown())
                    m_TopPanel.Width = m_Host.GetClientSize().Width - m_TopPanel.Left - edgeSize;
                else
                    m_TopPanel.Width = m_Host.GetClientSize().Width - m_TopPanel.Left;
                bool topShown = m_TopPanel.GetPanelCount() > 0;
                m_TopPanel.Visible = topShown;
                m_TopEdge.Visible = topShown;
            }

            if (m_BottomPanel != null)
            {
                // The top and bottom strips are inset horizontally by the left and right strips,
                // the way the side strips are inset vertically by them.
                m_BottomPanel.Top = m_Host.GetClientSize().Height - edgeSize;
                if (IsLeftPanelShown())
                    m_BottomPanel.Left = edgeSize;
                else
                    m_BottomPanel.Left = 0;
                if (IsRightPanelShown())
                    m_BottomPanel.Width = m_Host.GetClientSize().Width - m_BottomPanel.Left - edgeSize;
                else
                    m_BottomPanel.Width = m_Host.GetClientSize().Width - m_BottomPanel.Left;
                bool bottomShown = m_BottomPanel.GetPanelCount() > 0;
                m_BottomPanel.Visible = bottomShown;
                m_BottomEdge.Visible = bottomShown;
            }
        }

        /// <summary>
        /// These checks never create a strip; a strip not yet created counts as not shown.
        /// </summary>
        private bool IsLeftPanelShown()
        {
            if (m_LeftPanel == null)
                return false;
            return m_LeftPanel.GetPanelCount() > 0;
        }

        private bool IsRightPanelShown()
        {
            if (m_RightPanel == null)
                return false;
            return m_RightPanel.GetPanelCount() > 0;
        }

        private bool IsTopPanelShown()
        {
            if (m_TopPanel == null)
                return false;
            return m_TopPanel.GetPanelCount() > 0;
        }

        private bool IsBottomPanelShown()
        {
            if (m_BottomPanel == null)
                return false;
            return m_BottomPanel.GetPanelCount() > 0;
        }

        private void CollapseLeftItem()
        {
            // Each call moves the item one step toward the strip and returns, so a full slide
            // takes several calls. Example: strip Right 18, item Left 18, width 200: after 8 steps
            // Right = 218 - 200 = 18, no longer past 18, so the next call hides it.
            if (m_LastItem != null && m_LastItem.Visible)
            {
                if (m_LastItem.Right > GetLeftPanel().Right)
                {
                    m_LastItem.Left = m_LastItem.Left - m_DragOffset;
                    return;
                }
                // Once hidden, the expansion of a different pending item goes to the binding;
                // otherwise the binding falls back to UpdateDragTarget.
                m_LastItem.Visible = false;
                if (m_HoverItem != null && m_HoverItem != m_LastItem)
                {
                    m_Binding.Host((VoidCallback)m_HoverItem.GetRightItem());
                    return;
                }
                m_Binding.Host(new VoidCallback(UpdateDragTarget));
            }
            m_Binding.Host(new VoidCallback(UpdateDragTarget));
        }

        private void ExpandLeftItem()
        {
            // Does nothing when no item is waiting to expand.
            if (m_HoverItem == null)
                return;

            // A hidden item first jumps behind the strip, its right edge on the strip's right
            // edge, and takes the strip's top and height.
            if (!m_HoverItem.Visible)
            {
                m_HoverItem.Left = GetLeftPanel().Right - m_HoverItem.Width;
                m_HoverItem.Top = GetLeftPanel().Top;
                m_HoverItem.Height = GetLeftPanel().Height;
                m_HoverItem.Visible = true;
            }

            // Example: width 200 and strip Right 18 start the item at Left -182. Seven steps reach
            // -7, where -7 + 25 is not below 18, so the item snaps to Left 18 and UpdateDragTarget
            // is bound.
            if (m_HoverItem.Left + m_DragOffset < GetLeftPanel().Right)
            {
                m_HoverItem.Left = m_HoverItem.Left + m_DragOffset;
                return;
            }
            m_HoverItem.Left = GetLeftPanel().Right;
            m_Binding.Host(new VoidCallback(UpdateDragTarget));
        }

        private void CollapseRightItem()
        {
            if (m_LastItem != null && m_LastItem.Visible)
            {
                // Slides right until the item's left edge reaches the right strip's left edge,
                // then hides it.
                if (m_LastItem.Left < GetRightPanel().Left)
                {
                    m_LastItem.Left = m_LastItem.Left + m_DragOffset;
                    return;
                }
                m_LastItem.Visible = false;
                if (m_HoverItem != null && m_HoverItem != m_LastItem)
                {
                    m_Binding.Host((VoidCallback)m_HoverItem.GetRightItem());
                    return;
                }
                m_Binding.Host(new VoidCallback(UpdateDragTarget));
            }
            m_Binding.Host(new VoidCallback(UpdateDragTarget));
        }

        private void ExpandRightItem()
        {
            if (m_HoverItem == null)
                return;

            if (!m_HoverItem.Visible)
            {
                // A hidden item starts with its left edge on the strip's left edge, tucked behind
                // the strip.
                m_HoverItem.Left = GetRightPanel().Left;
                m_HoverItem.Top = GetRightPanel().Top;
                m_HoverItem.Height = GetRightPanel().Height;
                m_HoverItem.Visible = true;
            }

            // Steps left while more than one offset of the item still overlaps the strip, then
            // snaps so its right edge meets the strip's left edge.
            if (m_HoverItem.Right - m_DragOffset > GetRightPanel().Left)
            {
                m_HoverItem.Left = m_HoverItem.Left - m_DragOffset;
                return;
            }
            m_HoverItem.Left = GetRightPanel().Left - m_HoverItem.Width;
            m_Binding.Host(new VoidCallback(UpdateDragTarget));
        }

        private void CollapseTopItem()
        {
            if (m_LastItem != null && m_LastItem.Visible)
            {
                // Slides up until the item's bottom is no lower than the top strip's bottom, then
                // hides it.
                if (m_LastItem.Bottom > GetTopPanel().Bottom)
                {
                    m_LastItem.Top = m_LastItem.Top - m_DragOffset;
                    return;
                }
                m_LastItem.Visible = false;
                if (m_HoverItem != null && m_HoverItem != m_LastItem)
                {
                    m_Binding.Host((VoidCallback)m_HoverItem.GetRightItem());
                    return;
                }
                m_Binding.Host(new VoidCallback(UpdateDragTarget));
            }
            m_Binding.Host(new VoidCallback(UpdateDragTarget));
        }

        private void ExpandTopItem()
        {
            if (m_HoverItem == null)
                return;

            if (!m_HoverItem.Visible)
            {
                // A hidden item starts with its bottom on the top strip's bottom and takes the
                // strip's left and width.
                m_HoverItem.Top = GetTopPanel().Bottom - m_HoverItem.Height;
                m_HoverItem.Left = GetTopPanel().Left;
                m_HoverItem.Width = GetTopPanel().Width;
                m_HoverItem.Visible = true;
            }

            // Steps down until one more step would pass the strip's bottom, then snaps its top to
            // that bottom.
            if (m_HoverItem.Top + m_DragOffset < GetTopPanel().Bottom)
            {
                m_HoverItem.Top = m_HoverItem.Top + m_DragOffset;
                return;
            }
            m_HoverItem.Top = GetTopPanel().Bottom;
            m_Binding.Host(new VoidCallback(UpdateDragTarget));
        }

        private void CollapseBottomItem()
        {
            if (m_LastItem != null && m_LastItem.Visible)
            {
                // Slides down until the item's top reaches the bottom strip's top, then hides it.
                if (m_LastItem.Top < GetBottomPanel().Top)
                {
                    m_LastItem.Top = m_LastItem.Top + m_DragOffset;
                    return;
                }
                m_LastItem.Visible = false;
                if (m_HoverItem != null && m_HoverItem != m_LastItem)
                {
                    m_Binding.Host((VoidCallback)m_HoverItem.GetRightItem());
                    return;
                }
                m_Binding.Host(new VoidCallback(UpdateDragTarget));
            }
            m_Binding.Host(new VoidCallback(UpdateDragTarget));
        }

        private void ExpandBottomItem()
        {
            if (m_HoverItem == null)
                return;

            if (!m_HoverItem.Visible)
            {
                // A hidden item starts with its top on the bottom strip's top.
                m_HoverItem.Top = GetBottomPanel().Top;
                m_HoverItem.Left = GetBottomPanel().Left;
                m_HoverItem.Width = GetBottomPanel().Width;
                m_HoverItem.Visible = true;
            }

            // Steps up while its bottom would still be below the strip's top after a step, then
            // snaps so its bottom meets the strip's top.
            if (m_HoverItem.Bottom - m_DragOffset > GetBottomPanel().Top)
            {
                m_HoverItem.Top = m_HoverItem.Top - m_DragOffset;
                return;
            }
            m_HoverItem.Top = GetBottomPanel().Top - m_HoverItem.Height;
            m_Binding.Host(new VoidCallback(UpdateDragTarget));
        }

        private static int CountVisibleControls(object control)
        {
            // Counts the direct children whose Visible is true. CollectDockedItems uses this count
            // to decide whether a container is left empty.
            int count = 0;
            foreach (Control child in ((Control)control).Controls)
            {
                if (child.Visible)
                    count++;
            }
            return count;
        }

        private void ShowForm(Form form, int width, int height)
        {
            // Activation replaces the preview, so the preview is hidden first.
            m_PreviewPanel.Visible = false;
            // The form's third-level parent is taken as its DisplayState; the caller's width and
            // height are applied to it.
            DisplayState state = (DisplayState)ParentResolver.FindLevel3Parent(form);
            state.Size = new Size(width, height);
            state.SetDockForm(form);
            // The state's parent is the strip item. If it is not an IconTextControl, null is
            // passed and SetHoverItem only collapses the current item.
            SetHoverItem(state.Parent as IconTextControl);
        }

        //获取鼠标是否位于边条上
        private bool IsOverEdge(Point point)
        {
            // The point is in host client coordinates; it is compared with each edge's Bounds.
            // Edges not yet created are skipped.
            if (m_LeftEdge != null && m_LeftEdge.Bounds.Contains(point))
                return true;
            if (m_RightEdge != null && m_RightEdge.Bounds.Contains(point))
                return true;
            if (m_TopEdge != null && m_TopEdge.Bounds.Contains(point))
                return true;
            if (m_BottomEdge != null && m_BottomEdge.Bounds.Contains(point))
                return true;
            return false;
        }

        #endregion
    }
}

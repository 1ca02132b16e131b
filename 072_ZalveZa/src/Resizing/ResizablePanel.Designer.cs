using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using ZalveZa.Jalnelia.Internal.SharedHelpers;
using Controls;
using App.Docking.ControlPairEvents;
using App.Panels;
using App.ControlCollections;
using App.ReadOnlyControls;
using ControlHost;
using ControlLayout;
using ai;

namespace Resizing
{
    internal partial class ResizablePanel : Control
    {
        private ReadOnlyControlCollection controlSet;
        private TabHeader tabHeader;
        private ControlWrapper targetBox;
        private bool gateOpen;
        private Point dragStartPoint;
        private Point startLocation;
        private Size startSize;
        private ResizeEdge activeEdge;
        private bool isDragging;
        private Timer hoverTimer;
        private bool isLocked;
        private EventHandler selectionChanged;
        private EventHandler dragCompleted;
        private EventHandler positionChanged;
        private EventHandler resizeCompleted;

        public ResizablePanel()
        {
            tabHeader = new TabHeader();
            hoverTimer = new Timer();
            isLocked = true;
            InitializeLayout(this);
            HostPanel.Bounds = ClientRectangle;
            HostPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            CaptionBar.Height = 24;
            CaptionBar.Cursor = Cursors.SizeAll;
            CaptionBar.Paint += new PaintEventHandler(CaptionBar_Paint);
            CaptionBar.MouseDown += new MouseEventHandler(CaptionBar_MouseDown);
            CaptionBar.MouseMove += new MouseEventHandler(CaptionBar_MouseMove);
            CaptionBar.MouseUp += new MouseEventHandler(CaptionBar_MouseUp);

            TopEdge.Height = 4;
            TopEdge.Cursor = Cursors.SizeNS;
            TopEdge.MouseDown += new MouseEventHandler(TopEdge_MouseDown);
            TopEdge.MouseMove += new MouseEventHandler(TopEdge_MouseMove);
            TopEdge.MouseUp += new MouseEventHandler(TopEdge_MouseUp);

            LeftEdge.Width = 4;
            LeftEdge.Cursor = Cursors.SizeWE;
            LeftEdge.MouseDown += new MouseEventHandler(LeftEdge_MouseDown);
            LeftEdge.MouseMove += new MouseEventHandler(LeftEdge_MouseMove);
            LeftEdge.MouseUp += new MouseEventHandler(LeftEdge_MouseUp);

            RightEdge.Width = 4;
            RightEdge.Cursor = Cursors.SizeWE;
            RightEdge.MouseDown += new MouseEventHandler(RightEdge_MouseDown);
            RightEdge.MouseMove += new MouseEventHandler(RightEdge_MouseMove);
            RightEdge.MouseUp += new MouseEventHandler(RightEdge_MouseUp);

            BottomEdge.Height = 4;
            BottomEdge.Cursor = Cursors.SizeNS;
            BottomEdge.MouseDown += new MouseEventHandler(BottomEdge_MouseDown);
            BottomEdge.MouseMove += new MouseEventHandler(BottomEdge_MouseMove);
            BottomEdge.MouseUp += new MouseEventHandler(BottomEdge_MouseUp);

            CaptionBar.BackColor = SystemColors.Control;
            LeftEdge.BackColor = SystemColors.Control;
            RightEdge.BackColor = SystemColors.Control;
            BottomEdge.BackColor = SystemColors.Control;
            HostPanel.BackColor = SystemColors.Control;
            HostPanel.Visible = false;
            ((ObservedControlCollection)HostPanel.Controls).AddChangeHandler(new EventHandler<ControlPairEventArgs>(HostControls_Changed));

            hoverTimer.Tick += new EventHandler(HoverTimer_Tick);
            hoverTimer.Interval = 200;
            hoverTimer.Enabled = true;
        }

        public void AddSelectionChanged(EventHandler handler)
        {
            selectionChanged += handler;
        }

        public void RemoveSelectionChanged(EventHandler handler)
        {
            selectionChanged -= handler;
        }

        public void AddDragCompleted(EventHandler handler)
        {
            dragCompleted += handler;
        }

        public void RemoveDragCompleted(EventHandler handler)
        {
            dragCompleted -= handler;
        }

        public void AddPositionChanged(EventHandler handler)
        {
            positionChanged += handler;
        }

        public void RemovePositionChanged(EventHandler handler)
        {
            positionChanged -= handler;
        }

        public void AddResizeCompleted(EventHandler handler)
        {
            resizeCompleted += handler;
        }

        public void RemoveResizeCompleted(EventHandler handler)
        {
            resizeCompleted -= handler;
        }

        public bool GetGateOpen()
        {
            return gateOpen;
        }

        public void SetGateOpen(bool value)
        {
            if (gateOpen == value)
            {
                return;
            }
            gateOpen = value;
            CaptionBar.Invalidate();
        }

        public ControlWrapper GetTargetBox()
        {
            if (targetBox == null)
            {
                targetBox = new ControlWrapper(this);
                targetBox.Disposed += new EventHandler(Target_Disposed);
            }
            return targetBox;
        }

        public void ReplaceTargetBox(ControlWrapper box)
        {
            if (targetBox != null)
            {
                targetBox.Disposed -= new EventHandler(Target_Disposed);
                targetBox.RemoveEnabledChanged(new EventHandler(Target_EnabledChanged));
                targetBox.RemoveVisibleChanged(new EventHandler(Target_VisibleChanged));
                targetBox.RemoveCheckedChanged(new EventHandler(Target_CheckedChanged));
                targetBox.RemoveActiveChanged(new EventHandler(Target_ActiveChanged));
                targetBox.RemoveExpandedChanged(new EventHandler(Target_ExpandedChanged));
            }
            targetBox = box;
            if (targetBox != null)
            {
                targetBox.Disposed += new EventHandler(Target_Disposed);
                targetBox.AddEnabledChanged(new EventHandler(Target_EnabledChanged));
                targetBox.AddVisibleChanged(new EventHandler(Target_VisibleChanged));
                targetBox.AddCheckedChanged(new EventHandler(Target_CheckedChanged));
                targetBox.AddActiveChanged(new EventHandler(Target_ActiveChanged));
                targetBox.AddExpandedChanged(new EventHandler(Target_ExpandedChanged));
            }
            Target_EnabledChanged(null, EventArgs.Empty);
            Target_VisibleChanged(null, EventArgs.Empty);
            Target_CheckedChanged(null, EventArgs.Empty);
            Target_ActiveChanged(null, EventArgs.Empty);
            Target_ExpandedChanged(null, EventArgs.Empty);
        }

        public int ChildCount()
        {
            return HostPanel.Controls.Count;
        }

        public void EmbedInForm(Form form)
        {
            form.TopLevel = false;
            form.ShowInTaskbar = false;
            HostPanel.Controls.Add(form);
            form.Visible = true;
        }

        public bool TryDetachForm(Form form)
        {
            if (HostPanel.Controls.Contains(form))
            {
                HostPanel.Controls.Remove(form);
                return true;
            }
            return false;
        }

        public Form GetFormAt(int index)
        {
            return (Form)HostPanel.Controls[index];
        }

        public void SetFormIndex(Form form)
        {
            HostPanel.Controls.SetChildIndex(form, 0);
        }

        public bool GetIsLocked()
        {
            return isLocked;
        }

        public void SetIsLocked(bool value)
        {
            if (isLocked == value)
            {
                return;
            }
            isLocked = value;
            Target_VisibleChanged(null, EventArgs.Empty);
            Target_CheckedChanged(null, EventArgs.Empty);
            Target_ActiveChanged(null, EventArgs.Empty);
            Target_ExpandedChanged(null, EventArgs.Empty);
            UpdateHostBounds();
            ArrangeEdges();
        }

        public void BeginDrag(Point screenPoint)
        {
            if (GetTargetBox().GetEnabled())
            {
                dragStartPoint = screenPoint;
                startLocation = GetTargetBox().GetLocation();
                activeEdge = ResizeEdge.Move;
                isDragging = false;
            }
        }

        public bool TryUpdateDrag(Point screenPoint)
        {
            if (activeEdge != ResizeEdge.Move)
            {
                return false;
            }
            int offsetX = screenPoint.X - dragStartPoint.X;
            int offsetY = screenPoint.Y - dragStartPoint.Y;
            if (!isDragging)
            {
                isDragging = true;
                GetTargetBox().RaiseInitialized();
                startLocation = GetTargetBox().GetLocation();
                startSize = GetTargetBox().GetSize();
            }
            GetTargetBox().MoveTo(startLocation.X + offsetX, startLocation.Y + offsetY);
            return true;
        }

        public void EndDrag()
        {
            if (isDragging)
            {
                GetTargetBox().RaiseResized();
                isDragging = false;
            }
            activeEdge = ResizeEdge.None;
        }

        public bool GetCaptionFlag()
        {
            return tabHeader.GetIsFocused();
        }

        public void SetCaptionFlag(bool value)
        {
            if (tabHeader.GetIsFocused() == value)
            {
                return;
            }
            tabHeader.SetIsFocused(value);
            CaptionBar.Invalidate();
        }

        public bool GetCaptionLocked()
        {
            return tabHeader.GetIsActive();
        }

        public void SetCaptionLocked(bool value)
        {
            if (tabHeader.GetIsActive() == value)
            {
                return;
            }
            tabHeader.SetIsActive(value);
            CaptionBar.Invalidate();
        }

        public bool GetCaptionHidden()
        {
            return tabHeader.GetIsHovered();
        }

        public void SetCaptionHidden(bool value)
        {
            if (tabHeader.GetIsHovered() == value)
            {
                return;
            }
            tabHeader.SetIsHovered(value);
            CaptionBar.Invalidate();
        }

        public bool GetCaptionDocked()
        {
            return tabHeader.GetIsPressed();
        }

        public void SetCaptionDocked(bool value)
        {
            if (tabHeader.GetIsPressed() == value)
            {
                return;
            }
            tabHeader.SetIsPressed(value);
            CaptionBar.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && hoverTimer != null)
            {
                hoverTimer.Enabled = false;
                hoverTimer.Tick -= new EventHandler(HoverTimer_Tick);
                hoverTimer.Dispose();
                hoverTimer = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            HostPanel.Visible = Visible;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            UpdateHostBounds();
            ArrangeEdges();
            base.OnSizeChanged(e);
        }

        protected override Control.ControlCollection CreateControlsInstance()
        {
            return ControlSet;
        }

        private void Target_Disposed(object sender, EventArgs e)
        {
            ReplaceTargetBox(null);
        }

        private void HostControls_Changed(object sender, ControlPairEventArgs e)
        {
            if (e.FirstControl() != null)
            {
                ((Control)e.FirstControl()).Resize -= new EventHandler(HostedControl_Resize);
            }
            UpdateHostBounds();
            ArrangeEdges();
            if (e.SecondControl() != null)
            {
                ((Control)e.SecondControl()).Resize += new EventHandler(HostedControl_Resize);
            }
        }

        private void HostedControl_Resize(object sender, EventArgs e)
        {
            ArrangeEdges();
        }

        private void CaptionBar_Paint(object sender, PaintEventArgs e)
        {
            Font font = Font;
            if (GetGateOpen())
            {
                if (!font.Bold)
                {
                    font = new Font(font, FontStyle.Bold);
                }
            }
            else if (font.Bold)
            {
                font = new Font(font, FontStyle.Regular);
            }
            tabHeader.PaintContent(font, e.Graphics);
            if (font != Font)
            {
                font.Dispose();
            }
        }

        private void HoverTimer_Tick(object sender, EventArgs e)
        {
            int index = tabHeader.GetIndex();
            if (index < 0)
            {
                return;
            }
            Point point = CaptionBar.PointToClient(Control.MousePosition);
            tabHeader.HandleClick(point);
            if (tabHeader.GetIndex() != index)
            {
                CaptionBar.Invalidate();
            }
        }

        private void CaptionBar_MouseDown(object sender, MouseEventArgs e)
        {
            activeEdge = ResizeEdge.None;
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            int index = tabHeader.GetIndex();
            if (index < 0)
            {
                BeginDrag(CaptionBar.PointToScreen(e.Location));
                return;
            }
            EventHandler handler = null;
            int position = -1;
            if (tabHeader.GetIsPressed())
            {
                position++;
                if (position == index)
                {
                    handler = selectionChanged;
                }
            }
            if (tabHeader.GetIsHovered())
            {
                position++;
                if (position == index)
                {
                    handler = dragCompleted;
                }
            }
            position++;
            if (position == index)
            {
                handler = resizeCompleted;
            }
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void CaptionBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (activeEdge == ResizeEdge.Move)
            {
                TryUpdateDrag(CaptionBar.PointToScreen(e.Location));
                return;
            }
            int index = tabHeader.GetIndex();
            tabHeader.HandleClick(e.Location);
            if (index != tabHeader.GetIndex())
            {
                CaptionBar.Invalidate();
            }
            Cursor cursor = Cursors.Default;
            if (tabHeader.GetIndex() >= 0)
            {
                cursor = Cursors.Hand;
            }
            else if (targetBox != null && targetBox.GetEnabled())
            {
                cursor = Cursors.SizeAll;
            }
            CaptionBar.Cursor = cursor;
        }

        private void CaptionBar_MouseUp(object sender, MouseEventArgs e)
        {
            EndDrag();
        }

        private void TopEdge_MouseDown(object sender, MouseEventArgs e)
        {
            activeEdge = ResizeEdge.None;
            if (e.Button != MouseButtons.Left || !GetTargetBox().GetActive() || !GetIsLocked())
            {
                return;
            }
            dragStartPoint = TopEdge.PointToScreen(e.Location);
            startLocation = GetTargetBox().GetLocation();
            startSize = GetTargetBox().GetSize();
            activeEdge = ResizeEdge.Top;
        }

        private void TopEdge_MouseMove(object sender, MouseEventArgs e)
        {
            if (activeEdge != ResizeEdge.Top)
            {
                return;
            }
            Point point = TopEdge.PointToScreen(e.Location);
            int offset = point.Y - dragStartPoint.Y;
            Rectangle bounds = new Rectangle();
            bounds.X = startLocation.X;
            bounds.Y = startLocation.Y + offset;
            bounds.Width = startSize.Width;
            bounds.Height = startSize.Height - offset;
            GetTargetBox().SetBounds(bounds);
        }

        private void TopEdge_MouseUp(object sender, MouseEventArgs e)
        {
            activeEdge = ResizeEdge.None;
        }

        private void LeftEdge_MouseDown(object sender, MouseEventArgs e)
        {
            activeEdge = ResizeEdge.None;
            if (e.Button != MouseButtons.Left || !GetTargetBox().GetVisible() || !GetIsLocked())
            {
                return;
            }
            dragStartPoint = LeftEdge.PointToScreen(e.Location);
            startLocation = GetTargetBox().GetLocation();
            startSize = GetTargetBox().GetSize();
            activeEdge = ResizeEdge.Left;
        }

        private void LeftEdge_MouseMove(object sender, MouseEventArgs e)
        {
            if (activeEdge != ResizeEdge.Left)
            {
                return;
            }
            Point point = LeftEdge.PointToScreen(e.Location);
            int offset = point.X - dragStartPoint.X;
            Rectangle bounds = new Rectangle();
            bounds.X = startLocation.X + offset;
            bounds.Width = startSize.Width - offset;
            bounds.Y = startLocation.Y;
            bounds.Height = startSize.Height;
            GetTargetBox().SetBounds(bounds);
        }

        private void LeftEdge_MouseUp(object sender, MouseEventArgs e)
        {
            activeEdge = ResizeEdge.None;
        }

        private void RightEdge_MouseDown(object sender, MouseEventArgs e)
        {
            activeEdge = ResizeEdge.None;
            if (e.Button != MouseButtons.Left || !GetTargetBox().GetChecked() || !GetIsLocked())
            {
                return;
            }
            dragStartPoint = RightEdge.PointToScreen(e.Location);
            startLocation = GetTargetBox().GetLocation();
            startSize = GetTargetBox().GetSize();
            activeEdge = ResizeEdge.Right;
        }

        private void RightEdge_MouseMove(object sender, MouseEventArgs e)
        {
            if (activeEdge != ResizeEdge.Right)
            {
                return;
            }
            Point point = RightEdge.PointToScreen(e.Location);
            int offset = point.X - dragStartPoint.X;
            GetTargetBox().SetSize(new Size(startSize.Width + offset, GetTargetBox().GetSize().Height));
        }

        private void RightEdge_MouseUp(object sender, MouseEventArgs e)
        {
            activeEdge = ResizeEdge.None;
        }

        private void BottomEdge_MouseDown(object sender, MouseEventArgs e)
        {
            activeEdge = ResizeEdge.None;
            if (e.Button != MouseButtons.Left || !GetTargetBox().GetExpanded() || !GetIsLocked())
            {
                return;
            }
            dragStartPoint = BottomEdge.PointToScreen(e.Location);
            startLocation = GetTargetBox().GetLocation();
            startSize = GetTargetBox().GetSize();
            activeEdge = ResizeEdge.Bottom;
        }

        private void BottomEdge_MouseMove(object sender, MouseEventArgs e)
        {
            if (activeEdge != ResizeEdge.Bottom)
            {
                return;
            }
            Point point = BottomEdge.PointToScreen(e.Location);
            int offset = point.Y - dragStartPoint.Y;
            GetTargetBox().SetSize(new Size(GetTargetBox().GetSize().Width, startSize.Height + offset));
        }

        private void BottomEdge_MouseUp(object sender, MouseEventArgs e)
        {
            activeEdge = ResizeEdge.None;
        }

        private void Target_EnabledChanged(object sender, EventArgs e)
        {
            Cursor cursor = Cursors.Default;
            if (targetBox != null && targetBox.GetEnabled())
            {
                cursor = Cursors.SizeAll;
            }
            CaptionBar.Cursor = cursor;
        }

        private void Target_VisibleChanged(object sender, EventArgs e)
        {
            Cursor cursor = Cursors.Default;
            if (targetBox != null && targetBox.GetVisible() && GetIsLocked())
            {
                cursor = Cursors.SizeWE;
            }
            LeftEdge.Cursor = cursor;
        }

        private void Target_CheckedChanged(object sender, EventArgs e)
        {
            Cursor cursor = Cursors.Default;
            if (targetBox != null && targetBox.GetChecked() && GetIsLocked())
            {
                cursor = Cursors.SizeWE;
            }
            RightEdge.Cursor = cursor;
        }

        private void Target_ActiveChanged(object sender, EventArgs e)
        {
            Cursor cursor = Cursors.Default;
            if (targetBox != null && targetBox.GetActive() && GetIsLocked())
            {
                cursor = Cursors.SizeNS;
            }
            TopEdge.Cursor = cursor;
        }

        private void Target_ExpandedChanged(object sender, EventArgs e)
        {
            Cursor cursor = Cursors.Default;
            if (targetBox != null && targetBox.GetExpanded() && GetIsLocked())
            {
                cursor = Cursors.SizeNS;
            }
            BottomEdge.Cursor = cursor;
        }

        private ReadOnlyControlCollection ControlSet
        {
            get
            {
                if (controlSet == null)
                {
                    controlSet = new ReadOnlyControlCollection(this);
                }
                return controlSet;
            }
        }

        private CollectionHostPanel HostPanel
        {
            get { return (CollectionHostPanel)ControlSet.SourceControls(); }
        }

        private Control CaptionBar
        {
            get { return (Control)ControlSet.FirstControl(); }
        }

        private Control TopEdge
        {
            get { return (Control)ControlSet.SecondControl(); }
        }

        private Control LeftEdge
        {
            get { return (Control)ControlSet.ThirdControl(); }
        }

        private Control RightEdge
        {
            get { return (Control)ControlSet.FourthControl(); }
        }

        private Control BottomEdge
        {
            get { return (Control)ControlSet.FifthControl(); }
        }

        private void ArrangeEdges()
        {
            ObservedControlCollection hosted = (ObservedControlCollection)HostPanel.Controls;
            Margins margins = (Margins)ControlHost2.GetWindowMargins(hosted.GetFirstControl());

            TopEdge.Top = HostPanel.Top;
            TopEdge.Left = HostPanel.Left;
            TopEdge.Width = HostPanel.Width;
            TopEdge.Height = margins.Bottom;

            CaptionBar.Top = TopEdge.Bottom;
            CaptionBar.Left = TopEdge.Left;
            CaptionBar.Width = TopEdge.Width;
            CaptionBar.Height = margins.Top - margins.Bottom;

            BottomEdge.Top = HostPanel.Bottom - margins.Bottom;
            BottomEdge.Left = HostPanel.Left;
            BottomEdge.Width = HostPanel.Width;
            BottomEdge.Height = margins.Bottom;

            LeftEdge.Top = CaptionBar.Bottom;
            LeftEdge.Left = HostPanel.Left;
            LeftEdge.Width = margins.Left;
            LeftEdge.Height = BottomEdge.Top - CaptionBar.Bottom;

            RightEdge.Top = CaptionBar.Bottom;
            RightEdge.Left = HostPanel.Right - margins.Right;
            RightEdge.Width = margins.Right;
            RightEdge.Height = BottomEdge.Top - CaptionBar.Bottom;

            Form form = hosted.GetFirstControl() as Form;
            if (form != null)
            {
                tabHeader.SetIcon(form.Icon);
                tabHeader.SetCaption(form.Text);
                form.Bounds = HostPanel.ClientRectangle;
            }
            tabHeader.SetBounds(CaptionBar.ClientRectangle);
            CaptionBar.Invalidate();
        }

        private void UpdateHostBounds()
        {
            if (GetIsLocked())
            {
                HostPanel.Bounds = ClientRectangle;
                return;
            }
            Margins margins = (Margins)ControlHost2.GetWindowMargins(((ObservedControlCollection)HostPanel.Controls).GetFirstControl());
            HostPanel.Bounds = new Rectangle(-margins.Left, -margins.Bottom, ClientSize.Width + margins.Left + margins.Right, ClientSize.Height + 2 * margins.Bottom);
        }
    }
}

/*
 * Drives the live preview while a pane is dragged for docking. SetDockTarget records the owner and
 * allowed sides and draws the dock guide, ApplyLayout repositions the preview for the current
 * mouse position, and RaiseStateChanged ends the drag and reports the chosen side and mode. A
 * non-null _owner marks a drag in progress: SetDockTarget throws while it is set, ApplyLayout and
 * RaiseStateChanged do nothing without it, and RaiseStateChanged and ResetDockState clear it.
 * _dockHost holds the preview state between these calls and is disposed with the controller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Jalnelia.Internal.SharedHelpers;
using ZalveZa.Jalnelia.Public.Docking.Enums;
using App.DockGeometry;
using App.Docking.DockEvents;
using App.Docking2;
using ControlLayout;
using Docking2;
using Docking3;
using Layout;
using Rendering;

namespace App.Docking
{
    /// <summary>
    /// Handle the dragging of panes and windows
    /// </summary>
    internal class DockController : Disposable
    {
        #region Fields

        ControlHost2 _pane;
        DockingHost _dockHost;
        Control _owner;
        /// <summary>
        /// Allowed sides given to SetDockTarget; drives the guide and is the default target,
        /// widened to All while hovering a matching DockContainer.
        /// </summary>
        private zAllowedDock _allowedDock;

        #endregion

        #region Events

        public event EventHandler<DockControlEventArgs> StateChanged;

        #endregion
        #region CTOR/DTOR
        protected override void Dispose(bool disposing)
        {
            // When called without disposing, nothing is released here; references are dropped only
            // on explicit disposal.
            if (!disposing)
                return;

            _owner = null;
            if (_dockHost != null)
            {
                _dockHost.Dispose();
                _dockHost = null;
            }
        }
        #endregion
        #region Interface

        public void SetDockTarget(Control owner, zAllowedDock allowedDock)
        {
            // Only one drag at a time; RaiseStateChanged or ResetDockState must run before the
            // next SetDockTarget.
            if (_owner != null)
            {
                throw new InvalidOperationException("Err001");
            }
            _owner = owner;
            _allowedDock = allowedDock;
            UpdateDockGuide();
        }

        /// <summary>
        /// Update the drag feedback for the current mouse position.
        /// </summary>
        public void ApplyLayout()
        {
            if (_owner == null)
                return;

            var dockTo = _allowedDock;
            var location = Control.MousePosition;
            var targetControl = GetTargetControl(location);
            var targetRectangle = ControlHost2.FindContainingRectangle(location, targetControl, _pane);
            // An empty rectangle means the mouse is over no dock region, so any docked preview is
            // withdrawn.
            if (targetRectangle.IsEmpty)
            {
                _dockHost.Undock();
            }
            else
            {
                // Hovering a container whose allowed dock equals _allowedDock offers every side,
                // not just the restricted set.
                if (targetControl != null)
                    dockTo = zAllowedDock.All;
                _dockHost.DockTo(dockTo, targetRectangle);
            }

            var panel = (DockingPanel)_dockHost.ResolveDockPanel(dockTo, location);
            // Outer sides size the preview from the pane and owner alone and return early,
            // skipping the inner branch.
            if (panel.DockMode == zDockMode.Outer && panel.DockSide != DockStyle.None)
            {
                var outerRect = DockBoundsCalculator.GetDockBounds(panel.DockSide, _pane, _owner);
                _dockHost.ApplyBounds(outerRect);
                return;
            }
            if (panel.DockMode == zDockMode.Inner && panel.DockSide != DockStyle.None)
            {
                var clientBounds = ControlHost2.GetDockedClientBounds(_pane);
                var innerRect = DockLayoutCalculator.CalculateDockedBounds(panel.DockSide, _owner, targetControl, clientBounds);
                // An empty inner rectangle hides the preview rather than showing a zero-size area.
                if (!innerRect.IsEmpty)
                    _dockHost.ApplyBounds(innerRect);
                else
                    _dockHost.Hide2();
                return;
            }
            // Reached when DockSide is None, or the mode is neither Outer nor Inner, so no preview
            // is shown.
            _dockHost.Hide2();
        }

        public DockContainer FindDockTarget(Point location, Control owner)
        {
            return (DockContainer)_pane.FindDeepestControlAt(location, owner);
        }

        public void RaiseStateChanged()
        {
            if (_owner == null)
                return;

            var location = Control.MousePosition;
            var dockTo = _allowedDock;
            // Repeats the widening in ApplyLayout so the reported panel matches the one last
            // previewed at this position.
            if (GetTargetControl(location) != null)
                dockTo = zAllowedDock.All;

            var panel = (DockingPanel)_dockHost.ResolveDockPanel(dockTo, location);
            var target = _owner;
            // Cleanup and clearing _owner happen before the event, so a handler can call
            // SetDockTarget without hitting the InvalidOperationException.
            DragCleanup();
            _owner = null;

            var handler = StateChanged;
            if (handler == null)
                return;
            // A drop on no side raises no event, so subscribers see only real dock results.
            if (panel.DockSide != DockStyle.None)
                handler(this, new DockControlEventArgs(target, panel.DockSide, panel.DockMode));
        }

        public void ResetDockState()
        {
            DragCleanup();
            _owner = null;
        }
        #endregion
        #region Helper Routines

        void _pane_SizeChanged(object sender, EventArgs e)
        {
            if (_owner != null)
                UpdateDockGuide();
        }

        void _pane_Move(object sender, EventArgs e)
        {
            if (_owner != null)
                UpdateDockGuide();
        }

        void _pane_VisibleChanged(object sender, EventArgs e)
        {
            if (!_pane.Visible)
                _dockHost.Close();
        }

        private void ShowDockGuide()
        {
            var bounds = _pane.GetClientRectangleOnScreen();
            // With an empty on-screen rectangle the existing guide is left unchanged.
            if (bounds.IsEmpty)
                return;
            _dockHost.SetDockEdge(_allowedDock, bounds);
        }

        private void UpdateDockGuide()
        {
            ShowDockGuide();
        }

        private void DragCleanup()
        {
            _dockHost.Undock();
            _dockHost.ClearDockEdge();
            _dockHost.Hide2();
        }

        /// <summary>
        /// Find the control we are hovering over
        /// </summary>       
        DockContainer GetTargetControl(Point location)
        {
            // Walks up the parent chain from the deepest control, stopping at the first
            // DockContainer; reaching the owner first means no target.
            Control trialControl = FindDockTarget(location, _owner);
            while (trialControl != null)
            {
                if (trialControl == _owner)
                {
                    trialControl = null;
                    break;
                }

                if (trialControl is DockContainer)
                    break;

                trialControl = trialControl.Parent;
            }

            var ret = (DockContainer)trialControl;
            if (ret != null)
            {
                var item = ret.GetDocumentItem();
                // A container without a document item, or whose item allows different sides than
                // this drag, is rejected and null is returned.
                if (item == null || ((DisplayState)item).GetAllowedDock() != _allowedDock)
                    ret = null;
            }
            return ret;
        }
        #endregion
    }
}

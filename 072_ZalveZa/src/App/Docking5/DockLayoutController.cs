/*
 * Keeps dockable display states in place inside a ControlHost2. Each state is wrapped in a
 * DockContainer child of the host, which the code docks to a side or to fill. When one panel is
 * dropped on another, their containers are split or merged; a panel can also be floated back near
 * the cursor. ApplyDock sends work through CanDockDirectly and HaveSameAllowedDock to either
 * DockSingle or DockAgainst, and RemoveContainer collapses a parent when one of its two children
 * leaves. The controller keeps the host reference and five delegate fields, which subscribers
 * manage through lock-free Add/Remove pairs and which fire on wrapper notifications, applied docks
 * and merged forms. The static helpers cast their object arguments to concrete types, so a wrong
 * type throws InvalidCastException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using App.Controls;
using Bootstrap;
using ControlHost;
using ControlLayout;
using Rendering;
using ZalveZa.Jalnelia.Public.Docking.Enums;
using ZalveZa.Jalnelia.Public.Docking.Helpers;
using ZalveZa.Jalnelia.Public.TabbedDocument.Controls;
using ZalveZa.Jalnelia.Public.TabbedDocument.Renderers;
using ZalveZa.Jalnelia.Public.TabbedDocument.Renderers.Base;
using Utilities;
using DockContainer = App.Docking2.DockContainer;

namespace App.Docking5
{
	internal partial class DockLayoutController
	{
		/// <summary>
		/// Holds the ControlHost2 passed to the constructor; every helper that receives it casts it
		/// back to ControlHost2.
		/// </summary>
		private object host;

		/// <summary>
		/// Backing delegate for the AddControlAdded/RemoveControlAdded pair, raised from
		/// OnWrapperInitialized with the container that was placed or rebuilt.
		/// </summary>
		private EventHandler<ControlEventArgs> controlAdded;

		/// <summary>
		/// Raised from OnWrapperMoved, which is subscribed to a wrapper's Moved notification only
		/// for floating states.
		/// </summary>
		private EventHandler dockChanged;

		/// <summary>
		/// Raised from OnWrapperResized, subscribed to a wrapper's Resized notification only for
		/// floating states.
		/// </summary>
		private EventHandler dockStateChanged;

		/// <summary>
		/// Raised at the end of every ApplyDock call, whether or not either docking branch ran.
		/// </summary>
		private EventHandler dockModeChanged;

		/// <summary>
		/// Raised by DockAgainst after a Fill drop has merged the moved state's forms into the
		/// anchor.
		/// </summary>
		private EventHandler<ControlEventArgs> controlRemoved;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockLayoutController(ControlHost2 host)
		{
			// Bootstrapper initialization runs before the host is stored, so it cannot depend on
			// this instance's host.
			InitializeHost();
			RegisterInstance(this);
			this.host = host;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddControlAdded(EventHandler<ControlEventArgs> handler)
		{
			// Lock-free subscribe: take a snapshot, build the combined delegate, and install it
			// only if the field still holds the snapshot.
			EventHandler<ControlEventArgs> eventHandler = this.controlAdded;
			EventHandler<ControlEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ControlEventArgs> value = (EventHandler<ControlEventArgs>)Delegate.Combine(eventHandler2, handler);
				// CompareExchange returns the value it found; if another thread changed the field
				// meanwhile, that newer value differs from the snapshot and the loop retries with
				// it, so no concurrent subscription is lost.
				eventHandler = Interlocked.CompareExchange(ref this.controlAdded, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveControlAdded(EventHandler<ControlEventArgs> handler)
		{
			EventHandler<ControlEventArgs> eventHandler = this.controlAdded;
			EventHandler<ControlEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				// Same compare-and-swap retry as the add path; removing a handler that was never
				// added leaves the list unchanged.
				EventHandler<ControlEventArgs> value = (EventHandler<ControlEventArgs>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.controlAdded, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddDockChanged(EventHandler handler)
		{
			EventHandler eventHandler = this.dockChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				// CombineHandlers wraps Delegate.Combine, so a null field plus a handler yields
				// just that handler.
				EventHandler value = (EventHandler)CombineHandlers(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.dockChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveDockChanged(EventHandler handler)
		{
			EventHandler eventHandler = this.dockChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				// RemoveHandler wraps Delegate.Remove; removing the last handler leaves the field
				// null, which the raise methods check for.
				EventHandler value = (EventHandler)RemoveHandler(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.dockChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddDockStateChanged(EventHandler handler)
		{
			EventHandler eventHandler = this.dockStateChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)CombineHandlers(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.dockStateChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveDockStateChanged(EventHandler handler)
		{
			EventHandler eventHandler = this.dockStateChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)RemoveHandler(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.dockStateChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddDockModeChanged(EventHandler handler)
		{
			EventHandler eventHandler = this.dockModeChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)CombineHandlers(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.dockModeChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveDockModeChanged(EventHandler handler)
		{
			EventHandler eventHandler = this.dockModeChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)RemoveHandler(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.dockModeChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddControlRemoved(EventHandler<ControlEventArgs> handler)
		{
			EventHandler<ControlEventArgs> eventHandler = this.controlRemoved;
			EventHandler<ControlEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ControlEventArgs> value = (EventHandler<ControlEventArgs>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.controlRemoved, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveControlRemoved(EventHandler<ControlEventArgs> handler)
		{
			EventHandler<ControlEventArgs> eventHandler = this.controlRemoved;
			EventHandler<ControlEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ControlEventArgs> value = (EventHandler<ControlEventArgs>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref this.controlRemoved, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockContainer ResolveDockTarget(DisplayState state, Rectangle bounds)
		{
			// The new container is added to the host and given its bounds before the state is
			// attached, so the docking below works on a control that already has a parent and a
			// size.
			DockContainer container = new DockContainer();
			AddChildControl(host, container);
			SetControlBounds(container, bounds);
			AttachDockPanel(container, state);
			// The allowed-dock tests run in a fixed order (None, Left, Right, Top, Bottom, Fill)
			// and the first one AllowedDockEquals accepts wins, so that order sets the priority
			// when several flags are present.
			if (AllowedDockEquals(GetAllowedDock(state), zAllowedDock.None))
			{
				// The None case only marks the state as floating, leaving the container at the
				// given bounds.
				SetDockState(state, DockStyle.None, DockStyle.None, zDockMode.None);
			}
			else if (AllowedDockEquals(GetAllowedDock(state), zAllowedDock.Left))
			{
				// Passing a null source makes CanDockDirectly depend only on the container having
				// a document item, which was just attached, so this goes through DockSingle.
				ApplyDock(container, null, DockStyle.Left, zDockMode.Outer);
			}
			else if (AllowedDockEquals(GetAllowedDock(state), zAllowedDock.Right))
			{
				ApplyDock(container, null, DockStyle.Right, zDockMode.Outer);
			}
			else if (AllowedDockEquals(GetAllowedDock(state), zAllowedDock.Top))
			{
				ApplyDock(container, null, DockStyle.Top, zDockMode.Outer);
			}
			else if (AllowedDockEquals(GetAllowedDock(state), zAllowedDock.Bottom))
			{
				ApplyDock(container, null, DockStyle.Bottom, zDockMode.Outer);
			}
			else if (AllowedDockEquals(GetAllowedDock(state), zAllowedDock.Fill))
			{
				// Fill is the one case docked in Inner mode; the four edges use Outer.
				ApplyDock(container, null, DockStyle.Fill, zDockMode.Inner);
			}
			else
			{
				// The container is taken off the host again before throwing, so an unsupported
				// allowed-dock value leaves no stray child behind.
				RemoveChildControl(host, container);
				throw new NotSupportedException("Err");
			}
			return container;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyDock(DockContainer target, DockContainer source, DockStyle dock, zDockMode mode)
		{
			// A direct dock needs a target with a document item and, if a source is given, a
			// source whose item is floating; otherwise a drop onto another container needs both
			// items to share the same allowed-dock value. If neither test passes, nothing is
			// docked.
			if (CanDockDirectly(target, source))
			{
				DockSingle(target, dock, mode);
			}
			else if (HaveSameAllowedDock(target, source))
			{
				DockAgainst(target, source, dock);
			}
			RaiseDockModeChanged();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DockAtCursor(DisplayState state)
		{
			// The cursor is converted to host client coordinates so it can be compared with the
			// container's bounds taken relative to the host.
			Point point = ToHostPoint(host, GetMousePosition());
			DockContainer container = (DockContainer)GetParentControl(state);
			Rectangle rectangle = GetHostBounds(host, container);
			// Example: cursor at X=500 outside the current bounds with a floating width of 200
			// gives X=400, centring the panel horizontally on the cursor; Y is left as it was.
			FitToCursor(point, GetDockSize(state), ref rectangle);
			ApplyDockRegion(state, rectangle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyDockRegion(DisplayState state, Rectangle bounds)
		{
			DockContainer container = (DockContainer)GetParentControl(state);
			// The state is detached from its container before RemoveContainer, which releases
			// again, hoists any neighbour into the parent and disposes the old container;
			// ResolveDockTarget then builds a fresh container at the new bounds.
			ReleaseDockPanel(container);
			RemoveContainer(container);
			ResolveDockTarget(state, bounds);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDockState(DisplayState state, DockStyle referenceDock, DockStyle dock, zDockMode mode)
		{
			// The tab-button renderer is refreshed for the state's current dock even when nothing
			// else changes.
			ResetRenderer(state);
			// When the dock style is already the requested one, only the stored reference dock,
			// dock and mode are updated and the wrapper is kept.
			if (GetDockStyle(state) == dock)
			{
				SetDockInfo(state, referenceDock, dock, mode);
				return;
			}
			SetDockInfo(state, referenceDock, dock, mode);
			// These three calls take the OnWrapperInitialized, OnWrapperMoved and OnWrapperResized
			// handlers off the old wrapper's Initialized, Moved and Resized notifications before
			// it is disposed, so a disposed wrapper cannot call back.
			AttachClosing(GetDockContainer(state), new EventHandler(OnWrapperInitialized));
			AttachDisposed(GetDockContainer(state), new EventHandler(OnWrapperMoved));
			AttachSelectedChanged(GetDockContainer(state), new EventHandler(OnWrapperResized));
			DisposeHandle(GetDockContainer(state));
			if (dock == DockStyle.None)
			{
				// A floating state gets a wrapper around its parent control and is the only case
				// that subscribes to Moved and Resized, which forward to dockChanged and
				// dockStateChanged.
				SetDockContainer(state, new ControlWrapper((Control)GetParentControl(state)));
				DetachClosing(GetDockContainer(state), new EventHandler(OnWrapperMoved));
				DetachSelectedChanged(GetDockContainer(state), new EventHandler(OnWrapperResized));
			}
			else if (dock == (DockStyle)int.MaxValue)
			{
				// For the int.MaxValue dock value the state is left with no wrapper and the method
				// returns before any handler is attached.
				SetDockContainer(state, null);
				return;
			}
			else
			{
				// A docked state gets a wrapper around the state itself, with no Moved or Resized
				// subscriptions.
				SetDockContainer(state, new ControlWrapper(state));
			}
			// Both the floating and the docked branch end here, subscribing OnWrapperInitialized
			// to the new wrapper's Initialized notification.
			DetachDisposed(GetDockContainer(state), new EventHandler(OnWrapperInitialized));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnWrapperInitialized(object sender, EventArgs e)
		{
			// The sender is either a DockContainer, which is only repositioned in the host by
			// layer, or a DisplayState, which is re-docked at the cursor; after DockAtCursor its
			// parent is the newly built container.
			DockContainer container = sender as DockContainer;
			if (container != null)
			{
				RemoveHostChildControl(host, container);
			}
			else
			{
				DisplayState state = sender as DisplayState;
				DockAtCursor(state);
				container = GetParentControl(state) as DockContainer;
			}
			// The delegate is copied to a local so a concurrent unsubscribe between the null check
			// and the call cannot leave a null delegate to invoke.
			EventHandler<ControlEventArgs> handler = controlAdded;
			if (handler != null)
			{
				handler(this, new ControlEventArgs(container));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnWrapperMoved(object sender, EventArgs e)
		{
			EventHandler handler = dockChanged;
			if (handler != null)
			{
				// The wrapper's own event arguments are forwarded, but the controller is given as
				// the sender.
				InvokeHandler(handler, this, e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnWrapperResized(object sender, EventArgs e)
		{
			EventHandler handler = dockStateChanged;
			if (handler != null)
			{
				InvokeHandler(handler, this, e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RaiseDockModeChanged()
		{
			EventHandler handler = dockModeChanged;
			if (handler != null)
			{
				InvokeHandler(handler, this, EventArgs.Empty);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RaiseControlRemoved(DisplayState state)
		{
			EventHandler<ControlEventArgs> handler = controlRemoved;
			if (handler != null)
			{
				// The argument's control is the DisplayState whose forms were just merged into
				// another state.
				handler(this, new ControlEventArgs(state));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveContainer(DockContainer container)
		{
			// The document must be cleared before the container is disposed; ApplyDockRegion has
			// usually cleared it already, and clearing twice is part of that path.
			ReleaseDockPanel(container);
			DockContainer parent = GetParentControl(container) as DockContainer;
			if (parent != null)
			{
				// The parent holds this container and one sibling; the sibling's content is
				// hoisted into the parent so the parent collapses back to a single pane.
				object neighbor = FindDockNeighbor(parent, container);
				// Both the item and the current document are read before ReleaseDockPanel clears
				// the sibling, because afterwards they would be gone.
				DisplayState item = (DisplayState)GetDockOwner(neighbor);
				DisplayState current = (DisplayState)GetDockSibling(neighbor);
				ReleaseDockPanel(neighbor);
				if (item != null)
				{
					AttachDockPanel(parent, item);
				}
				else
				{
					// With no document item, the sibling's current document moves into the parent,
					// its owning IconTextControl is pointed at the parent, and the docked items of
					// that control are collected.
					AddDockChild(parent, current);
					IconTextControl owner = (IconTextControl)GetParentControl(current);
					SetDockItem(owner, parent);
					CloseDockGroup(owner);
				}
				// When the collapsed parent sits directly in the host window and is not docked,
				// the hoisted item is marked floating so its stored dock matches its placement.
				// Reading Handle creates the parent's window handle if it does not exist yet.
				if (item != null && HandlesEqual(GetHandle(GetParentControl(parent)), GetHostHandle(host)) && GetControlDock(parent) == DockStyle.None)
				{
					SetDockState(item, DockStyle.None, DockStyle.None, zDockMode.None);
				}
				// Setting Parent to null removes the sibling and its splitter from their parents'
				// Controls collections before disposal, so the host does not keep disposed
				// children.
				SetParentControl(neighbor, null);
				SetParentControl(GetDockPanel(neighbor), null);
				DisposeComponent(neighbor);
			}
			SetParentControl(container, null);
			SetParentControl(GetDockPanel(container), null);
			DisposeComponent(container);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CanDockDirectly(DockContainer target, DockContainer source)
		{
			// Example: target with an item and source null gives true; a source whose item is
			// docked Left gives false, leaving the drop to HaveSameAllowedDock.
			if (target == null)
			{
				return false;
			}
			if (source != null)
			{
				if (GetDockOwner(source) == null)
				{
					return false;
				}
				if (GetDockStyle(GetDockOwner(source)) != DockStyle.None)
				{
					return false;
				}
			}
			return GetDockOwner(target) != null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool HaveSameAllowedDock(DockContainer target, DockContainer source)
		{
			if (target == null || source == null)
			{
				return false;
			}
			if (GetDockOwner(source) == null || GetDockOwner(target) == null)
			{
				return false;
			}
			// Compares the raw allowed-dock values, so two panels may be joined only when their
			// allowed-dock settings are equal.
			return GetAllowedDock(GetDockOwner(target)) == GetAllowedDock(GetDockOwner(source));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DockSingle(DockContainer container, DockStyle dock, zDockMode mode)
		{
			// The splitter is hidden while the container is re-docked so it is not shown in an
			// intermediate position.
			UpdateDockLayout(GetDockOwner(container));
			SetVisible(GetDockPanel(container), false);
			// A splitter is only put into the host for edge docks; a filled container has no
			// visible splitter.
			if (!HostContains(host, GetDockPanel(container)) && dock != DockStyle.Fill)
			{
				InsertHostChild(host, GetDockPanel(container));
			}
			// Inner mode reorders the container and its splitter by layer, Outer mode by insertion
			// order, and Fill reorders neither; the same reordering runs again after Dock is set
			// below.
			if (mode == zDockMode.Inner)
			{
				if (dock != DockStyle.Fill)
				{
					RemoveHostChildControl(host, container);
					RemoveHostChildControl(host, GetDockPanel(container));
				}
			}
			else if (dock != DockStyle.Fill)
			{
				RemoveHostChild(host, GetDockPanel(container));
				RemoveHostChild(host, container);
			}
			SetDock(container, dock);
			if (dock == DockStyle.Fill)
			{
				// A filled container shows its tabs with the top-tab renderer and keeps its
				// splitter hidden; edge docks dock the splitter to the same side and show it.
				SetButtonsRenderer(GetDockOwner(container), new TopTabButtonRenderer());
			}
			else
			{
				SetDock(GetDockPanel(container), dock);
				SetVisible(GetDockPanel(container), true);
			}
			if (mode == zDockMode.Inner)
			{
				if (dock != DockStyle.Fill)
				{
					RemoveHostChildControl(host, container);
					RemoveHostChildControl(host, GetDockPanel(container));
				}
			}
			else if (dock != DockStyle.Fill)
			{
				RemoveHostChild(host, GetDockPanel(container));
				RemoveHostChild(host, container);
			}
			// The reference dock is set to the same side as the dock itself, because a single
			// container has no neighbour to measure against.
			SetDockState((DisplayState)GetDockOwner(container), dock, dock, mode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DockAgainst(DockContainer target, DockContainer source, DockStyle dock)
		{
			// The moved state comes from the dragged target container and the anchor from the
			// container it was dropped on.
			DisplayState moved = (DisplayState)GetDockOwner(target);
			DisplayState anchor = (DisplayState)GetDockOwner(source);
			UpdateDockLayout(moved);
			SetVisible(GetDockPanel(target), false);
			ReleaseDockPanel(target);
			// For an edge drop the source is split, so its document is cleared too; for Fill the
			// source keeps its document and receives the moved forms.
			if (dock != DockStyle.Fill)
			{
				ReleaseDockPanel(source);
			}
			// The target container is removed before the switch, so its parent has already
			// collapsed when the source is split or its forms receive the merge.
			RemoveContainer(target);
			DockStyle anchorDock = DockStyle.None;
			switch (dock)
			{
			// Each edge drop puts the moved state on the requested side and the anchor on the
			// opposite side. Top and Bottom go through JoinDockPanelsAt and Left and Right through
			// SplitDockPanelAt, with argument order deciding which state comes first.
			case DockStyle.Top:
				JoinDockPanelsAt(moved, anchor, source);
				anchorDock = DockStyle.Bottom;
				break;
			case DockStyle.Bottom:
				JoinDockPanelsAt(anchor, moved, source);
				anchorDock = DockStyle.Top;
				break;
			case DockStyle.Left:
				SplitDockPanelAt(moved, anchor, source);
				anchorDock = DockStyle.Right;
				break;
			case DockStyle.Right:
				SplitDockPanelAt(anchor, moved, source);
				anchorDock = DockStyle.Left;
				break;
			case DockStyle.Fill:
				// For Fill the anchor keeps its own dock. The moved state's forms become
				// Fill/Inner entries of the anchor, and controlRemoved tells listeners the moved
				// state is gone.
				anchorDock = GetDockStyle(anchor);
				ActivateDockedFormsAt(moved, anchor);
				RaiseControlRemoved(moved);
				break;
			default:
				throw new InvalidOperationException();
			}
			// A floating anchor keeps the computed opposite side only as the reference for the
			// moved state. A docked anchor is re-docked to that side if its reference dock
			// differs, and its resulting dock is read back for the moved state.
			if (GetDockStyle(anchor) != DockStyle.None)
			{
				if (anchorDock != GetDockStyleOf(anchor))
				{
					SetDockState(anchor, GetDockStyle(anchor), anchorDock, GetDockModeOf(anchor));
				}
				anchorDock = GetDockStyle(anchor);
			}
			ResetRenderer(anchor);
			if (dock != DockStyle.Fill)
			{
				// Example: drop Left onto a floating anchor; the anchor side stays Right, so the
				// moved state is set with reference Right, dock Left and the anchor's mode.
				SetDockState(moved, anchorDock, dock, GetDockModeOf(anchor));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SplitDockPanel(object first, object second, object container)
		{
			// Two new containers are inserted into the existing one with DockBetween; second is
			// attached before first. Each state then lives in its own child of the original
			// container.
			DockContainer secondContainer = new DockContainer();
			DockContainer firstContainer = new DockContainer();
			InsertDockPanelBefore(container, firstContainer, secondContainer);
			AttachDockPanel(secondContainer, second);
			AttachDockPanel(firstContainer, first);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void JoinDockPanels(object first, object second, object container)
		{
			DockContainer secondContainer = new DockContainer();
			DockContainer firstContainer = new DockContainer();
			// Same shape as SplitDockPanel, but the new pair is placed with DockAlongside.
			InsertDockPanelAfter(container, firstContainer, secondContainer);
			AttachDockPanel(secondContainer, second);
			AttachDockPanel(firstContainer, first);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ActivateDockedForms(object source, object target)
		{
			// The source's selected form is recorded first, so the same form can be selected again
			// once it sits among the target's forms.
			Form selected = (Form)GetFormAt(source, GetSelectedIndex(source));
			// The form infos come from the source state, which is handed the target; each one
			// becomes Fill/Inner. An empty array changes nothing.
			DockableFormInfo[] infos = (DockableFormInfo[])GetFormInfos(source, target);
			for (int i = 0; i < infos.Length; i++)
			{
				DockableFormInfo info = infos[i];
				SetFormDock(info, DockStyle.Fill);
				SetFormDockMode(info, zDockMode.Inner);
			}
			// The first target form that is the same object as the recorded one is selected; if
			// none matches, the target's selection is left unchanged.
			for (int i = 0; i < GetFormCount(target); i++)
			{
				if (GetFormAt(target, i) == (object)selected)
				{
					SetSelectedIndex(target, i);
					return;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FitToCursor(Point cursor, Size size, ref Rectangle bounds)
		{
			bounds.Size = size;
			// The rectangle keeps its position when the cursor already falls inside it after
			// resizing; only then is X moved.
			if (!bounds.Contains(cursor))
			{
				bounds.X = cursor.X - bounds.Width / 2;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void UpdateRenderer(object state)
		{
			// Filled states use top tabs and all others use bottom tabs. The renderer is replaced
			// only when its exact type differs, so an existing matching instance is kept, while a
			// subclass would be replaced.
			if (GetDockStyle(state) == DockStyle.Fill)
			{
				if (TypesDiffer(GetButtonsRenderer(state).GetType(), typeof(TopTabButtonRenderer)))
				{
					SetButtonsRenderer(state, new TopTabButtonRenderer());
				}
			}
			else if (TypesDiffer(GetButtonsRenderer(state).GetType(), typeof(BottomTabButtonRenderer)))
			{
				SetButtonsRenderer(state, new BottomTabButtonRenderer());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeHost()
		{
			Bootstrapper.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombineHandlers(object first, object second)
		{
			// Delegate.Combine treats a null first argument as an empty list, which lets the add
			// loops start from an unset field.
			return Delegate.Combine((Delegate)first, (Delegate)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveHandler(object source, object value)
		{
			return Delegate.Remove((Delegate)source, (Delegate)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddChildControl(object hostControl, object control)
		{
			((ControlHost2)hostControl).AppendControl((Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlBounds(object control, Rectangle bounds)
		{
			((Control)control).Bounds = bounds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachDockPanel(object container, object state)
		{
			((DockContainer)container).AttachDocument((DisplayState)state);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static zAllowedDock GetAllowedDock(object state)
		{
			return ((DisplayState)state).GetAllowedDock();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AllowedDockEquals(object value, object flags)
		{
			// The flag test is left entirely to FlagHelpers.HasFlags; ResolveDockTarget's branch
			// order depends on its result.
			return FlagHelpers.HasFlags(value, flags);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveChildControl(object hostControl, object control)
		{
			((ControlHost2)hostControl).RemoveControl((Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetMousePosition()
		{
			return Control.MousePosition;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point ToHostPoint(object hostControl, Point point)
		{
			return ((ControlHost2)hostControl).ToClientPoint(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetParentControl(object control)
		{
			return ((Control)control).Parent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetHostBounds(object hostControl, object control)
		{
			return ((ControlHost2)hostControl).GetControlOffsetInHost((Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetDockSize(object state)
		{
			return ((DisplayState)state).GetFloatingSize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReleaseDockPanel(object container)
		{
			((DockContainer)container).ClearDocument();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResetRenderer(object state)
		{
			UpdateRenderer(state);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DockStyle GetDockStyle(object state)
		{
			return ((DisplayState)state).GetDock();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDockInfo(object state, DockStyle referenceDock, DockStyle dock, zDockMode mode)
		{
			((DisplayState)state).UpdateDock(referenceDock, dock, mode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDockContainer(object state)
		{
			// Returns the state's ControlWrapper; SetDockState needs it to be non-null whenever
			// the dock style changes.
			return ((DisplayState)state).GetWrapper();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachClosing(object wrapper, object handler)
		{
			((ControlWrapper)wrapper).RemoveInitialized((EventHandler)handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachDisposed(object wrapper, object handler)
		{
			((ControlWrapper)wrapper).RemoveMoved((EventHandler)handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachSelectedChanged(object wrapper, object handler)
		{
			((ControlWrapper)wrapper).RemoveResized((EventHandler)handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeHandle(object target)
		{
			((ZalveZa.Jalnelia.Internal.SharedHelpers.Disposable)target).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDockContainer(object state, object wrapper)
		{
			((DisplayState)state).SetWrapper((ControlWrapper)wrapper);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachClosing(object wrapper, object handler)
		{
			((ControlWrapper)wrapper).AddMoved((EventHandler)handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachSelectedChanged(object wrapper, object handler)
		{
			((ControlWrapper)wrapper).AddResized((EventHandler)handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachDisposed(object wrapper, object handler)
		{
			((ControlWrapper)wrapper).AddInitialized((EventHandler)handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveHostChildControl(object hostControl, object control)
		{
			((ControlHost2)hostControl).PlaceControlByLayer((Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeHandler(object handler, object sender, object args)
		{
			((EventHandler)handler).Invoke(sender, (EventArgs)args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindDockNeighbor(object container, object child)
		{
			return ((DockContainer)container).FindNeighbor((DockContainer)child);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDockOwner(object container)
		{
			// Returns the container's document item; a null result means the container holds no
			// state, which the CanDockDirectly and HaveSameAllowedDock tests check.
			return ((DockContainer)container).GetDocumentItem();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDockSibling(object container)
		{
			return ((DockContainer)container).GetCurrentDocument();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDockChild(object container, object state)
		{
			((DockContainer)container).SetDocument((DisplayState)state);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDockItem(object control, object container)
		{
			((IconTextControl)control).SetDockContainer((DockContainer)container);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseDockGroup(object control)
		{
			// Delegates to CollectDockedItems on the App.Docking3 DockContainer type, not the
			// App.Docking2 DockContainer aliased here.
			App.Docking3.DockContainer.CollectDockedItems(control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetHandle(object control)
		{
			return ((Control)control).Handle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetHostHandle(object hostControl)
		{
			return ((ControlHost2)hostControl).GetWindowHandle();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HandlesEqual(IntPtr first, IntPtr second)
		{
			return first == second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DockStyle GetControlDock(object control)
		{
			return ((Control)control).Dock;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetParentControl(object control, object parent)
		{
			((Control)control).Parent = (Control)parent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDockPanel(object container)
		{
			// Returns the container's splitter control, which is docked, shown, hidden and removed
			// alongside the container itself.
			return ((DockContainer)container).GetSplitter();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeComponent(object component)
		{
			((Component)component).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void UpdateDockLayout(object state)
		{
			((DisplayState)state).UpdateLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetVisible(object control, bool visible)
		{
			((Control)control).Visible = visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HostContains(object hostControl, object control)
		{
			return ((ControlHost2)hostControl).ContainsControl((Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InsertHostChild(object hostControl, object control)
		{
			((ControlHost2)hostControl).InsertControl((Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveHostChild(object hostControl, object control)
		{
			((ControlHost2)hostControl).PlaceControlByOrder((Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDock(object control, DockStyle dock)
		{
			((Control)control).Dock = dock;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetButtonsRenderer(object panel, object renderer)
		{
			((ButtonsPanel)panel).ButtonsRenderer = (TabButtonRenderer)renderer;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SplitDockPanelAt(object first, object second, object container)
		{
			SplitDockPanel(first, second, container);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void JoinDockPanelsAt(object first, object second, object container)
		{
			JoinDockPanels(first, second, container);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ActivateDockedFormsAt(object source, object target)
		{
			ActivateDockedForms(source, target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DockStyle GetDockStyleOf(object state)
		{
			return ((DisplayState)state).GetReferenceDock();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static zDockMode GetDockModeOf(object state)
		{
			return ((DisplayState)state).GetDockMode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InsertDockPanelBefore(object container, object first, object second)
		{
			((DockContainer)container).DockBetween((DockContainer)first, (DockContainer)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InsertDockPanelAfter(object container, object first, object second)
		{
			((DockContainer)container).DockAlongside((DockContainer)first, (DockContainer)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedIndex(object panel)
		{
			return ((ButtonsPanel)panel).SelectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFormAt(object state, int index)
		{
			return ((DisplayState)state).GetForm(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFormInfos(object state, object target)
		{
			return ((DisplayState)state).GetFormInfos((DisplayState)target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormDock(object info, DockStyle value)
		{
			((DockableFormInfo)info).Dock = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormDockMode(object info, zDockMode value)
		{
			((DockableFormInfo)info).DockMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedIndex(object panel, int value)
		{
			((ButtonsPanel)panel).SelectedIndex = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetFormCount(object state)
		{
			return ((DisplayState)state).GetFormCount();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetButtonsRenderer(object panel)
		{
			return ((ButtonsPanel)panel).ButtonsRenderer;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TypesDiffer(Type first, Type second)
		{
			// Compares exact runtime types, so a subclass does not count as a match.
			return first != second;
		}
	}
}

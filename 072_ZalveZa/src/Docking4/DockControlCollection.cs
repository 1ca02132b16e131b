/*
 * Holds the children of a docking host in one of three arrangements: a single item docked to fill,
 * a left and fill pair, or a top and bottom pair split by one shared splitter. The public
 * collection edits all throw, so children change only through AddDockItem, LayoutHorizontal,
 * LayoutVertical and RemoveAllControls, which call the base collection directly. Each arrangement
 * first clears the children and the tracked slots through ResetDockItems, then records the new
 * controls. In the pair layouts, the tracked controls' VisibleChanged events re-run the layout
 * update, so a hidden pane gives its space to the other.
 */
using Rendering;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Docking4
{
	internal partial class DockControlCollection : Control.ControlCollection
	{
		/// <summary>
		/// Adds the handler with a compare-and-swap loop: if another thread changed the delegate
		/// between the read and the exchange, the loop retries with the newer value, so no
		/// subscription is lost.
		/// </summary>
		public void AddDockItemChanged(EventHandler<ControlEventArgs> handler)
		{
			EventHandler<ControlEventArgs> current = this.DockItemChanged;
			EventHandler<ControlEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<ControlEventArgs> combined = (EventHandler<ControlEventArgs>)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange<EventHandler<ControlEventArgs>>(ref this.DockItemChanged, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveDockItemChanged(EventHandler<ControlEventArgs> handler)
		{
			EventHandler<ControlEventArgs> current = this.DockItemChanged;
			EventHandler<ControlEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<ControlEventArgs> removed = (EventHandler<ControlEventArgs>)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange<EventHandler<ControlEventArgs>>(ref this.DockItemChanged, removed, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Blocks outside edits so the tracked slots cannot drift from the real children.
		/// </summary>
		public override void Add(Control control)
		{
			throw new NotSupportedException();
		}

		public override void AddRange(Control[] controls)
		{
			throw new NotSupportedException();
		}

		public override void Clear()
		{
			throw new NotSupportedException();
		}

		public override void Remove(Control control)
		{
			throw new NotSupportedException();
		}

		public override void RemoveByKey(string key)
		{
			throw new NotSupportedException();
		}

		public override void SetChildIndex(Control control, int index)
		{
			throw new NotSupportedException();
		}

		public DisplayState CurrentDockItem()
		{
			return this.currentDockItem;
		}

		/// <summary>
		/// Raises DockItemChanged only on a real change, and the event arguments carry the item
		/// being replaced, which may be null.
		/// </summary>
		private void SetCurrentDockItem(DisplayState value)
		{
			if (this.currentDockItem == value)
			{
				return;
			}
			ControlEventArgs e = new ControlEventArgs(this.currentDockItem);
			this.currentDockItem = value;
			if (this.DockItemChanged != null)
			{
				this.DockItemChanged(this, e);
			}
		}

		public Control LeftControl()
		{
			return this.leftControl;
		}

		/// <summary>
		/// Moves the VisibleChanged subscription from the old control to the new one, so a replaced
		/// pane no longer drives the layout.
		/// </summary>
		private void SetLeftControl(Control value)
		{
			if (this.leftControl == value)
			{
				return;
			}
			if (this.leftControl != null)
			{
				this.leftControl.VisibleChanged -= new EventHandler(this.OnLeftControlVisibleChanged);
			}
			this.leftControl = value;
			if (this.leftControl != null)
			{
				this.leftControl.VisibleChanged += new EventHandler(this.OnLeftControlVisibleChanged);
			}
		}

		public Control FillControl()
		{
			return this.fillControl;
		}

		private void SetFillControl(Control value)
		{
			if (this.fillControl == value)
			{
				return;
			}
			if (this.fillControl != null)
			{
				this.fillControl.VisibleChanged -= new EventHandler(this.OnFillControlVisibleChanged);
			}
			this.fillControl = value;
			if (this.fillControl != null)
			{
				this.fillControl.VisibleChanged += new EventHandler(this.OnFillControlVisibleChanged);
			}
		}

		public Control TopControl()
		{
			return this.topControl;
		}

		private void SetTopControl(Control value)
		{
			if (this.topControl == value)
			{
				return;
			}
			if (this.topControl != null)
			{
				this.topControl.VisibleChanged -= new EventHandler(this.OnTopControlVisibleChanged);
			}
			this.topControl = value;
			if (this.topControl != null)
			{
				this.topControl.VisibleChanged += new EventHandler(this.OnTopControlVisibleChanged);
			}
		}

		public Control BottomControl()
		{
			return this.bottomControl;
		}

		private void SetBottomControl(Control value)
		{
			if (this.bottomControl == value)
			{
				return;
			}
			if (this.bottomControl != null)
			{
				this.bottomControl.VisibleChanged -= new EventHandler(this.OnBottomControlVisibleChanged);
			}
			this.bottomControl = value;
			if (this.bottomControl != null)
			{
				this.bottomControl.VisibleChanged += new EventHandler(this.OnBottomControlVisibleChanged);
			}
		}

		/// <summary>
		/// Created lazily on first use, then reused by both horizontal and vertical layouts.
		/// </summary>
		public Splitter Splitter()
		{
			if (this.splitter == null)
			{
				this.splitter = new Splitter();
				this.splitter.BackColor = SystemColors.Control;
			}
			return this.splitter;
		}

		public void RemoveAllControls()
		{
			// Walks backwards so each removal does not shift the indices still to be visited.
			for (int i = this.Count - 1; i >= 0; i--)
			{
				base.Remove(this[i]);
			}
			this.ResetDockItems();
		}

		/// <summary>
		/// Setting Parent to null detaches the item from any former parent first. ResetDockItems
		/// already clears the current item, so the final SetCurrentDockItem raises the event with
		/// null as its argument.
		/// </summary>
		public void AddDockItem(DisplayState item)
		{
			item.Parent = null;
			item.Dock = DockStyle.Fill;
			this.ResetDockItems();
			this.RemoveAllControls();
			base.Add(item);
			this.SetCurrentDockItem(item);
		}

		/// <summary>
		/// Both controls are detached first, because RemoveAllControls only clears this collection.
		/// </summary>
		public void LayoutHorizontal(Control left, Control fill)
		{
			left.Parent = null;
			fill.Parent = null;
			left.Dock = DockStyle.Left;
			fill.Dock = DockStyle.Fill;
			this.RemoveAllControls();
			this.Splitter().Dock = DockStyle.Left;
			base.Add(this.Splitter());
			// Halves the owner width less the splitter width; for an 800-pixel owner and a 3-pixel
			// splitter, each pane is set to 397 pixels.
			left.Width = this.Owner.Width / 2 - this.Splitter().Width;
			fill.Width = this.Owner.Width / 2 - this.Splitter().Width;
			// After the adds, the child order is fill at 0, splitter at 1 and left at 2. WinForms
			// docks from the highest index down, so left takes the left edge, the splitter sits
			// beside it, and fill takes the rest.
			base.Add(fill);
			base.SetChildIndex(fill, 0);
			base.Add(left);
			// Clears the slots before assigning new ones, so handlers on the previous controls are
			// unhooked.
			this.ResetDockItems();
			this.SetLeftControl(left);
			this.SetFillControl(fill);
			this.UpdateHorizontalLayout();
		}

		/// <summary>
		/// Mirrors LayoutHorizontal on the vertical axis, using heights and Top docking.
		/// </summary>
		public void LayoutVertical(Control top, Control bottom)
		{
			top.Parent = null;
			bottom.Parent = null;
			top.Dock = DockStyle.Top;
			bottom.Dock = DockStyle.Fill;
			this.RemoveAllControls();
			this.Splitter().Dock = DockStyle.Top;
			base.Add(this.Splitter());
			top.Height = this.Owner.Height / 2 - this.Splitter().Height;
			bottom.Height = this.Owner.Height / 2 - this.Splitter().Height;
			base.Add(bottom);
			base.SetChildIndex(bottom, 0);
			base.Add(top);
			this.ResetDockItems();
			this.SetTopControl(top);
			this.SetBottomControl(bottom);
			this.UpdateVerticalLayout();
		}

		private void OnLeftControlVisibleChanged(object sender, EventArgs e)
		{
			this.UpdateHorizontalLayout();
		}

		private void OnFillControlVisibleChanged(object sender, EventArgs e)
		{
			this.UpdateHorizontalLayout();
		}

		private void OnTopControlVisibleChanged(object sender, EventArgs e)
		{
			this.UpdateVerticalLayout();
		}

		private void OnBottomControlVisibleChanged(object sender, EventArgs e)
		{
			this.UpdateVerticalLayout();
		}

		private void ResetDockItems()
		{
			this.SetCurrentDockItem(null);
			this.SetLeftControl(null);
			this.SetFillControl(null);
			this.SetTopControl(null);
			this.SetBottomControl(null);
		}

		/// <summary>
		/// Only the tracked pair is consulted; both must already be set, which holds because the
		/// VisibleChanged handlers exist only while a control sits in its slot.
		/// </summary>
		private void UpdateHorizontalLayout()
		{
			if (this.LeftControl().Visible && this.FillControl().Visible)
			{
				this.LeftControl().Dock = DockStyle.Left;
				this.Splitter().Visible = true;
				this.FillControl().Dock = DockStyle.Fill;
			}
			else if (this.LeftControl().Visible)
			{
				this.LeftControl().Dock = DockStyle.Fill;
				this.Splitter().Visible = false;
			}
			else if (this.FillControl().Visible)
			{
				this.FillControl().Dock = DockStyle.Fill;
				this.Splitter().Visible = false;
			}
		}

		private void UpdateVerticalLayout()
		{
			if (this.TopControl().Visible && this.BottomControl().Visible)
			{
				this.TopControl().Dock = DockStyle.Top;
				this.Splitter().Visible = true;
				this.BottomControl().Dock = DockStyle.Fill;
			}
			else if (this.TopControl().Visible)
			{
				this.TopControl().Dock = DockStyle.Fill;
				this.Splitter().Visible = false;
			}
			else if (this.BottomControl().Visible)
			{
				this.BottomControl().Dock = DockStyle.Fill;
				this.Splitter().Visible = false;
			}
		}
	}
}

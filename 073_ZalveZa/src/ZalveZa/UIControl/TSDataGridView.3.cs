/*
 * Extends the grid with a right-click menu of row commands, a filter on data errors, and events
 * that host code can subscribe to. InitializeToolStrip makes sure a context menu exists and holds
 * each command button, then RefreshToolStripState sets their state; each menu opening later goes
 * through UpdateToolStripButtons. RaiseNotification and the two dictionary getters give other
 * types in the assembly access to the column-visible notification and the per-cell and per-column
 * DataView maps. Each custom event stores its handlers in a private delegate field, which add and
 * remove update with a lock-free retry loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        /// <summary>
        /// Safe to call more than once: each item is created only when the current strip lacks it,
        /// so a repeat call on the same strip adds nothing. The items are added in the order of the
        /// blocks below, which sets their order in the menu.
        /// </summary>
        private void InitializeToolStrip()
        {
            // With no menu assigned, a TSContextMenuStrip is created so the buttons below have a
            // host.
            if (this.ContextMenuStrip == null)
            {
                TSContextMenuStrip strip = new TSContextMenuStrip();
                this.ContextMenuStrip = strip;
            }

            // contextMenu records which strip already has UpdateToolStripButtons on its Opening
            // event. Comparing against it attaches the handler once per strip, and a strip
            // assigned later still gets it.
            if (this.contextMenu != this.ContextMenuStrip)
            {
                this.ContextMenuStrip.Opening += new CancelEventHandler(UpdateToolStripButtons);
                this.contextMenu = this.ContextMenuStrip;
            }

            // On the first call the field is null, so Contains returns false and the button is
            // built. If a new strip has been assigned since, the old button is not in it, so a
            // fresh one is made and the field points to it.
            if (!this.ContextMenuStrip.Items.Contains(this.exportButton))
            {
                // Labelled for export to Excel; a click runs ExportClicked.
                this.exportButton = new ToolStripButton("导出 Excel", null, new EventHandler(ExportClicked));
                this.exportButton.Name = "_ExportAll";
                this.ContextMenuStrip.Items.Add(this.exportButton);
            }

            if (!this.ContextMenuStrip.Items.Contains(this.clearFilterButton))
            {
                // Labelled for deletion; a click runs HandleDeleteClick.
                this.clearFilterButton = new ToolStripButton("删除", null, new EventHandler(HandleDeleteClick));
                this.clearFilterButton.Name = "_DelLine";
                this.ContextMenuStrip.Items.Add(this.clearFilterButton);
            }

            if (!this.ContextMenuStrip.Items.Contains(this.copyRowsButton))
            {
                // A click runs CopySelectedRows, the copy-to-new-row command.
                this.copyRowsButton = new ToolStripButton("复制至新行", null, new EventHandler(CopySelectedRows));
                this.copyRowsButton.Name = "_CopyToNew";
                this.ContextMenuStrip.Items.Add(this.copyRowsButton);
            }

            if (!this.ContextMenuStrip.Items.Contains(this.copyToPreviousRowButton))
            {
                // A click runs CopySelectedRowsAtIndex, labelled as copying to the previous row.
                this.copyToPreviousRowButton = new ToolStripButton("复制至上一行", null, new EventHandler(CopySelectedRowsAtIndex));
                this.copyToPreviousRowButton.Name = "_CopyToPrevious";
                this.ContextMenuStrip.Items.Add(this.copyToPreviousRowButton);
            }

            if (!this.ContextMenuStrip.Items.Contains(this.copyToNextRowButton))
            {
                // A click runs CopySelectedRowsAfterIndex, labelled as copying to the next row.
                this.copyToNextRowButton = new ToolStripButton("复制至下一行", null, new EventHandler(CopySelectedRowsAfterIndex));
                this.copyToNextRowButton.Name = "_CopyToNext";
                this.ContextMenuStrip.Items.Add(this.copyToNextRowButton);
            }

            if (!this.ContextMenuStrip.Items.Contains(this.moveUpButton))
            {
                // The move-up and move-down items run OnMoveUpClick and OnMoveDownClick.
                this.moveUpButton = new ToolStripButton("上移", null, new EventHandler(OnMoveUpClick));
                this.moveUpButton.Name = "_MoveUp";
                this.ContextMenuStrip.Items.Add(this.moveUpButton);
            }

            if (!this.ContextMenuStrip.Items.Contains(this.moveDownButton))
            {
                this.moveDownButton = new ToolStripButton("下移", null, new EventHandler(OnMoveDownClick));
                this.moveDownButton.Name = "_MoveDown";
                this.ContextMenuStrip.Items.Add(this.moveDownButton);
            }

            if (!this.ContextMenuStrip.Items.Contains(this.exportButton2))
            {
                // A click runs OnInsertRowAboveClick, labelled as inserting a row above.
                this.exportButton2 = new ToolStripButton("上方插入行", null, new EventHandler(OnInsertRowAboveClick));
                this.exportButton2.Name = "_InsertUp";
                this.ContextMenuStrip.Items.Add(this.exportButton2);
            }

            if (!this.ContextMenuStrip.Items.Contains(this.addRowButton))
            {
                // A click runs OnInsertRowBelowClick, labelled as inserting a row below.
                this.addRowButton = new ToolStripButton("下方插入行", null, new EventHandler(OnInsertRowBelowClick));
                this.addRowButton.Name = "_InsertDown";
                this.ContextMenuStrip.Items.Add(this.addRowButton);
            }

            // Runs after every item has been added, so the refresh sees the full set.
            RefreshToolStripState();
        }

        /// <summary>
        /// OnColumnVisibleChanged is protected, so this internal wrapper lets other types in the
        /// assembly fire the column-visible notification.
        /// </summary>
        internal void RaiseNotification(EventArgs e)
        {
            this.OnColumnVisibleChanged(e);
        }

        /// <summary>
        /// Returns the field's own dictionary instance, so any changes a caller makes are seen by
        /// the grid.
        /// </summary>
        internal Dictionary<TSDataGridViewTextBoxCell, DataView> GetCellDataViews()
        {
            return this.cellDataViews;
        }

        /// <summary>
        /// Like GetCellDataViews, this hands out the live map and not a snapshot.
        /// </summary>
        internal Dictionary<TSDataGridViewTextBoxColumn, DataView> GetColumnDataViews()
        {
            return this.columnDataViews;
        }

        /// <summary>
        /// An IndexOutOfRangeException is dropped at once. InvokeCommonFunction and the base method
        /// are not called for it, so no DataError event is raised for it. Every other exception is
        /// reported through InvokeCommonFunction before the base call.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.GetType() == typeof(IndexOutOfRangeException))
            {
                return;
            }

            InvokeCommonFunction(this, e.Exception);
            // A text the cell cannot take is told once and dropped, the cell back to its value, so that the grid can
            // be left: Mono's EndEdit keeps it in the cell, to be committed and told again at each leave and save.
            if ((e.Context & DataGridViewDataErrorContexts.Commit) != 0 && this.IsCurrentCellInEditMode)
            {
                this.CancelEdit();
            }
            // Forcing false means the base method never shows its default error dialog, even with
            // no DataError subscriber; subscribers still receive the event.
            displayErrorDialogIfNoHandler = false;
            base.OnDataError(displayErrorDialogIfNoHandler, e);
        }

        /// <summary>
        /// With no subscriber the field is null and the call does nothing.
        /// </summary>
        protected virtual void OnColumnVisibleChanged(EventArgs e)
        {
            if (this.columnVisibleChangedHandler != null)
            {
                this.columnVisibleChangedHandler(this, e);
            }
        }

        /// <summary>
        /// The add accessor reads the current list, combines it with value, and stores the result
        /// only if the field still holds what was read. CompareExchange returns the value it found.
        /// If another thread changed the field in between, that value differs from handler, and the
        /// loop retries from it.
        /// </summary>
        public event PromptPageCreatedEventHandler PromptPageCreated
        {
            add
            {
                PromptPageCreatedEventHandler handler;
                PromptPageCreatedEventHandler handler2 = this.promptPageCreatedHandler;
                do
                {
                    handler = handler2;
                    PromptPageCreatedEventHandler handler3 = (PromptPageCreatedEventHandler)Delegate.Combine(handler, value);
                    // Example: the field holds A and B is added; the result is A+B. If the swap
                    // finds A, the loop ends. If it finds A+C, the next pass combines A+C with B.
                    handler2 = Interlocked.CompareExchange<PromptPageCreatedEventHandler>(ref this.promptPageCreatedHandler, handler3, handler);
                }
                while (handler2 != handler);
            }

            // Uses the same retry loop with Delegate.Remove. Removing a handler that was never
            // added leaves the list as it was. Removing the only handler stores null.
            remove
            {
                PromptPageCreatedEventHandler handler;
                PromptPageCreatedEventHandler handler2 = this.promptPageCreatedHandler;
                do
                {
                    handler = handler2;
                    PromptPageCreatedEventHandler handler3 = (PromptPageCreatedEventHandler)Delegate.Remove(handler, value);
                    handler2 = Interlocked.CompareExchange<PromptPageCreatedEventHandler>(ref this.promptPageCreatedHandler, handler3, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// Same lock-free add and remove as PromptPageCreated, with cellPromptClickHandler as the
        /// backing field.
        /// </summary>
        public event CellPromptClickEventHandler CellPromptClick
        {
            add
            {
                CellPromptClickEventHandler handler;
                CellPromptClickEventHandler handler2 = this.cellPromptClickHandler;
                do
                {
                    handler = handler2;
                    CellPromptClickEventHandler handler3 = (CellPromptClickEventHandler)Delegate.Combine(handler, value);
                    handler2 = Interlocked.CompareExchange<CellPromptClickEventHandler>(ref this.cellPromptClickHandler, handler3, handler);
                }
                while (handler2 != handler);
            }

            remove
            {
                CellPromptClickEventHandler handler;
                CellPromptClickEventHandler handler2 = this.cellPromptClickHandler;
                do
                {
                    handler = handler2;
                    CellPromptClickEventHandler handler3 = (CellPromptClickEventHandler)Delegate.Remove(handler, value);
                    handler2 = Interlocked.CompareExchange<CellPromptClickEventHandler>(ref this.cellPromptClickHandler, handler3, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// Handlers for the prompt-return event live in cellPromptReturnHandler, updated by the
        /// same compare-and-retry loop.
        /// </summary>
        public event CellPromptReturnEventHandler CellPromptReturn
        {
            add
            {
                CellPromptReturnEventHandler handler;
                CellPromptReturnEventHandler handler2 = this.cellPromptReturnHandler;
                do
                {
                    handler = handler2;
                    CellPromptReturnEventHandler handler3 = (CellPromptReturnEventHandler)Delegate.Combine(handler, value);
                    handler2 = Interlocked.CompareExchange<CellPromptReturnEventHandler>(ref this.cellPromptReturnHandler, handler3, handler);
                }
                while (handler2 != handler);
            }

            remove
            {
                CellPromptReturnEventHandler handler;
                CellPromptReturnEventHandler handler2 = this.cellPromptReturnHandler;
                do
                {
                    handler = handler2;
                    CellPromptReturnEventHandler handler3 = (CellPromptReturnEventHandler)Delegate.Remove(handler, value);
                    handler2 = Interlocked.CompareExchange<CellPromptReturnEventHandler>(ref this.cellPromptReturnHandler, handler3, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// CopyRowEvent keeps its subscribers in copyRowHandler; concurrent adds or removes cannot
        /// lose each other, because a failed swap retries with the newer list.
        /// </summary>
        public event TSDataGridViewCopyRowEventHandler CopyRowEvent
        {
            add
            {
                TSDataGridViewCopyRowEventHandler handler;
                TSDataGridViewCopyRowEventHandler handler2 = this.copyRowHandler;
                do
                {
                    handler = handler2;
                    TSDataGridViewCopyRowEventHandler handler3 = (TSDataGridViewCopyRowEventHandler)Delegate.Combine(handler, value);
                    handler2 = Interlocked.CompareExchange<TSDataGridViewCopyRowEventHandler>(ref this.copyRowHandler, handler3, handler);
                }
                while (handler2 != handler);
            }

            remove
            {
                TSDataGridViewCopyRowEventHandler handler;
                TSDataGridViewCopyRowEventHandler handler2 = this.copyRowHandler;
                do
                {
                    handler = handler2;
                    TSDataGridViewCopyRowEventHandler handler3 = (TSDataGridViewCopyRowEventHandler)Delegate.Remove(handler, value);
                    handler2 = Interlocked.CompareExchange<TSDataGridViewCopyRowEventHandler>(ref this.copyRowHandler, handler3, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// BeforeCopyRowEvent is a plain EventHandler stored in beforeCopyRowHandler, with the same
        /// retry loop.
        /// </summary>
        public event EventHandler BeforeCopyRowEvent
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.beforeCopyRowHandler;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.beforeCopyRowHandler, handler3, handler);
                }
                while (handler2 != handler);
            }

            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.beforeCopyRowHandler;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.beforeCopyRowHandler, handler3, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// AfterCopyRowEvent pairs with BeforeCopyRowEvent and stores to afterCopyRowHandler the
        /// same way.
        /// </summary>
        public event EventHandler AfterCopyRowEvent
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.afterCopyRowHandler;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.afterCopyRowHandler, handler3, handler);
                }
                while (handler2 != handler);
            }

            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.afterCopyRowHandler;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.afterCopyRowHandler, handler3, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// CellPopupAddClicked keeps its handlers in cellPopupAddClickedHandler. Removing its last
        /// handler sets the field to null, the same state as before any handler was added.
        /// </summary>
        public event DataGridViewCellHandledEventHandler CellPopupAddClicked
        {
            add
            {
                DataGridViewCellHandledEventHandler handler;
                DataGridViewCellHandledEventHandler handler2 = this.cellPopupAddClickedHandler;
                do
                {
                    handler = handler2;
                    DataGridViewCellHandledEventHandler handler3 = (DataGridViewCellHandledEventHandler)Delegate.Combine(handler, value);
                    handler2 = Interlocked.CompareExchange<DataGridViewCellHandledEventHandler>(ref this.cellPopupAddClickedHandler, handler3, handler);
                }
                while (handler2 != handler);
            }

            remove
            {
                DataGridViewCellHandledEventHandler handler;
                DataGridViewCellHandledEventHandler handler2 = this.cellPopupAddClickedHandler;
                do
                {
                    handler = handler2;
                    DataGridViewCellHandledEventHandler handler3 = (DataGridViewCellHandledEventHandler)Delegate.Remove(handler, value);
                    handler2 = Interlocked.CompareExchange<DataGridViewCellHandledEventHandler>(ref this.cellPopupAddClickedHandler, handler3, handler);
                }
                while (handler2 != handler);
            }
        }
    }
}

/*
 * Declares the state and the subscribable events of a DataGridView subclass that also implements
 * ICreatePromptPageCell. The fields hold toolbar buttons, a timer, a tooltip and a context menu,
 * along with filter and sort text, paging counters, several DataView references and a private
 * delegate field behind each event. Every event declared here keeps its subscribers in one of
 * those delegate fields. Each add or remove updates that field with a lock-free compare-and-swap
 * loop, so a handler change made on one thread is never lost to a concurrent change on another.
 */
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.Formula.Eval;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
namespace ZalveZa.UIControl
{
    public partial class TSDataGridView : DataGridView, ICreatePromptPageCell
    {
        #region Fields

        /// <summary>
        /// Written with its full namespace because System.Threading and System.Windows.Forms are
        /// both imported and each declares a Timer type, so the bare name would be ambiguous. A
        /// Forms timer raises Tick on the UI thread that owns it.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;
        private int anchorRowIndex;
        private int addRowCount;
        private bool allowUserToAddRows;
        private bool allowUserToCopyRows;
        private bool isPrompting;
        /// <summary>
        /// Internal rather than private, so other types in the same assembly can read and set it
        /// directly.
        /// </summary>
        internal bool SuppressPopup;
        private Label statusLabel;
        /// <summary>
        /// Values are decimal, so amounts added into it keep exact base-10 digits. The default
        /// string comparer makes keys case-sensitive, so names differing only in case get separate
        /// totals.
        /// </summary>
        private Dictionary<string, decimal> columnSums;
        /// <summary>
        /// Multicast subscriber list behind ColumnUpperHeaderTextChanged. It is null while nobody
        /// is subscribed, so any invocation has to check for null first.
        /// </summary>
        private DataGridViewColumnEventHandler columnUpperHeaderTextChangedHandler;
        /// <summary>
        /// These five delegates and applySortHandler and applyFilterHandler are the backing stores
        /// that the matching event accessors below swap atomically. Delegates are immutable, so a
        /// copy read into a local stays a valid snapshot even if a handler is added or removed
        /// afterwards.
        /// </summary>
        private DataGridViewCellCancelEventHandler boolCellBeginEditHandler;
        private DataGridViewCellEventHandler boolCellEndEditHandler;
        private EventHandler columnVisibleChangedHandler;
        private EventHandler exportNeedAllDataHandler;
        private EventHandler copySelectedRowsHandler;
        private TSBeforeColumnHeaderFilterSortShowEventHandler beforeColumnHeaderFilterSortShowHandler;
        private bool allowExport;
        private bool isExporting;
        private bool hasRowHeaderFilter;
        private int lastClickedRowIndex;
        private ToolStripButton exportButton;
        private ToolStripButton copyRowsButton;
        private ToolStripButton copyToPreviousRowButton;
        private ToolStripButton copyToNextRowButton;
        private ToolStripButton exportButton2;
        private ToolStripButton addRowButton;
        private ToolStripButton moveUpButton;
        private ToolStripButton moveDownButton;
        private ToolStripButton clearFilterButton;
        private string filterText;
        private string quickFilterText;
        private Point lastMouseLocation;
        /// <summary>
        /// Backing stores for the ApplySort and ApplyFilter events declared at the end of the
        /// events region.
        /// </summary>
        private ApplySortEventHandler applySortHandler;
        private ApplyFilterEventHandler applyFilterHandler;
        private ColumnBuildFilterStringHandler columnBuildFilterStringHandler;
        private ApplyColumnGetQuickFilterHandler applyColumnGetQuickFilterHandler;
        private List<string> hiddenColumnNames;
        private ContextMenuStrip contextMenu;
        private Dictionary<TSDataGridViewTextBoxColumn, DataView> columnDataViews;
        private Dictionary<TSDataGridViewTextBoxCell, DataView> cellDataViews;
        private List<ITSPromptForm> promptForms;
        /// <summary>
        /// The global:: prefix makes the Controls name resolve from the root namespace, so a member
        /// named Controls in an enclosing namespace cannot capture it.
        /// </summary>
        private global::Controls.BindableListControl columnPopup;
        private Prompts.BalloonTip balloonTip;
        private Point dragStartPoint;
        private PromptPageCreatedEventHandler promptPageCreatedHandler;
        private CellPromptClickEventHandler cellPromptClickHandler;
        private CellPromptReturnEventHandler cellPromptReturnHandler;
        private TSDataGridViewCopyRowEventHandler copyRowHandler;
        private EventHandler beforeCopyRowHandler;
        private EventHandler afterCopyRowHandler;
        private List<DataGridViewRow> copiedRows;
        private bool isPagingEnabled;
        private int currentPageIndex;
        private int currentRowIndex;
        private PagedGridExtensions.PagedGridHelper cellPainter;
        private EventHandler rowsChangedHandler;
        private EventHandler pageTotalCountChangedHandler;
        private TSPagingEventHandler pagingHandler;
        private EventHandler filterChangedHandler;
        private string lastErrorMessage;
        private bool computeSumSuspended;
        private bool isAutoSizing;
        private string alternatingColumnName;
        private TSDataGridViewAlternatingEventHandler alternatingJudgeHandler;
        private DataView dataSource;
        private DataView addedRowsView;
        private DataView deleteView;
        private DataView secondaryView;
        private string defaultFilterText;
        private string defaultSortText;
        private string cellFormatText;
        private int storedValue;
        private string exportFileName;
        private TSParseErrorEventHandler parseErrorHandler;
        private CellValidateEventHandler cellValidateHandler;
        private ToolStripButton selectAllButton;
        private ToolStripButton clearSelectionButton;
        private ToolStripButton invertSelectButton;
        private ToolStripButton printButton;
        private ToolStripButton columnChooserButton;
        private int selectedColumnIndex;
        private Color highlightColor;
        private bool controlReadOnlyColumnBackColor;
        private List<string> clearFieldNames;
        private TSEditorInputPromptGetDataEventHandler editorPromptGetDataHandler;
        private TSEditorInputPromptGetDataEventHandler editorPromptGetDataFallbackHandler;
        private TSEditorSetValueEventHandler editorSetValueHandler;
        private List<TextBox> editorBoxes;
        private Thread backgroundThread;
        private DataView backgroundView;
        private bool cellValidatePass;
        private DataGridViewCellEventHandler cellClickHandler;
        private ToolTip cellToolTip;
        private bool isToolTipShown;
        /// <summary>
        /// Typed as the base Delegate, so it can hold a delegate of any signature. Calling it needs
        /// either a cast to the concrete type or DynamicInvoke.
        /// </summary>
        private Delegate pendingDelegate;
        private TSNeedPagingEventHandler needPagingHandler;
        private TSGetPagingStatusEventHandler getPagingStatusHandler;
        private bool isPagingActive;
        /// <summary>
        /// These two are internal, so other types in the assembly can change the sort state without
        /// going through this class.
        /// </summary>
        internal bool customSortActive;
        internal List<TSColumnSortInfo> columnSortInfos;
        private int dragRowIndex;
        private int filterColumnIndex;
        private Rectangle dragBoxRect;
        private bool isSelectionDragging;
        private string lastSearchText;
        private bool isSearchActive;

        #endregion

        #region Events

        /// <summary>
        /// Custom accessors replace the default field-like event, so subscribing updates
        /// columnUpperHeaderTextChangedHandler through Interlocked.CompareExchange instead of a
        /// plain assignment.
        /// </summary>
        public event DataGridViewColumnEventHandler ColumnUpperHeaderTextChanged
        {
            // NoInlining stops the JIT from copying this accessor's body into its callers. Every
            // accessor below carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Takes a snapshot of the current list. If another thread changes the field in the
                // meantime, the loop retries from whatever value the exchange reports.
                DataGridViewColumnEventHandler dataGridViewColumnEventHandler = this.columnUpperHeaderTextChangedHandler;
                DataGridViewColumnEventHandler dataGridViewColumnEventHandler2;
                do
                {
                    dataGridViewColumnEventHandler2 = dataGridViewColumnEventHandler;
                    // Delegate.Combine builds a new list and leaves the old one untouched.
                    // Combining with a null current list returns value, and a null value returns
                    // the current list unchanged.
                    DataGridViewColumnEventHandler value2 = (DataGridViewColumnEventHandler)Delegate.Combine(dataGridViewColumnEventHandler2, value);
                    // Stores the new list only if the field still equals the snapshot, and returns
                    // what the field held. Example: threads adding A and B both read null. The
                    // first exchange stores A and returns null, which ends its loop. The second
                    // finds A instead of null, gets A back, and retries to store A+B.
                    dataGridViewColumnEventHandler = Interlocked.CompareExchange<DataGridViewColumnEventHandler>(ref this.columnUpperHeaderTextChangedHandler, value2, dataGridViewColumnEventHandler2);
                }
                while (dataGridViewColumnEventHandler != dataGridViewColumnEventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Starting from null instead of the field makes the loop run whenever a subscriber
                // exists. When the field is null, the loop is skipped and removal does nothing.
                DataGridViewColumnEventHandler dataGridViewColumnEventHandler = null;
                DataGridViewColumnEventHandler dataGridViewColumnEventHandler2 = this.columnUpperHeaderTextChangedHandler;
                while (dataGridViewColumnEventHandler != dataGridViewColumnEventHandler2)
                {
                    dataGridViewColumnEventHandler = dataGridViewColumnEventHandler2;
                    // Delegate.Remove drops the last occurrence of value and returns null if no
                    // handlers remain. If value is absent, the same list comes back, the exchange
                    // rewrites an identical reference and the loop ends.
                    DataGridViewColumnEventHandler value2 = (DataGridViewColumnEventHandler)Delegate.Remove(dataGridViewColumnEventHandler2, value);
                    // The removal succeeded when the returned field value equals the snapshot just
                    // used. A different value means another thread intervened, so the removal is
                    // redone against the new list.
                    dataGridViewColumnEventHandler2 = Interlocked.CompareExchange<DataGridViewColumnEventHandler>(ref this.columnUpperHeaderTextChangedHandler, value2, dataGridViewColumnEventHandler2);
                }
            }
        }

        /// <summary>
        /// Handlers share one DataGridViewCellCancelEventArgs when the combined list is invoked, so
        /// a Cancel set by an earlier subscriber is visible to every later one.
        /// </summary>
        public event DataGridViewCellCancelEventHandler BoolCellBeginEdit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                DataGridViewCellCancelEventHandler dataGridViewCellCancelEventHandler = this.boolCellBeginEditHandler;
                DataGridViewCellCancelEventHandler dataGridViewCellCancelEventHandler2;
                do
                {
                    dataGridViewCellCancelEventHandler2 = dataGridViewCellCancelEventHandler;
                    DataGridViewCellCancelEventHandler value2 = (DataGridViewCellCancelEventHandler)Delegate.Combine(dataGridViewCellCancelEventHandler2, value);
                    // Same retry pattern as above. A handler added twice is stored twice and would
                    // run twice per invocation.
                    dataGridViewCellCancelEventHandler = Interlocked.CompareExchange<DataGridViewCellCancelEventHandler>(ref this.boolCellBeginEditHandler, value2, dataGridViewCellCancelEventHandler2);
                }
                while (dataGridViewCellCancelEventHandler != dataGridViewCellCancelEventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                DataGridViewCellCancelEventHandler dataGridViewCellCancelEventHandler = null;
                DataGridViewCellCancelEventHandler dataGridViewCellCancelEventHandler2 = this.boolCellBeginEditHandler;
                while (dataGridViewCellCancelEventHandler != dataGridViewCellCancelEventHandler2)
                {
                    dataGridViewCellCancelEventHandler = dataGridViewCellCancelEventHandler2;
                    // When a handler was subscribed twice, each call here takes out only one copy.
                    DataGridViewCellCancelEventHandler value2 = (DataGridViewCellCancelEventHandler)Delegate.Remove(dataGridViewCellCancelEventHandler2, value);
                    dataGridViewCellCancelEventHandler2 = Interlocked.CompareExchange<DataGridViewCellCancelEventHandler>(ref this.boolCellBeginEditHandler, value2, dataGridViewCellCancelEventHandler2);
                }
            }
        }

        public event DataGridViewCellEventHandler BoolCellEndEdit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                DataGridViewCellEventHandler dataGridViewCellEventHandler = this.boolCellEndEditHandler;
                DataGridViewCellEventHandler dataGridViewCellEventHandler2;
                do
                {
                    dataGridViewCellEventHandler2 = dataGridViewCellEventHandler;
                    // Combine appends value after the existing entries, so handlers run in the
                    // order they were subscribed.
                    DataGridViewCellEventHandler value2 = (DataGridViewCellEventHandler)Delegate.Combine(dataGridViewCellEventHandler2, value);
                    dataGridViewCellEventHandler = Interlocked.CompareExchange<DataGridViewCellEventHandler>(ref this.boolCellEndEditHandler, value2, dataGridViewCellEventHandler2);
                }
                while (dataGridViewCellEventHandler != dataGridViewCellEventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                DataGridViewCellEventHandler dataGridViewCellEventHandler = null;
                // The field is read once here and afterwards only through the exchange's return
                // value. A concurrent add is therefore never overwritten with a stale list.
                DataGridViewCellEventHandler dataGridViewCellEventHandler2 = this.boolCellEndEditHandler;
                while (dataGridViewCellEventHandler != dataGridViewCellEventHandler2)
                {
                    dataGridViewCellEventHandler = dataGridViewCellEventHandler2;
                    DataGridViewCellEventHandler value2 = (DataGridViewCellEventHandler)Delegate.Remove(dataGridViewCellEventHandler2, value);
                    dataGridViewCellEventHandler2 = Interlocked.CompareExchange<DataGridViewCellEventHandler>(ref this.boolCellEndEditHandler, value2, dataGridViewCellEventHandler2);
                }
            }
        }

        /// <summary>
        /// Uses the plain EventHandler signature, which carries only a sender and EventArgs and no
        /// column argument.
        /// </summary>
        public event EventHandler ColumnVisibleChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler eventHandler = this.columnVisibleChangedHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    // The exchange compares references, not delegate equality. A list rebuilt with
                    // the same handlers by another thread still counts as a change and forces a
                    // retry.
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.columnVisibleChangedHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler eventHandler = null;
                EventHandler eventHandler2 = this.columnVisibleChangedHandler;
                while (eventHandler != eventHandler2)
                {
                    eventHandler = eventHandler2;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler2 = Interlocked.CompareExchange<EventHandler>(ref this.columnVisibleChangedHandler, value2, eventHandler2);
                }
            }
        }

        public event EventHandler TSExportNeedAllData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler eventHandler = this.exportNeedAllDataHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // The cast is needed because Delegate.Combine returns the base Delegate type.
                    // Combining different delegate types would throw ArgumentException, which
                    // cannot happen here because both sides are EventHandler.
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.exportNeedAllDataHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler eventHandler = null;
                EventHandler eventHandler2 = this.exportNeedAllDataHandler;
                while (eventHandler != eventHandler2)
                {
                    eventHandler = eventHandler2;
                    // Delegate.Remove also returns Delegate and is cast back. A null value leaves
                    // the list as it was, so the exchange succeeds on the first pass.
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler2 = Interlocked.CompareExchange<EventHandler>(ref this.exportNeedAllDataHandler, value2, eventHandler2);
                }
            }
        }

        public event EventHandler CopySelectedRowsToClipboard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // The accessors here match those above. Only the backing field,
                // copySelectedRowsHandler, differs.
                EventHandler eventHandler = this.copySelectedRowsHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.copySelectedRowsHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler eventHandler = null;
                EventHandler eventHandler2 = this.copySelectedRowsHandler;
                while (eventHandler != eventHandler2)
                {
                    eventHandler = eventHandler2;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler2 = Interlocked.CompareExchange<EventHandler>(ref this.copySelectedRowsHandler, value2, eventHandler2);
                }
            }
        }

        public event TSBeforeColumnHeaderFilterSortShowEventHandler BeforeColumnHeaderFilterSortShow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                TSBeforeColumnHeaderFilterSortShowEventHandler tsbeforeColumnHeaderFilterSortShowEventHandler = this.beforeColumnHeaderFilterSortShowHandler;
                TSBeforeColumnHeaderFilterSortShowEventHandler tsbeforeColumnHeaderFilterSortShowEventHandler2;
                do
                {
                    tsbeforeColumnHeaderFilterSortShowEventHandler2 = tsbeforeColumnHeaderFilterSortShowEventHandler;
                    TSBeforeColumnHeaderFilterSortShowEventHandler value2 = (TSBeforeColumnHeaderFilterSortShowEventHandler)Delegate.Combine(tsbeforeColumnHeaderFilterSortShowEventHandler2, value);
                    // The loop ends only when the exchange returns the snapshot it was given.
                    // Under contention it repeats immediately without waiting, each time
                    // rebuilding the list from the latest field value.
                    tsbeforeColumnHeaderFilterSortShowEventHandler = Interlocked.CompareExchange<TSBeforeColumnHeaderFilterSortShowEventHandler>(ref this.beforeColumnHeaderFilterSortShowHandler, value2, tsbeforeColumnHeaderFilterSortShowEventHandler2);
                }
                while (tsbeforeColumnHeaderFilterSortShowEventHandler != tsbeforeColumnHeaderFilterSortShowEventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                TSBeforeColumnHeaderFilterSortShowEventHandler tsbeforeColumnHeaderFilterSortShowEventHandler = null;
                TSBeforeColumnHeaderFilterSortShowEventHandler tsbeforeColumnHeaderFilterSortShowEventHandler2 = this.beforeColumnHeaderFilterSortShowHandler;
                while (tsbeforeColumnHeaderFilterSortShowEventHandler != tsbeforeColumnHeaderFilterSortShowEventHandler2)
                {
                    tsbeforeColumnHeaderFilterSortShowEventHandler = tsbeforeColumnHeaderFilterSortShowEventHandler2;
                    TSBeforeColumnHeaderFilterSortShowEventHandler value2 = (TSBeforeColumnHeaderFilterSortShowEventHandler)Delegate.Remove(tsbeforeColumnHeaderFilterSortShowEventHandler2, value);
                    // An unsubscribe racing with a subscribe on another thread ends with both
                    // changes applied, because whichever exchange loses re-runs Delegate.Remove on
                    // the list the winner stored.
                    tsbeforeColumnHeaderFilterSortShowEventHandler2 = Interlocked.CompareExchange<TSBeforeColumnHeaderFilterSortShowEventHandler>(ref this.beforeColumnHeaderFilterSortShowHandler, value2, tsbeforeColumnHeaderFilterSortShowEventHandler2);
                }
            }
        }

        /// <summary>
        /// Backed by applySortHandler. Adding or removing a handler never blocks the calling
        /// thread.
        /// </summary>
        public event ApplySortEventHandler ApplySort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                ApplySortEventHandler applySortEventHandler = this.applySortHandler;
                ApplySortEventHandler applySortEventHandler2;
                do
                {
                    applySortEventHandler2 = applySortEventHandler;
                    ApplySortEventHandler value2 = (ApplySortEventHandler)Delegate.Combine(applySortEventHandler2, value);
                    // Passes the field by ref, so the exchange reads and writes the shared field
                    // itself rather than a local copy.
                    applySortEventHandler = Interlocked.CompareExchange<ApplySortEventHandler>(ref this.applySortHandler, value2, applySortEventHandler2);
                }
                while (applySortEventHandler != applySortEventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                ApplySortEventHandler applySortEventHandler = null;
                ApplySortEventHandler applySortEventHandler2 = this.applySortHandler;
                while (applySortEventHandler != applySortEventHandler2)
                {
                    applySortEventHandler = applySortEventHandler2;
                    ApplySortEventHandler value2 = (ApplySortEventHandler)Delegate.Remove(applySortEventHandler2, value);
                    applySortEventHandler2 = Interlocked.CompareExchange<ApplySortEventHandler>(ref this.applySortHandler, value2, applySortEventHandler2);
                }
            }
        }

        /// <summary>
        /// Backed by applyFilterHandler, with the same lock-free add and remove as every other
        /// event here.
        /// </summary>
        public event ApplyFilterEventHandler ApplyFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                ApplyFilterEventHandler applyFilterEventHandler = this.applyFilterHandler;
                ApplyFilterEventHandler applyFilterEventHandler2;
                do
                {
                    applyFilterEventHandler2 = applyFilterEventHandler;
                    ApplyFilterEventHandler value2 = (ApplyFilterEventHandler)Delegate.Combine(applyFilterEventHandler2, value);
                    // Example: if the field holds S and a racing thread swaps in S+X before this
                    // exchange, it returns S+X. That differs from the snapshot S, so the loop
                    // combines value onto S+X and tries again.
                    applyFilterEventHandler = Interlocked.CompareExchange<ApplyFilterEventHandler>(ref this.applyFilterHandler, value2, applyFilterEventHandler2);
                }
                while (applyFilterEventHandler != applyFilterEventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Null serves only as a starting sentinel that differs from any non-null field
                // value, which guarantees at least one removal attempt when subscribers exist.
                ApplyFilterEventHandler applyFilterEventHandler = null;
                ApplyFilterEventHandler applyFilterEventHandler2 = this.applyFilterHandler;
                while (applyFilterEventHandler != applyFilterEventHandler2)
                {
                    applyFilterEventHandler = applyFilterEventHandler2;
                    ApplyFilterEventHandler value2 = (ApplyFilterEventHandler)Delegate.Remove(applyFilterEventHandler2, value);
                    applyFilterEventHandler2 = Interlocked.CompareExchange<ApplyFilterEventHandler>(ref this.applyFilterHandler, value2, applyFilterEventHandler2);
                }
            }
        }
        #endregion
    }
}

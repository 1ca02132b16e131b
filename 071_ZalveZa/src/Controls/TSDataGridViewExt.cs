/*
 * Extends a base grid with dictionaries of extension info keyed by column and by cell, a static
 * switch shared by every instance, paste and import flags, and events for cell prompts, popups,
 * Excel paste and batch import. The constructor loads the grid config and creates both
 * dictionaries before anything else. It then applies theme colors, header sizes and double
 * buffering, hooks parse-error handling, and adds a find button to the context menu. The find
 * button opens a find window for the current cell, and a double-click runs the base handling under
 * a wait cursor, turning exceptions into warnings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIControl;
using System.Drawing.Drawing2D;
using ZalveZa.StyleResource;

namespace ZalveZa.Controls
{
    public partial class TSDataGridViewExt : TSDataGridView
    {
        /// <summary>
        /// Holds extension info for each text-box column, read and filled by callers through
        /// ColumnInfoExt.
        /// </summary>
        private Dictionary<TSDataGridViewTextBoxColumn, TSDataGridViewColumnInfoExt> columnInfoExt;
        /// <summary>
        /// Holds extension info for single cells, kept apart from the column-level entries.
        /// </summary>
        private Dictionary<TSDataGridViewTextBoxCell, TSDataGridViewColumnInfoExt> cellInfoExt;
        /// <summary>
        /// Static, so one value serves every grid: setting NCodePromtBizObjByConfig on any instance
        /// changes it for all of them.
        /// </summary>
        private static bool ncodePromtBizObjByConfig;
        private bool includeNCodeForbidden;
        private bool canPaste;
        private string promptText;
        private DataGridViewCellEventHandler cellPromptHandler;
        private Keys promptKeys;
        private bool isPasting;
        private bool isImporting;
        public event CellPromptParmsNeedEventHandler CellPromptParmsNeed;
        public event CellPromptBizObjCreatedEventHandler CellPromptBizObjCreated;
        public event DataGridViewCellEventHandler CellPopupGetDataSource;
        public event CellPromptConstDataEventHandler CellPromptConstData;
        public event CellCopyDataFromExcelEventHandler CellCopyDataFromExcel;
        public event RowBatchImportEventHandler BeforeRowBatchImport;
        public event RowBatchImportEventHandler ExcelAfterRowPaste;

        public static bool NCodePromtBizObjByConfig
        {
            get
            {
                return TSDataGridViewExt.ncodePromtBizObjByConfig;
            }
            set
            {
                TSDataGridViewExt.ncodePromtBizObjByConfig = value;
            }
        }

        public bool IncludeNCodeForbidden
        {
            get
            {
                return this.includeNCodeForbidden;
            }
            set
            {
                this.includeNCodeForbidden = value;
            }
        }

        public bool CanPaste
        {
            get
            {
                return this.canPaste;
            }
            set
            {
                this.canPaste = value;
            }
        }

        public TSDataGridViewExt()
        {
            LoadGridConfig();
            this.columnInfoExt = new Dictionary<TSDataGridViewTextBoxColumn, TSDataGridViewColumnInfoExt>();
            this.cellInfoExt = new Dictionary<TSDataGridViewTextBoxCell, TSDataGridViewColumnInfoExt>();
            // Pasting starts enabled, and CanPaste can switch it off later.
            this.canPaste = true;
            this.InitializeComponent();
            this.ChangeStyle();
            // Double buffering with all painting done in WM_PAINT cuts flicker, and UpdateStyles
            // makes the new styles take effect.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();
            this.BackgroundColor = StyleHelper.GetGridBackgroundColor();
            this.BackColorReadOnlyColumn = StyleHelper.GetReadOnlyColumnBackColor();
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.ColumnHeadersHeight = 30;
            this.RowHeadersWidth = 40;
            this.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            // Routes the base grid's parse-error event to this grid's own handler.
            this.TSParseReturnDataError += new TSParseErrorEventHandler(this.TSDataGridViewExt_TSParse);
            this.RowIndexName = "_RowIndex";
            // The find button goes at the end of the existing context menu, with its text equal to
            // its name.
            ToolStripButton toolStripButton = new ToolStripButton();
            toolStripButton.Name = "btnGridFind";
            toolStripButton.Text = "btnGridFind";
            toolStripButton.Click += new EventHandler(this.btnGridFind_Click);
            this.ContextMenuStrip.Items.Add(toolStripButton);
        }

        private void btnGridFind_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowGridFind();
            }
            catch (Exception ex)
            {
                MessageHelper.ShowWarning(ex);
            }
        }

        private void ShowGridFind()
        {
            // Find needs a starting cell, so with none selected an info message asks the user to
            // select one.
            if (this.CurrentCell != null)
            {
                new frmGridFind(this, this.CurrentCell).Show();
                return;
            }
            MessageHelper.ShowInfo("要选中某个单元格操作。");
        }

        public void ChangeStyle()
        {
            // ApplyStyle merges the helper's set values into the grid's existing default styles
            // instead of replacing those style objects.
            this.AlternatingRowsDefaultCellStyle.ApplyStyle(StyleHelper.GetAlternatingRowsCellStyle());
            this.ColumnHeadersDefaultCellStyle.ApplyStyle(StyleHelper.GetHeaderCellStyle());
            this.RowHeadersDefaultCellStyle.ApplyStyle(StyleHelper.GetHeaderCellStyle());
        }

        /// <summary>
        /// Returns the live dictionary, so entries a caller adds or removes are seen by the grid
        /// itself.
        /// </summary>
        public Dictionary<TSDataGridViewTextBoxColumn, TSDataGridViewColumnInfoExt> ColumnInfoExt
        {
            get
            {
                return this.columnInfoExt;
            }
        }

        public Dictionary<TSDataGridViewTextBoxCell, TSDataGridViewColumnInfoExt> CellInfoExt
        {
            get
            {
                return this.cellInfoExt;
            }
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            // The wait cursor covers the base double-click work, and the finally block restores it
            // even when an exception is caught.
            CursorHelper.SetWaitCursor();
            try
            {
                base.OnCellDoubleClick(e);
            }
            catch (Exception ex)
            {
                MessageHelper.ShowWarning(ex);
            }
            finally
            {
                CursorHelper.RestoreCursor();
            }
        }
    }
}

// The grid's paste window, written from its callers (TSDataGridViewExt.5.cs opens it modally with the clipboard
// table, the start cell and the import to call back; the import (6.cs) reports each source row through
// InsertLabel and ScrollPositionInt).
using System;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.Controls
{
    public class frmGridParse : Form
    {
        /// <summary>
        /// The import the window runs: the table, the start column and row, the target column's name
        /// and the window itself for its progress.
        /// </summary>
        public delegate void PasteCallback(DataTable data, int startCol, int startRow, string attribCol, frmGridParse gridParser);

        private readonly DataTable data;
        private readonly int startCol;
        private readonly int startRow;
        private readonly string attribCol;
        private readonly PasteCallback paste;
        private readonly Label lblRow;
        private readonly ProgressBar progress;

        public frmGridParse(TSDataGridViewExt grid, DataTable data, int startCol, int startRow, string attribCol, PasteCallback paste)
        {
            this.data = data;
            this.startCol = startCol;
            this.startRow = startRow;
            this.attribCol = attribCol;
            this.paste = paste;

            this.Text = grid == null ? "" : grid.Name;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(320, 64);
            this.lblRow = new Label();
            this.lblRow.SetBounds(12, 8, 296, 20);
            this.progress = new ProgressBar();
            this.progress.SetBounds(12, 32, 296, 20);
            this.progress.Maximum = Math.Max(1, data == null ? 0 : data.Rows.Count);
            this.Controls.Add(this.lblRow);
            this.Controls.Add(this.progress);
        }

        /// <summary>
        /// Shows the number of the source row being imported.
        /// </summary>
        public void InsertLabel(string text)
        {
            this.lblRow.Text = text;
        }

        public int ScrollPositionInt
        {
            get { return this.progress.Value; }
            set { this.progress.Value = Math.Max(this.progress.Minimum, Math.Min(this.progress.Maximum, value)); }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                if (this.paste != null && this.data != null)
                {
                    this.paste(this.data, this.startCol, this.startRow, this.attribCol, this);
                }
            }
            finally
            {
                this.Close();
            }
        }
    }
}

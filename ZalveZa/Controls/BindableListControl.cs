// The drop-down list that the grid (073 TSDataGridView) and TSInputPrompt open under an editor: a borderless
// window listing the rows of a DataView in the given columns under their captions; a click or double click on a row
// chooses it and hands it back through PromptReturn.
// Written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace Controls
{
    public class BindableListControl : Form, ITSPromptForm
    {
        private readonly Control owner;
        private readonly ListView list = new ListView();
        private readonly Button addButton = new Button();
        private readonly Button manageButton = new Button();
        private DataView itemList;
        private List<string> listColumns = new List<string>();

        public BindableListControl(Control owner, int width)
        {
            this.owner = owner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Size = new Size(Math.Max(width, 120), 200);
            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.MultiSelect = false;
            list.MouseDoubleClick += (s, e) => OnSelected(SelectedIndex);
            list.MouseClick += (s, e) => { ListViewItem at = list.GetItemAt(e.X, e.Y); if (at != null) OnSelected(at.Index); };
            addButton.Text = "+";
            addButton.Dock = DockStyle.Bottom;
            addButton.Click += (s, e) => { if (AddClicked != null) AddClicked(this, EventArgs.Empty); };
            manageButton.Text = "...";
            manageButton.Dock = DockStyle.Bottom;
            manageButton.Visible = false;
            manageButton.Click += (s, e) => { if (ManageClicked != null) ManageClicked(this, EventArgs.Empty); };
            Controls.Add(list);
            Controls.Add(manageButton);
            Controls.Add(addButton);
        }

        public BindableListControl(Control owner, int width, int columnIndex) : this(owner, width)
        {
            ColumnIndex = columnIndex;
        }

        protected override bool ShowWithoutActivation { get { return true; } }

        public event PromptReturnEventHandler PromptReturn;
        public event EventHandler AddClicked;
        public event EventHandler ManageClicked;

        public Point PromptCellAddress { get; set; }

        /// <summary>Grid column the list was opened for.</summary>
        public int ColumnIndex { get; set; }

        public bool ManageButtonVisible
        {
            get { return manageButton.Visible; }
            set { manageButton.Visible = value; }
        }

        /// <summary>Columns shown, in order.</summary>
        public List<string> ListColumns
        {
            get { return listColumns; }
            set { listColumns = value ?? new List<string>(); Fill(); }
        }

        public List<string> iby
        {
            get { return ListColumns; }
            set { ListColumns = value; }
        }

        /// <summary>The rows listed.</summary>
        public DataView ItemList
        {
            get { return itemList; }
            set { itemList = value; Fill(); }
        }

        public DataView bgl() { return ItemList; }

        public void bgm(DataView view) { ItemList = view; }

        public int SelectedIndex
        {
            get { return list.SelectedIndices.Count == 0 ? -1 : list.SelectedIndices[0]; }
            set
            {
                list.SelectedIndices.Clear();
                if (value >= 0 && value < list.Items.Count)
                {
                    list.Items[value].Selected = true;
                    list.EnsureVisible(value);
                }
            }
        }

        /// <summary>Hands the row at index back (PromptReturn) and closes the list; an index outside the rows does nothing.</summary>
        public void OnSelected(int index)
        {
            if (itemList == null || index < 0 || index >= itemList.Count)
                return;
            Hide();
            if (PromptReturn != null)
                PromptReturn(this, new PromptReturnArgs(itemList[index].Row, null));
            if (owner != null && owner.CanFocus)
                owner.Focus();
        }

        public void bgr(int index) { OnSelected(index); }

        /// <summary>Escape closes the list, back to its editor.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.Escape)
                return base.ProcessCmdKey(ref msg, keyData);
            Hide();
            if (owner != null && owner.CanFocus)
                owner.Focus();
            return true;
        }

        private void Fill()
        {
            list.BeginUpdate();
            list.Items.Clear();
            list.Columns.Clear();
            if (itemList != null)
            {
                List<string> cols = new List<string>();
                foreach (string c in listColumns)
                    if (itemList.Table.Columns.Contains(c)) cols.Add(c);
                if (cols.Count == 0)
                    foreach (DataColumn c in itemList.Table.Columns) cols.Add(c.ColumnName);
                foreach (string c in cols)
                    list.Columns.Add(c, itemList.Table.Columns[c].Caption, Math.Max(60, Width / cols.Count - 4));
                foreach (DataRowView rv in itemList)
                {
                    ListViewItem item = new ListViewItem(Convert.ToString(rv[cols[0]]));
                    for (int i = 1; i < cols.Count; i++) item.SubItems.Add(Convert.ToString(rv[cols[i]]));
                    list.Items.Add(item);
                }
            }
            list.EndUpdate();
        }
    }
}

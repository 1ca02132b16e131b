/*
 * Shows parameter rows as a checkbox list and, on submit, collects the rows the user checked, then
 * closes. GetParamView fetches data view 34902, leaves out the ids in excludedParamIds and adds
 * two boolean columns. LoadParamList labels each row as "name(code)" and stores its DataRowView in
 * the item's Tag, which the submit handler reads back into LstReturn. Callers read LstReturn after
 * the page closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.PERef;
using ZalveZa.Helper;

namespace ZalveZa.Controls
{
    public class frmAllParam : UIPageBase
    {
        private long bomDoorHeaderId;
        private DataTable dtParamReturn;
        private string excludedParamIds;
        private List<DataRow> lstReturn;
        private IContainer components;
        private ListView listView1;
        private ToolStrip toolStrip1;
        private ERPToolButton btnClose;
        private ERPToolButton btnSubmit;

        #region Style
        /// <summary>
        /// Uses the application background colour from CustomStyle for both the toolstrip and the
        /// page so they match after a style change.
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            Color backColor = CustomStyle.ColorAppBack;
            toolStrip1.BackColor = backColor;
            BackColor = backColor;
        }
        #endregion

        #region Page
        /// <summary>
        /// Raises the page-ready event with new args once the base preparation is done.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            OnPageReady(e);
        }
        #endregion

        #region Constructor
        public frmAllParam()
        {
            InitializeComponent();
        }

        public DataTable DTParamReturn
        {
            get
            {
                return dtParamReturn;
            }
        }

        /// <summary>
        /// Null until submit is clicked; after that it holds the checked rows, possibly none.
        /// </summary>
        public List<DataRow> LstReturn
        {
            get
            {
                return lstReturn;
            }
        }
        #endregion

        #region Data
        private void LoadParamList()
        {
            foreach (DataRowView row in GetParamView())
            {
                // TrimEnd with an empty array trims trailing whitespace, so name "Width  " and
                // code "W " show as "Width(W)".
                ListViewItem item = new ListViewItem(row["BOMParmName"].ToString().TrimEnd(new char[0]) + "(" + row["BOMParmCode"].ToString().TrimEnd(new char[0]) + ")");
                item.Tag = row;
                listView1.Items.Add(item);
            }
        }

        private DataView GetParamView()
        {
            string filter = string.Empty;
            // The id list is spliced into an in clause, so "3,7" gives " BOMDoorParmID not in
            // (3,7)".
            if (excludedParamIds != "")
            {
                filter = " BOMDoorParmID not in (" + excludedParamIds + ")";
            }
            DataView view = (DataView)ClientFunction.GetDataView(34902, filter);
            // The columns go onto the view's underlying table, so every row in the view gets them;
            // adding a name the table already has throws DuplicateNameException.
            view.Table.Columns.Add("CanBeEmpty", typeof(bool));
            view.Table.Columns.Add("CaculateCanEdit", typeof(bool));
            return view;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            DataRowView rowView;
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("BOMDoorHeaderID", typeof(long));
                dt.Columns.Add("BOMDoorHeaderParmIDStr", typeof(string));
                dt.Columns.Add("DTParam", typeof(DataTable));
                // A new list replaces any earlier result, so only items checked at this click are
                // returned, in list order.
                lstReturn = new List<DataRow>();
                foreach (ListViewItem item in listView1.Items)
                {
                    if (!item.Checked)
                    {
                        continue;
                    }
                    // Items without a Tag are skipped, since there is no row to recover.
                    if (item.Tag == null)
                    {
                        continue;
                    }
                    rowView = item.Tag as DataRowView;
                    lstReturn.Add((DataRow)rowView.Row);
                }
                Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Filters to one header and a comma-separated id list: headerId 5 with "1,2" gives
        /// "BOMDoorHeaderID=5 and BOMDoorHeaderParmID in (1,2)".
        /// </summary>
        private DataView GetHeaderParamView(long headerId, string paramIds)
        {
            return (DataView)ClientFunction.GetDataView(49804, "BOMDoorHeaderID=" + headerId + " and BOMDoorHeaderParmID in (" + paramIds + ")");
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Components are disposed only on an explicit Dispose, not from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Layout is suspended while the docked, checkbox-enabled list and the toolstrip are set
        /// up, then applied once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAllParam));
            listView1 = new ListView();
            toolStrip1 = new ToolStrip();
            btnClose = new ERPToolButton();
            btnSubmit = new ERPToolButton();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            listView1.BorderStyle = BorderStyle.FixedSingle;
            listView1.CheckBoxes = true;
            listView1.Dock = DockStyle.Fill;
            listView1.Location = new Point(0, 0x23);
            listView1.Name = "listView1";
            listView1.Size = new Size(0x10f, 0xda);
            listView1.TabIndex = 0;
            listView1.UseCompatibleStateImageBehavior = false;
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnClose, btnSubmit });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(0x10f, 0x23);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            btnClose.Image = (Image)resources.GetObject("btnClose.Image");
            btnClose.ImageTransparentColor = Color.Magenta;
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(0x21, 0x20);
            btnClose.Text = "";
            btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            btnClose.Click += new EventHandler(btnClose_Click);
            btnSubmit.Image = (Image)resources.GetObject("btnSubmit.Image");
            btnSubmit.ImageTransparentColor = Color.Magenta;
            btnSubmit.Name = "btnSubmit";
            btnSubmit.Size = new Size(0x21, 0x20);
            btnSubmit.Text = "";
            btnSubmit.TextImageRelation = TextImageRelation.ImageAboveText;
            btnSubmit.Click += new EventHandler(btnSubmit_Click);
            base.AutoScaleDimensions = new SizeF(6F, 12F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(listView1);
            base.Controls.Add(toolStrip1);
            base.Name = "frmAllParam";
            PageTitle = "添加参数";
            base.Size = new Size(0x10f, 0xfd);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}

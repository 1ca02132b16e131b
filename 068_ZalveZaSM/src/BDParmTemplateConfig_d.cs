/*
 * Lets the user edit one parameter template text and save it. On load, the page reads the stored
 * template into the rich text box, then fills the list with parameters from a second query,
 * keeping each source DataRow in the item's Tag. Selecting a list item shows that row's details in
 * the description label, and double-clicking inserts a bracketed reference to the parameter at the
 * caret. Submit sends the whole edited text back through a stored procedure call.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{
    public partial class BDParmTemplateConfig_d : UIPageBase
    {
        public BDParmTemplateConfig_d()
        {
            InitializeComponent();
            // The label fills its group box, with padding that keeps the multi-line detail text
            // clear of the box's top edge.
            this.lblDescription.AutoSize = true;
            this.lblDescription.Dock = DockStyle.Fill;
            this.lblDescription.Padding = new Padding(5, 20, 5, 0);
            this.DialogSizeAuto = true;
            this.richTextBox1.AllowDrop = true;
            this.lvParm.AllowDrop = true;
            // The selection stays visible while the list has focus, so the user can see where a
            // double-click will insert.
            this.richTextBox1.HideSelection = false;
            this.Load += new EventHandler(this.BDParmTemplateConfig_Load);
            this.lvParm.MouseDown += new MouseEventHandler(this.lvParm_MouseDown);
            this.richTextBox1.DragEnter += new DragEventHandler(this.richTextBox1_DragEnter);
            this.richTextBox1.DragDrop += new DragEventHandler(this.richTextBox1_DragDrop);
            this.lvParm.DoubleClick += new EventHandler(this.lvParm_DoubleClick);
            this.lvParm.SelectedIndexChanged += new EventHandler(this.lvParm_SelectedIndexChanged);
        }

        private void lvParm_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The event also fires when the selection is cleared; the label is then emptied
                // below.
                if (this.lvParm.SelectedItems != null)
                {
                    if (this.lvParm.SelectedItems.Count > 0)
                    {
                        // Tag holds the DataRow stored by listViewBind, so the details come
                        // straight from the query result without another lookup.
                        DataRow x = this.lvParm.SelectedItems[0].Tag as DataRow;
                        string desc = "";
                        desc += "数据类型:";
                        // TrimEnd with an empty array removes trailing whitespace, which padded
                        // text columns can carry.
                        desc += x["DoorParmDBTypeConstText"].ToString().TrimEnd(new char[] { });
                        desc += "\n\n";
                        desc += "参数格式:";
                        desc += x["ParmDigitsTypeConstText"].ToString().TrimEnd(new char[] { });
                        desc += "\n\n";
                        desc += "控件类型:";
                        desc += x["ControlTypeConstText"].ToString().TrimEnd(new char[] { });
                        desc += "\n\n";
                        desc += "参数公式:";
                        desc += x["BOMDoorParmFormula"].ToString().TrimEnd(new char[] { });
                        desc += "\n\n";
                        desc += "关联编码项目:";
                        desc += x["NCodeClassName"].ToString().TrimEnd(new char[] { });
                        desc += "\n\n";
                        desc += "备注:";
                        desc += x["Description"].ToString().TrimEnd(new char[] { });
                        this.lblDescription.Text = desc;
                    }
                    else
                    {
                        this.lblDescription.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void lvParm_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.lvParm.SelectedItems != null)
                {
                    if (this.lvParm.SelectedItems.Count > 0)
                    {
                        DataRow x = this.lvParm.SelectedItems[0].Tag as DataRow;
                        string parmName = x["BOMParmName"].ToString().TrimEnd(new char[] { });
                        string parmCode = x["BOMParmCode"].ToString().TrimEnd(new char[] { });
                        // Example: name "Width" and code "W" give "[Width:][W] ", 12 characters
                        // including the trailing space.
                        string parmOpr = "[" + parmName + ":][" + parmCode + "] ";
                        int selectionStart = this.richTextBox1.SelectionStart;
                        // Replacing Text resets the caret, so the original position is saved first
                        // and restored after the insert.
                        this.richTextBox1.Text = this.richTextBox1.Text.Insert(selectionStart, parmOpr);
                        // With the caret at 5 and the 12-character example, the caret ends at 17,
                        // right after the inserted text.
                        this.richTextBox1.SelectionStart = selectionStart + parmOpr.Length;
                    }
               }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void richTextBox1_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                ListViewItem z = e.Data.GetData(typeof(ListViewItem)) as ListViewItem;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void richTextBox1_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void lvParm_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void BDParmTemplateConfig_Load(object sender, EventArgs e)
        {
            try
            {
                // The template text is loaded before the list is filled; an error in either step
                // is reported and stops the rest.
                this.getParmTemplateText();
                this.listViewBind();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void listViewBind()
        {
            DataView dvParmList = ClientExcuteSQL.ExecuteViewQuery(34900, "");
            // Widths are 60% and 30% of the list's current width, e.g. 218 pixels gives 130 and
            // 65; adding columns here means each call appends another pair.
            this.lvParm.Columns.Add("参数名称", (int)(this.lvParm.Width * 0.6));
            this.lvParm.Columns.Add("参数编码", (int)(this.lvParm.Width * 0.3));
            // BeginUpdate and EndUpdate keep the list from redrawing once for each added item.
            this.lvParm.BeginUpdate();
            this.lvParm.View = System.Windows.Forms.View.Details;
            ListViewItem parmItem = null;
            foreach (DataRowView drv in dvParmList)
            {
                // Rows without a BOMDoorParmID are skipped, so only rows with that value appear in
                // the list.
                if (drv["BOMDoorParmID"] == DBNull.Value)
                {
                    continue;
                }
                parmItem = new ListViewItem(drv["BOMParmName"].ToString().TrimEnd(new char[] { }));
                parmItem.SubItems.Add(drv["BOMParmCode"].ToString().TrimEnd(new char[] { }));
                // The whole row is kept so selection and double-click can read columns that the
                // list does not show.
                parmItem.Tag = drv.Row;
                this.lvParm.Items.Add(parmItem);
            }
            this.lvParm.EndUpdate();
        }

        private void getParmTemplateText()
        {
            DataView dvResult = ClientExcuteSQL.ExecuteViewQuery(1003300, "");
            // If the query returns no rows, the text box keeps whatever it held; only the first
            // row is read otherwise.
            if (dvResult.Count > 0)
            {
                this.richTextBox1.Text = dvResult[0]["ParmTemplate"].ToString().TrimEnd(new char[] { });
            }
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // The page signals it is ready immediately after the base preparation, since its data
            // is loaded later in Load.
            this.OnPageReady(new UIReadyEventArgs());
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // The procedure receives a one-row table whose single ParmTemplate column holds
                // the full text box content.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("ParmTemplate", typeof(string));
                DataRow row = dataTable.NewRow();
                row["ParmTemplate"] = this.richTextBox1.Text;
                dataTable.Rows.Add(row);
                // AcceptChanges marks the new row as unchanged before it is passed on.
                dataTable.AcceptChanges();

                DataView dataView = null;
                DataSet dataSet = null;
                // The view and data set passed by reference are not read after the call.
                ClientExcuteSQL.ExecuteSP(34903, dataTable, ref dataView, ref dataSet);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}

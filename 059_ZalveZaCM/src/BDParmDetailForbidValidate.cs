/*
 * Lists the parameter rows about to be forbidden, each with its code, name, usage count and the
 * names of the headers that use it, then sends the checked rows' IDs to a stored procedure. The
 * constructor fills the list by refiltering the two supplied views for each row. OnLoad then hooks
 * up the batch checkbox and checks it, so every item starts checked. The forbid button builds a
 * one-column ID table, makes a single procedure call and closes the page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIBase;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZENROVIO.BaseObject.BaseContants;

namespace ZalveZa.CM
{
    public partial class BDParmDetailForbidValidate : UIPageBase
    {
        public BDParmDetailForbidValidate(List<DataRow> lstRows, DataView dvUsedParm, DataView dvBOMDoorHeader)
        {
            this.InitializeComponent();
            this.DialogSizeAuto = true;
            foreach (DataRow row in lstRows)
            {
                // The item's own text stays empty, so column 0 shows only the checkbox and the
                // added subitems fill the later columns.
                ListViewItem item = new ListViewItem();
                item.SubItems.Add(row["BOMParmCode"].ToString().TrimEnd());
                item.SubItems.Add(row["BOMParmName"].ToString().TrimEnd());
                // This changes the caller's view, which stays filtered to the last row's ID after
                // the constructor returns.
                dvUsedParm.RowFilter = "BOMDoorParmID = " + row["BOMDoorParmID"].ToString();
                string usedString = "";
                foreach (DataRowView usedRowView in dvUsedParm)
                {
                    // Only the first matching header is read, and a usage row with no matching
                    // header adds nothing to the text.
                    dvBOMDoorHeader.RowFilter = "BOMDoorHeaderID=" + usedRowView["BOMDoorHeaderID"].ToString();
                    if (dvBOMDoorHeader.Count > 0)
                    {
                        if (usedString != "")
                        {
                            usedString += ",";
                        }
                        usedString += "[" +
                            dvBOMDoorHeader[0]["ItemNCodeName"].ToString().TrimEnd() + "]";
                    }
                }
                // The count covers every usage row, including those with no header, so two usages
                // with one header found show "2" beside "[X]".
                item.SubItems.Add(dvUsedParm.Count.ToString());
                item.SubItems.Add(usedString);
                item.Tag = row;
                this.lvParm.Items.Add(item);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The handler is attached before Checked is set to true, so the change fires it and
            // checks every item already added.
            this.cbBatch.CheckedChanged += new System.EventHandler(this.OnBatchCheckedChanged);
            this.cbBatch.Checked = true;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs uiready = new UIReadyEventArgs();
            OnPageReady(uiready);
        }


        void OnBatchCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in this.lvParm.Items)
                {
                    item.Checked = this.cbBatch.Checked;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 禁用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing checked, the procedure is not called and the page stays open.
                if (this.lvParm.CheckedItems.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请勾选需要禁用的参数。");
                    return;
                }
                if (WinFunction.ShowConfirmMessage("是否确定禁用所选参数？") == DialogResult.Yes)
                {
                    DataTable dtForbid = new DataTable();
                    dtForbid.Columns.Add("BOMDoorParmID", typeof(long));
                    foreach (ListViewItem item in this.lvParm.CheckedItems)
                    {
                        // Each Tag holds the source row set in the constructor.
                        DataRow row = item.Tag as DataRow;
                        DataRow newRow = dtForbid.NewRow();
                        dtForbid.Rows.Add(newRow);
                        newRow["BOMDoorParmID"] = row["BOMDoorParmID"];
                    }

                    DataView dvResult = null;
                    DataSet dsResult = null;
                    // Results are ignored, and an exception skips Close, so the page stays open
                    // after the error is handled.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(SPName.Sp_BOMDoorParm_Forbid_Save,
                        dtForbid, ref dvResult, ref dsResult);
                    this.Close();
                }
            }
            catch (Exception sysEx)
            {
                WinFunction.DealWithError(sysEx);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception sysEx)
            {
                WinFunction.DealWithError(sysEx);
            }
        }
    }
}

/*
 * Provides a small dialog for copying a door-type series under a new name. The constructor stores
 * the source item, factory-series and BOM-header IDs, and on load the name box is prefilled with
 * the source item's name prefixed by "复制". On save, Save rejects an empty or already-used name by
 * throwing, and only then does SLFactorySeries_Copy send the source IDs and new name to a stored
 * procedure and record the returned series ID. Errors from either step go to
 * WinFunction.DealWithError and leave the dialog open.
 */
using System;
using System.Windows.Forms;
using ZalveZa.UIBase;
using System.Data;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.BaseType;

namespace ZalveZa.BD.SLDoorGlass
{
    public class frmCopyItemName : UIPageBase
    {
        long FactorySeriesID = 0;
        /// <summary>
        /// The three CopyFrom IDs are set only by the three-argument constructor and remain 0 with
        /// the parameterless one.
        /// </summary>
        long CopyFromItemNCodeID = 0;
        long CopyFromFactorySeriesID = 0;
        long CopyFromBOMDoorHeaderID = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtDoorStructSeriesName;
        private System.Windows.Forms.Label lblSeriesName;

        public frmCopyItemName()
        {
            InitializeComponent();

            this.DialogSizeAuto = true;
        }

        /// <summary>
        /// The parameter CopyFromFactorySeriesID shares the field's name, so the assignment needs
        /// "this." to reach the field.
        /// </summary>
        public frmCopyItemName(long ItemNCodeID,long CopyFromFactorySeriesID,long BOMDoorHeaderID)
        {
            InitializeComponent();
            CopyFromItemNCodeID = ItemNCodeID;
            this.CopyFromFactorySeriesID = CopyFromFactorySeriesID;
            CopyFromBOMDoorHeaderID = BOMDoorHeaderID;
            this.DialogSizeAuto = true;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs objEArgs = new UIReadyEventArgs();
            this.OnPageReady(objEArgs);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With the parameterless constructor this ID is 0, so the name box starts empty.
            if (CopyFromItemNCodeID>0)
            { 
                this.MMBOMDoorHeaderInfo(CopyFromItemNCodeID);
            }
        }

        private void MMBOMDoorHeaderInfo(long ItemNCodeID)
        {
            using (DataView doorHeaderInfoView = MMBOMDoorHeader_Get(ItemNCodeID))
            {
                if (doorHeaderInfoView.Count > 0)
                {
                    // Only the first returned row is used, with trailing spaces removed before the
                    // prefix is joined.
                    this.txtDoorStructSeriesName.Text = "复制" + doorHeaderInfoView[0]["ItemNCodeName"].ToString().TrimEnd();
                }
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            try
            {
                // Save throws on an empty or duplicate name, which skips the copy and the Close
                // call and lands in the catch.
                Save();
                SLFactorySeries_Copy(CopyFromFactorySeriesID, this.txtDoorStructSeriesName.Text.TrimEnd());

                this.Close();
            }
            catch (Exception exec)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exec);
            }

        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exec)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exec);
            }
        }

        public DataView MMBOMDoorHeader_Get(long ItemNCodeID)
        {
            // The filter is built from the CopyFromItemNCodeID field.
            return (DataView)ClientExcuteSQL.ExecuteViewQuery(
                          1001600, "ItemNCodeName",
                          "ItemNCodeID=" + CopyFromItemNCodeID);
        }

        public void SLFactorySeries_Copy(long CopyFromFactorySeriesID,string FactorySeriesName)
        {
            // The ItemNCodeID, BOMDoorHeaderID and FactorySeriesID columns are never set, so they
            // reach the procedure as DBNull.
            DataTable InputTable = new DataTable();
            InputTable.Columns.Add("ItemNCodeID", typeof(long));
            InputTable.Columns.Add("BOMDoorHeaderID", typeof(long));
            InputTable.Columns.Add("FactorySeriesID", typeof(long));
            InputTable.Columns.Add("CopyFromItemNCodeID", typeof(long));
            InputTable.Columns.Add("CopyFromBOMDoorHeaderID", typeof(long));
            InputTable.Columns.Add("CopyFromFactorySeriesID", typeof(long));
            InputTable.Columns.Add("FactorySeriesName", typeof(string));
            
            DataRow row = (DataRow)InputTable.NewRow();
            row["FactorySeriesName"] = FactorySeriesName;
            row["CopyFromFactorySeriesID"] = CopyFromFactorySeriesID;
            row["CopyFromItemNCodeID"] = CopyFromItemNCodeID;
            row["CopyFromBOMDoorHeaderID"] = CopyFromBOMDoorHeaderID;
            InputTable.Rows.Add(row);
            // AcceptChanges marks the added row Unchanged before the table is passed on.
            InputTable.AcceptChanges();

            DataSet ds = null;
            DataView dataView = null;
            ClientExcuteSQL.ExecuteSP(1001813, InputTable, ref dataView, ref ds);
            // The new ID comes from column "@FactorySeriesID" of the first row of the first table;
            // if that value is DBNull, FactorySeriesID keeps its old value.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["@FactorySeriesID"] != DBNull.Value)
                {
                    FactorySeriesID = Convert.ToInt64(ds.Tables[0].Rows[0]["@FactorySeriesID"]);
                }
            }
        }

        private bool Save()
        {
            DataView dataView;
            // Trim catches whitespace-only names, but the lookup and the copy use TrimEnd only, so
            // leading spaces remain part of the name.
            if (this.txtDoorStructSeriesName.Text.Trim().TrimEnd() == "")
                throw new Exception("[门型名称]不能为空！");
            dataView = SLFactorySeries_Get(this.txtDoorStructSeriesName.Text.TrimEnd());
            try
            {
                // Once an ID is known, rows with that ID are filtered out, so a series keeping its
                // own name does not count as a duplicate; while it is 0, any match fails.
                if (this.FactorySeriesID > 0)
                {
                    dataView.RowFilter = "FactorySeriesID<>" + FactorySeriesID;
                    if (dataView.Count > 0)
                    {
                        throw new Exception("该名称已存在，请重新命名！");
                    }
                }
                else
                {
                    if (dataView.Count > 0)
                    {
                        throw new Exception("该名称已存在，请重新命名！");
                    }
                }

            }
            finally
            {
                // The finally block disposes the view whether or not a duplicate exception was
                // thrown.
                if (dataView != null)
                    dataView.Dispose();
            }
            return true;
        }

        /// <summary>
        /// 门型编码
        /// </summary>
        /// <param name="FactorySeriesID">门型ID</param>
        /// <returns></returns>
        public DataView SLFactorySeries_Get(long FactorySeriesID)
        {
            return (DataView)ClientExcuteSQL.ExecuteViewQuery(
                1102100, "FactorySeriesID=" + FactorySeriesID);
        }

        /// <summary>
        /// 门型编码
        /// </summary>
        /// <param name="FactorySeriesName">门型名字</param>
        /// <returns></returns>
        public DataView SLFactorySeries_Get(string FactorySeriesName)
        {
            // Single quotes are doubled for the filter literal, so O'Neil becomes 'O''Neil'. A
            // null name passes through unchanged.
            string escapedName = FactorySeriesName == null ? FactorySeriesName : FactorySeriesName.Replace("'", "''");
            return (DataView)ClientExcuteSQL.ExecuteViewQuery(1102100, "FactorySeriesName='" + escapedName + "'");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel is wired to simpleButton1_Click, which only closes the dialog. Save is wired to
        /// simpleButton2_Click, which validates, copies, then closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtDoorStructSeriesName = new System.Windows.Forms.TextBox();
            this.lblSeriesName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //  btnCancel
            btnCancel.Location = new System.Drawing.Point(232, 51);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(52, 23);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(this.simpleButton1_Click);
            //  btnSave
            btnSave.Location = new System.Drawing.Point(141, 51);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(77, 23);
            btnSave.TabIndex = 10;
            btnSave.Text = "";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new System.EventHandler(this.simpleButton2_Click);
            //  txtDoorStructSeriesName
            this.txtDoorStructSeriesName.Location = new System.Drawing.Point(103, 15);
            this.txtDoorStructSeriesName.Name = "txtDoorStructSeriesName";
            this.txtDoorStructSeriesName.Size = new System.Drawing.Size(173, 21);
            this.txtDoorStructSeriesName.TabIndex = 8;
            //  lblSeriesName
            this.lblSeriesName.AutoSize = true;
            this.lblSeriesName.Location = new System.Drawing.Point(20, 18);
            this.lblSeriesName.Name = "label1";
            this.lblSeriesName.Size = new System.Drawing.Size(77, 12);
            this.lblSeriesName.TabIndex = 7;
            this.lblSeriesName.Text = "";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnSave);
            this.Controls.Add(this.txtDoorStructSeriesName);
            this.Controls.Add(this.lblSeriesName);
            this.Name = "frmEditItemName";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(300, 87);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

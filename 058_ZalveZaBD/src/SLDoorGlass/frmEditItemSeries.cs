/*
 * Provides a dialog that creates or renames a factory series node under a given parent and links
 * it to a leaf door-structure series chosen from a combo box. Loading fills the combo from a query
 * filtered to leaf rows and, when an existing ID was passed, fills the name and selection from
 * that record. Each save runs SaveValidate first, then SaveObj, which inserts when the current ID
 * is 0 and updates otherwise. The current ID field is shared state: an insert writes the new ID
 * back into it and "save and continue" resets it to 0.
 */
using System;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZENROVIO.Base.DataInterface;
using CYSAREX.PF.DWPUB.Contants;

namespace ZalveZa.BD.SLDoorGlass
{
    /// <summary>
    /// Using the one-argument constructor leaves the current ID at 0, so the form opens empty in
    /// insert mode; the two-argument constructor sets it, so OnLoad reads that record for editing.
    /// </summary>
    public class frmEditItemSeries : UIPageBase
    {
        /// <summary>
        /// 父级节点ID
        /// </summary>
        private long lParentFactorySeriesID;
        /// <summary>
        /// 当前节点ID
        /// </summary>
        private long lFactorySeriesID;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSaveAndContinue;
        private System.Windows.Forms.TextBox txtDoorStructSeriesName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbDoorStructSeriesName;
        private System.Windows.Forms.RadioButton rbWin;
        private System.Windows.Forms.RadioButton rbCom;

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Signals readiness right after the base preparation, with no data of its own to wait
            // for.
            this.OnPageReady(new UIReadyEventArgs());
        }

        public frmEditItemSeries(long ParentFactorySeriesID)
        {
            InitializeComponent();

            lParentFactorySeriesID = ParentFactorySeriesID;

            this.DialogSizeAuto = true;
        }

        public frmEditItemSeries(long FactorySeriesID, long ParentFactorySeriesID)
        {
            InitializeComponent();

            lFactorySeriesID = FactorySeriesID;
            lParentFactorySeriesID = ParentFactorySeriesID;

            this.DialogSizeAuto = true;
        }

        #region 初始化相关方法
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeControls();
            // Only a positive ID loads stored values; 0 keeps the blank insert layout.
            if (lFactorySeriesID > 0)
            {
                InitControlsValue(lFactorySeriesID);
            }
        }

        private void InitializeControls()
        {
            //加载所属窗型
            System.Data.DataView dv = SLBOMDoorStructSeries_GetAll();

            // The combo is bound to the view itself, so the row filter applied next also limits
            // the items it shows.
            cbDoorStructSeriesName.DataSource = dv;

            // Only rows with SeriesIsLeaf=1 remain, so a non-leaf door-structure series can never
            // be selected.
            dv.RowFilter = "SeriesIsLeaf=1";

            cbDoorStructSeriesName.ValueMember = "DoorStructSeriesID";
            cbDoorStructSeriesName.DisplayMember = "DoorStructSeriesName";
        }

        /// <summary>
        /// 初始化界面值
        /// </summary>
        /// <param name="FactorySeriesID"></param>
        private void InitControlsValue(long FactorySeriesID)
        {
            // The view is disposed in the finally block whether or not a row was found; an empty
            // result leaves the controls blank.
            System.Data.DataView dv = SLFactorySeries_Get(FactorySeriesID);

            try
            {
                if (dv.Count > 0)
                {
                    // Trailing spaces are trimmed, matching the TrimEnd applied when names are
                    // saved and compared.
                    this.txtDoorStructSeriesName.Text = dv[0]["FactorySeriesName"].ToString().TrimEnd();
                    cbDoorStructSeriesName.SelectedValue = dv[0]["DoorStructSeriesID"];
                }
            }
            finally
            {
                if (dv != null)
                {
                    dv.Dispose();
                }
            }
        }
        #endregion

        #region 事件
        private void btnSaveAndContinue_Click(object sender, EventArgs e)
        {
            try
            {
                SaveValidate();
                SaveObj();

                // Clears only the name and resets the ID to 0, so the next save inserts another
                // sibling under the same parent while the combo and radio choice stay as they
                // were.
                txtDoorStructSeriesName.Text = "";
                lFactorySeriesID = 0;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveValidate();
                SaveObj();
                // The form closes only after both calls succeed; a validation or save exception
                // goes to DealWithError and the dialog stays open.
                this.Close();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs ex)
        {
            try
            {
                this.Close();
            }
            catch (Exception ey)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ey);
            }
        }

        private void SaveObj()
        {
            long DoorStructSeriesID;

            if (cbDoorStructSeriesName.Text != "")
            {
                // Because the combo is a drop-down list, non-empty text means an item is selected
                // and SelectedValue holds its DoorStructSeriesID.
                DoorStructSeriesID = Convert.ToInt64(cbDoorStructSeriesName.SelectedValue);
            }
            else
            {
                DoorStructSeriesID = 0;
            }

            // ID 0 means insert, and the out argument stores the new ID in the field, so a second
            // save on the same form takes the update branch.
            if (lFactorySeriesID == 0)
            {
                SLFactorySeries_Insert(out lFactorySeriesID, this.txtDoorStructSeriesName.Text.TrimEnd(), lParentFactorySeriesID, DoorStructSeriesID);
            }
            else
            {
                SLFactorySeries_Update(lFactorySeriesID, txtDoorStructSeriesName.Text.TrimEnd(), DoorStructSeriesID);
            }
        }

        /// <summary>
        /// 验证是否正确，返回true可以保存，如果不能保存，直接抛出异常
        /// </summary>
        private bool SaveValidate()
        {
            // Checks run in this order: empty name, duplicate name, then empty combo; the first
            // failure throws and the later checks are skipped.
            if (txtDoorStructSeriesName.Text.TrimEnd() == "")
            {
                throw new Exception("[门型名称]不能为空！");
            }

            System.Data.DataView dv = SLFactorySeries_Get(this.txtDoorStructSeriesName.Text.TrimEnd());

            try
            {
                if (lFactorySeriesID > 0)
                {
                    // When editing, the record's own row is filtered out, e.g. ID 42 named "A":
                    // the name query returns row 42, "FactorySeriesID<>42" leaves 0 rows, and the
                    // save is allowed.
                    dv.RowFilter = "FactorySeriesID<>" + lFactorySeriesID;

                    if (dv.Count > 0)
                    {
                        throw new Exception("该名称已存在，请重新命名！");
                    }
                }
                else
                {
                    if (dv.Count > 0)
                    {
                        throw new Exception("该名称已存在，请重新命名！");
                    }
                }

                // The combo text is required even when the combined-window option has disabled the
                // combo.
                if (cbDoorStructSeriesName.Text == "")
                {
                    throw new Exception("[所属窗型]所属窗型不能为空！");
                }
            }
            finally
            {
                if (dv != null)
                {
                    dv.Dispose();
                }
            }

            return true;
        }
        #endregion

        #region 加载控件相关方法
        /// <summary>
        /// 获取门窗结构系列CWB_ALU_DOORSTRUCT.DoorStructSeriesID,DoorStructSeriesName,ParentSeriesID,IsLeaf列
        /// </summary>
        public System.Data.DataView SLBOMDoorStructSeries_GetAll()
        {
            // The as cast yields null if the query result is not a DataView.
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1101300, "") as System.Data.DataView;
        }

        /// <summary>
        /// Desc:按FactorySeriesID查询
        /// </summary>
        public System.Data.DataView SLFactorySeries_Get(long FactorySeriesID)
        {
            // Builds a filter such as "FactorySeriesID=42" for query 1102100, the same query the
            // name overload uses.
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1102100, "FactorySeriesID=" + FactorySeriesID) as System.Data.DataView;
        }

        /// <summary>
        /// 增加只能指定部分字段
        /// </summary>
        public void SLFactorySeries_Insert(out long FactorySeriesID, string FactorySeriesName, long ParentFactorySeriesID, long DoorStructSeriesID)
        {
            // Stays 0 unless the procedure returns a non-null @FactorySeriesID.
            FactorySeriesID = 0;

            System.Data.DataTable dtIn = new System.Data.DataTable();
            dtIn.Columns.Add("FactorySeriesID", typeof(long));
            dtIn.Columns.Add("FactorySeriesName", typeof(String));
            dtIn.Columns.Add("ParentFactorySeriesID", typeof(Int64));
            dtIn.Columns.Add("DoorStructSeriesID", typeof(Int64));
            // FactorySeriesID, ItemNCodeID and BOMDoorHeaderID get columns but no values, so they
            // stay DBNull in the row sent.
            dtIn.Columns.Add("ItemNCodeID", typeof(long));
            dtIn.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtIn.Columns.Add("ItemType", typeof(Int32));

            System.Data.DataRow dr = dtIn.NewRow();
            dr["FactorySeriesName"] = FactorySeriesName;
            dr["ParentFactorySeriesID"] = ParentFactorySeriesID;
            dr["DoorStructSeriesID"] = DoorStructSeriesID;
            // ItemType follows the radio buttons: rbWin checked gives 窗型, otherwise 组合窗型.
            dr["ItemType"] = rbWin.Checked == true ? (int)ItemTypeEnum.窗型 : (int)ItemTypeEnum.组合窗型;
            dtIn.Rows.Add(dr);
            dtIn.AcceptChanges();

            System.Data.DataView dvOut = null;
            System.Data.DataSet dsOut = null;

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001809, dtIn, ref dvOut, ref dsOut);

            // The new ID is read from the first row of the first result table only when that table
            // exists, has a row and the value is not DBNull.
            if (dsOut.Tables.Count > 0 && dsOut.Tables[0].Rows.Count > 0 && dsOut.Tables[0].Rows[0]["@FactorySeriesID"] != DBNull.Value)
            {
                FactorySeriesID = Convert.ToInt64(dsOut.Tables[0].Rows[0]["@FactorySeriesID"]);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void SLFactorySeries_Update(long FactorySeriesID, string FactorySeriesName, long DoorStructSeriesID)
        {
            // Only ID, name and DoorStructSeriesID are sent, so parent and ItemType chosen at
            // insert time are not changed by an edit.
            System.Data.DataTable dtIn = new System.Data.DataTable();
            dtIn.Columns.Add("FactorySeriesID", typeof(Int64));
            dtIn.Columns.Add("FactorySeriesName", typeof(String));
            dtIn.Columns.Add("DoorStructSeriesID", typeof(Int64));

            System.Data.DataRow dr = dtIn.NewRow();
            dr["FactorySeriesID"] = FactorySeriesID;
            dr["FactorySeriesName"] = FactorySeriesName;
            dr["DoorStructSeriesID"] = DoorStructSeriesID;

            dtIn.Rows.Add(dr);
            dtIn.AcceptChanges();

            System.Data.DataView dvOut = null;
            System.Data.DataSet dsOut = null;

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1102101, dtIn, ref dvOut, ref dsOut);
        }

        /// <summary>
        /// Desc:按FactorySeriesName查询
        /// </summary>
        public System.Data.DataView SLFactorySeries_Get(string FactorySeriesName)
        {
            // Single quotes are doubled so the name stays inside the literal, e.g. O'Neil becomes
            // FactorySeriesName='O''Neil'.
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1102100, "FactorySeriesName='" + (FactorySeriesName ?? "").Replace("'", "''") + "'") as System.Data.DataView;
        }
        #endregion

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only rbWin's CheckedChanged is wired, but checking rbCom unchecks rbWin and
                // raises it, so the combo is enabled exactly when rbWin is checked.
                cbDoorStructSeriesName.Enabled = rbWin.Checked;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then lets the base class
            // release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// rbWin starts checked, so the combo starts enabled and inserts default to 窗型; the
        /// save-and-continue button is created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveAndContinue = new System.Windows.Forms.Button();
            this.txtDoorStructSeriesName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbDoorStructSeriesName = new System.Windows.Forms.ComboBox();
            this.rbWin = new System.Windows.Forms.RadioButton();
            this.rbCom = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(294, 82);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(52, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(199, 82);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(77, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "保存并关闭";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAndContinue
            // 
            this.btnSaveAndContinue.Location = new System.Drawing.Point(86, 82);
            this.btnSaveAndContinue.Name = "btnSaveAndContinue";
            this.btnSaveAndContinue.Size = new System.Drawing.Size(97, 23);
            this.btnSaveAndContinue.TabIndex = 9;
            this.btnSaveAndContinue.Text = "保存并继续添加";
            this.btnSaveAndContinue.UseVisualStyleBackColor = true;
            this.btnSaveAndContinue.Visible = false;
            this.btnSaveAndContinue.Click += new System.EventHandler(this.btnSaveAndContinue_Click);
            // 
            // txtDoorStructSeriesName
            // 
            this.txtDoorStructSeriesName.Location = new System.Drawing.Point(103, 15);
            this.txtDoorStructSeriesName.Name = "txtDoorStructSeriesName";
            this.txtDoorStructSeriesName.Size = new System.Drawing.Size(245, 21);
            this.txtDoorStructSeriesName.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "型材系列名称";
            // 
            // cbDoorStructSeriesName
            // 
            this.cbDoorStructSeriesName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDoorStructSeriesName.FormattingEnabled = true;
            this.cbDoorStructSeriesName.Location = new System.Drawing.Point(103, 49);
            this.cbDoorStructSeriesName.Name = "cbDoorStructSeriesName";
            this.cbDoorStructSeriesName.Size = new System.Drawing.Size(173, 20);
            this.cbDoorStructSeriesName.TabIndex = 13;
            // 
            // rbWin
            // 
            this.rbWin.AutoSize = true;
            this.rbWin.Checked = true;
            this.rbWin.Location = new System.Drawing.Point(22, 52);
            this.rbWin.Name = "rbWin";
            this.rbWin.Size = new System.Drawing.Size(71, 16);
            this.rbWin.TabIndex = 14;
            this.rbWin.TabStop = true;
            this.rbWin.Text = "所属窗型";
            this.rbWin.UseVisualStyleBackColor = true;
            this.rbWin.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbCom
            // 
            this.rbCom.AutoSize = true;
            this.rbCom.Location = new System.Drawing.Point(291, 52);
            this.rbCom.Name = "rbCom";
            this.rbCom.Size = new System.Drawing.Size(59, 16);
            this.rbCom.TabIndex = 15;
            this.rbCom.TabStop = true;
            this.rbCom.Text = "组合窗";
            this.rbCom.UseVisualStyleBackColor = true;
            // 
            // frmEditItemSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbCom);
            this.Controls.Add(this.rbWin);
            this.Controls.Add(this.cbDoorStructSeriesName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSaveAndContinue);
            this.Controls.Add(this.txtDoorStructSeriesName);
            this.Controls.Add(this.label1);
            this.Name = "frmEditItemSeries";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(372, 124);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

/*
 * A page that edits which code items are allowed for one BOM door parameter. The constructor
 * stores the header, parameter, class and content IDs, builds the controls, then fills a checkbox
 * list. It queries candidate items and checks those already saved for this header and parameter.
 * Both buttons gather the checked item IDs with GetParamValue into a nested table and submit it
 * through ExecuteSP with code 1002500. Save then closes the page, while the batch button opens
 * TSBatchEditParm for the same header and parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.ConfigData;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.SM.ParmModule;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using CYSAREX.DWPUB.Contants;
using ClientExcuteSQL = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL;

namespace ZalveZa.SM
{
    public partial class frmParmValueLimit : UIPageBase
    {
        /// <summary>
        /// Header and parameter IDs are captured once in the constructor. They key both the
        /// saved-row query and every submitted row.
        /// </summary>
        private long dlBOMDoorHeaderID;
        private long dlBOMDoorParmID;
        /// <summary>
        /// Used as a query filter and submitted as NCodeClassID. The value 3 selects the
        /// ItemType=10 candidate query.
        /// </summary>
        private long dlNCodeClassID;
        /// <summary>
        /// When this equals 155, the ItemType=20 candidate query is used regardless of the class
        /// ID.
        /// </summary>
        private int dlParmCodeContent;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvParamValue;
        private System.Windows.Forms.Label lblItemMessage;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel pnlParm;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnShareTo;

        /// <summary>
        /// 使用该构造函数，用于对数据记录CUD。
        /// </summary>
        public frmParmValueLimit(long lBOMDoorHeaderID, long lBOMDoorParmID, long lNCodeClassID, int iParmCodeContent)
        {
            // The fields must be set before FilterLVWithCondition runs below, because the queries
            // read them.
            dlBOMDoorHeaderID = lBOMDoorHeaderID;
            dlBOMDoorParmID = lBOMDoorParmID;
            dlNCodeClassID = lNCodeClassID;
            dlParmCodeContent = iParmCodeContent;
            PrepareBasePage(this);
            // InitializeComponent creates lvParamValue and lblItemMessage, so it has to precede
            // FilterLVWithCondition or that call would hit null controls.
            InitializeComponent();
            DialogSizeAuto = true;
            this.BackColor = Color.White;
            FilterLVWithCondition();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // The page raises its ready event after the base preparation, with an empty argument
            // object.
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        /// <summary>
        /// 获取参数值
        /// </summary>
        /// <returns></returns>
        public DataTable GetParamValue()
        {
            // Builds a one-column table holding only the checked items. If nothing is checked, the
            // result is an empty table that still has the NCodeItemID column.
            DataTable _DataTable = new DataTable();
            _DataTable.Columns.Add("NCodeItemID", typeof(long));
            foreach (ListViewItem item in lvParamValue.Items)
            {
                // Each Tag is the DataRow set in FilterLVWithCondition, which is why NCodeItemID
                // can be read from it.
                DataRow dr = item.Tag as DataRow;
                DataRow drNew;
                if (item.Checked)
                {
                    drNew = _DataTable.NewRow();
                    drNew["NCodeItemID"] = dr["NCodeItemID"];
                }
                else
                {
                    continue;
                }
                _DataTable.Rows.Add(drNew);
            }
            // AcceptChanges leaves the added rows in the Unchanged state before they are handed to
            // the submit row.
            _DataTable.AcceptChanges();
            return _DataTable;
        }
        /// <summary>
        /// 获取绑定此面板的组件数据
        /// </summary>
        /// <returns></returns>
        private DataView GetBOMParamDataView()
        {
            // With header 12 and parameter 7, the filter text becomes "BOMDoorHeaderID =12 and
            // BOMDoorParmID=7".
            DataView _DataView = ClientExcuteSQL.ExecuteViewQuery(1002500, "BOMDoorHeaderID =" + dlBOMDoorHeaderID + " and BOMDoorParmID=" + dlBOMDoorParmID);
            return _DataView;
        }
        /// <summary>
        /// 获取NcodeItem表中的数据。
        /// </summary>
        /// <returns></returns> 
        private DataView GetNCodeItemDataView()
        {
            DataView specifiedDataView;
            DataView allDataView;

            // The content check comes first, so a page with content 155 and class 3 still gets the
            // ItemType=20 list.
            if (dlParmCodeContent == 155)
            {
                specifiedDataView = ClientExcuteSQL.ExecuteViewQuery(1001600, " ItemType=20");

                // A column is renamed only when the expected name is absent and the alternative is
                // present. This lets FilterLVWithCondition read NCodeItemID and NCodeName
                // whichever name the query returns.
                if (!specifiedDataView.Table.Columns.Contains("NCodeItemID") && specifiedDataView.Table.Columns.Contains("ItemNCodeID"))
                {
                    specifiedDataView.Table.Columns["ItemNCodeID"].ColumnName = "NCodeItemID";
                }
                if (!specifiedDataView.Table.Columns.Contains("NCodeName") && specifiedDataView.Table.Columns.Contains("ItemNCodeName"))
                {
                    specifiedDataView.Table.Columns["ItemNCodeName"].ColumnName = "NCodeName";
                }
                return specifiedDataView;
            }

            if (dlNCodeClassID == 3)
            {
                allDataView = ClientExcuteSQL.ExecuteViewQuery(1001600, " ItemType=10");

                if (!allDataView.Table.Columns.Contains("NCodeItemID") && allDataView.Table.Columns.Contains("ItemNCodeID"))
                {
                    allDataView.Table.Columns["ItemNCodeID"].ColumnName = "NCodeItemID";
                }
                if (!allDataView.Table.Columns.Contains("NCodeName") && allDataView.Table.Columns.Contains("ItemNCodeName"))
                {
                    allDataView.Table.Columns["ItemNCodeName"].ColumnName = "NCodeName";
                }
                return allDataView;
            }

            // This is the fallback for every other case: leaf items of the given class, filtered
            // as in "NCodeClassID =5 and NCodeIsLeaf=1" for class 5.
            return ClientExcuteSQL.ExecuteViewQuery(30301, "NCodeClassID =" + dlNCodeClassID + " and NCodeIsLeaf=1");
        }
        /// <summary>
        /// 在控件显示指定的数据
        /// </summary>
        private void FilterLVWithCondition()
        {
            // Rows already saved for this header and parameter decide which candidates start
            // checked.
            DataView _FirstDataView = GetBOMParamDataView();

            DataView DataView = this.GetNCodeItemDataView();
            if (DataView.Count == 0)
            {
                lblItemMessage.Visible = true;
                // lblItemMessage is added to Controls after pnlParm, which places it behind the
                // panel, so it must be brought to the front to cover the empty list.
                lblItemMessage.BringToFront();
            }
            else
            {
                lblItemMessage.Visible = false;
            }

            foreach (DataRowView _DataRowView in DataView)
            {
                ListViewItem _ListViewItem;
                _ListViewItem = new ListViewItem(_DataRowView["NCodeName"].ToString().TrimEnd());
                _ListViewItem.Tag = _DataRowView.Row;
                string strParmValue = _DataRowView["NCodeItemID"].ToString().TrimEnd();
                // The filter is reassigned for every candidate. For candidate ID 45 it becomes
                // "NCodeItemID=45", and any matching saved row checks the box.
                _FirstDataView.RowFilter = "NCodeItemID" + "=" + strParmValue;
                if (_FirstDataView.Count > 0)
                {
                    _ListViewItem.Checked = true;
                }
                lvParamValue.Items.Add(_ListViewItem);
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dtSubmit = new DataTable();
                dtSubmit.Columns.Add("BOMDoorParmValueLimitID", typeof(long));
                dtSubmit.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtSubmit.Columns.Add("BOMDoorParmID", typeof(long));
                dtSubmit.Columns.Add("NCodeClassID", typeof(int));
                // This column holds a whole DataTable, so one submit row carries the header,
                // parameter, class and the full set of checked item IDs.
                dtSubmit.Columns.Add("DTNCodeItemID", typeof(System.Data.DataTable));

                DataRow dr;
                dr = dtSubmit.NewRow();

                dr["BOMDoorHeaderID"] = dlBOMDoorHeaderID;
                dr["BOMDoorParmID"] = dlBOMDoorParmID;
                dr["NCodeClassID"] = dlNCodeClassID;
                // The checked state is read at click time, so unchecking an item here drops it
                // from what is sent.
                dr["DTNCodeItemID"] = GetParamValue();
                dtSubmit.Rows.Add(dr);
                dtSubmit.AcceptChanges();

                DataView _NetReturnDataView = null;
                DataSet _NetReturnDataSet = null;

                ClientExcuteSQL.ExecuteSP(1002500, dtSubmit, ref _NetReturnDataView, ref _NetReturnDataSet);

                WinFunction.ShowNormalMessage("设置成功！");
                // The page closes only after ExecuteSP and the message return without throwing. On
                // an exception, DealWithError runs and the page stays open with its checks intact.
                this.Close();
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// “批量”按钮，批量保存。
        /// </summary>
        private void btnShareTo_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dtSubmit = new DataTable();
                dtSubmit.Columns.Add("BOMDoorParmValueLimitID", typeof(long));
                dtSubmit.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtSubmit.Columns.Add("BOMDoorParmID", typeof(long));
                dtSubmit.Columns.Add("NCodeClassID", typeof(int));
                dtSubmit.Columns.Add("DTNCodeItemID", typeof(System.Data.DataTable));
                DataRow dr;
                dr = dtSubmit.NewRow();

                dr["BOMDoorHeaderID"] = dlBOMDoorHeaderID;
                dr["BOMDoorParmID"] = dlBOMDoorParmID;
                dr["NCodeClassID"] = dlNCodeClassID;
                dr["DTNCodeItemID"] = GetParamValue();
                dtSubmit.Rows.Add(dr);
                dtSubmit.AcceptChanges();

                DataView _NetReturnDataView = null;
                DataSet _NetReturnDataSet = null;

                // The current selection is submitted first, so the batch page opens after this
                // parameter's limits have been written.
                ClientExcuteSQL.ExecuteSP(1002500, dtSubmit, ref _NetReturnDataView, ref _NetReturnDataSet);

                ZalveZa.BaseType.StringDict _StringDict = new ZalveZa.BaseType.StringDict();
                _StringDict.Add("BOMDoorHeaderID", dlBOMDoorHeaderID.ToString());
                _StringDict.Add("BOMDoorParmID", dlBOMDoorParmID.ToString());
                // The header and parameter IDs are passed as strings in the dictionary, along with
                // the argument 2. This page is not closed afterwards.
                RequestPage.ShowDialogPage(new TSBatchEditParm(_StringDict, 2));
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. It owns timer1, while the other
            // controls go through base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is a list filling pnlParm above a 32-pixel bottom bar with the two buttons.
        /// lblItemMessage fills the page behind pnlParm until it is brought forward.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvParamValue = new System.Windows.Forms.ListView();
            this.lblItemMessage = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlParm = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnShareTo = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlParm.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvParamValue
            // 
            this.lvParamValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvParamValue.CheckBoxes = true;
            this.lvParamValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvParamValue.Location = new System.Drawing.Point(0, 0);
            this.lvParamValue.Name = "lvParamValue";
            this.lvParamValue.Size = new System.Drawing.Size(298, 257);
            this.lvParamValue.TabIndex = 0;
            this.lvParamValue.UseCompatibleStateImageBehavior = false;
            this.lvParamValue.View = System.Windows.Forms.View.List;
            // 
            // lblItemMessage
            // 
            this.lblItemMessage.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblItemMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblItemMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblItemMessage.Font = new System.Drawing.Font("宋体", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemMessage.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblItemMessage.Location = new System.Drawing.Point(0, 0);
            this.lblItemMessage.Name = "label1";
            this.lblItemMessage.Size = new System.Drawing.Size(298, 289);
            this.lblItemMessage.TabIndex = 1;
            this.lblItemMessage.Text = "";
            this.lblItemMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlParm
            // 
            this.pnlParm.Controls.Add(this.lvParamValue);
            this.pnlParm.Controls.Add(this.panel1);
            this.pnlParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParm.Location = new System.Drawing.Point(0, 0);
            this.pnlParm.Name = "pnlParm";
            this.pnlParm.Size = new System.Drawing.Size(298, 289);
            this.pnlParm.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnShareTo);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 257);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(298, 32);
            this.panel1.TabIndex = 1;
            // 
            // btnShareTo
            // 
            this.btnShareTo.Location = new System.Drawing.Point(183, 4);
            this.btnShareTo.Name = "btnShareTo";
            this.btnShareTo.Size = new System.Drawing.Size(110, 23);
            this.btnShareTo.TabIndex = 3;
            this.btnShareTo.Text = "";
            this.btnShareTo.UseVisualStyleBackColor = true;
            this.btnShareTo.Click += new System.EventHandler(this.btnShareTo_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(117, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(47, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmParmValueLimit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlParm);
            this.Controls.Add(this.lblItemMessage);
            this.Name = "frmParmValueLimit";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(298, 289);
            this.pnlParm.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows a checkable list of parameters whose rows come from a numbered view query. That query is
 * filtered to rows with Forbidden=0 and to IDs outside a comma-separated exclusion list given to
 * the constructor. The constructor stores that list before FillListView runs, because GetView
 * reads it to build the filter, and each list item keeps its source DataRowView in Tag. When the
 * save button is pressed, the handler checks an operation permission, gathers the rows of checked
 * items into LstReturn and closes the page for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Styles;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM
{
    public class CMAllParam : UIPageBase
    {
        long _BomDoorHeaderID;
        DataTable _DTParamReturn;
        string _strNotIncludeParmID;

        public DataTable DTParamReturn
        {
            get { return _DTParamReturn; }
        }
        /// <summary>
        /// Stays null until the save handler runs, so a caller whose user pressed Close sees null
        /// rather than an empty list.
        /// </summary>
        List<DataRow> _lstRetrun;

        public List<DataRow> LstReturn
        {
            get { return _lstRetrun; }
        }

        /// <summary>
        /// 门档案，参数询问弹出画面，查询此门档案下，参数类型表中，此门的其他参数。
        /// </summary>
        /// <param name="strNotIncludeParmID">不包含的参数ID，用,分开</param>
        public CMAllParam(string strNotIncludeParmID)
        {
            InitializeComponent();

            TSStyleChanged();

            btnClose.Image = Sheet.GetButtonImage("btnClose");
            btnSave.Image = Sheet.GetButtonImage("btnSave");

            // Must be assigned before FillListView, which reaches GetView and its filter through
            // this field.
            this._strNotIncludeParmID = strNotIncludeParmID;
            DialogSizeAuto = true;

            lstViewMissingParam.View = View.List;
            FillListView();
        }

        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            Color _backColor = CustomStyle.ColorAppBack;
            toolStrip1.BackColor = _backColor;
            this.BackColor = _backColor;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs _args = new UIReadyEventArgs();
            OnPageReady(_args);
        }


        /**
         * 根据门档案表下的门明细表下的参数类型表查询
         */

        private void FillListView()
        {
            ListViewItem _listViewItem = null;
            foreach (DataRowView _drv in GetView())
            {
                // Trailing spaces are trimmed from both parts, so a name "Width  " with code "W01
                // " shows as "Width(W01)".
                _listViewItem = new ListViewItem
                        (_drv["BOMParmName"].ToString().TrimEnd() +
                        "(" + _drv["BOMParmCode"].ToString().TrimEnd() + ")");
                // The save handler reads the row back from Tag, so each item carries the row it
                // was built from.
                _listViewItem.Tag = _drv;
                lstViewMissingParam.Items.Add(_listViewItem);
            }
        }

        /// <summary>
        /// 获得当前画面数据视图
        /// </summary>
        /// <returns></returns>
        private DataView GetView()
        {
            string _strFilter="";
            _strFilter = " Forbidden=0 ";
            // An empty exclusion string leaves only the Forbidden=0 condition.
            if (_strNotIncludeParmID != "")
            {
                // The IDs go through GetSafeIDList, so only parsed numbers are placed into the
                // filter text.
                _strFilter = _strFilter + " and BOMDoorParmID not in (" + GetSafeIDList(_strNotIncludeParmID) + ")";
            }

            DataView _dClassify = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34902, _strFilter);
            //添加列,名字用于判断是否可以编辑
            _dClassify.Table.Columns.Add("CanBeEmpty", typeof(bool));
            _dClassify.Table.Columns.Add("CaculateCanEdit", typeof(bool));
            return _dClassify;
        }

        /// <summary>
        /// 只保留数字ID，用,分开
        /// </summary>
        private static string GetSafeIDList(string strIDs)
        {
            // Null and empty input both give an empty result.
            if (string.IsNullOrEmpty(strIDs))
                return "";

            List<string> _lstID = new List<string>();
            foreach (string _strID in strIDs.Split(','))
            {
                long _id;
                // Pieces that do not parse are dropped, and parsed ones are rewritten in canonical
                // form, so "12, 007,ab" becomes "12,7".
                if (long.TryParse(_strID.Trim(), out _id))
                    _lstID.Add(_id.ToString());
            }
            return string.Join(",", _lstID.ToArray());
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

        /// <summary>
        /// 保存
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView _drvTemp = null;
                // If the permission check throws, the catch reports the error and the page stays
                // open with the previous return list untouched.
                PerformVerifyPermission.VerifyPermissionByOptCode("D10016_btnEditParm");


                DataTable _dtParamReturn = new DataTable();

                _dtParamReturn.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                _dtParamReturn.Columns.Add("BOMDoorHeaderParmIDStr", typeof(string));
                _dtParamReturn.Columns.Add("DTParam", typeof(DataTable));
                // A fresh list on each press, so rows from an earlier attempt are not carried
                // over.
                this._lstRetrun = new List<DataRow>();

                foreach (ListViewItem _listViewItem in lstViewMissingParam.Items)
                {
                    if (_listViewItem.Checked == false)
                        continue;


                    if (_listViewItem.Tag == null)
                        continue;


                    // Tag was set to a DataRowView in FillListView, and the underlying DataRow is
                    // what callers receive.
                    _drvTemp = _listViewItem.Tag as DataRowView;
                    this._lstRetrun.Add(_drvTemp.Row);
                }

                // Closing comes last, after the list is complete, so the caller reads the finished
                // selection.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 从返回的列表中获得当前门档案的类型列表
        /// </summary>
        /// <param name="BomDoorHeaderID">门档案id</param>
        /// <param name="strBomDoorHeaderID">返回的查询条件字符串</param>
        /// <returns></returns>
        private DataView GetViewReturn(long BomDoorHeaderID, string strBomDoorHeaderID)
        {

            // The filter combines the numeric header ID with the filtered ID list into a single
            // condition string.
            DataView _dView = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID=" + BomDoorHeaderID + " and BOMDoorHeaderParmID in (" + GetSafeIDList(strBomDoorHeaderID) + ")");

            return _dView;
        }

        #region Win窗体自动生成

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then lets the base class
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager _resources = new System.ComponentModel.ComponentResourceManager(typeof(CMAllParam));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSave = new ZalveZa.Controls.ERPToolButtonPerm();
            this.lstViewMissingParam = new System.Windows.Forms.ListView();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();

            //
            // toolStrip1
            //
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btnClose, this.btnSave });
            this.toolStrip1.Size = new System.Drawing.Size(271, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            //
            // btnClose
            //
            this.btnClose.Image = ((System.Drawing.Image)(_resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // btnSave
            //
            this.btnSave.Image = ((System.Drawing.Image)(_resources.GetObject("btnSubmit.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSubmit";
            this.btnSave.Text = "";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Size = new System.Drawing.Size(33, 32);
            this.btnSave.ButtonOperationCode = null;
            this.btnSave.Click += new System.EventHandler(this.btnOk_Click);
            //
            // lstViewMissingParam
            //
            this.lstViewMissingParam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstViewMissingParam.CheckBoxes = true;
            this.lstViewMissingParam.Location = new System.Drawing.Point(0, 35);
            this.lstViewMissingParam.Name = "listView1";
            this.lstViewMissingParam.Dock = DockStyle.Fill;
            this.lstViewMissingParam.Size = new System.Drawing.Size(271, 218);
            this.lstViewMissingParam.TabIndex = 0;
            this.lstViewMissingParam.UseCompatibleStateImageBehavior = false;

            // CMAllParam
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.PageTitle = "";
            this.Controls.Add(this.lstViewMissingParam);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CMAllParam";
            this.Size = new System.Drawing.Size(271, 253);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ToolStrip toolStrip1;
        private ERPToolButtonPerm btnClose;
        private ERPToolButtonPerm btnSave;
        private ListView lstViewMissingParam;
    }
}

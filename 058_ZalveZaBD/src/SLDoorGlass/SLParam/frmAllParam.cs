/*
 * Shows active BOM door retrieval parameters as a checkable list, hiding those already chosen and,
 * when header IDs are given, keeping only parameters linked to those headers. Both constructors
 * build the UI and then call LoadParmValue, which fills the list from GetViewByCondition and
 * stores each source DataRowView in its item's Tag. Saving checks a permission, gathers the Row of
 * every checked item into LstReturn and closes, so callers read LstReturn after the dialog closes.
 * ToIdList turns comma-separated ID strings into plain numeric lists before they are put into
 * query filter text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.SLDoorGlass.SLParam
{
    public class frmAllParam : UIPageBase
    {
        private long _totWidth;
        private DataTable dtRturn;
        private string strNotIncludeParmID;
        /// <summary>
        /// Stays null until save runs; each save replaces it with a new list in list-view order.
        /// </summary>
        private List<DataRow> lstReturn;
        /// <summary>
        /// Stays null when the one-argument constructor is used, so GetViewByCondition adds no
        /// header filter.
        /// </summary>
        private string strFactSersID;
        private IContainer components;
        private ListView listView1;
        private ToolStrip toolStrip1;
        private ERPToolButtonPerm btnClose;
        private ERPToolButtonPerm btnSave;

        public DataTable DTParamReturn//用于返回的数据表
        {
            get { return dtRturn; }
        }
        public List<DataRow> LstReturn//用于返回的数据列表，用于选型插入
        {
            get { return lstReturn; }
        }
        /// <summary>
        /// 该窗体用于设计BOM参数检索参数明细内容
        /// </summary>
        /// <param name="strNotIncludeParmID">已经选择的检索参数明细ID，不再显示</param>
        public frmAllParam(string strNotIncludeParmID)
        {
            InitializeComponent();
            this.TSStyleChanged();
            // These replace the images that InitializeComponent loads from resources, because it
            // runs first.
            this.btnClose.Image = Sheet.GetButtonImage("btnClose");
            this.btnSave.Image = Sheet.GetButtonImage("btnSave");
            this.strNotIncludeParmID = strNotIncludeParmID;
            this.DialogSizeAuto = true;
            this.listView1.View = View.List;
            // The query runs during construction, so the list is already filled when the page is
            // shown.
            LoadParmValue();
        }
        /// <summary>
        /// 该窗体用于生成制作BOM
        /// </summary>
        /// <param name="strNotIncludeParmID"></param>
        /// <param name="strFactSersID"></param>
        public frmAllParam(string strNotIncludeParmID, string strFactSersID)
        {
            InitializeComponent();
            this.TSStyleChanged();
            this.btnClose.Image = Sheet.GetButtonImage("btnClose");
            this.btnSave.Image = Sheet.GetButtonImage("btnSave");
            this.strNotIncludeParmID = strNotIncludeParmID;
            this.strFactSersID = strFactSersID;
            this.DialogSizeAuto = true;
            this.listView1.View = View.List;
            LoadParmValue();
        }

        /// <summary>
        /// 加载检索参数 
        /// </summary>
        private void LoadParmValue()
        {
            foreach (DataRowView dr in this.GetViewByCondition())
            {
                // TrimEnd with an empty char array trims trailing whitespace, so name "Width  "
                // and code "W01" give "Width(W01)".
                ListViewItem itemReturn = new ListViewItem(dr["BOMParmName"].ToString().TrimEnd(new char[0]) + "(" + dr["BOMParmCode"].ToString().TrimEnd(new char[0]) + ")");
                // The save handler reads this Tag back to recover the row.
                itemReturn.Tag = dr;
                this.listView1.Items.Add(itemReturn);
            }
        }
        /// <summary>
        /// 返回设计工厂产品系列关联的所有检索参数表
        /// </summary>
        /// <returns></returns>
        private DataView GetViewByCondition()
        {
            // Every filter starts with Forbidden=0; the optional clauses below are joined to it
            // with "and".
            string wherestr = " Forbidden=0 ";
            // For example, "'3','x',5" becomes "not in (3,5)" after ToIdList drops the value that
            // is not a number.
            if (strNotIncludeParmID != "")
            {
                wherestr = wherestr + " and BOMDoorParmID not in (" + ToIdList(this.strNotIncludeParmID) + ")";
            }
            if (!string.IsNullOrEmpty(strFactSersID))
            {
                // The subquery keeps only parameter IDs that MMBOMDoorHeaderParm links to one of
                // the given header IDs.
                wherestr += " and BOMDoorParmID in (select BOMDoorParmID from MMBOMDoorHeaderParm where BOMDoorHeaderID in (" + ToIdList(strFactSersID) + "))";
            }
            DataView view = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34902, wherestr);
            // These columns are added to the result table, so the rows handed back carry them with
            // DBNull values until a caller sets them.
            view.Table.Columns.Add("CanBeEmpty", typeof(bool));
            view.Table.Columns.Add("CaculateCanEdit", typeof(bool));//添加CaculateCanEdit判断是否修改后需计算值
            return view;
        }
        /// <summary>
        /// 将逗号分隔的ID串整理为只含数字ID的列表
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Null or empty input gives an empty string.
            if (string.IsNullOrEmpty(ids))
            {
                return "";
            }
            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                // Each part has spaces and then single quotes trimmed and is kept only if it
                // parses as a long, so " '12', 7,abc" gives "12,7".
                if (long.TryParse(part.Trim().Trim('\''), out id))
                {
                    // Rewriting the parsed number means only digits, with an optional minus sign,
                    // reach the filter text.
                    parts.Add(id.ToString());
                }
            }
            return string.Join(",", parts.ToArray());
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();//关闭
            }
            catch (Exception Exp)
            {
                WinFunction.DealWithError(Exp);
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // This runs before anything is collected, so if it throws, the catch below reports
                // it, LstReturn keeps its earlier value and the dialog stays open.
                PerformVerifyPermission.VerifyPermissionByOptCode("D10016_btnEditParm");

                DataTable defRow = new DataTable();
                defRow.Columns.Add("BOMDoorHeaderID", typeof(long));//要保存的BOM表头ID
                defRow.Columns.Add("BOMDoorHeaderParmIDStr", typeof(string));//要保存的BOMParmID的列表串
                defRow.Columns.Add("DTParam", typeof(DataTable));//要保存的列表数据表

                lstReturn = new List<DataRow>();

                foreach (ListViewItem item in listView1.Items)//遍历listview查看被选择的项，如果选则，则插入
                {
                    // Unchecked items are skipped, so saving with nothing checked gives an empty
                    // list, not null.
                    if (!item.Checked)//如果没有选择，则直接跳出
                    {
                        continue;
                    }
                    DataRowView drRV = item.Tag as DataRowView;//取出行结构
                    // An item whose Tag is not a DataRowView is skipped.
                    if (drRV != null)
                    {
                        lstReturn.Add(drRV.Row);//将取出的行插入返回列表
                    }
                }
                // Closing comes after the list is filled, so the caller can read LstReturn once
                // the dialog is closed.
                this.Close();


            }
            catch (Exception Exp)
            {
                WinFunction.DealWithError(Exp);
            }
        }
        /// <summary>
        /// 返回检索参数明细数据表
        /// </summary>
        /// <param name="BOMDoorHeaderID">选择的BOM表头ID</param>
        /// <param name="BOMDoorParmID">选择参数ID</param>
        /// <returns></returns>
        private DataView GetViewParmValue(long BOMDoorHeaderID, string BOMDoorParmID)
        {
            // The header ID is written as a number, and the parameter IDs pass through ToIdList
            // before they go into the filter.
            string strWhere = "BOMDoorHeaderID=" + BOMDoorHeaderID + " and BOMDoorHeaderParmID in (" + ToIdList(BOMDoorParmID) + ")";
            DataView view = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, strWhere);
            return view;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAllParam));
            this.listView1 = new ListView();
            this.toolStrip1 = new ToolStrip();
            this.btnClose = new ERPToolButtonPerm();
            this.btnSave = new ERPToolButtonPerm();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.BorderStyle = BorderStyle.FixedSingle;
            this.listView1.CheckBoxes = true;
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.Location = new Point(0, 35);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(271, 218);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(271, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = (Image)resources.GetObject("btnClose.Image");
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = (Image)resources.GetObject("btnSubmit.Image");
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSubmit";
            this.btnSave.Size = new Size(33, 32);
            this.btnSave.Text = "";
            this.btnSave.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnSave.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // frmAllParam
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmAllParam";
            this.PageTitle = "";
            this.Size = new Size(271, 253);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// 主题UI
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            Color colorControl;
            // The chained assignment gives the toolbar and the page the same application
            // background color.
            toolStrip1.BackColor = colorControl = CustomStyle.ColorAppBack;
            this.BackColor = colorControl;
        }
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            // The page-ready event is raised only after the base class has prepared the page.
            base.OnPageReady(e);
        }
    }
}

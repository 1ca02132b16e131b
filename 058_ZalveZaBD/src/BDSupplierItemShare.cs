/*
 * Lets a user choose item custom attributes to share from one source supplier. On load, a tree of
 * supplier regions is built from a view query. Choosing a region node sets that region on the
 * query adapter efx, which refills the grid. Ticking the Z_Select column adds or removes the row's
 * NCodeItemID in ReciveAttribList, so picks persist across regions, and each requery re-ticks rows
 * already in the list. Save sends the source supplier id and that list in a one-row DataTable to a
 * stored procedure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.Styles;
using ZalveZa.Presentation;
using ZalveZa.BD.Presentation;          //数据源类
using ZalveZa.IAdapter;                 //适配器结果集类
using CYSAREX.DWPUB.Contants;               //获取数据库列名常量

using ZalveZa.PageCommon;        //客户端更改数据类
namespace ZalveZa.BD
{
    /// <summary>
    /// BDSupplierItemShare 供应商商品共享(上传商品自定义属性)
    /// </summary>
    public partial class BDSupplierItemShare : UIPageBase
    {
        /// <summary>
        /// Ids of ticked attributes, kept free of duplicates by the grid handler; it is never
        /// cleared, so it holds the picks from every region visited.
        /// </summary>
        private List<long> ReciveAttribList;   //选中的自定义属性
        /// <summary>
        /// Source supplier id passed to the constructor and written into the row sent on save.
        /// </summary>
        private long SupplierNCodeID;          //源供应商

        //构造函数
        public BDSupplierItemShare(long lSourceSupplierNCodeID)
        {
            InitializeComponent();
            

            ReciveAttribList = new List<long>();

            this.SupplierNCodeID = lSourceSupplierNCodeID;

            // Handlers are wired here, before OnLoad builds the tree and the grid adapter.
            this.tvSupplier.AfterSelect +=new TreeViewEventHandler(tvSupplier_AfterSelect);
            this.grdSupplierItem.CellValueChanged += new DataGridViewCellEventHandler(grdSupplierItem_CellValueChanged);

            this.DialogSizeAuto = true; 
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            tvSupplier.HideSelection = false;
            //设置TreeView右侧图片列表
            tvSupplier.ImageList = new ImageList();
            tvSupplier.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            tvSupplier.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVFiscalPeriodOpen);
            tvSupplier.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);
            tvSupplier.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);

            //加载地区属性
            this.LoadSupplierRegionNCode();

            // efx is created here; tvSupplier_AfterSelect dereferences it, so this must run before
            // any region is picked.
            this.LoadShareItemGrid();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();

            UIReadyEventArgs ea = new UIReadyEventArgs();

            // Signals the host that the page is ready once the base preparation has run.
            this.OnPageReady(ea);
        }

        //点击供应商树，获取该供应商对应自定义属性
        private void tvSupplier_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Nodes without a Tag are ignored; each node built by LoadSupplierRegionNCode
                // carries its DataRow.
                if(e.Node.Tag != null)
                {
                    long lSupplierRegionNCodeID = Convert.ToInt64((e.Node.Tag as System.Data.DataRow)["NCodeItemID"]);

                    this.efx.SupplierRegionNCodeID = lSupplierRegionNCodeID;

                    // PerformQuery reloads the grid rows for the chosen region, so earlier ticks
                    // vanish from the grid and are restored by the loop below.
                    this.efx.PerformQuery();

                    foreach (DataGridViewRow dataRow in this.grdSupplierItem.Rows)
                    {
                        // Setting Z_Select to 1 raises CellValueChanged; the id is already in the
                        // list, so the handler adds nothing.
                        if (ReciveAttribList.Contains(Convert.ToInt64(dataRow.Cells["NCodeItemID"].Value)))
                            dataRow.Cells["Z_Select"].Value = 1;
                    }
                }
            }
            catch(Exception ex)
            {
                WinFunction.DealWithError(ex);
                return;
            } 
        }

        //关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch(Exception ex)
            {
                WinFunction.DealWithError(ex);
                return;
            }
        }
        
        //保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("SupplierNCodeID",typeof(Int64));
                // The column holds the List<long> object itself, so the whole pick list travels in
                // one cell.
                dt.Columns.Add("OBJShareToSupplier",typeof(System.Collections.Generic.List<long>));
                
                DataRow dr = dt.NewRow();
                dr["OBJShareToSupplier"] = ReciveAttribList;
                dr["SupplierNCodeID"] = this.SupplierNCodeID; 
                dt.Rows.Add(dr);
                dt.AcceptChanges();

                DataView dv = null;
                DataSet ds = null;
                // Results returned through dv and ds are not read. A row is sent even when the
                // list is empty. An exception from the call skips the success message and goes to
                // DealWithError.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1103203, dt, ref dv, ref ds);

                WinFunction.ShowNormalMessage("分享成功！");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
                return;
            }
        }

        //选择自定义属性
        private void grdSupplierItem_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Events from the header row (index -1) and the header column are skipped.
                if (e.RowIndex >= 0)
                {
                    ///定位当前选择的自定义属性
                    if (e.ColumnIndex >=0 && this.grdSupplierItem.Columns[e.ColumnIndex].DataPropertyName.Equals("Z_Select"))
                    {
                        Int64 lNCodeItemID = Convert.ToInt64(this.grdSupplierItem["NCodeItemID", e.RowIndex].Value);

                        // DBNull counts as unticked; otherwise the value is converted, so the 1
                        // set by the re-tick loop gives true and 0 gives false.
                        bool blVal = this.grdSupplierItem["Z_Select", e.RowIndex].Value == DBNull.Value ? false : Convert.ToBoolean(this.grdSupplierItem["Z_Select", e.RowIndex].Value);
                     
                        // The Contains checks keep the list free of duplicates: ticking id 42
                        // twice leaves one entry, and unticking it removes that entry.
                        if (blVal == true)
                        {
                            if (!ReciveAttribList.Contains(lNCodeItemID))
                                ReciveAttribList.Add(lNCodeItemID);
                        } 
                        else 
                        {
                            if (ReciveAttribList.Contains(lNCodeItemID))
                                ReciveAttribList.Remove(lNCodeItemID); 
                        } 
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
                return;
            }
        }

        #region Adapter相关
        /// <summary>
        /// 加载商品自定义属性
        /// </summary>
        private void LoadShareItemGrid()
        {
            StringDict pageBizPara = new StringDict();
            // Configuration 11033 decides which query and columns efx opens with.
            pageBizPara.Add("_BizObjID", "11033"); //初始打开配置表11033(供应商商品共享)
            pageBizPara.Add("_PageStatus", "_Edit");

            this.efx = new BDSupplierItemShare_Query(pageBizPara, this.Controls);

            // Subscribing before OpenByConfig lets efx_UIOpenResult supply the grid result adapter
            // during the open.
            this.efx.UIOpenResult += new UIOpenResultEventHandler(efx_UIOpenResult);

            // The grid gets the configuration menu only when AllowDevConfig is set.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                //设置可编辑form
                this.efx.CreateDevConfigMenu(new Control[] { grdSupplierItem });
            }

            this.efx.OpenByConfig();
        }

        //定义共享商品对应自定义属性Adapter的Grid显示
        void efx_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // The result adapter binds query results to grdSupplierItem.
                e.ResultAdapter = new ZalveZa.Adapter.ItemAttribQueryPage_PermResult(grdSupplierItem);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
                return;
            }
        }

        #endregion

        #region 加载供应商数据源
        /// <summary>
        /// 加载本国和外国树结构数据源
        /// </summary>
        private void LoadSupplierRegionNCode()
        {
            // Maps each NCodeItemID to its node so children can find their parent; Dictionary.Add
            // throws on a duplicate id, and the exception leaves OnLoad.
            Dictionary<long, TreeNode> NodeDict = new Dictionary<long, TreeNode>();

            //供应商地区属性
            DataView Dt = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30301, "NCodeClassID = 2020");
            // Rows are ordered by NCodeIsLeaf, then by parent id, so parent nodes are normally
            // registered before their children are read.
            Dt.Sort = "NCodeIsLeaf asc,ParentNCodeItemID asc";

            foreach (System.Data.DataRowView ieDataRow in Dt)
            {
                // A null parent id or item id reads as 0, and a parent of 0 makes the node a root.
                long lParentNCodeItem = ieDataRow["ParentNCodeItemID"] == DBNull.Value ? 0 : Convert.ToInt64(ieDataRow["ParentNCodeItemID"]);

                long lThisNCodeItem = ieDataRow["NCodeItemID"] == DBNull.Value ? 0 : Convert.ToInt64(ieDataRow["NCodeItemID"]);
                TreeNode newNode = new TreeNode(ieDataRow["NCodeName"].ToString().TrimEnd());
                newNode.Tag = ieDataRow.Row;

                NodeDict.Add(lThisNCodeItem, newNode);

                if ((lParentNCodeItem == 0))
                {
                    tvSupplier.Nodes.Add(newNode);
                }
                else if (NodeDict.ContainsKey(lParentNCodeItem))
                {
                    // A row whose parent is not yet in NodeDict is registered but not attached to
                    // the tree.
                    NodeDict[lParentNCodeItem].Nodes.Add(newNode);
                }
            }

            // Expands the whole tree so every region is visible without clicking.
            tvSupplier.ExpandAll();
        }
        #endregion //加载供应商数据源

        #region "Windows desiner 生成代码"
        //类成员变量定义
        private System.ComponentModel.IContainer components; //组件资源
        private System.Windows.Forms.GroupBox groupBox2; //供应商商品共享GroupBox
        private TSDataGridViewExt grdSupplierItem;      //供应商商品共享Grid
        private ERPToolButtonPerm btnSave;              //工具栏保存Button
        private System.Windows.Forms.Splitter splitter1;//分割条
        private System.Windows.Forms.TreeView tvSupplier;   //供应商代码树
        private System.Windows.Forms.GroupBox groupBox1;    //供应商代码树GroupBox
        private ERPToolButtonPerm btnClose;             //工具栏关闭Button
        private System.Windows.Forms.ToolStrip toolStrip1;  //工具栏

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDSupplierItemShare));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grdSupplierItem = new ZalveZa.Controls.TSDataGridViewExt();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tvSupplier = new System.Windows.Forms.TreeView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSave = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSupplierItem)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.grdSupplierItem);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(203, 35);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(312, 379);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // grdSupplierItem
            // 
            this.grdSupplierItem.AllowUserToAddRows = true;
            this.grdSupplierItem.AllowUserToDeleteRows = false;
            this.grdSupplierItem.AllowUserToOrderColumns = true;
            this.grdSupplierItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSupplierItem.IncludeNCodeForbidden = false;
            this.grdSupplierItem.Location = new System.Drawing.Point(3, 17);
            this.grdSupplierItem.Margin = new System.Windows.Forms.Padding(10);
            this.grdSupplierItem.Name = "grdSupplierItem";
            this.grdSupplierItem.ReadOnly = true;
            this.grdSupplierItem.RowTemplate.Height = 23;
            this.grdSupplierItem.Size = new System.Drawing.Size(306, 359);
            this.grdSupplierItem.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = "btnClose";
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "返回";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 35);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 379);
            this.splitter1.TabIndex = 11;
            this.splitter1.TabStop = false;
            // 
            // tvSupplier
            // 
            this.tvSupplier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSupplier.HideSelection = false;
            this.tvSupplier.Location = new System.Drawing.Point(3, 17);
            this.tvSupplier.Name = "tvSupplier";
            this.tvSupplier.Size = new System.Drawing.Size(194, 359);
            this.tvSupplier.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tvSupplier);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 379);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // btnSave
            // 
            this.btnSave.ButtonOperationCode = "btnSave";
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 32);
            this.btnSave.Text = "保存";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(515, 35);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // BDSupplierItemShare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "BDSupplierItemShare";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(515, 414);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSupplierItem)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing from managed code and it exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}

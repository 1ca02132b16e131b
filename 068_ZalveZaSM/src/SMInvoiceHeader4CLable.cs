/*
 * Shows a page that takes a table of invoice detail rows and lets the user narrow the rows and
 * their materials, then merge or delete label records through two configured queries. The
 * constructor binds the passed rows to a check-box grid. Checking rows rebuilds a list of distinct
 * materials. Checking materials passes the chosen detail and material IDs to the first query,
 * which fills grdCLable1. The CLableID values in that grid are then quoted and joined into a list
 * that filters the second query shown in grdCLable2. The merge and delete buttons run an action on
 * one query and then repeat the same two-step refresh, so the second grid is reloaded from the
 * first grid's new rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    public class SMInvoiceHeader4CLable : UIPageBase
    {
        private IContainer components;
        private ToolStrip toolStrip1;
        private ERPToolButtonPerm btnClose;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox5;
        private GroupBox groupBox4;
        private Button btn_hebing;
        private TSDataGridViewExt grdCLable2;
        private TSDataGridViewExt grdCLable1;
        private DataGridView dgv_SelectC;
        private DataGridView dgv_SelectPropertyName;
        private Button btnDelete;
        private DataGridViewCheckBoxColumn Z_SelectC;
        private DataGridViewCheckBoxColumn Z_SelectB;

        /// <summary>
        /// Each query object gets its result adapter in its UIOpenResult handler; readResult fills
        /// grdCLable1 and readResult2 fills grdCLable2.
        /// </summary>
        private SMInvoiceHeader4CLable_Query readResult;
        private SMInvoiceHeader4CLable_Resul resultAdapter;
        private SMInvoiceHeader4CLable_2Query readResult2;
        private SMInvoiceHeader4CLable_2Resul resultAdapter2;

        /// <summary>
        /// dtSPIN2 is changed in place: it gains a Z_SelectC column, so it must not already have
        /// one, and it must hold every column ControllerDGV names. Both queries are opened before
        /// the rows are bound because the check boxes set in ControllerDGV lead to PerformQuery
        /// calls on readResult and readResult2.
        /// </summary>
        public SMInvoiceHeader4CLable(DataTable dtSPIN2)
        {
            InitializeComponent();
            GetCDMAccModelMain();
            GetCDMAccModelMain2();
            ControllerDGV(dtSPIN2);
            this.DialogSizeAuto = true;

            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.btn_hebing.Click += new EventHandler(btn_hebing_Click);
            this.btnDelete.Click += new EventHandler(btnDelete_Click);
            this.grdCLable1.CellValueChanged += new DataGridViewCellEventHandler(grdCLable_CellValueChanged);
        }

        private void grdCLable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        protected override void OnLoad(EventArgs e)
        {
            // Errors from the base load go to WinFunction.DealWithError instead of escaping the
            // load event.
            try
            {
                base.OnLoad(e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 合并需要设置一些属性，以便区分版面
        /// </summary>
        /// <param name="dtSPIN2"></param>
        private void ControllerDGV(DataTable dtSPIN2)
        {

            // The designer column Z_SelectC has DataPropertyName "Z_SelectC", so it binds to this
            // new column.
            dtSPIN2.Columns.Add("Z_SelectC", typeof(bool));
            dgv_SelectC.DataSource = dtSPIN2;

            // These ID columns are hidden but still read by the check handlers: ItemNCodeID feeds
            // the material list and InvoiceDetailID feeds the first query.
            dgv_SelectC.Columns["InvoiceDetailID"].Visible = false;
            dgv_SelectC.Columns["ItemPropertyName01"].Visible = false;
            dgv_SelectC.Columns["ItemNCodeID"].Visible = false;

            dgv_SelectC.Columns["CustomBrand"].HeaderText = "生产单号";
            dgv_SelectC.Columns["CustomBrand"].Width = 60;
            dgv_SelectC.Columns["CustomerNCodeName"].HeaderText = "客户名称";
            dgv_SelectC.Columns["CustomerNCodeName"].Width = 60;
            dgv_SelectC.Columns["InvoiceName"].HeaderText = "订单编号";
            dgv_SelectC.Columns["InvoiceName"].Width = 60;
            dgv_SelectC.Columns["ItemNCodeName"].HeaderText = "物料名称";
            dgv_SelectC.Columns["ItemNCodeName"].Width = 60;
            // Each assignment raises CellValueChanged, which InitializeComponent routes to
            // grdCLable_CellClick, so the material list is rebuilt from the checked rows.
            // Convert.ToBoolean in the handlers reads 1 as checked.
            foreach (DataGridViewRow dgvrSel in dgv_SelectC.Rows)
            {
                dgvrSel.Cells["Z_SelectC"].Value = 1;
            }
            // Checking each material raises CellValueChanged on dgv_SelectPropertyName, so
            // grdCLable_CellClick_1 runs and loads both result grids.
            for (int i = 0; i < dgv_SelectPropertyName.RowCount; i++)
            {
                dgv_SelectPropertyName.Rows[i].Cells["Z_SelectB"].Value = 1;
            }
        }

        /// <summary>
        /// 合并页面
        /// </summary>
        private void GetCDMAccModelMain()
        {

            StringDict dict = new StringDict();

            dict.Add("_BizObjID", "11075");

            // The UIOpenResult handler is attached before OpenByConfig so that it is in place if
            // opening raises the event.
            readResult = new SMInvoiceHeader4CLable_Query(dict, this.Controls);
            readResult.UIOpenResult += readResult_UIOpenResult;

            // The developer configuration menu is added only when the AllowDevConfig setting is
            // on, and only for grdCLable1.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {

                readResult.CreateDevConfigMenu(new Control[] { grdCLable1 });

            }


            readResult.OpenByConfig();
        }

        /// <summary>
        /// Hands the query an adapter over grdCLable1 through e.ResultAdapter. A failure is
        /// reported instead of thrown.
        /// </summary>
        void readResult_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                this.resultAdapter = new SMInvoiceHeader4CLable_Resul(this.grdCLable1);

                e.ResultAdapter = this.resultAdapter;

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 拆分
        /// </summary>
        private void GetCDMAccModelMain2()
        {
            StringDict dict = new StringDict();

            dict.Add("_BizObjID", "11078");

            readResult2 = new SMInvoiceHeader4CLable_2Query(dict, this.Controls);
            readResult2.UIOpenResult += readResult2_UIOpenResult;

            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                readResult2.CreateDevConfigMenu(new Control[] { grdCLable2 });

            }


            readResult2.OpenByConfig();

        }

        void readResult2_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Same pattern as the first query, with the adapter bound to grdCLable2.
                this.resultAdapter2 = new SMInvoiceHeader4CLable_2Resul(this.grdCLable2);

                e.ResultAdapter = this.resultAdapter2;

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 当页面完全装载完成时交由上层调用
        /// </summary>
        public override void PreShowPage()
        {
            // The page-ready event is raised only after the base preparation has finished.
            base.PreShowPage();

            UIReadyEventArgs e = new UIReadyEventArgs();

            this.OnPageReady(e);
        }

        #region 公共按钮操作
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

        private void btn_hebing_Click(object sender, EventArgs e)
        {
            try
            {
                // If the action throws, the success message and both refreshes are skipped and the
                // error is reported.
                readResult.PerformAction("btnUnite");

                WinFunction.ShowNormalMessage("合并成功!");


                // grdCLable1 is queried again first, because the ID list for the second query is
                // built from its refreshed rows.
                readResult.PerformQuery();

                // Builds a quoted, comma-joined list; for example, rows with CLableID 5, empty and
                // 7 give '5','7'.
                string strSNCodeCollection = "";
                foreach (DataGridViewRow dr in grdCLable1.Rows)
                {
                    if (dr.Cells["CLableID"].Value.ToString() != "")
                    {
                        if (strSNCodeCollection != "")
                        {
                            strSNCodeCollection = strSNCodeCollection + ",";
                        }
                        strSNCodeCollection = strSNCodeCollection + "'" + dr.Cells["CLableID"].Value.ToString() + "'";
                    }
                }


                if (strSNCodeCollection == "")
                {

                    // When no row has a CLableID, the list becomes '0', so readResult2 never
                    // receives an empty string.
                    strSNCodeCollection = strSNCodeCollection + "'0'";
                }

                readResult2.strSNCodeCollection = strSNCodeCollection;
                readResult2.PerformQuery();

            }

            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The delete runs on the second query, but the refresh is the same as after a
                // merge: first grdCLable1, then grdCLable2 from its CLableIDs.
                readResult2.PerformAction("btnDelete");

                WinFunction.ShowNormalMessage("删除成功!");


                readResult.PerformQuery();

                string strSNCodeCollection = "";
                foreach (DataGridViewRow dr in grdCLable1.Rows)
                {
                    if (dr.Cells["CLableID"].Value.ToString() != "")
                    {
                        if (strSNCodeCollection != "")
                        {
                            strSNCodeCollection = strSNCodeCollection + ",";
                        }
                        strSNCodeCollection = strSNCodeCollection + "'" + dr.Cells["CLableID"].Value.ToString() + "'";
                    }
                }


                if (strSNCodeCollection == "")
                {

                    strSNCodeCollection = strSNCodeCollection + "'0'";
                }

                readResult2.strSNCodeCollection = strSNCodeCollection;
                readResult2.PerformQuery();
            }

            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        /// <summary>
        /// 勾选左边明细行时,刷新物料列表
        /// </summary>
        private void grdCLable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Wired to CellValueChanged on dgv_SelectC. Only changes in the Z_SelectC check column
            // rebuild the material list.
            if (!dgv_SelectC.Columns.Contains("Z_SelectC")) return;
            if (e.ColumnIndex != dgv_SelectC.Columns["Z_SelectC"].Index) return;

            // A new table is built on every change, so the list matches the current checks. Any
            // material boxes the user had unchecked come back checked.
            DataTable dt = new DataTable();   //明细销售单表结构
            if (!dt.Columns.Contains("ItemNCodeName"))
            {
                dt.Columns.Add("ItemNCodeName", typeof(string));
            }
            if (!dt.Columns.Contains("ItemNCodeID"))
            {
                dt.Columns.Add("ItemNCodeID", typeof(string));
            }
            if (!dt.Columns.Contains("Z_SelectB"))
            {
                dt.Columns.Add("Z_SelectB", typeof(bool));
            }

            #region 筛选含有某物料的产品
            for (int i = 0; i < dgv_SelectC.RowCount; i++)
            {
                object obj = dgv_SelectC.Rows[i].Cells["Z_SelectC"].Value;
                // A null value or DBNull (whose ToString is empty) counts as unchecked.
                if (obj == null || obj.ToString() == "")
                {
                    obj = false;
                }
                if (!Convert.ToBoolean(obj))
                {
                    continue;
                }

                DataRow drcopy = dt.NewRow();
                string ItemNCodeName = dgv_SelectC.Rows[i].Cells["ItemNCodeName"].Value.ToString();
                string ItemNCodeID = dgv_SelectC.Rows[i].Cells["ItemNCodeID"].Value.ToString();

                // Stays true only if this ItemNCodeID is not yet in dt. For example, checked rows
                // with IDs A, B and A give two material rows, A and B.
                bool blnExits = true;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (dt.Rows[j]["ItemNCodeID"].ToString() == ItemNCodeID)
                    {
                        blnExits = false;
                        break;
                    }
                }
                if (blnExits)
                {
                    drcopy["ItemNCodeName"] = ItemNCodeName;
                    drcopy["ItemNCodeID"] = ItemNCodeID;
                    drcopy["Z_SelectB"] = true;
                    dt.Rows.Add(drcopy);
                }
            }
            #endregion

            dt.AcceptChanges();
            // The designer column Z_SelectB binds to the Z_SelectB column of the new table.
            dgv_SelectPropertyName.DataSource = dt;
            dgv_SelectPropertyName.Columns["ItemNCodeID"].Visible = false;
            dgv_SelectPropertyName.Columns["ItemNCodeName"].HeaderText = "物料名称";
        }

        //勾选物料时刷新标签
        private void grdCLable_CellClick_1(object sender, DataGridViewCellEventArgs e)
        {
            // Wired to CellValueChanged on dgv_SelectPropertyName. Only changes in the Z_SelectB
            // check column requery.
            if (!dgv_SelectPropertyName.Columns.Contains("Z_SelectB")) return;
            if (e.ColumnIndex != dgv_SelectPropertyName.Columns["Z_SelectB"].Index) return;

            string strItemNCodeID = "";
            int itemcount = dgv_SelectPropertyName.RowCount;
            // Joins the checked material IDs with " , " and the checked detail IDs with ","; for
            // example, materials 12 and 15 give "12 , 15" and details 3 and 4 give "3,4".
            for (int i = 0; i < itemcount; i++)
            {
                object iFlag = dgv_SelectPropertyName.Rows[i].Cells["Z_SelectB"].Value;
                if (iFlag == null || iFlag.ToString() == "")
                {
                    iFlag = false;
                }
                if (Convert.ToBoolean(iFlag))
                {
                    if (strItemNCodeID != "")
                    {
                        strItemNCodeID = strItemNCodeID + " , ";
                    }
                    strItemNCodeID = strItemNCodeID + dgv_SelectPropertyName.Rows[i].Cells["ItemNCodeID"].Value.ToString();
                }
            }

            string strInvoiceDetailID = "";
            for (int i = 0; i < dgv_SelectC.RowCount; i++)
            {
                object obj = dgv_SelectC.Rows[i].Cells["Z_SelectC"].Value;
                if (obj == null || obj.ToString() == "")
                {
                    obj = false;
                }
                if (Convert.ToBoolean(obj))
                {
                    if (strInvoiceDetailID != "")
                    {
                        strInvoiceDetailID = strInvoiceDetailID + ",";
                    }
                    strInvoiceDetailID = strInvoiceDetailID + dgv_SelectC.Rows[i].Cells["InvoiceDetailID"].Value.ToString();
                }
            }

            // If no detail row or no material is checked, nothing is queried, and both result
            // grids keep their previous rows.
            if (strInvoiceDetailID == "") return;
            if (strItemNCodeID == "") return;

            // The filters are set on readResult before PerformQuery, so the query reads them.
            readResult.mstrItemNCodeID = strItemNCodeID;
            readResult.mstrInvoiceDetailID = strInvoiceDetailID;
            readResult.PerformQuery();

            string strSNCodeCollection = "";
            #region 筛选含有某物料的产品
            // Same CLableID list as in the button handlers, built from the rows this query just
            // loaded.
            foreach (DataGridViewRow dr in grdCLable1.Rows)
            {
                if (dr.Cells["CLableID"].Value.ToString() != "")
                {
                    if (strSNCodeCollection != "")
                    {
                        strSNCodeCollection = strSNCodeCollection + ",";
                    }
                    strSNCodeCollection = strSNCodeCollection + "'" + dr.Cells["CLableID"].Value.ToString() + "'";
                }
            }


            if (strSNCodeCollection == "")
            {

                strSNCodeCollection = strSNCodeCollection + "'0'";
            }
            #endregion
            readResult2.strSNCodeCollection = strSNCodeCollection;
            readResult2.PerformQuery();
        }

        private void grdCLable_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void dataGridViewExt1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two check-box grids on the left and, on the right, grdCLable1, the merge and
        /// delete buttons and grdCLable2. The CellValueChanged handlers of the two check-box grids
        /// are attached here rather than in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SMInvoiceHeader4CLable));
            this.toolStrip1 = new ToolStrip();
            this.btnClose = new ERPToolButtonPerm();
            this.groupBox1 = new GroupBox();
            this.dgv_SelectC = new DataGridView();
            this.groupBox2 = new GroupBox();
            this.dgv_SelectPropertyName = new DataGridView();
            this.groupBox3 = new GroupBox();
            this.btnDelete = new Button();
            this.btn_hebing = new Button();
            this.groupBox5 = new GroupBox();
            this.grdCLable2 = new TSDataGridViewExt();
            this.groupBox4 = new GroupBox();
            this.grdCLable1 = new TSDataGridViewExt();
            this.Z_SelectC = new DataGridViewCheckBoxColumn();
            this.Z_SelectB = new DataGridViewCheckBoxColumn();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dgv_SelectC)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.dgv_SelectPropertyName)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((ISupportInitialize)(this.grdCLable2)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize)(this.grdCLable1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btnClose });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1057, 35);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = (Image)resources.GetObject("btnClose.Image");
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgv_SelectC);
            this.groupBox1.Location = new Point(6, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(302, 300);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // dgv_SelectC
            // 
            this.dgv_SelectC.AllowUserToAddRows = false;
            this.dgv_SelectC.AllowUserToDeleteRows = false;
            this.dgv_SelectC.BackgroundColor = SystemColors.ActiveCaptionText;
            this.dgv_SelectC.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_SelectC.Columns.AddRange(new DataGridViewColumn[] { this.Z_SelectC });
            this.dgv_SelectC.Dock = DockStyle.Fill;
            this.dgv_SelectC.Location = new Point(3, 17);
            this.dgv_SelectC.Name = "dgv_SelectC";
            this.dgv_SelectC.RowHeadersVisible = false;
            this.dgv_SelectC.RowTemplate.Height = 23;
            this.dgv_SelectC.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_SelectC.Size = new Size(296, 280);
            this.dgv_SelectC.TabIndex = 0;
            this.dgv_SelectC.CellValueChanged += new DataGridViewCellEventHandler(this.grdCLable_CellClick);
            this.dgv_SelectC.CellMouseUp += new DataGridViewCellMouseEventHandler(this.grdCLable_CellMouseDown);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgv_SelectPropertyName);
            this.groupBox2.Location = new Point(6, 344);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(302, 242);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // dgv_SelectPropertyName
            // 
            this.dgv_SelectPropertyName.AllowUserToAddRows = false;
            this.dgv_SelectPropertyName.AllowUserToDeleteRows = false;
            this.dgv_SelectPropertyName.BackgroundColor = SystemColors.ActiveCaptionText;
            this.dgv_SelectPropertyName.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_SelectPropertyName.Columns.AddRange(new DataGridViewColumn[] { this.Z_SelectB });
            this.dgv_SelectPropertyName.Dock = DockStyle.Fill;
            this.dgv_SelectPropertyName.Location = new Point(3, 17);
            this.dgv_SelectPropertyName.Name = "dgv_SelectPropertyName";
            this.dgv_SelectPropertyName.RowHeadersVisible = false;
            this.dgv_SelectPropertyName.RowTemplate.Height = 23;
            this.dgv_SelectPropertyName.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_SelectPropertyName.Size = new Size(296, 222);
            this.dgv_SelectPropertyName.TabIndex = 1;
            this.dgv_SelectPropertyName.CellValueChanged += new DataGridViewCellEventHandler(this.grdCLable_CellClick_1);
            this.dgv_SelectPropertyName.CellMouseUp += new DataGridViewCellMouseEventHandler(this.dataGridViewExt1_CellMouseUp);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnDelete);
            this.groupBox3.Controls.Add(this.btn_hebing);
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Location = new Point(314, 38);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(740, 548);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "";
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ZalveZa.Properties.Resources.Delete;
            this.btnDelete.Location = new Point(339, 306);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(54, 43);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // btn_hebing
            // 
            this.btn_hebing.Image = ZalveZa.Properties.Resources.Merge;
            this.btn_hebing.Location = new Point(339, 168);
            this.btn_hebing.Name = "btn_hebing";
            this.btn_hebing.Size = new Size(54, 43);
            this.btn_hebing.TabIndex = 2;
            this.btn_hebing.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.grdCLable2);
            this.groupBox5.Location = new Point(399, 20);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(335, 519);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "";
            // 
            // grdCLable2
            // 
            this.grdCLable2.AllowUserToAddRows = true;
            this.grdCLable2.AllowUserToDeleteRows = false;
            this.grdCLable2.AllowUserToOrderColumns = true;
            this.grdCLable2.ColumnHeadersHeight = 15;
            this.grdCLable2.Dock = DockStyle.Fill;
            this.grdCLable2.IncludeNCodeForbidden = false;
            this.grdCLable2.Location = new Point(3, 17);
            this.grdCLable2.Name = "grdCLable2";
            this.grdCLable2.ReadOnly = true;
            this.grdCLable2.RowHeadersVisible = false;
            this.grdCLable2.RowTemplate.Height = 23;
            this.grdCLable2.Size = new Size(329, 499);
            this.grdCLable2.TabIndex = 6;
            this.grdCLable2.Tag = "";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.grdCLable1);
            this.groupBox4.Location = new Point(6, 20);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(327, 522);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "";
            // 
            // grdCLable1
            // 
            this.grdCLable1.AllowUserToAddRows = true;
            this.grdCLable1.AllowUserToDeleteRows = false;
            this.grdCLable1.AllowUserToOrderColumns = true;
            this.grdCLable1.ColumnHeadersHeight = 15;
            this.grdCLable1.Dock = DockStyle.Fill;
            this.grdCLable1.IncludeNCodeForbidden = false;
            this.grdCLable1.Location = new Point(3, 17);
            this.grdCLable1.Name = "grdCLable1";
            this.grdCLable1.ReadOnly = true;
            this.grdCLable1.RowHeadersVisible = false;
            this.grdCLable1.RowTemplate.Height = 23;
            this.grdCLable1.Size = new Size(321, 502);
            this.grdCLable1.TabIndex = 6;
            this.grdCLable1.Tag = "";
            // 
            // Z_SelectC
            // 
            this.Z_SelectC.DataPropertyName = "Z_SelectC";
            this.Z_SelectC.HeaderText = "";
            this.Z_SelectC.Name = "Z_SelectC";
            this.Z_SelectC.Width = 30;
            // 
            // Z_SelectB
            // 
            this.Z_SelectB.DataPropertyName = "Z_SelectB";
            this.Z_SelectB.HeaderText = "";
            this.Z_SelectB.Name = "Z_SelectB";
            this.Z_SelectB.Width = 30;
            // 
            // SMInvoiceHeader4CLable
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SMInvoiceHeader4CLable";
            this.PageTitle = "";
            this.Size = new Size(1057, 589);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgv_SelectC)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize)(this.dgv_SelectPropertyName)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((ISupportInitialize)(this.grdCLable2)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((ISupportInitialize)(this.grdCLable1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Shows five checkable lists of names, one each for region, employee, credit level, freight route
 * and ground, and saves every checked name as an NCode entry of a fixed class id per list. The
 * constructor fills the lists with every item pre-checked. Submit disables the form, starts a
 * worker thread and starts a Windows Forms timer. The worker walks the five lists in order, saves
 * each checked name through AddNCode(string, int), colours the row green or red and appends a
 * status text, then sets IsHaveNCodeSavedFailed. The timer polls that flag as its "finished"
 * signal, re-enables the form and reports any failure recorded in IsAddedSuccess.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.CustomerExport
{
    public class frmAddNCode : UIPageBase
    {
        #region =====字段=====
        /// <summary>
        /// Worker thread started by each Submit; it runs the parameterless AddNCode.
        /// </summary>
        private System.Threading.Thread th;
        /// <summary>
        /// Polls for completion on the UI thread; no Interval is set, so it ticks at the Windows
        /// Forms default of 100 ms.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Despite its name, this is set to true only after all five lists have been processed, and
        /// timer_Tick reads it as the completion signal.
        /// </summary>
        private bool IsHaveNCodeSavedFailed = false;
        /// <summary>
        /// Set to true when Submit starts and cleared by any single failed item, so callers can
        /// read it after the dialog closes to learn whether every checked name was saved.
        /// </summary>
        public bool IsAddedSuccess;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnSubmit;
        private System.Windows.Forms.GroupBox gbRegion;
        private System.Windows.Forms.ListView lvRegion;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView lvEmployee;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView lvCreditLevel;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListView lvGround;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ListView lvFreightRoute;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        /// <summary>
        /// columnHeader6 to columnHeader10 are the second column of each list, where the status
        /// subitem (success text or exception message) appears.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        #endregion

        /// <summary>
        /// Each list argument must be non-null, because InitialData enumerates all five with
        /// foreach.
        /// </summary>
        public frmAddNCode(List<string> lstRegion, List<string> lstEmployee, List<string> lstCreditLevel, List<string> lstFreightRoute, List<string> lstGround)
        {
            InitializeComponent();
            this.DialogSizeAuto = true;
            // The lists are filled after InitializeComponent so the ListView controls already
            // exist.
            InitialData(lstRegion, lstEmployee, lstCreditLevel, lstFreightRoute, lstGround);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Raises the ready event at once, since every item is loaded in the constructor and
            // nothing is fetched later.
            OnPageReady(new UIReadyEventArgs());
        }

        #region =====相关方法=====
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitialData(List<string> lstRegion, List<string> lstEmployee, List<string> lstCreditLevel, List<string> lstFreightRoute, List<string> lstGround)
        {
            // Every string becomes its own checked row, so duplicates show as separate rows and
            // are each saved again on Submit, and an empty list leaves its ListView empty.
            foreach (string str in lstRegion)
            {
                ListViewItem listViewItem = new ListViewItem(str);
                listViewItem.Checked = true;
                this.lvRegion.Items.Add(listViewItem);
            }
            foreach (string str in lstEmployee)
            {
                ListViewItem listViewItem = new ListViewItem(str);
                listViewItem.Checked = true;
                this.lvEmployee.Items.Add(listViewItem);
            }
            foreach (string str in lstCreditLevel)
            {
                ListViewItem listViewItem = new ListViewItem(str);
                listViewItem.Checked = true;
                this.lvCreditLevel.Items.Add(listViewItem);
            }
            foreach (string str in lstFreightRoute)
            {
                ListViewItem listViewItem = new ListViewItem(str);
                listViewItem.Checked = true;
                this.lvFreightRoute.Items.Add(listViewItem);
            }
            foreach (string str in lstGround)
            {
                ListViewItem listViewItem = new ListViewItem(str);
                listViewItem.Checked = true;
                this.lvGround.Items.Add(listViewItem);
            }
        }

        /// <summary>
        /// Close 按钮事件
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Submit 按钮事件
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // IsAddedSuccess is reset to true for this run; only a failing item sets it back
                // to false.
                IsAddedSuccess = true;
                // Disabling the controls first stops the user from changing check marks or closing
                // the form while the worker reads CheckedItems.
                enableForm(false);
                // The completion flag must be cleared before the timer starts; otherwise a true
                // value left from an earlier run would make the first tick re-enable the form at
                // once.
                IsHaveNCodeSavedFailed = false;
                timer = new Timer();
                timer.Tick += new EventHandler(timer_Tick);
                timer.Enabled = true;
                // The thread is started only after the timer is wired, so completion cannot be
                // missed.
                th = new System.Threading.Thread(AddNCode);
                th.Start();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens until the worker has finished all five lists; until then each
                // tick returns without action.
                if (IsHaveNCodeSavedFailed)
                {
                    enableForm(true);
                    // The message appears only if at least one item failed; on full success the
                    // form is simply re-enabled.
                    if (!IsAddedSuccess)
                        WinFunction.ShowNormalMessage("存在部分信息保存失败，请查看具体原因！");
                    // Stopping the timer ends polling for this run, and the next Submit creates a
                    // new timer.
                    timer.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 开启线程
        /// </summary>
        private void AddNCode()
        {
            // On the worker thread InvokeRequired is normally true, so Invoke runs the whole loop,
            // database calls included, on the thread that owns the ListView while the worker
            // waits. The else branch is the same loop for the case where no marshalling is needed.
            if (this.lvRegion.InvokeRequired)
            {
                this.lvRegion.Invoke((MethodInvoker)delegate
                {
                    // Only checked rows are saved, and the try/catch is per item, so one failure
                    // marks that row red and the loop goes on with the next.
                    foreach (ListViewItem item in this.lvRegion.CheckedItems)
                    {
                        try
                        {
                            string strText = (string)item.Text;
                            // Region names are saved under class id 1005, which AddNCode treats
                            // specially when it looks up and creates the parent.
                            AddNCode(strText, 1005);
                            item.BackColor = System.Drawing.Color.Green;
                            // The text is appended as a new subitem, which lands in the list's
                            // second, status column.
                            item.SubItems.Add("保存成功");
                        }
                        catch (Exception ex)
                        {
                            item.BackColor = System.Drawing.Color.Red;
                            // The exception message becomes the row's status text, so the reason
                            // for the failure stays visible in the list.
                            item.SubItems.Add(ex.Message);
                            IsAddedSuccess = false;
                        }
                    }
                });
            }
            else
            {
                foreach (ListViewItem item in this.lvRegion.CheckedItems)
                {
                    try
                    {
                        string strText = (string)item.Text;
                        AddNCode(strText, 1005);
                        item.BackColor = System.Drawing.Color.Green;
                        item.SubItems.Add("保存成功");
                    }
                    catch (Exception ex)
                    {
                        item.BackColor = System.Drawing.Color.Red;
                        item.SubItems.Add(ex.Message);
                        IsAddedSuccess = false;
                    }
                }
            }

            if (this.lvEmployee.InvokeRequired)
            {
                this.lvEmployee.Invoke((MethodInvoker)delegate
                {
                    foreach (ListViewItem item in this.lvEmployee.CheckedItems)
                    {
                        try
                        {
                            string strText = (string)item.Text;
                            // Employee names use class id 9, the only class that AddNCode saves
                            // through procedure id 1001100.
                            AddNCode(strText, 9);
                            item.BackColor = System.Drawing.Color.Green;
                            item.SubItems.Add("保存成功");
                        }
                        catch (Exception ex)
                        {
                            item.BackColor = System.Drawing.Color.Red;
                            item.SubItems.Add(ex.Message);
                            IsAddedSuccess = false;
                        }
                    }
                });
            }
            else
            {
                foreach (ListViewItem item in this.lvEmployee.CheckedItems)
                {
                    try
                    {
                        string strText = (string)item.Text;
                        AddNCode(strText, 9);
                        item.BackColor = System.Drawing.Color.Green;
                        item.SubItems.Add("保存成功");
                    }
                    catch (Exception ex)
                    {
                        item.BackColor = System.Drawing.Color.Red;
                        item.SubItems.Add(ex.Message);
                        IsAddedSuccess = false;
                    }
                }

            }

            if (this.lvCreditLevel.InvokeRequired)
            {
                this.lvCreditLevel.Invoke((MethodInvoker)delegate
                {
                    foreach (ListViewItem item in this.lvCreditLevel.CheckedItems)
                    {
                        try
                        {
                            string strText = (string)item.Text;
                            // Credit level names use class id 2064.
                            AddNCode(strText, 2064);
                            item.BackColor = System.Drawing.Color.Green;
                            item.SubItems.Add("保存成功");
                        }
                        catch (Exception ex)
                        {
                            item.BackColor = System.Drawing.Color.Red;
                            item.SubItems.Add(ex.Message);
                            IsAddedSuccess = false;
                        }
                    }
                });
            }
            else
            {
                foreach (ListViewItem item in this.lvCreditLevel.CheckedItems)
                {
                    try
                    {
                        string strText = (string)item.Text;
                        AddNCode(strText, 2064);
                        item.BackColor = System.Drawing.Color.Green;
                        item.SubItems.Add("保存成功");
                    }
                    catch (Exception ex)
                    {
                        item.BackColor = System.Drawing.Color.Red;
                        item.SubItems.Add(ex.Message);
                        IsAddedSuccess = false;
                    }
                }
            }

            if (this.lvFreightRoute.InvokeRequired)
            {
                this.lvFreightRoute.Invoke((MethodInvoker)delegate
                {
                    foreach (ListViewItem item in this.lvFreightRoute.CheckedItems)
                    {
                        try
                        {
                            string strText = (string)item.Text;
                            // Freight route names use class id 2065.
                            AddNCode(strText, 2065);
                            item.BackColor = System.Drawing.Color.Green;
                            item.SubItems.Add("保存成功");
                        }
                        catch (Exception ex)
                        {
                            item.BackColor = System.Drawing.Color.Red;
                            item.SubItems.Add(ex.Message);
                            IsAddedSuccess = false;
                        }
                    }
                });
            }
            else
            {
                foreach (ListViewItem item in this.lvFreightRoute.CheckedItems)
                {
                    try
                    {
                        string strText = (string)item.Text;
                        AddNCode(strText, 2065);
                        item.BackColor = System.Drawing.Color.Green;
                        item.SubItems.Add("保存成功");
                    }
                    catch (Exception ex)
                    {
                        item.BackColor = System.Drawing.Color.Red;
                        item.SubItems.Add(ex.Message);
                        IsAddedSuccess = false;
                    }
                }
            }

            if (this.lvGround.InvokeRequired)
            {
                this.lvGround.Invoke((MethodInvoker)delegate
                {
                    foreach (ListViewItem item in this.lvGround.CheckedItems)
                    {
                        try
                        {
                            string strText = (string)item.Text;
                            // Ground names use class id 2066.
                            AddNCode(strText, 2066);
                            item.BackColor = System.Drawing.Color.Green;
                            item.SubItems.Add("保存成功");
                        }
                        catch (Exception ex)
                        {
                            item.BackColor = System.Drawing.Color.Red;
                            item.SubItems.Add(ex.Message);
                            IsAddedSuccess = false;
                        }
                    }
                });
            }
            else
            {
                foreach (ListViewItem item in this.lvGround.CheckedItems)
                {
                    try
                    {
                        string strText = (string)item.Text;
                        AddNCode(strText, 2066);
                        item.BackColor = System.Drawing.Color.Green;
                        item.SubItems.Add("保存成功");
                    }
                    catch (Exception ex)
                    {
                        item.BackColor = System.Drawing.Color.Red;
                        item.SubItems.Add(ex.Message);
                        IsAddedSuccess = false;
                    }
                }
            }

            // Set last, after all five lists, so the timer sees completion only when every checked
            // item has a green or red result.
            this.IsHaveNCodeSavedFailed = true;
        }

        /// <summary>
        /// 添加 NCode
        /// </summary>
        /// <param name="txt">NCode名</param>
        /// <param name="classid">NCode类型</param>
        private void AddNCode(string txt, int classid)
        {
            DataView dv;
            string strFilter;
            long parentNCodeItemID;

            // The parent node is always named 来源导入信息; for class 1005 the search is for a leaf
            // node, and for every other class it is for a non-leaf node. Only classid goes into
            // the filter, never txt.
            if (classid == 1005)
                strFilter = "NCodeClassID=" + classid + " and NCodeIsLeaf=1 and NCodeName='来源导入信息'";
            else
                strFilter = "NCodeClassID=" + classid + " and NCodeIsLeaf=0 and NCodeName='来源导入信息'";
            // The query returns the matching NCode rows as a DataView, and the first match, if
            // any, becomes the parent.
            dv = ClientExcuteSQL.ExecuteViewQuery(30301, strFilter);

            // A value of 0 means "no parent": the new entry's ParentNCodeItemID is then left as
            // DBNull.
            parentNCodeItemID = 0;
            if (dv.Count <= 0)
            {
                // With no parent node yet, the code looks for a root node of the class (non-leaf,
                // no parent), and only creates the parent when such a root exists. If there is no
                // root, the entry is saved with no parent.
                strFilter = "NCodeClassID=" + classid + " and NCodeIsLeaf=0 and ParentNCodeItemID is null";
                dv = ClientExcuteSQL.ExecuteViewQuery(30301, strFilter);
                if (dv.Count > 0)
                {
                    DataTable dtParent = new DataTable("NCode");
                    dtParent.Columns.Add("NCodeClassID", typeof(Int32));
                    dtParent.Columns.Add("NCodeName", typeof(string));
                    dtParent.Columns.Add("ParentNCodeItemID", typeof(Int64));
                    dtParent.Columns.Add("NCodeIsLeaf", typeof(bool));
                    dtParent.Columns.Add("NCodeItemID", typeof(Int64));

                    DataRow drParent = dtParent.NewRow();
                    drParent["NCodeName"] = "来源导入信息";
                    drParent["NCodeClassID"] = classid;
                    // The leaf flag mirrors the lookup filter above, so the parent created here is
                    // found by the same filter on the next call.
                    drParent["NCodeIsLeaf"] = classid == 1005 ? 1 : 0;
                    dtParent.Rows.Add(drParent);
                    // AcceptChanges leaves the row in the Unchanged state before the table is
                    // handed to ExecuteSP.
                    dtParent.AcceptChanges();
                    DataView dvParent = null;
                    DataSet dsParent = null;
                    // The new node's id is read from the "@NCodeItemID" column of the first result
                    // row; a DBNull value or an empty result leaves parentNCodeItemID at 0.
                    ClientExcuteSQL.ExecuteSP(1000301, dtParent, ref dvParent, ref dsParent);
                    if (dsParent.Tables.Count > 0 && dsParent.Tables[0].Rows.Count > 0)
                    {
                        if (dsParent.Tables[0].Rows[0]["@NCodeItemID"] == DBNull.Value)
                            parentNCodeItemID = 0;
                        else
                            parentNCodeItemID = Convert.ToInt64(dsParent.Tables[0].Rows[0]["@NCodeItemID"]);
                    }
                }
            }
            else
            {
                // Example: for class 2064, if the lookup finds a row with NCodeItemID 57, the new
                // entry is saved with ParentNCodeItemID 57.
                parentNCodeItemID = Convert.ToInt64(dv[0]["NCodeItemID"]);
            }

            //--------存储过程方式添加------------
            int iProcId = 1001700;
            // Employees (class 9) go through procedure id 1001100; every other class uses 1001700.
            if (classid == 9)
                iProcId = 1001100;

            DataTable dtNCode = new DataTable("NCode");
            dtNCode.Columns.Add("NCodeClassID", typeof(Int32));
            dtNCode.Columns.Add("NCodeName", typeof(string));
            dtNCode.Columns.Add("ParentNCodeItemID", typeof(Int64));
            dtNCode.Columns.Add("NCodeIsLeaf", typeof(bool));
            dtNCode.Columns.Add("NCodeItemID", typeof(Int64));
            dtNCode.Columns.Add("Sex", typeof(Int32));

            DataRow dr = dtNCode.NewRow();
            dr["NCodeName"] = txt;
            dr["NCodeClassID"] = classid;
            // Every saved entry is a leaf with Sex 0, and the same columns are sent for all
            // classes.
            dr["NCodeIsLeaf"] = 1;
            dr["Sex"] = 0;
            if (parentNCodeItemID > 0)
             dr["ParentNCodeItemID"] = parentNCodeItemID;
            dtNCode.Rows.Add(dr);
            dtNCode.AcceptChanges();
            DataView dv1 = null;
            DataSet ds = null;
            // The result is not inspected; any exception from ExecuteSP or from the lookups above
            // propagates to the caller's per-item catch, which marks the row red.
            ClientExcuteSQL.ExecuteSP(iProcId, dtNCode, ref dv1, ref ds);
          
        }

        /// <summary>
        /// 界面设置
        /// </summary>
        private void enableForm(bool flag)
        {
            // Toggles both toolbar buttons and all five lists together, so Submit cannot start a
            // second worker while one is running.
            this.btnClose.Enabled = flag;
            this.btnSubmit.Enabled = flag;
            this.lvRegion.Enabled = flag;
            this.lvEmployee.Enabled = flag;
            this.lvCreditLevel.Enabled = flag;
            this.lvGround.Enabled = flag;
            this.lvFreightRoute.Enabled = flag;
        }

        #endregion

        #region =====界面设计=====
        /// <summary>
        /// Disposes the designer component container when disposing from code, then lets the base
        /// class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the five group boxes side by side, each 153 wide, across the 784-wide page
        /// below the toolbar. Each holds a docked, checkbox-enabled ListView in Details view with a
        /// 70-wide name column and a status column.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddNCode));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSubmit = new System.Windows.Forms.ToolStripButton();
            this.gbRegion = new System.Windows.Forms.GroupBox();
            this.lvRegion = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lvEmployee = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lvCreditLevel = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lvGround = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lvFreightRoute = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1.SuspendLayout();
            this.gbRegion.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSubmit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(784, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 22);
            this.btnClose.Text = "";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(57, 22);
            this.btnSubmit.Text = "";
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // gbRegion
            // 
            this.gbRegion.Controls.Add(this.lvRegion);
            this.gbRegion.Location = new System.Drawing.Point(3, 28);
            this.gbRegion.Name = "gbRegion";
            this.gbRegion.Size = new System.Drawing.Size(153, 365);
            this.gbRegion.TabIndex = 1;
            this.gbRegion.TabStop = false;
            this.gbRegion.Text = "";
            // 
            // lvRegion
            // 
            this.lvRegion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvRegion.CheckBoxes = true;
            this.lvRegion.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader6});
            this.lvRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvRegion.Location = new System.Drawing.Point(3, 17);
            this.lvRegion.Name = "lvRegion";
            this.lvRegion.Size = new System.Drawing.Size(147, 345);
            this.lvRegion.TabIndex = 2;
            this.lvRegion.UseCompatibleStateImageBehavior = false;
            this.lvRegion.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 70;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvEmployee);
            this.groupBox1.Location = new System.Drawing.Point(159, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(153, 365);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // lvEmployee
            // 
            this.lvEmployee.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvEmployee.CheckBoxes = true;
            this.lvEmployee.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader7});
            this.lvEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvEmployee.Location = new System.Drawing.Point(3, 17);
            this.lvEmployee.Name = "lvEmployee";
            this.lvEmployee.Size = new System.Drawing.Size(147, 345);
            this.lvEmployee.TabIndex = 2;
            this.lvEmployee.UseCompatibleStateImageBehavior = false;
            this.lvEmployee.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 70;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lvCreditLevel);
            this.groupBox2.Location = new System.Drawing.Point(315, 28);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(153, 365);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // lvCreditLevel
            // 
            this.lvCreditLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvCreditLevel.CheckBoxes = true;
            this.lvCreditLevel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader8});
            this.lvCreditLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCreditLevel.Location = new System.Drawing.Point(3, 17);
            this.lvCreditLevel.Name = "lvCreditLevel";
            this.lvCreditLevel.Size = new System.Drawing.Size(147, 345);
            this.lvCreditLevel.TabIndex = 2;
            this.lvCreditLevel.UseCompatibleStateImageBehavior = false;
            this.lvCreditLevel.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "";
            this.columnHeader3.Width = 70;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lvGround);
            this.groupBox3.Location = new System.Drawing.Point(471, 28);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(153, 365);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "";
            // 
            // lvGround
            // 
            this.lvGround.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvGround.CheckBoxes = true;
            this.lvGround.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader9});
            this.lvGround.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvGround.Location = new System.Drawing.Point(3, 17);
            this.lvGround.Name = "lvGround";
            this.lvGround.Size = new System.Drawing.Size(147, 345);
            this.lvGround.TabIndex = 2;
            this.lvGround.UseCompatibleStateImageBehavior = false;
            this.lvGround.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            this.columnHeader4.Width = 70;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lvFreightRoute);
            this.groupBox4.Location = new System.Drawing.Point(627, 28);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(153, 365);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "";
            // 
            // lvFreightRoute
            // 
            this.lvFreightRoute.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvFreightRoute.CheckBoxes = true;
            this.lvFreightRoute.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader10});
            this.lvFreightRoute.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFreightRoute.Location = new System.Drawing.Point(3, 17);
            this.lvFreightRoute.Name = "lvFreightRoute";
            this.lvFreightRoute.Size = new System.Drawing.Size(147, 345);
            this.lvFreightRoute.TabIndex = 2;
            this.lvFreightRoute.UseCompatibleStateImageBehavior = false;
            this.lvFreightRoute.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "";
            this.columnHeader5.Width = 70;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "";
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "";
            // 
            // frmAddNCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbRegion);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmAddNCode";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(784, 397);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gbRegion.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

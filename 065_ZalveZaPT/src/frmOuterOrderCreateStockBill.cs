/*
 * A dialog that picks a receiving warehouse and an optional department before a stock bill is
 * created. Its warehouse editor is pre-filled on load from a query, and its prompt handlers limit
 * lookups to the one warehouse whose NCode and NCodeName match the same fixed filter. Confirming
 * checks that a warehouse is present, copies both editor values into private fields and closes.
 * The caller then reads the chosen IDs through the two read-only properties. The public bOK flag
 * blocks a second confirm once it is set.
 */
namespace ZalveZa.PT
{
    using System;
    using System.Data;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.PageCommon.PageCommonHelper;
    using ZalveZa.UIControl;
    using CYSAREX.DWPUB.Contants;

    using ZalveZa.Styles;
    using ZalveZa.PageCommon;
    public partial class frmOuterOrderCreateStockBill : ZalveZa.UIControl.TSForm
    {
        /// <summary>
        /// Stays 0 when the department editor is left blank, because the confirm handler only
        /// assigns it for non-blank text.
        /// </summary>
        public long DepartmentNCodeID { get { return m_DepartmentNCodeID; } }
        public long WarehouseNCodeID { get { return m_WarehouseNCodeID; } }

        //该表格的创建使用按了生成按钮，生成成功后，是不能再次运行生成过程的
        //否则将报错


        string m_SelectBillListStr = "";
        /// <summary>
        /// Read only by the timer tick, where true re-enables the create button, stops the timer
        /// and sets bOK.
        /// </summary>
        bool m_GenerateSuccess = false;

        private long m_DepartmentNCodeID = 0;
        private long m_WarehouseNCodeID = 0;

        //是否已经创建的单据

        public bool bOK = false;
        /// <summary>
        /// InitializeComponent creates the editors and the timer, so the list-column and event
        /// setup below must run after it.
        /// </summary>
        public frmOuterOrderCreateStockBill()
        {
            m_SelectBillListStr = "";
            m_GenerateSuccess = true;

            PrepareForm(this);
            InitializeComponent();
            //
            this.CenterToScreen();
            this.Icon = ZalveZa.Styles.Sheet.AppIcon;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            // Column names match those returned by the lookup query, so the drop-down shows code
            // and name.
            txtWarehouseNCodeID.ListColumns.Clear();
            txtWarehouseNCodeID.ListColumns.Add("NCode");
            txtWarehouseNCodeID.ListColumns.Add("NCodeName");

            txtDepartment.ListColumns.Clear();
            txtDepartment.ListColumns.Add("fTVItemName");

            // The timer starts disabled, so its tick logic runs only if other code enables it.
            this.timer1.Enabled = false;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

            txtWarehouseNCodeID.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(txtWarehouseNCodeID_PromptParmsNeed);
            txtWarehouseNCodeID.PromptBizObjCreated+=new ZalveZa.Controls.PromptBizObjCreatedEventHandler(txtWarehouseNCodeID_PromptBizObjCreated);
        }

        /// <summary>
        /// Writes the fixed warehouse filter into the prompt parameters, replacing any earlier
        /// value instead of adding a second entry when the prompt opens again.
        /// </summary>
        private void txtWarehouseNCodeID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                string CriteriaPage = "NCode = 'XCC' and NCodeName = '型材仓'";
                if (!e.PageParms.ContainsKey("CustomerCriteria"))
                {
                    e.PageParms.Add("CustomerCriteria", CriteriaPage);

                }
                else
                {
                    e.PageParms["CustomerCriteria"] = CriteriaPage;
                }

            }
            catch (Exception e2)
            {
                WinFunction.DealWithError(e2);
            }
        }

        /// <summary>
        /// Appends the warehouse filter to any existing criteria. For example, "A = 1" becomes "A =
        /// 1 and  NCode = ..." and an empty criteria becomes just the filter. Unlike the other
        /// handlers, this one rethrows after reporting the error.
        /// </summary>
        private void txtWarehouseNCodeID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                }

                e.CriteriaCustomer = e.CriteriaCustomer + " NCode = 'XCC' and NCodeName = '型材仓'";
   
            }
            catch (Exception e2)
            {
                WinFunction.DealWithError(e2);
                throw;
            }
        }
        /// <summary>
        /// Overrided Form Method.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Pre-fills the warehouse editor from the first matching row. A null or empty result
            // leaves it blank. base.OnLoad runs last, so Load handlers already see the pre-filled
            // values.
            DataView mDataView = null;

            //加载类别
            mDataView =
               (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30400, "NCode,NCodeName,NCodeItemID", "NCode = 'XCC' and NCodeName = '型材仓'");



            if (mDataView != null)
            {
                if (mDataView.Count > 0)
                {
                    txtWarehouseNCodeID.Value4DB = mDataView[0]["NCodeItemID"];
                    txtWarehouseNCodeID.SelectedText = Convert.ToString(mDataView[0]["NCodeName"]);
                    txtWarehouseNCodeID.SelectedCode = mDataView[0]["NCode"];
                    txtWarehouseNCodeID.SelectedID = mDataView[0]["NCodeItemID"];
                
                }

            }

            base.OnLoad(e);
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // DoEvents pumps pending messages only while a selected-bill list string is
                // present.
                if (m_SelectBillListStr != "")
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                if (m_GenerateSuccess == true)
                {
                    btnCreate.Enabled = true;
                    timer1.Enabled = false;
                    bOK = true;
                }
            }
            catch (Exception e2)
            {
                WinFunction.DealWithError(e2);
            }
        }

        /// <summary>
        /// Closes without copying any values, so the caller still sees the IDs from before the
        /// dialog opened (0 if never set).
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            object dataSource = txtWarehouseNCodeID.DataSource;
            try
            {
                this.Close();
            }
            catch (Exception e2)
            {
                WinFunction.DealWithError(e2);
            }
        }

        /// <summary>
        /// 生成
        /// </summary>
        /// <param name="b"></param>
        /// <param name="e"></param>
        private void btnCreate_Click(object b, EventArgs e)
        {
            try
            {
                ////----------------------------------------
                ////#1判断数据是否满足生成需求----------------
                ////----------------------------------------

                if (!this.bOK)
                {
                    this.bOK = false;
                    // Blank means empty after trimming trailing whitespace. The check applies only
                    // when the editor disallows empty, and it keeps the dialog open.
                    if (!txtWarehouseNCodeID.CanBeEmpty && txtWarehouseNCodeID.Text.TrimEnd(null) == "")
                    {
                        WinFunction.ShowNormalMessage("请输入收料仓库！");
                        return;
                    }

                    ////---------------------------------------
                    ////#2满足则进行单据生成操作----------------
                    ////---------------------------------------
                    if (!string.IsNullOrWhiteSpace(txtDepartment.Text.Trim()))
                    {
                        this.m_DepartmentNCodeID = Convert.ToInt64(txtDepartment.Value4DB);
                    }
                    this.m_WarehouseNCodeID = Convert.ToInt64(txtWarehouseNCodeID.Value4DB);
                    // Closes only after both IDs are stored, so a caller that reads the properties
                    // once the dialog closes gets the confirmed values. A conversion error is
                    // caught below and leaves the dialog open.
                    this.Close();
                }
                else
                {
                    // Reached once bOK has been set, which stops the create step from running
                    // twice.
                    WinFunction.ShowNormalMessage("已经生成过单据了！不能再点击确定");
                    return;
                }
            }
            catch (Exception e2)
            {
                WinFunction.DealWithError(e2);
            }
        }
        /// <summary>
        /// Disposes the designer container, which owns the timer, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))   
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOuterOrderCreateStockBill));
            this.components = new System.ComponentModel.Container();
            this.txtWarehouseNCodeID = new ZalveZa.Controls.TSEditor();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbStockBill = new System.Windows.Forms.GroupBox();
            this.txtDepartment = new ZalveZa.Controls.TSEditor();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.gbStockBill.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtWarehouseNCodeID
            // 
            this.txtWarehouseNCodeID.AlwaysPromptItemModel = false;
            this.txtWarehouseNCodeID.Caption = "";
            this.txtWarehouseNCodeID.CodeColumnName = "NCode";
            this.txtWarehouseNCodeID.IDColumnName = "NCodeItemID";
            this.txtWarehouseNCodeID.IncludeNCodeForbidden = false;
            this.txtWarehouseNCodeID.Location = new System.Drawing.Point(253, 20);
            this.txtWarehouseNCodeID.Name = "txtWarehouseNCodeID";
            this.txtWarehouseNCodeID.NCodeClassID = 4;
            this.txtWarehouseNCodeID.PopupManageButtonVisible = true;
            this.txtWarehouseNCodeID.PromptBizObjID = 304;
            this.txtWarehouseNCodeID.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.NeedPromptAndManageBtnVisable;
            this.txtWarehouseNCodeID.ReadOnly = true;
            this.txtWarehouseNCodeID.ResetInputPromptDataNextTime = false;
            this.txtWarehouseNCodeID.SelectionStart = 0;
            this.txtWarehouseNCodeID.ShowImageBox = false;
            this.txtWarehouseNCodeID.Size = new System.Drawing.Size(220, 23);
            this.txtWarehouseNCodeID.TabIndex = 1;
            this.txtWarehouseNCodeID.Text = "";
            this.txtWarehouseNCodeID.TextBoxReadOnly = true;
            this.txtWarehouseNCodeID.TextColumnName = "NCodeName";
            this.txtWarehouseNCodeID.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.TS_ClientSQLValue;
            this.txtWarehouseNCodeID.WordWrap = true;
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(158, 90);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(75, 23);
            this.btnCreate.TabIndex = 3;
            this.btnCreate.Text = "确定";
            this.btnCreate.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(270, 90);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "退出";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // gbStockBill
            // 
            this.gbStockBill.Controls.Add(this.txtDepartment);
            this.gbStockBill.Controls.Add(this.txtWarehouseNCodeID);
            this.gbStockBill.Location = new System.Drawing.Point(12, 12);
            this.gbStockBill.Name = "gbStockBill";
            this.gbStockBill.Size = new System.Drawing.Size(479, 63);
            this.gbStockBill.TabIndex = 5;
            this.gbStockBill.TabStop = false;
            this.gbStockBill.Text = "销售收料";
            // 
            // txtDepartment
            // 
            this.txtDepartment.AlwaysPromptItemModel = false;
            this.txtDepartment.CanBeEmpty = true;
            this.txtDepartment.Caption = "";
            this.txtDepartment.CodeColumnName = "NCode";
            this.txtDepartment.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDepartment.IDColumnName = "fTVItemID";
            this.txtDepartment.IncludeNCodeForbidden = false;
            this.txtDepartment.Location = new System.Drawing.Point(22, 20);
            this.txtDepartment.Name = "txtDepartment";
            this.txtDepartment.NCodeClassID = 1;
            this.txtDepartment.PromptBizObjID = 10014;
            this.txtDepartment.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.NeedPromptBtnVisable;
            this.txtDepartment.PromptReturnField = "fTVItemID";
            this.txtDepartment.ResetInputPromptDataNextTime = false;
            this.txtDepartment.SelectionStart = 0;
            this.txtDepartment.ShowImageBox = false;
            this.txtDepartment.Size = new System.Drawing.Size(208, 25);
            this.txtDepartment.TabIndex = 30;
            this.txtDepartment.Text = "";
            this.txtDepartment.TextColumnName = "fTVItemName";
            this.txtDepartment.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.TS_ClientSQLValue;
            this.txtDepartment.WordWrap = true;
            // 
            // frmOuterOrderCreateStockBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 127);
            this.Controls.Add(this.gbStockBill);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCreate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOuterOrderCreateStockBill";
            this.Text = "";
            this.gbStockBill.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent and passed to the timer's constructor, so disposing it
        /// also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ZalveZa.Controls.TSEditor txtWarehouseNCodeID;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox gbStockBill;
        private System.Windows.Forms.Timer timer1;
        private ZalveZa.Controls.TSEditor txtDepartment;
    }
}

namespace ZalveZa.IM.Adapter
{
    partial class IMMaterialOutStockBill_Result
    {
        public IMMaterialOutStockBill_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.materialSellFilter = new ZalveZa.PageCommon.Controls.MaterialSellFilter();
            this.gridQueryResult = new ZalveZa.UIControl.TSDataGridView();
            this.advanceContainer = new ZalveZa.UIBase.UIControlPanel();
            this.tssFeildPanel1 = new ZalveZa.UIBase.TSSFeildPanel();
            this.iSearchBarFilter = new ZalveZa.IUI.ISearchBarFilter();
            ((System.ComponentModel.ISupportInitialize)(this.gridQueryResult)).BeginInit();
            this.tssFeildPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // materialSellFilter
            // 
            this.materialSellFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.materialSellFilter.FixedFilterString = null;
            this.materialSellFilter.Location = new System.Drawing.Point(0, 0);
            this.materialSellFilter.Name = "materialSellFilter";
            this.materialSellFilter.OrderRuleNumType = 0;
            this.materialSellFilter.PMoudle = null;
            this.materialSellFilter.PNcodeItemID = ((long)(0));
            this.materialSellFilter.Size = new System.Drawing.Size(1039, 52);
            this.materialSellFilter.TabIndex = 1;
            this.materialSellFilter.QueryFilterEvent += new ZalveZa.PageCommon.Controls.MaterialSellFilter.QueryFilterEventHandle(this.onQueryPartner_QueryFilterEvent);
            // 
            // gridQueryResult
            // 
            this.gridQueryResult.AggregateColumns = null;
            this.gridQueryResult.AlterColumnName = null;
            this.gridQueryResult.AlterColumnType = null;
            this.gridQueryResult.AlternatingRows = true;
            this.gridQueryResult.AutoGenerateColumns = false;
            this.gridQueryResult.ColumnsForBlacklist = null;
            this.gridQueryResult.ColumnsForWhitelist = null;
            this.gridQueryResult.EntitySchemaCode = null;
            this.gridQueryResult.EntitySchemaMark = "Query.MaterialSellOutStockBillQuery.QueryResult";
            this.gridQueryResult.FilterString = null;
            this.gridQueryResult.IsSummaryType = null;
            this.gridQueryResult.OderString = null;
            // 
            // 
            // 
            this.gridQueryResult.RowSchema.EntityAlias = "Query.MaterialSellOutStockBillQuery.QueryResult";
            this.gridQueryResult.RowSchema.EntityGUID = "fdb5782a-5673-43ce-b16a-cb73b0aa645b";
            this.gridQueryResult.RowSchema.EntityMark = "";
            this.gridQueryResult.RowSchema.EntityReadMethod = null;
            this.gridQueryResult.RowSchema.OwnerAdapter = this;
            this.gridQueryResult.SortString = "StockBillNo DESC";
            this.gridQueryResult.StrucColumn = null;
            this.gridQueryResult.StrucColumnType = null;
            this.gridQueryResult.SummaryorOrderByStatus = null;
            this.gridQueryResult.WhereConditionStatus = null;
            this.gridQueryResult.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdQueryResult_CellFormatting);
            this.gridQueryResult.DoubleClick += new System.EventHandler(this.onGrdQueryResultCellDoubleClick);
            // 
            // advanceContainer
            // 
            this.advanceContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.advanceContainer.DynamicCreateControlsType = null;
            this.advanceContainer.DynamicCreateLayoutTemplate = false;
            this.advanceContainer.DynamicCreatePage = false;
            this.advanceContainer.FieldGap = 0;
            this.advanceContainer.Location = new System.Drawing.Point(0, 78);
            this.advanceContainer.Name = "advanceContainer";
            this.advanceContainer.PageOrientation = ZalveZa.IUI.enPageOrientation.Vertical;
            this.advanceContainer.PageTitle = "Title";
            this.advanceContainer.ReadMethod = null;
            this.advanceContainer.Selectable = true;
            this.advanceContainer.Size = new System.Drawing.Size(1039, 200);
            this.advanceContainer.TabIndex = 1;
            this.advanceContainer.TabStop = false;
            this.advanceContainer.VisibleCount = 4;
            // 
            // tssFeildPanel1
            // 
            this.tssFeildPanel1.Controls.Add(this.iSearchBarFilter);
            this.tssFeildPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tssFeildPanel1.FieldGap = 0;
            this.tssFeildPanel1.Location = new System.Drawing.Point(0, 52);
            this.tssFeildPanel1.Name = "tssFeildPanel1";
            this.tssFeildPanel1.PageOrientation = ZalveZa.IUI.enPageOrientation.Vertical;
            this.tssFeildPanel1.ReadMethod = null;
            this.tssFeildPanel1.Size = new System.Drawing.Size(1039, 26);
            this.tssFeildPanel1.TabIndex = 0;
            this.tssFeildPanel1.TabStop = false;
            this.tssFeildPanel1.VisibleCount = 12;
            // 
            // iSearchBarFilter
            // 
            this.iSearchBarFilter.AddingModelSchema = "IMAddMaterialOutStockQueryPart";
            this.iSearchBarFilter.AppFunctionId = 32003;
            this.iSearchBarFilter.BackColor = System.Drawing.SystemColors.Info;
            this.iSearchBarFilter.ConnectedGridContorlUniqueCode = "MaterialSalesOutStockBillPage";
            this.iSearchBarFilter.DropdownList = null;
            this.iSearchBarFilter.Location = new System.Drawing.Point(11, 2);
            this.iSearchBarFilter.LookupForSetValue = null;
            this.iSearchBarFilter.MaximumSize = new System.Drawing.Size(500, 22);
            this.iSearchBarFilter.MinimumSize = new System.Drawing.Size(500, 20);
            this.iSearchBarFilter.Size = new System.Drawing.Size(500, 20);
            this.iSearchBarFilter.TabIndex = 0;
            // 
            // IMMaterialOutStockBill_Result
            // 
            this.CaptionText = "物料销售出库单";
            this.ClientSize = new System.Drawing.Size(1039, 278);
            this.Controls.Add(this.materialSellFilter);
            this.Controls.Add(this.gridQueryResult);
            this.Controls.Add(this.advanceContainer);
            this.Controls.Add(this.tssFeildPanel1);
            this.EntitySchemaMark = "Query.MaterialSellOutStockBillQuery.QueryResult";
            this.Name = "IMMaterialOutStockBill_Result";
            this.SetContainer = this.advanceContainer;
            this.TabTitle = "物料销售出库";
            ((System.ComponentModel.ISupportInitialize)(this.gridQueryResult)).EndInit();
            this.tssFeildPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZalveZa.PageCommon.Controls.MaterialSellFilter materialSellFilter;
        private ZalveZa.UIControl.TSDataGridView gridQueryResult;
        private ZalveZa.UIBase.UIControlPanel advanceContainer;
        private ZalveZa.UIBase.TSSFeildPanel tssFeildPanel1;
        private ZalveZa.IUI.ISearchBarFilter iSearchBarFilter;

    }
}

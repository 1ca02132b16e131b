/*
 * Builds the search criteria for an invoice header query, changing it according to the "_BizObjID"
 * page parameter. OnEditorCreated looks up the editors and hooks their change events, so it must
 * run before any handler. When the bill class or the red-bill flag changes, the new value is
 * copied into three PageParms dictionaries: this adapter's, the query presentation's and, if one
 * exists, the result grid's. A bill class change also shows or hides the supplier and customer
 * editors. Other overrides narrow the bill class prompt, add filters to the grid criteria and
 * prefill party field values from page parameters.
 */
using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.RP.Presentation;

namespace ZalveZa.RP.Adapter
{
    #region	Adapter
    #region	RPInvoiceHeader_Criteria

    /// <summary>
    /// Each editor field stays null until OnEditorCreated runs, and stays null after it if
    /// GetEditor finds no editor of that name, which is why most uses check for null first.
    /// </summary>
    public  class RPInvoiceHeader_Criteria : AdapterCriteriaGrid
    {
        private ZalveZa.UIControl.ITSEditor RPInvoiceBillClassID;
        private ZalveZa.UIControl.ITSEditor IsRedBill;
        private ZalveZa.UIControl.ITSEditor SupplierNCodeID;
        private ZalveZa.UIControl.ITSEditor SupplierRegionNCodeID;
        private ZalveZa.UIControl.ITSEditor CustomerNCodeID;
        private ZalveZa.UIControl.ITSEditor CustomerRegionNCodeID;
        /// <summary>
        /// Cached on the first change event by casting Presentation. It stays null if Presentation
        /// is not an RPInvoiceHeader_Query.
        /// </summary>
        private RPInvoiceHeader_Query RPInvoiceQuery;

        public RPInvoiceHeader_Criteria(AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        /// <summary>
        /// 窗口创建成功后触发,该方法会在Load之后立即触发
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            // These assignments come after the base call, which runs first in this method.
            this.RPInvoiceBillClassID = (ZalveZa.UIControl.ITSEditor)GetEditor("RPInvoiceBillClassID");
            this.IsRedBill = (ZalveZa.UIControl.ITSEditor)GetEditor("IsRedBill");
            this.SupplierNCodeID = (ZalveZa.UIControl.ITSEditor)GetEditor("SupplierNCodeID");
            this.SupplierRegionNCodeID = (ZalveZa.UIControl.ITSEditor)GetEditor("SupplierRegionNCodeID");
            this.CustomerNCodeID = (ZalveZa.UIControl.ITSEditor)GetEditor("CustomerNCodeID");
            this.CustomerRegionNCodeID = (ZalveZa.UIControl.ITSEditor)GetEditor("CustomerRegionNCodeID");

            if (this.RPInvoiceBillClassID != null)
            {
                // A bill class change runs SupplierRegionNCodeID_SelectedIndexChanged, which
                // updates BDBillClassID and the visibility of the supplier and customer editors.
                this.RPInvoiceBillClassID.SelectedIndexChanged += new System.EventHandler(this.SupplierRegionNCodeID_SelectedIndexChanged);
                ((TSEditor)this.RPInvoiceBillClassID).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(RPVerifyBillClassID_PromptBizObjCreated);
            }

            if (this.IsRedBill != null)
            {
                this.IsRedBill.SelectedIndexChanged += new System.EventHandler(this.IsRedBill_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// 根据业务对象限定可选的发票类型
        /// </summary>
        void RPVerifyBillClassID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            // Stays 0 when the parameter is missing or null, so none of the branches below match
            // and the prompt criteria are left unchanged.
            int bizObjID = 0;
            if (this.PageParms.ContainsKey("_BizObjID") && this.PageParms["_BizObjID"] != null)
            {
                bizObjID = Convert.ToInt32(this.PageParms["_BizObjID"]);
            }

            if (bizObjID == 821)
            {
                // " And " is added only when criteria already exist. For example, "X" becomes "X
                // And BDBillClassID in( 201, 202 )", while an empty string becomes just the
                // clause.
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer = string.Concat(e.CriteriaCustomer, " And ");
                }
                e.CriteriaCustomer = string.Concat(e.CriteriaCustomer, "BDBillClassID in( 201, 202 )");
            }
            else if (bizObjID == 823 || bizObjID == 824)
            {
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer = string.Concat(e.CriteriaCustomer, " And ");
                }
                e.CriteriaCustomer = string.Concat(e.CriteriaCustomer, "BDBillClassID = 201");
            }
            else if (bizObjID == 832 || bizObjID == 833)
            {
                if (e.CriteriaCustomer != "")
                {
                    e.CriteriaCustomer = string.Concat(e.CriteriaCustomer, " And ");
                }
                e.CriteriaCustomer = string.Concat(e.CriteriaCustomer, "BDBillClassID = 202");
            }
        }

        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // The base fills both outputs first. Only the grid criteria are extended below, and
            // the field criteria are returned as the base built them.
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            if (this.PageParms.ContainsKey("_BizObjID") && this.PageParms["_BizObjID"] != null)
            {
                int bizObjID = Convert.ToInt32(this.PageParms["_BizObjID"]);
                if (bizObjID == 614)
                {
                    //把数量等于0的统计掉。
                    if (strGridCriteria != "")
                    {
                        strGridCriteria = string.Concat(strGridCriteria, " And ");
                    }
                    // Which column is checked depends on IsCharge. A row with IsCharge = 0 and
                    // UnBalancedQty = 0 is excluded, and so is a row with IsCharge = 1 and
                    // UnBalancedAmount = 0.
                    strGridCriteria = string.Concat(strGridCriteria, "( ( IsCharge = 0 And UnBalancedQty <> 0 ) Or ( IsCharge = 1 And UnBalancedAmount <> 0 ) )");
                }
                else if (bizObjID == 823 || bizObjID == 824)
                {
                    if (strGridCriteria != "")
                    {
                        strGridCriteria = string.Concat(strGridCriteria, " And ");
                    }
                    // Uses the same bill class values as the prompt filter for these business
                    // objects, so the grid and the prompt stay consistent.
                    strGridCriteria = string.Concat(strGridCriteria, "BDBillClassID = 201");
                }
                else if (bizObjID == 832 || bizObjID == 833)
                {
                    if (strGridCriteria != "")
                    {
                        strGridCriteria = string.Concat(strGridCriteria, " And ");
                    }
                    strGridCriteria = string.Concat(strGridCriteria, "BDBillClassID = 202");
                }
            }
        }

        /// <summary>
        /// 客户地区与客户、供应商地区与供应商是相斥的
        /// </summary>
        private void SupplierRegionNCodeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cast once and reused by both change handlers.
            if (this.RPInvoiceQuery == null)
            {
                this.RPInvoiceQuery = this.Presentation as RPInvoiceHeader_Query;
            }

            #region	客户地区,供应商地区

            // With no bill class selected, BDBillClassID is cleared and all four party editors are
            // shown.
            if (this.RPInvoiceBillClassID.Value4DB == DBNull.Value)
            {
                this.PageParms["BDBillClassID"] = "";
                // The same value goes into all three dictionaries so that the criteria, the query
                // presentation and the result grid agree. The result grid is updated only if it
                // has been created.
                this.RPInvoiceQuery.GetPageParmsDict()["BDBillClassID"] = "";
                if (this.RPInvoiceQuery.AdapterResult != null)
                {
                    ((AdapterResultGrid)this.RPInvoiceQuery.AdapterResult).PageParms["BDBillClassID"] = "";
                }

                if (this.SupplierNCodeID != null) this.SupplierNCodeID.Visible = true;
                if (this.SupplierRegionNCodeID != null)
                {
                    this.SupplierRegionNCodeID.Visible = true;
                }
                if (this.CustomerNCodeID != null) this.CustomerNCodeID.Visible = true;
                if (this.CustomerRegionNCodeID != null)
                {
                    this.CustomerRegionNCodeID.Visible = true;
                }
            }
            else
            {
                // Convert.ToByte throws if the value is outside 0–255. Any value other than 201 or
                // 202 leaves the parameters and visibility as they were.
                byte billClassID = Convert.ToByte(this.RPInvoiceBillClassID.Value4DB);
                if (billClassID == 201)
                {
                    this.PageParms["BDBillClassID"] = "201";
                    this.RPInvoiceQuery.GetPageParmsDict()["BDBillClassID"] = "201";
                    if (this.RPInvoiceQuery.AdapterResult != null)
                    {
                        ((AdapterResultGrid)this.RPInvoiceQuery.AdapterResult).PageParms["BDBillClassID"] = "201";
                    }

                    // With class 201 the supplier editors are shown and the customer editors
                    // hidden. The 202 branch does the reverse.
                    if (this.SupplierNCodeID != null) this.SupplierNCodeID.Visible = true;
                    if (this.SupplierRegionNCodeID != null)
                    {
                        this.SupplierRegionNCodeID.Visible = true;
                    }
                    if (this.CustomerNCodeID != null) this.CustomerNCodeID.Visible = false;
                    if (this.CustomerRegionNCodeID != null)
                    {
                        this.CustomerRegionNCodeID.Visible = false;
                    }
                }
                else if (billClassID == 202)
                {
                    this.PageParms["BDBillClassID"] = "202";
                    this.RPInvoiceQuery.GetPageParmsDict()["BDBillClassID"] = "202";
                    if (this.RPInvoiceQuery.AdapterResult != null)
                    {
                        ((AdapterResultGrid)this.RPInvoiceQuery.AdapterResult).PageParms["BDBillClassID"] = "202";
                    }

                    if (this.SupplierNCodeID != null) this.SupplierNCodeID.Visible = false;
                    if (this.SupplierRegionNCodeID != null)
                    {
                        this.SupplierRegionNCodeID.Visible = false;
                    }
                    if (this.CustomerNCodeID != null) this.CustomerNCodeID.Visible = true;
                    if (this.CustomerRegionNCodeID != null)
                    {
                        this.CustomerRegionNCodeID.Visible = true;
                    }
                }
            }
            #endregion	客户地区,供应商地区

            // Only for business object 821 does a bill class change also retitle the page and
            // refresh the button status.
            if (this.PageParms.ContainsKey("_BizObjID") && Convert.ToInt64(this.PageParms["_BizObjID"]) == 821)
            {
                PresentationQuery query = (PresentationQuery)this.Presentation;
                // The title uses the selected class text, and falls back to a fixed title when the
                // editor text is empty.
                if (this.RPInvoiceBillClassID.Text != "")
                {
                    query.PageTitle = string.Concat(this.RPInvoiceBillClassID.Text, "发票序时簿");
                }
                else
                {
                    query.PageTitle = "费用发票序时簿";
                }

                RPInvoiceHeader_Button button = (RPInvoiceHeader_Button)query.AdapterButton;
                // Called on every bill class or red-bill change while business object 821 is
                // active.
                button.SetButtonStatus(true);
            }
        }

        /// <summary>
        /// 发票类型的值
        /// </summary>
        internal string GetBillClassId()
        {
            // Returns "" when the editor is absent. When it is present, a DBNull value also gives
            // "" because DBNull.ToString returns an empty string.
            if (this.RPInvoiceBillClassID != null)
            {
                return this.RPInvoiceBillClassID.Value4DB.ToString();
            }
            else
            {
                return "";
            }
        }

        #region	红字发票，发票类型
        /// <summary>
        /// 获取红字发票是否选中
        /// </summary>
        internal string GetRedBillValue()
        {
            if (this.IsRedBill != null)
            {
                // Same behaviour as GetBillClassId, this time reading the red-bill editor.
                return this.IsRedBill.Value4DB.ToString();
            }
            else
            {
                return "";
            }
        }
        #endregion	红字发票，发票类型

        #region	IsRedBill_SelectedIndexChanged
        /// <summary>
        /// 具体化或取消红字发票
        /// </summary>
        private void IsRedBill_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.RPInvoiceQuery == null)
            {
                this.RPInvoiceQuery = this.Presentation as RPInvoiceHeader_Query;
            }

            // An empty selection returns early, so the last IsRedBill parameter written, if any,
            // stays in place.
            if (this.IsRedBill.Value4DB == DBNull.Value)
            {
                return;
            }

            // Only 0 maps to "0". Any other byte value, such as 1 or 2, is written as "1".
            if (Convert.ToByte(this.IsRedBill.Value4DB) == 0)
            {
                this.PageParms["IsRedBill"] = "0";
                this.RPInvoiceQuery.GetPageParmsDict()["IsRedBill"] = "0";
                if (this.RPInvoiceQuery.AdapterResult != null)
                {
                    ((AdapterResultGrid)this.RPInvoiceQuery.AdapterResult).PageParms["IsRedBill"] = "0";
                }
            }
            else
            {
                this.PageParms["IsRedBill"] = "1";
                this.RPInvoiceQuery.GetPageParmsDict()["IsRedBill"] = "1";
                if (this.RPInvoiceQuery.AdapterResult != null)
                {
                    ((AdapterResultGrid)this.RPInvoiceQuery.AdapterResult).PageParms["IsRedBill"] = "1";
                }
            }
        }
        #endregion

        /// <summary>
        /// 根据业务对象预置客户或供应商的查询条件
        /// </summary>
        protected override void OnDisplaySelectedProjectCriteria(DisplaySelectedProjectCriteriaEventArgs e)
        {
            // ProjectFieldData is assumed to be a DataView. The row filters below change this same
            // view, so the base method sees their effect.
            DataView dvField = (DataView)e.ProjectFieldData;

            if (this.PageParms.ContainsKey("_BizObjID") && this.PageParms["_BizObjID"] != "")
            {
                int bizObjID = Convert.ToInt32(this.PageParms["_BizObjID"]);
                if (bizObjID == 832 || bizObjID == 833)
                {
                    // Narrows the view to the CustomerNCodeID row. The count check makes sure
                    // exactly one row matched before writing to index 0.
                    dvField.RowFilter = "FieldName = 'CustomerNCodeID'";
                    if (dvField.Count == 1 && this.PageParms.ContainsKey("CustomerNCodeID"))
                    {
                        long customerNCodeID = 0;
                        // If the parameter does not parse as a long, the field value is left
                        // untouched.
                        if (long.TryParse(this.PageParms["CustomerNCodeID"], out customerNCodeID))
                        {
                            dvField[0]["FieldValue"] = customerNCodeID;
                        }
                    }
                }
                else if (bizObjID == 823 || bizObjID == 824)
                {
                    // Does the same as the customer branch, but for business objects 823 and 824
                    // and the SupplierNCodeID page parameter.
                    dvField.RowFilter = "FieldName = 'SupplierNCodeID'";
                    if (dvField.Count == 1 && this.PageParms.ContainsKey("SupplierNCodeID"))
                    {
                        long supplierNCodeID = 0;
                        if (long.TryParse(this.PageParms["SupplierNCodeID"], out supplierNCodeID))
                        {
                            dvField[0]["FieldValue"] = supplierNCodeID;
                        }
                    }
                }
            }

            // Clears the filter before calling the base, which would otherwise see only the single
            // filtered row.
            dvField.RowFilter = "";
            base.OnDisplaySelectedProjectCriteria(e);
        }

    }

    #endregion	RPInvoiceHeader_Criteria
    #endregion	Adapter
}

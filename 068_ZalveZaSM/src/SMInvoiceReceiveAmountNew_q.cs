/*
 * A query page on UIQueryPerm that gives the base class the criteria, query, result and button
 * types for invoice receive amounts, keeps the button adapter and query presentation it is handed
 * or creates, and, when the query button is clicked, turns the customer and bill date inputs into
 * one filter string on the presentation query before running it. The click handler writes into the
 * object stored by OnGetPresentationQuery, so that method must have run before a query is clicked.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM
{
    public partial class SMInvoiceReceiveAmountNew_q : UIQueryPerm
    {
        /// <summary>
        /// Set by OnGetPresentationQuery's sibling OnGetAdapterButton; the "as" cast leaves it null
        /// if the base returns another button type.
        /// </summary>
        private Adapter.SMInvoiceReceiveAmountQuery_Button adapterButton;
        private Presentation.SMInvoiceReceiveAmount_Query presentationQuery;

        /// <summary>
        /// These four overrides only return fixed types; the base class decides how they are used.
        /// </summary>
        protected override Type AdapterCriteriaType
        {
            get
            {
                return typeof(ZalveZa.SM.Adapter.SMInvoiceReceiveAmount_Criteria); 
            }
        }

        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(ZalveZa.SM.Presentation.SMInvoiceReceiveAmount_Query);
            }
        }

        protected override Type AdapterResultType
        {
            get
            {
                return typeof(ZalveZa.SM.Adapter.SMInvoiceReceiveAmountQuery_Result);
            }
        }

        protected override Type AdapterButtonType
        {
            get
            {
                return typeof(ZalveZa.SM.Adapter.SMInvoiceReceiveAmountQuery_Button);
            }
        }

        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            this.adapterButton = base.OnGetAdapterButton(e) as Adapter.SMInvoiceReceiveAmountQuery_Button;
            return this.adapterButton;
        }

        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {
            // Each call builds a new query object and replaces the stored one, so the click
            // handler always uses the latest.
            this.presentationQuery = new Presentation.SMInvoiceReceiveAmount_Query(this.PageParms, this.Controls);
            return this.presentationQuery;
        }

        private void SMInvoiceReceiveAmountNew_q_Load(object sender, EventArgs e)
        {
        }

        #region 当前条件组织方法


        private void btnQuerys_Click(object sender, EventArgs e)
        {
            //组织查询条件
            if ((true))
            { 
               // Reset on every click so conditions from an earlier query do not pile up.
               this.presentationQuery.CustomerCriterial = "";
                if (this.txtCustomer.Text.TrimEnd(new char[] { }) != "")
                {
                    if (presentationQuery.CustomerCriterial != "")
                    {
                        this.presentationQuery.CustomerCriterial = this.presentationQuery.CustomerCriterial + " and ";
                    }
                // The name is matched as a substring, with single quotes doubled inside the
                // literal: input A'B gives CustomerNCodeName like '%A''B%'.
                this.presentationQuery.CustomerCriterial = this.presentationQuery.CustomerCriterial + (" CustomerNCodeName like '%" + this.txtCustomer.Text.TrimEnd(new char[] { }).Replace("'", "''") + "%'");
                }

                // Conditions join with " and "; a from-date D adds ( BillDate >= 'D 00:00:00 ')
                // after any customer condition.
                if (this.txtBillDateFrom.Text != "")
                {
                    if (presentationQuery.CustomerCriterial != "")
                    {
                        this.presentationQuery.CustomerCriterial = this.presentationQuery.CustomerCriterial + " and ";
                    }
                    this.presentationQuery.CustomerCriterial = this.presentationQuery.CustomerCriterial + ("( BillDate >= '" + this.txtBillDateFrom.Text.Replace("'", "''") + " 00:00:00 ')");
                }

                if (this.txtBillDateTo.Text != "")
                {
                    if (presentationQuery.CustomerCriterial != "")
                    {
                        this.presentationQuery.CustomerCriterial = this.presentationQuery.CustomerCriterial + " and ";
                    }
                    // The to-date is pushed to 23:59:59 so bills on the last day still match.
                    this.presentationQuery.CustomerCriterial = this.presentationQuery.CustomerCriterial + ("( BillDate  <='" + this.txtBillDateTo.Text.Replace("'", "''") + " 23:59:59 ')");
                }
            }

            // With all three inputs blank the filter stays empty.
            this.presentationQuery.PerformQuery();
        }
        #endregion

    }
}

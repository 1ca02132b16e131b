/*
 * Supplies the fund book query's criteria values, read from the editors the criteria grid creates.
 * OnEditorCreated looks up each editor by field name once the base class has built them. The
 * properties read those editors on demand, so they give values only after that hook has run.
 * FundBook_Result reads FiscalYear, FiscalPeriod and AccountNCodeID from here to build its
 * opening-balance request.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Common;
using ZalveZa.Helper;

namespace ZalveZa.RP.Adapter
{
    public partial class FundBook_Criteria: AdapterCriteriaGrid
    {
        public FundBook_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        // Lost editor fields, declared from their use (filled from GetEditor below).
        private ITSEditor FiscalYearEditor, FiscalYearToEditor, FiscalPeriodEditor, FiscalPeriodToEditor, AccountNCodeIDEditor,
            BookDateEditor;

        #region 查询条件
        internal string FiscalYear
        {
            // The raw editor text is returned unparsed; FundBook_Result turns it into a number
            // with Convert.ToInt64.
            get { return (string)((ITSEditor)FiscalYearEditor).Text; }
        }

        internal string FiscalYearTo
        {
            get { return (string)((ITSEditor)FiscalYearToEditor).Text; }
        }

        internal string FiscalPeriod
        {
            get { return (string)((ITSEditor)FiscalPeriodEditor).Text; }
        }

        internal string FiscalPeriodTo
        {
            get { return (string)((ITSEditor)FiscalPeriodToEditor).Text; }
        }

        internal Int64 AccountNCodeID
        {
            get
            {
                // A missing editor and an empty value both give 0, so callers get a plain number
                // instead of DBNull. Otherwise the stored value is converted, so a boxed 42
                // becomes 42L.
                if ((AccountNCodeIDEditor == null) || (((ITSEditor)AccountNCodeIDEditor).Value4DB == DBNull.Value))
                {
                    return 0;
                }
                return Convert.ToInt64(((ITSEditor)AccountNCodeIDEditor).Value4DB);
            }
        }

        internal DateTime? BookDate
        {
            get
            {
                // Null stands for a missing editor or an empty date, whether the editor reports
                // the empty date as DBNull or as null.
                if ((BookDateEditor != null) && (BookDateEditor.Value4DB != DBNull.Value) && (BookDateEditor.Value4DB != null))
                {
                    return Convert.ToDateTime(BookDateEditor.Value4DB);
                }
                return null;
            }
        }

        #endregion

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // Each name must match a criteria field, and the cast expects GetEditor to return an
            // ITSEditor.
            FiscalYearEditor = (ITSEditor)GetEditor("FiscalYear");
            FiscalYearToEditor = (ITSEditor)GetEditor("FiscalYearTo");
            FiscalPeriodEditor = (ITSEditor)GetEditor("FiscalPeriod");
            FiscalPeriodToEditor = (ITSEditor)GetEditor("FiscalPeriodTo");
            AccountNCodeIDEditor = (ITSEditor)GetEditor("AccountNCodeID");
            BookDateEditor = (ITSEditor)GetEditor("BookDate");
        }
    } 
}

/*
 * Criteria grid used when a page can restrict a query to red bills. After the base class creates
 * the editors, it locks the IsRedBill editor when the page was opened with that parameter.
 */
using ZalveZa.BaseType;
using ZalveZa.Constants;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.StyleResource;
using ZalveZa.UIControl;
using System.Windows.Forms;
using System.Collections.Generic;

using PERef = ZalveZa.PERef;
using ZalveZa.Adapter;


namespace ZalveZa.UIBase.Adapters
{
     internal class RedBillCriteriaGrid : ZalveZa.Adapter.AdapterCriteriaGrid
    {
        public RedBillCriteriaGrid(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e) : base(e)
        {
        }

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            ITSEditor isRedBillEditor = GetEditor("IsRedBill");
            // Checks only that the key exists, not its value. If the page was opened with any
            // IsRedBill parameter, the user can't change that criterion.
            if (isRedBillEditor != null
                && ((Dictionary<string, string>)PageParms).ContainsKey("IsRedBill"))
            {
                isRedBillEditor.ReadOnly = true;
            }
        }
    }
}

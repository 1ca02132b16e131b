/*
 * Narrows the choices offered by one criteria editor. Once the base class has built the editors,
 * the prompt click of the MeterialSeriesNCodeID editor is hooked. Each time that prompt opens, a
 * row filter is set on the editor's DataView source. The filter uses the ItemMeterialSeriesNCodeID
 * page parameter when it is present and not blank, and otherwise a fixed list of NCodeClassID
 * values.
 */
namespace ZalveZa.BD.Adapter
{
    using System;
    using System.Web;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.AppShelf;
    using ZalveZa.BaseType;
    using ZalveZa.ConfigData;
    using ZalveZa.Constants;
    using ZalveZa.Controls;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.Report;
    using ZalveZa.StyleResource;
    using ZalveZa.UIBase.AppBrowser;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.UIControl;

    public class BDMMItenBaseAllReturn_Criteria : AdapterCriteriaGrid
    {
        public BDMMItenBaseAllReturn_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        protected override void OnEditorCreated()
        {
            // The base handling runs first, and the editor lookup and hook below are added on top
            // of it.
            base.OnEditorCreated();
            // If GetEditor yields no editor, subscribing to PromptClick fails, so the criteria
            // layout must contain this field.
            ITSEditor edtMeterialSeriesNCodeID = (ITSEditor) this.GetEditor("MeterialSeriesNCodeID");
            edtMeterialSeriesNCodeID.PromptClick += new PromptClickEventHandler(this.OncustomReportCriteriaCreated_Meterial);
        }

        private void OncustomReportCriteriaCreated_Meterial(object sender, PromptClickEventArgs e)
        {
            try
            {
                // An editor that has no source yet has nothing to filter, so the click is left as
                // it is.
                if ((sender as TSEditor).DataSource == null)
                {
                    return;
                }
                string whereCauseOpenDirectByIn = string.Empty;
                // A key that exists but holds only whitespace falls through to the default list.
                // For example, a value of 5 gives the filter NCodeClassID=5.
                if (this.PageParms.ContainsKey("ItemMeterialSeriesNCodeID") && !string.IsNullOrWhiteSpace(this.PageParms["ItemMeterialSeriesNCodeID"]))
                {
                    whereCauseOpenDirectByIn = string.Format("NCodeClassID={0}", this.PageParms["ItemMeterialSeriesNCodeID"]);
                }
                else
                {
                    whereCauseOpenDirectByIn = "NCodeClassID in (2061,2067,2068)";
                }
                ((System.Data.DataView)(sender as TSEditor).DataSource).RowFilter = whereCauseOpenDirectByIn;
            }
            catch (Exception e2)
            {
                // Any failure, including a source that is not a DataView, goes to the shared error
                // handler and does not escape the event.
                WinFunction.DealWithError(e2);
            }
        }

        private void OncustomReportCriteriaCreated_Item(object sender, PromptClickEventArgs e)
        {
            try
            {
                if ((sender as TSEditor).DataSource == null)
                {
                    return;
                }
                string whereCauseItemType = string.Empty;
                if (this.PageParms.ContainsKey("CustomerCriteria"))
                {
                    whereCauseItemType = this.PageParms["CustomerCriteria"].Replace("ItemType", "ConstValue");
                }
                else
                {
                    whereCauseItemType = "ItemType in (1,2,3)";
                }
                ((System.Data.DataView)(sender as TSEditor).DataSource).RowFilter = whereCauseItemType;
            }
            catch (Exception e2)
            {
                WinFunction.DealWithError(e2);
            }
        }
    }
}

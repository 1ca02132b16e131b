/*
 * Adjusts a result grid so the column bound to "TemplateExistsCriteria" is hidden on a query page
 * and shown otherwise. The query-page flag is read from the page parameters each time the columns
 * are built.
 */
using System.Windows.Forms;




using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


using ZalveZa.Base;
using ZalveZa.PERef;
using ZalveZa.TF;
using ZalveZa.UIControl;
using ZalveZa.ConfigData;
using ZalveZa.Adapter;
using ZalveZa.Constants;
namespace ZalveZa.BD.Adapter
{
    public class ReportTemplateRef_Result : AdapterResultGrid
    {
        public ReportTemplateRef_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnGridColumnBuilt()
        {
            // The base step runs first, so the visibility set below is applied after it.
            base.OnGridColumnBuilt();
            // 查询界面时，模板列需要隐藏
            for (int i = 0; i < grdMain.Columns.Count; i++)
            {
                #region 设置模板列属性,隐藏
                // Columns of any other type give null and are skipped.
                TSDataGridViewTextBoxColumn col = grdMain.Columns[i] as TSDataGridViewTextBoxColumn;
                if (col != null)
                {
                    // The comparison ignores case, so "templateexistscriteria" also matches.
                    if (string.Compare(col.DataPropertyName, "TemplateExistsCriteria", true) == 0)
                    {
                        if (IsQueryPage)
                        {
                            col.Visible = false;
                        }
                        else
                        {
                            col.Visible = true;
                        }
                    }
                }
                #endregion
            }
        }

        protected bool IsQueryPage
        {
            get
            {
                // Only the exact value "1" counts; a missing key or a value such as "true" returns
                // false.
                if (PageParms.ContainsKey("IsQueryPage") && PageParms["IsQueryPage"] == "1")
                {
                    return true;
                }
                return false;
            }
        }

    }
}

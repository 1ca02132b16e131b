// 选择查询字段: the dialog ReportTemplateConfig opens on a template reference to choose its query fields, lost; written
// from that caller only (its page parameters, the special fields per business object read from the template).
using System.Collections.Generic;
using ZalveZa.BaseType;
using ZalveZa.UIControl;

namespace ZalveZa.BD
{
    public class frmReportSelectFields : TSForm
    {
        private readonly StringDict pageParams;

        public frmReportSelectFields(StringDict pageParams)
        {
            this.pageParams = pageParams;
            this.Text = "选择字段";
        }

        /// <summary>The fields the template prints, by business object.</summary>
        public Dictionary<int, List<string>> DictSpecial { get; set; }
    }
}

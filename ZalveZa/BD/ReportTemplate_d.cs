// Page 1062 (one report template of a page: its file, name and type; the report template manager opens it to add
// or edit a template with BizObjID/IsQueryPage of the page): the framework's define page over ReportTemplate_Edit
// with its field panel ReportTemplate_Field, built as BD's other define pages are; and the fields of the panel that
// its file uses and no piece declares (lost with the panel's other piece).
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.BD
{
    public class ReportTemplate_d : UIDefine
    {
        public ReportTemplate_d(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationEditType
        {
            get { return typeof(ReportTemplate_Edit); }
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(ReportTemplate_Field); }
        }
    }
}

namespace ZalveZa.BD.Adapter
{
    partial class ReportTemplate_Field
    {
        private ITSEditor reportTemplateNameExt;
        private ITSEditor reportTemplateName;
        private ITSEditor fileprompt;
        private ITSEditor templateFileTime;

        /// <summary>The chosen file, zipped, as it is saved in TemplateData.</summary>
        private byte[] reportFileTmplateBinary;
        private int templateTypeID;
        private DateTime templateTime;
        /// <summary>Set once a file is chosen: only then are the template data saved.</summary>
        private bool bReportTemplateTypeFlag;
        private int reportTemplateID;

        /// <summary>The file name line of the panel (its placing was lost with the designer piece).</summary>
        private readonly Label filePrompt = new Label();
        private readonly Label fileNameText = new Label();
    }
}

/*
 * Edit page for one report template that adds a Download action. CustomAction passes the
 * "Download" action to ActionDownload, which asks the user for a file path in the report directory
 * and unzips the template data held by the adapter field into that file. The page parameters
 * supply the business object ID and whether the template belongs to an edit page or a query page.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Forms;
using ZalveZa.BD.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.ReportExt;

namespace ZalveZa.BD.Presentation
{
    public class ReportTemplate_Edit : PresentationEdit
    {
        public ReportTemplate_Edit(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        public int BizObjID
        {
            // Throws if the BizObjID parameter is not a whole number.
            get { return int.Parse( PageParms["BizObjID"] ); }
        }

        public bool ReportIsFromEditPage
        {
            // True only when the IsQueryPage parameter parses to 0, and any other number means a
            // query page; throws if the value is not a whole number.
            get { return int.Parse( PageParms["IsQueryPage"] ) == 0; }
        }

        /// <summary>
        /// 公式保存按钮点击事件集中处理
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction( string strAction )
        {
            // Base handling runs first, so Download is added on top of the standard actions.
            base.CustomAction( strAction );
            if ( strAction == "Download" )
            {
                ActionDownload();
                return;
            }
        }

        /// <summary>
        /// 下载报表模板文件
        /// </summary>
        private void ActionDownload()
        {
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Title = "";
            string initDir = ReportExt.Helper.GetReportDirectory();
            // The dialog opens in the report directory, which is created here if it does not exist
            // yet.
            if ( !Directory.Exists( initDir ) )
                Directory.CreateDirectory( initDir );
            sfd.InitialDirectory = initDir;
            sfd.FileName = ( (ReportTemplate_Field)AdapterField ).ReportTemplateName;
            string ext = ( (ReportTemplate_Field)AdapterField ).ReportTemplateNameExt;

            // Strips a leading dot so the filter reads "xlsx (*.xlsx)|*.xlsx" rather than
            // "*..xlsx".
            if ( ext.StartsWith( "." ) )
                ext = ext.Substring( 1 );
            sfd.Filter = string.Format( "{0} (*.{0})|*.{0}", ext );

            if ( sfd.ShowDialog() != DialogResult.OK )
                return;
            try
            {
                // The stored template is zipped and is extracted to the chosen path; any failure
                // is reported and does not propagate.
                ReportExt.Helper.UnZip( ( (ReportTemplate_Field)AdapterField ).GetTemplateData(), sfd.FileName );
            }
            catch ( Exception exr )
            {
                WinFunction.DealWithError( exr );
            }


        }
    }
}

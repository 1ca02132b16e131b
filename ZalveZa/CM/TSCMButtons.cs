using System;
using ZalveZa.CM.Args;

// One of 059's buttons that no file declares, written on its siblings in Controls/:
// - TSCMReportTemplateButton: the report printer's button for one template (ButtonText, Width, Location as
//   TSCMBlueButton has them); a click raises ClickPV with that template's id, which TSCMReportPrinter handles.
namespace ZalveZa.CM.Controls
{
    public class TSCMReportTemplateButton : TSCMBlueButton
    {
        private readonly long mReportTemplateID;

        public event TSCMReportTemplateEventHandle ClickPV;

        public TSCMReportTemplateButton(long ReportTemplateID)
        {
            this.mReportTemplateID = ReportTemplateID;
            this.Click += new EventHandler(this.OnTemplateClick);
        }

        private void OnTemplateClick(object sender, EventArgs e)
        {
            if (ClickPV != null)
            {
                ClickPV(this, new TSCMReportTemplateArgs(mReportTemplateID));
            }
        }

        /// <summary>
        /// The printer marks the chosen template's button as TSCMReportTypeButton marks its type: selected shows the
        /// pressed face (the blue button's plDown), unselected the normal one.
        /// </summary>
        public void SetSelectOrNot(bool bIsSelected)
        {
            this.Controls["plDown"].Visible = bIsSelected;
            this.Controls["plNormal"].Visible = !bIsSelected;
        }
    }
}

using System.Windows.Forms;
using ZalveZa.Presentation;

namespace ZalveZa.PageCommon.Adapter
{
    // The constructor (as the edit pages create field adapters) and the members BillCodingPage_Field.cs reads
    // and no file declares. BillClassID is the bill class of the edit presentation, the value the file itself
    // reads as ((PresentationEdit)Presentation).BDBillClassID when it builds the bill code; SerialCode is the
    // serial segment of the code, "#" (the placeholder the file pads with "#") until a serial is known.
    public partial class BillCodingPage_Field
    {
        public BillCodingPage_Field(Panel panel)
            : base(panel)
        {
        }

        protected int BillClassID
        {
            get { return ((PresentationEdit)this.Presentation).BDBillClassID; }
        }

        protected string SerialCode = "#";
    }
}

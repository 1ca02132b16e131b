/*
 * Holds one customer's serial-number counts, one int per SNCodeType from 0 to 6; each starts at
 * zero and is incremented by the invoice report builder.
 */
using System.Windows.Forms;
using ZalveZa.Report;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.ReportExt.ReportViewer;
using ZalveZa.ReportExt;
using ZalveZa.GA;


namespace ZalveZa.SM_Rpt.ReportPrepare
{
    public class SNQtyObject
    {
        public int SNFrameQty;
        public int SNFanQty;
        public int SNGlassQty;
        public int SNFittingQty;
        public int SNBoardQty;
        public int SNWaistQty;
        public int SNOtherQty;
    }
}

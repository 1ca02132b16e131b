// Page 31040 (door parameters of a BOM door picture, opened as a dialog by MMBOMDoorWPPicture with _BizObjID 20006
// and BOMDoorWPPictureID): the framework's query page whose result grid BDParm4BomDoorWPPicture_Result ticks the
// parameters already linked to the picture, built as the other query pages are; its presentation
// ZB_BOMDoorParms_Query lists the displayed, unforbidden parameters and saves the ticked ones to the picture.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class BDParm4BomDoorWPPicture_q : UIQuery
    {
        public BDParm4BomDoorWPPicture_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.BD.Presentation.ZB_BOMDoorParms_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(BDParm4BomDoorWPPicture_Result); }
        }
    }
}

namespace ZalveZa.BD.Presentation
{
    partial class ZB_BOMDoorParms_Query
    {
        /// <summary>The picture the ticked parameters are saved to, as MMBOMDoorWPPicture opens the page.</summary>
        private long nwl
        {
            get { return long.Parse(PageParms["BOMDoorWPPictureID"]); }
        }
    }
}

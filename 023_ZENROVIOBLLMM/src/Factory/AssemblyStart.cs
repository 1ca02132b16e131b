/*
 * Turns a numeric SPType request into a new business-logic object from the ZENROVIO.BLLMM
 * namespace. The constructor runs this partial class's InitializeInstance and then subscribes a
 * handler to the GetBLLObjectEvent exposed on the BLLHelper type. When that event is raised, the
 * handler reads SPType from the event arguments and, if nothing has been supplied yet, creates the
 * class mapped to that code and assigns it to BLLObject. Codes in no case group leave BLLObject
 * unchanged.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using System.Runtime.CompilerServices;

namespace ZENROVIO.BLLMM.Factory
{
    /// <summary>
    /// BLL程序集启动类
    /// </summary>
    public partial class AssemblyStart
    {
        /// <summary>
        /// 程序集第一次加载时执行
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public AssemblyStart()
        {
            // InitializeInstance is called before the event handler is attached, so no request
            // reaches this instance's handler before that call has returned.
            InitializeInstance(this);

            // The event is reached through the type name, and each constructed AssemblyStart adds
            // its own handler. Building two instances means each request runs the handler twice.
            // The second run returns early because BLLObject is already set.
            ZENROVIO.BLLCommon.BLLHelper.GetBLLObjectEvent += new ZENROVIO.BLLCommon.GetBLLObjectEventHandler(BLLHelper_GetBLLObjectEvent);
        }
        /// <summary>
        /// Fills o.BLLObject in place instead of returning a value, because the event arguments
        /// carry both the request and the result. The switch creates a new object on every call and
        /// caches nothing.
        /// </summary>
        private void BLLHelper_GetBLLObjectEvent(GetBLLObjectEventArgs o)
        {
            int spType = o.SPType;
            // An SPType of 0 is handled as "no request" and leaves the arguments untouched.
            if (spType == 0)
            {
                return;
            }
            // If an earlier subscriber has already supplied an object, this handler keeps it.
            // Multicast delegates run in subscription order, so the first handler to assign a
            // value is the one whose object is used.
            if (o.BLLObject != null)
            {
                return;
            }
            // C# forbids duplicate case labels, so each code maps to exactly one class. A code
            // that matches no label, such as 39704 or 1105703, falls through the switch and leaves
            // BLLObject null.
            switch (spType)
            {
                // Codes 34900 to 34911 and the separate code 85201 all produce BLLMMBOMDoorParm.
                // For example, SPType 34905 matches this group.
                case 34900: case 34901: case 34902: case 34903: case 34904: case 34905:
                case 34906: case 34907: case 34908: case 34909: case 34910: case 34911:
                case 85201:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorParm();
                    }
                    break;
                // This group skips 39704, so that code gets no object here.
                case 39701: case 39702: case 39703: case 39705:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorParmGoupHeader();
                    break;
                case 49900: case 49901: case 49902:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorDetail();
                    }
                    break;
                case 55300: case 55301: case 55302:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorDetailCustomer();
                    }
                    break;
                case 255000: case 255001: case 255002: case 255003: case 255004: case 255005:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorFormula();
                    }
                    break;
                case 271505: case 271506: case 271509: case 271510: case 271511:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMHeaderCal();
                    }
                    break;
                case 1000101: case 1000102: case 1000107:
                case 1000120: case 1000121: case 1000122:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMHeaderAndPram();
                    break;
                case 1001200: case 1001201: case 1001202: case 1001203: case 1001204: case 1001205:
                case 1001206: case 1001207: case 1001208: case 1001209: case 1001210: case 1001211:
                case 1001212: case 1001213: case 1001214: case 1001215: case 1001216:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorHeaderParm();
                    }
                    break;
                case 1001600: case 1001601: case 1001602: case 1001603: case 1001604:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorCal();
                    }
                    break;
                // 1001802 and 1001806 sit inside the 1001800 to 1001817 range but are handled
                // here. For example, 1001806 yields BLLMakeDoorParmFormula, while 1001805 and
                // 1001807 yield BLLMMBOMDoorHeaderAndPram.
                case 1001802: case 1001806:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMakeDoorParmFormula();
                    }
                    break;
                // This covers every code from 1001800 to 1001817 except the two listed in the
                // previous group.
                case 1001800: case 1001801: case 1001803: case 1001804: case 1001805:
                case 1001807: case 1001808: case 1001809: case 1001810: case 1001811:
                case 1001812: case 1001813: case 1001814: case 1001815: case 1001816:
                case 1001817:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorHeaderAndPram();
                    break;
                // Three separate ranges all share BLLMMItemBase: 1001900 to 1001912, 1991600 to
                // 1991606, and 2007600 to 2007602.
                case 1001900: case 1001901: case 1001902: case 1001903: case 1001904: case 1001905:
                case 1001906: case 1001907: case 1001908: case 1001909: case 1001910: case 1001911:
                case 1001912:
                case 1991600: case 1991601: case 1991602: case 1991603: case 1991604: case 1991605:
                case 1991606:
                case 2007600: case 2007601: case 2007602:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMItemBase();
                    break;
                case 1002500:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorParmValueLimit();
                    }
                    break;
                case 1003200: case 1003201: case 1003202: case 1003203: case 1003204:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorParmGoupDetail();
                    }
                    break;
                case 1011600:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorSNFormula();
                    }
                    break;
                case 1013000:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMItemBaseMeterialPrice();
                    break;
                case 1016000: case 1016001: case 1016002: case 1016003:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMItemCompany();
                    break;
                case 1017000: case 1017001: case 1017002: case 1017003: case 1017004:
                case 1017005: case 1017006: case 1017007: case 1017008:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMUOM();
                    break;
                case 1022900: case 1022901: case 1022902: case 1022903: case 1022904:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorHeaderParmValueLimit();
                    }
                    break;
                case 1025500:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMItemBaseColorPrice();
                    break;
                // This range skips 1105703, so that code matches no case.
                case 1105700: case 1105701: case 1105702: case 1105704: case 1105705:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorFormulaDetail();
                    break;
                case 1105800: case 1105801: case 1105802: case 1105803: case 1105804:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMAdjustPriceProject();
                    break;
                case 1105900: case 1105901: case 1105902:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMAdjustPriceBillParm();
                    break;
                case 1106000: case 1106001: case 1106002: case 1106003: case 1106004: case 1106005:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMAdjustPriceBOMDoorFormula();
                    break;
                case 1106100: case 1106101: case 1106102:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMAdjustPriceItem();
                    break;
                case 1106200: case 1106201: case 1106202:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMAdjustPriceBOMDoorDetail();
                    break;
                case 1106900: case 1106901: case 1106902:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMChildBOMDoorHeader();
                    }
                    break;
                // These codes follow directly on from 1106900 to 1106902 but map to the detail
                // class instead of the header class. For example, 1106902 yields
                // BLLMMChildBOMDoorHeader and 1106903 yields BLLMMChildBOMDoorDetail.
                case 1106903: case 1106904: case 1106905:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMChildBOMDoorDetail();
                    }
                    break;
                case 1112200: case 1112201: case 1112202:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMItemColorDoorNum();
                    break;
                case 2000400: case 2000401: case 2000402: case 2000403:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorWPPicture();
                    }
                    break;
                case 2000500:
                    o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorWPPictureDetail();
                    break;
                // This is the last mapping. Any code above 2000601 that is not in an earlier
                // group, such as 2000602, reaches the end of the switch with no object assigned.
                case 2000600: case 2000601:
                    {
                        o.BLLObject = new ZENROVIO.BLLMM.BLLMMBOMDoorWPPictureParm();
                    }
                    break;
            }
        }
    }
}

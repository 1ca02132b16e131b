/*
 * Carries a door's height, width, color, DJ, H1 and waist count to handlers as public, writable
 * fields.
 */
namespace ZalveZa.WP.IArgs
{
    public class TSDoorGlassInfoArgs
    {
        public decimal DoorHeight;
        public decimal DoorWidth;
        public string DoorColor;
        public decimal DoorDJ;
        public decimal DoorH1;
        public int WaistCount;
        /// <summary>
        /// GlassFanCount and GauzeFanCount are not set by the constructor, so they stay 0 until
        /// assigned.
        /// </summary>
        public int GlassFanCount;
        public int GauzeFanCount;
        public TSDoorGlassInfoArgs(decimal decDoorHeight, decimal decDoorWidth, string strDoorColor, decimal decDoorDJ, decimal decDoorH1, int iWaistCount)
        {
            DoorHeight = decDoorHeight;
            DoorWidth = decDoorWidth;
            DoorColor = strDoorColor;
            DoorDJ = decDoorDJ;
            DoorH1 = decDoorH1;
            WaistCount = iWaistCount;
        }
    }
}

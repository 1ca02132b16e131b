/*
 * Holds seven description strings, each initialised to an empty string, so a newly built object
 * yields no null from any of them.
 */
namespace ZalveZa.SM.Presentation
{
    public class LocationSNQtyObject
    {
        public string FrameDesc;
        public string FanDesc;
        public string GlassDesc;
        public string FittingDesc;
        public string WaistDesc;
        public string BoardDesc;
        public string OtherDesc;

        public LocationSNQtyObject()
        {
            FrameDesc = "";
            FanDesc = "";
            GlassDesc = "";
            FittingDesc = "";
            WaistDesc = "";
            BoardDesc = "";
            OtherDesc = "";
        }
    }
}

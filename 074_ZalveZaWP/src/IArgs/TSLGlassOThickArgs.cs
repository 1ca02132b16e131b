/*
 * Carries two integers, OThick and LThick. Their backing fields are public, so they can also be
 * set directly without the properties.
 */
namespace ZalveZa.WP.IArgs
{
    public class TSLGlassOThickArgs
    {
        public int _OThick;
        public int _LThick;
        public int OThick
        {
            get { return _OThick; }
            set { _OThick = value; }
        }

        public int LThick
        {
            get { return _LThick; }
            set { _LThick = value; }
        }
    }
}

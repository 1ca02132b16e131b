/*
 * Holds one picture unit ID as an int, set by the constructor and writable afterwards through the
 * property.
 */
namespace ZalveZa.WP.IArgs
{
    public class TSSelectPutModeUnitArgs
    {
        int miPictureUnitID = 0;

        public int PictureUnitID
        {
            get { return miPictureUnitID; }
            set { miPictureUnitID = value; }
        }

        public TSSelectPutModeUnitArgs(int iPictureUnitID)
        {
            this.miPictureUnitID = iPictureUnitID;
        }
    }
}

/*
 * Carries the ids behind a double-click in a put-mode picture combo: unit program, door unit,
 * picture unit, put mode and put-mode picture, plus the door leaf name.
 */
namespace ZalveZa.WP.IArgs
{
    public class TSFittingPutModePictureComboDoubleClickArgs
    {
        public long UnitProgramID;
        /// <summary>
        /// This is the only id held as int; the others are long.
        /// </summary>
        public int DoorUnitID;
        public long PictureUnitID;
        public long FittingPutModeID;
        public long FittingPutModePictureID;
        public string DoorLeafName;
        public TSFittingPutModePictureComboDoubleClickArgs(long _UnitProgramID, int _DoorUnitID, long _PictureUnitID, long _FittingPutModeID, long _FittingPutModePictureID, string _DoorLeafName)
        {
            UnitProgramID = _UnitProgramID;
            DoorUnitID = _DoorUnitID;
            PictureUnitID = _PictureUnitID;
            FittingPutModeID = _FittingPutModeID;
            FittingPutModePictureID = _FittingPutModePictureID;
            DoorLeafName = _DoorLeafName;
        }
    }
}

/*
 * Carries a read-only BOMDoorParmID long to handlers, and declares the matching handler delegate
 * type inside the args class itself.
 */
namespace ZalveZa.CM.Args
{
    public class ReturnNewParamHeaderArgs
    {
        private long _BOMDoorParmID;
        public ReturnNewParamHeaderArgs(long lBOMDoorParmID)
        {
            this._BOMDoorParmID = lBOMDoorParmID;
        }

        public long BOMDoorParmID
        {
            get { return _BOMDoorParmID; }
        }
        /// <summary>
        /// Because it is nested, outside code must name it as
        /// ReturnNewParamHeaderArgs.ReturnNewParamHeaderEventHandler.
        /// </summary>
        public delegate void ReturnNewParamHeaderEventHandler(object sender, ReturnNewParamHeaderArgs e);
    }
}

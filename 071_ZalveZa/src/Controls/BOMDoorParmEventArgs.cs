/*
 * Carries one long ID from a sender to handlers of the nested delegate type; the constructor sets
 * the ID and the property only reads it.
 */
namespace ZalveZa.Controls
{
    internal class BOMDoorParmEventArgs
    {
        public delegate void BOMDoorParmEventHandler(object sender, BOMDoorParmEventArgs e);
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="e">ID</param>
        public BOMDoorParmEventArgs(long e)
        {
            _boMDoorParmID = e;
        }
        private long _boMDoorParmID;

        /// <summary>
        /// ID
        /// </summary>
        public long BOMDoorParmID { get { return _boMDoorParmID; } }

    }
}

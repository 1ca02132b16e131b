/*
 * Holds five value strings and five name strings as public fields that callers set and read
 * directly, with no constructor or checks.
 */
namespace ZalveZa.SM.Controls
{
    public class ParamAddPriceValueEventArgs
    {

        /// <summary>
        /// Each value field pairs with the name field of the same number, and unset fields stay
        /// null.
        /// </summary>
        public string ParmDoorPriceAddMinusValue1;

        public string ParmDoorPriceAddMinusValue2;

        public string ParmDoorPriceAddMinusValue3;

        public string ParmDoorPriceAddMinusValue4;

        public string ParmDoorPriceAddMinusValue5;

        public string ParmDoorPriceAddMinusName1;

        public string ParmDoorPriceAddMinusName2;

        public string ParmDoorPriceAddMinusName3;

        public string ParmDoorPriceAddMinusName4;

        public string ParmDoorPriceAddMinusName5;

    }
}

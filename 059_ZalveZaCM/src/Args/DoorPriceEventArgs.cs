/*
 * Carries one decimal DoorPriceQty value to a handler; the constructor sets it and nothing can
 * change it afterwards.
 */
namespace ZalveZa.CM.Args
{
    public class DoorPriceEventArgs
    {
        private decimal _DoorPriceQty;
        public DoorPriceEventArgs(decimal decDoorPriceQty)
        {
            this._DoorPriceQty = decDoorPriceQty;
        }

        public decimal DoorPriceQty
        {
            get { return _DoorPriceQty; }
        }

    }
}

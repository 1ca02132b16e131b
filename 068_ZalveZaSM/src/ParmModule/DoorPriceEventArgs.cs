/*
 * Carries one decimal door price quantity, set once by the constructor and afterwards readable
 * only through a getter-only property.
 */
namespace ZalveZa.SM.ParmModule
{    
   public class DoorPriceEventArgs
    {

       private decimal decDoorPriceQty ;
       public decimal DoorPriceQty
       {
           get
           {
               return decDoorPriceQty;
           }
           
       }

       public DoorPriceEventArgs( decimal decDoorPriceQty)
       {
           this.decDoorPriceQty = decDoorPriceQty;
       }

    }
}

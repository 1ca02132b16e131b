/*
 * Fan item of the 3D door model: a TDDoorItem exposing a read-only list of lock entities and one
 * neighbouring item per side, which callers assign.
 */
using System.Collections.Generic;

namespace ZalveZa.TD
{
  public  class TDDoorFan:TDDoorItem
    {
      private List<devDept.Eyeshot.Entities.Entity> mLstLock;

      //Declare the property
      public List<devDept.Eyeshot.Entities.Entity> LstLockModel { get { return mLstLock; } }

      public TDDoorItem LeftItem { get; set; }

      public TDDoorItem RightItem { get; set; }

      public TDDoorItem TopItem { get; set; }

      public TDDoorItem BottomItem { get; set; }
    }
}

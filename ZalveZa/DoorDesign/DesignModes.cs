// Modes of the door designer (ZalveZa.DoorDesign), written from their callers in part 074 (frmDesignFrame,
// frmProduceConnectInfo).
namespace ZalveZa.DoorDesign
{
    /// <summary>What the designer's mouse does: nothing yet, draw the design, place dimensions, move a part (BJ).</summary>
    public enum enDesignMode { None, DesignMode, DesignModeDimension, DesignModeBJMove }

    /// <summary>Why the design window is open: a new design or changing a saved one.</summary>
    public enum enDoorDesignOper { Design, Modify }

    /// <summary>Unit of the sectional view's grid.</summary>
    public enum enUnitType { }
}

namespace ZalveZa.DoorDesign
{
    /// <summary>Which parts of a design are locked while drawing (074: frmProduceConnectInfo, TSDrawWindowCal).</summary>
    public enum enDrawLockMode { None, Both }

    /// <summary>How a parameter value is bound to an item: equal to the value given (074's TSDrawWindowCal).</summary>
    public enum BridgerEQ { Equal }

    /// <summary>An item's property changed in the design (074's TSDrawWindowCal raises it to its owner).</summary>
    public delegate void ItemPropertyChangedEventHandler(object sender, ItemPropertyChangedEventArgs e);

    public class ItemPropertyChangedEventArgs : System.EventArgs
    {
    }
}

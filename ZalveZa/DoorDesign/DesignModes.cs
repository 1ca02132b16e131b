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

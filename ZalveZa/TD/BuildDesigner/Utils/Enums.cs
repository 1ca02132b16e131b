// Kinds of the house designer's points, lines and faces (ZalveZa.TD.BuildDesigner.Utils), written from
// part 070's callers. Saved files hold these as integers (BuildLine/BuildPoint/BuildSurface.Serialize).
namespace ZalveZa.TD.BuildDesigner.Utils
{
    /// <summary>Role of a house line.</summary>
    public enum enLineMode
    {
        CommonLine, MainLine, MainSideLine, TipSideLine, RidgeLine, ExtentLine, FloorBase, PillarLine,
        WallLine, MidPointLine, HorSplitLine, VerSplitLine
    }

    /// <summary>Role of a house point.</summary>
    public enum enPointMode
    {
        BasePoint, FloorPoint, MainSidePoint, RidgePoint, ExtentPoint, LineMidPoint, SplitPoint, MOD_POINT_DIRECT
    }

    public enum enSurfaceMode { SideFace, TopFace, ExtentFace }

    public enum enFaceSide { OutSide, InSide }

    public enum enBuildLineType { CloseLine, FloorBaseLine }

    /// <summary>Viewport layers of the house designer; TDLayerIndex registers one layer per name, in this order,
    /// so each value is its layer's index (Layer0 = 0, the viewport's first layer).</summary>
    public enum enTDLayerIndex
    {
        Layer0,
        HouseFloorBaseLine,
        HouseMainBaseLine, HouseMainLineModel, HouseMainLineMaterial,
        HouseTipBaseLine, HouseTipLineModel, HouseTipLineMaterial,
        HouseRidgeBaseLine, HouseRidgeLineModel, HouseRidgeLineMaterial,
        HousePillarBaseLine, HousePillarLineModel, HousePillarLineMaterial,
        HouseHorSplitBaseLine, HouseHorSplitLineModel, HouseHorSplitLineMaterial,
        HouseVerSplitBaseLine, HouseVerSplitLineModel, HouseVerSplitLineMaterial,
        HouseSplitBasePoint,
        HouseTopFace, HouseSideFace,
        HouseGaugeLabel
    }

    /// <summary>Materials of the viewport, registered under these names (TDMaterialIndex).</summary>
    public enum enTDMaterial { MyMaterial, MyWall, HouseMaterial, MyGauze, MyGlass, Meadow }

    /// <summary>Extra material shapes a line can carry besides its main one (BuildItem.SetMoreMaterialDxfInfo).</summary>
    public enum enBuildMaterialType { None, MainSideMaterial, TipSideMaterial, RidgeMaterial, HorSplitMaterial, VerSplitMaterial, WaterChannelMaterial }

    /// <summary>Frame layout of a house face (BuildHelper.GetPlaneFrameMode): a four-sided face with right angles
    /// takes the first plane frame.</summary>
    public enum enPlaneFrameMode { None, Plane_Frame001 }
}

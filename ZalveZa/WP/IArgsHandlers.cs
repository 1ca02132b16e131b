// The WP controls' selection and change events: each raised with its sender and the arguments class of
// the same name in 074 IArgs (the handlers that subscribe to them take (object sender, <Args> e)).
namespace ZalveZa.WP.IArgs
{
    public delegate void TSSelectedUnitProgramHandler(object sender, TSSelectedUnitProgramArgs e);
    public delegate void TSSelectedLatticeFittingHandler(object sender, TSSelectedLatticeFittingArgs e);
    public delegate void TSSelectedDoorStructSeriesHandler(object sender, TSSelectedDoorStructSeriesArgs e);
    public delegate void TSSelectedWindowHeaderHandler(object sender, TSSelectedWindowHeaderArgs e);
    public delegate void TSSelectPutModeUnitHandler(object sender, TSSelectPutModeUnitArgs e);
    public delegate void TSSelectItemWindowHandler(object sender, TSSelectItemWindowArgs e);
    public delegate void TSFittingPutModeItemSelectedHandler(object sender, TSFittingPutModeItemArgs e);
    public delegate void TSFittingPutModeItemDoubleClickHandler(object sender, TSFittingPutModeItemArgs e);
    public delegate void TSFittingPutModeSelectedItemChangingHandler(object sender, TSFittingPutModeItemChangingArgs e);
    public delegate void TSLGlassOThickHandle(object sender, TSLGlassOThickArgs e);
    public delegate void TSDoorInfoChangedHandler(object sender, TSDoorInfoArgs e);
    public delegate void TSDoorGlassInfoChangedHandler(object sender, TSDoorGlassInfoArgs e);
    public delegate void TSDoorDistrictInfoHandler(object sender, TSDoorDistrictInfoArgs e);
    public delegate void TSCustomerNCodeIDHandle(object sender, TSCustomerNCodeIDArgs e);
    public delegate void FormulaCommonFunctionCloseHandle(object sender, FormulaCommonFunctionCloseArgs e);
    public delegate void TSFittingPutModePictureItemSelectedHandler(object sender, TSFittingPutModePictureItemArgs e);
    public delegate void TSFittingPutModePictureItemPlaceChangeHander(object sender, TSFittingPutModePictureItemArgs e);
    public delegate void ParmCriteriaInSettingHandler(object sender, ParmCriteriaInSettingArgs e);
}

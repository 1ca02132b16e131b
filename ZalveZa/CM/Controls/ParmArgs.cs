// The parameter panels' event arguments (CM's parameter panels TSParmPanelEx, TSBillParmPanelEx, TSCMParmPanel and
// TSPanelParm raise them; their delegates are declared in those panels). Their files are lost; written from the
// panels that fill them, in the shape SM's copies of the same panels use.
namespace ZalveZa.CM.Controls
{
    /// <summary>New height of a parameter panel after its editors are laid out.</summary>
    public class TSPanelParmHeightArgs
    {
        private int _TSPanelParmHeight;

        public TSPanelParmHeightArgs(int iHeight)
        {
            _TSPanelParmHeight = iHeight;
        }

        public int TSPanelParmHeight
        {
            get { return _TSPanelParmHeight; }
        }
    }

    /// <summary>Two values of the door's size parameters, passed as the editors hold them (text).</summary>
    public class ParamValueEventArgs
    {
        public string ParmHeightValue;
        public string ParmWidthValue;

        public ParamValueEventArgs(string strParmHeightValue, string strParmWidthValue)
        {
            ParmHeightValue = strParmHeightValue;
            ParmWidthValue = strParmWidthValue;
        }
    }

    /// <summary>One parameter's new value.</summary>
    public class ParamValueChangeEventArgs
    {
        public string ParmValue;
        public int ParmCodeContent;
        public string ParmCode;
        public string ParmName;
        public int NCodeClassID;
    }

    /// <summary>The added-price values the price parameters hold.</summary>
    public class ParamAddPriceValueEventArgs
    {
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

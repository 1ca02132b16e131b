// PTPutMeterialOptimizeDetail_Bill's and its result's pieces lost with their designer halves: the bill's detail
// result (taken from its first child in CustomAction), the material options its import of leftover lengths reads
// (as the material optimisation, 063 MeterialOptimize, reads them), and the result's constructor over the
// controls the page (PTPutMeterialOptimizeDetail_b) creates it with, joining its edit flag to its grid.
namespace ZalveZa.PT.Presentation
{
    partial class PTPutMeterialOptimizeDetail_Bill
    {
        private ZalveZa.PT.Adapter.PTPutMeterialOptimizeDetail_Result _detailResult;

        // "1": the materials are counted in their second unit (the material unit option).
        private string _bSndQty
        {
            get
            {
                string strValue = "";
                ZalveZa.AppConfig.Settings.GetConfigValue("MeterialUOMConfig", ref strValue);
                return strValue;
            }
        }

        // The item attribute that holds a material's length (the length attribute option: "0", "1", "2").
        private string _itemLengthColumnName
        {
            get
            {
                string strValue = "";
                ZalveZa.AppConfig.Settings.GetConfigValue("ItemAttrib4Length", ref strValue);
                return strValue == "1" ? "ItemAttrib2" : strValue == "2" ? "ItemAttrib3" : "ItemAttrib1";
            }
        }
    }
}

namespace ZalveZa.PT.Adapter
{
    partial class PTPutMeterialOptimizeDetail_Result
    {
        public PTPutMeterialOptimizeDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, System.Windows.Forms.TabControl tabControl,
            ZalveZa.Controls.TSDataGridViewExt sizeGrid, System.Windows.Forms.Control.ControlCollection controls)
            : this(dataGrid)
        {
            dataGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(grdMain_CellValueChanged);
        }
    }
}

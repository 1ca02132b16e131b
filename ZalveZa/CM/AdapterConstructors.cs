// The constructors of the CM presentations and adapters, lost with their designer pieces: the framework and the
// CM pages create them with the arguments of their bases (UIQuery/UIBill: page parameters and controls; result
// adapters: their grid; field adapters: their panel). Those of classes still in build/pending stand under
// CM_PAGES_PENDING and come out with their class.

#if CM_PAGES_PENDING
namespace ZalveZa.CM.Presentation
{
    partial class BDFactory_Query
    {
        public BDFactory_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
#endif

namespace ZalveZa.CM.Presentation
{
    partial class BDParmDetail_Query
    {
        public BDParmDetail_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.CM.Presentation
{
    partial class BDParmGoupDetail_Query
    {
        public BDParmGoupDetail_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

#if CM_PAGES_PENDING
namespace ZalveZa.CM.Presentation
{
    partial class BDParmGroup_Query
    {
        public BDParmGroup_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
#endif

namespace ZalveZa.CM.Presentation
{
    partial class BOMSteelImage_Query
    {
        public BOMSteelImage_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.CM.Presentation
{
    partial class CMBOMDoorHeader_Edit
    {
        public CMBOMDoorHeader_Edit(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.CM.Presentation
{
    partial class CMCommonFormula_Query
    {
        public CMCommonFormula_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.CM.Presentation
{
    partial class CMMaterialList4SOLRELIA_Query
    {
        public CMMaterialList4SOLRELIA_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

#if CM_PAGES_PENDING
namespace ZalveZa.CM.Presentation
{
    partial class CMNCodePage_Query
    {
        public CMNCodePage_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
#endif

namespace ZalveZa.CM.Presentation
{
    partial class CMPieceFormulaCondition_Query
    {
        public CMPieceFormulaCondition_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.CM.Presentation
{
    partial class CMPieceFormula_Query
    {
        public CMPieceFormula_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.CM.Presentation
{
    partial class CMProgramSetting_Edit
    {
        public CMProgramSetting_Edit(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.CM.Presentation
{
    partial class CMProgramSetting_Query
    {
        public CMProgramSetting_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.CM.Presentation
{
    partial class ProductionPriceBarcode_Query
    {
        public ProductionPriceBarcode_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.CM.Presentation
{
    partial class TSSNFormula_Query
    {
        public TSSNFormula_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.CM.Presentation
{
    partial class BOM_DoorFormula_Query
    {
        public BOM_DoorFormula_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

#if CM_PAGES_PENDING
namespace ZalveZa.CM.Presentation
{
    partial class CMSpecialItem_Query
    {
        public CMSpecialItem_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}
#endif

namespace k
{
    partial class ac
    {
        public ac(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

#if CM_PAGES_PENDING
namespace ZalveZa.CM.ReportExtend
{
    partial class DoorError_List_Adapter
    {
        public DoorError_List_Adapter(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
#endif

namespace ZalveZa.CM.Adapter
{
    partial class CMSaleOrderList_Result
    {
        public CMSaleOrderList_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

#if CM_PAGES_PENDING
namespace ZalveZa.CM.Adapter
{
    partial class CMPieceFormula_Result
    {
        public CMPieceFormula_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
#endif

#if CM_PAGES_PENDING
namespace ZalveZa.CM.Adapter
{
    partial class CMCommonFormula_Result
    {
        public CMCommonFormula_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
#endif

namespace ZalveZa.CM.Adapter
{
    partial class CMProductionAddPriceConfig_Field
    {
        public CMProductionAddPriceConfig_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }
    }
}

namespace ZalveZa.CM.Adapter
{
    partial class CMProgramSetting_Result
    {
        public CMProgramSetting_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ZalveZa.CM.Adapter
{
    // Its tree of material types (BuildTree4SOLRELIA fills it; the checked types filter the query) is the
    // page's, handed in with the grid as the other module's material-list result takes it.
    partial class CMMaterialList4SOLRELIA_Result
    {
        private System.Windows.Forms.TreeView treeview;

        public CMMaterialList4SOLRELIA_Result(System.Windows.Forms.TreeView tree, ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            treeview = tree;
            treeview.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(BaseItemPropertiesQueryPage_Result_TreeViewAfterCheck);
        }
    }

    partial class CMMaterialList4SOLRELIA_Button
    {
        private FastReport.DevComponents.DotNetBar.ButtonItem btnPageConfig;
    }
}

namespace ZalveZa.CM.Adapter
{
    partial class CMMaterialList4SOLRELIA_Button
    {
        public CMMaterialList4SOLRELIA_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    partial class CMSaleOrderGlassFrame_Result
    {
        public CMSaleOrderGlassFrame_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ZalveZa.CM.Adapter
{
    partial class BDParmDetail_Result
    {
        // The parameters whose formula or use type were edited (grid CellValueChanged adds their BOMDoorParmID;
        // ValidateMultiInput asks to regenerate formulas while any stand, and clears them on Yes).
        private System.Collections.Generic.List<long> pqu = new System.Collections.Generic.List<long>();

        public BDParmDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

// The constructors of WP's query presentations and result adapters, lost with their designer pieces: the
// framework creates them through Activator.CreateInstance with the arguments of their bases (UIQuery's
// OnGetPresentationQuery / OnGetAdapterResult).

namespace ZalveZa.WP.Adapter
{
    partial class WPProgramSubject_Result
    {
        public WPProgramSubject_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPMaterialStructNeedProduce_Result
    {
        public WPMaterialStructNeedProduce_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPFactorySeriesGlass_Result
    {
        public WPFactorySeriesGlass_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPFactorySeriesHingeFitting_Result
    {
        public WPFactorySeriesHingeFitting_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPBOMDoorStructConfig_Result
    {
        public WPBOMDoorStructConfig_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPBOMDoorStructRefNCode_Result
    {
        public WPBOMDoorStructRefNCode_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPDoorStructSeriesFormulaCondition_Result
    {
        public WPDoorStructSeriesFormulaCondition_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPDoorStructSeriesFormula_Result
    {
        public WPDoorStructSeriesFormula_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPFactorySeriesMaterial_Result
    {
        public WPFactorySeriesMaterial_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPFactorySeriesStructWithItem_Result
    {
        public WPFactorySeriesStructWithItem_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPFittingPrompt_Result
    {
        public WPFittingPrompt_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPFittingPutModePlace_Result
    {
        public WPFittingPutModePlace_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPFittingRelateMaterail_Result
    {
        public WPFittingRelateMaterail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPFittingUnitProgramPutMode_Result
    {
        public WPFittingUnitProgramPutMode_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPMaterialDxfMaintenance_Result
    {
        public WPMaterialDxfMaintenance_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPMaterialStruct_Result
    {
        public WPMaterialStruct_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class WPMaterialTypeNeedProduceSetting_Result
    {
        public WPMaterialTypeNeedProduceSetting_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ZalveZa.WP.Controls.WPFitting
{
    partial class WPFittingPutModePictureUnit_Query
    {
        public WPFittingPutModePictureUnit_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.WP.Presentation
{
    partial class WPSeriesUnitFormula_Query
    {
        public WPSeriesUnitFormula_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class FactorySeriesForbidden_Query
    {
        public FactorySeriesForbidden_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class FormulaParmSource_Query
    {
        public FormulaParmSource_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class InternalPage_Query
    {
        public InternalPage_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class MachiningCenter_Query
    {
        public MachiningCenter_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class SMInvoiceDetailWPSubjectNew_Query
    {
        public SMInvoiceDetailWPSubjectNew_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPBOMDoorStructConfig_Query
    {
        public WPBOMDoorStructConfig_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFactorySeriesBindParm_Query
    {
        public WPFactorySeriesBindParm_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFactorySeriesDrainPCode_Query
    {
        public WPFactorySeriesDrainPCode_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFactorySeriesFittingProject_Query
    {
        public WPFactorySeriesFittingProject_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFactorySeriesFitting_Query
    {
        public WPFactorySeriesFitting_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFactorySeriesGlass_Query
    {
        public WPFactorySeriesGlass_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFactorySeriesHingeFitting_Query
    {
        public WPFactorySeriesHingeFitting_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFactorySeriesLockConfig_Query
    {
        public WPFactorySeriesLockConfig_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFactorySeriesMaterial_Query
    {
        public WPFactorySeriesMaterial_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFittingPackageFixedItem_Query
    {
        public WPFittingPackageFixedItem_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFittingPackageVariableItem_Query
    {
        public WPFittingPackageVariableItem_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFittingPutModePlace_Query
    {
        public WPFittingPutModePlace_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFittingRelateMaterail_Query
    {
        public WPFittingRelateMaterail_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPFittingUnitProgramPutMode_Query
    {
        public WPFittingUnitProgramPutMode_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPNotDisconnectColourLacquer_Query
    {
        public WPNotDisconnectColourLacquer_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPProduceFanProgram_Query
    {
        public WPProduceFanProgram_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPProduceFitting_Query
    {
        public WPProduceFitting_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPProduceList_Query
    {
        public WPProduceList_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPProgramNew_Query
    {
        public WPProgramNew_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPSingleFrameConnecterConstraint_Query
    {
        public WPSingleFrameConnecterConstraint_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WPVerticalViewLockSettingSeries_Query
    {
        public WPVerticalViewLockSettingSeries_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }

    partial class WindowAnalogCalResult_Query
    {
        public WindowAnalogCalResult_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

namespace ZalveZa.WP.Adapter
{
    partial class CtlWPFactoryProduceCode_Result
    {
        public CtlWPFactoryProduceCode_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class ProduceConnectCode_Result
    {
        public ProduceConnectCode_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class ProduceLockCode_Result
    {
        public ProduceLockCode_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }

    partial class frmLatticeSetting_Result
    {
        public frmLatticeSetting_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ZalveZa.BD.Adapter
{
    partial class WPBOMFittingConfig_Result
    {
        public WPBOMFittingConfig_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}

namespace ZalveZa.WP.Presentation
{
    partial class WPFactorySeriesStructDetail_Query
    {
        // The structure parameter grid setDataSource binds, lost with the designer piece.
        private System.Windows.Forms.DataGridView dataGridView1;

        public WPFactorySeriesStructDetail_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
    }
}

// Fields of PluginQuery that its pieces use and no piece declares (obfuscated names): the handler lists behind
// the events with add/remove accessors (PluginQuery.2, .3, .5), which the On-methods raise.
using System;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.Plugin
{
    public sealed partial class PluginQuery
    {

        private GetMultiInputLogMoreInfoEventHandler gcu;
        private PlgCalGetRelateFieldValueEventHandler gcv;
        private PlgCalGetRelateFieldValueTypeEventHandler gcw;
        private PlgCalSetFieldValueEventHandler gcx;
        private PlgCalGetSpecialFormulaEventHandler gcy;
        private EventHandler gcz;
        private EventHandler gda;
        private ValidateCriteriaEventHandler gdb;
        private PrepareCriteriaEventHandler gdc;
        private EventHandler gdd;
        private CreateCriteriaProjectEventHandler gde;
        private BeforeSaveCriteriaProjectEventHandler gdf;
        private PlgGetCriteriaProjectData4SaveEventHandler gdg;
        private PlgDisplaySelectedProjectCriteriaEventHandler gdh;
        private PrepareGridCriteriaFieldEventHandler gdi;
        private EventHandler gdj;
        private MakeListPageBySPParmTableEventHandler gdk;
        private BeforeQueryEventHandler gdl;
        private TSGetPageDataEventHandler gdm;
        private TSGetOverviewDataEventHandler gdn;
        private TSGetDataEventHandler gdo;
        private PromptReturnEventHandler gea;
        private UIClosingEventHandler geb;
        private EventHandler gec;
        private UIShowEditEventHandler ged;
        private UIOpenEditEventHandler gee;
        private GetCriteriaProjectDataEventHandler gef;
        private GetSupplierCriteriaProjectDataEventHandler geg;
        private GetPKeyValueEventHandler geh;
        private GetResultConfigDataEventHandler gei;
        private GetCriteriaConfigDataEventHandler gej;
    }
}

/*
 * Hosts the door frame design page as a dialog. Each time the page is about to show, it creates a
 * DWBaseDraw canvas, publishes it through GlobalData.enableDrawWindow and DoorDataService, and
 * starts the design services. On load it stores three form arguments on DimensionParamService, one
 * per drawing window, each with its own model generator. The toolbar handlers reuse the shared
 * XTempData.registerFormArg to register a view with DoorDataService; others zoom the canvas or
 * open a preview of the current part. FrameDesignReturn shows the dialog modally and, once it
 * closes, writes the design data into a new stream for the caller.
 */
using System;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using System.IO;
using ZalveZa.WP.Controls.DrawData;
using ZalveZa.DoorDesign;
using ZalveZa.WP.Controls.Dialog;
using ZalveZa.WP.Controls.Handler;
using ZalveZa.WP.Model;
using CYSAREX.DWPUB.Contants;
using ZalveZa.UIControl;
using System.Drawing;
using System.Xml;

namespace ZalveZa.WP.Controls.DrawWindow
{
    public partial class frmDesignFrame : UIPageBase
    {
        public frmDesignFrame(StringDict pageParms) : base(pageParms)
        {

            InitializeComponent();
        }
        public override void PreShowPage()
        {
            base.PreShowPage();

            // Each call to PreShowPage creates a new canvas, adds it to the page and replaces the
            // reference held by GlobalData and DoorDataService.
            DWBaseDraw drawWindow = new DWBaseDraw();
            drawWindow.Dock = DockStyle.Fill;

            // The register handlers below reach their Top, Front and Master panes through
            // GlobalData.enableDrawWindow, so they depend on this assignment having run first.
            GlobalData.enableDrawWindow = drawWindow;
            this.Controls.Add(drawWindow);
            DoorDataService.SetDrawControl(drawWindow);
            DesignDataHelper.InitService();
            UIMenuFactory.SetMenuType(enMenuType.DoorFrontMenu);
            DimensionParamService.InitData();
            // Calls the Enter command handler directly, with null sender and arguments, as if it
            // had been clicked, after the services above are initialised.
            DWCommandEnter.Enter_Click(null, null);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The three form arguments below differ only in their window value (Main, Front, Top)
            // and their generator handler. StringDict.Create takes alternating keys and values, so
            // each sets the part form kind, window, form type and calculation template name.
            DataServiceModelFormArg mainFormArg = new DataServiceModelFormArg();
            mainFormArg.arg = ZalveZa.BaseType.StringDict.Create(
                         ModelFormInfo.PART_FORM_KIND, "板件图形",
                         enFormInfo.WINDOW1.ToString(),
                         enFormWindow.Main.ToString(),
                         enFormInfo.FORMTYPE.ToString(),
                         enFormType.MainPart.ToString(),
                         enFormInfo.CALCTEMPNAME.ToString(),
                         "PartMaxValue");
            mainFormArg.handler = DoorDataService.GenerateDoorModel;

            // The bending arguments use the Front window, with GenerateBender as the handler.
            DataServiceModelFormArg bendingFormArg = new DataServiceModelFormArg();
            bendingFormArg.arg = ZalveZa.BaseType.StringDict.Create(
                                     ModelFormInfo.PART_FORM_KIND,
                                     "板件图形",
                                     enFormInfo.WINDOW1.ToString(),
                                     enFormWindow.Front.ToString(),
                                     enFormInfo.FORMTYPE.ToString(),
                                     enFormType.MainPart.ToString(),
                                     enFormInfo.CALCTEMPNAME.ToString(),
                                     "PartMaxValue");
            bendingFormArg.handler = DoorDataService.GenerateBender;


            DataServiceModelFormArg starightFormArg = new DataServiceModelFormArg();
            starightFormArg.arg = ZalveZa.BaseType.StringDict.Create(
                                     ModelFormInfo.PART_FORM_KIND,
                                     "板件图形",
                                     enFormInfo.WINDOW1.ToString(),
                                     enFormWindow.Top.ToString(),
                                     enFormInfo.FORMTYPE.ToString(),
                                     enFormType.MainPart.ToString(),
                                     enFormInfo.CALCTEMPNAME.ToString(),
                                     "PartMaxValue");
            starightFormArg.handler = DoorDataService.GenerateStarightModel;
            // The three arguments are stored on DimensionParamService, and a later load replaces
            // all three.
            DimensionParamService.dataServiceBendingFormArg = bendingFormArg;
            DimensionParamService.dataServiceMainFormArg = mainFormArg;
            DimensionParamService.dataServiceStarightFormArg = starightFormArg;

            // DialogResultT is set to OK while loading, so the frame reports OK however it is closed;
            // setting the form's DialogResult here would close the dialog as soon as it opens.
            this.DialogResultT = DialogResult.OK;
            UIPageController.Instance().ExitSetPage = null;


            // In Design or Modify mode the page opens on otherTabControl, the same tab
            // SelectOtherTab selects; in other modes the tab selection is left unchanged.
            if (DimensionParamService.DesignOperMode == enDoorDesignOper.Design || DimensionParamService.DesignOperMode == enDoorDesignOper.Modify)
            {
                this.mainTabControl.SelectedTab = this.otherTabControl;
            }
        }
        public void FrameDesign()
        {
            // ShowDialog blocks until the frame is closed, and its DialogResult is discarded.
            this.ShowDialog();
        }
        /// <summary>
        /// The caller owns the returned MemoryStream. It is filled by
        /// DesignDataHelper.instance.Write after the dialog is closed, and the UIFactorys instance
        /// created here is not used further.
        /// </summary>
        public void FrameDesignReturn(out Stream stream)
        {
            UIFactorys factory = ServiceFactory.CreateFactory(typeof(UIFactorys).Name) as UIFactorys;
            stream = new MemoryStream();
            this.ShowDialog();
            DesignDataHelper.instance.Write(stream);
        }
        private void OnMenuItemClick(object sender, EventArgs e)
        {
        }
        private void RegisterTopView_Click(object sender, EventArgs e)
        {
            // Each register handler overwrites arg, defColor and handler on the shared
            // XTempData.registerFormArg before registering it, so the values from the last
            // registration stay on that object.
            XTempData.registerFormArg.arg = ZalveZa.BaseType.StringDict.Create(ModelFormInfo.PART_FORM_KIND, "板件图形", enFormInfo.WINDOW1.ToString(), enFormWindow.Top.ToString(), enFormInfo.FORMTYPE.ToString(), enFormType.MainPart.ToString(), enFormInfo.CALCTEMPNAME.ToString(), "PartMaxValue");
            // Builds a Color from the ARGB value of XFormColorButton's background, so the colour
            // registered is the one that button shows at the moment of the click.
            XTempData.registerFormArg.defColor = System.Drawing.Color.FromArgb(XFormColorButton.BackColor.ToArgb());
            XTempData.registerFormArg.handler = this.BaseDoorModel;
            DoorDataService.RegisterServiceModeView(XTempData.registerFormArg);
            // The matching pane of the draw window is passed to RegisterDisableWindow.
            // GlobalData.enableDrawWindow must already be set by PreShowPage before this line can
            // reach the Top pane.
            DoorDataService.RegisterDisableWindow(GlobalData.enableDrawWindow.Top);
        }
        /// <summary>
        /// Follows the same steps as RegisterTopView_Click, but with the Front window key and the
        /// Front pane.
        /// </summary>
        private void RegisterFrontView()
        {
            XTempData.registerFormArg.arg = ZalveZa.BaseType.StringDict.Create(ModelFormInfo.PART_FORM_KIND, "板件图形", enFormInfo.WINDOW1.ToString(), enFormWindow.Front.ToString(), enFormInfo.FORMTYPE.ToString(), enFormType.MainPart.ToString(), enFormInfo.CALCTEMPNAME.ToString(), "PartMaxValue");
            XTempData.registerFormArg.defColor = System.Drawing.Color.FromArgb(XFormColorButton.BackColor.ToArgb());
            XTempData.registerFormArg.handler = this.BaseDoorModel;
            DoorDataService.RegisterServiceModeView(XTempData.registerFormArg);
            DoorDataService.RegisterDisableWindow(GlobalData.enableDrawWindow.Front);
        }
        /// <summary>
        /// Follows the same steps as RegisterTopView_Click, but with the Master window key and the
        /// Master pane.
        /// </summary>
        private void RegisterMasterView_Click(object sender, EventArgs e)
        {
            XTempData.registerFormArg.arg = ZalveZa.BaseType.StringDict.Create(ModelFormInfo.PART_FORM_KIND, "板件图形", enFormInfo.WINDOW1.ToString(), enFormWindow.Master.ToString(), enFormInfo.FORMTYPE.ToString(), enFormType.MainPart.ToString(), enFormInfo.CALCTEMPNAME.ToString(), "PartMaxValue");
            XTempData.registerFormArg.defColor = System.Drawing.Color.FromArgb(XFormColorButton.BackColor.ToArgb());
            XTempData.registerFormArg.handler = this.BaseDoorModel;
            DoorDataService.RegisterServiceModeView(XTempData.registerFormArg);
            DoorDataService.RegisterDisableWindow(GlobalData.enableDrawWindow.Master);
        }
        private void OnInputKeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void RegisterMarksView_Click(object sender, EventArgs e)
        {
            try
            {
                // Marks use the Front window key like RegisterFrontView, but register
                // GenerateMarksModel as the handler and disable no pane. Any exception is shown in
                // full in a message box and does not propagate to the caller.
                XTempData.registerFormArg.arg = ZalveZa.BaseType.StringDict.Create(ModelFormInfo.PART_FORM_KIND, "板件图形", enFormInfo.WINDOW1.ToString(), enFormWindow.Front.ToString(), enFormInfo.FORMTYPE.ToString(), enFormType.MainPart.ToString(), enFormInfo.CALCTEMPNAME.ToString(), "PartMaxValue");
                XTempData.registerFormArg.defColor = System.Drawing.Color.FromArgb(XFormColorButton.BackColor.ToArgb());
                XTempData.registerFormArg.handler = GenerateMarksModel;
                DoorDataService.RegisterServiceModeView(XTempData.registerFormArg);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        private void OnToolItemClick(object sender, System.EventArgs e)
        {
        }
        private void ResetView()
        {
        }
        private void OnViewItemClick(object sender, System.EventArgs e)
        {
        }
        private void ZoomAll_Click(object sender, System.EventArgs e)
        {
            // Zooms through XTempData.enableDrawWindow, which is a different field from the
            // GlobalData.enableDrawWindow set in PreShowPage.
            XTempData.enableDrawWindow.viewPort.ZoomAll();
        }
        /// <summary>
        /// Each block looks up the "TE" sub-process of XTempData.bendFormDecision, then its
        /// "TSectionalView" child, and writes UnitType and UnitGrid to that child's
        /// PositiveProcess. When either lookup returns null, that block sets nothing and the method
        /// carries on without error.
        /// </summary>
        private void SetUnitGrid(ZalveZa.DoorDesign.enUnitType unitType, int unitGrid)
        {
            DecisionCollection subProcess = XTempData.bendFormDecision.GetSubProcess("TE");
            if (subProcess != null)
            {
                DecisionCollection subProcess_n = subProcess.GetSubProcess("TSectionalView");
                if (subProcess_n != null)
                {
                    subProcess_n.PositiveProcess.SetState("UnitType", unitType);
                    subProcess_n.PositiveProcess.SetState("UnitGrid", unitGrid);
                }
            }
            DecisionCollection baseDecision = XTempData.bendFormDecision.GetSubProcess("TE");
            if (baseDecision != null)
            {
                DecisionCollection subProcess_n = baseDecision.GetSubProcess("TSectionalView");
                if (subProcess_n != null)
                {
                    subProcess_n.PositiveProcess.SetState("UnitType", unitType);
                    subProcess_n.PositiveProcess.SetState("UnitGrid", unitGrid);
                }
            }
            DecisionCollection masterDecision = XTempData.bendFormDecision.GetSubProcess("TE");
            if (masterDecision != null)
            {
                DecisionCollection subProcess_n = masterDecision.GetSubProcess("TSectionalView");
                if (subProcess_n != null)
                {
                    subProcess_n.PositiveProcess.SetState("UnitType", unitType);
                    subProcess_n.PositiveProcess.SetState("UnitGrid", unitGrid);
                }
            }
            DecisionCollection frontDecision = XTempData.bendFormDecision.GetSubProcess("TE");
            if (frontDecision != null)
            {
                DecisionCollection subProcess_n = frontDecision.GetSubProcess("TSectionalView");
                if (subProcess_n != null)
                {
                    subProcess_n.PositiveProcess.SetState("UnitType", unitType);
                    subProcess_n.PositiveProcess.SetState("UnitGrid", unitGrid);
                }
            }
        }
        private void SelectOtherTab()
        {
            // Selects the same tab that OnLoad opens in Design or Modify mode.
            this.mainTabControl.SelectedTab = otherTabControl;
        }
        private void OnOptionItemClick(object sender, System.EventArgs e)
        {
        }
        private void Show3DView_Click(object sender, System.EventArgs e)
        {
            // No preview is opened in None, dimension or BJMove mode, or when DoorDataService has
            // no current model form property; both cases return without a message.
            if (DimensionParamService.DesignMode == enDesignMode.None
                || DimensionParamService.DesignMode == enDesignMode.DesignModeDimension
                || DimensionParamService.DesignMode == enDesignMode.DesignModeBJMove
                )
            {
                return;
            }
            if (DoorDataService.GetCurrentModelFormProperty() == null)
            {
                return;
            }
            // The same XML element of the current part feeds both the 3D window, created with the
            // arguments 350 and 350, and the 2D view added to it after it is shown. Show is
            // modeless, so this method returns right away and several previews can be open at
            // once.
            XmlElement formElement = DoorDataService.GetCurrentModelFormProperty().xmlPartElement;
            var view3D = new Model3DView(formElement, 350, 350);
            view3D.Show();
            view3D.AddControl(new Model2DView(formElement));
        }
        private void DisposeComponents(bool disposing)
        {
            // The designer components are disposed only on explicit disposal; when disposing is
            // false they are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first, then the designer components are released through
            // DisposeComponents.
            base.Dispose(disposing);
            DisposeComponents(disposing);
        }
    }
}

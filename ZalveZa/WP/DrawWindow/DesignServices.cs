// The door design frame's services (ZalveZa.WP.Controls.Handler), written from their caller frmDesignFrame
// (part 074), whose own files are lost: the design data, the registered view models and the design mode.
using System;
using System.IO;
using System.Xml;
using devDept.Eyeshot;
using ZalveZa.DoorDesign;
using ZalveZa.WP.Controls.DrawData;

namespace ZalveZa.WP.Controls.Handler
{
    /// <summary>Builds the view models of the design and keeps the current one.</summary>
    public static class DoorDataService
    {
        private static ModelFormProperty currentModelForm;

        public static void SetDrawControl(DWBaseDraw drawControl)
        {
            XTempData.enableDrawWindow = drawControl;
            currentModelForm = null;
        }

        /// <summary>Builds the view's model through the view's handler.</summary>
        public static void RegisterServiceModeView(DataServiceModelFormArg formArg)
        {
            formArg.handler(formArg);
        }

        /// <summary>The view window now shows a registered model: it takes no drawing input.</summary>
        public static void RegisterDisableWindow(ViewportLayout window)
        {
            window.Enabled = false;
        }

        public static void GenerateDoorModel(DataServiceModelFormArg formArg) { GenerateModel(formArg); }
        public static void GenerateBender(DataServiceModelFormArg formArg) { GenerateModel(formArg); }
        public static void GenerateStarightModel(DataServiceModelFormArg formArg) { GenerateModel(formArg); }

        /// <summary>The model form of the current design's part, or null while there is no design.</summary>
        private static void GenerateModel(DataServiceModelFormArg formArg)
        {
            XmlElement part = DesignDataHelper.instance == null ? null : DesignDataHelper.instance.Design.DocumentElement;
            currentModelForm = part == null ? null : new ModelFormProperty { formArg = formArg, xmlPartElement = part };
        }

        public static ModelFormProperty GetCurrentModelFormProperty()
        {
            return currentModelForm;
        }
    }

    /// <summary>The view arguments and the mode of the design frame.</summary>
    public static class DimensionParamService
    {
        public static DataServiceModelFormArg dataServiceMainFormArg;
        public static DataServiceModelFormArg dataServiceBendingFormArg;
        public static DataServiceModelFormArg dataServiceStarightFormArg;
        public static enDoorDesignOper DesignOperMode;
        public static enDesignMode DesignMode;

        public static void InitData()
        {
            DesignMode = enDesignMode.None;
        }
    }

    /// <summary>The design being edited, as the design document.</summary>
    public class DesignDataHelper
    {
        public static DesignDataHelper instance;
        public readonly XmlDocument Design = new XmlDocument();

        public static void InitService()
        {
            if (instance == null) instance = new DesignDataHelper();
        }

        /// <summary>Writes the design document (nothing while there is none).</summary>
        public void Write(Stream stream)
        {
            if (Design.DocumentElement != null) Design.Save(stream);
        }
    }

    /// <summary>The enter command: the frame starts drawing the design.</summary>
    public static class DWCommandEnter
    {
        public static void Enter_Click(object sender, EventArgs e)
        {
            DimensionParamService.DesignMode = enDesignMode.DesignMode;
        }
    }

    public enum enMenuType { DoorFrontMenu }

    /// <summary>The menu set the design frame shows.</summary>
    public static class UIMenuFactory
    {
        public static enMenuType MenuType;

        public static void SetMenuType(enMenuType menuType)
        {
            MenuType = menuType;
        }
    }

    /// <summary>The design frame's UI factory.</summary>
    public class UIFactorys
    {
    }

    /// <summary>Creates a service factory of this namespace by its class name.</summary>
    public static class ServiceFactory
    {
        public static object CreateFactory(string name)
        {
            Type type = typeof(ServiceFactory).Assembly.GetType(typeof(ServiceFactory).Namespace + "." + name);
            return type == null ? null : Activator.CreateInstance(type);
        }
    }

    /// <summary>The shown pages' controller: the hook run when a page exits.</summary>
    public class UIPageController
    {
        private static readonly UIPageController instance = new UIPageController();
        public EventHandler ExitSetPage;

        public static UIPageController Instance()
        {
            return instance;
        }
    }
}

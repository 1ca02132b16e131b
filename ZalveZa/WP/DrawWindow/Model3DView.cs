// The design frame's 3-D preview of a part (ZalveZa.WP.Controls.DrawData), written from its caller frmDesignFrame
// (part 074): a TD model form (part 070) that loads the part's design element as a door page and builds its model
// through TD's ModelProcess, each frame prepared as ModelProcess.CreateModelObj prepares one without casement or
// sliding leaves (the plain series' profiles, configuration "2-1" under ModelHelper.DxfFolderBase).
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ZalveZa.DoorDesign;
using ZalveZa.TD;
using ZalveZa.TD.DxfCommon;

namespace ZalveZa.WP.Controls.DrawData
{
    public class Model3DView : ModelForm
    {
        public readonly DoorPage DoorPage = new DoorPage();

        public Model3DView(XmlElement formElement, int width, int height)
        {
            Width = width;
            Height = height;

            DoorPage.Load(new MemoryStream(Encoding.UTF8.GetBytes(formElement.OuterXml)));
            Process = new ModelProcess(viewportLayout1);

            List<DoorFrame> doorFrames = new List<DoorFrame>();
            DoorHelper.CollectAllFrame(DoorPage.ChildItems, doorFrames);
            foreach (DoorFrame frame in doorFrames)
            {
                Process.FrameDxfHelper.Add(frame, new DxfHelper(enDoorStructSeriesType.Normal, frame, ModelHelper.DxfFolderBase + "2-1"));
                DoorPage.ReapplyFrameParms(frame);
                DoorPage.ComputeMeterial();
            }
            foreach (KeyValuePair<DoorItem, DxfHelper> model in Process.MakeDoorModel(DoorPage))
                dxfHelpers[model.Key] = model.Value;
            BeginBuild();
        }

        public void AddControl(Control control)
        {
            Controls.Add(control);
        }
    }

    /// <summary>The part's 2-D view under its 3-D preview.</summary>
    public class Model2DView : Panel
    {
        public readonly XmlElement PartElement;

        public Model2DView(XmlElement formElement)
        {
            PartElement = formElement;
            Dock = DockStyle.Bottom;
        }
    }
}

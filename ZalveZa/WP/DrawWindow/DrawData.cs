// The door design frame's drawing control and shared drawing state (ZalveZa.WP.Controls.DrawData), written from
// their caller frmDesignFrame (part 074), whose own files are lost.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using devDept.Eyeshot;
using ZalveZa.BaseType;

namespace ZalveZa.WP.Controls.DrawData
{
    /// <summary>
    /// The drawing control of the design frame: the main view window and the front, top and master view windows,
    /// side by side.
    /// </summary>
    public class DWBaseDraw : UserControl
    {
        public readonly ViewportLayout viewPort = new ViewportLayout { Dock = DockStyle.Fill };
        public new readonly ViewportLayout Top = new ViewportLayout { Dock = DockStyle.Fill };
        public readonly ViewportLayout Front = new ViewportLayout { Dock = DockStyle.Fill };
        public readonly ViewportLayout Master = new ViewportLayout { Dock = DockStyle.Fill };

        public DWBaseDraw()
        {
            TableLayoutPanel views = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            views.Controls.Add(viewPort, 0, 0);
            views.Controls.Add(Front, 1, 0);
            views.Controls.Add(Top, 0, 1);
            views.Controls.Add(Master, 1, 1);
            Controls.Add(views);
        }
    }

    /// <summary>The drawing control the design frame works on.</summary>
    public static class GlobalData
    {
        public static DWBaseDraw enableDrawWindow;
    }

    /// <summary>Working state of the design services: the last registered view and the drawing control.</summary>
    public static class XTempData
    {
        public static DataServiceModelFormArg registerFormArg = new DataServiceModelFormArg();
        public static DWBaseDraw enableDrawWindow;
        public static DecisionCollection bendFormDecision = new DecisionCollection();
    }

    /// <summary>Builds the model of one view from its form argument.</summary>
    public delegate void DataServiceModelFormHandler(DataServiceModelFormArg formArg);

    /// <summary>One view's model form: its arguments, default colour and the handler that builds it.</summary>
    public class DataServiceModelFormArg
    {
        public StringDict arg;
        public Color defColor;
        public DataServiceModelFormHandler handler;
    }

    /// <summary>A built model form: the argument it was built from and the part's design element.</summary>
    public class ModelFormProperty
    {
        public DataServiceModelFormArg formArg;
        public XmlElement xmlPartElement;
    }

    /// <summary>A tree of named sub-processes, each with the states of its positive branch.</summary>
    public class DecisionCollection
    {
        private readonly Dictionary<string, DecisionCollection> subProcesses = new Dictionary<string, DecisionCollection>();
        public readonly DecisionProcess PositiveProcess = new DecisionProcess();

        /// <summary>The named sub-process, or null when there is none.</summary>
        public DecisionCollection GetSubProcess(string name)
        {
            DecisionCollection sub;
            return subProcesses.TryGetValue(name, out sub) ? sub : null;
        }
    }

    public class DecisionProcess
    {
        private readonly Dictionary<string, object> states = new Dictionary<string, object>();

        public void SetState(string name, object value)
        {
            states[name] = value;
        }
    }
}

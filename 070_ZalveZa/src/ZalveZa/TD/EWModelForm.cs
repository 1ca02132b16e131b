/*
 * Hosts a topmost WinForms window for a 3D door model built with Eyeshot entities, and exports
 * that model as OBJ text plus a JSON description of sizes and frame outlines. Combined items
 * registered through AddCombineItem, such as the wall from MakeWall, fill onDicCombineItem with
 * one entry per entity. SaveObj uses those indices to rename the OBJ and MTL groups, snap glass
 * texture coordinates to whole numbers and build JSON from the item sizes and the frame outlines
 * in dxfHelpers. The rebuild menu item clears dxfHelpers and raises RebuildModel with Process as
 * sender, so the handler is expected to fill the helpers again. Menu buttons are exposed so a host
 * can configure them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ZalveZa.DoorDesign;
using ZalveZa.TD.DxfCommon;
using devDept.Eyeshot.Translators;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace ZalveZa.TD
{
    public partial class EWModelForm : Form
    {
        /// <summary>
        /// Win32 shell call used by btnPrint_Click with the "print" verb; it returns immediately
        /// and the printing is done by whatever program the shell associates with the file type.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters,
    string lpDirectory, int nShowCmd);

        /// <summary>
        /// Values for ShellExecute's nShowCmd argument; several names are aliases sharing one
        /// number, for example SW_NORMAL and SW_SHOWNORMAL are both 1, and SW_MAX equals
        /// SW_SHOWDEFAULT.
        /// </summary>
        public enum ShowWindowCommands : int
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_MAX = 10,
        }

        /// <summary>
        /// MouseUp sets this to -1, and MouseDown returns at once while it holds that value.
        /// </summary>
        private int onHoverTime;
        private Point3D m_Point;
        /// <summary>
        /// Door items mapped to their DXF helpers; MakeWall takes the first key with a non-null
        /// helper as the main frame, fGenerateOutSideLine enumerates the keys as DoorFrame, and a
        /// rebuild clears the whole map.
        /// </summary>
        internal Dictionary<DoorItem, DxfHelper> dxfHelpers;
        /// <summary>
        /// Keys are always dense from 0 to Count-1 because AddCombineItem uses the current Count as
        /// the next key; SaveObj relies on key i matching the group named "Object_i" in the OBJ
        /// file.
        /// </summary>
        private Dictionary<int, TDDoorItem> onDicCombineItem;
        /// <summary>
        /// Passed as the sender argument when RebuildModel is raised.
        /// </summary>
        public ModelProcess Process;

        #region 事件
        /// <summary>
        /// Subscribers are checked in OnLoad, so the rebuild menu item only shows if a handler was
        /// attached before the form loaded.
        /// </summary>
        public event EventHandler RebuildModel;

        public bool SaveButtomVisible
        {
            get { return btnSave.Visible; }
            set { }
        }

        public bool LoadButtomVisible
        {
            get { return btnLoad.Visible; }
            set { btnLoad.Visible = value; }
        }

        /// <summary>
        /// The three extra menu items are exposed so a host can set their captions, drop-downs and
        /// handlers; InitializeComponent creates all three hidden, so the host must make them
        /// visible.
        /// </summary>
        public ToolStripMenuItem MoreButton1
        {
            get
            {
                return btnMore1;
            }
        }

        public ToolStripMenuItem MoreButton2
        {
            get
            {
                return btnMore2;
            }
        }

        public ToolStripMenuItem MoreButton3
        {
            get
            {
                return btnMore3;
            }
        }
        #endregion

        Plane m_Plane;
        /// <summary>
        /// 构造函数
        /// </summary>
        public EWModelForm()
        {
            // Called first, before any dictionaries or model view are set up.
            Support.StartupHelper.InitializeDomain();
            dxfHelpers = new Dictionary<DoorItem, DxfHelper>();
            onDicCombineItem = new Dictionary<int, TDDoorItem>();
            InitializeModelView();
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            if (ModelHelper.AppIcon != null)
                Icon = ModelHelper.AppIcon;
            TopMost = true;
            // The form takes half the screen's width and height and puts its top-left corner at
            // the screen centre; on a 1920x1080 screen that is 960x540 at (960, 540), filling the
            // bottom-right quarter.
            Rectangle bounds = Screen.GetBounds(this);
            Width = bounds.Width / 2;
            Height = bounds.Height / 2;
            Location = new System.Drawing.Point(bounds.Width / 2, bounds.Height / 2);
            m_Plane = new Plane();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Evaluated once at load; handlers attached to RebuildModel later do not make the item
            // appear.
            btnRebuild.Visible = RebuildModel != null;
            base.OnLoad(e);
        }

        public void BeginBuild()
        {
            Build();
        }
        public void BuildSouned()
        {
        }
        #region 保存/加载Obj
        /// <summary>
        /// SaveObj rewrites an existing file rather than creating one, so the chosen path must
        /// already hold an exported OBJ; any exception, including a missing file, ends up in the
        /// message box.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string strObjFile = string.Empty;
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Obj files(.obj)|*.obj";

                if (sfd.ShowDialog() != DialogResult.OK)
                    return;
                strObjFile = sfd.FileName;

                SaveObj(strObjFile);
                MessageBox.Show("保存成功！", "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void SaveObj(string strObjFile)
        {
            string strJsonFile = string.Empty;
            SaveObj(strObjFile, out strJsonFile);
        }
        /// <summary>
        /// Post-processes an OBJ file in place, together with a same-named .mtl beside it if one
        /// exists, and returns the JSON for the sizes table followed by the outline table.
        /// </summary>
        public void SaveObj(string strObjFile, out string strJson)
        {
            string strMtlFile = Path.Combine(Path.GetDirectoryName(strObjFile), Path.GetFileNameWithoutExtension(strObjFile) + ".mtl");
            // Reading throws when the OBJ does not exist; a missing MTL is tolerated and simply
            // not written back.
            string strObjContent = File.ReadAllText(strObjFile);
            string strObjMtlContent = "";
            if (File.Exists(strMtlFile))
                strObjMtlContent = File.ReadAllText(strMtlFile);

            DataTable dtSize = new DataTable("Size");
            dtSize.Columns.Add(new DataColumn("Name", typeof(string)));
            dtSize.Columns.Add(new DataColumn("Width", typeof(double)));
            dtSize.Columns.Add(new DataColumn("Height", typeof(double)));
            dtSize.Columns.Add(new DataColumn("Thickness", typeof(double)));

            // Runs from the highest index down so that "Object_12" is renamed before "Object_1" is
            // replaced; in ascending order, replacing "Object_1" would first corrupt "Object_12"
            // into "<name>_12" with the wrong prefix.
            for (int iIndex = onDicCombineItem.Count - 1; iIndex >= 0; iIndex--)
            {
                TDDoorItem combineItem = onDicCombineItem[iIndex];
                string strEntityName = combineItem.Name + "_" + iIndex;
                string strEntityNameLower = strEntityName.ToLower();
                string ObjectName = "Object_" + iIndex;
                string strObjectNameLower = ObjectName.ToLower();
                // Both the exact and the lower-case forms are replaced, for example "Object_3"
                // becomes "Wall_3" and "object_3" becomes "wall_3".
                strObjContent = strObjContent.Replace(ObjectName, strEntityName).Replace(strObjectNameLower, strEntityNameLower);
                strObjMtlContent = strObjMtlContent.Replace(ObjectName, strEntityName).Replace(strObjectNameLower, strEntityNameLower);

                // One size row per index, so an item spanning several indices yields several rows
                // with identical dimensions; rows appear in descending index order.
                DataRow dr = dtSize.NewRow();
                dr["Name"] = strEntityName;
                dr["Width"] = combineItem.Width;
                dr["Height"] = combineItem.Height;
                dr["Thickness"] = combineItem.Thickness;
                dtSize.Rows.Add(dr);
            }
            dtSize.AcceptChanges();

            // The renamed text goes to disk first, because the glass pass below reads its lines
            // back from the file.
            File.WriteAllText(strObjFile, strObjContent);
            if (File.Exists(strMtlFile))
                File.WriteAllText(strMtlFile, strObjMtlContent);

            List<string> lineList = new List<string>();

            StreamReader sr = new StreamReader(strObjFile);

            string line = string.Empty;

            while ((line = sr.ReadLine()) != null)
            {
                lineList.Add(line);
            }

            sr.Close();

            // Remembers whether the most recent "g " group line named a Glass_ group; it carries
            // over every following line until the next group line changes it.
            bool bGlass = false;
            {
                int i = 0;
                int iCount = lineList.Count;

                while (i < iCount)
                {
                    string strLine = lineList[i];

                    if (strLine.StartsWith("g "))
                    {
                        bGlass = strLine.StartsWith("g Glass_");
                    }

                    // Only texture-coordinate lines inside glass groups are altered; vertex,
                    // normal and face lines pass through unchanged.
                    if (bGlass && strLine.StartsWith("vt "))
                    {
                        try
                        {
                            // Substring(3) drops the "vt " prefix; empty or non-numeric tokens
                            // fail TryParse and are left out of the rebuilt line.
                            string[] strPoints = strLine.Substring(3).Split(' ');
                            string strNewLine = "vt";
                            for (int j = 0; j < strPoints.Length; j++)
                            {
                                decimal sDecimal;
                                if (!decimal.TryParse(strPoints[j], out sDecimal))
                                {
                                    continue;
                                }
                                // The format " 0" adds a literal space and rounds to a whole
                                // number, so "vt 0.25 1.75" becomes "vt 0 2".
                                strNewLine += sDecimal.ToString(" 0");
                            }
                            lineList[i] = strNewLine;
                        }
                        catch (Exception)
                        {

                        }
                    }
                    i++;
                }
            }

            // The final write uses AppendLine, so every line ends with Environment.NewLine
            // whatever endings the exporter used.
            StringBuilder sbObjContent = new StringBuilder();
            foreach (var item in lineList)
            {
                sbObjContent.AppendLine(item);
            }
            File.WriteAllText(strObjFile, sbObjContent.ToString());

            strJson = DoorHelper.DataTableToJson(dtSize);
            DataTable dtOutSideLine = fGenerateOutSideLine();
            // The result is the sizes JSON, then a literal ,"OutSideLine": key, then the outline
            // JSON, joined as plain text.
            strJson = strJson + String.Format(",\"{0}\":", dtOutSideLine.TableName) + DoorHelper.DataTableToJson(dtOutSideLine);
        }

        /// <summary>
        /// Builds one row per outline edge of each frame: straight edges leave the middle-point
        /// columns unset, while arcs also record their middle point.
        /// </summary>
        private DataTable fGenerateOutSideLine()
        {
            DataTable dtOutSideLine = new DataTable("OutSideLine");
            dtOutSideLine.Columns.Add(new DataColumn("ComboName", typeof(string)));
            dtOutSideLine.Columns.Add(new DataColumn("LineType", typeof(string)));
            dtOutSideLine.Columns.Add(new DataColumn("StartPointX", typeof(double)));
            dtOutSideLine.Columns.Add(new DataColumn("StartPointY", typeof(double)));
            dtOutSideLine.Columns.Add(new DataColumn("MiddlePointX", typeof(double)));
            dtOutSideLine.Columns.Add(new DataColumn("MiddlePointY", typeof(double)));
            dtOutSideLine.Columns.Add(new DataColumn("EndPointX", typeof(double)));
            dtOutSideLine.Columns.Add(new DataColumn("EndPointY", typeof(double)));
            foreach (DoorFrame df in dxfHelpers.Keys)
            {
                if (null == df)
                {
                    continue;
                }
                string ComboName = df.FrameComboName;
                List<DoorSide> doorSides = df.GetSegmentDoorSide();
                // A frame with no segmented sides falls back to its bounding rectangle as four
                // straight edges in a closed loop; with Left 0, Right 800, Top 2000, Bottom 0 the
                // rows run (0,2000)→(800,2000)→(800,0)→(0,0)→(0,2000), with middle points written
                // as 0.
                if (doorSides == null)
                {
                    float Left = df.Left;
                    float Right = df.Right;
                    float Top = df.Top;
                    float Bottom = df.Bottom;
                    string LineType = "Line";
                    dtOutSideLine.Rows.Add(new object[] { ComboName, LineType, Left, Top, 0, 0, Right, Top });
                    dtOutSideLine.Rows.Add(new object[] { ComboName, LineType, Right, Top, 0, 0, Right, Bottom });
                    dtOutSideLine.Rows.Add(new object[] { ComboName, LineType, Right, Bottom, 0, 0, Left, Bottom });
                    dtOutSideLine.Rows.Add(new object[] { ComboName, LineType, Left, Bottom, 0, 0, Left, Top });
                    continue;
                }
                foreach (DoorSide EachSide in doorSides)
                {
                    DataRow dr = dtOutSideLine.NewRow();
                    dr["ComboName"] = ComboName;
                    string LineType = "Line";
                    if (EachSide.AbnormalType == enAbnormalType.Arc)
                    {
                        LineType = "Arc";
                        dr["MiddlePointX"] = EachSide.MiddlePoint.X;
                        dr["MiddlePointY"] = EachSide.MiddlePoint.Y;
                    }
                    dr["LineType"] = LineType;
                    dr["StartPointX"] = EachSide.StartPoint.X;
                    dr["StartPointY"] = EachSide.StartPoint.Y;
                    dr["EndPointX"] = EachSide.EndPoint.X;
                    dr["EndPointY"] = EachSide.EndPoint.Y;
                    dtOutSideLine.Rows.Add(dr);
                }
            }
            dtOutSideLine.AcceptChanges();
            return dtOutSideLine;
        }

        /// <summary>
        /// Registers the item once per entity under consecutive keys, all pointing at the same
        /// item; a wall with two solids added to an empty map takes keys 0 and 1 and is exported as
        /// Wall_0 and Wall_1, while an item with no entities is not registered.
        /// </summary>
        private void AddCombineItem(TDDoorItem item)
        {
            for (int i = 0; i < item.ItemEntitys.Count; i++)
            {
                onDicCombineItem.Add(onDicCombineItem.Count, item);
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            string strObjFile = string.Empty;
            try
            {

                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "Obj files(.obj)|*.obj";
                if (ofd.ShowDialog() != DialogResult.OK)
                    return;
                strObjFile = ofd.FileName;
                LoadObj(strObjFile);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void LoadObj(string strObjFile)
        {

            // Uses the same convention as SaveObj: the material file sits beside the OBJ with the
            // same base name.
            string strMtlFile = Path.Combine(Path.GetDirectoryName(strObjFile), Path.GetFileNameWithoutExtension(strObjFile) + ".mtl");

            ReadOBJ objReader = new ReadOBJ(strObjFile, strMtlFile, Mesh.edgeStyleType.None);
        }

        #endregion
        private void ewControl1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void ewControl1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button proceeds, and only while onHoverTime is not -1, the value
            // MouseUp leaves behind.
            if (onHoverTime == -1)
                return;
            if (e.Button != MouseButtons.Left)
                return;
            foreach (DxfHelper dxfHelper in dxfHelpers.Values)
            {
                foreach (TDDoorItem modelItem in dxfHelper.ModelItems)
                {
                    List<TDDoorItem> doorItems = new List<TDDoorItem>();
                    dxfHelper.FindAllTDDoorItem(ref doorItems, modelItem);
                }
            }
        }

        private void ewControl1_MouseUp(object sender, MouseEventArgs e)
        {
            onHoverTime = -1;
        }

        private void btnRebuild_Click(object sender, EventArgs e)
        {
            try
            {
                // Helpers are cleared before the handler runs so that the rebuilt model starts
                // from an empty map; an exception from the handler is shown, not rethrown.
                dxfHelpers.Clear();
                if (RebuildModel != null)
                    RebuildModel(Process, e);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds a wall slab of width × depth × height with an innerWidth × innerHeight opening
        /// shifted by vMove, and registers it as a combined item named "Wall".
        /// </summary>
        public void MakeWall(double width, double depth, double height, devDept.Geometry.Vector3D vMove, double innerWidth, double innerHeight)
        {
            DoorFrame mainFrame = null;
            DxfHelper dxfMainFrame = null;
            // The main frame is the first key whose helper is non-null; the foreach cast means the
            // keys are treated as DoorFrame.
            foreach (DoorFrame EachDoorFrame in dxfHelpers.Keys)
            {
                if (dxfHelpers[EachDoorFrame] == null)
                    continue;
                mainFrame = EachDoorFrame;
                dxfMainFrame = dxfHelpers[EachDoorFrame];
                break;
            }
            double offset = 0;
            // The depth and offset come from the DXF profile of the first segment's material: a
            // depth of 0 means "use the profile height", and with a profile height of 120 and a
            // depth of 80 the wall is moved 40 along Y.
            if (dxfMainFrame != null && mainFrame.Segments.Count > 0)
            {
                DxfInfo dxfInfo = dxfMainFrame.GetDxfInfo(mainFrame.Segments[0].MaterialID);
                if (depth == 0)
                {
                    depth = dxfInfo.Height;
                }
                offset = dxfInfo.Height - depth;
            }
            TranslateAllEntity(vMove);
            Solid block = Solid.CreateBox(width, depth, height);
            // The cutter has the same depth as the block, so after the translation by vMove it
            // runs through the full thickness.
            Solid elim1 = Solid.CreateBox(innerWidth, depth, innerHeight);
            Transformation trans = new Transformation();
            trans.Translation(vMove);
            elim1.TransformBy(trans);
            Solid[] differenceItem = Solid.Difference(block, elim1);
            List<Entity> obj = new List<Entity>();
            for (int i = 0; i < differenceItem.Length; i++)
            {
                Solid item2 = differenceItem[i];
                // Difference pieces whose maximum corner lies inside the outer block's box, as
                // IsInside judges it, are dropped; the remaining pieces form the wall.
                if (item2.BoxMax.IsInside(block.BoxMin, block.BoxMax))
                    continue;
                obj.Add(item2);
            }
            if (offset != 0)
                ModelHelper.TranslateEntities(obj, new devDept.Geometry.Vector3D(0, offset, 0));
            TDDoorItem item = new TDDoorItem();
            item.ItemEntitys.AddRange(obj);
            item.Name = "Wall";
            item.Width = width;
            item.Height = height;
            // These dimensions become the wall's rows in SaveObj's size table.
            item.Thickness = depth;
            AddCombineItem(item);
        }
        public void SetSecond(int iSecond)
        {
            // For example, 5 is shown as "5秒" in the status strip.
            lblSecond.Text = iSecond + "秒";
        }
        public void TranslateAllEntity(devDept.Geometry.Vector3D vMove)
        {
        }

        private void btnScreenShot_Click(object sender, EventArgs e)
        {
            String tempFile = "";
            Byte[] data = null;
            Image Image = null;
            SaveFileDialog svdSaveFile = null;
            try
            {
                // Working folder under the application directory, created on first use.
                String tempPath = Path.Combine(Application.StartupPath, "temp");
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                tempFile = Path.Combine(tempPath, "dxfImage.jpg");
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
                data = File.ReadAllBytes(tempFile);
                Image = Image.FromStream(new MemoryStream(data));
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }

                svdSaveFile = new SaveFileDialog();
                svdSaveFile.Filter = "Jpeg图像文件(*.jpg)|*.jpg";
                DialogResult result = svdSaveFile.ShowDialog();
                // OK writes the image bytes to the chosen path; cancelling does not simply abort
                // but puts the decoded image on the clipboard.
                if (result == DialogResult.OK)
                {
                    File.WriteAllBytes(svdSaveFile.FileName, data);
                    MessageBox.Show("保存成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (result == DialogResult.Cancel)
                {
                    Clipboard.SetImage(Image);
                    MessageBox.Show("图像已保存至剪切板", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            String sFilePath = "";
            Byte[] data = null;
            try
            {
                String tempPath = Path.Combine(Application.StartupPath, "temp");
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                sFilePath = Path.Combine(tempPath, "dxfImage.jpg");

                if (File.Exists(sFilePath))
                {
                    File.Delete(sFilePath);
                }
                data = File.ReadAllBytes(sFilePath);
                File.WriteAllBytes(sFilePath, data);
                // Passes the file to the shell's print verb with nShowCmd 0, the SW_HIDE value.
                ShellExecute(IntPtr.Zero, "print", sFilePath, null, null, 0);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region 窗体风格
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem btnSave;
        private ToolStripMenuItem btnControl;
        private ToolStripMenuItem btnAllowMove;
        private ToolStripMenuItem btnRebuild;
        private ToolStripMenuItem btnLoad;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblSecond;
        private ToolStripMenuItem btnMore1;
        private ToolStripMenuItem btnMore2;
        private ToolStripMenuItem btnMore3;
        private ToolStripMenuItem huToolStripMenuItem;
        private ToolStripMenuItem btnScreenShot;
        private ToolStripMenuItem btnPrint;
        private Panel panel1;

        /// <summary>
        /// Designer layout for the menu, status strip and panel, built with layout suspended until
        /// the end. Save, load and the three More items start hidden, and btnControl and
        /// btnAllowMove toggle their checked state on each click.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.btnSave = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.btnControl = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAllowMove = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRebuild = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMore1 = new System.Windows.Forms.ToolStripMenuItem();
            this.huToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMore2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMore3 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnScreenShot = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblSecond = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSave,
            this.btnLoad,
            this.btnControl,
            this.btnRebuild,
            this.btnMore1,
            this.btnMore2,
            this.btnMore3,
            this.btnScreenShot,
            this.btnPrint});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(614, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(41, 20);
            this.btnSave.Text = "";
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(41, 20);
            this.btnLoad.Text = "";
            this.btnLoad.Visible = false;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnControl
            // 
            this.btnControl.CheckOnClick = true;
            this.btnControl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAllowMove});
            this.btnControl.Name = "btnControl";
            this.btnControl.Size = new System.Drawing.Size(41, 20);
            this.btnControl.Text = "";
            // 
            // btnAllowMove
            // 
            this.btnAllowMove.CheckOnClick = true;
            this.btnAllowMove.Name = "btnAllowMove";
            this.btnAllowMove.Size = new System.Drawing.Size(118, 22);
            this.btnAllowMove.Text = "";
            // 
            // btnRebuild
            // 
            this.btnRebuild.Name = "btnRebuild";
            this.btnRebuild.Size = new System.Drawing.Size(41, 20);
            this.btnRebuild.Text = "";
            this.btnRebuild.Click += new System.EventHandler(this.btnRebuild_Click);
            // 
            // btnMore1
            // 
            this.btnMore1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.huToolStripMenuItem});
            this.btnMore1.Name = "btnMore1";
            this.btnMore1.Size = new System.Drawing.Size(41, 20);
            this.btnMore1.Text = "";
            this.btnMore1.Visible = false;
            // 
            // huToolStripMenuItem
            // 
            this.huToolStripMenuItem.Name = "huToolStripMenuItem";
            this.huToolStripMenuItem.Size = new System.Drawing.Size(82, 22);
            this.huToolStripMenuItem.Text = "";
            // 
            // btnMore2
            // 
            this.btnMore2.Name = "btnMore2";
            this.btnMore2.Size = new System.Drawing.Size(47, 20);
            this.btnMore2.Text = "";
            this.btnMore2.Visible = false;
            // 
            // btnMore3
            // 
            this.btnMore3.Name = "btnMore3";
            this.btnMore3.Size = new System.Drawing.Size(47, 20);
            this.btnMore3.Text = "";
            this.btnMore3.Visible = false;
            // 
            // btnScreenShot
            // 
            this.btnScreenShot.Name = "btnScreenShot";
            this.btnScreenShot.Size = new System.Drawing.Size(41, 20);
            this.btnScreenShot.Text = "";
            this.btnScreenShot.Click += new System.EventHandler(this.btnScreenShot_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(41, 20);
            this.btnPrint.Text = "";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSecond});
            this.statusStrip1.Location = new System.Drawing.Point(0, 482);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(614, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblSecond
            // 
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(0, 17);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(614, 363);
            this.panel1.TabIndex = 3;
            // 
            // EWModelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 504);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "EWModelForm";
            this.ShowIcon = false;
            this.Text = "三维展示";
            this.TopMost = true;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Hosts a 3D viewport window that renders door models, lets the user drag parts, animate fans,
 * export to OBJ with a JSON side table, screenshot and print. Callers fill dxfHelpers with one
 * helper per door item and then call BeginBuild. Build clears the viewport, walks every helper's
 * item tree and adds each item's entities, while DictModelItem gets one sequential key per entity
 * of each registered item. SaveObj uses those keys to rename exported Object_N groups and to write
 * a size row per key, and MakeWall appends to the same map. The mouse handlers share
 * iSelectModelIndex, pCamera and moveEndPoint for dragging, and the timer steps fans using
 * mDictMoveInfo and mDictRotateInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using ZalveZa.DoorDesign;
using ZalveZa.TD.DxfCommon;
using ZalveZa.TDRef;
using Point = System.Drawing.Point;
using ZalveZa.TD.BuildDesigner.Utils;
using ZENROVIO.Setting;

namespace ZalveZa.TD
{
    /// <summary>
    /// Owns the viewport and every map that ties rendered entities back to door items; nothing here
    /// is thread-bound beyond the UI thread that raises its events.
    /// </summary>
    public class ModelForm : Form
    {
        #region 声明一组变量参数
        #region 窗体使用的私有变量参数
        /// <summary>
        /// 鼠标选中位置的模型编号
        /// </summary>
        int iSelectModelIndex;

        /// <summary>
        /// 射线和平面的交点，鼠标点击点模型对象的深度
        /// </summary>
        Plane pCamera = null;
        /// <summary>
        /// Plane point under the cursor at the previous drag step; MouseDown seeds it and each
        /// MouseMove moves by the difference and then replaces it, so every move is incremental.
        /// </summary>
        Point3D moveEndPoint = null;
        #endregion
        /// <summary>
        /// 生成好的模型的字典
        /// </summary>
        internal Dictionary<DoorItem, DxfHelper> dxfHelpers;
        /// <summary>
        /// 生成好的模型编号和模型对象对应的字典
        /// </summary>
        Dictionary<int, TDDoorItem> DictModelItem;

        #region 对外开放RebuildModel事件
        /// <summary>
        /// 重新生成模型时触发的事件
        /// </summary>
        public event EventHandler RebuildModel;
        #endregion

        /// <summary>
        /// 保存当前工程进度计算
        /// </summary>
        public ModelProcess Process;
        #endregion

        /// <summary>
        /// 对于移动扇的字典，为了解决读取当时的扇信息，非读取到的对象
        /// </summary>
        public Dictionary<DoorFan, FanMoveInfo> mDictMoveInfo;

        /// <summary>
        /// 对于旋转扇的字典，为了解决读取当时的扇信息，非读取到的对象
        /// </summary>
        public Dictionary<DoorFan, FanRotateInfo> mDictRotateInfo;

        /// <summary>
        /// Created empty in the constructor so callers can add to it without a null check.
        /// </summary>
        public List<DoorFrame> frames;

        #region 窗体控件
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public so host code can read or adjust the view directly; the mouse handlers are
        /// attached to it in the constructor, not in InitializeComponent.
        /// </summary>
        public ViewportLayout viewportLayout1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem btnSave;
        private ToolStripMenuItem btnControl;
        /// <summary>
        /// Has CheckOnClick set, so its Checked state is the switch MouseMove reads before dragging
        /// anything.
        /// </summary>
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
        private ToolStripMenuItem btnStartAnimationToolStripMenuItem;
        public ToolStripMenuItem btnShowGaugeToolStripMenuItem;
        /// <summary>
        /// Drives the fan animation; its Tick calls timer_Tick, and with no Interval set in
        /// InitializeComponent it runs at the WinForms default of 100 ms.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        #endregion

        #region 基本显示信息

        /// <summary>
        /// 执行外围程序
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="lpOperation"></param>
        /// <param name="lpFile"></param>
        /// <param name="lpParameters"></param>
        /// <param name="lpDirectory"></param>
        /// <param name="nShowCmd"></param>
        /// <returns></returns>
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        /// <summary>
        /// ShowWindow函数nShowCmd派生值
        /// </summary>
        public enum ShowWindowCommands
        {
            /// <summary>
            /// 隐藏窗口并激活其他窗口。
            /// </summary>
            SW_HIDE = 0,
            /// <summary>
            /// 激活并显示一个。如果窗口被最小化或最大化。系统将其恢复到原来的大小和位置。
            ///在应用程序第一次显示窗口的时候应该指定此标志。
            /// </summary>
            SW_SHOWNORMAL = 1,
            /// <summary>
            /// 同SW_NORMAL
            /// </summary>
            SW_NORMAL = 1,
            /// <summary>
            /// 激活窗口并将其显示为图标。
            /// </summary>
            SW_SHOWMINIMIZED = 2,
            /// <summary>
            /// 激活窗口并将其显示为最大化的窗口。
            /// </summary>      
            SW_SHOWMAXIMIZED = 3,
            /// <summary>
            /// 同SW_SHOWMAXIMIZED。
            /// </summary>
            SW_MAXIMIZE = 3,
            /// <summary>
            /// 以窗口最近一次的大小和状态显示窗口。激活窗口仍然维持激活状态。
            /// </summary>
            SW_SHOWNOACTIVATE = 4,
            /// <summary>
            /// 以窗口原来的大小激活并显示窗口。
            /// </summary>
            SW_SHOW = 5,
            /// <summary>
            /// 最小化指定的窗口并且激活在Z序中的下一个顶层窗口。
            /// </summary>
            SW_MINIMIZE = 6,
            /// <summary>
            /// 窗口以最小化的形式显示。
            /// </summary> 
            SW_SHOWMINNOACTIVE = 7,
            /// <summary>
            /// 以窗口原来的状态显示窗口。激活窗口仍然维持激活状态。
            /// </summary>
            SW_SHOWNA = 8,
            /// <summary>
            /// 激活并显示窗口。如果窗口最小化或最大化，则系统将窗口恢复到原来的尺寸和大小。
            /// 应用程序在恢复最小化的窗口时应该指定此标志。
            /// </summary>
            SW_RESTORE = 9,
            /// <summary>
            /// 依据在STARTUPINFO结构中指定的SW_FLAG标志设定显示状态，
            /// STARTUPINFO 结构是由启动应用程序的程序传递给CreateProcess函数的。
            /// </summary>
            SW_SHOWDEFAULT = 10,
            /// <summary>
            /// 最大值
            /// </summary>
            SW_MAX = 10
        }
        #endregion

        /// <summary>
        /// Reports whether the save menu item is shown; btnSave starts hidden in
        /// InitializeComponent.
        /// </summary>
        public bool SaveButtomVisible
        {
            get { return btnSave.Visible; }
            set { }
        }

        /// <summary>
        /// btnLoad starts hidden in InitializeComponent, so a host must set this to true to offer
        /// OBJ import.
        /// </summary>
        public bool LoadButtomVisible
        {
            get { return btnLoad.Visible; }
            set { btnLoad.Visible = value; }

        }

        /// <summary>
        /// Exposes hidden menu items so the host can add its own commands and make them visible;
        /// all three start with Visible false and empty text.
        /// </summary>
        public ToolStripMenuItem MoreButton1
        {
            get { return btnMore1; }
        } 

        public ToolStripMenuItem MoreButton2
        {
            get { return btnMore2; }
        }

        public ToolStripMenuItem MoreButton3
        {
            get { return btnMore3; }
        }

        #region 窗体初始化信息
        /// <summary>
        /// 构造函数
        /// </summary>
        public ModelForm()
        {
            // The collections are created before anything else so callers can fill dxfHelpers
            // right after construction, before BeginBuild.
            dxfHelpers = new Dictionary<DoorItem, DxfHelper>();
            DictModelItem = new Dictionary<int, TDDoorItem>();
            mDictMoveInfo = new Dictionary<DoorFan, FanMoveInfo>();
            mDictRotateInfo = new Dictionary<DoorFan, FanRotateInfo>();
            frames = new List<DoorFrame>();

            InitializeComponent();

            #region 系统配置读取
            // Reads TD.ini from the executable's folder; the Render section's Renderer key picks
            // the viewport's graphics back end.
            IniClass ini = new IniClass(Path.Combine(Application.StartupPath, "TD.ini"));

            string strRencer = ini.IniReadValue("Render", "Renderer");
            // Only the exact strings DirectX and OpenGL change the renderer; any other non-empty
            // value keeps the designer default.
            if (strRencer == "DirectX")
            {
                viewportLayout1.Renderer = rendererType.DirectX;
            }
            else if (strRencer == "OpenGL")
            {
                viewportLayout1.Renderer = rendererType.OpenGL;
            }
            else if (string.IsNullOrEmpty(strRencer))
            {
                // When the value comes back null or empty, OpenGL is written to the file for later
                // runs, but the renderer for this run is left as it is.
                ini.IniWriteValue("Render", "Renderer", "OpenGL");
            }

            if (ModelHelper.AppIcon != null) this.Icon = ModelHelper.AppIcon;

            this.TopMost = true;//自动弹出,需要到任务栏去关闭,现在使其总在最上面
            #endregion

            // Sizes the form to a quarter of the screen area and places it at the screen's centre;
            // for a 1920x1080 screen that gives 960x540 at (960, 540), the lower-right quarter.
            Rectangle rect = Screen.GetBounds(this);

            this.Width = rect.Width / 2;
            this.Height = rect.Height / 2;

            this.Location = new Point(rect.Width / 2, rect.Height / 2);

            // The same plane object serves both the press point and every move point, so their
            // difference is always a move within one plane.
            pCamera = new Plane();//viewportLayout1_MouseDown和viewportLayout1_MouseMove方法中调用了pCamera变量

            /*********为了有一个好的整合效果***********/
            TDHelper.InitViewport(viewportLayout1);

            // Drag handling is split over three events that share iSelectModelIndex: down picks
            // the entity, move drags it, up ends the drag.
            viewportLayout1.MouseDown += new MouseEventHandler(viewportLayout1_MouseDown);
            viewportLayout1.MouseMove += new MouseEventHandler(viewportLayout1_MouseMove);
            viewportLayout1.MouseUp += new MouseEventHandler(ViewportLayout1_MouseUp);
        }

        /// <summary>
        /// 取得三维视图控件
        /// </summary>
        internal ViewportLayout GetViewportLayout()
        {
            return viewportLayout1;
        }

        /// <summary>
        /// 窗体加载时设置视图参数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The rebuild button is shown only if a RebuildModel handler was attached before the
            // form loads; a handler added later does not show it.
            btnRebuild.Visible = RebuildModel != null;

            viewportLayout1.AutoHideLabels = true;
            viewportLayout1.Grid.AutoSize = true;
            // Grid lines every 100 model units, with AutoSize letting the grid grow to fit the
            // model.
            viewportLayout1.Grid.Step = 100;

            viewportLayout1.AntiAliasing = true;

            base.OnLoad(e);
        }


        #endregion

        #region 创建模型
        /// <summary>
        /// 开始创建模型（由可以在外面调用的方法）
        /// </summary>
        public void BeginBuild()
        {
            // Order matters: Build fills the entity list, ZoomFit frames it, Regen builds the
            // display data and Invalidate repaints.
            Build();
            viewportLayout1.ZoomFit();
            viewportLayout1.Entities.Regen();
            viewportLayout1.Invalidate();
        }

        /// <summary>
        /// 创建测试用的方框模型
        /// </summary>
        public void BuildSouned()
        {
            // Test scene: four white boxes on layer 0, two of size 50x50x1000 and two of
            // 1000x50x50; the first two stay at the origin, one long box moves 1000 along X and
            // the last tall box moves 1000 along Z.
            viewportLayout1.Entities.Clear();

            Solid solid0 = (Solid)Solid.CreateBox(50, 50, 1000);
            viewportLayout1.Entities.Add(solid0, 0, Color.White);
            // The box is added first and then translated; translating the same object after adding
            // still changes what the viewport shows.
            ModelHelper.TranslateEntities(new List<Entity>() { solid0 }, new Vector3D(0, 0, 0));

            Solid solid1 = (Solid)Solid.CreateBox(1000, 50, 50);
            viewportLayout1.Entities.Add(solid1, 0, Color.White);
            ModelHelper.TranslateEntities(new List<Entity>() { solid1 }, new Vector3D(0, 0, 0));

            Solid solid2 = (Solid)Solid.CreateBox(1000, 50, 50);
            viewportLayout1.Entities.Add(solid2, 0, Color.White);
            ModelHelper.TranslateEntities(new List<Entity>() { solid2 }, new Vector3D(1000, 0, 0));

            Solid solid3 = (Solid)Solid.CreateBox(50, 50, 1000);
            viewportLayout1.Entities.Add(solid3, 0, Color.White);
            ModelHelper.TranslateEntities(new List<Entity>() { solid3 }, new Vector3D(0, 0, 1000));
        }

        /// <summary>
        /// 开始创建
        /// </summary>
        public void Build()
        {
            // Entities and DictModelItem are cleared together so the keys restart at 0 alongside
            // the entity list.
            this.viewportLayout1.Entities.Clear();
            DictModelItem.Clear();

            var model = dxfHelpers.Values;
            foreach (DxfHelper dxf in model)
            {
                foreach (TDDoorItem item in dxf.ModelItems)
                {
                    List<TDDoorItem> lisItems = new List<TDDoorItem>();
                    // lisItems is filled by FindAllTDDoorItem starting from this top-level item,
                    // giving the flat list of items to render.
                    dxf.FindAllTDDoorItem(ref lisItems, item);
                    foreach (TDDoorItem tditem in lisItems)
                    {
                        // Keys are added for each of the item's own entities before the empty
                        // check below, so an item with no entities adds no keys.
                        AddItem(tditem);

                        if (tditem is TDDoorFan)
                        {
                            TDDoorFan fan = tditem as TDDoorFan;
                            // Lock entities go in with their own layer and colour and are not
                            // given keys in DictModelItem.
                            if (fan.LstLockModel.Count > 0)
                            {
                                foreach (Entity ent in fan.LstLockModel)
                                {
                                    this.viewportLayout1.Entities.Add(ent);
                                }
                            }
                        }
                        // Items without geometry add nothing to the viewport.
                        if (tditem.ItemEntitys.Count == 0) continue;

                        // Glass and gauze are drawn translucent with alpha 100 of 255 (about 39%
                        // opaque), light blue and gray; every other item keeps the colour its
                        // entities already carry.
                        if (tditem.FromItem is DoorGlass)
                        {
                            this.viewportLayout1.Entities.AddRange(tditem.ItemEntitys, 0, Color.FromArgb(100, Color.LightBlue));
                        }
                        else if (tditem.FromItem is DoorGauze)
                        {
                            this.viewportLayout1.Entities.AddRange(tditem.ItemEntitys, 0, Color.FromArgb(100, Color.Gray));

                        }
                        else
                        {
                            this.viewportLayout1.Entities.AddRange(tditem.ItemEntitys);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 按部件的实体数量登记模型编号和部件的对应关系
        /// </summary>
        private void AddItem(TDDoorItem item)
        {
            // Each key is the map's current Count, so keys stay contiguous: with 3 entries
            // present, an item with 2 entities gets keys 3 and 4, and a key can never repeat.
            for (int i = 0, count = item.ItemEntitys.Count; i < count; i++)
            {
                DictModelItem.Add(DictModelItem.Count, item);
            }
        }
        #endregion

        #region 模型导出
        /// <summary>
        /// Imports an OBJ chosen by the user into the current scene; any error is shown as a
        /// message box instead of being thrown.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Obj files(.obj)|*.obj";

                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                string strObjFile = dlg.FileName;
                LoadObj(strObjFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Exports through SaveObj and discards the JSON it produces; the success message appears
        /// only if no exception was raised.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Obj files(.obj)|*.obj";

                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                string strObjFile = dlg.FileName;
                string strJson;
                SaveObj(strObjFile, out strJson);

                MessageBox.Show("保存成功！", "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 保存当前模型
        /// </summary>
        public void SaveObj(string strObjFile)
        {
            // Convenience overload for callers that need the files but not the JSON text.
            string strJson;
            SaveObj(strObjFile, out strJson);
        }

        /// <summary>
        /// 保存当前模型
        /// </summary>
        public void SaveObj(string strObjFile, out string strJson)
        {
            #region 定义参数
            // The paths and contents are kept as strings so the group names can be rewritten in
            // memory before the files are written again.
            string strMtlFile = "";
            string strObjContent = "";
            string strMtlContent = "";

            int iObjectIndex;
            string strObjectName;
            string strObjectNameLower;
            string strComboName;
            string strComboNameLower;

            DataTable dt;
            DataTable dtOutSide;
            DataRow row;

            List<string> lines = new List<string>();
            string line;
            bool bGlass = false;
            #endregion

            // The material file sits next to the OBJ with the same base name, e.g. C:\out\door.obj
            // gives C:\out\door.mtl.
            strMtlFile = Path.Combine(Path.GetDirectoryName(strObjFile), Path.GetFileNameWithoutExtension(strObjFile) + ".mtl");

            #region 保存模型本身
            // The viewport is written out first and read back, because the rename below works on
            // the text the writer produced.
            new WriteOBJ(viewportLayout1, strObjFile, false).DoWork();
            strObjContent = File.ReadAllText(strObjFile);

            strMtlContent = "";
            // The material text is only loaded, and later rewritten, when the writer actually
            // created that file.
            if (File.Exists(strMtlFile))
                strMtlContent = File.ReadAllText(strMtlFile);
            #endregion

            #region 尺寸信息(对象名和模型对应关系)
            dt = new DataTable("Size");
            dt.Columns.Add(new DataColumn("Name", typeof(string)));
            dt.Columns.Add(new DataColumn("Width", typeof(double)));
            dt.Columns.Add(new DataColumn("Height", typeof(double)));
            dt.Columns.Add(new DataColumn("Thickness", typeof(double)));

            // Walks keys from the highest down so longer numbers are renamed first: Object_12 is
            // replaced before Object_1, which would otherwise match its prefix. Every key from 0
            // to Count-1 must exist, which AddItem's numbering guarantees.
            iObjectIndex = DictModelItem.Count - 1;
            while (iObjectIndex >= 0)
            {
                // The new group name is the item name plus the key, e.g. an item named Wall at key
                // 7 becomes Wall_7; the lower-case form is replaced too, in both files.
                strComboName = DictModelItem[iObjectIndex].Name + "_" + iObjectIndex;
                strComboNameLower = strComboName.ToLower();
                strObjectName = "Object_" + iObjectIndex;
                strObjectNameLower = strObjectName.ToLower();

                //对象名替换为部件名
                strObjContent = strObjContent.Replace(strObjectName, strComboName).Replace(strObjectNameLower, strComboNameLower);
                strMtlContent = strMtlContent.Replace(strObjectName, strComboName).Replace(strObjectNameLower, strComboNameLower);

                // One Size row per key, so an item with three entities contributes three rows
                // carrying the same width, height and thickness.
                row = dt.NewRow();

                row["Name"] = strComboName;
                row["Width"] = DictModelItem[iObjectIndex].Width;
                row["Height"] = DictModelItem[iObjectIndex].Height;
                row["Thickness"] = DictModelItem[iObjectIndex].Thickness;

                dt.Rows.Add(row);

                iObjectIndex--;
            }
            dt.AcceptChanges();
            #endregion

            #region 保存obj和mtl文件
            // Writes the renamed text back over both files before the glass pass reads the OBJ
            // again.
            File.WriteAllText(strObjFile, strObjContent);
            if (File.Exists(strMtlFile))
                File.WriteAllText(strMtlFile, strMtlContent);
            #endregion

            #region 读取obj
            // Reads the file line by line into memory so single lines can be replaced in place.
            using (StreamReader sr = new StreamReader(strObjFile))
            {
                while (true)
                {
                    line = sr.ReadLine();
                    if (line == null) break;
                    lines.Add(line);
                }
            }
            #endregion

            #region 玻璃的纹理坐标取整
            for (int iIndex = 0; iIndex < lines.Count; iIndex++)
            {
                line = lines[iIndex];

                // Each g line opens a new group; the flag stays true until the next group line, so
                // only vt lines inside groups whose name starts with Glass_ are changed.
                if (line.StartsWith("g "))
                {
                    bGlass = line.StartsWith("g Glass_");
                }

                if (bGlass && line.StartsWith("vt "))
                {
                    try
                    {
                        // Splits the coordinates after the vt prefix on single spaces; tokens that
                        // do not parse as numbers, including empty ones from repeated spaces, are
                        // dropped.
                        string[] point = line.Substring(3).Split(Char.Parse(" "));

                        string str = "vt";
                        decimal value;
                        for (int i = 0; i < point.Length; i++)
                        {
                            //判断是否可以转换数字
                            if (decimal.TryParse(point[i], out value))
                            {
                                // Formats each number with no decimals, so vt 0.73 1.2 becomes vt
                                // 1 1; a line that throws is left as it was.
                                str += value.ToString(" 0");
                            }
                        }
                        lines[iIndex] = str;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Reassembles the file with one line terminator per line and overwrites the OBJ a
            // third time.
            StringBuilder stringBuilder = new StringBuilder();
            foreach (string strInfo in lines)
            {
                stringBuilder.AppendLine(strInfo);
            }

            File.WriteAllText(strObjFile, stringBuilder.ToString());
            #endregion

            #region 保存到json
            // Joins the Size table's JSON, a comma, the outline table's name as a quoted key and
            // the outline table's JSON; how these nest depends on DataTableToJson's output.
            strJson = DoorHelper.DataTableToJson(dt);
            dtOutSide = GetData1();
            strJson = strJson + string.Format(",\"{0}\":", dtOutSide.TableName) + DoorHelper.DataTableToJson(dtOutSide);
            #endregion
        }

        #region 保存轮廓信息

        /// <summary>
        /// Builds the OutSideLine table: one row per frame edge, tagged with the frame's
        /// FrameComboName. Every key of dxfHelpers must be a DoorFrame, since the foreach casts
        /// each key.
        /// </summary>
        private DataTable GetData1()
        {
            //分段信息
            #region outside
            DataTable dt = new DataTable("OutSideLine");
            dt.Columns.Add(new DataColumn("ComboName", typeof(string)));
            dt.Columns.Add(new DataColumn("LineType", typeof(string)));

            dt.Columns.Add(new DataColumn("StartPointX", typeof(double)));
            dt.Columns.Add(new DataColumn("StartPointY", typeof(double)));

            dt.Columns.Add(new DataColumn("MiddlePointX", typeof(double)));
            dt.Columns.Add(new DataColumn("MiddlePointY", typeof(double)));

            dt.Columns.Add(new DataColumn("EndPointX", typeof(double)));
            dt.Columns.Add(new DataColumn("EndPointY", typeof(double)));

            foreach (DoorFrame frame in dxfHelpers.Keys)
            {
                if (frame != null)
                {
                    string strComboName = frame.FrameComboName;
                    List<DoorSide> listSides = frame.GetSegmentDoorSide();

                    // With no segment list the frame is written as a four-edge rectangle with
                    // middle point 0,0: Left 0, Top 0, Right 1000, Bottom 2000 gives
                    // (0,0)-(1000,0), (1000,0)-(1000,2000), (1000,2000)-(0,2000), (0,2000)-(0,0).
                    if (listSides == null)
                    {
                        float left = frame.Left;
                        float top = frame.Top;
                        float right = frame.Right;
                        float bottom = frame.Bottom;

                        string strType = "Line";
                        dt.Rows.Add(strComboName, strType, left, top, 0, 0, right, top);
                        dt.Rows.Add(strComboName, strType, right, top, 0, 0, right, bottom);
                        dt.Rows.Add(strComboName, strType, right, bottom, 0, 0, left, bottom);
                        dt.Rows.Add(strComboName, strType, left, bottom, 0, 0, left, top);

                        continue;
                    }


                    DataRow row;
                    string type = "";
                    // Segmented frames get one row per side in the order GetSegmentDoorSide
                    // returns them.
                    foreach (DoorSide side in listSides)
                    {
                        row = dt.NewRow();

                        row["ComboName"] = strComboName;
                        type = "Line";
                        // Only circular sides become Arc rows and fill the middle point; Line rows
                        // here leave the middle columns as DBNull, unlike the rectangle rows
                        // above, which store 0.
                        if (side.AbnormalType == enAbnormalType.Circular)
                        {
                            type = "Arc";
                            row["MiddlePointX"] = side.MiddlePoint.X;
                            row["MiddlePointY"] = side.MiddlePoint.Y;
                        }
                        row["LineType"] = type;
                        row["StartPointX"] = side.StartPoint.X;
                        row["StartPointY"] = side.StartPoint.Y;

                        row["EndPointX"] = side.EndPoint.X;
                        row["EndPointY"] = side.EndPoint.Y;

                        dt.Rows.Add(row);
                    }
                }
            }

            dt.AcceptChanges();
            #endregion
            return dt;
        }
        #endregion

        #region 导入模型
        /// <summary>
        /// 加载模型
        /// </summary>
        /// <param name="strObjFile"></param>
        public void LoadObj(string strObjFile)
        {
            // The material file is looked up next to the OBJ with the same base name, mirroring
            // SaveObj.
            string strMtlFile = Path.Combine(Path.GetDirectoryName(strObjFile), Path.GetFileNameWithoutExtension(strObjFile) + ".mtl");

            ReadOBJ objLoader = new ReadOBJ(strObjFile, strMtlFile, Mesh.edgeStyleType.None);

            objLoader.DoWork(viewportLayout1);

            // Materials from the file replace same-named viewport materials and add the others, so
            // repeated imports keep one entry per name.
            foreach (string strKey in objLoader.Materials.Keys)
            {
                if (viewportLayout1.Materials.ContainsKey(strKey))
                {
                    viewportLayout1.Materials[strKey] = objLoader.Materials[strKey];
                }
                else
                {
                    viewportLayout1.Materials.Add(strKey, objLoader.Materials[strKey]);
                }
            }

            // Every imported entity is set to the MyMaterial name whatever the material file said,
            // and is added after the existing entities without clearing the scene.
            Entity[] ents = objLoader.Entities;
            Entity ent;
            for (int iIndex = 0; iIndex < ents.Length; iIndex++)
            {
                ent = ents[iIndex];
                ent.MaterialName = enTDMaterial.MyMaterial.ToString();
                // Imported entities get no keys in DictModelItem, so they take no part in
                // SaveObj's renaming or size table.
                this.viewportLayout1.Entities.Add(ent);
            }

        }
        #endregion
        #endregion

        #region viewportLayout1_MouseMove和viewportLayout1_MouseDown

        /// <summary>
        /// 单击鼠标时执行
        /// </summary>
        private void viewportLayout1_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag starts only on a left press while no zoom, pan or rotate tool is active and
            // not over the viewport toolbar.
            if (e.Button != MouseButtons.Left) return;
            if (viewportLayout1.ActionMode != actionType.None) return;
            if (viewportLayout1.ToolBar.Contains(e.Location)) return;

            //获取鼠标当前位置的模型下标值,不在物体上时为-1
            iSelectModelIndex = viewportLayout1.GetEntityUnderMouseCursor(e.Location, true);
            // The start point is captured only when an entity was hit; with -1 the later MouseMove
            // returns early.
            if (iSelectModelIndex >= 0)
            {
                viewportLayout1.ScreenToPlane(e.Location, pCamera, out moveEndPoint);
            }
        }

        /// <summary>
        /// 鼠标在模型上移动的时候执行
        /// </summary>
        private void viewportLayout1_MouseMove(object sender, MouseEventArgs e)
        {
            //允许移动时才处理
            if (!btnAllowMove.Checked) return;
            // The same guards as MouseDown are repeated on every move so a drag is ignored once a
            // view tool becomes active.
            if (e.Button != MouseButtons.Left) return;
            if (viewportLayout1.ActionMode != actionType.None) return;
            if (viewportLayout1.ToolBar.Contains(e.Location)) return;
            if (iSelectModelIndex == -1) return;

            // The picked entity is looked up by index, so the entity list must not change between
            // press and move.
            Entity ent = viewportLayout1.Entities[iSelectModelIndex];
            List<Entity> list = new List<Entity>();
            // Finds the item that owns the picked entity so its whole part moves together, e.g.
            // every solid of a sash profile rather than one face.
            foreach (var tempModel in dxfHelpers.Values)
            {
                foreach (TDDoorItem item in tempModel.ModelItems)
                {
                    List<TDDoorItem> lisItems = new List<TDDoorItem>();
                    tempModel.FindAllTDDoorItem(ref lisItems, item);
                    foreach (TDDoorItem tditem in lisItems)
                    {
                        if (tditem.ItemEntitys.Contains(ent))
                        {
                            list.AddRange(tditem.ItemEntitys);
                            break;
                        }
                    }
                }
                // The search stops after the first helper in which a match was found.
                if (list.Count > 0)
                {
                    break;
                }
            }

            Point3D ptCur;
            viewportLayout1.ScreenToPlane(e.Location, pCamera, out ptCur);
            Vector3D vMove = Vector3D.Subtract(ptCur, moveEndPoint);
            // An entity owned by no item, such as a lock, a wall piece or an imported mesh, is
            // moved on its own.
            if (list.Count == 0)
            {
                ent.Translate(vMove);
            }
            foreach (Entity ent2 in list)
            {
                ent2.Translate(vMove);
            }
            viewportLayout1.Entities.Regen();
            viewportLayout1.Invalidate();
            // The base point moves to the cursor, so press at (10,0,0) then moving to (15,0,0)
            // shifts by (5,0,0), and the next step starts from 15.
            moveEndPoint = ptCur;
        }

        private void ViewportLayout1_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends any drag; later moves return at the -1 check until the next press picks an
            // entity.
            iSelectModelIndex = -1;
        }
        #endregion

        #region 重新生成模型
        /// <summary>
        /// 清空模型并通知外部重新生成
        /// </summary>
        private void btnRebuild_Click(object sender, EventArgs e)
        {
            try
            {
                // Drops all helpers, then raises RebuildModel with Process as the sender; the
                // viewport's entities stay until Build clears them.
                dxfHelpers.Clear();

                if (RebuildModel != null)
                    RebuildModel(this.Process, e);

                this.viewportLayout1.Invalidate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 创建墙体
        /// <summary>
        /// 创建墙体
        /// </summary>
        /// <param name="width">宽</param>
        /// <param name="depth">深</param>
        /// <param name="height">高</param>
        /// <param name="vMove">移动的位置</param>
        /// <param name="innerWidth">内部宽</param>
        /// <param name="innerHeight">内部高</param>
        public void MakeWall(double width, double depth, double height, Vector3D vMove, double innerWidth, double innerHeight)
        {
            // The wall takes its thickness from the first frame that has a helper; without one the
            // given depth is used and no vertical shift is applied.
            DoorFrame frame = null;
            DxfHelper item = null;
            double moveHeight = 0;

            foreach (DoorFrame tf in dxfHelpers.Keys)
            {
                if (dxfHelpers[tf] != null)
                {
                    frame = tf;
                    item = dxfHelpers[tf];
                    break;
                }
            }

            //墙的厚度与框的型材高度对应
            if (item != null && frame.Segments.Count > 0)
            {
                // The first segment's profile data sets the wall: depth 0 means use the profile
                // height, and moveHeight aligns the wall with the profile, e.g. profile 70 and
                // depth 200 give a shift of -130 along Y.
                DxfInfo info = item.GetDxfInfo(frame.Segments[0].MaterialID);
                if (depth == 0)
                {
                    depth = info.Height;
                }
                moveHeight = info.Height - depth;
            }

            // The existing model is moved by vMove and the opening box below by the same vector,
            // so the hole lines up with the moved model while the outer wall box stays at the
            // origin.
            TranslateAllEntity(vMove);

            Solid solid = (Solid)Solid.CreateBox(width, depth, height);
            Solid inner = (Solid)Solid.CreateBox(innerWidth, depth, innerHeight);

            Transformation tra = new Transformation();
            tra.Translation(vMove);
            inner.TransformBy(tra);

            // Subtracts the opening from the outer box; the result can be several solids.
            Solid[] solids = Solid.Difference(solid, inner);

            List<Entity> temp = new List<Entity>();

            #region 赋值材质
            for (int i = 0; i < solids.Length; i++)
            {
                Solid s = solids[i];
                // Pieces whose maximum corner falls inside the outer box's bounding box are left
                // out.
                if (s.BoxMax.IsInside(solid.BoxMin, solid.BoxMax)) continue;

                // The wall texture is applied only when the MyWall material exists; its cubic
                // mapping sizes come from Process, which must be assigned in that case.
                if (TDMaterialIndex.ExistsMaterial(viewportLayout1, enTDMaterial.MyWall))
                {
                    double hight = Process.gaugeSpacing;
                    double jj = Process.heightSpacing;
                    s.ApplyMaterial(enTDMaterial.MyWall.ToString(), textureMappingType.Cubic, hight, jj);
                }
                temp.Add(s);
            }
            #endregion

            // Moves the kept pieces along Y by the offset found above, when it is not zero.
            if (moveHeight != 0) ModelHelper.TranslateEntities(temp, new Vector3D(0, moveHeight, 0));

            // The wall is registered as an item named Wall, so SaveObj names its groups Wall_N and
            // writes its width, height and thickness; its keys are added after all existing ones,
            // matching entities appended at the end.
            TDDoorItem dItem = new TDDoorItem();
            dItem.ItemEntitys.AddRange(temp);
            dItem.Name = "Wall";
            dItem.Width = width;
            dItem.Height = height;
            dItem.Thickness = depth;
            AddItem(dItem);

            viewportLayout1.Entities.AddRange(dItem.ItemEntitys, 0, Color.White);
        }

        #endregion

        #region SetSecond修改文本，并出现指定的秒显示
        /// <summary>
        /// 修改文本，并出现指定的秒显示
        /// </summary>
        /// <param name="iSecond"></param>
        public void SetSecond(int iSecond)
        {
            // Shows the number followed by the seconds unit in the status bar.
            lblSecond.Text = iSecond + "秒";
        }
        #endregion

        #region TranslateAllEntity
        /// <summary>
        /// 使视口中的所有对象都移动过这个矢量平移
        /// </summary>
        /// <param name="vMove"></param>
        public void TranslateAllEntity(Vector3D vMove)
        {
            // Moves every entity in the viewport, lock, wall and imported ones included, then
            // regenerates without repainting; callers such as MakeWall add more entities before
            // the next paint.
            foreach (Entity item in viewportLayout1.Entities)
            {
                item.Translate(vMove);

            }
            viewportLayout1.Entities.Regen();
        }
        #endregion

        /// <summary>
        /// 截图：另存为图像文件，取消保存时复制到剪切板
        /// </summary>
        private void btnScreenShot_Click(object sender, EventArgs e)
        {
            try
            {
                // Works through a fixed file in a temp folder under the program's folder, deleting
                // any leftover copy first so the new render is what gets read.
                string strCurrentDir = Path.Combine(Application.StartupPath, "temp");
                string strFileName = null;

                if (!Directory.Exists(strCurrentDir))
                    Directory.CreateDirectory(strCurrentDir);

                strFileName = Path.Combine(strCurrentDir, "dxfImage.jpg");
                if (File.Exists(strFileName))
                    File.Delete(strFileName);

                // The image bytes are read into memory and decoded before the temp file is
                // deleted, so the same picture can go either to a file or to the clipboard.
                viewportLayout1.WriteToFileRaster(2, strFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] bytes = File.ReadAllBytes(strFileName);

                Image image = Image.FromStream(new MemoryStream(bytes));

                if (File.Exists(strFileName))
                    File.Delete(strFileName);

                SaveFileDialog saveFiledlg = new SaveFileDialog();
                saveFiledlg.Filter = "Jpeg图像文件(*.jpg)|*.jpg";
                // OK writes the original JPEG bytes to the chosen file; Cancel places the decoded
                // image on the clipboard; any other result does nothing.
                DialogResult result = saveFiledlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    File.WriteAllBytes(saveFiledlg.FileName, bytes);

                    MessageBox.Show("保存成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (result == DialogResult.Cancel)
                {
                    Clipboard.SetImage(image);

                    MessageBox.Show("图像已保存至剪切板", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 图像打印
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                string strFileName = null, strCurrentDir;

                // Renders the view to the same temp JPEG path used by the screenshot button.
                strCurrentDir = Path.Combine(Application.StartupPath, "temp");

                if (!Directory.Exists(strCurrentDir))
                {
                    Directory.CreateDirectory(strCurrentDir);
                }
                strFileName = Path.Combine(strCurrentDir, "dxfImage.jpg");
                if (File.Exists(strFileName))
                {
                    File.Delete(strFileName);
                }

                viewportLayout1.WriteToFileRaster(2, strFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] bytes = File.ReadAllBytes(strFileName);
                File.WriteAllBytes(strFileName, bytes);
                viewportLayout1.WriteToFileRaster(2, strFileName, System.Drawing.Imaging.ImageFormat.Jpeg);

                // Asks the shell to run the print verb registered for JPEG files on the temp
                // image, with its window hidden.
                ShellExecute(IntPtr.Zero, "print", strFileName, null, null, (int)ShowWindowCommands.SW_HIDE);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region 辅助功能
        /// <summary>
        /// 　动画的开关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartAnimationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item has no CheckOnClick, so its check is toggled here and the timer follows it.
            btnStartAnimationToolStripMenuItem.Checked = !btnStartAnimationToolStripMenuItem.Checked;
            if (btnStartAnimationToolStripMenuItem.Checked)
            {
                this.timer.Start();
            }
            else
            {
                this.timer.Stop();
            }
        }
        #endregion

        #region 移动到对应的部件
        /// <summary>
        /// 对于推拉扇的部件移动
        /// </summary>
        private void MoveFanItems(TDDoorFan fan, ZalveZa.TD.DxfCommon.DxfHelper dh)
        {
            // Slides a sliding fan 5 model units per call along its bottom profile, taking the
            // fan's child parts, locks and fillers along.
            int offSetLength = 5;
            DoorFan door = fan.FromItem as DoorFan;

            // The bottom profile's base line gives the sliding direction; start to end is the
            // default.
            Line line = fan.BottomItem.BaseLine;
            Point3D startPoint = line.StartPoint;
            Point3D endPoint = line.EndPoint;
            Vector3D vector = new Vector3D(startPoint, endPoint);

            bool IsMoveForword = true;
            FanMoveInfo info = null;

            #region 读取移动信息
            // A stored entry supplies the current direction; without one the fan moves forward and
            // nothing is recorded.
            if (mDictMoveInfo.ContainsKey(door))
            {
                info = mDictMoveInfo[door];
                IsMoveForword = info.IsMoveForword;
            }

            List<TDDoorFiller> lisFiller = GetTDDoorFiller(dh, fan);
            #endregion

            #region 根据推拉方向确定移动方向
            // Right arrows move forward from start to end; Left and Both move forward from end to
            // start; backward reverses either; any other arrow keeps start to end.
            if (door is DoorFanSliding)
            {
                DoorFanSliding slidingFan = door as DoorFanSliding;
                if (slidingFan.SlidingArrowDirect == enSlidingArrowDirect.Right)
                {
                    if (IsMoveForword)
                        vector = new Vector3D(startPoint, endPoint);
                    else
                        vector = new Vector3D(endPoint, startPoint);
                }
                else if (slidingFan.SlidingArrowDirect == enSlidingArrowDirect.Left || slidingFan.SlidingArrowDirect == enSlidingArrowDirect.Both)
                {
                    if (IsMoveForword)
                        vector = new Vector3D(endPoint, startPoint);
                    else
                        vector = new Vector3D(startPoint, endPoint);
                }
            }
            // Only the direction is kept: a base line from (0,0,0) to (800,0,0) with a Right arrow
            // moving forward yields (5,0,0) each call.
            vector.Length = offSetLength;
            #endregion

            #region 保存移动Info信息
            // This method only counts the travel; it does not flip IsMoveForword or clamp
            // MovedValue.
            if (info != null)
            {
                if (IsMoveForword)
                {
                    info.MovedValue = info.MovedValue + offSetLength;
                }
                else
                {
                    info.MovedValue = info.MovedValue - offSetLength;
                }
            }
            #endregion

            #region 移动扇的部件
            // Children, locks and fillers all receive the same vector so the fan stays in one
            // piece.
            for (int i = 0, ilen = fan.ChildItems.Count; i < ilen; i++)
            {
                TDDoorItem dItem = fan.ChildItems[i];
                for (int j = 0, jlen = dItem.ItemEntitys.Count; j < jlen; j++)
                {
                    dItem.ItemEntitys[j].Translate(vector);
                }
            }
            #endregion

            #region 移动锁
            foreach (Entity ent in fan.LstLockModel)
            {
                ent.Translate(vector);
            }
            #endregion

            #region 移动填充
            foreach (TDDoorFiller tdfill in lisFiller)
            {
                foreach (Entity ent in tdfill.ItemEntitys)
                {
                    ent.Translate(vector);
                }
            }
            #endregion
        }

        /// <summary>
        /// 对于平开扇的部件旋转
        /// </summary>
        private void RotationFanItems(TDDoorFan fan, ZalveZa.TD.DxfCommon.DxfHelper dh)
        {
            // Turns a casement fan by 1 degree per call about its hinge side, taking child parts,
            // locks and fillers along.
            int offSetAngle = 1;
            DoorFan door = fan.FromItem as DoorFan;

            bool IsRotateForword = true;
            FanRotateInfo info = null;//保存旋转记录
            Vector3D axis = null;
            Point3D center = null;

            #region 读取旋转信息
            // A stored entry supplies the direction and the open type; the switch below reads
            // info, so a casement fan needs an entry in mDictRotateInfo.
            if (mDictRotateInfo.ContainsKey(door))
            {
                info = mDictRotateInfo[door];
                IsRotateForword = info.IsRotateForword;
            }
            #endregion

            #region 取得相应的填充
            List<TDDoorFiller> lisFiller = GetTDDoorFiller(dh, fan);
            #endregion

            #region 根据开启方式确定旋转轴
            if (door is DoorFanCasement)//对于开的扇
            {
                DoorFanCasement casementFan = door as DoorFanCasement;
                // Only Outward and Inward open directions lead to a hinge; any other direction
                // leaves bFound false and nothing turns.
                bool bOutward = casementFan.FanCasementOpenDirect == enCasementOpenDirect.Outward;
                bool bInward = casementFan.FanCasementOpenDirect == enCasementOpenDirect.Inward;

                TDDoorItem sideItem = null;
                bool bStartToEnd = false;//正向旋转时旋转轴是否由起点指向终点
                bool bFound = false;
                // Picks the hinge side and the axis direction that counts as forward: RightOpen
                // uses the right side and start-to-end when outward, LeftOpen the left side when
                // inward, TopHung the top side when inward, BottomHung the bottom side when
                // outward.
                switch (info.CurrentOpenType)
                {
                    case enCasementOpenType.RightOpen:
                        if (bOutward || bInward)
                        {
                            sideItem = fan.RightItem;
                            bStartToEnd = bOutward;
                            bFound = true;
                        }
                        break;
                    case enCasementOpenType.LeftOpen:
                        if (bOutward || bInward)
                        {
                            sideItem = fan.LeftItem;
                            bStartToEnd = bInward;
                            bFound = true;
                        }
                        break;
                    case enCasementOpenType.TopHung:
                        if (bOutward || bInward)
                        {
                            sideItem = fan.TopItem;
                            bStartToEnd = bInward;
                            bFound = true;
                        }
                        break;
                    case enCasementOpenType.BottomHung:
                        if (bOutward || bInward)
                        {
                            sideItem = fan.BottomItem;
                            bStartToEnd = bOutward;
                            bFound = true;
                        }
                        break;
                }

                if (bFound)
                {
                    Line line = sideItem.BaseLine;
                    // Reversing the axis reverses the turn: RightOpen outward moving forward uses
                    // start to end, while RightOpen inward moving forward uses end to start.
                    if (IsRotateForword == bStartToEnd)
                        axis = new Vector3D(line.StartPoint, line.EndPoint);
                    else
                        axis = new Vector3D(line.EndPoint, line.StartPoint);
                    // The pivot is the hinge line's end point, which lies on the axis.
                    center = line.EndPoint;
                }
            }
            #endregion

            // Non-casement fans and unmatched cases stop here, so no angle is recorded for them.
            if (axis == null) return;

            #region 旋转扇的部件
            for (int i = 0, ilen = fan.ChildItems.Count; i < ilen; i++)
            {
                TDDoorItem dItem = fan.ChildItems[i];
                for (int j = 0, jlen = dItem.ItemEntitys.Count; j < jlen; j++)
                {
                    // 1 degree becomes about 0.01745 radians; every part turns by the same angle
                    // about the same axis and pivot.
                    dItem.ItemEntitys[j].Rotate(offSetAngle * Math.PI / 180, axis, center);
                }
            }
            #endregion

            #region 旋转锁
            foreach (Entity ent in fan.LstLockModel)
            {
                ent.Rotate(offSetAngle * Math.PI / 180, axis, center);
            }
            #endregion

            #region 旋转填充
            foreach (TDDoorFiller tdfill in lisFiller)
            {
                foreach (Entity ent in tdfill.ItemEntitys)
                {
                    ent.Rotate(offSetAngle * Math.PI / 180, axis, center);
                }
            }
            #endregion

            #region  保存旋转信息
            // Records the step as plus or minus 1 degree depending on direction, with no limit
            // checked here.
            if (info != null)
            {
                if (IsRotateForword)
                {
                    info.RotatedAngle = info.RotatedAngle + offSetAngle;
                }
                else
                {
                    info.RotatedAngle = info.RotatedAngle - offSetAngle;
                }
            }
            #endregion
        }

        /// <summary>
        /// Collects the rendered fillers belonging to a fan: gathers the fan's DoorFiller children,
        /// then matches them against fillers found among the direct children of the helper's
        /// frame-level items.
        /// </summary>
        private List<TDDoorFiller> GetTDDoorFiller(ZalveZa.TD.DxfCommon.DxfHelper dxfHelper, TDDoorFan fan)
        {
            List<TDDoorFiller> list = new List<TDDoorFiller>();

            #region 取得相应的填充
            DoorFan door = fan.FromItem as DoorFan;
            List<DoorItem> lis = new List<DoorItem>();
            // The source-side list comes from the fan's own tree, so only fillers placed in this
            // fan are matched.
            door.CollectAllChildItems(ref lis);
            List<DoorFiller> listUs = new List<DoorFiller>();
            foreach (DoorItem dItem in lis)
            {
                if (dItem is DoorFiller)
                {
                    listUs.Add(dItem as DoorFiller);
                }
            }

            foreach (TDDoorItem item in dxfHelper.ModelItems)
            {
                if (item.FromItem is DoorFrame)
                {
                    foreach (TDDoorItem tditem in item.ChildItems)
                    {
                        if (tditem is TDDoorFiller)
                        {
                            DoorFiller df = (DoorFiller)tditem.FromItem;
                            // Matching uses List.Contains on the source objects, so a filler is
                            // found only if the rendered item points at the very same DoorFiller
                            // instance.
                            if (listUs.Contains(df))
                            {
                                list.Add(tditem as TDDoorFiller);
                            }
                        }
                    }
                }
            }
            #endregion
            return list;
        }

        /// <summary>
        /// 改变刻度的显示
        /// </summary>
        /// <param name="e"></param>
        public void ShowGauge(EventArgs e)
        {
            // Toggles the check before rebuilding so the RebuildModel handler can read the new
            // state through the public menu item.
            btnShowGaugeToolStripMenuItem.Checked = !btnShowGaugeToolStripMenuItem.Checked;

            try
            {
                // Same steps as the rebuild button: drop the helpers and hand Process to the
                // RebuildModel handler.
                dxfHelpers.Clear();

                if (RebuildModel != null)
                    RebuildModel(this.Process, e);

                this.viewportLayout1.Invalidate();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 显示刻度
        /// </summary>
        private void btnShowGaugeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowGauge(e);
        }


        #endregion

        /// <summary>
        /// 动画计时器：推拉扇移动，平开扇旋转
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                TDDoorFan fan = null;
                DoorFan door = null;
                // Only frame keys are animated; other keys are skipped.
                foreach (KeyValuePair<DoorItem, DxfHelper> Kvp in this.dxfHelpers)
                {
                    DxfHelper dxfitem = Kvp.Value;
                    DoorItem Item = Kvp.Key;
                    if (Item is DoorFrame)
                    {
                        foreach (TDDoorItem item in dxfitem.ModelItems)
                        {
                            List<TDDoorItem> lisItems = new List<TDDoorItem>();
                            dxfitem.FindAllTDDoorItem(ref lisItems, item);
                            foreach (TDDoorItem tditem in lisItems)
                            {
                                // A fan is stepped once for each item under it that has a base
                                // line and whose parent is the fan, so a fan with four such sides
                                // moves 20 units or turns 4 degrees per tick.
                                if (tditem.BaseLine == null) continue;
                                if (!(tditem.ParentItem is TDDoorFan)) continue;

                                fan = tditem.ParentItem as TDDoorFan;
                                door = fan.FromItem as DoorFan;
                                if (door is DoorFanSliding)
                                {
                                    MoveFanItems(fan, dxfitem);
                                }
                                else if (door is DoorFanCasement)
                                {
                                    RotationFanItems(fan, dxfitem);
                                }
                            }
                        }
                    }
                }
                // All fans are stepped first, then the display is regenerated and repainted once
                // per tick.
                this.viewportLayout1.Entities.Regen();
                this.viewportLayout1.Invalidate();
            }
            catch (Exception ex)
            {
                // Errors are shown as a stack trace and the timer is not stopped.
                MessageBox.Show(ex.StackTrace);
            }

        }

        /// <summary>
        /// Disposes the designer container, which owns the timer, before the base form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计
        /// <summary>
        /// Builds one perspective viewport with a top toolbar, the menu, the status label and the
        /// timer; every menu item starts with empty text, and the save, load and three extra items
        /// start hidden until the host shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            devDept.Graphics.BackgroundSettings backgroundSettings1 = new devDept.Graphics.BackgroundSettings(devDept.Graphics.backgroundStyleType.LinearGradient, Color.WhiteSmoke, Color.White, Color.FromArgb(102, 163, 210), 0.75D, null);
            devDept.Eyeshot.Camera camera1 = new devDept.Eyeshot.Camera(new Point3D(0D, 0D, 50D), 600D, new Quaternion(0.08682408883346517D, 0.15038373318043533D, 0.492403876506104D, 0.8528685319524434D), devDept.Graphics.projectionType.Perspective, 50D, 2.131330862324472D, false);
            devDept.Eyeshot.ZoomWindowToolBarButton zoomWindowToolBarButton1 = new devDept.Eyeshot.ZoomWindowToolBarButton("Zoom Window", devDept.Eyeshot.toolBarButtonStyleType.ToggleButton, true, true);
            devDept.Eyeshot.ZoomToolBarButton zoomToolBarButton1 = new devDept.Eyeshot.ZoomToolBarButton("Zoom", devDept.Eyeshot.toolBarButtonStyleType.ToggleButton, true, true);
            devDept.Eyeshot.PanToolBarButton panToolBarButton1 = new devDept.Eyeshot.PanToolBarButton("Pan", devDept.Eyeshot.toolBarButtonStyleType.ToggleButton, true, true);
            devDept.Eyeshot.RotateToolBarButton rotateToolBarButton1 = new devDept.Eyeshot.RotateToolBarButton("Rotate", devDept.Eyeshot.toolBarButtonStyleType.ToggleButton, true, true);
            devDept.Eyeshot.ZoomFitToolBarButton zoomFitToolBarButton1 = new devDept.Eyeshot.ZoomFitToolBarButton("Zoom Fit", devDept.Eyeshot.toolBarButtonStyleType.PushButton, true, true);
            devDept.Eyeshot.ToolBar toolBar1 = new devDept.Eyeshot.ToolBar(devDept.Eyeshot.toolBarPositionType.HorizontalTopCenter, true, new devDept.Eyeshot.ToolBarButton[] {
                zoomWindowToolBarButton1,
                zoomToolBarButton1,
                panToolBarButton1,
                rotateToolBarButton1,
                zoomFitToolBarButton1});
            devDept.Eyeshot.Legend legend1 = new devDept.Eyeshot.Legend(0D, 100D, "Title", "Subtitle", new Point(24, 24), new Size(10, 30), true, false, false, "{0:0.##}", Color.Transparent, Color.Black, Color.Black, new Font("Tahoma", 10F, FontStyle.Bold), new Font("Tahoma", 8.25F), new Color[] {
                Color.FromArgb(0, 0, 255),
                Color.FromArgb(0, 63, 255),
                Color.FromArgb(0, 127, 255),
                Color.FromArgb(0, 191, 255),
                Color.FromArgb(0, 255, 255),
                Color.FromArgb(0, 255, 191),
                Color.FromArgb(0, 255, 127),
                Color.FromArgb(0, 255, 63),
                Color.FromArgb(0, 255, 0),
                Color.FromArgb(63, 255, 0),
                Color.FromArgb(127, 255, 0),
                Color.FromArgb(191, 255, 0),
                Color.FromArgb(255, 255, 0),
                Color.FromArgb(255, 191, 0),
                Color.FromArgb(255, 127, 0),
                Color.FromArgb(255, 63, 0),
                Color.FromArgb(255, 0, 0)});
            devDept.Eyeshot.Grid grid1 = new devDept.Eyeshot.Grid(new Point2D(-50D, -50D), new Point2D(100D, 100D), 10D, new Plane(new Point3D(0D, 0D, 0D), new Vector3D(0D, 0D, 1D)), Color.FromArgb(100, 128, 128, 128), Color.FromArgb(100, 0, 0, 0), Color.FromArgb(100, 0, 0, 0), false, true, false, false, 10, 100, 10, Color.FromArgb(127, 90, 90, 90), Color.Transparent);
            devDept.Eyeshot.OriginSymbol originSymbol1 = new devDept.Eyeshot.OriginSymbol(10, devDept.Eyeshot.originSymbolStyleType.Ball, new Font("Tahoma", 8.25F), Color.Black, Color.Red, Color.Green, Color.Blue, "Origin", "X", "Y", "Z", true);
            devDept.Eyeshot.RotateSettings rotateSettings1 = new devDept.Eyeshot.RotateSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.None), 10D, true, 1D, devDept.Eyeshot.rotationType.Trackball, devDept.Eyeshot.rotationCenterType.CursorLocation, new Point3D(0D, 0D, 0D));
            devDept.Eyeshot.ZoomSettings zoomSettings1 = new devDept.Eyeshot.ZoomSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.Shift), 25, true, devDept.Eyeshot.zoomStyleType.AtCursorLocation, false, 1D, Color.DeepSkyBlue, devDept.Eyeshot.Camera.perspectiveFitType.Accurate, false, 10);
            devDept.Eyeshot.PanSettings panSettings1 = new devDept.Eyeshot.PanSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.Ctrl), 25, true);
            devDept.Eyeshot.NavigationSettings navigationSettings1 = new devDept.Eyeshot.NavigationSettings(devDept.Eyeshot.Camera.navigationType.Examine, new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Left, devDept.Eyeshot.modifierKeys.None), new Point3D(-1000D, -1000D, -1000D), new Point3D(1000D, 1000D, 1000D), 8D, 50D, 50D);
            devDept.Eyeshot.CoordinateSystemIcon coordinateSystemIcon1 = new devDept.Eyeshot.CoordinateSystemIcon(new Font("Tahoma", 8.25F), Color.Black, Color.FromArgb(80, 80, 80), Color.FromArgb(80, 80, 80), Color.OrangeRed, "Origin", "X", "Y", "Z", true, devDept.Eyeshot.coordinateSystemPositionType.BottomLeft, 37);
            devDept.Eyeshot.ViewCubeIcon viewCubeIcon1 = new devDept.Eyeshot.ViewCubeIcon(devDept.Eyeshot.coordinateSystemPositionType.TopRight, true, Color.FromArgb(255, 69, 0), true, "FRONT", "BACK", "LEFT", "RIGHT", "TOP", "BOTTOM", Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), 'S', 'N', 'W', 'E', true, null, Color.White, Color.Black, 120, true, true, null, null, null, null, null, null);
            devDept.Eyeshot.Viewport.SavedViewsManager savedViewsManager1 = new devDept.Eyeshot.Viewport.SavedViewsManager(8);
            devDept.Eyeshot.Viewport viewport1 = new devDept.Eyeshot.Viewport(new Point(0, 0), new Size(590, 435), backgroundSettings1, camera1, toolBar1, new devDept.Eyeshot.Legend[] {
                legend1}, devDept.Eyeshot.displayType.Rendered, true, false, false, false, new devDept.Eyeshot.Grid[] {
                grid1}, originSymbol1, false, rotateSettings1, zoomSettings1, panSettings1, navigationSettings1, coordinateSystemIcon1, viewCubeIcon1, savedViewsManager1, devDept.Eyeshot.viewType.Trimetric);
            this.viewportLayout1 = new ViewportLayout();
            this.menuStrip1 = new MenuStrip();
            this.btnSave = new ToolStripMenuItem();
            this.btnLoad = new ToolStripMenuItem();
            this.btnControl = new ToolStripMenuItem();
            this.btnAllowMove = new ToolStripMenuItem();
            this.btnStartAnimationToolStripMenuItem = new ToolStripMenuItem();
            this.btnShowGaugeToolStripMenuItem = new ToolStripMenuItem();
            this.btnRebuild = new ToolStripMenuItem();
            this.btnMore1 = new ToolStripMenuItem();
            this.huToolStripMenuItem = new ToolStripMenuItem();
            this.btnMore2 = new ToolStripMenuItem();
            this.btnMore3 = new ToolStripMenuItem();
            this.btnScreenShot = new ToolStripMenuItem();
            this.btnPrint = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.lblSecond = new ToolStripStatusLabel();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.viewportLayout1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // viewportLayout1
            // 
            this.viewportLayout1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.viewportLayout1.Cursor = Cursors.Default;
            this.viewportLayout1.Location = new Point(12, 38);
            this.viewportLayout1.MinimumSize = new Size(8, 7);
            this.viewportLayout1.Name = "viewportLayout1";
            this.viewportLayout1.Size = new Size(590, 435);
            this.viewportLayout1.TabIndex = 0;
            viewport1.Legends = new devDept.Eyeshot.Legend[] {
                legend1};
            this.viewportLayout1.Viewports.Add(viewport1);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnSave,
            this.btnLoad,
            this.btnControl,
            this.btnRebuild,
            this.btnMore1,
            this.btnMore2,
            this.btnMore3,
            this.btnScreenShot,
            this.btnPrint});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(614, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(41, 20);
            this.btnSave.Text = "";
            this.btnSave.Visible = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new Size(41, 20);
            this.btnLoad.Text = "";
            this.btnLoad.Visible = false;
            this.btnLoad.Click += new EventHandler(this.btnLoad_Click);
            // 
            // btnControl
            // 
            this.btnControl.CheckOnClick = true;
            this.btnControl.DropDownItems.AddRange(new ToolStripItem[] {
            this.btnAllowMove,
            this.btnStartAnimationToolStripMenuItem,
            this.btnShowGaugeToolStripMenuItem});
            this.btnControl.Name = "btnControl";
            this.btnControl.Size = new Size(41, 20);
            this.btnControl.Text = "";
            // 
            // btnAllowMove
            // 
            this.btnAllowMove.CheckOnClick = true;
            this.btnAllowMove.Name = "btnAllowMove";
            this.btnAllowMove.Size = new Size(118, 22);
            this.btnAllowMove.Text = "";
            // 
            // btnStartAnimationToolStripMenuItem
            // 
            this.btnStartAnimationToolStripMenuItem.Name = "btnStartAnimationToolStripMenuItem";
            this.btnStartAnimationToolStripMenuItem.Size = new Size(118, 22);
            this.btnStartAnimationToolStripMenuItem.Text = "";
            this.btnStartAnimationToolStripMenuItem.Click += new EventHandler(this.btnStartAnimationToolStripMenuItem_Click);
            // 
            // btnShowGaugeToolStripMenuItem
            // 
            this.btnShowGaugeToolStripMenuItem.Name = "btnShowGaugeToolStripMenuItem";
            this.btnShowGaugeToolStripMenuItem.Size = new Size(118, 22);
            this.btnShowGaugeToolStripMenuItem.Text = "";
            this.btnShowGaugeToolStripMenuItem.Click += new EventHandler(this.btnShowGaugeToolStripMenuItem_Click);
            // 
            // btnRebuild
            // 
            this.btnRebuild.Name = "btnRebuild";
            this.btnRebuild.Size = new Size(41, 20);
            this.btnRebuild.Text = "";
            this.btnRebuild.Click += new EventHandler(this.btnRebuild_Click);
            // 
            // btnMore1
            // 
            this.btnMore1.DropDownItems.AddRange(new ToolStripItem[] {
            this.huToolStripMenuItem});
            this.btnMore1.Name = "btnMore1";
            this.btnMore1.Size = new Size(41, 20);
            this.btnMore1.Text = "";
            this.btnMore1.Visible = false;
            // 
            // huToolStripMenuItem
            // 
            this.huToolStripMenuItem.Name = "huToolStripMenuItem";
            this.huToolStripMenuItem.Size = new Size(82, 22);
            this.huToolStripMenuItem.Text = "";
            // 
            // btnMore2
            // 
            this.btnMore2.Name = "btnMore2";
            this.btnMore2.Size = new Size(47, 20);
            this.btnMore2.Text = "";
            this.btnMore2.Visible = false;
            // 
            // btnMore3
            // 
            this.btnMore3.Name = "btnMore3";
            this.btnMore3.Size = new Size(47, 20);
            this.btnMore3.Text = "";
            this.btnMore3.Visible = false;
            // 
            // btnScreenShot
            // 
            this.btnScreenShot.Name = "btnScreenShot";
            this.btnScreenShot.Size = new Size(41, 20);
            this.btnScreenShot.Text = "";
            this.btnScreenShot.Click += new EventHandler(this.btnScreenShot_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(41, 20);
            this.btnPrint.Text = "";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.lblSecond});
            this.statusStrip1.Location = new Point(0, 482);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(614, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblSecond
            // 
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new Size(0, 17);
            // 
            // timer
            // 
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // ModelForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(614, 504);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.viewportLayout1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ModelForm";
            this.ShowIcon = false;
            this.Text = "三维展示";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.viewportLayout1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

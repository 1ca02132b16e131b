/*
 * Builds a 3D door and window model from a DoorPage and shows it in a ModelForm, or exports it as
 * an OBJ file. Each frame, corner and connecter is converted by a builder, tagged with size and
 * type text by RenameDoorModel, and placed with a transform. The builders look up their DxfHelper
 * by frame in FrameDxfHelper. When a form exists, that dictionary is the form's own, so the form
 * and the builders share one set of helpers. The export entry points fill that dictionary with a
 * helper per frame, choosing a profile folder from the frame's leaves, before they call
 * BuildModelItems.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using devDept.Geometry;
using System.Collections.Generic;
using ZalveZa.DoorDesign;
using System;
using System.Drawing;
using System.IO;
using ZalveZa.TD.DxfCommon;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.TSEntityBase;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD
{
    public partial class ModelProcess : IDisposable
    {
        /// <summary>
        /// Page being built, set by every Make and Create entry point before BuildModelItems reads
        /// it.
        /// </summary>
        internal DoorPage currentDoorPage;
        private ModelForm mShowModelForm;

        /// <summary>
        /// Filled in BuildModelItems with the built model of each DoorCorner, keyed by its source
        /// corner; Add throws if the same corner is added twice.
        /// </summary>
        internal Dictionary<DoorCorner, TDDoorCorner> cornerMap;
        public ViewportLayout M_ViewportLayout;
        /// <summary>
        /// Recomputed on every build from the page's DrawViewType, so it is true only for the Front
        /// view.
        /// </summary>
        internal bool isFrontView;
        /// <summary>
        /// Starts at 1 in the constructors and is then set to 0.4 by AttachViewportLayout.
        /// </summary>
        internal double gaugeSpacing;
        internal double heightSpacing;
        internal Dictionary<string, DxfInfo> dxfInfos;
        internal Dictionary<string, DxfSplitJointInfo> splitJointInfos;
        internal Dictionary<string, DxfLapJointInfo> lapJointInfos;
        internal Dictionary<DoorItem, List<DoorItem>> itemChildMap;
        /// <summary>
        /// Defaults of 300 and 2000 are replaced on each build by the first frame's Left and
        /// Bottom, or by the first wall label's if the page has no frame.
        /// </summary>
        internal double leftPosition;
        internal double bottomPosition;
        /// <summary>
        /// Keeps the reference the caller passed in, so the setter can skip repeated assignments;
        /// materialImage holds the private copy that is actually used.
        /// </summary>
        internal Image lastMaterialImage;
        internal Image materialImage;
        internal double defaultDepth;
        internal double defaultWidth;
        /// <summary>
        /// Rounded lowest Z of the frame solids from the last build; it is zero or negative because
        /// the search starts at 0.
        /// </summary>
        private double modelOffsetZ;

        public Image MaterialImage
        {
            // Compares by reference, so passing the same Image object again does nothing, even if
            // its pixels have changed.
            set
            {
                Image image = value;
                if (lastMaterialImage == image)
                    return;

                lastMaterialImage = image;
                // Copies the image into a new Bitmap, so the material does not depend on the
                // caller's Image after this point.
                if (image != null)
                    image = new Bitmap(image);
                materialImage = image;

                // Without a viewport the image is only stored; AttachViewportLayout applies it
                // later.
                if (M_ViewportLayout != null)
                {
                    Material mt;
                    if (materialImage == null)
                        mt = new Material(ModelHelper.DefaultColor);
                    else
                        mt = new Material(System.Drawing.Color.FromArgb(100, 100, 100), Color.White, 1f, 0f, MaterialImage);

                    TDMaterialIndex.SetMaterial(M_ViewportLayout, enTDMaterial.MyMaterial, mt);
                    // Invalidate makes the viewport redraw with the swapped material.
                    M_ViewportLayout.Invalidate();
                }
            }
            get { return materialImage; }
        }

        public ModelForm ShowModelForm
        {
            get { return mShowModelForm; }
        }

        private Dictionary<DoorItem, DxfHelper> pDicFrameDxfHelpper;
        public Dictionary<DoorItem, DxfHelper> FrameDxfHelper
        {
            // Returns the form's dxfHelpers dictionary when a form exists, so Clear and Add in the
            // export methods act on the form's data. Otherwise a local dictionary is created on
            // first use.
            get
            {
                if (mShowModelForm != null)
                    return mShowModelForm.dxfHelpers;

                if (pDicFrameDxfHelpper == null)
                    pDicFrameDxfHelpper = new Dictionary<DoorItem, DxfHelper>();

                return pDicFrameDxfHelpper;
            }
        }

        /// <summary>
        /// Uses an existing viewport and creates no ModelForm. ShowModelForm stays null, so
        /// MakeModel, MakeModelNotShow, MakeWall and the Create methods all need an instance built
        /// with the parameterless constructor.
        /// </summary>
        public ModelProcess(ViewportLayout viewportLayout)
        {
            cornerMap = new Dictionary<DoorCorner, TDDoorCorner>();
            isFrontView = true;
            gaugeSpacing = 1;
            heightSpacing = 1;
            dxfInfos = new Dictionary<string, DxfInfo>();
            splitJointInfos = new Dictionary<string, DxfSplitJointInfo>();
            lapJointInfos = new Dictionary<string, DxfLapJointInfo>();
            itemChildMap = new Dictionary<DoorItem, List<DoorItem>>();
            leftPosition = 300;
            bottomPosition = 2000;
            defaultDepth = 1;
            defaultWidth = 1;

            // InitializeProcess runs before the viewport is attached, so it sees the default field
            // values.
            InitializeProcess(this);

            AttachViewportLayout(viewportLayout);
        }

        // 构造函数
        public ModelProcess()
        {
            cornerMap = new Dictionary<DoorCorner, TDDoorCorner>();
            isFrontView = true;
            gaugeSpacing = 1;
            heightSpacing = 1;
            dxfInfos = new Dictionary<string, DxfInfo>();
            splitJointInfos = new Dictionary<string, DxfSplitJointInfo>();
            lapJointInfos = new Dictionary<string, DxfLapJointInfo>();
            itemChildMap = new Dictionary<DoorItem, List<DoorItem>>();
            leftPosition = 300;
            bottomPosition = 2000;
            defaultDepth = 1;
            defaultWidth = 1;

            InitializeProcess(this);

            if (mShowModelForm == null)
            {
                mShowModelForm = new ModelForm();
            }
            // The form is given a back reference to this process before its viewport is read and
            // attached.
            mShowModelForm.Process = this;

            mShowModelForm.WindowState = FormWindowState.Normal;

            AttachViewportLayout((ViewportLayout)mShowModelForm.GetViewportLayout());
        }

        /// <summary>
        /// Sets up the materials on the new viewport and installs MyMaterial. MyMaterial is a plain
        /// default colour, or a texture if an image was already set. The gauge and height spacing
        /// are then overwritten with 0.4.
        /// </summary>
        private void AttachViewportLayout(ViewportLayout viewportLayout)
        {
            M_ViewportLayout = viewportLayout;
            TDMaterialIndex.InitMaterial(M_ViewportLayout);

            Material mt;
            if (MaterialImage == null)
                mt = new Material(ModelHelper.DefaultColor);
            else
                mt = new Material(System.Drawing.Color.FromArgb(100, 100, 100), Color.White, 1f, 0f, MaterialImage);
            TDMaterialIndex.SetMaterial(M_ViewportLayout, enTDMaterial.MyMaterial, mt);

            gaugeSpacing = 0.4;
            heightSpacing = 0.4;
        }

        /// <summary>
        /// Builds the page, shows the form and registers animation data for every fan. The preview
        /// timer uses only the Seconds component of the elapsed time, so 75 seconds since
        /// LastLoadTime is reported as 15.
        /// </summary>
        public void MakeModel(DoorPage doorPage)
        {
            ModelHelper.LastLoadTime = DateTime.Now;
            currentDoorPage = doorPage;
            BuildModelItems();

            // Show and BeginBuild run only after BuildModelItems has produced all items; the Z
            // offset is applied after BeginBuild.
            this.ShowModelForm.Show();
            this.ShowModelForm.BeginBuild();

            // Lifts the whole model so that the lowest frame point ends up at Z = 0; for example,
            // an offset of -35.46 moves every entity up by 35.46.
            if (modelOffsetZ != 0)
            {
                this.ShowModelForm.TranslateAllEntity(new Vector3D(0, 0, -modelOffsetZ));
            }
            ModelHelper.LastModified = DateTime.Now;

            List<DoorFan> listFans = new List<DoorFan>();
            DoorHelper.CollectAllFan(doorPage.ChildItems, listFans);

            // Both dictionaries are cleared first because Add throws on a fan that is already
            // present from an earlier build.
            this.ShowModelForm.mDictMoveInfo.Clear();
            this.ShowModelForm.mDictRotateInfo.Clear();

            foreach (DoorFan k in listFans)
            {
                if (k is DoorFanSliding)
                {
                    // A sliding fan gets a move distance of one third of its width, so a 900-wide
                    // fan moves 300.
                    FanMoveInfo mv = new FanMoveInfo((k.Width) / 3f);
                    this.ShowModelForm.mDictMoveInfo.Add(k, mv);
                }
                else if (k is DoorFanCasement)
                {
                    // A casement fan gets rotation data of 60 and 30 together with its own open
                    // type; other fan types get no animation entry.
                    FanRotateInfo rv = new FanRotateInfo(60f, 30f, (k as DoorFanCasement).FanCasementOpenType);
                    this.ShowModelForm.mDictRotateInfo.Add(k, rv);
                }
            }

            // Appends to the form's frames list, which is not cleared here.
            DoorHelper.CollectAllFrame(doorPage.ChildItems, this.ShowModelForm.frames);

            this.ShowModelForm.SetSecond(ModelHelper.LastModified.Subtract(ModelHelper.LastLoadTime).Seconds);
        }

        /// <summary>
        /// Works in two passes over the page's top-level items. The first pass builds frames,
        /// corners and connecters; the second builds walls and labels, and measures the lowest
        /// frame Z for modelOffsetZ. The composite-curve cache exists only while the build runs.
        /// Every frame, and every ConnectFrame of a corner or connecter, must already have a helper
        /// in FrameDxfHelper, or the indexer throws KeyNotFoundException.
        /// </summary>
        private void BuildModelItems()
        {
            ModelHelper.CompositeCurveCache = new Dictionary<string, List<CompositeCurve>>();
            ModelHelper.FileCounts = new Dictionary<string, int>();
            ModelHelper.ImportCount = 0;

            isFrontView = currentDoorPage.DrawViewType == enDrawViewType.Front;

            // Only the first frame in child order sets the reference position; clsDxfHelper
            // likewise keeps the first frame's helper for the wall pass.
            bool isFirstFrame = true;
            DxfHelper clsDxfHelper = null;
            itemChildMap.Clear();

            // 遍历doorPage中框对象列表,
            int n = currentDoorPage.ChildItems.Count;

            for (int i = 0; i < n; i++)
            {
                DoorItem curItem = currentDoorPage.ChildItems[i];

                if (curItem is DoorFrame)
                {
                    DoorFrame clsFrame = (DoorFrame)curItem;

                    if (isFirstFrame)
                    {
                        isFirstFrame = false;
                        leftPosition = clsFrame.Left;
                        bottomPosition = clsFrame.Bottom;
                    }

                    DxfHelper frameDxfHelper = FrameDxfHelper[clsFrame];
                    if (clsDxfHelper == null)
                    {
                        clsDxfHelper = frameDxfHelper;
                    }

                    // The builder receives this process and reads its shared fields, such as the
                    // positions and spacings, while it builds.
                    TDDoorItem tdFrame = (TDDoorItem)new App.DoorBuilding.FrameBuilder(this, clsFrame, enTDMaterial.MyMaterial.ToString()).BuildFrameItem();

                    RenameDoorModel(tdFrame);

                    // Gauges are added only when the form's show-gauge menu item is checked; with
                    // no form this step is skipped.
                    if (mShowModelForm != null && mShowModelForm.btnShowGaugeToolStripMenuItem.Checked)
                    {
                        List<DoorGauge> ldoorGaugeInfo = new List<DoorGauge>();

                        ((DoorPage)clsFrame.FindPage()).GaugeHelper.CollectChildGauges(clsFrame, ldoorGaugeInfo);

                        foreach (DoorGauge curGauLabel in ldoorGaugeInfo)
                        {
                            // Each call to CreateGaugeDim also clears the gauge layer and the
                            // viewport labels before it adds its dimension.
                            LinearDim gaugeDim = CreateGaugeDim((string)curGauLabel.GaugeName, curGauLabel.StartValue, curGauLabel.EndValue, clsFrame.Width, curGauLabel.Top);

                            // A null result means the gauge name starts with neither W nor H, so
                            // nothing is attached.
                            if (gaugeDim != null)
                            {
                                tdFrame.ItemEntitys.Add(gaugeDim);
                            }
                        }
                    }

                    // The transform comes from the frame's ConnectItem, while corners and
                    // connecters below use their ConnectFrame.
                    ModelHelper.TransformDoorItems(tdFrame, ModelHelper.GetEntityTransform(this, clsFrame.ConnectItem));
                }
                else if (curItem is DoorCorner)
                {
                    DoorCorner doorCorner = (DoorCorner)curItem;
                    var connectFrame = ((DoorConnecter)doorCorner).ConnectFrame;

                    // A corner uses the helper of the frame it connects to, so that frame must be
                    // in FrameDxfHelper.
                    TDDoorCorner tdDoorCorner = (TDDoorCorner)new DoorCorners.CornerBuilder(this, FrameDxfHelper[connectFrame], doorCorner, enTDMaterial.MyMaterial.ToString()).BuildCorner(0);

                    RenameDoorModel(tdDoorCorner);

                    cornerMap.Add(doorCorner, tdDoorCorner);

                    ModelHelper.TransformDoorItems(tdDoorCorner, ModelHelper.GetEntityTransform(this, connectFrame));
                }
                else if (curItem is DoorConnecter)
                {
                    DoorConnecter doorConnecter = (DoorConnecter)curItem;

                    TDDoorItem tdDoorItem = (TDDoorItem)new DoorItemBuilders.DoorItemBuilder(this, FrameDxfHelper[doorConnecter.ConnectFrame], doorConnecter, enTDMaterial.MyMaterial.ToString()).BuildDoorItem(0);

                    RenameDoorModel(tdDoorItem);

                    ModelHelper.TransformDoorItems(tdDoorItem, ModelHelper.GetEntityTransform(this, doorConnecter.ConnectFrame));
                }
            }

            // Starts at 0, so frame solids that lie wholly above Z = 0 leave the offset at 0.
            double minZ = 0;
            int count = currentDoorPage.ChildItems.Count;

            for (int i = 0; i < count; i++)
            {
                DoorItem curItem = currentDoorPage.ChildItems[i];

                if (curItem is LabelWall || curItem is DoorWall || curItem is LabelBottomWall)
                {
                    DoorLabel labWall = (DoorLabel)curItem;

                    // On a page with no frames, the first wall or label supplies both the
                    // reference position and the helper. A new empty DxfHelper is registered under
                    // it only when the dictionary is still empty.
                    if (clsDxfHelper == null)
                    {
                        leftPosition = labWall.Left;
                        bottomPosition = labWall.Bottom;

                        if (FrameDxfHelper.Count == 0)
                        {
                            FrameDxfHelper.Add(labWall, new DxfHelper());
                        }
                        clsDxfHelper = FrameDxfHelper[labWall];
                    }

                    // Walls and labels are built with the wall material and always use the first
                    // frame's helper, not a helper of their own.
                    TDDoorItem tdWall = (TDDoorItem)new DoorItemExport.DoorLabelConverter(this, clsDxfHelper, labWall, enTDMaterial.MyWall.ToString()).BuildDoorItem(0);

                    RenameDoorModel(tdWall);
                }
                else if (curItem is DoorFrame)
                {
                    // Reads the model items the frame's helper collected during the first pass,
                    // which is why this runs in the second loop.
                    foreach (TDDoorItem modelItem in FrameDxfHelper[curItem].ModelItems)
                    {
                        CollectMinFrameZ(modelItem, ref minZ);
                    }
                }
            }

            // Rounding to two decimals means, for example, that -35.456 becomes -35.46.
            modelOffsetZ = Math.Round(minZ, 2);
            ModelHelper.CompositeCurveCache = null;
        }

        /// <summary>
        /// Creates a red linear dimension, 80 long, from a gauge's start and end values and adds it
        /// to the form's viewport. Names starting with W give a horizontal dimension in XY. For
        /// example, start 0, end 1200, top 0 and width 1500 give a span of 1200, with the text
        /// point at (600, 1700, 0). Names starting with H give a vertical dimension in the ZX plane
        /// turned half a turn about Z.
        /// </summary>
        private LinearDim CreateGaugeDim(string gaugeName, float startValue, float endValue, float itemWidth, float top)
        {
            LinearDim linearDim = null;

            // Clears the gauge label layer and every viewport label on each call, before the new
            // dimension is made.
            TDLayerIndex.RemoveWithLayerIndex(mShowModelForm.viewportLayout1, enTDLayerIndex.HouseGaugeLabel);
            mShowModelForm.viewportLayout1.Labels.Clear();

            if (gaugeName.StartsWith("W"))
            {
                Point3D basePoint = new Point3D(0, -top + itemWidth + 200f, 0);
                linearDim = new LinearDim(Plane.XY, new Point3D(0, -75, 0), new Point3D(endValue - startValue, -75, 0),
                    new Point3D(basePoint.X + (endValue - startValue) / 2f, basePoint.Y, basePoint.Z), 80);
                linearDim.LineWeight = 5f;
                mShowModelForm.viewportLayout1.Entities.Add(linearDim, 0, Color.Red);
            }
            else if (gaugeName.StartsWith("H"))
            {
                Plane plane = Plane.ZX;
                plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                // The H base point is centred at half the gauge's top value on X and raised by
                // half the span on Z.
                Point3D basePoint = new Point3D(-top / 2f, 0, 0);
                linearDim = new LinearDim(plane, new Point3D(0, -20, 0), new Point3D(0, 0, endValue - startValue),
                    new Point3D(basePoint.X, basePoint.Y, basePoint.Z + (endValue - startValue) / 2f), 80);
                linearDim.LineWeight = 5f;
                mShowModelForm.viewportLayout1.Entities.Add(linearDim, 0, Color.Red);
            }

            return linearDim;
        }

        /// <summary>
        /// Recursively lowers minZ to the smallest BoxMin.Z of any child named "Frame". It does not
        /// go below a "Frame" child, so nested children under a frame are not measured.
        /// </summary>
        private void CollectMinFrameZ(TDDoorItem tdDoorItem, ref double minZ)
        {
            foreach (TDDoorItem child in tdDoorItem.ChildItems)
            {
                if ((String)child.Name == "Frame")
                {
                    foreach (Entity entity in child.ItemEntitys)
                    {
                        minZ = Math.Min(minZ, entity.BoxMin.Z);
                    }
                    continue;
                }

                CollectMinFrameZ(child, ref minZ);
            }
        }

        /// <summary>
        /// Builds the model into the form without showing it and without applying the Z offset; it
        /// needs the form from the parameterless constructor.
        /// </summary>
        public void MakeModelNotShow(DoorPage doorPage)
        {
            currentDoorPage = doorPage;
            BuildModelItems();
            mShowModelForm.Build();
        }

        /// <summary>
        /// Returns the shared helper dictionary, which after the build holds the model items each
        /// frame produced.
        /// </summary>
        public Dictionary<DoorItem, DxfHelper> MakeDoorModel(DoorPage doorPage)
        {
            currentDoorPage = doorPage;
            BuildModelItems();
            return FrameDxfHelper;
        }

        /// <summary>
        /// 构造模型对象
        /// </summary>
        /// <param name="width">模型宽度</param>
        /// <param name="depth">墙体厚度</param>
        /// <param name="height">模型高度</param>
        /// <param name="moveX">X轴偏移量</param>
        /// <param name="moveZ">Y轴偏移量</param>
        public void MakeWall(double width, double depth, double height, double moveX, double moveZ, double innerWidth, double innerHeight)
        {
            // The offset vector takes moveX as X and moveZ as Z, with Y left at 0.
            this.ShowModelForm.MakeWall(width, depth, height, new Vector3D(moveX, 0, moveZ), innerWidth, innerHeight);
        }

        public void Dispose()
        {
            try
            {
                // Only the form is disposed; the viewport passed to the other constructor belongs
                // to its caller.
                if (mShowModelForm != null)
                {
                    mShowModelForm.Dispose();
                }
            }
            catch 
            {}
            return;
        }

        /// <summary>
        /// Reads the file and takes the text after the first "TSWINDOW" marker, stopping before a
        /// second one if there is one. For example, "aTSWINDOWbodyTSWINDOWz" gives "body". That
        /// text is unzipped, Base64-decoded and passed on. It returns false without setting strJson
        /// when the file is missing or has no marker.
        /// </summary>
        public bool CreateModelObj(String strFileName, String strObjName, double width, double depth, double height, double moveX, double moveZ, ref String strJson)
        {
            if (!File.Exists(strFileName))
            {
                return false;
            }

            var strXml = File.ReadAllText(strFileName);
            if (!strXml.Contains("TSWINDOW"))
            {
                return false;
            }

            var lenSign = strXml.IndexOf("TSWINDOW") + "TSWINDOW".Length;

            strXml = strXml.Substring(lenSign);
            if (strXml.Contains("TSWINDOW"))
            {
                strXml = strXml.Substring(0, strXml.IndexOf("TSWINDOW"));
            }

            byte[] data = Base64.FromBase64(CommonFuntion.UnZip(strXml));
            return CreateModelObjWithSerialize(data, strObjName, width, depth, height, moveX, moveZ, ref strJson);
        }

        /// <summary>
        /// Loads the page in Back view with actual values and checks the first frame against the
        /// wall. It then registers a helper per frame, builds without showing, adds the wall and
        /// saves an OBJ whose result text is returned in strJson. The door size for the wall check
        /// and the wall opening always comes from the first frame, even on pages with several
        /// frames.
        /// </summary>
        public bool CreateModelObjWithSerialize(byte[] bSerialize, String strObjName, double width, double depth, double height,
            double moveX, double moveZ, ref String strJson)
        {

            DoorPage doorPage = new DoorPage();

            List<DoorFrame> doorPages = new List<DoorFrame>();

            double DoorW = 0;
            double DoorH = 0; 
            try
            {
                using (MemoryStream ms = new MemoryStream(bSerialize))
                {
                    doorPage.Load(ms);
                    doorPage.DrawViewType = enDrawViewType.Back;
                }
            }
            catch
            {
                strJson = "打开窗型失败";
                return false;
            }

            doorPages = new List<DoorFrame>();
            doorPage.IsUseActualValue = true;
            // Uses the page's own CollectAllFrames, unlike the DoorPage overload, which uses
            // DoorHelper.CollectAllFrame.
            doorPage.CollectAllFrames(doorPage, ref doorPages);

            // A page with no frames returns false without setting strJson.
            if (doorPages.Count < 1)
            {
                return false;
            }


            // 计算窗体实际尺寸
            DoorW = doorPages[0].Width;
            DoorH = doorPages[0].Height;

            // 判断是否需要创建墙体
            if (width > 0 && height > 0)
            {
                // 判断窗体大小是否超出墙体
                if (DoorHelper.Round4d(moveX + DoorW) > DoorHelper.Round4d(width))
                {
                    strJson = "窗体超出墙体范围";
                    return false;
                }
                if (DoorHelper.Round4d(moveZ + DoorH) > DoorHelper.Round4d(height))
                {
                    strJson = "窗体超出墙体范围";
                    return false;
                }
            }

            // Clears the shared dictionary so that helpers from an earlier export do not remain.
            FrameDxfHelper.Clear();

            foreach (DoorFrame df in doorPages)
            {
                enDoorStructSeriesType eSeriesType = enDoorStructSeriesType.Normal;
                enCasementOpenDirect curOpenDirect = enCasementOpenDirect.Back;
                bool bCasementHeightSlidingDoor = false;
                int slidingTrackCount = 1;
                String strDxfFolder = ModelHelper.DxfFolderBase;
                List<DoorItem> liItem = new List<DoorItem>();
                df.CollectAllLeaf(df.ChildItems, liItem);
                // The last casement or sliding leaf decides the series, since each branch
                // overwrites it. Sliding leaves keep the largest track count, and any casement
                // with a screen sets the screen flag, which is never cleared.
                foreach (DoorItem item in liItem)
                {
                    // 判断是否高推拉
                    if (item is DoorCasement)
                    {
                        eSeriesType = enDoorStructSeriesType.Normal;
                        curOpenDirect = (item as DoorCasement).CasementOpenDirect;
                        // The open direction is still updated from every later casement after the
                        // flag is set; only the screen check is skipped.
                        if (bCasementHeightSlidingDoor) continue;
                        if ((item as DoorLeafActive).ContainScreen)
                        {
                            bCasementHeightSlidingDoor = true;
                        }
                    }
                    else if (item is DoorSliding)
                    {
                        eSeriesType = enDoorStructSeriesType.TkAndSm;
                        slidingTrackCount = Math.Max(slidingTrackCount, (item as DoorSliding).SlidingTrackCount);
                    }
                }

                // Adds a suffix to the base profile folder. Normal frames get "1-0" or "1-1" with
                // a screen, and "2-0" or "2-1" without one; the 0 forms are used only for the
                // Front open direction. Sliding frames get "2TOS" or "3TOS" for two or three
                // tracks, and any other track count keeps the bare base folder.
                if (eSeriesType == enDoorStructSeriesType.Normal)
                {
                    if (bCasementHeightSlidingDoor)
                    {
                        if (curOpenDirect == enCasementOpenDirect.Front)
                        {
                            strDxfFolder += "1-0";
                        }
                        else
                        {
                            strDxfFolder += "1-1";
                        }                       
                    }
                    else
                    {
                        if (curOpenDirect == enCasementOpenDirect.Front)
                        {
                            strDxfFolder += "2-0";
                        }
                        else
                        {
                            strDxfFolder += "2-1";
                        }

                    }
                }
                else if (eSeriesType == enDoorStructSeriesType.TkAndSm)
                {
                    if (slidingTrackCount == 2)
                    {
                        strDxfFolder += "2TOS";
                    }
                    else if (slidingTrackCount == 3)
                    {
                        strDxfFolder += "3TOS";
                    }
                }

                DxfHelper dxfHelperNow = new DxfHelper(eSeriesType, df, strDxfFolder);

                // The frame parameters and materials are recomputed for each frame before its
                // helper is stored, so they are current when BuildModelItems runs.
                doorPage.ReapplyFrameParms(df);
                doorPage.ComputeMeterial();
                FrameDxfHelper.Add(df, dxfHelperNow);
            }

            // The wall is made after the build, so it is added on top of the door model already in
            // the form.
            MakeModelNotShow(doorPage);

            if (width > 0 && height > 0)
            {
                // 创建墙体
                MakeWall(width, depth, height, moveX, moveZ, DoorW, DoorH);
            }

            // 保存模型
            mShowModelForm.SaveObj(strObjName, out strJson);
            return true;
        }

        /// <summary>
        /// Uses the same unzip and Base64 decoding as the file overload but takes the string
        /// directly. Any failure while decoding or loading returns false.
        /// </summary>
        public bool CreateModelObjZipSerialize(String strZipSerialize, String strObjFile)
        {
            DoorPage doorPage = new DoorPage();

            try
            {
                using (MemoryStream ms = new MemoryStream(Base64.FromBase64(CommonFuntion.UnZip(strZipSerialize))))
                {
                    doorPage.Load(ms);
                    doorPage.DrawViewType = enDrawViewType.Back;
                    doorPage.IsUseActualValue = true;
                }
            }
            catch
            {
                // 解析字符串失败, 认为失败
                return false;
            }

            return CreateModelObj(doorPage, strObjFile);

        }

        /// <summary>
        /// Registers helpers like CreateModelObjWithSerialize but builds no wall and writes
        /// straight to the given OBJ path. It returns false for a null page or a page with no
        /// frames.
        /// </summary>
        public bool CreateModelObj(DoorPage doorPage, String strObjFile)
        {
            List<DoorFrame> doorPages = new List<DoorFrame>();

            if (doorPage != null)
            {
                DoorHelper.CollectAllFrame(doorPage.ChildItems, doorPages);
            }
            else
            {
                return false;
            }

            if (doorPages.Count == 0)
            {
                return false;
            }

            FrameDxfHelper.Clear();

            foreach (DoorFrame df in doorPages)
            {

                enDoorStructSeriesType eSeriesType = enDoorStructSeriesType.Normal;
                enCasementOpenDirect curOpenDirect = enCasementOpenDirect.Back;
                bool bCasementHeightSlidingDoor = false;
                int slidingTrackCount = 1;
                String strDxfFolder = ModelHelper.DxfFolderBase;
                List<DoorItem> liItem = new List<DoorItem>();
                df.CollectAllLeaf(df.ChildItems, liItem);
                foreach (DoorItem item in liItem)
                {
                    // 判断是否高推拉
                    if (item is DoorCasement)
                    {
                        eSeriesType = enDoorStructSeriesType.Normal;
                        curOpenDirect = (item as DoorCasement).CasementOpenDirect;
                        if (bCasementHeightSlidingDoor) continue;
                        if ((item as DoorLeafActive).ContainScreen)
                        {
                            bCasementHeightSlidingDoor = true;
                        }
                    }
                    else if (item is DoorSliding)
                    {
                        eSeriesType = enDoorStructSeriesType.TkAndSm;
                        slidingTrackCount = Math.Max(slidingTrackCount, (item as DoorSliding).SlidingTrackCount);
                    }
                }

                if (eSeriesType == enDoorStructSeriesType.Normal)
                {
                    if (bCasementHeightSlidingDoor)
                    {
                        if (curOpenDirect == enCasementOpenDirect.Front)
                        {
                            strDxfFolder += "1-0";
                        }
                        else
                        {
                            strDxfFolder += "1-1";
                        }
                    }
                    else
                    {
                        if (curOpenDirect == enCasementOpenDirect.Front)
                        {
                            strDxfFolder += "2-0";
                        }
                        else
                        {
                            strDxfFolder += "2-1";
                        }

                    }
                }
                else if (eSeriesType == enDoorStructSeriesType.TkAndSm)
                {
                    if (slidingTrackCount == 2)
                    {
                        strDxfFolder += "2TOS";
                    }
                    else if (slidingTrackCount == 3)
                    {
                        strDxfFolder += "3TOS";
                    }
                }

                DxfHelper dxfHelperNow = new DxfHelper(eSeriesType, df, strDxfFolder);

                doorPage.ReapplyFrameParms(df);
                doorPage.ComputeMeterial();
                FrameDxfHelper.Add(df, dxfHelperNow);
            }

            MakeModelNotShow(doorPage);

            // 保存模型
            mShowModelForm.SaveObj(strObjFile);

            return true;
        }

        /// <summary>
        /// Recursively tags every entity with '&amp;'-joined text. TSSolids get a TSName and a Tag
        /// made of width, height, thickness, fan type, frame type and open direction. Every entity
        /// gets EntityData with the name in front. For example, a 1200 by 50 by 60 segment in frame
        /// "框1" with no fan gives the Tag "1200&amp;50&amp;60&amp;&amp;Frame1&amp;".
        /// </summary>
        public void RenameDoorModel(TDDoorItem tdDoorItem)
        {
            try
            {
                if (tdDoorItem != null)
                {
                    String sName = (String)tdDoorItem.Name;
                    String sWidth = tdDoorItem.Width.ToString();
                    String sHeight = tdDoorItem.Height.ToString();
                    String sThickness = tdDoorItem.Thickness.ToString();
                    String sFanType = "";
                    String strType = "";
                    String sOpenDir = "";
                    // There are three sources for the type text: a frame segment's own frame, a
                    // filler inside a fan through its parent's source item, or any item whose
                    // parent model is a TDDoorFan. In the last two cases the fan's lock direction
                    // and renamed fan name are added.
                    if (tdDoorItem.FromItem is FrameSegment)
                    {
                        DoorFrame df;
                        df = (DoorFrame)tdDoorItem.FromItem.FindFrame();
                        if (!Object.ReferenceEquals(df, null))
                            strType = df.Name.Replace("框", "Frame");

                    }
                    else if (tdDoorItem is TDDoorFiller
                        && tdDoorItem.FromItem.FindFan() != null)
                    {
                        var resultItem = (DoorItem)tdDoorItem.ParentItem.FromItem;

                        if (!Object.ReferenceEquals(resultItem, null))
                        {
                            DoorFrame df;
                            df = (DoorFrame)(resultItem.FindFrame());
                            if (!Object.ReferenceEquals(df, null))
                                strType = df.Name.Replace("框", "Frame");
                            if (resultItem is DoorFan)
                            {
                                if ((resultItem as DoorFan).FanLockDirection == enFanLockDirection.Right)
                                {
                                    sOpenDir = "Right";
                                }
                                else if ((resultItem as DoorFan).FanLockDirection == enFanLockDirection.Left)
                                {
                                    sOpenDir = "Left";
                                }
                                sFanType = resultItem.Name.Replace("推拉扇", "SlidingFan").Replace("平开扇", "CasementFan");
                            }
                        }
                    }
                    else if (tdDoorItem.ParentItem != null && tdDoorItem.ParentItem is TDDoorFan)
                    {
                        var itemParent = (DoorItem)tdDoorItem.ParentItem.FromItem;

                        if (!Object.ReferenceEquals(itemParent, null))
                        {
                            DoorFrame df;
                            df = (DoorFrame)itemParent.FindFrame();
                            if (!Object.ReferenceEquals(df, null))
                            {
                                strType = df.Name.Replace("框", "Frame");
                            }
                            if (itemParent is DoorFan)
                            {
                                DoorFan doorFanParent;

                                doorFanParent = itemParent as DoorFan;

                                if (doorFanParent.FanLockDirection == enFanLockDirection.Right)
                                {
                                    sOpenDir = "Right";
                                }
                                else if (doorFanParent.FanLockDirection == enFanLockDirection.Left)
                                {
                                    sOpenDir = "Left";
                                }

                                sFanType = itemParent.Name.Replace("推拉扇", "SlidingFan").Replace("平开扇", "CasementFan");
                            }
                        }
                    }

                    foreach (Entity sld in tdDoorItem.ItemEntitys)
                    {
                        if (sld is TSSolid)
                        {
                            TSSolid sd = sld as TSSolid;
                            // Names containing PressLine lose "Glass". Because sName is
                            // overwritten, the shortened name also applies to the EntityData line
                            // and to every later entity of this item.
                            if (sName.Contains("PressLine"))
                                sName = sName.Replace("Glass", "");
                            sd.TSName = sName;
                            sd.Tag = sWidth + "&" + sHeight + "&" + sThickness + "&" + sFanType + "&" + strType + "&" + sOpenDir;
                        }
                        sld.EntityData = sName + "&" + sWidth + "&" + sHeight + "&" + sThickness + "&" + sFanType + "&" + strType + "&" + sOpenDir;
                    }

                    // Children are renamed after their parent, each working out its own type text
                    // from its own source item.
                    foreach (TDDoorItem item in tdDoorItem.ChildItems)
                    {
                        RenameDoorModel(item);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

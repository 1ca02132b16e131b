/*
 * Shows a page with a tree of teaching videos on the left and an embedded Windows Media Player on
 * the right. The constructor creates the controls, wires three events and gives the tree a
 * two-image list. When the page loads, one view query returns rows that khn_LoadTree turns into
 * nested nodes, each keeping its DataRowView in Tag. Double-clicking a node whose file exists sets
 * the player URL, starts playback and moves a playing suffix from the node in playingNode to the
 * clicked one, while selecting a node picks its selected icon from the same row. The internal
 * static members at the end mostly cast their object arguments and forward to a single framework
 * or page call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIBase;
using System.IO;
using ZalveZa.Helper;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;

namespace ZalveZa.BD.TeachVideo
{
    /// <summary>
	/// 教学视频
	/// </summary>
    public partial class BDTeachVideo : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Node whose label currently carries the playing suffix; null until the first successful
        /// double-click. Its Tag row is used to restore the plain name when another node starts
        /// playing.
        /// </summary>
        private TreeNode playingNode;
        
        /// <summary>
        /// 列表编号－控件编号
        /// </summary>
        private Dictionary<long, TreeNode> nodeMap = new Dictionary<long, TreeNode>();

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbList;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.GroupBox gbVideo;
        /// <summary>
        /// ActiveX player host; its starting state is read from the resource OcxState in
        /// InitializeComponent, and the double-click handler drives it through URL and Ctlcontrols.
        /// </summary>
        private AxWMPLib.AxWindowsMediaPlayer wmPlayer;

        /// <summary>
        /// The order of steps matters: event wiring and image list setup use treeView1, which is
        /// null until InitializeComponent has created it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BDTeachVideo()
        {
            // InitializeRuntime and khs run before any child control exists.
            InitializeRuntime();
            khs(this);

            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Load fires before the control is first shown, so the tree query runs then rather
            // than during construction.
            this.Load += new System.EventHandler(this.BDTeachVideo_Load);
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);

            TreeView treeView = this.treeView1; //TreeView引用
            System.Windows.Forms.ImageList imgList = new System.Windows.Forms.ImageList(); //Image集合
            // Index 0 is the folder icon (TVCodeItem) and index 1 the file icon (TVCodeChild);
            // khn_LoadTree and treeView1_AfterSelect set ImageIndex and SelectedImageIndex to
            // these two positions.
            imgList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);
            imgList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);
            treeView.ImageList = imgList; //设置树的图片集合
            // Only the size of TVCodeTop is used; that image is not added to the list, but every
            // node icon is drawn at its dimensions.
            treeView.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            this.BackColor = System.Drawing.Color.White;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PreShowPage()
        {
            // Base preparation runs first, then the ready signal is raised at once with a new
            // default UIReadyEventArgs, without waiting for the tree query in BDTeachVideo_Load.
            base.PreShowPage();

            ZalveZa.BaseType.UIReadyEventArgs empty = new ZalveZa.BaseType.UIReadyEventArgs();
            this.OnPageReady(empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BDTeachVideo_Load(object sender, EventArgs e)
        {
            // A failure in the query or while building the tree, including a repeated
            // TeachVideoID, goes to DealWithError instead of escaping the Load event.
            try
            {
                //查询节点信息
                DataView videoView = GetTeachVideoView();

                khn_LoadTree(videoView); //加载视频树
            }
            catch (Exception exc)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// 查询视频信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView GetTeachVideoView()
        {
            // Runs view query 1006300 and casts the result to DataView; a result of another type
            // makes the cast throw, which BDTeachVideo_Load catches.
            return (System.Data.DataView) ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1006300, "");
        }

        /// <summary>
        /// 加载视频树
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void khn_LoadTree(DataView e)
        {
            // Sorting by parent ID first means rows under parent P are reached before rows under
            // any larger parent ID. Null parents sort first, so roots come first. Example: root 1,
            // node 5 under 1, node 9 under 5 arrive as 1, 5, 9, and each parent is already in
            // nodeMap. If node 3 hangs under 8 and node 4 under 3, the row with parent 3 comes
            // before node 3 is created at parent 8, so node 4 is skipped.
            e.Sort = "TeachVideoParentID asc,TeachVideoID asc";          //排序
            
            // A fresh map on each load holds every node created, root or child, keyed by
            // TeachVideoID, so child rows can find their parent node.
            nodeMap = new Dictionary<long, TreeNode>();

            // Repainting is suppressed while nodes are added; EndUpdate below redraws once.
            treeView1.BeginUpdate();

            foreach (DataRowView item in e)
            {
                //检索编号ID
                long TeachVideoid = System.Convert.ToInt64(item["TeachVideoID"]);

                //检索父编号
                long TeachVideoParentid;
                // A null parent and a parent of 0 both mark a root. The DBNull test is needed
                // because Convert.ToInt64 throws on DBNull.
                TeachVideoParentid = item["TeachVideoParentID"] == System.DBNull.Value ? 0L : System.Convert.ToInt64(item["TeachVideoParentID"]);
                
                TreeNode districtTreeNode;
                // Root nodes always get the folder icon, even when their row has a TeachVideoPath.
                if (TeachVideoParentid == 0)
                {
                    //创建根节点
                    districtTreeNode = new TreeNode(item["TeachVideoName"].ToString().TrimEnd());//节点

                    //创建文件夹 图标
                    districtTreeNode.ImageIndex = 0;
                    // The row itself is kept in Tag; the double-click and select handlers read
                    // TeachVideoName, TeachVideoFullName and TeachVideoPath back from it.
                    districtTreeNode.Tag = item;

                    //添加树节点标记
                    nodeMap.Add(TeachVideoid, districtTreeNode);

                    //加入根节点
                    this.treeView1.Nodes.Add(districtTreeNode);
                }
                else
                {
                    //父节点不存在时跳过
                    if (!nodeMap.ContainsKey(TeachVideoParentid))
                    {
                        // Rows whose parent is absent or was skipped are dropped, and so are all
                        // rows under them, because their own ID never enters nodeMap.
                        continue;
                    }

                    //当前节点
                    string TeachVideoPath = item["TeachVideoPath"].ToString().TrimEnd();

                    //创建子树
                    districtTreeNode = new TreeNode(item["TeachVideoName"].ToString().TrimEnd());//节点

                    //判断文件路径是否存在
                    if (TeachVideoPath == "")
                    {
                        //创建文件夹 图标
                        districtTreeNode.ImageIndex = 0;
                    }
                    else
                    {
                        //创建文件
                        districtTreeNode.ImageIndex = 1;
                    }
                    // nodeMap.Add below throws ArgumentException on a repeated TeachVideoID after
                    // the node is already attached to its parent; the exception ends the loop and
                    // is handled in BDTeachVideo_Load.
                    districtTreeNode.Tag = item;

                    //挂接目录
                    nodeMap[TeachVideoParentid].Nodes.Add(districtTreeNode);

                    //添加树节点标记
                    nodeMap.Add(TeachVideoid, districtTreeNode);
                }
            }

            // Reached when the loop completes; all added nodes are drawn here in one pass.
            treeView1.EndUpdate();
        }

        /// <summary>
        /// 双击
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens without a selection. Otherwise, in order, a Tag row, a non-blank
                // TeachVideoFullName, a non-blank TeachVideoPath and an existing file are required
                // before anything changes.
                if (treeView1.SelectedNode != null) //检索编号ID
                {
                    if (treeView1.SelectedNode.Tag == null)
                    {
                        return;
                    }

                    //选择数据
                    DataRowView SdTtreeNode = treeView1.SelectedNode.Tag as DataRowView;

                    // TeachVideoFullName must be non-blank even though only TeachVideoPath is
                    // played; TrimEnd makes a value of only trailing spaces count as blank.
                    if (SdTtreeNode["TeachVideoFullName"].ToString().TrimEnd() == "")
                    {
                        return;
                    }

                    //判断文件路径是否存在
                    string TeachVideoPath = SdTtreeNode["TeachVideoPath"].ToString().TrimEnd();
                    if (TeachVideoPath == "")
                    {
                        return;
                    }

                    // The URL is assigned only after File.Exists succeeds, so a missing file
                    // leaves the current video and the playing marker as they were.
                    if( System.IO.File.Exists( TeachVideoPath ) ){
                        //视频文件路径
                        wmPlayer.URL = TeachVideoPath;
                    }else{
                        ZalveZa.Helper.WinFunction.ShowNormalMessage( "该视频已丢失或者损坏，播放失败！" );
                        return;
                    }

                    //标记正在播放
                    if (playingNode != treeView1.SelectedNode)
                    {
                        // The previous node gets its label rebuilt from its row's TeachVideoName
                        // rather than by cutting the suffix off its text.
                        if (playingNode != null)
                        {
                            DataRowView item = playingNode.Tag as DataRowView;
                            playingNode.Text = item["TeachVideoName"].ToString().TrimEnd();
                        }

                        // Double-clicking the node that is already playing skips this branch, so
                        // the suffix is never appended twice. Example: A plays, then B is
                        // double-clicked: A shows its TeachVideoName again and B becomes
                        // "B(正在播放)".
                        treeView1.SelectedNode.Text += "(正在播放)";
                    }

                    // Recorded even when unchanged, so replaying the same node keeps it marked;
                    // Ctlcontrols.play() then starts the newly assigned URL.
                    playingNode = (TreeNode)treeView1.SelectedNode;

                    //执行播放
                    wmPlayer.Ctlcontrols.play();
                }
            }
            catch (Exception exc)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Sets the icon a node shows while selected from its row: 1 (file) when TeachVideoPath is
        /// non-blank, otherwise 0 (folder), so for child nodes it matches the ImageIndex chosen in
        /// khn_LoadTree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs d)
        {
            try
            {
                //数据验证
                if (d.Node != null)
                {
                    if (d.Node.Tag != null)
                    {
                        DataRowView IsSd = d.Node.Tag as DataRowView;
                        // Reads TeachVideoPath. For a root row that has a path, the icons differ:
                        // 0 normally and 1 while selected.
                        string TeachVideoFullName = IsSd["TeachVideoPath"].ToString().TrimEnd();
                        
                        //判断文件路径是否存在
                        if (TeachVideoFullName != "")
                        {
                            d.Node.SelectedImageIndex = 1;
                        }
                        else
                        {
                            d.Node.SelectedImageIndex = 0;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exc);
            }
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer;
            // base.Dispose then handles the control and its children, including the player.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  通过编辑器中的 Properties  来添加所需要的编辑器和组件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDTeachVideo));
            this.gbList = new System.Windows.Forms.GroupBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.gbVideo = new System.Windows.Forms.GroupBox();
            this.wmPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.gbList.SuspendLayout();
            this.gbVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // gbList
            // 
            this.gbList.Controls.Add(this.treeView1);
            this.gbList.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbList.Location = new System.Drawing.Point(0, 0);
            this.gbList.Name = "gbList";
            this.gbList.Size = new System.Drawing.Size(210, 479);
            this.gbList.TabIndex = 0;
            this.gbList.TabStop = false;
            this.gbList.Text = "";
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(3, 17);
            this.treeView1.Name = "treeView1";
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView1.Size = new System.Drawing.Size(204, 459);
            this.treeView1.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(210, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 479);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // gbVideo
            // 
            this.gbVideo.Controls.Add(this.wmPlayer);
            this.gbVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbVideo.Location = new System.Drawing.Point(213, 0);
            this.gbVideo.Name = "gbVideo";
            this.gbVideo.Size = new System.Drawing.Size(480, 479);
            this.gbVideo.TabIndex = 2;
            this.gbVideo.TabStop = false;
            this.gbVideo.Text = "";
            // 
            // wmPlayer
            // 
            this.wmPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wmPlayer.Location = new System.Drawing.Point(3, 17);
            this.wmPlayer.Name = "wmPlayer";
            this.wmPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wmPlayer.OcxState")));
            this.wmPlayer.Size = new System.Drawing.Size(474, 459);
            this.wmPlayer.TabIndex = 0;
            this.wmPlayer.Enabled = true;
            // 
            // BDTeachVideo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbVideo);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.gbList);
            this.Name = "BDTeachVideo";
            this.Size = new System.Drawing.Size(693, 479);
            this.gbList.ResumeLayout(false);
            this.gbVideo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs as the first step of the constructor, ahead of khs and InitializeComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            u.ba.ytt();
        }
        /// <summary>
        /// Casts target to UserControl and value to EventHandler; an object of another type raises
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object target, object value)
        {
            ((UserControl)target).Load += (System.EventHandler)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDoubleClickHandler(object target, object value)
        {
            ((Control)target).DoubleClick += (System.EventHandler)value;
        }
        /// <summary>
        /// The value must be a TreeViewEventHandler, the delegate type AfterSelect uses, not a
        /// plain EventHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddAfterSelectHandler(object target, object value)
        {
            ((TreeView)target).AfterSelect += (System.Windows.Forms.TreeViewEventHandler)value;
        }
        /// <summary>
        /// Returns the ImageList's collection as object; AddImage expects this result cast to
        /// ImageList.ImageCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImages(object target)
        {
            return ((ImageList)target).Images;
        }
        /// <summary>
        /// Returns the System.Type describing the Images class, not an image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStyleImages()
        {
            return typeof(ZalveZa.Styles.Sheet.Images);
        }
        /// <summary>
        /// Returns the shared TVCodeItem image, which the constructor puts at index 0; the result
        /// does not depend on target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCodeItemImage(object target)
        {
            return ZalveZa.Styles.Sheet.Images.TVCodeItem;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddImage(object target, object value)
        {
            ((ImageList.ImageCollection)target).Add((System.Drawing.Image)value);
        }
        /// <summary>
        /// Returns the shared TVCodeChild image, which the constructor puts at index 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCodeChildImage(object target)
        {
            return ZalveZa.Styles.Sheet.Images.TVCodeChild;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageList(object target, object value)
        {
            ((TreeView)target).ImageList = (System.Windows.Forms.ImageList)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImageList(object target)
        {
            return ((TreeView)target).ImageList;
        }
        /// <summary>
        /// Together with GetImageSize this yields the size the constructor assigns through
        /// SetImageSize-style ImageList.ImageSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCodeTopImage(object target)
        {
            return ZalveZa.Styles.Sheet.Images.TVCodeTop;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Size GetImageSize(object target)
        {
            return ((System.Drawing.Image)target).Size;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageSize(object target, System.Drawing.Size value)
        {
            ((System.Windows.Forms.ImageList)target).ImageSize = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetWhite()
        {
            return System.Drawing.Color.White;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object target, System.Drawing.Color value)
        {
            ((Control)target).BackColor = value;
        }
        /// <summary>
        /// Constant results with no side effects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
        /// <summary>
        /// PreShowPage is virtual, so a BDTeachVideo target runs the override above, which also
        /// raises the ready event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallPreShowPage(object target)
        {
            ((UIPageBase)target).PreShowPage();
        }
        /// <summary>
        /// OnPageReady is reached through this class, so the target must be a BDTeachVideo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallOnPageReady(object target, object value)
        {
            ((BDTeachVideo)target).OnPageReady((ZalveZa.BaseType.UIReadyEventArgs)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleError(object target)
        {
            ZalveZa.Helper.WinFunction.DealWithError((System.Exception)target);
        }
        /// <summary>
        /// The same query entry as GetTeachVideoView, but with ID and argument supplied by the
        /// caller; the result is returned without the DataView cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteViewQuery(int queryId, object value)
        {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(queryId, (string)value);
        }
        /// <summary>
        /// Expects the DataView sort syntax of column names with asc or desc separated by commas,
        /// as in khn_LoadTree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSort(object target, object value)
        {
            ((DataView)target).Sort = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginTreeUpdate(object target)
        {
            ((TreeView)target).BeginUpdate();
        }
        /// <summary>
        /// GetViewEnumerator, MoveNext, GetCurrent and DisposeObject follow the IEnumerator
        /// protocol: Current is valid only after MoveNext returns true, and for a DataView it is a
        /// DataRowView.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewEnumerator(object target)
        {
            return ((DataView)target).GetEnumerator();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object target)
        {
            return ((IEnumerator)target).Current;
        }
        /// <summary>
        /// Indexes the row by column name; a name that the view lacks throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object target, object value)
        {
            return ((DataRowView)target)[(string)value];
        }
        /// <summary>
        /// Convert.ToInt64 throws on DBNull, which is why khn_LoadTree tests the parent column
        /// before converting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ToLong(object target)
        {
            return System.Convert.ToInt64(target);
        }
        /// <summary>
        /// A null char array trims trailing white-space, the same as the parameterless TrimEnd used
        /// in the handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimEndText(object target, object value)
        {
            return ((string)target).TrimEnd((char[])value);
        }
        /// <summary>
        /// The index points into treeView1's ImageList, where only 0 and 1 are filled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageIndex(object target, int value)
        {
            ((TreeNode)target).ImageIndex = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNodeTag(object target, object value)
        {
            ((TreeNode)target).Tag = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTreeNodes(object target)
        {
            return ((TreeView)target).Nodes;
        }
        /// <summary>
        /// Returns the zero-based position the new node takes in the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddTreeNode(object target, object value)
        {
            return ((TreeNodeCollection)target).Add((TreeNode)value);
        }
        /// <summary>
        /// String == and != compare values ordinally, and two null strings count as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextEquals(object target, object value)
        {
            return (string)target == (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildNodes(object target)
        {
            return ((TreeNode)target).Nodes;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNext(object target)
        {
            return ((IEnumerator)target).MoveNext();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object target)
        {
            ((IDisposable)target).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndTreeUpdate(object target)
        {
            ((TreeView)target).EndUpdate();
        }
        /// <summary>
        /// Null when no node is selected, the case the double-click handler checks first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedNode(object target)
        {
            return ((TreeView)target).SelectedNode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNodeTag(object target)
        {
            return ((TreeNode)target).Tag;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextNotEquals(object target, object value)
        {
            return (string)target != (string)value;
        }
        /// <summary>
        /// File.Exists returns false, not an exception, for null, empty or invalid paths and for
        /// files the caller cannot access.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object target)
        {
            return System.IO.File.Exists((string)target);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowMessage(object target)
        {
            ZalveZa.Helper.WinFunction.ShowNormalMessage((string)target);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPlayerUrl(object target, object value)
        {
            ((AxWMPLib.AxWindowsMediaPlayer)target).URL = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNodeText(object target, object value)
        {
            ((TreeNode)target).Text = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNodeText(object target)
        {
            return ((TreeNode)target).Text;
        }
        /// <summary>
        /// String concatenation treats a null operand as empty, so a null label plus a suffix
        /// yields only the suffix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatText(object target, object value)
        {
            return (string)target + (string)value;
        }
        /// <summary>
        /// Ctlcontrols exposes the IWMPControls interface that Play casts to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPlayerControls(object target)
        {
            return ((AxWMPLib.AxWindowsMediaPlayer)target).Ctlcontrols;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Play(object target)
        {
            ((WMPLib.IWMPControls)target).play();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEventNode(object target)
        {
            return ((TreeViewEventArgs)target).Node;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedImageIndex(object target, int value)
        {
            ((TreeNode)target).SelectedImageIndex = value;
        }
        /// <summary>
        /// Lets a static caller reach the protected Dispose override above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallDispose(object target, bool value)
        {
            ((BDTeachVideo)target).Dispose(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }
        /// <summary>
        /// SuspendControlLayout and SuspendPageLayout do the same thing; each should be paired with
        /// a ResumeLayout call, as InitializeComponent does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object target)
        {
            ((Control)target).SuspendLayout();
        }
        /// <summary>
        /// BeginInitialize and EndInitialize bracket ActiveX setup so properties such as OcxState
        /// are applied together when EndInit runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginInitialize(object target)
        {
            ((System.ComponentModel.ISupportInitialize)target).BeginInit();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendPageLayout(object target)
        {
            ((Control)target).SuspendLayout();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object target)
        {
            return ((Control)target).Controls;
        }
        /// <summary>
        /// Adding a control to a ControlCollection also makes the collection's owner its Parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object target, object value)
        {
            ((Control.ControlCollection)target).Add((Control)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDock(object target, System.Windows.Forms.DockStyle value)
        {
            ((Control)target).Dock = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLocation(object target, System.Drawing.Point value)
        {
            ((Control)target).Location = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetName(object target, object value)
        {
            ((Control)target).Name = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSize(object target, System.Drawing.Size value)
        {
            ((Control)target).Size = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabIndex(object target, int value)
        {
            ((Control)target).TabIndex = value;
        }
        /// <summary>
        /// Group boxes and splitters take no keyboard focus here, so TabStop is set false for them
        /// in InitializeComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupBoxTabStop(object target, bool value)
        {
            ((GroupBox)target).TabStop = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetText(object target, object value)
        {
            ((Control)target).Text = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBorderStyle(object target, System.Windows.Forms.BorderStyle value)
        {
            ((TreeView)target).BorderStyle = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHideSelection(object target, bool value)
        {
            ((TreeView)target).HideSelection = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSplitterTabStop(object target, bool value)
        {
            ((Splitter)target).TabStop = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAxEnabled(object target, bool value)
        {
            ((AxHost)target).Enabled = value;
        }
        /// <summary>
        /// Reads a serialized object by key; SetOcxState casts it to AxHost.State, as
        /// InitializeComponent does for wmPlayer between BeginInit and EndInit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object target, object value)
        {
            return ((System.Resources.ResourceManager)target).GetObject((string)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOcxState(object target, object value)
        {
            ((System.Windows.Forms.AxHost)target).OcxState = (System.Windows.Forms.AxHost.State)value;
        }
        /// <summary>
        /// With AutoScaleMode.Font, 6 by 12 are the base font dimensions that layout is scaled
        /// from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object target, System.Drawing.SizeF value)
        {
            ((ContainerControl)target).AutoScaleDimensions = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object target, System.Windows.Forms.AutoScaleMode value)
        {
            ((ContainerControl)target).AutoScaleMode = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageControls(object target)
        {
            return ((Control)target).Controls;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageName(object target, object value)
        {
            ((Control)target).Name = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageSize(object target, System.Drawing.Size value)
        {
            ((System.Windows.Forms.Control)target).Size = value;
        }
        /// <summary>
        /// Passing false resumes layout logic without forcing pending layout immediately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object target, bool value)
        {
            ((System.Windows.Forms.Control)target).ResumeLayout(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object target)
        {
            ((System.ComponentModel.ISupportInitialize)target).EndInit();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumePageLayout(object target, bool value)
        {
            ((Control)target).ResumeLayout(value);
        }
    }
}

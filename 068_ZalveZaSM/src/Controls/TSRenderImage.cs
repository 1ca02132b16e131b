/*
 * Shows a scrollable grid of thumbnail buttons for render-base records of one type and reports
 * which record the user clicks. LoadImage asks GetRenderImage for a query chosen by RenderBaseType
 * and runs it through WSSynCaller.DirectQuery. It sorts the rows by RenderBaseID, decodes each
 * thumbnail into a shared ImageList, and then builds one button per row tagged with that row's
 * DataRow. Hovering over a button puts the record's name in the label, and clicking it raises
 * TSSelectedRenderImageEvent with the row and its RenderBaseType. For the colour type,
 * FrameRenderBaseID and FanRenderBaseID must be set before LoadImage is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.SM.Args;
using ZalveZa.WP;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 自定义控件：效果图材质、玻璃
    /// </summary>
    public partial class TSRenderImage : UserControl
    {
        #region 变量定义

        /// <summary>
        /// 选中效果图的委托
        /// </summary>
        private TSSelectedRenderImageHandler _SelectedRenderImageHandler;

        // 效果图缩图
        private ImageList _RenderImageList;

        // 效果图数据
        private DataView _RenderImageDataView;

        /// <summary>
        /// 门结构
        /// </summary>
        int _DoorStructType;

        /// <summary>
        /// 效果图基础类型
        /// </summary>
        int _RenderBaseType;
        /// <summary>
        /// Selects which query GetRenderImage builds. The constructor sets it, and it can be
        /// changed before a later LoadImage call.
        /// </summary>
        public int RenderBaseType
        {
            get { return _RenderBaseType; }
            set { _RenderBaseType = value; }
        }

        /// <summary>
        /// 框型材的效果图基础ID
        /// </summary>
        long _FrameRenderBaseID;
        /// <summary>
        /// Read only when RenderBaseType is ExtruderColor; a value of 0 makes LoadImage stop before
        /// querying.
        /// </summary>
        public long FrameRenderBaseID
        {
            get { return _FrameRenderBaseID; }
            set { _FrameRenderBaseID = value; }
        }

        /// <summary>
        /// 扇型材的效果图基础ID
        /// </summary>
        long _FanRenderBaseID;
        /// <summary>
        /// Paired with FrameRenderBaseID in the colour query, so both must be non-zero for any
        /// colours to load.
        /// </summary>
        public long FanRenderBaseID
        {
            get { return _FanRenderBaseID; }
            set { _FanRenderBaseID = value; }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 选中效果图的事件
        /// </summary>
        public event TSSelectedRenderImageHandler TSSelectedRenderImageEvent
        {
            // Subscribers are combined into the private delegate under a lock on the control.
            // btn_Click invokes that delegate to raise the event.
            add
            {
                lock (this)
                    _SelectedRenderImageHandler += value;
            }

            remove
            {
                lock (this)
                    _SelectedRenderImageHandler -= value;
            }
        }

        #endregion
       
        #region 方法

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="iRenderBaseType">效果图基本类型</param>
        public TSRenderImage(int iRenderBaseType)
        {
            // UI设计
            InitializeComponent();

            // 效果图缩图初始化
            this._RenderImageList = new ImageList();
            // Each image added to the list is scaled to 100x100, and each button copies this size,
            // so every grid cell matches its thumbnail.
            this._RenderImageList.ImageSize = new Size(100, 100);

            // 
            // 初始化参数
            // 
            this.RenderBaseType = iRenderBaseType;

            // Clicking empty space between buttons moves focus to the panel.
            this.pnlRenderImage.Click += new EventHandler(pnlRenderImage_Click);
        }

        /// <summary>
        /// 加载效果图
        /// </summary>
        public void LoadImage()
        {
            try
            {
                #region 型材颜色

                if (this.RenderBaseType == (int)EnumRenderBaseType.ExtruderColor)
                {
                    // Colour choices depend on both the frame and the sash profile, and an ID of 0
                    // means one has not been picked yet. The method clears the panel and returns
                    // before querying, and the hint text is shown.
                    if (this.FrameRenderBaseID == 0 || this.FanRenderBaseID == 0)
                    {
                        this.pnlRenderImage.Controls.Clear();
                        this.lblName.Text = "请先选择包套和扇的型材。";
                        return;
                    }
                }

                #endregion

                // 效果图数据
                this._RenderImageDataView = this.GetRenderImage();

                // Sorting by RenderBaseID fixes the button order, and both loops below walk the
                // view in this order.
                this._RenderImageDataView.Sort = "RenderBaseID asc";

                // 添加效果图
                this.pnlRenderImage.Controls.Clear();
                // Clearing the list restarts its indexes at 0 so they line up with the index
                // counter used in the first loop.
                this._RenderImageList.Images.Clear();

                if (this._RenderImageDataView.Count > 0)
                {
                    // Maps a RenderBaseID to its position in _RenderImageList. Rows without a
                    // thumbnail are skipped, so this position can fall behind the row position.
                    // For example, if the second of three rows has no image, the third row's ID
                    // maps to index 1.
                    Dictionary<long, int> keyValuePair = new Dictionary<long, int>();

                    // 加载缩略图
                    int index = 0;
                    foreach (DataRowView drv in this._RenderImageDataView)
                    {
                        // Such a row adds no image and no map entry, but it still gets a button in
                        // the next loop, just with no background image.
                        if (drv["RenderBaseThumbImg"] == DBNull.Value)
                        {
                            continue;
                        }

                        Image image = WPCommonHelper.GetImageFromBytes(drv["RenderBaseThumbImg"] as Byte[]);

                        this._RenderImageList.Images.Add(image);

                        // If a RenderBaseID appears twice, Dictionary.Add throws and control jumps
                        // to the catch before any button is created, leaving the panel empty.
                        long expKey = Convert.ToInt64(drv["RenderBaseID"]);

                        // 记录
                        keyValuePair.Add(expKey, index);

                        index++;
                    }

                    // 加载按钮:a.未成功加载效果图，通过加载按钮实现刷新显示。b.查看当前效果图缺失项。
                    for (int i = 0, iLen = this._RenderImageDataView.Count; i < iLen; i++)
                    {
                        // This pass visits every row, including the ones the thumbnail pass
                        // skipped.
                        DataRowView drv = this._RenderImageDataView[i];
                        long renderBaseID = Convert.ToInt64(drv["RenderBaseID"]);

                        Button btn = new Button();
                        btn.FlatStyle = FlatStyle.Popup;
                        btn.BackgroundImageLayout = ImageLayout.Stretch;
                        btn.Size = this._RenderImageList.ImageSize;

                        // The lookup is by ID rather than by loop index, because the image indexes
                        // drift once a row has been skipped.
                        if (keyValuePair.ContainsKey(renderBaseID))
                        {
                            btn.BackgroundImage = this._RenderImageList.Images[keyValuePair[renderBaseID]];
                        }

                        // btn_MouseEnter and btn_Click read this DataRow back from the button.
                        btn.Tag = drv.Row;
                        btn.Click += new EventHandler(btn_Click);
                        btn.MouseEnter += new EventHandler(btn_MouseEnter);

                        this.pnlRenderImage.Controls.Add(btn);

                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, including query errors, ends up here. Buttons added before the
                // failure stay in the panel.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 鼠标进入事件
        /// </summary>
        void btn_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // The 'as' cast gives null for a button without a row tag, and in that case the
                // label keeps its previous text.
                DataRow dr = ((Button)sender).Tag as DataRow;
                if (dr != null)
                    this.lblName.Text = dr["RenderBaseName"].ToString();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 设定材料的效果图
        /// </summary>
        void btn_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow row = ((Button)sender).Tag as DataRow;

                int renderDoorStructType = 0;
                TSRenderImageArgs TSRenderImageArgs;

                // With no subscribers a click does nothing. Otherwise the type passed on is read
                // from the row's own RenderBaseType column, not from this control's property.
                if (_SelectedRenderImageHandler != null)
                {
                    renderDoorStructType = Convert.ToInt32(row["RenderBaseType"]);

                    TSRenderImageArgs = new TSRenderImageArgs(row,renderDoorStructType);

                    _SelectedRenderImageHandler(this, TSRenderImageArgs);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 效果图

        /// <summary>
        /// 效果图
        /// </summary>
        private DataView GetRenderImage()
        {
            #region 定义

            string strSql = "";
            DataView dv;

            enDataProxyError enumDataProxyError = 0;
            string Msg = "";
            int dataRows = 0;
            int iReturn = 0;

            #endregion

            // Each branch fills a SQL template with string.Format, inserting the numeric values
            // straight into the query text.
            switch (this.RenderBaseType)
            {
                // These three types share one query that filters only on RenderBaseType.
                case (int)EnumRenderBaseType.AllRender: // 全部
                case (int)EnumRenderBaseType.Material:  // 材质
                case (int)EnumRenderBaseType.Glass:     // 玻璃
                    strSql = @"
select RenderBaseID,RenderBaseName,
    RenderBaseType,RenderBaseThumbImg,NCodeItemID 
from BDRenderBaseData 
where RenderBaseType = {0}";

                    strSql = string.Format(strSql, this.RenderBaseType);

                    break;

                // Frame falls through to Fan. Both keep only materials listed in
                // BDRenderMaterialColor for the structure type held in _DoorStructType.
                case (int)EnumRenderBaseType.Frame:     // 框


                case (int)EnumRenderBaseType.Fan:         // 扇
                    strSql = @"
select RenderBaseID,RenderBaseName,
    RenderBaseType,RenderBaseThumbImg,NCodeItemID 
from BDRenderBaseData bd
where RenderBaseType = {0} and RenderBaseID in 
    (select MaterialRenderBaseID from BDRenderMaterialColor where RenderDoorStructType = {1})";

                    strSql = string.Format(strSql, this.RenderBaseType, this._DoorStructType);

                    break;

                // The self-join keeps only colours linked to both the frame material and the sash
                // material. Placeholders {1} and {2} receive FrameRenderBaseID and
                // FanRenderBaseID, and the first format argument is not referenced by this text.
                case (int)EnumRenderBaseType.ExtruderColor:     // 型材颜色
                    strSql = @"
select RenderBaseID,RenderBaseName,
    RenderBaseType,RenderBaseThumbImg,NCodeItemID 
from BDRenderBaseData 
where RenderBaseType = 3 and RenderBaseID in 
        (select mc1.ColorRenderBaseID
    from BDRenderMaterialColor mc1
    inner join BDRenderMaterialColor mc2 on	
	    mc1.ColorRenderBaseID = mc2.ColorRenderBaseID 
    where mc1.MaterialRenderBaseID ={1}and 
	    mc2.MaterialRenderBaseID ={2}  )";

                    strSql = string.Format(strSql, this._DoorStructType, this.FrameRenderBaseID, this.FanRenderBaseID);

                    break;

                // For any other type the SQL string stays empty and is still passed to
                // DirectQuery.
                default:
                    strSql = "";

                    break;
            }

            // 
            // 执行SQL
            // 

            dv = WSSynCaller.DirectQuery(strSql, "", ref dataRows, ref enumDataProxyError, ref Msg, ref iReturn);

            // The row count, error code and message returned by reference are passed to
            // ParseDBReturn, and the view is returned afterwards either way.
            WinFunction.ParseDBReturn(dataRows, enumDataProxyError, Msg);

            return dv;

        }

        #endregion

        #region 面板点击


        /// <summary>
        /// 点击面板时使面板获得焦点
        /// </summary>
        private void pnlRenderImage_Click(object sender, EventArgs e)
        {
            try
            {
                // Moving focus to the panel takes it away from whichever button last had focus.
                pnlRenderImage.Focus();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}

/*
 * Loads one factory series' parameter values through a view query, turns each row into an
 * SLFactoryItem, arranges the items in rows that wrap to the control's width, and writes edited
 * values back through a stored procedure call. BindSLFactory rebuilds the item list in parameter
 * type and index order, then calls SetItemLocation to add and place the items. Later resizes call
 * ReSetItemLocation, which only moves the items already added. The item list and the
 * fallbackImages map are shared by binding and saving: items whose image was missing or could not
 * be decoded show a placeholder, and saving writes the remembered bytes back in that case instead
 * of the placeholder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.BD.SLDoorGlass.SLFactory
{
    public partial class SLFactoryCollection : UserControl
    {
        /// <summary>
        /// Items in display order; layout and save both walk this list in the same order.
        /// </summary>
        private List<SLFactoryItem> pfc = null;
        // Placeholder shown for each item and the stored bytes it stands in for (null when none).
        private Dictionary<SLFactoryItem, KeyValuePair<Image, byte[]>> fallbackImages = new Dictionary<SLFactoryItem, KeyValuePair<Image, byte[]>>();
        public SLFactoryCollection()
        {
            ZalveZa.StyleResource.ControlStyle.GraceStylePageControlInit();
            InitializeComponent();

            pfc = new List<SLFactoryItem>();

            // Subscribed only after pfc exists, so a resize relayout always finds a list to walk.
            this.SizeChanged += new EventHandler(DummyPanel_SizeChanged);
        }

        private void DummyPanel_SizeChanged(object sender, EventArgs e)
        {
            ReSetItemLocation();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        #region 绑定数据
        /// <summary>
        /// 绑定工厂系列值
        /// </summary>
        /// <param name="lFactorySeriesID">系列ID</param>
        public void BindSLFactory(long lFactorySeriesID)
        {
            #region 加载参数

            // Rebinding disposes the old item controls and clears both collections, so no
            // placeholder entries stay keyed to discarded items.
            foreach (SLFactoryItem oldItem in this.pfc)
                oldItem.Dispose();
            this.pfc.Clear();
            this.fallbackImages.Clear();

            string filter = "FactorySeriesID=" + lFactorySeriesID;
            DataView dvFactoryValues = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1102000, filter);

            // This sort fixes the display order, because items are added to pfc and placed in the
            // order the rows are read.
            dvFactoryValues.Sort = "SeriesParameterType asc, SeriesParameterIndex asc";
            foreach (DataRowView v in dvFactoryValues)
            {
                long lSeriesParamValueID = Convert.ToInt64(v["SeriesParamValueID"]);
                string strConstParameterCode = ((string)v["ConstParameterCode"].ToString()).TrimEnd();
                string strConstParameterName = ((string)v["ConstParameterName"].ToString()).TrimEnd();
                // Stays null for a DBNull column, which sends the item to the placeholder branch
                // below.
                byte[] bImg = null;
                if (v["ParameterImage"] != DBNull.Value)
                    bImg = (byte[])v["ParameterImage"];
                string strConstParameterValue = ((string)v["ConstParameterValue"].ToString()).TrimEnd();

                SLFactoryItem item = new SLFactoryItem();
                item.ParmName = "(" + strConstParameterCode + ")" + strConstParameterName;
                item.ParmValue = strConstParameterValue;
                item.SeriesParamValueID = lSeriesParamValueID;
                if (bImg != null)
                {
                    try
                    {
                        Image pic = ZalveZa.UIControl.CommonFuntion.GetImageFromZippedBytes(bImg);
                        item.ParameterImageImg = pic;
                    }
                    catch (Exception)
                    {
                        // Bytes that fail to decode are remembered with the placeholder, so a save
                        // sends them back unchanged rather than the placeholder picture.
                        Image pic = ZalveZa.Properties.Resources.NotImage;
                        item.ParameterImageImg = pic;
                        this.fallbackImages[item] = new KeyValuePair<Image, byte[]>(pic, bImg);
                    }
                }
                else
                {
                    Image pic = ZalveZa.Properties.Resources.NotImage;
                    item.ParameterImageImg = pic;
                    // A null value records that there was no stored image, so a save leaves
                    // ParameterImage unset for this row.
                    this.fallbackImages[item] = new KeyValuePair<Image, byte[]>(pic, null);
                }
                this.pfc.Add(item);
            }
            #endregion

            SetItemLocation();
        }
        #endregion

        #region 创建参数项
        private void SetItemLocation()
        {
            const int gap = 10;

            this.Dock = DockStyle.Fill;
            // Detached while Dock and the child controls change, so a size change raised during
            // layout does not start a second layout; the finally block reattaches the handler even
            // if layout throws.
            this.SizeChanged -= new EventHandler(DummyPanel_SizeChanged);

            try
            {
                this.Controls.Clear();

                int formWidth = this.Width;
                int formHeight = this.Height;

                int x = 0;
                int xH = 0;
                int xIndex = 0;
                int yIndex = 0;

                foreach (SLFactoryItem item in this.pfc)
                {
                    int itemWidth = item.Width;
                    int itemHeight = item.Height;

                    // Each cell is the item's width plus two gaps; with width 200 and gap 10,
                    // column 2 starts at 2 * 220 + 10 = 450.
                    x = xIndex * (itemWidth + (2 * gap)) + gap;
                    xH = yIndex * (itemHeight + (2 * gap)) + gap;

                    item.Location = new Point(x, xH);

                    this.Controls.Add(item);
                    // Wraps when the width left after this cell is smaller than one more cell;
                    // with width 617 and 220-wide cells, 617 - 220 = 397 leaves room, but 617 -
                    // 440 = 177 does not, so two items fit per row.
                    if ((formWidth - ((xIndex + 1) * (itemWidth + (2 * gap)))) < (itemWidth + (2 * gap)))//待横向排列的项目宽度大于容器时转到下一纵向
                    {
                        xIndex = 0;
                        yIndex++;
                    }
                    else
                    {
                        xIndex++;
                    }
                }
            }
            finally
            {
                this.SizeChanged += new EventHandler(DummyPanel_SizeChanged);
            }
        }
        #endregion

        #region 重新确定参数项布局
        /// <summary>
        /// 窗体大小改变后重新设置item初始位置
        /// </summary>
        public void ReSetItemLocation()
        {
            // Uses the same cell and wrap rule as SetItemLocation but only moves the controls
            // already added, without clearing or re-adding them.
            if (pfc != null)
            {
                int formWidth = this.Width;
                int formHeight = this.Height;
                int x = 0;
                int xH = 0;

                const int gap = 10;

                int xIndex = 0;
                int yIndex = 0;

                foreach (SLFactoryItem item in this.pfc)
                {
                    int itemWidth = item.Width;
                    int itemHeight = item.Height;

                    x = xIndex * (itemWidth + (2 * gap)) + gap;
                    xH = yIndex * (itemHeight + (2 * gap)) + gap;
                    item.Location = new Point(x, xH);

                    if ((formWidth - ((xIndex + 1) * (itemWidth + (2 * gap)))) < (itemWidth + (2 * gap)))
                    {
                        xIndex = 0;
                        yIndex++;
                    }
                    else
                    {
                        xIndex++;
                    }
                }
            }
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存正在编辑的参数项
        /// </summary>
        public void PerformSave()
        {

            // One row per item, with columns matching the ones read in BindSLFactory that an item
            // can change.
            DataTable dtblP = new DataTable();
            dtblP.Columns.Add("SeriesParamValueID", typeof(long));
            dtblP.Columns.Add("ConstParameterValue", typeof(string));
            dtblP.Columns.Add("ParameterImage", typeof(byte[]));

            foreach (SLFactoryItem spf in this.pfc)
            {

                DataRow dr = dtblP.NewRow();
                dr["SeriesParamValueID"] = spf.SeriesParamValueID;
                dr["ConstParameterValue"] = spf.ParmValue;
                // While an item still shows its fallback picture, the stored bytes (or none) are
                // sent back instead of the fallback picture.
                KeyValuePair<Image, byte[]> fallback;
                // If the item still holds the very placeholder instance set during binding, the
                // image was not replaced; any other image is compressed and sent.
                if (this.fallbackImages.TryGetValue(spf, out fallback) && ReferenceEquals(fallback.Key, spf.ParameterImageImg))
                {
                    if (fallback.Value != null)
                        dr["ParameterImage"] = fallback.Value;
                }
                else if (spf.ParameterImageImg != null)
                    dr["ParameterImage"] = ZalveZa.UIControl.CommonFuntion.GetZippedBytesFromImage(spf.ParameterImageImg);
                dtblP.Rows.Add(dr);
            }

            // Marks every row Unchanged before the table is handed to the procedure call.
            dtblP.AcceptChanges();

            DataSet dsRecive = null;
            DataView ouputDataView = null;
            // The output view and data set are passed by reference but not read afterwards.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1102001, dtblP, ref ouputDataView, ref dsRecive);
        }

        #endregion
    }
}

/*
 * Builds a page with two grids. dgvCode2 shows selected items and dgv_Sizes is configured for size
 * rows. Each constructor first clears both grids' columns. It then binds dgvCode2 to a freshly
 * built DataTable, so that grid's columns are generated from the table in column order. After that
 * it sets header text, widths and single full-row selection on dgv_Sizes. The first constructor
 * picks dgvCode2 rows from page parameters, while the second copies rows handed in by the caller.
 * SizeDataview starts as an empty DataView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.DoorDesign;
using ZalveZa.DoorDesign.Control;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.WP
{
    /// <summary>
    /// 移位操作
    /// </summary>
    public partial class frmMovePanel : ZalveZa.UIBase.UIPageBase
    {
        #region 属性
        /// <summary>
        /// 门板板块
        /// </summary>
        public DataView SizeDataview { get; set; }
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化
        /// </summary>
        public frmMovePanel(StringDict pageParms)
        {
            InitializeComponent();
            InitializePage();
            // Designer-defined columns are dropped here, so dgvCode2 gets its columns only from
            // the DataTable bound below.
            dgvCode2.Columns.Clear();
            dgv_Sizes.Columns.Clear();
            SizeDataview = new DataView();

            #region 切边尺寸vis 初始化

            DgvHelper.Edit(dgvCode2, false);

            dgvCode2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // The four columns are added in this order so the generated grid columns match indexes
            // 0 to 3 used below: item name, value, a hidden type field and a hidden read-only
            // flag.
            DataTable dt = new DataTable();
            dt.Columns.Add("SubItem");
            dt.Columns.Add("SubValue");
            dt.Columns.Add("SubValueType");
            dt.Columns.Add("ReadOnly");

            DataRow dr = null;
            // Each parameter is converted to a number, and only a value above zero adds its row.
            // For example, MoveTable "1" with MoveLocation "0" gives a one-row table holding Code.
            // When both add nothing, the table has no rows but keeps its four columns.
            if (DataGridViewHelper.ConvertStrToInt(pageParms.Get("MoveTable")) > 0)
            {

                dr = dt.NewRow();
                dr[0] = "Code";
                dr[1] = "";
                dr[2] = "";
                // The flag is stored as the text "True", because the table's columns hold strings.
                dr[3] = "True";
                dt.Rows.Add(dr);
            }
            if (DataGridViewHelper.ConvertStrToInt(pageParms.Get("MoveLocation")) > 0)
            {

                dr = dt.NewRow();
                dr[0] = "Position";
                dr[1] = "";
                dr[2] = "";
                dr[3] = "True";
                dt.Rows.Add(dr);

            }
            // Binding generates one grid column per table column. This is what makes Columns[0] to
            // Columns[3] valid on the following lines.
            dgvCode2.DataSource = dt;

            dgvCode2.Columns[0].HeaderText = TStext("已选门板");
            dgvCode2.Columns[1].HeaderText = TStext("数值");
            // The type and flag columns stay in the data but are hidden from the user.
            dgvCode2.Columns[2].Visible = false; //增加类型
            dgvCode2.Columns[3].Visible = false;
            dgvCode2.Columns[0].ReadOnly = true;

            dgvCode2.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvCode2.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvCode2.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

            dgvCode2.Columns[0].Width = 70;

            // Together with column 0, this leaves both visible columns non-editable.
            dgvCode2.Columns[1].ReadOnly = true;
            DataGridViewHelper.CellDouble(dgvCode2.Columns[1], false, false);
            #endregion

            #region 切边尺寸vis 初始化

            // Headers go through TStext, like the dgvCode2 headers above. Columns 0 to 14 are
            // addressed by index, so fifteen columns are expected.
            dgv_Sizes.Columns[0].HeaderText = TStext("序号");
            dgv_Sizes.Columns[1].HeaderText = TStext("编码");
            dgv_Sizes.Columns[2].HeaderText = TStext("智能码");
            dgv_Sizes.Columns[3].HeaderText = TStext("厚");
            dgv_Sizes.Columns[4].HeaderText = TStext("宽");
            dgv_Sizes.Columns[5].HeaderText = TStext("高");
            dgv_Sizes.Columns[6].HeaderText = TStext("侧");
            dgv_Sizes.Columns[7].HeaderText = TStext("备注");
            dgv_Sizes.Columns[8].HeaderText = TStext("门板位");
            dgv_Sizes.Columns[9].HeaderText = TStext("拉手位");
            dgv_Sizes.Columns[10].HeaderText = TStext("铰位");
            dgv_Sizes.Columns[11].HeaderText = TStext("开启方向");
            dgv_Sizes.Columns[12].HeaderText = TStext("厚切边");
            dgv_Sizes.Columns[13].HeaderText = TStext("宽切边");
            dgv_Sizes.Columns[14].HeaderText = TStext("高切边");

            dgv_Sizes.Columns[0].Width = 34;
            dgv_Sizes.Columns[3].Width = 34;
            dgv_Sizes.Columns[4].Width = 34;
            dgv_Sizes.Columns[5].Width = 34;
            dgv_Sizes.Columns[6].Width = 34;
            dgv_Sizes.Columns[7].Width = 34;
            dgv_Sizes.Columns[8].Width = 34;
            dgv_Sizes.Columns[9].Width = 34;
            dgv_Sizes.Columns[10].Width = 34;
            dgv_Sizes.Columns[11].Width = 84;
            dgv_Sizes.Columns[12].Width = 34;
            dgv_Sizes.Columns[13].Width = 34;
            dgv_Sizes.Columns[14].Width = 34;

            // Only one whole row can be selected at a time.
            dgv_Sizes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv_Sizes.MultiSelect = false;

            #endregion
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public frmMovePanel(StringDict pageParms, object p)
        {
            InitializeComponent();
            InitializePage();
            dgvCode2.Columns.Clear();
            dgv_Sizes.Columns.Clear();
            SizeDataview = new DataView();

            #region 切边尺寸vis 初始化

            DgvHelper.Edit(dgvCode2, false);

            dgvCode2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            DataTable dt = new DataTable();
            // These fourteen columns match, in order, the fourteen fields copied in the loop
            // below, so dr[0] to dr[13] land under these headers.
            dt.Columns.Add(("序号"));
            dt.Columns.Add(("位置"));
            dt.Columns.Add(("编码"));
            dt.Columns.Add(("智能码"));
            dt.Columns.Add(("门板位"));
            dt.Columns.Add(("拉手位"));
            dt.Columns.Add(("铰位"));
            dt.Columns.Add(("P"));
            dt.Columns.Add(("R"));
            dt.Columns.Add(("K"));
            dt.Columns.Add(("开启方向"));
            dt.Columns.Add(("厚切边"));
            dt.Columns.Add(("宽切边"));
            dt.Columns.Add(("高切边"));

            // p must be a non-null sequence of DataRow. Any other object makes the as-cast yield
            // null, and the foreach then throws NullReferenceException. Every source row must also
            // carry each field read below, or the DataRow indexer throws.
            foreach (DataRow row in p as IEnumerable<DataRow>)
            {
                DataRow dr = dt.NewRow();
                // Appending "" turns each value into text and turns a DBNull into an empty string.
                // For example, a Sequence of 3 becomes "3".
                dr[0] = row["Sequence"] + "";
                dr[1] = row["Location"] + "";
                dr[2] = row["Code"] + "";
                dr[3] = row["IntelligenceCode"] + "";
                dr[4] = row["Daw"] + "";
                dr[5] = row["Blow"] + "";
                dr[6] = row["Jue"] + "";
                dr[7] = row["Pili"] + "";
                dr[8] = row["Rule"] + "";
                dr[9] = row["Rank"] + "";
                dr[10] = row["IsCurlingCn"] + "";
                dr[11] = row["ThickCuts"] + "";
                dr[12] = row["WidthCuts"] + "";
                dr[13] = row["HeightCuts"] + "";
                dt.Rows.Add(dr);
            }
            dgvCode2.DataSource = dt;


            dgvCode2.Columns[0].Width = 50;
            // The 高切边 column stays in the data but is not shown.
            dgvCode2.Columns[13].Visible = false;
            dgvCode2.Columns[0].ReadOnly = true;
            // Makes every column read-only, not just column 0.
            dgvCode2.ReadOnly = true;

            dgvCode2.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvCode2.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvCode2.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

            // This width of 70 replaces the 50 set earlier in this constructor.
            dgvCode2.Columns[0].Width = 70;
            #endregion

            #region 切边尺寸vis 初始化

            // The same header text and widths are applied here as in the first constructor, so
            // dgv_Sizes looks alike whichever constructor is used.
            dgv_Sizes.Columns[0].HeaderText = TStext("序号");
            dgv_Sizes.Columns[1].HeaderText = TStext("编码");
            dgv_Sizes.Columns[2].HeaderText = TStext("智能码");
            dgv_Sizes.Columns[3].HeaderText = TStext("厚");
            dgv_Sizes.Columns[4].HeaderText = TStext("宽");
            dgv_Sizes.Columns[5].HeaderText = TStext("高");
            dgv_Sizes.Columns[6].HeaderText = TStext("侧");
            dgv_Sizes.Columns[7].HeaderText = TStext("备注");
            dgv_Sizes.Columns[8].HeaderText = TStext("门板位");
            dgv_Sizes.Columns[9].HeaderText = TStext("拉手位");
            dgv_Sizes.Columns[10].HeaderText = TStext("铰位");
            dgv_Sizes.Columns[11].HeaderText = TStext("开启方向");
            dgv_Sizes.Columns[12].HeaderText = TStext("厚切边");
            dgv_Sizes.Columns[13].HeaderText = TStext("宽切边");
            dgv_Sizes.Columns[14].HeaderText = TStext("高切边");

            dgv_Sizes.Columns[0].Width = 34;
            dgv_Sizes.Columns[3].Width = 34;
            dgv_Sizes.Columns[4].Width = 34;
            dgv_Sizes.Columns[5].Width = 34;
            dgv_Sizes.Columns[6].Width = 34;
            dgv_Sizes.Columns[7].Width = 34;
            dgv_Sizes.Columns[8].Width = 34;
            dgv_Sizes.Columns[9].Width = 34;
            dgv_Sizes.Columns[10].Width = 34;
            dgv_Sizes.Columns[11].Width = 84;
            dgv_Sizes.Columns[12].Width = 34;
            dgv_Sizes.Columns[13].Width = 34;
            dgv_Sizes.Columns[14].Width = 34;

            dgv_Sizes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv_Sizes.MultiSelect = false;

            #endregion
        }
        #endregion

        #region 加载
        /// <summary>
        /// Adds nothing beyond the base class load handling.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #endregion

        #region 释放
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call and only if the designer
            // created it. base.Dispose then releases the page itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

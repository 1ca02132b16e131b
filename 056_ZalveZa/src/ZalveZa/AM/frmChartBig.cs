/*
 * Shows one sales chart, built from a dictionary of DataTables handed to the constructor. The
 * constructor stores the dictionary and wires the close icon's hover and click events and the Load
 * event. On Load, the dictionary is split into a settings table, a type flag and one data table,
 * and chart options are read from the first settings row, with defaults where a value is blank.
 * The title, area, legend and series are then rebuilt and the data is bound. Clicking the close
 * icon closes the popup container in thisParent, if the caller has assigned one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using System.Windows.Forms.DataVisualization.Charting;
using ZalveZa.Properties;

namespace ZalveZa.AM
{
    /// <summary>
    /// 销售额统计分析显示视图
    /// </summary>
    public class frmChartBig : ZalveZa.UIBase.UIPageBase
    {
        #region 属性定义
        /// <summary>
        /// 销售额统计分析数据源,包含不同grid数据
        /// </summary>
        private Dictionary<string, DataTable> dic;

        /// <summary>
        /// 当前视图grid的容器
        /// </summary>
        public TSPopupContainer thisParent;

        /// <summary>
        /// Dispose disposes this only when it is non-null, and InitializeComponent does not assign
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlChart;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartBig;
        #endregion

        #region 初始化
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="mdic">销售额统计分析数据源</param>
        public frmChartBig(Dictionary<string, DataTable> mdic)
        {
            // This must run before the handlers below are attached, because picClose is created
            // here and would still be null otherwise.
            InitializeComponent();
            dic = mdic;
            this.picClose.Cursor = Cursors.Hand;
            this.picClose.MouseEnter += new EventHandler(picClose_MouseEnter);
            this.picClose.MouseLeave += new EventHandler(picClose_MouseLeave);
            this.picClose.Click += new EventHandler(picClose_Click);
            // The chart is built on Load rather than here, so dic is already stored when the build
            // reads it.
            this.Load += new EventHandler(frmChartBig_Load);
        }
        #endregion

        #region 逻辑处理
        /// <summary>
        /// 加载页面时，绘制图表数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmChartBig_Load(object sender, EventArgs e)
        {
            try
            {
                // A null or empty dictionary skips the whole build and leaves the designer's
                // default ChartArea1, Legend1 and Series1 in place.
                if (dic != null && dic.Keys.Count > 0)
                {
                    string seriesName = "";    //series名称
                    DataTable dataTable = new DataTable(); //原始table
                    DataTable tableSetting = new DataTable();  //其他分类情况table

                    //把dic中grid数据赋值到datatable和settable
                    int GridType = 0;   //以客户分析统计，还是以区域统计
                    // "Setting" and "Type" are reserved keys, and every other key is taken as the
                    // data grid. If several data keys exist, the last one enumerated sets both
                    // dataTable and seriesName. That key string is reused as the Y column name and
                    // as the name of the title, area, legend and series.
                    foreach (string key in dic.Keys)
                    {
                        if (key == "Setting")
                        {
                            tableSetting = dic[key];
                            continue;
                        }
                        if (key == "Type")
                        {
                            // The first row's "Type" column picks the grouping: 0 means customer,
                            // and any other number means region. With no "Type" key, GridType
                            // stays 0.
                            GridType = Convert.ToInt32(dic[key].Rows[0]["Type"]);
                            continue;
                        }
                        dataTable = dic[key];
                        seriesName = key;
                    }

                    //settable
                    DataRow rowSetting = (DataRow)tableSetting.Rows[0];
                    // If no "Setting" key was found, tableSetting is an empty DataTable, so
                    // Rows[0] throws and the catch below handles it. ChartType 0 gives "Pie" and
                    // any other number gives "Column". Unlike the options that follow, ChartType
                    // has no blank or DBNull default.
                    string chartType = Convert.ToInt32(rowSetting["ChartType"]) == 0 ? "Pie" : "Column";     //图形类型
                    // Each option follows one pattern: DBNull or whitespace-only text is replaced
                    // by a default string, and the result is then parsed. Non-numeric text makes
                    // Convert throw, which ends the build in the catch.
                    int isCollect = Convert.ToInt32(rowSetting["IsCollect"] == DBNull.Value || rowSetting["IsCollect"].ToString().TrimEnd() == "" ? "0" : rowSetting["IsCollect"].ToString().TrimEnd());   //是否对数据进行合并大项
                    decimal collectThreshold = Convert.ToDecimal(rowSetting["CollectThreshold"] == DBNull.Value || rowSetting["CollectThreshold"].ToString().TrimEnd() == "" ? "0" : rowSetting["CollectThreshold"].ToString().TrimEnd());   //数据合并大项的界限
                    string collectName = rowSetting["CollectName"] == DBNull.Value || rowSetting["CollectName"].ToString().TrimEnd() == "" ? "其他" : rowSetting["CollectName"].ToString().TrimEnd();    //数据合并大项的命名
                    int pieSignStyle = Convert.ToInt32(rowSetting["PieSignStyle"] == DBNull.Value || rowSetting["PieSignStyle"].ToString().TrimEnd() == "" ? "1" : rowSetting["PieSignStyle"].ToString().TrimEnd());    //(饼状图)对标签的标示：0:不标示 1:outside 2:inside
                    string pieStyle = rowSetting["PieStyle"] == DBNull.Value || rowSetting["PieStyle"].ToString().TrimEnd() == "" ? "Default" : rowSetting["PieStyle"].ToString().TrimEnd();  //(饼状图)样式类型
                    // The default of 9 is the number of columns kept before the remaining rows are
                    // folded into one summary column.
                    int columnNum = Convert.ToInt32(rowSetting["ColumnNum"] == DBNull.Value || rowSetting["ColumnNum"].ToString().TrimEnd() == "" ? "9" : rowSetting["ColumnNum"].ToString().TrimEnd());   //(柱状图)显示的个数
                    int columnWay = Convert.ToInt32(rowSetting["ColumnWay"] == DBNull.Value || rowSetting["ColumnWay"].ToString().TrimEnd() == "" ? "0" : rowSetting["ColumnWay"].ToString().TrimEnd());   //(柱状图)显示的方式
                    string columnStyle = rowSetting["ColumnStyle"] == DBNull.Value || rowSetting["ColumnStyle"].ToString().TrimEnd() == "" ? "Default" : rowSetting["ColumnStyle"].ToString().TrimEnd();  //(柱状图)样式类型

                    //chart整体
                    this.chartBig.Palette = ChartColorPalette.BrightPastel;
                    this.chartBig.BackColor = Color.WhiteSmoke;
                    this.chartBig.BackSecondaryColor = Color.White;
                    this.chartBig.BorderlineColor = Color.FromArgb(26, 59, 105);
                    this.chartBig.BorderlineDashStyle = ChartDashStyle.Solid;
                    this.chartBig.BorderlineWidth = 2;
                    this.chartBig.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
                    this.chartBig.Margin = new Padding(2);

                    //chart标题设置
                    this.chartBig.Titles.Clear();
                    // The title text depends on GridType. For example, a data key "Amount" with
                    // GridType 0 gives "客户Amount销售额统计图表".
                    System.Windows.Forms.DataVisualization.Charting.Title titleBig = new System.Windows.Forms.DataVisualization.Charting.Title();
                    titleBig.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
                    titleBig.ForeColor = Color.FromArgb(26, 59, 105);
                    titleBig.Name = seriesName;
                    titleBig.ShadowColor = Color.FromArgb(32, 0, 0, 0);
                    titleBig.ShadowOffset = 3;
                    string strTitle = "";
                    if (GridType == 0)
                        strTitle = "客户" + seriesName + "销售额统计图表";
                    else
                        strTitle = "区域" + seriesName + "销售额统计图表";
                    titleBig.Text = strTitle;
                    this.chartBig.Titles.Add(titleBig);

                    //ChartArea设置(这就是图标的显示窗体，可以对其属性进行修改)
                    this.chartBig.ChartAreas.Clear();   
                    // The area is named after the data key because the series below looks up its
                    // area by that name. The designer's ChartArea1 was removed by the Clear above,
                    // so the names must match.
                    ChartArea chartArea = new ChartArea();                 
                    chartArea.Area3DStyle.Inclination = 15;
                    chartArea.Area3DStyle.IsClustered = true;
                    chartArea.Area3DStyle.IsRightAngleAxes = false;
                    chartArea.Area3DStyle.Perspective = 10;
                    chartArea.Area3DStyle.PointGapDepth = 0;
                    chartArea.Area3DStyle.Rotation = 10;
                    chartArea.Area3DStyle.WallWidth = 0;
                    chartArea.AxisX.LabelStyle.Font = new System.Drawing.Font("Trebuchet MS", 9F);
                    chartArea.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
                    chartArea.AxisX.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
                    chartArea.AxisY.LabelStyle.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold);
                    chartArea.AxisY.LineColor = Color.FromArgb(64, 64, 64, 64);
                    chartArea.AxisY.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
                    chartArea.BackColor = Color.Transparent;
                    chartArea.BackSecondaryColor = Color.Transparent;
                    chartArea.BorderColor = Color.FromArgb(64, 64, 64, 64);
                    chartArea.BorderWidth = 0;
                    chartArea.Name = seriesName;
                    chartArea.ShadowColor = Color.Transparent;
                    // An interval of 1 gives every category its own axis label. Staggering
                    // alternates labels between two rows so that long names overlap less.
                    if (chartType == "Column")
                    {
                        chartArea.AxisX.Interval = 1;
                        chartArea.AxisX.IntervalOffset = 1;
                        chartArea.AxisX.LabelStyle.IsStaggered = true;
                    }

                    this.chartBig.ChartAreas.Add(chartArea);
                    // These properties are set after Add, and they still take effect because the
                    // same object is held in the chart's collection.
                    chartArea.AxisX.LabelAutoFitMaxFontSize = 8;
                    chartArea.AxisX.LabelStyle.IsEndLabelVisible = false;
                    chartArea.AxisY.LabelAutoFitMaxFontSize = 8;
                    chartArea.BackGradientStyle = GradientStyle.TopBottom;

                    //Legend设置（这个就是图标底部的文本说明）
                    this.chartBig.Legends.Clear();
                    Legend legend = new Legend();
                    legend.Alignment = System.Drawing.StringAlignment.Center;
                    legend.BackColor = Color.Transparent;
                    legend.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
                    legend.Enabled = false;
                    legend.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold);
                    legend.IsTextAutoFit = false;
                    legend.Name = seriesName;
                    // This later assignment overrides the false set above, so the legend is shown.
                    legend.Enabled = true;
                    this.chartBig.Legends.Add(legend);

                    //series设置
                    this.chartBig.Series.Clear();//清除已存在的数据系列  
                    // Series.Clear above removed the designer's Series1, so this is the only
                    // series. Its Legend and ChartArea refer to the objects created above by the
                    // shared name.
                    Series series = new Series();
                    series.Name = seriesName;//定义序列名称  
                    series.BorderColor = Color.FromArgb(180, 26, 59, 105);
                    series.Legend = seriesName;
                    series.ChartArea = seriesName;
                    // This string feeds the PieLabelStyle custom property below. It stays
                    // "Outside" for column charts.
                    string outSideValueAsLabels="Outside";
                    if (chartType == "Pie")
                    {
                        series.ChartType = SeriesChartType.Pie;//饼状
                        // A pieSignStyle of 0 turns pie labels off. A value of 1 keeps outside
                        // labels without showing values as labels, and 2 turns values on as
                        // labels. Any other number keeps "Outside" and leaves IsValueShownAsLabel
                        // at its default.
                        if (pieSignStyle == 0)  //不标示
                            outSideValueAsLabels = "Disabled";
                        else
                        {
                            outSideValueAsLabels = "Outside";
                            if (pieSignStyle == 1)  //标示(在外面)
                                series.IsValueShownAsLabel = false;
                            else if (pieSignStyle == 2)  //标示(在里面)
                                series.IsValueShownAsLabel = true;
                        }
                    }
                    else if (chartType == "Column")
                    {
                        // A columnWay of 0 draws vertical columns, and any other number draws
                        // horizontal bars.
                        if (columnWay == 0)
                            series.ChartType = SeriesChartType.Column; //竖状
                        else
                            series.ChartType = SeriesChartType.Bar;  //横状
                        series.IsValueShownAsLabel = true;
                    }
                    series.Color = Color.FromArgb(220, 65, 140, 240);
                    // With all defaults this becomes "PieLabelStyle=Outside,
                    // PieDrawingStyle=Default, DrawingStyle=Default".
                    series.CustomProperties = "PieLabelStyle=" + outSideValueAsLabels + ", PieDrawingStyle=" + pieStyle + ", DrawingStyle=" + columnStyle;
                    // Only a value of exactly 1 enables collection. The chart library then merges
                    // pie slices below CollectedThreshold into one slice, labelled with
                    // collectName (default "其他").
                    if (isCollect == 1)
                    {
                        series["CollectedThreshold"] = collectThreshold.ToString();
                        series["CollectedLabel"] = collectName;
                        series["CollectedLegendText"] = collectName;
                    }
                    // The data table must contain the column named here. The Y values come from
                    // the column named after the data key.
                    if (GridType == 0)
                        series.XValueMember = "CustomerNCodeName";
                    else
                        series.XValueMember = "RegionNCodeName";
                    series.YValueMembers = seriesName;//定义XY数据  
                    this.chartBig.Series.Add(series);

                    //绑定数据
                    if (chartType == "Column")
                    {
                        // Column charts keep only the top columnNum rows by value and fold the
                        // rest into one row. For example, 15 rows with columnNum 9 are sorted
                        // descending, the top 9 are copied, and rows 10 to 15 are summed into
                        // "其余合计", giving 10 columns. With 9 or fewer rows, the table is bound as
                        // it is, unsorted.
                        if (dataTable.Rows.Count > columnNum)
                        {
                            DataView dataView = dataTable.DefaultView;
                            // Setting Sort on DefaultView also changes the default view of the
                            // table held in dic. ToTable then produces a sorted copy.
                            dataView.Sort = seriesName + " DESC";
                            dataTable = dataView.ToTable();
                            // Clone copies only the schema, so the top rows are copied in one by
                            // one by value.
                            DataTable tableTemp = dataTable.Clone();
                            for (int i = 0; i < columnNum; i++)
                            {
                                DataRow tempRow = (DataRow)dataTable.Rows[i];
                                DataRow newRow = tableTemp.NewRow();
                                newRow.ItemArray = tempRow.ItemArray;
                                tableTemp.Rows.Add(newRow);
                            }
                            DataRow summaryRow = tableTemp.NewRow();
                            // The summary label is written to whichever grouping column the table
                            // has.
                            if (tableTemp.Columns.Contains("CustomerNCodeName"))
                                summaryRow["CustomerNCodeName"] = "其余合计";
                            if (tableTemp.Columns.Contains("RegionNCodeName"))
                                summaryRow["RegionNCodeName"] = "其余合计";
                            decimal summaryValue = 0;
                            for (int i = columnNum; i < dataTable.Rows.Count; i++)
                            {
                                DataRow tempRow = (DataRow)dataTable.Rows[i];
                                // Blank or DBNull values count as 0 in the summary. Non-numeric
                                // text makes the conversion throw.
                                decimal iValue = Convert.ToDecimal(tempRow[seriesName] == DBNull.Value || tempRow[seriesName].ToString().TrimEnd() == "" ? "0" : tempRow[seriesName].ToString().TrimEnd());
                                summaryValue += iValue;
                            }
                            summaryRow[seriesName] = summaryValue;
                            tableTemp.Rows.Add(summaryRow);
                            this.chartBig.DataSource = tableTemp;
                        }
                        else
                            this.chartBig.DataSource = dataTable;
                    }
                    else
                        this.chartBig.DataSource = dataTable;
                    // Binding reads the X and Y values from DataSource using the XValueMember and
                    // YValueMembers set on the series.
                    this.chartBig.DataBind();

                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing setting row, an unparsable option or a missing
                // column, ends up here. The chart may be left partly configured.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 点击关闭图标时，关闭视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picClose_Click(object sender, EventArgs e)
        {
            try
            {
                // If no container was assigned, the click does nothing.
                if (this.thisParent != null)
                    this.thisParent.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 鼠标移开图标时，改变鼠标所指的背景图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picClose_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // This restores the normal close image when the pointer leaves. It pairs with the
                // hot image set on MouseEnter.
                this.picClose.Image = Resources.GetTabCloseBitmap();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 鼠标移动到图标上时，改变鼠标所指的背景图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picClose_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // This shows the highlighted close image while the pointer is over the icon.
                this.picClose.Image = Resources.GetTabCloseHotBitmap();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //当前页面显示前执行的方法  
        public override void PreShowPage()
        {
            base.PreShowPage();
            // Page-ready is raised right after the base step, without waiting for the chart, which
            // is built separately on Load.
            this.OnPageReady(new ZalveZa.BaseType.UIReadyEventArgs());
        }

        /// <summary>
        /// 重载View类的Dispose(bool disposing)释放资源方法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose. The base class then releases the
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计
        /// <summary>
        /// Builds the fixed 850x580 layout, with the 14x14 close icon at the top right and the
        /// chart filling an inner panel. The default ChartArea1, Legend1 and Series1 created here
        /// are replaced on Load whenever data is supplied.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.pnlChart = new System.Windows.Forms.Panel();
            this.chartBig = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.pnlChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartBig)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.picClose);
            this.panel1.Controls.Add(this.pnlChart);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(850, 580);
            this.panel1.TabIndex = 0;
            // 
            // picClose
            // 
            this.picClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picClose.Image = Resources.GetTabCloseBitmap();
            this.picClose.ImageLocation = "";
            this.picClose.Location = new System.Drawing.Point(833, 1);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(14, 14);
            this.picClose.TabIndex = 1;
            this.picClose.TabStop = false;
            // 
            // pnlChart
            // 
            this.pnlChart.BackColor = System.Drawing.Color.White;
            this.pnlChart.Controls.Add(this.chartBig);
            this.pnlChart.Location = new System.Drawing.Point(8, 8);
            this.pnlChart.Margin = new System.Windows.Forms.Padding(8);
            this.pnlChart.Name = "pnlChart";
            this.pnlChart.Size = new System.Drawing.Size(834, 564);
            this.pnlChart.TabIndex = 2;
            // 
            // chartBig
            // 
            this.chartBig.BackImageTransparentColor = System.Drawing.Color.White;
            chartArea1.Name = "ChartArea1";
            this.chartBig.ChartAreas.Add(chartArea1);
            this.chartBig.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chartBig.Legends.Add(legend1);
            this.chartBig.Location = new System.Drawing.Point(0, 0);
            this.chartBig.Name = "chartBig";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chartBig.Series.Add(series1);
            this.chartBig.Size = new System.Drawing.Size(834, 564);
            this.chartBig.TabIndex = 0;
            this.chartBig.Text = "chart1";
            // 
            // frmChartBig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "frmChartBig";
            this.Size = new System.Drawing.Size(850, 580);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.pnlChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartBig)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

/*
 * Builds sales charts from the rows of a result grid and shows a larger copy of a chart in a
 * popup. When the grid gets a data source, OnGridSetDataSource loads the login user's chart
 * settings for this business object, or a default row if none exist. It then filters and copies
 * the grid rows, shortens names and, for label style 3, adds label columns before BuildChartLayout
 * stacks one chart per month or total column into pnlChart. Each chart's Tag keeps its data, the
 * settings and the customer/region choice, so ChartDetail can rebuild it at full size through
 * BuildDetailPanel. PanelDetail closes that popup through the shared _popupContainer field, and
 * _resultConfigTable decides whether customer or region names are charted.
 */
namespace SalesCharting {
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.Styles;
using ZalveZa.Presentation;
using ZalveZa.Data;

internal partial class ChartResultGrid : AdapterResultGrid
{
    /// <summary>
    /// Passes the grid straight to the base class; all chart state is built later, when a data
    /// source is set.
    /// </summary>
    public ChartResultGrid(ZalveZa.Controls.TSDataGridViewExt dataGrid)
        : base(dataGrid)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs e)
    {
        // Row headers are set after the base call, so true is the value left in place whatever the
        // base handler set.
        base.OnChangeStatusByParent(e);
        this.grdMain.RowHeadersVisible = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyFieldConfig(ref DataView configView, int bizObjId, string fieldName, int visible, int columnNeedSum, int isTotalTextField, int isGroupField, int groupFieldSeq, string aggregateText, string aggregateTextField)
    {
        // Narrows the caller's view to the single config row for this object and field; because
        // the view is passed by ref, the caller's view keeps this filter after the method returns.
        configView.RowFilter = "BizObjID = " + bizObjId + " And FieldName = '" + fieldName + "'";
        // Writes happen only when exactly one row matches; zero or several matches leave every row
        // unchanged.
        if (configView.Count == 1)
        {
            // 如果存在配置表中就复制结对应行的内容
            DataRow x = configView[0].Row;
            x["Visible"] = visible;
            x["ColumnNeedSum"] = columnNeedSum;
            x["IsTotalTextField"] = isTotalTextField;
            x["IsGroupField"] = isGroupField;
            // A group sequence only means something for a group field, so a non-group field
            // (isGroupField 0) gets DBNull instead of the passed number.
            if (isGroupField == 0)
            {
                x["GroupFieldSeq"] = DBNull.Value;
            }
            else
            {
                x["GroupFieldSeq"] = groupFieldSeq;
            }
            x["AggregateText"] = aggregateText;
            x["AggregateTextField"] = aggregateTextField;
        }
    }



    [MethodImpl(MethodImplOptions.NoInlining)]

    protected override void OnGridSetDataSource(DataView dataView, int nMasterDataId, int currentRef2, List<DataColumn> configColumns)
    {
        // The base class binds the grid first; the charts below read the same dataView but work on
        // their own copy of it.
        base.OnGridSetDataSource(dataView, nMasterDataId, currentRef2, configColumns);
        int error = 0;
        enDataProxyError msgID = 0;
        string message = "";

        // 获取统计图主对象
        string str = "";
        // Matches settings saved for the current login and this business object; single quotes in
        // the login name are doubled so the filter stays one string literal, e.g. ab'c becomes
        // 'ab''c'. A null login name is treated as empty.
        str = "SetChartFor = '" + (Settings.LoginName ?? "").Replace("'", "''") + "' and BizObjID = " + this.BizObjID;
        DataView dataView2 = WSSynCaller.GetOnePage(false, 1009802, str, ref error, ref msgID, ref message);
        // Passes the call's error, message ID and text to the shared result handler before the
        // returned view is used.
        WinFunction.ParseDBReturn(error, msgID, message);
        DataTable dt2 = dataView2.ToTable();

        int chartTypeIndex = 0;
        int displayStyle = 0;
        // Only the first settings row is read here; displayStyle comes back as 0 when PieSignStyle
        // is null or blank.
        if (dt2.Rows.Count > 0)
        {
            chartTypeIndex = Convert.ToInt32(dt2.Rows[0]["ChartType"]);
            displayStyle = Convert.ToInt32(dt2.Rows[0]["PieSignStyle"] == DBNull.Value || dt2.Rows[0]["PieSignStyle"].ToString().TrimEnd() == "" ? "0" : dt2.Rows[0]["PieSignStyle"].ToString().TrimEnd());
        }
        else
        {
            // When the user has no saved settings, a default row is appended so BuildChartLayout
            // can always read Rows[0]. The locals keep their initial 0 here, so this path charts a
            // pie and builds no label columns, even though the stored default PieSignStyle is 1.
            DataRow row = dt2.NewRow();

            row["ChartType"] = 0;
            row["IsCollect"] = 0;
            row["CollectThreshold"] = 0;
            row["CollectName"] = "其他";
            row["PieSignStyle"] = 1;
            row["PieStyle"] = "Default";
            row["ColumnNum"] = 9;
            row["ColumnWay"] = 0;
            row["ColumnStyle"] = "Default";
            row["BizObjID"] = this.BizObjID;

            dt2.Rows.Add(row);
        }


        string type = "";
        // Any nonzero ChartType, not only 1, gives "Column".
        type = chartTypeIndex == 0 ? "Pie" : "Column"; // 1柱状、0饼图

        // The charts work on a separate filtered table, so the name shortening and added label
        // columns below never reach the grid's own rows. Only rows whose _RowType is null or 0 are
        // kept for charting.
        DataView dataView3 = dataView.ToTable().Copy().DefaultView;
        dataView3.RowFilter = "isnull( _RowType,0 ) = 0";

        DataTable dt = dataView3.ToTable();

        // Values 2 and 3 of _resultConfigTable chart regions; every other value charts customers.
        // The same test later picks objType for BuildChartLayout.
        if (_resultConfigTable == 2 || _resultConfigTable == 3)
        {
            for (int i = 0, loopTo = dt.Rows.Count - 1; i <= loopTo; i++)
            {

                DataRow row = dt.Rows[i];
                string str1 = "";

                str1 = row["RegionNCodeName"].ToString().TrimEnd();

                // Names longer than 8 characters are cut to their first 6 plus "...", so a
                // 10-character name becomes 9 characters; names of 8 or fewer are kept whole.
                if (str1.Length > 8)
                {
                    str1 = str1.Substring(0, 6) + "...";
                }
                row["RegionNCodeName"] = str1;
            }
        }
        else
        {
            // Same shortening as the region branch, applied to the customer name column.
            for (int i = 0, loopTo = dt.Rows.Count - 1; i <= loopTo; i++)
            {

                DataRow row = dt.Rows[i];
                string str1 = "";

                str1 = row["CustomerNCodeName"].ToString().TrimEnd();

                if (str1.Length > 8)
                {
                    str1 = str1.Substring(0, 6) + "...";
                }

                row["CustomerNCodeName"] = str1;
            }
        }


        if (displayStyle == 3) // 显示类型为显示值和标签
        {
            // loopTo10 is fixed before the loop, so the label columns added inside it are never
            // visited as source columns.
            for (int i = 0, loopTo10 = dt.Columns.Count - 1; i <= loopTo10; i++)
            {
                string colextName = dt.Columns[i].ColumnName;
                // Label columns are made for every column ending in "月" or "合计", while
                // BuildChartLayout charts only the "月" columns and the column named exactly "合计".
                if (colextName.EndsWith("月") || colextName.EndsWith("合计"))
                {
                    string colextLableName = colextName + "|标签";
                    // The Contains check keeps a second run over the same table from adding a
                    // duplicate column, which Columns.Add would reject.
                    if (!dt.Columns.Contains(colextLableName))
                        dt.Columns.Add(colextLableName, typeof(string));

                    for (int j = 0, loopTo11 = dt.Rows.Count - 1; j <= loopTo11; j++)
                    {
                        DataRow row = dt.Rows[j];
                        string str1;
                        // Null or zero amounts get no label text. Any other value is converted to
                        // decimal, so these columns must hold numbers.
                        str1 = ((row[colextName] == DBNull.Value) || Convert.ToDecimal(row[colextName]) == 0m) ? "" : row[colextName].ToString().TrimEnd();

                        string str2;
                        if (_resultConfigTable == 2 || _resultConfigTable == 3)
                        {
                            str2 = row["RegionNCodeName"].ToString().TrimEnd();
                        }
                        else
                        {
                            str2 = row["CustomerNCodeName"].ToString().TrimEnd();
                        }
                        // Rows with an empty amount leave their label cell as DBNull. Otherwise
                        // the cell reads "amount|name", e.g. "1200.50|" followed by the shortened
                        // name, and the pie series in style 3 uses this column.
                        if (str1 != "")
                        {
                            string labelText = "";
                            labelText = str1 + "|" + str2;
                            row[colextLableName] = labelText;
                        }
                    }
                }
            }
        }

        if (_resultConfigTable == 2 || _resultConfigTable == 3)
        {
            // objType 1 charts regions and objType 0 charts customers; it picks the X value column
            // and the title prefix in BuildChartLayout.
            BuildChartLayout(dt, 1, type, dt2);
        }
        else
        {
            BuildChartLayout(dt, 0, type, dt2);
        }
    }



    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuildChartLayout(DataTable dt, int objType, string dataType, DataTable dt2)
    {
        // The old charts are removed before the early return below, so stale charts never stay on
        // screen.
        pnlChart.Controls.Clear();
        if (new Chart().Titles == null) return; // Mono's Chart has no titles, legends or border skin: it draws no chart
        // Reads only the first settings row; callers must pass at least one row, which
        // OnGridSetDataSource ensures by adding a default.
        DataRow dr2 = dt2.Rows[0];
        // Each setting falls back when null or blank: IsCollect 0, threshold 0, name "其他",
        // PieSignStyle 1, PieStyle and ColumnStyle "Default", ColumnNum 9 and ColumnWay 0. Text
        // that is not a number makes these conversions throw.
        int isCollect = Convert.ToInt32(dr2["IsCollect"] == DBNull.Value || dr2["IsCollect"].ToString().TrimEnd() == "" ? "0" : dr2["IsCollect"].ToString().TrimEnd());
        decimal collectThreshold = Convert.ToDecimal(dr2["CollectThreshold"] == DBNull.Value || dr2["CollectThreshold"].ToString().TrimEnd() == "" ? "0" : dr2["CollectThreshold"].ToString().TrimEnd());
        string collectName;
        int displayStyle = default;
        string pieStyle;
        int columnNum = default, columnWay = default;
        string columnStyle;
        collectName = dr2["CollectName"] == DBNull.Value || dr2["CollectName"].ToString().TrimEnd() == "" ? "其他" : dr2["CollectName"].ToString().TrimEnd();
        displayStyle = Convert.ToInt32(dr2["PieSignStyle"] == DBNull.Value || dr2["PieSignStyle"].ToString().TrimEnd() == "" ? "1" : dr2["PieSignStyle"].ToString().TrimEnd());
        pieStyle = Convert.ToString(dr2["PieStyle"] == DBNull.Value || dr2["PieStyle"].ToString().TrimEnd() == "" ? "Default" : dr2["PieStyle"].ToString().TrimEnd());
        columnNum = Convert.ToInt32(dr2["ColumnNum"] == DBNull.Value || dr2["ColumnNum"].ToString().TrimEnd() == "" ? "9" : dr2["ColumnNum"].ToString().TrimEnd());
        columnWay = Convert.ToInt32(dr2["ColumnWay"] == DBNull.Value || dr2["ColumnWay"].ToString().TrimEnd() == "" ? "0" : dr2["ColumnWay"].ToString().TrimEnd());
        columnStyle = Convert.ToString(dr2["ColumnStyle"] == DBNull.Value || dr2["ColumnStyle"].ToString().TrimEnd() == "" ? "Default" : dr2["ColumnStyle"].ToString().TrimEnd());
        // loopTo is fixed at the start; reassigning dt to a sorted copy later keeps the same
        // columns, so the bound stays valid for the rest of the loop.
        for (int i = 0, loopTo = dt.Columns.Count - 1; i <= loopTo; i++)
        {
            string columnName = dt.Columns[i].ColumnName;
            // One chart is made per column, e.g. "1月" and "合计"; the "|标签" label columns end in
            // "标签" and are skipped.
            if (!columnName.EndsWith("月") && columnName != "合计")
                continue;

            // The Tag dictionary holds three entries: the column name mapped to the data,
            // "Setting" mapped to the settings table and "Type" mapped to a one-row table with
            // objType. BuildDetailPanel reads these keys back. The column filter above keeps the
            // data key from ever clashing with "Setting" or "Type".
            var typeTable = new DataTable();
            typeTable.Columns.Add("Type", typeof(int));
            DataRow typeRow = typeTable.NewRow();
            typeRow["Type"] = objType;
            typeTable.Rows.Add(typeRow);
            var chartData = new Dictionary<string, DataTable>();
            chartData.Add(columnName, dt);
            chartData.Add("Setting", dt2);
            chartData.Add("Type", typeTable);

            var panel = new Panel();
            panel.Height = 300;
            pnlChart.Controls.Add(panel);
            // Each new panel is docked to the top and brought to the front, so it is laid out
            // below the panels added before it, keeping the charts in column order from the top.
            panel.Dock = DockStyle.Top;
            panel.BringToFront();

            var chartControl = new Chart();
            chartControl.Height = 300;
            // Pies get a 350-pixel-wide chart and columns 500; any other dataType keeps the
            // control's default width.
            if (Convert.ToString(dataType) == "Pie")
            {
                chartControl.Width = 350;
            }
            else if (Convert.ToString(dataType) == "Column")
            {
                chartControl.Width = 500;
            }
            chartControl.Palette = ChartColorPalette.BrightPastel;
            chartControl.BackColor = Color.WhiteSmoke;
            chartControl.BackSecondaryColor = Color.White;
            chartControl.BorderlineColor = Color.FromArgb(26, 59, 105);
            chartControl.BorderlineDashStyle = ChartDashStyle.Solid;
            chartControl.BorderlineWidth = 2;
            chartControl.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
            chartControl.Margin = new Padding(2);
            chartControl.Tag = chartData;
            chartControl.Cursor = Cursors.Hand;
            // Double-clicking a chart opens its enlarged copy, built from the Tag set just above.
            chartControl.DoubleClick += ChartDetail;

            var title = new Title
            {
                Font = new Font("Trebuchet MS", 12f, FontStyle.Bold),
                ForeColor = Color.FromArgb(26, 59, 105),
                Name = columnName,
                ShadowColor = Color.FromArgb(32, 0, 0, 0),
                ShadowOffset = 3
            };
            string titleText = "";
            // Titles read "客户" (customer) or "区域" (region), followed by the column name and
            // "销售额统计图表".
            if (objType == 0)
                titleText = "客户" + columnName + "销售额统计图表";
            else
                titleText = "区域" + columnName + "销售额统计图表";
            title.Text = titleText;
            chartControl.Titles.Add(title);
            var chartArea = new ChartArea
            {
                Area3DStyle = { Inclination = 15, IsClustered = true, IsRightAngleAxes = false, Perspective = 10, PointGapDepth = 0, Rotation = 10, WallWidth = 0 },
                AxisX = { LabelStyle = { Font = new Font("Trebuchet MS", 9f) }, LineColor = Color.FromArgb(64, 64, 64, 64), MajorGrid = { LineColor = Color.FromArgb(64, 64, 64, 64) } },
                AxisY = { LabelStyle = { Font = new Font("Trebuchet MS", 9f, FontStyle.Bold) }, LineColor = Color.FromArgb(64, 64, 64, 64), MajorGrid = { LineColor = Color.FromArgb(64, 64, 64, 64) } },
                BackColor = Color.Transparent,
                BackSecondaryColor = Color.Transparent,
                BorderColor = Color.FromArgb(64, 64, 64, 64),
                BorderWidth = 0,
                Name = columnName,
                ShadowColor = Color.Transparent
            };
            // Column charts show a label for every category. IsStaggered alternates the label rows
            // so long names overlap less.
            if (Convert.ToString(dataType) == "Column")
            {
                chartArea.AxisX.Interval = 1;
                chartArea.AxisX.IntervalOffset = 1;
                chartArea.AxisX.LabelStyle.IsStaggered = true;
            }

            chartControl.ChartAreas.Add(chartArea);
            chartArea.AxisX.LabelAutoFitMaxFontSize = 8;
            chartArea.AxisX.LabelStyle.IsEndLabelVisible = false;
            chartArea.AxisY.LabelAutoFitMaxFontSize = 8;
            chartArea.BackGradientStyle = GradientStyle.TopBottom;
            // The legend is built disabled and then enabled right after, so it ends up visible and
            // docked at the bottom.
            var legend = new Legend
            {
                Alignment = StringAlignment.Center,
                BackColor = Color.Transparent,
                Docking = Docking.Bottom,
                Enabled = false,
                Font = new Font("Trebuchet MS", 8.25f, FontStyle.Bold),
                IsTextAutoFit = false,
                Name = columnName
            };
            legend.Enabled = true;
            chartControl.Legends.Add(legend);
            // Series, legend and chart area all share the column name, which is how the series
            // finds its legend and area.
            var series = new Series
            {
                Name = columnName,
                BorderColor = Color.FromArgb(180, 26, 59, 105),
                Legend = columnName,
                ChartArea = columnName
            };
            // "Outside" stays in place for column charts and for pie style 3, and it is written
            // into PieLabelStyle below.
            var amountDisplayMethod = "Outside";
            if (Convert.ToString(dataType) == "Pie")
            {
                series.ChartType = SeriesChartType.Pie;
                // PieSignStyle 0 turns pie labels off; 1 keeps outside labels without values; 2
                // adds the values. Other values keep outside labels and leave IsValueShownAsLabel
                // unchanged.
                switch (displayStyle)
                {
                    case 0:
                        {
                            amountDisplayMethod = "Disabled";
                            break;
                        }

                    case 1:
                        {
                            amountDisplayMethod = "Outside";
                            series.IsValueShownAsLabel = false;
                            break;
                        }

                    case 2:
                        {
                            amountDisplayMethod = "Outside";
                            series.IsValueShownAsLabel = true;
                            break;
                        }

                    // Style 3 sets the series Label to the label column's name, e.g. "3月|标签",
                    // pairing with the columns built in OnGridSetDataSource.
                    case 3:
                        {
                            string labelName = "";
                            labelName = columnName + "|标签";
                            series.Label = labelName;
                            break;
                        }

                    default:
                        {
                            amountDisplayMethod = "Outside";
                            break;
                        }
                }
            }
            else if (Convert.ToString(dataType) == "Column")
            {
                // ColumnWay 0 draws vertical columns; any other value draws horizontal bars.
                switch (columnWay)
                {
                    case 0:
                        {
                            series.ChartType = SeriesChartType.Column;
                            break;
                        }

                    default:
                        {
                            series.ChartType = SeriesChartType.Bar;
                            break;
                        }
                }
                series.IsValueShownAsLabel = true;
            }

            series.Color = Color.FromArgb(220, 65, 140, 240);
            // With default settings this gives "PieLabelStyle=Outside, PieDrawingStyle=Default,
            // DrawingStyle=Default"; pie and column charts both get all three keys.
            series.CustomProperties = @"PieLabelStyle=" + amountDisplayMethod + ", PieDrawingStyle=" + pieStyle + ", DrawingStyle=" + columnStyle;
            // When collecting is on, the chart library merges pie slices under the threshold into
            // a single slice, and that slice and its legend entry are named collectName.
            if (isCollect == 1)
            {
                series["CollectedThreshold"] = collectThreshold.ToString();
                series["CollectedLabel"] = collectName;
                series["CollectedLegendText"] = collectName;
            }

            if (objType == 0)
            {
                series.XValueMember = "CustomerNCodeName";
            }
            else
            {
                series.XValueMember = "RegionNCodeName";
            }
            // The points are read from the DataSource by these member names when DataBind runs
            // below.
            series.YValueMembers = columnName;
            chartControl.Series.Add(series);
            if (Convert.ToString(dataType) == "Column")
            {
                // Only column charts are trimmed, to the top columnNum rows plus one "其余合计" row
                // holding the sum of the rest. E.g. 12 rows with columnNum 9 keep rows 0 to 8 and
                // add rows 9 to 11 as a tenth bar; with columnNum 0 every row is folded into that
                // one bar.
                if (dt.Rows.Count > columnNum)
                {
                    DataView dv = dt.DefaultView;
                    dv.Sort = columnName + " DESC";
                    // dt now points at the sorted copy, while the Tag already saved holds the
                    // unsorted table; the detail view sorts again by itself.
                    dt = dv.ToTable();
                    // Clone copies only the columns, so the kept rows are copied in one by one.
                    var dtNew = dt.Clone();
                    for (int j = 0, loopTo2 = columnNum - 1; j <= loopTo2; j++)
                    {
                        DataRow sourceRow = dt.Rows[j];
                        DataRow newRow = dtNew.NewRow();
                        newRow.ItemArray = sourceRow.ItemArray; // 复制所有值到新行
                        dtNew.Rows.Add(newRow);
                    }
                    var dr = dtNew.NewRow();
                    // The total row's name goes into whichever name column exists, so the one row
                    // serves both customer and region charts.
                    if (dtNew.Columns.Contains("CustomerNCodeName"))
                    {
                        dr["CustomerNCodeName"] = "其余合计";
                    }

                    if (dtNew.Columns.Contains("RegionNCodeName"))
                    {
                        dr["RegionNCodeName"] = "其余合计";
                    }

                    decimal total = default;
                    for (int j = columnNum, loopTo1 = dt.Rows.Count - 1; j <= loopTo1; j++)
                    {
                        DataRow dr1 = dt.Rows[j];
                        // Null or blank amounts count as 0 in the remaining total.
                        decimal tmpSum = Convert.ToDecimal(dr1[columnName] == DBNull.Value || dr1[columnName].ToString().TrimEnd() == "" ? "0" : dr1[columnName].ToString().TrimEnd());
                        total += tmpSum;
                    }
                    dr[columnName] = total;
                    dtNew.Rows.Add(dr);
                    chartControl.DataSource = dtNew;
                }
                else
                {
                    // At or below the limit all rows are charted, still sorted by amount from high
                    // to low.
                    DataView dv = dt.DefaultView;
                    dv.Sort = columnName + " DESC";
                    dt = dv.ToTable();
                    chartControl.DataSource = dt;
                }
            }
            else
            {
                // Pie charts bind the whole table unsorted and untrimmed; small slices are handled
                // only by the collect settings.
                chartControl.DataSource = dt;
            }

            // DataBind must come after the series and DataSource are set, because it builds the
            // points from XValueMember and YValueMembers.
            chartControl.DataBind();
            panel.Controls.Add(chartControl);
            chartControl.BringToFront();
            // The panel is added, docked and brought to the front again once the chart is inside
            // it, keeping the same place in the stack.
            pnlChart.Controls.Add(panel);
            panel.Dock = DockStyle.Top;
            panel.BringToFront();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ChartDetail(object sender, EventArgs e)
    {
        Panel detailPanel = default;
        try
        {
            // A sender that is not a Chart, or a Tag that is not the expected dictionary, gives
            // null here. A null sender makes the next line throw into the catch, and a null
            // dictionary gives an empty chart.
            var chartData = (sender as Chart).Tag as Dictionary<string, DataTable>;
            detailPanel = BuildDetailPanel(chartData);
            detailPanel.BorderStyle = BorderStyle.FixedSingle;
            // Each double-click replaces the stored popup, so PanelDetail closes only the one
            // opened most recently.
            _popupContainer = new TSPopupContainer(this.grdMain, detailPanel);
            // Centers the 960 by 720 panel on the virtual screen, e.g. a 1920 by 1080 screen gives
            // (1920 - 960 + 1) / 2 = 480 and (1080 - 720 + 1) / 2 = 180 with integer division.
            _popupContainer.Show((SystemInformation.VirtualScreen.Width - detailPanel.Width + 1) / 2, (SystemInformation.VirtualScreen.Height - detailPanel.Height + 1) / 2);
        }
        catch (Exception ex)
        {
            // Any failure while building or showing the popup goes to the shared error handler
            // instead of leaving the double-click event.
            WinFunction.DealWithError(ex);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Panel BuildDetailPanel(Dictionary<string, DataTable> chartData)
    {
        // The panel is returned even for a null or empty dictionary, holding a chart with no
        // series.
        var chart = new Chart();
        if (chartData != null && chartData.Keys.Count > 0)
        {
            string columnName = "";
            var dataTable = new DataTable();
            var settingTable = new DataTable();
            int objType = default;
            // Every key other than "Setting" and "Type" is treated as the charted column, so the
            // dictionary must hold only one such key.
            foreach (string key in chartData.Keys)
            {
                if (key == "Setting")
                {
                    settingTable = chartData[key];
                }
                else
                {
                    if (key == "Type")
                    {
                        objType = Convert.ToInt32(chartData[key].Rows[0]["Type"]);
                    }
                    else
                    {
                        dataTable = chartData[key];
                        columnName = key;
                    }
                }
            }

            var settingRow = settingTable.Rows[0];
            // ChartType is read here without the null fallback used for the other settings; 0
            // gives a pie and any other value gives columns.
            string chartType = Convert.ToInt32(settingRow["ChartType"]) == 0 ? "Pie" : "Column";
            int isCollect = Convert.ToInt32(settingRow["IsCollect"] == DBNull.Value || settingRow["IsCollect"].ToString().TrimEnd() == "" ? "0" : settingRow["IsCollect"].ToString().TrimEnd());
            decimal collectThreshold = Convert.ToDecimal(settingRow["CollectThreshold"] == DBNull.Value || settingRow["CollectThreshold"].ToString().TrimEnd() == "" ? "0" : settingRow["CollectThreshold"].ToString().TrimEnd());
            string collectName = (settingRow["CollectName"] == DBNull.Value || settingRow["CollectName"].ToString().TrimEnd() == "") ? "其他" : settingRow["CollectName"].ToString().TrimEnd();
            int displayStyle = Convert.ToInt32(settingRow["PieSignStyle"] == DBNull.Value || settingRow["PieSignStyle"].ToString().TrimEnd() == "" ? "1" : settingRow["PieSignStyle"].ToString().TrimEnd());
            string pieStyle = Convert.ToString((settingRow["PieStyle"] == DBNull.Value || settingRow["PieStyle"].ToString().TrimEnd() == "") ? "Default" : settingRow["PieStyle"].ToString().TrimEnd());
            int columnNum = Convert.ToInt32(settingRow["ColumnNum"] == DBNull.Value || settingRow["ColumnNum"].ToString().TrimEnd() == "" ? "9" : settingRow["ColumnNum"].ToString().TrimEnd());
            int columnWay = Convert.ToInt32(settingRow["ColumnWay"] == DBNull.Value || settingRow["ColumnWay"].ToString().TrimEnd() == "" ? "0" : settingRow["ColumnWay"].ToString().TrimEnd());
            string columnStyle = Convert.ToString((settingRow["ColumnStyle"] == DBNull.Value || settingRow["ColumnStyle"].ToString().TrimEnd() == "") ? "Default" : settingRow["ColumnStyle"].ToString().TrimEnd());
            // The same settings as BuildChartLayout apply at 960 by 720 with white backgrounds,
            // matching the panel size that ChartDetail centers.
            chart.Size = new Size(960, 720);
            chart.Palette = ChartColorPalette.BrightPastel;
            chart.BackColor = Color.White;
            chart.BackSecondaryColor = Color.White;
            chart.BorderlineColor = Color.FromArgb(26, 59, 105);
            chart.BorderlineDashStyle = ChartDashStyle.Solid;
            chart.BorderlineWidth = 2;
            chart.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
            chart.Margin = new Padding(2);
            chart.Titles.Clear();
            var title = new Title
            {
                Font = new Font("Trebuchet MS", 12f, FontStyle.Bold),
                ForeColor = Color.FromArgb(26, 59, 105),
                Name = columnName,
                ShadowColor = Color.FromArgb(32, 0, 0, 0),
                ShadowOffset = 3
            };
            string titleText = "";
            if (objType == 0)
                titleText = "客户" + columnName + "销售额统计图表";
            else
                titleText = "区域" + columnName + "销售额统计图表";
            title.Text = titleText;
            chart.Titles.Add(title);
            chart.ChartAreas.Clear();
            var chartArea = new ChartArea
            {
                Area3DStyle = { Inclination = 15, IsClustered = true, IsRightAngleAxes = false, Perspective = 10, PointGapDepth = 0, Rotation = 10, WallWidth = 0 },
                AxisX = { LabelStyle = { Font = new Font("Trebuchet MS", 9f) }, LineColor = Color.FromArgb(64, 64, 64, 64), MajorGrid = { LineColor = Color.FromArgb(64, 64, 64, 64) } },
                AxisY = { LabelStyle = { Font = new Font("Trebuchet MS", 9f, FontStyle.Bold) }, LineColor = Color.FromArgb(64, 64, 64, 64), MajorGrid = { LineColor = Color.FromArgb(64, 64, 64, 64) } },
                BackColor = Color.White,
                BackSecondaryColor = Color.White,
                BorderColor = Color.FromArgb(64, 64, 64, 64),
                BorderWidth = 0,
                Name = columnName,
                ShadowColor = Color.White
            };
            if (chartType == "Column")
            {
                chartArea.AxisX.Interval = 1;
                chartArea.AxisX.IntervalOffset = 1;
                chartArea.AxisX.LabelStyle.IsStaggered = true;
            }
            chart.ChartAreas.Add(chartArea);
            chartArea.AxisX.LabelAutoFitMaxFontSize = 8;
            chartArea.AxisX.LabelStyle.IsEndLabelVisible = false;
            chartArea.AxisY.LabelAutoFitMaxFontSize = 8;
            chartArea.BackGradientStyle = GradientStyle.TopBottom;
            chart.Legends.Clear();
            var legend = new Legend
            {
                Alignment = System.Drawing.StringAlignment.Center,
                BackColor = Color.White,
                Docking = Docking.Bottom,
                Enabled = false,
                Font = new Font("Trebuchet MS", 8.25f, FontStyle.Bold),
                IsTextAutoFit = false,
                Name = columnName
            };
            legend.Enabled = true;
            chart.Legends.Add(legend);
            chart.Series.Clear();
            Series series = new Series();
            series.Name = columnName;
            series.BorderColor = Color.FromArgb(180, 26, 59, 105);
            series.Legend = columnName;
            series.ChartArea = columnName;
            string amountDisplayMethod = "Outside";
            if (chartType == "Pie")
            {
                series.ChartType = SeriesChartType.Pie;
                // Only styles 0, 1 and 2 are handled here. Style 3 keeps "Outside" with no label
                // column, so the enlarged pie does not show the custom labels.
                if (displayStyle == 0)
                {
                    amountDisplayMethod = "Disabled";
                }
                else
                {
                    amountDisplayMethod = "Outside";
                    if (displayStyle == 1)
                    {
                        series.IsValueShownAsLabel = false;
                    }
                    else if (displayStyle == 2)
                    {
                        series.IsValueShownAsLabel = true;
                    }
                }
            }
            else if (chartType == "Column")
            {
                if (columnWay == 0)
                {
                    series.ChartType = SeriesChartType.Column;
                }
                else
                {
                    series.ChartType = SeriesChartType.Bar;
                }
                series.IsValueShownAsLabel = true;
            }
            series.Color = Color.FromArgb(220, 65, 140, 240);
            series.CustomProperties = string.Concat(new string[]
            {
                    "PieLabelStyle=",
                    amountDisplayMethod,
                    ", PieDrawingStyle=",
                    pieStyle,
                    ", DrawingStyle=",
                    columnStyle
            });
            if (isCollect == 1)
            {
                series["CollectedThreshold"] = collectThreshold.ToString();
                series["CollectedLabel"] = collectName;
                series["CollectedLegendText"] = collectName;
            }
            if (objType == 0)
            {
                series.XValueMember = "CustomerNCodeName";
            }
            else
            {
                series.XValueMember = "RegionNCodeName";
            }
            series.YValueMembers = columnName;
            chart.Series.Add(series);
            if (chartType == "Column")
            {
                // Same top-N trimming as BuildChartLayout: rows are sorted by amount, the first
                // columnNum are kept, and the rest are summed into one "其余合计" row.
                if (dataTable.Rows.Count > columnNum)
                {
                    DataView dv = dataTable.DefaultView;
                    dv.Sort = columnName + " DESC";
                    dataTable = dv.ToTable();
                    var dtNew = dataTable.Clone();
                    // The bound j < columnNum copies the same rows as the j <= columnNum - 1 loop
                    // in BuildChartLayout.
                    for (int j = 0, count = columnNum;
                                            j < count; j++)
                    {
                        DataRow sourceRow = dataTable.Rows[j];
                        DataRow newRow = dtNew.NewRow();
                        newRow.ItemArray = sourceRow.ItemArray; // 复制所有值到新行
                        dtNew.Rows.Add(newRow);
                    }
                    DataRow totalRow = dtNew.NewRow();
                    if (dtNew.Columns.Contains("CustomerNCodeName"))
                    {
                        totalRow["CustomerNCodeName"] = "其余合计";
                    }

                    if (dtNew.Columns.Contains("RegionNCodeName"))
                    {
                        totalRow["RegionNCodeName"] = "其余合计";
                    }

                    decimal total = default(decimal);
                    for (int k = columnNum, last = dataTable.Rows.Count - 1; k <= last; k++)
                    {
                        DataRow restRow = dataTable.Rows[k];
                        decimal value = Convert.ToDecimal(restRow[columnName] == DBNull.Value || restRow[columnName].ToString().TrimEnd() == "" ? "0" : restRow[columnName].ToString().TrimEnd());
                        total = total + value;
                    }
                    totalRow[columnName] = total;
                    dtNew.Rows.Add(totalRow);
                    chart.DataSource = dtNew;
                }
                else
                {
                    DataView dv = dataTable.DefaultView;
                    dv.Sort = columnName + " DESC";
                    dataTable = dv.ToTable();
                    chart.DataSource = dataTable;
                }
            }
            else
            {
                chart.DataSource = dataTable;
            }
            chart.DataBind();
        }
        Panel panel = new Panel();
        panel.Size = new Size(960, 720);
        panel.BackColor = Color.White;
        panel.Controls.Add(chart);
        chart.Dock = DockStyle.Fill;
        chart.BringToFront();
        // Clicking the enlarged chart closes the popup, because the chart fills the whole panel
        // and covers it.
        chart.Click += PanelDetail;
        return panel;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PanelDetail(object sender, EventArgs e)
    {
        try
        {
            // Only the most recent popup is tracked; with none open yet, the click does nothing.
            if (_popupContainer != null)
                _popupContainer.Close();
        }
        catch (Exception ex)
        {
            WinFunction.DealWithError(ex);
        }
    }


    /// <summary>
    /// Its signature matches the grid's DataBindingComplete event, and it colors each bound row by
    /// its name text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddChartColumn(object sender, DataGridViewBindingCompleteEventArgs e)
    {
        int i = default;
        DataGridViewRow gridRow = default;
        DataRow dr = default;
        DataRowView rowView = default;
        try
        {
            string keyColumn = "";
            int resultConfigTable = _resultConfigTable;
            // Only a value of 3 selects the region column here, while 2 uses the customer column.
            if (resultConfigTable == 3)
            {
                keyColumn = "RegionNCodeName";
            }
            else
            {
                keyColumn = "CustomerNCodeName";
            }
            for (i = 0; i <= grdMain.Rows.Count - 1; i++)
            {
                gridRow = grdMain.Rows[i];
                dr = null;
                // Rows not bound to a DataRowView, such as the new-row placeholder, are skipped
                // and keep their color.
                if (gridRow != null)
                {
                    rowView = gridRow.DataBoundItem as DataRowView;
                    if (rowView != null)
                    {
                        dr = (DataRow)rowView.Row;
                    }
                }
                if (dr != null)
                {
                    // Any row whose name contains "合计" gets the period color; every other bound
                    // row is reset to the normal background, so colors from an earlier binding do
                    // not stay.
                    if (dr[keyColumn].ToString().TrimEnd().Contains("合计"))
                        gridRow.DefaultCellStyle.BackColor = ZalveZa.Styles.Sheet.ColorGridBookPeriod;
                    else
                        gridRow.DefaultCellStyle.BackColor = ZalveZa.Styles.Sheet.ColorGridBackground;
                }
            }
        }
        catch (Exception ex)
        {
            // Errors, such as a missing name column in the bound table, go to the shared handler;
            // rows before the failing one keep their new colors.
            WinFunction.DealWithError(ex);
        }
    }
}
}

/*
 * Shows a two-tab page for purchase price settings, loads each grid from a remote call, and writes
 * the edited values back when the user confirms. The constructor builds the grid columns, then
 * fetches the data for each tab. Binding the limit grid raises DataBindingComplete, which applies
 * per-row cell settings and empty-value rules taken from the returned rows. Confirming sends the
 * limit rows and the first "other" row as two update calls with key/value pairs. The page closes
 * only after both calls get through without an exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using UIControl = ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.Data;

namespace ZalveZa.SBBase
{
    public partial class PurchasePriceConfig : UIPageBase
    {
        public PurchasePriceConfig(StringDict pageParms)
        {
            InitializeComponent();
            // The empty PageTitle and the empty header and tab texts in this file are set as they
            // stand; no label text is assigned here.
            this.DialogSizeAuto = true;
            this.PageTitle = "";
            // Both grids get their columns before any data is bound, so the DataBindingComplete
            // handler can already find the "ConfigValue" cell by name when QueryAndBind sets the
            // DataSource.
            SetGrdLimit();
            SetGrdOther();
            // Each query binds its own grid, so the two can run in either order. Any exception
            // here propagates out of the constructor, because neither method catches.
            QueryAndBind();
            QueryOtherConfig();
        }

        /// <summary>
        /// Column 0 is the read-only caption and column 1 the editable value. btnConfirm_Click
        /// relies on this order when it reads Cells[1].
        /// </summary>
        private void SetGrdLimit()
        {
            UIControl.TSDataGridViewTextBoxColumn column;

            // The designer makes the grid read-only, so this re-enables editing at grid level.
            // Per-column ReadOnly then keeps only the value column editable.
            grdLimit.ReadOnly = false;
            grdLimit.TSGridCellButtonClick += new DataGridViewCellEventHandler(grdLimit_TSGridCellButtonClick);

            column = new UIControl.TSDataGridViewTextBoxColumn();
            grdLimit.Columns.Add(column);
            column.HeaderText = "";
            column.Name = "FieldCaption";
            column.DataPropertyName = "FieldCaption";
            column.UseCheckBox = false;
            column.TSValueType = UIControl.enTSTextBoxValueType.TSText;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.ReadOnly = true;
            column.Width = 110;
            // This CanBeEmpty is only a starting value. grdLimit_DataBindingComplete replaces it
            // per cell with the row's own "CanBeEmpty" field.
            column.CanBeEmpty = true;

            column = new UIControl.TSDataGridViewTextBoxColumn();
            grdLimit.Columns.Add(column);
            column.HeaderText = "";
            column.Name = "ConfigValue";
            column.DataPropertyName = "ConfigValue";
            column.UseCheckBox = false;
            column.TSValueType = UIControl.enTSTextBoxValueType.TSNumeric;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.ReadOnly = false;
            column.Width = 280;
            column.CanBeEmpty = true;

            column.PromptButtonType = UIControl.enPromptButtonType.BtnNone;
            column.DataSourceUuniform = false;
        }
        /// <summary>
        /// Same caption/value column layout as the limit grid. The value column ends up with
        /// UseCheckBox true, because the later assignment overrides the earlier false.
        /// </summary>
        private void SetGrdOther()
        {
            UIControl.TSDataGridViewTextBoxColumn column;

            this.grdOther.ReadOnly = false;

            column = new UIControl.TSDataGridViewTextBoxColumn();
            this.grdOther.Columns.Add(column);
            column.HeaderText = "";
            column.Name = "FieldCaption";
            column.DataPropertyName = "FieldCaption";
            column.UseCheckBox = false;
            column.TSValueType = UIControl.enTSTextBoxValueType.TSText;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.ReadOnly = true;
            column.Width = 250;
            column.CanBeEmpty = true;

            column = new UIControl.TSDataGridViewTextBoxColumn();
            this.grdOther.Columns.Add(column);
            column.HeaderText = "";
            column.Name = "ConfigValue";
            column.DataPropertyName = "ConfigValue";
            column.UseCheckBox = false;
            column.TSValueType = UIControl.enTSTextBoxValueType.TSNumeric;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.ReadOnly = false;
            // With the value cell shown as a check box, btnConfirm_Click treats both "False" and
            // "0" as off when it saves.
            column.UseCheckBox = true;
            column.Width = 100;
            column.CanBeEmpty = true;
        }

        /// <summary>
        /// Passes an empty list to the password page as its ReturnValue, then reads it back after
        /// ShowDialogPage returns. If the list is still empty, the clicked cell keeps its old
        /// value. Otherwise the first element becomes the cell's value.
        /// </summary>
        private void grdLimit_TSGridCellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // 弹出确认密码的页面
                List<string> listValue = new List<string>();
                // The page is looked up by the key "234", and the cast requires that the returned
                // page is a PurchasePriceConfigPassword. Any other type throws and is reported by
                // DealWithError.
                PurchasePriceConfigPassword configPassword = (PurchasePriceConfigPassword)RequestPage.GetPageByURL("234");
                configPassword.ReturnValue = listValue;
                RequestPage.ShowDialogPage(configPassword);

                if (listValue.Count > 0)
                {
                    this.grdLimit[e.ColumnIndex, e.RowIndex].Value = listValue[0];
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        #region 函数
        //取限价设置数据
        private void QueryAndBind()
        {
            //确认输入输出的值
            int resultDBCode = 0;
            CYSAREX.Data.Contants.enDataProxyError resultType = 0;
            string resultMessage = "";
            int resultRecordCount = 0;
            DataView workSpace = null;
            DataSet resultSet = null;

            //初始化数据表
            DataTable queryTable = new DataTable("IN");
            // SessionID and LoginName are never set, so the single input row sends DBNull for
            // both. AcceptChanges marks that row as unchanged before it is sent.
            queryTable.Columns.Add("SessionID", typeof(long));
            queryTable.Columns.Add("LoginName", typeof(string));
            DataRow queryRow = queryTable.NewRow();
            queryTable.Rows.Add(queryRow);
            queryTable.AcceptChanges();

            //查找数据
            DataView resultView = WSSynCaller.Execute(118,
                                                queryTable,
                                                "",
                                                ref workSpace,
                                                ref resultSet,
                                                ref resultDBCode,
                                                ref resultType,
                                                ref resultMessage,
                                                ref resultRecordCount);
            // The database code, result type and message returned by call 118 go to ParseDBReturn
            // before the view is bound to the grid.
            WinFunction.ParseDBReturn(resultDBCode, resultType, resultMessage);

            //绑定控件
            grdLimit.DataSource = resultView;
        }

        //取其他设置数据
        private void QueryOtherConfig()
        {
            //确认输入输出的值
            int resultDBCode = 0;
            CYSAREX.Data.Contants.enDataProxyError resultType = 0;
            string resultMessage = "";
            int resultRecordCount = 0;
            DataView workSpace = null;
            DataSet resultSet = null;

            //初始化数据表
            DataTable queryTable = new DataTable("IN");
            queryTable.Columns.Add("ConfigCategoryID", typeof(long));
            DataRow queryRow = queryTable.NewRow();
            // The request asks only for configuration category 2200. Whatever rows call 4100
            // returns for it fill the "other" grid.
            queryRow["ConfigCategoryID"] = 2200;
            queryTable.Rows.Add(queryRow);
            queryTable.AcceptChanges();

            //查找数据
            DataView resultView = WSSynCaller.Execute(4100,
                                                queryTable,
                                                "",
                                                ref workSpace,
                                                ref resultSet,
                                                ref resultDBCode,
                                                ref resultType,
                                                ref resultMessage,
                                                ref resultRecordCount);
            WinFunction.ParseDBReturn(resultDBCode, resultType, resultMessage);

            //绑定控件
            grdOther.DataSource = resultView;
        }
        #endregion

        #region 事件
        // 对表格绑定完成时，读取各行的属性并设置“预设值”单元格
        private void grdLimit_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                DataRowView tempRowView;
                UIControl.TSDataGridViewTextBoxCell tempValueCell;
                TSDataGridViewColumnInfoExt newCellInfo = null;

                // Walks every grid row. Rows without a DataRowView behind them are skipped, and so
                // are rows whose "ConfigValue" cell is not a TSDataGridViewTextBoxCell.
                for (int index = 0; index < grdLimit.RowCount; index++)
                {
                    tempRowView = grdLimit.Rows[index].DataBoundItem as DataRowView;
                    if (tempRowView != null)
                    {
                        tempValueCell = grdLimit["ConfigValue", index] as UIControl.TSDataGridViewTextBoxCell;
                        if (tempValueCell != null)
                        {
                            // SetCellProperties reads the bound DataRow for the "ConfigValue"
                            // field and may return a column-info object for this one cell.
                            WinFunction.SetCellProperties(tempValueCell, "ConfigValue", (DataRow)tempRowView.Row, null, out newCellInfo);
                            if (newCellInfo != null)
                            {
                                // Because the entry is keyed by cell, it is overwritten when
                                // already present, so repeated binding events do not add the same
                                // cell twice.
                                if (grdLimit.CellInfoExt.ContainsKey(tempValueCell))
                                {
                                    grdLimit.CellInfoExt[tempValueCell] = newCellInfo;
                                }
                                else
                                {
                                    grdLimit.CellInfoExt.Add(tempValueCell, newCellInfo);
                                }
                            }

                            //允许空值（数据库结构级）：DataBoundItem[index]["CanBeEmpty"]
                            tempValueCell.CanBeEmpty = ((System.Convert.ToBoolean(tempRowView["CanBeEmpty"])));
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                WinFunction.DealWithError(exe);
            }
        }

        public override void PreShowPage()
        {
            // The base preparation runs first, and the ready event is raised after it.
            base.PreShowPage();

            // 触发UI Ready 事件
            OnPageReady(new UIReadyEventArgs());

        }

        //保存
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // 限价设置
                #region
                DataTable queryTable = new DataTable("IN");
                queryTable.Columns.Add("SessionID", typeof(long));
                queryTable.Columns.Add("LoginName", typeof(string));
                queryTable.Columns.Add("ConfigKey", typeof(string));
                queryTable.Columns.Add("ConfigValue", typeof(string));

                //传递要修改的值
                DataRow queryRow1 = queryTable.NewRow();
                queryRow1["ConfigKey"] = "PMLimitPriceEffectMode";
                // Cells[1] is the "ConfigValue" column, because SetGrdLimit adds the caption
                // column first.
                queryRow1["ConfigValue"] = grdLimit.Rows[0].Cells[1].Value;
                queryTable.Rows.Add(queryRow1);

                DataRow queryRow2 = queryTable.NewRow();
                queryRow2["ConfigKey"] = "PMLimitPriceNotPass";
                queryRow2["ConfigValue"] = grdLimit.Rows[1].Cells[1].Value;
                queryTable.Rows.Add(queryRow2);

                DataRow queryRow3 = queryTable.NewRow();
                queryRow3["ConfigKey"] = "PMLimitPricePassword";
                queryRow3["ConfigValue"] = grdLimit.Rows[2].Cells[1].Value;
                queryTable.Rows.Add(queryRow3);

                queryTable.AcceptChanges();

                //取值
                int resultDBCode = 0;
                CYSAREX.Data.Contants.enDataProxyError resultType = 0;
                string resultMessage = "";
                int resultRecordCount = 0;
                DataView workSpace = null;
                DataSet resultSet = null;

                // All three key/value rows go in one call to 108. SessionID and LoginName are left
                // as DBNull, as in the queries.
                WSSynCaller.Execute(108,
                            queryTable,
                            "",
                            ref workSpace,
                            ref resultSet,
                            ref resultDBCode,
                            ref resultType,
                            ref resultMessage,
                            ref resultRecordCount);
                WinFunction.ParseDBReturn(resultDBCode, resultType, resultMessage);
                #endregion

                // 其他设置
                #region
                DataTable queryTable2 = new DataTable("IN");
                queryTable2.Columns.Add("SessionID", typeof(long));
                queryTable2.Columns.Add("LoginName", typeof(string));
                queryTable2.Columns.Add("ConfigKey", typeof(string));
                // Here ConfigValue is a byte column, so the check-box state is stored as 0 or 1
                // rather than as text.
                queryTable2.Columns.Add("ConfigValue", typeof(byte));

                DataRow queryRow21 = queryTable2.NewRow();
                // The key comes from the first row of the bound DataView, and TrimEnd with an
                // empty array strips trailing white space. Only this first "other" setting is
                // sent.
                queryRow21["ConfigKey"] = ((DataView)grdOther.DataSource)[0]["ConfigKey"].ToString().TrimEnd(new char[0]);
                // The cell text is compared after trimming. For example, "False" or "0" is saved
                // as 0, while "True", "1" or any other text is saved as 1.
                if (grdOther.Rows[0].Cells["ConfigValue"].Value.ToString().TrimEnd(new char[0]) == "False" || grdOther.Rows[0].Cells["ConfigValue"].Value.ToString().TrimEnd(new char[0]) == "0")
                {
                    queryRow21["ConfigValue"] = 0;
                }
                else
                {
                    queryRow21["ConfigValue"] = 1;
                }
                queryTable2.Rows.Add(queryRow21);
                queryTable2.AcceptChanges();

                DataView workSpace2 = null;
                DataSet resultSet2 = null;

                // The result variables from the first call are reused here and overwritten by this
                // second call to 108, which has its own workspace and result set.
                WSSynCaller.Execute(108,
                        queryTable2,
                        "",
                        ref workSpace2,
                        ref resultSet2,
                        ref resultDBCode,
                        ref resultType,
                        ref resultMessage,
                        ref resultRecordCount);
                WinFunction.ParseDBReturn(resultDBCode, resultType, resultMessage);
                #endregion

                // This line is reached only if neither call nor ParseDBReturn threw. On an
                // exception the page stays open and DealWithError reports it.
                this.Close();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Closes the page without sending anything, so edits in either grid are discarded.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        #endregion
    }
}

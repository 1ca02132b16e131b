/*
 * A WinForms page shows and edits one factory series: its header fields, the materials it
 * authorises for each material type, and its bottom settings. LoadFactorySeriesMaterial fetches a
 * three-table result through DataProxy: the item rows go into m_dvMaterialItemData1, the types
 * into m_dvMaterialType1, and the third table only sets m_bLimitSeriesMaterial. LoadMaterialItem
 * then filters the item view by the MaterialTypeID of the grid's current row and caches that type.
 * Save packs the grid and combo values into named tables and sends them to the server together
 * with the limit flag. CreateMainRow, Save and the filtering branches of LoadMaterialItem use the
 * item view without a null check, so LoadFactorySeriesMaterial has to run first.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Web.Script.Serialization;

using ZalveZa.PERef;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using CYSAREX.DataBase;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using CYSAREX.Serializer;
using CYSAREX.Serializer.IData;
using CYSAREX.Serializer.IPers;
using CYSAREX.Serializer.IViews;
using CYSAREX.Serializer.Services;
using ZalveZa.WP.IArgs;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    public partial class WPFactorySeriesMaterial : UIPageBase
    {
        #region 内部成员

        /// <summary>
        /// Caches the material type of the grid's current row or of the type combo.
        /// grdMain_CellLeave compares against it so that items are reloaded only when the type
        /// really changes.
        /// </summary>
        private long MaterialTypeID
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as true in the constructor. PreShowPage reads it to switch the grid to material
        /// values.
        /// </summary>
        public bool Editable
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the DefaultView of table 0 from the load result. LoadMaterialItem and Save change
        /// its RowFilter.
        /// </summary>
        private DataView m_dvMaterialItemData;
        /// <summary>
        /// 物料材质项目
        /// </summary>
        /// <value>The m_dv material item data.</value>
        private DataView m_dvMaterialItemData1
        {
            get { return m_dvMaterialItemData; }
            set { m_dvMaterialItemData = value; }
        }

        /// <summary>
        /// Holds the DefaultView of table 1 from the load result. Apart from this assignment it is
        /// only used in Dispose.
        /// </summary>
        private DataView m_dvMaterialType;
        /// <summary>
        /// 物料类型
        /// </summary>
        /// <value>The m_dv material type.</value>
        private DataView m_dvMaterialType1
        {
            get { return m_dvMaterialType; }
            set { m_dvMaterialType = value; }
        }

        /// <summary>
        /// Sent to the save call as bLimitSeriesMaterial. It becomes true when the load returns
        /// rows in its third table or when cmdLimitSeriesMaterial is clicked, and false after
        /// cmdMainQuery.
        /// </summary>
        private bool m_bLimitSeriesMaterial
        {
            get;
            set;
        }


        /// <summary>
        /// 当前选择的物料项
        /// </summary>
        private DataRowView _SelectedMaterialItem;
        /// <summary>
        /// 当前选择的物料项
        /// </summary>
        /// <value>The m_ drv selected material item.</value>
        private DataRowView m_drvSelectedMaterialItem
        {
            get { return _SelectedMaterialItem; }
            set
            {
                _SelectedMaterialItem = value;
            }
        }

        #endregion

        #region 内部方法

        //显示授权物料
        public void LoadFactorySeriesMaterial(long lFactorySeriesID, long lDoorStructSeriesID)
        {
            // Both ids go in as input parameters to the proxy call with code 609. The result must
            // have at least three tables, or the indexing below throws.
            Parms parms = new Parms();

            parms.Add("FactorySeriesID", lFactorySeriesID, ParameterDirection.Input);
            parms.Add("DoorStructSeriesID", lDoorStructSeriesID, ParameterDirection.Input);
            DataSet ds = (DataSet)DataProxy.Instance.ExecuteProxy("PBD.ProductFactorySeriesDA.GetFactorySeriesMaterial", 609, parms);
            
                m_dvMaterialItemData1 = ds.Tables[0].DefaultView;
            
            m_dvMaterialType1 = ds.Tables[1].DefaultView;
            grdMain.Rows.CollapseAll();
            // The cached type and the limit flag are refreshed only when the grid has a current
            // row; otherwise they keep their earlier values.
            if (grdMain.CurrentRow != null)
            {
                MaterialTypeID = Convert.ToInt64(grdMain.CurrentRow.Cells["MaterialTypeID"].Value);

                // The flag is true if the third table has any row at all; its contents are not
                // read.
                m_bLimitSeriesMaterial = ds.Tables[2].Rows.Count > 0;
            }
        }
        
        //取得门头系列设定
        public void GetFactorySeriesSetting(DataRow drResult)
        {
            // Copies the header controls into the caller's row with the text trimmed, which is the
            // reverse of LoadFactorySeriesSetting. lblID.Tag is copied as it is.
            drResult["FactorySeriesID"] = lblID.Tag;
            drResult["SeriesNo"] = lblNo.Text.Trim();
            drResult["SeriesName"] = lblName.Text.Trim();

            drResult["MaterialColorSettingType"] = cboMaterialColorSettingType.SelectedItemValue;
            drResult["Remark"] = txtRemark.Text.Trim();

            // Available is written as the text "true" or "false", not as a boolean.
            // LoadFactorySeriesSetting parses that text back.
            string sEnable = "false";
            if (this.chkEnable.Checked)
                sEnable = "true";
            drResult["Available"] = sEnable;
        }
    
        //显示门扇系列设置
        public void LoadFactorySeriesSetting(DataRow drResult)
        {
            // The id is kept as a string in lblID.Tag. Later code turns it into a number with
            // Convert.ToInt64, and cmdLimitSeriesMaterial treats a null Tag as meaning no series
            // has been defined yet.
            lblID.Tag = drResult["FactorySeriesID"].ToString();
            lblNo.Text = drResult["SeriesNo"].ToString();
            lblName.Text = drResult["SeriesName"].ToString();
            // Convert.ToInt32 throws on DBNull, so the row must carry a MaterialColorSettingType
            // value.
            MaterialColorSettingType = Convert.ToInt32(drResult["MaterialColorSettingType"]);
            txtRemark.Text = drResult["Remark"].ToString();
            // The comparison ignores case, so "True" checks the box, while "1" or an empty value
            // clears it.
            if (drResult["Available"].ToString().ToLower() == "true")
                chkEnable.Checked = true;
            else
                chkEnable.Checked = false;
        }
        #endregion
        public WPFactorySeriesMaterial()
        {
            this.InitializeComponent();
            
            Editable = true;
        }

        #region 内部事件
        private void objProductFactorySeriesSetting_AfterOpenResult(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // Results that arrive after the page has closed are ignored, and only an OK result
            // loads the row.
            if (IsClosed)
                return;
            if (e.UIResult == UIExecuteResult.OK)
            {
                LoadFactorySeriesSetting(e.ResultRow);
            }
        }
        //初始化门头系列授权物料
        public override void PreShowPage()
        {
            // Only an editable page switches the grid to material values; a read-only page keeps
            // the grid's default type.
            if (Editable)
            {
                grdMain.ControlType = enTSGridValueType.Material;
            }

            // The colour-setting combo is bound before the prompt bindings are set up.
            LoadMaterialColorSettingType();

            // Two prompt bindings: the combo's MaterialTypeID property uses the material type list
            // prompt, and its MaterialItemID property uses the material item list prompt.
            ZalveZa.UIControl.PromptControlValue[] value_prompt = new ZalveZa.UIControl.PromptControlValue[2];
            value_prompt[0] = new ZalveZa.UIControl.PromptControlValue();
            value_prompt[0].PropertyName = "MaterialTypeID";
            value_prompt[0].ParmType = PromptParmTypes.MaterialTypeList;
            value_prompt[1] = new ZalveZa.UIControl.PromptControlValue();
            value_prompt[1].PropertyName = "MaterialItemID";
            value_prompt[1].ParmType = PromptParmTypes.MaterialItemList;
            cboMaterialItem.BindParmTypes = value_prompt;
        }

        #region 物料类型
        //-------------------------物料类型------------------------
        private void LoadMaterialColorSettingType()
        {
            // Runs the prompt query with empty parameter sets and binds the first table, which
            // shows ItemName and stores ItemValue.
            DataSet ds = (DataSet)DataProxy.Instance.ExecuteProxy("Prompt.MaterialColorSettingType", new Parms(), new Parms());

            cboMaterialColorSettingType.DataSource = ds.Tables[0].DefaultView;
            cboMaterialColorSettingType.ValueMember = "ItemValue";
            cboMaterialColorSettingType.DisplayMember = "ItemName";
        }

        /// <summary>
        /// This property is write-only. Setting it selects the matching ItemValue in the
        /// colour-setting combo.
        /// </summary>
        private int MaterialColorSettingType
        {
            set { cboMaterialColorSettingType.SelectedItemValue = Convert.ToInt32(value); }
        }

        private void objProductFactorySeriesSetting_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            objProductFactorySeriesSetting.SetPageStatus();
        }
        #endregion

        #region 门头系列授权物料
        //验证门扇系列授权物料
        private void objProductFactorySeriesSetting_BeforeSaveData(object sender, TSBeforeSaveArgs e)
        {
            GetSeriesMaterialsStatus();
        }

        //授权物料种类
        private void objProductFactorySeriesSetting_LoadItemControl()
        {
            LoadMaterialType();
        }

        //门头系列物料材质项目
        private void cboMaterialType_ItemChanged(object sender, EventArgs e)
        {
            LoadMaterialItem();
        }

        #region　门的主体用料
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdMain.CurrentRow != null)
            {
                // The new row's type is compared with the cache. LoadMaterialItem updates the
                // cache, so moving between rows of the same type triggers no reload.
                long newCategoryID = Convert.ToInt64(grdMain.CurrentRow.Cells["MaterialTypeID"].Value);
                if (newCategoryID != MaterialTypeID)
                {
                    LoadMaterialItem();
                }
            }
        }

        //选择的物料材质项目
        private void grdMain_SelectedMaterialItemChanged(object sender, TSSelectedMaterialItemArgs g)
        {
            // The price box shows the MaterialPrice column of the item the grid reports as
            // selected.
            txtMaterialPrice.Text = g.SelectedMaterialItem["MaterialPrice"].ToString();
        }
        #endregion

        #region　门扇防夹材料
        //门扇防夹材料种类选择
        private void cboMaterialType_SelectedMaterialTypeChanged(object sender, TSSelectedMaterialTypeArgs g)
        {
            // The item combo is cleared on every type change, even when the new type is null. In
            // that case MaterialTypeID keeps its old value.
            cboMaterialItem.Value = null;

            if (g.SelectedMaterialType != null)
            {
                MaterialTypeID = Convert.ToInt64(g.SelectedMaterialType["MaterialTypeID"]);

            }
        }

        //门扇防夹选择物料材质
        private void cboMaterialItem_ItemChanged(object sender, EventArgs e)
        {
            // Here the price comes from the MaterialPrice1 column of the combo's current data row.
            txtMaterialPrice.Text = cboMaterialItem.DataRow["MaterialPrice1"].ToString();

        }
        #endregion

        #region 门头主体物料

        #region 门头主体物料信息查询
        //限制授权的物料信息查询
        private void cmdLimitSeriesMaterial_Click(object sender, EventArgs e)
        {
            //没有新增门头系列
            if (lblID.Tag == null)
            {
                // A null lblID.Tag means LoadFactorySeriesSetting has not filled in a series yet,
                // so there is nothing to save against.
                MessageDialog.Show("请先定义门头系列！");
                return;
            }

            // The grid is locked and the flag raised before the save is triggered, so the save
            // runs with the limit flag set to true.
            SetGrdMainReadOnly();
            m_bLimitSeriesMaterial = true;

            //保存授权信息
            objProductFactorySeriesSetting.Save();
        }

        private void cmdMainQuery_Click(object sender, EventArgs e)
        {
            // Clears the limit flag, reloads the items filtered by the current row's type, and
            // unlocks the grid.
            m_bLimitSeriesMaterial = false;
            LoadMaterialItem();
            SetGrdMainEditable();
        }

        /// <summary>
        /// 设置门的主体物料材质项目为只读
        /// </summary>
        public void SetGrdMainReadOnly()
        {
            // Turns off validation, detaches the current-cell handler so ComboEdit stops tracking,
            // and disables sorting. The foreach cast needs every grid column to be a
            // TSDataGridViewTextBoxColumn, or it throws InvalidCastException.
            this.grdMain.CausesValidation = false;
            this.grdMain.CurrentCellChanged -= new EventHandler(grdMain_CurrentCellChanged);
            //设置不再排序
            foreach (TSDataGridViewTextBoxColumn col in this.grdMain.Columns)
            {
                col.SortableEx = false;
            }
        }

        //设置主体物料材质项目为可编辑
        private void SetGrdMainEditable()
        {
            // Each call adds one subscription of grdMain_CurrentCellChanged, and each
            // SetGrdMainReadOnly call removes one.
            this.grdMain.CausesValidation = true;
            this.grdMain.CurrentCellChanged += new EventHandler(grdMain_CurrentCellChanged);
            //还原排序
            foreach (TSDataGridViewTextBoxColumn col in this.grdMain.Columns)
            {
                col.SortableEx = true;
            }
        }
        #endregion

        #region 门头主体物料设置

        /// <summary>
        /// 管理整个创建按钮的状态
        /// </summary>
        public bool ComboEdit
        {
            get;
            set;
        }

        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            // Example: with 5 rows and the current cell in row 4 (the last one) this gives false,
            // in row 2 it gives true. With a single row the result is true, because the last-row
            // test needs more than one row.
            if (grdMain.CurrentCell == null)
            {
                ComboEdit = false;
                return;
            }
            else if (grdMain.Rows.Count > 1)
            {
                if (grdMain.CurrentCell.OwningRow.Index == (grdMain.Rows.Count - 1))
                {
                    ComboEdit = false;
                    return;
                }
            }
            ComboEdit = true;
        }

        /// <summary>
        /// 创建新的门头主体行
        /// </summary>
        private void CreateMainRow()
        {
            // The new row goes into the view's underlying table with every field empty and
            // Operation set to New. MaterialTypeID is left unset.
            ComboEdit = false;
            DataRow drNew = m_dvMaterialItemData1.Table.NewRow();

            drNew["MaterialItem"] = DBNull.Value;
            drNew["MaterialPrice"] = DBNull.Value;
            drNew["Available"] = DBNull.Value;
            drNew["Operation"] = OperationMode.New;

            m_dvMaterialItemData1.Table.Rows.Add(drNew);

            // Focus moves to column 1 of the last grid row. The selection is taken from its bound
            // item, and is null if that item is not a DataRowView.
            grdMain.CurrentCell = grdMain.Rows[grdMain.Rows.Count - 1].Cells[1];

            m_drvSelectedMaterialItem = grdMain.CurrentRow.DataBoundItem as DataRowView;
        }

        /// <summary>
        /// 系列门头物料数据加载
        /// </summary>
        private void LoadMaterialItem()
        {
            // The plain reload: it collapses rows later on and keeps the scroll position.
            LoadMaterialItem(false);
        }
        /// <summary>
        /// 加载物料中的物料项目(后加)
        /// </summary>
        private void LoadMaterialItem(bool hasGenerateItem)
        {
            // With hasGenerateItem, rows are collapsed right away. The SelectionChanged handler is
            // detached around the collapse so that collapsing does not recompute ComboEdit.
            if (hasGenerateItem)
            {
                grdMain.SelectionChanged -= new EventHandler(this.grdMain_CurrentCellChanged);
                grdMain.Rows.CollapseAll();
                grdMain.SelectionChanged += new EventHandler(this.grdMain_CurrentCellChanged);
            }

            long MaterialTypeID;
            if (grdMain.CurrentRow != null)
            {
                MaterialTypeID = Convert.ToInt64(grdMain.CurrentRow.Cells["MaterialTypeID"].Value);
            }
            else
            {
                // With no current row, every item row is filtered out and the method returns,
                // leaving the cached type unchanged.
                if (m_dvMaterialItemData1 != null)
                    m_dvMaterialItemData1.RowFilter = "MaterialTypeID <0";
                return;
            }

            this.MaterialTypeID = MaterialTypeID;

            if (MaterialTypeID != -1)
            {
                if (!hasGenerateItem)
                {
                    grdMain.SelectionChanged -= new EventHandler(grdMain_CurrentCellChanged);

                    // Records the first visible row before collapsing and restores it if it was
                    // valid. For example, 12 is restored, while -1 (no visible rows) is left
                    // alone.
                    int displayed = grdMain.FirstDisplayedScrollingRowIndex;
                    grdMain.Rows.CollapseAll();
                    if (displayed >= 0) grdMain.FirstDisplayedScrollingRowIndex = displayed;

                    grdMain.SelectionChanged += new EventHandler(grdMain_CurrentCellChanged);
                }

                // Count still reflects the filter from the previous call. If that left no rows,
                // the view is filtered to MaterialTypeID=0 and the selection is not changed.
                if (m_dvMaterialItemData1.Count == 0)
                    m_dvMaterialItemData1.RowFilter = "MaterialTypeID=0";
                else
                {
                    // A type of 7 gives the filter "MaterialTypeID =7". The first matching row
                    // becomes the selection, or null if none matches.
                    m_dvMaterialItemData1.RowFilter = "MaterialTypeID =" + MaterialTypeID;
                    m_drvSelectedMaterialItem = m_dvMaterialItemData1.Count > 0 ? m_dvMaterialItemData1[0] : null;
                }
            }
            else
            {
                // A type of -1 gets its own filter. The first matching row is selected, just as in
                // the other branch.
                m_dvMaterialItemData1.RowFilter = "MaterialTypeID = -1";

                m_drvSelectedMaterialItem = m_dvMaterialItemData1.Count > 0 ? m_dvMaterialItemData1[0] : null;

            }
        }
        #endregion
        #endregion

        #region 门扇系列授权物料
        //打开门扇系列授权物料
        private void objProductFactorySeriesMaterial_AfterOpenResult(object sender, UIOpenResultEventArgs g)
        {
            // A failed result closes the parent form but does not return. The code goes on to the
            // ResultRow check, and a null row stops it there.
            if (g.UIResult == UIExecuteResult.Failed)
            {
                this.ParentForm.Close();
            }

            if (g.ResultRow == null)
                return;
            LoadFactorySeriesMaterial(Convert.ToInt64(g.ResultRow["FactorySeriesID"]), Convert.ToInt64(g.ResultRow["DoorStructSeriesID"]));
        }
        #endregion
        #endregion

        /// <summary>
        /// 获取BOTTOM必装项目库
        /// </summary>
        /// <param name="lFactorySeriesStructID"></param>
        /// <returns></returns>
        public DataTable GetFactorySeriesStructDetail(long lFactorySeriesStructID)
        {
            // The empty table is replaced by the proxy result. A non-DataTable result throws on
            // the cast, while a null result is returned as is and Save checks for it.
            DataTable dtRecord = new DataTable();

            Parms parms = new Parms();
            parms.Add("FactorySeriesStructID", lFactorySeriesStructID, ParameterDirection.Input);

            dtRecord = (DataTable)DataProxy.Instance.ExecuteProxy("PBD.ProductFactorySeriesStructDetailDA.GetFactorySeriesStructDetail", 0, parms);

            return dtRecord;
        }

        //保存授权物料
        public void Save()
        {
            //dsSeriesAllSetting
            DataSet dsSeriesAllSetting = new DataSet();

            //系列类型为门扇时门更改的时候修改材质
            if (EditingDataType == ZalveZa.BaseType.DataType.Item)
            {
                //授权门扇材料
                #region MaterialList
                DataTable dtMaterialList = new DataTable("MaterialList");

                // Columns added by name only get the string type, so ids and prices are stored as
                // text.
                dtMaterialList.Columns.Add("DoorMaterialType");
                dtMaterialList.Columns.Add("ItemNCodeID");
                dtMaterialList.Columns.Add("TSCodeID");
                dtMaterialList.Columns.Add("TSCode");
                dtMaterialList.Columns.Add("MaterialItemID");
                dtMaterialList.Columns.Add("DoorMaterialTypeID");
                dtMaterialList.Columns.Add("Price");

                DataRow drItem = dtMaterialList.NewRow();

                // The first four columns are always sent empty; only the item, the type and the
                // price carry values.
                drItem["DoorMaterialType"] = DBNull.Value;
                drItem["ItemNCodeID"] = DBNull.Value;
                drItem["TSCodeID"] = DBNull.Value;
                drItem["TSCode"] = DBNull.Value;
                drItem["MaterialItemID"] = cboMaterialItem.SelectedItemValue;
                drItem["DoorMaterialTypeID"] = cboMaterialType.SelectedItemValue;
                drItem["Price"] = txtMaterialPrice.Text.Trim();
                dtMaterialList.Rows.Add(drItem);

                dsSeriesAllSetting.Tables.Add(dtMaterialList);
                #endregion
            }
            else
            {
                //授权主体材料
                #region MaterialList
                DataTable dtMaterialList = new DataTable("MaterialList");

                dtMaterialList.Columns.Add("DoorMaterialType");
                dtMaterialList.Columns.Add("ItemNCodeID");
                dtMaterialList.Columns.Add("TSCodeID");
                dtMaterialList.Columns.Add("TSCode");
                dtMaterialList.Columns.Add("MaterialItemID");
                dtMaterialList.Columns.Add("DoorMaterialTypeID");
                dtMaterialList.Columns.Add("Price");

                //主体
                DataTable dtMaterial = (DataTable)grdMain.DataSource;

                // This loops over the table's rows rather than a view, so rows hidden by any
                // filter are sent as well.
                for (int iRow = 0; iRow < dtMaterial.Rows.Count; iRow++)
                {
                    DataRow drItem = dtMaterialList.NewRow();

                    drItem["DoorMaterialType"] = DBNull.Value;
                    drItem["ItemNCodeID"] = DBNull.Value;
                    drItem["TSCodeID"] = DBNull.Value;
                    drItem["TSCode"] = DBNull.Value;
                    drItem["MaterialItemID"] = dtMaterial.Rows[iRow]["MaterialItem"];
                    drItem["DoorMaterialTypeID"] = dtMaterial.Rows[iRow]["MaterialTypeID"];
                    drItem["Price"] = dtMaterial.Rows[iRow]["MaterialPrice"];
                    dtMaterialList.Rows.Add(drItem);
                }

                dsSeriesAllSetting.Tables.Add(dtMaterialList);

                #endregion

                #region BottomSetting
                DataTable dtBottomSetting = new DataTable("BottomSetting");

                dtBottomSetting.Columns.Add("BottomStartupType");
                dtBottomSetting.Columns.Add("BottomStartupHeight");
                dtBottomSetting.Columns.Add("IsAllowModifyHeight");

                DataRow drBottomSetting = dtBottomSetting.NewRow();

                // The tag is compared with the numeric value of DataType.FactorySeries. When they
                // are equal, the height fields stay DBNull but the row is still added.
                // BottomStartupType is never filled.
                if (Convert.ToInt64(lblID.Tag) != (long)DataType.FactorySeries)
                {
                    // The height box is found by name through GetControl and must be a TSTextBox.
                    TSTextBox tbAmount = (TSTextBox)this.GetControl(null, "nudHeight", true);
                    drBottomSetting["BottomStartupHeight"] = tbAmount.Text.Trim();

                    String sAdjustHeight = chkLimitHeight.Checked ? "true" : "false";
                    drBottomSetting["IsAllowModifyHeight"] = sAdjustHeight;
                }

                dtBottomSetting.Rows.Add(drBottomSetting);
                dsSeriesAllSetting.Tables.Add(dtBottomSetting);
                #endregion

                #region RecordList
                {
                    //保存BOTTOM必装项目库
                    DataTable dtRecord = GetFactorySeriesStructDetail(Convert.ToInt64(lblID.Tag));

                    // A null detail table stops the whole save with a message, and nothing is sent
                    // to the server.
                    if (dtRecord == null)
                    {
                        MessageDialog.Show("当前门头没有默认BOTTOM必装项目！");
                        return;
                    }

                    // The table is renamed so that the server reads it under the name RecordList.
                    dtRecord.TableName = "RecordList";

                    dsSeriesAllSetting.Tables.Add(dtRecord);
                }
                #endregion

                #region  门头主体物料
                {
                    // Table.DefaultView is the same DataView object held in m_dvMaterialItemData1.
                    // Setting this filter therefore replaces LoadMaterialItem's type filter, and
                    // the new filter stays after Save returns.
                    DataView dvData = m_dvMaterialItemData1.Table.DefaultView;

                    dvData.RowFilter = "MaterialItem IS NOT NULL";

                    // ToTable copies only the rows that have a MaterialItem, whatever their type.
                    DataTable dtData = dvData.ToTable();
                    dtData.TableName = "SeriesMaterialList";
                    dsSeriesAllSetting.Tables.Add(dtData);
                }
                #endregion
            }
            // Sends the limit flag and the whole settings DataSet with proxy code 609, then binds
            // the first table of the reply to the settings object.
            using (Parms parms = new Parms())
            {
                parms.Add("bLimitSeriesMaterial", m_bLimitSeriesMaterial, ParameterDirection.Input);
                parms.Add("AllSetting", dsSeriesAllSetting, ParameterDirection.Input);

                DataSet ds = (DataSet)DataProxy.Instance.ExecuteProxy("PBD.ProductFactorySeriesDA.Save", 609, parms);
                objProductFactorySeriesSetting.ControlValue = ds.Tables[0].DefaultView;
            }
        }

        #endregion

        #region 内部按钮事件

        /// <summary>
        /// A row is added only when ComboEdit is false, but LimitSeriesMaterials runs in both
        /// cases.
        /// </summary>
        private void btnIncrease_Click(object sender, System.EventArgs e)
        {
            if (this.ComboEdit == false)
                this.CreateMainRow();
            objProductFactorySeriesSetting.LimitSeriesMaterials();
        }

        /// <summary>
        /// Uses the row of the first selected cell, so it throws when nothing is selected. The
        /// (long) cast needs the MaterialTypeID cell to hold a boxed Int64, and UpPage must be a
        /// MaterialColorSetting.
        /// </summary>
        private void picSelect_Click(object sender, EventArgs e)
        {
            ((MaterialColorSetting)UpPage).LoadMaterialItemList((long)this.grdMain.SelectedCells[0].OwningRow.Cells["MaterialTypeID"].Value, true, (DataGridViewCell)this.grdMain.SelectedCells[0].OwningRow.Cells["MaterialItem"]);
        }

        private void btnDecrease_Click(object sender, EventArgs e)
        {
            // The current grid row is removed before the series materials are limited again.
            this.grdMain.RemoveCurrentRow();
            objProductFactorySeriesSetting.LimitSeriesMaterials();
        }

        private void picLink_Click(object sender, EventArgs e)
        {
            // Opens the structure detail editor modally, with this page as its parent.
            UILinkArgs args = new UILinkArgs("FactorySeriesStructDetailEdit.Link");
            UIHelper.Instance.PopupModalUI(this, args);
        }

        private void linkToButtonList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form opens only if the user holds right M0105005. Without it the click does
            // nothing and no message is shown.
            if (TSBizCollection.Security.CheckUIItemRight("M0105005") == true)
            {

                TradingSetup form = (TradingSetup)Global.GetForm(typeof(TradingSetup));

                form.TitleCaption = "交易参数设置";
                form.ShowDialog();
                return;

            }
            else
            {
                return;
            }
        }

        private void picClear_Click(object sender, EventArgs e)
        {
            // Only whole-row selection counts. Selected cells on their own lead to the prompt.
            if (grdMain.SelectedRows.Count != 0)
            {
                grdMain.RemoveCurrentRow();

                objProductFactorySeriesSetting.LimitSeriesMaterials();
            }
            else
            {
                MessageDialog.Show("请先选择需要清除的行!");
            }

        }


        private void linkFactory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Copies the prefix from FindFixGluing followed by the combo text. Clipboard.SetText
            // throws on empty text, so nothing is copied when both parts are empty.
            String strEx = cboMaterialItem.Text.Trim();
            String strFix = CommonHelper.Instance.FindFixGluing(strEx);

            if (!String.IsNullOrEmpty(strFix + strEx))
                Clipboard.SetText(strFix + strEx);
        }
        #endregion

        #region 重写Dispose成员

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clears the image and disposes both views before the base class releases its own
                // resources.
                this.LargerPictureImage = null;
                if (m_dvMaterialItemData1 != null)
                    m_dvMaterialItemData1.Dispose();
                if (m_dvMaterialType1 != null)
                    m_dvMaterialType1.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}

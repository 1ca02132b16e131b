/*
 * Shows, in a scrolling flow panel, one TSSelectUnit per unit row of a factory series, and lets
 * the user uncheck them all or collect the checked ones. The constructor fixes the option type.
 * For type 4 it also creates the unit dictionary and wires the "uncheck all" box.
 * SetFactorySeriesUnitUnSelected queries the series rows, keeps those whose CustomType matches,
 * and rebuilds the panel and dictionary. ReadUnitUnSelected and the uncheck-all handler then work
 * on that same dictionary, so a Set call must come first for them to see any units.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.WP.Utils;
using CYSAREX.Data.Contants;
using CYSAREX.DWPUB.Contants;
namespace ZalveZa.WP.Controls.WPFactorySeries
{
    /// <summary>
    /// 显示套餐
    /// </summary>
    public class TSSelectCustomUnitCollection : UserControl
    {
        #region variant
        /// <summary>
        /// 显示套餐类别,4选装;
        /// </summary>
        int iUnitProgramCustomType = 4;
        /// <summary>
        /// 套餐用户自定义选项选择
        /// </summary>
        Dictionary<long, TSSelectUnit> dictUnitProgramCustomID;
        /// <summary>
        /// 当前显示的套餐ID
        /// </summary>
        long lCurrentFactorySeriesID;
        /// <summary>
        /// 当前套餐ID时未刷新的情况
        /// </summary>
        bool blSelectUntiProgramCustomIDIsEnable;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flp_Container;
        private System.Windows.Forms.GroupBox grb_NoData;
        private System.Windows.Forms.CheckBox but_UnSelectCustomAll;
        #endregion
        #region propertyEditable
        /// <summary>
        /// The getter always returns true and the setter discards the value, so assigning Editable
        /// changes nothing.
        /// </summary>
        public bool Editable
        {
            get { return true; }
            set
            {
            }
        }
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="iUnitProgramCustomType">显示的选项类型:4(选装)</param>
        public TSSelectCustomUnitCollection(int iUnitProgramCustomType)
        {
            // This must run first, because the tooltip and the Click hookup below use
            // but_UnSelectCustomAll, which only exists after InitializeComponent.
            InitializeComponent();

            this.iUnitProgramCustomType = iUnitProgramCustomType;
            // Only type 4 gets past this point. For any other type the constructor returns before
            // the dictionary is created and before the Click handler is attached.
            if (this.iUnitProgramCustomType == 4)
            {
                new ToolTip().SetToolTip(but_UnSelectCustomAll, ProgramTips.UnSelectUnitProgramCustom4All);
            }
            else
            {
                return;
            }
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            dictUnitProgramCustomID = new Dictionary<long, TSSelectUnit>();
            
            this.but_UnSelectCustomAll.Click += new EventHandler(but_UnSelectCustomAll_Click);
        }
        #region UnitProgramCustom4
        /// <summary>
        /// Unchecks every unit in the dictionary without removing any. It does nothing unless the
        /// current user passes the button permission check.
        /// </summary>
        void but_UnSelectCustomAll_Click(object sender, EventArgs e)
        {
            // Without the permission a warning dialog is shown and no checkbox is changed.
            if (!TSClient.MainFrm.CheckButtonPower(BTNKeyNames.BTNWP_But_UNFWDealAll,0))
            {
                CYSAREX.DWPUB.DialogMsg.DialogWarn(ProgramTips.UNVPower, ProgramTips.UnSelectUnitProgramCustom4AllBtnName);
                return;
            }
            foreach (long lUnitProgramCustomIDKey in this.dictUnitProgramCustomID.Keys)
            {
                TSSelectUnit tsSelectUnit = (TSSelectUnit)dictUnitProgramCustomID[lUnitProgramCustomIDKey];
                tsSelectUnit.CheckValue = false;
            }
        }
        #endregion
        #region PublicMethod
        /// <summary>
        /// 设置套餐未选项
        /// </summary>
        /// <param name="lFactorySeriesID">套餐ID</param>
        public void SetFactorySeriesUnitUnSelected(long lFactorySeriesID)
        {
            // The old unit controls are disposed before the dictionary and panel are cleared,
            // because clearing alone would not release them.
            foreach (TSSelectUnit suOld in this.dictUnitProgramCustomID.Values)
                suOld.Dispose();
            this.dictUnitProgramCustomID.Clear();
            this.blSelectUntiProgramCustomIDIsEnable = false;
            this.lCurrentFactorySeriesID = lFactorySeriesID;

            // The panel is reset to hold only the grb_NoData placeholder, filling it. The
            // placeholder stays when the query returns null or no rows, and is removed once rows
            // exist.
            this.flp_Container.Controls.Clear();
            this.flp_Container.Controls.Add(this.grb_NoData);
            this.grb_NoData.Dock = DockStyle.Fill;
            // The 0 is passed as the intType argument. GetFactorySeriesUnitView's body does not
            // read it.
            DataView this_dvUnitUnSelected = GetFactorySeriesUnitView(lFactorySeriesID, 0);
            if ((this_dvUnitUnSelected == null) || (this_dvUnitUnSelected.Count <= 0))
            {
                return;
            }
            this.flp_Container.Controls.Remove(this.grb_NoData);

            try
            {
                foreach (DataRowView drv in this_dvUnitUnSelected)
                {
                    // A DBNull ID becomes 0, so two such rows both use key 0 and the second
                    // dictionary Add throws.
                    long lFactoryUnitID = 0;
                    if (drv[TSSchema.FactorySeriesUnit.FactorySeriesUnitID_FLD] != DBNull.Value)
                    {
                        lFactoryUnitID = (long)drv[TSSchema.FactorySeriesUnit.FactorySeriesUnitID_FLD];
                    }
                    string strUnitName = null;
                    if (drv[TSSchema.Unit.UnitName_FLD] != DBNull.Value)
                    {
                        strUnitName = (string)drv[TSSchema.Unit.UnitName_FLD];
                    }
                    string strUnitCode = null;
                    if (drv[TSSchema.Unit.UnitCode_FLD] != DBNull.Value)
                    {
                        strUnitCode = (string)drv[TSSchema.Unit.UnitCode_FLD];
                    }
                    short shProgramCustomType = 0;
                    if (drv[TSSchema.UnitClass.CustomType_FLD] != DBNull.Value)
                    {
                        shProgramCustomType = (short)drv[TSSchema.UnitClass.CustomType_FLD];
                    }
                    int itemType = 0;
                    // The expected type is 4 for a type-4 control and 0 otherwise. A row is
                    // skipped unless its CustomType equals it. For example, on a type-4 control a
                    // row with CustomType 2 is skipped.
                    if (this.iUnitProgramCustomType == 4)
                    {
                        itemType = 4;
                    }
                    if (shProgramCustomType != itemType)
                    {
                        continue;
                    }
                    bool blIsHaveLogo = false;
                    object obj_IsHaveLogo = drv[TSSchema.FactorySeriesUnit.IsHaveLogo_FLD];
                    if (obj_IsHaveLogo != DBNull.Value)
                    {
                        CYSAREX.Data.Contants.enWPYNType logoStatus = (CYSAREX.Data.Contants.enWPYNType)Convert.ToInt32(obj_IsHaveLogo);
                        blIsHaveLogo = logoStatus == CYSAREX.Data.Contants.enWPYNType.Yes;
                    }
                    // These two casts have no DBNull check. A null category code or path throws,
                    // which the catch below turns into a warning.
                    long lUnitCategoryCode = (long)drv[TSSchema.Unit.UnitCategoryCode_FLD];
                    string UnitCategoryPathCode =(string)drv[TSSchema.UnitCategory.UnitCategoryPathCode_FLD];
                    ZalveZa.WP.Controls.WPFactorySeries.TSSelectUnit tsSelectUnit = new ZalveZa.WP.Controls.WPFactorySeries.TSSelectUnit(itemType);
                    tsSelectUnit.Arrow_MouseEnter();
                    // The control enters the panel before the dictionary. If the Add below throws
                    // on a duplicate key, that control stays visible but is not tracked, so
                    // uncheck-all and ReadUnitUnSelected ignore it.
                    this.flp_Container.Controls.Add(tsSelectUnit);
                    this.dictUnitProgramCustomID.Add(lFactoryUnitID, tsSelectUnit);
                }
            }
            catch (Exception)
            {
                // Any exception ends the loop at that row. Units added before it stay in the panel
                // and dictionary.
                CYSAREX.DWPUB.DialogMsg.DialogWarn(ProgramTips.ErrUnit);
            }
        }
        /// <summary>
        /// 读未选项
        /// </summary>
        /// <param name="strUnitProgramCustomIDStr"></param>
        public void ReadUnitUnSelected(ref string strUnitProgramCustomIDStr)
        {
            // SetFactorySeriesUnitUnSelected resets this flag to false. While it is true nothing
            // is appended.
            if (this.blSelectUntiProgramCustomIDIsEnable)
            {
                return;
            }

            if ((this.dictUnitProgramCustomID == null) || (this.dictUnitProgramCustomID.Count <= 0))
            {
                return;
            }
            foreach (TSSelectUnit tsSelectUnit in this.dictUnitProgramCustomID.Values)
            {
                if (tsSelectUnit.CheckValue)
                {
                    // Each checked unit's key is appended with a trailing comma, in dictionary
                    // order. For example, starting from "" with units 12 and 15 checked gives
                    // "12,15,".
                    strUnitProgramCustomIDStr += tsSelectUnit.UnitKeyID + ",";
                }
            }
        }
        #endregion
        #region privethMethod
        /// <summary>
        /// 获取套餐未选项
        /// </summary>
        /// <param name="lFactorySeriesID">套餐ID</param>
        /// <param name="intType">0为未选项，其他为已选项</param>
        /// <returns>套餐明细</returns>
        private DataView GetFactorySeriesUnitView(long lFactorySeriesID, int intType)
        {
            string strSortFld = null;
            string strFilter = null;
            // The filter keeps rows of the given series whose status is not NoUse and whose unit
            // type is not YDMainMatR.
            strFilter = TSSchema.FactorySeriesUnit.FactorySeriesID_FLD + "=" + lFactorySeriesID.ToString()
                      + " AND " + TSSchema.FactorySeriesUnit.FactorySeriesUnitStatus_FLD + "<>"+(int)CYSAREX.Data.Contants.enStatus.NoUse
                      + " AND " + TSSchema.FactorySeriesUnit.UnitType_FLD + "<>" + (int)CYSAREX.Data.Contants.enWPFactorySeriesUnitType.YDMainMatR
                ;
            // Sort and filter are passed by ref to the data proxy, which returns the matching rows
            // as a DataView.
            return TSDataProxy.Proxy.QuerySQLDataView(TSSchema.FactorySeriesUnit.TableName, ref strSortFld, ref strFilter);
        }
        #endregion

        /// <summary>
        /// Disposes the designer container if one exists, then lets the base control release its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flp_Container = new System.Windows.Forms.FlowLayoutPanel();
            this.grb_NoData = new System.Windows.Forms.GroupBox();
            this.but_UnSelectCustomAll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // flp_Container
            // 
            this.flp_Container.AutoScroll = true;
            this.flp_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flp_Container.Location = new System.Drawing.Point(0, 16);
            this.flp_Container.Name = "flp_Container";
            this.flp_Container.Size = new System.Drawing.Size(400, 284);
            this.flp_Container.TabIndex = 1;
            // 
            // grb_NoData
            // 
            this.grb_NoData.Location = new System.Drawing.Point(3, 3);
            this.grb_NoData.Name = "grb_NoData";
            this.grb_NoData.Size = new System.Drawing.Size(200, 100);
            this.grb_NoData.TabIndex = 0;
            this.grb_NoData.TabStop = false;
            // 
            // but_UnSelectCustomAll
            // 
            this.but_UnSelectCustomAll.AutoSize = true;
            this.but_UnSelectCustomAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.but_UnSelectCustomAll.Location = new System.Drawing.Point(0, 0);
            this.but_UnSelectCustomAll.Name = "but_UnSelectCustomAll";
            this.but_UnSelectCustomAll.Size = new System.Drawing.Size(400, 16);
            this.but_UnSelectCustomAll.TabIndex = 0;
            this.but_UnSelectCustomAll.UseVisualStyleBackColor = true;
            // 
            // TSSelectCustomUnitCollection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flp_Container);
            this.Controls.Add(this.but_UnSelectCustomAll);
            this.Name = "TSSelectCustomUnitCollection";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Fills a scrolling flow panel with one TSSelectUnit per row of a DataView supplied by the caller,
 * and collects the keys of the checked units. SetFactorySeriesUnitUnSelected and
 * SetFactorySeriesUnitSelected each dispose the previous units and rebuild the panel and
 * dictUnitProgramCustomID. The unselected variant takes its item type straight from the row's
 * CustomType, while the selected variant maps it to 1 or 2 and keeps a parallel image map.
 * ReadUnitUnSelected, ReadUnitSelected, the uncheck-all handler and ResetUntiImage all work on
 * that one dictionary. They therefore act on whatever the most recent Set call built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using CYSAREX.DWPUB.Contants;
using ZalveZa.WP.Utils;
using System.Drawing.Imaging;
using ZalveZa.BaseType;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    /// <summary>
    /// The constructor argument is not read. The control's behaviour depends only on which Set
    /// method is called.
    /// </summary>
    public class TSSelectUnitCollection : UserControl
    {
        #region variant
        /// <summary>
        /// Only stored and returned through DoorStructSeriesID. The methods shown here do not use
        /// it.
        /// </summary>
        long lDoorStructSeriesID;
        string strExtraInfo;
        /// <summary>
        /// 必选 套餐选项选择集
        /// </summary>
        Dictionary<long, Dictionary<long, TSSelectUnit>> dictUnitProgramBaseID;
        /// <summary>
        /// 选装 套餐用户自定义选项选择
        /// </summary>
        Dictionary<long, TSSelectUnit> dictUnitProgramCustomID;
        /// <summary>
        ///  order by unitCategory
        /// </summary>
        Dictionary<long, System.Drawing.Image> dictUnitImage;
        /// <summary>
        /// Both Set methods reset this to false. While it is true, the two Read methods return
        /// without appending anything.
        /// </summary>
        bool blSelectUntiProgramBaseIDIsEnable;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flp_Container;
        private System.Windows.Forms.GroupBox grb_NoData;
        private System.Windows.Forms.CheckBox but_UnSelectBaseAll;
        #endregion

        #region property
        /// <summary>
        /// 是否可以编辑
        /// </summary>
        public bool Editable
        {
            // The getter always returns true and the setter discards the value.
            get { return true; }
            set
            {
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public long DoorStructSeriesID
        {
            // A plain stored value with no side effects when it is read or set.
            get { return this.lDoorStructSeriesID; }
            set
            {
                this.lDoorStructSeriesID = value;
            }
        }
        #endregion

        /// <summary>
        /// 选择套餐明细
        /// </summary>
        /// <param name="iWPUnitProgramType"></param>
        public TSSelectUnitCollection(int iWPUnitProgramType)
		{
			// This must run before the Click hookup below, because it creates but_UnSelectBaseAll.
			InitializeComponent();


			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			// All three collections are created here, so the Set methods can Clear them without a
			// null check.
			this.dictUnitProgramBaseID = new Dictionary<long, Dictionary<long, TSSelectUnit>>();
			this.dictUnitProgramCustomID = new Dictionary<long, TSSelectUnit>();
			this.dictUnitImage = new Dictionary<long, System.Drawing.Image>();

 			this.but_UnSelectBaseAll.Click += new EventHandler(but_UnSelectBaseAll_Click);
		}
         
     #region BaseUnit
        /// <summary>
        /// Unchecks every unit currently in dictUnitProgramCustomID, whichever Set method filled
        /// it. It does nothing beyond a warning if the button permission check fails.
        /// </summary>
        void but_UnSelectBaseAll_Click(object sender, EventArgs e)
        {
            if (!TSClient.MainFrm.CheckButtonPower(BTNKeyNames.BTNWP_But_UNFWDealAll, 0))
            {
                CYSAREX.DWPUB.DialogMsg.DialogWarn(ProgramTips.UNVPower, ProgramTips.UnSelectUnitProgramBaseAllBtnName);
                return;
            }
            foreach (long lUnitProgramBaseIDKey in this.dictUnitProgramCustomID.Keys)
            {
                TSSelectUnit tsSelectUnit = (TSSelectUnit)dictUnitProgramCustomID[lUnitProgramBaseIDKey];
                tsSelectUnit.CheckValue = false;
            }
        }
        #endregion

        #region PublicMethod
        /// <summary>
        /// 设置套餐未选项
        /// </summary>
        /// <param name="dvUnitUnSelected">套餐明细</param>
        public void SetFactorySeriesUnitUnSelected(DataView dvUnitUnSelected)
        {
            this.blSelectUntiProgramBaseIDIsEnable = false;
            // The previous units are disposed before the dictionary and panel are cleared, so the
            // replaced controls are released.
            foreach (TSSelectUnit suOld in this.dictUnitProgramCustomID.Values)
                suOld.Dispose();
            this.dictUnitProgramCustomID.Clear();
            // The panel is reset to the grb_NoData placeholder, which stays for a null or empty
            // view and is removed once rows exist.
            this.flp_Container.Controls.Clear();
            this.flp_Container.Controls.Add(this.grb_NoData);
            this.grb_NoData.Dock = DockStyle.Fill;

            if ((dvUnitUnSelected == null) || (dvUnitUnSelected.Count <= 0))
            {
                return;
            }
            this.flp_Container.Controls.Remove(this.grb_NoData);
            // There is no try block here, so a duplicate key or a bad cast in any row propagates
            // to the caller. Units added before that row stay in place.
            foreach (DataRowView drv in dvUnitUnSelected)
            {
                long lFacUnitID = 0;
                // A DBNull ID becomes key 0, so a second such row makes the dictionary Add throw.
                if (drv[TSSchema.FactorySeriesUnit.FactorySeriesUnitID_FLD] != DBNull.Value)
                {
                    lFacUnitID = (long)drv[TSSchema.FactorySeriesUnit.FactorySeriesUnitID_FLD];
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
                short pgrType = 0;
                if (drv[TSSchema.UnitClass.CustomType_FLD] != DBNull.Value)
                {
                    pgrType = (short)drv[TSSchema.UnitClass.CustomType_FLD];
                }
                // These casts assume a non-null category code and path. A DBNull value throws
                // InvalidCastException.
                long lUnitCategoryCode = (long)drv[TSSchema.Unit.UnitCategoryCode_FLD];
                string UnitCategoryPathCode = (string)drv[TSSchema.UnitCategory.UnitCategoryPathCode_FLD];
                // The row's CustomType is passed to TSSelectUnit as it is, and is 0 when the
                // column is DBNull.
                int itemType = (int)pgrType;
                bool blIsHaveLogo = false;
                object objIsHaveLogo = drv[TSSchema.FactorySeriesUnit.IsHaveLogo_FLD];
                if (objIsHaveLogo != DBNull.Value)
                {
                    CYSAREX.Data.Contants.enWPYNType enIsHaveLogo = (CYSAREX.Data.Contants.enWPYNType)Convert.ToInt32(objIsHaveLogo);
                    blIsHaveLogo = enIsHaveLogo == CYSAREX.Data.Contants.enWPYNType.Yes;
                }

                ZalveZa.WP.Controls.WPFactorySeries.TSSelectUnit tsSelectUnit = new ZalveZa.WP.Controls.WPFactorySeries.TSSelectUnit(itemType);
                // The control enters the panel before the dictionary, so a duplicate-key failure
                // on the next line leaves it shown but untracked.
                this.flp_Container.Controls.Add(tsSelectUnit);
                this.dictUnitProgramCustomID.Add(lFacUnitID, tsSelectUnit);
            }
        }
        /// <summary>
        /// 读取未选项
        /// </summary>
        /// <param name="strUnitProgramIDStr">套餐ID</param>
        public void ReadUnitUnSelected(ref string strUnitProgramIDStr)
        {
            if (this.blSelectUntiProgramBaseIDIsEnable)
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
                    // Each checked unit appends its key and a comma to the caller's string. For
                    // example, "5," plus checked units 7 and 9 becomes "5,7,9,".
                    strUnitProgramIDStr += tsSelectUnit.UnitKeyID + ",";
                }
            }
        }
        #endregion

        #region PublicMethodSelect

        /// <summary>
        /// 设置套餐已选项
        /// </summary>
        public void SetFactorySeriesUnitSelected(DataView dvUnitSelected)
        {
            this.blSelectUntiProgramBaseIDIsEnable = false;

            foreach (TSSelectUnit suOld in this.dictUnitProgramCustomID.Values)
                suOld.Dispose();
            this.dictUnitProgramCustomID.Clear();
            // The image map is cleared together with the unit dictionary, so both keep the same
            // set of keys.
            this.dictUnitImage.Clear();

            this.flp_Container.Controls.Clear();
            this.flp_Container.Controls.Add(this.grb_NoData);

            this.grb_NoData.Dock = DockStyle.Fill;

            if ((dvUnitSelected == null) || (dvUnitSelected.Count <= 0))
            {
                return;
            }

            this.flp_Container.Controls.Remove(this.grb_NoData);
            foreach (DataRowView drv in dvUnitSelected)
            {
                long lFacUnitID = 0;
                if (drv[TSSchema.FactorySeriesUnit.FactorySeriesUnitID_FLD] != DBNull.Value)
                {
                    lFacUnitID = (long)drv[TSSchema.FactorySeriesUnit.FactorySeriesUnitID_FLD];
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
                string strUnitPic = null;
                if (drv[TSSchema.Unit.UnitPicture_FLD] != DBNull.Value)
                {
                    strUnitPic = (string)drv[TSSchema.Unit.UnitPicture_FLD];
                }
                int pgrType = 0;
                if (drv[TSSchema.UnitClass.CustomType_FLD] != DBNull.Value)
                {
                    pgrType = (short)drv[TSSchema.UnitClass.CustomType_FLD];
                }
                // CustomType is reduced to two item types: SelectExchange gives 1, and everything
                // else, including a DBNull type read as 0, gives 2.
                int itemType = 2;//基本选装 2
                if (pgrType == (int)enWPUnitType.SelectExchange) //附加档 1
                {
                    itemType = 1;
                }
                // As in the unselected path, a DBNull category code or path makes these casts
                // throw, and nothing here catches it.
                long lUnitCategoryCode = (long)drv[TSSchema.Unit.UnitCategoryCode_FLD];
                string UnitCategoryPathCode = (string)drv[TSSchema.UnitCategory.UnitCategoryPathCode_FLD];

                bool blIsHaveLogo = false;
                object objIsHaveLogo = drv[TSSchema.FactorySeriesUnit.IsHaveLogo_FLD];
                if (objIsHaveLogo != DBNull.Value)
                {
                    CYSAREX.Data.Contants.enWPYNType enIsHaveLogo = (CYSAREX.Data.Contants.enWPYNType)Convert.ToInt32(objIsHaveLogo);
                    blIsHaveLogo = enIsHaveLogo == CYSAREX.Data.Contants.enWPYNType.Yes;
                }
                System.Drawing.Image imageUnit = null;

                ZalveZa.WP.Controls.WPFactorySeries.TSSelectUnit tsSelectUnit = new ZalveZa.WP.Controls.WPFactorySeries.TSSelectUnit(itemType);
                // Add order matters: panel, then unit dictionary, then image map. A duplicate ID
                // throws at the unit dictionary and skips the image entry.
                this.flp_Container.Controls.Add(tsSelectUnit);
                this.dictUnitProgramCustomID.Add(lFacUnitID, tsSelectUnit);
                // Each image entry uses the same key as its unit and stores imageUnit as assigned
                // above.
                this.dictUnitImage.Add(lFacUnitID, imageUnit);
            }
        }
        /// <summary>
        /// 读取选项
        /// </summary>
        /// <param name="strUnitProgramIDStr">套餐ID字符串</param>
        public void ReadUnitSelected(ref string strUnitProgramIDStr)
        {
            // This reads the same dictionary as ReadUnitUnSelected, so both return the checked
            // keys of whichever Set method ran last.
            if (this.blSelectUntiProgramBaseIDIsEnable)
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
                    // The keys are appended comma-terminated in dictionary order, matching the
                    // format of ReadUnitUnSelected.
                    strUnitProgramIDStr += tsSelectUnit.UnitKeyID + ",";
                }
            }
        }
        #endregion

        #region PrivateMethod
        /// <summary>
        /// 获取套餐明细
        /// </summary>
        /// <param name="lFactorySeriesID">套餐ID</param>
        /// <returns>套餐明细</returns>
        private DataView GetFactorySeriesUnitView(long lFactorySeriesID)
        {
            string strSortFld = null;
            string strFilter = null;
            // Selects the series' rows, leaving out status NoUse and unit type YDMainMatR, through
            // the data proxy's by-ref sort and filter.
            strFilter = TSSchema.FactorySeriesUnit.FactorySeriesID_FLD + "=" + lFactorySeriesID.ToString()
                      + " AND " + TSSchema.FactorySeriesUnit.FactorySeriesUnitStatus_FLD+"<>"+(int)CYSAREX.Data.Contants.enStatus.NoUse
                      + " AND " + TSSchema.FactorySeriesUnit.UnitType_FLD +"<>"+(int)CYSAREX.Data.Contants.enWPFactorySeriesUnitType.YDMainMatR
                ;
            return TSDataProxy.Proxy.QuerySQLDataView(TSSchema.FactorySeriesUnit.TableName, ref strSortFld, ref strFilter);
        }
        #endregion

        /// <summary>
        /// Moves every tracked unit's BackGroundControl back to the top edge (y = 0) and keeps its
        /// x. For example, a control at (30, 45) ends at (30, 0).
        /// </summary>
        public void ResetUntiImage()
        {
            foreach (TSSelectUnit su in dictUnitProgramCustomID.Values)
            {
                Point newPoint = new Point(su.BackGroundControl.Location.X, 0);
                su.BackGroundControl.Location = newPoint;
            }
        }

        /// <summary>
        /// Disposes the designer container when present, then the base control, which also disposes
        /// the child controls it still holds.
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
            this.but_UnSelectBaseAll = new System.Windows.Forms.CheckBox();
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
            // but_UnSelectBaseAll
            // 
            this.but_UnSelectBaseAll.AutoSize = true;
            this.but_UnSelectBaseAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.but_UnSelectBaseAll.Location = new System.Drawing.Point(0, 0);
            this.but_UnSelectBaseAll.Name = "but_UnSelectBaseAll";
            this.but_UnSelectBaseAll.Size = new System.Drawing.Size(400, 16);
            this.but_UnSelectBaseAll.TabIndex = 0;
            this.but_UnSelectBaseAll.UseVisualStyleBackColor = true;
            // 
            // TSSelectUnitCollection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flp_Container);
            this.Controls.Add(this.but_UnSelectBaseAll);
            this.Name = "TSSelectUnitCollection";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

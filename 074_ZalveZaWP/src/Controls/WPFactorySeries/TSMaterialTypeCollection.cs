/*
 * Loads the enabled material types when the control loads and shows each one as a 60 by 18 label,
 * five to a row, with the type ID kept in the label's Tag. Clicking a label goes through the
 * SelectedMaterialType property. That property moves the highlight from the previous label, stores
 * the ID and raises TSSelectedMaterialTypeEvent. The first label is selected on load, so the event
 * fires once at startup whenever at least one type exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.WP.IArgs;
using CYSAREX.Data.Contants;
using CYSAREX.BaseData.WP;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    /// <summary>
    /// 材料类型集合
    /// </summary>
    public class TSMaterialTypeCollection : UserControl
    {
        /// 材料类型选择改变事件
        public event TSSelectedMaterialTypeHandler TSSelectedMaterialTypeEvent;

        /// 厂门系列ID
        long _DoorStructSeriesID;

        /// 材料类型表
        public DataView mdvMaterialType;

        /// 材料类型标签集合
        Dictionary<long, Dictionary<long, Label>> _dicMaterialType;

        /// 选择的材料类型ID
        long _SelectedMaterialTypeID;

        /// 上一次选择
        Label _LastSelect;

        /// 设计器组件
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 材料类型集合
        /// </summary>
        public TSMaterialTypeCollection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取或设置厂门系列ID
        /// </summary>
        public long DoorStructSeriesID
        {
            get
            {
                return _DoorStructSeriesID;
            }
            set
            {
                // Only stores the value; the type list loaded by this control does not read it.
                _DoorStructSeriesID = value;
            }
        }
        /// <summary>
        /// 获取或设置选择的材料类型ID
        /// </summary>
        public long SelectedMaterialTypeID
        {
            get
            {
                return _SelectedMaterialTypeID;
            }
            set
            {
                // Changes only the stored ID: no label is highlighted and no event is raised, and
                // the next click or load replaces the value.
                _SelectedMaterialTypeID = value;
            }
        }
        #region Method
        /// <summary>
        /// 布局
        /// </summary>
        private void DrawType()
        {
            //布局索引
            int iIndex, iLeft, iTop;

            // Places labels left to right in 60-pixel steps and wraps after every fifth; the first
            // five sit at x = 0 to 240 on y = 0, and the sixth at (0, 18).
            iIndex = 0;
            iLeft = 0;
            iTop = 0;

            // Reads the table rows directly, so labels follow the table's row order.
            foreach (DataRow drType in mdvMaterialType.Table.Rows)
            {
                Label lblType = new Label();
                lblType.BorderStyle = BorderStyle.FixedSingle;
                lblType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                lblType.Size = new System.Drawing.Size(60, 18);
                lblType.Click += new EventHandler(this.LblType_Click);
                //位置调整
                lblType.Left = iLeft;
                lblType.Top = iTop;
                //增加索引及偏移
                iIndex++;
                iLeft += 60;
                if (iIndex % 5 == 0)
                {
                    iLeft = 0;
                    iTop += 18;
                }

                //取得材料类型
                lblType.Text = Cast<string>.From(drType[enumWPDoorMaterialType.Title.ToString()]);
                // SelectedMaterialType reads this long back from Tag when the label is chosen.
                lblType.Tag = Cast<long>.From(drType[enumWPDoorMaterialType.DWDoorMaterialTypeID.ToString()]);

                Controls.Add(lblType);
            }
        }
        /// <summary>
        /// 取得材料类型
        /// </summary>
        /// <returns>材料类型表</returns>
        DataView GetMaterialType()
        {
            // Fetches only rows with IsEnable true, unsorted, with the ID and Title columns that
            // DrawType reads.
            DataView dvType = new DataAccessProxy().GetTSEnumeration(new enumWPDoorMaterialType(), "IsEnable=true", "", DataViewRowState.CurrentRows, WPProcessSeries.GetCloumArrayString(true, enumWPDoorMaterialType.DWDoorMaterialTypeID, enumWPDoorMaterialType.Title), "DWDoorMaterialTypeID").DefaultView;
            return dvType;
        }
        #endregion

        #region Event
        /// <summary>
        /// 标签单击事件
        /// </summary>
        /// <param name="sender">标签</param>
        /// <param name="e">事件参数</param>
        void LblType_Click(object sender, EventArgs e)
        {
            // Clicking the label that is already selected resets and re-highlights it and raises
            // the event again.
            SelectedMaterialType = (Label)sender;
        }
        #endregion
        #region Common
        #region Assistent
        /// <summary>
        /// 选择的材料类型
        /// </summary>
        Label SelectedMaterialType
        {
            get
            {
                return _LastSelect;
            }
            set
            {
                // The previous label goes back to the system control color; the first selection
                // has no previous label to reset.
                if (_LastSelect != null)
                {
                    _LastSelect.BackColor = System.Drawing.SystemColors.Control;
                }

                //选择类型颜色
                value.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
                //取得ID
                _SelectedMaterialTypeID = Cast<long>.From(value.Tag);
                //触发事件
                if (TSSelectedMaterialTypeEvent != null)
                {
                    // The event is raised before _LastSelect is updated, so a handler that reads
                    // SelectedMaterialType still gets the previous label, while
                    // SelectedMaterialTypeID already holds the new ID.
                    TSSelectedMaterialTypeEvent(this, new TSSelectedMaterialTypeArgs(_SelectedMaterialTypeID));
                }
                _LastSelect = value;
            }
        }
        #endregion
        private void _T_WPMaterialTypeCollection_Load(object sender, EventArgs e)
        {
            // Types are fetched and drawn on the Load event, not in the constructor.
            mdvMaterialType = GetMaterialType();

            DrawType();

            // Controls holds only the labels from DrawType, so Controls[0] is the first type row;
            // with no rows nothing is selected and the ID stays 0.
            if (this.Controls.Count > 0)
            {
                SelectedMaterialType = (Label)this.Controls[0];
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Name = "TSMaterialTypeCollection";
            this.Size = new System.Drawing.Size(300, 100);
            this.Load += new EventHandler(this._T_WPMaterialTypeCollection_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

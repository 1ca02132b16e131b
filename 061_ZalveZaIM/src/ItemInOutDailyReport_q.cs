using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.IM.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.IM.Presentation;

namespace ZalveZa.IM
{
    public partial class ItemInOutDailyReport_q : UIQuery
    {
        /// <summary>
        /// 数据结果适配器的类型
        /// </summary>
        protected override Type AdapterResultType
        {
            get { return typeof(ItemInOutDailyReport_Result); }
        }

        /// <summary>
        /// 表现层属性类的类型
        /// </summary>
        protected override Type PresentationQueryType
        {
            get { return typeof(ItemInOutDailyReport_Query); }
        }

        /// <summary>
        /// 查询条件适配器的类型
        /// </summary>
        protected override Type AdapterCriteriaType
        {
            get { return typeof(ItemInOutDailyReport_Criteria); }
        }

        /// <summary>
        /// 查询视角适配器工厂
        /// </summary>
        protected override IAdapterCriteria OnGetAdapterCriteria(UIOpenFilterEventArgs e)
        {
            if (_Conditions == null)
            {
                _Conditions = base.OnGetAdapterCriteria(e) as ItemInOutDailyReport_Criteria;
            }

            return _Conditions;
        }

        /// <summary>
        /// 视角显示后事件
        /// </summary>
        protected override void presenter_UIResultBinded(object sender, EventArgs e)
        {
            base.presenter_UIResultBinded(sender, e);

            lblBeginTime.Text = _Conditions.BeginDateText;
            lblEndDate.Text = _Conditions.EndDateText;

            Dictionary<string, ItemAttribConfig> itemAttribConfig = CommonHelper.ReadItemAttribConfig();

            grdMain.Columns["ItemAttrib1"].HeaderText = itemAttribConfig["ItemAttrib1"].ItemAttribCaption;
            grdMain.Columns["ItemAttrib2"].HeaderText = itemAttribConfig["ItemAttrib2"].ItemAttribCaption;
            grdMain.Columns["ItemAttrib3"].HeaderText = itemAttribConfig["ItemAttrib3"].ItemAttribCaption;
            grdMain.Columns["ItemAttrib4"].HeaderText = itemAttribConfig["ItemAttrib4"].ItemAttribCaption;
            grdMain.Columns["ItemAttrib5"].HeaderText = itemAttribConfig["ItemAttrib5"].ItemAttribCaption;
            grdMain.Columns["ItemAttrib6"].HeaderText = itemAttribConfig["ItemAttrib6"].ItemAttribCaption;

            bool isBookDivide = _Conditions.IMBookDivideAttribute;

            if (((Dictionary<string, string>)_Parameters).ContainsKey("ItemType")
                && !string.IsNullOrEmpty(((Dictionary<string, string>)_Parameters)["ItemType"]))
            {
                bool flag_ItemAttrib1 = _QueryLevel == 1 || _QueryLevel == 2;
                bool flag_ItemAttrib2 = _QueryLevel == 2;
                bool flag_ItemAttrib3 = _QueryLevel == 2;
                bool flag_ItemCode = _QueryLevel == 1;
                bool flag_ItemBatch = false;
                bool isDetail = _QueryLevel == 2;

                bool colItemAttrib1Visable = (isBookDivide && itemAttribConfig["ItemAttrib1"].ItemAttribInUse) & flag_ItemAttrib1;
                grdMain.Columns["ItemAttrib1"].Visible = colItemAttrib1Visable;

                bool colItemAttrib2Visable = (isBookDivide && itemAttribConfig["ItemAttrib2"].ItemAttribInUse) & flag_ItemAttrib2;
                grdMain.Columns["ItemAttrib2"].Visible = colItemAttrib2Visable;

                bool colItemAttrib3Visable = (isBookDivide && itemAttribConfig["ItemAttrib3"].ItemAttribInUse) & flag_ItemAttrib3;
                grdMain.Columns["ItemAttrib3"].Visible = colItemAttrib3Visable;

                bool colItemAttrib4Visable = (isBookDivide && itemAttribConfig["ItemAttrib4"].ItemAttribInUse) & flag_ItemCode;
                grdMain.Columns["ItemAttrib4"].Visible = colItemAttrib4Visable;

                bool colItemAttrib5Visable = (isBookDivide && itemAttribConfig["ItemAttrib5"].ItemAttribInUse) & flag_ItemBatch;
                grdMain.Columns["ItemAttrib5"].Visible = colItemAttrib5Visable;

                bool colItemAttrib6Visable = (isBookDivide && itemAttribConfig["ItemAttrib6"].ItemAttribInUse) & isDetail;
                grdMain.Columns["ItemAttrib6"].Visible = colItemAttrib6Visable;
            }

            if (!_Conditions.IMBookDivideBatch)
            {
                grdMain.Columns["ItemBatch"].Visible = false;
            }

            IsDisplayStock(_Conditions.DisplayStock, _Conditions.DisplaySndUOM, isBookDivide);

            foreach (DataGridViewRow row in grdMain.Rows)
            {
                DataRowView v = row.DataBoundItem as DataRowView;
                DataRow d = null;
                if (v != null)
                {
                    d = v.Row;
                }
                if (d == null)
                {
                    continue;
                }

                string code;
                if (d.Table.Columns.Contains("WarehouseNCode"))
                {
                    code = d["WarehouseNCode"].ToString().TrimEnd();
                }
                else
                {
                    code = d["ItemNCode"].ToString().TrimEnd();
                }

                if (code == "")
                {
                    row.DefaultCellStyle.BackColor = ZalveZa.Styles.Sheet.ColorGridBookPeriod;
                }
                else
                {
                    row.DefaultCellStyle.BackColor = ZalveZa.Styles.Sheet.ColorGridBackground;
                }
            }
        }

        /// <summary>
        /// 控制要显示的数量及单位
        /// </summary>
        private void IsDisplayStock(bool flag, bool flag2, bool falg3)
        {
            if (flag)
            {
                if (falg3)
                {
                    grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = falg3;
                    grdMain.Columns["SndPureQty4OutputSummation"].Visible = falg3;
                    grdMain.Columns["SndPureQty4TodaySummation"].Visible = falg3;
                    grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = falg3;
                    grdMain.Columns["SndPureQty4InputSummation"].Visible = falg3;
                    grdMain.Columns["101PureQtyReal"].Visible = falg3;
                    grdMain.Columns["101SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["102PureQtyReal"].Visible = falg3;
                    grdMain.Columns["102SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["103PureQtyReal"].Visible = falg3;
                    grdMain.Columns["103SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["104PureQtyReal"].Visible = falg3;
                    grdMain.Columns["104SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["108PureQtyReal"].Visible = falg3;
                    grdMain.Columns["108SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["109SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["109PureQtyReal"].Visible = falg3;
                    grdMain.Columns["121PureQtyReal"].Visible = falg3;
                    grdMain.Columns["121SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["122PureQtyReal"].Visible = falg3;
                    grdMain.Columns["122SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["123PureQtyReal"].Visible = falg3;
                    grdMain.Columns["123SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["124PureQtyReal"].Visible = falg3;
                    grdMain.Columns["124SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["127PureQtyReal"].Visible = falg3;
                    grdMain.Columns["127SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["128PureQtyReal"].Visible = falg3;
                    grdMain.Columns["128SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["129PureQtyReal"].Visible = falg3;
                    grdMain.Columns["129SndPureQtyReal"].Visible = falg3;
                    grdMain.Columns["223PureQtyReal"].Visible = falg3;
                    grdMain.Columns["223SndPureQtyReal"].Visible = falg3;
                    if (grdMain.Columns.Contains("10102PureQtyReal"))
                    {
                        grdMain.Columns["10102PureQtyReal"].Visible = falg3;
                    }
                    if (grdMain.Columns.Contains("10102SndPureQtyReal"))
                    {
                        grdMain.Columns["10102SndPureQtyReal"].Visible = falg3;
                    }
                    if (grdMain.Columns.Contains("10121PureQtyReal"))
                    {
                        grdMain.Columns["10121PureQtyReal"].Visible = falg3;
                    }
                    if (grdMain.Columns.Contains("10121SndPureQtyReal"))
                    {
                        grdMain.Columns["10121SndPureQtyReal"].Visible = falg3;
                    }
                    grdMain.Columns["SndUOM"].Visible = flag;

                    if (!_Conditions.DisplaySndUOM)
                    {
                        grdMain.Columns["SndPureQty4OutputSummation"].Visible = flag;
                        grdMain.Columns["SndPureQty4TodaySummation"].Visible = flag;
                        grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = flag;
                        grdMain.Columns["SndPureQty4InputSummation"].Visible = flag;

                        grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = flag2;
                        grdMain.Columns["SndPureQty4OutputSummation"].Visible = flag2;
                        grdMain.Columns["SndPureQty4TodaySummation"].Visible = flag2;
                        grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = flag2;
                        grdMain.Columns["SndPureQty4InputSummation"].Visible = flag2;
                        grdMain.Columns["101SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["102SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["103SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["104SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["108SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["109SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["121SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["122SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["123SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["124SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["127SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["128SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["129SndPureQtyReal"].Visible = flag2;
                        grdMain.Columns["223SndPureQtyReal"].Visible = flag2;
                        if (grdMain.Columns.Contains("10102SndPureQtyReal"))
                        {
                            grdMain.Columns["10102SndPureQtyReal"].Visible = flag2;
                        }
                        if (grdMain.Columns.Contains("10121SndPureQtyReal"))
                        {
                            grdMain.Columns["10121SndPureQtyReal"].Visible = flag2;
                        }
                        grdMain.Columns["SndUOM"].Visible = flag2;
                    }
                }

                if (flag && !flag2)
                {
                    grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = flag2;
                    grdMain.Columns["SndPureQty4OutputSummation"].Visible = flag2;
                    grdMain.Columns["SndPureQty4TodaySummation"].Visible = flag2;
                    grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = flag2;
                    grdMain.Columns["SndPureQty4InputSummation"].Visible = flag2;
                    grdMain.Columns["101SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["102SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["103SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["104SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["108SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["109SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["121SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["122SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["123SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["124SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["127SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["128SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["129SndPureQtyReal"].Visible = flag2;
                    grdMain.Columns["223SndPureQtyReal"].Visible = flag2;
                    if (grdMain.Columns.Contains("10102SndPureQtyReal"))
                    {
                        grdMain.Columns["10102SndPureQtyReal"].Visible = flag2;
                    }
                    if (grdMain.Columns.Contains("10121SndPureQtyReal"))
                    {
                        grdMain.Columns["10121SndPureQtyReal"].Visible = flag2;
                    }
                    grdMain.Columns["SndUOM"].Visible = flag2;
                }

                grdMain.Columns["103PureQtyReal"].Visible = false;
                grdMain.Columns["103SndPureQtyReal"].Visible = false;
                grdMain.Columns["108PureQtyReal"].Visible = false;
                grdMain.Columns["108SndPureQtyReal"].Visible = false;
                grdMain.Columns["122PureQtyReal"].Visible = false;
                grdMain.Columns["122SndPureQtyReal"].Visible = false;
                grdMain.Columns["123PureQtyReal"].Visible = false;
                grdMain.Columns["123SndPureQtyReal"].Visible = false;
                grdMain.Columns["127PureQtyReal"].Visible = false;
                grdMain.Columns["127SndPureQtyReal"].Visible = false;
                grdMain.Columns["128PureQtyReal"].Visible = false;
                grdMain.Columns["128SndPureQtyReal"].Visible = false;
                grdMain.Columns["101PureQtyReal"].Visible = false;
                grdMain.Columns["101SndPureQtyReal"].Visible = false;
                grdMain.Columns["104PureQtyReal"].Visible = false;
                grdMain.Columns["104SndPureQtyReal"].Visible = false;
                grdMain.Columns["124PureQtyReal"].Visible = false;
                grdMain.Columns["124SndPureQtyReal"].Visible = false;
            }
            else
            {
                grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = flag;
                grdMain.Columns["SndPureQty4OutputSummation"].Visible = flag;
                grdMain.Columns["SndPureQty4TodaySummation"].Visible = flag;
                grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = flag;
                grdMain.Columns["SndPureQty4InputSummation"].Visible = flag;
                grdMain.Columns["101PureQtyReal"].Visible = flag;
                grdMain.Columns["101SndPureQtyReal"].Visible = flag;
                grdMain.Columns["102PureQtyReal"].Visible = flag;
                grdMain.Columns["102SndPureQtyReal"].Visible = flag;
                grdMain.Columns["103PureQtyReal"].Visible = flag;
                grdMain.Columns["103SndPureQtyReal"].Visible = flag;
                grdMain.Columns["104PureQtyReal"].Visible = flag;
                grdMain.Columns["104SndPureQtyReal"].Visible = flag;
                grdMain.Columns["108PureQtyReal"].Visible = flag;
                grdMain.Columns["108SndPureQtyReal"].Visible = flag;
                grdMain.Columns["109SndPureQtyReal"].Visible = flag;
                grdMain.Columns["109PureQtyReal"].Visible = flag;
                grdMain.Columns["121PureQtyReal"].Visible = flag;
                grdMain.Columns["121SndPureQtyReal"].Visible = flag;
                grdMain.Columns["122PureQtyReal"].Visible = flag;
                grdMain.Columns["122SndPureQtyReal"].Visible = flag;
                grdMain.Columns["123PureQtyReal"].Visible = flag;
                grdMain.Columns["123SndPureQtyReal"].Visible = flag;
                grdMain.Columns["124PureQtyReal"].Visible = flag;
                grdMain.Columns["124SndPureQtyReal"].Visible = flag;
                grdMain.Columns["127PureQtyReal"].Visible = flag;
                grdMain.Columns["127SndPureQtyReal"].Visible = flag;
                grdMain.Columns["128PureQtyReal"].Visible = flag;
                grdMain.Columns["128SndPureQtyReal"].Visible = flag;
                grdMain.Columns["129PureQtyReal"].Visible = flag;
                grdMain.Columns["129SndPureQtyReal"].Visible = flag;
                grdMain.Columns["223PureQtyReal"].Visible = flag;
                grdMain.Columns["223SndPureQtyReal"].Visible = flag;
                if (grdMain.Columns.Contains("10102PureQtyReal"))
                {
                    grdMain.Columns["10102PureQtyReal"].Visible = flag;
                }
                if (grdMain.Columns.Contains("10102SndPureQtyReal"))
                {
                    grdMain.Columns["10102SndPureQtyReal"].Visible = flag;
                }
                if (grdMain.Columns.Contains("10121PureQtyReal"))
                {
                    grdMain.Columns["10121PureQtyReal"].Visible = flag;
                }
                if (grdMain.Columns.Contains("10121SndPureQtyReal"))
                {
                    grdMain.Columns["10121SndPureQtyReal"].Visible = flag;
                }
                grdMain.Columns["SndUOM"].Visible = flag;
                grdMain.Columns["SndPureQty4OutputSummation"].Visible = flag;
                grdMain.Columns["SndPureQty4TodaySummation"].Visible = flag;
                grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = flag;
                grdMain.Columns["SndPureQty4InputSummation"].Visible = flag;

                if (_Conditions.DisplaySndUOM)
                {
                    grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = flag2;
                    grdMain.Columns["SndPureQty4OutputSummation"].Visible = flag2;
                    grdMain.Columns["SndPureQty4TodaySummation"].Visible = flag2;
                    grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = flag2;
                    grdMain.Columns["SndPureQty4InputSummation"].Visible = flag2;
                    return;
                }

                grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = flag2;
                grdMain.Columns["SndPureQty4OutputSummation"].Visible = flag2;
                grdMain.Columns["SndPureQty4TodaySummation"].Visible = flag2;
                grdMain.Columns["SndPureQty4PreviousDaySummation"].Visible = flag2;
                grdMain.Columns["SndPureQty4InputSummation"].Visible = flag2;
                grdMain.Columns["101SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["102SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["103SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["104SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["108SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["109SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["121SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["122SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["123SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["124SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["127SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["128SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["129SndPureQtyReal"].Visible = flag2;
                grdMain.Columns["223SndPureQtyReal"].Visible = flag2;
                if (grdMain.Columns.Contains("10102SndPureQtyReal"))
                {
                    grdMain.Columns["10102SndPureQtyReal"].Visible = flag2;
                }
                if (grdMain.Columns.Contains("10121SndPureQtyReal"))
                {
                    grdMain.Columns["10121SndPureQtyReal"].Visible = flag2;
                }
                grdMain.Columns["SndUOM"].Visible = flag2;
            }
        }

        /// <summary>
        /// 视角释放事件
        /// </summary>
        /// <param name="disposing">标志</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Views Do Not Edit

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDate = new System.Windows.Forms.Panel();
            this.lblStarDate = new System.Windows.Forms.Label();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.lblBeginTime = new System.Windows.Forms.Label();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.pnlTitle.SuspendLayout();
            this.pnlDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.pnlDate);
            this.pnlTitle.Controls.SetChildIndex(this.pnlDate, 0);
            // 
            // pnlDate
            // 
            this.pnlDate.BackColor = System.Drawing.Color.Transparent;
            this.pnlDate.Controls.Add(this.lblEndDate);
            this.pnlDate.Controls.Add(this.lblBeginTime);
            this.pnlDate.Controls.Add(this.lblStarDate);
            this.pnlDate.Controls.Add(this.lblEndTime);
            this.pnlDate.Location = new System.Drawing.Point(300, 3);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(490, 41);
            this.pnlDate.TabIndex = 3;
            // 
            // lblEndTime
            // 
            this.lblEndTime.Font = new System.Drawing.Font("SimSun", 12F);
            this.lblEndTime.ForeColor = System.Drawing.Color.Transparent;
            this.lblEndTime.Location = new System.Drawing.Point(236, 12);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(100, 23);
            this.lblEndTime.TabIndex = 0;
            this.lblEndTime.Text = "";
            this.lblEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeginTime
            // 
            this.lblBeginTime.Font = new System.Drawing.Font("SimSun", 12F);
            this.lblBeginTime.ForeColor = System.Drawing.Color.Transparent;
            this.lblBeginTime.Location = new System.Drawing.Point(101, 12);
            this.lblBeginTime.Name = "lblBeginTime";
            this.lblBeginTime.Size = new System.Drawing.Size(102, 23);
            this.lblBeginTime.TabIndex = 0;
            this.lblBeginTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Font = new System.Drawing.Font("SimSun", 12F);
            this.lblEndDate.ForeColor = System.Drawing.Color.Transparent;
            this.lblEndDate.Location = new System.Drawing.Point(333, 12);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(102, 23);
            this.lblEndDate.TabIndex = 0;
            this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStarDate
            // 
            this.lblStarDate.Font = new System.Drawing.Font("SimSun", 12F);
            this.lblStarDate.ForeColor = System.Drawing.Color.Transparent;
            this.lblStarDate.Location = new System.Drawing.Point(13, 12);
            this.lblStarDate.Name = "lblStarTime";
            this.lblStarDate.Size = new System.Drawing.Size(102, 23);
            this.lblStarDate.TabIndex = 0;
            this.lblStarDate.Text = "";
            this.lblStarDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ItemInOutDailyReport_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ItemInOutDailyReport_q";
            this.pnlTitle.ResumeLayout(false);
            this.pnlDate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}

/*
 * The dialog lets the user re-pick a profile series and regenerates the frame data for it. It
 * shows the series tree with checkboxes and preselects the series passed to the constructor. On
 * submit, exactly one checked series must be present; it is sent with the two header IDs as a
 * one-row table through ExecuteSP. Then the success flag is set and the dialog closes. Callers
 * read ReturnFactorySeriesID and mbolIsSaveSuccess after it closes.
 */
using System;
using System.Collections.Generic;
using ZalveZa.Helper;

namespace ZalveZa.SM.SLDraw
{
    /// <summary>
    /// 用于重新选择型材系列的界面
    /// 重新根据选择的型材系列生成框扇信息及组装信息
    /// </summary>
    public class SMReSelectFactorySeries : TSUIPageBase
    {
        private long mlngFactorySeriesID;
        private long mlngBOMDoorHeaderID;
        private long mlngBOMDoorStructHeaderID;
        /// <summary>
        /// 新选择的型材系列ID，目的是为了直接外部直接读取
        /// </summary>
        public long ReturnFactorySeriesID { get { return mlngFactorySeriesID; } }
        /// <summary>
        /// Default false; stays false if the dialog is closed without submitting or every submit
        /// attempt throws.
        /// </summary>
        public bool mbolIsSaveSuccess;//用于标记是否成功保存过型材系列，用于判断是否要刷新型材组装图

        /// <summary>
        /// 重选型材系列生成框扇信息的构造函数，需要传入默认的型材系列ID
        /// 另外，还需要传入当前框组装信息的ID
        /// </summary>
        /// <param name="lFactorySeriesID"></param>
        /// <param name="lBOMDoorHeaderID"></param>
        /// <param name="lBOMDoorStructHeaderID"></param>
        public SMReSelectFactorySeries(long lFactorySeriesID, long lBOMDoorHeaderID, long lBOMDoorStructHeaderID)
        {
            InitializeComponent();
            DialogSizeAuto = true;
            //lFactorySeriesID是指当前需要的型材系列
            this.mlngFactorySeriesID = lFactorySeriesID;
            this.mlngBOMDoorStructHeaderID = lBOMDoorStructHeaderID;

            this.mlngBOMDoorHeaderID = lBOMDoorHeaderID;
            // Must run after InitializeComponent, which sets CheckBoxes to false; the checkboxes
            // are what LstSelectFactorySeries is read from on submit.
            this.tsFactorySeries_tv.CheckBoxes = true;
        }

        /// <summary>
        /// 窗口载入事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //设置型材系列，并绑定Check ListBox
            this.tsFactorySeries_tv.TSBuildTreeView();
            // Assigned after the tree has been built, so the constructor's series becomes the
            // initial selection.
            this.tsFactorySeries_tv.DefaultSelectFactorySeries = mlngFactorySeriesID;//默认选择的型材系列
        }

        /// <summary>
        /// 生成型材公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                List<long> ResultFactrorySeriesIDArr = this.tsFactorySeries_tv.LstSelectFactorySeries;

                // With none or several series checked, the user is prompted and nothing is saved;
                // mlngFactorySeriesID and the flag keep their earlier values.
                if (ResultFactrorySeriesIDArr.Count > 1 || ResultFactrorySeriesIDArr.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择型材系列！");
                    return;
                }

                // Overwritten before saving, so ReturnFactorySeriesID reports the new choice even
                // if ExecuteSP then throws.
                mlngFactorySeriesID = ResultFactrorySeriesIDArr[0];

                //构建保存用的数据
                System.Data.DataTable dtSaveData = new System.Data.DataTable();
                dtSaveData.Columns.Add("BOMDoorStructHeaderID", typeof(long));
                dtSaveData.Columns.Add("FactorySeriesID", typeof(long));

                dtSaveData.Columns.Add("BOMDoorHeaderID", typeof(long));


                // Values are set by column name, so the order of the Columns.Add calls does not
                // matter.
                System.Data.DataRow dr = dtSaveData.NewRow();
                dr["FactorySeriesID"] = mlngFactorySeriesID;
                dr["BOMDoorStructHeaderID"] = mlngBOMDoorStructHeaderID;

                dr["BOMDoorHeaderID"] = mlngBOMDoorHeaderID;


                dtSaveData.Rows.Add(dr);



                //直接调用公式直接计算公式
                System.Data.DataView dvReturn = null;
                System.Data.DataSet dsReturn = null;

                // The returned view and data set are not read afterwards.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1101407, dtSaveData, out dvReturn, out dsReturn);

                // Reached only when ExecuteSP returns without an exception; otherwise the catch
                // shows the error and the dialog stays open for another try.
                mbolIsSaveSuccess = true;

                WinFunction.ShowNormalMessage("公式生成成功！");

                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 资源销毁
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tsFactorySeries_tv = new ZalveZa.SLDBAction.Controls.SLFactorySeries.TSFactorySeries_tv();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tsFactorySeries_tv
            // 
            this.tsFactorySeries_tv.CheckBoxes = false;
            this.tsFactorySeries_tv.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsFactorySeries_tv.Location = new System.Drawing.Point(0, 0);
            this.tsFactorySeries_tv.Name = "tsFactorySeries_tv";
            this.tsFactorySeries_tv.Size = new System.Drawing.Size(288, 322);
            this.tsFactorySeries_tv.TabIndex = 1;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(193, 328);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "生成公式";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // SMReSelectFactorySeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.tsFactorySeries_tv);
            this.Name = "SMReSelectFactorySeries";
            this.Size = new System.Drawing.Size(288, 354);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;//组件集合
        private ZalveZa.SLDBAction.Controls.SLFactorySeries.TSFactorySeries_tv tsFactorySeries_tv;
        private System.Windows.Forms.Button btnSubmit;//提交按钮
    }
}

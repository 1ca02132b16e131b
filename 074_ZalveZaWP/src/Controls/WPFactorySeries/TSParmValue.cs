/*
 * A Windows Forms user control that shows a factory series' parameter values in a grid with a
 * checkbox column, and a picture pane docked to the right behind a splitter. LoadParmValue must
 * run first: it fetches the WP_ParmValue table through TSDataProxy, binds it, sets each checkbox
 * from IsInParmStandard and hooks the editing handler once. Each time a cell enters edit mode, the
 * handler shows that row's PVSName_chs text and its picture. Pictures are loaded through the proxy
 * on first use and kept in a dictionary keyed by PVSID. Save sends the grid's edit DataSet back
 * through the proxy only after some edit has begun, and Dispose frees the cached images.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using CYSAREX.Data.Contants;
using ZalveZa.UIControl;
using ZalveZa.CommDefine.SearchDef;
using System.IO;

using ZalveZa.TD.Interface;
using ZalveZa.WP.Class;
using ZalveZa.WP;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    /// <summary>
    /// 参数值
    /// </summary>
    public class TSParmValue : UserControl
    {
        /// <summary>
        /// Grid选择改变
        /// </summary>
        public event EventHandler TSGrdSelectionChanged;

        /// <summary>
        /// 门体系列ID
        /// </summary>
        private long m_lDoorStructSeriesID = 0;

        /// <summary>
        /// 工厂系列ID
        /// </summary>
        private long m_lFactorySeriesID = 0;

        /// <summary>
        /// 图片容器
        /// </summary>
        private Dictionary<long, Image> m_dicImages = new Dictionary<long, Image>();

        /// <summary>
        /// 当前参数值标准ID
        /// </summary>
        private long m_lParmValueStandardID = 0;

        /// <summary>
        /// 编辑控件显示委托
        /// </summary>
        private EventHandler m_ehCellValueChanged = null;

        /// <summary>
        /// 可编辑性
        /// </summary>
        public bool Editable
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// 显示图片
        /// </summary>
        public bool IsPictureVisible
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// 是否可以保存
        /// </summary>
        private bool m_bIsCanSave = false;

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 参数值表格
        /// </summary>
        private TSDataGridViewExt m_tsGridParmValue;

        /// <summary>
        /// 图片控件
        /// </summary>
        private TSPicture m_tsPicture;

        /// <summary>
        /// 分隔条
        /// </summary>
        private Splitter m_splitter;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TSParmValue()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载参数值
        /// </summary>
        public void LoadParmValue(long lFactorySeriesID, long lDoorStructSeriesID)
        {
            //记录传入的工厂系列ID和门体系列ID
            this.m_lFactorySeriesID = lFactorySeriesID;
            this.m_lDoorStructSeriesID = lDoorStructSeriesID;

            //加载当前参数值
            DataSet dsParmValue = null;
            // Only the factory series ID goes into the query. On failure the proxy's return code
            // is shown and the method returns before touching the grid, so whatever was bound
            // before stays on screen.
            if (!TSDataProxy.Instance.GetData(enTDCmdName.GetWPParmValueByFactorySeriesID, new object[] { this.m_lFactorySeriesID }, out dsParmValue))
            {
                TSMessageBox.Show((int)TSDataProxy.Instance.Result.ReturnValue);
                return;
            }

            //设置参数值数据绑定
            this.m_tsGridParmValue.DataBinding.DataSourceType = enTSDataSourceType.DataSet;
            this.m_tsGridParmValue.DataBinding.DataSource = dsParmValue;
            // The table is picked by the enum's name, the same key the selection loop and the
            // editing handler use to read rows.
            this.m_tsGridParmValue.DataBinding.DataMember = enTSTableName.WP_ParmValue.ToString();
            this.m_tsGridParmValue.DataBinding.IsAutoGenerateColumns = true;
            this.m_tsGridParmValue.DataBinding.LoadData();

            //设定表格为平均分配
            this.m_tsGridParmValue.DataGridView.TSColumnsType(TSDataGridViewColumnsType.FillType);

            //设定表头选择
            this.m_tsGridParmValue.DataGridView.AllowUserToOrderColumns = true;

            //插入选择列
            DataGridViewCheckBoxColumn tsDataGridViewCheckBoxColumnSelect = new DataGridViewCheckBoxColumn();
            tsDataGridViewCheckBoxColumnSelect.HeaderText = "";
            tsDataGridViewCheckBoxColumnSelect.Name = "Select";
            tsDataGridViewCheckBoxColumnSelect.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.m_tsGridParmValue.DataGridView.Columns.Insert(0, tsDataGridViewCheckBoxColumnSelect);

            //循环设置选择状态
            DataTable dtParmValue = dsParmValue.Tables[enTSTableName.WP_ParmValue.ToString()];
            // Grid row iLoop is paired with table row iLoop, so this relies on the grid listing
            // the rows in table order, one grid row per table row.
            for(int iLoop = 0;iLoop < dtParmValue.Rows.Count;iLoop++)
            {
                this.m_tsGridParmValue.DataGridView.Rows[iLoop].Cells["Select"].Value = dtParmValue.Rows[iLoop][enSBCol.IsInParmStandard.ToString()];
            }

            //处理委托
            if (this.m_ehCellValueChanged == null)
            {
                // The null check keeps this handler subscribed only once, so loading another
                // series later does not make it run twice per edit.
                this.m_ehCellValueChanged = new EventHandler(m_tsDataGridViewExt_EditingControlShowing);
                this.m_tsGridParmValue.DataGridView.EditingControlShowingEvent += this.m_ehCellValueChanged;
            }
        }

        /// <summary>
        /// 编辑控件显示事件
        /// </summary>
        private void m_tsDataGridViewExt_EditingControlShowing(object sender, EventArgs e)
        {
            //标记可以保存
            this.m_bIsCanSave = true;
            {
                // Runs for every editing control shown, so the name and picture follow the
                // row being edited. It also turns on Save.
                DataSet dsParmValue = this.m_tsGridParmValue.DataGridView.TSEditDataSet;
                // The current cell's row index is used directly as an index into the table, the
                // same row-order pairing the selection loop relies on.
                DataGridView dgvParmValue = this.m_tsGridParmValue.DataGridView;

                //显示详细信息
                object oName = dsParmValue.Tables[enTSTableName.WP_ParmValue.ToString()].Rows[dgvParmValue.CurrentCell.RowIndex]["PVSName_chs"];
                // A null or DBNull name leaves the previous DisplayInformation text in place.
                if ((oName != null) && (oName != DBNull.Value))
                {
                    this.m_tsGridParmValue.DisplayInformation = oName.ToString();
                }

                //显示图片
                long lPVSID = Convert.ToInt64(dsParmValue.Tables[enTSTableName.WP_ParmValue.ToString()].Rows[dgvParmValue.CurrentCell.RowIndex]["PVSID"]);
                // Example: editing rows with PVSID 5 twice queries the proxy once; the second time
                // the dictionary entry is used, even when that entry is null.
                Image img = null;
                if (this.m_dicImages.ContainsKey(lPVSID))
                {
                    img = this.m_dicImages[lPVSID];
                }
                else
                {
                    //获取图片信息
                    DataSet ds;
                    // Asks for the image stored for this PVSID under the ParmValue owner kind. If
                    // the call fails, is empty, or the bytes cannot be read, img stays null and
                    // that null is still cached, so the lookup is not retried for this PVSID.
                    if (TSDataProxy.Instance.GetData(enTDCmdName.GetImage_ByFileFolderID_FareSysID_ICDOwnerID, new object[] { 10, lPVSID, (int)enICDOwner.ParmValue }, out ds))
                    {
                        DataTable dtImg = ds.Tables[enTSTableName.ICDOwner.ToString()];
                        try
                        {
                            if (dtImg.Rows.Count != 0)
                            {
                                //读取一下文件
                                byte[] arrayImg = (byte[])dtImg.Rows[0]["ICDAINfo"];
                                // The stream is left open because Image.FromStream needs its
                                // stream for as long as the image is in use.
                                Stream ms = new MemoryStream(arrayImg, 0, arrayImg.Length);

                                //根据文件进行读取
                                img = System.Drawing.Image.FromStream(ms);
                            }
                        }
                        catch
                        {
                        }
                    }

                    //保存图片到字典
                    this.m_dicImages[lPVSID] = img;
                }

                // A row without a picture assigns null, which clears the pane instead of keeping
                // the previous row's image.
                this.m_tsPicture.Image = img;
            }
        }

        /// <summary>
        /// 新增参数值标准
        /// </summary>
        private void NewParmStandard()
        {
            //新增参数值标准
            DataSet dsResult;
            if (!TSDataProxy.Instance.GetData(enTDCmdName.NewWPParmValue, new object[] { this.m_lParmValueStandardID }, out dsResult))
            {
                TSDataResult tsResult = TSDataProxy.Instance.Result;
                TSMessageBox.Show((int)tsResult.ReturnValue);
                return;
            }

            //保存数据
            TSDataResult tsr = null;
            if (!TSDataProxy.Instance.SaveDataSet(dsResult, out tsr))
            {
                TSMessageBox.Show((int)tsr.ReturnValue);
            }
        }

        /// <summary>
        /// 生成参数标准数据视图
        /// </summary>
        private DataView GetDataViewParmStandard()
        {
            DataView dvParmValue = new DataView(this.m_tsGridParmValue.DataGridView.TSEditDataSet.Tables[enTSTableName.WP_ParmStandard.ToString()]);
            return dvParmValue;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public void Save()
        {
            // The flag is set only by the editing handler and never cleared, so nothing is sent
            // until a cell has entered edit mode, and every later call sends again.
            if (!this.m_bIsCanSave)
            {
                return;
            }

            //保存数据
            TSDataResult tsr = null;
            // On failure the proxy's return code is shown and the edited rows remain in the grid's
            // edit DataSet.
            if (!TSDataProxy.Instance.SaveDataSet(this.m_tsGridParmValue.DataGridView.TSEditDataSet, out tsr))
            {
                TSMessageBox.Show((int)tsr.ReturnValue);
            }
        }

        /// <summary>
        /// 移动分隔条
        /// </summary>
        public void moveSplitter()
        {
            // BringToFront changes the splitter's z-order, which WinForms uses to decide the order
            // in which docked siblings claim their space.
            this.m_splitter.BringToFront();
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when set; InitializeComponent here never assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // The cached images are released only on an explicit Dispose, after the base class has
            // disposed the child controls.
            if (disposing)
            {
                foreach (Image imgCached in this.m_dicImages.Values)
                {
                    // Null entries are expected, since lookups that found no image are cached as
                    // null.
                    if (imgCached != null)
                    {
                        imgCached.Dispose();
                    }
                }
                // Clearing the dictionary means a second Dispose call finds nothing left to
                // dispose again.
                this.m_dicImages.Clear();
            }
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tsGridParmValue = new TSDataGridViewExt();
            this.m_tsPicture = new TSPicture();
            this.m_splitter = new Splitter();
            this.SuspendLayout();
            //
            // m_tsGridParmValue
            //
            this.m_tsGridParmValue.Dock = DockStyle.Fill;
            this.m_tsGridParmValue.Location = new Point(0, 0);
            this.m_tsGridParmValue.Name = "m_tsGridParmValue";
            this.m_tsGridParmValue.Size = new Size(397, 400);
            this.m_tsGridParmValue.TabIndex = 0;
            //
            // m_splitter
            //
            this.m_splitter.Dock = DockStyle.Right;
            this.m_splitter.Location = new Point(397, 0);
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.Size = new Size(3, 400);
            this.m_splitter.TabIndex = 1;
            this.m_splitter.TabStop = false;
            //
            // m_tsPicture
            //
            this.m_tsPicture.BorderStyle = BorderStyle.FixedSingle;
            this.m_tsPicture.Dock = DockStyle.Right;
            this.m_tsPicture.Location = new Point(400, 0);
            this.m_tsPicture.Name = "m_tsPicture";
            this.m_tsPicture.Size = new Size(200, 400);
            this.m_tsPicture.TabIndex = 2;
            //
            // TSParmValue
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_tsGridParmValue);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_tsPicture);
            this.Name = "TSParmValue";
            this.Size = new Size(600, 400);
            this.ResumeLayout(false);
        }
    }
}

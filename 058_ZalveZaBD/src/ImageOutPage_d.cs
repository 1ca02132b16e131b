/*
 * Exports stored image content for the rows selected in the grid held by baseInfo into a folder
 * the user picks. The folder prompt records how many rows are selected and fills tsImageFile; the
 * confirm button then walks the selected rows, fetches each row's stored content through
 * GetImageByItemNCodeID, and writes it with CommonFuntion.SaveFileFromValue4DB. Files are named by
 * the row's code or its name, depending on the choice in tsImageName. Both the prompt and the
 * confirm handler read baseInfo.grdMain, so baseInfo has to be assigned before either is used.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.BD.Adapter;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;

namespace ZalveZa.BD
{
    public partial class ImageOutPage_d : UIPageBase
    {
        #region 字段
        private StringDict _pageParms;
        OpenFileDialog _OpenFileDialog;

        /// <summary>
        /// 查询页面的查询结果数据
        /// </summary>
        /// <value></value>
        internal NCodePageRight_Result baseInfo
        {

            get;

            set;
        }

        /// <summary>
        /// Per-run tallies of rows that did and did not yield content, reset to zero after the
        /// summary line is written.
        /// </summary>
        int iHaveImageCount = 0;
        int iNoImageCount = 0;
        /// <summary>
        /// Selection count text such as "5条", set by the folder prompt; while empty, the progress
        /// label shows only the current row index.
        /// </summary>
        string _StrImageStat = "";

        #endregion

        #region 构造函数

        public ImageOutPage_d(StringDict pageParms)
        {

            //Init Component
            InitializeComponent();
            this._pageParms = pageParms;
            this.DialogSizeAuto = true;
            //PageTitle
            this.PageTitle = "";

            //tsImageName文本框
            this.tsImageName.ValueMember = enTSTextBoxMemberType.ID;
            // tsImageName shows the NCodeName column and takes its ID from the NCode column of the
            // two-row list built below.
            this.tsImageName.TextColumnName = "NCodeName";
            this.tsImageName.IDColumnName = "NCode";
            this.tsImageName.TSValueType = enTSTextBoxValueType.String;
            this.tsImageName.GetFocusMember = enTSTextBoxMemberType.Name;
            //提示按钮
            DataTable TsAccessoyTable = new DataTable();
            TsAccessoyTable.Columns.Add("NCode", typeof(string));
            TsAccessoyTable.Columns.Add("NCodeName", typeof(string));
            DataRow dataRow10 = TsAccessoyTable.NewRow();
            dataRow10["NCode"] = "1";
            dataRow10["NCodeName"] = "编码";
            DataRow dataRow20 = TsAccessoyTable.NewRow();
            dataRow20["NCode"] = "2";
            dataRow20["NCodeName"] = "名称";
            TsAccessoyTable.Rows.Add(dataRow10);
            TsAccessoyTable.Rows.Add(dataRow20);
            DataView ImageView = new DataView(TsAccessoyTable);
            this.tsImageName.ListColumns.Add("NCodeName");
            this.tsImageName.DataSource = ImageView;
            tsImageName.PromptReturnField = "NCodeName";

            _OpenFileDialog = new OpenFileDialog();

            //EventBind
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.tsImageFile.PromptClick += new PromptClickEventHandler(this.tsImageFile_PromptClick);
            this.btnSure.Click += new EventHandler(this.btnSure_Click);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            txtMsg.AcceptsTab = true;
            txtMsg.WordWrap = true;
        }
        #endregion

        #region 页面事件
        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnClose_Click(object e, EventArgs o)
        {
            try
            {
                this.Close();
            }
            catch (Exception se)
            {
                WinFunction.DealWithError(se);
            }
        }

        private void tsImageFile_PromptClick(object e, PromptClickEventArgs o)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog fdlg = new System.Windows.Forms.FolderBrowserDialog();
                fdlg.ShowDialog();
                string strDir = fdlg.SelectedPath;
                // Snapshot of the selection count at the moment the folder is chosen;
                // btnSure_Click shows it after the running index.
                _StrImageStat = baseInfo.grdMain.SelectedRows.Count + "条";
                this.lblMsg.Text = "共选择了" + baseInfo.grdMain.SelectedRows.Count + "个物料要导出图片!";
                this.tsImageFile.Text = strDir;
            }
            catch (Exception se)
            {
                WinFunction.DealWithError(se);
            }
        }

        private void btnSure_Click(object e, EventArgs o)
        {
            long luItemID;
            string strFileName = "";
            string strExtendName = "";
            try
            {
                // The progress maximum is the number of selected rows, for example 5.
                this.pbImage.Maximum = baseInfo.grdMain.SelectedRows.Count;
                this.txtMsg.Text = "";
                string strReplay = "";
                this.lblMsg.Text = "";
                this.pbImage.Enabled = false;

                // With Step 100, the single PerformStep below clamps Value to Maximum whenever
                // fewer than 100 rows are selected, so 5 rows gives 5 of 5 before the loop starts.
                this.pbImage.Step = 100;
                int iCurRowIndex = 1;
                this.pbImage.PerformStep();

                // An empty choice or 编码 names each file after the NCode cell; any other choice
                // uses the NCodeName cell.
                string strNameType = this.tsImageName.SelectedText.ToString();

                foreach (System.Windows.Forms.DataGridViewRow dataRow in baseInfo.grdMain.SelectedRows)
                {
                    luItemID = Convert.ToInt64(dataRow.Cells["NCodeItemID"].Value.ToString());
                    // TrimEnd with an empty char array strips trailing white space.
                    strFileName = dataRow.Cells["NCodeName"].Value.ToString().TrimEnd(new char[] { });
                    strExtendName = dataRow.Cells["NCode"].Value.ToString().TrimEnd(new char[] { });
                    // Every row is looked up with the fixed file-name key "1"; strFileName is used
                    // only in the log text.
                    strReplay = GetImageByItemNCodeID(luItemID, "1", strFileName);

                    // Label reads like "3/5条" when the folder prompt has run, otherwise just "3".
                    this.lblMsg.Text = iCurRowIndex.ToString();
                    if (_StrImageStat != "")
                    {
                        this.lblMsg.Text = this.lblMsg.Text + "/" + _StrImageStat;
                    }
                    // An empty reply covers a null view, no matching record, and more than one
                    // match, and all of these count as failures.
                    if (strReplay != "")
                    {
                        iHaveImageCount++;
                        if (strNameType == "" || strNameType == "编码")
                        {
                            CommonFuntion.SaveFileFromValue4DB(strReplay, this.tsImageFile.Text, strExtendName);
                        }
                        else
                        {
                            CommonFuntion.SaveFileFromValue4DB(strReplay, this.tsImageFile.Text, strFileName);
                        }
                    }
                    else
                    {
                        iNoImageCount++;
                    }
                    iCurRowIndex++;
                }
                this.txtMsg.Text = this.txtMsg.Text + "共有" + iHaveImageCount + "个图片导出成功\n，" +
                "共有" + iNoImageCount + "个图片导出失败！\n";

                // Resetting here makes the next click start its tallies from zero.
                iHaveImageCount = 0;
                iNoImageCount = 0;
                this.pbImage.Value = 0;
            }
            catch (Exception pe)
            {
                WinFunction.ShowNormalMessage("导出失败！" + pe.ToString());
            }
        }
        /// <summary>
        /// 根据NCodeItemID获取物料图片内容
        /// </summary>
        /// <param name="lItemNCodeID"></param>
        /// <returns></returns>
        public string GetImageByItemNCodeID(long lItemNCodeID, string strImageKey, string strFileName)
        {
            string strCond = strImageKey;
            byte bBillType = 0;
            int iCount = 0;
            enDataProxyError enErrorState = default(enDataProxyError);
            string strResultMessage = "";
            System.Data.DataView _temp_dataView;
            string strReplay = "";

            // Queries data object 49802 for accessory records whose bill ID is the item ID, whose
            // bill type is 0, and whose file name equals the key, which is concatenated into the
            // filter without quotes.
            _temp_dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= "
              + lItemNCodeID + " and AccessoryBillType =" + bBillType + " and AccessoryFileName = "
              + strCond, ref iCount, ref enErrorState, ref strResultMessage);

            // Lets the helper react to the returned count, error state and message before the view
            // is inspected.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iCount, enErrorState, strResultMessage);

            if (_temp_dataView == null)
                return strReplay;

            // Exactly one match yields its AccessoryContent and a success line. Two or more
            // matches log the count and return empty. Zero rows return empty with no log line.
            if (_temp_dataView.Table.Rows.Count == 1)
            {
                strReplay = _temp_dataView.Table.Rows[0]["AccessoryContent"].ToString().TrimEnd(new char[] { });
                this.txtMsg.Text = this.txtMsg.Text + strFileName + "导出成功！\n";
            }
            else if (_temp_dataView.Table.Rows.Count > 1)
            {
                this.txtMsg.Text = this.txtMsg.Text + strFileName + "导出失败！因为有" + _temp_dataView.Table.Rows.Count + "张图片相同，所以不能导出！ \n";
            }
            return strReplay;
        }

        private void btnCancel_Click(object e, EventArgs o)
        {
            try
            {
                // Confirming only shows a cancellation notice; no page state or counters are
                // changed.
                DialogResult can = MessageBox.Show("确定取消", "操作提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                if (DialogResult.OK == can)
                {
                    WinFunction.ShowNormalMessage("导入操作被取消！");
                    return;
                }
            }
            catch (Exception se)
            {
                WinFunction.DealWithError(se);
            }
        }
        #endregion
        #region 页面继承方法
        /// <summary>
        /// 页面显示前执行
        /// </summary>
        public override void PreShowPage()
        {
            //触发UIReady事件，不传递参数
            UIReadyEventArgs e;
            // The base preparation runs first, then the ready event is raised with empty
            // arguments.
            base.PreShowPage();
            e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }
        #endregion
    }
}

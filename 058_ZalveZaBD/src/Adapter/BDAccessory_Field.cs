/*
 * Edits one attachment record in a field panel. Clicking the prompt editor's button opens a file
 * dialog; the chosen file is compressed with ReportExt.Helper.Zip, and the result is kept in
 * fields together with the file's extension and byte size. OnReadFieldsValue copies these into
 * extra columns of the record row, adding the columns when the table lacks them. OnSetFieldsValue
 * loads a displayed record's ID, name, size and extension and clears the selection flag, so each
 * record starts with no newly chosen file. Validation demands a chosen file only when the page
 * status is "_Add", and downloading fetches the stored bytes by ID and unzips them to a path from
 * a save dialog.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using FastReport;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Constants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using CYSAREX.Data.Contants;
using ZalveZa.ReportExt;

namespace ZalveZa.BD.Adapter {
    /// <summary>
    /// 附件表的业务适配器
    /// </summary>
    public class BDAccessory_Field : AdapterFieldPanel {
        public BDAccessory_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }


        #region Gets/Sets
        /// <summary>
        /// 文件大小
        /// </summary>
        private int AccessoryFileSize;
        /// <summary>
        /// 文件大小显示编辑器
        /// </summary>
        private ITSEditor AccessoryFileSizeText;
        /// <summary>
        /// 文件名称编辑器
        /// </summary>
        private ITSEditor AccessoryFileName;
        /// <summary>
        /// 附件选择框
        /// </summary>
        private ITSEditor FilePrompt;
        /// <summary>
        /// 压缩后的附件数据
        /// </summary>
        private byte[] _bytAccessoryData;
        /// <summary>
        /// 是否已选择文件
        /// </summary>
        private bool _bolSelected;
        /// <summary>
        /// 附件的主键
        /// </summary>
        private long lngAccessoryID;
        /// <summary>
        /// 文件名称
        /// </summary>
        private string _strAccessoryFileName;
        /// <summary>
        /// 扩展名
        /// </summary>
        private string strAccessorySuffixName;
        #endregion
        /// <summary>
        /// 创建编辑器后进行编辑器初始化工作的回调函数。
        /// </summary>
        override protected void OnEditorCreated() {
            base.OnEditorCreated();
            //获取编辑器对象。
            AccessoryFileName = (ITSEditor)GetEditor("AccessoryFileName");
            AccessoryFileSizeText = (ITSEditor)GetEditor("AccessoryFileSizeText");
            FilePrompt = (ITSEditor)GetEditor("FilePrompt");
            // The handler is attached only here, after the editors are looked up by name; before
            // OnEditorCreated runs, FilePrompt is still null.
            FilePrompt.PromptClick += new PromptClickEventHandler(FilePrompt_OpenButtonClick);
        }
        /// <summary>
        /// 获得文件大小
        /// </summary>
        /// <param name="fileSize">字节数</param>
        /// <returns>带单位的文件大小</returns>
        public static string GetFileSize(int fileSize) {
            // Divides by 1024 once for KB and again for MB, using strict greater-than. 1024 gives
            // num1 = 1, so "1024 B"; 1536 gives "1.50 KB"; 3145728 gives num2 = 3, so "3.00 MB";
            // 1048576 gives num2 = 1, so "1024.00 KB". Zero and negative sizes fall through to the
            // byte branch.
            float num1 = fileSize / 1024.0f;
            if (num1 > 1) {
                float num2 = num1 / 1024f;
                if (num2 > 1) {
                    return num2.ToString("0.00") + " MB";
                } else {
                    return num1.ToString("0.00") + " KB";
                }//end if
            } else {
                return fileSize + " B";
            }//end if
        }

        #region Adapter Base Method

        /// <summary>
        /// 读取数据库表的时候，增加的字段，方便处理。
        /// </summary>
        /// <param name="e">记录集</param>
        override protected void OnReadFieldsValue(ReadFieldsValueEventArgs e) {
            base.OnReadFieldsValue(e);
            DataRow dr = (DataRow)e.DataRecord;
            //返回记录的扩展。
            if (!dr.Table.Columns.Contains("AccessoryData")) {
                dr.Table.Columns.Add("AccessoryData", typeof(byte[]));
            }//end if
            if (!dr.Table.Columns.Contains("AccessoryDataFlag")) {
                dr.Table.Columns.Add("AccessoryDataFlag", typeof(int));
            }//end if
            if (!dr.Table.Columns.Contains("AccessoryBillID")) {
                dr.Table.Columns.Add("AccessoryBillID", typeof(long));
            }//end if
            if (!dr.Table.Columns.Contains("AccessorySourceType")) {
                dr.Table.Columns.Add("AccessorySourceType", typeof(int));
            }//end if
            if (!dr.Table.Columns.Contains("AccessoryFileSize")) {
                dr.Table.Columns.Add("AccessoryFileSize", typeof(int));
            }//end if
            if (!dr.Table.Columns.Contains("AccessorySuffixName")) {
                dr.Table.Columns.Add("AccessorySuffixName", typeof(string));
            }//end if
            // Data, extension and size are written only when a new file was chosen. Otherwise only
            // the flag is set to 0, and those columns keep what the row already holds, which is
            // DBNull for a column just added.
            if (_bolSelected) {
                dr["AccessoryDataFlag"] = (int)1;
                dr["AccessoryData"] = _bytAccessoryData;
                dr["AccessorySuffixName"] = strAccessorySuffixName;
                dr["AccessoryFileSize"] = AccessoryFileSize;
            } else {
                dr["AccessoryDataFlag"] = (int)0;
            }//end if
            dr["AccessoryBillID"] = PageParms["AccessoryBillID"];
            // AccessorySourceType falls back to "0" when the page parameter is null;
            // AccessoryBillID is copied as it stands.
            dr["AccessorySourceType"] = PageParms["AccessorySourceType"] != null ? PageParms["AccessorySourceType"] : "0";
        }//Function end

        /// <summary>
        /// 将记录显示到界面。
        /// </summary>
        /// <param name="e">记录集</param>
        override protected void OnSetFieldsValue(SetFieldsValueEventArgs e) {
            DataRow dr = (DataRow)e.DataRecord;
            //Call the OnSetFieldsValue method to put the record into screen.
            base.OnSetFieldsValue(e);
            //新显示的记录尚未选择文件
            _bolSelected = false;

            //文件名称
            _strAccessoryFileName = dr["AccessoryFileName"].ToString().Trim();
            //获得附件的主键.
            lngAccessoryID = long.Parse(dr["AccessoryID"].ToString());
            //文件大小
            int fileSize = int.Parse(dr["AccessoryFileSize"].ToString());
            AccessoryFileSize = fileSize;
            //获得文件大小
            this.AccessoryFileSizeText.Value4DB = GetFileSize(fileSize);
            //扩展名
            strAccessorySuffixName = dr["AccessorySuffixName"].ToString().Trim();

        }// end OnSetFieldsValue

        /// <summary>
        /// 增加附件的保存判断。
        /// </summary>
        /// <param name="e">校验参数</param>
        override protected void OnValidateFields(ValidateFieldsEventArgs e) {
            base.OnValidateFields(e);
            //获得默认是否通过校验值。
            bool isValid = e.PassValidation;
            // A missing file blocks saving only when the base validation passed and the page is
            // adding a record; in other page statuses the base result is passed through unchanged.
            if (isValid) {
                if ((PageStatus == "_Add")) {
                    if (!_bolSelected) {
                        WinFunction.ShowErrorMessage("请选择文件!");
                        e.PassValidation = false;
                        return;
                    }//end if
                }//end if
            }//end if
            e.PassValidation = isValid;
        }//Function end
        #endregion
        #region 自定义方法

        /// <summary>
        /// 下载文件
        /// </summary>
        public void DownloadFile() {
            // The stored suffix already has the form GetExtension returns, such as ".pdf", so this
            // yields the same ".pdf". The ID and suffix are the ones loaded by OnSetFieldsValue
            // for the displayed record.
            string strSuffixName = (string)Path.GetExtension(strAccessorySuffixName);
            DownloadFileFromID(lngAccessoryID, strSuffixName);
        }//function end

        /// <summary>
        /// 根据附件的ID获得附件数据。
        /// </summary>
        /// <param name="lngAccessoryID">附件的ID</param>
        /// <returns>附件数据，没有找到时为null</returns>
        public static byte[] GetAccessoryDataFromID(long lngAccessoryID) {
            //定义Adapter的参数
            DataTable adapterParms = new DataTable("IN");
            //加入输入参数
            adapterParms.Columns.Add("SessionID", typeof(long));
            // Only AccessoryID is filled below; SessionID and LoginID stay DBNull in the single
            // input row.
            adapterParms.Columns.Add("LoginID", typeof(string));
            adapterParms.Columns.Add("AccessoryID", typeof(int));
            //新增记录。
            DataRow dr = adapterParms.NewRow();
            dr["AccessoryID"] = lngAccessoryID;
            adapterParms.Rows.Add(dr);
            adapterParms.AcceptChanges();
            //调用Adapter方法。
            DataView dvResultData;
            DataView dvReturnView = null;
            DataSet dsReturnData = null;
            int intRowAffected = 0;
            enDataProxyError edpe = enDataProxyError.None;
            string procRunClass = "";
            int transactionID = 0;
            string strLoginID = "";
            //Get Data
            dvResultData = WSSynCaller.Execute(39610, adapterParms,
                                               strLoginID, ref dvReturnView, ref dsReturnData, ref intRowAffected,
                                                ref edpe, ref procRunClass,
                                                ref transactionID);
            // The row count, error code and procedure class are handed to ParseDBReturn before the
            // result view is read.
            WinFunction.ParseDBReturn(intRowAffected, edpe, procRunClass);
            if (dvResultData.Count == 0) {
                return null;
            } else {
                // The first column of the first result row is returned as stored, still
                // compressed; DownloadFileFromID unzips it.
                byte[] bytAccessory = ((byte[])dvResultData[0][0]);

                return bytAccessory;
            }//end if
        }//Function end

        /// <summary>
        /// 根据附件ID下载附件数据。
        /// </summary>
        /// <param name="lngAccessoryID">附件的ID</param>
        /// <param name="strFileExt">扩展名</param>
        public static void DownloadFileFromID(long lngAccessoryID, string strFileExt) {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "";
            // A filter is set only for an extension such as ".pdf", giving "pdf
            // (*.pdf)|*.pdf|所有文件|*.*". An extension without the leading dot, or a lone ".", leaves
            // the dialog without a filter.
            if (strFileExt.StartsWith(".")) {
                if ((strFileExt.Length > 1)) {
                    // Set filter for file extension and default file extension
                    saveFileDialog.Filter = string.Format("{0} (*.{0})|*.{0}|所有文件|*.*", strFileExt.Substring(1));
                }//end if
            }//end if

            // The attachment is fetched only after the user confirms a path, so cancelling makes
            // no server call; errors from fetching or unzipping go to DealWithError.
            if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                try {
                    byte[] bytAccessoryData = GetAccessoryDataFromID(lngAccessoryID);
                    ReportExt.Helper.UnZip(bytAccessoryData, saveFileDialog.FileName);
                } catch (Exception ex) {
                    WinFunction.DealWithError(ex);
                }//end try
            }//end if
        }//Function end
        #endregion
        #region FilePrompt_OpenButtonClick
        /// <summary>
        /// 附件选择框，点击回调
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        void FilePrompt_OpenButtonClick(object sender, PromptClickEventArgs e) {
            try {
                // Handled is set before the dialog opens, so it stays true even when the user
                // cancels or an error occurs.
                e.Handled = true;

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.CheckFileExists = true;
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog() == DialogResult.OK) {
                    try {
                        string szFileName = (string)openFileDialog.FileName;
                        string szFileExt = Path.GetExtension(szFileName);
                        string szShortFileName = Path.GetFileName(szFileName);
                        //压缩
                        _bytAccessoryData = (byte[])ReportExt.Helper.Zip(szFileName);
                        strAccessorySuffixName = szFileExt;

                        AccessoryFileName.Value4DB = szShortFileName;
                        FileInfo theFileInfo = new FileInfo(szFileName);
                        // The size is read from the file on disk, so it is the uncompressed byte
                        // count, not the length of the zipped data.
                        AccessoryFileSize = (int)theFileInfo.Length;
                        AccessoryFileSizeText.Value4DB = GetFileSize(AccessoryFileSize);

                        FilePrompt.Value4DB = szFileName;
                        // The flag is set last, so a failure in zipping or reading the file does
                        // not newly raise it, although earlier fields may already hold new values.
                        _bolSelected = true;
                    } catch (Exception it) {
                        // Errors while handling the chosen file are shown as a plain message; the
                        // outer catch handles failures of the dialog itself.
                        WinFunction.ShowErrorMessage(it.Message);
                    }//end try
                }//end if

            } catch (Exception ex) {
                WinFunction.DealWithError(ex);
            }//end try
        }//Function end
        #endregion
    }
}

/*
 * The page imports a folder of images in one batch. The user picks a folder, and the page keeps
 * the paths of the files whose extension is an image type. On confirm, it matches each image's
 * file name to a single record, either by code or by name, and saves the file's data against that
 * record's ID. The folder prompt fills strPath, which is indexed like the directory listing and
 * holds null for files that are not images, and sets imageCount. The confirm handler reads both
 * and calls DealWithAddImg for each image. DealWithAddImg counts successes in imageCountAll, and
 * the confirm handler counts failures in imageFailCount; both counts are shown and then reset
 * after each run.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    /// <summary>
    /// 该页面实现的功能为 CM-图片管理的图片导入批量
    /// </summary>
    public partial class ImageInPage_d : UIPageBase
    {
        #region 常量定义
        #endregion
        #region 数据成员

        internal ZalveZa.BD.Adapter.NCodePageRight_Result NCodePageRight_Result1 { get; set; }

        /// <summary>
        /// 界面参数对象
        /// </summary>
        StringDict m_PageParms;

        /// <summary>
        /// 路径 
        /// </summary>
        private FolderBrowserDialog folder;

        /// <summary>
        /// 导入成功数量
        /// </summary>
        private int imageCountAll;

        /// <summary>
        /// 导入失败数量
        /// </summary>
        private int imageFailCount;

        /// <summary>
        /// 图片名称
        /// </summary>
        private string m_name;

        /// <summary>
        /// 图片路径
        /// </summary>
        string[] strPath;

        /// <summary>
        /// 图片数量
        /// </summary>
        int imageCount;

        #endregion
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ImageInPage_d(StringDict pageParms)
        {
            // Init creates every control, so it must run before anything below touches tsImageName
            // or the buttons.
            Init();
            m_PageParms = pageParms;

            m_name = "";

            this.PageTitle = "";
            this.DialogSizeAuto = true;

            // This two-row table, with rows "1"/编码 and "2"/名称, backs the match-mode list. The
            // selected row's text is what DealWithAddImg compares, so these strings must stay the
            // same as the ones tested there.
            System.Data.DataTable arraychoose = new System.Data.DataTable();
            arraychoose.Columns.Add("NCode", typeof(string));
            arraychoose.Columns.Add("NCodeName", typeof(string));
            System.Data.DataRow newchoose_NCode = (System.Data.DataRow)(arraychoose.NewRow());
            newchoose_NCode["NCode"] = "1";
            newchoose_NCode["NCodeName"] = "编码";
            System.Data.DataRow newchoose_NCodeName = (System.Data.DataRow)(arraychoose.NewRow());
            newchoose_NCodeName["NCode"] = "2";
            newchoose_NCodeName["NCodeName"] = "名称";
            arraychoose.Rows.Add(newchoose_NCode);
            arraychoose.Rows.Add(newchoose_NCodeName);
            System.Data.DataView defaultchoose = new System.Data.DataView(arraychoose);

            this.tsImageName.IDColumnName = "NCode";
            this.tsImageName.TextColumnName = "NCodeName";

            this.tsImageName.DataSource = defaultchoose;
            this.tsImageName.ListColumns.Add("NCodeName");
            this.tsImageName.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.List;
            this.tsImageName.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            // Setting ValueMember to Text here overrides the ID value that Init set in the
            // designer code.
            this.tsImageName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.tsImageName.PromptReturnField = "NCodeName";

            // The handlers are wired only here, so each one is attached once per page instance.
            this.btnClose.Click += new System.EventHandler(btnClose_Click);
            this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
            this.btnSure.Click += new System.EventHandler(btnSure_Click);
            this.tsImageFile.PromptClick += new ZalveZa.UIControl.PromptClickEventHandler(tsImageFile_PromptClick);
        }
        #endregion
        #region 页面事件

        /// <summary>
        /// 点击关闭退出页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 点击询问路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsImageFile_PromptClick(object sender, ZalveZa.UIControl.PromptClickEventArgs e)
        {
            string m_path;//路径
            string m_file;//文件路径
            string lastdata;//后缀名
            string[] files;//目录下的文件
            try
            {
                lblMsg.Text = "";
                txtMsg.Text = "";
                //询问窗口创建
                folder = new FolderBrowserDialog();
                // A new dialog starts with an empty SelectedPath, so closing it without choosing
                // returns below and leaves the earlier strPath and imageCount unchanged.
                folder.ShowDialog();
                m_path = folder.SelectedPath;//选择路径
                if (m_path == "")
                {
                    return;
                }
                //获取目录下的文件
                files = System.IO.Directory.GetFiles(m_path);
                // The array is sized to all files, so index i lines up with files[i]. Entries for
                // files that are not images stay null, and btnSure_Click skips them.
                strPath = new string[files.Length];
                //初始化图片数量
                imageCount = 0;
                //遍历文件  比较后缀名
                for (int i = 0; i < files.Length; i++)
                {
                    //获取文件路径
                    m_file = files[i];
                    //获取文件后缀名
                    int pos = m_file.LastIndexOf("\\");
                    // For "C:\pics\p01.jpg", pos is 7 and pos1 is 11, which gives the extension
                    // "jpg". A file with no dot (pos1 is -1), or whose only dot is in the folder
                    // part, gives pos1 <= pos and is skipped.
                    int pos1 = m_file.LastIndexOf(".");
                    if (pos1 <= pos)
                    {
                        continue;//无后缀名，不是图片
                    }
                    lastdata = m_file.Substring(pos1 + 1);//后缀名
                    m_file.Substring(pos + 1, pos1 - pos - 1);//图片名称
                    // The match is case-sensitive, so a file ending in ".JPG" is neither counted
                    // nor imported.
                    switch (lastdata)
                    {
                        //如果后缀名为下列所示 则记录路径 图片计数添加 
                        case "jpg":
                        case "bmp":
                        case "gif":
                        case "png":
                        case "jpe":
                        case "jpeg":
                        case "tif":
                        case "jfif":
                        case "tiff":
                            strPath[i] = m_file;
                            imageCount++;
                            break;
                    }
                }
                // The first number counts every file in the folder, not only the images.
                lblMsg.Text = "共选择了" + files.Length + "文件,其中有" + imageCount + "张图片!";

                tsImageFile.Text = m_path;
            }
            catch (Exception ee)
            {
                // Errors from reading the folder, such as denied access, end up here as a message.
                WinFunction.ShowNormalMessage(ee.ToString());
            }
        }

        /// <summary>
        /// 点击开始导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSure_Click(object sender, System.EventArgs e)
        {
            string img_Name;//获取图片名
            string lastdataif;//后缀名
            string img_Path;//图片路径
            string strType;//匹配方式
            string strImgValue;//图片数据
            string[] paths;

            int pos, pos2;
            long lRet;

            int i;

            try
            {
                // imageCount is zero until a folder prompt finds at least one image.
                if (imageCount == 0)//如果图片计数是0
                {
                    //弹出提示框
                    WinFunction.ShowNormalMessage("请选择要导入的图片！");
                }
                else
                {
                    // With the bar's default Maximum of 100, a single step of 100 fills it before
                    // the loop; it is set back to 0 at the end.
                    progressBar1.Step = 100;
                    progressBar1.PerformStep();
                    txtMsg.Text = "";
                    lblMsg.Text = "";
                    lRet = 0;
                    // strType is the selected text, 编码 or 名称. Any other text leaves DealWithAddImg
                    // with an empty filter.
                    strType = tsImageName.SelectedText.ToString();
                    paths = strPath;
                    for (i = 0; i < paths.Length; i++)
                    {
                        img_Path = paths[i];//填入路径
                        if (img_Path == null)
                        {
                            continue;
                        }

                        // For "C:\pics\p01.jpg", this gives img_Name "p01" and lastdataif "jpg",
                        // and img_Name is what is matched against the records.
                        pos = img_Path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                        pos2 = img_Path.LastIndexOf(".");
                        lastdataif = img_Path.Substring(pos2 + 1);
                        img_Name = img_Path.Substring(pos + 1, pos2 - pos - 1);

                        // The extension is checked again, and any path that does not match one of
                        // these cases goes on to the next entry.
                        switch (lastdataif)//根据后缀名寻找匹配项  匹配则导入
                        {
                            case "jpg":
                            case "bmp":
                            case "gif":
                            case "png":
                            case "jpe":
                            case "jpeg":
                            case "tif":
                            case "jfif":
                            case "tiff":
                                break;
                            default:
                                continue;
                        }

                        // The call returns the matched NCodeItemID, or 0. The file data is read
                        // before that result is checked.
                        lRet = DealWithAddImg(img_Name, strType);
                        strImgValue = ZalveZa.UIControl.CommonFuntion.GetValue4DBFromFile(img_Path);
                        // 0 means there was no single matching record or the lookup threw, so the
                        // image counts as a failure and nothing is saved.
                        if (lRet == 0)
                        {
                            imageFailCount++;
                            continue;
                        }
                        ZalveZa.PageCommon.CommonHelper.SaveImageByNCodeID(lRet, strImgValue, "1", true);
                    }
                    // imageCountAll was raised inside DealWithAddImg, and imageFailCount was
                    // raised in the loop above.
                    txtMsg.Text = txtMsg.Text + "共有" + imageCountAll + "个图片导入成功\n，共有" + imageFailCount + "个图片导入失败！\n";

                    // The counters are reset so the next run starts from zero. strPath and
                    // imageCount are kept, so pressing the button again imports the same list
                    // again.
                    imageCountAll = 0;
                    imageFailCount = 0;
                    progressBar1.Value = 0;
                }
            }
            catch (Exception tt)
            {
                WinFunction.ShowNormalMessage("导入失败！" + tt.ToString());
            }
        }


        /// <summary>
        /// 图片导入
        /// </summary>
        /// <param name="img_Name"></param>
        /// <param name="strType"></param>
        /// <returns>成功返回图片id</returns>
        private long DealWithAddImg(string img_Name, string strType)
        {
            long lngResult = 0;
            string strErr;//错误信息
            string strFilter;//搜索条件
            System.Data.DataView dvResult;
            int iRet = 0;
            CYSAREX.Data.Contants.enDataProxyError enumDBError = default(CYSAREX.Data.Contants.enDataProxyError);
            try
            {
                strErr = "";
                strFilter = "";
                // Single quotes are doubled so a name like O'Neil becomes 'O''Neil' inside the
                // literal. Both filters also require NCodeClassID 3.
                if (strType == "编码")//按编码匹配
                {
                    strFilter = "NCode= '" + img_Name.Replace("'", "''") + "' and NCodeClassID= 3 ";
                }
                else if (strType == "名称")//按名称匹配
                {
                    strFilter = "NCodeName= '" + img_Name.Replace("'", "''") + "' and NCodeClassID= 3 ";
                }

                //搜索出结果集
                dvResult = ZalveZa.Data.WSSynCaller.GetOnePage(false, 30804,
                    strFilter, ref iRet, ref enumDBError, ref strErr);
                // The query status is passed to ParseDBReturn before dvResult is used.
                WinFunction.ParseDBReturn(iRet, enumDBError, strErr);

                // Only exactly one row counts as a match. Zero rows or several rows both fail, and
                // the message shows the row count.
                if (dvResult.Table.Rows.Count != 1)
                {
                    txtMsg.Text = txtMsg.Text + img_Name + "导入失败！因为有" + dvResult.Table.Rows.Count + "张图片相同，所以不能入出！ " + "\n";
                    lngResult = 0;
                }
                else
                {
                    txtMsg.Text = txtMsg.Text + img_Name + "导入成功！\n";
                    // Success is counted here, when the record is found, before the caller has
                    // saved the image data.
                    imageCountAll++;
                    //处理NCode[10]char字段数据
                    lngResult = System.Convert.ToInt64(dvResult.Table.Rows[0]["NCodeItemID"].ToString().TrimEnd(new char[] { }));
                }
            }
            catch (Exception ex)
            {
                WinFunction.ShowNormalMessage(ex.ToString());

                // Any exception in the lookup yields 0, and the caller counts that as a failure.
                lngResult = 0;//导入失败
            }

            return lngResult;
        }

        /// <summary>
        /// 取消导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                //弹出提示框 判断是否取消
                DialogResult Msg = System.Windows.Forms.MessageBox.Show("确定取消", "操作提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                // Confirming only shows a message and changes no field of the page.
                if (DialogResult.OK == Msg)
                {
                    //如果确定取消则提示取消成功
                    WinFunction.ShowNormalMessage("导入操作被取消！");
                }
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }
        }
        #endregion

        #region 事前加载
        /// <summary>
        /// 初始化环境结束事件
        /// </summary>
        public override void PreShowPage()
        {
            // The base preparation runs first, and then the page signals that it is ready.
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            OnPageReady(e);
        }

        #endregion
        #region 资源释放
        /// <summary>
        /// 释放系统资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, and the base class then releases
            // its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

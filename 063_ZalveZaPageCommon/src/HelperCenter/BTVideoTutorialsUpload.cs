/*
 * Lets a WinForms client play, upload and locally cache tutorial videos kept on a server. Opening
 * a tutorial looks up its row by ID and makes sure a local copy exists in a Tutorials folder under
 * the application's parent directory. It then writes a temporary HTML page that embeds that copy
 * and shows the page in a BTVideoPlay window. Each downloaded copy's file creation time is set to
 * the row's ChangeTime, and later opens compare the two to decide whether to download again.
 * Uploading lets the user pick several files, asks the server per file whether one with that name
 * and extension exists, confirms overwrites, and hands the resulting lists to an upload dialog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.BT;
using System.Data;

namespace ZalveZa.PageCommon.HelperCenter
{
    /// <summary>
    /// Every member is static and no fields are kept, so calls share nothing but the files written
    /// on disk.
    /// </summary>
    public class BTVideoTutorialsUpload
    {
        /// <summary>
        /// 打开视频
        /// </summary>
        public static void BTOpenVideoTutorials(long lTutorialsInfoID, long lTutorialsClassifyNo)
        {
            // The row supplies TutorialsName for the HTML file name; PerformDownloadAction runs
            // its own lookup for the same ID.
            DataView dataView = GetTutorialsDataView(lTutorialsInfoID);

            if (dataView.Count > 0)
            {
                DataRowView drv = (DataRowView)dataView[0];
                string strVedioFullName = "";
                // An empty name after this call means the row was not found or the download dialog
                // gave no path for this ID, and then nothing is shown.
                PerformDownloadAction(lTutorialsInfoID, out strVedioFullName);
                if (strVedioFullName != "")
                {
                    // TrimEnd with an empty array strips trailing white space, so padded column
                    // values lose their trailing blanks.
                    string strPath = drv["TutorialsPath"].ToString().TrimEnd(new char[] { });
                    string strFileExtensionName = drv["TutorialsName"].ToString().TrimEnd(new char[] { });
                    string strFile = drv["TutorialsExtension"].ToString().TrimEnd(new char[] { });

                    // The page goes in the user temp folder under TutorialsName, e.g. "Intro"
                    // gives "<temp>\Intro.html", so two tutorials with the same name reuse one
                    // page.
                    string strDownLoadPath = System.IO.Path.GetTempPath() + strFileExtensionName + ".html";
                    if (File.Exists(strDownLoadPath))//删除前1次生成的HTML文件
                    {
                        File.Delete(strDownLoadPath);
                    }
                    // After the delete this is normally true, so the page is rebuilt with the
                    // current local path on every open.
                    if (!File.Exists(strDownLoadPath))
                    {
                        CreateBat(strDownLoadPath, strVedioFullName);
                    }
                    // CreateBat catches its own write errors and only shows a message, so this
                    // check keeps the player from opening a page that was never written.
                    if (File.Exists(strDownLoadPath))
                    {
                        BTVideoPlay play = new BTVideoPlay(strDownLoadPath, lTutorialsClassifyNo);
                        play.Show();
                    }
                }
            }
        }

        private static DataView GetTutorialsDataView(long lTutorialsInfoID)
        {
            // The filter is a plain string with the numeric ID appended, e.g. ID 57 gives
            // "TutorialsInfoID= 57".
            DataView dataView = ClientExcuteSQL.ExecuteViewQuery(1012002, "TutorialsInfoID= " + lTutorialsInfoID);
            return dataView;
        }

        private static DataView GetDataView(long lTutorialsInfoID)
        {
            // Same view query and filter as GetTutorialsDataView apart from the space after '=';
            // PerformDownloadAction uses this one.
            DataView dataView = ClientExcuteSQL.ExecuteViewQuery(1012002, "TutorialsInfoID=" + lTutorialsInfoID);
            return dataView;
        }

        #region 功能说明：创建HTML文件
        /// <summary>
        /// Writes the page text to pFilePath as UTF-8, replacing any existing file; the casts sit
        /// inside the try, so any failure ends in the same message.
        /// </summary>
        private static void CreateBat(object pFilePath, object pContent)
        {
            StringBuilder sbBat = new StringBuilder();
            sbBat.Append(GetBatText(pContent));

            try
            {
                using (StreamWriter sw = new StreamWriter((string)pFilePath, false, Encoding.GetEncoding(@"UTF-8")))//如果存在文件则覆盖
                {
                    sw.WriteLine(sbBat);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch
            {
                WinFunction.ShowNormalMessage("生成失败");
            }
        }
        #endregion

        #region 功能说明：获取要生成的HTML文件内容
        /// <summary>
        /// Builds one HTML page that loads the given path as the movie parameter of a Flash object
        /// sized 1024 by 600; pFillPath is inserted as-is inside single quotes.
        /// </summary>
        private static string GetBatText(object pFillPath)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<HTML>");
            sb.Append("<HEAD>");
            // This is the Internet Explorer mark of the web, which makes a page opened from disk
            // run in the Internet zone rather than the local machine zone.
            sb.Append("<!-- saved from url=(0013)about:internet -->");
            sb.Append("<TITLE>");
            sb.Append("</TITLE>");
            sb.Append("</HEAD>");
            sb.Append("<BODY style='font-family: arial; font-size: 9pt; background-color: #FFFFFF'>");
            sb.Append("<OBJECT classid='clsid:D27CDB6E-AE6D-11cf-96B8-444553540000'codebase='http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=9,0,0,28;' WIDTH=1024 HEIGHT=600>");
            sb.Append("<PARAM NAME=movie VALUE='" + pFillPath + "'> ");
            sb.Append("<PARAM NAME=quality VALUE=high>");
            sb.Append("<PARAM NAME=bgcolor VALUE='#FFFFFF'>");
            sb.Append("<param name='allowFullScreen'value='true' >");
            sb.Append("<EMBED src='MapPath' allowfullscreen='true' quality=high bgcolor='#FFFFFF'  WIDTH=1024 HEIGHT=600 TYPE='application/x-shockwave-flash' PLUGINSPAGE='http://www.macromedia.com/shockwave/download/index.cgi?P1_Prod_Version=ShockwaveFlash'>");
            sb.Append("</EMBED>");
            sb.Append("</BODY>");
            sb.Append("</HTML>");
            return sb.ToString();
        }
        #endregion


        #region 功能说明：执行客户端上传
        public static void PerformUploadAction()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = "";
            ofd.Multiselect = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // ysSuccessFileList collects every file to upload; aySelectFileList holds only
                // those that already exist on the server and the user agreed to overwrite.
                List<FileInfo> ysSuccessFileList = new List<FileInfo>();
                List<FileInfo> aySelectFileList = new List<FileInfo>();
                int iFileNumbers = ofd.FileNames.Length;
                for (int i = 0; i < iFileNumbers; i++)
                {
                    FileInfo fileInfo = new FileInfo(ofd.FileNames[i]);

                    int iDotIndex = fileInfo.Name.LastIndexOf(".");
                    // Name without its last extension, e.g. "intro.part1.swf" gives "intro.part1"
                    // with Extension ".swf"; a name with no dot is used whole.
                    string strRealName = iDotIndex >= 0 ? fileInfo.Name.Substring(0, iDotIndex) : fileInfo.Name;
                    if (JudgeFileUploadResult(strRealName, fileInfo.Extension))
                    {
                        // Answering No skips the file entirely, since it is then added to neither
                        // list.
                        if (WinFunction.ShowConfirmMessage("文件[" + fileInfo.Name + "]已存在，是否覆盖原文件？") == DialogResult.Yes)
                        {
                            aySelectFileList.Add(fileInfo);
                            ysSuccessFileList.Add(fileInfo);
                        }
                        continue;
                    }
                    else { ysSuccessFileList.Add(fileInfo); }
                }
                // The dialog opens even when both lists are empty, e.g. when every existing file
                // was declined.
                using (BTUploadProcess up = new BTUploadProcess(ysSuccessFileList, aySelectFileList))
                {
                    up.ShowDialog();
                }
            }
        }

        #endregion

        #region 功能说明：判断上传结果
        /// <summary>
        /// 判断上传结果
        /// </summary>
        /// <returns></returns>
        private static bool JudgeFileUploadResult(object TutorialsRealName, object TutorialsExtension)
        {
            // The server call takes a one-row input table holding the name, the extension and a
            // DataTable-typed DTOut column.
            DataTable dtIN = new DataTable("IN");
            dtIN.Columns.Add("TutorialsRealName", typeof(string));
            dtIN.Columns.Add("TutorialsExtension", typeof(string));
            dtIN.Columns.Add("DTOut", typeof(DataTable));
            DataRow dr = dtIN.NewRow();
            dr["TutorialsRealName"] = TutorialsRealName;
            dr["TutorialsExtension"] = TutorialsExtension;
            dtIN.Rows.Add(dr);
            dtIN.AcceptChanges();
            int iRetCode = 0;
            CYSAREX.Data.Contants.enDataProxyError err = 0;
            string strErrInfo = "";
            int iOutParam = 0;
            DataView dvOUT = null;
            DataSet dsOut = null;
            //寻求返回值
            ZalveZa.Data.WSSynCaller.Execute(1012003, dtIN, "", ref dvOUT, ref dsOut, ref iRetCode, ref err, ref strErrInfo, ref iOutParam);
            // All three status values must be clean before dsOut is read; any row in the table
            // held in column "@DTOut" of the first returned row means a matching file exists.
            if (iRetCode == 0 && err == 0 && strErrInfo == "")
            {
                if ((dsOut.Tables[0].Rows[0]["@DTOut"] as DataTable).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            // On a failed call the error is reported and false is returned, so PerformUploadAction
            // queues the file as new without asking.
            WinFunction.ParseDBReturn(iRetCode, err, strErrInfo);
            return false;
        }
        #endregion

        #region 功能说明：视频信息的下载
        /// <summary>
        /// 视频文件下载
        /// </summary>
        /// <param name="lTutorialsInfoID">视频信息ID</param>

        public static void PerformDownloadAction(long lTutorialsInfoID, out string strVedioFullName)
        {
            strVedioFullName = "";
            // E.g. a startup path of "D:\Tool\Run" gives the cache folder "D:\Tool\Tutorials\".
            string parenPath = GetParentFullName(Application.StartupPath);
            string fullPath;

            string subName;
            string strDownloadPath;
            Dictionary<long, string> dict1 = new Dictionary<long, string>();
            Dictionary<long, string> dict2 = new Dictionary<long, string>();

            strDownloadPath = parenPath + @"\Tutorials\";
            if (!Directory.Exists(strDownloadPath))
            {
                Directory.CreateDirectory(strDownloadPath);
            }

            DataView dv = GetDataView(lTutorialsInfoID);
            // With no row the out value stays empty, which tells BTOpenVideoTutorials to show
            // nothing.
            if (dv.Count <= 0)
            {
                WinFunction.ShowNormalMessage("该视频文件不存在！");
                return;
            }
            DataRowView drv = (DataRowView)dv[0];

            DateTime dtChangeTime1 = Convert.ToDateTime(drv["ChangeTime"]);//数据库内容
            subName = drv["TutorialsName"].ToString().TrimEnd(new char[] { });

            // TutorialsName and TutorialsExtension are joined directly with no separator added
            // between them.
            fullPath = strDownloadPath + subName + drv["TutorialsExtension"].ToString().TrimEnd(new char[] { });
            if (File.Exists(fullPath))
            {
                // Creation time acts as a version stamp: it is set to ChangeTime after each
                // download, so an exact match means the cached copy is current and no download
                // runs.
                DateTime dtChangeTime = new FileInfo(fullPath).CreationTime;
                if (dtChangeTime == dtChangeTime1)
                {
                    strVedioFullName = fullPath;
                    return;
                }
                // The dialog gets just this row; after it closes, DictDownLoadPath maps tutorial
                // IDs to saved paths, and a missing key leaves the out value empty.
                using (BTDownloadProcess down = new BTDownloadProcess(new List<DataRow> { drv.Row }))
                {
                    down.ShowDialog();
                    dict1 = down.DictDownLoadPath;
                }
                if (dict1.ContainsKey(lTutorialsInfoID))
                {
                    strVedioFullName = dict1[lTutorialsInfoID];
                    if (File.Exists(strVedioFullName))
                    {
                        // Stamping the new file with ChangeTime lets the next open take the cache
                        // branch above.
                        File.SetCreationTime(strVedioFullName, dtChangeTime1);
                    }
                }
            }
            else
            {
                // Same download and stamping as the branch above, for a file not yet in the cache
                // folder.
                using (BTDownloadProcess down = new BTDownloadProcess(new List<DataRow> { drv.Row }))
                {
                    down.ShowDialog();
                    dict2 = down.DictDownLoadPath;
                }
                if (dict2.ContainsKey(lTutorialsInfoID))
                {
                    strVedioFullName = dict2[lTutorialsInfoID];
                    if (File.Exists(strVedioFullName))
                    {
                        File.SetCreationTime(strVedioFullName, dtChangeTime1);
                    }
                }
            }
        }


        #endregion

        #region 功能说明：获取上一级目录
        /// <summary>
        /// 获取上一级目录
        /// </summary>
        /// <param name="strCurrentFullPath"></param>
        /// <returns></returns>
        public static string GetParentFullName(string strCurrentFullPath)
        {
            // For an empty string a is 0 and b is -1, so the test below matches and Substring(0,
            // -1) throws.
            int a = strCurrentFullPath.Length;
            int b = strCurrentFullPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            // A trailing separator (a backslash on Windows) is dropped first, so "C:\App\Bin\" and "C:\App\Bin" both give
            // "C:\App".
            if (b == a - 1)
            {
                strCurrentFullPath = strCurrentFullPath.Substring(0, a - 1);
            }
            b = strCurrentFullPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            // A path with no separator gives -1 here, and Substring then throws.
            strCurrentFullPath = strCurrentFullPath.Substring(0, b);
            return strCurrentFullPath;
        }
        #endregion
    }
}

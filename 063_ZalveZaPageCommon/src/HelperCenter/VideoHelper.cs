/*
 * Builds tutorial menus for a toolbar from rows fetched by classification number, and opens the
 * chosen tutorial on click. Both public builders call the private query overload, turn each row
 * into a menu item whose Tag holds that row, and attach the click overload. An empty result yields
 * a single 暂无教程 item with no click handler. The click handler reads the IDs back from the Tag,
 * writes a log entry and opens the tutorial, passing any exception to the shared error handler.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Controls;
using System.Data;
using System.Drawing;
using ZalveZa.Helper;
using ZalveZa.Data;


namespace ZalveZa.PageCommon.HelperCenter

{
    /// <summary>
    /// 视频教程帮助
    /// </summary>
    public class VideoHelper
    {
        #region General Methods...

        /// <summary>
        /// 配置帮助工具
        /// </summary>
        /// <param name="iTutorialsClassifyNo"></param>
        public static ERPToolStripDropDownButton GetHelperButton(int iTutorialsClassifyNo)
        {
            // The button has empty name and text, so only its image shows until items are added.
            ERPToolStripDropDownButton btnSysHelper = new ERPToolStripDropDownButton();
            btnSysHelper.Name = "";
            btnSysHelper.Text = "";
            btnSysHelper.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnCopy");
            btnSysHelper.TextImageRelation = TextImageRelation.Overlay;
            btnSysHelper.ImageAlign = ContentAlignment.TopCenter;
            btnSysHelper.TextAlign = ContentAlignment.BottomCenter;

            ToolStripSeparator seperator = new ToolStripSeparator();
            btnSysHelper.SetSeparator(seperator);


            DataView dvClassify = VideoHelper.GetTutorialsInfo( iTutorialsClassifyNo);
            // With no rows the placeholder is added and the loop below runs zero times, so the
            // button holds just that item.
            if (dvClassify.Count == 0)
            {
                ERPToolStripMenuItem menuitem = new ERPToolStripMenuItem();
                menuitem.ParentButton = btnSysHelper;
                menuitem.Name = "";
                menuitem.Text = "暂无教程";
                menuitem.TextImageRelation = TextImageRelation.Overlay;
                menuitem.ImageAlign = ContentAlignment.TopCenter;
                menuitem.TextAlign = ContentAlignment.BottomCenter;
                btnSysHelper.DropDownItems.Add(menuitem);
            }

            foreach (DataRowView dr in dvClassify)
            {
                ERPToolStripMenuItem menuitem;
                string str = "";
                menuitem = new ERPToolStripMenuItem();
                menuitem.ParentButton = btnSysHelper;
                // TrimEnd drops trailing whitespace, and the same trimmed string serves as both
                // Name and Text.
                str = dr["TutorialsRealName"].ToString().TrimEnd();
                menuitem.Name = str;
                menuitem.Text = str;
                // The row is kept on the item so the click handler can read TutorialsInfoID and
                // TutorialsClassifyNo from it.
                menuitem.Tag = dr;
                menuitem.TextImageRelation = TextImageRelation.Overlay;
                menuitem.ImageAlign = ContentAlignment.TopCenter;
                menuitem.TextAlign = ContentAlignment.BottomCenter;
                btnSysHelper.DropDownItems.Add(menuitem);

                menuitem.Click += new EventHandler(GetTutorialsInfo);


            }
            btnSysHelper.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            return btnSysHelper;
        }



        /// <summary>
        /// 获取工具栏下级按钮
        /// </summary>
        /// <param name="iTutorialsClassifyNo"></param>
        /// <returns></returns>
        public static ERPToolStripMenuItem[] GetChildToolStripButton(int iTutorialsClassifyNo)
        {
            //设置下拉按钮
            ERPToolStripMenuItem[] btnMenu;

            DataView dvClassify = VideoHelper.GetTutorialsInfo(iTutorialsClassifyNo);
            // An empty view returns a one-element array holding the placeholder, so callers never
            // receive an empty array.
            if (dvClassify.Count == 0)
            {
                btnMenu = new ERPToolStripMenuItem[1];
                ERPToolStripMenuItem menuitem = new ERPToolStripMenuItem();
                menuitem.Name = "";
                menuitem.Text = "暂无教程";
                menuitem.TextImageRelation = TextImageRelation.Overlay;
                menuitem.ImageAlign = ContentAlignment.TopCenter;
                menuitem.TextAlign = ContentAlignment.BottomCenter;
                btnMenu[0] = menuitem;
                return btnMenu;
            }

            // Sized to the row count, e.g. 3 rows give 3 items; j advances with i, so every slot
            // is filled.
            btnMenu = new ERPToolStripMenuItem[dvClassify.Count];
            int j = 0;
            for (int i = 0; i < dvClassify.Count; i++)
            {
                DataRowView dr = (DataRowView)dvClassify[i];
                ERPToolStripMenuItem menuitem;
                string str = "";
                menuitem = new ERPToolStripMenuItem();
                str = dr["TutorialsRealName"].ToString().TrimEnd();
                menuitem.Name = str;
                menuitem.Text = str;
                menuitem.Tag = dr;
                menuitem.TextImageRelation = TextImageRelation.Overlay;
                menuitem.ImageAlign = ContentAlignment.TopCenter;
                menuitem.TextAlign = ContentAlignment.BottomCenter;
                btnMenu[j] = menuitem;

                j++;
                menuitem.Click += new EventHandler(GetTutorialsInfo);

            }
            return btnMenu;
        }





        #endregion

        #region VideoFunction
        /// <summary>
        /// 获取视频信息
        /// </summary>
        private static System.Data.DataView GetTutorialsInfo(int iTutorialsClassifyNo)
        {
            int iRowCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enumError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strMessage = "";

            // The filter is built as text, e.g. classification 5 gives "TutorialsClassifyNo=5";
            // the ref arguments receive the row count, an error code and a message.
            System.Data.DataView dvInfo = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1012000,
                        "TutorialsClassifyNo=" + iTutorialsClassifyNo, ref iRowCount, ref enumError, ref strMessage);

            // The count, error code and message from the query are passed to ParseDBReturn before
            // the view is returned.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRowCount, enumError, strMessage);
            return dvInfo;
        }

        /// <summary>
        /// 获取视频信息
        /// </summary>
        private static void GetTutorialsInfo(object sender, EventArgs e)
        {
            long lTutorialsInfoID = 0;
            long lTutorialsClassifyNo = 0;
            try
            {
                // 记录视频按钮点击日志
                string menuName = "产品公式";
                string opType = "操作";
                string linkCode = "系统管理_基础资料_产品公式_视频教程_产品列表";
                string logMessage = "关于产品列表的视频教程";
                CommonHelper.SysLog(menuName, opType, linkCode, logMessage);

                // sender is the clicked item; only items built from rows have this handler, so Tag
                // holds a DataRowView here.
                DataRowView dr = ((ERPToolStripMenuItem)sender).Tag as DataRowView;

                lTutorialsInfoID = Convert.ToInt64(dr["TutorialsInfoID"]);
                lTutorialsClassifyNo = Convert.ToInt64(dr["TutorialsClassifyNo"]);

                // Opens the tutorial with both IDs; any exception from reading, converting or
                // opening goes to the catch below.
                BTVideoTutorialsUpload.BTOpenVideoTutorials(lTutorialsInfoID, lTutorialsClassifyNo);
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}

/*
 * Helpers and handlers for a query page. One helper reduces the values of selected bin items to a
 * comma-separated list of distinct codes. Another fetches one page of data through a synchronous
 * call and checks the returned status. A third picks the row matching an item id out of a
 * DataView. The rest toggle the query panel on Control shortcuts and release components when the
 * page is disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using System.Data;
using ZalveZa.GA;
using ZalveZa.PERef;
using ZalveZa.UIBase_Perm;
    

namespace ZalveZa.PT
{
    public partial class PTInvoiceMeterialList_q : UIQueryPerm
    {

/***************************** creator: GenerateCS001 ***********************************/
/**************************** 不要在以上双线区域添加代码 ***********************************/
        /*processor:methodstart;GenerateCS002*/
#region 带return语句的方法

        /* processor:GenerateDelete002;GenerateCS002*/
        /* filename: GenerateCS002.xslt; writetime: 9:42:46 创建 */
        /****************************************************************收集汇总数据*/
        private string JoinDistinctCodes(BinCollection ABinCollection)
        {
            List<string> LStrKeys = new List<string>();	 //变量LStrKeys表示上层控件选定行的关键字段列表
            string StrKeysString = "";
            foreach (Bin b in ABinCollection)
                foreach (Item i in b.Items)
                {
                    // Each item value is split into five segments, and only the third segment, the
                    // code, is used.
                    string strSegment1, strSegment2, strCode, strSegment4, strSegment5;
                    ParseSegments((string)i.Value, out strSegment1, out strSegment2,
                        out strCode, out strSegment4, out strSegment5);

                    // Duplicates are skipped but first-seen order is kept, so codes A, B, A become
                    // the list A, B.
                    if (!LStrKeys.Contains(strCode))
                    {
                        LStrKeys.Add(strCode);
                    }
                }
            StrKeysString = "";
            foreach (string str in LStrKeys)
            {
                // A comma is written only between entries, so A, B yields "A,B" and an empty
                // collection yields "".
                if ("" != StrKeysString)
                {
                    StrKeysString += ",";
                }
                StrKeysString += str;
            }

            return StrKeysString;
        }

        /* processor:GenerateDelete004;GenerateCS002*/
        /* filename: GenerateCS002.xslt; writetime: 9:42:46 创建 */
        /****************************************************************获取当前数据集*/
        private static DataView LoadPageView()
        {
            int nRowCount = 0;
            CYSAREX.Data.Contants.enDataProxyError nError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strInfo = "";
            // The row count, error code and info text come back through the ref arguments,
            // starting from 0, None and "".
            DataView dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 30800,
                null, ref nRowCount, ref nError, ref strInfo);
            // The status from the call is checked before the view is returned to the caller.
            CheckExecSqlSucc(nRowCount, nError, strInfo);
            return dataView;
        }

        /****************************************************************获取选定行*/
        private static DataRow FindRowByItemId(object objItemId, object objDataSource)
        {
            DataRow dataRow = null;
            // The RowFilter set here stays on the passed view after return, so the caller's view
            // is still narrowed to that item id.
            if (objDataSource != null)
            {
                ((DataView)objDataSource).RowFilter = "NCodeItemID=" + objItemId;
                if (((DataView)objDataSource).Count > 0)
                {
                    // Only the first matching row is returned, and null is returned when nothing
                    // matches or the source is null.
                    dataRow = ((System.Data.DataRowView)(((DataView)objDataSource)[0])).Row;
                }
            }
            return dataRow;
        }
#endregion

#region 事件处理

        /****************************************************************以下代码处理快捷键响应*/
        /// <summary>
        /// 快捷键的响应函数
        /// </summary>
        /// <param name="e"></param>
        public override void ShortcutProcess(KeyEventArgs e)
        {
            base.ShortcutProcess(e);
            // Base handling runs first, then any key combination with Control held flips the query
            // panel's visibility.
            if (e.Control)
            {
                SetQueryPanelVisible(queryPanel, !queryPanel.Visible);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endregion
    }
}
/* filename: GenerateCS002.xslt; writetime: 9:42:46 创建 */

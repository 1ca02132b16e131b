/*
 * Query page that lists the accessories belonging to one bill. Every query is narrowed to the bill
 * ID and source type taken from the page parameters. After the base handler runs, download,
 * approve and unapprove actions each write a system log entry through CommonHelper.SysLog, and a
 * download then fetches the file by ID. Each query result gets an extra text column holding the
 * formatted file size.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZalveZa.BD.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;

namespace ZalveZa.BD.Presentation
{
    public class BDAccessory_Query : PresentationQuery
    {
        public BDAccessory_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary> 主要修改Where条件,用于执行查询条件
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)] protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            long AccessoryBillID = 0;
            long AccessorySourceType = 0;
            string strCriteria = e.FieldsCriteria;
            string strOrderby = e.GridCriteria;
            int intToPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;
            // The bill filter is appended to GridCriteria, not FieldsCriteria. For example, "X=1"
            // becomes "X=1 and  AccessoryBillID=5 and AccessorySourceType=2", while an empty value
            // gets the filter alone.
            if (strOrderby != "")
            {
                strOrderby = strOrderby + " and ";
            }
            // TryParse sets the value to 0 when the parameter does not parse, so the query then
            // filters on ID 0 and source type 0.
            long.TryParse(this.PageParms["AccessoryBillID"], out AccessoryBillID);
            long.TryParse(this.PageParms["AccessorySourceType"], out AccessorySourceType);
            strOrderby = strOrderby + " AccessoryBillID=" + AccessoryBillID + " and AccessorySourceType=" + AccessorySourceType;
            // A new argument object carries the changed criteria, keeping the original page index
            // and first/last page flags.
            base.OnPerformQuery(new PerformQueryEventArgs(strCriteria, strOrderby, intToPageIndex, toFirstPage, toLastPage));
        }
        #region 会影响表体操作
        /// <summary>
        /// 主要用于放一些按钮以及该按钮里的具体操作，为表体增删改等操作
        /// </summary>
        /// <param name="strAction"></param>
        [MethodImpl(MethodImplOptions.NoInlining)] protected override void CustomAction(string strAction)
        {
            // The base action runs before any logging, for every action.
            base.CustomAction(strAction);
            DataRow drData;
            List<DataRow> lstDrData ;
            string AccessoryID = "";
            long lngAccessoryID ;
            string strBillTitle = "";
            string strFileName = "";
            string strSuffix = "";
            string strOperation = "";
            string strOperationContent = "";
            if (strAction == "Download")
            {
                // Download acts on the current row, not the selection, and does nothing when no
                // row is current.
                drData = (DataRow)this.AdapterResult.CurrentRow;
                if (drData == null) { return; }
                // long.Parse throws if the column is DBNull or non-numeric, because
                // DBNull.ToString() returns an empty string.
                lngAccessoryID = long.Parse(drData["AccessoryID"].ToString());
                strFileName = drData["AccessoryFileName"].ToString().Trim();
                // GetExtension keeps only the dotted suffix: "a.pdf" and ".pdf" both give ".pdf",
                // while "pdf" gives "".
                strSuffix = Path.GetExtension(drData["AccessorySuffixName"].ToString().Trim());
                strBillTitle = "供应商";

                #region 生成日志
                strOperation = "操作";
                strOperationContent = string.Format("附件界面中【AccessoryID】为{0},【附件名称】为{1}的下载操作", lngAccessoryID, strFileName);
                // The log entry is written before the download starts, so it exists even if the
                // download does not finish.
                CommonHelper.SysLog(strBillTitle, strOperation, "系统管理_基础资料_供应商_附件_下载", strOperationContent);
                #endregion

                BDAccessory_Field.DownloadFileFromID(lngAccessoryID, strSuffix);
            }
            if (strAction == "btnApprove")
            {
                // An empty selection returns without writing a log entry.
                lstDrData = this.AdapterResult.ReadSelectedLine();
                strFileName = "";
                if (lstDrData.Count == 0) { return; }
                foreach (DataRow dr in lstDrData)
                {
                    // IDs and names are joined with a trailing comma each, for example "3,7,".
                    AccessoryID = AccessoryID + dr["AccessoryID"].ToString() + ",";
                    strFileName = strFileName + dr["AccessoryFileName"].ToString().Trim() + ",";
                }
                strBillTitle = "供应商";
                strOperation = "操作";
                strOperationContent = string.Format("附件界面中【AccessoryID】为{0},【附件名称】为{1}的批量审核操作", AccessoryID, strFileName);
                CommonHelper.SysLog(strBillTitle, strOperation, "系统管理_基础资料_供应商_附件_审核", strOperationContent);
            }
            // This block matches the approve block except for the log text and key. Only one of
            // the three action checks can match a given string.
            if (strAction == "btnUnApprove")
            {
                lstDrData = this.AdapterResult.ReadSelectedLine();
                strFileName = "";
                if (lstDrData.Count == 0) { return; }
                foreach (DataRow dr in lstDrData)
                {
                    AccessoryID = AccessoryID + dr["AccessoryID"].ToString() + ",";
                    strFileName = strFileName + dr["AccessoryFileName"].ToString().Trim() + ",";
                }
                strBillTitle = "供应商";
                strOperation = "操作";
                strOperationContent = string.Format("附件界面中【AccessoryID】为{0},【附件名称】为{1}的批量反审核操作", AccessoryID, strFileName);
                CommonHelper.SysLog(strBillTitle, strOperation, "系统管理_基础资料_供应商_附件_反审核", strOperationContent);
            }
        }
        /// <summary>
        /// 增加文件大小显示列
        /// </summary>
        /// <param name="args"></param>
        [MethodImpl(MethodImplOptions.NoInlining)] protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // The base handler runs first, so ResultData is already filled when the column is
            // added.
            base.OnHandleQueryResult(args);
            DataView dvResutData = args.ResultData;
            DataView dvSPOputData = args.SPOutData;
            int intToPageIndex = args.ToPageIndex;
            int intPageCount = args.PageTotalCount;
            // The column goes on the underlying table. Columns.Add throws a DuplicateNameException
            // if a column with that name already exists.
            dvResutData.Table.Columns.Add("AccessoryFileSizeText", typeof(string));
            // This loops over every row in the table, including rows the view's filter hides.
            foreach (DataRow row in dvResutData.Table.Rows)
            {
                // int.Parse throws on an empty or DBNull size and on values beyond int.MaxValue.
                int filesize = int.Parse(row["AccessoryFileSize"].ToString());
                row["AccessoryFileSizeText"] = BDAccessory_Field.GetFileSize(filesize);//转换文件大小，默认byte-》KB
            }
            // These four assignments write the same values that were read from args back into it.
            args.ResultData = dvResutData;
            args.SPOutData = dvSPOputData;
            args.ToPageIndex = intToPageIndex;
            args.PageTotalCount = intPageCount;
        }
        #endregion

    }

}

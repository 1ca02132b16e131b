/*
 * Part of a sales order page that picks which drawing image to return and runs database lookups
 * for it. GetDrawWmfLockImage reads the item code from the first row of dzz.DWPDoorStructInfoParas
 * and asks the database for that item's LockMarkType. It then combines that value with
 * dzz.DrawType to choose one of the dzz drawing methods. The page also has a helper that sends a
 * one-row input table to a numbered server-side Execute call. Dispose releases eao before the base
 * class cleans up.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.UIBase;
using ZalveZa.WP.Controls.DrawWindow;
using TSE.Data;
 
namespace ZalveZa.CM
{
    /// <summary>
    /// 描述:围护销售订单
    /// </summary>
    public partial class CMSaleOrderWindow_b : UIPageBase
    {
        /// <summary>
        /// 降层控制和使能
        /// </summary>
        /// <param name="bEnable"></param>
        public void SetControlEnable(bool bEnable)
        {
            // In WinForms, setting Enabled on a container also makes its child controls unusable.
            Enabled = bEnable;
        }

        #region TSDrawWindowCal应用

        /// <summary>
        /// 返回图纸
        /// </summary>
        /// <returns></returns>
        public string GetDrawWmfImage()
        {
            // A DrawType of 1 or 2 selects the multi-drawing variant; any other value uses the
            // single drawing.
            if (dzz.DrawType == 1 || dzz.DrawType == 2)
            {
                return dzz.GetDrawMltWmfForModifyPrice();
            }
            return dzz.GetDrawWmfForModifyPrice();
        }

        /// <summary>
        /// 返回图纸
        /// </summary>
        /// <returns></returns>
        public string GetDrawWmfLockImage()
        {
            // The id stays 0 when the table has no rows or the value does not parse, and the
            // lookup then runs with 0.
            long DoorStructSeriesId = 0;
            DataTable dt = dzz.DWPDoorStructInfoParas;
            if (dt.Rows.Count > 0)
            {
                // Only the first row's ItemNCodeID is used; any other rows are ignored.
                long.TryParse(dt.Rows[0]["ItemNCodeID"].ToString(), out DoorStructSeriesId);
            }
            // Worked case: LockMarkType 0 gives the same drawing as GetDrawWmfImage, 2 uses the
            // "2" methods, 1 uses the unnumbered lock methods, and any other value such as 3 with
            // DrawType 1 ends at GetLockDrawMltWmfForModifyPrice3.
            int LockMarkType = DoorStructSeriesId_Type(DoorStructSeriesId);
            if (LockMarkType == 0)
            {
                if (dzz.DrawType == 1 || dzz.DrawType == 2)
                {
                    return dzz.GetDrawMltWmfForModifyPrice();
                }
                return dzz.GetDrawWmfForModifyPrice();
            }
            if (LockMarkType == 2)
            {
                if (dzz.DrawType == 1 || dzz.DrawType == 2)
                {
                    return dzz.GetLockDrawMltWmfForModifyPrice2();
                }
                return dzz.GetLockDrawWmfForModifyPrice2();
            }
            if (LockMarkType == 1)
            {
                if (dzz.DrawType == 1 || dzz.DrawType == 2)
                {
                    return dzz.GetLockDrawMltWmfForModifyPrice();
                }
                return dzz.GetLockDrawWmfForModifyPrice();
            }
            // This is reached for every LockMarkType other than 0, 1 or 2.
            if (dzz.DrawType == 1 || dzz.DrawType == 2)
            {
                return dzz.GetLockDrawMltWmfForModifyPrice3();
            }
            return dzz.GetLockDrawWmfForModifyPrice3();
        }

        /// <summary>
        /// 判断该型材是否会发生锁边
        /// </summary>
        /// <param name="ItemNCodeId"></param>
        /// <returns></returns>
        private int DoorStructSeriesId_Type(long ItemNCodeId)
        {
            int ret = 0;
            CYSAREX.Data.Contants.enDataProxyError dpe = 0;
            string strMsg = "";
            int count = 0;
            // The left join keeps the item row even without a matching factory series, so
            // LockMarkType can come back as DBNull.
            String strSql = @"
select  f.DoorStructSeriesID,f.LockMarkType
from    dbo.MMItemBase i
left join dbo.WPFactorySeries f on
    f.FactorySeriesID = i.WPFactorySeriesID
where   i.NCodeItemID = " + ItemNCodeId;
            DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(strSql, "", ref ret, ref dpe, ref strMsg, ref count);
            // The status and message are passed to OperationMessageBox before the result is read.
            OperationMessageBox(ret, dpe, strMsg);
            int LockMarkType = 0;
            // A null view, no rows, or a DBNull value (its ToString gives an empty string, so
            // TryParse fails) all give 0, which means the plain drawing.
            if (dv != null && dv.Count > 0)
                int.TryParse(dv[0]["LockMarkType"].ToString(), out LockMarkType);
            return LockMarkType;
        }


        /// <summary>
        /// Same item-to-series lookup, but it returns DoorStructSeriesID, or 0 when no row comes
        /// back or the value does not parse.
        /// </summary>
        private long DoorStructSeriesId_ID(long ItemNCodeId)
        {
            int ret = 0;
            CYSAREX.Data.Contants.enDataProxyError dpe = 0;
            string strMsg = "";
            int count = 0;
            String strSql = @"
select  f.DoorStructSeriesID
from    dbo.MMItemBase i
left join dbo.WPFactorySeries f on
    f.FactorySeriesID = i.WPFactorySeriesID
where   i.NCodeItemID = " + ItemNCodeId;
            DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(strSql, "", ref ret, ref dpe, ref strMsg, ref count);
            OperationMessageBox(ret, dpe, strMsg);
            long DoorStructSeriesId=0;
            if(dv!=null&&dv.Count>0)
                long.TryParse(dv[0]["DoorStructSeriesID"].ToString(),out DoorStructSeriesId);
            return DoorStructSeriesId;
        }

        /// <summary>
        /// 执行Excute语句获取数据
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        private DataTable InvokeExcuteSQL(long e,long o)
        {
            //执行Excute.SQL  
            DataTable tableIn = new DataTable("IN");
            CYSAREX.Data.Contants.enDataProxyError dpe;
            string strSql;
            DataView dtOut;
            DataSet dsOut;
            int count;
            int ret;
            // The input table holds exactly one row, and its column names must be the ones the
            // server call reads.
            tableIn.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(long));
            tableIn.Columns.Add("InvoiceDetailID", typeof(long));
            tableIn.Columns.Add("IsReadGlassImage", typeof(Boolean));
            DataRow dr = tableIn.NewRow();

            dr["IsReadGlassImage"] = 0;
            // Parameter e becomes InvoiceDetailID and o becomes InvoiceDetailWPDoorInfoID.
            dr["InvoiceDetailID"] = e;
            dr["InvoiceDetailWPDoorInfoID"] = o;
            tableIn.Rows.Add(dr);
            // After AcceptChanges the row state is Unchanged rather than Added.
            tableIn.AcceptChanges();
            dtOut = null;
            dsOut = null;
            ret = 0;
            count = 0;
            dpe = 0;
            strSql = "";
            // The request id is fixed, and the out view, dataset, status, error, message and count
            // all come back through ref.
            DataView result = ZalveZa.Data.WSSynCaller.Execute(
                1000147,
                tableIn, "", ref dtOut, ref dsOut, ref ret, ref dpe, ref strSql, ref count);
            OperationMessageBox(ret, dpe, strSql);
            // Only the table behind the returned view is handed back to the caller.
            return result.Table;
        }
        #endregion


        /// <summary>
        /// 设置系列ID
        /// </summary>
        /// <param name="lDoorStructSeriesID"></param>
        public void SetDoorStructSeriesID(long lDoorStructSeriesID)
        {
            // The series id is forwarded straight to dzz, and nothing is stored on the page.
            dzz.DoorStructSeriesID = lDoorStructSeriesID;
        }
          
        #region 释放事件
        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // eao is disposed only on an explicit dispose and when it exists, and base.Dispose
            // runs in every case.
            if (disposing && eao != null)
            {
                eao.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

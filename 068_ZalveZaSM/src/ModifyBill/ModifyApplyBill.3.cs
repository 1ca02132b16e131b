/*
 * Reads and writes the approval, recalculation and payment data behind a bill-modification page,
 * mostly through stored-procedure calls, and decides which department section is usable. Each
 * procedure call follows one pattern: build a one-row DataTable whose columns carry the
 * parameters, call AcceptChanges, then pass it to ExecuteSP with ref DataView and DataSet outputs.
 * Output values come back in the first row of the first returned table, in columns prefixed with
 * "@". The fields whu and whv supply the header and detail IDs that most calls send. The page also
 * raises the finish event through wht and disposes wig.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.Data;
using CYSAREX.Data;
using CYSAREX.Data.Contants;

using ZalveZa.WP;
using ZalveZa.WP.Data;
namespace ZalveZa.SM.ModifyBill
{
    public partial class ModifyApplyBill : ZalveZa.UIBase.UIPageBase
    {
        #region 取数据
        /// <summary>
        /// The value of e picks which controls' Text fills the explanation columns: 0 reads wjb,
        /// wiy and wjc; 1 reads wji, wjq, wjo and wjl, the only case that fills
        /// ApproveDescription3; 2 reads wlj, wlq and wlo. Any other value still sends the header
        /// ID, user, pass flag and e, with every text column left DBNull.
        /// </summary>
        private void UpdateApproveExplainHead(int e, bool IsPass)
        {
            DataTable UpdateApproveExplainPara = new DataTable();
            DataRow UpdateApproveExplainRow = null;
            UpdateApproveExplainPara.Columns.Add("ModifyBillHeaderID", typeof(long));
            UpdateApproveExplainPara.Columns.Add("UserID", typeof(long));
            UpdateApproveExplainPara.Columns.Add("ApproveExplain", typeof(string));
            UpdateApproveExplainPara.Columns.Add("ApproveDescription1", typeof(string));
            UpdateApproveExplainPara.Columns.Add("ApproveDescription2", typeof(string));
            UpdateApproveExplainPara.Columns.Add("ApproveDescription3", typeof(string));
            UpdateApproveExplainPara.Columns.Add("IsPass", typeof(bool));
            UpdateApproveExplainPara.Columns.Add("ApproverOjbect", typeof(int));

            UpdateApproveExplainRow = UpdateApproveExplainPara.NewRow();
            UpdateApproveExplainRow["ModifyBillHeaderID"] = whu;
            UpdateApproveExplainRow["UserID"] = GlobalData.UserId;
            UpdateApproveExplainRow["IsPass"] = IsPass;
            UpdateApproveExplainRow["ApproverOjbect"] = e;
            switch (e)
            {
                case 0:
                    UpdateApproveExplainRow["ApproveExplain"] = wjb.Text;
                    UpdateApproveExplainRow["ApproveDescription1"] = wiy.Text;
                    UpdateApproveExplainRow["ApproveDescription2"] = wjc.Text;
                    break;
                case 1:
                    UpdateApproveExplainRow["ApproveExplain"] = wji.Text;
                    UpdateApproveExplainRow["ApproveDescription1"] = wjq.Text;
                    UpdateApproveExplainRow["ApproveDescription2"] = wjo.Text;
                    UpdateApproveExplainRow["ApproveDescription3"] = wjl.Text;
                    break;
                case 2:
                    UpdateApproveExplainRow["ApproveExplain"] = wlj.Text;
                    UpdateApproveExplainRow["ApproveDescription1"] = wlq.Text;
                    UpdateApproveExplainRow["ApproveDescription2"] = wlo.Text;
                    break;
                default:
                    break;
            }

            UpdateApproveExplainPara.Rows.Add(UpdateApproveExplainRow);
            // Marks the added row Unchanged before sending, as every procedure call in this file
            // does.
            UpdateApproveExplainPara.AcceptChanges();

            DataView dvX = null;
            DataSet dsX = null;
            // The dvX and dsX outputs are not read, so the caller learns nothing back from this
            // update.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009902, UpdateApproveExplainPara, ref dvX, ref dsX);
        }

        /// <summary>
        /// The filter is built by concatenation: detail ID 42 gives "InvoiceDetailID= 42". The
        /// error details are collected through the ref arguments and passed to CheckProxyError
        /// before the view is returned.
        /// </summary>
        private DataView GetOnePage2(long InvoiceDetailID)
        {
            int DataProxyUsed; CYSAREX.Data.Contants.enDataProxyError lastDataProxyError; string lastErrorString;
            DataProxyUsed = 0;
            lastDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            lastErrorString = "";

            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1009900, "InvoiceDetailID= " + InvoiceDetailID, ref DataProxyUsed, ref lastDataProxyError, ref lastErrorString);
            ZalveZa.Data.WSSynCaller.CheckProxyError(DataProxyUsed, lastDataProxyError, lastErrorString);

            return dv;
        }

        private DataView GetOnePage3(long InvoiceDetailID)
        {
            // Same kind of detail lookup as GetOnePage2, but against 80400 through DBCaller and
            // with no proxy error check. FastCalculateAndReLoad uses it to read the detail row.
            return (DataView)DBCaller.GetOnePage(80400, "InvoiceDetailID=" + InvoiceDetailID);

        }
        private string FastCalculateAndReLoad(long from)
        {
            DataView dv = GetOnePage3(from);
            DataTable dtX;
            DataView ddvX = null;
            DataSet dsX = null;
            long bomheader = 0;
            // When no row is found the recalculation still runs, without the extra geometry
            // data that the door info ID below would supply.
            if (dv.Count > 0)
            {
                int preferenceBill = 0;
                // A null PreferenceBill counts as 0, so only a stored 5 skips the recalculation.
                if (dv[0]["PreferenceBill"] != DBNull.Value)
                {
                    preferenceBill = Convert.ToInt32(dv[0]["PreferenceBill"]);
                }
                if (preferenceBill == 5)
                {
                    return "";
                }
            }

            dtX = new DataTable();
            dtX.Columns.Add("InvoiceDetailID", typeof(long));
            dtX.Columns.Add("BOMHeaderID", typeof(long));
            dtX.Columns.Add("IsReCal", typeof(bool));
            dtX.Columns.Add("SessionID", typeof(long));
            dtX.Columns.Add("LoginName", typeof(string));
            dtX.Columns.Add("IsCalculate", typeof(bool));
            dtX.Columns.Add("CalculateMsg", typeof(string));
            dtX.Columns.Add("MoreInfo", typeof(object));

            DataRow newrow2 = dtX.NewRow();
            newrow2["InvoiceDetailID"] = from;
            // The bool column stores the 1 as true. BOMHeaderID, SessionID, LoginName, IsCalculate
            // and CalculateMsg stay DBNull.
            newrow2["IsReCal"] = 1;

            // MoreInfo is filled only when a row exists, has an InvoiceDetailWPDoorInfoID column,
            // and that value is not null. The door info ID then goes with the detail ID to
            // WPCulculate.GetMoreInfo.
            if (dv.Count > 0 && dv.Table.Columns.Contains("InvoiceDetailWPDoorInfoID") && dv[0]["InvoiceDetailWPDoorInfoID"] != DBNull.Value)
            {
                bomheader = Convert.ToInt64(dv[0]["InvoiceDetailWPDoorInfoID"]);
                WPCulculate wppanel = new WPCulculate();
                newrow2["MoreInfo"] = wppanel.GetMoreInfo(from, bomheader);
            }

            dtX.Rows.Add(newrow2);
            dtX.AcceptChanges();
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271505, dtX, ref ddvX, ref dsX);
            // The message is read from the "@CalculateMsg" column of the first row of the first
            // returned table.
            return dsX.Tables[0].Rows[0]["@CalculateMsg"].ToString();
        }
        /// <summary>
        /// 获取计算参数
        /// </summary>
        /// <param name="from"></param>
        /// <returns></returns>
        private bool GetDataFromDataBase(long from)
        {
            // Returns true only when procedure 1009921 returns a table whose first row holds a
            // @DTDiffParmValue table with at least one row. No table or no row gives false.
            DataView ddvX = null;
            DataSet dsX = null;
            DataRow newrow2;
            DataTable dtX;
            dtX = new DataTable();
            dtX.Columns.Add("InvoiceDetailID", typeof(long));
            dtX.Columns.Add("DTDiffParmValue", typeof(DataTable));
            dtX.Columns.Add("DTDetailInfo", typeof(DataTable));
            newrow2 = dtX.NewRow();
            newrow2["InvoiceDetailID"] = from;
            dtX.Rows.Add(newrow2);
            dtX.AcceptChanges();
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009921, dtX, ref ddvX, ref dsX);
            if (dsX.Tables.Count > 0)
            {
                if (dsX.Tables[0].Rows.Count > 0)
                {
                    if ((dsX.Tables[0].Rows[0]["@DTDiffParmValue"] as DataTable).Rows.Count > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 获取恢复参数
        /// </summary>
        /// <param name="DTDetailInfo"></param>
        /// <param name="DTDiffParmValue"></param>
        private void GetDataFromDataBase(out DataTable DTDetailInfo, out DataTable DTDiffParmValue)
        {
            DataView ddvX = null;
            DataSet dsX = null;
            DataRow newrow2;
            DataTable dtX;

            DTDetailInfo = null;
            DTDiffParmValue = null;

            dtX = new DataTable();
            dtX.Columns.Add("InvoiceDetailID", typeof(long));
            dtX.Columns.Add("DTDiffParmValue", typeof(DataTable));
            dtX.Columns.Add("DTDetailInfo", typeof(DataTable));
            newrow2 = dtX.NewRow();
            // Unlike the overload above, this one takes no ID argument and reads the detail ID
            // from the whv field.
            newrow2["InvoiceDetailID"] = whv;
            dtX.Rows.Add(newrow2);
            dtX.AcceptChanges();

            // Both out tables start as null and stay null when procedure 1000132 returns no table
            // or no row. Otherwise they get the @DTDetailInfo and @DTDiffParmValue values, and the
            // "as" cast turns any value that is not a DataTable into null.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000132, dtX, ref ddvX, ref dsX);
            if (dsX.Tables.Count == 0)
            {
                return;
            }
            if (dsX.Tables[0].Rows.Count == 0)
            {
                return;
            }

            DTDetailInfo = dsX.Tables[0].Rows[0]["@DTDetailInfo"] as DataTable;
            DTDiffParmValue = dsX.Tables[0].Rows[0]["@DTDiffParmValue"] as DataTable;


        }


        private bool CheckPayManage()
        {
            DataView dvX;
            // Reads the detail row for whv. With no row the check fails and returns false.
            dvX = (DataView)DBCaller.GetOnePage(1000000, "InvoiceDetailID = " + whv);
            decimal amout;
            decimal shoukuan;
            string danhao;

            if (dvX.Count <= 0)
            {
                return false;
            }

            // A null received amount or invoice amount counts as 0.
            if (dvX[0]["GenReceivedAmount"] == DBNull.Value)
            {
                shoukuan = 0;

            }
            else
            {
                shoukuan = Convert.ToDecimal(dvX[0]["GenReceivedAmount"]);
            }
            if (dvX[0]["InvoiceAmount"] == DBNull.Value)
            {
                amout = 0;

            }
            else
            {
                amout = Convert.ToDecimal(dvX[0]["InvoiceAmount"]);
            }

            // Only a received amount strictly greater than the invoice amount blocks the change.
            // For example, 500 received against 450 invoiced prompts the user, while 450 against
            // 450 returns true.
            if (shoukuan > amout)
            {
                if (HMessageBox.ShowQuery("该订单改单后总金额为：[" + amout + "]\n已生成收款单金额为：[" + shoukuan + "]\n已收款金额大于订单金额，请先调整关联收款单的收款金额！如要退款，请先退款后改单\n是否查看关联的收款单据？") == DialogResult.Yes)
                {
                    // On Yes, the invoice number goes as InvoiceNostr into the name/value array
                    // that opens the related receipt form. The method returns false whether or not
                    // the form is shown.
                    danhao = dvX[0]["InvoiceNo"].ToString();
                    FormLoader.LoadAndShowOneForm(UtilDisplay.ParaData.GetStrParaByNameVALUEArray(new string[] { "30015", "_BizObjID", "10010", "IsIngoreModify", "1", "InvoiceNostr", danhao }));
                }
                return false;
            }
            return true;

        }
        /// <summary>
        /// 获取是工场、其它、内销里面的哪种类型
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private bool GetCheck(TABLE_CENTER.DepartType control)
        {
            // Every case needs wif true plus a set pattern of wid and wie: 内销 needs both true,
            // 生产管理 needs wid false and wie true, and 其它 needs both false. When the pattern holds,
            // the result is the Enabled state of that case's control (wiv, wjg or wld). Any other
            // pattern or enum value gives false.
            bool ret = false;
            switch (control)
            {
                case TABLE_CENTER.DepartType.内销:
                    if (wid && wie && wif)
                    {
                        ret = wiv.Enabled;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                case TABLE_CENTER.DepartType.生产管理:
                    if (!wid && wie && wif)
                    {
                        ret = wjg.Enabled;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                case TABLE_CENTER.DepartType.其它:
                    if (!wid && !wie && wif)
                    {
                        ret = wld.Enabled;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                default:
                    break;
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// 改单完成触发事件
        /// </summary>
        protected virtual void OnModifyBillFinish()
        {
            // Raises wht with this page as sender only when a handler is attached, so a page with
            // no subscribers does not throw.
            if (wht != null)
                this.wht(this, new EventArgs());
        }
        /// <summary>
        /// 标签改变事件
        /// </summary>
        private void Interface_SelectedTabPageChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // wig is disposed only on the disposing path and only when it is set, while
            // base.Dispose runs in every case.
            if (disposing && wig != null)
            {
                wig.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}

/*
 * Fills the modify-application screen from the first row that GetModifyApplyInfo returns for
 * m_sourceBillID: general labels, a list of changed items, three department approval panels, and
 * two toolbar images. DrawCommInfo stores the trimmed change text in _modifyValue, and
 * DrawModifyValue parses that field, so DrawCommInfo must run before it. DrawCommInfo and
 * DrawOfNoteInfo both set the m_isNeed*Sign flags from the same columns. DrawOfNoteInfo then
 * resets the group-box visibility from the approval statuses. DrawPic loads the bill image and
 * looks up an attachment through FindArchivalFileLog, using binary data when present and a stored
 * name otherwise.
 */
namespace ZalveZa.SM.ModifyBill
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Drawing;
    using ZalveZa.UIBase;
    using ZalveZa.SLDBAction;


    /// <summary>
    /// 修改申请单、修改通知单界面
    /// </summary>
    public partial class ModifyApplyBill : UIPageBase
    {
        /// <summary>
        /// 绘制信息
        /// </summary>
        #region 绘制用户界面

        /// <summary>
        /// 绘制常规的信息
        /// </summary>
        void DrawCommInfo()
        {
            //组装打开界面所需要的数据
            DataView dv = GetModifyApplyInfo(m_sourceBillID);

            // With no rows, nothing changes: _modifyValue, the three flags and the panel
            // visibility all keep their earlier values.
            if (dv.Count > 0)
            {
                // Only the first row is used, even if the query returns more than one.
                DataRowView drv = (DataRowView)dv[0];

                //修改内容
                _modifyValue = drv["ModifyDiffValue"].ToString().Trim(' ', '\t', '\r', '\n');

                // The label text is filled before the approval flags are read, so it does not
                // depend on them.
                BindCommInfo(drv);

                // A DBNull flag counts as false, so that department's panel is hidden.
                bool isNeedStocker = drv["IsNeedStockerApprove"] == System.DBNull.Value ? false : Convert.ToBoolean(drv["IsNeedStockerApprove"]);
                bool isNeedProducer = drv["IsNeedProducerApprove"] == System.DBNull.Value ? false : Convert.ToBoolean(drv["IsNeedProducerApprove"]);
                bool isNeedReceiver = drv["IsNeedReceiverApprove"] == System.DBNull.Value ? false : Convert.ToBoolean(drv["IsNeedReceiverApprove"]);

                // These fields hold the same flags that DrawOfNoteInfo later sets again from the
                // same columns.
                m_isNeedProducerSign = isNeedProducer;
                m_isNeedStockerSign = isNeedStocker;
                m_isNeedReceiverSign = isNeedReceiver;

                //按是否需要确认显示各部门面板
                gbStocker.Visible = isNeedStocker;
                // Each splitter's visibility follows its group box, so a hidden panel leaves no
                // splitter behind.
                splitterStocker.Visible = isNeedStocker;
                gbProducer.Visible = isNeedProducer;
                splitterProducer.Visible = isNeedProducer;
                gbReceiver.Visible = isNeedReceiver;
                splitterReceiver.Visible = isNeedReceiver;
            }
        }

        /// <summary>
        /// 填充常规信息
        /// </summary>
        void BindCommInfo(DataRowView drv)
        {
            // Every nullable column falls back to a default: false, 0, or "0" for the
            // serial-number quantity.
            bool isAllowProduce = drv["IsAllowProduce"] == System.DBNull.Value ? false : Convert.ToBoolean(drv["IsAllowProduce"]);
            bool isPlanned = drv["IsPlanned"] != System.DBNull.Value && Convert.ToBoolean(drv["IsPlanned"]);
            int inStockStatus = drv["InStockStatus"] == System.DBNull.Value ? 0 : Convert.ToInt32(drv["InStockStatus"]);
            int outStockStatus = drv["OutStockStatus"] == System.DBNull.Value ? 0 : Convert.ToInt32(drv["OutStockStatus"]);
            // The "0" format drops the fraction, so a stored 12.00 displays as "12".
            string snQty = drv["SNQty"] == System.DBNull.Value ? "0" : Convert.ToDecimal(drv["SNQty"].ToString()).ToString("0");

            lbIsAllowProduce.Text = isAllowProduce ? "是" : "否";
            // Dates are parsed from their string form and shown as yyyy-MM-dd. A DBNull date gives
            // an empty label.
            lbVersionDoneTime.Text = drv["VersionDoneTime"] == System.DBNull.Value ? "" : Convert.ToDateTime(drv["VersionDoneTime"].ToString().Trim()).ToString("yyyy-MM-dd");
            lbInvoiceAmount.Text = drv["InvoiceAmount"].ToString();
            lbCustomerNCodeName.Text = drv["CustomerNCodeName"].ToString().Trim();
            lbTotalAmount.Text = drv["TotalAmount"].ToString();
            lbCustomBrand.Text = drv["CustomBrand"].ToString().Trim();
            // 0 means none, 1 means partial, and any other value, including 2 or a negative, shows
            // the "complete" text. The same rule applies to shipping status.
            lbInStockStatus.Text = inStockStatus == 0 ? "未入库" : inStockStatus == 1 ? "部分入库" : "全部入库";
            lbOutStockStatus.Text = outStockStatus == 0 ? "未发货" : outStockStatus == 1 ? "部分发货" : "全部发货";
            // The label reads invoice quantity over serial-number quantity. For example,
            // InvoiceQty 100.00 and SNQty 40 display as "100/40".
            lbSNQty.Text = Convert.ToDecimal(drv["InvoiceQty"].ToString()).ToString("0") + "/" + snQty;
            lbItemNCodeName.Text = drv["ItemNCodeName"].ToString().Trim();
            lbIsPlanned.Text = isPlanned ? "是" : "否";
            lbReceivedAmount.Text = drv["ReceivedAmount"].ToString();
            lbCustomerRequireDate.Text = drv["CustomerRequireDate"] == System.DBNull.Value ? "" : Convert.ToDateTime(drv["CustomerRequireDate"].ToString().Trim()).ToString("yyyy-MM-dd");
            lbModifyApplyer.Text = drv["ModifyApplyer"].ToString().Trim();
            lbModifyApplyTime.Text = drv["ModifyApplyTime"] == System.DBNull.Value ? "" : Convert.ToDateTime(drv["ModifyApplyTime"].ToString().Trim()).ToString("yyyy-MM-dd");
            lbBillCoding.Text = drv["BillCoding"].ToString().Trim();
        }

        /// <summary>
        /// 绘制修改内容
        /// </summary>
        void DrawModifyValue()
        {
            // Items are separated by '\r' and the three fields inside an item by '\f'. For
            // example, "Color\fRed\fBlue\rQty\f10\f12" yields two rows.
            if (_modifyValue != "")
            {
                //首先分割出修改项
                string[] itemAll = _modifyValue.Split('\r');

                //循环分割的数组
                for (int i = 0; i < itemAll.Length; i++)
                {
                    //再次分割明细项
                    string[] childItem = itemAll[i].Split('\f');

                    //修改名称、修改前内容、修改后内容
                    if (childItem.Length == 3)
                    {
                        // Any item that does not split into exactly three parts is skipped without
                        // a row.
                        string modifyItemName = childItem[0];
                        string beforeModifyValue = childItem[1];
                        string afterModifyValue = childItem[2];

                        //如果内容为空则显示说明内容
                        if (beforeModifyValue == "")
                        {
                            // An empty value is replaced with a visible placeholder so the row
                            // never shows a blank cell.
                            beforeModifyValue = "(空)";
                        }
                        if (afterModifyValue == "")
                        {
                            afterModifyValue = "(空)";
                        }

                        //创建动态组件
                        ModifyApplyBillItem row = new ModifyApplyBillItem();
                        // Each item gets its own control, added to flpModifyValue in the order the
                        // items appear in the string.
                        row.SetItemValue(modifyItemName, beforeModifyValue, afterModifyValue);

                        //加载出来
                        this.flpModifyValue.Controls.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// 绘制下部面板
        /// </summary>
        void DrawOfNoteInfo()
        {
            // 获取当前的记录集
            DataView dv = GetModifyApplyInfo(m_sourceBillID);
            // The record is queried again here rather than reusing the row read in DrawCommInfo.
            if (dv.Count > 0)
            {
                DataRowView drv = (DataRowView)dv[0];

                // A status of 0 or DBNull means no decision yet, 1 means disagree, and any other
                // positive value means agree.
                int producerStatus = drv["ProducerApproveStatus"] == System.DBNull.Value ? 0 : Convert.ToInt32(drv["ProducerApproveStatus"]);
                int stockerStatus = drv["StockerApproveStatus"] == System.DBNull.Value ? 0 : Convert.ToInt32(drv["StockerApproveStatus"]);
                int receiverStatus = drv["ReceiverApproveStatus"] == System.DBNull.Value ? 0 : Convert.ToInt32(drv["ReceiverApproveStatus"]);
                bool isNeedStocker = drv["IsNeedStockerApprove"] == System.DBNull.Value ? false : Convert.ToBoolean(drv["IsNeedStockerApprove"]);
                bool isNeedProducer = drv["IsNeedProducerApprove"] == System.DBNull.Value ? false : Convert.ToBoolean(drv["IsNeedProducerApprove"]);
                bool isNeedReceiver = drv["IsNeedReceiverApprove"] == System.DBNull.Value ? false : Convert.ToBoolean(drv["IsNeedReceiverApprove"]);

                // These repeat the assignments in DrawCommInfo, so the flags are set even if only
                // this method runs.
                m_isNeedProducerSign = isNeedProducer;
                m_isNeedStockerSign = isNeedStocker;
                m_isNeedReceiverSign = isNeedReceiver;

                //绘制仓保部的
                this.tbStockerApproveTime.Text = drv["StockerApproveTime"].ToString().Trim();
                this.tbStockerName.Text = drv["StockerName"].ToString().Trim();
                this.rtbStockerExplain.Text = drv["StockerExplain"].ToString().Trim();
                this.tbStockerDescription1.Text = drv["StockerDescription1"].ToString().Trim();
                this.tbStockerDescription2.Text = drv["StockerDescription2"].ToString().Trim();

                //绘制生产反馈
                this.tbProducerApproveTime.Text = drv["ProducerApproveTime"].ToString().Trim();
                this.tbProducerName.Text = drv["ProducerName"].ToString().Trim();
                this.rtbProducerExplain.Text = drv["ProducerExplain"].ToString().Trim();
                this.tbProducerDescription1.Text = drv["ProducerDescription1"].ToString().Trim();
                this.tbProducerDescription2.Text = drv["ProducerDescription2"].ToString().Trim();
                this.tbProducerDescription3.Text = drv["ProducerDescription3"].ToString().Trim();

                //绘制接单部
                this.tbReceiverApproveTime.Text = drv["FinancerApproveTime"].ToString().Trim();
                this.tbReceiverName.Text = drv["ReceiverName"].ToString().Trim();
                this.rtbReceiverExplain.Text = drv["ReceiverExplain"].ToString().Trim();
                this.tbReceiverDescription1.Text = drv["ReceiverDescription1"].ToString().Trim();
                this.tbReceiverDescription2.Text = drv["ReceiverDescription2"].ToString().Trim();

                // All three boxes are shown first, overriding the need-based visibility set in
                // DrawCommInfo. The rules below then hide boxes case by case.
                gbProducer.Visible = true;
                gbReceiver.Visible = true;
                gbStocker.Visible = true;

                //仓保部签字标识
                if (stockerStatus > 0)
                {
                    // The disagree image is shown only for a status of exactly 1. Every other
                    // positive value shows the agree image.
                    if (stockerStatus == 1)
                    {
                        //不同意
                        pbStockerSign.Image = CommonMethod.LoadImageByGDI("不同意");
                    }
                    else
                    {
                        //显示同意
                        pbStockerSign.Image = CommonMethod.LoadImageByGDI("同意");
                    }
                    // Once a decision is recorded, that department's box is hidden.
                    gbStocker.Visible = false;
                }
                else
                {
                    //NULL状态
                    pbStockerSign.Image = null;
                }

                //生产部签字标识
                if (producerStatus > 0)
                {
                    // The producer status follows the same mapping as the warehouse status.
                    if (producerStatus == 1)
                    {
                        //显示不同意
                        pbProducerSign.Image = CommonMethod.LoadImageByGDI("不同意");
                    }
                    else
                    {
                        //同意
                        pbProducerSign.Image = CommonMethod.LoadImageByGDI("同意");
                    }
                    gbProducer.Visible = false;
                }
                else
                {
                    //NULL状态
                    pbProducerSign.Image = null;
                }

                //接单部签字标识
                if (receiverStatus > 0)
                {
                    // The receiver status follows the same mapping, with the same images.
                    if (receiverStatus == 1)
                    {
                        pbReceiverSign.Image = CommonMethod.LoadImageByGDI("不同意");
                    }
                    else
                    {
                        pbReceiverSign.Image = CommonMethod.LoadImageByGDI("同意");
                    }
                    gbReceiver.Visible = false;
                }
                else
                {
                    pbReceiverSign.Image = null;
                }

                //仓保部尚未确认时隐藏后续部门
                if (isNeedStocker && stockerStatus == 0)
                {
                    gbProducer.Visible = false;
                    gbReceiver.Visible = false;
                    return;
                }

                //生产部尚未确认时隐藏接单部
                if (isNeedProducer && producerStatus == 0)
                {
                    // This is reached only when warehouse approval is not needed or already
                    // decided. A pending producer then hides the receiver box.
                    gbReceiver.Visible = false;
                }
            }
        }

        /// <summary>
        /// 画图片
        /// </summary>
        void DrawPic()
        {
            // The bill image is keyed by m_sourceBillID, while the attachment lookup below uses
            // m_modifyApplyBillID.
            this.tspBillImage.Image = CommonMethod.GetBillImage(m_sourceBillID);

            string strImageName;
            byte[] binary;
            // "11" is passed as the attachment file name and 32 as the bill type.
            FindArchivalFileLog(m_modifyApplyBillID, "11", 32, out strImageName, out binary);

            //解析二进制的
            if (binary != null && binary.Length > 0)
            {
                // Non-empty binary data takes priority over the stored name.
                this.tspDownload.Image = this.LocalizeImgByBinary(binary);
            }
            //按名称加载
            else if (strImageName != "")
            {
                // If there is neither data nor a name, tspDownload keeps whatever image it already
                // had.
                this.tspDownload.Image = this.LocalizeImg(strImageName);
            }
        }
         #endregion

        #region 封装数据
        /// <summary>
        /// 查询附件信息
        /// </summary>
        /// <param name="bllDetId">附件归属单据ID</param>
        /// <param name="fileName">附件文件名</param>
        /// <param name="billType">附件归属单据类型</param>
        /// <param name="strContent">附件内容</param>
        /// <param name="binary">附件二进制内容，如包含则为数据库存储</param>
        private void FindArchivalFileLog(long bllDetId, string fileName, byte billType, out string strContent, out byte[] binary)
        {
            // Both outputs get defaults first, so callers receive null and "" when no attachment
            // row matches.
            binary = null;
            strContent = "";

            //查询数据库内的信息
            DataView dv = DataAccess.GetDataView(49802, "AccessoryBillID= " + bllDetId + " and AccessoryBillType =" + billType + " and AccessoryFileName = '" + (fileName ?? "").Replace("'", "''") + "'");
            if (dv.Count > 0)
            {
                // A row with DBNull data gives its text content. Otherwise the data is returned as
                // the binary output and the content stays "".
                if (dv[0]["AccessoryData"] == System.DBNull.Value)
                {
                    strContent = dv[0]["AccessoryContent"].ToString();
                }
                else
                {
                    // The "as" cast yields null if the column holds something other than a byte
                    // array. DrawPic then falls back to the name, which is still "".
                    binary = dv[0]["AccessoryData"] as byte[];
                }
            }
        }

        #endregion

    }
}

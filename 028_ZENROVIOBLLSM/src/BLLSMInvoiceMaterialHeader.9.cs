/*
 * Builds a delivery note and its material lines from a door-and-window delivery list. The header
 * is filled from the customer found by serial code plus fixed defaults. Each detail row is then
 * filled in place with item IDs, unit rates, quantities, prices and colours. The importer writes
 * the result in one transaction call, and a refresh then starts for the importer's bill number. A
 * separate private check turns any rows returned by an invoice header query into one
 * stock-shortage error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;


namespace ZENROVIO.BLLSM {
    /// <summary>
    /// 送货单物料子版块
    /// </summary>
    public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase {

        #region 由门窗送货清单生成送货单物料

        /// <summary>
        /// 由门窗送货清单生成送货单物料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SerialCode"></param>
        /// <param name="DTDetail"></param>
        public void SMInvoiceMaterialHeader_CreateFromSOLRELIA(DALExecuteArgs args, t_nDesc SerialCode, t_Table DTDetail)
        {
            DataRow dr;

            // The importer holds every header value and the source rows, and its
            // ImportInvoiceHeaders method is later run as the transaction body, so all fields must
            // be set before that call.
            InvoiceHeaderImporter importer = new InvoiceHeaderImporter();
            importer.Owner = this;
            importer.SourceBillNo = default(t_BigID);
            importer.CreatedBy = default(t_nUser);
            importer.CustomerId = default(t_BigID);
            importer.Address = default(t_nDesc);
            importer.Phone = default(t_nDesc);

            //获取门窗流水
            DataTable DTSolreliaHeader = mBDCustomer.GetCustomerFew(args, SerialCode);
            // An empty customer result throws before any detail work is done, and the finally
            // block disposes the lookup table even when that exception is raised.
            try
            {
                if (DTSolreliaHeader.Rows.Count <= 0)
                    throw new Exception("型材厂系统未定义对应客户，生成失败，请与型材厂联系后再生成。");

                // Only the first matching customer row is used; extra rows are ignored.
                dr = DTSolreliaHeader.Rows[0];
                importer.SourceBillNo.SetValueWithObject(dr["CustomerNCodeID"]);
                importer.CreatedBy.SetValueWithObject(dr["CustomerEmpNCodeName"]);
                importer.CustomerId.SetValueWithObject(dr["CustomerEmpNCodeID"]);
                importer.Address.SetValueWithObject(dr["DispatchAddress"]);
                importer.Phone.SetValueWithObject(dr["Address"]);
            }
            finally
            {
                if (DTSolreliaHeader != null)
                    DTSolreliaHeader.Dispose();
            }

            importer.BillHeaderNo = default(t_BigID);
            importer.Description = default(t_nDesc);
            importer.DeliveryStatus = new t_Status((byte)0);
            importer.ExpiryDate = new t_DTSmall(DateTime.Now);
            importer.Status = new t_Status((byte)1);
            importer.SourceBillId = default(t_BigID);
            importer.BillDate = default(t_DTSmall);
            importer.Remark = new t_BigDesc("由门窗厂推送生成");
            importer.Reference = default(t_nDesc);
            importer.WarehouseId = default(t_BigID);
            importer.Contact = default(t_nDesc);
            importer.DueDate = default(t_DTSmall);
            importer.Notes = new t_nText("");
            importer.Currency = default(t_nDesc);
            importer.Carrier = default(t_nDesc);
            importer.PaymentStatus = new t_Status((byte)0);
            importer.ApprovalStatus = new t_Status((byte)0);
            importer.TypeId = new t_ID(11);      //为送货单
            importer.ReviewStatus = new t_Status((byte)1);
            importer.NewHeaderId = default(t_ID);

            //计算配件所有材料的价格
            decimal vChildItemMaterialsPrice = 0;

            t_Price vBillPrice = new t_Price(vChildItemMaterialsPrice);

            //取得材料的总价格    
            mMMBOMHeaderCal.GetItemBaseMeterialPrice(args, out vBillPrice);
            // A null price from the out parameter becomes zero here, so the division below cannot
            // yield a null.
            vBillPrice.IsNullToZero();
            decimal? vPrice = vBillPrice.Value;
            // The material price is scaled down by 1000, e.g. 2500 becomes 2.5, and this single
            // value is stamped on every detail row.
            decimal vOriginalBillPrice = Convert.ToDecimal((object)(vPrice / 1000m));

            Dictionary<string, int> dicUOM = new Dictionary<string, int>();
            Dictionary<string, DataRow> dicItem = new Dictionary<string, DataRow>();

            // The caller's detail table is modified in place; the colour columns are added if
            // absent so the assignments inside the loop cannot fail on a missing column.
            importer.SourceRows = DTDetail.Value;
            if (!importer.SourceRows.Columns.Contains("ChildAItemColor"))
                importer.SourceRows.Columns.Add("ChildAItemColor", typeof(string));
            if (!importer.SourceRows.Columns.Contains("ChildBItemColor"))
                importer.SourceRows.Columns.Add("ChildBItemColor", typeof(string));

            foreach (DataRow drSOLRELIADetail in importer.SourceRows.Rows)
            {
                string vItemNCode = drSOLRELIADetail["ItemNCode"].ToString().Trim();
                if (dicItem.ContainsKey(vItemNCode) == false)
                {
                    // Every row queries its item by trimmed code, and an unknown code throws 90008
                    // with that code, aborting before anything is imported.
                    DataTable DTBaseSOLRELIA = (DataTable)GetItemInfoByCode(mSMInvoiceMaterialDetail, args, new t_NumCode(vItemNCode));
                    if (DTBaseSOLRELIA.Rows.Count == 0)
                        throw new TSDbException(90008, vItemNCode);
                    dr = DTBaseSOLRELIA.Rows[0];
                }
                else
                {
                    dr = dicItem[vItemNCode];
                }

                drSOLRELIADetail["ItemNCodeID"] = dr["ItemNCodeID"];
                drSOLRELIADetail["IsLockRate"] = dr["IsLockRate"];

                //单位换算率
                drSOLRELIADetail["SndUOMRate"] = (Convert.ToDecimal(dr["ItemSndUOMRate"]) * Convert.ToDecimal(drSOLRELIADetail["ItemAttrib1"])) / 1000;
                // The rate set just above is ItemSndUOMRate times ItemAttrib1 divided by 1000, so
                // 1.2 and 6000 give 7.2, and 10 in SndPurchaseQty then gives PurchaseQty 72.
                drSOLRELIADetail["PurchaseQty"] = Convert.ToDecimal(drSOLRELIADetail["SndUOMRate"]) * Convert.ToDecimal(drSOLRELIADetail["SndPurchaseQty"]);

                //记录原商品明细定价
                drSOLRELIADetail["OriginalBillPrice"] = vOriginalBillPrice;
                // The total is the scaled price times PurchaseQty, e.g. 2.5 times 72 gives 180.
                drSOLRELIADetail["OriginalTotalAmount"] = vOriginalBillPrice * Convert.ToDecimal(drSOLRELIADetail["PurchaseQty"]);

                // Only cutoff materials get colours written; other rows keep whatever the colour
                // columns already held.
                if (Convert.ToBoolean(dr["IsCutoffMeterial"]))
                {
                    //解析配件颜色
                    string vChildA = "";
                    string vChildB = "";
                    string vDisplayInfo = drSOLRELIADetail["ItemAttrib4"].ToString();
                    // The first character is skipped and the text is split at the first '颜': for
                    // "#AB颜CD" the marker is at index 3, giving ChildA "AB" and ChildB "CD". If
                    // the marker is at index 0 or 1, or absent, both colours stay empty.
                    if (vDisplayInfo.Contains("颜") && vDisplayInfo.IndexOf('颜') > 1)
                    {
                        vChildA = vDisplayInfo.Substring(1, vDisplayInfo.IndexOf('颜') - 1);
                        vChildB = vDisplayInfo.Substring(vDisplayInfo.IndexOf('颜') + 1, vDisplayInfo.Length - vDisplayInfo.IndexOf('颜') - 1);
                    }

                    drSOLRELIADetail["ChildAItemColor"] = vChildA;
                    drSOLRELIADetail["ChildBItemColor"] = vChildB;
                }

                string vUOM = drSOLRELIADetail["UOM"].ToString().Trim();                 //订单表面单位
                // Unit names are cached to their IDs; a name with no match leaves UOMID unchanged
                // and is not cached, so it is queried again on each later row.
                if (dicUOM.ContainsKey(vUOM) == false)
                {
                    DataTable DTUOM = mMMUOM.GetUOMbyGroup( args, new t_nDesc( vUOM) );
                    if (DTUOM.Rows.Count > 0)
                    {
                        int vUOMID = Convert.ToInt32(DTUOM.Rows[0]["UOMID"]);
                        drSOLRELIADetail["UOMID"] = vUOMID;
                        dicUOM.Add(vUOM, vUOMID);
                    }
                }
                else
                {
                    drSOLRELIADetail["UOMID"] = dicUOM[vUOM];
                }

                string vSndUOM = drSOLRELIADetail["SndUOM"].ToString().Trim();           //订单计算单位
                // The same cache serves both unit columns, so a name already resolved as a surface
                // unit is reused here without a query.
                if (dicUOM.ContainsKey(vSndUOM) == false)
                {
                    DataTable DTUOM = mMMUOM.GetUOMbyGroup( args, new t_nDesc( vSndUOM ));
                    if (DTUOM.Rows.Count > 0)
                    {
                        int vSndUOMID = Convert.ToInt32(DTUOM.Rows[0]["UOMID"]);
                        drSOLRELIADetail["SndUOMID"] = vSndUOMID;
                        dicUOM.Add(vSndUOM, vSndUOMID);
                    }
                }
                else
                {
                    drSOLRELIADetail["SndUOMID"] = dicUOM[vSndUOM];
                }
            }

            // The import runs only after every row has been prepared, so lookup failures in the
            // loop throw before this call.
            DBHelper.ExecInTransDelegate vExecInTransAction = new DBHelper.ExecInTransDelegate(importer.ImportInvoiceHeaders);
            //执行事务
            DBHelper.ExecInTrans(args, vExecInTransAction);

            // The refresh receives importer.BillHeaderNo as it stands after the import has run.
            mBLLAutoFlesh.StartReFlesh(args, importer.BillHeaderNo, default(t_BigID), new t_Status((byte)0));
        }

        /// <summary>
        /// 校验送货单库存辅助数量
        /// </summary>
        /// <param name="ExecArgs"></param>
        /// <param name="SMBillID"></param>
        /// <param name="hasIm"></param>
        private void ValidateAuxiliaryStock(DALExecuteArgs ExecArgs, t_BigID SMBillID, t_Bool hasIm)
        {
            // Any row returned counts as a shortage; an empty result means the check passes and
            // nothing is thrown.
            DataTable dt = mSMInvoiceHeader.GetSMInvoiceHeaderFew(ExecArgs, SMBillID, hasIm);
            if (dt.Rows.Count <= 0)
                return;

            //型材回退数量不足
            string VaildText = "铝材[{0}],长度[{1}],颜色[{2}]-库存辅助数量不足！";
            StringBuilder Vaild = new StringBuilder();
            // The leading blank line puts the first shortage entry on its own line in the error
            // text.
            Vaild.AppendLine("");
            foreach (DataRow dr in dt.Rows)
            {
                string vItemName = dr["NCodeName"].ToString().Trim();       //型材名称
                // The "0" format rounds the length to a whole number, e.g. 5999.6 becomes "6000".
                string vItemLength = Convert.ToDecimal(dr["ItemAttrib1"]).ToString("0");       //型材长度
                string vItemColor = dr["ItemAttrib4"].ToString().Trim();    //型材颜色

                Vaild.AppendLine(string.Format(VaildText, vItemName, vItemLength, vItemColor));
            }
            // All shortages are reported together in a single 90012 exception rather than one per
            // row.
            throw new TSDbException(90012, Vaild.ToString());
        }
          
        #endregion
    }
}

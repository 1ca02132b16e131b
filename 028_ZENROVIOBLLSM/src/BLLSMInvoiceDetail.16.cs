/*
 * Fills in glass and colour values in invoice-detail remark text, saves and loads the pictures and
 * door/district data tied to a glass code, updates door-info colour names, and sets an in-stock
 * time. Each method delegates data access to the mSMInvoiceDetail and mIBLLBDNCode members,
 * passing the same DALExecuteArgs through every call. FillGlassParameters rewrites its two ref
 * strings in place. LoadDetailImages returns its result through SetSelectResult instead of a
 * return value. The two public methods each check or wrap their work before writing: one runs
 * inside RunInTransaction, the other checks the row's stock status first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLBD;


namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail : ZENROVIO.BLLCommon.BLLObjectBase,IBLLSMInvoiceDetail
    {
        /// <summary>
        /// 格式化Remark及Remark1字段内容
        /// </summary>
        /// <param name="args"></param>
        /// <param name="Remark"></param>
        /// <param name="Remark1"></param>
        /// <param name="BOMName"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillGlassParameters(ZENROVIO.DALProfile.DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_nDesc Remark, ref CYSAREX.DWPUB.BLL.t_nDesc Remark1, CYSAREX.DWPUB.BLL.t_Table BOMName)
        {
            // A null or empty BOM table leaves Remark and Remark1 exactly as passed in.
            if (BOMName.Value == null || BOMName.Value.Rows.Count <= 0)
            {
                return;
            }

            // Remark and Remark1 are parallel "\r"-separated lists: the i-th segment of Remark is
            // a key and the i-th segment of Remark1 is its value.
            Dictionary<string, string> dicRemarkName = new Dictionary<string, string>();
            string[] aryRemark = Remark.Value.Split(new char[] { '\r' });
            string[] aryRemark1 = Remark1.Value.Split(new char[] { '\r' });
            int ItemCount = aryRemark.Length;
            for (int i = 0; i < ItemCount; i++)
            {
                string Key = aryRemark[i];
                string Value = aryRemark1[i];
                // On a duplicate key the first value is kept and later pairs are dropped. For
                // example, Remark "A\rB\rA" with Remark1 "1\r2\r3" yields {A:1, B:2}, so the
                // rebuilt strings hold two pairs, not three.
                if (!dicRemarkName.ContainsKey(Key))
                {
                    dicRemarkName.Add(Key, Value);
                }
            }

            // Only the first BOM row is read, even when the table holds more.
            DataRow bomRow = BOMName.Value.Rows[0];
            CYSAREX.DWPUB.BLL.t_nDesc RemarkName = new CYSAREX.DWPUB.BLL.t_nDesc(bomRow["WPOuterColorNCodeName"].ToString());
            CYSAREX.DWPUB.BLL.t_nDesc RemarkName1 = new CYSAREX.DWPUB.BLL.t_nDesc(bomRow["WPColorNCodeName"].ToString());
            CYSAREX.DWPUB.BLL.t_Status status = new CYSAREX.DWPUB.BLL.t_Status(bomRow["GlassInstallType"]);
            CYSAREX.DWPUB.BLL.t_ID id2 = new CYSAREX.DWPUB.BLL.t_ID(bomRow["GlassSpaceWidth"]);
            CYSAREX.DWPUB.BLL.t_BigID InnerGlassNCodeID = new CYSAREX.DWPUB.BLL.t_BigID(bomRow["WPInnerGlassNCodeID"]);
            CYSAREX.DWPUB.BLL.t_BigID OuterGlassNCodeID = new CYSAREX.DWPUB.BLL.t_BigID(bomRow["WPOuterGlassNCodeID"]);
            CYSAREX.DWPUB.BLL.t_BigID GlassNCodeID = new CYSAREX.DWPUB.BLL.t_BigID(bomRow["WPGlassNCodeID"]);
            CYSAREX.DWPUB.BLL.t_nDesc GlassNDesc = new CYSAREX.DWPUB.BLL.t_nDesc(bomRow["GlassDescription"].ToString().TrimEnd());

            // Only parameter rows whose ParmCodeContent is one of these nine codes are handled.
            // Each row's BOMParmCode names the remark key to overwrite.
            DataRow[] getRows = ((DataTable)InvokeGetDoorAllParm(mSMInvoiceDetail, args)).Select("ParmCodeContent in ('53','45','46','3','72','71','73','74','79')");
            for (int t = 0; t < getRows.Length; t++)
            {
                DataRow dr = getRows[t];
                string Parmcode = dr["ParmCodeContent"].ToString().TrimEnd();
                string BOMParmCode = dr["BOMParmCode"].ToString().TrimEnd();
                switch (Parmcode)
                {
                    case "53":
                        {
                            CYSAREX.DWPUB.BLL.t_nDesc GlassName = default(CYSAREX.DWPUB.BLL.t_nDesc);
                            // Resolves the display name for the BOM's glass code ID through the
                            // code-lookup service, then stores that name under the matching key.
                            mIBLLBDNCode.GetNCodeNameByID(args, GlassNCodeID, out GlassName);
                            // Like every case below, this replaces an existing key only. A
                            // BOMParmCode absent from the remark list is ignored and never added.
                            if (dicRemarkName.ContainsKey(BOMParmCode))
                            {
                                dicRemarkName[BOMParmCode] = GlassName.Value;
                            }
                            break;
                        }
                    case "45":
                        {
                            CYSAREX.DWPUB.BLL.t_nDesc OuterGlassName = default(CYSAREX.DWPUB.BLL.t_nDesc);
                            mIBLLBDNCode.GetNCodeNameByID(args, OuterGlassNCodeID, out OuterGlassName);
                            if (dicRemarkName.ContainsKey(BOMParmCode))
                            {
                                dicRemarkName[BOMParmCode] = OuterGlassName.Value;
                            }
                            break;
                        }
                    case "46":
                        {
                            CYSAREX.DWPUB.BLL.t_nDesc InnerGlassName = default(CYSAREX.DWPUB.BLL.t_nDesc);
                            mIBLLBDNCode.GetNCodeNameByID(args, InnerGlassNCodeID, out InnerGlassName);
                            if (dicRemarkName.ContainsKey(BOMParmCode))
                            {
                                dicRemarkName[BOMParmCode] = InnerGlassName.Value;
                            }
                            break;
                        }
                    case "3":
                        // Code "3" takes the WPColorNCodeName column. Codes "71" and "72" below
                        // both take WPOuterColorNCodeName.
                        if (dicRemarkName.ContainsKey(BOMParmCode))
                        {
                            dicRemarkName[BOMParmCode] = RemarkName1.Value;
                        }
                        break;
                    case "72":
                    case "71":
                        if (dicRemarkName.ContainsKey(BOMParmCode))
                        {
                            dicRemarkName[BOMParmCode] = RemarkName.Value;
                        }
                        break;
                    case "73":
                        if (dicRemarkName.ContainsKey(BOMParmCode))
                        {
                            // Converts the GlassSpaceWidth value to text through ToString on its
                            // underlying value.
                            dicRemarkName[BOMParmCode] = id2.Value.ToString();
                        }
                        break;
                    case "74":
                        if (dicRemarkName.ContainsKey(BOMParmCode))
                        {
                            dicRemarkName[BOMParmCode] = status.Value.ToString();
                        }
                        break;
                    case "79":
                        if (dicRemarkName.ContainsKey(BOMParmCode))
                        {
                            // Uses GlassDescription with trailing whitespace removed.
                            dicRemarkName[BOMParmCode] = GlassNDesc.Value;
                        }
                        break;
                }
            }

            // Both strings are cleared and rebuilt from the dictionary, so keys and values stay
            // aligned pair by pair. A "\r" goes before an item only when the string already has
            // text.
            Remark.Value = "";
            Remark1.Value = "";
            foreach (KeyValuePair<string, string> item in dicRemarkName)
            {
                if (Remark.Value.ToString() != "")
                {
                    Remark.Value = Remark.Value + "\r";
                }
                Remark.Value = Remark.Value + item.Key;
                if (Remark1.Value.ToString() != "")
                {
                    Remark1.Value = Remark1.Value + "\r";
                }
                Remark1.Value = Remark1.Value + item.Value;
            }
        }

        /// <summary>
        /// Copies up to two pictures for a glass code onto an invoice detail. It reads only the
        /// first row from InvokeGetAppPicture and returns quietly when there is none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveDetailPictures(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID WPGlassNCodeID)
        {
            DataTable dt = (DataTable)InvokeGetAppPicture(mSMInvoiceDetail, args, WPGlassNCodeID);
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            DataRow dr = dt.Rows[0];
            // Each picture column is saved only when it is not DBNull. OrderDetailPicContent goes
            // with the literal "2", WindowPicContent with "10", and both use a zero ID argument.
            if (dr["OrderDetailPicContent"] != DBNull.Value)
            {
                InvokeSaveImageForBillDetail(mSMInvoiceDetail, args, InvoiceDetailID, new CYSAREX.DWPUB.BLL.t_nText(dr["OrderDetailPicContent"].ToString()), new CYSAREX.DWPUB.BLL.t_nDesc("2"), new CYSAREX.DWPUB.BLL.t_ID((int?)0));
            }
            if (dr["WindowPicContent"] != DBNull.Value)
            {
                InvokeSaveImageForBillDetail(mSMInvoiceDetail, args, InvoiceDetailID, new CYSAREX.DWPUB.BLL.t_nText(dr["WindowPicContent"].ToString()), new CYSAREX.DWPUB.BLL.t_nDesc("10"), new CYSAREX.DWPUB.BLL.t_ID((int?)0));
            }
        }

        /// <summary>
        /// Builds a nested result for a glass code and passes it to SetSelectResult. A "DoorInfo"
        /// table whose first row holds door, district (with per-district fittings) and glass-image
        /// tables in DataTable-typed columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadDetailImages(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID WPGlassNCodeID)
        {
            DataTable InvoiceDetailWPDoorInfo = (DataTable)InvokeGetInvoiceDetailWpDoorInfo(mSMInvoiceDetail, args, WPGlassNCodeID);
            InvoiceDetailWPDoorInfo.TableName = "DoorInfo";
            // The three nested columns are added even when no door-info rows exist. The caller
            // therefore always gets the same schema, with an empty table in that case.
            InvoiceDetailWPDoorInfo.Columns.Add("Door", typeof(DataTable));
            InvoiceDetailWPDoorInfo.Columns.Add("District", typeof(DataTable));
            InvoiceDetailWPDoorInfo.Columns.Add("GlassImage", typeof(DataTable));

            // Only the first door-info row receives the nested tables. Any further rows keep those
            // columns null.
            if (InvoiceDetailWPDoorInfo.Rows.Count > 0)
            {
                DataTable dtGlassDoor = (DataTable)InvokeGetInvoiceDetailWpDoor(mSMInvoiceDetail, args, WPGlassNCodeID);
                DataTable dtGlassDistrict = (DataTable)InvokeGetInvoiceDetailWpDistrict(mSMInvoiceDetail, args, WPGlassNCodeID);
                DataTable dtGlassFitting = (DataTable)InvokeGetInvoiceDetailWpDistrictFitting(mSMInvoiceDetail, args, WPGlassNCodeID);
                dtGlassDistrict.Columns.Add("DTFitting", typeof(DataTable));
                dtGlassFitting.TableName = "Fitting";
                foreach (DataRow dr in dtGlassDistrict.Rows)
                {
                    long districtID = Convert.ToInt64(dr["InvoiceDetailWPDistrictID"]);
                    // Filters the fitting table by the current district ID. ToTable then copies
                    // the matching rows into a new table, so each district row gets its own
                    // fitting subset. For example, district 7 gets only fittings with
                    // InvoiceDetailWPDistrictID=7.
                    dtGlassFitting.DefaultView.RowFilter = "InvoiceDetailWPDistrictID=" + districtID;
                    dr["DTFitting"] = dtGlassFitting.DefaultView.ToTable();
                }
                InvoiceDetailWPDoorInfo.Rows[0]["Door"] = dtGlassDoor;
                // The names are set on the same table instances already stored in the row, so
                // setting them after the assignment still takes effect.
                dtGlassDoor.TableName = "Door";
                InvoiceDetailWPDoorInfo.Rows[0]["District"] = dtGlassDistrict;
                dtGlassDistrict.TableName = "District";

                CYSAREX.DWPUB.BLL.t_BigID GlassNCodeID = default(CYSAREX.DWPUB.BLL.t_BigID);
                mSMInvoiceDetail.SMInvoiceDeteil_GetIDByInvoiceDetailWPDoorInfoID(args, WPGlassNCodeID, InvoiceDetailID, ref GlassNCodeID);
                // The GlassImage column stays null unless a glass code ID is found for this door
                // info and invoice detail.
                if (GlassNCodeID.Value.HasValue)
                {
                    CYSAREX.DWPUB.BLL.t_nText WindowPicContent = default(CYSAREX.DWPUB.BLL.t_nText);
                    CYSAREX.DWPUB.BLL.t_nText WindowLockPic = default(CYSAREX.DWPUB.BLL.t_nText);
                    CYSAREX.DWPUB.BLL.t_nText WindowVerticalViewPic = default(CYSAREX.DWPUB.BLL.t_nText);
                    CYSAREX.DWPUB.BLL.t_nText WindowAgainstImage = default(CYSAREX.DWPUB.BLL.t_nText);
                    mSMInvoiceDetail.GetImage4BillDetail(args, GlassNCodeID, out WindowPicContent, out WindowLockPic, out WindowVerticalViewPic, out WindowAgainstImage);

                    // Packs the four image strings into a one-row table. AcceptChanges leaves that
                    // row in the Unchanged state.
                    DataTable GlassImageData = new DataTable("GlassImage");
                    GlassImageData.Columns.Add("WindowPic", typeof(string));
                    GlassImageData.Columns.Add("WindowLockPic", typeof(string));
                    GlassImageData.Columns.Add("WindowVerticalViewPic", typeof(string));
                    GlassImageData.Columns.Add("WindowAgainstImage", typeof(string));
                    DataRow GlassImageDataRow = GlassImageData.NewRow();
                    GlassImageDataRow["WindowPic"] = WindowPicContent.Value;
                    GlassImageDataRow["WindowLockPic"] = WindowLockPic.Value;
                    GlassImageDataRow["WindowVerticalViewPic"] = WindowVerticalViewPic.Value;
                    GlassImageDataRow["WindowAgainstImage"] = WindowAgainstImage.Value;
                    GlassImageData.Rows.Add(GlassImageDataRow);
                    GlassImageData.AcceptChanges();
                    InvoiceDetailWPDoorInfo.Rows[0]["GlassImage"] = GlassImageData;
                }
            }

            SetSelectResult(args, InvoiceDetailWPDoorInfo);
        }

        /// <summary>
        /// Wraps the door-info colour update in a DoorInfoUpdateContext and runs its
        /// RunWpDoorInfoUpdate through RunInTransaction. Only the door-info ID and the three colour
        /// names are put into the context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SMInvoiceDetailWPDoorInfo_Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWPDoorInfoID, CYSAREX.DWPUB.BLL.t_nDesc WPColorNCodeName, CYSAREX.DWPUB.BLL.t_nText ParmDescription, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_nDesc WPInnerColorNCodeName, CYSAREX.DWPUB.BLL.t_nDesc WPOuterColorNCodeName)
        {
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate Action = new ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate(new DoorInfoUpdateContext
            {
                Owner = this,
                DetailId = InvoiceDetailWPDoorInfoID,
                Description1 = WPColorNCodeName,
                Description2 = WPInnerColorNCodeName,
                Description3 = WPOuterColorNCodeName
            }.RunWpDoorInfoUpdate);

            RunInTransaction(args, Action);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BLLSMInvoiceDetail_UpdateInStockTime(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_DTSmall InStockTime)
        {
            // Looks up the detail row by InvoiceDetailID alone, passing a default value for the
            // first ID argument. The using block disposes the table once the checks are done.
            DataTable dt = (DataTable)QueryInvoiceDetailsByIds(mSMInvoiceDetail, args, default(CYSAREX.DWPUB.BLL.t_BigID), InvoiceDetailID);
            using (dt)
            {
                if (dt.Rows.Count == 0)
                {
                    throw new Exception(string.Format("找不到对应明细行(流水号{0}),请检查后再操作", (object)InvoiceDetailID.Value));
                }
                DataRow dr = dt.Rows[0];
                // A null InStockStatus counts as 0. Any value other than 2 throws, with the
                // message reporting that the detail row is not yet fully in stock, so the update
                // below runs only for status 2.
                if (((dr["InStockStatus"] != DBNull.Value) ? Convert.ToInt32(dr["InStockStatus"]) : 0) != 2)
                {
                    throw new Exception(string.Format("该明细行(流水号{0})还没有完全入库,请检查后再操作", (object)InvoiceDetailID.Value));
                }
            }
            // Runs only after both checks pass. A missing row or a wrong status throws before any
            // write happens.
            InvokeUpdateInStockTime(mSMInvoiceDetail, args, InvoiceDetailID, InStockTime);
        }
    }
}

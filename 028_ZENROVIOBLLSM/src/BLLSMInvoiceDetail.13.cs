/*
 * Builds the door and window opening detail for one invoice line and returns it through
 * args.SelectResult. A header table comes from the data layer, and DataTable-typed columns are
 * added so that door, district and optional glass image tables can be nested in its first row.
 * Fittings are loaded once and split per district by filtering on the district ID. When the header
 * query returns no rows, the empty table still carries the three extra columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSN;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLBD;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLSM {
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSM.IBLLSMInvoiceDetail {

        /// <summary>
        /// 获取门窗洞口独有的信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SMInvoiceDetail_GetWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID InvoiceDetailWPDoorInfoID, t_Bool IsReadGlassImage) {
            DataTable dt = mSMInvoiceDetail.SMInvoiceDetail_GetWPDoorInfo(args, InvoiceDetailWPDoorInfoID);
            // The columns are added before the row check, so callers see the same schema even when
            // nothing is found.
            dt.Columns.Add("Door", typeof(DataTable));
            dt.Columns.Add("District", typeof(DataTable));
            dt.Columns.Add("GlassImage", typeof(DataTable));
            if (dt.Rows.Count > 0) {
                DataTable doorDt = mSMInvoiceDetail.SMInvoiceDetail_GetDoorInfoByWPDoorInfoID(args, InvoiceDetailWPDoorInfoID);
                DataTable DTDistrict = mSMInvoiceDetail.SMInvoiceDetail_GetDistrictByWPDoorInfoID(args, InvoiceDetailWPDoorInfoID);
                DataTable DTFitting = mSMInvoiceDetail.SMInvoiceDetail_GetFittingByWPDoorInfoID(args, InvoiceDetailWPDoorInfoID);
                DTDistrict.Columns.Add("DTFitting", typeof(DataTable));
                // DataView.ToTable copies this table name, so each per-district copy is also named
                // Fitting.
                DTFitting.TableName = "Fitting";
                IEnumerator FittingDistrictEnum = DTDistrict.Rows.GetEnumerator();
                try {
                    while (FittingDistrictEnum.MoveNext()) {
                        DataRow tmpRow = (DataRow)FittingDistrictEnum.Current;
                        Int64 districtID = Convert.ToInt64(tmpRow["InvoiceDetailWPDistrictID"]);
                        // For district 42 the filter is "InvoiceDetailWPDistrictID=42", so the
                        // view shows only that district's fittings.
                        DTFitting.DefaultView.RowFilter = "InvoiceDetailWPDistrictID=" + districtID;
                        // ToTable makes a separate copy for each district, so changing the filter
                        // on the next pass does not change tables already stored.
                        tmpRow["DTFitting"] = DTFitting.DefaultView.ToTable();
                    }
                } finally {
                    IDisposable disposable = FittingDistrictEnum as IDisposable;
                    if (disposable != null) {
                        disposable.Dispose();
                    }
                }
                // Only the first header row gets the nested tables, and any other rows leave these
                // columns empty.
                dt.Rows[0]["Door"] = doorDt;
                dt.Rows[0]["District"] = DTDistrict;

                // The images are read only when the flag is exactly 1.
                if (IsReadGlassImage.Value == 1) {
                    t_nText WindowPic,
                        WindowLockPic,
                        WindowVerticalViewPic,
                        WindowAgainstImage;
                    // The images are looked up by the invoice detail ID, not by the door info ID.
                    mSMInvoiceDetail.GetImage4BillDetail(args, InvoiceDetailID, out WindowPic, out WindowLockPic, out WindowVerticalViewPic, out WindowAgainstImage);
                    DataTable GlassImage = new DataTable("GlassImage");
                    GlassImage.Columns.Add("WindowPic", typeof(string));
                    GlassImage.Columns.Add("WindowLockPic", typeof(string));
                    GlassImage.Columns.Add("WindowVerticalViewPic", typeof(string));
                    GlassImage.Columns.Add("WindowAgainstImage", typeof(string));
                    DataRow row = GlassImage.NewRow();
                    row["WindowPic"] = WindowPic.Value;
                    row["WindowLockPic"] = WindowLockPic.Value;
                    row["WindowVerticalViewPic"] = WindowVerticalViewPic.Value;
                    row["WindowAgainstImage"] = WindowAgainstImage.Value;
                    GlassImage.Rows.Add(row);
                    // AcceptChanges marks the single row as unchanged, so it does not appear as a
                    // pending insert.
                    GlassImage.AcceptChanges();

                    dt.Rows[0]["GlassImage"] = GlassImage;   //返回图片信息
                }
            }
            args.SelectResult = dt;
        }
    }
}

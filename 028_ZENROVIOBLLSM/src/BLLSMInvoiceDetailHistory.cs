/*
 * Copies one sales invoice detail line into history records under a modify bill header. Existing
 * history for the detail is deleted first, then the live detail row is read. Its BOM header,
 * parameter values and customer rows are copied to get a new BOM header ID. For item types 40 and
 * 30, the door pictures, door info, door records and district records are copied too. Finally the
 * source detail row and its SN row are turned into field-name/value tables and inserted as
 * history, with the copied IDs put in place of the originals.
 */
using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 业务逻辑层-销售明细单历史数据。
    /// <para>版本号： Ver 8.0</para>
    /// </summary>
    public class BLLSMInvoiceDetailHistory : BLLObjectBase, IBLLSMInvoiceDetailHistory
    {
        /// <summary>
        /// 数据访问层对象声明。
        /// </summary>
        public ZENROVIO.IDALSM.IDALSMInvoiceDetailHistory mSMInvoiceDetailHistory = null;
        public ZENROVIO.IDALSM.IDALSMInvoiceDetail mSMInvoiceDetail = null;
        
        /// <summary>
        /// Gets both data access objects from the factory: one reads the live detail and its doors,
        /// the other does every delete, copy and history insert.
        /// </summary>
        public BLLSMInvoiceDetailHistory()
        {
            mSMInvoiceDetailHistory = ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailHistory();
            mSMInvoiceDetail = ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetail();
        }

        /// <summary>
        /// No stored procedure types are mapped, so any code returns an empty string.
        /// </summary>
        protected override String OnGetSPTypeMethod(int iSPType)
        {
            //根据传入的参数返回执行的数据访问层的方法名称。
            switch (iSPType)
            {
             default:
                return "";
            }
        }

        /// <summary>
        /// If the detail row is not found, the method returns after the delete, so the old history
        /// is removed and nothing new is written.
        /// </summary>
        public void InsertSourceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ModifyBillHeaderID)
        {
            t_BigID newBOMHeaderID = default(t_BigID);
            t_BigID newWPDoorInfoID;

            //删除原来的
            mSMInvoiceDetailHistory.Delete(args, InvoiceDetailID);

            //查询单张销售明细单数据
            DataTable dtDetail = (DataTable)mSMInvoiceDetail.GetSMInvoiceDetailByInvoiceDetailIDFew(args, default(t_BigID), InvoiceDetailID);
            int itemType = 0;
            if (dtDetail.Rows.Count <= 0)
            {
                return;
            }
            DataRow detailRow = dtDetail.Rows[0];
            itemType = Convert.ToInt16(detailRow["ItemType"]);

            long wpDoorInfoID;
            // DBNull turns into an empty string here, so a null door info ID is treated as 0,
            // which means no door info.
            if (detailRow["InvoiceDetailWPDoorInfoID"].ToString().TrimEnd(new char[0]) != "")
            {
                wpDoorInfoID = Convert.ToInt64(detailRow["InvoiceDetailWPDoorInfoID"]);
            }
            else
            {
                wpDoorInfoID = 0L;
            }

            //复制配方
            mSMInvoiceDetailHistory.CopyBOMHeader(args, new t_BigID(detailRow["BOMHeaderID"]), out newBOMHeaderID);
            mSMInvoiceDetailHistory.CopyBOMParmValue(args, new t_BigID(detailRow["BOMHeaderID"]), newBOMHeaderID);
            mSMInvoiceDetailHistory.CopyDetailCustomer(args, new t_BigID(detailRow["BOMHeaderID"]), newBOMHeaderID);

            // Stays 0 unless door info is copied, so door records copied without door info are
            // linked to ID 0.
            newWPDoorInfoID = new t_BigID(new long?(0L));

            //门扇类型与型材类型，需要复制门窗信息
            if (itemType == 40 || itemType == 30)
            {
                mSMInvoiceDetailHistory.CopyWPDoorPicture(args, InvoiceDetailID, ModifyBillHeaderID);
                if (wpDoorInfoID != 0L)
                {
                    mSMInvoiceDetailHistory.CopySMInvoiceDetailWPDoorInfo(args, new t_BigID(new long?(wpDoorInfoID)), out newWPDoorInfoID);
                }

                using (DataTable InvoiceDetaiWPDoor = (DataTable)mSMInvoiceDetail.GetSMInvoiceDetailWPDoorByInvoiceFew(args, InvoiceDetailID))
                {
                    if (InvoiceDetaiWPDoor != null && InvoiceDetaiWPDoor.Rows.Count > 0)
                    {
                        foreach (DataRow row in InvoiceDetaiWPDoor.Rows)
                        {
                            long wpDoorID = Convert.ToInt64(row["InvoiceDetailWPDoorID"]);
                            t_BigID newInvoiceDetailWPDoorID = new t_BigID(new long?(0L));
                            // Each door is copied under the new door info ID, and the door ID it
                            // returns becomes the parent of that door's copied districts.
                            mSMInvoiceDetailHistory.CopySMInvoiceDetailWPDoor(args, new t_BigID(new long?(wpDoorID)), newWPDoorInfoID, ModifyBillHeaderID, out newInvoiceDetailWPDoorID);
                            mSMInvoiceDetailHistory.CopySMInvoiceDetailWPDistrict(args, new t_BigID(new long?(wpDoorID)), newInvoiceDetailWPDoorID, ModifyBillHeaderID);
                        }
                    }
                }
            }

            // Holds one row per source column, pairing the column name with its value as a string,
            // so the insert takes a generic name/value list.
            DataTable dt = new DataTable();
            dt.Columns.Add("FieldName", typeof(string));
            dt.Columns.Add("FieldNameValue", typeof(string));

            //查询单张销售明细单数据（返回数据主要是以便日后拓广复制新增）
            DataTable dt0 = (DataTable)mSMInvoiceDetailHistory.GetSourceDetail(args, InvoiceDetailID);
            if (dt0.Rows.Count > 0)
            {
                DataRow sourceRow = dt0.Rows[0];
                foreach (DataColumn col in dt0.Columns)
                {
                    string name = col.ColumnName;
                    DataRow row = dt.NewRow();
                    row["FieldName"] = name;
                    if (name.Equals("BOMHeaderID"))
                    {
                        // For example, if the detail pointed to BOM header 500 and the copy
                        // returned 812, the history row gets 812.
                        row["FieldNameValue"] = newBOMHeaderID.Value;
                    }
                    else if (name.Equals("InvoiceDetailWPDoorInfoID") && wpDoorInfoID != 0L)
                    {
                        // Only replaced when the source had door info; otherwise the original
                        // value is copied as it is.
                        row["FieldNameValue"] = newWPDoorInfoID.Value;
                    }
                    else if (col.DataType == typeof(DateTime) && sourceRow[name] != DBNull.Value)
                    {
                        // Written as a 24-hour string with seconds, because FieldNameValue is a
                        // string column and the default conversion would depend on culture.
                        row["FieldNameValue"] = Convert.ToDateTime(sourceRow[name]).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        // DBNull values are copied as they are.
                        row["FieldNameValue"] = sourceRow[name];
                    }
                    dt.Rows.Add(row);
                    dt.AcceptChanges();
                }
            }

            //插入单张销售明细单数据
            mSMInvoiceDetailHistory.InsertHistoryDetail(args, InvoiceDetailID, newBOMHeaderID, dt, ModifyBillHeaderID);
            // Clears the rows but keeps the two columns, so the same table is reused for the SN
            // fields.
            dt.Rows.Clear();

            //查询单张销售明细单数据（返回数据主要是以便日后拓广复制新增）
            DataTable dt1 = (DataTable)mSMInvoiceDetailHistory.GetSourceDetailSN(args, InvoiceDetailID);
            // The SN fields are copied with no ID remapping; if there is no SN row, an empty table
            // is still passed to the SN insert.
            if (dt1.Rows.Count > 0)
            {
                DataRow snRow = dt1.Rows[0];
                foreach (DataColumn col in dt1.Columns)
                {
                    string name = col.ColumnName;
                    DataRow row = dt.NewRow();
                    row["FieldName"] = name;
                    row["FieldNameValue"] = snRow[name];
                    dt.Rows.Add(row);
                    dt.AcceptChanges();
                }
            }
            mSMInvoiceDetailHistory.InsertHistoryDetailSN(args, InvoiceDetailID, dt, ModifyBillHeaderID);
        }
    }
}

/*
 * Supplier-item grid results page: after the base class reads multi-row input, each insert-table
 * row that has an ItemNCodeID is given this page's SupplierNCodeID.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.BD.Adapter
{
    public  class BDSupplierItem_Result : ItemAttribQueryPage_Result
    {
        public BDSupplierItem_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Set from outside this class; until then it is 0, and 0 is what rows receive.
        /// </summary>
        public long SupplierNCodeID { get; set; }

        #region Method

        

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
           
            base.OnReadMultiInput(args);

            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                foreach (System.Data.DataRow dr in args.DSMultiInput.Tables[args.InsertTableName].Rows)
                {
                    // Rows whose ItemNCodeID is DBNull are skipped and keep their SupplierNCodeID
                    // as read.
                    if (dr["ItemNCodeID"] == System.DBNull.Value)
                    {
                        continue;
                    }
                    dr["SupplierNCodeID"] = SupplierNCodeID;
                }
            }
            
        }


        #endregion


    }
}

/*
 * Runs a query page for company item records and turns its filter fields into stored-procedure
 * parameters. When the ItemType page parameter is set, MakeListPageBySPParmTable packs the filters
 * into a one-row "OUT" table. The "btnunHidden" action sends each selected list row, one at a
 * time, to a service call through WSSynCaller against dbo.MMItemCompany. When that call reports a
 * count of zero, it repeats the call against dbo.PDItemC. The page parameters and a cached adapter
 * result are shared between the list query and the action.
 */
using System;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.AppShop;
using ZalveZa.Data;
using System.Collections.Generic;
using ZalveZa.Helper;
using ZalveZa.IAdapter;


namespace ZalveZa.IM
{
    internal partial class MMItemCompanyQP : PresentationQueryPerm
    {
        /// <summary>
        /// Returns the inherited query view cast to DataView, so callers can read the rows the
        /// query produced.
        /// </summary>
        public DataView GetQueryView()
        {
            return (DataView)this.queryView;
        }

        public void SetQueryFlag(bool e)
        {
            this.queryFlag = e;
        }


        protected override DataTable MakeListPageBySPParmTable()
        {
            // When ItemType is missing from the page parameters or is empty, the table comes back
            // with no columns and no rows, so no filter values are passed.
            DataTable md = new DataTable("OUT");
            if (!((Dictionary<string, string>)this.PageParms).ContainsKey("ItemType") || ((Dictionary<string, string>)this.PageParms)["ItemType"] == "")
            {
                return md;
            }
            // The column types decide how each filter is stored: ItemType as a byte, the first
            // three attribute filters as decimals, and the rest as text.
            md.Columns.Add("ItemType", typeof(byte));
            md.Columns.Add("ItemNCodeNameFilter", typeof(string));
            md.Columns.Add("ItemNCodeFilter", typeof(string));
            md.Columns.Add("ItemAttrib1Filter", typeof(decimal));
            md.Columns.Add("ItemAttrib2Filter", typeof(decimal));
            md.Columns.Add("ItemAttrib3Filter", typeof(decimal));
            md.Columns.Add("ItemAttrib4Filter", typeof(string));
            md.Columns.Add("ItemAttrib6Filter", typeof(string));
            md.Columns.Add("ItemModelFilter", typeof(string));
            md.Columns.Add("MeterialSeriesNCodeNameFilter", typeof(string));
            DataRow mda = md.NewRow();

            mda["ItemType"] = this.itemType;
            mda["ItemNCodeNameFilter"] = this.itemNCodeNameFilter;
            mda["ItemNCodeFilter"] = this.itemNCodeFilter;
            // Empty attribute text becomes 0, and any other text goes through Convert.ToDecimal,
            // so "12.5" becomes 12.5m. Text that is not a number throws a FormatException.
            mda["ItemAttrib1Filter"] = this.itemAttrib1Filter == "" ? 0 : Convert.ToDecimal(this.itemAttrib1Filter);
            mda["ItemAttrib2Filter"] = this.itemAttrib2Filter == "" ? 0 : Convert.ToDecimal(this.itemAttrib2Filter);
            mda["ItemAttrib3Filter"] = this.itemAttrib3Filter == "" ? 0 : Convert.ToDecimal(this.itemAttrib3Filter);
            mda["ItemAttrib4Filter"] = this.itemAttrib4Filter;
            mda["ItemAttrib6Filter"] = this.itemAttrib6Filter;
            mda["ItemModelFilter"] = this.itemModelFilter;
            mda["MeterialSeriesNCodeNameFilter"] = this.meterialSeriesNCodeNameFilter;

            md.Rows.Add(mda);
            md.AcceptChanges();
            return md;
        }

        /// <summary>
        /// Runs the base action first for every action name. Only "btnunHidden" then does the
        /// per-row service calls.
        /// </summary>
        protected override void CustomAction(string e)
        {
            // The as-cast leaves the field null if AdapterResult is of another type, so the check
            // is repeated on the next action.
            if (this.adapterResult == null)
            {
                this.adapterResult = this.AdapterResult as MMItemCompanyAdapterResult;
            }
            base.CustomAction(e);
            if (e == "btnunHidden")
            {
                int mee = 1014504;
                int mef = 1;
                List<DataRow> me = ((IAdapterResult)this.AdapterResult).ReadSelectedLine();
                DataTable md = new DataTable("IN");
                md.Columns.Add("ItemNCodeID", typeof(int));
                md.Columns.Add("ItemType", typeof(byte));
                md.Columns.Add("ItemAttrib1", typeof(decimal));
                md.Columns.Add("ItemAttrib2", typeof(decimal));
                md.Columns.Add("ItemAttrib3", typeof(decimal));
                md.Columns.Add("ItemAttrib4", typeof(string));
                md.Columns.Add("ItemAttrib5", typeof(string));
                md.Columns.Add("ItemAttrib6", typeof(string));
                md.Columns.Add("TableName", typeof(string));
                // This choice matters only when the ItemType page parameter is set, as the loop
                // below shows.
                if (this.BizObjID == 11128)
                {
                    mef = 3;
                }
                if (me != null)
                {
                    foreach (DataRow dr in me)
                    {
                        // One "IN" table is reused for every selected row. Clearing it first makes
                        // each call carry exactly one row.
                        md.Clear();
                        int p = 0;
                        CYSAREX.Data.Contants.enDataProxyError q = default(CYSAREX.Data.Contants.enDataProxyError);
                        string r = "";
                        int s = 0;
                        DataView n = null;
                        DataSet o = null;
                        DataRow meg = md.NewRow();
                        meg["ItemNCodeID"] = dr["ItemNCodeID"];
                        // With a non-empty ItemType page parameter, every row is sent with mef,
                        // which is 1, or 3 when BizObjID is 11128. Otherwise the row's own
                        // ItemType is parsed.
                        if (((Dictionary<string, string>)this.PageParms).ContainsKey("ItemType") && ((Dictionary<string, string>)this.PageParms)["ItemType"] != "")
                        {
                            meg["ItemType"] = mef.ToString();
                        }
                        else
                        {
                            meg["ItemType"] = int.Parse(dr["ItemType"].ToString());
                        }
                        // DBNull attributes are sent as 0, so a null ItemAttrib2 goes out as 0m.
                        meg["ItemAttrib1"] = dr["ItemAttrib1"] == System.DBNull.Value ? 0 : Convert.ToDecimal(dr["ItemAttrib1"].ToString());
                        meg["ItemAttrib2"] = dr["ItemAttrib2"] == System.DBNull.Value ? 0 : Convert.ToDecimal(dr["ItemAttrib2"].ToString());
                        meg["ItemAttrib3"] = dr["ItemAttrib3"] == System.DBNull.Value ? 0 : Convert.ToDecimal(dr["ItemAttrib3"].ToString());
                        meg["ItemAttrib4"] = dr["ItemAttrib4"];
                        meg["ItemAttrib5"] = dr["ItemAttrib5"];
                        meg["ItemAttrib6"] = dr["ItemAttrib6"];
                        meg["TableName"] = "dbo.MMItemCompany";
                        md.Rows.Add(meg);
                        md.AcceptChanges();
                        // r receives any error text and o the returned data set. The same ref
                        // variables are reused by the second call below.
                        ZalveZa.Data.WSSynCaller.Execute(mee, md, "", ref n, ref o, ref p, ref q, ref r, ref s);
                        // An error text from the service is shown, and the loop moves on to the
                        // next selected row without reading the returned data set.
                        if (r != "")
                        {
                            WinFunction.ShowErrorMessage(r);
                            continue;
                        }
                        // Reads "@counts" from the first row of the first returned table. Zero
                        // leads to a second call with the same row, where only TableName changes.
                        if (int.Parse(o.Tables[0].Rows[0]["@counts"].ToString()) == 0)
                        {
                            md.Rows[0]["TableName"] = "dbo.PDItemC";  //同步更新生管商品資料
                            md.AcceptChanges();
                            ZalveZa.Data.WSSynCaller.Execute(mee, md, "", ref n, ref o, ref p, ref q, ref r, ref s);
                            if (r != "")
                            {
                                // After showing the error, the loop goes on to the next selected
                                // row.
                                WinFunction.ShowErrorMessage(r);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Adds nothing to the base handling of a query result.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs e)
        {
            base.OnHandleQueryResult(e);
        }


    }
}

/*
 * Runs a permission query fixed to object type 1 and appends the stored object code as an extra
 * condition when that code is not empty. It then adds rows to the returned table for every item
 * from data set 31101 in the current region that the result does not already contain, and gives
 * each added row all six rights flags. The region ID should be set before the result is handled,
 * because only that lookup uses it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Common;

using ZalveZa.Presentation;
using CYSAREX.DWPUB.Contants;
using System.Drawing.Printing;
namespace ZalveZa.SBBase.Presentation
{
    public partial class PermissionCustomerRight_Query : PresentationQuery
    {
        /// <summary>
        /// Region that filters the customer lookup; it stays 0 if RegionNCodeID is never set.
        /// </summary>
        private long mlRegionNCodeID;
        private string mstrObjCode;

        /// <summary>
        /// 地区编码
        /// </summary>
        internal long RegionNCodeID
        {
            set { mlRegionNCodeID = value; }
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strNewCondition = "";
            string strNewGridCriteria = "";
            int NewToPageIndex = 0;
            bool NewToFirstPage = false;
            bool NewToLastPage = false;

            strNewGridCriteria = (string)e.GridCriteria;
            NewToPageIndex = e.ToPageIndex;
            NewToFirstPage = e.ToFirstPage;
            NewToLastPage = e.ToLastPage;

            // Object type 1 is always required. The caller's field criteria is not carried over;
            // only the grid criteria and paging flags are passed on.
            strNewCondition = "PermissionObjectType=1";
           
            if (Get_ObjCode() != "")
            {
                if (strNewCondition != "")
                {
                    strNewCondition = strNewCondition + " and ";
                }
                strNewCondition = strNewCondition + Get_ObjCode();
            }

            base.OnPerformQuery(new PerformQueryEventArgs(strNewCondition, strNewGridCriteria, NewToPageIndex, NewToFirstPage, NewToLastPage));
        }

        internal void Set_ObjCode(string value)
        {
            mstrObjCode = value;
        }

        internal string Get_ObjCode()
        {
            return mstrObjCode;
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            DataView dv = args.ResultData;
            string criteria = "";

            // Collects the IDs already in the result into a comma list, e.g. IDs 5 and 9 give
            // "5,9". GetPermissionCustomer uses this list to exclude them.
            foreach (DataRowView drv in dv)
            {
                long ID = Convert.ToInt64(drv["PermissionObjectDataID"]);
                if (criteria != "")
                    criteria += ",";

                criteria += ID.ToString();
            }

            DataTable tbl = dv.Table;
            DataRow PermissionObj;
            // An empty list means nothing is excluded, so every item in the region is fetched.
            DataView dvCustomer = this.GetPermissionCustomer(criteria);
            foreach (DataRowView drv in dvCustomer)
            {
                // New rows go into the same table as the query result, so the view shows returned
                // and added objects together.
                PermissionObj = tbl.NewRow();
                PermissionObj["PermissionObjectType"] = 1;
                PermissionObj["BaseRightDataQuery"] = 1;
                PermissionObj["BaseRightDataOperate"] = 1;
                PermissionObj["BaseRightDataDelete"] = 1;
                PermissionObj["BillRightDataQuery"] = 1;
                PermissionObj["BillRightDataOperate"] = 1;
                PermissionObj["BillRightDataDelete"] = 1;
                PermissionObj["PermissionObjectDataID"] = drv["NCodeItemID"];
                PermissionObj["PermissionObjectDataName"] = drv["NCodeName"];
                PermissionObj["PermissionObjectType"] = 1;
                tbl.Rows.Add(PermissionObj);
            }
            // Marks the added rows as unchanged so they are not treated as pending inserts.
            tbl.AcceptChanges();
            args.ResultData = dv;

            base.OnHandleQueryResult(args);
        }

        private DataView GetPermissionCustomer(string criteria)
        {
            if (criteria != "")
            {
                // With region 3 and criteria "5,9" this filters on "RegionNCodeID=3 and
                // NCodeItemID not in (5,9)".
                return DataAccess.DBInfo.GetDataSet(31101, "RegionNCodeID=" + mlRegionNCodeID + " and NCodeItemID not in (" + criteria + ")").Tables[0].DefaultView;
            }
            else
            {
                return DataAccess.DBInfo.GetDataSet(31101, "RegionNCodeID=" + mlRegionNCodeID).Tables[0].DefaultView;
            }
        }
    }
}

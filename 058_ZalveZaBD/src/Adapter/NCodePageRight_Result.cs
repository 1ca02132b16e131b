/*
 * Extends a paged query result grid with code numbering: after each data load it scans the loaded
 * table for the largest code and stores a suggested next code in NCode, which callers read back
 * through that property. Init turns off grid export when the page parameter NCodeClassID is 6.
 * Status changes from the parent page are recorded in PageStatusType after the base handling.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;


using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using CYSAREX.SL.BaseType;
using ZalveZa.ReportExt;
using ZalveZa.StyleResource;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Report;
using ZalveZa.BarcodeLib;
using ZalveZa.ConfigData;
using ZalveZa.Constants;

namespace ZalveZa.BD.Adapter
{
    public class NCodePageRight_Result : ItemAttribQueryPage_PermResult
    {
        public NCodePageRight_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        #region 重写方法

        /// <summary>
        /// 初始化自定义的结果集
        /// 编码类别为6时，禁止导出
        /// </summary>
        /// <since>2013-09-17</since>
        public override void Init(IAdapterResultInitArgs args)
        {
            base.Init(args);

            // Pages opened without this parameter keep whatever export setting the base
            // initialization left.
            if (PageParms.ContainsKey("NCodeClassID"))
            {

                if (Convert.ToInt32(PageParms["NCodeClassID"]) == 6)
                {
                    grdMain.AllowExport = false;
                }

            }
        }

        /// <summary>
        /// Holds the value getMaxNCode produced for the latest load: "1" for an empty table, and
        /// empty when no code could be found.
        /// </summary>
        private string _ncode;

        /// <summary>
        /// 每次搜索后的最大编码
        /// </summary>
        /// <since>2009-7-28</since>
        public string NCode
        {
            get { return _ncode; }
            set { _ncode = value; }
        }

        /// <summary>
        /// 载入DataTable后，使用.取最大编码
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        /// <since>2009-10-14</since>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult,iToPageIndex,iPageTotalCount,lstAggregateAddColumns);

            // The scan runs over DataView.Table, the underlying table, so rows hidden by the
            // view's row filter still take part.
            _ncode = getMaxNCode(dvResult.Table);
           
        }

        private string _pageParentStatusType;

        /// <summary>
        /// 父级节点的页面状态
        /// </summary>
        /// <since>2011-4-29</since>
        public string PageStatusType
        {
            get { return _pageParentStatusType; }
            set { _pageParentStatusType = value; }
        }

        /// <summary>
        /// 需要根据父窗体的状态进行当前界面的状态变化
        /// </summary>
        /// <param name="args"></param>
        /// <since>2011-4-29</since>
        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs args)
        {
            string sStatus = null;

            // The base handler runs before the status is stored, so PageStatusType still holds the
            // previous status while it runs.
            base.OnChangeStatusByParent(args);

            //保存该页面的父级节点的页面状态
            sStatus = args.PageStatusType;

            PageStatusType = sStatus;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 取最大编码
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        /// <since>2009-7-28</since>
        private string getMaxNCode(DataTable e)
        {
            string sReturn = "";
            // The maximum is the longest code, and among codes of equal length the one
            // string.Compare sorts last, so "100" beats "99" even though "99" sorts later as text.
            string sMaxNCode = "";

            string sMaxRMa = "";

            //没有数据时从1开始
            if (e.Rows.Count == 0)
            {
                // An empty table suggests "1" even when it has no code column at all.
                sReturn = "1";
                return sReturn;
            }

            //如果含有编码列
            if (e.Columns.Contains("NCode"))
            {
                foreach (DataRow rowTP in e.Rows)
                {
                    // TrimEnd drops trailing padding such as that of fixed-width char columns, so
                    // "12  " compares as "12".
                    string rowNCode = rowTP["NCode"].ToString().TrimEnd();

                    //空编码不参与比较
                    if (rowNCode == "")
                    {
                        continue;
                    }

                    //如果编码长于已有最大编码，或等长且不小于，则修改
                    if (rowNCode.Length > sMaxNCode.Length
                        || (rowNCode.Length == sMaxNCode.Length && string.Compare(sMaxNCode, rowNCode) <= 0))
                    {
                        sMaxNCode = rowNCode;

                    }
                }
            }
            else if (e.Columns.Contains("EmpGroupNCode"))
            {
                // EmpGroupNCode is read only when the table has no NCode column.
                foreach (DataRow rowTP in e.Rows)
                {
                    string rowNCode = rowTP["EmpGroupNCode"].ToString().TrimEnd();

                    //空编码不参与比较
                    if (rowNCode == "")
                    {
                        continue;
                    }

                    //如果编码长于已有最大编码，或等长且不小于，则修改
                    if (rowNCode.Length > sMaxNCode.Length
                        || (rowNCode.Length == sMaxNCode.Length && string.Compare(sMaxNCode, rowNCode) <= 0))
                    {
                        sMaxNCode = rowNCode;

                    }
                }
            }
            else
            {
                sMaxNCode = "";
            }

            // This covers both a table without either code column and one whose codes are all
            // blank; both yield an empty result rather than "1".
            if (sMaxNCode == "")
            {
                sReturn = "";
            }
            else
            {
                //先分点，前为第一级前缀
                if (sMaxNCode.Contains("．"))
                {
                    // Only the text after the last separator is incremented, and the prefix up to
                    // and including it is kept. The full-width dot is checked first, so a code
                    // containing both kinds splits at its last full-width dot. For example,
                    // "01.009" gives prefix "01." and tail "009".
                    sMaxRMa = sMaxNCode.Substring(0, sMaxNCode.LastIndexOf('．') + 1);
                    //根据最大编码的情况，为最大编码赋值
                    sMaxNCode = sMaxNCode.Substring(sMaxNCode.LastIndexOf('．') + 1);
                }
                else if (sMaxNCode.Contains("."))
                {
                    sMaxRMa = sMaxNCode.Substring(0, sMaxNCode.LastIndexOf('.') + 1);
                    //根据最大编码的情况，为最大编码赋值
                    sMaxNCode = sMaxNCode.Substring(sMaxNCode.LastIndexOf('.') + 1);
                }
                else
                {
                    sMaxRMa = "";
                }

                string sReturn2 = "";
                try
                {
                    // The tail is read as a decimal, incremented, then left-padded with zeros to
                    // its old width: "009" becomes 10, one zero is added, giving "010". When the
                    // number gains a digit, as "999" to 1000, the loop runs zero times and the
                    // result grows.
                    decimal iMaxNCode = Convert.ToDecimal(sMaxNCode);
                    iMaxNCode = iMaxNCode + 1;

                    for (int i = 0; i < sMaxNCode.Length - iMaxNCode.ToString().Length; i++)
                    {
                        sReturn2 = sReturn2 + "0";
                    }
                    sReturn2 = sReturn2 + iMaxNCode.ToString();
                }
                catch (Exception)
                {
                    try
                    {
                        // For a tail that isn't a number, only its last character is incremented,
                        // and only when it is a digit: "A12" becomes "A13", and "A9" becomes
                        // "A10".
                        sReturn2 = sMaxNCode.Substring(0, sMaxNCode.Length - 1);

                        decimal iMaxNCode = Convert.ToInt32(sMaxNCode.Substring(sMaxNCode.Length - 1, 1));
                        iMaxNCode = iMaxNCode + 1;
                        sReturn2 = sReturn2 + iMaxNCode.ToString();
                    }
                    catch (Exception)
                    {
                        // Reached when the last character isn't a digit, so "ABC" becomes "ABC1".
                        sReturn2 = sMaxNCode + "1";
                    }
                }

                // The kept prefix is put back, so "01.009" comes out as "01.010".
                sReturn = sMaxRMa + sReturn2;
            }

            return sReturn;
        }
        #endregion

        /// <summary>
        /// Only forwards to the base handler, so multi-input reading is unchanged by this page.
        /// </summary>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);
        }

    }
}

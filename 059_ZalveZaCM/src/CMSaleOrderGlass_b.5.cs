/*
 * Builds a table of size codes and decimal values from a "code=value;" string, and handles two
 * glass-list image clicks that each print a report chosen by a sub-system parameter. It also
 * re-initializes the page's report printer on request and releases designer components on dispose.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.DBMethod.DBAction;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm;
using CYSAREX.SyvizoPub;
using System.ServiceModel;
using TSInterface;
using TSClientLibrary;
using System.Data.SqlClient;
using System.Data.OleDb;


namespace ZalveZa.CM
{
    public partial class CMSaleOrderGlass_b : UIPageBase
    {        
        
        /// <summary>
        /// Splits the input on ';' and adds one row per segment holding '='; for example
        /// "A=1.5;;B=2;C" gives rows (A, 1.5) and (B, 2).
        /// </summary>
        private DataTable GetTaleByString(string strSizeValue)
        {
            DataTable dtValue;
            DataRow dr;

            string[] events;
            string szVal;
            int i;

            dtValue = new DataTable();
            dtValue.Columns.Add("SizeCode", typeof(string));
            dtValue.Columns.Add("SizeValue", typeof(decimal));

            // An empty input still returns the table with both columns, so callers can bind or
            // query it without a null check.
            if (strSizeValue == "")
            {
                return dtValue;
            }

            events = strSizeValue.Split(';');

            for (i = 0; i < events.Length; i++)
            {
                szVal = events[i];
                if (szVal == "")
                {
                    continue;
                }
                if (szVal.IndexOf("=") == -1)
                {
                    continue;
                }
                dr = dtValue.NewRow();

                dr["SizeCode"] = szVal.Split('=')[0];
                // Only the text between the first and second '=' is kept, and the decimal column
                // converts it on assignment.
                dr["SizeValue"] = szVal.Split('=')[1];

                dtValue.Rows.Add(dr);
            }

            return dtValue;
        }
        #region 玻璃清单
        private void picBoKaoDan_Click(object sender, EventArgs e)
        {  
            try
            {
                // The report to print is whatever sub-system parameter "31032" returns; any error
                // goes to exceptionHandler instead of escaping the click event.
                PrintReport(UIUtil.getSonSysParam("31032"));
            }
            catch (Exception ex)
            {
                exceptionHandler(ex);
            }
        }


        private void picBoLiAnPaiBan_Click(object sender, EventArgs e)
        {
            try
            {
                PrintReport(UIUtil.getSonSysParam("44005"));
            }
            catch (Exception ex)
            {
                exceptionHandler(ex);
            }
        }

        public void ReLoadReportPrinter()
        {
            // Reinitializes the printer by passing the existing freportPrinter field back in.
            initlReportPrinter(freportPrinter);
        }
        #endregion
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, and the base class is disposed
            // in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}

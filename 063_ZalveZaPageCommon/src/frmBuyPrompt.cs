/*
 * Shows a prompt about an expiring function, with links to buy, try or close. Each constructor
 * first fixes the module expiry date and the base expiry date, either as arguments or read by
 * GetExDate from the module display row. It then stores the day offset, the weekday filter and the
 * AppShop flag before calling ShowDate, because ShowDate reads all of them. ShowDate compares the
 * database server time from GetServerDate with those dates to set the message, mbExpire and the
 * close link. The buy and try links hide the form, open a dialog page through RequestPage, and
 * close the form when that call returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;

namespace ZalveZa.PageCommon
{
    public partial class frmBuyPrompt : Form
    {
        /// <summary>
        /// DateTime.MinValue stands for "no date"; ShowDate uses the module date only when it is
        /// not MinValue.
        /// </summary>
        DateTime BaseExpireDate = DateTime.MinValue;
        DateTime ModuleExpireDate = DateTime.MinValue;

        /// <summary>
        /// A null entry matches every weekday in ShowDate, whatever else the list holds.
        /// </summary>
        List<DayOfWeek?> lstDayOfWeek = new List<DayOfWeek?>();

        /// <summary>
        /// Added to the expiry date to find where the warning window starts, so a negative value
        /// opens the window that many days before expiry.
        /// </summary>
        int intDays = 0;

        private string linkBuyURL =string.Empty;

        public bool mbExpire;

        private bool bAppShop;
        string moduleName = string.Empty;

        /// <summary>
        /// Only the second constructor sets this, so with the first constructor the buy link sends
        /// the enum's default value.
        /// </summary>
        StartServer.eSoftWareType eSoftWareType;

        public frmBuyPrompt( DateTime BaseExpireDate, DateTime moduleExpireDate, List<DayOfWeek?> lstDayOfWeek, int iDays, bool AppShop,string linkBuyURL="")
        {
            InitializeComponent();
            this.Load += new System.EventHandler(this.frmBuyPrompt_Load);
            this.BaseExpireDate = BaseExpireDate;
            this.ModuleExpireDate = moduleExpireDate;
            this.lbllinkBuyURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbllinkBuyURL_LinkClicked);
            this.intDays = iDays;
            this.linkBuyURL = linkBuyURL;
            this.lstDayOfWeek = lstDayOfWeek;
            this.bAppShop = AppShop;
            ShowDate();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // The try link sends this name, so prompts built with the first constructor always ask
            // for the "CB" trial.
            moduleName = "CB";


            // The try link appears only outside AppShop and when no module-specific expiry date
            // exists.
            if (!AppShop && moduleExpireDate == DateTime.MinValue)
            {
                lbllinkTryURL.Visible = true;
            }
        }

        public frmBuyPrompt(string ModuleName, List<DayOfWeek?> lstDayOfWeek,  bool AppShop,StartServer.eSoftWareType eSoftWareType, int iDays = -30,string linkBuyURL="")
        {
            InitializeComponent();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // Reads both dates before ShowDate runs, which depends on them.
            GetExDate(ModuleName, out BaseExpireDate, out ModuleExpireDate);
            this.intDays = iDays;
            this.linkBuyURL = linkBuyURL;
            this.lstDayOfWeek = lstDayOfWeek;
            this.bAppShop = AppShop;
            ShowDate();

            if (!AppShop && ModuleExpireDate == DateTime.MinValue)
            {
                lbllinkTryURL.Visible = true;
            }
            this.Load += new System.EventHandler(this.frmBuyPrompt_Load);
            this.lbllinkBuyURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbllinkBuyURL_LinkClicked);
            this.eSoftWareType = eSoftWareType;
            // Software types other than these two keep the empty close text set by the designer.
            switch (eSoftWareType)
            {
                case StartServer.eSoftWareType.SOLRELIA:
                    switch (ModuleName)
                    {
                        case "App16":
                            lbllinkClose.Text = "关闭进入计价。";
                            break;
                        case "CB":
                            lbllinkClose.Text = "关闭进入成本预算。";
                            break;
                        default:
                            lbllinkClose.Text = "关闭";
                            break;
                    }
                    break;
                case StartServer.eSoftWareType.RENVATOR:
                    lbllinkClose.Text = "关闭进入门窗管家。";
                    break;
            }
            moduleName = ModuleName;

        }

        private void lbllinkBuyURL_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.Hide();

                // The software type goes in as its integer value.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "31051", "SoftWareType", ((int)eSoftWareType).ToString() }));

                this.Close();
            }
            catch (Exception objEx)
            {
                objEx.DealWithError();
            }
        }


        void frmBuyPrompt_Load(object sender, EventArgs e)
        {

        }

        private void ShowDate()
        {
            DateTime dtTurnPoing;
            DateTime ServerDateTime;
            try
            {
                if (ModuleExpireDate != DateTime.MinValue)
                    dtTurnPoing = ModuleExpireDate;
                else
                    dtTurnPoing = BaseExpireDate;
                ServerDateTime = GetServerDate();

                // The window runs from expiry plus intDays up to the expiry moment. For example,
                // with expiry June 30 and intDays -30, a server time from June 1 through June 30
                // matches, and any later time does not. This branch needs bAppShop, so outside the
                // window nothing is set and mbExpire stays false.
                if (ServerDateTime >= dtTurnPoing.AddDays(intDays) && ServerDateTime <= dtTurnPoing && bAppShop)
                {
                    // The Count check adds nothing once Contains is true. A null list throws here,
                    // and the catch below handles the exception.
                    if ((lstDayOfWeek.Contains(ServerDateTime.DayOfWeek) && lstDayOfWeek.Count > 0) || lstDayOfWeek.Contains(null))
                    {
                        lblMsg.Text = string.Format("此功能于{0}年{1}月{2}日过期，逾期无法使用。", dtTurnPoing.Year, dtTurnPoing.Month, dtTurnPoing.Day);
                        mbExpire = true;
                        // Moves the close link to the try link's position. The try link is hidden
                        // when bAppShop is true, so the two links never overlap.
                        lbllinkClose.Location = this.lbllinkTryURL.Location ;
                        lbllinkClose.Visible = true;
                    }
                }
                else if (!bAppShop)
                {
                    lblMsg.Text = "";
                    mbExpire = true;
                }

                lblMsg.Refresh();
            }
            catch (Exception objEx)
            {
                objEx.DealWithError();
            }
        }


        DateTime GetServerDate()
        {
            DateTime ret = DateTime.MinValue;
            int ls_count = 0; string ls_sqlca_sqlerrtext = ""; CYSAREX.Data.Contants.enDataProxyError ls_enumErr = default(CYSAREX.Data.Contants.enDataProxyError);
            int ls_option = 0;
            // Takes the time from the database server, not from the local clock.
            System.Data.DataView dvData = ZalveZa.Data.WSSynCaller.DirectQuery(" select getdate() as [DateTime] ", "", ref ls_count, ref ls_enumErr, ref ls_sqlca_sqlerrtext, ref ls_option);
            // Runs the error outputs through ParseDBReturn before the rows are checked.
            WinFunction.ParseDBReturn(ls_count, ls_enumErr, ls_sqlca_sqlerrtext);
            if (dvData != null && dvData.Count != 0)
            {
                ret = Convert.ToDateTime(dvData[0]["DateTime"]);
            }
            else
            {
                // On failure the method shows an error and returns MinValue.
                WinFunction.ShowErrorMessage("获取服务器时间失败。");   
            }
            return ret;


        }

        private void lbllinkTryURL_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.Hide();
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { "31053", "FunctionCode", moduleName }));

                this.Close();
            }
            catch (Exception objEx)
            {
                objEx.DealWithError();
            }

        }

        private void lbllinkClose_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception objEx)
            {
                objEx.DealWithError();
            }
        }


        private void GetExDate(string ModuleName, out DateTime baseExpireDate, out DateTime moduleExpireDate)
        {
            DataRow dr = null;
            string sColName = "";
            baseExpireDate = DateTime.MinValue;
            moduleExpireDate = DateTime.MinValue;
            dr = (DataRow)ZalveZa.AppConfig.Settings.GetModuleDisplay();
            // The column name is the prefix plus the module name, for example "App16" gives
            // "@ExpireDateApp16".
            sColName = "@ExpireDate" + ModuleName;
            if (dr.Table.Columns.Contains(sColName))
            {
                // A DBNull module date becomes MinValue, so ShowDate falls back to the base date.
                moduleExpireDate = Convert.ToDateTime(dr["@ExpireDate" + ModuleName] != System.DBNull.Value ? dr["@ExpireDate" + ModuleName] : DateTime.MinValue);
            }
            // A missing column leaves that date at MinValue.
            if (dr.Table.Columns.Contains("@ExpireDate"))
            {
                baseExpireDate = Convert.ToDateTime(dr["@ExpireDate"]);
            }
        }
    }
}

/*
 * Shows four check boxes for one factory series, loading their flags from a view query when the
 * page is built and writing them back with an SQL update on save. The constructor stores the
 * series ID that both the load and the save use. Both toolbar buttons close the page, and save
 * closes it only after the update result has been parsed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.BD.SLDoorGlass
{
    public partial class frmFBSetting : UIPageBase
    {
        private long _iFYID;
        public frmFBSetting(long lFactorySeriesID)
        {
            // Controls must exist before InitCtrol sets their Checked state.
            InitializeComponent();
            DialogSizeAuto = true;
            _iFYID = lFactorySeriesID;
            InitCtrol(lFactorySeriesID);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            OnPageReady(e);
        }

      

        private void tsBtnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Only the first matching row is read. With no row, all four boxes keep their unchecked
        /// designer default.
        /// </summary>
        private void InitCtrol(long lFYID)
        {
         
            System.Data.DataView dvFactorySeries =(PageCommonHelper .ClientExcuteSQL .ExecuteViewQuery (1102100,"FactorySeriesID="+lFYID));
            if (dvFactorySeries.Count > 0)
            {
                DataRowView dr = (DataRowView)dvFactorySeries[0];
                cbLRContainFB.Checked = Convert.ToBoolean(dr["IsLRContainFB"]);
                cbBUContainFB.Checked = Convert.ToBoolean(dr["IsBUContainFB"]);
                cbHTContainFB.Checked = Convert.ToBoolean(dr["IsHTContainFB"]);
                cbSTContainFB.Checked = Convert.ToBoolean(dr["IsSTContainFB"]);
               
             }
          

        }

        private void tsBtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                int resultCode = 0;
                CYSAREX.Data.Contants.enDataProxyError errorLevel = 0;
                string resultMessage = "";
                int resultInfo = 0;

                // Each box becomes 1 or 0. For example, ID 5 with only the first box checked gives
                // IsLRContainFB = 1, the other three 0, where FactorySeriesID =5.
                string strSql = string.Format(@"
                update dbo.SLFactorySeries
                set     IsLRContainFB = {1}, 
                        IsBUContainFB = {2}, 
                        IsHTContainFB = {3}, 
                        IsSTContainFB = {4}
                where FactorySeriesID ={0}
                ", _iFYID,cbLRContainFB.Checked?1:0,cbBUContainFB.Checked?1:0,cbHTContainFB.Checked?1:0,cbSTContainFB.Checked?1:0);

                ZalveZa.Data.WSSynCaller.DirectCall(strSql, null, ref resultCode, ref errorLevel, ref resultMessage, ref resultInfo);
                // If parsing the result throws, Close is skipped, the catch reports the error and
                // the page stays open.
                WinFunction.ParseDBReturn(resultCode, errorLevel, resultMessage, resultInfo);
                this.Close();

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
      
        
    }
}

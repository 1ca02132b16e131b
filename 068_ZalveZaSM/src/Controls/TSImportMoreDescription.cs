/*
 * Shows a read-only grid of descriptions loaded by a configured query, lets the user tick rows,
 * and on confirm joins the ticked rows' NCodeName values into one numbered string. Loading builds
 * the query from the page's controls; when the query opens its result, ucOpenResult wraps the grid
 * in an adapter that the OK handler later reads for the ticked rows. The combined text goes out
 * through OnGetMoreDescription before the page closes, and handler errors go to
 * WinFunction.DealWithError.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.SM.Controls
{
    public partial class TSImportMoreDescription : UIPageBase
    {
        /// <summary>
        /// Raised once per OK click with the combined text; with no subscriber the page still
        /// closes.
        /// </summary>
        public event ZalveZa.SM.Args.TSImportMoreDescriptionEventHandle OnGetMoreDescription;

        /// <summary>
        /// Assigned only in ucOpenResult, so the OK handler needs the query to have opened its
        /// result first.
        /// </summary>
        private ZalveZa.Adapter.AdapterResultGrid adtDescriptions;

        public TSImportMoreDescription()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 在页面显示之前元素被实例化时触发
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            this.OnPageReady(args);
        }

        private void PresentationQuery_Init()
        {
            StringDict parm = new StringDict();

            parm.Add("_BizObjID", "11086");
            Query = new TSImportMoreDescription_Query(parm, this.Controls);
            // Subscribing before OpenByConfig means the adapter can be supplied when the result
            // opens.
            Query.UIOpenResult += new UIOpenResultEventHandler(ucOpenResult);
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                // The developer configuration menu is attached to the grid only when the
                // application setting allows it.
                Query.CreateDevConfigMenu(new Control[] { grdDescription });
            }
            Query.OpenByConfig();
        }

        /// <summary>
        /// 开放结果查询
        /// </summary>
        private void ucOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                adtDescriptions = new ZalveZa.Adapter.AdapterResultGrid(grdDescription);
                // Handing the adapter back through the event args binds the query result to the
                // grid.
                e.ResultAdapter = adtDescriptions;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                this.PresentationQuery_Init();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                List<DataRow> ilstDataRow = adtDescriptions.ReadSelectedCheckBox();
                string isStandDescription = "";
                int innCount = 0;

                foreach (DataRow ldrTemp in ilstDataRow)
                {
                    innCount = innCount + 1;

                    // The separator goes in only once text exists, so the first item never starts
                    // with a line break.
                    if (cbNewLine.Checked && isStandDescription != "")
                    {
                        isStandDescription = isStandDescription + "\n";
                    }

                    // Example: ticked rows "A" and "B" give "1.A\n2.B" with cbNewLine checked and
                    // "1.A2.B" without; no ticked rows give an empty string.
                    isStandDescription = isStandDescription + innCount + "." + ldrTemp["NCodeName"].ToString();
                }

                if (OnGetMoreDescription != null)
                {
                    ZalveZa.SM.Args.TSImportMoreDescriptionArgs e1 = new ZalveZa.SM.Args.TSImportMoreDescriptionArgs(isStandDescription);
                    OnGetMoreDescription(sender, e1);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
    }
}

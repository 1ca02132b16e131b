/*
 * A WinForms page that, when its parameters include BOMDoorHeaderID, fills its main panel with a
 * parameter-editing panel set as not approved and starts its editor. It also keeps any
 * FactorySeriesID from the same parameters. The button at the top uses that ID to open a dialog
 * page built from URL parameters, and it refuses if no ID was given. PreShowPage signals that the
 * page is ready right after the base call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.BaseType;
using ZalveZa.WP.MTControl;
using ZalveZa.Helper;
using ZalveZa.CM.ParmModule;

namespace ZalveZa.CM
{
    /// <summary>
    /// 参数设置
    /// 增加UseVisualStyleBackColor = true; 统一该画面背景色为系统控件颜色
    /// </summary>
    public class CMParmSetting : MTPageBase
    {        
        /// <summary>
        /// Stays 0 unless the page parameters supply it, and the button handler treats 0 as no
        /// series selected.
        /// </summary>
        private long FactorySeriesID;

        private IContainer components = null;
        private Panel pnlAll;
        private GroupBox groupBox2;
        private Button btnGlassInfo;

        public CMParmSetting(StringDict pageParms)
        {
            InitializeComponent();

            if (pageParms != null)
            {
                if (pageParms.ContainsKey("BOMDoorHeaderID"))
                {
                    parmPane = new TSBillParmPanelEx(pageParms);
                    this.pnlAll.Controls.Add(parmPane);
                    parmPane.Dock = DockStyle.Fill;
                    parmPane.IsApproved = false;
                    parmPane.BeginInitEditor();
                    // The panel now has the lowest z-order index, so it is docked last and fills
                    // what the top-docked groupBox2 leaves free.
                    parmPane.BringToFront();
                }
            }

            if (pageParms != null && pageParms.ContainsKey("FactorySeriesID"))
            {
                // Convert.ToInt64 throws on a non-numeric value, and the constructor does not
                // catch it.
                FactorySeriesID = Convert.ToInt64(pageParms["FactorySeriesID"]);
            }
        }
    

        TSBillParmPanelEx parmPane;

        /// <summary>
        /// 页面显示前
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            // The page reports ready at once, with no wait for further loading.
            this.OnPageReady(new ZalveZa.BaseType.UIReadyEventArgs());
        }

        private void btnGlassInfo_Click(object sender, EventArgs e)
        {
            try
            {
                if (FactorySeriesID == 0)
                {
                    // Thrown so that the catch below reports it through DealWithError like any
                    // other failure.
                    throw new Exception("请选中具体系列后操作。");
                }
                // The series ID follows its "FactorySeriesID" entry, and "Editable" is passed as
                // "1".
                string[] parms = new string[] { "47025", "_BizObjID", "12401", "FactorySeriesID", this.FactorySeriesID.ToString() ,"Editable","1"};
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(parms));  
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }               
        }
            
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the designer container is released here, and only on an explicit Dispose.
                if (components != null)
                {                    
                   components.Dispose();                    
                
                }
            }
            base.Dispose(disposing);
        }   

        private void InitializeComponent()
        {
            this.pnlAll = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnGlassInfo = new System.Windows.Forms.Button();
            this.pnlAll.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.groupBox2);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 0);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(581, 305);
            this.pnlAll.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnGlassInfo);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(581, 47);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // btnGlassInfo
            // 
            this.btnGlassInfo.Location = new System.Drawing.Point(11, 18);
            this.btnGlassInfo.Name = "btnGlassInfo";
            this.btnGlassInfo.Size = new System.Drawing.Size(106, 23);
            this.btnGlassInfo.TabIndex = 0;
            this.btnGlassInfo.Text = "";
            this.btnGlassInfo.UseVisualStyleBackColor = true;
            this.btnGlassInfo.Click += new System.EventHandler(this.btnGlassInfo_Click);
            // 
            // CMParmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.DialogSizeAuto = true;
            this.Name = "CMParmSetting";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(581, 305);
            this.pnlAll.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    
    }
}

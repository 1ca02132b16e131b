/*
 * A bill-editing form that lays out a fields panel, two size grids and a cutting/image tab
 * control, then binds opened child business objects to those grids. InitializeLayout creates both
 * size grids, and those grids are not assigned anywhere else in the class. The child handlers use
 * them for IDs 2473 and 2474, so InitializeLayout must run before those handlers. Any other child
 * ID gets a result built over grdChild, the tab control and the size grid.
 */
namespace ZalveZa.PT {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.AppShop;
    using ZalveZa.BaseType;
    using ZalveZa.IAdapter;
    using ZalveZa.Presentation;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
	
    public class PTPutMeterialOptimizeDetail_b : ZalveZa.UIBase_Perm.UIBillPerm {
        private void InitializeLayout()
        {
            this.ixPanel1 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tsdgvColorAndSize = new ZalveZa.Controls.TSDataGridViewExt();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tsdgvSize = new ZalveZa.Controls.TSDataGridViewExt();
            // The top strip is 130 pixels high. Inside it, panel2 takes 500 pixels on the right
            // for the color-and-size grid, and panel1 fills the rest with the field editors.
            this.ixPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ixPanel1.Height = 130;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Width = 500;
            this.panel2.Height = 50;
            this.pnlFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMiddle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdChild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsdgvSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsdgvColorAndSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPage.Controls.Add(this.ixPanel1);
            this.panel1.Controls.Add(this.pnlFields);
            this.panel2.Controls.Add(this.groupBox2);
            this.groupBox2.Controls.Add(this.tsdgvColorAndSize);
            this.ixPanel1.Controls.Add(this.panel1);
            this.ixPanel1.Controls.Add(this.panel2);
            // WinForms docks controls from the back of each parent's z-order forward, so these
            // BringToFront calls decide which docked control claims its space first.
            this.ixPanel1.BringToFront();
            this.panel2.BringToFront();
            this.panel1.BringToFront();
            this.pnlFields.BringToFront();
            this.groupBox2.BringToFront();
            this.tsdgvColorAndSize.BringToFront();
            this.grdChild.BringToFront();
            this.lblMiddle.BringToFront();
        }

        private void InitializeComponent()
        {
            this.tbControls = new System.Windows.Forms.TabControl();
            this.tpOptimize = new System.Windows.Forms.TabPage();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.gbImage = new System.Windows.Forms.GroupBox();
            this.gbCutting = new System.Windows.Forms.GroupBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlPage.SuspendLayout();
            this.tbControls.SuspendLayout();
            this.tpOptimize.SuspendLayout();
            this.SuspendLayout();
            // pnlPage
            this.pnlPage.Controls.Add(this.tbControls);
            this.pnlPage.Controls.SetChildIndex(this.pnlFields, 0);
            this.pnlPage.Controls.SetChildIndex(this.lblMiddle, 0);
            this.pnlPage.Controls.SetChildIndex(this.tbControls, 0);
            // tbControls
            this.tbControls.Controls.Add(this.tpOptimize);
            this.tbControls.Controls.Add(this.tabPage2);
            this.tbControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbControls.Location = new System.Drawing.Point(8, 30);
            this.tbControls.Name = "tbControls";
            this.tbControls.SelectedIndex = 0;
            this.tbControls.Size = new System.Drawing.Size(632, 379);
            this.tbControls.TabIndex = 11;
            // tpOptimize
            this.tpOptimize.Controls.Add(this.splitter1);
            this.tpOptimize.Controls.Add(this.gbImage);
            this.tpOptimize.Controls.Add(this.gbCutting);
            this.tpOptimize.Location = new System.Drawing.Point(4, 21);
            this.tpOptimize.Name = "tpOptimize";
            this.tpOptimize.Padding = new System.Windows.Forms.Padding(3);
            this.tpOptimize.Size = new System.Drawing.Size(624, 354);
            this.tpOptimize.TabIndex = 0;
            this.tpOptimize.Text = "";
            this.tpOptimize.UseVisualStyleBackColor = true;  
            // splitter1
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(358, 3);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 348);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // gbImage
            this.gbImage.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbImage.Location = new System.Drawing.Point(361, 3);
            this.gbImage.Name = "gbImage";
            this.gbImage.Size = new System.Drawing.Size(260, 348);
            this.gbImage.TabIndex = 1;
            this.gbImage.TabStop = false;
            this.gbImage.Text = "";
            // gbCutting
            this.gbCutting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCutting.Location = new System.Drawing.Point(3, 3);
            this.gbCutting.Name = "gbCutting";
            this.gbCutting.Size = new System.Drawing.Size(618, 348);
            this.gbCutting.TabIndex = 0;
            this.gbCutting.TabStop = false;
            this.gbCutting.Text = "";
            // tabPage2
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(624, 354);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "";
            this.tabPage2.UseVisualStyleBackColor = true; 
            // PTPutMeterialOptimizeDetail_b
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PTPutMeterialOptimizeDetail_b";
            this.pnlPage.ResumeLayout(false);
            this.tbControls.ResumeLayout(false);
            this.tpOptimize.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		
    	
		/// <summary>
		/// The framework builds the edited bill's presentation from this type.
		/// </summary>
		protected override System.Type PresentationEditType {
            get{ return typeof(ZalveZa.PT.Presentation.PTPutMeterialOptimizeDetail_Bill );}
        }
         
        protected override System.Type OnGetChildAdapterResultType(UIOpenResultEventArgs e) {
            return typeof(ZalveZa.PT.Adapter.PTPutMeterialOptimizeDetail_Result );
        }
        
        protected override PresentationQuery OnGetPresentationChild(UIOpenChildEventArgs e) {
            PresentationQuery query;
			// Both known IDs build a query from the page parameters over this form's controls.
			// They differ only in which grid gets the developer menu.
			switch (e.BizObjID)
            {
                case 2473:
                     query = new PresentationQuery(RequestPage.ConvertArrayToDict(e.PageParms) 
										, this.Controls );
				     // The developer configuration menu is attached only when the application
				     // setting allows it.
				     if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                        query.CreateDevConfigMenu(new Control[] { this.tsdgvSize });
                    return query;
				case 2474:
                     query = new PresentationQuery(RequestPage.ConvertArrayToDict(e.PageParms) 
									, this.Controls );
				     if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                        query.CreateDevConfigMenu( new Control[] { this.tsdgvColorAndSize});
			         // Row copying is turned off only for the color-and-size grid.
			         this.tsdgvColorAndSize.AllowUserToCopyRows = false;
                    return query;
                default:
                    return (PresentationQuery)base.OnGetPresentationChild(e);
            }
        }
        protected override IAdapterResult OnGetChildAdapterResult(UIOpenResultEventArgs e) {
			switch (e.BizObjID)
            {
				case 2473:
					 return new ZalveZa.Adapter.AdapterResultGrid(tsdgvSize);
				case 2474:
                     // The result is kept in a field as well as returned, and each open of 2474
                     // replaces the stored one.
                     colorAndSizeResult = new ZalveZa.PT.Adapter.PTPutMeterialOptimizeInvoice_Result( tsdgvColorAndSize );
                     return colorAndSizeResult;
                default:
          // Every other child ID gets a result that is given the child grid, the tab control, the
          // size grid and the form's controls together.
          return new ZalveZa.PT.Adapter.PTPutMeterialOptimizeDetail_Result ( grdChild  ,tbControls, tsdgvSize ,this.Controls)
          ;
            }
        }
		
		protected override void Dispose(bool disposing) {
            // The container is released only on an explicit dispose, not from a finalizer. The
            // base cleanup runs in both cases.
            if (disposing){
			if (sysDocument != null)
                    sysDocument.Dispose();
            }
		    base.Dispose(disposing);
        }
        
    
         #region  Windows Form Designer generated code

    /// <summary>
    /// This stays null unless a container is assigned, which is why Dispose checks for null before
    /// releasing it.
    /// </summary>
    private System.ComponentModel.IContainer sysDocument = null;
    private IAdapterResult colorAndSizeResult;
    //size table
    private ZalveZa.Controls.TSDataGridViewExt tsdgvSize;
    private ZalveZa.Controls.TSDataGridViewExt tsdgvColorAndSize;
    private System.Windows.Forms.Panel ixPanel1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.TabControl tbControls;
    private System.Windows.Forms.TabPage tpOptimize;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.GroupBox gbCutting;
    private System.Windows.Forms.GroupBox gbImage;
    private System.Windows.Forms.Splitter splitter1;
    #endregion
    }
}

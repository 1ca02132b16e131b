/*
 * Dialog page that reads an integer from a single editor and stores it in
 * SeriesUpdate.SeriesUpdateHelper.CustomerType. OnLoad attaches the two toolbar handlers, and
 * PreShowPage raises the page-ready notification after the base preparation. Save checks the
 * editor's Value4DB, writes the parsed value and closes. Close dismisses the page without writing
 * anything. Any exception from either handler is shown as an error message instead of propagating.
 */
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.Enums;

namespace ZalveZa.CM
{
    public class CMSetCustomType : UIPageBase
    {
        private IContainer components;
        private ToolStrip toolStrip1;
        private ERPToolButtonPerm toolButton_Close;
        private ERPToolButtonPerm toolButton_Save;
        private Panel panel1;
        private Label lblDesc;
        private ITSEditorNew txtCustomType;

        public CMSetCustomType()
        {
            InitializeComponent();

            DialogSizeAuto = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The handlers are attached here rather than in the constructor, so the buttons
            // respond only once the page has loaded.
            this.toolButton_Close.Click += new EventHandler(toolButton_Close_Click);
            this.toolButton_Save.Click += new EventHandler(toolButton_Save_Click);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();

            UIReadyEventArgs args = new UIReadyEventArgs();
            this.OnPageReady(args);
        }

        private void toolButton_Close_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.ToString());
            }
        }

        private void toolButton_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty input shows a prompt and returns, which leaves the dialog open so the user
                // can retry.
                if (this.txtCustomType.Value4DB.ToString() == "")
                {
                    WinFunction.ShowNormalMessage("请输入客户号.");
                    return;
                }
                else if (this.txtCustomType.Value4DB == DBNull.Value)
                {
                    WinFunction.ShowNormalMessage("请输入客户号.");
                    return;
                }
                else
                {
                    int value = 0;
                    // The trimmed text must parse as an Int32. For example, " 12 " yields 12 and
                    // closes the page, while "12a" or "9999999999" fails the parse and keeps it
                    // open.
                    if (int.TryParse(this.txtCustomType.Value4DB.ToString().Trim(), out value))
                    {
                        // The static setting is written only after a successful parse, and the
                        // page closes only on that path.
                        SeriesUpdate.SeriesUpdateHelper.CustomerType = value;
                        this.Close();
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("请输入有效客户号.");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a toolbar holding the Close and Save buttons above a fill-docked panel. The panel
        /// holds an editor typed as Int and a red label that starts empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.toolButton_Close = new ERPToolButtonPerm();
            this.toolButton_Save = new ERPToolButtonPerm();
            this.panel1 = new Panel();
            this.txtCustomType = new ITSEditorNew();
            this.lblDesc = new Label();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolButton_Close,
            this.toolButton_Save});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(321, 35);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "";
            // 
            // toolButton_Close
            // 
            this.toolButton_Close.ButtonOperationCode = null;
            this.toolButton_Close.Image = global::ZalveZa.Properties.Resources.btnClose;
            this.toolButton_Close.ImageTransparentColor = Color.Magenta;
            this.toolButton_Close.Name = "btnClose";
            this.toolButton_Close.Size = new Size(33, 32);
            this.toolButton_Close.Text = "";
            this.toolButton_Close.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // toolButton_Save
            // 
            this.toolButton_Save.ButtonOperationCode = null;
            this.toolButton_Save.Image = global::ZalveZa.Properties.Resources.btnSave;
            this.toolButton_Save.ImageTransparentColor = Color.Magenta;
            this.toolButton_Save.Name = "btnSave";
            this.toolButton_Save.Size = new Size(33, 32);
            this.toolButton_Save.Text = "";
            this.toolButton_Save.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDesc);
            this.panel1.Controls.Add(this.txtCustomType);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(321, 50);
            this.panel1.TabIndex = 7;
            // 
            // txtCustomType
            // 
            this.txtCustomType.AlwaysPromptItemModel = false;
            this.txtCustomType.CaculateCanEdit = false;
            this.txtCustomType.CanBeEmpty = true;
            this.txtCustomType.Caption = "";
            this.txtCustomType.CaptionForeColor = Color.Black;
            this.txtCustomType.fTVNCodeClassID = 0;
            this.txtCustomType.IncludeNCodeForbidden = false;
            this.txtCustomType.Location = new Point(3, 15);
            this.txtCustomType.Name = "txtCustomType";
            this.txtCustomType.NCodeClassID = 0;
            this.txtCustomType.PromptBizObjID = 0;
            this.txtCustomType.ResetInputPromptDataNextTime = false;
            this.txtCustomType.SelectionStart = 0;
            this.txtCustomType.ShowImageBox = false;
            this.txtCustomType.Size = new Size(174, 18);
            this.txtCustomType.TabIndex = 15;
            this.txtCustomType.Text = "";
            this.txtCustomType.TSEditorStyle = EditorStyle.Normal;
            this.txtCustomType.TSValueType = enTSTextBoxValueType.Int;
            this.txtCustomType.WordWrap = true;
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.ForeColor = Color.Red;
            this.lblDesc.Location = new Point(181, 18);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new Size(137, 12);
            this.lblDesc.TabIndex = 16;
            this.lblDesc.Text = "";
            // 
            // CMSetCustomType
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CMSetCustomType";
            this.Size = new Size(321, 85);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

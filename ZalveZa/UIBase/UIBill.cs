// The constructor of UIBill that its parameterless constructor and the page factory call and no piece declares:
// it builds the designer controls, creates the edit presentation and hands its events to the editPresentation_*
// and UIBill_* handlers of UIBill.cs, and the progress events to the handlers its Dispose unhooks.
using System;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.UIBase
{
    public partial class UIBill
    {
        public UIBill(StringDict pageParms)
        {
            InitializeComponent();
            this.pageDict = pageParms;
            this.editPresentation = this.OnGetPresentationEdit();
            this.editPresentation.UIOpenField += editPresentation_UIOpenField;
            this.editPresentation.UIOpenButton += editPresentation_UIOpenButton;
            this.editPresentation.UIOpenChild += editPresentation_UIOpenChild;
            this.editPresentation.UIClose += editPresentation_UIClose;
            this.editPresentation.UISetPageTitle += editPresentation_UISetPageTitle;
            this.editPresentation.UIReady += UIBill_PageReady;
            this.editPresentation.DataDirty += UIBill_DataDirty;
            this.editPresentation.UIPromptReturn += editPresentation_UIPromptReturn;
            this.editPresentation.BillStatus4DisplayChanged += editPresentation_BillStatus4DisplayChanged;
            this.editPresentation.PrintTimes4DisplayChanged += picPrintTimes_PrintTimes4DisplayChanged;
            this.editPresentation.UIPerformActionShowMsg += editPresentation_UIPerformActionShowMsg;
            this.Load += UIBill_load;
            WSObject.WSProcess += new EventHandler(this.PageProcessDialog_WSProcess);
            CommonFuntion.FormShowDialogEvent += new EventHandler(this.PageProcessDialog_FormShowDialogEvent);
        }

        /// <summary>EditPresentation, under the name the query presentation reads it by.</summary>
        public PresentationEdit Presentation
        {
            get { return this.editPresentation; }
        }
    }
}

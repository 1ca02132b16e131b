// The constructor of UIQuery that its parameterless constructor and the page factory call and no piece declares:
// it builds the designer controls, creates the query presentation and hands its events to the presenter_*
// handlers of UIQuery.cs, and the progress events to the progress-window handlers its Dispose unhooks.
using System;
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.UIBase
{
    public partial class UIQuery
    {
        public UIQuery(StringDict pageParms)
        {
            InitializeComponent();
            this._PageParms = pageParms;
            this._QueryPresentation = this.OnGetPresentationQuery();
            this._QueryPresentation.UISetPageCount += presenter_UISetPageCount;
            this._QueryPresentation.UIOpenButton += presenter_UIOpenButton;
            this._QueryPresentation.UIOpenResult += presenter_UIOpenResult;
            this._QueryPresentation.UIReady += _QueryPresentation_UIReady;
            this._QueryPresentation.UISetPageTitle += presenter_UISetPageTitle;
            this._QueryPresentation.UIOpenFilter += presenter_UIOpenFilter;
            this._QueryPresentation.UIShowEdit += presenter_UIShowEdit;
            this._QueryPresentation.UIClose += presenter_UIClose;
            this._QueryPresentation.UIResultBinded += presenter_UIResultBinded;
            this._QueryPresentation.UIPromptReturn += presenter_UIPromptReturn;
            this._QueryPresentation.UIPrintContinuouslyMsg += presenter_UIPrintContinuouslyMsg;
            this._QueryPresentation.QueryInThreadEvent += presenter_QueryInThreadEvent;
            this._QueryPresentation.UIQueryPartlyShowMsg += presenter_UIQueryPartlyShowMsg;
            this._QueryPresentation.UIPerformActionShowMsg += presenter_UIPerformActionShowMsg;
            this.lblPageCount.TextChanged += lblPageCount_TextChanged;
            ZalveZa.Data.WSObject.WSProcess += WSObject_WSProcess;
            ZalveZa.UIControl.CommonFuntion.FormShowDialogEvent += CommonFuntion_FormShowDialogEvent;
        }
    }
}

// The constructor of UIDefine that its parameterless constructor and the page factory call and no piece declares:
// it builds the designer controls, creates the edit presentation and hands its events to the OnPresentation*
// and Common_* handlers of UIDefine.cs, and the progress events to the handlers its Dispose unhooks.
using System;
using ZalveZa.BaseType;

namespace ZalveZa.UIBase
{
    public partial class UIDefine
    {
        public UIDefine(StringDict pageParms)
        {
            InitializeComponent();
            this.dtPageInfo = pageParms;
            this.peOperate = this.OnGetPresentationEdit();
            this.peOperate.UIOpenField += OnPresentationOpenField;
            this.peOperate.UIOpenButton += OnPresentationOpenButton;
            this.peOperate.UIClose += OnPresentationClose;
            this.peOperate.DataDirty += OnPresentationDataDirty;
            this.peOperate.UISetPageTitle += OnPresentationSetPageTitle;
            this.peOperate.UIReady += OnPresentationReady;
            this.peOperate.UIPromptReturn += Common_PromptReturn;
            this.peOperate.UIPerformActionShowMsg += OnPerformActionShowMsgHeavy;
            this.Resize += UIDefine_Resize;
            ZalveZa.Data.WSObject.WSProcess += new EventHandler(WSObject_WSProcess);
            ZalveZa.UIControl.CommonFuntion.FormShowDialogEvent += new EventHandler(Common_FormShowDialogEvent);
        }
    }
}

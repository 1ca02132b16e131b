using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Module;
using ZalveZa.PE;
using ZalveZa.PE.PECode;
using ZalveZa.PERef;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.WP.Controls.WPFitting
{
    /// <summary>
    /// 미리보기 팝업
    /// </summary>
    public partial class frmFittingPutModeImg : UIPageBase
    {
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="img"></param>
        public frmFittingPutModeImg(Image img)
        {
            InitializeComponent();

            // PC버전 Title 설정
            radCaption.Text = "Fitting 파간 종류 선택 : 파간 삼각형이 모서리에 위치할 수 있는 문짝 검사섹션 종류";
            // 폼 타입 설정
            this.FormType = TSPageFormType.PopupFormAppearClosedBtn_X;
            // ESC 키 누를 시 어떤 PromptClick 발생시킬지 정의
            this.FunctionKeyCloseButton = enumTSMessageBoxResult.OK;

            // The form takes over the image, and Dispose releases it. Callers must not dispose or
            // reuse it afterwards.
            pbMainPicture.Image = img;
        }

        /// <summary>
        /// PreShowPage
        /// </summary>
        public override void PreShowPage()
        {
            try
            {
                // The caption format gets the client serial number and the client page ID as its
                // arguments.
                this.Text = string.Format(this._environVariables.GetWindowCaption("형상경계치선택"), this._environVariables.ClientSerialNumber, this.m_cPageInfo.ClientPageID);
                m_PageBusy.BackgroundImage = null;
                this.BackgroundImage = MainDoorPE.Frame.FrameLargeBackgroundImg;
            }
            catch (Exception ex)
            {
                // Errors while setting up the caption or backgrounds are shown to the user rather
                // than thrown, and the page still opens.
                ShowMessage(this.FormID, this, "UI 생성 오류", "click", ex);
            }
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // Design 환경이 아닐때만 Dispose
            if (disposing && (components != null) && !this.DesignMode)
            {
                // The image is detached from the picture box before it is disposed, so the control
                // never paints a disposed image.
                if (this.pbMainPicture.Image != null)
                {
                    Image editorImage = this.pbMainPicture.Image;
                    this.pbMainPicture.Image = null;
                    editorImage.Dispose();
                }

                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}

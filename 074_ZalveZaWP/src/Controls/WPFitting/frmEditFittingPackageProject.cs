using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.PE;
using ZalveZa.PE.PECode;
using ZalveZa.UIControl;

namespace ZalveZa.WP.Controls.WPFitting
{
    public partial class frmEditFittingPackageProject : UIPageBase
    {
        /// <summary>
        /// 현재 작업 중인 Fitting분포 프로젝트 ID
        /// </summary>
        public Int64 FittingPackageProjectID
        {
            // Holds the ID of the fitting package project being edited; callers read it after the
            // page closes.
            get { return _CurrentFittingPackageProjectID; }
        }

        /// <summary>
        /// 저장 여부
        /// </summary>
        public bool IsSaved
        {
            // True after a save passes its checks or the complete request succeeds, and false
            // again if completion fails. Callers use it to decide whether work was kept.
            get { return _IsSaved; }
        }


        #region Constructor & Initialized

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="pageParms">Key:요청항목(DoorID, SecondDivision..), Value(StringDict)</param>
        public frmEditFittingPackageProject(StringDict pageParms)
        {
            InitializeComponent();


            // ESC키 및 종료버튼 Fucntion Key 설정
            this.FunctionKeyCloseButton = enumTSMessageBoxResult.Cancel;

            // PageID는 Loading 시 바로 설정하여 반환
            this.TSPageID = MainDoorPE.FittingPackage.SaveFittingPackageProjectPageID;

            // PromptButtonClick이벤트는 manbtn이 클릭 되었을 때 MsgMessage를 띄우는 역할을 하고 Parent에 완료버튼에 대한 처리 Event를 요청합니다.
            if (_environVariables.DeviceType == enDeviceType.PC)
            {
                // PC 버전일 때만 동작 시킴
                this.UIPageBase_PromptButtonClick += OnPromptButtonClick;
                // The preview area is sized from the message box limits: 1.5 times the maximum
                // width and 1.4 times the maximum height. For example, 600 x 400 becomes 900 x
                // 560.
                this.pbEditPackageProject.Size = new System.Drawing.Size(
                    Convert.ToInt32(RealiZeDefine.riMESSAGE_MAX_WIDTH * 1.5),
                    Convert.ToInt32(RealiZeDefine.riMESSAGE_MAX_HEIGHT * 1.4));

            }
            // 최종 완료버튼 눌렀을 때의 동작을 정의 합니다. 저장 한 뒤 완료, 저장 하지 않고 완료 A or B 하나로 클릭이 될 것임.
        }


        /// <summary>
        /// 화면이 Loading되었을 때 발생
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #endregion

        #region Action Events

        /// <summary>
        /// 버튼 클릭에 대한 처리
        /// </summary>
        /// <param name="sender">미사용</param>
        /// <param name="e">발생 정보</param>
        private void OnPromptButtonClick(object sender, PromptClickEventArgs e)
        {
            // Only the two fitting buttons are handled here; any other exit button falls through
            // with no action.
            switch (e.ExitButton)
            {
                // Fitting저장 (꼭 저장여부 체크해야함.)
                case enPromptButtonType.FittingSave:
                    #region 
                    {
                        // The busy panel must be cleared on every path below, whether success,
                        // empty list or error, or it stays on screen.
                        m_SavePnlBusy.ShowBusy(true, "Fitting 데이터 저장 중....", "PBWPFittSave");

                        new TSPcGateway().ExecDoorStatusProc(
                            Should.DoorStatusCheck("부재 저장", e.cmdPageExitButtons.DoorID)
                            , this.TSPageID
                            , this.ChainParms
                            , () =>
                            {
                                // An empty or missing item list stops the save before it is marked
                                // as saved, so IsSaved stays as it was.
                                if (this.ManClassManager1.GetItemList() == null
                                    || this.ManClassManager1.GetItemList().Count == 0)
                                {
                                    m_SavePnlBusy.ShowBusy(false);
                                    ShowMessage(this.FormID, e.Sender, "등록할 항목이 없습니다.", "click", null);
                                    return;
                                }

                                m_SavePnlBusy.ShowBusy(false);
                                // Shows an auto-closing success message that lasts one timer
                                // interval.
                                e.ChangePromptMessage(RealiZeDefine.riMESSAGEBOX_AUTOCOMPLETE_TIMER_INTERVAL, "Fitting 데이터 저장 완료");
                                this._IsSaved = true;       //저장버튼을 누르더라도 저장이 안되어질 여지가 있으니 Complete버튼을 누를 때 저장해주도록 합니다.
                                // This records that the save button was pressed. Marking IsSaved
                                // here does not prove the data was stored, so completion sets it
                                // again.
                                this._whenClickSave = true;
                            }
                            , (enumTSErrorCode eTSErrorCode, string strMessage, string strDeveloperMessage) =>
                            {
                                m_SavePnlBusy.ShowBusy(false);
                                ShowMessage(this.FormID, e.Sender, "입력 데이터 오류", "click", null);
                                return;
                            }
                            );
                    }
                    #endregion
                    break;

                // Fitting완료 (꼭 저장여부 체크해야함.)
                case enPromptButtonType.FittingComplete:
                    #region 
                    {
                        m_CompletePnlBusy.ShowBusy(true, "Fitting 데이터 완료 중....", "PBWPFittSave");

                        // Completion needs the door to be in the OPENED state, which is stricter
                        // than the status check used for saving.
                        new TSPcGateway().ExecDoorStatusProc(
                            // DoorState OK후 한항목이라도 받지 않으면 저장 완료하지 못함
                            Should.DoorStatus("부재 저장", e.cmdPageExitButtons.DoorID, ClientDoorStatus.OPENED)
                            , this.TSPageID
                            , null
                            , () =>
                            {
                                // The door status change runs only after the state check passes.
                                // Its own callbacks decide IsSaved and clear the busy panel.
                                EditDoorStatusED pOEditDiag = new EditDoorStatusED();
                                pOEditDiag.delDoorStatus(
                                    delegate(object Requester, StringDict outPram)
                                    {
                                        //저장이 정상적으로 되었는지를 확인한다.
                                        this._IsSaved = true;
                                        m_CompletePnlBusy.ShowBusy(false);

                                        ShowMessage(this.FormID, e.Sender, "Fitting 완료되었습니다.", "click", null);
                                    }
                                    , delegate(enumTSErrorCode eTSErrorCode, string strMessage, string strDeveloperMessage)
                                    {
                                        // A failed completion resets IsSaved so other parts do not
                                        // treat this work as saved.
                                        this._IsSaved = false;      //저장 완료가 되지 않았을 경우 타부재 작업에 영향을 주지 않도록 IsSaved를 false시켜준다.

                                        m_CompletePnlBusy.ShowBusy(false);
                                        ShowMessage(this.FormID, e.Sender, "저장 중 오류 발생", "click", null);
                                    }
                                    , e.cmdPageExitButtons.DoorID
                                    , MainDoorPE.FittingPackage.FittingPageID
                                    );
                            }
                            , (enumTSErrorCode eTSErrorCode, string strMessage, string strDeveloperMessage) =>
                            {
                                m_CompletePnlBusy.ShowBusy(false);
                                ShowMessage(this.FormID, e.Sender, "입력 데이터 오류", "click", null);
                                return;
                            }
                            );
                    }
                    #endregion
                    break;
            }
        }


        /// <summary>
        /// 화면 표시 전 처리
        /// </summary>
        public override void PreShowPage()
        {
        }
        #endregion


        #region Process Method

        private void HideCover(object sender, EventArgs e)
        {
            if (this.pnlCover != null)
            {
                // The cover is resized to the picture's preferred size before hiding, so a later
                // ShowCover covers that area.
                this.pnlCover.Size = new System.Drawing.Size(pbEditPackageProject.PreferredSize.Width, pbEditPackageProject.PreferredSize.Height);
                this.pnlCover.Visible = false;
            }
        }

        private void ShowCover()
        {
            // Refresh paints the cover at once instead of waiting for the next message loop pass.
            this.pnlCover.Visible = true;
            this.pnlCover.Refresh();
        }

        #endregion




    }
}

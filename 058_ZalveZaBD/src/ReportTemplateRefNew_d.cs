/*
 * Hosts a registration page on the settings screen whose behavior is driven by a presentation
 * object built from the page parameters. The constructor lays out the controls first, then creates
 * that presentation and subscribes to its events. Through those events the presentation asks the
 * page for a field adapter over the panel and group box, a button adapter over the five buttons, a
 * page title, a ready signal and a close. PreShowPage then has the presentation fill the page from
 * the parameters, and Close hands closing over to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;

namespace ZalveZa.BD
{
    /// <summary>
    /// 設定画面の登録フォームコントロールです。
    /// </summary>
    public class ReportTemplateRefNew_d : UIPageBase
    {
        private PresentationEdit presentationEdit;
        /// <summary>
        /// Parameters handed to the presentation; when they are null, no presentation is created.
        /// </summary>
        private StringDict pageParms;
        private IContainer components;
        private Panel pnlRef;
        private GroupBox gbPrinter;
        private ERPButton btnSave;
        private ERPButton btnReset;
        private ERPButton btnClose;
        private ERPButton btnSaveEdit;
        private ERPButton btnEditReportFactory;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportTemplateRefNew_d()
            : this( null )
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportTemplateRefNew_d( StringDict pageParms )
        {
            // The controls must exist before the presentation and adapters are built, because
            // those receive the Controls collection and the individual controls.
            InitializeComponent();

            // 画面サイズ自動調節を開始する
            DialogSizeAuto = true;

            // パラメータを保持する
            this.pageParms = pageParms;

            //
            // プレゼンテーション画面を生成する
            //
            if (this.pageParms != null)
            {
                // The presentation gets the parameters and this page's control collection, and
                // reports back only through the events wired below.
                presentationEdit =
                    new ReportTemplateRefNew_Edit( pageParms, this.Controls );
                presentationEdit.UIClose += new EventHandler( presentationEdit_UIClose );

                presentationEdit.UIOpenButton +=
                    new UIOpenButtonEventHandler( presentationEdit_UIOpenButton );
                presentationEdit.UIOpenField +=
                    new UIOpenFieldEventHandler( presentationEdit_UIOpenField );
                presentationEdit.UIReady +=
                    new ZalveZa.BaseType.UIReadyEventHandler( presentationEdit_UIReady );

                presentationEdit.UISetPageTitle += new UISetPageTitleEventHandler(presentationEdit_UISetPageTitle);
            }

            #region 設定メニューの作成

            // The developer configuration menu is attached to the page itself, the panel and the
            // group box.
            if (AppConfig.Settings.AllowDevConfig)
                presentationEdit.CreateDevConfigMenu(new Control[] { this, this.pnlRef, this.gbPrinter });
            #endregion
        }

        #endregion

        #region UIイベント処理

        /// <summary>
        /// 画面の準備完了時の処理
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void presentationEdit_UIReady(object e, ZalveZa.BaseType.UIReadyEventArgs o)
        {
            // Readiness is signalled by the presentation rather than by control loading, so the
            // base page learns of it here.
            OnPageReady(o);
        }

        /// <summary>
        /// フィールドアダプタ生成時の処理
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void presentationEdit_UIOpenField(object e, UIOpenFieldEventArgs o)
        {
            // The field adapter works over pnlRef at the top (500 by 148) and gbPrinter below it,
            // starting at y 154 and 130 high.
            o.FieldAdapter = new ReportTemplateRefNew_Field( this.pnlRef, this.gbPrinter );
        }

        /// <summary>
        /// ボタンアダプタ生成時の処理
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void presentationEdit_UIOpenButton( object e, UIOpenButtonEventArgs o )
        {
            // btnSave, btnSaveEdit and btnEditReportFactory all sit at the same point (76, 290),
            // and btnEditReportFactory starts hidden, so the layout alone does not separate them.
            o.ButtonAdapter = new ReportTemplateRefNew_Button(
                this.btnSave, this.btnSaveEdit,
                this.btnClose, this.btnReset, this.btnEditReportFactory );
            o.ShowCloseButton = true;     // クローズボタンを表示する場合Trueにセットする
        }

        /// <summary>
        /// ページタイトル設定時の処理
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void presentationEdit_UISetPageTitle( object e, string o )
        {
            // The title text comes from the presentation rather than from the layout.
            this.PageTitle = o;
        }

        #endregion

        /// <summary>
        /// フォーム終了時の処理
        /// </summary>
        public override void Close()
        {
            // プレゼンテーションに閉じる処理を依頼する
            presentationEdit.CloseUIPage();
        }

        /// <summary>
        /// プレゼンテーションからのクローズ要求の処理
        /// </summary>
        private void presentationEdit_UIClose( object sender, EventArgs e )
        {
            // A close request from the presentation follows the same path as the host closing the
            // page.
            Close();
        }

        /// <summary>
        /// 表示イベント直前の処理
        /// </summary>
        public override void PreShowPage()
        {
            // Base preparation runs first; only then does the presentation fill the page from
            // pageParms.
            base.PreShowPage();
            // パラメータによる画面の初期表示
            presentationEdit.OpenByParms();
        }

        #region Dispose
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, while base.Dispose runs in both
            // cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// 画面部品の初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.gbPrinter = new GroupBox();
            this.pnlRef = new Panel();
            this.btnSave = new ERPButton();
            this.btnReset = new ERPButton();
            this.btnClose = new ERPButton();
            this.btnSaveEdit = new ERPButton();
            this.btnEditReportFactory = new ERPButton();
            this.SuspendLayout();
            //
            // gbPrinter
            //
            this.gbPrinter.Location = new Point(0, 154);
            this.gbPrinter.Name = "gbPrinter";
            this.gbPrinter.Size = new Size(500, 130);
            this.gbPrinter.TabIndex = 1;
            this.gbPrinter.TabStop = false;
            this.gbPrinter.Text = "";
            //
            // pnlRef
            //
            this.pnlRef.Location = new Point(0, 0);
            this.pnlRef.Name = "pnlRef";
            this.pnlRef.Size = new Size(500, 148);
            this.pnlRef.TabIndex = 0;
            //
            // btnSave
            //
            this.btnSave.Checked = true;
            this.btnSave.Location = new Point(76, 290);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            //
            // btnReset
            //
            this.btnReset.Checked = true;
            this.btnReset.Location = new Point(350, 290);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(75, 23);
            this.btnReset.TabIndex = 4;
            this.btnReset.Text = "";
            this.btnReset.UseVisualStyleBackColor = true;
            //
            // btnClose
            //
            this.btnClose.Checked = true;
            this.btnClose.Location = new Point(213, 290);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "";
            this.btnClose.UseVisualStyleBackColor = true;
            //
            // btnSaveEdit
            //
            this.btnSaveEdit.Checked = true;
            this.btnSaveEdit.Location = new Point(76, 290);
            this.btnSaveEdit.Name = "btnSaveEdit";
            this.btnSaveEdit.Size = new Size(75, 23);
            this.btnSaveEdit.TabIndex = 6;
            this.btnSaveEdit.Text = "";
            this.btnSaveEdit.UseVisualStyleBackColor = true;
            //
            // btnEditReportFactory
            //
            this.btnEditReportFactory.Checked = true;
            this.btnEditReportFactory.Location = new Point(76, 290);
            this.btnEditReportFactory.Name = "btnEditReportFactory";
            this.btnEditReportFactory.Size = new Size(75, 23);
            this.btnEditReportFactory.TabIndex = 7;
            this.btnEditReportFactory.Text = "";
            this.btnEditReportFactory.UseVisualStyleBackColor = true;
            this.btnEditReportFactory.Visible = false;
            //
            // ReportTemplateRefNew_d
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnEditReportFactory);
            this.Controls.Add(this.btnSaveEdit);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.gbPrinter);
            this.Controls.Add(this.pnlRef);
            this.Name = "ReportTemplateRefNew_d";
            this.Size = new Size(500, 320);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

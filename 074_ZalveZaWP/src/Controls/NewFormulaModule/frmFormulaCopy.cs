/*
 * Copies the settings of one source formula onto formulas the user ticks in the grid. The
 * constructor stores the caller's context. A save click gathers the ticked rows, drops repeated
 * FormIDs, and passes the targets to one FormulaCopyBLL routine picked by iFormulaParmType. The
 * query button only clears the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENROVIO.Base;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.WP.Controls.NewFormulaModule.BLL;
using ZalveZa.WP.Controls.NewFormulaModule.Model;

namespace ZalveZa.WP.Controls.NewFormulaModule
{
    // 模块说明:可见参数复制界面
    public partial class frmFormulaCopy : UIPageBase
    {
        #region 成员变量及构造方法

        /// <summary>
        /// Returns true in every case; it reads no state set by the copy.
        /// </summary>
        public bool Sucess
        {
            get { return true; }
        }

        private FormulaModel formulaObj;  //复制公式的来源信息
        /// <summary>
        /// Targets are rebuilt from the ticked rows on every copy click.
        /// </summary>
        private List<FormulaModel> destFormula = new List<FormulaModel>();  //复制公式的目标信息

        private long iFormulaType;  //复制类型
        private long formulaID;  //，复制来源公式ID
        private string formulaIDs;  //复制目标公式ID
        private long bomDoorHeaderID;  //门基本信息ID
        private long programID;  //项目配置ID
        private long formulaParmTypeRefID;  //公式参数分类ID
        /// <summary>
        /// Selects which FormulaCopyBLL routine CopyFormula calls; the constructor's int argument
        /// widens into this long field.
        /// </summary>
        private long iFormulaParmType;  //参数类型
        private long iFormulaParmInitType;  //初始化标志
        #endregion

        #region 内建函数
        public frmFormulaCopy()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only stores its arguments; iFormulaOperateType lands in iFormulaType, and formulaIDs is
        /// later parsed as a single Int64 target ID for every copy routine.
        /// </summary>
        public frmFormulaCopy(long lFormulaID, string strFormulaIDs, long lBOMDoorHeaderID, long lProgramID,
            long lFormulaParmTypeRefID, int iFormulaOperateType, int iFormulaParmType, int iFormulaParmInitType)
        {
            InitializeComponent();

            formulaID = lFormulaID;
            formulaIDs = strFormulaIDs;
            bomDoorHeaderID = lBOMDoorHeaderID;
            programID = lProgramID;
            formulaParmTypeRefID = lFormulaParmTypeRefID;
            iFormulaType = iFormulaOperateType;
            this.iFormulaParmType = iFormulaParmType;
            this.iFormulaParmInitType = iFormulaParmInitType;
        }

        //页面初始化
        public override void PreShowPage()
        {
        }

        private void CopyClick(object sender, EventArgs e)
        {
            CopyFormula();
        }
        #endregion

        #region 执行复制

        /// <summary>
        /// Column 1 of each row is read as a checkbox and column 0 as the row's FormulaModel, so
        /// both casts need the grid built with that layout.
        /// </summary>
        private void CopyFormula()
        {
            int rowCount = gvwFormula.RowCount;
            // An empty grid returns before destFormula is cleared, so nothing is copied and no
            // message is shown.
            if (rowCount < 1)
            {
                return;
            }
            destFormula.Clear();
            for (int i = 0; i < rowCount; i++)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)gvwFormula.Rows[i].Cells[1];
                // A checkbox never touched has a null value and counts as unticked.
                if (cell.Value != null && (bool)cell.Value)
                {
                    FormulaModel toFormulaModel = (FormulaModel)gvwFormula.Rows[i].Cells[0].Value;

                    // Rows ticked more than once are skipped by FormID so each target formula is
                    // copied to once.
                    if (destFormula.Exists(o => o.FormID == toFormulaModel.FormID))
                    {
                        continue;
                    }
                    destFormula.Add(toFormulaModel);
                }
            }

            tBtnCopy.Enabled = false;
            List<string> formulaList = new List<string>();
            // The source list always holds a single entry, the source formula's header ID as text.
            formulaList.Add(formulaObj.FormulaHeaderID.ToString());

            // Example: type 3 calls CopyFramePaintFormula with mode 1 and type 5 with mode 2,
            // while types 8 through 31 pass the type number itself to CopyThermalBreakFormula.
            switch (iFormulaParmType)
            {
                // Only these three types pass the stored initialization flag on to the routine.
                case 1:
                case 2:
                case 4:
                    FormulaCopyBLL.CopyPublicDoorFormula(Utils.ParseToInt64(formulaIDs),
                        formulaList, destFormula, iFormulaParmInitType);
                    break;
                case 3:
                    FormulaCopyBLL.CopyFramePaintFormula(Utils.ParseToInt64(formulaIDs),
                        formulaList, destFormula, 1);
                    break;
                case 5:
                    FormulaCopyBLL.CopyFramePaintFormula(Utils.ParseToInt64(formulaIDs),
                        formulaList, destFormula, 2);
                    break;
                case 6:
                    FormulaCopyBLL.CopyFramePartFormula(Utils.ParseToInt64(formulaIDs),
                        formulaList, destFormula);
                    break;
                // Types 7, 51 and 52 all use the slat routine with no extra argument.
                case 7:
                case 51:
                case 52:
                    FormulaCopyBLL.CopySlatFormula(Utils.ParseToInt64(formulaIDs),
                       formulaList, destFormula);
                    break;
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                    FormulaCopyBLL.CopyThermalBreakFormula(Utils.ParseToInt64(formulaIDs),
                        formulaList, destFormula, iFormulaParmType);
                    break;
                // A type not listed copies nothing, yet the button is re-enabled and the success
                // message still follows.
                default:
                    break;
            }
            tBtnCopy.Enabled = true;
            ShowInfo("复制成功");
        }

        #endregion

        private void QueryClick(object sender, EventArgs e)
        {
            // Only clears the current rows; no new rows are loaded here.
            gvwFormula.DataSource = null;
        }
    }
}

// The layout of the price-adjust project manager for the controls its AdjustPriceProjectManager.cs declares (its own
// designer is in no file). Arranged, captioned and named as AdjustPriceProjectManager.2.Designer.cs lays out the same
// page under other names; that designer stays pending (it sets TSEditor / TSDataGridViewExt / ERPToolButtonPerm
// properties no file declares).
using System.Windows.Forms;
using ZalveZa.Controls;

namespace ZalveZa.SM.AdjustPriceProject
{
    public partial class AdjustPriceProjectManager
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new Panel { Name = "pnlMain", Dock = DockStyle.Fill };
            this.splitContainerMain = new SplitContainer { Name = "splitContainerMain", Dock = DockStyle.Fill };
            this.splitContainerLeft = new SplitContainer { Name = "splitContainerLeft", Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            this.splitContainerRight = new SplitContainer { Name = "splitContainerRight", Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            this.splitContainerResult = new SplitContainer { Name = "splitContainerResult", Dock = DockStyle.Fill };
            this.pnlParm = new Panel { Name = "pnlParm", Dock = DockStyle.Fill };
            this.pnlResult = new Panel { Name = "pnlResult", Dock = DockStyle.Fill };
            this.pnlToolBar = new Panel { Name = "pnlToolBar", Dock = DockStyle.Top, AutoSize = true };
            this.gbProject = new GroupBox { Name = "gbProject", Dock = DockStyle.Fill, Text = "计价方案" };
            this.tvProject = new TreeView { Name = "tvProject", Dock = DockStyle.Fill, HideSelection = false };
            this.gbBOMDoorHeaderNCode = new GroupBox { Name = "gbBOMDoorHeaderNCode", Dock = DockStyle.Fill, Text = "产品" };
            this.tvBOMDoorHeaderNCode = new TreeView { Name = "tvBOMDoorHeaderNCode", Dock = DockStyle.Fill, CheckBoxes = true };
            this.gbParmValue = new GroupBox { Name = "gbParmValue", Dock = DockStyle.Fill, Text = "下单参数模拟值" };
            this.dgvParmValue = Grid("dgvParmValue");
            this.lnkBatchAddParm = new LinkLabel { Name = "lnkBatchAddParm", Dock = DockStyle.Top, Text = "批量添加参数" };
            this.gbBOMDoorFormula = new GroupBox { Name = "gbBOMDoorFormula", Dock = DockStyle.Fill, Text = "公式块" };
            this.dgvBOMDoorFormula = Grid("dgvBOMDoorFormula");
            this.lnkAddFormulaBlock = new LinkLabel { Name = "lnkAddFormulaBlock", Dock = DockStyle.Top, Text = "添加公式块" };
            this.gbMaterialPrice = new GroupBox { Name = "gbMaterialPrice", Dock = DockStyle.Fill, Text = "计价项目" };
            this.dgvMaterialPrice = Grid("dgvMaterialPrice");
            this.chkIsShowZeroItem = new CheckBox { Name = "chkIsShowZeroItem", Dock = DockStyle.Top, Text = "是否显示计价结果为0项目" };
            this.gbSimulate = new GroupBox { Name = "gbSimulate", Dock = DockStyle.Right, Width = 260, Text = "下单参数模拟值" };
            this.chkIsForbidEditPrice = new CheckBox { Name = "chkIsForbidEditPrice", Dock = DockStyle.Top, Text = "是否禁止修改单价" };
            this.ddlCreditLevelNCodeID = Editor("ddlCreditLevelNCodeID", "客户等级名称(KHDJ)");
            this.ddlProductClassification = Editor("ddlProductClassification", "产品类别全称(CPLB)");
            this.ddlCustomerRegionNCodeName = Editor("ddlCustomerRegionNCodeName", "客户区域全称(KHQY)");
            this.txtProductName = Editor("txtProductName", "产品名称(CPMC)");
            this.txtCustomerName = Editor("txtCustomerName", "客户名称(KHMC)");
            this.txtPriceAreaQty = Editor("txtPriceAreaQty", "计价面积(JJMJ)");
            this.txtDoorFanQty = Editor("txtDoorFanQty", "产品扇数(CPSS)");
            this.txtDiscountFormulaValue = Editor("txtDiscountFormulaValue", "整套门折扣公式模拟值");
            this.txtMeterialDiscountFormulaValue = Editor("txtMeterialDiscountFormulaValue", "材料打折公式模拟值");
            this.txtDiscountFormula = Editor("txtDiscountFormula", "整套门折扣公式(%)");
            this.txtMeterialDiscountFormula = Editor("txtMeterialDiscountFormula", "材料打折公式(%)");
            this.txtPriceFormulaValue = Editor("txtPriceFormulaValue", "材料单价公式模拟值");
            this.txtPriceFormula = Editor("txtPriceFormula", "材料单价公式");
            this.tsMain = new ToolStrip { Name = "tsMain" };
            this.erpToolButton_Save = new ERPToolButtonPerm { Name = "erpToolButton_Save", Text = "保存" };
            this.tsbtnSaveAndCalculate = new ToolStripButton { Name = "tsbtnSaveAndCalculate", Text = "保存并模拟计算" };
            this.cmsDelProject = new ContextMenuStrip(this.components) { Name = "cmsDelProject" };
            this.tsmiAddProject = new ToolStripMenuItem { Name = "tsmiAddProject", Text = "添加方案" };
            this.tsmiEditProject = new ToolStripMenuItem { Name = "tsmiEditProject", Text = "修改方案" };
            this.tsmiDelProject = new ToolStripMenuItem { Name = "tsmiDelProject", Text = "删除方案" };
            this.tsmiDelAllProject = new ToolStripMenuItem { Name = "tsmiDelAllProject", Text = "删除全部方案" };

            this.tsMain.Items.AddRange(new ToolStripItem[] { this.erpToolButton_Save, this.tsbtnSaveAndCalculate });
            this.cmsDelProject.Items.AddRange(new ToolStripItem[] { this.tsmiAddProject, this.tsmiEditProject, this.tsmiDelProject, this.tsmiDelAllProject });
            this.pnlToolBar.Controls.Add(this.tsMain);
            this.gbProject.Controls.Add(this.tvProject);
            this.gbBOMDoorHeaderNCode.Controls.Add(this.tvBOMDoorHeaderNCode);
            this.splitContainerLeft.Panel1.Controls.Add(this.gbProject);
            this.splitContainerLeft.Panel2.Controls.Add(this.gbBOMDoorHeaderNCode);
            this.gbParmValue.Controls.Add(this.dgvParmValue);
            this.gbParmValue.Controls.Add(this.lnkBatchAddParm);
            this.gbBOMDoorFormula.Controls.Add(this.dgvBOMDoorFormula);
            this.gbBOMDoorFormula.Controls.Add(this.lnkAddFormulaBlock);
            this.splitContainerResult.Panel1.Controls.Add(this.gbParmValue);
            this.splitContainerResult.Panel2.Controls.Add(this.gbBOMDoorFormula);
            foreach (Control editor in new Control[] { this.ddlCreditLevelNCodeID, this.ddlProductClassification, this.ddlCustomerRegionNCodeName,
                this.txtProductName, this.txtCustomerName, this.txtPriceAreaQty, this.txtDoorFanQty })
            {
                this.gbSimulate.Controls.Add(editor);
            }
            this.pnlParm.Controls.Add(this.splitContainerResult);
            this.pnlParm.Controls.Add(this.gbSimulate);
            foreach (Control editor in new Control[] { this.txtDiscountFormulaValue, this.txtMeterialDiscountFormulaValue, this.txtDiscountFormula,
                this.txtMeterialDiscountFormula, this.chkIsForbidEditPrice, this.txtPriceFormulaValue, this.txtPriceFormula })
            {
                this.gbMaterialPrice.Controls.Add(editor);
            }
            this.gbMaterialPrice.Controls.Add(this.dgvMaterialPrice);
            this.gbMaterialPrice.Controls.Add(this.chkIsShowZeroItem);
            this.pnlResult.Controls.Add(this.gbMaterialPrice);
            this.splitContainerRight.Panel1.Controls.Add(this.pnlParm);
            this.splitContainerRight.Panel2.Controls.Add(this.pnlResult);
            this.splitContainerMain.Panel1.Controls.Add(this.splitContainerLeft);
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerRight);
            this.pnlMain.Controls.Add(this.splitContainerMain);
            this.pnlMain.Controls.Add(this.pnlToolBar);
            this.Controls.Add(this.pnlMain);
            this.Name = "AdjustPriceProjectManager";
            this.Text = "订单计价项目管理";
        }

        private static TSDataGridViewExt Grid(string name)
        {
            return new TSDataGridViewExt { Name = name, Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false };
        }

        private static TSEditor Editor(string name, string caption)
        {
            return new TSEditor { Name = name, Caption = caption, Dock = DockStyle.Top };
        }
    }
}

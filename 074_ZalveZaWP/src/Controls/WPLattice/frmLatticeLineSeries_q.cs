/*
 * Query page for lattice line series records. On load it adds seven fixed data columns and a
 * per-row edit button to the grid. Each route that reopens data, whether the query click, a
 * cleared row or a closed edit page, ends in QueryData. Adding and editing both open
 * frmLatticeLineSeries_u; an edit also passes the row's Number. When that page closes,
 * Page_User_Operate is set to ADD or MODIFY before the refresh.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.UIBase.Common;
using ZalveZa.UIBase;
using ZalveZa.StyleResource.ProgressBar;
using ZalveZa.UIControl.UIComboxGroup;
using ZalveZa.UIControl.UITextGroup;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZENROVIO.Base.WebService.BizClass;
using ZENROVIO.Base.WebService;
using ZENROVIO.Base.WPMVCModel;
using ZENROVIO.Base.Entity;
using ZalveZa.UIControl.UILabelGroup;

namespace ZalveZa.WP.Controls.WPLattice
{
  public partial class frmLatticeLineSeries_q : UIQuery
  {
    #region Page & Page Control Function
    public frmLatticeLineSeries_q(StringDict pageParms)
      : base(pageParms)
    {
      // The designer controls, including uiGrid, exist only after this call, so OnLoad can rely on
      // them.
      InitializeComponent();
    }

    public override void PreShowPage()
    {
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    #endregion

    #region Grid Event
    protected override void OnLoad(EventArgs e)
    {
      // Column names are the keys that the width and sort settings below and the row reads of
      // "Number" use, so renaming one means changing every lookup that uses it.
      this.uiGrid.DataGridView.Columns.Add("Number", "编号");
      this.uiGrid.DataGridView.Columns.Add("Name", "名称");
      this.uiGrid.DataGridView.Columns.Add("ColorCode", "颜色");
      this.uiGrid.DataGridView.Columns.Add("BigCategory", "上杆类型");
      this.uiGrid.DataGridView.Columns.Add("SmallCategory", "上柘类型");
      this.uiGrid.DataGridView.Columns.Add("ProDate", "投产日期");
      this.uiGrid.DataGridView.Columns.Add("LT", "下料长度");
      // The button column gets no name, so no lookup refers to it; UseColumnTextForButtonValue
      // shows the same Text on every row.
      DataGridViewButtonColumn cmEdit = new DataGridViewButtonColumn();
      cmEdit.Width = 100;
      cmEdit.Text = "修改";
      cmEdit.UseColumnTextForButtonValue = true;
      this.uiGrid.DataGridView.Columns.Add(cmEdit);

      this.uiGrid.DataGridView.Columns["Number"].Width = 90;
      this.uiGrid.DataGridView.Columns["Name"].Width = 190;
      this.uiGrid.DataGridView.Columns["BigCategory"].Width = 130;
      this.uiGrid.DataGridView.Columns["SmallCategory"].Width = 150;
      this.uiGrid.DataGridView.Columns["LT"].Width = 130;

      // Sorting is turned off for each of the seven data columns; the button column keeps its
      // default mode.
      this.uiGrid.DataGridView.Columns["Number"].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.uiGrid.DataGridView.Columns["Name"].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.uiGrid.DataGridView.Columns["ColorCode"].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.uiGrid.DataGridView.Columns["BigCategory"].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.uiGrid.DataGridView.Columns["SmallCategory"].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.uiGrid.DataGridView.Columns["ProDate"].SortMode = DataGridViewColumnSortMode.NotSortable;
      this.uiGrid.DataGridView.Columns["LT"].SortMode = DataGridViewColumnSortMode.NotSortable;

      this.uiGrid.CellButtonClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellButtonClick);
      // Clearing a row in the grid reloads the data through OnClearRow.
      this.uiGrid.ClearRow += new ActionHandler(this.OnClearRow);
    }
    private void OnClearRow()
    {
      QueryData();
    }
    #endregion

    #region Event
    private void OnQueryClick(object e, EventArgs g)
    {
      QueryData();
    }
    private void OnCellButtonClick(object e, DataGridViewCellEventArgs g)
    {
      var mRecord = this.uiGrid[g.RowIndex];
      // The (int) cast unboxes, so it throws InvalidCastException if the cell holds anything but a
      // boxed int, such as a long or DBNull.
      int number = (int)(mRecord["Number"]);
      OpenEditPage(number);
    }
    private void EditRecord(DataRowView e)
    {
      // Without a selected row there is nothing to edit, so the method returns quietly.
      if (e == null)
        return;

      int number = (int)(e["Number"]);
      OpenEditPage(number);
    }
    private void AddRecord()
    {
      // No key is passed here, unlike OpenEditPage, which sends the record's Number.
      UIOpenArgs mArgs = new UIOpenArgs(typeof(frmLatticeLineSeries_u));
      this.OpenPage(mArgs, this.OnAddPageClosed);
    }
    private void OnAddPageClosed(object e, UIOpenResultEventArgs g)
    {
      // The flag is set before QueryData runs, so it is already in place during the refresh.
      Page_User_Operate = UI_User_Operate.ADD;
      QueryData();
    }
    #endregion

    #region Data Process
    private void OpenEditPage(int number)
    {
      UIOpenArgs mArgs = new UIOpenArgs(typeof(frmLatticeLineSeries_u), number);
      // This callback matches OnAddPageClosed except that it sets MODIFY.
      this.OpenPage(mArgs, (object e, UIOpenResultEventArgs g)=> {
        Page_User_Operate = UI_User_Operate.MODIFY;
        QueryData();
      });
    }
    #endregion
  }
}

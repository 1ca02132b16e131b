/*
 * Builds and manages the grid of parameter editors on this panel. BeginInitEditor picks a data
 * source from mPageParam, loading parameters either for a door header or for a parameter group,
 * and hands the resulting DataView to DisPlayTSPanelEditor. That method creates one editor per
 * parameter code, keys it in _dic_Param_Editor and places it in panelEx_ParmsTop at the row,
 * column and span given by the data. SaveParmEditorLayout later reads those positions back from
 * the panel and sends them to ExecuteSP as a nested table. The public properties mostly pass
 * values straight through to the panel's fields or toggle its link labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.WP;
using ZalveZa.WP.Class;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM.ParmModule
{
  public partial class TSBillParmPanelEx : TSAutoPanel
  {
    public void BeginInitEditor()
    {
      // The dictionary is replaced before any early return, so ParmEditorCollection yields an
      // empty list when no valid header ID is present.
      this._dic_Param_Editor = new Dictionary<string, ITSEditor>();
      // BOMDoorHeaderID takes priority: DoorParmGroupHeaderID is only consulted when the door key
      // is absent, and an ID of 0 in either case stops initialisation with no editors built.
      if (this.mPageParam.ContainsKey("BOMDoorHeaderID"))
      {
        long doorHeaderId = long.Parse(this.mPageParam["BOMDoorHeaderID"]);
        if (doorHeaderId == 0L)
          return;
        this._dataViewBillParms = this.GetBillParmData(doorHeaderId);
      }
      else
      {
        if (!this.mPageParam.ContainsKey("DoorParmGroupHeaderID"))
          return;
        long groupHeaderId = long.Parse(this.mPageParam["DoorParmGroupHeaderID"]);
        if (groupHeaderId == 0L)
          return;
        this._dataViewBillParms = this.GetBillParmDataByGroup(groupHeaderId);
      }
      // In Edit mode the panel is switched back before the old controls are cleared and the new
      // editors are drawn.
      if (this._Mode == EditorMode.Edit)
        this.PerformChangeToCommonClick();
      this.ClearAllControls();
      this.DisPlayTSPanelEditor(this._dataViewBillParms);
    }

    private void PerformChangeToCommonClick(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The dictionary check allows this to run before BeginInitEditor has created
    /// _dic_Param_Editor.
    /// </summary>
    public void ClearAllControls()
    {
      if (this._dic_Param_Editor != null)
        this._dic_Param_Editor.Clear();
      this.panelEx_ParmsTop.Controls.Clear();
    }

    public List<ITSEditor> ParmEditorCollection
    {
      // Builds a new list on each call, so adding to or removing from the result does not change
      // the editors held by the panel.
      get
      {
        List<ITSEditor> list = new List<ITSEditor>();
        foreach (KeyValuePair<string, ITSEditor> keyValuePair in this._dic_Param_Editor)
          list.Add(keyValuePair.Value);
        return list;
      }
    }

    public string DoorPriceQtyFormula
    {
      get
      {
        return this.mSavePath;
      }
      set
      {
        this.mSavePath = value;
      }
    }

    public int DoorComputePriceMethod
    {
      get
      {
        return this.miGroupPanelCount;
      }
      set
      {
        this.miGroupPanelCount = value;
      }
    }

    public bool IsHideParmEditorCode
    {
      set
      {
        this._DisplayExpandGridPanel = value;
      }
    }

    public bool IsChanged
    {
      get
      {
        return this._ShowItemIndex;
      }
    }

    public bool ReadOnly
    {
      set
      {
        this._ScrollToTop = value;
      }
    }

    /// <summary>
    /// Shows or hides the save-as-template, check-all and load-template links together.
    /// </summary>
    public bool IsEnable
    {
      set
      {
        this.llSaveAsTemplet.Visible = value;
        this.llCheckAll.Visible = value;
        this.llLoadTemplet.Visible = value;
      }
    }

    public string TSGroupBoxText
    {
      // Any non-empty text moves seven link labels 400 pixels right, and the offsets add up: a
      // label at X=10 goes to 410 on the first set and 810 on the second. Empty text only clears
      // the caption.
      set
      {
        if (value == "")
        {
          this.gpOriClassParms.Text = "";
          return;
        }
        this.gpOriClassParms.Text = value;
        this.llViewParmSQL.Location = new Point(this.llViewParmSQL.Location.X + 400, this.llViewParmSQL.Location.Y);
        this.llCheckNone.Location = new Point(this.llCheckNone.Location.X + 400, this.llCheckNone.Location.Y);
        this.llRestoreParamDefault.Location = new Point(this.llRestoreParamDefault.Location.X + 400, this.llRestoreParamDefault.Location.Y);
        this.llClearParams.Location = new Point(this.llClearParams.Location.X + 400, this.llClearParams.Location.Y);
        this.llLoadTemplet.Location = new Point(this.llLoadTemplet.Location.X + 400, this.llLoadTemplet.Location.Y);
        this.llSaveAsTemplet.Location = new Point(this.llSaveAsTemplet.Location.X + 400, this.llSaveAsTemplet.Location.Y);
        this.llCheckAll.Location = new Point(this.llCheckAll.Location.X + 400, this.llCheckAll.Location.Y);
      }
    }

    public bool CanChangeToEditMode
    {
      // Controls only the save-as-template link, unlike IsEnable, which also covers check-all and
      // load-template.
      set
      {
        this.llSaveAsTemplet.Visible = value;
      }
    }

    public Dictionary<int, DataTable> ParmValueList
    {
      get
      {
        return this.mdic_NCodeGroup_Class_Dtable;
      }
    }

    /// <summary>
    /// Sends a one-row table to ExecuteSP and returns the DataView that the call fills through its
    /// first ref argument.
    /// </summary>
    private DataView GetBillParmData(long doorHeaderId)
    {
      DataView data1 = null;
      DataSet data2 = null;
      DataTable dataTable = new DataTable();
      dataTable.Columns.Add("BOMHeaderID", typeof (long));
      dataTable.Columns.Add("BOMDoorHeaderID", typeof (long));
      DataRow dataRow = dataTable.NewRow();
      // BOMHeaderID stays DBNull unless the page parameter exists and is neither empty nor "0".
      if (this.mPageParam.ContainsKey("BOMHeaderID") && this.mPageParam["BOMHeaderID"] != "" && this.mPageParam["BOMHeaderID"] != "0")
        dataRow["BOMHeaderID"] = (object) this.mPageParam["BOMHeaderID"];
      dataRow["BOMDoorHeaderID"] = (object) doorHeaderId;
      dataTable.Rows.Add(dataRow);
      dataTable.AcceptChanges();
      PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, dataTable, ref data1, ref data2);
      return data1;
    }

    private DataView GetBillParmDataByGroup(long headerID)
    {
      // For example, headerID 42 gives the filter "DoorParmGroupHeaderID=42".
      string filter = "DoorParmGroupHeaderID=" + (object) headerID;
      return (DataView) PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(39800, filter);
    }

    private DataRowView CheckCaculateCanEdit(long doorParmID)
    {
      DataView dataView = (DataView) PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34902, "BOMDoorParmID=" + (object) doorParmID);
      // Both added columns start as DBNull in every row. The method returns the first matching
      // row, or null when nothing matches.
      dataView.Table.Columns.Add("CanBeEmpty", typeof (bool));
      dataView.Table.Columns.Add("CaculateCanEdit", typeof (bool));
      if (dataView.Count > 0)
        return dataView[0];
      return (DataRowView) null;
    }

    private DataView GetCaculateByFormulaList(long BOMDoorParmID)
    {
      return (DataView) PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(31101, "NCodeItemID=" + (object) BOMDoorParmID);
    }

    /// <summary>
    /// Requires mPageParam to hold a parseable BOMDoorHeaderID, because long.Parse throws
    /// otherwise.
    /// </summary>
    private void SaveParmEditorLayout()
    {
      DataView data1 = null;
      DataSet data2 = null;
      int columnIndex = 0;
      int rowIndex = 0;
      int width = 0;
      int height = 0;
      DataTable dtParm = new DataTable();
      dtParm.Columns.Add("BOMDoorParmID", typeof (long));
      dtParm.Columns.Add("Width", typeof (int));
      dtParm.Columns.Add("Height", typeof (int));
      dtParm.Columns.Add("RowIndex", typeof (int));
      dtParm.Columns.Add("ColumnIndex", typeof (int));
      dtParm.Columns.Add("UseSpecialParmFormula", typeof (int));
      // Each child of the panel is expected to have, as its last inner control, one whose Tag is
      // the editor's source DataRow, which supplies BOMDoorParmID and UseSpecialParmFormula.
      foreach (Control control in this.panelEx_ParmsTop.Controls)
      {
        this.panelEx_ParmsTop.GetControlPosition(control, out columnIndex, out rowIndex, out width, out height);
        DataRow drEditor = control.Controls[control.Controls.Count - 1].Tag as DataRow;
        DataRow drParm = dtParm.NewRow();
        drParm["BOMDoorParmID"] = drEditor["BOMDoorParmID"];
        drParm["Width"] = (object) width;
        drParm["Height"] = (object) height;
        drParm["RowIndex"] = (object) rowIndex;
        drParm["ColumnIndex"] = (object) columnIndex;
        drParm["UseSpecialParmFormula"] = drEditor["UseSpecialParmFormula"];
        dtParm.Rows.Add(drParm);
      }
      dtParm.AcceptChanges();
      // The per-editor rows travel as a DataTable stored inside one column of a single wrapper
      // row, alongside the header ID.
      DataTable dataTable = new DataTable();
      dataTable.Columns.Add("BOMDoorHeaderID", typeof (long));
      dataTable.Columns.Add("DTBOMDoorParm", typeof (DataTable));
      DataRow dataRow = dataTable.NewRow();
      dataRow["BOMDoorHeaderID"] = (object) long.Parse(this.mPageParam["BOMDoorHeaderID"]);
      dataRow["DTBOMDoorParm"] = (object) dtParm;
      dataTable.Rows.Add(dataRow);
      dataTable.AcceptChanges();
      PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001207, dataTable, ref data1, ref data2);
      // Once the layout has been sent, both editor lookup dictionaries are emptied.
      this.mdicNCStructParam_Editor.Clear();
      this.mdicSLParam_Editor.Clear();
    }

    private void DisPlayTSPanelEditor(DataView dvParmEditor)
    {
      string parmCode;
      string key;
      ITSEditor editor;
      Control control;
      try
      {
        this._dic_Param_Editor.Clear();
        // Sorting by row and then column makes the last row hold the largest EditorRow. DBNull
        // sorts first, so a DBNull in the last row means every row is DBNull.
        dvParmEditor.Sort = "EditorRow ASC,EditorColumn ASC";
        int num1 = 0;
        int num2 = 0;
        int num3 = 2;
        int num4 = 1;
        int num5 = 0;
        // The height is derived from the highest row: if the last EditorRow is 3, num5 is 4 and
        // Height becomes 144. An empty view leaves Height at 0.
        if (dvParmEditor.Count > 0)
        {
          if (dvParmEditor[dvParmEditor.Count - 1]["EditorRow"] != DBNull.Value)
            num5 = int.Parse(dvParmEditor[dvParmEditor.Count - 1]["EditorRow"].ToString()) + 1;
          else
            num5 = 1;
        }
        this.Height = num5 * 36;
        this.panelEx_ParmsTop.Controls.Clear();
        // Layout is suspended while the editors are added, and the finally block resumes it even
        // if building them throws.
        this.panelEx_ParmsTop.SuspendLayout();
        foreach (DataRowView view1 in dvParmEditor)
        {
          parmCode = view1["BOMParmCode"].ToString().TrimEnd();
          key = "ParmCode" + parmCode;
          // All four position values are parsed before the duplicate check, so a non-numeric or
          // DBNull value in any row throws and ends the loop.
          num1 = int.Parse(view1["EditorRow"].ToString());
          num2 = int.Parse(view1["EditorColumn"].ToString());
          num3 = int.Parse(view1["EditorWidth"].ToString());
          num4 = int.Parse(view1["EditorHeight"].ToString());
          // When a parameter code appears more than once, the first row wins and later rows are
          // skipped.
          if (this._dic_Param_Editor.ContainsKey(key))
            continue;
          editor = this.CreateParmEditor(view1.Row);
          this._dic_Param_Editor.Add(key, editor);
          control = (Control) null;
          // Bordered editor types get only a light grey bottom border. A TSCheckBox is added
          // unstyled.
          if (editor is ITSEditorNew)
          {
            ITSEditorNew nv2 = (ITSEditorNew) editor;
            nv2.BorderSides = enBorderSides.Bottom;
            nv2.BorderColor = Color.FromArgb((int) byte.MaxValue, 226, 226, 226);
            control = (Control) nv2;
          }
          else if (editor is TSTextBox)
          {
            TSTextBox ctrl = (TSTextBox) editor;
            ctrl.BorderSides = enBorderSides.Bottom;
            ctrl.BorderColor = Color.FromArgb((int) byte.MaxValue, 226, 226, 226);
            control = (Control) ctrl;
          }
          else if (editor is TSCheckBox)
          {
            control = (Control) (TSCheckBox) editor;
          }
          this.panelEx_ParmsTop.Controls.Add(control);
          control.Margin = new Padding(0);
          control.Height = 20;
          // Placement arguments are passed as column, row, width span, then height span.
          this.panelEx_ParmsTop.SetControlPosition(control, num2, num1, num3, num4);
        }
        // Formula usage is cleared only when _DisplayExpandPanelInvoker is set, and this happens
        // before values are calculated and the mode is reset to Common.
        if (this._DisplayExpandPanelInvoker)
          this.ClearAllUseParmFormula();
        this.CaculateParmValue();
        this.ChangeEditorMode(EditorMode.Common);
      }
      catch (Exception ex)
      {
      }  
      finally
      {
        this.panelEx_ParmsTop.ResumeLayout();
      }
    }

    private void ParmEditor_ParamRaised(object sender, ParamEventArgs e)
    {
    }

    private void PanelEditor_EndDragDrop(object sender, EndDragDropArgs e)
    {
    }

    private void ParmEditor_ParamCompleted(object sender, ParamEventArgs e)
    {
    }
  }
}

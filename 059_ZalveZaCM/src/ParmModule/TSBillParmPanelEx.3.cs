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
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private Dictionary<string, ITSEditor> jjb;
    public void BeginInitEditor()
    {
      this.jjb = new Dictionary<string, ITSEditor>();
      if (this.mPageParam.ContainsKey("BOMDoorHeaderID"))
      {
        long doorHeaderId = long.Parse(this.mPageParam["BOMDoorHeaderID"]);
        if (doorHeaderId == 0L)
          return;
        this.jja = this.GetBillParmData(doorHeaderId);
      }
      else
      {
        if (!this.mPageParam.ContainsKey("DoorParmGroupHeaderID"))
          return;
        long groupHeaderId = long.Parse(this.mPageParam["DoorParmGroupHeaderID"]);
        if (groupHeaderId == 0L)
          return;
        this.jja = this.GetBillParmDataByGroup(groupHeaderId);
      }
      if (this.jje == TSBillParmPanelEx.EditorMode.Edit)
        this.PerformChangeToCommonClick();
      this.ClearAllControls();
      this.DisPlayTSPanelEditor(this.jja);
    }

    private void PerformChangeToCommonClick(object sender, EventArgs e)
    {
    }

    public void ClearAllControls()
    {
      if (this.jjb != null)
        this.jjb.Clear();
      this.jjx.Controls.Clear();
    }

    public List<ITSEditor> ParmEditorCollection
    {
      get
      {
        List<ITSEditor> list = new List<ITSEditor>();
        foreach (KeyValuePair<string, ITSEditor> keyValuePair in this.jjb)
          list.Add(keyValuePair.Value);
        return list;
      }
    }

    public string DoorPriceQtyFormula
    {
      get
      {
        return this.jkc;
      }
      set
      {
        this.jkc = value;
      }
    }

    public int DoorComputePriceMethod
    {
      get
      {
        return this.jkd;
      }
      set
      {
        this.jkd = value;
      }
    }

    public bool IsHideParmEditorCode
    {
      set
      {
        this.jix = value;
      }
    }

    public bool IsChanged
    {
      get
      {
        return this.jjh;
      }
    }

    public bool ReadOnly
    {
      set
      {
        this.jjf = value;
      }
    }

    public bool IsEnable
    {
      set
      {
        this.jjr.Visible = value;
        this.jjt.Visible = value;
        this.jjs.Visible = value;
      }
    }

    public string TSGroupBoxText
    {
      set
      {
        if (value == "")
        {
          this.jjq.Text = "";
          return;
        }
        this.jjq.Text = value;
        this.jjy.Location = new Point(this.jjy.Location.X + 400, this.jjy.Location.Y);
        this.jju.Location = new Point(this.jju.Location.X + 400, this.jju.Location.Y);
        this.jjv.Location = new Point(this.jjv.Location.X + 400, this.jjv.Location.Y);
        this.jjw.Location = new Point(this.jjw.Location.X + 400, this.jjw.Location.Y);
        this.jjs.Location = new Point(this.jjs.Location.X + 400, this.jjs.Location.Y);
        this.jjr.Location = new Point(this.jjr.Location.X + 400, this.jjr.Location.Y);
        this.jjt.Location = new Point(this.jjt.Location.X + 400, this.jjt.Location.Y);
      }
    }

    public bool CanChangeToEditMode
    {
      set
      {
        this.jjr.Visible = value;
      }
    }

    public Dictionary<int, DataTable> ParmValueList
    {
      get
      {
        return this.jke;
      }
    }

    private DataView GetBillParmData(long doorHeaderId)
    {
      DataView data1 = null;
      DataSet data2 = null;
      DataTable dataTable = new DataTable();
      dataTable.Columns.Add("BOMHeaderID", typeof (long));
      dataTable.Columns.Add("BOMDoorHeaderID", typeof (long));
      DataRow dataRow = dataTable.NewRow();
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
      string filter = "DoorParmGroupHeaderID=" + (object) headerID;
      return (DataView) this.gdm.GetTableData(39800, filter);
    }

    private DataRowView CheckCaculateCanEdit(long doorParmID)
    {
      DataView dataView = (DataView) this.gdm.GetTableData(34902, "BOMDoorParmID=" + (object) doorParmID);
      dataView.Table.Columns.Add("CanBeEmpty", typeof (bool));
      dataView.Table.Columns.Add("CaculateCanEdit", typeof (bool));
      if (dataView.Count > 0)
        return dataView[0];
      return (DataRowView) null;
    }

    private DataView GetCaculateByFormulaList(long BOMDoorParmID)
    {
      return (DataView) this.gdm.GetTableData(31101, "NCodeItemID=" + (object) BOMDoorParmID);
    }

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
      foreach (Control control in this.jjx.Controls)
      {
        this.jjx.GetControlPosition(control, ref columnIndex, ref rowIndex, ref width, ref height);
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
      DataTable dataTable = new DataTable();
      dataTable.Columns.Add("BOMDoorHeaderID", typeof (long));
      dataTable.Columns.Add("DTBOMDoorParm", typeof (DataTable));
      DataRow dataRow = dataTable.NewRow();
      dataRow["BOMDoorHeaderID"] = (object) long.Parse(this.mPageParam["BOMDoorHeaderID"]);
      dataRow["DTBOMDoorParm"] = (object) dtParm;
      dataTable.Rows.Add(dataRow);
      dataTable.AcceptChanges();
      PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001207, dataTable, ref data1, ref data2);
      this.jjm.Clear();
      this.jjl.Clear();
    }

    private void DisPlayTSPanelEditor(DataView dvParmEditor)
    {
      string parmCode;
      string key;
      ITSEditor editor;
      Control control;
      try
      {
        this.jjb.Clear();
        dvParmEditor.Sort = "EditorRow ASC,EditorColumn ASC";
        int num1 = 0;
        int num2 = 0;
        int num3 = 2;
        int num4 = 1;
        int num5 = 0;
        if (dvParmEditor.Count > 0)
        {
          if (dvParmEditor[dvParmEditor.Count - 1]["EditorRow"] != DBNull.Value)
            num5 = int.Parse(dvParmEditor[dvParmEditor.Count - 1]["EditorRow"].ToString()) + 1;
          else
            num5 = 1;
        }
        this.Height = num5 * 36;
        this.jjx.Controls.Clear();
        this.jjx.BeginRefresh(false);
        this.jjx.BeginInit();
        foreach (DataRowView view1 in dvParmEditor)
        {
          parmCode = view1["BOMParmCode"].ToString().TrimEnd();
          key = "ParmCode" + parmCode;
          num1 = int.Parse(view1["EditorRow"].ToString());
          num2 = int.Parse(view1["EditorColumn"].ToString());
          num3 = int.Parse(view1["EditorWidth"].ToString());
          num4 = int.Parse(view1["EditorHeight"].ToString());
          if (this.jjb.ContainsKey(key))
            continue;
          editor = this.CreateParmEditor(view1.Row);
          this.jjb.Add(key, editor);
          control = (Control) null;
          if (editor is ITSEditorNew)
          {
            ITSEditorNew nv2 = (ITSEditorNew) editor;
            nv2.BorderSide = enBorderSides.Bottom;
            nv2.BorderColor = Color.FromArgb((int) byte.MaxValue, 226, 226, 226);
            control = (Control) nv2;
          }
          else if (editor is TSTextBox)
          {
            TSTextBox ctrl = (TSTextBox) editor;
            ctrl.BorderSide = enBorderSides.Bottom;
            ctrl.BorderColor = Color.FromArgb((int) byte.MaxValue, 226, 226, 226);
            control = (Control) ctrl;
          }
          else if (editor is TSCheckBox)
          {
            control = (Control) (TSCheckBox) editor;
          }
          this.jjx.Controls.Add(control);
          control.Margin = new Padding(0);
          control.Height = 20;
          this.jjx.AddControlToGroupBox(control, num2, num1, num3, num4);
        }
        if (this.jiy)
          this.ClearAllUseParmFormula();
        this.CaculateParmValue();
        this.ChangeEditorMode(TSBillParmPanelEx.EditorMode.Common);
      }
      catch (Exception ex)
      {
      }  
      finally
      {
        this.jjx.EndInit();
        this.jjx.EndRefresh();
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

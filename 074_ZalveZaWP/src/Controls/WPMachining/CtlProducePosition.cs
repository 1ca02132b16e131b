/*
 * Shows one hinge's drilling positions in a grid (tsdgProduce) and its positioning drawing in the
 * grbDXF group. LoadData checks and stores the hinge context in fields, then MgrProducePosition
 * fills the grid. Grid edits go through the end-edit handler, which checks the numeric columns and
 * keeps the three centre-mode flags exclusive, while CellFormatting locks or unlocks the dependent
 * cells. Changing the fitting code runs mfUpdateLocation, which reads labelled points and
 * parameters from a DXF file, replaces the hinge's stored hole rows and updates its PositionMode,
 * and then SetDXF redraws the viewer. The handlers, SetDXF, mfUpdateLocation and PerformSave all
 * read the fields that LoadData stores, so they depend on an earlier LoadData call that was
 * accepted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.DBBase.BizProxy;
using CYSAREX.DBBase.Framework;
using CYSAREX.DWPUB.Query.DBContext;
using ZalveZa.Common;
using ZalveZa.TD;
using ZalveZa.Presentation;
using ZalveZa.WP.TSEnum;
using ZalveZa.Controls;
using CYSAREX.Framework.Presentation;
using CYSAREX.DBBase.Transaction;
using CYSAREX.Framework.Core;
using CYSAREX.DWPUB.Base.Common;
using CYSAREX.DWPUB.Base.GCItems;

namespace ZalveZa.WP.Controls.WPMachining
{
    public partial class CtlProducePosition : UserControl
    {
        #region 成员

        /// <summary>
        /// Hinge context that LoadData sets in one step, after its checks pass. Until then each
        /// field stays 0 or 未知. In this class the series ID and the program type are only passed
        /// on, inside LoadData, to MgrProducePosition.
        /// </summary>
        private long mlFactorySeriesID = 0;
        private int miProduceProgramType = 0;
        //铰链加工位置
        private enHingeProduceLocation meLocation = enHingeProduceLocation.未知;
        //铰链材质（1冷轧板，2铜制，3不锈钢，4烤漆冲槽，5胶合板，6铁木，7钢木，8玻璃，9塑木）
        private enHingeProduceMaterial meMaterial = enHingeProduceMaterial.未知; 
        //定位方式，位置方式（1数据库，2文本配置位置）
        private enProduceOffsetType meProduceOffsetType = enProduceOffsetType.未知;
        //材料结构
        private long mlMaterialStructID = 0;
        //材料ID
        private long mlMaterialID = 0;
        //铰链代码ID
        private long mlItemNCodeID = 0;

        /// <summary>
        /// Key of the hinge record. It filters the fitting prompt, is the Parent of the detail rows
        /// that mfUpdateLocation deletes, picks the TProduceHinge that gets its PositionMode
        /// updated, and is the key used when saving.
        /// </summary>
        private long mlProduceHingeID = 0;

        /// <summary>
        /// Set by LoadData and replaced from the Fitting_CodeID cell on each Fitting_CodeName edit.
        /// When it is 0 or less, mfUpdateLocation does nothing. Otherwise it is the first argument
        /// of every inserted hole row.
        /// </summary>
        private long mlFittingItemNCodeID = 0;
        /// <summary>
        /// The name that SetDXF splits to find the drawing directory. In this class it only gets
        /// cleared, never filled.
        /// </summary>
        private string mstrFittingItemNCodeName = string.Empty;   

        #endregion
        
        #region 方法
        public CtlProducePosition()
        {
            InitializeComponent();
            // Set after InitializeComponent, because the grid is created there and is null before
            // that call.
            this.tsdgProduce.AllowDrop = true;
        }
        /// <summary>
        /// Only forwards to the base, which raises Load. That runs CtlProducePosition_Load, which
        /// the designer wires up.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        { base.OnLoad(e); }

        /// <summary>
        /// Empty. No data is loaded when the control loads; the grid is only filled through
        /// LoadData.
        /// </summary>
        private void CtlProducePosition_Load(object sender, EventArgs e)

        {

        }

        /// <summary> 
        /// 加工数值输入检查
        /// </summary> 
        /// <param name="colHeaderName">设置的列</param>
        private void mfCheckInput(string colHeaderName)  //CtlProducePosition 输入校验
        {
           

            // 1, any value outside 0..2 and any non-integer show the same warning. Only 0 and 2
            // pass. The warning resets the value to 0 and refocuses the editor if one is still open.
            int iValue;
            // Reads the value already committed to the current row, which is why every caller
            // calls EndEdit first. A null or DBNull cell converts to an empty string, fails
            // TryParse and gets the warning. Examples: "1" and "2.5" go to this branch, "-1" and
            // "3" go to the next one, and "0" and "2" pass silently.
            bool bValid = int.TryParse(Convert.ToString(this.tsdgProduce.CurrentRow.Cells[colHeaderName].Value), out iValue);
            if (!bValid || iValue == 1)
            {
                MessageBox.Show("该数值必须设为：0或2", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Writing 0 back means the rejected value is never stored in the row.
                this.tsdgProduce.CurrentRow.Cells[colHeaderName].Value = 0;
                // EndEdit has usually closed the editor by now, so the focus call only happens
                // when an editor is still open.
                if (tsdgProduce.EditingControl != null)
                {
                    tsdgProduce.EditingControl.Focus();
                }
            }
            else if (iValue <= -1 || iValue >= 3)
            {
                MessageBox.Show("该数值必须设为：0或2", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.tsdgProduce.CurrentRow.Cells[colHeaderName].Value = 0;
                if (tsdgProduce.EditingControl != null)
                {
                    tsdgProduce.EditingControl.Focus();
                }
            }
        }
        //铰链单元格变化事件
        private void tsdgProduce_OnCellEndEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            // Dispatches on the column name of the cell that just finished editing. Columns not
            // listed below need no follow-up.
            string strColumnName = tsdgProduce.Columns[e.ColumnIndex].Name;
            if (strColumnName == "Fitting_CodeName") //同步到门内铰链
            {
                // The ID comes from the Fitting_CodeID cell in the same row, not from the edited
                // name cell.
                mlFittingItemNCodeID = tsdgProduce.CurrentRow.Cells["Fitting_CodeID"].Value.ConvertInt();
                if (mlFittingItemNCodeID == 0)
                {
                    // A cleared name makes SetDXF return at its first check, so the drawing is
                    // left as it was.
                    mstrFittingItemNCodeName = string.Empty;
                }
                // mfUpdateLocation rethrows any failure, and in that case the SetDXF call below is
                // not reached. The viewer is taken as the first child control of grbDXF.
                mfUpdateLocation();
                SetDXF(this.grbDXF.Controls[0] as ZalveZa.TD.DxfViewControl, mlMaterialStructID, mlItemNCodeID, mstrFittingItemNCodeName);
            }
            //中铰位置列
            else if (strColumnName == "CenterIsEnable")
            {
                // The three centre flags CenterIsEnable, CenterHongguanIsEnable and
                // CenterCouterIsEnable are kept exclusive. Setting one to 1 forces the other two
                // to 0. Setting one to 0 changes nothing, so all three may be 0 at once.
                if (tsdgProduce.CurrentRow.Cells["CenterIsEnable"].Value.ConvertInt() == 1)
                {   //将其他两列数值变化
                    tsdgProduce.CurrentRow.Cells["CenterHongguanIsEnable"].Value = 0;
                    tsdgProduce.CurrentRow.Cells["CenterCouterIsEnable"].Value = 0;
                }
            }
            else if (strColumnName == "CenterHongguanIsEnable")   //中铰洪管位置列
            {
                // Same rule with the roles swapped: a 1 here clears CenterIsEnable and
                // CenterCouterIsEnable.
                if (tsdgProduce.CurrentRow.Cells["CenterHongguanIsEnable"].Value.ConvertInt() == 1)
                {
                    tsdgProduce.CurrentRow.Cells["CenterIsEnable"].Value = 0;
                    tsdgProduce.CurrentRow.Cells["CenterCouterIsEnable"].Value = 0;
                }
            }
            else if (strColumnName == "CenterCouterIsEnable")
            {
                // Same rule again: a 1 here clears CenterIsEnable and CenterHongguanIsEnable.
                if (tsdgProduce.CurrentRow.Cells["CenterCouterIsEnable"].Value.ConvertInt() == 1)  //中铰反钻位置列
                {
                    tsdgProduce.CurrentRow.Cells["CenterIsEnable"].Value = 0;
                    tsdgProduce.CurrentRow.Cells["CenterHongguanIsEnable"].Value = 0;
                }
            }
            // 中铰数值列
            else if (strColumnName == "CenterPosition")
            {
                // EndEdit commits the editor text into the cell, so mfCheckInput checks the new
                // value rather than the old one. All six position and offset columns follow this
                // same pattern.
                tsdgProduce.EndEdit();
                mfCheckInput("CenterPosition");
            }
            else if (strColumnName == "CenterOffset")
            {
                tsdgProduce.EndEdit();
                mfCheckInput("CenterOffset");
            }
            else if (strColumnName == "TopPosition")
            {
                tsdgProduce.EndEdit();
                mfCheckInput("TopPosition");
            }
            else if (strColumnName == "TopOffset")
            {
                tsdgProduce.EndEdit();
                mfCheckInput("TopOffset");
            }
            else if (strColumnName == "BottomPosition")
            {
                tsdgProduce.EndEdit();
                mfCheckInput("BottomPosition");
            }
            else if (strColumnName == "BottomOffset")
            {
                tsdgProduce.EndEdit();
                mfCheckInput("BottomOffset");
            }
        }

        private void tsdgProduce_CellFormatting(object sender,System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            // This uses the formatted row (e.RowIndex), so formatting a row in columns 3 to 5
            // sets ReadOnly and colour on that row. A value other than 0 or 1 leaves the
            // cells unchanged. Header cells (row -1) have no row to set.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Column indexes 3, 4 and 5 are positional. Formatting any cell in one of those
            // columns re-applies the state of that row's matching flag. With CenterCouterIsEnable
            // at 0, CenterCouterDepth is greyed and locked. The flag cell itself stays editable in
            // both branches.
            if (e.ColumnIndex == 3 && Convert.ToInt32(this.tsdgProduce.Rows[e.RowIndex].Cells["CenterCouterIsEnable"].Value) == 0)
            {
                tsdgProduce.Rows[e.RowIndex].Cells["CenterCouterIsEnable"].ReadOnly = false;
                tsdgProduce.Rows[e.RowIndex].Cells["CenterCouterDepth"].Style.BackColor = System.Drawing.Color.LightGray;
                tsdgProduce.Rows[e.RowIndex].Cells["CenterCouterDepth"].ReadOnly = true;
            }
            else if (e.ColumnIndex == 3 && Convert.ToInt32(this.tsdgProduce.Rows[e.RowIndex].Cells["CenterCouterIsEnable"].Value) == 1)
            {
                tsdgProduce.Rows[e.RowIndex].Cells["CenterCouterIsEnable"].ReadOnly = false;
                tsdgProduce.Rows[e.RowIndex].Cells["CenterCouterDepth"].Style.BackColor = System.Drawing.Color.White;
                tsdgProduce.Rows[e.RowIndex].Cells["CenterCouterDepth"].ReadOnly = false;
            }

            // TopIsEnable controls TopPosition and TopOffset as a pair. At 0 both are locked and
            // grey.
            if (e.ColumnIndex == 4 && Convert.ToInt32(this.tsdgProduce.Rows[e.RowIndex].Cells["TopIsEnable"].Value) == 0)
            {
                tsdgProduce.Rows[e.RowIndex].Cells["TopPosition"].ReadOnly = true;
                tsdgProduce.Rows[e.RowIndex].Cells["TopOffset"].ReadOnly = true;
                tsdgProduce.Rows[e.RowIndex].Cells["TopPosition"].Style.BackColor = System.Drawing.Color.LightGray;
                tsdgProduce.Rows[e.RowIndex].Cells["TopOffset"].Style.BackColor = System.Drawing.Color.LightGray;
            }
            else if (e.ColumnIndex == 4 && Convert.ToInt32(this.tsdgProduce.Rows[e.RowIndex].Cells["TopIsEnable"].Value) == 1)
            {
                tsdgProduce.Rows[e.RowIndex].Cells["TopPosition"].ReadOnly = false;
                tsdgProduce.Rows[e.RowIndex].Cells["TopOffset"].ReadOnly = false;
                tsdgProduce.Rows[e.RowIndex].Cells["TopPosition"].Style.BackColor = System.Drawing.Color.White;
                tsdgProduce.Rows[e.RowIndex].Cells["TopOffset"].Style.BackColor = System.Drawing.Color.White;
            }

            // BottomIsEnable controls BottomPosition and BottomOffset in the same way as the top
            // pair.
            if (e.ColumnIndex == 5 && Convert.ToInt32(this.tsdgProduce.Rows[e.RowIndex].Cells["BottomIsEnable"].Value) == 0)
            {
                tsdgProduce.Rows[e.RowIndex].Cells["BottomPosition"].ReadOnly = true;
                tsdgProduce.Rows[e.RowIndex].Cells["BottomOffset"].ReadOnly = true;
                tsdgProduce.Rows[e.RowIndex].Cells["BottomPosition"].Style.BackColor = System.Drawing.Color.LightGray;
                tsdgProduce.Rows[e.RowIndex].Cells["BottomOffset"].Style.BackColor = System.Drawing.Color.LightGray;
            }
            else if (e.ColumnIndex == 5 && Convert.ToInt32(this.tsdgProduce.Rows[e.RowIndex].Cells["BottomIsEnable"].Value) == 1)
            {
                tsdgProduce.Rows[e.RowIndex].Cells["BottomPosition"].ReadOnly = false;
                tsdgProduce.Rows[e.RowIndex].Cells["BottomOffset"].ReadOnly = false;
                tsdgProduce.Rows[e.RowIndex].Cells["BottomPosition"].Style.BackColor = System.Drawing.Color.White;
                tsdgProduce.Rows[e.RowIndex].Cells["BottomOffset"].Style.BackColor = System.Drawing.Color.White;
            }
        }

        private void tsdgProduce_OnCellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            // Only the fitting-name prompt is narrowed. Every other prompt keeps the filter it was
            // created with.
            if (e.DataField == "Fitting_CodeName")
            {
                // The grid's Tag must hold a DataTable. Its rows are kept where
                // MaterialStruct3ProducePKID equals mlProduceHingeID, and their ItemNCodeID values
                // go through Join and JoinSQL to form the filter. A DBNull in either column makes
                // Field<long> throw.
                e.Filter = (this.tsdgProduce.Tag as DataTable).AsEnumerable().Where(p => p.Field<long>(enFittingProduceD.MaterialStruct3ProducePKID) == mlProduceHingeID).Select(o => o.Field<long>(TFactoryCodeCDef.ItemNCodeID)).Join().JoinSQL();
            }
        }

        //铰链位置定位
        public void LoadData(long lFactorySeriesID, int iProduceProgramType, enHingeProduceLocation eLocation, enHingeProduceMaterial eMaterial, enProduceOffsetType eProduceOffsetType, long lMaterialStructID, long lMaterialID, long lItemNCodeID, long lProduceHingeID, long lFittingItemNCodeID)
        {
            // If any required argument is missing, the call returns silently and every field and
            // the grid stay as they were. For example, lMaterialStructID 0 leaves the previous
            // hinge loaded.
            if (lFactorySeriesID <= 0 || iProduceProgramType <= 0 || eLocation == enHingeProduceLocation.未知|| eMaterial == enHingeProduceMaterial.未知 || eProduceOffsetType == enProduceOffsetType.未知  || lMaterialStructID <= 0)
            {
                return;
            }
            // lFittingItemNCodeID is the one argument not checked. A value of 0 is accepted and
            // makes mfUpdateLocation skip its work until a fitting is picked in the grid.
            if (lMaterialID <= 0 || lItemNCodeID <= 0 || lProduceHingeID <= 0)
            {
                return;
            }
           
            // These are stored for the edit handlers, SetDXF, mfUpdateLocation and PerformSave.
            // meLocation, meProduceOffsetType and mlMaterialID are not read again in this class.
            mlFactorySeriesID = lFactorySeriesID;
            miProduceProgramType = iProduceProgramType;
            meLocation = eLocation;
            meMaterial = eMaterial;
            meProduceOffsetType = eProduceOffsetType;
            mlMaterialStructID = lMaterialStructID;
            mlItemNCodeID = lItemNCodeID;
            mlMaterialID = lMaterialID;
            mlProduceHingeID = lProduceHingeID;
            mlFittingItemNCodeID = lFittingItemNCodeID;

            // The grid is filled only after every field is set. lMaterialID is not part of this
            // call.
            MgrProducePosition.LoadProducePosition(tsdgProduce , lFactorySeriesID , iProduceProgramType , eLocation , eMaterial , eProduceOffsetType , lMaterialStructID , lItemNCodeID  ,lProduceHingeID ,lFittingItemNCodeID);
        
        }
        //加工CAD图
        public void SetDXF(DxfViewControl dxfViewControl, long lFactorySeriesMaterialID, long lItemNCodeID, string strItemNCodeName)
        {
            // Returns with the drawing untouched when there is no structure, no material or no
            // name. A name counts only if it has at least three dash-separated parts.
            if (lFactorySeriesMaterialID <= 0 || meMaterial == enHingeProduceMaterial.未知 || string.IsNullOrEmpty(strItemNCodeName))
            { return; }
            // For example, "A-B" splits into two parts and returns at the next check. "A-B-C" goes
            // on, and its third part "C" is the key looked up for the drawing directory.
            string[] strFitttingName = strItemNCodeName.Split('-');
            if (strFitttingName.Length <= 2)
            {
                return;
            }
            if (string.IsNullOrEmpty(strFitttingName[2]))
            {
                return;
            }

            string strFileName_Dir = ComFunc.GetSysValue(strFitttingName[2]);
            // The hinge check comes after the name checks, so a missing hinge only clears the
            // drawing group when the name itself is usable.
            if (mlProduceHingeID <= 0)
            {
                this.grbDXF.Controls.Clear();
                return;
            }

            //取DXF文件名
            SQLCondition conditions = new SQLCondition();
            // The query matches the structure, the position drawing type, the item code and the
            // start type. ADDITIONPARA1 is matched against the fixed 胶合板 value here, whereas
            // mfUpdateLocation uses meMaterial.
            conditions.Add(MaterialDefDXF.STRUCTID, lFactorySeriesMaterialID);
            conditions.Add(MaterialDefDXF.DXFTYPE, (int)enumMaterialDXFType.位置);
            conditions.Add(MaterialDefElec.ITEM.ITEMNCODEID, lItemNCodeID);
            conditions.Add(MaterialDefDXF.STARTX, (int)enStartType.位置);
            conditions.Add(MaterialDefElec.ADDITIONPARA1, (int)enHingeProduceMaterial.胶合板, "LinkModelCode");
            conditions.Add(MaterialDefElec.ADDITIONPARA2, (int)enStartType.门扇中心线, "=", "and", "LeftInfo");
 
            List<TMaterialDefDXF> entityList = SimpleBizFactory.Instance.GetEntities<TMaterialDefDXF>(conditions);
            // No matching drawing record clears the group instead of showing a stale drawing.
            if (entityList == null || entityList.Count <= 0)
            {
                grbDXF.Controls.Clear();
                return;
            }

            // Only the first match is used. The directory and file name are joined with "/" and
            // ".dxf" is added, so a FILENAME of H01 gives "{dir}/H01.dxf".
            string strFileName = string.Format("{0}/{1}.dxf", strFileName_Dir, entityList[0].FILENAME);
            // A record whose file is missing on disk also clears the group.
            if(!System.IO.File.Exists(strFileName))
            {
                grbDXF.Controls.Clear();
                return;
            }
            // The viewer is reset before opening. After a successful Open it is disabled so it
            // only displays, zoomed to the drawing's extents and repainted. A failed Open does
            // nothing further.
            dxfViewControl.Reset();
            if (dxfViewControl.Open(strFileName))
            {
                dxfViewControl.Enabled = false;
                dxfViewControl.ActiveViewportLayout.ZoomExtents();
                dxfViewControl.Refresh();
            }
        }

        //铰链位置修改
        private void mfUpdateLocation()
        {
            // Without a fitting ID nothing is read, deleted or written.
            if (mlFittingItemNCodeID <= 0)
            {
                return;
            }
            //获取当前dxf图纸路径
            string strFileName_Dir = ComFunc.GetSysValue("WPCADPath_LockB_TopLeafB");
            //取DXF文件名
            SQLCondition conditions = new SQLCondition();
            // Same drawing query as SetDXF, but here ADDITIONPARA1 comes from meMaterial, and the
            // directory above comes from a fixed system-value key rather than from the fitting
            // name.
            conditions.Add(MaterialDefDXF.STRUCTID, mlMaterialStructID);
            conditions.Add(MaterialDefDXF.DXFTYPE, (int)enumMaterialDXFType.位置);
            conditions.Add(MaterialDefElec.ITEM.ITEMNCODEID, mlItemNCodeID);
            conditions.Add(MaterialDefDXF.STARTX, (int)enStartType.位置);
            conditions.Add(MaterialDefElec.ADDITIONPARA1, (int)meMaterial, "LinkModelCode");
            conditions.Add(MaterialDefElec.ADDITIONPARA2, (int)enStartType.门扇中心线, "=", "and", "LeftInfo");

            List<TMaterialDefDXF> entityList = SimpleBizFactory.Instance.GetEntities<TMaterialDefDXF>(conditions);
            // Returning here, before the delete, leaves the hinge's stored hole rows as they were.
            if (entityList == null || entityList.Count <= 0)
            {
                return;
            }

            string strFileName = string.Format("{0}/{1}.dxf", strFileName_Dir, entityList[0].FILENAME);
            // The tD10 object is kept for the whole method, because each hole's Depth and distance
            // parameters are read from it by block name further down.
            TD10MgrInterface tD10 = new TD10MgrInterface(strFileName);

            // Written to the hinge's PositionMode at the end. It only changes when a label whose
            // case sets it is matched.
            int istate = 0;
            //获取图纸中文字列表
            DataTable tbl = tD10.AnalyseDWG();
          
            //存储字符信息的临时列表
            DataTable copyDataTable = tbl.Clone();

            //将数据存储到临时列表中
            foreach (DataRow row in tbl.Rows)
            {
                // Clone copies only the schema, so the rows are imported one by one. The copy
                // receives the adjusted coordinates, while tbl keeps the raw ones, including
                // tbl.Rows[0], which is used below as the origin.
                copyDataTable.ImportRow(row);
            }

            // An empty drawing returns before the delete, so the old rows stay.
            if (tbl == null || tbl.Rows.Count <= 0)
            {
                return;
            }

            // Declared outside the loop, so a DBNull coordinate takes the previous row's value.
            // For example, if row one has X 10 and row two has DBNull X, row two's copy also gets
            // X 10, provided it has a TextName.
            Nullable<double> doblX = 0;
            Nullable<double> doblY = 0;
            string strTextName = string.Empty;
           

            foreach (DataRow row in tbl.Rows)
            {
                if (!Convert.IsDBNull(row["PositionX"]))
                {
                    doblX = Convert.ToDouble(row["PositionX"]);
                }
                if (!Convert.IsDBNull(row["PositionY"]))
                {
                    doblY = Convert.ToDouble(row["PositionY"]);
                }
                if (!Convert.IsDBNull(row["TextName"]))
                {
                    //Y坐标为负数时取正值
                    if (doblY < 0)
                    {
                        // For example, -35 becomes 35. doblY itself is changed, so a later row
                        // with a DBNull Y inherits the positive value.
                        doblY = doblY * (-1);
                    }
                    // The matching row of the copy takes the carried-over X and the Y made
                    // positive, so each labelled text is processed once below.
                    DataRow copyRow = copyDataTable.Rows[tbl.Rows.IndexOf(row)];
                    copyRow["PositionX"] = doblX;
                    copyRow["PositionY"] = doblY;
                }
            }

            //将空的标注文字赋值为空字符串
            foreach (DataRow tempRow in copyDataTable.Rows)
            {
                if (Convert.IsDBNull(tempRow["TextName"]))
                {
                    // Unlabelled rows become "", so they never match any of the six hole codes
                    // below.
                    tempRow["TextName"] = string.Empty;
                }
            }

            //删掉tdProduceCode中的所有数据
            SQLCondition sqlCon = new SQLCondition();
            // Removes every detail row whose Parent is this hinge, so the inserts below replace
            // the old set rather than adding to it.
            sqlCon.Add(TProduceHingeD.Parent, mlProduceHingeID);

            SimpleBizFactory.Instance.BatchDelete(sqlCon);
            
            try
            {
                //添加孔位置数据
                for (int iloop = 0; iloop <= 5; iloop++)
                {
                    // There are six passes, one for each code, in the fixed order JALH, JATH,
                    // JABH, JALCR, JATR, JABR. Each pass scans every copy row, so rows are
                    // inserted grouped by code in that order, and a label that appears twice is
                    // inserted twice.
                    string strHoleDirection = string.Empty;
                    string strTypeId = String.Empty;
                    double dblFormatPoX;
                    double dblFormatPoY;
                    switch (iloop)
                    {
                        case 0:
                            strHoleDirection = "JALH";
                            break;
                        case 1:
                            strHoleDirection = "JATH";
                            break;
                        case 2:
                            strHoleDirection = "JABH";
                            break;
                        case 3:
                            strHoleDirection = "JALCR";
                            break;
                        case 4:
                            strHoleDirection = "JATR";
                            break;
                        case 5:
                            strHoleDirection = "JABR";
                            break;
                        default:
                            break;
                    }
                    //添加数据行
                    foreach (DataRow row in copyDataTable.Rows)
                    {
                        if (Convert.ToString(row["TextName"]) != strHoleDirection)
                        {
                            continue;
                        }
                        // Coordinates are made relative to the raw first row of tbl. For example,
                        // a label at X 120, Y 35 with the origin at X 20, Y 5 gives 100, 30.
                        // Because the origin Y is raw, an origin Y of -5 with a label Y of -40
                        // gives 40 + 5 = 45. When the origin X is DBNull, the adjusted values are
                        // used as they are.
                        if (!Convert.IsDBNull(tbl.Rows[0]["PositionX"]))
                        {
                            dblFormatPoX = ComFunc.nvl(row["PositionX"]) - ComFunc.nvl(tbl.Rows[0]["PositionX"]);
                            dblFormatPoY = ComFunc.nvl(row["PositionY"]) - ComFunc.nvl(tbl.Rows[0]["PositionY"]);
                        }
                        else
                        {
                            dblFormatPoX = ComFunc.nvl(row["PositionX"]);
                            dblFormatPoY = ComFunc.nvl(row["PositionY"]);
                        }

                        // The switch only ever sees the code of the current pass, because the rows
                        // that do not match were skipped above.
                        switch (Convert.ToString(row["TextName"]))
                        {
                            case "JABH"://门上铰链
                                        //下孔A
                                for (int i = 0; i < 2; i++)
                                {
                                    // Each label inserts two rows, for the parameter blocks named
                                    // code+0 and code+1, for example JABH0 and JABH1. iMul flips
                                    // the sign of X, so X 100 gives -100 for block 0 and 100 for
                                    // block 1, while Y is passed unchanged.
                                    istate = 1;
                                    double iMul = 1;
                                    double iDepth;
                                    double iBeforCenDistance;
                                    double iAfterCenDistance;
                                    if (i >= 1)
                                    {
                                        iMul = -1;

                                    }
                                    iDepth = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "Depth"));
                                    iBeforCenDistance = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "BeforCenDistance"));
                                    // The two centre distances are added into one value, passed
                                    // after the coordinates.
                                    iAfterCenDistance = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "AftrCenDistance"));
                                    //添加中铰钻孔数据
                                    MgrProducePosition.InsertProducePosition(mlFittingItemNCodeID, 8, strHoleDirection + i, (int)enHingeProducePoType.下上,
                                        false, iMul * 0.0 - (iMul * dblFormatPoX),
                                        0 + dblFormatPoY, iAfterCenDistance + iBeforCenDistance, iDepth, 0, 0, 0, 0);
                                }
                                break;
                            case "JATH": //门上铰链
                                         //上孔B
                                for (int i = 0; i < 2; i++)
                                {

                                    // Same pair of mirrored rows as JABH, but without setting
                                    // istate.
                                    double iMul = 1;
                                    double iDepth;
                                    double iBeforCenDistance;
                                    double iAfterCenDistance;
                                    if (i >= 1)
                                    {
                                        iMul = -1;

                                    }
                                    iDepth = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "Depth"));
                                    iBeforCenDistance = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "BeforCenDistance"));
                                    iAfterCenDistance = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "AftrCenDistance"));
                                    //添加中铰钻孔数据
                                    MgrProducePosition.InsertProducePosition(mlFittingItemNCodeID, 8, strHoleDirection + i, (int)enHingeProducePoType.下上,
                                        false, iMul * 0.0 - (iMul * dblFormatPoX),
                                        0 + dblFormatPoY, iAfterCenDistance + iBeforCenDistance, iDepth, 0, 0, 0, 0);
                                }
                                break;
                            case "JABR": //门上铰链
                                         //下反孔
                                istate = 3;
                                for (int i = 0; i < 2; i++)
                                {

                                    double iMul = 1;
                                    double iDepth;
                                    double iBeforCenDistance;
                                    double iAfterCenDistance;
                                    if (i >= 1)
                                    {
                                        iMul = -1;

                                    }
                                    iDepth = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "Depth"));
                                    iBeforCenDistance = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "BeforCenDistance"));
                                    iAfterCenDistance = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "AftrCenDistance"));
                                    //添加中铰钻孔数据
                                    MgrProducePosition.InsertProducePosition(mlFittingItemNCodeID, 8, strHoleDirection + i, (int)enHingeProducePoType.下上,
                                        false, iMul * 0.0 - (iMul * dblFormatPoX),
                                        0 + dblFormatPoY, iBeforCenDistance + iAfterCenDistance, iDepth, 0, 0, 0, 0);
                                }

                                break;
                            case "JATR": //门上铰链
                                         //上反孔
                                istate = 2;
                                for (int i = 0; i < 2; i++)
                                {

                                    double iMul = 1;
                                    double iDepth;
                                    double iBeforCenDistance;
                                    double iAfterCenDistance;
                                    if (i >= 1)
                                    {
                                        iMul = -1;

                                    }
                                    iDepth = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "Depth"));
                                    iBeforCenDistance = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "BeforCenDistance"));
                                    iAfterCenDistance = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "AftrCenDistance"));
                                    //添加中铰钻孔数据
                                    MgrProducePosition.InsertProducePosition(mlFittingItemNCodeID, 8, strHoleDirection + i, (int)enHingeProducePoType.下上,
                                        false, iMul * 0.0 - (iMul * dblFormatPoX),
                                        0 + dblFormatPoY, iBeforCenDistance + iAfterCenDistance, iDepth, 0, 0, 0, 0);
                                }
                                break;
                            case "JALH": //门内铰链
                                         //中孔
                                istate = 0;
                                for (int i = 0; i < 2; i++)
                                {

                                    double iMul = 1;
                                    double iDepth;
                                    double iFrontDistance;
                                    double iUpDistance;
                                    if (i >= 1)
                                    {
                                        iMul = -1;
                                    }
                                    iDepth = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "Depth"));
                                    iFrontDistance = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "FrontDistance"));
                                    // Door-inner holes use FrontDistance and UpDistance instead of
                                    // the centre distances. Depth is passed first, followed by the
                                    // two distances, and the position type is 上下.
                                    iUpDistance = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "UpDistance"));
                                    //添加中铰钻孔数据
                                    MgrProducePosition.InsertProducePosition(mlFittingItemNCodeID, 8, strHoleDirection + i, (int)enHingeProducePoType.上下,
                                        false, iMul * 0.0 - (iMul * dblFormatPoX),
                                        0 + dblFormatPoY, iDepth, iFrontDistance, iUpDistance, 0, 0, 0);
                                }
                                break;
                            case "JALCR": //门内铰链
                                          //中反孔
                                istate = 2;
                                for (int i = 0; i < 2; i++)
                                {

                                    double iMul = 1;
                                    double iDepth;
                                    double iFrontDistance;
                                    double iUpDistance;
                                    if (i >= 1)
                                    {
                                        iMul = -1;
                                    }
                                    iDepth = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "Depth"));
                                    iFrontDistance = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "FrontDistance"));
                                    iUpDistance = ComFunc.nvl(tD10.GetParameterValue(strHoleDirection + i, "UpDistance"));
                                    //添加中铰钻孔数据
                                    MgrProducePosition.InsertProducePosition(mlFittingItemNCodeID, 8, strHoleDirection + i, (int)enHingeProducePoType.上下,
                                        false, iMul * 0.0 - (iMul * dblFormatPoX),
                                        0 + dblFormatPoY, iDepth, iFrontDistance, iUpDistance, 0, 0, 0);
                                }
                                break;
                            default:
                                break;
                        }

                    }
                }

                //更新数据库中中铰链类型
                SQLCondition sqlConUpdate = new SQLCondition();
                sqlConUpdate.Add(TProduceHingeD.ID, mlProduceHingeID);
                // The hinge is loaded by its ID only after every insert has finished.
                TProduceHinge tPro = SimpleBizFactory.Instance.GetEntity<TProduceHinge>(sqlConUpdate);
                // PositionMode takes the istate of the last matched label, in the order of the six
                // passes (JATH sets none). If no label matched, it stays 0. The
                // hinge is read by ID and assumed to exist; a null here throws after the rows are
                // already deleted.
                tPro.PositionMode = istate;
                // Stores the mode worked out across all six passes in a single update.
                SimpleBizFactory.Instance.Update<TProduceHinge>(tPro);
            }
            catch (Exception ex)
            {
                // Any failure in the inserts or the update reaches the caller, which is the
                // fitting-name branch of the end-edit handler.
                throw ex;
            }
        }
        //页面确定保存事件
        public void PerformSave()
        {
            // Saves the grid contents under the hinge ID from the last LoadData call that was
            // accepted. Without one, that ID is 0.
            MgrProducePosition.SaveProducePosition(tsdgProduce, mlProduceHingeID);
        }


        #endregion

    }
}

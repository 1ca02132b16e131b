/*
 * Extends a TableLayoutPanel to keep a list of the parameter editors placed in it and to reorder
 * controls through its cells. OnControlAdded fills that list, ChangeEditorMode pushes one mode to
 * every listed editor, and RemoveControl drops an editor from it. SetRowAndColumn must run while
 * the panel has a parent, before cells are filled. ChangeControlPosition treats the grid as a
 * row-major sequence: it moves one control to a target cell and shifts every control in between by
 * one cell, using the GetColumnAndRow helpers to step to the next or previous cell.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Drawing;

namespace ZalveZa.SM.ParmModule
{
    public class TSParmTableLayoutPanel : TableLayoutPanel
    {
        #region Properties and Fields

        /// <summary>
        /// Editors are added by OnControlAdded, used by ChangeEditorMode and taken out by
        /// RemoveControl; controls of other types are never listed.
        /// </summary>
        public List<TSParmEditor> mlstParmEditor;

        /// <summary>
        /// Holds the control being moved; it is set and used only inside ChangeControlPosition.
        /// </summary>
        private Control ctlCenter;
        /// <summary>
        /// The mode last passed to ChangeEditorMode.
        /// </summary>
        public EditorMode mEditorMode;
       
        #endregion

        #region Contructors

        public TSParmTableLayoutPanel()
        {          
            InitializeComponent();

            mlstParmEditor = new List<TSParmEditor>();
        }

        public TSParmTableLayoutPanel(System.ComponentModel.IContainer container)
        {
            // Registering with the container lets the container dispose this panel along with its
            // other components.
            container.Add(this);

            InitializeComponent();

            mlstParmEditor = new List<TSParmEditor>();

            Location = new Point(0, 0);
        }
        #endregion

        #region Method
        /// <summary>
        ///  当控件被添加到TableLayoutPanel中时触发
        /// </summary>
        /// <param name="e"></param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            if (e.Control is TSParmEditor)
            {
                mlstParmEditor.Add(e.Control as TSParmEditor);

            }
        }

        /// <summary>
        /// 设置行列数
        /// </summary>
        /// <param name="iRowCount">行数</param>
        /// <param name="iColumnCount">列数</param>
        public void SetRowAndColumn(int iRowCount, int iColumnCount)
        {
            RowStyles.Clear();
            ColumnStyles.Clear();

            // Parent must not be null here; the panel is 20 pixels narrower than its parent and 35
            // pixels tall per row.
            this.Width = this.Parent.Width - 20;
            this.Height = iRowCount * 35;

            // The division is integer division before conversion to float: 3 rows give 33 each,
            // and a count of zero throws DivideByZeroException.
            float fRowPercent = 100 / iRowCount;
            float fColumnPercent = 100 / iColumnCount;

            this.ColumnCount = iColumnCount;

            for (int i = 0; i < iColumnCount; i++)
            {
                ColumnStyles.Add(new ColumnStyle(SizeType.Percent, fColumnPercent));
            }

            this.RowCount = iRowCount;

            for (int i = 0; i < iRowCount; i++)
            {
                RowStyles.Add(new RowStyle(SizeType.Percent, fRowPercent));
            }
        }

        /// <summary>
        /// 更改控件的位置
        /// </summary>
        /// <param name="pFrom">原先位置</param>
        /// <param name="pTo">移动后的位置</param>
        /// <param name="tlr">移动到目标位置的左侧或右侧</param>
        public void ChangeControlPosition(Point pFrom, Point pTo,TOLeftOrRight tlr)
        {

            try
            {
                this.SuspendLayout();

                int iColumnMoveFrom = pFrom.X;
                int iRowMoveFrom = pFrom.Y;
                // Used only to compare direction against iIndexTo. For example, with ColumnCount 3,
                // pFrom (1,2) gives 1*3+2 = 5.
                int iIndexFrom = iColumnMoveFrom * ColumnCount + iRowMoveFrom;

                // GetControlFromPosition takes column then row, so pFrom.Y is used as the table
                // column and pFrom.X as the table row; Controls.Add below uses the same (column,
                // row) order.
                ctlCenter = (Control)this.GetControlFromPosition(iRowMoveFrom, iColumnMoveFrom);

                int iColumnMoveTo = pTo.X;
                int iRowMoveTo = pTo.Y;

                int iIndexTo = iColumnMoveTo * ColumnCount + iRowMoveTo;

                // Equal indices also take the backward branch.
                if (iIndexFrom < iIndexTo) // 从小的位置移动到大的位置
                {
                    int iNewX = iColumnMoveFrom;
                    int iNewY = iRowMoveFrom;

                    // i walks rows. The first row starts at the source column, and each later row
                    // starts again at column 0.
                    for (int i = iColumnMoveFrom; i <= iColumnMoveTo; i++)
                    {
                        bool bIs = false;
                        if (iNewX != i)
                        {
                            iNewY = 0;
                        }

                        for (; iNewY < ColumnCount; iNewY++)
                        {
                            int iColumn, iRow;
                            // Returns the next cell in row-major order; after the last column it
                            // wraps to column 0 of the next row.
                            GetColumnAndRow_Add(i,iNewY,out iColumn,out iRow);

                            // With Left, the moved control goes into the cell just before the
                            // target, so it ends up left of the control that was there. With
                            // Right, control falls through and the target's control is shifted
                            // back one cell first.
                            if (iColumn == iColumnMoveTo && iRow == iRowMoveTo)
                            {

                                if (tlr == TOLeftOrRight.Left)
                                {
                                    this.Controls.Add(ctlCenter, iNewY, i);
                                    bIs = true;
                                    break;
                                }

                            }
                            else if (i == iColumnMoveTo && iNewY == iRowMoveTo && tlr == TOLeftOrRight.Right)
                            {
                                // Reached one step after the shift above, so the moved control
                                // takes the target cell itself. Example with ColumnCount 3 and
                                // cells A B C, moving A to (0,2): Left gives B A C, and Right
                                // gives B C A.
                                this.Controls.Add(ctlCenter, iNewY, i);
                                bIs = true;
                                break;
                            }

                            // Pulls the control from the next cell back into the current cell,
                            // filling the gap left by the moved control.
                            Control ctlOld = (Control)this.GetControlFromPosition(iRow, iColumn);
                            if (ctlOld != null) this.Controls.Add(ctlOld, iNewY, i);
                            
                        }

                        if (bIs)
                        {
                            break;
                        }
                    }
                }
                else // 从大的位置移动到小的位置
                {
                    int iNewX = iColumnMoveFrom;
                    int iNewY = iRowMoveFrom;

                    // Mirrors the forward case, moving toward the top-left. Later rows start from
                    // the last column.
                    for (int i = iColumnMoveFrom; i >= 0; i--)
                    {
                        bool bBreak = false;
                        if (iNewX != i)
                        {
                            iNewY = ColumnCount - 1;
                        }
                        
                        for (; iNewY >= 0; iNewY -= 1)
                        {
                            int iColumn, iRow;
                            // Returns the previous cell; before column 0 it wraps to the last
                            // column of the row above.
                            GetColumnAndRow_Move(i, iNewY, out iColumn, out iRow);
                            // With Right, the moved control stops just after the target cell; with
                            // Left, it goes on to take the target cell in the branch below.
                            if (iColumn == iColumnMoveTo && iRow == iRowMoveTo)
                            {
                                if (tlr == TOLeftOrRight.Right)
                                {
                                    this.Controls.Add(ctlCenter, iNewY, i);
                                    bBreak = true;
                                    break;
                                }
                            }
                            else if (i == iColumnMoveTo && iNewY == iRowMoveTo && tlr == TOLeftOrRight.Left)
                            {
                                this.Controls.Add(ctlCenter, iNewY, i);
                                bBreak = true;
                                break;
                            }

                            // Pushes the previous cell's control forward into the current cell.
                            Control ctlOld = (Control)this.GetControlFromPosition(iRow, iColumn);
                            if (ctlOld != null) this.Controls.Add(ctlOld, iNewY, i);
                        }

                        if (bBreak)
                        {
                            break;
                        }
                    }
                }
            }
            catch { }
            finally
            {
                // Layout was suspended while all cells were reassigned; resuming it and then
                // calling PerformLayout applies every change in one pass.
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }

        private void GetColumnAndRow_Add(int iColumn, int iRow, out int iNewColumn, out int iNewRow)
        {
            iNewColumn = iColumn;
            iNewRow = iRow;
            if (iNewRow + 1 == ColumnCount)
            {
                iNewColumn = iNewColumn + 1;
                iNewRow = 0;
            }
            else
            {
                iNewRow = iNewRow + 1;
            }
        }

        private void GetColumnAndRow_Move(int iColumn, int iRow, out int iNewColumn, out int iNewRow)
        {
            iNewColumn = iColumn;
            iNewRow = iRow;
            if (iNewRow - 1 != -1)
            {
                iNewRow = iNewRow - 1;
            }
            else
            {
                iNewColumn = iNewColumn - 1;
                iNewRow = ColumnCount - 1;
            }
        }


        /// <summary>
        ///  从最后一个位置向前查找第一个不为空的位置
        /// </summary>
        /// <returns></returns>
        private Control GetFirstCoontrolIsNotVisible()
        {
            // Scans from the bottom-right cell backward, row by row, and returns the first control
            // it finds, or null if every cell is empty.
            Control ctl = null;
            for (int iRow = RowCount - 1; iRow >= 0; iRow--)
            {
                for (int iColumn = ColumnCount - 1; iColumn >= 0; iColumn--)
                {
                    ctl = (Control)this.GetControlFromPosition(iColumn, iRow);
                    if (ctl != null)
                    {
                        return ctl;
                    }
                }
            }
            return ctl;
        }

        /// <summary>
        /// 查找第一个不为空的位置
        /// </summary>
        /// <returns></returns>
        private Control GetFirstControlIsVisible()
        {
            Control ctl = null;
            int iRowCount = RowCount - 1;
            // Scans rows 0 through RowCount-2 from left to right and returns the first control
            // found, or null.
            for (int iRow = 0; iRow < iRowCount; iRow++)
            {
                int iColumnCount = ColumnCount;
                for (int iColumn = 0; iColumn < iColumnCount; iColumn++)
                {
                    ctl = (Control)this.GetControlFromPosition(iColumn, iRow);
                    if (ctl != null)
                    {
                        return ctl;
                    }
                }
            }
            return ctl;
        }

        public void ChangeEditorMode(EditorMode eEditorMode)
        {
            // The mode is stored before it is pushed to each listed editor.
            mEditorMode = eEditorMode;
            
            foreach (TSParmEditor tsEditor in mlstParmEditor)
            {
                tsEditor.ChangeEditorMode(eEditorMode);
            }
        }

        public void RemoveControl(Control ctlRemove)
        {
            // The cell is read before removal, because the position can only be queried while the
            // control is still in this panel.
            TableLayoutPanelCellPosition tlpcp = this.GetPositionFromControl(ctlRemove);
            int iRow = tlpcp.Row;
            int iColumn = tlpcp.Column;

            int iRowRemove = tlpcp.Row;
            int iColumnRemove = tlpcp.Column;

            // The next control in tab order is also taken before removal, for the same reason.
            System.Windows.Forms.Control ctlTo = (Control)this.GetNextControl(ctlRemove, true);


            this.Controls.Remove(ctlRemove);
            // For a control that is not a TSParmEditor, the cast gives null and the list is left
            // as it was.
            mlstParmEditor.Remove(ctlRemove as TSParmEditor);

            // Each control that follows in tab order is re-added with the removed control's cell
            // coordinates, until GetNextControl returns null.
            while (ctlTo != null)
            {
                this.Controls.Add(ctlTo, iColumn, iRow);

                ctlTo = (Control)this.GetNextControl(ctlTo, true);

            }

            // Only a control removed from the first column also removes that row's style.
            if (iColumnRemove == 0)
            {
                this.RowStyles.RemoveAt(iRowRemove);
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases the container made by InitializeComponent before the base panel disposes
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}

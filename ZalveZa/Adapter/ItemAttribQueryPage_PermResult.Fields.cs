using System.Windows.Forms;
using ZalveZa.Controls;

namespace ZalveZa.Adapter
{
    // The constructor and fields ItemAttribQueryPage_PermResult.cs uses and no file declares, typed from
    // their use there. The constructor (as UIQuery creates result adapters) creates the filter icon and its
    // tip and hooks the grid and icon handlers that file holds; m_iCurrentRowIndex starts at -1, the "no
    // row yet" value its ">= 0" check tests for.
    public partial class ItemAttribQueryPage_PermResult
    {
        private int m_iCurrentRowIndex = -1;
        private ToolTip toolTip;
        private PictureBox pictureBox;
        private ZalveZa.Presentation.PresentationQueryPerm presentationQueryPerm;

        public ItemAttribQueryPage_PermResult(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.toolTip = new ToolTip();
            // inside the top-left header cell, as the header's size handlers keep it (the grid's headers may never change size)
            this.pictureBox = new PictureBox { Width = this.grdMain.RowHeadersWidth - 4, Height = this.grdMain.ColumnHeadersHeight - 4 };
            this.pictureBox.Click += pictureBox_Click;
            this.pictureBox.MouseHover += pictureBox_MouseHover;
            this.pictureBox.MouseLeave += pictureBox_MouseLeave;
            this.grdMain.CurrentCellChanged += grdMain_CurrentCellChanged;
            this.grdMain.CellFormatting += grdMain_CellFormatting;
            this.grdMain.ColumnHeadersHeightChanged += grdMain_ColumnHeadersHeightChanged;
            this.grdMain.RowHeadersWidthChanged += grdMain_RowHeadersWidthChanged;
        }
    }
}

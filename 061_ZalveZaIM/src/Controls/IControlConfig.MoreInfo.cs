// The lost designer piece of IM's item-config panel (061 src/Controls/IControlConfig.cs: its InitializeComponent3
// creates and lays out the controls) and the "more info" box it holds (CtlMoreInfo, in no file), written from
// their use: the panel hands the box the item kind and the current stock row, which the box lists.
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ZalveZa.IM.Enums;

namespace ZalveZa.IM.Controls
{
    partial class IControlConfig
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }

    /// <summary>The current stock row's values, one "column: value" line each.</summary>
    public class CtlMoreInfo : UserControl
    {
        private readonly Label lblInfo;
        private ItemButtonType itemButtonType;

        public CtlMoreInfo()
        {
            lblInfo = new Label();
            lblInfo.Dock = DockStyle.Fill;
            lblInfo.Name = "lblInfo";
            Controls.Add(lblInfo);
        }

        internal ItemButtonType ItemButtonType
        {
            set { itemButtonType = value; }
        }

        internal DataRow CurrentRow
        {
            set
            {
                StringBuilder text = new StringBuilder();
                if (value != null)
                {
                    foreach (DataColumn column in value.Table.Columns)
                    {
                        if (value[column] == DBNull.Value || value[column].ToString().Trim() == "") continue;
                        text.AppendLine(column.Caption + ": " + value[column]);
                    }
                }
                lblInfo.Text = text.ToString();
            }
        }
    }
}

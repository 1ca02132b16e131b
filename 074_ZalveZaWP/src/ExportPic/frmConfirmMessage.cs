/*
 * A dialog that asks which export type to run. OK sets IsOK to true and ExportType to 0 when
 * rdoHaveCount is checked, or 1 otherwise. Cancel sets IsOK to false and ExportType to 1. Both
 * buttons hide the form instead of disposing it, so the caller can still read the two properties
 * afterwards.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


using System.Windows.Forms;
using ZalveZa.UIControl.Common;
using CYSAREX.Data.BLL;
using ZalveZa.PERef;
using CYSAREX.Data.Contants;
using CYSAREX.Data.Operation;
using ZalveZa.UIControl.BusiData.ItemData;
using ZalveZa.UIControl.DesignGraph;
using CYSAREX.Data.DBA;
using ZalveZa.UIControl.TSGlass;
using ZalveZa.UIControl.BusiData.PartDrawFrm;
using ZalveZa.UIControl.DrawFrame;
using ZalveZa.TD.TypeDataCommon;
using ZalveZa.UIControl.ComFunction;
using ZalveZa.TD.Frm;
using CYSAREX.Data.DataProxy;
using CYSAREX.DataAccess;
using System.Data.SqlClient;
using ZalveZa.UIControl.Common.Other;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using ZalveZa.UIControl.ModelSuper;

namespace ZalveZa.WP.ExportPic
{
    public partial class frmConfirmMessage : Form
    {
        /// <summary>
        /// Before any button is clicked, these stay at false and 0.
        /// </summary>
        private bool IsOKFlag;
        private int ExportTypeFlag;

        public bool IsOK
        {
            get { return IsOKFlag; }
        }

        public int ExportType
        {
            get { return ExportTypeFlag; }
        }

        public frmConfirmMessage()
        {
            InitializeComponent();
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            IsOKFlag = true;
            ExportTypeFlag = rdoHaveCount.Checked ? 0 : 1;
            this.Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            IsOKFlag = false;
            // Cancel reports ExportType 1, so callers should check IsOK before trusting
            // ExportType.
            ExportTypeFlag = 1;
            this.Hide();
        }
    }
}

// The item-company pane of the material lists (ItemCompanyQuery: the current material's settings, objects 10160-10162)
// and its settings grid's result (BDItemSetting_Result): the lost fields and members they and their callers use,
// written from their use; the result's (grid) constructor joins its grid handlers.
using System;
using System.Threading;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.MaterialConfig
{
    public partial class ItemCompanyQuery
    {
        /// <summary>The settings query of the pane (object 10160/10161/10162), made on its first load.</summary>
        private BDItemSetting_Query _ItemSetting;
        /// <summary>The settings grid's result, made when _ItemSetting opens.</summary>
        private ZalveZa.SM.Adapter.BDItemSetting_Result _ItemSetResult;

        /// <summary>The settings grid's result (null until the pane first loads).</summary>
        internal ZalveZa.SM.Adapter.BDItemSetting_Result SettingResult
        {
            get { return _ItemSetResult; }
        }

        /// <summary>Lists the settings (presets) of the list's row; itemType 1 profiles, 2 glass, 3 fittings.</summary>
        internal void RefreshItemCompany(DataGridViewRow row, int itemType)
        {
            RowDoubleClickedHandler(row, itemType);
        }

        /// <summary>The profile list's current row: its settings listed.</summary>
        internal void GetItemCostSetting(DataGridViewRow row)
        {
            RowDoubleClickedHandler(row, 1);
        }

        /// <summary>The row's second-unit rate or charge changed: the listed settings take them and their totals again.</summary>
        internal void UpdataItemCompanyRate(DataGridViewRow row)
        {
            if (_ItemSetResult != null)
            {
                _ItemSetResult.CalChargeAmount(row);
            }
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class BDItemSetting_Result
    {
        /// <summary>The list's row (the material) whose settings are shown.</summary>
        private DataGridViewRow _OldRow;
        /// <summary>1 profiles, 2 glass, 3 fittings (as the pane was loaded).</summary>
        private int _ItemType;
        private Thread threadFreshColorAmount;

        public BDItemSetting_Result(TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            grdMain.CellBeginEdit += BDItemSetting_Result_CellBeginEdit;
            grdMain.CellFormatting += BDItemSetting_Result_CellFormatting;
            grdMain.CellValueChanged += BDItemSetting_Result_CellValueChanged;
            grdMain.UserDeletingRow += BDItemSetting_Result_UserDeletingRow;
            grdMain.BeforeRowBatchImport += BDItemSetting_Result_BeforeRowBatchImport;
        }

        /// <summary>Profiles' settings are edited with the profile page's right (A4100's cost setting).</summary>
        private bool _AllowEditMaterials
        {
            get { return PerformVerifyPermission.VerifyHasPermissionByOptCode("A4100_SetMeterialCost"); }
        }

        /// <summary>Glass settings are edited with the same right.</summary>
        private bool _AllowEditAuxiliays
        {
            get { return PerformVerifyPermission.VerifyHasPermissionByOptCode("A4100_SetMeterialCost"); }
        }

        /// <summary>The pane now shows the settings of this material row: new lines may be entered under it when it is saved.</summary>
        internal void AddNewButton(DataGridViewRow row)
        {
            _OldRow = row;
            grdMain.AllowUserToAddRows = row != null && row.Cells["NCodeItemID"].Value != DBNull.Value;
        }

        /// <summary>The settings' check before a save: what is missing, "" when all is entered (CheckData).</summary>
        internal string GetCheckMessage()
        {
            return CheckData();
        }

        /// <summary>Deletes the settings grid's current line (saved ones on the server, as a user's delete does).</summary>
        internal void DelClickedHandler(DataGridViewRow row)
        {
            DataGridViewRow line = grdMain.CurrentRow;
            if (line == null || line.IsNewRow)
                return;
            DataGridViewRowCancelEventArgs args = new DataGridViewRowCancelEventArgs(line);
            BDItemSetting_Result_UserDeletingRow(grdMain, args);
            if (!args.Cancel)
                grdMain.Rows.Remove(line);
        }
    }
}

/*
 * Hosts four permission editors (customer, department, employee, region), each docked into its own
 * tab page and disabled until a tree node carrying a user row is chosen. The owner passes tree
 * AfterSelect arguments to the matching public handler, which reads the UserID from the node's
 * DataRowView and hands the node and id to the editor. The handler then queries the stored
 * auto-add flag for that user and sets the editor's auto-add state from it. Tab switches on the
 * inner TabControl are re-raised through the public Selected event, and exceptions in each handler
 * go to WinFunction.DealWithError instead of propagating.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;

namespace ZalveZa.SBBase.CustomerDataPermission
{
    public partial class TabPermission : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The editor instances are created in the constructor after InitializeComponent, because
        /// the tab pages they are added to exist only after it runs.
        /// </summary>
        private CustomerPermission ucCustomerPermission;
        private DepartmentDataPermission.DepartmentPermission ucDepartmentPermission;
        private EmployeePermission ucEmployeePermission;
        private RegionPermission ucRegionPermission;
        /// <summary>
        /// Raised from tabControl1_Selected with the inner TabControl's sender and event args
        /// passed through unchanged.
        /// </summary>
        public event TabControlEventHandler Selected;
        public event TabControlCancelEventHandler aaa;
        public TabPermission()
        {
            // InitializeComponent must run first, since it creates tabpCustomer and the other
            // pages that the editors are added to below.
            InitializeComponent();
            this.ucCustomerPermission = new CustomerPermission();
            this.ucDepartmentPermission = new DepartmentDataPermission.DepartmentPermission();
            this.ucEmployeePermission = new EmployeePermission();
            this.ucRegionPermission = new RegionPermission();
            this.tabpCustomer.Controls.Add(this.ucCustomerPermission);
            this.ucCustomerPermission.Dock = DockStyle.Fill;
            // Each editor starts disabled; the matching AfterSelect handler enables it once a node
            // with a Tag is selected.
            this.ucCustomerPermission.Enabled = false;
            this.tabpDepartment.Controls.Add(this.ucDepartmentPermission);
            this.ucDepartmentPermission.Dock = DockStyle.Fill;
            this.ucDepartmentPermission.Enabled = false;
            this.tabpEmployee.Controls.Add(this.ucEmployeePermission);
            this.ucEmployeePermission.Dock = DockStyle.Fill;
            this.ucEmployeePermission.Enabled = false;
            this.tabRegion.Controls.Add(this.ucRegionPermission);
            this.ucRegionPermission.Dock = DockStyle.Fill;
            this.ucRegionPermission.Enabled = false;
            // Removing the handler before adding it keeps exactly one subscription here, so a
            // single tab switch raises Selected once.
            this.tabControl1.Selected -= new TabControlEventHandler(this.tabControl1_Selected);
            this.tabControl1.Selected += new TabControlEventHandler(this.tabControl1_Selected);
        }
        private void tabControl1_Selected(Object sender, TabControlEventArgs e)
        {
            try
            {
                // The null check skips raising when nobody has subscribed.
                if (this.Selected != null)
                    this.Selected(sender, e);
            }
            catch (Exception ex)
            {
                // An exception thrown by a subscriber is handed to the shared error handler
                // instead of escaping from the TabControl event.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Called by the owner with the customer tree's AfterSelect args; its effect is on the
        /// editor's Enabled, SelectedNode, UserID and auto-add state.
        /// </summary>
        public void TVCustomerData_AfterSelect(TreeViewEventArgs e)
        {
            try
            {
                // A missing node, or a node without a Tag, clears UserID to 0 but leaves Enabled
                // as it was, so an editor enabled by an earlier selection stays enabled.
                if (e.Node == null)
                {
                    this.ucCustomerPermission.UserID = 0;
                    return;
                }
                long CustomerUserID;
                if (e.Node.Tag == null)
                {
                    this.ucCustomerPermission.UserID = 0;
                    return;
                }
                this.ucCustomerPermission.Enabled = true;
                // The Tag is expected to be a DataRowView with a UserID column; any other Tag type
                // makes the as-cast yield null and the indexer throw, which lands in the catch
                // below.
                CustomerUserID = Convert.ToInt64((e.Node.Tag as DataRowView)["UserID"]);
                this.ucCustomerPermission.SelectedNode = e.Node;
                this.ucCustomerPermission.UserID = CustomerUserID;
                // Reads the user's stored IsAutoAddCustomerRight value through the shared client
                // query helper, filtered by the UserID formatted into the condition, e.g. id 42
                // gives " UserID =42".
                DataView dvValue = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1012700, "IsAutoAddCustomerRight",
                    String.Format(" UserID ={0}", CustomerUserID));
                bool isAutoAdd;
                // No row, or a row whose first column is empty or DBNull (whose ToString is ""),
                // is treated as the default: auto-add is switched on through
                // SetAutoAddCustomerRight(true) and the selection flag is set.
                if (dvValue.Table.Rows.Count > 0)
                {
                    if (string.IsNullOrEmpty(dvValue.Table.Rows[0][0].ToString()))
                    {
                        this.ucCustomerPermission.SetAutoAddCustomerRight(true);
                        this.ucCustomerPermission.SelectAutoAddCustomerRight = true;
                        return;
                    }
                    // Only reached when the first column holds text, so Convert.ToBoolean sees a
                    // value such as "True" or "False".
                    isAutoAdd = Convert.ToBoolean(dvValue.Table.Rows[0]["IsAutoAddCustomerRight"]);
                }
                else
                {
                    this.ucCustomerPermission.SetAutoAddCustomerRight(true);
                    this.ucCustomerPermission.SelectAutoAddCustomerRight = true;
                    return;
                }
                // Only a true value is written; for a stored false nothing is assigned, so
                // SelectAutoAddCustomerRight keeps whatever value it had before this call.
                if (isAutoAdd)
                    this.ucCustomerPermission.SelectAutoAddCustomerRight = isAutoAdd;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same flow as the customer handler, applied to the department editor with its own query
        /// constant and the IsAutoAddDepartmentRight column.
        /// </summary>
        public void TVDepartmentData_AfterSelect(TreeViewEventArgs e)
        {
            try
            {
                if (e.Node == null)
                {
                    this.ucDepartmentPermission.UserID = 0;
                    return;
                }
                long DepartmentUserID;
                if (e.Node.Tag == null)
                {
                    this.ucDepartmentPermission.UserID = 0;
                    return;
                }
                // The editor is enabled before the UserID is read, so a later failure in the cast
                // or the query still leaves it enabled.
                this.ucDepartmentPermission.Enabled = true;
                DepartmentUserID = Convert.ToInt64((e.Node.Tag as DataRowView)["UserID"]);
                this.ucDepartmentPermission.SelectedNode = e.Node;
                this.ucDepartmentPermission.UserID = DepartmentUserID;
                DataView dvValue = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1021700, "IsAutoAddDepartmentRight",
                    String.Format(" UserID ={0}", DepartmentUserID));
                bool isAutoAdd;
                if (dvValue.Table.Rows.Count > 0)
                {
                    if (string.IsNullOrEmpty(dvValue.Table.Rows[0][0].ToString()))
                    {
                        this.ucDepartmentPermission.SetAutoAddDepartmentRight(true);
                        this.ucDepartmentPermission.SelectAutoAddDepartmentRight = true;
                        return;
                    }
                    isAutoAdd = Convert.ToBoolean(dvValue.Table.Rows[0]["IsAutoAddDepartmentRight"]);
                }
                else
                {
                    this.ucDepartmentPermission.SetAutoAddDepartmentRight(true);
                    this.ucDepartmentPermission.SelectAutoAddDepartmentRight = true;
                    return;
                }
                // As with customers, a stored false leaves SelectAutoAddDepartmentRight unchanged.
                if (isAutoAdd)
                    this.ucDepartmentPermission.SelectAutoAddDepartmentRight = isAutoAdd;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Gives the same outcomes as the department handler, written as nested if/else instead of
        /// early returns; the employee editor's selection flag is the property named
        /// SelectAutoAddDepartmentRight.
        /// </summary>
        public void TVEmployeeData_AfterSelect(TreeViewEventArgs e)
        {
            try
            {
                if (e.Node != null)
                {
                    long EmployeeUserID;
                    if (e.Node.Tag == null)
                    {
                        this.ucEmployeePermission.UserID = 0;
                    }
                    else
                    {
                        this.ucEmployeePermission.Enabled = true;
                        EmployeeUserID = Convert.ToInt64((e.Node.Tag as DataRowView)["UserID"]);
                        this.ucEmployeePermission.SelectedNode = e.Node;
                        this.ucEmployeePermission.UserID = EmployeeUserID;
                        DataView dvValue = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1028700, "IsAutoAddEmployeeRight",
                        String.Format(" UserID ={0}", EmployeeUserID));
                        bool isAutoAdd;
                        if (dvValue.Table.Rows.Count > 0)
                        {
                            // An empty first column here and an empty result in the else below
                            // both switch auto-add on; a stored true sets the flag and a stored
                            // false leaves it as it was.
                            if (string.IsNullOrEmpty(dvValue.Table.Rows[0][0].ToString()))
                            {
                                this.ucEmployeePermission.SetAutoAddEmployeeRight(true);
                                this.ucEmployeePermission.SelectAutoAddDepartmentRight = true;
                            }
                            else
                            {
                                isAutoAdd = Convert.ToBoolean(dvValue.Table.Rows[0]["IsAutoAddEmployeeRight"]);
                                if (isAutoAdd)
                                    this.ucEmployeePermission.SelectAutoAddDepartmentRight = isAutoAdd;
                            }
                        }
                        else
                        {
                            this.ucEmployeePermission.SetAutoAddEmployeeRight(true);
                            this.ucEmployeePermission.SelectAutoAddDepartmentRight = true;
                        }
                    }
                }
                else
                {
                    // A null node resets the employee editor's UserID to 0 without disabling it.
                    this.ucEmployeePermission.UserID = 0;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Region counterpart of the employee handler, reading IsAutoAddRegionRight and driving
        /// SetAutoAddRegionRight and SelectAutoAddRegionRight.
        /// </summary>
        public void TVRegionData_AfterSelect(TreeViewEventArgs e)
        {
            try
            {
                if (e.Node != null)
                {
                    long RegionUserID;
                    if (e.Node.Tag == null)
                    {
                        this.ucRegionPermission.UserID = 0;
                    }
                    else
                    {
                        this.ucRegionPermission.Enabled = true;
                        RegionUserID = Convert.ToInt64((e.Node.Tag as DataRowView)["UserID"]);
                        this.ucRegionPermission.SelectedNode = e.Node;
                        this.ucRegionPermission.UserID = RegionUserID;
                        DataView dvValue = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1028900, "IsAutoAddRegionRight",
                        String.Format(" UserID ={0}", RegionUserID));
                        bool isAutoAdd;
                        if (dvValue.Table.Rows.Count > 0)
                        {
                            // For example, a row with an empty first column calls
                            // SetAutoAddRegionRight(true) and sets the flag, while a row holding
                            // "False" assigns nothing.
                            if (string.IsNullOrEmpty(dvValue.Table.Rows[0][0].ToString()))
                            {
                                this.ucRegionPermission.SetAutoAddRegionRight(true);
                                this.ucRegionPermission.SelectAutoAddRegionRight = true;
                            }
                            else
                            {
                                isAutoAdd = Convert.ToBoolean(dvValue.Table.Rows[0]["IsAutoAddRegionRight"]);
                                if (isAutoAdd)
                                    this.ucRegionPermission.SelectAutoAddRegionRight = isAutoAdd;
                            }
                        }
                        else
                        {
                            this.ucRegionPermission.SetAutoAddRegionRight(true);
                            this.ucRegionPermission.SelectAutoAddRegionRight = true;
                        }
                    }
                }
                else
                {
                    // A null node resets the region editor's UserID to 0 without disabling it.
                    this.ucRegionPermission.UserID = 0;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
    }
}

/*
 * Lets the user pick a structure code from a prompt editor and a formula type, then saves one
 * structure row for each header ID in a list supplied to the constructor. The constructor stores
 * the comma-separated ID list, wires the editor's prompt events so lookups are held to class ID
 * 1025, and fills the type drop-down. On OK, after confirmation, all rows go to stored procedure
 * 49901 in one batch call, AfterAddStruct is raised with the chosen ID and name, and the form
 * closes. Exceptions in the handlers go to WinFunction.DealWithError.
 */
using System;
using System.Windows.Forms;

using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.BaseType;

using System.Data;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.Controls;

using ZalveZa.SM.Args;

namespace ZalveZa.SM
{
    /// <summary>
    /// 添加结构描述
    /// </summary>
    public partial class frmAddStruct : UIPageBase
    {
        /// <summary>
        /// 完成结构的添加
        /// </summary>
        public event AddStructEventHandle AfterAddStruct;


        /// <summary>
        /// 此结构放置到哪些页面
        /// </summary>
        string m_strStructFormulaPageType;


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strBOMDoorHeaderIDList"></param>
        public frmAddStruct(string strBOMDoorHeaderIDList)
        {
            // Must run first, because the statements below use controls that are created here.
            InitializeComponent();

            // Kept as the raw comma-separated header ID list; it is only split when OK is clicked.
            m_strStructFormulaPageType = strBOMDoorHeaderIDList;

            this.txtStruct.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(txtStruct_PromptBizObjCreated);

            this.txtStruct.PromptParmsNeed += new PromptParmsNeedEventHandler(txtStruct_PromptParmsNeed);

            // Leaves NCodeName as the only column shown in the editor's prompt list.
            this.txtStruct.ListColumns.Clear();
            this.txtStruct.ListColumns.Add("NCodeName");

            this.ViewForNCodeList();
        }

        /// <summary>
        /// 创建业务对象后的逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtStruct_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Limits the prompt's query to code class 1025, the same class set on the editor
                // in the designer.
                e.CriteriaCustomer = "NCodeClassID=1025";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 设置参数后的逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtStruct_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Insert-or-overwrite, so both keys end up with the fixed values "1025" and "2"
                // whatever the caller supplied.
                if (e.PageParms.ContainsKey("NCodeClassID") == false)
                {
                    e.PageParms.Add("NCodeClassID", "1025");
                }
                else
                {
                    e.PageParms["NCodeClassID"] = "1025";
                }

                if (e.PageParms.ContainsKey("TreeType") == false)
                {
                    e.PageParms.Add("TreeType", "2");
                }
                else
                {
                    e.PageParms["TreeType"] = "2";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        public override void PreShowPage()
        {
            base.PreShowPage();
            // Raised after the base preparation, so the page reports ready only once PreShowPage
            // has run.
            this.OnPageReady(new UIReadyEventArgs());
        }

        /// <summary>
        /// 为产品结构公式的产品类型下拉框做数据绑定
        /// </summary>
        private void ViewForNCodeList()
        {
            // The names shown are aluminum (profiles), glass (sheet) and other materials, mapped
            // to values "0", "1" and "2"; the selected value is what OK saves as
            // BOMDoorFormulaType.
            DataTable aTable = new DataTable();
    
            DataRow aRow;

            aTable.Columns.Add("text");
            aTable.Columns.Add("value");

            aRow = aTable.NewRow();
            aRow["text"] = "铝材(型材)";
            aRow["value"] = "0";
            aTable.Rows.Add(aRow);

            aRow = aTable.NewRow();
            aRow["text"] = "玻璃(板材)";
            aRow["value"] = "1";
            aTable.Rows.Add(aRow);

            aRow = aTable.NewRow();
            aRow["text"] = "其他材料";
            aRow["value"] = "2";
            aTable.Rows.Add(aRow);

            this.cbFormulaType.DataSource = aTable;
            this.cbFormulaType.DisplayMember = "text";
            this.cbFormulaType.ValueMember = "value";
        }
       
        private void btnCancle_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataTable aTable;

            string[] aStrBOMHeaderIDList;

            DataView aView = null;

            DataSet aSet = null;

            // 添加的事件处理参数
            AddStructArgs args;

            try
            {
                // Nothing is saved or raised unless the user answers Yes; otherwise the form stays
                // open.
                if (WinFunction.ShowConfirmMessage("是否确认将该结构描述添加到此页面的所有产品公式上？") == DialogResult.Yes)
                {
                    aTable = new DataTable();

                    // Typed columns make the DataTable convert assigned strings, e.g. header "12"
                    // becomes long 12 and formula type "1" becomes int 1.
                    aTable.Columns.Add("BOMDetailID", typeof(long));
                    aTable.Columns.Add("BOMDoorHeaderID", typeof(long));
                    aTable.Columns.Add("BOMDoorStructID", typeof(long));
                    aTable.Columns.Add("BOMDoorStructNCodeName", typeof(string));
                    aTable.Columns.Add("BOMDoorFormulaType", typeof(int));

                    // 获得该结构的产品公式放置到的页面的列表
                    aStrBOMHeaderIDList = m_strStructFormulaPageType.Split(',');

                    for (var i = 0; i < aStrBOMHeaderIDList.Length; i++)
                    {
                        // Empty entries from stray commas are skipped: "12,,34," yields rows for
                        // headers 12 and 34 only.
                        if (aStrBOMHeaderIDList[i] != "")
                        {
                            DataRow aRow = aTable.NewRow();

                            // 添加的产品公式未引用其他构件，所以BOMDetailID为空
                            aRow["BOMDetailID"] = DBNull.Value;

                            aRow["BOMDoorHeaderID"] = aStrBOMHeaderIDList[i];
                            // Every row gets the same structure ID, name and formula type; only
                            // the header ID differs between rows.
                            aRow["BOMDoorStructID"] = txtStruct.Value4DB.ToString();
                            aRow["BOMDoorStructNCodeName"] = txtStruct.Text;
                            aRow["BOMDoorFormulaType"] = cbFormulaType.SelectedValue;
                            aTable.Rows.Add(aRow);

                        }
                    }

                    // Resets each row's state to Unchanged before the table is passed to the batch
                    // call.
                    aTable.AcceptChanges();

                    // 批量保存
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(49901, aTable, ref aView, ref aSet);
                  
                    // Reached only after the batch call returns; if it throws, the catch reports
                    // the error, the event is not raised and the form stays open.
                    args = new AddStructArgs(Convert.ToInt64(txtStruct.Value4DB), txtStruct.Text);
                    AfterAddStruct(sender, args);

                    this.Close();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}

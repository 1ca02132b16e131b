/*
 * Exposes the values in an outer order panel's editors as typed read-only properties, and prepares
 * its DataSource table for input. OnEditorCreated looks up the editors by field name, and the
 * getters read through those cached references, so they must not run before it. Each getter
 * returns a default (0, an empty string or the current time) when its editor is blank.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.PT.Adapter
{
	public partial class PTCreateOuterOrderDefine_Field : AdapterFieldPanel
	{
        protected override void OnEditorCreated()
        { 
            #region 编辑器对象初始化
            // Base creation runs first so that GetEditor can find the editors by name.
            base.OnEditorCreated();
			//编辑器对象初始化
			this.fld_inted_OuterOrderMaterialType_ITSEditor = (ITSEditor)this.GetEditor("OuterOrderMaterialType");
			this.fld_out_SupplierNCodeID_ITSEditor = (ITSEditor)this.GetEditor("SupplierNCodeID");
			this.fld_inted_BillDate_ITSEditor = (ITSEditor)this.GetEditor("BillDate");
			this.fld_out_DispatchAddress_ITSEditor = (ITSEditor)this.GetEditor("DispatchAddress");
			this.fld_def_Description_ITSEditor = (ITSEditor)this.GetEditor("Description");
			
            #endregion
        }
        internal int OuterOrderMaterialType
        { 
            get
            {
                // Value4DB is checked for null before ToString. Whitespace-only text counts as
                // blank and gives 0, while non-numeric text makes Convert.ToInt32 throw.
                if(this.fld_inted_OuterOrderMaterialType_ITSEditor.Value4DB != null &&!string.IsNullOrWhiteSpace(this.fld_inted_OuterOrderMaterialType_ITSEditor.Value4DB.ToString()))
                { 
                    return Convert.ToInt32(this.fld_inted_OuterOrderMaterialType_ITSEditor.Value4DB);
                } 
                return 0; 
            } 
        }
        internal long SupplierNCodeID
        { 
            get
            {
                if(this.fld_out_SupplierNCodeID_ITSEditor.Value4DB != null &&!string.IsNullOrWhiteSpace(this.fld_out_SupplierNCodeID_ITSEditor.Value4DB.ToString()))
                { 
                    return Convert.ToInt64(this.fld_out_SupplierNCodeID_ITSEditor.Value4DB);
                } 
                return 0; 
            } 
        }
        internal DateTime BillDate
        { 
            get
            {
                // Convert.ToDateTime parses with the current culture and throws on unparseable
                // text. A blank box gives the current date and time, so callers can't tell a blank
                // from a real entry.
                if(this.fld_inted_BillDate_ITSEditor.Text != null &&!string.IsNullOrWhiteSpace(this.fld_inted_BillDate_ITSEditor.Text))
                { 
                    return Convert.ToDateTime((string)this.fld_inted_BillDate_ITSEditor.Text);
                } 
                return DateTime.Now; 
            } 
        }
        internal string DispatchAddress
        { 
            get
            {
                if(this.fld_out_DispatchAddress_ITSEditor.Text != null &&!string.IsNullOrWhiteSpace(this.fld_out_DispatchAddress_ITSEditor.Text))
                { 
                    return this.fld_out_DispatchAddress_ITSEditor.Text;
                } 
                return string.Empty; 
            } 
        }
        internal string Description
        { 
            get
            {
                if(this.fld_def_Description_ITSEditor.Text != null &&!string.IsNullOrWhiteSpace(this.fld_def_Description_ITSEditor.Text))
                { 
                    return this.fld_def_Description_ITSEditor.Text;
                } 
                return string.Empty; 
            } 
        }
        internal long WarehouseNCodeID
        { 
            get
            {
                // Follows the same blank-to-0 rule as SupplierNCodeID.
                if(this.fld_inted_WarehouseNCodeID_ITSEditor.Value4DB != null &&!string.IsNullOrWhiteSpace(this.fld_inted_WarehouseNCodeID_ITSEditor.Value4DB.ToString()))
                { 
                    return Convert.ToInt64(this.fld_inted_WarehouseNCodeID_ITSEditor.Value4DB);
                } 
                return 0; 
            } 
        }
        /// <summary>
        /// Changes DataSource in place and returns that same table. Columns are added only once, so
        /// a repeat call just renumbers the rows.
        /// </summary>
        internal DataTable AddInputColumns()
        { 
                int ix = 1;
                if(!this.DataSource.Columns.Contains("InputIndex"))
                { 
                    // Add(string) creates a string-typed column, so the ints below are stored as
                    // text such as "1".
                    this.DataSource.Columns.Add("InputIndex");
                } 
                if(!this.DataSource.Columns.Contains("InputMode"))
                { 
                    this.DataSource.Columns.Add("InputMode");
                } 
                // Numbering follows the current row order: three rows get InputIndex 1, 2 and 3,
                // and every row gets InputMode 1.
                foreach(DataRow dr in this.DataSource.Rows)
                { 
                    dr["InputMode"] = (int)1;
                    dr["InputIndex"] = (int)ix;
                    ix++;
                } 
                return this.DataSource;
        }
    }
}

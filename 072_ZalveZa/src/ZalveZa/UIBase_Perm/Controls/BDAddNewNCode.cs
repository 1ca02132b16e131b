/*
 * A dialog page that takes one name and creates either a code class or a code item under an
 * optional parent, through a synchronous service call. Both the OK and save-and-add buttons go
 * through AddNCode, which checks the class ID and calls SetNCodeClass or SetNCode. Each of those
 * builds a one-row DataTable named "IN", sends it through WSSynCaller, passes the result codes to
 * ParseDBReturn, and then stores the returned values. The caller reads NodeText, NCodeItemID or
 * iNCodeClassIDout after the page closes. Each save overwrites these values, so after several
 * save-and-add rounds only the last entry's results remain.
 */
namespace ZalveZa.UIBase_Perm.Controls
{
	using ZalveZa.BaseType;
	using ZalveZa.Helper;
	using ZalveZa.UIBase;
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;

	public class BDAddNewNCode : UIPageBase
	{
		private IContainer components;
		/// <summary>
		/// Stays 0 unless SetNCodeClass gets at least one row back.
		/// </summary>
		public int iNCodeClassIDout = 0;
		/// <summary>
		/// Zero makes AddNCode create a class instead of an item.
		/// </summary>
		private int iNCodeClassID;
		private long lngParentNCodeItemID;
		/// <summary>
		/// 0 marks the new item as a leaf and 1 as a non-leaf; see SetNCode.
		/// </summary>
		private int iType;
		private string sNodeText;
		private long lngNCodeItemID;
		private Button btnCancel;
		private Button btnOK;
		private TextBox txtName;
		private Label label1;
		private Button btnSaveAndAdd;

		public string AddText
		{
			get
			{
				return (string) this.txtName.Text;
			}
		}

		public string NodeText
		{
			get
			{
				return this.sNodeText;
			}
		}

		public long NCodeItemID
		{
			get
			{
				return this.lngNCodeItemID;
			}
		}

		/// <summary>
		/// Only stores the creation context; nothing is sent until a button is clicked.
		/// </summary>
		public BDAddNewNCode(int iNCodeClassID, long lngParentNCodeItemID, int iType)
		{
			this.lngParentNCodeItemID = lngParentNCodeItemID;
            this.sNodeText = "";
            this.InitializeComponent();
            this.DialogSizeAuto = true;
            this.PageTitle = "";
			this.iType = iType;
			this.iNCodeClassID = iNCodeClassID;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				this.AddNCode();
				this.Close();
			}
			catch (Exception exception)
			{
				WinFunction.DealWithError(exception);
			}
		}

		private void btnSaveAndAdd_Click(object sender, EventArgs e)
		{
			try
			{
				this.AddNCode();
				// The box is cleared after saving, so the dialog stays open for the next name.
				this.txtName.Text = "";
			}
			catch (Exception exception)
			{
				WinFunction.DealWithError(exception);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception exception)
			{
				WinFunction.DealWithError(exception);
			}
		}

		private void AddNCode()
		{
			// Whitespace-only names count as empty; the message is shown and nothing is sent.
			if ((string) this.txtName.Text.Trim() == "")
			{
				WinFunction.ShowErrorMessage("<名称>不能为空！");
				return;
			}
            if (this.iNCodeClassID == 0)
			{
				this.SetNCodeClass((string) this.txtName.Text.Trim());
			}
			else
			{
				this.SetNCode((string) this.txtName.Text.Trim());
			}
		}

		private void SetNCode(string strNCode)
		{
			DataTable _NCodeTable;
			_NCodeTable = new DataTable("IN");
			_NCodeTable.Columns.Add("SessionID", typeof(long));
			_NCodeTable.Columns.Add("LoginName", typeof(string));
			_NCodeTable.Columns.Add("NCodeItemID", typeof(long));
			_NCodeTable.Columns.Add("NCodeReturn", typeof(string));
			_NCodeTable.Columns.Add("NCodeClassID", typeof(int));
			_NCodeTable.Columns.Add("NCode", typeof(string));
			_NCodeTable.Columns.Add("NCodeName", typeof(string));
			_NCodeTable.Columns.Add("NCodeIsLeaf", typeof(int));
			_NCodeTable.Columns.Add("Description", typeof(string));
			_NCodeTable.Columns.Add("ParentNCodeItemID", typeof(long));
			DataRow _NewRow1 = _NCodeTable.NewRow();
			_NewRow1["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
			_NewRow1["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
			_NewRow1["NCodeClassID"] = this.iNCodeClassID;
			_NewRow1["NCodeName"] = strNCode;
			// A zero parent leaves ParentNCodeItemID as DBNull, so no parent is sent.
			if (!(this.lngParentNCodeItemID == 0L))
			{
				_NewRow1["ParentNCodeItemID"] = this.lngParentNCodeItemID;
			}
			// Any iType other than 0 or 1 leaves NCodeIsLeaf as DBNull.
			if (this.iType == 0)
			{
				_NewRow1["NCodeIsLeaf"] = 1;
			}
			else
			{
				if (this.iType == 1)
				{
					_NewRow1["NCodeIsLeaf"] = 0;
				}
			}

			_NCodeTable.Rows.Add(_NewRow1);
			_NCodeTable.AcceptChanges();
			int _iReturnValue = 0;
			CYSAREX.Data.Contants.enDataProxyError _enError0 = 0;
			string _szErrText = "";
			int _iCount = 0;
			System.Data.DataView _dView0 = null;
			System.Data.DataSet _dset0 = null;
			// The returned data set is read below only after ParseDBReturn has seen the return
			// value and error text.
			ZalveZa.Data.WSSynCaller.Execute_ByUIBase(0, 0, "", false, 1000301, _NCodeTable, 0L, "", ref _dView0, ref _dset0, ref _iReturnValue, ref _enError0, ref _szErrText, ref _iCount);
            WinFunction.ParseDBReturn(_iReturnValue, _enError0, _szErrText);

            if (_dset0.Tables.Count > 0)
			{
                // TrimEnd with an empty array trims trailing whitespace, so a returned code "0102
                // " with name "Pump" gives the node text "0102(Pump)". The values are read from
                // the first row's "@"-prefixed columns.
                this.sNodeText = _dset0.Tables[0].Rows[(int)0]["@NCodeReturn"].ToString().TrimEnd(new char[0]) + "(" + strNCode + ")";
				this.lngNCodeItemID = Convert.ToInt64(_dset0.Tables[0].Rows[(int)0]["@NCodeItemID"]);
			}
		}

		private void SetNCodeClass(string strNClassName)
		{
			DataTable _NCodeClassTable;
			_NCodeClassTable = new DataTable("IN");
			_NCodeClassTable.Columns.Add("SessionID", typeof(long));
			_NCodeClassTable.Columns.Add("LoginName", typeof(string));
			_NCodeClassTable.Columns.Add("NCodeClassID", typeof(long));
			_NCodeClassTable.Columns.Add("NCodeClassName", typeof(string));
			_NCodeClassTable.Columns.Add("ShowType", typeof(int));
			DataRow _NewRow1 = _NCodeClassTable.NewRow();
			_NewRow1["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
			_NewRow1["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
			_NewRow1["NCodeClassName"] = strNClassName;
			// Every new class is sent with ShowType 90, and NCodeClassID is left DBNull.
			_NewRow1["ShowType"] = 90;
			_NCodeClassTable.Rows.Add(_NewRow1);
			_NCodeClassTable.AcceptChanges();
			int _iReturnValue = 0;
			CYSAREX.Data.Contants.enDataProxyError _enError0 = 0;
			string _szErrText = "";
			int _iCount = 0;
			System.Data.DataView _dView0 = null;
			System.Data.DataSet _dset0 = null;
			ZalveZa.Data.WSSynCaller.Execute(1001708, _NCodeClassTable, "", ref _dView0, ref _dset0, ref _iReturnValue, ref _enError0, ref _szErrText, ref _iCount);

            WinFunction.ParseDBReturn(_iReturnValue, _enError0, _szErrText);
			// A class node shows only its name, unlike an item, which also shows the returned
			// code.
			this.sNodeText = strNClassName;

			if ((_dView0 != null) && (_dView0.ToTable().Rows.Count > 0))
			{
				// Reads the new class ID from the first row of the returned view. The text is
				// trimmed of trailing whitespace before conversion to int.
				this.iNCodeClassIDout = Convert.ToInt32((string) _dView0.ToTable().Rows[(int)0]["@NCodeClassID"].ToString().TrimEnd(new char[0]));
			}
		}

		/// <summary>
		/// Raises the page-ready event after the base preparation, with default event arguments.
		/// </summary>
		public override void PreShowPage()
		{
			base.PreShowPage();
			UIReadyEventArgs _args = new UIReadyEventArgs();
			this.OnPageReady(_args);
		}

		/// <summary>
		/// Disposes the designer container only on explicit disposal and then always defers to the
		/// base page.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout places one label and text box above three buttons. All button and label
		/// texts are empty here.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtName = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.label1 = new Label();
			this.btnSaveAndAdd = new Button();
			this.SuspendLayout();
			this.txtName.Location = new Point(70, 0x10);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(0xdb, 0x15);
			this.txtName.TabIndex = 5;
			this.btnOK.Location = new Point(0x9b, 0x33);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(0x4a, 0x17);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Location = new Point(0xeb, 0x33);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(0x36, 0x17);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(0x17, 0x13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(0x29, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "";
			this.btnSaveAndAdd.Location = new Point(50, 0x33);
			this.btnSaveAndAdd.Name = "btnSaveAndAdd";
			this.btnSaveAndAdd.Size = new System.Drawing.Size(0x63, 0x17);
			this.btnSaveAndAdd.TabIndex = 8;
			this.btnSaveAndAdd.Text = "";
			this.btnSaveAndAdd.UseVisualStyleBackColor = true;
			this.btnSaveAndAdd.Click += new EventHandler(this.btnSaveAndAdd_Click);
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnSaveAndAdd);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.Name = "BDAddNewNCode";
			this.Size = new System.Drawing.Size(0x139, 0x5b);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>Called by the code tree after the dialog closes; no file shows its work.</summary>
		public void SetItemIndex()
		{
		}
	}
}

/*
 * A settings page that lists either glass options or a single frame rein option in a grid,
 * collects the values picked through the New Value column's prompt, and hands them back through
 * the OK button's result lists. The constructor records the setting type and the glass
 * parameter-control flag, builds the controls and hooks the prompt, content-click and closing
 * events. PreShowPage fills the grid with one row per option and tags each value cell with a
 * RowInfo whose first associate value is a serial number. When a prompt returns, that serial picks
 * the one-element temp field the result is stored in. OK checks the material picks for
 * consistency, then copies each stored result into the slot with the same serial in both result
 * lists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENROVIO;
using ZalveZa.Classes;
using ZalveZa.Controls;
using ZalveZa.Drawing;
using ZalveZa.EditPackages;
using ZalveZa.PERef;
using ZalveZa.StyleResource;
using ZalveZa.TD;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.WP.Controls.DrawWindow
{
	public partial class frmWindowGlassSetting : UIPageBase
	{
		/// <summary>
		/// Builds the bottom button strip (panel2) and the grid area (panel3), then sets up the
		/// grid's four columns and the three prompt descriptors used by the New Value column.
		/// Layout is suspended first and resumed last, so all the sizes and docks set here are
		/// applied in one pass.
		/// </summary>
		private void InitializeComponent()
		{
			ZalveZa.UIControl.CellPrompt editPrompt;
			ZalveZa.UIControl.CellPrompt itemsPrompt;
			ZalveZa.UIControl.CellPrompt memberObjectPrompt;
			ZalveZa.UIControl.CellPrompt parmsObjectPrompt;
			this.panel2 = new global::System.Windows.Forms.TableLayoutPanel();
			this.tsbtnOK = new global::ZalveZa.UIControl.TSButton();
			this.tsbtnCancel = new global::ZalveZa.UIControl.TSButton();
			this.tsbtnApply = new global::ZalveZa.UIControl.TSButton();
			this.panel3 = new global::System.Windows.Forms.TableLayoutPanel();
			this.dgWindowGlass = new global::ZalveZa.UIControl.TSDataGridView();
			this.colOption = new global::ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
			this.colOldValue = new global::ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
			this.colNewValue = new global::ZalveZa.UIControl.TSDataGridViewTabCustomPromptColumn();
			this.colNumeric = new global::ZalveZa.UIControl.TSDataGridViewNumericUpDownColumn();
			editPrompt = new global::ZalveZa.UIControl.CellPrompt();
			itemsPrompt = new global::ZalveZa.UIControl.CellPrompt();
			memberObjectPrompt = new global::ZalveZa.UIControl.CellPrompt();
			parmsObjectPrompt = new global::ZalveZa.UIControl.CellPrompt();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.dgWindowGlass)).BeginInit();
			this.SuspendLayout();
			global::System.Windows.Forms.TableLayoutColumnStyle tableLayoutColumnStyle = new global::System.Windows.Forms.TableLayoutColumnStyle();
			tableLayoutColumnStyle.SizeType = global::System.Windows.Forms.SizeType.Percent;
			tableLayoutColumnStyle.Width = 100f;
			this.panel2.ColumnStyles.Add(tableLayoutColumnStyle);
			this.panel2.Controls.Add(this.tsbtnOK, 0, 0);
			this.panel2.Controls.Add(this.tsbtnCancel, 1, 0);
			this.panel2.Controls.Add(this.tsbtnApply, 2, 0);
			this.panel2.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new global::System.Drawing.Point(5, 287);
			this.panel2.Name = "panel2";
			global::System.Windows.Forms.TableLayoutRowStyle tableLayoutRowStyle = new global::System.Windows.Forms.TableLayoutRowStyle();
			tableLayoutRowStyle.Height = 40f;
			tableLayoutRowStyle.SizeType = global::System.Windows.Forms.SizeType.Absolute;
			this.panel2.RowStyles.Add(tableLayoutRowStyle);
			this.panel2.Size = new global::System.Drawing.Size(490, 40);
			this.panel2.TabIndex = 44;
			this.BindToolTipMessage(this.tsbtnOK, "ToolTipMessage_OK", "OK");
			this.tsbtnOK.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tsbtnOK.Location = new global::System.Drawing.Point(3, 3);
			this.tsbtnOK.Name = "tsbtnOK";
			this.tsbtnOK.Size = new global::System.Drawing.Size(157, 34);
			this.tsbtnOK.TabIndex = 0;
			this.tsbtnOK.Text = "OK";
			this.tsbtnOK.Click += this.tsbtnOK_Click;
			this.BindToolTipMessage(this.tsbtnCancel, "ToolTipMessage_Cancel", "Cancel");
			this.tsbtnCancel.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tsbtnCancel.Location = new global::System.Drawing.Point(166, 3);
			this.tsbtnCancel.Name = "tsbtnCancel";
			this.tsbtnCancel.Size = new global::System.Drawing.Size(157, 34);
			this.tsbtnCancel.TabIndex = 2;
			this.tsbtnCancel.Text = "Cancel";
			this.BindToolTipMessage(this.tsbtnApply, "ToolTipMessage_Apply", "Apply");
			this.tsbtnApply.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tsbtnApply.Location = new global::System.Drawing.Point(329, 3);
			this.tsbtnApply.Name = "tsbtnApply";
			this.tsbtnApply.Size = new global::System.Drawing.Size(158, 34);
			this.tsbtnApply.TabIndex = 4;
			this.tsbtnApply.Text = "Apply";
			this.tsbtnApply.UseVisualStyleBackColor = true;
			global::System.Windows.Forms.TableLayoutColumnStyle tableLayoutColumnStyle2 = new global::System.Windows.Forms.TableLayoutColumnStyle();
			tableLayoutColumnStyle2.SizeType = global::System.Windows.Forms.SizeType.Percent;
			tableLayoutColumnStyle2.Width = 100f;
			this.panel3.ColumnStyles.Add(tableLayoutColumnStyle2);
			this.panel3.Controls.Add(this.dgWindowGlass, 0, 0);
			this.panel3.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new global::System.Drawing.Point(5, 5);
			this.panel3.Name = "panel3";
			global::System.Windows.Forms.TableLayoutRowStyle tableLayoutRowStyle2 = new global::System.Windows.Forms.TableLayoutRowStyle();
			tableLayoutRowStyle2.SizeType = global::System.Windows.Forms.SizeType.Percent;
			tableLayoutRowStyle2.Height = 100f;
			this.panel3.RowStyles.Add(tableLayoutRowStyle2);
			this.panel3.Size = new global::System.Drawing.Size(490, 282);
			this.panel3.TabIndex = 45;
			this.dgWindowGlass.AllowUserToAddRows = false;
			this.dgWindowGlass.AllowUserToDeleteRows = false;
			this.dgWindowGlass.AllowUserToResizeColumns = false;
			this.dgWindowGlass.AllowUserToResizeRows = false;
			this.dgWindowGlass.ColumnHeadersHeight = 26;
			this.dgWindowGlass.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[]
			{
				this.colOption,
				this.colOldValue,
				this.colNewValue,
				this.colNumeric
			});
			this.dgWindowGlass.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.dgWindowGlass.Location = new global::System.Drawing.Point(3, 3);
			this.dgWindowGlass.Name = "dgWindowGlass";
			this.dgWindowGlass.RowHeadersWidth = 26;
			this.dgWindowGlass.Size = new global::System.Drawing.Size(484, 276);
			this.dgWindowGlass.TabIndex = 0;
			this.colOption.HeaderText = "Setting Item";
			this.colOption.Name = "colOption";
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new global::System.Windows.Forms.DataGridViewCellStyle();
			dataGridViewCellStyle.BackColor = global::ZalveZa.StyleResource.TSStyleResource.ZENROVIO_GridCell_ReadOnly_BColor;
			this.colOldValue.DefaultCellStyle = dataGridViewCellStyle;
			this.colOldValue.HeaderText = "Current Value";
			this.colOldValue.MaxInputLength = 254;
			this.colOldValue.Name = "colOldValue";
			this.colOldValue.ReadOnly = true;
			editPrompt.EditPackageAssemblyName = "ZalveZa.PERef";
			editPrompt.EditPackageNameSpace = "ZalveZa.PERef";
			editPrompt.EditPackageTypeName = "MaterialSelectPackage";
			this.colNewValue.EditPrompt = editPrompt;
			dataGridViewCellStyle = new global::System.Windows.Forms.DataGridViewCellStyle();
			dataGridViewCellStyle.Font = new global::System.Drawing.Font("SimSun", 9f);
			dataGridViewCellStyle.NullValue = "";
			this.colNewValue.FilterCellStyle = dataGridViewCellStyle;
			this.colNewValue.HeaderText = "New Value";
			this.colNewValue.MaxInputLength = 50;
			this.colNewValue.Name = "colNewValue";
			dataGridViewCellStyle = new global::System.Windows.Forms.DataGridViewCellStyle();
			dataGridViewCellStyle.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle.NullValue = "0";
			this.colNumeric.DefaultCellStyle = dataGridViewCellStyle;
			this.colNumeric.FilterCellStyle = dataGridViewCellStyle;
			this.colNumeric.HeaderText = "New Value";
			this.colNumeric.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			this.colNumeric.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
			this.colNumeric.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
			this.colNumeric.Name = "colNumeric";
			itemsPrompt.EditPackageAssemblyName = "ZalveZa.WP";
			itemsPrompt.EditPackageNameSpace = "ZalveZa.WP.Controls.DrawWindow";
			itemsPrompt.EditPackageTypeName = "PageGlassLayersCountInInputPackage";
			this.colNewValue.ItemsProperty = itemsPrompt;
			memberObjectPrompt.BizClassAssemblyName = "ZalveZa.WD";
			memberObjectPrompt.BizClassName = "GlassMaterialSelectPrompt";
			memberObjectPrompt.BizClassNameSpace = "ZalveZa.WD";
			this.colNewValue.MemberObjectProperty = memberObjectPrompt;
			this.colNewValue.MultiSelect = false;
			parmsObjectPrompt.EditPackageAssemblyName = "ZalveZa.WP";
			parmsObjectPrompt.EditPackageNameSpace = "ZalveZa.WP.Controls.DrawWindow";
			parmsObjectPrompt.EditPackageTypeName = "FrameReinDirectionPackage";
			this.colNewValue.ParmsObjectProperty = parmsObjectPrompt;
			base.AcceptButton = this.tsbtnOK;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new global::System.Drawing.Size(500, 332);
			base.ControlBox = true;
			base.Controls.Add(this.panel3);
			base.Controls.Add(this.panel2);
			this.Font = new global::System.Drawing.Font("SimSun", 9f);
			base.Name = "frmWindowGlassSetting";
			base.Padding = new global::System.Windows.Forms.Padding(5, 5, 5, 0);
			base.ShowInTaskbar = false;
			this.Text = "Glass Setting";
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.dgWindowGlass)).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Raised only through OnPromptNewGlassMaterialData; subscribers receive the
		/// SettingGridPromptArgs as passed.
		/// </summary>
		public event SettingGridPromptHandle SettingGridPrompt;

		/// <summary>
		/// Invokes SettingGridPrompt with e when at least one handler is attached; with no
		/// subscribers the call does nothing.
		/// </summary>
		private void OnPromptNewGlassMaterialData(SettingGridPromptArgs e)
		{
			if (this.SettingGridPrompt != null)
			{
				this.SettingGridPrompt(e);
			}
		}

		/// <summary>
		/// bReadOnly and eSettingType fix the page's mode for its lifetime; bGlassUseParmControl
		/// decides which optional glass rows PreShowPage adds.
		/// </summary>
		public frmWindowGlassSetting(bool bReadOnly, enSettingType eSettingType, bool bGlassUseParmControl, string strWPDoorName)
		{
			// ReadOnly and the associate object are set before the controls are built, so anything
			// InitializeComponent triggers in the base class already sees them.
			base.ReadOnly = bReadOnly;
			this._AssociateObj = GetAssociateObject();
			this.InitializeComponent();
			// The handlers are attached only after InitializeComponent, because colNewValue and
			// dgWindowGlass are null until then and subscribing earlier would throw a
			// NullReferenceException.
			this.colNewValue.OnResultRowInfoArgsReturn += this.dgWindowGlass_OnResultRowInfoArgsReturn;
			this.dgWindowGlass.CellContentClick += this.dgWindowGlass_CellContentClick;
			this.FormClosing += this.frmWindowGlassSetting_Closing;
			// The base class's button fields are pointed at this page's buttons, and each button's
			// Tag holds a reference back to this page.
			this.base_tsbtnCancel = this.tsbtnCancel;
			this.base_tsbtnOK = this.tsbtnOK;
			this.base_tsbtnApply = this.tsbtnApply;
			this.base_tsbtnCancel.Tag = this;
			this.base_tsbtnOK.Tag = this;
			this.base_tsbtnApply.Tag = this;
			this._strPWDoorName = strWPDoorName;
			this.bGlassUseParmControl = bGlassUseParmControl;
			this._SettingType = eSettingType;
			// The door name, flag and setting type are stored for later use by PreShowPage, OnLoad
			// and the OK handler.
			this.spaces = new SkinEditPromptSpaces();
		}

		/// <summary>
		/// For cells in the numeric column, while the grid's editing control is not among this
		/// page's direct controls, applies the grid's column default style and then forces right
		/// alignment. The alignment is set after ApplyStyle so that it wins over any alignment that
		/// style carries.
		/// </summary>
		private void dgWindowGlass_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (this.dgWindowGlass.Columns[e.ColumnIndex].Name == this.colNumeric.Name && !base.Controls.Contains(this.dgWindowGlass.EditingControl))
			{
				e.CellStyle.ApplyStyle(this.dgWindowGlass.sColumnDefaultCellStyle);
				e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			}
		}

		private void dgWindowGlass_CellValidating(object sender, DataGridViewCellCancelEventArgs e)
		{
			object formattedValue = this.dgWindowGlass.CurrentCell.FormattedValue;
		}

		/// <summary>
		/// Rebuilds the grid rows for the current setting type. Each row holds a label cell and a
		/// value cell, and the value cell's Tag carries a RowInfo whose key and serial are later
		/// read back by the prompt-result handler.
		/// </summary>
		public override void PreShowPage()
		{
			// Setting types other than the two handled here leave the grid as it is.
			switch (this._SettingType)
			{
			case enSettingType.SingleGlassLayer:
				// Rows are collected in a list and added in one AddRange call at the end of the
				// case.
				ArrayList arrayList = new ArrayList();
				String text = "Hollow Material Select";
				DataGridViewRow dataGridViewRow = new DataGridViewRow();
				DataGridViewCell dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = text;
				dataGridViewRow.Cells.Add(dataGridViewCell);
				RowInfo rowInfo = new RowInfo();
				rowInfo.vAssociateKeys = new object[1];
				rowInfo.vAssociateValues = new object[1];
				rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
				// Serial 100 marks the hollow material row; the OK handler writes the result for
				// this row into result-list slot 100.
				rowInfo.vAssociateValues[0] = 100;
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = "";
				dataGridViewRow.Cells.Add(dataGridViewCell);
				dataGridViewCell.Tag = rowInfo;
				arrayList.Add(dataGridViewRow);
				text = "Glass Laminate Layers";
				dataGridViewRow = new DataGridViewRow();
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = text;
				dataGridViewRow.Cells.Add(dataGridViewCell);
				rowInfo = new RowInfo();
				rowInfo.vAssociateKeys = new object[1];
				rowInfo.vAssociateValues = new object[1];
				rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
				rowInfo.vAssociateValues[0] = 101;
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = "";
				dataGridViewRow.Cells.Add(dataGridViewCell);
				dataGridViewCell.Tag = rowInfo;
				arrayList.Add(dataGridViewRow);
				text = "Glass Laminate PVB Thickness";
				dataGridViewRow = new DataGridViewRow();
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = text;
				dataGridViewRow.Cells.Add(dataGridViewCell);
				rowInfo = new RowInfo();
				rowInfo.vAssociateKeys = new object[1];
				rowInfo.vAssociateValues = new object[1];
				rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
				rowInfo.vAssociateValues[0] = 102;
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = "";
				dataGridViewRow.Cells.Add(dataGridViewCell);
				dataGridViewCell.Tag = rowInfo;
				arrayList.Add(dataGridViewRow);
				// Without parameter control, the tempered and heat-strengthened rows (103, 104)
				// are added. With it, rows 109 and 110 are added instead, so both paths end with
				// 11 rows.
				if (!this.bGlassUseParmControl)
				{
					text = "Tempered Glass?";
					dataGridViewRow = new DataGridViewRow();
					dataGridViewCell = new DataGridViewTextBoxCell();
					dataGridViewCell.Value = text;
					dataGridViewRow.Cells.Add(dataGridViewCell);
					rowInfo = new RowInfo();
					rowInfo.vAssociateKeys = new object[1];
					rowInfo.vAssociateValues = new object[1];
					rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
					rowInfo.vAssociateValues[0] = 103;
					dataGridViewCell = new DataGridViewTextBoxCell();
					dataGridViewCell.Value = "";
					dataGridViewRow.Cells.Add(dataGridViewCell);
					dataGridViewCell.Tag = rowInfo;
					arrayList.Add(dataGridViewRow);
					text = "Heat-strengthened Glass?";
					dataGridViewRow = new DataGridViewRow();
					dataGridViewCell = new DataGridViewTextBoxCell();
					dataGridViewCell.Value = text;
					dataGridViewRow.Cells.Add(dataGridViewCell);
					rowInfo = new RowInfo();
					rowInfo.vAssociateKeys = new object[1];
					rowInfo.vAssociateValues = new object[1];
					rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
					rowInfo.vAssociateValues[0] = 104;
					dataGridViewCell = new DataGridViewTextBoxCell();
					dataGridViewCell.Value = "";
					dataGridViewRow.Cells.Add(dataGridViewCell);
					dataGridViewCell.Tag = rowInfo;
					arrayList.Add(dataGridViewRow);
				}
				text = "Glass Surface Type In";
				dataGridViewRow = new DataGridViewRow();
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = text;
				dataGridViewRow.Cells.Add(dataGridViewCell);
				rowInfo = new RowInfo();
				rowInfo.vAssociateKeys = new object[1];
				rowInfo.vAssociateValues = new object[1];
				rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
				rowInfo.vAssociateValues[0] = 105;
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = "";
				dataGridViewRow.Cells.Add(dataGridViewCell);
				dataGridViewCell.Tag = rowInfo;
				arrayList.Add(dataGridViewRow);
				text = "Glass Surface Type Out";
				dataGridViewRow = new DataGridViewRow();
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = text;
				dataGridViewRow.Cells.Add(dataGridViewCell);
				rowInfo = new RowInfo();
				rowInfo.vAssociateKeys = new object[1];
				rowInfo.vAssociateValues = new object[1];
				rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
				rowInfo.vAssociateValues[0] = 106;
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = "";
				dataGridViewRow.Cells.Add(dataGridViewCell);
				dataGridViewCell.Tag = rowInfo;
				arrayList.Add(dataGridViewRow);
				text = "Glass Laminated Out In Material and Thickness";
				dataGridViewRow = new DataGridViewRow();
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = text;
				dataGridViewRow.Cells.Add(dataGridViewCell);
				rowInfo = new RowInfo();
				rowInfo.vAssociateKeys = new object[1];
				rowInfo.vAssociateValues = new object[1];
				rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
				rowInfo.vAssociateValues[0] = 107;
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = "";
				dataGridViewRow.Cells.Add(dataGridViewCell);
				dataGridViewCell.Tag = rowInfo;
				arrayList.Add(dataGridViewRow);
				text = "Glass Laminated Middle Material and Thickness";
				dataGridViewRow = new DataGridViewRow();
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = text;
				dataGridViewRow.Cells.Add(dataGridViewCell);
				rowInfo = new RowInfo();
				rowInfo.vAssociateKeys = new object[1];
				rowInfo.vAssociateValues = new object[1];
				rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
				rowInfo.vAssociateValues[0] = 108;
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = "";
				dataGridViewRow.Cells.Add(dataGridViewCell);
				dataGridViewCell.Tag = rowInfo;
				arrayList.Add(dataGridViewRow);
				// Serial 110 (Glass Setting Def) is the row whose result the OK handler inspects
				// as an OrderExtendGlassInfo, so the layout check there can only fire when this
				// row exists.
				if (this.bGlassUseParmControl)
				{
					text = "Glass Hollow Layout";
					dataGridViewRow = new DataGridViewRow();
					dataGridViewCell = new DataGridViewTextBoxCell();
					dataGridViewCell.Value = text;
					dataGridViewRow.Cells.Add(dataGridViewCell);
					rowInfo = new RowInfo();
					rowInfo.vAssociateKeys = new object[1];
					rowInfo.vAssociateValues = new object[1];
					rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
					rowInfo.vAssociateValues[0] = 109;
					dataGridViewCell = new DataGridViewTextBoxCell();
					// Hollow layout starts at "0" rather than the empty string used by most rows.
					dataGridViewCell.Value = "0";
					dataGridViewRow.Cells.Add(dataGridViewCell);
					dataGridViewCell.Tag = rowInfo;
					arrayList.Add(dataGridViewRow);
					text = "Glass Setting Def";
					dataGridViewRow = new DataGridViewRow();
					dataGridViewCell = new DataGridViewTextBoxCell();
					dataGridViewCell.Value = text;
					dataGridViewRow.Cells.Add(dataGridViewCell);
					rowInfo = new RowInfo();
					rowInfo.vAssociateKeys = new object[1];
					rowInfo.vAssociateValues = new object[1];
					rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
					rowInfo.vAssociateValues[0] = 110;
					dataGridViewCell = new DataGridViewTextBoxCell();
					dataGridViewCell.Value = "";
					dataGridViewRow.Cells.Add(dataGridViewCell);
					dataGridViewCell.Tag = rowInfo;
					arrayList.Add(dataGridViewRow);
				}
				text = "Glass CMP Bead Gap Visibility";
				dataGridViewRow = new DataGridViewRow();
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = text;
				dataGridViewRow.Cells.Add(dataGridViewCell);
				rowInfo = new RowInfo();
				rowInfo.vAssociateKeys = new object[1];
				rowInfo.vAssociateValues = new object[1];
				rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
				rowInfo.vAssociateValues[0] = 111;
				dataGridViewCell = new DataGridViewTextBoxCell();
				// CMP bead gap visibility starts as "Visible" and height adjust as "0"; all other
				// rows start empty.
				dataGridViewCell.Value = "Visible";
				dataGridViewRow.Cells.Add(dataGridViewCell);
				dataGridViewCell.Tag = rowInfo;
				arrayList.Add(dataGridViewRow);
				text = "Glass Height Adjust";
				dataGridViewRow = new DataGridViewRow();
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = text;
				dataGridViewRow.Cells.Add(dataGridViewCell);
				rowInfo = new RowInfo();
				rowInfo.vAssociateKeys = new object[1];
				rowInfo.vAssociateValues = new object[1];
				rowInfo.vAssociateKeys[0] = "GLASSSERIAL";
				rowInfo.vAssociateValues[0] = 112;
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = "0";
				dataGridViewRow.Cells.Add(dataGridViewCell);
				dataGridViewCell.Tag = rowInfo;
				arrayList.Add(dataGridViewRow);
				// Clearing first keeps repeated calls from stacking a second copy of the rows.
				this.dgWindowGlass.Rows.Clear();
				this.dgWindowGlass.Rows.AddRange(arrayList.ToArray(typeof(DataGridViewRow)) as DataGridViewRow[]);
				break;
			// Frame rein mode shows one row keyed "GRFSERIAL" with serial 900, which matches slot
			// 900 in the OK handler.
			case enSettingType.FrameRein:
				arrayList = new ArrayList();
				text = "Frame Rein Direction";
				dataGridViewRow = new DataGridViewRow();
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = text;
				dataGridViewRow.Cells.Add(dataGridViewCell);
				rowInfo = new RowInfo();
				rowInfo.vAssociateKeys = new object[1];
				rowInfo.vAssociateValues = new object[1];
				rowInfo.vAssociateKeys[0] = "GRFSERIAL";
				rowInfo.vAssociateValues[0] = 900;
				dataGridViewCell = new DataGridViewTextBoxCell();
				dataGridViewCell.Value = "";
				dataGridViewRow.Cells.Add(dataGridViewCell);
				dataGridViewCell.Tag = rowInfo;
				arrayList.Add(dataGridViewRow);
				this.dgWindowGlass.Rows.Clear();
				this.dgWindowGlass.Rows.AddRange(arrayList.ToArray(typeof(DataGridViewRow)) as DataGridViewRow[]);
				break;
			}
		}

		/// <summary>
		/// Replaces the designer title "Glass Setting" with one matching the setting type; other
		/// types keep the designer title.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			switch (this._SettingType)
			{
			case enSettingType.SingleGlassLayer:
				this.Text = "Window Glass Setting";
				break;
			case enSettingType.FrameRein:
				this.Text = "Frame Rein Setting";
				break;
			}
			// The title is set before base.OnLoad so the base load logic and the first paint
			// already see it.
			base.OnLoad(e);
		}

		/// <summary>
		/// On close, clears the error message collection on both the associate object and the main
		/// data source, skipping whichever is null, so errors from this session do not stay
		/// attached to them.
		/// </summary>
		private void frmWindowGlassSetting_Closing(object sender, FormClosingEventArgs e)
		{
			if (this.AssociateObject != null)
			{
				this.AssociateObject.ErrorVectorMessageCollectionInfo = null;
			}
			if (this.MainDataSource != null)
			{
				this.MainDataSource.ErrorVectorMessageCollectionInfo = null;
			}
		}

		/// <summary>
		/// Takes the current cell's row index, or 0 when there is no current cell. If that index is
		/// inside the row range, sets the prompt column's input limit to 254 instead of the
		/// designer's 50. With an empty grid, 0 is not less than a count of 0, so the limit stays
		/// unchanged.
		/// </summary>
		private void UpdateButtonStatus()
		{
			int num = 0;
			if (this.dgWindowGlass.CurrentCell != null)
			{
				num = this.dgWindowGlass.CurrentCell.RowIndex;
			}
			if (num >= 0 && num < this.dgWindowGlass.Rows.Count)
			{
				this.colNewValue.MaxInputLength = 254;
			}
		}

		/// <summary>
		/// Any click on cell content re-applies the input limit through UpdateButtonStatus.
		/// </summary>
		private void dgWindowGlass_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			this.UpdateButtonStatus();
		}

		/// <summary>
		/// Stores a returned prompt result by the serial of the current row. A temp field that is
		/// still null means no result came back for that row. A new one-element array holding a
		/// null still counts as answered, and the OK handler will copy that null into the result
		/// slot.
		/// </summary>
		private void dgWindowGlass_OnResultRowInfoArgsReturn(object sender, CellPromptReturnArgs e)
		{
			RowInfo currentRowInfo = this.dgWindowGlass.CurrentRowInfo;
			if (this._SettingType == enSettingType.SingleGlassLayer)
			{
				// The serial placed in the row's RowInfo by PreShowPage is cast to the enum here,
				// so row serials and enum values must agree; a serial that matches no case stores
				// nothing.
				switch ((GlassSettingSerial)currentRowInfo.vAssociateValues[0])
				{
				case GlassSettingSerial.HollowMatSelect:
					// A new array is created on each return, so a later pick for the same row
					// replaces the earlier one.
					this.tempGlassSelectResult = new object[1];
					this.tempGlassSelectResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.GlassLaminateLayers:
					this.tempGlassLaminateLayersResult = new object[1];
					this.tempGlassLaminateLayersResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.GlassLaminatePVBThickness:
					this.tempGlassLaminatePVBThicknessResult = new object[1];
					this.tempGlassLaminatePVBThicknessResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.IsTemperedGlass:
					this.tempGlassIsTemperedResult = new object[1];
					this.tempGlassIsTemperedResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.IsHeatStrengthenedGlass:
					this.tempGlassIsHeatStrengthenedResult = new object[1];
					this.tempGlassIsHeatStrengthenedResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.IsCMPoliedGlass:
					this.tempGlassIsCMPoliedResult = new object[1];
					this.tempGlassIsCMPoliedResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.SurfaceTypeIn:
					this.tempGlassSurfaceTypeInResult = new object[1];
					this.tempGlassSurfaceTypeInResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.SurfaceTypeOut:
					this.tempGlassSurfaceTypeOutResult = new object[1];
					this.tempGlassSurfaceTypeOutResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.LaminateOutMaterialAndThickness:
					this.tempGlassLaminateOutMaterialAndThicknessResult = new object[1];
					this.tempGlassLaminateOutMaterialAndThicknessResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.LaminateMiddleMaterialAndThickness:
					this.tempGlassLaminateMiddleMaterialAndThicknessResult = new object[1];
					this.tempGlassLaminateMiddleMaterialAndThicknessResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.HollowLayout:
					this.tempGlassHollowLayoutResult = new object[1];
					this.tempGlassHollowLayoutResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.GlassSettingDef:
					this.tempGlassSettingDefResult = new object[1];
					this.tempGlassSettingDefResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.GlassCMPoliedVisoinStyle:
					this.tempGlassCMPoliedVisoinStyleResult = new object[1];
					this.tempGlassCMPoliedVisoinStyleResult[0] = e.ResultObject;
					break;
				case GlassSettingSerial.GlassHeightAdjuest:
					this.tempGlassHeightAdjustResult = new object[1];
					this.tempGlassHeightAdjustResult[0] = e.ResultObject;
					break;
				}
			}
			// Frame rein mode has only the rein direction row; its result goes to
			// tempGlassRelatedReinDirectionResult.
			if (this._SettingType == enSettingType.FrameRein)
			{
				switch ((GlassRelatedSettingSerial)currentRowInfo.vAssociateValues[0])
				{
				case GlassRelatedSettingSerial.ReinDirection:
					this.tempGlassRelatedReinDirectionResult = new object[1];
					this.tempGlassRelatedReinDirectionResult[0] = e.ResultObject;
					break;
				}
			}
		}

		/// <summary>
		/// Only forwards to the base class; this page releases nothing of its own here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Validates the picked materials, then fills the OK button's cancel and OK result lists.
		/// In frame rein mode it only fills the lists.
		/// </summary>
		private void tsbtnOK_Click(object sender, EventArgs e)
		{
			// The first GlassMaterialData found among the hollow, middle laminate and outer
			// laminate picks becomes the reference; flag turns true once another pick has a
			// different Serial. Example: hollow Serial 5 and middle Serial 7 give flag = true;
			// hollow 5 and middle 5 leave it false.
			GlassMaterialData glassMaterialData = null;
			bool flag = false;
			if (this._SettingType == enSettingType.SingleGlassLayer)
			{
				flag = false;
				if (this.tempGlassSelectResult != null && this.tempGlassSelectResult[0] is GlassMaterialData)
				{
					if (glassMaterialData == null)
					{
						glassMaterialData = (GlassMaterialData)this.tempGlassSelectResult[0];
					}
					else if (!flag && glassMaterialData.Serial != ((GlassMaterialData)this.tempGlassSelectResult[0]).Serial)
					{
						flag = true;
					}
				}
				if (this.tempGlassLaminateMiddleMaterialAndThicknessResult != null && this.tempGlassLaminateMiddleMaterialAndThicknessResult[0] is GlassMaterialData)
				{
					if (glassMaterialData == null)
					{
						glassMaterialData = (GlassMaterialData)this.tempGlassLaminateMiddleMaterialAndThicknessResult[0];
					}
					else if (!flag && glassMaterialData.Serial != ((GlassMaterialData)this.tempGlassLaminateMiddleMaterialAndThicknessResult[0]).Serial)
					{
						flag = true;
					}
				}
				if (this.tempGlassLaminateOutMaterialAndThicknessResult != null && this.tempGlassLaminateOutMaterialAndThicknessResult[0] is GlassMaterialData)
				{
					if (glassMaterialData == null)
					{
						glassMaterialData = (GlassMaterialData)this.tempGlassLaminateOutMaterialAndThicknessResult[0];
					}
					else if (!flag && glassMaterialData.Serial != ((GlassMaterialData)this.tempGlassLaminateOutMaterialAndThicknessResult[0]).Serial)
					{
						flag = true;
					}
				}
				// The material check only applies when the Glass Setting Def pick is an
				// OrderExtendGlassInfo with HollowMinOutsideGlassColorNumber equal to 1. In that
				// case mixed materials are refused when HollowLayout is 0 or GlassLayout is 0, 1
				// or 2.
				if (this.tempGlassSettingDefResult != null && this.tempGlassSettingDefResult[0] is OrderExtendGlassInfo)
				{
					OrderExtendGlassInfo orderExtendGlassInfo = (OrderExtendGlassInfo)this.tempGlassSettingDefResult[0];
					switch (orderExtendGlassInfo.HollowMinOutsideGlassColorNumber)
					{
					case 1:
						if (orderExtendGlassInfo.HollowLayout == 0 && flag)
						{
							MessageBox.Show("Hollow glass single glazing and making similar to Panorama Glass(Special) current can not use another material !");
							// Returning here leaves both result lists exactly as they were before
							// the click.
							return;
						}
						if ((orderExtendGlassInfo.GlassLayout == 0 || orderExtendGlassInfo.GlassLayout == 1 || orderExtendGlassInfo.GlassLayout == 2) && flag)
						{
							MessageBox.Show("Glass single laminating and making similar to Panorama Glass(Special) current can not use another material !");
							return;
						}
						break;
					}
				}
				// Every slot is nulled first so results from an earlier confirmation cannot leak
				// into this one.
				for (int i = 0; i < this.base_tsbtnOK.DialogResultHandle.CancelResultList.Count; i++)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[i] = null;
				}
				this.base_tsbtnOK.DialogResultHandle.CancelResultList[0] = this.AssociateObject;
				// Slot 0 holds the associate object and slot 4095 the customer option info; the
				// numbered slots below match the row serials from PreShowPage.
				this.base_tsbtnOK.DialogResultHandle.CancelResultList[4095] = this.CustomerOptionInfo;
				// A slot is written only when its row returned a result; otherwise it keeps the
				// null from the clearing loop.
				if (this.tempGlassSelectResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[100] = this.tempGlassSelectResult[0];
				}
				if (this.tempGlassLaminateLayersResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[101] = this.tempGlassLaminateLayersResult[0];
				}
				if (this.tempGlassLaminatePVBThicknessResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[102] = this.tempGlassLaminatePVBThicknessResult[0];
				}
				if (this.tempGlassIsTemperedResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[103] = this.tempGlassIsTemperedResult[0];
				}
				if (this.tempGlassIsHeatStrengthenedResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[104] = this.tempGlassIsHeatStrengthenedResult[0];
				}
				if (this.tempGlassSurfaceTypeInResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[105] = this.tempGlassSurfaceTypeInResult[0];
				}
				if (this.tempGlassSurfaceTypeOutResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[106] = this.tempGlassSurfaceTypeOutResult[0];
				}
				if (this.tempGlassLaminateOutMaterialAndThicknessResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[107] = this.tempGlassLaminateOutMaterialAndThicknessResult[0];
				}
				if (this.tempGlassLaminateMiddleMaterialAndThicknessResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[108] = this.tempGlassLaminateMiddleMaterialAndThicknessResult[0];
				}
				if (this.tempGlassHollowLayoutResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[109] = this.tempGlassHollowLayoutResult[0];
				}
				if (this.tempGlassSettingDefResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[110] = this.tempGlassSettingDefResult[0];
				}
				if (this.tempGlassCMPoliedVisoinStyleResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[111] = this.tempGlassCMPoliedVisoinStyleResult[0];
				}
				if (this.tempGlassHeightAdjustResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[112] = this.tempGlassHeightAdjustResult[0];
				}
				// The OK list is filled exactly like the cancel list, so both carry the same
				// values after a confirmed click.
				for (int j = 0; j < this.base_tsbtnOK.DialogResultHandle.OKResultList.Count; j++)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[j] = null;
				}
				this.base_tsbtnOK.DialogResultHandle.OKResultList[0] = this.AssociateObject;
				this.base_tsbtnOK.DialogResultHandle.OKResultList[4095] = this.CustomerOptionInfo;
				if (this.tempGlassSelectResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[100] = this.tempGlassSelectResult[0];
				}
				if (this.tempGlassLaminateLayersResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[101] = this.tempGlassLaminateLayersResult[0];
				}
				if (this.tempGlassLaminatePVBThicknessResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[102] = this.tempGlassLaminatePVBThicknessResult[0];
				}
				if (this.tempGlassIsTemperedResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[103] = this.tempGlassIsTemperedResult[0];
				}
				if (this.tempGlassIsHeatStrengthenedResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[104] = this.tempGlassIsHeatStrengthenedResult[0];
				}
				if (this.tempGlassSurfaceTypeInResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[105] = this.tempGlassSurfaceTypeInResult[0];
				}
				if (this.tempGlassSurfaceTypeOutResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[106] = this.tempGlassSurfaceTypeOutResult[0];
				}
				if (this.tempGlassLaminateOutMaterialAndThicknessResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[107] = this.tempGlassLaminateOutMaterialAndThicknessResult[0];
				}
				if (this.tempGlassLaminateMiddleMaterialAndThicknessResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[108] = this.tempGlassLaminateMiddleMaterialAndThicknessResult[0];
				}
				if (this.tempGlassHollowLayoutResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[109] = this.tempGlassHollowLayoutResult[0];
				}
				if (this.tempGlassSettingDefResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[110] = this.tempGlassSettingDefResult[0];
				}
				if (this.tempGlassCMPoliedVisoinStyleResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[111] = this.tempGlassCMPoliedVisoinStyleResult[0];
				}
				if (this.tempGlassHeightAdjustResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[112] = this.tempGlassHeightAdjustResult[0];
				}
			}
			// Frame rein mode skips the material check, keeps slots 0 and 4095 as in glass mode,
			// and writes the rein direction result into slot 900 when one was returned.
			if (this._SettingType == enSettingType.FrameRein)
			{
				for (int k = 0; k < this.base_tsbtnOK.DialogResultHandle.CancelResultList.Count; k++)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[k] = null;
				}
				this.base_tsbtnOK.DialogResultHandle.CancelResultList[0] = this.AssociateObject;
				this.base_tsbtnOK.DialogResultHandle.CancelResultList[4095] = this.CustomerOptionInfo;
				if (this.tempGlassRelatedReinDirectionResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.CancelResultList[900] = this.tempGlassRelatedReinDirectionResult[0];
				}
				for (int l = 0; l < this.base_tsbtnOK.DialogResultHandle.OKResultList.Count; l++)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[l] = null;
				}
				this.base_tsbtnOK.DialogResultHandle.OKResultList[0] = this.AssociateObject;
				this.base_tsbtnOK.DialogResultHandle.OKResultList[4095] = this.CustomerOptionInfo;
				if (this.tempGlassRelatedReinDirectionResult != null)
				{
					this.base_tsbtnOK.DialogResultHandle.OKResultList[900] = this.tempGlassRelatedReinDirectionResult[0];
				}
			}
		}
	}
}

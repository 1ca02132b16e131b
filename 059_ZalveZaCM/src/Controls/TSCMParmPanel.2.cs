/*
 * Builds one parameter editor control from a DataRow and returns it as an ITSEditor for
 * TSCMParmPanel. The row's columns are first turned into local settings, with a default chosen
 * wherever a column holds DBNull. A ControlType of 3 gives an early return with a configured
 * TSCheckBox. Any other value gives an ITSEditorNew whose format, editability, value type and
 * prompt lookup follow from the row, the panel fields mda, mdb and mdo, and ParmCodeContent.
 * Editors for content codes 15, 27 and 28 are also recorded in mdc under that code.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TS.DWPUB.Contants;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.CM.Controls
{
	public partial class TSCMParmPanel : UserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ITSEditor CreateParmEditor(DataRow dataRow)
		{
			mfl(mfb(dataRow, "BOMDoorParmID"));
			string defaultValue = (string)mfm(mfb(dataRow, "DefaultValue").ToString(), new char[0]);
			object itemAttribRefType;
			if (mfb(dataRow, "ItemAttribRefType") == DBNull.Value)
			{
				itemAttribRefType = "";
			}
			else
			{
				itemAttribRefType = mfm(mfb(dataRow, "ItemAttribRefType").ToString(), new char[0]);
			}
			string attribRefType = (string)itemAttribRefType;
			string parmCode = (string)mfm(mfb(dataRow, "BOMParmCode").ToString(), new char[0]);
			string parmName = (string)mfm(mfb(dataRow, "BOMParmName").ToString(), new char[0]);
			int nDataTypeKey = mfn(mfb(dataRow, "DoorParmDBType"));
			// Stays 0 when the column is DBNull, so a row without a content code gets none of the
			// code-specific handling further down.
			int parmCodeContent;
			if (mfb(dataRow, "ParmCodeContent") == DBNull.Value)
			{
				parmCodeContent = 0;
			}
			else
			{
				parmCodeContent = mfo(mfm(mfb(dataRow, "ParmCodeContent").ToString(), new char[0]));
			}
			if (mfb(dataRow, "DoorParmUseType") != DBNull.Value)
			{
				mfc(mfb(dataRow, "DoorParmUseType"));
			}
			int nCodeClassID = 0;
			if (mfb(dataRow, "EditorRow") != DBNull.Value)
			{
				mfc(mfb(dataRow, "EditorRow"));
			}
			if (mfb(dataRow, "EditorColumn") != DBNull.Value)
			{
				mfc(mfb(dataRow, "EditorColumn"));
			}
			if (mfb(dataRow, "EditorWidth") != DBNull.Value)
			{
				mfc(mfb(dataRow, "EditorWidth"));
			}
			if (mfb(dataRow, "IsDisplay") != DBNull.Value)
			{
				mfp(mfb(dataRow, "IsDisplay"));
			}
			byte nCodeRefMember = mfq(mfb(dataRow, "NCodeRefMember"));
			mfq(mfb(dataRow, "DoorParmDBType"));
			int nControlType = 0;
			// A DBNull CanBeEmpty counts as true, while a DBNull CaculateCanEdit below counts as
			// false.
			bool canBeEmpty;
			if (mfb(dataRow, "CanBeEmpty") == DBNull.Value)
			{
				canBeEmpty = true;
			}
			else
			{
				canBeEmpty = mfp(mfb(dataRow, "CanBeEmpty"));
			}
			bool caculateCanEdit;
			if (mfb(dataRow, "CaculateCanEdit") == DBNull.Value)
			{
				caculateCanEdit = false;
			}
			else
			{
				caculateCanEdit = mfp(mfb(dataRow, "CaculateCanEdit"));
			}
			int nDigitsType;
			if (mfb(dataRow, "ParmDigitsType") == DBNull.Value)
			{
				nDigitsType = 0;
			}
			else
			{
				nDigitsType = mfc(mfb(dataRow, "ParmDigitsType"));
			}
			bool edEndable = false;
			bool isDBTypeDiff = false;
			// Data type 2 or zero digits gives the format "0". Otherwise the loop calls mfr once
			// per digit, starting from "0.", so ParmDigitsType 2 makes two calls on top of that
			// prefix.
			string textFormat;
			if (nDataTypeKey == 2 || nDigitsType == 0)
			{
				textFormat = "0";
			}
			else
			{
				textFormat = "0.";
				for (int i = 0; i < nDigitsType; i++)
				{
					textFormat = (string)mfr(textFormat, "0");
				}
			}
			// isDBTypeDiff stays false unless this check passes, and only then is the IsDBTypeDiff
			// column read.
			if (mfu(mft(mfs(dataRow)), "IsDBTypeDiff"))
			{
				isDBTypeDiff = mfp(mfb(dataRow, "IsDBTypeDiff"));
			}
			// Leaves edEndable equal to mda whichever value mda has.
			if (mda)
			{
				edEndable = mda;
			}
			if (mfb(dataRow, "NCodeClassID") != DBNull.Value)
			{
				nCodeClassID = mfc(mfb(dataRow, "NCodeClassID"));
			}
			if (mfb(dataRow, "ControlType") != DBNull.Value)
			{
				nControlType = mfc(mfb(dataRow, "ControlType"));
			}
			// A checkbox row returns here, so none of the value-type, bill-status or prompt setup
			// below applies to it.
			if (nControlType == 3)
			{
				TSCheckBox checkBox = new TSCheckBox();
				mfw(checkBox, 100);
				mfj(checkBox, 20);
				mfx(checkBox, mfr("ParmCode", parmCode));
				// When mdb is true the caption is the name alone. Otherwise mfy gets the name with
				// parmCode in parentheses.
				mfz(checkBox, mdb ? parmName : mfy(parmName, "(", parmCode, ")"));
				mga(checkBox, dataRow);
				mgb(checkBox, edEndable);
				mgc(checkBox);
				bool isChecked = false;
				// The box starts checked when the default matches "1", or when the default after
				// mgd matches "true". Any other default, "" included, leaves it unchecked.
				if (mfv(defaultValue, "1") || mfv(mgd(defaultValue), "true"))
				{
					isChecked = true;
				}
				mge(checkBox, isChecked);
				mgf(checkBox, new EventHandler(parmCheck_Click));
				if (isDBTypeDiff)
				{
					mgh(checkBox, mgg());
				}
				return checkBox;
			}
			ITSEditorNew ctlEditor = new ITSEditorNew();
			mgi(ctlEditor, textFormat);
			mgj(ctlEditor, true);
			// For a calculated-editable row mgm receives mgl() and the editability flag is left to
			// mgn. Otherwise edEndable goes through mgk with mgo().
			if (caculateCanEdit)
			{
				mgm(ctlEditor, mgl());
				mgn(ctlEditor, caculateCanEdit);
			}
			else
			{
				mgk(ctlEditor, edEndable);
				mgm(ctlEditor, mgo());
			}
			// Runs after the branch above, so for a row with the type-difference flag mgg()
			// replaces whatever mgm received there.
			if (isDBTypeDiff)
			{
				mgm(ctlEditor, mgg());
			}
			if (mgp(defaultValue, ""))
			{
				mgq(ctlEditor, defaultValue);
				mgr(ctlEditor, defaultValue);
			}
			mgs(ctlEditor, canBeEmpty);
			// The bill-status check below can override this call.
			mgn(ctlEditor, caculateCanEdit);
			mga(ctlEditor, dataRow);
			mfx(ctlEditor, mfr("ParmCode", parmCode));
			mgt(ctlEditor, mdb ? parmName : mfy(parmName, "(", parmCode, ")"));
			// A Completed bill forces mgk true and turns mgn off, even for calculated-editable
			// rows. AllowProcedure forces mgk true only when the row is not calculated-editable.
			if (mgu(mdo, BillStatus.Completed.ToString()))
			{
				mgk(ctlEditor, true);
				mgn(ctlEditor, false);
			}
			else if (mgu(mdo, BillStatus.AllowProcedure.ToString()) && !caculateCanEdit)
			{
				mgk(ctlEditor, true);
			}
			// Data types 2 and 3 become left-aligned decimals. Every other type starts as a
			// string, and type 4 may later become a date.
			if (nDataTypeKey == 2 || nDataTypeKey == 3)
			{
				mgv(ctlEditor, enTSTextBoxValueType.Decimal);
				mgw(ctlEditor, HorizontalAlignment.Left);
			}
			else
			{
				mgv(ctlEditor, enTSTextBoxValueType.String);
			}
			mgx(ctlEditor, new EventHandler(meb));
			// Only content codes 138 to 141 get the double-click handler.
			if (parmCodeContent >= 138 && parmCodeContent <= 141)
			{
				mgy(ctlEditor, new EventHandler(ItemDoubleClick));
			}
			// Forcing a class id of 3 makes content 155 enter the prompt branch even when
			// NCodeClassID is DBNull or not positive.
			if (parmCodeContent == 155)
			{
				nCodeClassID = 3;
			}
			// Without a positive class id no prompt is configured. Type 4 then switches to Date,
			// and the date format replaces the numeric textFormat set earlier.
			if (nCodeClassID <= 0)
			{
				if (nDataTypeKey == 4)
				{
					mgv(ctlEditor, enTSTextBoxValueType.Date);
					mgi(ctlEditor, "yyyy-MM-dd");
				}
			}
			else
			{
				// Ranges 100–104 and 105–109 and the code 155 use fixed prompt settings. Any other
				// content code falls through to settings taken from nControlType and nCodeClassID.
				if (parmCodeContent >= 100 && parmCodeContent <= 104)
				{
					mha(ctlEditor, "ItemNCode");
					mhb(ctlEditor, 1009);
					mhc(ctlEditor, "ItemNCodeID");
					mhd(ctlEditor, false);
					mhe(ctlEditor, 3);
					mhf(ctlEditor, false);
					mhg(ctlEditor, 10016);
					mhh(ctlEditor, enPromptButtonType.DropDownButton);
					mhi(ctlEditor, "ItemNCodeName");
					mhj(ctlEditor, EditorStyle.Normal);
					mhk(ctlEditor, enTSTextBoxMemberType.ID);
					mhl(((TSTextBox)ctlEditor).ListColumns);
					((TSTextBox)ctlEditor).ListColumns.Add("ItemNCodeName");
				}
				else if (parmCodeContent == 155)
				{
					mgz(ctlEditor, new PromptBizObjCreatedEventHandler(mec));
					mha(ctlEditor, "ItemNCode");
					mhb(ctlEditor, 2071);
					mhc(ctlEditor, "ItemNCodeID");
					mhd(ctlEditor, false);
					mhe(ctlEditor, 3);
					mhf(ctlEditor, false);
					mhg(ctlEditor, 10245);
					mhh(ctlEditor, enPromptButtonType.DropDownButton);
					mhi(ctlEditor, "ItemNCodeName");
					mhj(ctlEditor, EditorStyle.Normal);
					mhk(ctlEditor, enTSTextBoxMemberType.Name);
					mhl(((TSTextBox)ctlEditor).ListColumns);
					((TSTextBox)ctlEditor).ListColumns.Add("ItemNCodeName");
					mhm(ctlEditor, new PromptClickEventHandler(med));
				}
				else if (parmCodeContent >= 105 && parmCodeContent <= 109)
				{
					mha(ctlEditor, "NCode");
					mhb(ctlEditor, 2062);
					mhc(ctlEditor, "NCodeItemID");
					mhd(ctlEditor, false);
					mhe(ctlEditor, 2062);
					mhf(ctlEditor, false);
					mhg(ctlEditor, 11055);
					mhh(ctlEditor, enPromptButtonType.DropDownButton);
					mhi(ctlEditor, "NCodeName");
					mhj(ctlEditor, EditorStyle.Normal);
					mhk(ctlEditor, enTSTextBoxMemberType.ID);
					mhl(((TSTextBox)ctlEditor).ListColumns);
					((TSTextBox)ctlEditor).ListColumns.Add("NCode");
					((TSTextBox)ctlEditor).ListColumns.Add("NCodeName");
				}
				else
				{
					// ControlType 2 uses a plain Button prompt and ControlType 4 a DropDownButton
					// with mhp set. In both, NCodeRefMember 1 selects Code and any other value
					// selects Name. Any other control type gets a DropDown prompt with 301 and no
					// member type.
					if (nControlType == 2)
					{
						mhh(ctlEditor, enPromptButtonType.Button);
						mhg(ctlEditor, 11055);
						mhc(ctlEditor, "NCodeItemID");
						mha(ctlEditor, "NCode");
						mhi(ctlEditor, "NCodeName");
						((TSTextBox)ctlEditor).ListColumns.Add("NCode");
						((TSTextBox)ctlEditor).ListColumns.Add("NCodeName");
						enTSTextBoxMemberType memberType = (nCodeRefMember != 1) ? enTSTextBoxMemberType.Name : enTSTextBoxMemberType.Code;
						mhk(ctlEditor, memberType);
						mhn(ctlEditor, memberType);
						mho(ctlEditor, memberType);
					}
					else if (nControlType == 4)
					{
						mhh(ctlEditor, enPromptButtonType.DropDownButton);
						mhg(ctlEditor, 11055);
						mhc(ctlEditor, "NCodeItemID");
						mha(ctlEditor, "NCode");
						mhi(ctlEditor, "NCodeName");
						((TSTextBox)ctlEditor).ListColumns.Add("NCode");
						((TSTextBox)ctlEditor).ListColumns.Add("NCodeName");
						mhp(ctlEditor, true);
						enTSTextBoxMemberType memberType = (nCodeRefMember != 1) ? enTSTextBoxMemberType.Name : enTSTextBoxMemberType.Code;
						mhk(ctlEditor, memberType);
						mhn(ctlEditor, memberType);
						mho(ctlEditor, memberType);
					}
					else
					{
						mhh(ctlEditor, enPromptButtonType.DropDown);
						mhg(ctlEditor, 301);
					}
					// All three control-type cases pass the row's class id to both mhb and mhe.
					mhf(ctlEditor, false);
					mhb(ctlEditor, nCodeClassID);
					mhe(ctlEditor, nCodeClassID);
					mgz(ctlEditor, new PromptBizObjCreatedEventHandler(zongmenIsNotInTableDefine_PromptBizObjCreated));
					if (nCodeRefMember != 1)
					{
						mhq(ctlEditor, "NCodeName");
					}
					else
					{
						mhq(ctlEditor, "NCode");
					}
				}
				// Every editor that reached the prompt branch, fixed or row-driven, gets this
				// parms-needed handler.
				mhr(ctlEditor, new PromptParmsNeedEventHandler(mee));
			}
			mfj(ctlEditor, 20);
			mfw(ctlEditor, 100);
			// Content codes 15, 27 and 28 have mgj turned back off and are kept in mdc keyed by
			// that code, so one editor is recorded per code.
			if (parmCodeContent == 15 || parmCodeContent == 27 || parmCodeContent == 28)
			{
				mgj(ctlEditor, false);
				mdc.Add(parmCodeContent, ctlEditor);
			}
			return ctlEditor;
		}
	}
}

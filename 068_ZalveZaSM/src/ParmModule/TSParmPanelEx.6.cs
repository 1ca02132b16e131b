/*
 * Event handlers for the parameter panel's editors. They read each editor's parameter row and act
 * on its ParmCodeContent code. The price handler gathers the names and values of the
 * price-adjustment editors and raises a price event. The prompt handler opens a movable value-list
 * popup for glass, material and fitting parameters. The popup's callback stores the selected table
 * per door parameter in vgc, which the next popup reads back. The size handler collects W/H size
 * values from the value table and raises a header event through ves.
 */
namespace ZalveZa.SM.ParmModule
{
	#region 环境引用
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using ZalveZa.Controls;
	using ZalveZa.SLDBAction.IArgs;
	using ZalveZa.SM.Controls;
	using ZalveZa.UIBase_Perm.Controls;
	using ZalveZa.UIControl;
	#endregion

	public partial class TSParmPanelEx : TSAutoPanel
	{
		#region 响应事件方法
		/// <summary>
		///选择门扇加价减价参数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void vgy(object sender, EventArgs e)
		{
			DataRow editorRow = null;
			try
			{
				DataRow row = vlb((ITSEditorNew)sender) as DataRow;
				// A missing ParmCodeContent counts as 0, so the scan below runs only when the
				// changed editor itself carries one of the codes 138 to 141.
				int codeContent = vlc(row, "ParmCodeContent") == DBNull.Value ? 0 : vlk(vlc(row, "ParmCodeContent"));
				if (codeContent >= 138 && codeContent <= 141)
				{
					//加价1
					string value1 = "";
					//加价2
					string value2 = "";
					//加价3
					string value3 = "";
					//加价4
					string value4 = "";
					//加价5
					string value5 = "";
					//加价名称1
					string name1 = "";
					//加价名称2
					string name2 = "";
					//加价名称3
					string name3 = "";
					//加价名称4
					string name4 = "";
					//加价名称5
					string name5 = "";
					// Every editor on the panel is visited, not only the sender, so each event
					// carries the full current set of adjustments.
					foreach (Control item in vfs.DictControlRect.Keys)
					{
						Control editor = (Control)vla(item as TSParmEditor);
						// Entries for which vla returns null are not parameter editors and are
						// skipped.
						if (editor == null)
						{
							continue;
						}
						editorRow = vlb(editor) as DataRow;
						int parmContent = vlc(editorRow, "ParmCodeContent") == DBNull.Value ? 0 : vmp(vlp(vlc(editorRow, "ParmCodeContent").ToString(), new char[0]));
						// Codes 138 to 141 fill slots 1 to 4 in order. If two editors share a
						// code, the one visited later overwrites the earlier.
						switch (parmContent)
						{
							case 138:
								name1 = (string)vlp(vlc(editorRow, "BOMParmName").ToString(), new char[0]);
								value1 = voi((TSEditor)editor).ToString();
								break;
							case 139:
								name2 = (string)vlp(vlc(editorRow, "BOMParmName").ToString(), new char[0]);
								value2 = voi((TSEditor)editor).ToString();
								break;
							case 140:
								name3 = (string)vlp(vlc(editorRow, "BOMParmName").ToString(), new char[0]);
								value3 = voi((TSEditor)editor).ToString();
								break;
							case 141:
								name4 = (string)vlp(vlc(editorRow, "BOMParmName").ToString(), new char[0]);
								value4 = voi((TSEditor)editor).ToString();
								break;
						}
					}
					// The fifth value and fifth name keep their empty initial values.
					ParamAddPriceValueEventArgs priceArgs = new ParamAddPriceValueEventArgs();
					priceArgs.ParmDoorPriceAddMinusValue1 = value1;
					//加价1
					priceArgs.ParmDoorPriceAddMinusValue2 = value2;
					//加价2
					priceArgs.ParmDoorPriceAddMinusValue3 = value3;
					//加价3
					priceArgs.ParmDoorPriceAddMinusValue4 = value4;
					//加价4
					priceArgs.ParmDoorPriceAddMinusValue5 = value5;
					//加价5
					priceArgs.ParmDoorPriceAddMinusName1 = name1;
					//加价名称1
					priceArgs.ParmDoorPriceAddMinusName2 = name2;
					//加价名称2
					priceArgs.ParmDoorPriceAddMinusName3 = name3;
					//加价名称3
					priceArgs.ParmDoorPriceAddMinusName4 = name4;
					//加价名称4
					priceArgs.ParmDoorPriceAddMinusName5 = name5;
					//加价名称5
					voj(this, sender, priceArgs);
				}
			}
			catch (Exception ex)
			{
				// Any exception in the scan or the event call goes to vjc, so a failure never
				// escapes the UI event.
				vjc(ex);
			}
		}

		/// <summary>
		///选择内部自带默认复选项
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void vgz(object sender, EventArgs e)
		{
			DataRow row = null;
			try
			{
				TSCheckBox checkBox = (TSCheckBox)sender;
				row = vlb(checkBox) as DataRow;
				// The checkbox's parameter code (0 when the column is DBNull) and the value vok
				// reads from the checkbox go to vid.
				int parmContent = vlc(row, "ParmCodeContent") == DBNull.Value ? 0 : vmp(vlp(vlc(row, "ParmCodeContent").ToString(), new char[0]));
				vid(parmContent, vok(checkBox));
			}
			catch (Exception ex)
			{
				vjc(ex);
			}
		}

		/// <summary>
		/// 选择下拉菜单勾选的值
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void vha(object sender, PromptClickEventArgs e)
		{
			try
			{
				ITSEditorNew editor = (ITSEditorNew)sender;
				Dictionary<string, string> pageParam = mPageParam;
				DataRow row = vlb(editor) as DataRow;
				int parmContent = vlc(row, "ParmCodeContent") != DBNull.Value ? vmp(vlp(vlc(row, "ParmCodeContent").ToString(), new char[0])) : 0;
				//参数ID
				int doorParmId = vlc(row, "BOMDoorParmID") == DBNull.Value ? 0 : vol(vlp(vlc(row, "BOMDoorParmID").ToString(), new char[0]));
				long headerId = 0L;
				if (pageParam.ContainsKey("BOMHeaderID") && !vom(pageParam["BOMHeaderID"]))
				{
					// The header id stays 0 unless the page parameters hold a BOMHeaderID that vom
					// does not reject.
					headerId = vkg(pageParam["BOMHeaderID"]);
				}
				//参数编号
				string parmCode = (string)vlp(vlc(row, "BOMParmCode").ToString(), new char[0]);
				ItemMaterialType materialType = ItemMaterialType.None;
				// Only codes 77, 76 and 75 open a list; any other code leaves the type at None and
				// no popup is shown.
				switch (parmContent)
				{
					case 77:
						materialType = ItemMaterialType.Glass;
						break;
					case 76:
						materialType = ItemMaterialType.Material;
						break;
					case 75:
						materialType = ItemMaterialType.Fitting;
						break;
				}
				if (materialType != ItemMaterialType.None)
				{
					// The popup panel is created once and kept in vgd. On reuse, an earlier list
					// registered as "pvList" goes through vor before a new list with that name is
					// added.
					if (vgd != null)
					{
						if (voq(vop(vgd), "pvList"))
						{
							vor(vop(vgd), "pvList");
						}
					}
					else
					{
						vgd = new TSMovePanel();
						//面板宽度,面板高度
						vjk(vgd, new Size(460, 296));
						// With a BOMHeaderID page the panel is attached four voo steps up from the
						// control von returns; otherwise one step up.
						if (pageParam.ContainsKey("BOMHeaderID"))
						{
							vjg(vjf(voo(voo(voo(von(this))))), vgd);
						}
						else
						{
							vjg(vjf(voo(von(this))), vgd);
						}
					}
					InvoiceParmValueList valueList = new InvoiceParmValueList(doorParmId, headerId.ToString(), materialType);
					// 参数列表样式
					vjj(valueList, "pvList");
					// A selection stored earlier for this door parameter is passed to the new
					// list, so reopening shows the previous choice.
					if (vgc.ContainsKey(doorParmId))
					{
						vos(valueList, vgc[doorParmId]);
					}
					vjw(valueList, vlq("ParmCode", parmCode));
					vjh(valueList, DockStyle.Fill);
					vjg(vop(vgd), valueList);
					// 弹出面拆分面板
					valueList.mMovePanl = vgd;
					vot(valueList);
					//选择参数返回值
					vou(valueList, new InvoiceParmValueList.PopReturnParmValue(vhb));
					vov(valueList);
					vkl(editor);
					Point location = voy(editor, new Point(vow(editor), vox(editor)));
					// Keeps the panel inside the screen bounds from vpa. Example: width 1920, X
					// 1600 and panel width 460 give 2060 > 1920, so X becomes 1920 - 460 - 50 =
					// 1410.
					if (location.X + vow(vgd) > vpa(voz()).Width)
					{
						location.X = vpa(voz()).Width - vow(vgd) - 50;
					}
					// When the bottom would overflow, the panel is moved up by its own height plus
					// the editor's, placing it above the editor.
					if (location.Y + vox(vgd) > vpa(voz()).Height)
					{
						location.Y = location.Y - vox(vgd) - vox(editor);
					}
					vji(vgd, vpb(voo(vgd), location));
					//弹出面板
					vpc(vgd);
				}
				// Runs on every path that does not throw, including codes that open no popup.
				vpd(e, true);
			}
			catch (Exception ex)
			{
				vjc(ex);
			}
		}

		/// <summary>
		///弹出参数返回值
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void vhb(object sender, PopReturnParmValueArgs e)
		{
			Control editor = sender as Control;
			// A returned table replaces any stored one. The Remove before Add keeps Dictionary.Add
			// from throwing on an existing key.
			if (e.DTSelect != null)
			{
				if (vgc.ContainsKey(e.miBOMDoorParmID))
				{
					vgc.Remove(e.miBOMDoorParmID);
				}
				vgc.Add(e.miBOMDoorParmID, e.DTSelect);
			}
			else if (e.bIsDelete)
			{
				if (vgc.ContainsKey(e.miBOMDoorParmID))
				{
					vgc.Remove(e.miBOMDoorParmID);
				}
			}
			// vex is keyed by the string form of the editor's row. The caption is cleared when no
			// table was returned, else shows the row count, e.g. 3 rows give "已设置3行".
			if (vex.ContainsKey(vlb(editor).ToString()))
			{
				vpg(vex[vlb(editor).ToString()], e.DTSelect == null ? "" : vpf("已设置", vpe(vks(e.DTSelect)), "行"));
			}
		}

		/// <summary>
		/// 参数配置的配置参数编码后面点击问号按钮触发的方法
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void vhc(object sender, EventArgs e)
		{
			try
			{
				//参数编号
				string parmCode = (string)vlp(vlc(vlb((ITSEditorNew)sender) as DataRow, "BOMParmCode").ToString(), new char[0]);
				// The editor's parameter code goes to vii.
				vii(parmCode);
			}
			catch (Exception ex)
			{
				vjc(ex);
			}
		}

		/// <summary>
		/// 添加关联型参数到配置参数时执行的方法
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void vhd(object sender, EventArgs e)
		{
			string parmCode = "", parmValue = "", codeContent = "";
			//参数编号,参数值,ParmCodeContent
			decimal number;
			try
			{
				//参数编号
				string editorCode = (string)vlp(vlc(vlb(sender as ITSEditorNew) as DataRow, "BOMParmCode").ToString(), new char[0]);
				string sizeKind = editorCode;
				// An H editor reports its kind as W. Any other editor keeps its own code as the
				// kind.
				if (vkk(editorCode, "H"))
				{
					sizeKind = "W";
				}
				// Editors whose code vph does not map to W or H leave the handler at once, before
				// the value table is read.
				if (!vpi(vph(editorCode), "W") && !vpi(vph(editorCode), "H"))
				{
					return;
				}
				DataTable valueTable;
				GetParmValueTable(out valueTable);
				string valueOfCode15 = "";
				string valueOfCode3 = "";
				Dictionary<string, string> sizeValues = new Dictionary<string, string>();
				// Thirty-two accepted size codes: W and H with suffixes 1 to 15.
				string[] sizeCodes = new string[]
				{
					"W", "W1", "W2", "W3", "W4", "W5", "W6", "W7", "W8", "W9", "W10", "W11", "W12", "W13", "W14", "W15",
					"H", "H1", "H2", "H3", "H4", "H5", "H6", "H7", "H8", "H9", "H10", "H11", "H12", "H13", "H14", "H15"
				};
				IEnumerator rows = (IEnumerator)vpj(vks(valueTable));
				try
				{
					while (vly(rows))
					{
						DataRow valueRow = (DataRow)vlo(rows);
						parmCode = (string)vlp(vlc(valueRow, "BOMParmCode").ToString(), new char[0]);
						parmValue = (string)vlp(vlc(valueRow, "BOMParmValue").ToString(), new char[0]);
						codeContent = (string)vlp(vlc(valueRow, "ParmCodeContent").ToString(), new char[0]);
						bool isSizeCode = false;
						foreach (string sizeCode in sizeCodes)
						{
							if (viq(vph(parmCode), sizeCode))
							{
								isSizeCode = true;
								break;
							}
						}
						// A size row whose value is not a decimal is ignored for sizes but can
						// still supply the code 3 or 15 value below.
						if (isSizeCode && decimal.TryParse(parmValue, out number))
						{
							// An empty or zero size passes sizeValues to vpl and ends the whole
							// scan. Rows after it are not read, including any code 3 or 15 values.
							if (vkk(vlp(parmValue, new char[0]), "") || vpk(number, decimal.Zero))
							{
								vpl(sizeValues);
								break;
							}
							// The first value seen per code is kept, formatted with no decimals,
							// so 1200.4 becomes "1200".
							if (!sizeValues.ContainsKey(parmCode))
							{
								sizeValues.Add(parmCode, number.ToString("0"));
							}
						}
						// The last row with content 3 and the last with content 15 supply the
						// values sent with the event.
						if (viq(codeContent, "3"))
						{
							valueOfCode3 = (string)vlp(parmValue, new char[0]);
						}
						if (viq(codeContent, "15"))
						{
							valueOfCode15 = (string)vlp(parmValue, new char[0]);
						}
					}
				}
				finally
				{
					IDisposable disposable = rows as IDisposable;
					if (disposable != null)
					{
						vlz(disposable);
					}
				}
				// With no handler in ves, the scan still runs but no event is raised.
				if (ves != null)
				{
					TSSLDoorStructHeaderParamValueArgs headerArgs = new TSSLDoorStructHeaderParamValueArgs(sizeValues, sizeKind, valueOfCode3, valueOfCode15);
					vpm(ves, sender, headerArgs);
				}
			}
			catch (Exception ex)
			{
				vjc(ex);
			}
		}
		#endregion

	}
}

/*
 * Keeps the order line's parameter editors and the window drawing control in step. When the
 * drawing control reports changed door values, the handler rebuilds a map from door-info type to
 * text-box editor through BindParmEditorControl. It converts each incoming string and writes it
 * only into editors whose text differs, and it stores glass or texture images per view side on the
 * drawing control. Width and height are then pushed to _ItemInfo as a pair, and the drawing
 * control is refreshed. The out-door colour image flag must be copied before binding, since
 * binding reads it to lock the width, height and length editors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ParmModule;
using ZalveZa.DoorDesign;
using ZalveZa.WP;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.WP.IArgs;


namespace ZalveZa.SM
{
	public partial class SMSalesOrderDetailGlassItemWP_b : ZalveZa.UIBase.UIPageBase
	{
		// 参数发生变化
		private void TSDrawWindowCal_DoorInfoChanged(object sender, TSDoorInfoArgs e)
		{
			Dictionary<enDoorInfoType, ITSEditor> dicEditorForDoorInfoType;
			decimal W = 0, H = 0;
			Dictionary<enDoorInfoType, string> dicDoorInfo = e.DoorInfoChanged;

			// 未选择产品系列
			if (this.mOrderForEntering.Value == DBNull.Value &&
				(!string.IsNullOrEmpty(this.solreLiaDrawWindowCal.ProductSeriesCode) ||
				this.solreLiaDrawWindowCal.ProductSeriesID != DBNull.Value))
			{
				// With no order value but a series already set on the drawing control, the series
				// is cleared and the user is told to pick one. Detaching the handler around the
				// two assignments means any DoorInfoChanged they raise is not handled here.
				this.solreLiaDrawWindowCal.DoorInfoChanged -= new TSDoorInfoChangedHandler(TSDrawWindowCal_DoorInfoChanged);
				this.solreLiaDrawWindowCal.ProductSeriesCode = string.Empty;
				this.solreLiaDrawWindowCal.ProductSeriesID = null;
				MessageBox.Show("请选择产品系列");
				this.solreLiaDrawWindowCal.DoorInfoChanged += new TSDoorInfoChangedHandler(TSDrawWindowCal_DoorInfoChanged);
				return;
			}

			// Copied before BindParmEditorControl, which reads this field to make the ItemInWidth,
			// ItemInHeight and Door_Long editors read-only.
			this.mHaveOutDoorColorImage = this.solreLiaDrawWindowCal.HaveOutDoorColorImage;

			// 绑定参数编辑器控件
			Dictionary<enDoorInfoType, ITSEditor> dic = new Dictionary<enDoorInfoType, ITSEditor>();
			// The map is rebuilt from the current editor collection on every event, so it reflects
			// whatever editors the panel holds right now.
			BindParmEditorControl(this.solreLiaBillParmPanelEx.ParmEditorCollection, dic);

			dicEditorForDoorInfoType = dic;

			// Only types with a bound editor are converted and written. The image types further
			// down are handled whether or not an editor exists for them.
			foreach (enDoorInfoType eDoorInfoType in dicDoorInfo.Keys)
			{
				string doorinfotype = dicDoorInfo[eDoorInfoType];
				Image imgTemp = null;
				object objValue = null;

				if (dicEditorForDoorInfoType.ContainsKey(eDoorInfoType))
				{
					switch (eDoorInfoType)
					{
						case enDoorInfoType.UnitProductNameID: // 产品系列ID
							// Convert.ToInt32 throws a FormatException for non-numeric text and
							// returns 0 for null.
							objValue = Convert.ToInt32(doorinfotype);
							break;
						case enDoorInfoType.Door_Skin:
						case enDoorInfoType.Door_Unit_ProductWidth:
						case enDoorInfoType.Door_EdgeColor:
						case enDoorInfoType.Door_Unit_ProductHigh:
						case enDoorInfoType.MaterialSetNameCode:
						case enDoorInfoType.MaterialSetName:
							objValue = CalculateParmValue(doorinfotype);
							break;
						case enDoorInfoType.ItemInWidth:
						case enDoorInfoType.ItemInHeight:
						case enDoorInfoType.Door_PlateEdgeSize:
						case enDoorInfoType.Door_TopPermeatingFeet:
						case enDoorInfoType.Door_BottomPermeatingFeet:
						case enDoorInfoType.Door_Long:
						case enDoorInfoType.Door_Thickness:
						case enDoorInfoType.Door_SkinColor:
						case enDoorInfoType.Door_Size:
						case enDoorInfoType.Door_PassColor:
							objValue = ElevationCalculate(doorinfotype);
							// Width and height are read again after the loop, so they are passed on
							// whether or not an editor is bound for them.
							if (eDoorInfoType == enDoorInfoType.ItemInWidth)
							{
								// W and H are kept apart from objValue so they can be passed to
								// RefreshWHValue after the loop. If only one of the pair arrives,
								// the other is taken from its bound editor.
								W = ElevationCalculate(doorinfotype);
							}
							else if (eDoorInfoType == enDoorInfoType.ItemInHeight)
							{
								H = ElevationCalculate(doorinfotype);
							}
							break;
						// Any other type with a bound editor receives the raw incoming string
						// unchanged.
						default:
							objValue = doorinfotype;
							break;
					}

					// The comparison uses the raw incoming string, not the converted objValue. A
					// value that differs only in formatting, such as "900.0" against an editor
					// holding "900", is therefore still written.
					if (dicEditorForDoorInfoType[eDoorInfoType].GetValue().ToString() != doorinfotype)
					{
						dicEditorForDoorInfoType[eDoorInfoType].SetValue(objValue);
					}
				}

				if (eDoorInfoType == enDoorInfoType.Door_Texture ||
					eDoorInfoType == enDoorInfoType.GlassMaterialImageOther ||
					eDoorInfoType == enDoorInfoType.GlassMaterialImage)
				{
					// The image is looked up from the raw incoming value, with 1008 as the first
					// argument.
					imgTemp = (Image)GetParmImage(1008, dicDoorInfo[eDoorInfoType]);

					// GlassMaterialImage sets only the InDoor entry, GlassMaterialImageOther sets
					// only the OutDoor entry, and Door_Texture passes both checks and sets both
					// entries to the same image.
					if (eDoorInfoType != enDoorInfoType.GlassMaterialImageOther)
					{
						if (solreLiaDrawWindowCal.DicGlassColorImage.ContainsKey(enDrawViewType.InDoor))
							solreLiaDrawWindowCal.DicGlassColorImage[enDrawViewType.InDoor] = imgTemp;
						else
							solreLiaDrawWindowCal.DicGlassColorImage.Add(enDrawViewType.InDoor, imgTemp);
					}

					if (eDoorInfoType != enDoorInfoType.GlassMaterialImage)
					{
						if (solreLiaDrawWindowCal.DicGlassColorImage.ContainsKey(enDrawViewType.OutDoor))
							solreLiaDrawWindowCal.DicGlassColorImage[enDrawViewType.OutDoor] = imgTemp;
						else
							solreLiaDrawWindowCal.DicGlassColorImage.Add(enDrawViewType.OutDoor, imgTemp);
					}
				}
			}

			// This runs when either key is present. A dimension that did not arrive is read from
			// its bound editor, so the existing value is kept.
			if (dicDoorInfo.ContainsKey(enDoorInfoType.ItemInWidth) || dicDoorInfo.ContainsKey(enDoorInfoType.ItemInHeight))
			{
				// For example, if only ItemInHeight arrives as "1200" and the width editor holds
				// "900", then W = ElevationCalculate("900") and H = ElevationCalculate("1200"). If
				// no width editor is bound, W stays 0 and "0" is passed on.
				if (dicDoorInfo.ContainsKey(enDoorInfoType.ItemInWidth))
					W = ElevationCalculate(dicDoorInfo[enDoorInfoType.ItemInWidth]);
				else if (dicEditorForDoorInfoType.ContainsKey(enDoorInfoType.ItemInWidth))
					W = ElevationCalculate(dicEditorForDoorInfoType[enDoorInfoType.ItemInWidth].GetValue().ToString());
				if (dicDoorInfo.ContainsKey(enDoorInfoType.ItemInHeight))
					H = ElevationCalculate(dicDoorInfo[enDoorInfoType.ItemInHeight]);
				else if (dicEditorForDoorInfoType.ContainsKey(enDoorInfoType.ItemInHeight))
					H = ElevationCalculate(dicEditorForDoorInfoType[enDoorInfoType.ItemInHeight].GetValue().ToString());
				// 更改W和H
				_ItemInfo.RefreshWHValue(W.ToString(), H.ToString());
			}

			// Called once, after all editor values and images for this event have been applied.
			this.solreLiaDrawWindowCal.Refresh();
		}

		// 绑定参数编辑器
		private void BindParmEditorControl(List<ITSEditor> mParmEditorCollection, Dictionary<enDoorInfoType, ITSEditor> dic)
		{
			TSTextBox tmpEditor = null;
			string tmpstr = null;

			// The foreach casts each entry to Control. Entries that are not TSTextBox, or that
			// have no bound data object, are skipped.
			foreach (Control ctrl in mParmEditorCollection)
			{
				if (ctrl as TSTextBox == null)
				{
					continue;
				}
				tmpEditor = ctrl as TSTextBox;
				if (tmpEditor.DataBindObject == null)
				{
					continue;
				}

				// The trimmed ParmCodeContent column of the bound DataRow is the parameter code
				// that picks the door-info type below.
				tmpstr = (tmpEditor.DataBindObject as DataRow)["ParmCodeContent"].ToString().Trim();

				// The lock is reapplied on every call, so these editors become editable again once
				// the drawing control has no out-door colour image.
				if (tmpstr == "1" || tmpstr == "2" || tmpstr == "5")
				{
					tmpEditor.ReadOnly = this.mHaveOutDoorColorImage;
				}

				// The first editor found for a code wins, and later editors with the same code
				// stay out of the map. Codes not listed get no entry, so the handler writes no
				// value to their editors.
				switch (tmpstr)
				{
					case "68":
						if (!dic.ContainsKey(enDoorInfoType.Door_Skin))
						{
							dic.Add(enDoorInfoType.Door_Skin, tmpEditor);
						}
						break;
					case "98":
						if (!dic.ContainsKey(enDoorInfoType.Door_Edge))
						{
							dic.Add(enDoorInfoType.Door_Edge, tmpEditor);
						}
						break;
					case "2":
						if (!dic.ContainsKey(enDoorInfoType.ItemInHeight))
						{
							dic.Add(enDoorInfoType.ItemInHeight, tmpEditor);
						}
						break;
					case "69":
						if (!dic.ContainsKey(enDoorInfoType.Door_PlateEdgeSize))
						{
							dic.Add(enDoorInfoType.Door_PlateEdgeSize, tmpEditor);
						}
						break;
					case "1":
						if (!dic.ContainsKey(enDoorInfoType.ItemInWidth))
						{
							dic.Add(enDoorInfoType.ItemInWidth, tmpEditor);
						}
						break;
					case "92":
						if (!dic.ContainsKey(enDoorInfoType.Door_Pass))
						{
							dic.Add(enDoorInfoType.Door_Pass, tmpEditor);
						}
						break;
					case "50":
						if (!dic.ContainsKey(enDoorInfoType.Door_Thickness))
						{
							dic.Add(enDoorInfoType.Door_Thickness, tmpEditor);
						}
						break;
					case "99":
						if (!dic.ContainsKey(enDoorInfoType.Door_Color))
						{
							dic.Add(enDoorInfoType.Door_Color, tmpEditor);
						}
						break;
					case "70":
						if (!dic.ContainsKey(enDoorInfoType.Door_Unit_ProductWidth))
						{
							dic.Add(enDoorInfoType.Door_Unit_ProductWidth, tmpEditor);
						}
						break;
					case "80":
						if (!dic.ContainsKey(enDoorInfoType.Door_Unit_ProductHigh))
						{
							dic.Add(enDoorInfoType.Door_Unit_ProductHigh, tmpEditor);
						}
						break;
					case "100":
						if (!dic.ContainsKey(enDoorInfoType.Door_PlankHigh))
						{
							dic.Add(enDoorInfoType.Door_PlankHigh, tmpEditor);
						}
						break;
					case "5":
						if (!dic.ContainsKey(enDoorInfoType.Door_Long))
						{
							dic.Add(enDoorInfoType.Door_Long, tmpEditor);
						}
						break;
					case "91":
						if (!dic.ContainsKey(enDoorInfoType.MaterialSetName))
						{
							dic.Add(enDoorInfoType.MaterialSetName, tmpEditor);
						}
						break;
					case "94":
						if (!dic.ContainsKey(enDoorInfoType.Door_PassColor))
						{
							dic.Add(enDoorInfoType.Door_PassColor, tmpEditor);
						}
						break;
					case "81":
						if (!dic.ContainsKey(enDoorInfoType.MaterialSetNameCode))
						{
							dic.Add(enDoorInfoType.MaterialSetNameCode, tmpEditor);
						}
						break;
					case "51":
						if (!dic.ContainsKey(enDoorInfoType.Door_SkinColor))
						{
							dic.Add(enDoorInfoType.Door_SkinColor, tmpEditor);
						}
						break;
					case "93":
						if (!dic.ContainsKey(enDoorInfoType.Door_Size))
						{
							dic.Add(enDoorInfoType.Door_Size, tmpEditor);
						}
						break;
					case "3":
						if (!dic.ContainsKey(enDoorInfoType.Door_Texture))
						{
							dic.Add(enDoorInfoType.Door_Texture, tmpEditor);
						}
						break;
				}
			}
		}
	}
}

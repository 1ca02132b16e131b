/*
 * Builds 3D house geometry for a build page: pillar solids are extruded from each pillar line's
 * floor outline, and the house model layers can be cleared from the viewport. BuildHousePillar
 * gathers every build line of the page and passes the pillar lines on. BuildHousePillarSingle
 * finds the main lines that meet at a pillar's start point and picks an outline from the angle
 * between them. It then extrudes that outline to the pillar's height, less the bottom height of a
 * side line at the pillar's end point. The actual length and corner points are written back onto
 * the pillar line, and the solid goes into its material entity collection.
 */
using System;
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using ZalveZa.DoorDesign;
using ZalveZa.UIControl;
using ZalveZa.TD.BuildDesigner.Utils;
namespace ZalveZa.TD.BuildDesigner
{
	public partial class BuildHelper
	{

				/// <summary>
				/// Keeps the shorter line of each adjacent pair that shares a start point and
				/// removes the other from both the list and the parent's ChildItems. For lengths 5
				/// then 3, index i is dropped; for 3 then 5, or for equal lengths, index i+1 is
				/// dropped. Pairs are compared on the unchanged list, so a dropped line is still
				/// compared with its next neighbour.
				/// </summary>
				private static void RemoveDuplicateLines(object parentItem, List<BuildLine> lines)
				{
						List<int> lremoveindexes = new List<int>();
						for (int i = 0; i < lines.Count; i++)
						{
								// Stops before the last element so that lines[i + 1] is always in
								// range; an empty or one-item list removes nothing.
								if (i >= lines.Count - 1)
										break;
								// BaseEntity must be a Line, because the as cast otherwise yields
								// null and the StartPoint access throws.
								Line l1 = lines[i].BaseEntity as Line;
								Line l2 = lines[i + 1].BaseEntity as Line;
								if (l1.StartPoint == l2.StartPoint)
								{
										double lfirstlength = l1.Length();
										double lsecondlength = l2.Length();
										if (lfirstlength > lsecondlength)
										{
												if (!lremoveindexes.Contains(i))
														lremoveindexes.Add(i);
												((BuildItem) parentItem).ChildItems.Remove(lines[i]);
										}
										else
										{
												lremoveindexes.Add(i + 1);
												((BuildItem) parentItem).ChildItems.Remove(lines[i + 1]);
										}
								}
						}
						// Each iteration adds i or i+1, so the indexes are in ascending order;
						// removing from the end keeps the earlier indexes pointing at the right
						// items.
						for (int n = lremoveindexes.Count - 1; n >= 0; n--)
						{
								lines.RemoveAt(lremoveindexes[n]);
						}
				}


				/// <summary>
				/// Sorts by descending Y: a Y of 5 against 3 returns -1, so the higher point comes
				/// first, and equal Y values return 0.
				/// </summary>
				private static int CompareDescending(object first, object second)
				{
						if (GetPoint2DY(first) > GetPoint2DY(second))
						{
								return -1;
						}
						else if (GetPoint2DY(first) == GetPoint2DY(second))
						{
								return 0;
						}
						else
						{
								return 1;
						}
				}

				/// <summary>
				/// Every pillar line that the page collects into the list is handed to
				/// AddHousePillar, and every other line mode is skipped.
				/// </summary>
				public static void BuildHousePillar(BuildPage page)
		{
			List<BuildLine> llineallitem = new List<BuildLine>();
			page.CollectionAllBuildLine(page, ref llineallitem);

			foreach (BuildLine lpillarline in llineallitem)
			{
				if (GetLineMode(lpillarline) != enLineMode.PillarLine)
					continue;
				AddHousePillar(page, (BuildLinePillar)lpillarline);
			}
		}

		public static void BuildHousePillarSingle(BuildPage page, BuildLinePillar linePillar)
		{
			BuildPoint lstart = (BuildPoint)GetLineStartBasePoint(linePillar);
			BuildPoint lend = (BuildPoint)GetLineEndBasePoint(linePillar);
			double ldbbottomheight = 0.0;

			// The bottom height comes from the first main side line that touches the pillar's end
			// point; if there is none it stays 0, and the full start-to-end length is used.
			foreach (BuildLine lmainline in GetLinesByPoint(page, lend))
			{
				if (GetLineMode(lmainline) != enLineMode.MainSideLine)
					continue;
				ldbbottomheight = GetActualBottomHeight(lmainline);
				break;
			}

			BuildLine lpillarstmainline = null;
			BuildLine lpillarendmainline = null;
			// Main lines are matched by reference: a line starting at the pillar's start point
			// becomes the end main line, and a line ending there becomes the start main line.
			foreach (BuildLine lmainline in GetLinesByPoint(page, lstart))
			{
				if (GetLineMode(lmainline) != enLineMode.MainLine)
					continue;
				if (GetLineStartBasePoint(lmainline) == (object)lstart)
					lpillarendmainline = lmainline;
				if (GetLineEndBasePoint(lmainline) == (object)lstart)
					lpillarstmainline = lmainline;
			}
			// Unless both neighbouring main lines are found, no solid is built and the pillar's
			// stored lengths stay unchanged.
			if (lpillarstmainline == null || lpillarendmainline == null)
				return;

			double ldbangle = GetFloorLinesAngle(lpillarstmainline, lpillarendmainline);
			// The angle chooses the outline: exactly 90 uses four face points, above 90 and below
			// 180 uses five, and 180 or more uses four; an angle below 90 builds nothing.
			if (ldbangle < 180.0)
			{
				BuildPoint lpillarstpoint = (BuildPoint)GetOtherPointOfLine(lpillarstmainline, lstart);
				BuildPoint lpillarendpoint = (BuildPoint)GetOtherPointOfLine(lpillarendmainline, lstart);
				if (lpillarstpoint == null || lpillarendpoint == null)
					return;

				// This is an exact double comparison, so an angle that is only close to 90 falls
				// through to the next test.
				if (ldbangle == 90.0)
				{
					List<Point3D> llinefacepoint = linePillar.GetFloorFacePoints;
					List<Line> ListLinePillar = new List<Line>();
					ListLinePillar.Add(new Line(llinefacepoint[0], llinefacepoint[1]));
					ListLinePillar.Add(new Line(llinefacepoint[1], llinefacepoint[2]));
					ListLinePillar.Add(new Line(llinefacepoint[2], llinefacepoint[3]));
					ListLinePillar.Add(new Line(llinefacepoint[3], llinefacepoint[0]));
					List<ICurve> listcurve = new List<ICurve>();
					listcurve.AddRange(ListLinePillar);
					CompositeCurve lcomcurve = new CompositeCurve(listcurve);

					// The extrusion direction runs from the pillar's start base point toward its
					// end base point.
					Vector3D lstrayvector3d = new Vector3D((Point3D)GetPointBasePoint3D(GetLineStartBasePoint(linePillar)), (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(linePillar)));
					// For example, a vertical pillar from z 0 to z 3000 with a bottom height of
					// 200 gets an actual length of 2800.
					SetActualLength(linePillar, GetVectorLength(lstrayvector3d) - ldbbottomheight);
					SetStartTopLeft(linePillar, llinefacepoint[0]);
					SetStartTopRight(linePillar, llinefacepoint[1]);
					SetStartBottomRight(linePillar, llinefacepoint[2]);
					SetStartBottomLeft(linePillar, llinefacepoint[3]);
					// The direction is kept and only its length changes: to the pillar length when
					// that is enabled, otherwise to the actual length.
					if (IsUsingPillarLength(linePillar))
						SetVector3DLength(lstrayvector3d, GetPillarLength(linePillar));
					else
						SetVector3DLength(lstrayvector3d, GetActualLength(linePillar));

					// Exceptions in this branch are caught and dropped without a trace message, so
					// a failed pillar simply has no solid.
					try
					{
						// An outline that is not closed is skipped without building anything.
						if (IsCompositeCurveClosed(lcomcurve))
						{
							Solid lpillarsolid = (Solid)ExtrudeCompositeCurve(lcomcurve, lstrayvector3d, 0.01, 0.01, true);
							if (lpillarsolid != null)
							{
								// With an actual length of 2800 and a pillar length of 2500, the
								// shorter solid is raised by 300 along Z.
								if (IsUsingPillarLength(linePillar))
									TranslateEntity(lpillarsolid, 0, 0, GetActualLength(linePillar) - GetPillarLength(linePillar));
								enTDMaterial c = enTDMaterial.HouseMaterial;
								// The solid gets the HouseMaterial name with cubic texture mapping
								// at 0.4 by 0.4.
								ApplySolidMaterial(lpillarsolid, c.ToString(), textureMappingType.Cubic, 0.4, 0.4);
								AddEntityToCollection(GetMaterialFormalEntity(linePillar), lpillarsolid);
							}
						}
					}
					catch (System.Exception)
					{

					}
				}
				else if (ldbangle > 90.0 && ldbangle < 180.0)
				{
					// Five face points form a closed pentagon, and this branch does not call the
					// start corner setters.
					List<Point3D> llinefacepoint = linePillar.GetFloorFacePoints;
					List<Line> ListLinePillar = new List<Line>();
					ListLinePillar.Add(new Line(llinefacepoint[0], llinefacepoint[1]));
					ListLinePillar.Add(new Line(llinefacepoint[1], llinefacepoint[2]));
					ListLinePillar.Add(new Line(llinefacepoint[2], llinefacepoint[3]));
					ListLinePillar.Add(new Line(llinefacepoint[3], llinefacepoint[4]));
					ListLinePillar.Add(new Line(llinefacepoint[4], llinefacepoint[0]));
					List<ICurve> lpillarcurve = new List<ICurve>();
					lpillarcurve.AddRange(ListLinePillar);
					CompositeCurve lpillarcomcurve = new CompositeCurve(lpillarcurve);

					Vector3D lstrayvector3d = new Vector3D((Point3D)GetPointBasePoint3D(GetLineStartBasePoint(linePillar)), (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(linePillar)));
					SetActualLength(linePillar, GetVectorLength(lstrayvector3d) - ldbbottomheight);
					if (IsUsingPillarLength(linePillar))
						SetVector3DLength(lstrayvector3d, GetPillarLength(linePillar));
					else
						SetVector3DLength(lstrayvector3d, GetActualLength(linePillar));

					try
					{
						if (IsCompositeCurveClosed(lpillarcomcurve))
						{
							Solid lpillarsolid = (Solid)ExtrudeCompositeCurve(lpillarcomcurve, lstrayvector3d, 0.01, 0.01, true);
							if (lpillarsolid != null)
							{
								if (IsUsingPillarLength(linePillar))
									TranslateEntity(lpillarsolid, 0, 0, GetActualLength(linePillar) - GetPillarLength(linePillar));
								enTDMaterial c = enTDMaterial.HouseMaterial;
								ApplySolidMaterial(lpillarsolid, c.ToString(), textureMappingType.Cubic, 0.4, 0.4);
								AddEntityToCollection(GetMaterialFormalEntity(linePillar), lpillarsolid);
							}
						}
					}
					catch (System.Exception ex)
					{
						// The failure is written to Trace, and the pillar is left without a solid.
						System.Diagnostics.Trace.TraceError(ex.ToString());
					}
				}
			}
			else
			{
				// For a straight or reflex corner (180 or more), this uses the same four-point
				// outline and corner recording as the 90-degree case.
				List<Point3D> llinefacepoint = linePillar.GetFloorFacePoints;
				List<Line> ListLinePillar = new List<Line>();
				ListLinePillar.Add(new Line(llinefacepoint[0], llinefacepoint[1]));
				ListLinePillar.Add(new Line(llinefacepoint[1], llinefacepoint[2]));
				ListLinePillar.Add(new Line(llinefacepoint[2], llinefacepoint[3]));
				ListLinePillar.Add(new Line(llinefacepoint[3], llinefacepoint[0]));
				List<ICurve> lpillarcurve = new List<ICurve>();
				lpillarcurve.AddRange(ListLinePillar);
				CompositeCurve lpillarcomcurve = new CompositeCurve(lpillarcurve);

				Vector3D lstrayvector3d = new Vector3D((Point3D)GetPointBasePoint3D(GetLineStartBasePoint(linePillar)), (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(linePillar)));
				SetActualLength(linePillar, GetVectorLength(lstrayvector3d) - ldbbottomheight);
				SetStartTopLeft(linePillar, llinefacepoint[0]);
				SetStartTopRight(linePillar, llinefacepoint[1]);
				SetStartBottomRight(linePillar, llinefacepoint[2]);
				SetStartBottomLeft(linePillar, llinefacepoint[3]);
				if (IsUsingPillarLength(linePillar))
					SetVector3DLength(lstrayvector3d, GetPillarLength(linePillar));
				else
					SetVector3DLength(lstrayvector3d, GetActualLength(linePillar));

				try
				{
					if (IsCompositeCurveClosed(lpillarcomcurve))
					{
						Solid lpillarsolid = (Solid)ExtrudeCompositeCurve(lpillarcomcurve, lstrayvector3d, 0.01, 0.01, true);
						if (lpillarsolid != null)
						{
							if (IsUsingPillarLength(linePillar))
								TranslateEntity(lpillarsolid, 0, 0, GetActualLength(linePillar) - GetPillarLength(linePillar));
							enTDMaterial c = enTDMaterial.HouseMaterial;
							ApplySolidMaterial(lpillarsolid, c.ToString(), textureMappingType.Cubic, 0.4, 0.4);
							AddEntityToCollection(GetMaterialFormalEntity(linePillar), lpillarsolid);
						}
					}
				}
				catch (System.Exception ex)
				{
					System.Diagnostics.Trace.TraceError(ex.ToString());
				}
			}
		}

		/// <summary>
		/// Clears the six house model layers from the page's view layout and builds nothing itself.
		/// </summary>
		public static void BuildHouseModel(BuildPage page)
		{
			RemoveLayerIndexFromViewport(GetViewLayout(page), enTDLayerIndex.HousePillarLineModel);
			RemoveLayerIndexFromViewport(GetViewLayout(page), enTDLayerIndex.HouseMainLineModel);
			RemoveLayerIndexFromViewport(GetViewLayout(page), enTDLayerIndex.HouseRidgeLineModel);
			RemoveLayerIndexFromViewport(GetViewLayout(page), enTDLayerIndex.HouseTipLineModel);
			RemoveLayerIndexFromViewport(GetViewLayout(page), enTDLayerIndex.HouseHorSplitLineModel);
			RemoveLayerIndexFromViewport(GetViewLayout(page), enTDLayerIndex.HouseVerSplitLineModel);
		}
	}
}

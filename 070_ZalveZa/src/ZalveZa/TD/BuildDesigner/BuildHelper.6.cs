/*
 * Rebuilds the split lines of one surface in two phases, adding new points and lines to the page
 * through InsertPointOnPage and InsertLineOnPage. When there is more than one horizontal cell, the
 * first phase divides the left boundary line evenly. From each division point it casts a long line
 * across the surface and inserts a VerSplitLine wherever that line meets another boundary line.
 * When there is more than one vertical cell, the second phase divides the top boundary and casts
 * rays parallel to the left line. Each ray is cut into HorSplitLine pieces at its crossings with
 * the first phase's split curves, so the first phase must run before the second, and targetICurves
 * and targetLines carry its results across.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Geometry;
using Point = devDept.Eyeshot.Entities.Point;
using Line = devDept.Eyeshot.Entities.Line;
using Arc = devDept.Eyeshot.Entities.Arc;
using Surface = devDept.Eyeshot.Entities.Surface;
using ICurve = devDept.Eyeshot.Entities.ICurve;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner
{
    public partial class BuildHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReBuildTopSurfaceStile4TType(BuildPage page, BuildSurface surface)
        {
            GetParentItem(surface);

            // The fixed indexes 7, 1 and 6 select the top, right and left boundary lines, so the
            // surface is expected to hold at least eight build lines.
            BuildLine topLine = surface.BuildLines[7];
            BuildLine rightLine = surface.BuildLines[1];
            BuildLine leftLine = surface.BuildLines[6];

            // Gathers each distinct start and end base point of the surface's lines. The first
            // phase uses them to skip a split line whose two ends both sit within 1 unit of an
            // existing point.
            List<BuildPoint> topLinePoints = new List<BuildPoint>();

            foreach (var item in surface.BuildLines)
            {
                if (!topLinePoints.Contains((BuildPoint)GetLineStartBasePoint(item)))
                    topLinePoints.Add((BuildPoint)GetLineStartBasePoint(item));

                if (!topLinePoints.Contains((BuildPoint)GetLineEndBasePoint(item)))
                    topLinePoints.Add((BuildPoint)GetLineEndBasePoint(item));
            }

            if (!surface.BuildLines.Contains(leftLine))
                return;

            if (!surface.BuildLines.Contains(topLine))
                return;

            // Both lengths are rounded to four decimals. The top length adds the right line's
            // length to the top line's, so vertical spacing spreads over both; for example, top
            // 800 and right 400 give 1200. A top line with a base arc uses its arc length alone
            // instead.
            double leftLineLength = RoundTo4Decimals(GetLineLength(GetBaseLine(leftLine)));

            double topLineLength = RoundTo4Decimals(GetLineLength(GetBaseLine(topLine)) +
                GetLineLength(GetBaseLine(rightLine)));

            if (IsArcLine(topLine) && GetBaseArc(topLine) != null)
                topLineLength = RoundTo4Decimals(GetArcLength(GetBaseArc(topLine)));

            // A positive stored cell count wins; otherwise the count is the length divided by the
            // span, truncated toward zero. For example, 1000 / 300 gives 3.
            int horCount;
            if (GetHorizontalCellCount(surface) > 0)
                horCount = GetHorizontalCellCount(surface);
            else
                horCount = (int)(leftLineLength / GetCellHorizontalSpan(surface));

            int verCount;
            if (GetVerticalCellCount(surface) > 0)
                verCount = GetVerticalCellCount(surface);
            else
                verCount = (int)(topLineLength / GetCellVerticalSpan(surface));

            // The split count is one less than the cell count. With 3 cells there are 2 interior
            // splits; with 1 cell there are none, and the phase is skipped.
            int points_count_devide = horCount - 1;
            int verSplitCount = verCount - 1;

            // targetICurves keeps the first phase's split curves in creation order. targetLines
            // maps each curve back to its BuildLine, so the second phase can link horizontal
            // pieces to the split they cross.
            List<ICurve> targetICurves = new List<ICurve>();
            Dictionary<ICurve, BuildLine> targetLines = new Dictionary<ICurve, BuildLine>();

            if (points_count_devide > 0)
            {
                // The spacing is the left length over the cell count; for example, 1000 / 3 ≈
                // 333.33, and points are taken along the left base line at that step.
                double pt_dist = leftLineLength / horCount;

                Point3D[] pointsDeviede = (Point3D[])GetLinePointsByLength(GetBaseLine(leftLine), pt_dist);

                // By default the loop skips the first returned point. If any existing VerSplitLine
                // is oblique, every returned point is used instead, and the upper bound becomes
                // the array's last index.
                int startIndex = 1;

                foreach (var item in surface.BuildLines)
                {
                    if (GetLineMode(item) != enLineMode.VerSplitLine)
                        continue;

                    if (!IsOblique(item))
                        continue;

                    startIndex = 0;
                    points_count_devide = pointsDeviede.Length - 1;
                    break;
                }

                List<BuildLine> tempBLs = new List<BuildLine>();

                for (int i = startIndex; i <= points_count_devide; i++)
                {
                    Point3D startPt = pointsDeviede[i];
                    Point3D segmentStart = startPt;
                    // The segment runs from the division point to the left line's start. If the
                    // two coincide, a point 500 units back along the left line is used, so the
                    // segment keeps a nonzero length.
                    Point3D segmentEnd = (Point3D)ClonePoint2D(GetPointBasePoint3D(GetLineStartBasePoint(leftLine)));

                    if (ArePoint3DsEqual(segmentStart, segmentEnd))
                        segmentEnd = (Point3D)GetLinePointAtDistance(GetBaseLine(leftLine), -500d);

                    Point3D otherPt = null;

                    // Leaves otherPt as the first endpoint of another line whose rounded distance
                    // from the segment is above zero. That gives a point off the left line's axis,
                    // which fixes the surface's plane.
                    foreach (var item in surface.BuildLines)
                    {
                        if (item == leftLine)
                            continue;

                        if (!ArePoint3DsEqual(otherPt, null))
                            continue;

                        Segment3D segment = new Segment3D(segmentStart, segmentEnd);

                        otherPt = (Point3D)GetPointBasePoint3D(GetLineStartBasePoint(item));

                        if (RoundTo4Decimals(DistancePoint3DToSegment3D(otherPt, segment)) > 0d)
                            break;

                        otherPt = (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(item));

                        if (RoundTo4Decimals(DistancePoint3DToSegment3D(otherPt, segment)) > 0d)
                            break;

                        otherPt = null;
                    }

                    // Crossing start→otherPt with the line direction gives a normal to that plane,
                    // scaled to 10000. Rotating the normal line by -90° about the left line's axis
                    // through startPt lays it in the plane, perpendicular to the left line and
                    // long enough to span the surface.
                    Vector3D lineDir = new Vector3D(startPt, segmentEnd);
                    Vector3D normal = (Vector3D)CrossProductVectors(new Vector3D(startPt, otherPt), lineDir);
                    SetVector3DLength(normal, 10000d);

                    Point pointEnd = new Point((Point3D)ClonePoint2D(startPt));
                    TranslateEntity(pointEnd, normal);

                    Line rotateLine = new Line(startPt, (Point3D)GetStartPoint(pointEnd));

                    RotateEntity(rotateLine, -Math.PI / 2,
                        new Vector3D((Point3D)GetPointBasePoint3D(GetLineStartBasePoint(leftLine)),
                            (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(leftLine))), startPt);

                    // Each other boundary line is intersected with a tolerance of 1, and only the
                    // first intersection is used. One split line can therefore be added for every
                    // boundary line the perpendicular meets.
                    foreach (var item in surface.BuildLines)
                    {
                        if ((item != leftLine))
                        {
                            Point3D[] intersections = (Point3D[])IntersectCurves(rotateLine,
                                GetBaseLine(item), 1d);

                            if (intersections.Length == 0)
                                continue;

                            Point3D intersect = intersections[0];

                            bool existPts = false;
                            bool existHlines = false;

                            foreach (var existPt in topLinePoints)
                            {
                                if (DistanceBetweenPoint3Ds(startPt, GetPointBasePoint3D(existPt)) < 1d)
                                    existPts = true;

                                if (DistanceBetweenPoint3Ds(intersect, GetPointBasePoint3D(existPt)) < 1d)
                                    existHlines = true;
                            }

                            // Skipped only when both the division point and the intersection lie
                            // within 1 unit of points already on the surface's lines; if either
                            // end is new, the line is inserted.
                            if (!(existPts && existHlines))
                            {
                                Point spt_1 = (Point)InsertPointOnPage(page, surface, startPt, enPointMode.SplitPoint);
                                Point spt_2 = (Point)InsertPointOnPage(page, surface, intersect, enPointMode.SplitPoint);

                                new BuildPoint(spt_1);
                                new BuildPoint(spt_2);

                                Line lineVerSelect = (Line)InsertLineOnPage(page, surface, spt_1, spt_2,
                                    enLineMode.VerSplitLine);

                                BuildLine tempBL = (BuildLine)GetEntityData(lineVerSelect);

                                // On arc surfaces the new split is turned into an arc, and its
                                // base arc is the curve the second phase intersects. Otherwise the
                                // straight Line entity is used.
                                if (IsSurfaceArc(surface))
                                {
                                    SetLineArc(tempBL, true);
                                    ApplyLineBaseArc(tempBL);
                                    targetICurves.Add((ICurve)GetBaseArc(tempBL));
                                    targetLines.Add((ICurve)GetBaseArc(tempBL), tempBL);
                                }
                                else
                                {
                                    targetICurves.Add(lineVerSelect);
                                    targetLines.Add(lineVerSelect, tempBL);
                                }

                                tempBLs.Add(tempBL);
                            }
                        }
                    }
                }

                // Runs once after all division points, giving every split line from this phase the
                // left line's face sides and the same fixed values.
                SetBuildLineProperty(GetLeftFaceSide(leftLine), GetRightFaceSide(leftLine),
                    30f, 30f, 0f, 60f, (BuildLine[])ToLineArray(tempBLs));
            }

            if (verSplitCount <= 0)
                return;

            // Spacing along the top; for example, 1200 / 4 = 300.
            double topPtDist = topLineLength / verCount;

            Dictionary<Point3D, BuildLine> linkLines = new Dictionary<Point3D, BuildLine>();

            Point3D[] topPoints = null;

            if (IsArcLine(topLine) && GetBaseArc(topLine) != null)
            {
                topPoints = (Point3D[])GetArcPointsByLength(GetBaseArc(topLine), topPtDist);
            }
            else
            {
                Point3D topEnd = (Point3D)GetLinePointAtDistance(GetBaseLine(topLine), topLineLength);

                topPoints = (Point3D[])GetLinePointsByLength(
                    new Line((Point3D)ClonePoint2D(GetLineStartPoint(GetBaseLine(topLine))), topEnd), topPtDist);
            }

            // A result with fewer than two points sets the split count to 0, and the spacing
            // check just below is then skipped.
            if (topPoints.Length < 2)
                verSplitCount = 0;

            // If the first two points come out more than 10 units closer than the intended
            // spacing, the top is redivided by the split count instead. For example, 1200 / 3
            // gives a 400 step.
            if (verSplitCount > 0 && DistanceBetweenPoint3Ds(topPoints[0], topPoints[1]) + 10d < topPtDist)
            {
                topPtDist = topLineLength / verSplitCount;

                if (IsArcLine(topLine) && GetBaseArc(topLine) != null)
                {
                    topPoints = (Point3D[])GetArcPointsByLength(GetBaseArc(topLine), topPtDist);
                }
                else
                {
                    Point3D topEnd = (Point3D)GetLinePointAtDistance(GetBaseLine(topLine), topLineLength);

                    topPoints = (Point3D[])GetLinePointsByLength(
                        new Line((Point3D)ClonePoint2D(GetLineStartPoint(GetBaseLine(topLine))), topEnd), topPtDist);
                }
            }

            // After sorting with CompareDescending, every point whose Y is at or below the higher
            // end of the right line takes the right line's start X, moving it onto the right line.
            // The list is sorted again because those X values changed.
            List<Point3D> sortPts = new List<Point3D>();
            sortPts.AddRange(topPoints);

            Point3D rightStart = (Point3D)GetPointBasePoint3D(GetLineStartBasePoint(rightLine));
            object rightEnd = GetPointBasePoint3D(GetLineEndBasePoint(rightLine));

            double maxY = MaxOf(GetPoint2DY(rightEnd), GetPoint2DY(rightStart));
            double minY = MinOf(GetPoint2DY(rightEnd), GetPoint2DY(rightStart));

            sortPts.Sort(CompareDescending);

            for (int j = 0; j < sortPts.Count; j++)
            {
                if (GetPoint2DY(sortPts[j]) <= maxY)
                    SetPoint2DX(sortPts[j], GetPoint2DX(rightStart));
            }

            sortPts.Sort(CompareDescending);

            // Starts at index 1, skipping the first sorted point. Points whose rounded Y is at or
            // below the right line's lower end are also skipped.
            for (int i = 1; i < sortPts.Count; i++)
            {
                Point3D startPt = sortPts[i];

                if (RoundTo4Decimals(GetPoint2DY(startPt)) <= RoundTo4Decimals(minY))
                    continue;

                // Points above maxY start on the top line and the rest on the right line. The
                // start line is excluded from the search below, so a ray is not stopped by the
                // line it leaves from.
                BuildLine startLine = topLine;

                if (GetPoint2DY(startPt) <= maxY)
                    startLine = rightLine;

                Vector3D direction = null;
                BuildPoint crossPoint = null;

                // The direction runs from the corner shared by the left and top lines toward the
                // far end of the left line, so every ray is parallel to the left line.
                if (GetPointByTwoLine(page, leftLine, topLine, out crossPoint))
                {
                    object farPoint;

                    if (GetLineStartBasePoint(leftLine) == crossPoint)
                        farPoint = GetLineEndBasePoint(leftLine);
                    else
                        farPoint = GetLineStartBasePoint(leftLine);

                    BuildPoint otherPoint = (BuildPoint)farPoint;

                    direction = new Vector3D((Point3D)ClonePoint2D(GetPointBasePoint3D(crossPoint)),
                        (Point3D)ClonePoint2D(GetPointBasePoint3D(otherPoint)));
                }

                // The ray extends 100000 units so it reaches the opposite boundary.
                Point3D farEnd = (Point3D)TransformPointByVector(startPt, direction, 100000d);

                Line rayLine = new Line(startPt, farEnd);

                Point3D endPt = null;

                // Arc lines are intersected with a tolerance of 50 and straight lines with 1. A
                // hit exactly at startPt is discarded and the search goes on. The first other hit
                // ends the loop, and each end is recorded in linkLines with the line it sits on;
                // if a key already exists, the earlier entry is kept.
                foreach (var item in surface.BuildLines)
                {
                    if (item == startLine)
                        continue;

                    ICurve curLine = null;
                    double tolerance = 1d;

                    if (IsArcLine(item))
                    {
                        curLine = (ICurve)GetBaseArc(item);
                        tolerance = 50d;
                    }
                    else
                        curLine = (ICurve)GetBaseLine(item);

                    Point3D[] intersections = (Point3D[])IntersectCurves(rayLine, curLine, tolerance);

                    if (intersections.Length == 0)
                        continue;

                    endPt = intersections[0];

                    if (GetPoint2DX(startPt) == GetPoint2DX(endPt) &&
                        GetPoint2DY(startPt) == GetPoint2DY(endPt) &&
                        GetPoint3DZ(startPt) == GetPoint3DZ(endPt))
                    {
                        endPt = null;
                        continue;
                    }

                    if (!linkLines.ContainsKey(startPt))
                        linkLines.Add(startPt, startLine);

                    if (!linkLines.ContainsKey(endPt))
                        linkLines.Add(endPt, item);

                    break;
                }

                // Rays that found no end point are skipped.
                if (!PointsNotEqual(endPt, null))
                    continue;

                // Crossings with the first phase's curves are collected in targetICurves order.
                // Each crossing not already recorded is linked to that split's BuildLine.
                List<Point3D> crossPts = new List<Point3D>();

                Line crossLine = new Line(startPt, endPt);

                foreach (ICurve curve in targetICurves)
                {
                    Point3D[] intersections = (Point3D[])IntersectCurves(crossLine, curve, 1d);

                    if (intersections.Length == 0)
                        continue;

                    Point3D intersect = intersections[0];

                    crossPts.Add(intersections[0]);

                    if (linkLines.ContainsKey(intersect))
                        continue;

                    if (!targetLines.ContainsKey(curve))
                        continue;

                    linkLines.Add(intersect, targetLines[curve]);
                }

                List<Point3D> refPts = new List<Point3D>();
                List<BuildLine> cons = new List<BuildLine>();

                refPts.Add(startPt);

                // Orders the crossings from startPt toward endPt: kept as they are if the first is
                // nearer the start, reversed otherwise. For example, distances 300 and 600 keep
                // their order, while 600 and 300 are reversed.
                if (GetPoint3DListCount(crossPts) > 0)
                {
                    if (GetPointDistance(startPt, crossPts[0]) <
                        GetPointDistance(startPt, crossPts[GetPoint3DListCount(crossPts) - 1]))
                    {
                        int crossCount = GetPoint3DListCount(crossPts);

                        for (int j = 0; j < crossCount; j++)
                            refPts.Add(crossPts[j]);
                    }
                    else
                    {
                        for (int j = GetPoint3DListCount(crossPts); j > 0; j--)
                            refPts.Add(crossPts[j - 1]);
                    }
                }

                refPts.Add(endPt);

                int refCount = GetPoint3DListCount(refPts);

                // Each consecutive pair becomes one HorSplitLine piece; for example, the start,
                // two crossings and the end give three pieces. An end found in linkLines links the
                // piece to that line.
                for (int j = 0; j < refCount - 1; j++)
                {
                    Point3D pt1 = refPts[j];
                    Point3D pt2 = refPts[j + 1];

                    Point spt_1 = (Point)InsertPointOnPage(page, surface, pt1, enPointMode.SplitPoint);
                    Point spt_2 = (Point)InsertPointOnPage(page, surface, pt2, enPointMode.SplitPoint);

                    Line lineHorSelect = (Line)InsertLineOnPage(page, surface, spt_1, spt_2, enLineMode.HorSplitLine);

                    BuildLine tempBL = GetEntityData(lineHorSelect) as BuildLine;

                    if (linkLines.ContainsKey(pt1))
                        SetStartLinkLine(tempBL, linkLines[pt1]);

                    if (linkLines.ContainsKey(pt2))
                        SetEndLinkLine(tempBL, linkLines[pt2]);

                    cons.Add((BuildLine)GetEntityData(lineHorSelect));
                }

                // Applied once per ray, giving that ray's pieces the left line's face sides and
                // the same fixed values as the first phase.
                SetBuildLineProperty(GetLeftFaceSide(leftLine), GetRightFaceSide(leftLine),
                    30f, 30f, 0f, 60f, (BuildLine[])ToLineArray(cons));
            }
        }
    }
}

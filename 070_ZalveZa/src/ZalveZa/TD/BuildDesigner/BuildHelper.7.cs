/*
 * Helpers that work on building-frame drawing pages. One measures the turn at a pillar line's
 * anchor point between the two main-side lines that meet there. One passes both endpoints of every
 * ridge line to GetLinesByPoint. One gives lines that have no populated material entity the first
 * DXF material entry matching their line mode. All three take their lines from a BuildPage, either
 * by querying the connections around a point or by listing the page's lines.
 */
using devDept.Geometry;
using System;
using System.Collections.Generic;
using ZalveZa.TD;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner
{
    public partial class BuildHelper
    {
        /// <summary>
        /// Lineの角度計算してます。角度計算は時計回りの角度返す。
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static double GetPillarLineAngle( BuildLine line )
        {
            // Stays 0 when the line is not a pillar line, when no endpoint has point mode 0, or
            // when the two main-side lines are not both found.
            double result = 0;
            BuildPage page = line.FindPage();

            //本札Lineの角度計算
            BuildPoint point = null;
            BuildLine PillarmainSideLine = null;
            BuildLine PillarSideLine = null;

            if( line.LineMode == enLineMode.PillarLine )
            {
                // The start point is checked first, so when both ends have mode 0 the start point
                // is used.
                if( ( int )GetPointMode( line.StartBasePoint ) == 0 )
                    point = line.StartBasePoint;
                else if( ( int )GetPointMode( line.EndBasePoint ) == 0 )
                    point = line.EndBasePoint;

                if( point == null )
                    return result;

                // Among the main-side lines at the point, one that ends at the point is the
                // incoming line and any other is the outgoing line; if several lines qualify, the
                // last one seen is kept.
                foreach( BuildLine buildline in GetLinesByPoint( page, point ) )
                {
                    if( buildline.LineMode == enLineMode.MainSideLine )
                    {
                        if( buildline.EndBasePoint == point )
                        {
                            PillarmainSideLine = buildline;
                            continue;
                        }
                        else
                        {
                            PillarSideLine = buildline;
                        }
                    }
                }
                if( PillarmainSideLine != null && PillarSideLine != null )
                {
                    //(PillarmainSideLine時計回りの向きベクトル）
                    Point3D PillarmainSideLinepoint = ( Point3D )PillarmainSideLine.StartBasePoint.BasePoint3D.Clone();
                    Point3D PillarmainSideLinepoint2 = ( Point3D )PillarmainSideLine.EndBasePoint.BasePoint3D.Clone();
                    Point3D PillarSideLinepoint = ( Point3D )PillarSideLine.EndBasePoint.BasePoint3D.Clone();
                    // The first vector runs along the incoming line into the point, and the second
                    // runs from the point to the outgoing line's end point, so together they
                    // describe the turn made at the pillar.
                    Vector3D VectorpillarmainSideLine = new Vector3D( PillarmainSideLinepoint, PillarmainSideLinepoint2 );
                    Vector3D VectorPillarSideLine = new Vector3D( PillarmainSideLinepoint2, PillarSideLinepoint );
                    // The sign of the cross product's Z component gives the turning direction in
                    // the XY plane and selects the branch below.
                    Vector3D normal = Vector3D.Cross( VectorpillarmainSideLine, VectorPillarSideLine );
                    if( normal.Z > 0 )
                    {
                        result = Math.Abs( GetVectorsAngle( VectorpillarmainSideLine, VectorPillarSideLine, normal ) );
                    }
                    else
                    {
                        // For the other direction the magnitude is subtracted from 360, so a
                        // magnitude of 90 gives 270; collinear vectors give a zero Z and also end
                        // up here.
                        result = 360 - Math.Abs( GetVectorsAngle( VectorpillarmainSideLine, VectorPillarSideLine, normal ) );
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// すべての競争線を棟線になりました
        /// </summary>
        /// <param name="page"></param>
        public static void SetRidgeLine( BuildPage page )
        {
            List<BuildLine> ridgeLineList = page.GetAllBuildLine( enLineMode.RidgeLine );

            // With zero or one ridge line the loop below is skipped entirely.
            if( ridgeLineList.Count <= 1 )
                return;

            foreach( BuildLine line in ridgeLineList )
            {
                // The returned lists are not kept, so any effect of this loop happens inside
                // GetLinesByPoint, which is called with the ridge-line filter for each endpoint of
                // every ridge line.
                GetLinesByPoint( page, ( BuildPoint )line.StartBasePoint, enLineMode.RidgeLine );
                GetLinesByPoint( page, ( BuildPoint )line.EndBasePoint, enLineMode.RidgeLine );
            }
        }

        /// <summary>
        /// 軸組図面の線にデフォルト材種掛けます
        /// </summary>
        /// <param name="page"></param>
        public static void SetPageBuiildLineDefaultMaterial( BuildPage page )
        {
            foreach( BuildLine buildLine in page.GetAllBuildLine() )
            {
                // Lines that already have a material entity containing at least one entity are
                // left untouched, so existing material settings are not replaced.
                if( GetMaterialFormalEntity( buildLine ) != null && GetEntityCount( GetMaterialFormalEntity( buildLine ) ) != 0 )
                    continue;

                enBuildMaterialType materialType = enBuildMaterialType.None;
                enLineMode lineMode = buildLine.LineMode;
                switch( lineMode )
                {
                    case enLineMode.MainSideLine:
                    case enLineMode.ExtentLine:
                        materialType = enBuildMaterialType.MainSideMaterial;
                        break;
                    case enLineMode.TipSideLine:
                        materialType = enBuildMaterialType.TipSideMaterial;
                        break;
                    case enLineMode.VerSplitLine:
                        materialType = enBuildMaterialType.VerSplitMaterial;
                        break;
                    case enLineMode.RidgeLine:
                        materialType = enBuildMaterialType.RidgeMaterial;
                        break;
                    case enLineMode.HorSplitLine:
                        materialType = enBuildMaterialType.HorSplitMaterial;
                        break;
                    // Pillar lines get no default material; continue here moves on to the next
                    // line of the page rather than just leaving the switch.
                    case enLineMode.PillarLine:
                        continue;
                    default:
                        materialType = enBuildMaterialType.None;
                        break;
                }

                //モード別デフォルト取出す
                if( lineMode == enLineMode.ExtentLine )
                    lineMode = enLineMode.MainSideLine;
                List<DxfInfo> dxfInfoList = ( ( BuildDxfHelper )page.PageBuildDxfHelper ).GetDxfInfoList( ( int )lineMode,
                                                                                                                                                 ( int )materialType );

                // When no DXF entry matches, the line keeps its current values; otherwise only the
                // first entry is used, and it supplies the material id, the actual widths and
                // heights, and the DXF body sizes.
                if( dxfInfoList.Count > 0 )
                {
                    //デフォルトマテリアル設定
                    DxfInfo dxfInfo = dxfInfoList[0];
                    SetMaterialDxfInfo( buildLine, dxfInfo );
                    SetMaterialId( buildLine, GetDxfMaterialId( dxfInfo ) );
                    SetActualOutWidth( buildLine, GetOutWidth( dxfInfo ) );
                    SetActualInWidth( buildLine, GetInWidth( dxfInfo ) );
                    SetActualTopHeight( buildLine, GetTopHeight( dxfInfo ) );
                    SetActualBottomHeight( buildLine, GetBottomHeight( dxfInfo ) );
                    SetDxfBodyHeight( buildLine, GetBodyHeight( dxfInfo ) );
                    SetDxfBodyWidth( buildLine, GetBodyWidth( dxfInfo ) );
                }
            }
        }
    }
}

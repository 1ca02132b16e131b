/*
 * Builds a parametric building shell from Eyeshot entities: a rectangular floor, four pillars, a
 * top frame with an inner rectangle joined to the top corners by arched split lines, and the faces
 * between them. Six float parameters (L, W, W1, H, H1, A) are exposed as properties. They are
 * handed out as a name-to-text dictionary whose keys match the formula strings set in InitHourse,
 * and they are written and read by Serialize and Deserialize. On a new object InitHourse creates
 * the entities and stores selected lines and faces in fields, which CreateGauge, ApplyBuildLineArc
 * and GetBuildSurfaceDefaultFrame then read. After loading, those fields are filled again through
 * DeserializeReference from the names recorded in Deserialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ZalveZa.DoorDesign;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// Hourse layout with unit ID 1610; overrides the BuildHourse hooks for geometry creation,
    /// gauges, arcs, door frames and persistence.
    /// </summary>
    public class Hourse1610 : BuildHourse
    {
        /// <summary>
        /// All parameters start at 0, so ApplyBuildLineArc computes a default arch height until A
        /// is given a positive value.
        /// </summary>
        public Hourse1610()
        {
        }

        /// <summary>
        /// Passes the page to the base; InitHourse later looks it up again through FindPage and
        /// casts it to BuildPage.
        /// </summary>
        public Hourse1610(BuildPage page)
            : base(page)
        {
        }

        #region Private Fields
        /// <summary>
        /// Parameter L: read by the L length formulas on the front and back floor lines and by the
        /// X formula "L" of two inner top points.
        /// </summary>
        private float totalWidth;
        /// <summary>
        /// Parameter W: the length formula of the right floor line, and part of the W-W1 formula
        /// for the back inner points.
        /// </summary>
        private float totalDepth;
        /// <summary>
        /// Parameter H: the inner top points take their Z from H-H1, and the H gauge measures from
        /// ridgePoint down to Z 0.
        /// </summary>
        private float totalHeight;
        /// <summary>
        /// Parameter H1: the length formula on all four pillars, and the span shown by the gauge on
        /// pillarBaseLineH1.
        /// </summary>
        private float roomHeight;
        /// <summary>
        /// Parameter W1: the Y of the front inner points, while the back inner points use W-W1.
        /// </summary>
        private float leftWidth;
        /// <summary>
        /// Parameter A: the rise used by ApplyBuildLineArc; a value of 0 or below is replaced there
        /// by a computed default and written back here.
        /// </summary>
        private float archHeight;
        /// <summary>
        /// Front floor line from floorPoint1 to floorPoint2, the span measured by the L gauge.
        /// </summary>
        private BuildLine floorBaseLineL;
        /// <summary>
        /// Right floor line from floorPoint2 to floorPoint3, the span measured by the W gauge.
        /// </summary>
        private BuildLine floorBaseLineW;
        /// <summary>
        /// Set to the third pillar in InitHourse; saved and restored under the key
        /// PillarBaseLine_H.
        /// </summary>
        private BuildLine pillarBaseLineH;
        /// <summary>
        /// First pillar, from floorPoint1 to topPoint1; its end points give the H1 gauge.
        /// </summary>
        private BuildLine pillarBaseLineH1;
        /// <summary>
        /// LeftArcMainSideLine
        /// </summary>
        private BuildLine leftArcMainSideLine;
        /// <summary>
        /// Model data of arcPoint1, the first corner of the inner top rectangle. CreateGauge passes
        /// it by ref to GetFormulaBuildPointRidge and then measures the H gauge from it. It is not
        /// among the references that Serialize writes.
        /// </summary>
        private BuildPoint ridgePoint;
        /// <summary>
        /// RightArcMainSideLine
        /// </summary>
        private BuildLine rightArcMainSideLine;
        /// <summary>
        /// LeftSideFace
        /// </summary>
        private BuildSurface leftSideFace;
        /// <summary>
        /// RightSideFace
        /// </summary>
        private BuildSurface rightSideFace;
        /// <summary>
        /// TopArcFace
        /// </summary>
        private BuildSurface topArcFace;
        #endregion

        #region Public Properties

        /// <summary>
        /// Browsable in the property grid. The setter stores any value without checks, and the
        /// value reaches the formulas only through ReadBuildHouseParmValue, under the key L.
        /// </summary>
        [Browsable(true)]
        [DisplayName("1:总宽度L")]
        public float TotalWidth
        {
            get
            {
                return totalWidth;
            }
            set
            {
                totalWidth = value;
            }
        }

        /// <summary>
        /// Value for key W; like the other parameters it is not range checked, so a W below twice
        /// W1 puts the back inner line (Y = W-W1) in front of the front one (Y = W1).
        /// </summary>
        [Browsable(true)]
        [DisplayName("2:总深度W")]
        public float TotalDepth
        {
            get
            {
                return totalDepth;
            }
            set
            {
                totalDepth = value;
            }
        }

        /// <summary>
        /// Value for key W1, the Y of the front inner top line; with W 200 and W1 50 the inner
        /// lines sit at Y 50 and Y 150.
        /// </summary>
        [Browsable(true)]
        [DisplayName("3:左侧宽度W1")]
        public float LeftWidth
        {
            get
            {
                return leftWidth;
            }
            set
            {
                leftWidth = value;
            }
        }

        /// <summary>
        /// Value for key H; the inner top points sit at Z = H - H1, so H 250 with H1 200 places
        /// them at Z 50.
        /// </summary>
        [Browsable(true)]
        [DisplayName("4:总高度H")]
        public float TotalHeight
        {
            get
            {
                return totalHeight;
            }
            set
            {
                totalHeight = value;
            }
        }

        /// <summary>
        /// Value for key H1, the length formula given to every pillar.
        /// </summary>
        [Browsable(true)]
        [DisplayName("5:房体高度H1")]
        public float RoomHeight
        {
            get
            {
                return roomHeight;
            }
            set
            {
                roomHeight = value;
            }
        }

        /// <summary>
        /// Value for key A. ApplyBuildLineArc also writes a computed default here when the value is
        /// 0 or below, and CreateGauge shows this stored value rather than a measured one.
        /// </summary>
        [Browsable(true)]
        [DisplayName("6:拱高A")]
        public float ArchHeight
        {
            get
            {
                return archHeight;
            }
            set
            {
                archHeight = value;
            }
        }
        #endregion

        /// <summary>
        /// Fixed unit identifier returned for this layout.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1610;
            }
        }

        #region Public Methods
        /// <summary>
        /// InitHourse
        /// </summary>
        public override void InitHourse()
        {
            // Every point, line and surface below is created through this page with this hourse as
            // owner.
            BuildPage buildPage = (BuildPage)this.FindPage();

            // Start corners of the floor rectangle, 300 by 200 at Z 0, ordered counter-clockwise
            // as seen from +Z.
            Point3D floorPos1 = new Point3D(0, 0, 0);
            Point3D floorPos2 = new Point3D(300, 0, 0);
            Point3D floorPos3 = new Point3D(300, 200, 0);
            Point3D floorPos4 = new Point3D(0, 200, 0);
            devDept.Eyeshot.Entities.Point floorPoint1 = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, floorPos1, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint2 = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, floorPos2, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint3 = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, floorPos3, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint4 = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, floorPos4, enPointMode.FloorPoint);
            new BuildPoint(floorPoint1);
            new BuildPoint(floorPoint2);
            new BuildPoint(floorPoint3);
            new BuildPoint(floorPoint4);

            // Floor edges run 1→2→3→4→1. The first three get the length formulas L, W and L. The
            // last gets an empty formula and the CloseLine type as the edge that returns to
            // floorPoint1.
            BuildLine floorLineL = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, floorPoint1, floorPoint2, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLineL.InputLengthFormula = "L";
            BuildLine floorLineW = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, floorPoint2, floorPoint3, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLineW.InputLengthFormula = "W";
            BuildLine floorLineBack = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, floorPoint3, floorPoint4, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLineBack.InputLengthFormula = "L";
            BuildLine floorLineClose = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, floorPoint4, floorPoint1, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLineClose.InputLengthFormula = "";
            floorLineClose.BuildLineType = enBuildLineType.CloseLine;
            // All four floor lines get the start angle formula 90.
            floorLineL.InputStartAngleFormula = "90";
            floorLineW.InputStartAngleFormula = "90";
            floorLineBack.InputStartAngleFormula = "90";
            floorLineClose.InputStartAngleFormula = "90";
            // The floor lines get all four numeric values at zero, unlike the pillars (125, 0, 0,
            // 125), the top lines (80, 0, 0, 80) and the split lines (30, 30, 0, 60) below.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f, new BuildLine[]
            {
                floorLineL,
                floorLineW,
                floorLineBack,
                floorLineClose
            });
            // The front and right floor lines are kept for the L and W gauges.
            floorBaseLineL = floorLineL;
            floorBaseLineW = floorLineW;

            // Top corners start straight above each floor corner at Z 200.
            Point3D topPos1 = new Point3D(0, 0, 200);
            Point3D topPos2 = new Point3D(300, 0, 200);
            Point3D topPos3 = new Point3D(300, 200, 200);
            // topPos4 sits straight above floorPos4. Pillar 4 carries its own H1 formula, so
            // the point's final place comes from that formula and not from this start value.
            Point3D topPos4 = new Point3D(0, 200, 200);
            devDept.Eyeshot.Entities.Point topPoint1 = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, topPos1, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point topPoint2 = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, topPos2, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point topPoint3 = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, topPos3, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point topPoint4 = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, topPos4, enPointMode.MainSidePoint);

            // Each pillar joins a floor corner to the top corner above it, and all four get the
            // same H1 length formula.
            BuildLine pillarLine1 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, floorPoint1, topPoint1, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine1.InputLengthFormula = "H1";
            BuildLine pillarLine2 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, floorPoint2, topPoint2, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine2.InputLengthFormula = "H1";
            BuildLine pillarLine3 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, floorPoint3, topPoint3, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine3.InputLengthFormula = "H1";
            BuildLine pillarLine4 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, floorPoint4, topPoint4, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine4.InputLengthFormula = "H1";
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f, new BuildLine[]
            {
                pillarLine1,
                pillarLine2,
                pillarLine3,
                pillarLine4
            });
            // pillarLine3 is kept as the H reference line and pillarLine1 as the line the H1 gauge
            // measures.
            pillarBaseLineH = pillarLine3;
            pillarBaseLineH1 = pillarLine1;

            // Start positions for the four inner top corners; the X, Y and Z formulas set below
            // express them in terms of the parameters.
            Point3D arcPos1 = new Point3D(50, 50, 200);
            Point3D arcPos2 = new Point3D(250, 50, 200);
            Point3D arcPos3 = new Point3D(250, 100, 200);
            Point3D arcPos4 = new Point3D(50, 100, 200);
            devDept.Eyeshot.Entities.Point arcPoint1 = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, arcPos1, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point arcPoint2 = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, arcPos2, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point arcPoint3 = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, arcPos3, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point arcPoint4 = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, arcPos4, enPointMode.MainSidePoint);

            // With L 300, W 200, W1 50, H 250 and H1 200 the formulas give arcPoint1 (0, 50, 50),
            // arcPoint2 (300, 50, 50), arcPoint3 (0, 150, 50) and arcPoint4 (300, 150, 50). Points
            // 1 and 2 share the front inset, points 3 and 4 share the back inset, and points 1 and
            // 3 sit at X 0.
            BuildPoint buildPoint = arcPoint1.EntityData as BuildPoint;
            buildPoint.PointXLocationFormula = "0";
            buildPoint.PointYLocationFormula = "W1";
            buildPoint.PointZLocationFormula = "H-H1";
            BuildPoint buildPoint2 = arcPoint2.EntityData as BuildPoint;
            buildPoint2.PointXLocationFormula = "L";
            buildPoint2.PointYLocationFormula = "W1";
            buildPoint2.PointZLocationFormula = "H-H1";
            BuildPoint buildPoint3 = arcPoint3.EntityData as BuildPoint;
            buildPoint3.PointXLocationFormula = "0";
            buildPoint3.PointYLocationFormula = "W-W1";
            buildPoint3.PointZLocationFormula = "H-H1";
            BuildPoint buildPoint4 = arcPoint4.EntityData as BuildPoint;
            buildPoint4.PointXLocationFormula = "L";
            buildPoint4.PointYLocationFormula = "W-W1";
            buildPoint4.PointZLocationFormula = "H-H1";

            // Top frame lines: sideLine1 is the front top edge, sideLine2 the back, sideLine7 the
            // X 0 end and sideLine8 the X L end. sideLine3, 6, 4 and 5 form the inner rectangle's
            // front, back, X 0 and X L sides.
            BuildLine sideLine1 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, topPoint1, topPoint2, enLineMode.MainSideLine)).EntityData as BuildLine;
            ridgePoint = buildPoint;
            BuildLine sideLine2 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, topPoint3, topPoint4, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine sideLine3 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, arcPoint1, arcPoint2, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine sideLine4 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, arcPoint3, arcPoint1, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine sideLine5 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, arcPoint2, arcPoint4, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine sideLine6 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, arcPoint4, arcPoint3, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine sideLine7 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, topPoint4, topPoint1, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine sideLine8 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, topPoint2, topPoint3, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, new BuildLine[]
            {
                sideLine1,
                sideLine2,
                sideLine3,
                sideLine4,
                sideLine5,
                sideLine6,
                sideLine7,
                sideLine8
            });

            // Split lines join each top corner to the inner corner beside it: 1 to arcPoint1, 2 to
            // arcPoint3, 3 to arcPoint4 and 4 to arcPoint2. splitLine3 alone runs from the inner
            // point to the top corner. Each one gets IsArc, the flag for a line meant to carry an
            // arc.
            BuildLine splitLine1 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, topPoint1, arcPoint1, enLineMode.VerSplitLine)).EntityData as BuildLine;
            splitLine1.IsArc = true;
            BuildLine splitLine2 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, topPoint4, arcPoint3, enLineMode.VerSplitLine)).EntityData as BuildLine;
            splitLine2.IsArc = true;
            BuildLine splitLine3 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, arcPoint4, topPoint3, enLineMode.VerSplitLine)).EntityData as BuildLine;
            splitLine3.IsArc = true;
            BuildLine splitLine4 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, topPoint2, arcPoint2, enLineMode.VerSplitLine)).EntityData as BuildLine;
            splitLine4.IsArc = true;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 30f, 30f, 0f, 60f, new BuildLine[]
            {
                splitLine1,
                splitLine2,
                splitLine4,
                splitLine3
            });
            // splitLine1 (front, X 0) and splitLine4 (front, X L) are kept.
            // GetBuildSurfaceDefaultFrame starts its surface walks from them, and the W1 and A
            // gauges read the left one.
            rightArcMainSideLine = splitLine4;
            leftArcMainSideLine = splitLine1;

            // Four side faces, each bounded by a floor line, two pillars and a top line; only the
            // out overload hands back the BuildSurface so it can be kept.
            BuildSurface frontFace;
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out frontFace, new devDept.Eyeshot.Entities.Line[]
            {
                (devDept.Eyeshot.Entities.Line)floorLineL.BaseLine,
                (devDept.Eyeshot.Entities.Line)pillarLine2.BaseLine,
                (devDept.Eyeshot.Entities.Line)sideLine1.BaseLine,
                (devDept.Eyeshot.Entities.Line)pillarLine1.BaseLine
            });
            BuildSurface rightFace;
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out rightFace, new devDept.Eyeshot.Entities.Line[]
            {
                (devDept.Eyeshot.Entities.Line)floorLineW.BaseLine,
                (devDept.Eyeshot.Entities.Line)pillarLine3.BaseLine,
                (devDept.Eyeshot.Entities.Line)sideLine8.BaseLine,
                (devDept.Eyeshot.Entities.Line)pillarLine2.BaseLine
            });
            BuildSurface backFace;
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out backFace, new devDept.Eyeshot.Entities.Line[]
            {
                (devDept.Eyeshot.Entities.Line)floorLineBack.BaseLine,
                (devDept.Eyeshot.Entities.Line)pillarLine4.BaseLine,
                (devDept.Eyeshot.Entities.Line)sideLine2.BaseLine,
                (devDept.Eyeshot.Entities.Line)pillarLine3.BaseLine
            });
            BuildSurface leftFace;
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out leftFace, new devDept.Eyeshot.Entities.Line[]
            {
                (devDept.Eyeshot.Entities.Line)floorLineClose.BaseLine,
                (devDept.Eyeshot.Entities.Line)pillarLine4.BaseLine,
                (devDept.Eyeshot.Entities.Line)pillarLine1.BaseLine,
                (devDept.Eyeshot.Entities.Line)sideLine7.BaseLine
            });
            // The X 0 face and the X L face are kept because GetBuildSurfaceDefaultFrame
            // recognises them by reference.
            leftSideFace = leftFace;
            rightSideFace = rightFace;

            // Flat top face inside the inner rectangle; its surface object is not kept.
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new devDept.Eyeshot.Entities.Line[]
            {
                (devDept.Eyeshot.Entities.Line)sideLine3.BaseLine,
                (devDept.Eyeshot.Entities.Line)sideLine5.BaseLine,
                (devDept.Eyeshot.Entities.Line)sideLine6.BaseLine,
                (devDept.Eyeshot.Entities.Line)sideLine4.BaseLine
            });

            // Front arched face between the inner front line and the front top edge, closed at the
            // ends by splitLine1 and splitLine4.
            BuildSurface frontArcFace;
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, out frontArcFace, new devDept.Eyeshot.Entities.Line[]
            {
                (devDept.Eyeshot.Entities.Line)sideLine3.BaseLine,
                (devDept.Eyeshot.Entities.Line)splitLine1.BaseLine,
                (devDept.Eyeshot.Entities.Line)sideLine1.BaseLine,
                (devDept.Eyeshot.Entities.Line)splitLine4.BaseLine
            });
            frontArcFace.IsArc = true;
            topArcFace = frontArcFace;

            // Back arched face between the inner back line and the back top edge. It also sets
            // IsChangeCutDirect, which the front face leaves unset.
            BuildSurface backArcFace;
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, out backArcFace, new devDept.Eyeshot.Entities.Line[]
            {
                (devDept.Eyeshot.Entities.Line)sideLine6.BaseLine,
                (devDept.Eyeshot.Entities.Line)splitLine3.BaseLine,
                (devDept.Eyeshot.Entities.Line)sideLine2.BaseLine,
                (devDept.Eyeshot.Entities.Line)splitLine2.BaseLine
            });
            backArcFace.IsArc = true;
            backArcFace.IsChangeCutDirect = true;
            // This second assignment replaces frontArcFace, so topArcFace ends up holding the back
            // arched face.
            topArcFace = backArcFace;

            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new devDept.Eyeshot.Entities.Line[]
            {
                (devDept.Eyeshot.Entities.Line)sideLine5.BaseLine,
                (devDept.Eyeshot.Entities.Line)splitLine3.BaseLine,
                (devDept.Eyeshot.Entities.Line)sideLine8.BaseLine,
                (devDept.Eyeshot.Entities.Line)splitLine4.BaseLine
            });
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new devDept.Eyeshot.Entities.Line[]
            {
                (devDept.Eyeshot.Entities.Line)sideLine4.BaseLine,
                (devDept.Eyeshot.Entities.Line)splitLine1.BaseLine,
                (devDept.Eyeshot.Entities.Line)sideLine7.BaseLine,
                (devDept.Eyeshot.Entities.Line)splitLine2.BaseLine
            });
        }

        /// <summary>
        /// ReadBuildHouseParmValue
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // Maps each parameter letter to its value's default ToString text, and the keys are
            // the names used in the InitHourse formula strings. float.ToString follows the current
            // culture, so 12.5 can come out as "12,5".
            return new Dictionary<string, string>
            {
                {
                    "L",
                    this.TotalWidth.ToString()
                },
                {
                    "W",
                    this.TotalDepth.ToString()
                },
                {
                    "W1",
                    this.LeftWidth.ToString()
                },
                {
                    "H",
                    this.TotalHeight.ToString()
                },
                {
                    "H1",
                    this.RoomHeight.ToString()
                },
                {
                    "A",
                    this.ArchHeight.ToString()
                }
            };
        }

        /// <summary>
        /// CreateGauge
        /// </summary>
        public override void CreateGauge()
        {
            string sLeft;

            // Clears the old gauges so each call rebuilds the whole set. ridgePoint goes by ref to
            // the helper before the H gauge reads its position.
            this.Gauges.Clear();
            BuildHelper.GetFormulaBuildPointRidge(this, 9, "", ref this.ridgePoint);

            // Each gauge below follows one pattern: a LinearDim whose own text is blanked with a
            // space, plus a red LeaderAndText label reading "name:value" formatted with "0.##".
            // For example 300 gives "L:300" and 41.4213 gives "A:41.42".
            sLeft = "L";
            Point3D startL = (Point3D)(this.floorBaseLineL.StartBasePoint as BuildPoint).BasePoint3D;
            Point3D endL = (Point3D)(this.floorBaseLineL.EndBasePoint as BuildPoint).BasePoint3D;
            // The label sits at the line's midpoint moved 300 toward -Y; for a floor line from
            // (0,0,0) to (300,0,0) that is (150, -300, 0).
            Point3D point3D = new Point3D((startL.X + endL.X) / 2.0, (startL.Y + endL.Y) / 2.0 - 300, (startL.Z + endL.Z) / 2.0);
            LinearDim linearDim = new LinearDim(Plane.XY, startL, endL, new Point3D(point3D.X, point3D.Y, point3D.Z), 300.0);
            linearDim.LineWeight = 5f;
            linearDim.TextOverride = " ";
            string text = sLeft + ":" + linearDim.Distance.ToString("0.##");
            BuildGauge buildGauge = new BuildGauge();
            buildGauge.Name = sLeft;
            buildGauge.GaugeLabel = new LeaderAndText(point3D, text, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            buildGauge.BaseEntity = linearDim;
            buildGauge.ViewType = (viewType)11;
            this.Gauges.Add(buildGauge);

            sLeft = "W";
            // W is dimensioned in the XY plane turned 90° about Z. The label goes 300 toward +X
            // from the midpoint, so a line from (300,0,0) to (300,200,0) gives (600, 100, 0).
            Plane planeW = Plane.XY;
            planeW.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D startW = (Point3D)(this.floorBaseLineW.StartBasePoint as BuildPoint).BasePoint3D;
            Point3D endW = (Point3D)(this.floorBaseLineW.EndBasePoint as BuildPoint).BasePoint3D;
            Point3D point3D2 = new Point3D((startW.X + endW.X) / 2.0 + 300, (startW.Y + endW.Y) / 2.0, startW.Z);
            LinearDim linearDim2 = new LinearDim(planeW, startW, endW, new Point3D(point3D2.X, point3D2.Y, point3D2.Z), 300.0);
            linearDim2.LineWeight = 5f;
            linearDim2.TextOverride = " ";
            string text2 = sLeft + ":" + linearDim2.Distance.ToString("0.##");
            BuildGauge buildGauge2 = new BuildGauge();
            buildGauge2.Name = sLeft;
            buildGauge2.GaugeLabel = new LeaderAndText(point3D2, text2, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            buildGauge2.BaseEntity = linearDim2;
            buildGauge2.ViewType = (viewType)15;
            this.Gauges.Add(buildGauge2);

            sLeft = "H";
            // The lower end of H is put at X 0 and Z 0 with the ridge's Y. The label goes to X
            // -300 at half the ridge height, so a ridge at Z 50 puts it at Z 25.
            Point3D ridge = (Point3D)this.ridgePoint.BasePoint3D;
            Point3D point3D3 = new Point3D(-300, ridge.Y, ridge.Z / 2.0);
            LinearDim linearDim3 = new LinearDim(Plane.ZX, ridge, new Point3D(0, ridge.Y, 0), new Point3D(point3D3.X, point3D3.Y, point3D3.Z), 300.0);
            linearDim3.LineWeight = 5f;
            linearDim3.TextOverride = " ";
            string text3 = sLeft + ":" + linearDim3.Distance.ToString("0.##");
            BuildGauge buildGauge3 = new BuildGauge();
            buildGauge3.Name = sLeft;
            buildGauge3.GaugeLabel = new LeaderAndText(point3D3, text3, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            buildGauge3.BaseEntity = linearDim3;
            buildGauge3.ViewType = (viewType)11;
            this.Gauges.Add(buildGauge3);

            sLeft = "H1";
            Point3D startH1 = (Point3D)(this.pillarBaseLineH1.StartBasePoint as BuildPoint).BasePoint3D;
            Point3D endH1 = (Point3D)(this.pillarBaseLineH1.EndBasePoint as BuildPoint).BasePoint3D;
            // H1 uses the first pillar's end points, with the label 300 toward -X from its
            // midpoint.
            Point3D point3D4 = new Point3D((startH1.X + endH1.X) / 2.0 - 300, (startH1.Y + endH1.Y) / 2.0, (startH1.Z + endH1.Z) / 2.0);
            LinearDim linearDim4 = new LinearDim(Plane.ZX, startH1, endH1, new Point3D(point3D4.X, point3D4.Y, point3D4.Z), 300.0);
            linearDim4.LineWeight = 5f;
            linearDim4.TextOverride = " ";
            string text4 = sLeft + ":" + linearDim4.Distance.ToString("0.##");
            BuildGauge buildGauge4 = new BuildGauge();
            buildGauge4.Name = sLeft;
            buildGauge4.GaugeLabel = new LeaderAndText(point3D4, text4, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            buildGauge4.BaseEntity = linearDim4;
            buildGauge4.ViewType = (viewType)11;
            this.Gauges.Add(buildGauge4);

            sLeft = "W1";
            Plane planeW1 = Plane.XY;
            planeW1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // W1 comes from the left arc line's two end points, a top corner and arcPoint1. The
            // end point is given the start point's Z, so the measured span lies level at the
            // start's height.
            Point3D startW1 = (Point3D)(this.leftArcMainSideLine.StartBasePoint as BuildPoint).BasePoint3D;
            Point3D endW1 = (Point3D)(this.leftArcMainSideLine.EndBasePoint as BuildPoint).BasePoint3D;
            Point3D point3D5 = new Point3D((startW1.X + endW1.X) / 2.0 - 300, (startW1.Y + endW1.Y) / 2.0, startW1.Z);
            LinearDim linearDim5 = new LinearDim(planeW1, startW1, new Point3D(endW1.X, endW1.Y, point3D5.Z), new Point3D(point3D5.X, point3D5.Y, point3D5.Z), 300.0);
            linearDim5.LineWeight = 5f;
            linearDim5.TextOverride = " ";
            string text5 = sLeft + ":" + linearDim5.Distance.ToString("0.##");
            BuildGauge buildGauge5 = new BuildGauge();
            buildGauge5.Name = sLeft;
            buildGauge5.GaugeLabel = new LeaderAndText(point3D5, text5, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            buildGauge5.BaseEntity = linearDim5;
            buildGauge5.ViewType = (viewType)23;
            this.Gauges.Add(buildGauge5);

            sLeft = "A";
            // The A label goes at the arc's midpoint when an arc exists and otherwise at the
            // straight line's midpoint; with neither, no A gauge is added. It shows the stored
            // ArchHeight and has no BaseEntity, only the label.
            Point3D archMidPoint = null;
            if (this.leftArcMainSideLine != null)
            {
                if (this.leftArcMainSideLine.BaseArc != null)
                {
                    archMidPoint = this.leftArcMainSideLine.BaseArc.MidPoint;
                }
                else if (this.leftArcMainSideLine.BaseLine != null)
                {
                    archMidPoint = ((devDept.Eyeshot.Entities.Line)this.leftArcMainSideLine.BaseLine).MidPoint;
                }
            }
            if (archMidPoint != null)
            {
                string text6 = sLeft + ":" + this.ArchHeight.ToString("0.##");
                BuildGauge buildGauge6 = new BuildGauge();
                buildGauge6.Name = sLeft;
                buildGauge6.GaugeLabel = new LeaderAndText(archMidPoint, text6, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
                buildGauge6.BaseEntity = null;
                buildGauge6.ViewType = (viewType)11;
                this.Gauges.Add(buildGauge6);
            }
        }

        /// <summary>
        /// GetViewVector
        /// </summary>
        /// <param name="face">BuildSurface</param>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // The base vector is always computed first. A face whose Name contains any of the four
            // listed markers gets the fixed direction (0, -1, 1), and every other face keeps the
            // base result.
            Vector3D result = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
            {
                return new Vector3D(0, -1, 1);
            }
            if (face.Name.Contains("面02"))
            {
                return new Vector3D(0, -1, 1);
            }
            if (face.Name.Contains("面03"))
            {
                return new Vector3D(0, -1, 1);
            }
            if (face.Name.Contains("面04"))
            {
                return new Vector3D(0, -1, 1);
            }
            return result;
        }

        /// <summary>
        /// ApplyBuildLineArc
        /// </summary>
        /// <param name="buildLine">BuildLine</param>
        public override void ApplyBuildLineArc(BuildLine buildLine)
        {
            // The straight BaseLine's end points and length drive the arc; any arc already on the
            // line is not read.
            devDept.Eyeshot.Entities.Line baseLine = (devDept.Eyeshot.Entities.Line)buildLine.BaseLine;
            Point3D t3D1 = baseLine.StartPoint;
            Point3D t3D2 = baseLine.EndPoint;
            double length = baseLine.Length();

            // A rise of 0 or below becomes length·(√2−1)/2 passed through Round2, for example
            // length 200 gives about 41.42. It is stored in ArchHeight, so the first line handled
            // fixes the rise that later lines, the A gauge and Serialize use.
            if (ArchHeight <= 0f)
            {
                ArchHeight = BuildHelper.Round2(length * (Math.Sqrt(2) - 1) / 2);
            }

            double height = ArchHeight;
            // Candidate apex points for this rise between the two ends come from
            // GetArchHeightPoint.
            List<Point3D> heightPoint = BuildHelper.GetArchHeightPoint(t3D1, t3D2, height);

            Point3D heightP = null;
            // Keeps the highest candidate whose Z reaches at least one end's Z. With both ends at
            // Z 200 and candidates at Z 241.42 and 158.58, only the first passes.
            foreach (Point3D p in heightPoint)
            {
                if (p.Z >= t3D1.Z || p.Z >= t3D2.Z)
                {
                    if (heightP == null || heightP.Z < p.Z)
                        heightP = p;
                }
            }

            // The three-point arc through the start, the chosen apex and the end becomes the
            // line's BaseArc.
            if (heightP != null)
            {
                devDept.Eyeshot.Entities.Arc arc = new devDept.Eyeshot.Entities.Arc(t3D1, heightP, t3D2, false);
                buildLine.BaseArc = arc;
            }

            // The base implementation handles the line only when no BaseArc is set, either from
            // this call or from an earlier one.
            if (buildLine.BaseArc == null)
            {
                base.ApplyBuildLineArc(buildLine);
            }
        }

        /// <summary>
        /// GetBuildSurfaceDefaultFrame
        /// </summary>
        /// <param name="buildSurface">BuildSurface</param>
        /// <param name="iItemType">int</param>
        /// <param name="dicGauge">gauge values by name</param>
        /// <param name="lstDoorSide">door sides of the frame</param>
        public override void GetBuildSurfaceDefaultFrame(BuildSurface buildSurface, out int iItemType, out Dictionary<string, float> dicGauge, out List<DoorSide> lstDoorSide)
        {
            // Left side face: walks the surface outline from the left arc line's start point and
            // turns it into a five-sided 2D door frame with one arc side.
            if (buildSurface == this.leftSideFace)
            {
                BuildLine buildLine = this.leftArcMainSideLine;
                // The out values are set before any check, so every early return below leaves item
                // type 245, an empty gauge dictionary and no door sides.
                iItemType = 245;
                dicGauge = new Dictionary<string, float>();
                lstDoorSide = null;

                List<BuildPoint> lstPoints;
                List<BuildLine> lstLines;
                // The outline must have exactly five points and five lines, with pillars at
                // lines[1] and lines[3]; otherwise the empty result stands.
                if (!BuildHelper.GetSurfacePoints(buildSurface, buildLine, (BuildPoint)buildLine.StartBasePoint, out lstPoints, out lstLines))
                    return;
                if (lstPoints.Count != 5 || lstLines.Count != 5)
                    return;
                if (!(lstLines[1] is BuildLinePillar) || !(lstLines[3] is BuildLinePillar))
                    return;

                // The frame has lstPoints[3] at the origin, lstPoints[4] along +Y and lstPoints[2]
                // along +X. Clones of the five points are moved into it, so the points held in the
                // lists keep their place.
                Align3D align3D = new Align3D((Point3D)lstPoints[3].BasePoint3D, new Point3D(0, 0, 0), (Point3D)lstPoints[4].BasePoint3D, new Point3D(0, 1, 0), (Point3D)lstPoints[2].BasePoint3D, new Point3D(1, 0, 0));
                Point3D point4 = ((Point3D)lstPoints[4].BasePoint3D).Clone() as Point3D;
                Point3D point0 = ((Point3D)lstPoints[0].BasePoint3D).Clone() as Point3D;
                Point3D point1 = ((Point3D)lstPoints[1].BasePoint3D).Clone() as Point3D;
                Point3D point2 = ((Point3D)lstPoints[2].BasePoint3D).Clone() as Point3D;
                Point3D point3 = ((Point3D)lstPoints[3].BasePoint3D).Clone() as Point3D;
                point4.TransformBy(align3D);
                point0.TransformBy(align3D);
                point1.TransformBy(align3D);
                point2.TransformBy(align3D);
                point3.TransformBy(align3D);

                // The arc centre is moved into the same frame, while the radius is used as stored.
                // BaseArc is read without a null check, so the left arc line must already hold an
                // arc here.
                Point3D arcCenter = buildLine.BaseArc.Center.Clone() as Point3D;
                arcCenter.TransformBy(align3D);
                float radius = (float)buildLine.BaseArc.Radius;
                // With point3 at the origin, height is point4's Y in the new frame. Every point
                // and the arc centre pass through ToScreenPointY with this same value, so they
                // share one 2D frame.
                double height = point4.Y - point3.Y;
                List<PointF> lstPoint = new List<PointF>();
                lstPoint.Add(ModelHelper.ToScreenPointY(point0, height));
                lstPoint.Add(ModelHelper.ToScreenPointY(point1, height));
                lstPoint.Add(ModelHelper.ToScreenPointY(point2, height));
                lstPoint.Add(ModelHelper.ToScreenPointY(point3, height));
                lstPoint.Add(ModelHelper.ToScreenPointY(point4, height));

                // Door sides follow the point order: the arc (from the arc line's bottom height),
                // the left pillar face width, the lines[2] top height, the right pillar face width
                // and the lines[4] bottom height. GetDoorSidePoints then fills in their inner
                // points.
                lstDoorSide = new List<DoorSide>();
                DoorSide dsArc = new DoorSide((float)buildLine.ActuallyBottomHeight);
                PointF pForArc = ModelHelper.ToScreenPointY(arcCenter, height);
                dsArc.SetArc(pForArc, radius);
                lstDoorSide.Add(dsArc);

                DoorSide dsLeft = new DoorSide((lstLines[1] as BuildLinePillar).LeftFaceWidth);
                lstDoorSide.Add(dsLeft);
                lstDoorSide.Add(new DoorSide((float)lstLines[2].ActuallyTopHeight));
                DoorSide dsRight = new DoorSide((lstLines[3] as BuildLinePillar).RightFaceWidth);
                lstDoorSide.Add(dsRight);
                lstDoorSide.Add(new DoorSide((float)lstLines[4].ActuallyBottomHeight));
                DoorHelper.GetDoorSidePoints(lstPoint, lstDoorSide);

                // The arc's inner start is snapped onto its inner arc rectangle by Y and its end
                // by X. The neighbouring sides take the same points, so the inner outline stays
                // joined at both ends of the arc.
                dsArc.StartPointInner = DoorHelper.GetArcPointByY(dsArc.StartPointInner.Y, dsArc.ArcRectangleInner, true);
                dsArc.EndPointInner = DoorHelper.GetArcPointByX(dsArc.EndPointInner.X, dsArc.ArcRectangleInner, false);
                lstDoorSide[4].EndPointInner = dsArc.StartPointInner;
                dsLeft.StartPointInner = dsArc.EndPointInner;

                // The inner arc angle comes from the chord between the snapped ends and the inner
                // radius. The start angle is the angle between centre→start and a leftward
                // horizontal reference, minus 180.
                float arcLength = DoorHelper.GetTwoPointsLength(dsArc.StartPointInner, dsArc.EndPointInner);
                dsArc.ArcAngleInner = DoorHelper.CalAngle(arcLength, dsArc.RadiusInner);
                dsArc.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(pForArc, dsArc.StartPointInner, new PointF(pForArc.X - 100f, pForArc.Y)) - 180f;

                // After snapping, the left side's start is the arc end, so W is the arc end X
                // minus the right side's start X. W1 and H1 are the arc's X and Y spans rounded to
                // two places: start (10, 50) and end (40, 20) give W1 30 and H1 -30. R is the
                // inner radius.
                dicGauge.Add("W", dsLeft.StartPointInner.X - dsRight.StartPointInner.X);
                dicGauge.Add("H", dsRight.StartPointInner.Y - dsArc.StartPointInner.Y);
                dicGauge.Add("W1", DoorHelper.Round2(dsArc.EndPointInner.X - dsArc.StartPointInner.X));
                dicGauge.Add("H1", DoorHelper.Round2(dsArc.EndPointInner.Y - dsArc.StartPointInner.Y));
                dicGauge.Add("R", dsArc.RadiusInner);
                return;
            }

            // Any surface other than the two kept side faces gets the base frame.
            if (buildSurface != this.rightSideFace)
            {
                base.GetBuildSurfaceDefaultFrame(buildSurface, out iItemType, out dicGauge, out lstDoorSide);
                return;
            }

            // Right side face: same steps as the left branch, walking from the right arc line's
            // start point, with item type 244 and the same empty defaults on an early return.
            BuildLine rightLine = this.rightArcMainSideLine;
            iItemType = 244;
            dicGauge = new Dictionary<string, float>();
            lstDoorSide = null;

            List<BuildPoint> lstPoints2;
            List<BuildLine> lstLines2;
            if (!BuildHelper.GetSurfacePoints(buildSurface, rightLine, (BuildPoint)rightLine.StartBasePoint, out lstPoints2, out lstLines2))
                return;
            if (lstPoints2.Count != 5 || lstLines2.Count != 5)
                return;
            // Here the pillars must sit at lines[2] and lines[4].
            if (!(lstLines2[2] is BuildLinePillar) || !(lstLines2[4] is BuildLinePillar))
                return;

            // The frame puts lstPoints2[4] at the origin, lstPoints2[0] along +Y and lstPoints2[3]
            // along +X.
            Align3D align3D1 = new Align3D((Point3D)lstPoints2[4].BasePoint3D, new Point3D(0, 0, 0), (Point3D)lstPoints2[0].BasePoint3D, new Point3D(0, 1, 0), (Point3D)lstPoints2[3].BasePoint3D, new Point3D(1, 0, 0));
            Point3D rightPoint0 = ((Point3D)lstPoints2[0].BasePoint3D).Clone() as Point3D;
            Point3D rightPoint1 = ((Point3D)lstPoints2[1].BasePoint3D).Clone() as Point3D;
            Point3D rightPoint2 = ((Point3D)lstPoints2[2].BasePoint3D).Clone() as Point3D;
            Point3D rightPoint3 = ((Point3D)lstPoints2[3].BasePoint3D).Clone() as Point3D;
            Point3D rightPoint4 = ((Point3D)lstPoints2[4].BasePoint3D).Clone() as Point3D;
            rightPoint0.TransformBy(align3D1);
            rightPoint1.TransformBy(align3D1);
            rightPoint2.TransformBy(align3D1);
            rightPoint3.TransformBy(align3D1);
            rightPoint4.TransformBy(align3D1);

            Point3D rightArcCenter = rightLine.BaseArc.Center.Clone() as Point3D;
            rightArcCenter.TransformBy(align3D1);
            float rightRadius = (float)rightLine.BaseArc.Radius;
            // The shared height for ToScreenPointY is point2's Y minus point3's Y in the aligned
            // frame.
            double num10 = rightPoint2.Y - rightPoint3.Y;
            List<PointF> lstPoint3 = new List<PointF>();
            lstPoint3.Add(ModelHelper.ToScreenPointY(rightPoint0, num10));
            lstPoint3.Add(ModelHelper.ToScreenPointY(rightPoint1, num10));
            lstPoint3.Add(ModelHelper.ToScreenPointY(rightPoint2, num10));
            lstPoint3.Add(ModelHelper.ToScreenPointY(rightPoint3, num10));
            lstPoint3.Add(ModelHelper.ToScreenPointY(rightPoint4, num10));

            // Door sides in point order: the arc, the lines[1] bottom height, the left face width
            // of pillar lines[2], the lines[3] top height and the right face width of pillar
            // lines[4].
            lstDoorSide = new List<DoorSide>();
            DoorSide doorSideArc = new DoorSide((float)rightLine.ActuallyBottomHeight);
            PointF pRightArc = ModelHelper.ToScreenPointY(rightArcCenter, num10);
            doorSideArc.SetArc(pRightArc, rightRadius);
            lstDoorSide.Add(doorSideArc);
            lstDoorSide.Add(new DoorSide((float)lstLines2[1].ActuallyBottomHeight));
            DoorSide doorSideLeft = new DoorSide((lstLines2[2] as BuildLinePillar).LeftFaceWidth);
            lstDoorSide.Add(doorSideLeft);
            lstDoorSide.Add(new DoorSide((float)lstLines2[3].ActuallyTopHeight));
            DoorSide doorSideRight = new DoorSide((lstLines2[4] as BuildLinePillar).RightFaceWidth);
            lstDoorSide.Add(doorSideRight);
            DoorHelper.GetDoorSidePoints(lstPoint3, lstDoorSide);

            // Snapping is the reverse of the left face: the arc start is snapped by X and the end
            // by Y. The right pillar side then ends at the arc start, and lstDoorSide[1] starts at
            // the arc end.
            doorSideArc.StartPointInner = DoorHelper.GetArcPointByX(doorSideArc.StartPointInner.X, doorSideArc.ArcRectangleInner, false);
            doorSideArc.EndPointInner = DoorHelper.GetArcPointByY(doorSideArc.EndPointInner.Y, doorSideArc.ArcRectangleInner, false);
            doorSideRight.EndPointInner = doorSideArc.StartPointInner;
            lstDoorSide[1].StartPointInner = doorSideArc.EndPointInner;

            float rightArcLength = DoorHelper.GetTwoPointsLength(doorSideArc.StartPointInner, doorSideArc.EndPointInner);
            doorSideArc.ArcAngleInner = DoorHelper.CalAngle(rightArcLength, doorSideArc.RadiusInner);
            doorSideArc.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(pRightArc, doorSideArc.StartPointInner, new PointF(pRightArc.X - 100f, pRightArc.Y)) - 180f;

            // H here is the right pillar side's start Y minus the left pillar side's. H1 subtracts
            // in the opposite order from the left face: arc start Y minus arc end Y.
            dicGauge.Add("W", doorSideLeft.StartPointInner.X - doorSideRight.StartPointInner.X);
            dicGauge.Add("H", doorSideRight.StartPointInner.Y - doorSideLeft.StartPointInner.Y);
            dicGauge.Add("W1", DoorHelper.Round2(doorSideArc.EndPointInner.X - doorSideArc.StartPointInner.X));
            dicGauge.Add("H1", DoorHelper.Round2(doorSideArc.StartPointInner.Y - doorSideArc.EndPointInner.Y));
            dicGauge.Add("R", doorSideArc.RadiusInner);
        }

        /// <summary>
        /// Serialize
        /// </summary>
        /// <param name="writer">FRWriter</param>
        public override void Serialize(FRWriter writer)
        {
            // Writes the base data first, then the six parameters under their letter keys, then
            // references to the kept lines and faces; Deserialize reads back the same keys.
            base.Serialize(writer);
            writer.WriteFloat("L", this.TotalWidth);
            writer.WriteFloat("W", this.TotalDepth);
            writer.WriteFloat("W1", this.LeftWidth);
            writer.WriteFloat("H", this.TotalHeight);
            writer.WriteFloat("H1", this.RoomHeight);
            writer.WriteFloat("A", this.ArchHeight);
            writer.WriteRef("FloorBaseLine_L", this.floorBaseLineL);
            writer.WriteRef("FloorBaseLine_W", this.floorBaseLineW);
            writer.WriteRef("PillarBaseLine_H", this.pillarBaseLineH);
            writer.WriteRef("PillarBaseLine_H1", this.pillarBaseLineH1);
            writer.WriteRef("LeftArcMainSideLine", this.leftArcMainSideLine);
            writer.WriteRef("RightArcMainSideLine", this.rightArcMainSideLine);
            writer.WriteRef("LeftSideFace", this.leftSideFace);
            writer.WriteRef("RightSideFace", this.rightSideFace);
            writer.WriteRef("TopArcFace", this.topArcFace);
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        /// <param name="reader">FRReader</param>
        public override void Deserialize(FRReader reader)
        {
            // Parameters come back through the property setters. References are only recorded by
            // name with AddRefInfo, and the objects arrive later through DeserializeReference.
            base.Deserialize(reader);
            this.TotalWidth = reader.ReadFloat("L");
            this.TotalDepth = reader.ReadFloat("W");
            this.LeftWidth = reader.ReadFloat("W1");
            this.TotalHeight = reader.ReadFloat("H");
            this.RoomHeight = reader.ReadFloat("H1");
            this.ArchHeight = reader.ReadFloat("A");
            base.AddRefInfo("FloorBaseLine_L", reader.ReadStr("FloorBaseLine_L"));
            base.AddRefInfo("FloorBaseLine_W", reader.ReadStr("FloorBaseLine_W"));
            base.AddRefInfo("PillarBaseLine_H", reader.ReadStr("PillarBaseLine_H"));
            base.AddRefInfo("PillarBaseLine_H1", reader.ReadStr("PillarBaseLine_H1"));
            base.AddRefInfo("LeftArcMainSideLine", reader.ReadStr("LeftArcMainSideLine"));
            base.AddRefInfo("RightArcMainSideLine", reader.ReadStr("RightArcMainSideLine"));
            base.AddRefInfo("LeftSideFace", reader.ReadStr("LeftSideFace"));
            base.AddRefInfo("RightSideFace", reader.ReadStr("RightSideFace"));
            base.AddRefInfo("TopArcFace", reader.ReadStr("TopArcFace"));
        }

        /// <summary>
        /// DeserializeReference
        /// </summary>
        /// <param name="name">String</param>
        /// <param name="refObject">Object</param>
        public override void DeserializeReference(string name, object refObject)
        {
            // The base sees every name first. A null object returns early and leaves the field
            // unchanged. Each listed key is cast to its field's type, and a name not listed
            // changes no field here.
            base.DeserializeReference(name, refObject);
            if (refObject == null)
            {
                return;
            }
            switch (name)
            {
                case "LeftArcMainSideLine":
                    this.leftArcMainSideLine = (BuildLine)refObject;
                    break;
                case "RightArcMainSideLine":
                    this.rightArcMainSideLine = (BuildLine)refObject;
                    break;
                case "FloorBaseLine_L":
                    this.floorBaseLineL = (BuildLine)refObject;
                    break;
                case "FloorBaseLine_W":
                    this.floorBaseLineW = (BuildLine)refObject;
                    break;
                case "LeftSideFace":
                    this.leftSideFace = (BuildSurface)refObject;
                    break;
                case "RightSideFace":
                    this.rightSideFace = (BuildSurface)refObject;
                    break;
                case "PillarBaseLine_H":
                    this.pillarBaseLineH = (BuildLine)refObject;
                    break;
                case "PillarBaseLine_H1":
                    this.pillarBaseLineH1 = (BuildLine)refObject;
                    break;
                case "TopArcFace":
                    this.topArcFace = (BuildSurface)refObject;
                    break;
            }
        }

        #endregion
    }
}

/*
 * Defines building unit 120102, whose floor plan is a six-cornered outline with one notch. Six
 * pillars rise from the corners at three heights, H1 at the front, H2 in the middle and H at the
 * back, and side faces plus a top face join them. InitHourse builds the geometry from placeholder
 * coordinates, gives each line a length formula written in the parameter letters, and stores the
 * lines later used for dimensions. ReadBuildHouseParmValue turns the properties into the
 * letter-to-value table for those formulas, and it checks W1 against W. CalPoint sets the H2
 * pillars from the slope between the front and back pillar tops. CreateGauge and
 * SelectedHouseGauge draw the dimensions, and Serialize/Deserialize keep the six parameters by
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using ZalveZa.TD.BuildDesigner.Utils;
using EyeEntities = devDept.Eyeshot.Entities;

namespace ZalveZa.TD.BuildDesigner.Hourse
{    
   /// <summary>
   /// A parametric unit whose editable sizes are L, W, H, H1, W1 and W2; H2 has no property and
   /// comes from geometry in CalPoint.
   /// </summary>
   public class Hourse120102 :BuildHourse
    {
        /// <summary>
        /// Leaves every parameter at the float default of 0; only the page-based constructor passes
        /// a page to the base class.
        /// </summary>
        public Hourse120102()
        {
        }

        /// <summary>
        /// Hands the page to the base class; InitHourse later reaches the page through FindPage.
        /// </summary>
        public Hourse120102(BuildPage page)
            : base(page)
        {
        }

        #region 构件属性

        /// <summary>
        /// Backs TotalLength, which the formulas call L.
        /// </summary>
        private float param_L;
        /// <summary>
        /// Backs TotalDepth, which the formulas call W.
        /// </summary>
        private float param_W;
        /// <summary>
        /// Backs TotalHeight, which the formulas call H; it is the formula of the two back pillars.
        /// </summary>
        private float param_H;
        /// <summary>
        /// Backs FrontHeight, which the formulas call H1; it is the formula of the two front
        /// pillars.
        /// </summary>
        private float param_H1;
        /// <summary>
        /// Backs RightWidth, which the formulas call W1; ReadBuildHouseParmValue requires it to be
        /// below W.
        /// </summary>
        private float param_W1;
        /// <summary>
        /// Backs TopWidth, which the formulas call W2.
        /// </summary>
        private float param_W2;
        /// <summary>
        /// Holds the last W1 that ReadBuildHouseParmValue accepted; it has no property and
        /// Serialize does not write it, so after loading it starts at 0.
        /// </summary>
        private float param_W3;

        /// <summary>
        /// Front floor line (formula L), set in InitHourse and passed by ref to
        /// BuildHelper.GetFormulaBuildLine for the L dimension.
        /// </summary>
        private BuildLine lineL;
        /// <summary>
        /// Closing floor line (formula W), used for the W dimension.
        /// </summary>
        private BuildLine lineWHor;
        /// <summary>
        /// Fifth pillar (formula H), used for the H dimension.
        /// </summary>
        private BuildLine lineHHor;
        /// <summary>
        /// First pillar (formula H1), used for the H1 dimension.
        /// </summary>
        private BuildLine lineH1Ver;
        /// <summary>
        /// Third pillar (formula H2), used for the H2 dimension.
        /// </summary>
        private BuildLine lineH2Ver;
        /// <summary>
        /// Second floor line (formula W1), used for the W1 dimension.
        /// </summary>
        private BuildLine lineW1Hor;
        /// <summary>
        /// Fifth floor line (formula W2), used for the W2 dimension.
        /// </summary>
        private BuildLine lineW2Hor;

        /// <summary>
        /// The leading digit in each DisplayName keeps the PropertyGrid order fixed when it sorts
        /// alphabetically by display name.
        /// </summary>
        [Browsable(true)]
        [DisplayName("1:总宽度L")]
        public float TotalLength
        {
            get { return this.param_L; }
            set { this.param_L = value; }
        }

        [Browsable(true)]
        [DisplayName("2:总深度W")]
        public float TotalDepth
        {
            get { return this.param_W; }
            set { this.param_W = value; }
        }

        [DisplayName("3:总高度H")]
        [Browsable(true)]
        public float TotalHeight
        {
            get { return this.param_H; }
            set { this.param_H = value; }
        }       

        [Browsable(true)]
        [DisplayName("4:正面高度H1")]
        public float FrontHeight
        {
            get { return this.param_H1; }
            set { this.param_H1=value; }
        }

        [Browsable(true)]
        [DisplayName("5:右侧宽度W1")]
        public float RightWidth
        {
            get { return this.param_W1; }
            set { this.param_W1 = value; }
        }

        [Browsable(true)]
        [DisplayName("6:上侧宽度W2")]
        public float TopWidth
        {
            get { return this.param_W2; }
            set { this.param_W2 = value; }
        } 
      
        #endregion

        /// <summary>
        /// Matches the number in the class name and identifies this unit type to the base class.
        /// </summary>
        public override int HourseUnitID
        {
            get { return 120102; }
        }

        /// <summary>
        /// Builds the full placeholder model in a fixed order: floor points, floor lines, top
        /// points, pillars, top lines, then the faces. Each face is built from lines that already
        /// exist, so the order matters.
        /// </summary>
        public override void InitHourse()
        {
            // The explicit cast throws InvalidCastException if the page found is not a BuildPage.
            BuildPage page = (BuildPage)this.FindPage();            

            // Placeholder footprint, going round counter-clockwise: (0,0), (400,0), (400,200),
            // (200,200), (200,400), (0,400). The notch is at (200,200).
            Point3D pt1 = new Point3D(0, 0, 0);
            EyeEntities.Point epAxis1 = (EyeEntities.Point)page.InsertPoint(this,pt1,enPointMode.FloorPoint);

            Point3D pt2 = new Point3D(400, 0, 0);
            EyeEntities.Point epAxis2 = (EyeEntities.Point)page.InsertPoint(this, pt2, enPointMode.FloorPoint);

            Point3D pt3 = new Point3D(400, 200, 0);
            EyeEntities.Point epAxis3 = (EyeEntities.Point)page.InsertPoint(this, pt3, enPointMode.FloorPoint);

            Point3D pt4 = new Point3D(200, 200, 0);
            EyeEntities.Point epAxis4 = (EyeEntities.Point)page.InsertPoint(this, pt4, enPointMode.FloorPoint);

            Point3D pt5 = new Point3D(200, 400, 0);
            EyeEntities.Point epAxis5 = (EyeEntities.Point)page.InsertPoint(this, pt5, enPointMode.FloorPoint);

            Point3D pt6 = new Point3D(0,400 , 0);
            EyeEntities.Point epAxis6 = (EyeEntities.Point)page.InsertPoint(this, pt6, enPointMode.FloorPoint);

            // Wraps each inserted Eyeshot point in a BuildPoint; the results are not kept here, so
            // any link back to the point must be set up inside BuildPoint.
            new BuildPoint(epAxis1);
            new BuildPoint(epAxis2);
            new BuildPoint(epAxis3);
            new BuildPoint(epAxis4);
            new BuildPoint(epAxis5);
            new BuildPoint(epAxis6);

            #region 底面

            // Each floor line joins consecutive corners and gets a length formula in parameter
            // letters; the EntityData of the inserted entity is the BuildLine.
            BuildLine lineFloor1 = page.InsertLine(this, epAxis1, epAxis2, enLineMode.FloorBase).EntityData as BuildLine;
            lineFloor1.InputLengthFormula = "L";
            BuildLine lineFloor2 = page.InsertLine(this, epAxis2, epAxis3, enLineMode.FloorBase).EntityData as BuildLine;
            lineFloor2.InputLengthFormula = "W1";
            BuildLine lineFloor3 = page.InsertLine(this, epAxis3, epAxis4, enLineMode.FloorBase).EntityData as BuildLine;
            // The back edge of the front wing is L minus W2; with the placeholders, 400 − 200 =
            // 200, which is the run from (400,200) to (200,200).
            lineFloor3.InputLengthFormula = "L-W2";
            BuildLine lineFloor4 = page.InsertLine(this, epAxis4, epAxis5, enLineMode.FloorBase).EntityData as BuildLine;
            // The notch side is W minus W1; with the placeholders, 400 − 200 = 200, which is the
            // run from (200,200) to (200,400).
            lineFloor4.InputLengthFormula = "W-W1";
            BuildLine lineFloor5 = page.InsertLine(this, epAxis5, epAxis6, enLineMode.FloorBase).EntityData as BuildLine;
            lineFloor5.InputLengthFormula = "W2";
            BuildLine lineFloor6 = page.InsertLine(this, epAxis6, epAxis1, enLineMode.FloorBase).EntityData as BuildLine;
            lineFloor6.InputLengthFormula = "W";
            // Marks the last segment, back to the first corner, as the line that closes the
            // outline.
            lineFloor6.BuildLineType = enBuildLineType.CloseLine;

            // In the placeholder outline every corner turns the same way except the one at
            // (200,200), where the fourth segment starts; that segment is the only one given 270.
            lineFloor1.InputStartAngleFormula = "90";
            lineFloor2.InputStartAngleFormula = "90";
            lineFloor3.InputStartAngleFormula = "90";
            lineFloor4.InputStartAngleFormula = "270";
            lineFloor5.InputStartAngleFormula = "90";
            lineFloor6.InputStartAngleFormula = "90";

            // Gives all six floor lines the same side settings, with zero for each of the four
            // numeric values.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0.0f, 0.0f, 0.0f, 0.0f, new BuildLine[]
            {
                lineFloor1,lineFloor2,lineFloor3,lineFloor4,lineFloor5,lineFloor6
            });

            // Keeps the floor lines that the L, W, W1 and W2 dimensions measure.
            this.lineL = lineFloor1;
            this.lineWHor = lineFloor6;
            this.lineW1Hor = lineFloor2;
            this.lineW2Hor = lineFloor5;

            #endregion

            #region 柱

            // Top points sit over the floor corners. The placeholder heights are 200 at the front
            // pair, 400 at the middle pair and 600 at the back pair.
            Point3D UpPoint1 = new Point3D(0, 0, 200);
            Point3D UpPoint2 = new Point3D(400, 0, 200);
            Point3D UpPoint3 = new Point3D(400, 200, 400);
            Point3D UpPoint4 = new Point3D(200, 200, 400);
            Point3D UpPoint5 = new Point3D(200, 400, 600);
            Point3D UpPoint6 = new Point3D(0, 400, 600);

            EyeEntities.Point epUp1 = (EyeEntities.Point)page.InsertPoint(this, UpPoint1, enPointMode.MainSidePoint);
            EyeEntities.Point epUp2 = (EyeEntities.Point)page.InsertPoint(this, UpPoint2, enPointMode.MainSidePoint);
            EyeEntities.Point epUp3 = (EyeEntities.Point)page.InsertPoint(this, UpPoint3, enPointMode.MainSidePoint);
            EyeEntities.Point epUp4 = (EyeEntities.Point)page.InsertPoint(this, UpPoint4, enPointMode.MainSidePoint);
            EyeEntities.Point epUp5 = (EyeEntities.Point)page.InsertPoint(this, UpPoint5, enPointMode.MainSidePoint);
            EyeEntities.Point epUp6 = (EyeEntities.Point)page.InsertPoint(this, UpPoint6, enPointMode.MainSidePoint);

            // Pillar i runs from floor corner i to top point i. Its formula is H1, H2 or H
            // according to its row, so the top slopes from front to back.
            BuildLine linePillar1 = page.InsertLine(this, epAxis1, epUp1, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar1.InputLengthFormula = "H1";
            BuildLine linePillar2 = page.InsertLine(this, epAxis2, epUp2, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar2.InputLengthFormula = "H1";
            BuildLine linePillar3 = page.InsertLine(this, epAxis3, epUp3, enLineMode.PillarLine).EntityData as BuildLine;
            // H2 is not in the parameter table; CalPoint sets both H2 pillars from the line
            // through the front and back tops.
            linePillar3.InputLengthFormula = "H2";
            BuildLine linePillar4 = page.InsertLine(this, epAxis4, epUp4, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar4.InputLengthFormula = "H2";
            BuildLine linePillar5 = page.InsertLine(this, epAxis5, epUp5, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar5.InputLengthFormula = "H";
            BuildLine linePillar6 = page.InsertLine(this, epAxis6, epUp6, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar6.InputLengthFormula = "H";

            // Pillars use the value 125 where the floor lines used 0.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 125.0f, 0.0f, 0.0f, 125.0f, new BuildLine[]
            {
                linePillar1,linePillar2,linePillar3,linePillar4,linePillar5,linePillar6
            });

            // Keeps the pillars that the H, H1 and H2 dimensions measure.
            this.lineHHor = linePillar5;
            this.lineH1Ver = linePillar1;
            this.lineH2Ver = linePillar3;

            #endregion

            #region 上面

            // The top outline joins the six top points in the same order as the floor, so top line
            // i lies above floor line i.
            BuildLine upLineMain1 = page.InsertLine(this, epUp1, epUp2, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine upLineMain2 = page.InsertLine(this, epUp2, epUp3, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine upLineMain3 = page.InsertLine(this, epUp3, epUp4, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine upLineMain4 = page.InsertLine(this, epUp4, epUp5, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine upLineMain5 = page.InsertLine(this, epUp5, epUp6, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine upLineMain6 = page.InsertLine(this, epUp6, epUp1, enLineMode.MainSideLine).EntityData as BuildLine;

            // Top lines use the value 80 in the same places where the pillars used 125.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80.0f, 0.0f, 0.0f, 80.0f, new BuildLine[]
            {
                upLineMain1,upLineMain2,upLineMain3,upLineMain4,upLineMain5,upLineMain6
            });

            #endregion

            //侧面
            _ = (Solid)page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineFloor1.BaseLine, linePillar1.BaseLine, linePillar2.BaseLine, upLineMain1.BaseLine });
            // Each side face is made from floor line i, pillars i and i+1 (wrapping to pillar 1),
            // and top line i. The returned solids are only cast and thrown away.
            _ = (Solid)page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineFloor2.BaseLine, linePillar2.BaseLine, linePillar3.BaseLine, upLineMain2.BaseLine });
            _ = (Solid)page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineFloor3.BaseLine, linePillar3.BaseLine, linePillar4.BaseLine, upLineMain3.BaseLine });
            _ = (Solid)page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineFloor4.BaseLine, linePillar4.BaseLine, linePillar5.BaseLine, upLineMain4.BaseLine });
            _ = (Solid)page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineFloor5.BaseLine, linePillar5.BaseLine, linePillar6.BaseLine, upLineMain5.BaseLine });
            _ = (Solid)page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineFloor6.BaseLine, linePillar6.BaseLine, linePillar1.BaseLine, upLineMain6.BaseLine });

            //上面
           _ = (Solid)page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { upLineMain1.BaseLine, upLineMain2.BaseLine, upLineMain3.BaseLine, upLineMain4.BaseLine, upLineMain5.BaseLine, upLineMain6.BaseLine });
        }

        /// <summary>
        /// Builds the table of parameter letters and values for formula evaluation. It has no H2
        /// entry, because CalPoint gets H2 from geometry.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dictHourseValue = new Dictionary<string, string>();
             // The floats are turned into text with ToString, which uses the current culture.
             dictHourseValue.Add("H", this.TotalHeight.ToString());
            dictHourseValue.Add("L", this.TotalLength.ToString());
            dictHourseValue.Add("W", this.TotalDepth.ToString());

            // A W1 equal to or above W is rejected. W1 is then reset to the last accepted value
            // and a message is shown. Until a valid W1 has been accepted once, or when the last
            // accepted value is no longer below W, the fallback is the field's default of 0.
            if (this.RightWidth >= this.TotalDepth)
            {
                // Example: W = 400, W1 entered as 450, last accepted 150. W1 goes back to 150,
                // "150" is stored and the message shows 150.
                if (this.param_W3 >= this.TotalDepth)
                {
                    this.param_W3 = 0;
                }
                // Writes the fallback through the property, so the rejected value is replaced on
                // the object itself and not just in the table.
                this.RightWidth = this.param_W3;
                dictHourseValue.Add("W1", this.RightWidth.ToString());
                // The modal dialog is shown after the W1 entry is already in the table, and it
                // blocks until the user presses OK.
                MessageBox.Show("W1的宽度不能大于或者等于W的宽度，W1默认设置前一次的值：" + this.param_W3, "错误信息", MessageBoxButtons.OK);
            }
            else
            {
                // Remembers this W1 as the fallback for a later bad entry.
                this.param_W3 = this.RightWidth;
                dictHourseValue.Add("W1", this.RightWidth.ToString());               
            }
            dictHourseValue.Add("W2", this.TopWidth.ToString());
            dictHourseValue.Add("H1", this.FrontHeight.ToString());
            
             
            // The table holds six keys: H, L, W, W1, W2 and H1.
            return dictHourseValue;
        }

        /// <summary>
        /// Highlights one parameter by drawing a single red dimension plus a letter label, then
        /// turns the view to face it. Codes are matched exactly; for an unknown code nothing is
        /// drawn and the view direction stays (0,0,1).
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            base.SelectedHouseGauge(strGaugeCode);

            Vector3D dim1_normal = new Vector3D(0, 0, 1);
            BuildPage page = (BuildPage)this.FindPage();

            // Removes the previous gauge layer and all labels, so only the selected gauge remains
            // visible.
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();
           
            if (strGaugeCode.Equals("L"))
            {
                #region "L"
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref this.lineL);

                // Midpoint of the measured line. For the placeholder L line, (0,0,0)–(400,0,0)
                // gives (200,0,0), and the dimension is drawn 500 units in front of it at y =
                // −500.
                Point3D LLineCenter = new Point3D((this.lineL.StartBasePoint.BasePoint3D.X + this.lineL.EndBasePoint.BasePoint3D.X) / 2, (this.lineL.StartBasePoint.BasePoint3D.Y + this.lineL.EndBasePoint.BasePoint3D.Y) / 2, ((this.lineL.StartBasePoint.BasePoint3D.Z + this.lineL.EndBasePoint.BasePoint3D.Z) / 2));
                LinearDim linearDimL = new LinearDim(Plane.XY, this.lineL.StartBasePoint.BasePoint3D, this.lineL.EndBasePoint.BasePoint3D, new Point3D(LLineCenter.X, LLineCenter.Y - 500, LLineCenter.Z), 300);
                linearDimL.LineWeight = 5;
                // The label shows only the code letter, at the line's midpoint; the dimension
                // itself carries the measured text.
                page.ViewLayout.Labels.Add(new LeaderAndText(LLineCenter, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(linearDimL, 15, Color.Red);

                // Looks from the front and above, toward the L side.
                dim1_normal = new Vector3D(0, -1, 1);
                #endregion
            }
            else if (strGaugeCode.Equals("W"))
            {
                #region "W"
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref this.lineWHor);

                // Turning the XY plane a quarter turn about Z lays the dimension along Y, which is
                // the direction W runs.
                Plane planeW = Plane.XY;
                planeW.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

                Point3D WLineCenter = new Point3D((this.lineWHor.StartBasePoint.BasePoint3D.X + this.lineWHor.EndBasePoint.BasePoint3D.X) / 2, (this.lineWHor.StartBasePoint.BasePoint3D.Y + this.lineWHor.EndBasePoint.BasePoint3D.Y) / 2, ((this.lineWHor.StartBasePoint.BasePoint3D.Z + this.lineWHor.EndBasePoint.BasePoint3D.Z) / 2));
                // Placed 500 units to the left (−X) of the closing edge at x = 0.
                LinearDim linearDimW = new LinearDim(planeW, this.lineWHor.StartBasePoint.BasePoint3D, this.lineWHor.EndBasePoint.BasePoint3D, new Point3D(WLineCenter.X - 500, WLineCenter.Y, WLineCenter.Z), 300);
                linearDimW.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(WLineCenter, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(linearDimW, 15, Color.Red);

                // Looks from +X and above toward the W edge.
                dim1_normal = new Vector3D(1, 0, 1);
                #endregion
            }
            else if (strGaugeCode.Equals("W1"))
            {
                #region "W1"
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref this.lineW1Hor);

                Plane planeW1 = Plane.XY;
                planeW1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

                Point3D W1LineCenter = new Point3D((this.lineW1Hor.StartBasePoint.BasePoint3D.X + this.lineW1Hor.EndBasePoint.BasePoint3D.X) / 2, (this.lineW1Hor.StartBasePoint.BasePoint3D.Y + this.lineW1Hor.EndBasePoint.BasePoint3D.Y) / 2, ((this.lineW1Hor.StartBasePoint.BasePoint3D.Z + this.lineW1Hor.EndBasePoint.BasePoint3D.Z) / 2));
                // Placed 500 units to the right (+X) of the W1 edge at x = 400.
                LinearDim linearDimW1 = new LinearDim(planeW1, this.lineW1Hor.StartBasePoint.BasePoint3D, this.lineW1Hor.EndBasePoint.BasePoint3D, new Point3D(W1LineCenter.X + 500, W1LineCenter.Y, W1LineCenter.Z), 300);
                linearDimW1.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(W1LineCenter, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(linearDimW1, 15, Color.Red);

                dim1_normal = new Vector3D(0, -1, 1);
                #endregion
            }
            else if (strGaugeCode.Equals("W2"))
            {
                #region "W2"
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref this.lineW2Hor);

                Point3D W2LineCenter = new Point3D((this.lineW2Hor.StartBasePoint.BasePoint3D.X + this.lineW2Hor.EndBasePoint.BasePoint3D.X) / 2, (this.lineW2Hor.StartBasePoint.BasePoint3D.Y + this.lineW2Hor.EndBasePoint.BasePoint3D.Y) / 2, ((this.lineW2Hor.StartBasePoint.BasePoint3D.Z + this.lineW2Hor.EndBasePoint.BasePoint3D.Z) / 2));
                // Placed 200 units behind (+Y) the W2 edge.
                LinearDim linearDimW2 = new LinearDim(Plane.XY, this.lineW2Hor.StartBasePoint.BasePoint3D, this.lineW2Hor.EndBasePoint.BasePoint3D, new Point3D(W2LineCenter.X, W2LineCenter.Y + 200, W2LineCenter.Z), 300);
                linearDimW2.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(W2LineCenter, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(linearDimW2, 15, Color.Red);

                dim1_normal = new Vector3D(0, -1, 1);
                #endregion
            }
            else if (strGaugeCode.Equals("H"))
            {
                #region "H"
                // The fifth pillar is one of the two back pillars with formula H.
                BuildHelper.GetFormulaBuildLine(this, 11, strGaugeCode, ref this.lineHHor);

                Point3D HLineCenter = new Point3D((this.lineHHor.StartBasePoint.BasePoint3D.X + this.lineHHor.EndBasePoint.BasePoint3D.X) / 2, (this.lineHHor.StartBasePoint.BasePoint3D.Y + this.lineHHor.EndBasePoint.BasePoint3D.Y) / 2, ((this.lineHHor.StartBasePoint.BasePoint3D.Z + this.lineHHor.EndBasePoint.BasePoint3D.Z) / 2));
                // The dimension is drawn in the ZX plane so it measures the vertical pillar,
                // offset 500 units along −X.
                LinearDim linearDimH = new LinearDim(Plane.ZX, this.lineHHor.StartBasePoint.BasePoint3D, this.lineHHor.EndBasePoint.BasePoint3D, new Point3D(HLineCenter.X - 500, HLineCenter.Y, HLineCenter.Z), 300);
                linearDimH.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(HLineCenter, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(linearDimH, 15, Color.Red);

                dim1_normal = new Vector3D(0, -1, 1);
                #endregion
            }
            else if (strGaugeCode.Equals("H1"))
            {
                #region "H1"
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref this.lineH1Ver);               

                // Turns the ZX plane half a turn about Z; H2 below uses the same rotation, while
                // the H dimension above uses ZX unrotated.
                Plane plane_dimv = Plane.ZX;
                plane_dimv.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);

                Point3D H1LineCenter = new Point3D((this.lineH1Ver.StartBasePoint.BasePoint3D.X + this.lineH1Ver.EndBasePoint.BasePoint3D.X) / 2, (this.lineH1Ver.StartBasePoint.BasePoint3D.Y + this.lineH1Ver.EndBasePoint.BasePoint3D.Y) / 2, ((this.lineH1Ver.StartBasePoint.BasePoint3D.Z + this.lineH1Ver.EndBasePoint.BasePoint3D.Z) / 2));
                // Placed 200 units along −X from the front-left pillar.
                LinearDim linearDimH1 = new LinearDim(plane_dimv, this.lineH1Ver.StartBasePoint.BasePoint3D, this.lineH1Ver.EndBasePoint.BasePoint3D, new Point3D(H1LineCenter.X - 200, H1LineCenter.Y, H1LineCenter.Z), 300);
                linearDimH1.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(H1LineCenter, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(linearDimH1, 15, Color.Red);

                dim1_normal = new Vector3D(0, -1, 1);
                #endregion
            }
            else if (strGaugeCode.Equals("H2"))
            {
                #region "H2"
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref this.lineH2Ver);

                Plane planeH2 = Plane.ZX;
                planeH2.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);

                Point3D H2LineCenter = new Point3D((this.lineH2Ver.StartBasePoint.BasePoint3D.X + this.lineH2Ver.EndBasePoint.BasePoint3D.X) / 2, (this.lineH2Ver.StartBasePoint.BasePoint3D.Y + this.lineH2Ver.EndBasePoint.BasePoint3D.Y) / 2, ((this.lineH2Ver.StartBasePoint.BasePoint3D.Z + this.lineH2Ver.EndBasePoint.BasePoint3D.Z) / 2));
                // Placed 350 units along −X from the third pillar.
                LinearDim linearDimH2 = new LinearDim(planeH2, this.lineH2Ver.StartBasePoint.BasePoint3D, this.lineH2Ver.EndBasePoint.BasePoint3D, new Point3D(H2LineCenter.X - 350, H2LineCenter.Y, H2LineCenter.Z), 300);
                linearDimH2.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(H2LineCenter, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(linearDimH2, 15, Color.Red);

                dim1_normal = new Vector3D(0, -1, 1);
                #endregion
            }

            // Every branch except W uses (0,−1,1); W uses (1,0,1), and an unmatched code leaves
            // (0,0,1).
            page.ViewLayout.SetView(dim1_normal, true, 10, false);
            page.ViewLayout.SetView(dim1_normal, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the gauge list from scratch with seven entries, in this order: L, W, W1, W2, H,
        /// H1, H2. Each entry pairs a dimension whose own text is blanked with a label reading
        /// "code:length".
        /// </summary>
        public override void CreateGauge()
        {
            string strGaugeCode;
            string Distance;

            // Clearing first keeps repeated calls from adding duplicate gauges.
            this.Gauges.Clear();

            #region L
            strGaugeCode = "L";
            BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref this.lineL);

            // The label and the dimension line share this point. It is the line's midpoint moved
            // 300 units outward (−Y for L, −X for W, +X for W1, +Y for W2, −X for H and H1, no
            // shift for H2).
            Point3D LLineCenter = new Point3D((this.lineL.StartBasePoint.BasePoint3D.X + this.lineL.EndBasePoint.BasePoint3D.X) / 2, (this.lineL.StartBasePoint.BasePoint3D.Y + this.lineL.EndBasePoint.BasePoint3D.Y) / 2 - 300, ((this.lineL.StartBasePoint.BasePoint3D.Z + this.lineL.EndBasePoint.BasePoint3D.Z) / 2));
            LinearDim linearDimL = new LinearDim(Plane.XY, this.lineL.StartBasePoint.BasePoint3D, this.lineL.EndBasePoint.BasePoint3D, new Point3D(LLineCenter.X, LLineCenter.Y, LLineCenter.Z), 300);
            linearDimL.LineWeight = 5;
            // A single space replaces the dimension's own measured text, so the length shows only
            // in the gauge label.
            linearDimL.TextOverride = " ";

            // The distance comes from the dimension's end points, formatted with at most two
            // decimals. The placeholder L gives "L:400", and 123.456 would give "L:123.46".
            Distance = strGaugeCode + ":" + linearDimL.Distance.ToString("0.##");

            BuildGauge bgLineL = new BuildGauge();
            bgLineL.Name = strGaugeCode;
            bgLineL.GaugeLabel = new LeaderAndText(LLineCenter, Distance, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            bgLineL.BaseEntity = linearDimL;
            // The view type is cast from a plain number; L, H, H1 and H2 use 11, while W, W1 and
            // W2 each use their own value.
            bgLineL.ViewType = (viewType)11;

            this.Gauges.Add(bgLineL);
            #endregion

            #region W
            strGaugeCode = "W";
            // Uses the same line number and ref field as the W branch of SelectedHouseGauge, so
            // both methods measure the same line.
            BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref this.lineWHor);

            Plane planeW = Plane.XY;
            planeW.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D WLineCenter = new Point3D((this.lineWHor.StartBasePoint.BasePoint3D.X + this.lineWHor.EndBasePoint.BasePoint3D.X) / 2 - 300, (this.lineWHor.StartBasePoint.BasePoint3D.Y + this.lineWHor.EndBasePoint.BasePoint3D.Y) / 2, ((this.lineWHor.StartBasePoint.BasePoint3D.Z + this.lineWHor.EndBasePoint.BasePoint3D.Z) / 2));
            LinearDim linearDimW = new LinearDim(planeW, this.lineWHor.StartBasePoint.BasePoint3D, this.lineWHor.EndBasePoint.BasePoint3D, new Point3D(WLineCenter.X, WLineCenter.Y, WLineCenter.Z), 300);
            linearDimW.LineWeight = 5;
            linearDimW.TextOverride = " ";

            Distance = strGaugeCode + ":" + linearDimW.Distance.ToString("0.##");

            BuildGauge bgLineW = new BuildGauge();
            bgLineW.Name = strGaugeCode;
            bgLineW.GaugeLabel = new LeaderAndText(WLineCenter, Distance, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            bgLineW.BaseEntity = linearDimW;
            bgLineW.ViewType = (viewType)23;

            this.Gauges.Add(bgLineW);
            #endregion

            #region W1
            strGaugeCode = "W1";
            BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref this.lineW1Hor);

            Plane planeW1 = Plane.XY;
            planeW1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // Pushed +300 in X so the W1 label sits outside the right edge at x = 400.
            Point3D W1LineCenter = new Point3D((this.lineW1Hor.StartBasePoint.BasePoint3D.X + this.lineW1Hor.EndBasePoint.BasePoint3D.X) / 2 + 300, (this.lineW1Hor.StartBasePoint.BasePoint3D.Y + this.lineW1Hor.EndBasePoint.BasePoint3D.Y) / 2, ((this.lineW1Hor.StartBasePoint.BasePoint3D.Z + this.lineW1Hor.EndBasePoint.BasePoint3D.Z) / 2));
            LinearDim linearDimW1 = new LinearDim(planeW1, this.lineW1Hor.StartBasePoint.BasePoint3D, this.lineW1Hor.EndBasePoint.BasePoint3D, new Point3D(W1LineCenter.X, W1LineCenter.Y, W1LineCenter.Z), 300);
            linearDimW1.LineWeight = 5;
            linearDimW1.TextOverride = " ";

            Distance = strGaugeCode + ":" + linearDimW1.Distance.ToString("0.##");

            BuildGauge bgLineW1 = new BuildGauge();
            bgLineW1.Name = strGaugeCode;
            bgLineW1.GaugeLabel = new LeaderAndText(W1LineCenter, Distance, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            bgLineW1.BaseEntity = linearDimW1;
            bgLineW1.ViewType = (viewType)15;

            this.Gauges.Add(bgLineW1);
            #endregion

            #region W2
            strGaugeCode = "W2";
            BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref this.lineW2Hor);

            // Pushed +300 in Y so the W2 label sits behind the back edge.
            Point3D W2LineCenter = new Point3D((this.lineW2Hor.StartBasePoint.BasePoint3D.X + this.lineW2Hor.EndBasePoint.BasePoint3D.X) / 2, (this.lineW2Hor.StartBasePoint.BasePoint3D.Y + this.lineW2Hor.EndBasePoint.BasePoint3D.Y) / 2 + 300, ((this.lineW2Hor.StartBasePoint.BasePoint3D.Z + this.lineW2Hor.EndBasePoint.BasePoint3D.Z) / 2));
            LinearDim linearDimW2 = new LinearDim(Plane.XY, this.lineW2Hor.StartBasePoint.BasePoint3D, this.lineW2Hor.EndBasePoint.BasePoint3D, new Point3D(W2LineCenter.X, W2LineCenter.Y, W2LineCenter.Z), 300);
            linearDimW2.LineWeight = 5;
            linearDimW2.TextOverride = " ";

            Distance = strGaugeCode + ":" + linearDimW2.Distance.ToString("0.##");

            BuildGauge bgLineW2 = new BuildGauge();
            bgLineW2.Name = strGaugeCode;
            bgLineW2.GaugeLabel = new LeaderAndText(W2LineCenter, Distance, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            bgLineW2.BaseEntity = linearDimW2;
            bgLineW2.ViewType = (viewType)19;

            this.Gauges.Add(bgLineW2);
            #endregion

            #region H
            strGaugeCode = "H";
            BuildHelper.GetFormulaBuildLine(this, 11, strGaugeCode, ref this.lineHHor);

            // Pushed −300 in X, unlike the H dimension in SelectedHouseGauge, which keeps the
            // label on the line and moves the dimension by 500.
            Point3D HLineCenter = new Point3D((this.lineHHor.StartBasePoint.BasePoint3D.X + this.lineHHor.EndBasePoint.BasePoint3D.X) / 2 - 300, (this.lineHHor.StartBasePoint.BasePoint3D.Y + this.lineHHor.EndBasePoint.BasePoint3D.Y) / 2, ((this.lineHHor.StartBasePoint.BasePoint3D.Z + this.lineHHor.EndBasePoint.BasePoint3D.Z) / 2));
            LinearDim linearDimH = new LinearDim(Plane.ZX, this.lineHHor.StartBasePoint.BasePoint3D, this.lineHHor.EndBasePoint.BasePoint3D, new Point3D(HLineCenter.X, HLineCenter.Y, HLineCenter.Z), 300);
            linearDimH.LineWeight = 5;
            linearDimH.TextOverride = " ";

            Distance = strGaugeCode + ":" + linearDimH.Distance.ToString("0.##");

            BuildGauge bgLineH = new BuildGauge();
            bgLineH.Name = strGaugeCode;
            bgLineH.GaugeLabel = new LeaderAndText(HLineCenter, Distance, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            bgLineH.BaseEntity = linearDimH;
            bgLineH.ViewType = (viewType)11;

            this.Gauges.Add(bgLineH);
            #endregion

            #region H1
            strGaugeCode = "H1";
            BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref this.lineH1Ver);

            Plane planeH1 = Plane.ZX;
            planeH1.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            // Uses the half-turned ZX plane, as the H1 branch of SelectedHouseGauge does.
            Point3D H1LineCenter = new Point3D((this.lineH1Ver.StartBasePoint.BasePoint3D.X + this.lineH1Ver.EndBasePoint.BasePoint3D.X) / 2 - 300, (this.lineH1Ver.StartBasePoint.BasePoint3D.Y + this.lineH1Ver.EndBasePoint.BasePoint3D.Y) / 2, ((this.lineH1Ver.StartBasePoint.BasePoint3D.Z + this.lineH1Ver.EndBasePoint.BasePoint3D.Z) / 2));
            LinearDim linearDimH1Ver = new LinearDim(planeH1, this.lineH1Ver.StartBasePoint.BasePoint3D, this.lineH1Ver.EndBasePoint.BasePoint3D, new Point3D(H1LineCenter.X, H1LineCenter.Y, H1LineCenter.Z), 300);
            linearDimH1Ver.LineWeight = 5;
            linearDimH1Ver.TextOverride = " ";

            Distance = strGaugeCode + ":" + linearDimH1Ver.Distance.ToString("0.##");

            BuildGauge bgLineH1Ver = new BuildGauge();
            bgLineH1Ver.Name = strGaugeCode;
            bgLineH1Ver.GaugeLabel = new LeaderAndText(H1LineCenter, Distance, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            bgLineH1Ver.BaseEntity = linearDimH1Ver;
            bgLineH1Ver.ViewType = (viewType)11;

            this.Gauges.Add(bgLineH1Ver);
            #endregion

            #region H2
            strGaugeCode = "H2";
            BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref this.lineH2Ver);

            // H2 is measured on the third pillar with no outward shift, in the unrotated ZX plane.
            Point3D H2LineCenter = new Point3D((this.lineH2Ver.StartBasePoint.BasePoint3D.X + this.lineH2Ver.EndBasePoint.BasePoint3D.X) / 2, (this.lineH2Ver.StartBasePoint.BasePoint3D.Y + this.lineH2Ver.EndBasePoint.BasePoint3D.Y) / 2, ((this.lineH2Ver.StartBasePoint.BasePoint3D.Z + this.lineH2Ver.EndBasePoint.BasePoint3D.Z) / 2));
            LinearDim linearDimH2Ver = new LinearDim(Plane.ZX, this.lineH2Ver.StartBasePoint.BasePoint3D, this.lineH2Ver.EndBasePoint.BasePoint3D, new Point3D(H2LineCenter.X, H2LineCenter.Y, H2LineCenter.Z), 300);
            linearDimH2Ver.LineWeight = 5;
            linearDimH2Ver.TextOverride = " ";

            Distance = strGaugeCode + ":" + linearDimH2Ver.Distance.ToString("0.##");

            BuildGauge bgLineH2Ver = new BuildGauge();
            bgLineH2Ver.Name = strGaugeCode;
            bgLineH2Ver.GaugeLabel = new LeaderAndText(H2LineCenter, Distance, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            bgLineH2Ver.BaseEntity = linearDimH2Ver;
            bgLineH2Ver.ViewType = (viewType)11;

            this.Gauges.Add(bgLineH2Ver);
            #endregion
        }

        /// <summary>
        /// Picks a view direction for a face from a marker in its name. The first marker matched
        /// wins; names without a marker keep the base class's vector.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D vertex = base.GetViewVector(face);

            if (face.Name.Contains("面01"))
            {
                vertex = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                vertex = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                vertex = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                // Only the face whose name contains 面04 is viewed from the −X side as well as from
                // the front; every other marked face uses (0,−1,1).
                vertex = new Vector3D(-1, -1, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                vertex = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                vertex = new Vector3D(0, -1, 1);
            }

            return vertex;
        }

        #region 文件序列化,反序列化

        /// <summary>
        /// Writes the six parameters after the base data, each under its formula letter;
        /// Deserialize reads the same keys.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            // The fallback W1 in param_W3 is not written, so the W1 check starts from 0 after
            // loading.
            writer.WriteFloat("H", this.TotalHeight);
            writer.WriteFloat("W", this.TotalDepth);
            writer.WriteFloat("W1", this.RightWidth);
            writer.WriteFloat("W2", this.TopWidth);
            writer.WriteFloat("L", this.TotalLength);
            writer.WriteFloat("H1", this.FrontHeight);
        }

        /// <summary>
        /// Reads the base data first, then the six keyed parameters, assigning them through the
        /// properties.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            this.TotalHeight = reader.ReadFloat("H");
            this.TotalDepth = reader.ReadFloat("W");
            this.RightWidth = reader.ReadFloat("W1");
            this.TopWidth = reader.ReadFloat("W2");
            this.TotalLength = reader.ReadFloat("L");
            this.FrontHeight = reader.ReadFloat("H1");
        }
        #endregion

        /// <summary>
        /// Sets the height of each pillar whose formula is H2 from geometry. The height is the Z of
        /// the straight line through the first and sixth pillar tops, taken at the Y where the
        /// second floor line ends. It is only applied when the second pillar top also lies on that
        /// line.
        /// </summary>
        public override void CalPoint(BuildPage page, Dictionary<string, string> dictValue)
        {
            // The code reads positions 0, 1 and 5 of this list, and position 1 of the floor line
            // list. With fewer entries, the list indexer throws ArgumentOutOfRangeException.
            List<BuildLine> lstPillarLines = page.GetAllBuildLine(enLineMode.PillarLine);

            foreach (BuildLine line in lstPillarLines)
            {
                BuildPoint pt_start = line.StartBasePoint;
                BuildPoint pt_end = line.EndBasePoint;

                // Both the third and fourth pillars have formula H2, so each is handled in its own
                // pass with the same inputs.
                if (line.LineMode == enLineMode.PillarLine && line.InputLengthFormula == "H2")
                {
                    List<BuildLine> lstFloorBaseLines = page.GetAllBuildLine(enLineMode.FloorBase);

                    double value;

                    // Slope of Z against Y from the first to the sixth pillar top. With the
                    // placeholders, (600 − 200) / (400 − 0) = 1. If the two Y values are equal,
                    // the double division gives infinity or NaN instead of throwing.
                    double k = (lstPillarLines[5].EndBasePoint.BasePoint3D.Z - lstPillarLines[0].EndBasePoint.BasePoint3D.Z) / (lstPillarLines[5].EndBasePoint.BasePoint3D.Y - lstPillarLines[0].EndBasePoint.BasePoint3D.Y);

                    // Y of the end of the second floor line, which is y = 200 in the placeholder
                    // layout.
                    double pGYP06Y = lstFloorBaseLines[1].EndBasePoint.BasePoint3D.Y;
                    // Z on the slope line at that Y. With the placeholders, 600 − 1 × (400 − 200)
                    // = 400, which is the placeholder height of the middle tops.
                    double pGYP06Z = lstPillarLines[5].EndBasePoint.BasePoint3D.Z - k * (lstPillarLines[5].EndBasePoint.BasePoint3D.Y - pGYP06Y);

                    // Checks that the slope from the new point to the sixth top, and from the
                    // second top to the new point, both equal k to two decimals. With the
                    // placeholders, both are (600−400)/(400−200) = 1 and (400−200)/(200−0) = 1. A
                    // NaN slope never passes.
                    if (Math.Round((lstPillarLines[5].EndBasePoint.BasePoint3D.Z - pGYP06Z) / (lstPillarLines[5].EndBasePoint.BasePoint3D.Y - pGYP06Y), 2) == Math.Round(k, 2)
                        && Math.Round((pGYP06Z - lstPillarLines[1].EndBasePoint.BasePoint3D.Z) / (pGYP06Y - lstPillarLines[1].EndBasePoint.BasePoint3D.Y), 2) == Math.Round(k, 2))
                    {
                        // Fills value from the H2 formula and the parameter table; the next line
                        // replaces it with the interpolated Z.
                        BuildHelper.BuildParameters(line.InputLengthFormula, dictValue, out value);

                        value = pGYP06Z;

                        line.InputLengthValue = value;

                        // A height of zero or below leaves the pillar's end point unchanged.
                        if (line.InputLengthValue > 0)
                        {
                            // Puts the end point directly above the start point in X and Y, then
                            // ExtendLine gets the start point, the end point by ref and the new
                            // length.
                            Point3D line_Pt = ((EyeEntities.Point)pt_end.BaseEntity).StartPoint;
                            line_Pt.X = ((EyeEntities.Point)pt_start.BaseEntity).StartPoint.X;
                            line_Pt.Y = ((EyeEntities.Point)pt_start.BaseEntity).StartPoint.Y;
                            BuildHelper.ExtendLine(((EyeEntities.Point)pt_start.BaseEntity).StartPoint, ref line_Pt, line.InputLengthValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the horizontal reference line from position 0 and the vertical one from position 5
        /// of the face's lines; the list needs at least six entries, or the indexer throws.
        /// </summary>
        public override void ChooseLine(BuildSurface face, ref BuildLine lineHor, ref BuildLine lineVer)
        {
            lineVer = face.BuildLines[5];
            lineHor = face.BuildLines[0];
        }
    }
}

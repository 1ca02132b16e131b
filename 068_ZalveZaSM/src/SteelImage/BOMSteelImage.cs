/*
 * Shows one door detail image: a grid of dimension rows on the left, and on the right the stored
 * picture with dimension arrows and values drawn over it. The constructor opens the grid query,
 * then CreateBitmap loads the picture and its dimension rows and draws each row through
 * DrawImageByTyle. Picking a different steel image in txtImage replaces the grid rows with that
 * image's formula rows; picking the one already loaded reopens the query instead. The calculate
 * button inserts a new record when BOMDoorDetailImageID is 0 and keeps the returned ID, and
 * updates the existing record otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM.SteelImage
{
    public partial class BOMSteelImage : UIPageBase
    {

        //导航导出
        AdapterResultGrid BOMSteelImage_AdapterResultGridJXQuery;
        //门详细图片设计ID
        long BOMDoorDetailImageID = 0;
        //门图设计单头ID
        long BOMDoorHeaderID = 0;
        //选择的型材门图ID
        long SteelImageID = 0;

        /// <summary>
        /// Both IDs are stored before any query runs, because BOMSteelImage_Query_OpenQuery and the
        /// save and update methods read them from the fields rather than from parameters.
        /// </summary>
        public BOMSteelImage(long lBOMDoorHeaderID, long lBOMDoorDetailImageID)
        {
            // Message-box setup and InitializeComponent must run first, since every later step
            // uses the designer-created controls.
            TSMessageBox_Initialize();
            InitializeComponent();

            BOMDoorHeaderID = lBOMDoorHeaderID;
            BOMDoorDetailImageID = lBOMDoorDetailImageID;
            // Opens the grid query first. CreateBitmap then draws from its own lookups, so the
            // picture does not depend on this query's result.
            this.BOMSteelImage_Query_OpenQuery();
            // Fills txtImage, txtchildItemDesce and SteelImageID from the saved record, and puts
            // the drawn picture in pbSteelImage when a stored picture exists.
            this.CreateBitmap(lBOMDoorDetailImageID);
            // The prompt handler is attached only after CreateBitmap has written
            // txtImage.Value4DB, so the initial load goes through the handler path only if it runs
            // later.
            this.txtImage.PromptReturn += new PromptReturnEventHandler(this.txtImage_PromptReturn);
        }

        public override void PreShowPage()
        {
            // The base preparation runs before the ready event is raised, so listeners see a fully
            // prepared page.
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        /// <summary>
        /// 按门详细图片设计ID重新查询
        /// </summary>
        /// <param name="lBOMDoorDetailImageID"></param>
        public void PerformQuery(long lBOMDoorDetailImageID)
        {
            // Reloads only the grid for the new ID. The picture in pbSteelImage, SteelImageID and
            // the two editors keep their current values, because CreateBitmap is not called again.
            BOMDoorDetailImageID = lBOMDoorDetailImageID;
            this.BOMSteelImage_Query_OpenQuery();
        }

        /// <summary>
        /// Handler for UIOpenResult. Handing a grid adapter back through e.ResultAdapter is what
        /// routes the query's result set into grdSteelDetail.
        /// </summary>
        private void ApplyUIOpenCompletedData(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                #region 设置结果集绑定的控件
                // A new adapter is created on every open, because BOMSteelImage_Query_OpenQuery
                // builds a new query object and subscribes this handler each time.
                this.BOMSteelImage_AdapterResultGridJXQuery = new AdapterResultGrid(this.grdSteelDetail);
                e.ResultAdapter = this.BOMSteelImage_AdapterResultGridJXQuery;
                #endregion
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        #region  打开查询

        /// <summary>
        /// Each call replaces BOMSteelImage_Query with a fresh instance built from the current
        /// BOMDoorDetailImageID, so the query and its parameters always match the field at call
        /// time.
        /// </summary>
        private void BOMSteelImage_Query_OpenQuery()
        {
            StringDict parameters = null;

            // The detail image ID goes in as a string parameter. With the value 0 the query is
            // opened for an ID of "0", which is the state before the first save.
            parameters = new StringDict
            {
                {"_BizObjID","2542"},//写入单据对应的功能ID
                {"_PageStatus","_Edit"},//当前页面状态
                {"BOMDoorDetailImageID", BOMDoorDetailImageID.ToString()}
            };

            // The subscription must happen before OpenByConfig, or the result would arrive with no
            // adapter and the grid would not be bound.
            this.BOMSteelImage_Query = new BOMSteelImage_Query(parameters, this.Controls);
            this.BOMSteelImage_Query.UIOpenResult += new UIOpenResultEventHandler(this.ApplyUIOpenCompletedData);

            // The developer configuration menu is added to the grid only when the application
            // settings allow it; normal runs skip it.
            if (AppConfig.Settings.AllowDevConfig)
            {
                this.BOMSteelImage_Query.CreateDevConfigMenu(new Control[] { this.grdSteelDetail });
            }
            //开始打开查询
            this.BOMSteelImage_Query.OpenByConfig();
        }
        #endregion

        /// <summary>
        /// Runs when the user picks a row from the txtImage prompt. A null selection, such as a
        /// cancelled prompt, leaves the grid and editors untouched.
        /// </summary>
        private void txtImage_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                if (e.SelectedDataRow != null)
                {
                    long lSelectSteelImageID = 0;
                    // A DBNull SteelImageID is treated as 0, so it counts as different from any
                    // loaded non-zero ID.
                    lSelectSteelImageID = e.SelectedDataRow["SteelImageID"] == DBNull.Value ? 0 : Convert.ToInt64(e.SelectedDataRow["SteelImageID"]);
                    // SteelImageID is set only by CreateBitmap and is never updated here, so each
                    // pick is compared with the image stored on the saved record, not with the
                    // previous pick.
                    if (lSelectSteelImageID != SteelImageID)
                    {
                        // TrimEnd with an empty character array strips trailing white space, so
                        // padded names from the database show without trailing blanks.
                        this.txtchildItemDesce.Value4DB = e.SelectedDataRow["SteelImageName"].ToString().TrimEnd(new char[] { });
                        //获取此扇选中型材门图的公式数据DataTable
                        DataTable dtFormula = SelectSteelMenuLine(lSelectSteelImageID);
                        //得到明细DataTable
                        DataTable dt = (DataTable)(this.grdSteelDetail.DataSource as DataView).Table;
                        // Precondition: the grid's DataSource must be a DataView, as bound by the
                        // query adapter. Otherwise the cast yields null and the error goes to
                        // DealWithError. Rows are cleared so that only the new image's formula
                        // rows remain.
                        dt.Rows.Clear();

                        // Each formula row of the chosen image becomes one grid row.
                        // SteelImageLenCode and SteelImageLenName map to DoorImageLenCode and
                        // DoorImageLenName; the editor geometry and type are copied unchanged.
                        foreach (DataRow dr in dtFormula.Rows)
                        {
                            DataRow newRow = (DataRow)dt.NewRow();
                            //设置相应的值
                            newRow["DoorImageLenCode"] = dr["SteelImageLenCode"];
                            newRow["DoorImageLenName"] = dr["SteelImageLenName"];
                            newRow["EditorWidth"] = dr["EditorWidth"];
                            newRow["EditorHeight"] = dr["EditorHeight"];
                            newRow["EditorX"] = dr["EditorX"];
                            newRow["EditorY"] = dr["EditorY"];
                            newRow["EditorType"] = dr["EditorType"];
                            newRow["Description"] = dr["Description"];
                            // Each new row is tied to the current detail image ID. Before the
                            // first save that ID is 0; the save path sends the table nested in the
                            // header row.
                            newRow["BOMDoorDetailImageID"] = this.BOMDoorDetailImageID;
                            dt.Rows.Add(newRow);
                        }
                        // AcceptChanges marks the cleared and added rows as unchanged, so the
                        // table carries no pending row states when it is later sent to the stored
                        // procedure.
                        dt.AcceptChanges();
                    }
                    else
                    {
                        // Re-picking the stored image discards any replaced rows by reloading the
                        // saved rows from the query.
                        this.BOMSteelImage_Query_OpenQuery();
                    }

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Closing goes through the same error handler as the other actions, so a failure while
        /// closing is reported rather than thrown to the caller.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Saves the editors and grid rows; the picture is not redrawn here.
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                // An ID of 0 means no detail image record exists yet. After SaveMThread stores the
                // returned ID, later clicks take the update path.
                if (BOMDoorDetailImageID == 0)
                {
                    SaveMThread();
                }
                else
                {
                    UpdateMthread();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region 方法
        /// <summary>
        /// 画图
        /// </summary>
        private void CreateBitmap(long lBOMDoorDetailImageID)
        {
            // Draws the stored picture with one dimension marker per detail line. It needs both
            // lookups: dt for the saved header fields and dt1 for the dimension rows.
            DataTable dt = null;
            DataTable dt1 = null;
            DataRow dr = null;
            Image img = null;
            Bitmap bm = null;
            Graphics _gp = null;
            // When dt has no rows, nothing is drawn and the editors and SteelImageID keep their
            // current values.
            dt = this.SelectDoorImageDetailImage(lBOMDoorDetailImageID);
            dt1 = this.SelectDoorImageDetailLine(lBOMDoorDetailImageID);
            //打开查询把选择好的数据重新画出来
            if (dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
                this.txtchildItemDesce.Value4DB = dr["ChildItemDesc"].ToString();
                // txtImage gets the raw ID value, which may be DBNull. The field below stores
                // DBNull as 0.
                this.txtImage.Value4DB = dr["SteelImageID"];

                SteelImageID = dr["SteelImageID"] == DBNull.Value ? 0 : Convert.ToInt64(dr["SteelImageID"]);//拼图ID
                //把字符串转化成图
                img = this.ConvertStringToImage(SelectDoorImageImage(lBOMDoorDetailImageID));

                // No picture comes back when the ID is not positive or the procedure returns no
                // rows, leaving pbSteelImage unchanged.
                if (img != null)
                {
                    // The markers are drawn on a new bitmap of the same size that holds a copy of
                    // the picture, so the decoded image itself is never painted on.
                    bm = new Bitmap(img.Width, img.Height);
                    _gp = Graphics.FromImage(bm);
                    _gp.DrawImage(img, 0, 0, img.Width, img.Height);
                    // Each dimension row maps EditorX, EditorY, EditorWidth and EditorHeight into
                    // a rectangle. Any DBNull coordinate or size becomes 0, so a row with all four
                    // null gives an empty rectangle at the origin.
                    foreach (DataRow row in dt1.Rows)
                    {
                        int iX;
                        if (row["EditorWidth"] != DBNull.Value)
                        {
                            iX = Convert.ToInt32(row["EditorWidth"]);
                        }
                        else
                        {
                            iX = 0;
                        }

                        int iX1;
                        if (row["EditorX"] != DBNull.Value)
                        {
                            iX1 = Convert.ToInt32(row["EditorX"]);
                        }
                        else
                        {
                            iX1 = 0;
                        }
                        int iX2;
                        if (row["EditorY"] != DBNull.Value)
                        {
                            iX2 = Convert.ToInt32(row["EditorY"]);
                        }
                        else
                        {
                            iX2 = 0;
                        }
                        int iX3;
                        if (row["EditorHeight"] != DBNull.Value)
                        {
                            iX3 = Convert.ToInt32(row["EditorHeight"]);
                        }
                        else
                        {
                            iX3 = 0;
                        }
                        //判断EditorType注明和长度文本框的Value是否一样
                        string str = row["EditorType"].ToString();
                        // DoorImageLenValue is the entered value for the dimension. When it is
                        // blank, the dimension name is drawn instead.
                        string strValue = row["DoorImageLenValue"].ToString().TrimEnd(new char[] { });

                        // The argument order is X, Y, width, height, matching iX1, iX2, iX and iX3
                        // as read above.
                        Rectangle rect = new Rectangle(iX1, iX2, iX, iX3);
                        // strValue1 differs from strValue only when strValue is empty, and that
                        // case is handled by the first branch below. So in the non-numeric branch
                        // it is simply the entered text.
                        string strValue1 = strValue == "" ? (row["DoorImageLenName"].ToString()) : (strValue);

                        if (strValue == "")
                        {
                            DrawImageByTyle(row["DoorImageLenName"].ToString(), str, _gp, rect);
                        }
                        else
                        {
                            // Numeric values are drawn rounded to whole units, so "1234.56" is
                            // shown as "1235" and "850.00" as "850". Text that does not parse,
                            // such as "A+20", is drawn as entered.
                            decimal decNum = 0;
                            if (decimal.TryParse(strValue, out decNum))
                            {

                                DrawImageByTyle(decNum.ToString("0"), str, _gp, rect);
                            }

                            else
                            {
                                DrawImageByTyle(strValue1, str, _gp, rect);
                            }
                        }
                    }
                    // The finished bitmap replaces whatever pbSteelImage showed before.
                    this.pbSteelImage.Image = bm;

                }

            }
        }

        private void SteelImageValueCalulate(string strValue)
        {

        }

        /// <summary>
        /// 通过门图拼图Key找到画图需要的全部尺寸
        /// </summary>
        /// <param name="lSteelImageID"></param>
        /// <returns></returns>
        private DataTable SelectSteelMenuLine(long lSteelImageID)
        {
            // Returns the formula rows for one steel image. The filter is built from a long, so it
            // contains only digits and an optional minus sign.
            return (DataTable)(ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(36300, "SteelImageID=" + lSteelImageID.ToString())).ToTable();

        }

        /// <summary>
        /// 检索明细表
        /// </summary>
        /// <param name="lBOMDoorDetailImageID"></param>
        /// <returns></returns>
        private DataTable SelectDoorImageDetailImage(long lBOMDoorDetailImageID)
        {
            // Returns the saved header row, or rows, for the detail image. CreateBitmap uses only
            // the first row.
            return (DataTable)(ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(254100, "BOMDoorDetailImageID=" + lBOMDoorDetailImageID.ToString())).ToTable();

        }

        /// <summary>
        /// 检索明细的尺寸行
        /// </summary>
        /// <param name="lBOMDoorDetailImageID"></param>
        /// <returns></returns>
        private DataTable SelectDoorImageDetailLine(long lBOMDoorDetailImageID)
        {
            // Returns the dimension rows that CreateBitmap draws one by one.
            return (DataTable)(ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(254200, "BOMDoorDetailImageID=" + lBOMDoorDetailImageID.ToString())).ToTable();

        }

        /// <summary>
        /// 获取型材门图图片的序列号
        /// </summary>
        /// <param name="lSteelImageID"></param>
        /// <returns></returns>
        private string SelectSteelImageImage(long lSteelImageID)
        {
            DataTable dt = null;
            DataRow dr = null;
            DataView dv = null;
            DataSet dtBeforeSave = null;
            if (lSteelImageID <= 0)
            {
                return "";
            }
            dt = new DataTable();
            dt.Columns.Add("SteelImageID", typeof(Int64));
            dt.Columns.Add("SteelImageContent", typeof(string));
            dr = dt.NewRow();
            dr["SteelImageID"] = lSteelImageID;
            dt.Rows.Add(dr);
            dt.AcceptChanges();
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012203, dt, ref dv, ref dtBeforeSave);
            if (dtBeforeSave.Tables.Count > 0 && dtBeforeSave.Tables[0].Rows.Count > 0)
            {
                return dtBeforeSave.Tables[0].Rows[0]["@SteelImageContent"].ToString();
            }
            return "";
        }

        /// <summary>
        /// 获取门图设计图片的序列号
        /// </summary>
        /// <param name="lBOMDoorDetailImageID"></param>
        /// <returns></returns>
        private string SelectDoorImageImage(long lBOMDoorDetailImageID)
        {
            DataTable dt = null;
            DataRow dr = null;
            DataView dv = null;
            DataSet dtBeforeSave = null;
            // IDs of 0 or below return an empty string without calling the server, and
            // ConvertStringToImage then decodes an empty value.
            if (lBOMDoorDetailImageID <= 0)
            {
                return "";
            }
            // The procedure takes a one-row table holding the ID, plus an empty content column
            // that the caller does not fill.
            dt = new DataTable();
            dt.Columns.Add("BOMDoorDetailImageID", typeof(Int64));
            dt.Columns.Add("SteelImageContent", typeof(string));
            dr = dt.NewRow();
            dr["BOMDoorDetailImageID"] = lBOMDoorDetailImageID;
            dt.Rows.Add(dr);
            dt.AcceptChanges();
            // Output values come back in dtBeforeSave, and the picture is read from the
            // "@SteelImageContent" column of its first row.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(254103, dt, ref dv, ref dtBeforeSave);
            if (dtBeforeSave.Tables.Count > 0 && dtBeforeSave.Tables[0].Rows.Count > 0)
            {
                return dtBeforeSave.Tables[0].Rows[0]["@SteelImageContent"].ToString();

            }
            return "";
        }

        /// <summary>
        /// 将图片的序列转换成图
        /// </summary>
        /// <param name="strImgString"></param>
        /// <returns></returns>
        public Image ConvertStringToImage(string strImgString)
        {
            // Decoding is left entirely to TSSketch: the stored string is assigned as ImageValueDB
            // and read back as Image.
            TSSketch _Sketch = new TSSketch();
            _Sketch.ImageValueDB = strImgString;
            return _Sketch.Image;
        }

        /// <summary>
        /// 将图标的序列化
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public string ConvertImageToString(Image img)
        {
            // This is the reverse of ConvertStringToImage: assigning Image and reading
            // ImageValueDB gives the form the picture is stored in.
            TSSketch _Sketch = new TSSketch();
            _Sketch.Image = img;
            return _Sketch.ImageValueDB;
        }

        /// <summary>
        /// 绘制不同类型的图形
        /// </summary>
        /// <param name="strSteelImageLenName">拼图尺寸上的文本值（这个值主要是用在可变尺寸上）</param>
        /// <param name="strEditorType">编辑类型</param>
        /// <param name="gp">拼图图片的Graph</param>
        /// <param name="rect"></param>
        public void DrawImageByTyle(string strSteelImageLenName, string strEditorType, Graphics gp, Rectangle rect)
        {
            // The match is exact and case-sensitive. Any other editor type, including an empty
            // one, draws nothing for that row.
            switch (strEditorType)
            {
                case "MenuLineNS":
                    DrawArrorNSPoint(strSteelImageLenName, strEditorType, gp, rect);
                    break;
                case "MenuLineWE":
                    DrawArrorWEPoint(strSteelImageLenName, strEditorType, gp, rect);
                    break;
            }
        }

        /// <summary>
        /// 绘制南北方向的箭头
        /// </summary>
        /// <param name="strSteelImageLenName">文本值</param>
        /// <param name="strEditorType">编辑类型</param>
        /// <param name="gp">图片的graph</param>
        /// <param name="rect"></param>
        public void DrawArrorNSPoint(string strSteelImageLenName, string strEditorType, Graphics gp, Rectangle rect)
        {
            string strText = strSteelImageLenName;
            // The text is measured in the same 12-point font used by DrawString below, so the gap
            // left in the shaft matches the drawn text.
            SizeF _sizefText = gp.MeasureString(strText, new Font("宋体", 12));
            SizeF _sizefInterval = new SizeF(_sizefText.Width, _sizefText.Height);
            //留出边距
            rect = new Rectangle(rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 4);
            //箭头的大小
            int arrowLength = 6;
            // intervalLine is the length of each shaft half. Example: a 50x104 rectangle shrinks
            // to 46x100 after the 2-pixel margin; with 16-pixel text, (100 - 12 - 16) / 2 = 36.
            // The shafts run from Y+6 to Y+42 and from Y+94 up to Y+58, leaving Y+42 to Y+58 for
            // the text.
            int intervalLine = (rect.Height - 2 * arrowLength - (int)_sizefInterval.Height) / 2;

            //箭头底边的中点
            PointF point = default(PointF);
            //箭头尖
            PointF P1 = default(PointF);
            //追加的点
            PointF[] ClostPoints;

            //Step1: 产生下面的箭头
            point = new PointF((float)(rect.X + rect.Width / 2), (float)(rect.Y + rect.Height - arrowLength));
            // P1 is the tip on the bottom edge and point is the middle of the arrow base, 6 pixels
            // above it.
            P1 = new PointF((float)(rect.X + rect.Width / 2), (float)(rect.Y + rect.Height));
            //箭头长度为0时不绘制
            if (Math.Abs(Math.Sqrt((point.X - P1.X) * (point.X - P1.X) + (point.Y - P1.Y) * (point.Y - P1.Y))) == 0)
            {
                return;
            }
            // The triangle is the tip plus two base corners 3 pixels either side of the centre
            // line. arrowLength / 2 is integer division, so the base is 6 pixels wide.
            ClostPoints = new PointF[] { new PointF(P1.X, P1.Y), new PointF(point.X - arrowLength / 2, point.Y), new PointF(point.X + arrowLength / 2, point.Y) };

            // The outline is drawn and then filled, giving a solid black head.
            gp.DrawPolygon(Pens.Black, ClostPoints);
            gp.FillPolygon(new SolidBrush(Color.Black), ClostPoints);

            //Step2: 绘制尺寸线
            gp.DrawLine(Pens.Black, new Point(rect.X + rect.Width / 2, rect.Y + arrowLength), new Point(rect.X + rect.Width / 2, rect.Y + arrowLength + intervalLine));
            // The first line is the upper shaft half and this is the lower one. Both stop
            // intervalLine pixels from their arrow bases, leaving the middle free for the text.
            gp.DrawLine(Pens.Black, new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - arrowLength), new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - arrowLength - intervalLine));

            //Step3: 绘制高度线
            gp.DrawLine(Pens.Black, new Point(rect.X, rect.Y), new Point(rect.X + rect.Width, rect.Y));
            // These horizontal lines across the full width at the top and bottom edges mark the
            // two ends of the measured height.
            gp.DrawLine(Pens.Black, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y + rect.Height));

            //Step4: 产生上面的箭头
            point = new PointF((float)(rect.X + rect.Width / 2), (float)(rect.Y + arrowLength));
            // The upper arrow mirrors the lower one, with its tip on the top edge and its base 6
            // pixels below.
            P1 = new PointF((float)(rect.X + rect.Width / 2), (float)rect.Y);
            //箭头长度为0时不绘制
            if (Math.Abs(Math.Sqrt((point.X - P1.X) * (point.X - P1.X) + (point.Y - P1.Y) * (point.Y - P1.Y))) == 0)
            {
                return;
            }
            // This is the same 6-pixel-wide triangle as the lower arrow, now pointing up.
            ClostPoints = new PointF[] { new PointF(P1.X, P1.Y), new PointF(point.X - arrowLength / 2, point.Y), new PointF(point.X + arrowLength / 2, point.Y) };

            gp.DrawPolygon(Pens.Black, ClostPoints);
            gp.FillPolygon(new SolidBrush(Color.Black), ClostPoints);

            //绘制文本
            PointF _point = new PointF(rect.X + (rect.Width - _sizefInterval.Width) / 2f, rect.Y + (rect.Height - _sizefInterval.Height) / 2f);
            // The text is centred in the inner rectangle, in the gap between the two shaft halves.
            gp.DrawString(strText, new Font("宋体", 12), Brushes.Black, _point);
        }

        /// <summary>
        /// 绘制东西方向的箭头
        /// </summary>
        /// <param name="strSteelImageLenName">文本值</param>
        /// <param name="strEditorType">编辑类型</param>
        /// <param name="gp">图片的graph</param>
        /// <param name="rect"></param>
        public void DrawArrorWEPoint(string strSteelImageLenName, string strEditorType, Graphics gp, Rectangle rect)
        {
            // This is the horizontal counterpart of DrawArrorNSPoint, with arrows at the left and
            // right edges, vertical end lines, and text between the shaft halves.
            string strText = strSteelImageLenName;
            SizeF _sizefText = gp.MeasureString(strText, new Font("宋体", 12));
            SizeF _sizefInterval = new SizeF(_sizefText.Width, _sizefText.Height);
            //留出边距
            rect = new Rectangle(rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 4);
            //箭头的大小
            int arrowLength = 6;
            //箭头两翼的比例
            int arrowRatio = 2;
            // intervalLine is computed from the widths here. Example: a 204-wide rectangle becomes
            // 200 after the margin; with 40-pixel text, (200 - 12 - 40) / 2 = 74, so the right
            // shaft spans X+120 to X+194 and the left shaft X+6 to X+80.
            int intervalLine = (rect.Width - 2 * arrowLength - (int)_sizefInterval.Width) / 2;
            //箭头尖
            PointF point = default(PointF);
            //箭头底边的中点
            PointF P1 = default(PointF);
            //箭头的长度
            double arrowWidth;
            //追加的点
            PointF[] ClostPoints;

            //Step1: 产生右边的箭头
            P1 = new PointF((float)(rect.X + rect.Width - arrowLength), (float)(rect.Y + rect.Height / 2));
            point = new PointF((float)(rect.X + rect.Width), (float)(rect.Y + rect.Height / 2));
            // arrowWidth is the tip-to-base distance, which equals arrowLength (6) because the two
            // points differ only horizontally. It is used as the divisor that scales the direction
            // to length 6.
            arrowWidth = Math.Abs(Math.Sqrt((P1.X - point.X) * (P1.X - point.X) + (P1.Y - point.Y) * (P1.Y - point.Y)));
            //防止 0做除数
            if (arrowWidth == 0)
            {
                return;
            }
            // The base corners are found from the direction vector back from the tip. For the
            // right arrow that is (-6, 0), giving corners at (tip X - 6, tip Y + 3) and (tip X -
            // 6, tip Y - 3): a 6-pixel-long head with a base half-width of 6 / arrowRatio = 3.
            ClostPoints = new PointF[] { new PointF(point.X, point.Y), new PointF((float)(point.X + arrowLength * (P1.X - point.X + (P1.Y - point.Y) / arrowRatio) / arrowWidth), (float)(point.Y + arrowLength * (P1.Y - point.Y - (P1.X - point.X) / arrowRatio) / arrowWidth)), new PointF((float)(point.X + arrowLength * (P1.X - point.X - (P1.Y - point.Y) / arrowRatio) / arrowWidth), (float)(point.Y + arrowLength * (P1.Y - point.Y + (P1.X - point.X) / arrowRatio) / arrowWidth)) };

            gp.DrawPolygon(Pens.Black, ClostPoints);
            gp.FillPolygon(new SolidBrush(Color.Black), ClostPoints);

            // The right shaft half runs from the arrow base back toward the centre by intervalLine
            // pixels.
            gp.DrawLine(Pens.Black, new Point(rect.X + rect.Width - arrowLength - intervalLine, rect.Y + rect.Height / 2), new Point(rect.X + rect.Width - arrowLength, rect.Y + rect.Height / 2));
            //绘制宽度线
            gp.DrawLine(Pens.Black, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height));

            //Step2: 产生左边的箭头
            P1 = new PointF((float)(rect.X + arrowLength), (float)(rect.Y + rect.Height / 2));
            // The left arrow mirrors the right one: the tip is on the left edge, the base 6 pixels
            // inside it, and the direction vector (6, 0) flips the corners to the other side.
            point = new PointF((float)rect.X, (float)(rect.Y + rect.Height / 2));
            arrowWidth = Math.Abs(Math.Sqrt((P1.X - point.X) * (P1.X - point.X) + (P1.Y - point.Y) * (P1.Y - point.Y)));
            //防止 0做除数
            if (arrowWidth == 0)
            {
                return;
            }
            // This is the same formula as the right arrow; only the sign of the direction vector
            // changes.
            ClostPoints = new PointF[] { new PointF(point.X, point.Y), new PointF((float)(point.X + arrowLength * (P1.X - point.X + (P1.Y - point.Y) / arrowRatio) / arrowWidth), (float)(point.Y + arrowLength * (P1.Y - point.Y - (P1.X - point.X) / arrowRatio) / arrowWidth)), new PointF((float)(point.X + arrowLength * (P1.X - point.X - (P1.Y - point.Y) / arrowRatio) / arrowWidth), (float)(point.Y + arrowLength * (P1.Y - point.Y + (P1.X - point.X) / arrowRatio) / arrowWidth)) };

            gp.DrawPolygon(Pens.Black, ClostPoints);
            gp.FillPolygon(new SolidBrush(Color.Black), ClostPoints);

            // This is the left shaft half, followed by the vertical end line that marks the left
            // edge of the measured width.
            gp.DrawLine(Pens.Black, new Point(rect.X + arrowLength, rect.Y + rect.Height / 2), new Point(rect.X + arrowLength + intervalLine, rect.Y + rect.Height / 2));
            //绘制宽度线
            gp.DrawLine(Pens.Black, new Point(rect.X, rect.Y), new Point(rect.X, rect.Y + rect.Height));

            //绘制文本
            PointF _point = new PointF((float)(rect.X + arrowLength + intervalLine + 5), rect.Y + (rect.Height - _sizefInterval.Height) / 2f);
            // The text starts 5 pixels past the end of the left shaft, not centred on the measured
            // text width. With the example numbers it begins at X+85.
            gp.DrawString(strText, new Font("宋体", 12), Brushes.Black, _point);
        }

        /// <summary>
        /// 画图之前的重新计算
        /// </summary>
        private void Calculate()
        {
            DataTable dt = null;
            DataTable dt1 = null;
            DataRow dr = null;
            DataView dv = null;
            DataSet dtBeforeSave = null;
            this.grdSteelDetail.EndEdit();
            dt = (DataTable)(this.grdSteelDetail.DataSource as DataView).Table;
            dt1 = new DataTable();
            dt1.Columns.Add("BOMDoorDetailImageID", typeof(Int64));
            dt1.Columns.Add("DTFormula", typeof(DataTable));
            dr = dt1.NewRow();
            dr["BOMDoorDetailImageID"] = this.BOMDoorDetailImageID;
            dr["DTFormula"] = dt;
            dt1.Rows.Add(dr);
            dt1.AcceptChanges();
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(254202, dt1, ref dv, ref dtBeforeSave);
        }

        /// <summary>
        /// 更新保存单头公式
        /// </summary>
        private void UpdateMthread()
        {
            // Sends the editors and the grid rows for an existing record. The grid's table is
            // nested whole in the DTFormula column of a single header row.
            DataTable dt = null;
            DataTable dt1 = null;
            DataRow dr = null;
            DataView dv = null;
            DataSet dtBeforeSave = null;
            // EndEdit commits any cell still being edited, so the table that is sent matches what
            // the grid shows.
            this.grdSteelDetail.EndEdit();
            dt = (DataTable)(this.grdSteelDetail.DataSource as DataView).Table;
            dt1 = new DataTable();
            dt1.Columns.Add("BOMDoorDetailImageID", typeof(Int64));
            dt1.Columns.Add("BOMDoorHeaderID", typeof(Int64));
            dt1.Columns.Add("SteelImageID", typeof(Int64));
            dt1.Columns.Add("ChildItemDesc", typeof(string));
            dt1.Columns.Add("DTFormula", typeof(DataTable));
            dr = dt1.NewRow();
            dr["BOMDoorDetailImageID"] = this.BOMDoorDetailImageID;
            dr["BOMDoorHeaderID"] = this.BOMDoorHeaderID;
            // SteelImageID comes from the editor's current selection, not from the SteelImageID
            // field. A newly picked image is therefore the one saved.
            dr["SteelImageID"] = this.txtImage.SelectedID;
            dr["ChildItemDesc"] = this.txtchildItemDesce.Value4DB;
            dr["DTFormula"] = dt;
            dt1.Rows.Add(dr);
            dt1.AcceptChanges();
            // The outputs are not read here; BOMDoorDetailImageID keeps its value.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(254101, dt1, ref dv, ref dtBeforeSave);
        }

        /// <summary>
        /// 创建保存单头
        /// </summary>
        private void SaveMThread()
        {
            // Inserts a new record from the editors and grid rows, with the same nested-table
            // layout as UpdateMthread.
            DataTable dt = null;
            DataTable dt1 = null;
            DataRow dr = null;
            DataView dv = null;
            DataSet dtBeforeSave = null;
            this.grdSteelDetail.EndEdit();
            dt = (DataTable)(this.grdSteelDetail.DataSource as DataView).Table;
            dt1 = new DataTable();
            dt1.Columns.Add("BOMDoorDetailImageID", typeof(Int64));
            dt1.Columns.Add("BOMDoorHeaderID", typeof(Int64));
            dt1.Columns.Add("SteelImageID", typeof(Int64));
            dt1.Columns.Add("ChildItemDesc", typeof(string));
            dt1.Columns.Add("DTFormula", typeof(DataTable));
            dr = dt1.NewRow();
            // BOMDoorDetailImageID is left unset in this row, so the new record's ID is assigned
            // on the server and returned as an output value.
            dr["BOMDoorHeaderID"] = this.BOMDoorHeaderID;
            dr["SteelImageID"] = this.txtImage.SelectedID;
            dr["ChildItemDesc"] = this.txtchildItemDesce.Value4DB;
            dr["DTFormula"] = dt;
            dt1.Rows.Add(dr);
            dt1.AcceptChanges();
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(254100, dt1, ref dv, ref dtBeforeSave);
            if (dtBeforeSave.Tables.Count > 0 && dtBeforeSave.Tables[0].Rows.Count > 0)
            {
                // Storing the returned ID switches btnCalculate_Click to the update path, so a
                // second click updates instead of inserting again. When no row comes back the ID
                // stays 0 and the next click inserts again.
                this.BOMDoorDetailImageID = Convert.ToInt64(dtBeforeSave.Tables[0].Rows[0]["@BOMDoorDetailImageID"]);
            }

        }
        #endregion

        #region 设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer components are disposed only on an explicit dispose, never from a finalizer
        /// call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the toolbar sits at the top, the left panel holds the two editors above
        /// the read-only grid, and the picture box is docked right. The two toolbar buttons are
        /// wired to btnClose_Click and btnCalculate_Click here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BOMSteelImage));
            this.pnlSteelImage = new System.Windows.Forms.Panel();
            this.grdSteelDetail = new ZalveZa.Controls.TSDataGridViewExt();
            this.pbSteelImage = new System.Windows.Forms.PictureBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnCalculate = new ZalveZa.Controls.ERPToolButtonPerm();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtchildItemDesce = new ZalveZa.Controls.TSEditor();
            this.txtImage = new ZalveZa.Controls.TSEditor();
            this.pnlSteelImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSteelDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSteelImage)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSteelImage
            // 
            this.pnlSteelImage.Controls.Add(this.grdSteelDetail);
            this.pnlSteelImage.Controls.Add(this.panel1);
            this.pnlSteelImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSteelImage.Location = new System.Drawing.Point(0, 35);
            this.pnlSteelImage.Name = "pnlSteelImage";
            this.pnlSteelImage.Size = new System.Drawing.Size(363, 430);
            this.pnlSteelImage.TabIndex = 0;
            // 
            // grdSteelDetail
            // 
            this.grdSteelDetail.AllowUserToDeleteRows = false;
            this.grdSteelDetail.AllowUserToOrderColumns = true;
            this.grdSteelDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSteelDetail.IncludeNCodeForbidden = false;
            this.grdSteelDetail.Location = new System.Drawing.Point(0, 70);
            this.grdSteelDetail.Name = "grdSteelDetail";
            this.grdSteelDetail.ReadOnly = true;
            this.grdSteelDetail.RowTemplate.Height = 23;
            this.grdSteelDetail.Size = new System.Drawing.Size(363, 360);
            this.grdSteelDetail.TabIndex = 4;
            // 
            // pbSteelImage
            // 
            this.pbSteelImage.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbSteelImage.Location = new System.Drawing.Point(366, 35);
            this.pbSteelImage.Name = "pbSteelImage";
            this.pbSteelImage.Size = new System.Drawing.Size(496, 430);
            this.pbSteelImage.TabIndex = 2;
            this.pbSteelImage.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnCalculate});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(862, 35);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCalculate
            // 
            this.btnCalculate.ButtonOperationCode = null;
            this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
            this.btnCalculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(69, 32);
            this.btnCalculate.Text = "";
            this.btnCalculate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtchildItemDesce);
            this.panel1.Controls.Add(this.txtImage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(363, 70);
            this.panel1.TabIndex = 5;
            // 
            // txtchildItemDesce
            // 
            this.txtchildItemDesce.Caption = "";
            this.txtchildItemDesce.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtchildItemDesce.IncludeNCodeForbidden = false;
            this.txtchildItemDesce.ListColumns.Add("SteelImageCode");
            this.txtchildItemDesce.ListColumns.Add("SteelImageName");
            this.txtchildItemDesce.Location = new System.Drawing.Point(13, 34);
            this.txtchildItemDesce.Name = "txtChildItemDesce";
            this.txtchildItemDesce.NCodeClassID = 0;
            this.txtchildItemDesce.PromptBizObjID = 362;
            this.txtchildItemDesce.ResetInputPromptDataNextTime = false;
            this.txtchildItemDesce.SelectionStart = 0;
            this.txtchildItemDesce.Size = new System.Drawing.Size(335, 25);
            this.txtchildItemDesce.TabIndex = 8;
            this.txtchildItemDesce.Text = "";
            this.txtchildItemDesce.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            // 
            // txtImage
            // 
            this.txtImage.Caption = "";
            this.txtImage.CodeColumnName = "SteelImageCode";
            this.txtImage.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtImage.IDColumnName = "SteelImageID";
            this.txtImage.IncludeNCodeForbidden = false;
            this.txtImage.ListColumns.Add("SteelImageCode");
            this.txtImage.ListColumns.Add("SteelImageName");
            this.txtImage.Location = new System.Drawing.Point(13, 5);
            this.txtImage.Name = "tsImage";
            this.txtImage.NCodeClassID = 0;
            this.txtImage.PopupManageButtonVisible = true;
            this.txtImage.PromptBizObjID = 362;
            this.txtImage.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Prompt;
            this.txtImage.PromptReturnField = "SteelImageName";
            this.txtImage.ResetInputPromptDataNextTime = false;
            this.txtImage.SelectionStart = 0;
            this.txtImage.Size = new System.Drawing.Size(335, 25);
            this.txtImage.TabIndex = 7;
            this.txtImage.Text = "";
            this.txtImage.TextColumnName = "SteelImageName";
            this.txtImage.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            // 
            // BOMSteelImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbSteelImage);
            this.Controls.Add(this.pnlSteelImage);
            this.Controls.Add(this.toolStrip1);
            this.Name = "BOMSteelImage";
            this.Size = new System.Drawing.Size(862, 465);
            this.pnlSteelImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSteelDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSteelImage)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlSteelImage;
        /// <summary>
        /// The code behind treats this grid's DataSource as a DataView whose Table holds the
        /// dimension rows that are edited, saved and updated.
        /// </summary>
        private ZalveZa.Controls.TSDataGridViewExt grdSteelDetail;
        private System.Windows.Forms.PictureBox pbSteelImage;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnCalculate;
        private System.Windows.Forms.Panel panel1;
        private ZalveZa.Controls.TSEditor txtchildItemDesce;
        private ZalveZa.Controls.TSEditor txtImage;

        #endregion
    }
}

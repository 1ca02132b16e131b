/*
 * Extends the zoomer base with a tool strip in which most buttons call one base or local operation
 * inside a try/catch that reports any exception through CommonFuntion.ShowError. The visibility
 * properties keep a flag and the matching button in step. Editing round-trips the image through a
 * temp bitmap file: it saves the file, runs the system paint program, waits for it to close, then
 * reloads the same file. Full view opens a separate viewer window with the current image and the
 * default save name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using ZalveZa.UIControl;

namespace ZalveZa.UIControl
{
    public class TSPicture : TSPictureZoomer
    {
        #region 变量定义
        /// <summary>
        /// Buttons are kept in fields so the visibility properties can reach them after
        /// construction.
        /// </summary>
        private ToolStripButton tsbtnClear;
        private ToolStripButton tsbtnSave;
        private ToolStripButton tsbtnLoad;
        private ToolStripButton tsbtnZoomOriginal;
        private ToolStripButton tsbtnZoomFit;
        private ToolStripButton tsbtnZoomMinus;
        private ToolStripButton tsbtnZoomPlus;
        private ToolStripButton tsbtnEdit;
        private ToolStripButton tsbtnDelete;

        private bool loadButtonVisible = true;
        /// <summary>
        /// These false values are pushed onto the save and delete buttons at the end of the
        /// constructor; the load flag's true value is never pushed, so load and edit keep the
        /// button default until the property changes.
        /// </summary>
        private bool saveButtonVisible = false;
        private bool deleteButtonVisible = false;
        #endregion
        /// <summary>
        /// Builds the picture's tool bar: clear, load, edit, save, delete, the zoom steps and the full view;
        /// save and delete start hidden, as their flags do
        /// (no piece of the class holds a handler for delete).
        /// </summary>
        public TSPicture()
        {
            // Buttons appear on the tool bar in the order of these calls.
            this.tsbtnClear = AddButton("清除", this.tsbtnClear_Click);
            this.tsbtnLoad = AddButton("加载", this.tsbtnLoad_Click);
            this.tsbtnEdit = AddButton("编辑", this.tsbtnEidt_Click);
            this.tsbtnSave = AddButton("保存", this.tsbtnSave_Click);
            this.tsbtnDelete = AddButton("删除", null);
            this.tsbtnZoomOriginal = AddButton("1:1", this.tsbtnZoomOriginal_Click);
            this.tsbtnZoomFit = AddButton("适应", this.tsbtnZoomFit_Click);
            this.tsbtnZoomMinus = AddButton("-", this.tsbtnZoomMinus_Click);
            this.tsbtnZoomPlus = AddButton("+", this.tsbtnZoomPlus_Click);
            // The full-view button is not kept in a field, so nothing can hide it later.
            AddButton("全屏", this.tsbtnFull_Click);
            // This must come after the buttons exist, and it is needed because the property
            // setters act only when the new value differs from the flag, so assigning the
            // properties here would do nothing.
            this.tsbtnSave.Visible = this.saveButtonVisible;
            this.tsbtnDelete.Visible = this.deleteButtonVisible;
        }

        /// <summary>
        /// Creates a button with the caption, wires the handler only when one is given (null leaves
        /// the button inert), appends it to the base ToolBar and returns it.
        /// </summary>
        private ToolStripButton AddButton(string text, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(text);
            if (click != null)
                button.Click += click;
            this.ToolBar.Items.Add(button);
            return button;
        }

        #region 属性
        /// <summary>
        /// 文件保存的缺省名称
        /// </summary>
        public string SaveFileDefaultName
        {
            // Reads and writes the base ImageName, so setting either one changes the name used by
            // save and by the full-view window.
            get { return this.ImageName; }
            set { this.ImageName = value; }
        }
        /// <summary>
        /// 图像、文件导入按钮是否显示
        /// </summary>
        public bool LoadButtonVisible
        {
            get { return loadButtonVisible; }
            set
            {
                // Load and edit share this one flag, so they show or hide together; setting the
                // current value again does nothing.
                if (loadButtonVisible != value)
                {
                    loadButtonVisible = value;
                    this.tsbtnLoad.Visible = this.tsbtnEdit.Visible = value; 
                }
            }
        }
        /// <summary>
        /// 图像、文件导出按钮是否显示
        /// </summary>
        public bool SaveButtonVisible
        {
            get { return saveButtonVisible; }
            set
            {
                if (saveButtonVisible != value)
                {
                    saveButtonVisible = value;
                    this.tsbtnSave.Visible= value; 
                }
            }
        }
        /// <summary>
        /// 图像、文件删除按钮是否显示
        /// </summary>
        public bool DeleteButtonVisible
        {
            get { return deleteButtonVisible; }
            set
            {
                if (deleteButtonVisible != value)
                {
                    deleteButtonVisible = value;
                    this.tsbtnDelete.Visible = value; 
                }
            }
        }


        #endregion
        #region 事件处理
        /// <summary>
        /// 清除所有的图片或文件
        /// </summary>
        private void tsbtnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // A null Image is how the picture is cleared; the edit handler treats null as the
                // cue to create a blank bitmap.
                this.Image = null;
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        /// <summary>
        /// 根据图像或文件名保存图像或文件到用户指定的目录下
        /// </summary>
        private void  tsbtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The suggested name is SaveFileDefaultName, which is the base ImageName.
                this.SaveFileWithName(this.SaveFileDefaultName);
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        /// <summary>
        /// 弹出open file对话框供用户选择文件
        /// </summary>
        private void tsbtnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                this.LoadFile();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        /// <summary>
        /// 原大显示
        /// </summary>
        private void tsbtnZoomOriginal_Click(object sender, EventArgs e)
        {
            try
            {
                this.ZoomOriginal();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        /// <summary>
        /// 长度、宽度缩放大小相等且图片和图片框大小相同
        /// </summary>
        private void tsbtnZoomFit_Click(object sender, EventArgs e)
        {
            try
            {
                this.ZoomFit();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        /// <summary>
        ///图片缩小
        /// </summary>
        private void tsbtnZoomMinus_Click(object sender, EventArgs e)
        {
            try
            {
                this.ZoomMinus();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        /// <summary>
        /// 图片放大
        /// </summary>
        private void tsbtnZoomPlus_Click(object sender, EventArgs e)
        {
            try
            {
                this.ZoomPlus();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        private void ShowFullViewWindow()
        {
            // The viewer is given the current Image, which is null when nothing is loaded,
            // together with the default save name.
            frmFullPictureViewer newFrmFullPictureViewer = new frmFullPictureViewer(this.Image, this.SaveFileDefaultName);
            newFrmFullPictureViewer.Show();
        }
        /// <summary>
        ///图片全屏显示
        /// </summary>
        private void tsbtnFull_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowFullViewWindow();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        /// <summary>
        /// 双击事件，进行全屏显示
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            // The base handler runs first; full view opens here only when DoubleClickViewPicture
            // is false.
            base.OnDoubleClick (e);
            try
            {
                if (!DoubleClickViewPicture)
                {
                    this.ShowFullViewWindow();
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        /// <summary>
        ///利用Windows画图方式调整图片
        /// </summary>
        private void tsbtnEidt_Click(object sender, EventArgs e)
        {
            try
            {
                // 如果没有图片，新建一个
                if (this.Image == null)
                {
                    // A 50x50 bitmap filled white gives the paint program something to open when
                    // the control is empty, and it becomes the control's image before saving.
                    Bitmap bmp = new Bitmap(50, 50);
                    using (Graphics graph = Graphics.FromImage(bmp))
                    {
                        using (SolidBrush solidBrush = new SolidBrush(Color.White))
                        {
                            graph.FillRectangle(solidBrush, 0, 0, 50, 50);
                        }
                    }
                    this.Image = bmp;
                }

                // 自动产生文件名
                string tempDir = (string)Environment.GetEnvironmentVariable("TEMP");
                // The name comes from the image object's hash code: with TEMP set to C:\Temp and a
                // hash of 12345, the path is C:\Temp\bmp12345.bmp, and a backslash is added only
                // when TEMP lacks one. If TEMP is unset, EndsWith is called on null and the catch
                // below reports the resulting exception.
                tempDir += ((tempDir.EndsWith("\\")) ? "" : "\\") + "bmp" +  this.Image.GetHashCode().ToString() + ".bmp";

                // 保存后再打开画图板
                this.SaveFile(tempDir);

                // 启动画图板进行编辑
                string pathFile = (string)(Environment.GetFolderPath( Environment.SpecialFolder.System));
                pathFile += ((tempDir.EndsWith("\\")) ? "" : "\\") + @"mspaint.exe";

                // When the paint program is missing, the method shows a notice and returns; the
                // temp file stays written, and a blank bitmap created above stays as the image.
                if (!System.IO.File.Exists(pathFile))
                {
                    MessageBox.Show("系统的画图程序不存在，无法编辑。","提示信息",
                        MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return;
                }
                //启动画图工具打开这个图片
                using (Process process = Process.Start(pathFile, "\"" + tempDir + "\""))
                {
                    process.WaitForExit();
                }

                //重新读取保存后的图片，刷新图片显示，便于用户感知
                this.LoadFile(tempDir);
            }
            catch (Exception ex)
            {
                // A failure in saving, starting the process or reloading is reported here and does
                // not leave the click handler; the image then holds whatever was last assigned.
                CommonFuntion.ShowError(this, ex);
            }
        }

        #endregion
    }
}

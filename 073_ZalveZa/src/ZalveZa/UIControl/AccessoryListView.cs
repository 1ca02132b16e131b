/*
 * Turns a ListView into an attachment list. Files are added through an open dialog, drag and drop
 * or clipboard paste, and exported through save dialogs, a folder picker or the clipboard. Each
 * entry point checks AllowEdit or AllowSave and then goes through AddFile or SaveFiles. These
 * write no file data themselves; they raise FileAdding, FileAdded, FileDeleting, FileDeleted and
 * FileDownload so the owning code does the actual work, and it may cancel adds and deletes. The
 * m_Accessorys map from list item to file name decides which items can be exported and under what
 * name, and the context menu is rebuilt from the flags, selection and clipboard each time it
 * opens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Collections.Specialized;

namespace ZalveZa.UIControl
{
    public partial class AccessoryListView : ListView
    {
        #region 事件委托定义
        /// <summary>
        /// 用于处理FileAdding事件的方法
        /// </summary> 
        public delegate void FileAddingEventHandler(object sender, FileAddingEventArgs e);

        /// <summary>
        /// 用于处理FileAdded事件的方法
        /// </summary> 
        public delegate void FileAddedEventHandler(object sender, FileAddedEventArgs e);

        /// <summary>
        /// 用于处理FileDeleting事件的方法
        /// </summary> 
        public delegate void FileDeletingEventHandler(object sender, FileDeletingEventArgs e); 

        /// <summary>
        /// 用于处理FileDeleted事件的方法
        /// </summary> 
        public delegate void FileDeletedEventHandler(object sender, FileDeletedEventArgs e);

        /// <summary>
        /// 用于处理FileDownload事件的方法
        /// </summary> 
        public delegate void FileDownloadEventHandler(object sender, FileDownloadEventArgs e);

        #endregion

        #region 事件定义

        /// <summary>
        /// Raised before an item is created for a file; setting Cancel in the args skips that one
        /// file only, and other files in the same batch are still added.
        /// </summary>
        public event FileAddingEventHandler FileAdding;

        /// <summary>
        /// Raised after the item is already in Items, with both the item and the full source path,
        /// so a handler can link the item to its source file.
        /// </summary>
        public event FileAddedEventHandler FileAdded;

        //删除项目事件
        public event FileDeletingEventHandler FileDeleting;

        /// <summary>
        /// Raised after the item has been removed from Items; not raised for items whose
        /// FileDeleting was cancelled.
        /// </summary>
        public event FileDeletedEventHandler FileDeleted;

        //文件下载事件
        public event FileDownloadEventHandler FileDownload;
        #endregion

        #region 属性定义

        /// <summary>
        /// 控件内容是否允许编辑
        /// </summary>
        [DefaultValue(false)]
        public bool AllowEdit
        {
            // Gates the open dialog, drop, paste, Delete-key removal and the add and paste menu
            // buttons; false by default, so a new control is read-only.
            get { return m_allowEdit; }
            set { m_allowEdit = value; }
        }

        /// <summary>
        /// 是否允许附件另存为
        /// </summary>
        [DefaultValue(false)]
        public bool AllowSave
        {
            // Gates saving the selection, saving all, copying to the clipboard and double-click
            // saving; false by default.
            get { return m_allowSave; }
            set { m_allowSave = value; }
        }

        /// <summary>
        /// 获取或设置文件打开对话框中显示的当前文件名筛选器字符串
        /// </summary>
        [DefaultValue("All files (*.*)|*.*")]
        public string FileFilter
        {
            // Handed unchanged to the open dialog in OpenFile; it must use the
            // "description|pattern" pair format, or setting the dialog's Filter throws.
            get { return m_fileFilter; }
            set { m_fileFilter = value; }
        }

        #endregion

        #region 变量定义
        /// <summary>
        /// Context menu buttons, created in the constructor; their visibility is reset in
        /// ContextMenuStrip_Opening each time the menu opens.
        /// </summary>
        private ToolStripButton 复制ToolStripButton;
        private ToolStripButton 粘贴ToolStripButton;
        private ToolStripButton 所选附件另存ToolStripButton;
        private ToolStripButton 全部附件另存ToolStripButton;
        private ToolStripButton 添加附件ToolStripButton;

        private bool m_allowEdit;

        private bool m_allowSave;

        /// <summary>
        /// Maps a list item to the file name used when it is exported; SaveFiles and the
        /// double-click handler skip any item with no entry here.
        /// </summary>
        private Dictionary<ListViewItem, string> m_Accessorys = new Dictionary<ListViewItem, string>();

        /// <summary>
        /// Same value as the DefaultValue attribute on FileFilter, so the designer treats it as
        /// unchanged and does not serialize it.
        /// </summary>
        private string m_fileFilter = "All files (*.*)|*.*";
        #endregion

        public AccessoryListView()
        {
            InitializeComponent();

            // Replaces any context menu set by InitializeComponent; buttons appear in the order
            // they are added below.
            ContextMenuStrip = new TSContextMenuStrip();

            添加附件ToolStripButton = new ToolStripButton("添加附件", null, StripButton添加附件Click);
            this.ContextMenuStrip.Items.Add(添加附件ToolStripButton);

            所选附件另存ToolStripButton = new ToolStripButton("所选附件另存", null, StripButton所选附件另存Click);
            this.ContextMenuStrip.Items.Add(所选附件另存ToolStripButton);

            全部附件另存ToolStripButton = new ToolStripButton("全部附件另存", null, StripButton全部附件另存Click);
            this.ContextMenuStrip.Items.Add(全部附件另存ToolStripButton);

            复制ToolStripButton = new ToolStripButton("复制", null, StripButton复制Click);
            this.ContextMenuStrip.Items.Add(复制ToolStripButton);

            粘贴ToolStripButton = new ToolStripButton("粘贴", null, StripButton粘贴Click);
            this.ContextMenuStrip.Items.Add(粘贴ToolStripButton);

            // Visibility is decided on every opening because selection, item count and clipboard
            // contents change between openings.
            ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
        }

        /// <summary>
        /// Example: AllowEdit false, AllowSave true, two items, none selected gives a menu with
        /// only the save-all button. With AllowEdit false and either AllowSave false or an empty
        /// list, every button would be hidden, so the opening is cancelled rather than showing an
        /// empty menu.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                添加附件ToolStripButton.Visible = AllowEdit;
                // Reads the clipboard on each opening, so paste is offered only while a file list
                // is on it.
                粘贴ToolStripButton.Visible = AllowEdit && CanPaste();
                if (AllowSave && this.Items.Count > 0)
                {
                    // The copy and save-selected buttons are shown only when there is a selection.
                    所选附件另存ToolStripButton.Visible = this.SelectedItems.Count > 0;
                    复制ToolStripButton.Visible = this.SelectedItems.Count > 0;
                    全部附件另存ToolStripButton.Visible = true;
                }
                else
                {
                    所选附件另存ToolStripButton.Visible = false;
                    全部附件另存ToolStripButton.Visible = false;
                    复制ToolStripButton.Visible = false;
                    if (!AllowEdit)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        private void StripButton添加附件Click(object sender, EventArgs e)
        {
            try
            {
               OpenFile();          
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// Does nothing when editing is off, so outside callers need no check of their own. Each
        /// selected file goes separately through AddFile in the order the dialog returns them, so a
        /// FileAdding handler can reject some while the rest are still added.
        /// </summary>
        public void OpenFile()
        {
            if (AllowEdit)
            {
                OpenFileDialog objOpenFileDialog = new OpenFileDialog();
                try
                {
                    objOpenFileDialog.Multiselect = true;
                    objOpenFileDialog.Filter = FileFilter;
                    if (objOpenFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string[] files = objOpenFileDialog.FileNames;
                        for (int i = 0; i < files.Length; i++)
                        {
                            string strFileName = files[i];
                            AddFile(strFileName);
                        }
                    }
                }
                finally
                {
                    // The dialog is disposed even when an add handler throws.
                    if (objOpenFileDialog != null)
                    {
                        objOpenFileDialog.Dispose();
                    }

                }
            }
        }

        private void StripButton所选附件另存Click(object sender, EventArgs e)
        {
            try
            {
                SaveSelectedFile();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        private void StripButton全部附件另存Click(object sender, EventArgs e)
        {
            try
            {
                SaveAllFile();
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        private void StripButton复制Click(object sender, EventArgs e)
        {
            try
            {
                if (this.SelectedItems.Count > 0)
                {
                    CopySelectedFiles();
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        private void StripButton粘贴Click(object sender, EventArgs e)
        {
            try
            {
                if (AllowEdit)
                {
                    PasteFile();
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// Handles Delete when editable, Ctrl+V, Ctrl+C and Enter; errors are shown, not rethrown,
        /// and base.OnKeyDown runs in every case, so KeyDown subscribers still see the key.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                // Delete arrives here because IsInputKey marks it as an input key.
                if (e.KeyCode == Keys.Delete && AllowEdit)
                {
                    foreach (ListViewItem objListViewItem in this.SelectedItems)
                    {
                        //删除项目
                        FileDeletingEventArgs args = new FileDeletingEventArgs(objListViewItem);
                        // Each selected item gets its own FileDeleting call, so a handler can keep
                        // some items while others are removed.
                        OnFileDeleting(args);
                        if (!args.Cancel)
                        {
                            //从列表中删除项目
                            this.Items.Remove(objListViewItem);
                            //删除文件成功
                            FileDeletedEventArgs ex = new FileDeletedEventArgs(objListViewItem);
                            OnFileDeleted(ex);
                        }
                    }
                }
                else if (e.Control && e.KeyCode == Keys.V)
                {
                    //粘贴
                    if (AllowEdit)
                    {
                        // Handled is set only when pasting was allowed; when not editable Ctrl+V
                        // passes on untouched.
                        this.PasteFile();
                        e.Handled = true;
                    }

                }
                else if (e.Control && e.KeyCode == Keys.C)
                {
                    //复制
                    if (this.SelectedItems.Count > 0)
                    {
                        // Handled is set only when something is selected; CopySelectedFiles still
                        // does nothing if AllowSave is off.
                        CopySelectedFiles();
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.Return)
                {
                    //回车键另存所选附件
                    SaveSelectedFile();
                    // Set even when SaveSelectedFile returned early for lack of AllowSave or a
                    // selection, or the picker was cancelled.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Base runs first, so DragDrop subscribers see the drop before files are added; a drop
        /// that includes a folder adds nothing, and the message from AddFiles is shown here.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            try
            {
                // When editing is off the drop is ignored without any message.
                if (AllowEdit)
                {
                    if (drgevent.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                        string[] paths = (string[])drgevent.Data.GetData(DataFormats.FileDrop);
                        AddFiles(paths);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// Same steps as OnDragDrop, for code that forwards another control's drop here; with no
        /// try/catch, the folder exception from AddFiles reaches the caller instead of being shown.
        /// </summary>
        public void TSDoDragDrop(DragEventArgs drgevent)
        {
            if (AllowEdit)
            {
                if (drgevent.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] paths = (string[])drgevent.Data.GetData(DataFormats.FileDrop);
                    AddFiles(paths);
                }
            }
        }

        /// <summary>
        /// Returns the number of paths on the clipboard, not the number added: files rejected by a
        /// FileAdding handler still count, and 0 means no file list was there. It does not check
        /// AllowEdit itself; both callers in this class do.
        /// </summary>
        public int PasteFile()
        {
            StringCollection files = Clipboard.GetFileDropList();
            if (files.Count > 0)
            {
                string[] aFiles = new string[files.Count];
                // Copied into an array because AddFiles takes string[].
                files.CopyTo(aFiles, 0);

                //添加附件

                AddFiles(aFiles);
            }
            return files.Count;
        }

        /// <summary>
        /// True when the clipboard holds at least one file path; used only for the paste button's
        /// visibility.
        /// </summary>
        private bool CanPaste()
        {
            StringCollection files = Clipboard.GetFileDropList();
            if (files.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks the whole batch before adding any: for paths {a.txt, Docs, b.txt} where Docs is a
        /// folder, the first loop throws and neither file is added. The exception text names the
        /// folder.
        /// </summary>
        private void AddFiles(string[] FileNames)
        {
            foreach (string strFileName in FileNames)
            {
                if (Directory.Exists(strFileName))
                {
                    throw new Exception("不能添加所选项目。只能文件可作为附件。" + strFileName + "是文件夹。因此不能作为附件。");
                }
            }
            foreach (string strFileName in FileNames)
            {
                AddFile(strFileName);
            }

        }

        #region 易发、下载
        /// <summary>
        /// Finds the clicked item by testing every item's bounds against the cursor; only items
        /// with an m_Accessorys entry respond.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            try
            {
                if (e.Button == MouseButtons.Left && AllowSave)
                {
                    foreach (ListViewItem objListViewItem in this.Items)
                    {
                        if (objListViewItem.Bounds.Contains(e.Location) && m_Accessorys.ContainsKey(objListViewItem))
                        {
                            SaveFileDialog objSaveFileDialog = new SaveFileDialog();
                            try
                            {
                                string strFileName = m_Accessorys[objListViewItem];
                                string ext = Path.GetExtension(strFileName);
                                // Example: "report.pdf" gives ".pdf", so the filter becomes "pdf
                                // (*.pdf)|*.pdf|*.* (*.*)|*.*"; a name without extension gives an
                                // empty string and the dialog keeps its default filter.
                                if (ext.StartsWith(".") && ext.Length > 1)
                                {
                                    objSaveFileDialog.Filter = string.Format("{0} (*.{0})|*.{0}|*.* (*.*)|*.*", ext.Substring(1));
                                }

                                objSaveFileDialog.FileName = strFileName;

                                // The args are built from the item alone; the path picked in the
                                // dialog is not passed to them.
                                if (objSaveFileDialog.ShowDialog() == DialogResult.OK)
                                {
                                    FileDownloadEventArgs args = new FileDownloadEventArgs(objListViewItem);
                                    this.OnFileDownload(args);
                                }
                            }
                            finally
                            {
                                if (objSaveFileDialog != null)
                                {
                                    objSaveFileDialog.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        /// <summary>
        /// 引发 <see cref="FileDownload"/> 事件
        /// </summary>
        /// <param name="e">包含事件数据的<see cref="FileDownloadEventArgs"/></param>
        protected virtual void OnFileDownload(FileDownloadEventArgs e)
        {
            // Handlers run synchronously, in the order they subscribed.
            if (FileDownload != null)
            {
                FileDownload(this, e);
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 全部附件另存
        /// </summary>
        private void SaveAllFile()
        {
            if (!AllowSave)
            {
                return;
            }
            //选择目录
            FolderBrowserDialog objFolderBrowserDialog = null;
            try
            {
                objFolderBrowserDialog = new FolderBrowserDialog();
                // Cancelling the folder picker ends here without raising any FileDownload.
                if (objFolderBrowserDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string path = objFolderBrowserDialog.SelectedPath;

                ListViewItem[] objListViewItems = new ListViewItem[this.Items.Count];
                // SaveFiles takes an array, so the whole Items collection is copied in list order.
                this.Items.CopyTo(objListViewItems, 0);

                // True makes files already in the chosen folder trigger an overwrite prompt.
                SaveFiles(path, objListViewItems,true);
            }
            finally
            {
                if (objFolderBrowserDialog != null)
                {
                    objFolderBrowserDialog.Dispose();
                }
            }
        }

        /// <summary>
        /// 所选附件另存
        /// </summary>
        private void SaveSelectedFile()
        {
            if (!AllowSave)
            {
                return;
            }
            // Enter can reach this with nothing selected, which gets an information prompt instead
            // of a folder picker.
            if (this.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择需要另存的附件。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //选择目录
            FolderBrowserDialog objFolderBrowserDialog = null;
            try
            {
                objFolderBrowserDialog = new FolderBrowserDialog();
                if (objFolderBrowserDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string path = objFolderBrowserDialog.SelectedPath;
                //为数组赋值
                ListViewItem[] items = new ListViewItem[this.SelectedItems.Count];
                this.SelectedItems.CopyTo(items, 0);

                SaveFiles(path,items,true);
            }
            finally
            {
                if (objFolderBrowserDialog != null)
                {
                    objFolderBrowserDialog.Dispose();
                }
            }
        }

        /// <summary>
        /// 复制所选附件
        /// </summary>
        private void CopySelectedFiles()
        {
            // Exports into the user's Templates folder with no overwrite prompt (CanOverWrite
            // false), then places the resulting paths on the clipboard as a file drop list, which
            // PasteFile in another AccessoryListView can read.
            if (AllowSave && this.SelectedItems.Count > 0)
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Templates);
                ListViewItem[] items = new ListViewItem[this.SelectedItems.Count];
                this.SelectedItems.CopyTo(items, 0);
                StringCollection FileList = SaveFiles(path, items, false);
                // The clipboard is left as it was when no selected item had an m_Accessorys entry.
                if (FileList.Count > 0)
                {
                    //转到剪贴板由组件调用
                    Clipboard.SetFileDropList(FileList);
                }

            }
        }

        /// <summary>
        /// For each item with an m_Accessorys entry, builds a target path under savePath, raises
        /// FileDownload for that item and collects the path; items without an entry, and those
        /// whose overwrite prompt is declined, are left out. Paths are returned in item order, and
        /// duplicate names within one call are numbered, compared case-insensitively.
        /// </summary>
        private StringCollection SaveFiles(string savePath, ListViewItem[] items,bool CanOverWrite)
        {
            StringCollection FileList = new StringCollection();
            Dictionary<string, int> FileNamesCount = new Dictionary<string, int>();
            for (int i = 0; i < items.Length; i++)
            {
                if (!m_Accessorys.ContainsKey(items[i]))
                {
                    continue;
                }
                string fileName = m_Accessorys[items[i]];
                // Example: names a.txt, A.TXT, a.txt give a.txt, A(2).TXT and a(3).txt; the
                // counter is keyed on the lowercased original name.
                string lowerFileName = fileName.ToLower();
                if (FileNamesCount.ContainsKey(lowerFileName))
                {
                    //重名文件加入序号
                    int fileCount = FileNamesCount[lowerFileName];
                    FileNamesCount[lowerFileName] = fileCount + 1;
                    fileName = string.Concat(Path.GetFileNameWithoutExtension(fileName), "(", (fileCount + 1).ToString(), ")", Path.GetExtension(fileName));
                }
                else
                {
                    FileNamesCount.Add(lowerFileName, 1);
                }

                //获取附件下载的存放路径save
                string save = Path.Combine(savePath, fileName);

                // Checked only when CanOverWrite is true; the default button is No, so pressing
                // Enter keeps the existing file.
                if (CanOverWrite && File.Exists(save))
                {
                    if (MessageBox.Show("文件 " + fileName + " 已存在\n请确认是否覆盖原文件？", "提示信息",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2)
                            !=DialogResult.Yes)
                    {
                        // A declined item gets no FileDownload and no path in the returned list.
                        continue;
                    }
                }

                //建立下载作业
                FileDownloadEventArgs args = new FileDownloadEventArgs(items[i]);

                // 下载附件
                this.OnFileDownload(args);

                //保存目录名
                FileList.Add(save);
            }
            //返回附件列表
            return FileList; 
        }
        #endregion

        #region 附件添加
        /// <summary>
        /// <see cref="System.Windows.Forms.Control.DragOver"/>事件的默认实现处理方法
        /// </summary>
        /// <param name="drgevent">包含事件数据的 <see cref="System.Windows.Forms.DragEventArgs"/></param>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            // While editable, shows Move for file drops and None for anything else; when not
            // editable, the effect is left as already set. Drag events reach the control only when
            // AllowDrop is true.
            base.OnDragOver(drgevent);
            try
            {
                if (AllowEdit)
                {
                    drgevent.Effect = DragDropEffects.Move;
                    if (!drgevent.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                        drgevent.Effect = DragDropEffects.None;
                    }
                }

            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        /// <summary>
        /// 添加附件
        /// </summary>
        /// <param name="strFileName"></param>
        private void AddFile(string strFileName)
        {
            // The item shows only the name part, so "C:\docs\a.txt" appears as "a.txt", while
            // FileAdded receives the full path; AddFile itself writes nothing to m_Accessorys.
            FileAddingEventArgs args = new FileAddingEventArgs(strFileName);
            OnFileAdding(args);//触发添加附件事件
            if (!args.Cancel)  //没有取消
            {
                string strDisplayText = Path.GetFileName(strFileName);
                ListViewItem objItem;
                objItem = AddItem(strDisplayText);
                FileAddedEventArgs ex = new FileAddedEventArgs(objItem, strFileName);
                OnFileAdded(ex);
            }
        }

        /// <summary>
        /// 添加项目
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <returns>添加的listView项目</returns>
        private ListViewItem AddItem(string strFileName)
        {
            // Passes the name as both arguments, so it also becomes the item's text.
            return AddItem(strFileName, strFileName);
        }

        /// <summary>
        /// 添加项目
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <param name="strDisplayText">显示的文本</param>
        /// <returns>添加的listView项目</returns>
        public ListViewItem AddItem(string strFileName, string strDisplayText)
        {
            // Uses image 0 of the attached image list; the item joins Items before its text is
            // set, and with null or empty display text it stays blank.
            ListViewItem objItem = null;
            objItem = new ListViewItem();

            objItem.ImageIndex = 0;
            this.Items.Add(objItem);
            if (!string.IsNullOrEmpty(strDisplayText))
            {
                objItem.Text = strDisplayText;
            }

            return objItem;
        }
        #endregion


        #region 事件方法
        /// <summary>
        /// 引发 <see cref="FileDeleting"/> 事件
        /// </summary>
        /// <param name="e">包含事件数据的<see cref="FileDeletingEventArgs"/></param> 
        protected virtual void OnFileDeleting(FileDeletingEventArgs e)
        {
            // Handlers run synchronously, so a Cancel set by any of them is visible to OnKeyDown
            // when this returns.
            if (FileDeleting != null)
            {
                FileDeleting(this, e);
            }
        }
        
        /// <summary>
        /// 引发 <see cref="FileDeleted"/> 事件
        /// </summary>
        /// <param name="e">包含事件数据的<see cref="FileDeletedEventArgs"/></param> 
        protected virtual void OnFileDeleted(FileDeletedEventArgs e)
        {
            if (FileDeleted != null)
            {
                FileDeleted(this, e);
            }
        }

        /// <summary>
        /// 引发 <see cref="FileAdding"/> 事件
        /// </summary>
        /// <param name="e">包含事件数据的<see cref="FileAddingEventArgs"/></param>
        protected virtual void OnFileAdding(FileAddingEventArgs e)
        {
            // Handlers run synchronously, so AddFile reads their Cancel right after this call.
            if (FileAdding != null)
            {
                FileAdding(this, e);
            }
        }

        /// <summary>
        /// 引发 <see cref="FileAdded"/> 事件
        /// </summary>
        /// <param name="e">包含事件数据的<see cref="FileAddedEventArgs"/></param>
        protected virtual void OnFileAdded(FileAddedEventArgs e)
        {
            if (FileAdded != null)
            {
                FileAdded(this, e);
            }
        }

        #endregion

        #region ListView继承后事件处理

        /// <summary>
        /// Marks Delete as an input key so it is delivered to OnKeyDown as a normal key; every
        /// other key keeps the ListView behaviour.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Delete)
                return true;
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Only forwards to the base, so drag cursors stay the default.
        /// </summary>
        protected override void OnGiveFeedback(GiveFeedbackEventArgs gfbevent)
        {
            base.OnGiveFeedback(gfbevent);
        }
        #endregion
    }
}

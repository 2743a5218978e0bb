using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace brarora
{
    partial class FileView
    {
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FileView));
            this.listView = new DoubleBufferedListView();
            this.columnHeaderName = new ColumnHeader();
            this.columnHeaderPath = new ColumnHeader();
            this.columnHeaderSize = new ColumnHeader();
            this.columnHeaderType = new ColumnHeader();
            this.columnHeaderLastWriteTime = new ColumnHeader();
            this.columnHeaderCreationTime = new ColumnHeader();
            this.columnHeaderLastAccessTime = new ColumnHeader();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.toolStripMenuItemOrganize = new ToolStripMenuItem();
            this.toolStripMenuItemOrderByName = new ToolStripMenuItem();
            this.toolStripMenuItemOrderByDirectory = new ToolStripMenuItem();
            this.toolStripMenuItemOrderByType = new ToolStripMenuItem();
            this.toolStripMenuItemOrderBySize = new ToolStripMenuItem();
            this.toolStripMenuItemDate = new ToolStripMenuItem();
            this.toolStripMenuItemOrganizeItems = new ToolStripMenuItem();
            this.imageList = new ImageList(this.components);
            this.fileOperation = new FileOperation();
            this.fileProperties = new FileProperties();
            this.fileSystemWatcher = new FileSystemWatcher();
            this.timerUpdate = new Timer(this.components);
            this.contextMenuStrip.SuspendLayout();
            ((ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.AllowColumnReorder = true;
            this.listView.BorderStyle = BorderStyle.FixedSingle;
            this.listView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderPath,
            this.columnHeaderSize,
            this.columnHeaderType,
            this.columnHeaderLastWriteTime,
            this.columnHeaderCreationTime,
            this.columnHeaderLastAccessTime});
            this.listView.ContextMenuStrip = this.contextMenuStrip;
            this.listView.Dock = DockStyle.Fill;
            this.listView.HideSelection = false;
            this.listView.LabelEdit = true;
            this.listView.LabelWrap = false;
            this.listView.Location = new Point(0, 0);
            this.listView.Margin = new Padding(0);
            this.listView.Name = "listView";
            this.listView.ShowGroups = false;
            this.listView.ShowItemToolTips = true;
            this.listView.Size = new Size(121, 97);
            this.listView.SmallImageList = this.imageList;
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            this.listView.VirtualMode = true;
            this.listView.AfterLabelEdit += new LabelEditEventHandler(this.listView_AfterLabelEdit);
            this.listView.BeforeLabelEdit += new LabelEditEventHandler(this.listView_BeforeLabelEdit);
            this.listView.ColumnClick += new ColumnClickEventHandler(this.listView_ColumnClick);
            this.listView.ItemDrag += new ItemDragEventHandler(this.listView_ItemDrag);
            this.listView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.listView_RetrieveVirtualItem);
            this.listView.KeyDown += new KeyEventHandler(this.listView_KeyDown);
            this.listView.KeyPress += new KeyPressEventHandler(this.listView_KeyPress);
            this.listView.MouseClick += new MouseEventHandler(this.listView_MouseClick);
            this.listView.MouseDoubleClick += new MouseEventHandler(this.listView_MouseDoubleClick);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "名前";
            this.columnHeaderName.Width = 116;
            // 
            // columnHeaderPath
            // 
            this.columnHeaderPath.Text = "場所";
            this.columnHeaderPath.Width = 116;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "サイズ";
            this.columnHeaderSize.Width = 116;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "種類";
            this.columnHeaderType.Width = 116;
            // 
            // columnHeaderLastWriteTime
            // 
            this.columnHeaderLastWriteTime.Text = "更新日時";
            this.columnHeaderLastWriteTime.Width = 116;
            // 
            // columnHeaderCreationTime
            // 
            this.columnHeaderCreationTime.Text = "作成日時";
            this.columnHeaderCreationTime.Width = 116;
            // 
            // columnHeaderLastAccessTime
            // 
            this.columnHeaderLastAccessTime.Text = "アクセス日時";
            this.columnHeaderLastAccessTime.Width = 116;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemOrganize,
            this.toolStripMenuItemOrganizeItems});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.RenderMode = ToolStripRenderMode.System;
            this.contextMenuStrip.Size = new Size(138, 48);
            this.contextMenuStrip.Opening += new CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // toolStripMenuItemOrganize
            // 
            this.toolStripMenuItemOrganize.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemOrderByName,
            this.toolStripMenuItemOrderByDirectory,
            this.toolStripMenuItemOrderByType,
            this.toolStripMenuItemOrderBySize,
            this.toolStripMenuItemDate});
            this.toolStripMenuItemOrganize.Name = "toolStripMenuItemOrganize";
            this.toolStripMenuItemOrganize.Size = new Size(137, 22);
            this.toolStripMenuItemOrganize.Text = "整列(&I)";
            // 
            // toolStripMenuItemOrderByName
            // 
            this.toolStripMenuItemOrderByName.Name = "toolStripMenuItemOrderByName";
            this.toolStripMenuItemOrderByName.Size = new Size(135, 22);
            this.toolStripMenuItemOrderByName.Text = "名前順(&N)";
            this.toolStripMenuItemOrderByName.Click += new System.EventHandler(this.toolStripMenuItemOrderByName_Click);
            // 
            // toolStripMenuItemOrderByDirectory
            // 
            this.toolStripMenuItemOrderByDirectory.Name = "toolStripMenuItemOrderByDirectory";
            this.toolStripMenuItemOrderByDirectory.Size = new Size(135, 22);
            this.toolStripMenuItemOrderByDirectory.Text = "フォルダ順(&F)";
            this.toolStripMenuItemOrderByDirectory.Click += new System.EventHandler(this.toolStripMenuItemOrderByDirectory_Click);
            // 
            // toolStripMenuItemOrderByType
            // 
            this.toolStripMenuItemOrderByType.Name = "toolStripMenuItemOrderByType";
            this.toolStripMenuItemOrderByType.Size = new Size(135, 22);
            this.toolStripMenuItemOrderByType.Text = "種類順(&T)";
            this.toolStripMenuItemOrderByType.Click += new System.EventHandler(this.toolStripMenuItemOrderByType_Click);
            // 
            // toolStripMenuItemOrderBySize
            // 
            this.toolStripMenuItemOrderBySize.Name = "toolStripMenuItemOrderBySize";
            this.toolStripMenuItemOrderBySize.Size = new Size(135, 22);
            this.toolStripMenuItemOrderBySize.Text = "サイズ順(&S)";
            this.toolStripMenuItemOrderBySize.Click += new System.EventHandler(this.toolStripMenuItemOrderBySize_Click);
            // 
            // toolStripMenuItemDate
            // 
            this.toolStripMenuItemDate.Name = "toolStripMenuItemDate";
            this.toolStripMenuItemDate.Size = new Size(135, 22);
            this.toolStripMenuItemDate.Text = "日付順(&D)";
            this.toolStripMenuItemDate.Click += new System.EventHandler(this.toolStripMenuItemOrderByDate_Click);
            // 
            // toolStripMenuItemOrganizeItems
            // 
            this.toolStripMenuItemOrganizeItems.Name = "toolStripMenuItemOrganizeItems";
            this.toolStripMenuItemOrganizeItems.Size = new Size(137, 22);
            this.toolStripMenuItemOrganizeItems.Text = "項目を整える";
            this.toolStripMenuItemOrganizeItems.Click += new System.EventHandler(this.toolStripMenuItemOrganizeItems_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, "folder-open.png");
            this.imageList.Images.SetKeyName(1, "document.png");
            this.imageList.Images.SetKeyName(2, "application-blue.png");
            this.imageList.Images.SetKeyName(3, "document-text.png");
            this.imageList.Images.SetKeyName(4, "document-image.png");
            // 
            // fileSystemWatcher
            // 
            this.fileSystemWatcher.EnableRaisingEvents = true;
            this.fileSystemWatcher.SynchronizingObject = this;
            this.fileSystemWatcher.Deleted += new FileSystemEventHandler(this.fileSystemWatcher_Deleted);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 250;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // FileView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.listView);
            this.Name = "FileView";
            this.Size = new Size(121, 97);
            this.Load += new System.EventHandler(this.load);
            this.contextMenuStrip.ResumeLayout(false);
            ((ISupportInitialize)(this.fileSystemWatcher)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

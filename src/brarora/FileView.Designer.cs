namespace brarora
{
    partial class FileView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileView));
            this.listView = new DoubleBufferedListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPath = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLastWriteTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCreationTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLastAccessTime = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemOrganize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOrderByName = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOrderByDirectory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOrderByType = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOrderBySize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOrganizeItems = new System.Windows.Forms.ToolStripMenuItem();
            this.fileOperation = new brarora.FileOperation();
            this.fileProperties = new brarora.FileProperties();
            this.fileSystemWatcher = new System.IO.FileSystemWatcher();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.AllowColumnReorder = true;
            this.listView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderPath,
            this.columnHeaderSize,
            this.columnHeaderType,
            this.columnHeaderLastWriteTime,
            this.columnHeaderCreationTime,
            this.columnHeaderLastAccessTime});
            this.listView.ContextMenuStrip = this.contextMenuStrip;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.HideSelection = false;
            this.listView.LabelEdit = true;
            this.listView.LabelWrap = false;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Margin = new System.Windows.Forms.Padding(0);
            this.listView.Name = "listView";
            this.listView.ShowGroups = false;
            this.listView.ShowItemToolTips = true;
            this.listView.Size = new System.Drawing.Size(121, 97);
            this.listView.SmallImageList = this.imageList;
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.VirtualMode = true;
            this.listView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_AfterLabelEdit);
            this.listView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_BeforeLabelEdit);
            this.listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
            this.listView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView_ItemDrag);
            this.listView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView_RetrieveVirtualItem);
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            this.listView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listView_KeyPress);
            this.listView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseClick);
            this.listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDoubleClick);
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
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOrganize,
            this.toolStripMenuItemOrganizeItems});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip.Size = new System.Drawing.Size(138, 48);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // toolStripMenuItemOrganize
            // 
            this.toolStripMenuItemOrganize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOrderByName,
            this.toolStripMenuItemOrderByDirectory,
            this.toolStripMenuItemOrderByType,
            this.toolStripMenuItemOrderBySize,
            this.toolStripMenuItemDate});
            this.toolStripMenuItemOrganize.Name = "toolStripMenuItemOrganize";
            this.toolStripMenuItemOrganize.Size = new System.Drawing.Size(137, 22);
            this.toolStripMenuItemOrganize.Text = "整列(&I)";
            // 
            // toolStripMenuItemOrderByName
            // 
            this.toolStripMenuItemOrderByName.Name = "toolStripMenuItemOrderByName";
            this.toolStripMenuItemOrderByName.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemOrderByName.Text = "名前順(&N)";
            this.toolStripMenuItemOrderByName.Click += new System.EventHandler(this.toolStripMenuItemOrderByName_Click);
            // 
            // toolStripMenuItemOrderByDirectory
            // 
            this.toolStripMenuItemOrderByDirectory.Name = "toolStripMenuItemOrderByDirectory";
            this.toolStripMenuItemOrderByDirectory.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemOrderByDirectory.Text = "フォルダ順(&F)";
            this.toolStripMenuItemOrderByDirectory.Click += new System.EventHandler(this.toolStripMenuItemOrderByDirectory_Click);
            // 
            // toolStripMenuItemOrderByType
            // 
            this.toolStripMenuItemOrderByType.Name = "toolStripMenuItemOrderByType";
            this.toolStripMenuItemOrderByType.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemOrderByType.Text = "種類順(&T)";
            this.toolStripMenuItemOrderByType.Click += new System.EventHandler(this.toolStripMenuItemOrderByType_Click);
            // 
            // toolStripMenuItemOrderBySize
            // 
            this.toolStripMenuItemOrderBySize.Name = "toolStripMenuItemOrderBySize";
            this.toolStripMenuItemOrderBySize.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemOrderBySize.Text = "サイズ順(&S)";
            this.toolStripMenuItemOrderBySize.Click += new System.EventHandler(this.toolStripMenuItemOrderBySize_Click);
            // 
            // toolStripMenuItemDate
            // 
            this.toolStripMenuItemDate.Name = "toolStripMenuItemDate";
            this.toolStripMenuItemDate.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemDate.Text = "日付順(&D)";
            this.toolStripMenuItemDate.Click += new System.EventHandler(this.toolStripMenuItemOrderByDate_Click);
            // 
            // toolStripMenuItemOrganizeItems
            // 
            this.toolStripMenuItemOrganizeItems.Name = "toolStripMenuItemOrganizeItems";
            this.toolStripMenuItemOrganizeItems.Size = new System.Drawing.Size(137, 22);
            this.toolStripMenuItemOrganizeItems.Text = "項目を整える";
            this.toolStripMenuItemOrganizeItems.Click += new System.EventHandler(this.toolStripMenuItemOrganizeItems_Click);
            // 
            // fileSystemWatcher
            // 
            this.fileSystemWatcher.EnableRaisingEvents = true;
            this.fileSystemWatcher.SynchronizingObject = this;
            this.fileSystemWatcher.Deleted += new System.IO.FileSystemEventHandler(this.fileSystemWatcher_Deleted);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "folder-open.png");
            this.imageList.Images.SetKeyName(1, "document.png");
            this.imageList.Images.SetKeyName(2, "application-blue.png");
            this.imageList.Images.SetKeyName(3, "document-text.png");
            this.imageList.Images.SetKeyName(4, "document-image.png");
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 250;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // FileView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView);
            this.Name = "FileView";
            this.Size = new System.Drawing.Size(121, 97);
            this.Load += new System.EventHandler(this.load);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).EndInit();
            this.ResumeLayout(false);
        }

        private DoubleBufferedListView listView;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderPath;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderLastWriteTime;
        private System.Windows.Forms.ColumnHeader columnHeaderCreationTime;
        private System.Windows.Forms.ColumnHeader columnHeaderLastAccessTime;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrganize;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrderByName;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrderByDirectory;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrderByType;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrderBySize;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrganizeItems;
        private brarora.FileOperation fileOperation;
        private brarora.FileProperties fileProperties;
        private System.IO.FileSystemWatcher fileSystemWatcher;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Timer timerUpdate;
    }
}

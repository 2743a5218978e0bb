namespace brarora
{
	partial class FormMain
	{
		private System.ComponentModel.IContainer components;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemSend = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemRename = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemProperty = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemOpenPlace = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSearchThere = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemSaveCondition = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemAddRightClickMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemOpenHistory = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemExchangeSelection = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemOrganize = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemOrderByName = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemOrderByDirectory = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemOrderByType = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemOrderBySize = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemOrderByDate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSizeUnits = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSizeAuto = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSizeByte = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSizeKiroByte = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSizeMegaByte = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSizeGigaByte = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSizeTeraByte = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemOption = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCaseSensitive = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemIncludeSpace = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemUseRegEx = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemPriorities = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemHighestPriority = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemHighPriority = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemNormalPriority = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemLowPriority = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemLowestPriority = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemHPMode = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemProcessAsParallel = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemNoProgress = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemNoContinuousBlinking = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemSaveSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSaveSettingAtEnd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemHelp2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemVersionInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panelNameAndLocation = new System.Windows.Forms.Panel();
			this.buttonRefer = new System.Windows.Forms.Button();
			this.checkBoxSearchSubFolder = new System.Windows.Forms.CheckBox();
			this.comboBoxLocation = new System.Windows.Forms.ComboBox();
			this.labelLocation = new System.Windows.Forms.Label();
			this.comboBoxEncoding = new System.Windows.Forms.ComboBox();
			this.textBoxContainedText = new System.Windows.Forms.TextBox();
			this.labelContainedText = new System.Windows.Forms.Label();
			this.comboBoxName = new System.Windows.Forms.ComboBox();
			this.labelName = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.panelDate = new System.Windows.Forms.Panel();
			this.panelLimitTime = new System.Windows.Forms.Panel();
			this.labelDays = new System.Windows.Forms.Label();
			this.numericUpDownDays = new System.Windows.Forms.NumericUpDown();
			this.radioButtonDays = new System.Windows.Forms.RadioButton();
			this.labelMonths = new System.Windows.Forms.Label();
			this.numericUpDownMonths = new System.Windows.Forms.NumericUpDown();
			this.radioButtonMonths = new System.Windows.Forms.RadioButton();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.labelFrom = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.radioButtonDayRange = new System.Windows.Forms.RadioButton();
			this.comboBoxTimeOfAttributes = new System.Windows.Forms.ComboBox();
			this.checkBoxLimitDateRange = new System.Windows.Forms.CheckBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.panelOthers = new System.Windows.Forms.Panel();
			this.attributeFilterReadOnly = new brarora.AttributeFilterSelector();
			this.labelReadOnly = new System.Windows.Forms.Label();
			this.attributeFilterSystem = new brarora.AttributeFilterSelector();
			this.labelSystem = new System.Windows.Forms.Label();
			this.checkBoxApplyAttributeSubFolder = new System.Windows.Forms.CheckBox();
			this.attributeFilterHidden = new brarora.AttributeFilterSelector();
			this.labelHidden = new System.Windows.Forms.Label();
			this.attributeFilterArchive = new brarora.AttributeFilterSelector();
			this.labelArchive = new System.Windows.Forms.Label();
			this.labelAttributes = new System.Windows.Forms.Label();
			this.sizeSelector2 = new brarora.SizeSelector();
			this.sizeSelector1 = new brarora.SizeSelector();
			this.labelSizeRange = new System.Windows.Forms.Label();
			this.comboBoxFileType = new System.Windows.Forms.ComboBox();
			this.labelFileType = new System.Windows.Forms.Label();
			this.buttonBeginSearch = new System.Windows.Forms.Button();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.buttonClearCondition = new System.Windows.Forms.Button();
			this.fileView = new brarora.FileView();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemOpen2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemOpenPlace2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSearchThere2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemSend2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemCut2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCopy2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemDelete2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemRename2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemProperty2 = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.fileSystemWatcher = new System.IO.FileSystemWatcher();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.searchEngine = new brarora.SearchEngine();
			this.selectDirectoryDialog = new System.Windows.Forms.SelectDirectoryDialog();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.menuStrip.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panelNameAndLocation.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panelDate.SuspendLayout();
			this.panelLimitTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDays)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonths)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.panelOthers.SuspendLayout();
			this.contextMenuStrip.SuspendLayout();
			this.statusStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemFile,
			this.toolStripMenuItemEdit,
			this.toolStripMenuItemView,
			this.toolStripMenuItemOption,
			this.toolStripMenuItemHelp});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.menuStrip.Size = new System.Drawing.Size(600, 24);
			this.menuStrip.TabIndex = 0;
			this.menuStrip.Text = "menuStrip";
			// 
			// toolStripMenuItemFile
			// 
			this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemOpen,
			this.toolStripSeparator1,
			this.toolStripMenuItemSend,
			this.toolStripSeparator2,
			this.toolStripMenuItemDelete,
			this.toolStripMenuItemRename,
			this.toolStripMenuItemProperty,
			this.toolStripSeparator3,
			this.toolStripMenuItemOpenPlace,
			this.toolStripMenuItemSearchThere,
			this.toolStripSeparator4,
			this.toolStripMenuItemSaveCondition,
			this.toolStripSeparator5,
			this.toolStripMenuItemAddRightClickMenu,
			this.toolStripMenuItemOpenHistory,
			this.toolStripSeparator6,
			this.toolStripMenuItemClose});
			this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
			this.toolStripMenuItemFile.Size = new System.Drawing.Size(67, 20);
			this.toolStripMenuItemFile.Text = "ファイル(&F)";
			this.toolStripMenuItemFile.DropDownOpening += new System.EventHandler(this.toolStripMenuItemFile_DropDownOpening);
			// 
			// toolStripMenuItemOpen
			// 
			this.toolStripMenuItemOpen.Enabled = false;
			this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
			this.toolStripMenuItemOpen.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemOpen.Text = "開く(&O)";
			this.toolStripMenuItemOpen.Click += new System.EventHandler(this.toolStripMenuItemOpen_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(183, 6);
			// 
			// toolStripMenuItemSend
			// 
			this.toolStripMenuItemSend.Enabled = false;
			this.toolStripMenuItemSend.Name = "toolStripMenuItemSend";
			this.toolStripMenuItemSend.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemSend.Text = "送る(&T)";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(183, 6);
			// 
			// toolStripMenuItemDelete
			// 
			this.toolStripMenuItemDelete.Enabled = false;
			this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
			this.toolStripMenuItemDelete.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemDelete.Text = "削除(&D)";
			this.toolStripMenuItemDelete.Click += new System.EventHandler(this.toolStripMenuItemDelete_Click);
			// 
			// toolStripMenuItemRename
			// 
			this.toolStripMenuItemRename.Enabled = false;
			this.toolStripMenuItemRename.Name = "toolStripMenuItemRename";
			this.toolStripMenuItemRename.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemRename.Text = "名前の変更(&M)";
			this.toolStripMenuItemRename.Click += new System.EventHandler(this.toolStripMenuItemRename_Click);
			// 
			// toolStripMenuItemProperty
			// 
			this.toolStripMenuItemProperty.Enabled = false;
			this.toolStripMenuItemProperty.Name = "toolStripMenuItemProperty";
			this.toolStripMenuItemProperty.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemProperty.Text = "プロパティ(&R)";
			this.toolStripMenuItemProperty.Click += new System.EventHandler(this.toolStripMenuItemProperty_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(183, 6);
			// 
			// toolStripMenuItemOpenPlace
			// 
			this.toolStripMenuItemOpenPlace.Enabled = false;
			this.toolStripMenuItemOpenPlace.Name = "toolStripMenuItemOpenPlace";
			this.toolStripMenuItemOpenPlace.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemOpenPlace.Text = "場所を開く(&I)";
			this.toolStripMenuItemOpenPlace.Click += new System.EventHandler(this.toolStripMenuItemOpenPlace_Click);
			// 
			// toolStripMenuItemSearchThere
			// 
			this.toolStripMenuItemSearchThere.Enabled = false;
			this.toolStripMenuItemSearchThere.Name = "toolStripMenuItemSearchThere";
			this.toolStripMenuItemSearchThere.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemSearchThere.Text = "場所を検索(&S)";
			this.toolStripMenuItemSearchThere.Click += new System.EventHandler(this.toolStripMenuItemSearchThere_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(183, 6);
			// 
			// toolStripMenuItemSaveCondition
			// 
			this.toolStripMenuItemSaveCondition.Name = "toolStripMenuItemSaveCondition";
			this.toolStripMenuItemSaveCondition.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemSaveCondition.Text = "検索条件を保存(&A)";
			this.toolStripMenuItemSaveCondition.Click += new System.EventHandler(this.toolStripMenuItemSaveCondition_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(183, 6);
			// 
			// toolStripMenuItemAddRightClickMenu
			// 
			this.toolStripMenuItemAddRightClickMenu.Name = "toolStripMenuItemAddRightClickMenu";
			this.toolStripMenuItemAddRightClickMenu.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemAddRightClickMenu.Text = "右クリックメニューに追加";
			this.toolStripMenuItemAddRightClickMenu.Click += new System.EventHandler(this.toolStripMenuItemAddRightClickMenu_Click);
			// 
			// toolStripMenuItemOpenHistory
			// 
			this.toolStripMenuItemOpenHistory.Name = "toolStripMenuItemOpenHistory";
			this.toolStripMenuItemOpenHistory.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemOpenHistory.Text = "検索履歴を開く";
			this.toolStripMenuItemOpenHistory.Click += new System.EventHandler(this.toolStripMenuItemOpenHistory_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(183, 6);
			// 
			// toolStripMenuItemClose
			// 
			this.toolStripMenuItemClose.Name = "toolStripMenuItemClose";
			this.toolStripMenuItemClose.Size = new System.Drawing.Size(186, 22);
			this.toolStripMenuItemClose.Text = "閉じる(&C)";
			this.toolStripMenuItemClose.Click += new System.EventHandler(this.toolStripMenuItemClose_Click);
			// 
			// toolStripMenuItemEdit
			// 
			this.toolStripMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemCut,
			this.toolStripMenuItemCopy,
			this.toolStripSeparator7,
			this.toolStripMenuItemSelectAll,
			this.toolStripMenuItemExchangeSelection});
			this.toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
			this.toolStripMenuItemEdit.Size = new System.Drawing.Size(57, 20);
			this.toolStripMenuItemEdit.Text = "編集(&E)";
			this.toolStripMenuItemEdit.DropDownOpening += new System.EventHandler(this.toolStripMenuItemEdit_DropDownOpening);
			// 
			// toolStripMenuItemCut
			// 
			this.toolStripMenuItemCut.Enabled = false;
			this.toolStripMenuItemCut.Name = "toolStripMenuItemCut";
			this.toolStripMenuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.toolStripMenuItemCut.Size = new System.Drawing.Size(184, 22);
			this.toolStripMenuItemCut.Text = "切り取り(&T)";
			this.toolStripMenuItemCut.Click += new System.EventHandler(this.toolStripMenuItemCut_Click);
			// 
			// toolStripMenuItemCopy
			// 
			this.toolStripMenuItemCopy.Enabled = false;
			this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
			this.toolStripMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.toolStripMenuItemCopy.Size = new System.Drawing.Size(184, 22);
			this.toolStripMenuItemCopy.Text = "コピー(&C)";
			this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(181, 6);
			// 
			// toolStripMenuItemSelectAll
			// 
			this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
			this.toolStripMenuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.toolStripMenuItemSelectAll.Size = new System.Drawing.Size(184, 22);
			this.toolStripMenuItemSelectAll.Text = "すべて選択(&A)";
			this.toolStripMenuItemSelectAll.Click += new System.EventHandler(this.toolStripMenuItemSelectAll_Click);
			// 
			// toolStripMenuItemExchangeSelection
			// 
			this.toolStripMenuItemExchangeSelection.Name = "toolStripMenuItemExchangeSelection";
			this.toolStripMenuItemExchangeSelection.Size = new System.Drawing.Size(184, 22);
			this.toolStripMenuItemExchangeSelection.Text = "選択の切り替え(&I)";
			this.toolStripMenuItemExchangeSelection.Click += new System.EventHandler(this.toolStripMenuItemExchangeSelection_Click);
			// 
			// toolStripMenuItemView
			// 
			this.toolStripMenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemOrganize,
			this.toolStripMenuItemSizeUnits});
			this.toolStripMenuItemView.Name = "toolStripMenuItemView";
			this.toolStripMenuItemView.Size = new System.Drawing.Size(58, 20);
			this.toolStripMenuItemView.Text = "表示(&V)";
			// 
			// toolStripMenuItemOrganize
			// 
			this.toolStripMenuItemOrganize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemOrderByName,
			this.toolStripMenuItemOrderByDirectory,
			this.toolStripMenuItemOrderByType,
			this.toolStripMenuItemOrderBySize,
			this.toolStripMenuItemOrderByDate});
			this.toolStripMenuItemOrganize.Name = "toolStripMenuItemOrganize";
			this.toolStripMenuItemOrganize.Size = new System.Drawing.Size(142, 22);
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
			// toolStripMenuItemOrderByDate
			// 
			this.toolStripMenuItemOrderByDate.Name = "toolStripMenuItemOrderByDate";
			this.toolStripMenuItemOrderByDate.Size = new System.Drawing.Size(135, 22);
			this.toolStripMenuItemOrderByDate.Text = "日付順(&D)";
			this.toolStripMenuItemOrderByDate.Click += new System.EventHandler(this.toolStripMenuItemOrderByDate_Click);
			// 
			// toolStripMenuItemSizeUnits
			// 
			this.toolStripMenuItemSizeUnits.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemSizeAuto,
			this.toolStripMenuItemSizeByte,
			this.toolStripMenuItemSizeKiroByte,
			this.toolStripMenuItemSizeMegaByte,
			this.toolStripMenuItemSizeGigaByte,
			this.toolStripMenuItemSizeTeraByte});
			this.toolStripMenuItemSizeUnits.Name = "toolStripMenuItemSizeUnits";
			this.toolStripMenuItemSizeUnits.Size = new System.Drawing.Size(142, 22);
			this.toolStripMenuItemSizeUnits.Text = "サイズ単位(&U)";
			this.toolStripMenuItemSizeUnits.DropDownOpening += new System.EventHandler(this.toolStripMenuItemSizeUnits_DropDownOpening);
			// 
			// toolStripMenuItemSizeAuto
			// 
			this.toolStripMenuItemSizeAuto.Name = "toolStripMenuItemSizeAuto";
			this.toolStripMenuItemSizeAuto.Size = new System.Drawing.Size(116, 22);
			this.toolStripMenuItemSizeAuto.Text = "自動(&A)";
			this.toolStripMenuItemSizeAuto.Click += new System.EventHandler(this.toolStripMenuItemSizeUnits_Click);
			// 
			// toolStripMenuItemSizeByte
			// 
			this.toolStripMenuItemSizeByte.Name = "toolStripMenuItemSizeByte";
			this.toolStripMenuItemSizeByte.Size = new System.Drawing.Size(116, 22);
			this.toolStripMenuItemSizeByte.Text = "バイト(&B)";
			this.toolStripMenuItemSizeByte.Click += new System.EventHandler(this.toolStripMenuItemSizeUnits_Click);
			// 
			// toolStripMenuItemSizeKiroByte
			// 
			this.toolStripMenuItemSizeKiroByte.Name = "toolStripMenuItemSizeKiroByte";
			this.toolStripMenuItemSizeKiroByte.Size = new System.Drawing.Size(116, 22);
			this.toolStripMenuItemSizeKiroByte.Text = "&KB";
			this.toolStripMenuItemSizeKiroByte.Click += new System.EventHandler(this.toolStripMenuItemSizeUnits_Click);
			// 
			// toolStripMenuItemSizeMegaByte
			// 
			this.toolStripMenuItemSizeMegaByte.Name = "toolStripMenuItemSizeMegaByte";
			this.toolStripMenuItemSizeMegaByte.Size = new System.Drawing.Size(116, 22);
			this.toolStripMenuItemSizeMegaByte.Text = "&MB";
			this.toolStripMenuItemSizeMegaByte.Click += new System.EventHandler(this.toolStripMenuItemSizeUnits_Click);
			// 
			// toolStripMenuItemSizeGigaByte
			// 
			this.toolStripMenuItemSizeGigaByte.Name = "toolStripMenuItemSizeGigaByte";
			this.toolStripMenuItemSizeGigaByte.Size = new System.Drawing.Size(116, 22);
			this.toolStripMenuItemSizeGigaByte.Text = "&GB";
			this.toolStripMenuItemSizeGigaByte.Click += new System.EventHandler(this.toolStripMenuItemSizeUnits_Click);
			// 
			// toolStripMenuItemSizeTeraByte
			// 
			this.toolStripMenuItemSizeTeraByte.Name = "toolStripMenuItemSizeTeraByte";
			this.toolStripMenuItemSizeTeraByte.Size = new System.Drawing.Size(116, 22);
			this.toolStripMenuItemSizeTeraByte.Text = "&TB";
			this.toolStripMenuItemSizeTeraByte.Click += new System.EventHandler(this.toolStripMenuItemSizeUnits_Click);
			// 
			// toolStripMenuItemOption
			// 
			this.toolStripMenuItemOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemCaseSensitive,
			this.toolStripMenuItemIncludeSpace,
			this.toolStripMenuItemUseRegEx,
			this.toolStripSeparator8,
			this.toolStripMenuItemPriorities,
			this.toolStripMenuItemHPMode,
			this.toolStripMenuItemProcessAsParallel,
			this.toolStripMenuItemNoProgress,
			this.toolStripMenuItemNoContinuousBlinking,
			this.toolStripSeparator9,
			this.toolStripMenuItemSaveSetting,
			this.toolStripMenuItemSaveSettingAtEnd});
			this.toolStripMenuItemOption.Name = "toolStripMenuItemOption";
			this.toolStripMenuItemOption.Size = new System.Drawing.Size(80, 20);
			this.toolStripMenuItemOption.Text = "オプション(&O)";
			// 
			// toolStripMenuItemCaseSensitive
			// 
			this.toolStripMenuItemCaseSensitive.CheckOnClick = true;
			this.toolStripMenuItemCaseSensitive.Name = "toolStripMenuItemCaseSensitive";
			this.toolStripMenuItemCaseSensitive.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemCaseSensitive.Text = "大文字と小文字の区別(&O)";
			// 
			// toolStripMenuItemIncludeSpace
			// 
			this.toolStripMenuItemIncludeSpace.CheckOnClick = true;
			this.toolStripMenuItemIncludeSpace.Name = "toolStripMenuItemIncludeSpace";
			this.toolStripMenuItemIncludeSpace.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemIncludeSpace.Text = "空白を含める(&S)";
			// 
			// toolStripMenuItemUseRegEx
			// 
			this.toolStripMenuItemUseRegEx.CheckOnClick = true;
			this.toolStripMenuItemUseRegEx.Name = "toolStripMenuItemUseRegEx";
			this.toolStripMenuItemUseRegEx.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemUseRegEx.Text = "正規表現を使用(&R)";
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(206, 6);
			// 
			// toolStripMenuItemPriorities
			// 
			this.toolStripMenuItemPriorities.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemHighestPriority,
			this.toolStripMenuItemHighPriority,
			this.toolStripMenuItemNormalPriority,
			this.toolStripMenuItemLowPriority,
			this.toolStripMenuItemLowestPriority});
			this.toolStripMenuItemPriorities.Name = "toolStripMenuItemPriorities";
			this.toolStripMenuItemPriorities.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemPriorities.Text = "検索速度(&Q)";
			// 
			// toolStripMenuItemHighestPriority
			// 
			this.toolStripMenuItemHighestPriority.Checked = true;
			this.toolStripMenuItemHighestPriority.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripMenuItemHighestPriority.Name = "toolStripMenuItemHighestPriority";
			this.toolStripMenuItemHighestPriority.Size = new System.Drawing.Size(112, 22);
			this.toolStripMenuItemHighestPriority.Text = "最高(&5)";
			this.toolStripMenuItemHighestPriority.Click += new System.EventHandler(this.toolStripMenuItemPriorities_Click);
			// 
			// toolStripMenuItemHighPriority
			// 
			this.toolStripMenuItemHighPriority.Name = "toolStripMenuItemHighPriority";
			this.toolStripMenuItemHighPriority.Size = new System.Drawing.Size(112, 22);
			this.toolStripMenuItemHighPriority.Text = "高(&4)";
			this.toolStripMenuItemHighPriority.Click += new System.EventHandler(this.toolStripMenuItemPriorities_Click);
			// 
			// toolStripMenuItemNormalPriority
			// 
			this.toolStripMenuItemNormalPriority.Name = "toolStripMenuItemNormalPriority";
			this.toolStripMenuItemNormalPriority.Size = new System.Drawing.Size(112, 22);
			this.toolStripMenuItemNormalPriority.Text = "標準(&3)";
			this.toolStripMenuItemNormalPriority.Click += new System.EventHandler(this.toolStripMenuItemPriorities_Click);
			// 
			// toolStripMenuItemLowPriority
			// 
			this.toolStripMenuItemLowPriority.Name = "toolStripMenuItemLowPriority";
			this.toolStripMenuItemLowPriority.Size = new System.Drawing.Size(112, 22);
			this.toolStripMenuItemLowPriority.Text = "低(&2)";
			this.toolStripMenuItemLowPriority.Click += new System.EventHandler(this.toolStripMenuItemPriorities_Click);
			// 
			// toolStripMenuItemLowestPriority
			// 
			this.toolStripMenuItemLowestPriority.Name = "toolStripMenuItemLowestPriority";
			this.toolStripMenuItemLowestPriority.Size = new System.Drawing.Size(112, 22);
			this.toolStripMenuItemLowestPriority.Text = "最低(&1)";
			this.toolStripMenuItemLowestPriority.Click += new System.EventHandler(this.toolStripMenuItemPriorities_Click);
			// 
			// toolStripMenuItemHPMode
			// 
			this.toolStripMenuItemHPMode.CheckOnClick = true;
			this.toolStripMenuItemHPMode.Name = "toolStripMenuItemHPMode";
			this.toolStripMenuItemHPMode.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemHPMode.Text = "ハイパフォーマンスモード(&H)";
			// 
			// toolStripMenuItemProcessAsParallel
			// 
			this.toolStripMenuItemProcessAsParallel.CheckOnClick = true;
			this.toolStripMenuItemProcessAsParallel.Name = "toolStripMenuItemProcessAsParallel";
			this.toolStripMenuItemProcessAsParallel.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemProcessAsParallel.Text = "並列処理(&P)";
			// 
			// toolStripMenuItemNoProgress
			// 
			this.toolStripMenuItemNoProgress.CheckOnClick = true;
			this.toolStripMenuItemNoProgress.Name = "toolStripMenuItemNoProgress";
			this.toolStripMenuItemNoProgress.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemNoProgress.Text = "進捗を表示しない(&N)";
			// 
			// toolStripMenuItemNoContinuousBlinking
			// 
			this.toolStripMenuItemNoContinuousBlinking.CheckOnClick = true;
			this.toolStripMenuItemNoContinuousBlinking.Name = "toolStripMenuItemNoContinuousBlinking";
			this.toolStripMenuItemNoContinuousBlinking.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemNoContinuousBlinking.Text = "点滅を継続しない(&B)";
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(206, 6);
			// 
			// toolStripMenuItemSaveSetting
			// 
			this.toolStripMenuItemSaveSetting.Name = "toolStripMenuItemSaveSetting";
			this.toolStripMenuItemSaveSetting.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemSaveSetting.Text = "設定を保存する(&T)";
			this.toolStripMenuItemSaveSetting.Click += new System.EventHandler(this.toolStripMenuItemSaveSetting_Click);
			// 
			// toolStripMenuItemSaveSettingAtEnd
			// 
			this.toolStripMenuItemSaveSettingAtEnd.CheckOnClick = true;
			this.toolStripMenuItemSaveSettingAtEnd.Name = "toolStripMenuItemSaveSettingAtEnd";
			this.toolStripMenuItemSaveSettingAtEnd.Size = new System.Drawing.Size(209, 22);
			this.toolStripMenuItemSaveSettingAtEnd.Text = "終了時に設定を保存する(&E)";
			// 
			// toolStripMenuItemHelp
			// 
			this.toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemHelp2,
			this.toolStripMenuItemVersionInfo});
			this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
			this.toolStripMenuItemHelp.Size = new System.Drawing.Size(65, 20);
			this.toolStripMenuItemHelp.Text = "ヘルプ(&H)";
			// 
			// toolStripMenuItemHelp2
			// 
			this.toolStripMenuItemHelp2.Name = "toolStripMenuItemHelp2";
			this.toolStripMenuItemHelp2.Size = new System.Drawing.Size(167, 22);
			this.toolStripMenuItemHelp2.Text = "ヘルプ(&H)...";
			this.toolStripMenuItemHelp2.Click += new System.EventHandler(this.toolStripMenuItemHelp2_Click);
			// 
			// toolStripMenuItemVersionInfo
			// 
			this.toolStripMenuItemVersionInfo.Name = "toolStripMenuItemVersionInfo";
			this.toolStripMenuItemVersionInfo.Size = new System.Drawing.Size(167, 22);
			this.toolStripMenuItemVersionInfo.Text = "バージョン情報(&A)...";
			this.toolStripMenuItemVersionInfo.Click += new System.EventHandler(this.toolStripMenuItemVersionInfo_Click);
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.tabPage1);
			this.tabControl.Controls.Add(this.tabPage2);
			this.tabControl.Controls.Add(this.tabPage3);
			this.tabControl.Location = new System.Drawing.Point(12, 29);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(485, 139);
			this.tabControl.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.panelNameAndLocation);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(477, 113);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "名前と場所";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// panelNameAndLocation
			// 
			this.panelNameAndLocation.Controls.Add(this.buttonRefer);
			this.panelNameAndLocation.Controls.Add(this.checkBoxSearchSubFolder);
			this.panelNameAndLocation.Controls.Add(this.comboBoxLocation);
			this.panelNameAndLocation.Controls.Add(this.labelLocation);
			this.panelNameAndLocation.Controls.Add(this.comboBoxEncoding);
			this.panelNameAndLocation.Controls.Add(this.textBoxContainedText);
			this.panelNameAndLocation.Controls.Add(this.labelContainedText);
			this.panelNameAndLocation.Controls.Add(this.comboBoxName);
			this.panelNameAndLocation.Controls.Add(this.labelName);
			this.panelNameAndLocation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNameAndLocation.Location = new System.Drawing.Point(3, 3);
			this.panelNameAndLocation.Name = "panelNameAndLocation";
			this.panelNameAndLocation.Size = new System.Drawing.Size(471, 107);
			this.panelNameAndLocation.TabIndex = 0;
			// 
			// buttonRefer
			// 
			this.buttonRefer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRefer.Location = new System.Drawing.Point(383, 81);
			this.buttonRefer.Name = "buttonRefer";
			this.buttonRefer.Size = new System.Drawing.Size(85, 23);
			this.buttonRefer.TabIndex = 8;
			this.buttonRefer.Text = "参照(&B)";
			this.buttonRefer.UseVisualStyleBackColor = true;
			this.buttonRefer.Click += new System.EventHandler(this.buttonRefer_Click);
			// 
			// checkBoxSearchSubFolder
			// 
			this.checkBoxSearchSubFolder.AutoSize = true;
			this.checkBoxSearchSubFolder.Location = new System.Drawing.Point(109, 85);
			this.checkBoxSearchSubFolder.Name = "checkBoxSearchSubFolder";
			this.checkBoxSearchSubFolder.Size = new System.Drawing.Size(124, 16);
			this.checkBoxSearchSubFolder.TabIndex = 7;
			this.checkBoxSearchSubFolder.Text = "サブフォルダも探す(&S)";
			this.checkBoxSearchSubFolder.UseVisualStyleBackColor = true;
			// 
			// comboBoxLocation
			// 
			this.comboBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxLocation.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxLocation.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
			this.comboBoxLocation.FormattingEnabled = true;
			this.comboBoxLocation.Items.AddRange(new object[] {
			"マイ コンピュータ"});
			this.comboBoxLocation.Location = new System.Drawing.Point(109, 55);
			this.comboBoxLocation.MaxDropDownItems = 30;
			this.comboBoxLocation.Name = "comboBoxLocation";
			this.comboBoxLocation.Size = new System.Drawing.Size(359, 20);
			this.comboBoxLocation.TabIndex = 6;
			// 
			// labelLocation
			// 
			this.labelLocation.AutoSize = true;
			this.labelLocation.Location = new System.Drawing.Point(3, 60);
			this.labelLocation.Name = "labelLocation";
			this.labelLocation.Size = new System.Drawing.Size(67, 12);
			this.labelLocation.TabIndex = 5;
			this.labelLocation.Text = "探す場所(&L):";
			// 
			// comboBoxEncoding
			// 
			this.comboBoxEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEncoding.FormattingEnabled = true;
			this.comboBoxEncoding.Items.AddRange(new object[] {
			"ANSI",
			"ASCII",
			"Big Endian",
			"Unicode",
			"UTF32",
			"UTF7",
			"UTF8"});
			this.comboBoxEncoding.Location = new System.Drawing.Point(347, 29);
			this.comboBoxEncoding.Name = "comboBoxEncoding";
			this.comboBoxEncoding.Size = new System.Drawing.Size(121, 20);
			this.comboBoxEncoding.TabIndex = 4;
			// 
			// textBoxContainedText
			// 
			this.textBoxContainedText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxContainedText.Location = new System.Drawing.Point(109, 29);
			this.textBoxContainedText.Name = "textBoxContainedText";
			this.textBoxContainedText.Size = new System.Drawing.Size(232, 19);
			this.textBoxContainedText.TabIndex = 3;
			// 
			// labelContainedText
			// 
			this.labelContainedText.AutoSize = true;
			this.labelContainedText.Location = new System.Drawing.Point(3, 32);
			this.labelContainedText.Name = "labelContainedText";
			this.labelContainedText.Size = new System.Drawing.Size(100, 12);
			this.labelContainedText.TabIndex = 2;
			this.labelContainedText.Text = "含まれる文字列(&C):";
			// 
			// comboBoxName
			// 
			this.comboBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxName.CausesValidation = false;
			this.comboBoxName.FormattingEnabled = true;
			this.comboBoxName.Location = new System.Drawing.Point(109, 3);
			this.comboBoxName.MaxDropDownItems = 30;
			this.comboBoxName.Name = "comboBoxName";
			this.comboBoxName.Size = new System.Drawing.Size(359, 20);
			this.comboBoxName.TabIndex = 1;
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(3, 6);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(47, 12);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "名前(&N):";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.panelDate);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(477, 113);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "日付";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// panelDate
			// 
			this.panelDate.Controls.Add(this.panelLimitTime);
			this.panelDate.Controls.Add(this.comboBoxTimeOfAttributes);
			this.panelDate.Controls.Add(this.checkBoxLimitDateRange);
			this.panelDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDate.Location = new System.Drawing.Point(3, 3);
			this.panelDate.Margin = new System.Windows.Forms.Padding(0);
			this.panelDate.Name = "panelDate";
			this.panelDate.Size = new System.Drawing.Size(471, 107);
			this.panelDate.TabIndex = 0;
			// 
			// panelLimitTime
			// 
			this.panelLimitTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.panelLimitTime.Controls.Add(this.labelDays);
			this.panelLimitTime.Controls.Add(this.numericUpDownDays);
			this.panelLimitTime.Controls.Add(this.radioButtonDays);
			this.panelLimitTime.Controls.Add(this.labelMonths);
			this.panelLimitTime.Controls.Add(this.numericUpDownMonths);
			this.panelLimitTime.Controls.Add(this.radioButtonMonths);
			this.panelLimitTime.Controls.Add(this.dateTimePicker2);
			this.panelLimitTime.Controls.Add(this.labelFrom);
			this.panelLimitTime.Controls.Add(this.dateTimePicker1);
			this.panelLimitTime.Controls.Add(this.radioButtonDayRange);
			this.panelLimitTime.Enabled = false;
			this.panelLimitTime.Location = new System.Drawing.Point(0, 26);
			this.panelLimitTime.Margin = new System.Windows.Forms.Padding(0);
			this.panelLimitTime.Name = "panelLimitTime";
			this.panelLimitTime.Size = new System.Drawing.Size(471, 81);
			this.panelLimitTime.TabIndex = 2;
			// 
			// labelDays
			// 
			this.labelDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelDays.AutoSize = true;
			this.labelDays.Location = new System.Drawing.Point(259, 55);
			this.labelDays.Name = "labelDays";
			this.labelDays.Size = new System.Drawing.Size(29, 12);
			this.labelDays.TabIndex = 9;
			this.labelDays.Text = "日間";
			// 
			// numericUpDownDays
			// 
			this.numericUpDownDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDownDays.Enabled = false;
			this.numericUpDownDays.Location = new System.Drawing.Point(193, 53);
			this.numericUpDownDays.Maximum = new decimal(new int[] {
			65536,
			0,
			0,
			0});
			this.numericUpDownDays.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDownDays.Name = "numericUpDownDays";
			this.numericUpDownDays.Size = new System.Drawing.Size(60, 19);
			this.numericUpDownDays.TabIndex = 8;
			this.numericUpDownDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownDays.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// radioButtonDays
			// 
			this.radioButtonDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonDays.AutoSize = true;
			this.radioButtonDays.Location = new System.Drawing.Point(100, 53);
			this.radioButtonDays.Name = "radioButtonDays";
			this.radioButtonDays.Size = new System.Drawing.Size(63, 16);
			this.radioButtonDays.TabIndex = 7;
			this.radioButtonDays.Text = "過去(&D)";
			this.radioButtonDays.UseVisualStyleBackColor = true;
			this.radioButtonDays.CheckedChanged += new System.EventHandler(this.radioButtonDays_CheckedChanged);
			// 
			// labelMonths
			// 
			this.labelMonths.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMonths.AutoSize = true;
			this.labelMonths.Location = new System.Drawing.Point(259, 30);
			this.labelMonths.Name = "labelMonths";
			this.labelMonths.Size = new System.Drawing.Size(39, 12);
			this.labelMonths.TabIndex = 6;
			this.labelMonths.Text = "か月間";
			// 
			// numericUpDownMonths
			// 
			this.numericUpDownMonths.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDownMonths.Enabled = false;
			this.numericUpDownMonths.Location = new System.Drawing.Point(193, 28);
			this.numericUpDownMonths.Maximum = new decimal(new int[] {
			65536,
			0,
			0,
			0});
			this.numericUpDownMonths.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDownMonths.Name = "numericUpDownMonths";
			this.numericUpDownMonths.Size = new System.Drawing.Size(60, 19);
			this.numericUpDownMonths.TabIndex = 5;
			this.numericUpDownMonths.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownMonths.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// radioButtonMonths
			// 
			this.radioButtonMonths.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonMonths.AutoSize = true;
			this.radioButtonMonths.Location = new System.Drawing.Point(100, 28);
			this.radioButtonMonths.Name = "radioButtonMonths";
			this.radioButtonMonths.Size = new System.Drawing.Size(62, 16);
			this.radioButtonMonths.TabIndex = 4;
			this.radioButtonMonths.Text = "過去(&S)";
			this.radioButtonMonths.UseVisualStyleBackColor = true;
			this.radioButtonMonths.CheckedChanged += new System.EventHandler(this.radioButtonMonths_CheckedChanged);
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dateTimePicker2.Location = new System.Drawing.Point(348, 3);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(120, 19);
			this.dateTimePicker2.TabIndex = 3;
			// 
			// labelFrom
			// 
			this.labelFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelFrom.AutoSize = true;
			this.labelFrom.Location = new System.Drawing.Point(319, 8);
			this.labelFrom.Name = "labelFrom";
			this.labelFrom.Size = new System.Drawing.Size(23, 12);
			this.labelFrom.TabIndex = 2;
			this.labelFrom.Text = "から";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dateTimePicker1.Location = new System.Drawing.Point(193, 3);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(120, 19);
			this.dateTimePicker1.TabIndex = 1;
			// 
			// radioButtonDayRange
			// 
			this.radioButtonDayRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonDayRange.AutoSize = true;
			this.radioButtonDayRange.Checked = true;
			this.radioButtonDayRange.Location = new System.Drawing.Point(100, 6);
			this.radioButtonDayRange.Name = "radioButtonDayRange";
			this.radioButtonDayRange.Size = new System.Drawing.Size(87, 16);
			this.radioButtonDayRange.TabIndex = 0;
			this.radioButtonDayRange.TabStop = true;
			this.radioButtonDayRange.Text = "日付指定(&B)";
			this.radioButtonDayRange.UseVisualStyleBackColor = true;
			this.radioButtonDayRange.CheckedChanged += new System.EventHandler(this.radioButtonDayRange_CheckedChanged);
			// 
			// comboBoxTimeOfAttributes
			// 
			this.comboBoxTimeOfAttributes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTimeOfAttributes.Enabled = false;
			this.comboBoxTimeOfAttributes.FormattingEnabled = true;
			this.comboBoxTimeOfAttributes.Items.AddRange(new object[] {
			"変更されたファイル",
			"作成されたファイル",
			"アクセスされたファイル"});
			this.comboBoxTimeOfAttributes.Location = new System.Drawing.Point(204, 3);
			this.comboBoxTimeOfAttributes.Name = "comboBoxTimeOfAttributes";
			this.comboBoxTimeOfAttributes.Size = new System.Drawing.Size(121, 20);
			this.comboBoxTimeOfAttributes.TabIndex = 1;
			// 
			// checkBoxLimitDateRange
			// 
			this.checkBoxLimitDateRange.AutoSize = true;
			this.checkBoxLimitDateRange.Location = new System.Drawing.Point(3, 5);
			this.checkBoxLimitDateRange.Name = "checkBoxLimitDateRange";
			this.checkBoxLimitDateRange.Size = new System.Drawing.Size(195, 16);
			this.checkBoxLimitDateRange.TabIndex = 0;
			this.checkBoxLimitDateRange.Text = "一定期間内の次のファイルすべて(&N)";
			this.checkBoxLimitDateRange.UseVisualStyleBackColor = true;
			this.checkBoxLimitDateRange.CheckedChanged += new System.EventHandler(this.checkBoxLimitDateRange_CheckedChanged);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.panelOthers);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(477, 113);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "その他";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// panelOthers
			// 
			this.panelOthers.Controls.Add(this.attributeFilterReadOnly);
			this.panelOthers.Controls.Add(this.labelReadOnly);
			this.panelOthers.Controls.Add(this.attributeFilterSystem);
			this.panelOthers.Controls.Add(this.labelSystem);
			this.panelOthers.Controls.Add(this.checkBoxApplyAttributeSubFolder);
			this.panelOthers.Controls.Add(this.attributeFilterHidden);
			this.panelOthers.Controls.Add(this.labelHidden);
			this.panelOthers.Controls.Add(this.attributeFilterArchive);
			this.panelOthers.Controls.Add(this.labelArchive);
			this.panelOthers.Controls.Add(this.labelAttributes);
			this.panelOthers.Controls.Add(this.sizeSelector2);
			this.panelOthers.Controls.Add(this.sizeSelector1);
			this.panelOthers.Controls.Add(this.labelSizeRange);
			this.panelOthers.Controls.Add(this.comboBoxFileType);
			this.panelOthers.Controls.Add(this.labelFileType);
			this.panelOthers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOthers.Location = new System.Drawing.Point(3, 3);
			this.panelOthers.Margin = new System.Windows.Forms.Padding(0);
			this.panelOthers.Name = "panelOthers";
			this.panelOthers.Size = new System.Drawing.Size(471, 107);
			this.panelOthers.TabIndex = 0;
			// 
			// attributeFilterReadOnly
			// 
			this.attributeFilterReadOnly.AutoSize = true;
			this.attributeFilterReadOnly.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.attributeFilterReadOnly.Filter = brarora.SearchSetting.AttributeFilter.None;
			this.attributeFilterReadOnly.Location = new System.Drawing.Point(372, 77);
			this.attributeFilterReadOnly.Name = "attributeFilterReadOnly";
			this.attributeFilterReadOnly.Size = new System.Drawing.Size(96, 16);
			this.attributeFilterReadOnly.TabIndex = 14;
			// 
			// labelReadOnly
			// 
			this.labelReadOnly.AutoSize = true;
			this.labelReadOnly.Location = new System.Drawing.Point(276, 79);
			this.labelReadOnly.Name = "labelReadOnly";
			this.labelReadOnly.Size = new System.Drawing.Size(90, 12);
			this.labelReadOnly.TabIndex = 13;
			this.labelReadOnly.Text = "読み取り専用(&R):";
			// 
			// attributeFilterSystem
			// 
			this.attributeFilterSystem.AutoSize = true;
			this.attributeFilterSystem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.attributeFilterSystem.Filter = brarora.SearchSetting.AttributeFilter.None;
			this.attributeFilterSystem.Location = new System.Drawing.Point(174, 77);
			this.attributeFilterSystem.Name = "attributeFilterSystem";
			this.attributeFilterSystem.Size = new System.Drawing.Size(96, 16);
			this.attributeFilterSystem.TabIndex = 12;
			// 
			// labelSystem
			// 
			this.labelSystem.AutoSize = true;
			this.labelSystem.Location = new System.Drawing.Point(99, 79);
			this.labelSystem.Name = "labelSystem";
			this.labelSystem.Size = new System.Drawing.Size(60, 12);
			this.labelSystem.TabIndex = 11;
			this.labelSystem.Text = "システム(&Y):";
			// 
			// checkBoxApplyAttributeSubFolder
			// 
			this.checkBoxApplyAttributeSubFolder.AutoSize = true;
			this.checkBoxApplyAttributeSubFolder.Location = new System.Drawing.Point(5, 79);
			this.checkBoxApplyAttributeSubFolder.Name = "checkBoxApplyAttributeSubFolder";
			this.checkBoxApplyAttributeSubFolder.Size = new System.Drawing.Size(94, 16);
			this.checkBoxApplyAttributeSubFolder.TabIndex = 10;
			this.checkBoxApplyAttributeSubFolder.Text = "サブフォルダ(&C)";
			this.checkBoxApplyAttributeSubFolder.UseVisualStyleBackColor = true;
			// 
			// attributeFilterHidden
			// 
			this.attributeFilterHidden.AutoSize = true;
			this.attributeFilterHidden.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.attributeFilterHidden.Filter = brarora.SearchSetting.AttributeFilter.None;
			this.attributeFilterHidden.Location = new System.Drawing.Point(372, 55);
			this.attributeFilterHidden.Name = "attributeFilterHidden";
			this.attributeFilterHidden.Size = new System.Drawing.Size(96, 16);
			this.attributeFilterHidden.TabIndex = 9;
			// 
			// labelHidden
			// 
			this.labelHidden.AutoSize = true;
			this.labelHidden.Location = new System.Drawing.Point(288, 57);
			this.labelHidden.Name = "labelHidden";
			this.labelHidden.Size = new System.Drawing.Size(78, 12);
			this.labelHidden.TabIndex = 8;
			this.labelHidden.Text = "隠しファイル(&H):";
			// 
			// attributeFilterArchive
			// 
			this.attributeFilterArchive.AutoSize = true;
			this.attributeFilterArchive.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.attributeFilterArchive.Filter = brarora.SearchSetting.AttributeFilter.None;
			this.attributeFilterArchive.Location = new System.Drawing.Point(174, 55);
			this.attributeFilterArchive.Name = "attributeFilterArchive";
			this.attributeFilterArchive.Size = new System.Drawing.Size(96, 16);
			this.attributeFilterArchive.TabIndex = 7;
			// 
			// labelArchive
			// 
			this.labelArchive.AutoSize = true;
			this.labelArchive.Location = new System.Drawing.Point(99, 57);
			this.labelArchive.Name = "labelArchive";
			this.labelArchive.Size = new System.Drawing.Size(69, 12);
			this.labelArchive.TabIndex = 6;
			this.labelArchive.Text = "アーカイブ(&A):";
			// 
			// labelAttributes
			// 
			this.labelAttributes.AutoSize = true;
			this.labelAttributes.Location = new System.Drawing.Point(3, 57);
			this.labelAttributes.Name = "labelAttributes";
			this.labelAttributes.Size = new System.Drawing.Size(31, 12);
			this.labelAttributes.TabIndex = 5;
			this.labelAttributes.Text = "属性:";
			// 
			// sizeSelector2
			// 
			this.sizeSelector2.DisplayValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.sizeSelector2.Limitation = brarora.SearchSetting.Limitation.All;
			this.sizeSelector2.Location = new System.Drawing.Point(285, 29);
			this.sizeSelector2.MaximumSize = new System.Drawing.Size(180, 20);
			this.sizeSelector2.MinimumSize = new System.Drawing.Size(180, 20);
			this.sizeSelector2.Name = "sizeSelector2";
			this.sizeSelector2.Size = new System.Drawing.Size(180, 20);
			this.sizeSelector2.TabIndex = 4;
			this.sizeSelector2.Unit = brarora.SizeUnits.Byte;
			// 
			// sizeSelector1
			// 
			this.sizeSelector1.DisplayValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.sizeSelector1.Limitation = brarora.SearchSetting.Limitation.All;
			this.sizeSelector1.Location = new System.Drawing.Point(99, 29);
			this.sizeSelector1.MaximumSize = new System.Drawing.Size(180, 20);
			this.sizeSelector1.MinimumSize = new System.Drawing.Size(180, 20);
			this.sizeSelector1.Name = "sizeSelector1";
			this.sizeSelector1.Size = new System.Drawing.Size(180, 20);
			this.sizeSelector1.TabIndex = 3;
			this.sizeSelector1.Unit = brarora.SizeUnits.Byte;
			// 
			// labelSizeRange
			// 
			this.labelSizeRange.AutoSize = true;
			this.labelSizeRange.Location = new System.Drawing.Point(3, 32);
			this.labelSizeRange.Name = "labelSizeRange";
			this.labelSizeRange.Size = new System.Drawing.Size(85, 12);
			this.labelSizeRange.TabIndex = 2;
			this.labelSizeRange.Text = "サイズの範囲(&S):";
			// 
			// comboBoxFileType
			// 
			this.comboBoxFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFileType.FormattingEnabled = true;
			this.comboBoxFileType.Items.AddRange(new object[] {
			"すべてのファイルとフォルダ",
			"ファイル",
			"フォルダ"});
			this.comboBoxFileType.Location = new System.Drawing.Point(99, 3);
			this.comboBoxFileType.MaxDropDownItems = 30;
			this.comboBoxFileType.Name = "comboBoxFileType";
			this.comboBoxFileType.Size = new System.Drawing.Size(369, 20);
			this.comboBoxFileType.TabIndex = 1;
			// 
			// labelFileType
			// 
			this.labelFileType.AutoSize = true;
			this.labelFileType.Location = new System.Drawing.Point(3, 6);
			this.labelFileType.Name = "labelFileType";
			this.labelFileType.Size = new System.Drawing.Size(90, 12);
			this.labelFileType.TabIndex = 0;
			this.labelFileType.Text = "ファイルの種類(&T):";
			// 
			// buttonBeginSearch
			// 
			this.buttonBeginSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBeginSearch.Location = new System.Drawing.Point(503, 49);
			this.buttonBeginSearch.Name = "buttonBeginSearch";
			this.buttonBeginSearch.Size = new System.Drawing.Size(85, 23);
			this.buttonBeginSearch.TabIndex = 2;
			this.buttonBeginSearch.Text = "検索開始(&I)";
			this.buttonBeginSearch.UseVisualStyleBackColor = true;
			this.buttonBeginSearch.Click += new System.EventHandler(this.buttonBeginSearch_Click);
			// 
			// buttonQuit
			// 
			this.buttonQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonQuit.Enabled = false;
			this.buttonQuit.Location = new System.Drawing.Point(503, 78);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(85, 23);
			this.buttonQuit.TabIndex = 3;
			this.buttonQuit.Text = "終了(&P)";
			this.buttonQuit.UseVisualStyleBackColor = true;
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// buttonClearCondition
			// 
			this.buttonClearCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClearCondition.Location = new System.Drawing.Point(503, 107);
			this.buttonClearCondition.Name = "buttonClearCondition";
			this.buttonClearCondition.Size = new System.Drawing.Size(85, 23);
			this.buttonClearCondition.TabIndex = 4;
			this.buttonClearCondition.Text = "新しい条件(&W)";
			this.buttonClearCondition.UseVisualStyleBackColor = true;
			this.buttonClearCondition.Click += new System.EventHandler(this.buttonClearCondition_Click);
			// 
			// fileView
			// 
			this.fileView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.fileView.ColumnOrder = new int[] {
			0,
			1,
			2,
			3,
			4,
			5,
			6};
			this.fileView.ColumnWidths = new int[] {
			116,
			116,
			116,
			116,
			116,
			116,
			116};
			this.fileView.Location = new System.Drawing.Point(12, 174);
			this.fileView.Name = "fileView";
			this.fileView.OpenFileLimit = ((uint)(10u));
			this.fileView.RightClickMenu = this.contextMenuStrip;
			this.fileView.Size = new System.Drawing.Size(576, 198);
			this.fileView.SizeUnit = brarora.SizeUnits.Auto;
			this.fileView.TabIndex = 5;
			this.fileView.UpdateCount = ((uint)(10u));
			this.fileView.UpdateInterval = 250;
			this.fileView.DialogRequired += new brarora.FileView.DialogRequiredEventHandler(this.fileView_DialogRequired);
			this.fileView.ErrorOccurred += new brarora.FileView.ErrorOccurredEventHandler(this.fileView_ErrorOccurred);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemOpen2,
			this.toolStripMenuItemOpenPlace2,
			this.toolStripMenuItemSearchThere2,
			this.toolStripSeparator10,
			this.toolStripMenuItemSend2,
			this.toolStripSeparator11,
			this.toolStripMenuItemCut2,
			this.toolStripMenuItemCopy2,
			this.toolStripMenuItemDelete2,
			this.toolStripMenuItemRename2,
			this.toolStripSeparator12,
			this.toolStripMenuItemProperty2});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.contextMenuStrip.Size = new System.Drawing.Size(152, 220);
			// 
			// toolStripMenuItemOpen2
			// 
			this.toolStripMenuItemOpen2.Name = "toolStripMenuItemOpen2";
			this.toolStripMenuItemOpen2.Size = new System.Drawing.Size(151, 22);
			this.toolStripMenuItemOpen2.Text = "開く(&O)";
			this.toolStripMenuItemOpen2.Click += new System.EventHandler(this.toolStripMenuItemOpen_Click);
			// 
			// toolStripMenuItemOpenPlace2
			// 
			this.toolStripMenuItemOpenPlace2.Name = "toolStripMenuItemOpenPlace2";
			this.toolStripMenuItemOpenPlace2.Size = new System.Drawing.Size(151, 22);
			this.toolStripMenuItemOpenPlace2.Text = "場所を開く(&I)";
			this.toolStripMenuItemOpenPlace2.Click += new System.EventHandler(this.toolStripMenuItemOpenPlace_Click);
			// 
			// toolStripMenuItemSearchThere2
			// 
			this.toolStripMenuItemSearchThere2.Name = "toolStripMenuItemSearchThere2";
			this.toolStripMenuItemSearchThere2.Size = new System.Drawing.Size(151, 22);
			this.toolStripMenuItemSearchThere2.Text = "場所を検索(&S)";
			this.toolStripMenuItemSearchThere2.Click += new System.EventHandler(this.toolStripMenuItemSearchThere_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(148, 6);
			// 
			// toolStripMenuItemSend2
			// 
			this.toolStripMenuItemSend2.Name = "toolStripMenuItemSend2";
			this.toolStripMenuItemSend2.Size = new System.Drawing.Size(151, 22);
			this.toolStripMenuItemSend2.Text = "送る(&N)";
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(148, 6);
			// 
			// toolStripMenuItemCut2
			// 
			this.toolStripMenuItemCut2.Name = "toolStripMenuItemCut2";
			this.toolStripMenuItemCut2.Size = new System.Drawing.Size(151, 22);
			this.toolStripMenuItemCut2.Text = "切り取り(&T)";
			this.toolStripMenuItemCut2.Click += new System.EventHandler(this.toolStripMenuItemCut_Click);
			// 
			// toolStripMenuItemCopy2
			// 
			this.toolStripMenuItemCopy2.Name = "toolStripMenuItemCopy2";
			this.toolStripMenuItemCopy2.Size = new System.Drawing.Size(151, 22);
			this.toolStripMenuItemCopy2.Text = "コピー(&C)";
			this.toolStripMenuItemCopy2.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
			// 
			// toolStripMenuItemDelete2
			// 
			this.toolStripMenuItemDelete2.Name = "toolStripMenuItemDelete2";
			this.toolStripMenuItemDelete2.Size = new System.Drawing.Size(151, 22);
			this.toolStripMenuItemDelete2.Text = "削除(&D)";
			this.toolStripMenuItemDelete2.Click += new System.EventHandler(this.toolStripMenuItemDelete_Click);
			// 
			// toolStripMenuItemRename2
			// 
			this.toolStripMenuItemRename2.Name = "toolStripMenuItemRename2";
			this.toolStripMenuItemRename2.Size = new System.Drawing.Size(151, 22);
			this.toolStripMenuItemRename2.Text = "名前の変更(&M)";
			this.toolStripMenuItemRename2.Click += new System.EventHandler(this.toolStripMenuItemRename_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(148, 6);
			// 
			// toolStripMenuItemProperty2
			// 
			this.toolStripMenuItemProperty2.Name = "toolStripMenuItemProperty2";
			this.toolStripMenuItemProperty2.Size = new System.Drawing.Size(151, 22);
			this.toolStripMenuItemProperty2.Text = "プロパティ(&R)";
			this.toolStripMenuItemProperty2.Click += new System.EventHandler(this.toolStripMenuItemProperty_Click);
			// 
			// statusStrip
			// 
			this.statusStrip.AutoSize = false;
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel,
			this.toolStripProgressBar});
			this.statusStrip.Location = new System.Drawing.Point(0, 378);
			this.statusStrip.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.ShowItemToolTips = true;
			this.statusStrip.Size = new System.Drawing.Size(600, 22);
			this.statusStrip.TabIndex = 6;
			// 
			// toolStripStatusLabel
			// 
			this.toolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabel.Name = "toolStripStatusLabel";
			this.toolStripStatusLabel.Size = new System.Drawing.Size(483, 17);
			this.toolStripStatusLabel.Spring = true;
			this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripProgressBar
			// 
			this.toolStripProgressBar.Maximum = 1;
			this.toolStripProgressBar.Name = "toolStripProgressBar";
			this.toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
			this.toolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// fileSystemWatcher
			// 
			this.fileSystemWatcher.EnableRaisingEvents = true;
			this.fileSystemWatcher.SynchronizingObject = this;
			this.fileSystemWatcher.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher_Changed);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Filter = "PFFS検索条件ファイル|*.brarora|すべてのファイル|*.*";
			this.saveFileDialog.Title = "検索条件を保存";
			// 
			// searchEngine
			// 
			this.searchEngine.Owner = this;
			this.searchEngine.DirectorySearched += new brarora.SearchEngine.DirectorySearchedEventHandler(this.searchEngine_DirectorySearched);
			this.searchEngine.ErrorOccurred += new brarora.SearchEngine.ErrorOccurredEventHandler(this.searchEngine_ErrorOccurred);
			this.searchEngine.FileFound += new brarora.SearchEngine.FileFoundEventHandler(this.searchEngine_FileFound);
			this.searchEngine.SearchBegan += new brarora.SearchEngine.SearchBeganEventHandler(this.searchEngine_SearchBegan);
			this.searchEngine.SearchCompleted += new brarora.SearchEngine.SearchCompletedEventHandler(this.searchEngine_SearchCompleted);
			this.searchEngine.SearchPrepared += new brarora.SearchEngine.SearchPreparedEventHandler(this.searchEngine_SearchPrepared);
			// 
			// selectDirectoryDialog
			// 
			this.selectDirectoryDialog.DirectoryName = null;
			// 
			// FormMain
			// 
			this.AcceptButton = this.buttonBeginSearch;
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.fileView);
			this.Controls.Add(this.buttonClearCondition);
			this.Controls.Add(this.buttonQuit);
			this.Controls.Add(this.buttonBeginSearch);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.menuStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip;
			this.MinimumSize = new System.Drawing.Size(600, 202);
			this.Name = "FormMain";
			this.Text = "PF File Search";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formClosing);
			this.Load += new System.EventHandler(this.load);
			this.Shown += new System.EventHandler(this.shown);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.dragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.dragEnter);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.keyDown);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.tabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.panelNameAndLocation.ResumeLayout(false);
			this.panelNameAndLocation.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.panelDate.ResumeLayout(false);
			this.panelDate.PerformLayout();
			this.panelLimitTime.ResumeLayout(false);
			this.panelLimitTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDays)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonths)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.panelOthers.ResumeLayout(false);
			this.panelOthers.PerformLayout();
			this.contextMenuStrip.ResumeLayout(false);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSend;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRename;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProperty;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenPlace;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSearchThere;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveCondition;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddRightClickMenu;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenHistory;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClose;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEdit;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCut;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAll;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExchangeSelection;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemView;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrganize;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrderByName;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrderByDirectory;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrderByType;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrderBySize;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrderByDate;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSizeUnits;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSizeAuto;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSizeByte;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSizeKiroByte;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSizeMegaByte;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSizeGigaByte;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSizeTeraByte;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOption;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCaseSensitive;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemIncludeSpace;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUseRegEx;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPriorities;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHighestPriority;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHighPriority;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNormalPriority;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLowPriority;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLowestPriority;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHPMode;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProcessAsParallel;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNoProgress;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNoContinuousBlinking;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveSetting;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveSettingAtEnd;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelp;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelp2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVersionInfo;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Panel panelNameAndLocation;
		private System.Windows.Forms.Button buttonRefer;
		private System.Windows.Forms.CheckBox checkBoxSearchSubFolder;
		private System.Windows.Forms.ComboBox comboBoxLocation;
		private System.Windows.Forms.Label labelLocation;
		private System.Windows.Forms.ComboBox comboBoxEncoding;
		private System.Windows.Forms.TextBox textBoxContainedText;
		private System.Windows.Forms.Label labelContainedText;
		private System.Windows.Forms.ComboBox comboBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Panel panelDate;
		private System.Windows.Forms.Panel panelLimitTime;
		private System.Windows.Forms.Label labelDays;
		private System.Windows.Forms.NumericUpDown numericUpDownDays;
		private System.Windows.Forms.RadioButton radioButtonDays;
		private System.Windows.Forms.Label labelMonths;
		private System.Windows.Forms.NumericUpDown numericUpDownMonths;
		private System.Windows.Forms.RadioButton radioButtonMonths;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.Label labelFrom;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.RadioButton radioButtonDayRange;
		private System.Windows.Forms.ComboBox comboBoxTimeOfAttributes;
		private System.Windows.Forms.CheckBox checkBoxLimitDateRange;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Panel panelOthers;
		private brarora.AttributeFilterSelector attributeFilterReadOnly;
		private System.Windows.Forms.Label labelReadOnly;
		private brarora.AttributeFilterSelector attributeFilterSystem;
		private System.Windows.Forms.Label labelSystem;
		private System.Windows.Forms.CheckBox checkBoxApplyAttributeSubFolder;
		private brarora.AttributeFilterSelector attributeFilterHidden;
		private System.Windows.Forms.Label labelHidden;
		private brarora.AttributeFilterSelector attributeFilterArchive;
		private System.Windows.Forms.Label labelArchive;
		private System.Windows.Forms.Label labelAttributes;
		private brarora.SizeSelector sizeSelector2;
		private brarora.SizeSelector sizeSelector1;
		private System.Windows.Forms.Label labelSizeRange;
		private System.Windows.Forms.ComboBox comboBoxFileType;
		private System.Windows.Forms.Label labelFileType;
		private System.Windows.Forms.Button buttonBeginSearch;
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.Button buttonClearCondition;
		private brarora.FileView fileView;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenPlace2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSearchThere2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSend2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCut2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRename2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProperty2;
		private System.IO.FileSystemWatcher fileSystemWatcher;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private brarora.SearchEngine searchEngine;
		private System.Windows.Forms.SelectDirectoryDialog selectDirectoryDialog;
		private System.Windows.Forms.ToolTip toolTip;
	}
}

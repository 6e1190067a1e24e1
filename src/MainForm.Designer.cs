namespace Dcide
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemNew = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemDownload = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemClose = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemSave = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSaveDiagram = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRecentFilesDivider = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemRecentFiles = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRecentFile1 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRecentFile2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRecentFile3 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRecentFile4 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRecentFile5 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRecentFile6 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRecentFile7 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRecentFile8 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRecentFile9 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRecentFile10 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRedo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemCut = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemInsertConstant = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemInsertVariable = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemAddSelfReference = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemInsertSeries = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemInsertInfluence = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemZoomIn = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemZoomOut = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemShowTree = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemDisplayPrintArea = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.panelApplication = new System.Windows.Forms.Panel();
			this.tabControlMain = new System.Windows.Forms.TabControl();
			this.tabPageDesign = new System.Windows.Forms.TabPage();
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.treeViewMain = new System.Windows.Forms.TreeView();
			this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
			this.graphicalPanelMain = new Dcide.GraphicalPanel();
			this.panelTop = new System.Windows.Forms.Panel();
			this.buttonAddSelfReference = new System.Windows.Forms.Button();
			this.buttonGotoLast = new System.Windows.Forms.Button();
			this.buttonGotoFirst = new System.Windows.Forms.Button();
			this.buttonGotoNext = new System.Windows.Forms.Button();
			this.buttonGotoPrevious = new System.Windows.Forms.Button();
			this.comboBoxOption = new System.Windows.Forms.ComboBox();
			this.buttonProperties = new System.Windows.Forms.Button();
			this.buttonZoomOut = new System.Windows.Forms.Button();
			this.buttonZoomIn = new System.Windows.Forms.Button();
			this.buttonAddInfluence = new System.Windows.Forms.Button();
			this.buttonAddSeries = new System.Windows.Forms.Button();
			this.buttonAddVariable = new System.Windows.Forms.Button();
			this.buttonAddConstant = new System.Windows.Forms.Button();
			this.tabPageSolution = new System.Windows.Forms.TabPage();
			this.splitContainerSolution = new System.Windows.Forms.SplitContainer();
			this.listViewSolution = new System.Windows.Forms.ListView();
			this.textBoxSolutionMessage = new System.Windows.Forms.TextBox();
			this.imageListTabs = new System.Windows.Forms.ImageList(this.components);
			this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage = new System.Windows.Forms.TabPage();
			this.printDocumentDiagram = new System.Drawing.Printing.PrintDocument();
			this.printDocumentSolution = new System.Drawing.Printing.PrintDocument();
			this.messageStatusBar = new Dcide.Windows.MessageStatusBar();
			this.menuStripMain.SuspendLayout();
			this.panelApplication.SuspendLayout();
			this.tabControlMain.SuspendLayout();
			this.tabPageDesign.SuspendLayout();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.tabPageSolution.SuspendLayout();
			this.splitContainerSolution.Panel1.SuspendLayout();
			this.splitContainerSolution.Panel2.SuspendLayout();
			this.splitContainerSolution.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStripMain
			// 
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.editToolStripMenuItem,
			this.viewToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menuStripMain.Location = new System.Drawing.Point(0, 0);
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.Size = new System.Drawing.Size(1004, 24);
			this.menuStripMain.TabIndex = 1;
			this.menuStripMain.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemNew,
			this.menuItemOpen,
			this.menuItemDownload,
			this.menuItemClose,
			this.toolStripMenuItem1,
			this.menuItemSave,
			this.menuItemSaveAs,
			this.toolStripMenuItem2,
			this.menuItemExportToExcel,
			this.menuItemSaveDiagram,
			this.toolStripMenuItem7,
			this.menuItemPrint,
			this.menuItemRecentFilesDivider,
			this.menuItemRecentFiles,
			this.toolStripMenuItem4,
			this.menuItemExit});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// menuItemNew
			// 
			this.menuItemNew.Image = global::Dcide.Properties.Resources.filenew;
			this.menuItemNew.Name = "menuItemNew";
			this.menuItemNew.Size = new System.Drawing.Size(195, 22);
			this.menuItemNew.Text = "New";
			this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
			// 
			// menuItemOpen
			// 
			this.menuItemOpen.Image = global::Dcide.Properties.Resources.fileopen;
			this.menuItemOpen.Name = "menuItemOpen";
			this.menuItemOpen.Size = new System.Drawing.Size(195, 22);
			this.menuItemOpen.Text = "Open...";
			this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
			// 
			// menuItemDownload
			// 
			this.menuItemDownload.Name = "menuItemDownload";
			this.menuItemDownload.Size = new System.Drawing.Size(195, 22);
			this.menuItemDownload.Text = "Download...";
			this.menuItemDownload.Click += new System.EventHandler(this.menuItemDownload_Click);
			// 
			// menuItemClose
			// 
			this.menuItemClose.Name = "menuItemClose";
			this.menuItemClose.Size = new System.Drawing.Size(195, 22);
			this.menuItemClose.Text = "Close";
			this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(192, 6);
			// 
			// menuItemSave
			// 
			this.menuItemSave.Image = global::Dcide.Properties.Resources.filesave;
			this.menuItemSave.Name = "menuItemSave";
			this.menuItemSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
			this.menuItemSave.Size = new System.Drawing.Size(195, 22);
			this.menuItemSave.Text = "Save";
			this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
			// 
			// menuItemSaveAs
			// 
			this.menuItemSaveAs.Image = global::Dcide.Properties.Resources.filesaveas;
			this.menuItemSaveAs.Name = "menuItemSaveAs";
			this.menuItemSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift)
			| System.Windows.Forms.Keys.Control)));
			this.menuItemSaveAs.Size = new System.Drawing.Size(195, 22);
			this.menuItemSaveAs.Text = "Save As...";
			this.menuItemSaveAs.Click += new System.EventHandler(this.menuItemSaveAs_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(192, 6);
			// 
			// menuItemExportToExcel
			// 
			this.menuItemExportToExcel.Image = global::Dcide.Properties.Resources.excel;
			this.menuItemExportToExcel.Name = "menuItemExportToExcel";
			this.menuItemExportToExcel.Size = new System.Drawing.Size(195, 22);
			this.menuItemExportToExcel.Text = "Export to Excel...";
			this.menuItemExportToExcel.Click += new System.EventHandler(this.menuItemExportToExcel_Click);
			// 
			// menuItemSaveDiagram
			// 
			this.menuItemSaveDiagram.Image = global::Dcide.Properties.Resources.camera_photo;
			this.menuItemSaveDiagram.Name = "menuItemSaveDiagram";
			this.menuItemSaveDiagram.Size = new System.Drawing.Size(195, 22);
			this.menuItemSaveDiagram.Text = "Save Diagram...";
			this.menuItemSaveDiagram.Click += new System.EventHandler(this.menuItemSaveDiagram_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(192, 6);
			// 
			// menuItemPrint
			// 
			this.menuItemPrint.Name = "menuItemPrint";
			this.menuItemPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
			this.menuItemPrint.Size = new System.Drawing.Size(195, 22);
			this.menuItemPrint.Text = "&Print...";
			this.menuItemPrint.Click += new System.EventHandler(this.menuItemPrint_Click);
			// 
			// menuItemRecentFilesDivider
			// 
			this.menuItemRecentFilesDivider.Name = "menuItemRecentFilesDivider";
			this.menuItemRecentFilesDivider.Size = new System.Drawing.Size(192, 6);
			this.menuItemRecentFilesDivider.Visible = false;
			// 
			// menuItemRecentFiles
			// 
			this.menuItemRecentFiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemRecentFile1,
			this.menuItemRecentFile2,
			this.menuItemRecentFile3,
			this.menuItemRecentFile4,
			this.menuItemRecentFile5,
			this.menuItemRecentFile6,
			this.menuItemRecentFile7,
			this.menuItemRecentFile8,
			this.menuItemRecentFile9,
			this.menuItemRecentFile10});
			this.menuItemRecentFiles.Name = "menuItemRecentFiles";
			this.menuItemRecentFiles.Size = new System.Drawing.Size(195, 22);
			this.menuItemRecentFiles.Text = "Recent Files";
			this.menuItemRecentFiles.Visible = false;
			// 
			// menuItemRecentFile1
			// 
			this.menuItemRecentFile1.Name = "menuItemRecentFile1";
			this.menuItemRecentFile1.Size = new System.Drawing.Size(146, 22);
			this.menuItemRecentFile1.Text = "Recent File 1";
			this.menuItemRecentFile1.Click += new System.EventHandler(this.menuItemRecentFile1_Click);
			// 
			// menuItemRecentFile2
			// 
			this.menuItemRecentFile2.Name = "menuItemRecentFile2";
			this.menuItemRecentFile2.Size = new System.Drawing.Size(146, 22);
			this.menuItemRecentFile2.Text = "Recent File 2";
			this.menuItemRecentFile2.Click += new System.EventHandler(this.menuItemRecentFile2_Click);
			// 
			// menuItemRecentFile3
			// 
			this.menuItemRecentFile3.Name = "menuItemRecentFile3";
			this.menuItemRecentFile3.Size = new System.Drawing.Size(146, 22);
			this.menuItemRecentFile3.Text = "Recent File 3";
			this.menuItemRecentFile3.Click += new System.EventHandler(this.menuItemRecentFile3_Click);
			// 
			// menuItemRecentFile4
			// 
			this.menuItemRecentFile4.Name = "menuItemRecentFile4";
			this.menuItemRecentFile4.Size = new System.Drawing.Size(146, 22);
			this.menuItemRecentFile4.Text = "Recent File 4";
			this.menuItemRecentFile4.Click += new System.EventHandler(this.menuItemRecentFile4_Click);
			// 
			// menuItemRecentFile5
			// 
			this.menuItemRecentFile5.Name = "menuItemRecentFile5";
			this.menuItemRecentFile5.Size = new System.Drawing.Size(146, 22);
			this.menuItemRecentFile5.Text = "Recent File 5";
			this.menuItemRecentFile5.Click += new System.EventHandler(this.menuItemRecentFile5_Click);
			// 
			// menuItemRecentFile6
			// 
			this.menuItemRecentFile6.Name = "menuItemRecentFile6";
			this.menuItemRecentFile6.Size = new System.Drawing.Size(146, 22);
			this.menuItemRecentFile6.Text = "Recent File 6";
			this.menuItemRecentFile6.Click += new System.EventHandler(this.menuItemRecentFile6_Click);
			// 
			// menuItemRecentFile7
			// 
			this.menuItemRecentFile7.Name = "menuItemRecentFile7";
			this.menuItemRecentFile7.Size = new System.Drawing.Size(146, 22);
			this.menuItemRecentFile7.Text = "Recent File 7";
			this.menuItemRecentFile7.Click += new System.EventHandler(this.menuItemRecentFile7_Click);
			// 
			// menuItemRecentFile8
			// 
			this.menuItemRecentFile8.Name = "menuItemRecentFile8";
			this.menuItemRecentFile8.Size = new System.Drawing.Size(146, 22);
			this.menuItemRecentFile8.Text = "Recent File 8";
			this.menuItemRecentFile8.Click += new System.EventHandler(this.menuItemRecentFile8_Click);
			// 
			// menuItemRecentFile9
			// 
			this.menuItemRecentFile9.Name = "menuItemRecentFile9";
			this.menuItemRecentFile9.Size = new System.Drawing.Size(146, 22);
			this.menuItemRecentFile9.Text = "Recent File 9";
			this.menuItemRecentFile9.Click += new System.EventHandler(this.menuItemRecentFile9_Click);
			// 
			// menuItemRecentFile10
			// 
			this.menuItemRecentFile10.Name = "menuItemRecentFile10";
			this.menuItemRecentFile10.Size = new System.Drawing.Size(146, 22);
			this.menuItemRecentFile10.Text = "Recent File 10";
			this.menuItemRecentFile10.Click += new System.EventHandler(this.menuItemRecentFile10_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(192, 6);
			// 
			// menuItemExit
			// 
			this.menuItemExit.Name = "menuItemExit";
			this.menuItemExit.Size = new System.Drawing.Size(195, 22);
			this.menuItemExit.Text = "E&xit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemUndo,
			this.menuItemRedo,
			this.toolStripMenuItem5,
			this.menuItemCut,
			this.menuItemCopy,
			this.menuItemPaste,
			this.menuItemDelete,
			this.toolStripMenuItem6,
			this.menuItemSelectAll,
			this.toolStripMenuItem8,
			this.menuItemInsertConstant,
			this.menuItemInsertVariable,
			this.menuItemAddSelfReference,
			this.menuItemInsertSeries,
			this.menuItemInsertInfluence,
			this.toolStripMenuItem9,
			this.menuItemProperties});
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
			this.editToolStripMenuItem.Text = "&Edit";
			// 
			// menuItemUndo
			// 
			this.menuItemUndo.Image = global::Dcide.Properties.Resources.edit_undo;
			this.menuItemUndo.Name = "menuItemUndo";
			this.menuItemUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
			this.menuItemUndo.Size = new System.Drawing.Size(248, 22);
			this.menuItemUndo.Text = "Undo";
			this.menuItemUndo.Click += new System.EventHandler(this.menuItemUndo_Click);
			// 
			// menuItemRedo
			// 
			this.menuItemRedo.Image = global::Dcide.Properties.Resources.edit_redo;
			this.menuItemRedo.Name = "menuItemRedo";
			this.menuItemRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control)));
			this.menuItemRedo.Size = new System.Drawing.Size(248, 22);
			this.menuItemRedo.Text = "Redo";
			this.menuItemRedo.Click += new System.EventHandler(this.menuItemRedo_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(245, 6);
			// 
			// menuItemCut
			// 
			this.menuItemCut.Image = global::Dcide.Properties.Resources.edit_cut;
			this.menuItemCut.Name = "menuItemCut";
			this.menuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
			this.menuItemCut.Size = new System.Drawing.Size(248, 22);
			this.menuItemCut.Text = "Cut";
			this.menuItemCut.Click += new System.EventHandler(this.menuItemCut_Click);
			// 
			// menuItemCopy
			// 
			this.menuItemCopy.Image = global::Dcide.Properties.Resources.edit_copy;
			this.menuItemCopy.Name = "menuItemCopy";
			this.menuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
			this.menuItemCopy.Size = new System.Drawing.Size(248, 22);
			this.menuItemCopy.Text = "Copy";
			this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
			// 
			// menuItemPaste
			// 
			this.menuItemPaste.Image = global::Dcide.Properties.Resources.edit_paste;
			this.menuItemPaste.Name = "menuItemPaste";
			this.menuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
			this.menuItemPaste.Size = new System.Drawing.Size(248, 22);
			this.menuItemPaste.Text = "Paste";
			this.menuItemPaste.Click += new System.EventHandler(this.menuItemPaste_Click);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Image = global::Dcide.Properties.Resources.edit_delete;
			this.menuItemDelete.Name = "menuItemDelete";
			this.menuItemDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.menuItemDelete.Size = new System.Drawing.Size(248, 22);
			this.menuItemDelete.Text = "Delete";
			this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(245, 6);
			// 
			// menuItemSelectAll
			// 
			this.menuItemSelectAll.Name = "menuItemSelectAll";
			this.menuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
			this.menuItemSelectAll.Size = new System.Drawing.Size(248, 22);
			this.menuItemSelectAll.Text = "Select All";
			this.menuItemSelectAll.Click += new System.EventHandler(this.menuItemSelectAll_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(245, 6);
			// 
			// menuItemInsertConstant
			// 
			this.menuItemInsertConstant.Image = global::Dcide.Properties.Resources.constant16;
			this.menuItemInsertConstant.Name = "menuItemInsertConstant";
			this.menuItemInsertConstant.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.menuItemInsertConstant.Size = new System.Drawing.Size(248, 22);
			this.menuItemInsertConstant.Text = "Add Constant...";
			this.menuItemInsertConstant.Click += new System.EventHandler(this.menuItemInsertConstant_Click);
			// 
			// menuItemInsertVariable
			// 
			this.menuItemInsertVariable.Image = global::Dcide.Properties.Resources.variable16;
			this.menuItemInsertVariable.Name = "menuItemInsertVariable";
			this.menuItemInsertVariable.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.menuItemInsertVariable.Size = new System.Drawing.Size(248, 22);
			this.menuItemInsertVariable.Text = "Add Variable...";
			this.menuItemInsertVariable.Click += new System.EventHandler(this.menuItemInsertVariable_Click);
			// 
			// menuItemAddSelfReference
			// 
			this.menuItemAddSelfReference.Image = global::Dcide.Properties.Resources.self16;
			this.menuItemAddSelfReference.Name = "menuItemAddSelfReference";
			this.menuItemAddSelfReference.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.menuItemAddSelfReference.Size = new System.Drawing.Size(248, 22);
			this.menuItemAddSelfReference.Text = "Add Self-Reference Variable...";
			this.menuItemAddSelfReference.Click += new System.EventHandler(this.menuItemAddSelfReference_Click);
			// 
			// menuItemInsertSeries
			// 
			this.menuItemInsertSeries.Image = global::Dcide.Properties.Resources.series16;
			this.menuItemInsertSeries.Name = "menuItemInsertSeries";
			this.menuItemInsertSeries.ShortcutKeys = System.Windows.Forms.Keys.F4;
			this.menuItemInsertSeries.Size = new System.Drawing.Size(248, 22);
			this.menuItemInsertSeries.Text = "Add Series...";
			this.menuItemInsertSeries.Click += new System.EventHandler(this.menuItemInsertSeries_Click);
			// 
			// menuItemInsertInfluence
			// 
			this.menuItemInsertInfluence.Image = global::Dcide.Properties.Resources.influence32;
			this.menuItemInsertInfluence.Name = "menuItemInsertInfluence";
			this.menuItemInsertInfluence.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.menuItemInsertInfluence.Size = new System.Drawing.Size(248, 22);
			this.menuItemInsertInfluence.Text = "Add Influence...";
			this.menuItemInsertInfluence.Click += new System.EventHandler(this.menuItemInsertInfluence_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(245, 6);
			// 
			// menuItemProperties
			// 
			this.menuItemProperties.Image = global::Dcide.Properties.Resources.columns32;
			this.menuItemProperties.Name = "menuItemProperties";
			this.menuItemProperties.Size = new System.Drawing.Size(248, 22);
			this.menuItemProperties.Text = "Properties...";
			this.menuItemProperties.Click += new System.EventHandler(this.menuItemProperties_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemZoomIn,
			this.menuItemZoomOut,
			this.toolStripMenuItem3,
			this.menuItemShowTree,
			this.toolStripMenuItem11,
			this.menuItemDisplayPrintArea,
			this.toolStripMenuItem10,
			this.menuItemRefresh});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.viewToolStripMenuItem.Text = "&View";
			// 
			// menuItemZoomIn
			// 
			this.menuItemZoomIn.Image = global::Dcide.Properties.Resources.zoomin;
			this.menuItemZoomIn.Name = "menuItemZoomIn";
			this.menuItemZoomIn.Size = new System.Drawing.Size(167, 22);
			this.menuItemZoomIn.Text = "Zoom In";
			this.menuItemZoomIn.Click += new System.EventHandler(this.menuItemZoomIn_Click);
			// 
			// menuItemZoomOut
			// 
			this.menuItemZoomOut.Image = global::Dcide.Properties.Resources.zoomout;
			this.menuItemZoomOut.Name = "menuItemZoomOut";
			this.menuItemZoomOut.Size = new System.Drawing.Size(167, 22);
			this.menuItemZoomOut.Text = "Zoom Out";
			this.menuItemZoomOut.Click += new System.EventHandler(this.menuItemZoomOut_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(164, 6);
			// 
			// menuItemShowTree
			// 
			this.menuItemShowTree.Checked = true;
			this.menuItemShowTree.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuItemShowTree.Name = "menuItemShowTree";
			this.menuItemShowTree.Size = new System.Drawing.Size(167, 22);
			this.menuItemShowTree.Text = "Show Tree";
			this.menuItemShowTree.Click += new System.EventHandler(this.menuItemShowTree_Click);
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size(164, 6);
			// 
			// menuItemDisplayPrintArea
			// 
			this.menuItemDisplayPrintArea.Checked = true;
			this.menuItemDisplayPrintArea.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuItemDisplayPrintArea.Name = "menuItemDisplayPrintArea";
			this.menuItemDisplayPrintArea.Size = new System.Drawing.Size(167, 22);
			this.menuItemDisplayPrintArea.Text = "Display Print Area";
			this.menuItemDisplayPrintArea.Click += new System.EventHandler(this.menuItemDisplayPrintArea_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(164, 6);
			// 
			// menuItemRefresh
			// 
			this.menuItemRefresh.Image = global::Dcide.Properties.Resources.gtk_refresh;
			this.menuItemRefresh.Name = "menuItemRefresh";
			this.menuItemRefresh.Size = new System.Drawing.Size(167, 22);
			this.menuItemRefresh.Text = "Refresh";
			this.menuItemRefresh.Click += new System.EventHandler(this.menuItemRefresh_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuItemAbout});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Image = global::Dcide.Properties.Resources.help_browser;
			this.menuItemAbout.Name = "menuItemAbout";
			this.menuItemAbout.Size = new System.Drawing.Size(116, 22);
			this.menuItemAbout.Text = "&About...";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// panelApplication
			// 
			this.panelApplication.Controls.Add(this.tabControlMain);
			this.panelApplication.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelApplication.Location = new System.Drawing.Point(0, 24);
			this.panelApplication.Name = "panelApplication";
			this.panelApplication.Size = new System.Drawing.Size(1004, 549);
			this.panelApplication.TabIndex = 2;
			// 
			// tabControlMain
			// 
			this.tabControlMain.Controls.Add(this.tabPageDesign);
			this.tabControlMain.Controls.Add(this.tabPageSolution);
			this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlMain.ImageList = this.imageListTabs;
			this.tabControlMain.Location = new System.Drawing.Point(0, 0);
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.SelectedIndex = 0;
			this.tabControlMain.Size = new System.Drawing.Size(1004, 549);
			this.tabControlMain.TabIndex = 1;
			this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
			// 
			// tabPageDesign
			// 
			this.tabPageDesign.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageDesign.Controls.Add(this.splitContainerMain);
			this.tabPageDesign.Controls.Add(this.panelTop);
			this.tabPageDesign.ImageIndex = 0;
			this.tabPageDesign.Location = new System.Drawing.Point(4, 39);
			this.tabPageDesign.Name = "tabPageDesign";
			this.tabPageDesign.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDesign.Size = new System.Drawing.Size(996, 506);
			this.tabPageDesign.TabIndex = 0;
			this.tabPageDesign.Text = "Design";
			// 
			// splitContainerMain
			// 
			this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMain.Location = new System.Drawing.Point(3, 44);
			this.splitContainerMain.Name = "splitContainerMain";
			// 
			// splitContainerMain.Panel1
			// 
			this.splitContainerMain.Panel1.Controls.Add(this.treeViewMain);
			// 
			// splitContainerMain.Panel2
			// 
			this.splitContainerMain.Panel2.Controls.Add(this.graphicalPanelMain);
			this.splitContainerMain.Size = new System.Drawing.Size(990, 459);
			this.splitContainerMain.SplitterDistance = 327;
			this.splitContainerMain.TabIndex = 4;
			// 
			// treeViewMain
			// 
			this.treeViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewMain.ImageIndex = 0;
			this.treeViewMain.ImageList = this.imageListTreeView;
			this.treeViewMain.Location = new System.Drawing.Point(0, 0);
			this.treeViewMain.Name = "treeViewMain";
			this.treeViewMain.SelectedImageIndex = 0;
			this.treeViewMain.Size = new System.Drawing.Size(327, 459);
			this.treeViewMain.TabIndex = 0;
			this.treeViewMain.DoubleClick += new System.EventHandler(this.treeViewMain_DoubleClick);
			// 
			// imageListTreeView
			// 
			this.imageListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeView.ImageStream")));
			this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListTreeView.Images.SetKeyName(0, "folder.png");
			this.imageListTreeView.Images.SetKeyName(1, "constant16.png");
			this.imageListTreeView.Images.SetKeyName(2, "series16.png");
			this.imageListTreeView.Images.SetKeyName(3, "variable16.png");
			this.imageListTreeView.Images.SetKeyName(4, "self16.png");
			// 
			// graphicalPanelMain
			// 
			this.graphicalPanelMain.AutoScroll = true;
			this.graphicalPanelMain.BackColor = System.Drawing.Color.White;
			this.graphicalPanelMain.DisplayPrintArea = true;
			this.graphicalPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.graphicalPanelMain.GridSize = 10;
			this.graphicalPanelMain.Location = new System.Drawing.Point(0, 0);
			this.graphicalPanelMain.MouseButtonDown = false;
			this.graphicalPanelMain.Name = "graphicalPanelMain";
			this.graphicalPanelMain.PrintAreaSize = new System.Drawing.Size(100, 100);
			this.graphicalPanelMain.ShowGrid = false;
			this.graphicalPanelMain.Size = new System.Drawing.Size(659, 459);
			this.graphicalPanelMain.SnapToGrid = false;
			this.graphicalPanelMain.TabIndex = 0;
			this.graphicalPanelMain.ZoomPercent = 1F;
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.SystemColors.Control;
			this.panelTop.Controls.Add(this.buttonAddSelfReference);
			this.panelTop.Controls.Add(this.buttonGotoLast);
			this.panelTop.Controls.Add(this.buttonGotoFirst);
			this.panelTop.Controls.Add(this.buttonGotoNext);
			this.panelTop.Controls.Add(this.buttonGotoPrevious);
			this.panelTop.Controls.Add(this.comboBoxOption);
			this.panelTop.Controls.Add(this.buttonProperties);
			this.panelTop.Controls.Add(this.buttonZoomOut);
			this.panelTop.Controls.Add(this.buttonZoomIn);
			this.panelTop.Controls.Add(this.buttonAddInfluence);
			this.panelTop.Controls.Add(this.buttonAddSeries);
			this.panelTop.Controls.Add(this.buttonAddVariable);
			this.panelTop.Controls.Add(this.buttonAddConstant);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(3, 3);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(990, 41);
			this.panelTop.TabIndex = 3;
			// 
			// buttonAddSelfReference
			// 
			this.buttonAddSelfReference.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonAddSelfReference.Image = global::Dcide.Properties.Resources.self32;
			this.buttonAddSelfReference.Location = new System.Drawing.Point(87, 3);
			this.buttonAddSelfReference.Name = "buttonAddSelfReference";
			this.buttonAddSelfReference.Size = new System.Drawing.Size(36, 36);
			this.buttonAddSelfReference.TabIndex = 12;
			this.toolTipMain.SetToolTip(this.buttonAddSelfReference, "Self-Reference Variable");
			this.buttonAddSelfReference.UseVisualStyleBackColor = true;
			this.buttonAddSelfReference.Click += new System.EventHandler(this.buttonAddSelfReference_Click);
			// 
			// buttonGotoLast
			// 
			this.buttonGotoLast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonGotoLast.Image = global::Dcide.Properties.Resources.go_last;
			this.buttonGotoLast.Location = new System.Drawing.Point(826, 3);
			this.buttonGotoLast.Name = "buttonGotoLast";
			this.buttonGotoLast.Size = new System.Drawing.Size(36, 36);
			this.buttonGotoLast.TabIndex = 11;
			this.toolTipMain.SetToolTip(this.buttonGotoLast, "Model Properties");
			this.buttonGotoLast.UseVisualStyleBackColor = true;
			this.buttonGotoLast.Click += new System.EventHandler(this.buttonGotoLast_Click);
			// 
			// buttonGotoFirst
			// 
			this.buttonGotoFirst.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonGotoFirst.Image = global::Dcide.Properties.Resources.go_first;
			this.buttonGotoFirst.Location = new System.Drawing.Point(472, 2);
			this.buttonGotoFirst.Name = "buttonGotoFirst";
			this.buttonGotoFirst.Size = new System.Drawing.Size(36, 36);
			this.buttonGotoFirst.TabIndex = 10;
			this.toolTipMain.SetToolTip(this.buttonGotoFirst, "Model Properties");
			this.buttonGotoFirst.UseVisualStyleBackColor = true;
			this.buttonGotoFirst.Click += new System.EventHandler(this.buttonGotoFirst_Click);
			// 
			// buttonGotoNext
			// 
			this.buttonGotoNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonGotoNext.Image = global::Dcide.Properties.Resources.go_next;
			this.buttonGotoNext.Location = new System.Drawing.Point(784, 2);
			this.buttonGotoNext.Name = "buttonGotoNext";
			this.buttonGotoNext.Size = new System.Drawing.Size(36, 36);
			this.buttonGotoNext.TabIndex = 9;
			this.toolTipMain.SetToolTip(this.buttonGotoNext, "Model Properties");
			this.buttonGotoNext.UseVisualStyleBackColor = true;
			this.buttonGotoNext.Click += new System.EventHandler(this.buttonGotoNext_Click);
			// 
			// buttonGotoPrevious
			// 
			this.buttonGotoPrevious.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonGotoPrevious.Image = global::Dcide.Properties.Resources.go_previous;
			this.buttonGotoPrevious.Location = new System.Drawing.Point(514, 3);
			this.buttonGotoPrevious.Name = "buttonGotoPrevious";
			this.buttonGotoPrevious.Size = new System.Drawing.Size(36, 36);
			this.buttonGotoPrevious.TabIndex = 8;
			this.toolTipMain.SetToolTip(this.buttonGotoPrevious, "Model Properties");
			this.buttonGotoPrevious.UseVisualStyleBackColor = true;
			this.buttonGotoPrevious.Click += new System.EventHandler(this.buttonGotoPrevious_Click);
			// 
			// comboBoxOption
			// 
			this.comboBoxOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxOption.FormattingEnabled = true;
			this.comboBoxOption.Location = new System.Drawing.Point(556, 7);
			this.comboBoxOption.Name = "comboBoxOption";
			this.comboBoxOption.Size = new System.Drawing.Size(222, 28);
			this.comboBoxOption.TabIndex = 7;
			this.comboBoxOption.SelectedIndexChanged += new System.EventHandler(this.comboBoxOption_SelectedIndexChanged);
			// 
			// buttonProperties
			// 
			this.buttonProperties.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonProperties.Image = global::Dcide.Properties.Resources.columns32;
			this.buttonProperties.Location = new System.Drawing.Point(354, 3);
			this.buttonProperties.Name = "buttonProperties";
			this.buttonProperties.Size = new System.Drawing.Size(36, 36);
			this.buttonProperties.TabIndex = 6;
			this.toolTipMain.SetToolTip(this.buttonProperties, "Model Properties");
			this.buttonProperties.UseVisualStyleBackColor = true;
			this.buttonProperties.Click += new System.EventHandler(this.buttonProperties_Click);
			// 
			// buttonZoomOut
			// 
			this.buttonZoomOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonZoomOut.Image = global::Dcide.Properties.Resources.zoomout32;
			this.buttonZoomOut.Location = new System.Drawing.Point(287, 3);
			this.buttonZoomOut.Name = "buttonZoomOut";
			this.buttonZoomOut.Size = new System.Drawing.Size(36, 36);
			this.buttonZoomOut.TabIndex = 5;
			this.toolTipMain.SetToolTip(this.buttonZoomOut, "Zoom Out");
			this.buttonZoomOut.UseVisualStyleBackColor = true;
			this.buttonZoomOut.Click += new System.EventHandler(this.buttonZoomOut_Click);
			// 
			// buttonZoomIn
			// 
			this.buttonZoomIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonZoomIn.Image = global::Dcide.Properties.Resources.zoomin32;
			this.buttonZoomIn.Location = new System.Drawing.Point(245, 3);
			this.buttonZoomIn.Name = "buttonZoomIn";
			this.buttonZoomIn.Size = new System.Drawing.Size(36, 36);
			this.buttonZoomIn.TabIndex = 4;
			this.toolTipMain.SetToolTip(this.buttonZoomIn, "Zoom In");
			this.buttonZoomIn.UseVisualStyleBackColor = true;
			this.buttonZoomIn.Click += new System.EventHandler(this.buttonZoomIn_Click);
			// 
			// buttonAddInfluence
			// 
			this.buttonAddInfluence.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonAddInfluence.Image = global::Dcide.Properties.Resources.influence32;
			this.buttonAddInfluence.Location = new System.Drawing.Point(171, 3);
			this.buttonAddInfluence.Name = "buttonAddInfluence";
			this.buttonAddInfluence.Size = new System.Drawing.Size(36, 36);
			this.buttonAddInfluence.TabIndex = 3;
			this.toolTipMain.SetToolTip(this.buttonAddInfluence, "Influence");
			this.buttonAddInfluence.UseVisualStyleBackColor = true;
			this.buttonAddInfluence.Click += new System.EventHandler(this.buttonAddInfluence_Click);
			// 
			// buttonAddSeries
			// 
			this.buttonAddSeries.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonAddSeries.Image = global::Dcide.Properties.Resources.series32;
			this.buttonAddSeries.Location = new System.Drawing.Point(129, 3);
			this.buttonAddSeries.Name = "buttonAddSeries";
			this.buttonAddSeries.Size = new System.Drawing.Size(36, 36);
			this.buttonAddSeries.TabIndex = 2;
			this.toolTipMain.SetToolTip(this.buttonAddSeries, "Series");
			this.buttonAddSeries.UseVisualStyleBackColor = true;
			this.buttonAddSeries.Click += new System.EventHandler(this.buttonAddSeries_Click);
			// 
			// buttonAddVariable
			// 
			this.buttonAddVariable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonAddVariable.Image = global::Dcide.Properties.Resources.variable32;
			this.buttonAddVariable.Location = new System.Drawing.Point(45, 3);
			this.buttonAddVariable.Name = "buttonAddVariable";
			this.buttonAddVariable.Size = new System.Drawing.Size(36, 36);
			this.buttonAddVariable.TabIndex = 1;
			this.toolTipMain.SetToolTip(this.buttonAddVariable, "Variable");
			this.buttonAddVariable.UseVisualStyleBackColor = true;
			this.buttonAddVariable.Click += new System.EventHandler(this.buttonAddVariable_Click);
			// 
			// buttonAddConstant
			// 
			this.buttonAddConstant.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonAddConstant.Image = global::Dcide.Properties.Resources.constant32;
			this.buttonAddConstant.Location = new System.Drawing.Point(3, 3);
			this.buttonAddConstant.Name = "buttonAddConstant";
			this.buttonAddConstant.Size = new System.Drawing.Size(36, 36);
			this.buttonAddConstant.TabIndex = 0;
			this.toolTipMain.SetToolTip(this.buttonAddConstant, "Constant");
			this.buttonAddConstant.UseVisualStyleBackColor = true;
			this.buttonAddConstant.Click += new System.EventHandler(this.buttonAddConstant_Click);
			// 
			// tabPageSolution
			// 
			this.tabPageSolution.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageSolution.Controls.Add(this.splitContainerSolution);
			this.tabPageSolution.ImageIndex = 1;
			this.tabPageSolution.Location = new System.Drawing.Point(4, 39);
			this.tabPageSolution.Name = "tabPageSolution";
			this.tabPageSolution.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSolution.Size = new System.Drawing.Size(996, 506);
			this.tabPageSolution.TabIndex = 1;
			this.tabPageSolution.Text = "Solution";
			// 
			// splitContainerSolution
			// 
			this.splitContainerSolution.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerSolution.Location = new System.Drawing.Point(3, 3);
			this.splitContainerSolution.Name = "splitContainerSolution";
			this.splitContainerSolution.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerSolution.Panel1
			// 
			this.splitContainerSolution.Panel1.Controls.Add(this.listViewSolution);
			// 
			// splitContainerSolution.Panel2
			// 
			this.splitContainerSolution.Panel2.Controls.Add(this.textBoxSolutionMessage);
			this.splitContainerSolution.Size = new System.Drawing.Size(990, 500);
			this.splitContainerSolution.SplitterDistance = 450;
			this.splitContainerSolution.TabIndex = 0;
			// 
			// listViewSolution
			// 
			this.listViewSolution.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewSolution.FullRowSelect = true;
			this.listViewSolution.GridLines = true;
			this.listViewSolution.Location = new System.Drawing.Point(0, 0);
			this.listViewSolution.Name = "listViewSolution";
			this.listViewSolution.Size = new System.Drawing.Size(990, 450);
			this.listViewSolution.TabIndex = 0;
			this.listViewSolution.UseCompatibleStateImageBehavior = false;
			this.listViewSolution.View = System.Windows.Forms.View.Details;
			// 
			// textBoxSolutionMessage
			// 
			this.textBoxSolutionMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxSolutionMessage.Location = new System.Drawing.Point(0, 0);
			this.textBoxSolutionMessage.Multiline = true;
			this.textBoxSolutionMessage.Name = "textBoxSolutionMessage";
			this.textBoxSolutionMessage.ReadOnly = true;
			this.textBoxSolutionMessage.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.textBoxSolutionMessage.Size = new System.Drawing.Size(990, 46);
			this.textBoxSolutionMessage.TabIndex = 0;
			// 
			// imageListTabs
			// 
			this.imageListTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabs.ImageStream")));
			this.imageListTabs.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListTabs.Images.SetKeyName(0, "edit32.png");
			this.imageListTabs.Images.SetKeyName(1, "run32.png");
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(996, 523);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Solution";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabPage
			// 
			this.tabPage.Location = new System.Drawing.Point(4, 22);
			this.tabPage.Name = "tabPage";
			this.tabPage.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage.Size = new System.Drawing.Size(996, 523);
			this.tabPage.TabIndex = 1;
			this.tabPage.Text = "Solution";
			this.tabPage.UseVisualStyleBackColor = true;
			// 
			// printDocumentDiagram
			// 
			this.printDocumentDiagram.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentDiagram_PrintPage);
			// 
			// printDocumentSolution
			// 
			this.printDocumentSolution.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentSolution_PrintPage);
			// 
			// messageStatusBar
			// 
			this.messageStatusBar.DisplayTime = 3000;
			this.messageStatusBar.Location = new System.Drawing.Point(0, 573);
			this.messageStatusBar.Message = "";
			this.messageStatusBar.Name = "messageStatusBar";
			this.messageStatusBar.Size = new System.Drawing.Size(1004, 22);
			this.messageStatusBar.TabIndex = 0;
			this.messageStatusBar.Text = "messageStatusBar1";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1004, 595);
			this.Controls.Add(this.panelApplication);
			this.Controls.Add(this.messageStatusBar);
			this.Controls.Add(this.menuStripMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStripMain;
			this.Name = "MainForm";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			this.panelApplication.ResumeLayout(false);
			this.tabControlMain.ResumeLayout(false);
			this.tabPageDesign.ResumeLayout(false);
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			this.splitContainerMain.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.tabPageSolution.ResumeLayout(false);
			this.splitContainerSolution.Panel1.ResumeLayout(false);
			this.splitContainerSolution.Panel2.ResumeLayout(false);
			this.splitContainerSolution.Panel2.PerformLayout();
			this.splitContainerSolution.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private Dcide.Windows.MessageStatusBar messageStatusBar;
		private System.Windows.Forms.MenuStrip menuStripMain;
		private System.Windows.Forms.Panel panelApplication;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuItemNew;
		private System.Windows.Forms.ToolStripMenuItem menuItemOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem menuItemSave;
		private System.Windows.Forms.ToolStripMenuItem menuItemSaveAs;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem menuItemExportToExcel;
		private System.Windows.Forms.ToolStripMenuItem menuItemSaveDiagram;
		private System.Windows.Forms.ToolStripSeparator menuItemRecentFilesDivider;
		private System.Windows.Forms.ToolStripMenuItem menuItemRecentFiles;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuItemAbout;
		private System.Windows.Forms.ToolStripMenuItem menuItemExit;
		private System.Windows.Forms.ToolStripMenuItem menuItemRecentFile1;
		private System.Windows.Forms.ToolStripMenuItem menuItemRecentFile2;
		private System.Windows.Forms.ToolStripMenuItem menuItemRecentFile3;
		private System.Windows.Forms.ToolStripMenuItem menuItemRecentFile4;
		private System.Windows.Forms.ToolStripMenuItem menuItemRecentFile5;
		private System.Windows.Forms.ToolStripMenuItem menuItemRecentFile6;
		private System.Windows.Forms.ToolStripMenuItem menuItemRecentFile7;
		private System.Windows.Forms.ToolStripMenuItem menuItemRecentFile8;
		private System.Windows.Forms.ToolStripMenuItem menuItemRecentFile9;
		private System.Windows.Forms.ToolStripMenuItem menuItemRecentFile10;
		private System.Windows.Forms.ToolStripMenuItem menuItemUndo;
		private System.Windows.Forms.ToolStripMenuItem menuItemRedo;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem menuItemCut;
		private System.Windows.Forms.ToolStripMenuItem menuItemCopy;
		private System.Windows.Forms.ToolStripMenuItem menuItemPaste;
		private System.Windows.Forms.ToolStripMenuItem menuItemDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem menuItemSelectAll;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem menuItemInsertConstant;
		private System.Windows.Forms.ToolStripMenuItem menuItemInsertVariable;
		private System.Windows.Forms.ToolStripMenuItem menuItemInsertSeries;
		private System.Windows.Forms.ToolStripMenuItem menuItemInsertInfluence;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem menuItemProperties;
		private System.Windows.Forms.ToolStripMenuItem menuItemZoomIn;
		private System.Windows.Forms.ToolStripMenuItem menuItemZoomOut;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem menuItemRefresh;
		private System.Windows.Forms.ImageList imageListTreeView;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem menuItemShowTree;
		private System.Windows.Forms.ToolStripMenuItem menuItemClose;
		private System.Windows.Forms.ToolTip toolTipMain;
		private System.Windows.Forms.TabControl tabControlMain;
		private System.Windows.Forms.TabPage tabPageDesign;
		private System.Windows.Forms.SplitContainer splitContainerMain;
		private System.Windows.Forms.TreeView treeViewMain;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Button buttonZoomOut;
		private System.Windows.Forms.Button buttonZoomIn;
		private System.Windows.Forms.Button buttonAddInfluence;
		private System.Windows.Forms.Button buttonAddSeries;
		private System.Windows.Forms.Button buttonAddVariable;
		private System.Windows.Forms.Button buttonAddConstant;
		private System.Windows.Forms.TabPage tabPageSolution;
		private GraphicalPanel graphicalPanelMain;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ImageList imageListTabs;
		private System.Windows.Forms.TabPage tabPage;
		private System.Windows.Forms.SplitContainer splitContainerSolution;
		private System.Windows.Forms.ListView listViewSolution;
		private System.Windows.Forms.TextBox textBoxSolutionMessage;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem menuItemPrint;
		private System.Windows.Forms.Button buttonProperties;
		private System.Drawing.Printing.PrintDocument printDocumentDiagram;
		private System.Drawing.Printing.PrintDocument printDocumentSolution;
		private System.Windows.Forms.ToolStripMenuItem menuItemDisplayPrintArea;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.Button buttonGotoLast;
		private System.Windows.Forms.Button buttonGotoFirst;
		private System.Windows.Forms.Button buttonGotoNext;
		private System.Windows.Forms.Button buttonGotoPrevious;
		private System.Windows.Forms.ComboBox comboBoxOption;
		private System.Windows.Forms.Button buttonAddSelfReference;
		private System.Windows.Forms.ToolStripMenuItem menuItemAddSelfReference;
		private System.Windows.Forms.ToolStripMenuItem menuItemDownload;
	}
}

/*
 * Holds the main window of the decision-model editor. Menu and toolbar handlers pass control to
 * Cmd and Action methods, which change app.Model, record undo entries through app, rebuild the
 * tree view and repaint the graphical panel. The shared app.State drives ProcessApplicationState,
 * which resets the enabled state of the menus, buttons and option combo box after a command runs.
 * A paste buffer of copied objects and influences carries a selection from copy to paste and is
 * given fresh ids after each use. Printing uses two PrintDocument objects: CmdPrint sets page
 * cursors in fields, and PrintDiagram and PrintSolution advance those cursors page by page.
 * Entering the Solution tab solves the model and fills a list view with one row per object and one
 * column per option.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dcide.Windows;

namespace Dcide
{
	public partial class MainForm : Form
	{
		#region Constant Fields
		// An image TreeNode will appear next to a TreeNode based on this index.
		private const int TREE_NODE_FOLDER = 0;
		/// <summary>
		/// Indexes 1 to 4 must line up with the image order set on imageListTreeView in the
		/// designer: constant, series, variable and self-reference icons. Index 0 is the folder
		/// icon used by the three root nodes, so reordering the image list changes every tree icon.
		/// </summary>
		private const int TREE_NODE_CONSTANT = 1;
		private const int TREE_NODE_SERIES = 2;
		private const int TREE_NODE_VARIABLE = 3;
		private const int TREE_NODE_SELFREFERENCE = 4;
		/// <summary>
		/// Starting width in pixels of the tree pane. It also seeds splitterDifference, so showing
		/// the tree before it was ever hidden restores this width.
		/// </summary>
		private const int SPLITTER_DISTANCE = 150;
		/// <summary>
		/// Row height of the printed solution table. ReIdPasteBuffer also reuses it as the paste
		/// offset, so each pasted object lands 20 pixels right of and below the object it was
		/// copied from.
		/// </summary>
		private const int PRINT_CELL_HEIGHT = 20;
		/// <summary>
		/// Lower bound for a printed column width: a header whose text measures 40 pixels gets 40 +
		/// 10 = 50, which is then raised to 100.
		/// </summary>
		private const int PRINT_CELL_MIN_WIDTH = 100;
		private const int PRINT_CELL_PADDING = 5;
		private const int PRINT_CELL_TEXT_Y_OFFSET = 5;
		/// <summary>
		/// These offsets are negative because OriginAtMargins puts the drawing origin at the
		/// top-left margin corner. That places y = -30 and y = -5 inside the top margin, above the
		/// printed content.
		/// </summary>
		private const int PRINT_HEADER_TEXT_TOP = -30;
		private const int PRINT_HEADER_LINE_TOP = -5;
		/// <summary>
		/// Footer offsets are added to the height of the area inside the margins, so the footer
		/// line and text are drawn in the bottom margin below the content.
		/// </summary>
		private const int PRINT_FOOTER_LINE_TOP = 5;
		private const int PRINT_FOOTER_TEXT_TOP = 10;
		#endregion
		
		#region Fields
		/// <summary>
		/// Holds the current model and the shared editing state that most commands read or change:
		/// State, Dirty, file name and path, the undo and redo stacks, and the recent-file list.
		/// </summary>
		private Application app;
		/// <summary>
		/// Root folder nodes with no Tag. CmdRefresh clears their children and rebuilds them from
		/// the model's lists, and ActionTreeViewDoubleClicked ignores them because their Tag is
		/// null.
		/// </summary>
		private TreeNode constantsNode;
		private TreeNode seriesNode;
		private TreeNode variablesNode;
		/// <summary>
		/// Tree pane width saved when the tree is hidden, so CmdShowTree can put the splitter back
		/// where it was.
		/// </summary>
		private int splitterDifference;
		/// <summary>
		/// Objects copied by CmdCopy, keyed by the Id each had when it entered the buffer.
		/// ReIdPasteBuffer changes the objects' Id properties but not these keys.
		/// </summary>
		private Dictionary<string, GraphicalObject> pasteBufferObjects;
		/// <summary>
		/// Copied influences whose Source and Destination point at objects in pasteBufferObjects
		/// rather than at model objects, so CmdPaste can find the new counterparts by Id.
		/// </summary>
		private List<Influence> pasteBufferInfluences;
		/// <summary>
		/// Page number printed in the footer. CmdPrint sets it to 1, and each print handler
		/// increments it whenever it requests another page.
		/// </summary>
		private int page;
		/// <summary>
		/// Top-left corner, in diagram coordinates, of the tile that the next PrintDiagram call
		/// draws.
		/// </summary>
		private int printLeft;
		private int printTop;
		/// <summary>
		/// Size of the page inside its margins, computed in CmdPrint from the chosen print
		/// document.
		/// </summary>
		private int printWidth;
		private int printHeight;
		/// <summary>
		/// Largest Right and Bottom found among the model's objects. PrintDiagram stops adding
		/// tiles once printLeft and printTop pass them.
		/// </summary>
		private int printSizeX;
		private int printSizeY;
		/// <summary>
		/// Position in listViewSolution where the next solution page starts: the first row index
		/// and the first option column index. PrintHeader bumps a column of 0 to 1, because column
		/// 0 is printed on every page.
		/// </summary>
		private int printSolutionRow;
		private int printSolutionColumn;
		#endregion
		
		#region Constructor
		public MainForm()
		{
			// InitializeComponent has to run first because it creates every control this
			// constructor touches. The Text read just below is what names the Application object.
			InitializeComponent();
			
			// Initialize the Text property.
			Text = System.Windows.Forms.Application.ProductName;
			
			// Create an Application object for this form.
			app = new Application(Text, 
			                      System.Windows.Forms.Application.ProductVersion, 
			                      System.Windows.Forms.Application.ExecutablePath);
			
			// Load the settings from the xml file.
			app.LoadXml();
			
			// Initialize the splitter control on the form.
			splitterDifference = SPLITTER_DISTANCE;
			// Overrides the 327 set in the designer.
			splitContainerMain.SplitterDistance = SPLITTER_DISTANCE;
			
			// Add the three root nodes to the TreeView control.
			constantsNode = new TreeNode("Constants", TREE_NODE_FOLDER, TREE_NODE_FOLDER);			
			seriesNode = new TreeNode("Series", TREE_NODE_FOLDER, TREE_NODE_FOLDER);			
			variablesNode = new TreeNode("Variables", TREE_NODE_FOLDER, TREE_NODE_FOLDER);	
			treeViewMain.Nodes.Add(constantsNode);
			treeViewMain.Nodes.Add(seriesNode);
			treeViewMain.Nodes.Add(variablesNode);
			
			// Set up the GraphicalPanel inside the form.
			graphicalPanelMain.SetApplication(app);
			graphicalPanelMain.DisplayPrintArea = true;
			// Gives the panel one printed page's worth of area to outline, using the same margin
			// formula CmdPrint uses for diagram tiles. With page bounds of 850 by 1100 and
			// margins of 100 all round, this is 650 by 900.
			graphicalPanelMain.PrintAreaSize = new Size(printDocumentDiagram.DefaultPageSettings.Bounds.Width - printDocumentDiagram.DefaultPageSettings.Margins.Left - printDocumentDiagram.DefaultPageSettings.Margins.Right,
            										   printDocumentDiagram.DefaultPageSettings.Bounds.Height - printDocumentDiagram.DefaultPageSettings.Margins.Top - printDocumentDiagram.DefaultPageSettings.Margins.Bottom);
			// Status messages from the panel go to the status bar, and the panel can end influence
			// mode by itself through ExitInfluenceMode.
			graphicalPanelMain.Message += new EventHandler(graphicalPanelMain_Message);
			graphicalPanelMain.ExitInfluenceMode += new EventHandler(graphicalPanelMain_ExitInfluenceMode);
			
			// The paste buffer will store copied objects for cut, copy, and paste operations.
			pasteBufferObjects = new Dictionary<string, GraphicalObject>();
			pasteBufferInfluences = new List<Influence>();
			
			// Enable controls.
			ProcessApplicationState();
		}
		#endregion
		
		#region Event Listeners
		void MainForm_Load(object sender, System.EventArgs e)
		{
			ActionFormLoad();
		}
		void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			ActionExiting();		
		}

		void menuItemNew_Click(object sender, EventArgs e)
		{
			CmdNew();
		}
		void menuItemOpen_Click(object sender, EventArgs e)
		{
			CmdOpen();
		}
		void menuItemDownload_Click(object sender, EventArgs e)
		{
			CmdDownload();
		}
		void menuItemSave_Click(object sender, EventArgs e)
		{
			CmdSave();
		}
		void menuItemSaveAs_Click(object sender, EventArgs e)
		{
			CmdSaveAs();
		}
		void menuItemExportToExcel_Click(object sender, EventArgs e)
		{
			CmdExportToExcel();
		}
		void menuItemSaveDiagram_Click(object sender, EventArgs e)
		{
			CmdSaveDiagram();
		}
		void menuItemPrint_Click(object sender, System.EventArgs e)
		{
			CmdPrint();
		}
		void menuItemRecentFile1_Click(object sender, EventArgs e)
		{
			// Each recent-file item keeps its path in Tag. Passing app.Dirty makes Open ask about
			// saving first only when there are unsaved changes.
			Open((string) menuItemRecentFile1.Tag, app.Dirty);
		}
		void menuItemRecentFile2_Click(object sender, EventArgs e)
		{
			Open((string) menuItemRecentFile2.Tag, app.Dirty);
		}
		void menuItemRecentFile3_Click(object sender, EventArgs e)
		{
			Open((string) menuItemRecentFile3.Tag, app.Dirty);
		}
		void menuItemRecentFile4_Click(object sender, EventArgs e)
		{
			Open((string) menuItemRecentFile4.Tag, app.Dirty);
		}
		void menuItemRecentFile5_Click(object sender, EventArgs e)
		{
			Open((string) menuItemRecentFile5.Tag, app.Dirty);
		}
		void menuItemRecentFile6_Click(object sender, EventArgs e)
		{
			Open((string) menuItemRecentFile6.Tag, app.Dirty);
		}
		void menuItemRecentFile7_Click(object sender, EventArgs e)
		{
			Open((string) menuItemRecentFile7.Tag, app.Dirty);
		}
		void menuItemRecentFile8_Click(object sender, EventArgs e)
		{
			Open((string) menuItemRecentFile8.Tag, app.Dirty);
		}
		void menuItemRecentFile9_Click(object sender, EventArgs e)
		{
			Open((string) menuItemRecentFile9.Tag, app.Dirty);
		}
		void menuItemRecentFile10_Click(object sender, EventArgs e)
		{
			Open((string) menuItemRecentFile10.Tag, app.Dirty);
		}
		
		void menuItemExit_Click(object sender, EventArgs e)
		{
			CmdExit();
		}

		void menuItemUndo_Click(object sender, EventArgs e)
		{
			CmdUndo();
		}

		void menuItemRedo_Click(object sender, EventArgs e)
		{
			CmdRedo();
		}
		
		void menuItemCut_Click(object sender, EventArgs e)
		{
			CmdCut();
		}
		void menuItemCopy_Click(object sender, EventArgs e)
		{
			CmdCopy();
		}
		void menuItemPaste_Click(object sender, EventArgs e)
		{
			CmdPaste();
		}
		void menuItemDelete_Click(object sender, EventArgs e)
		{
			CmdDelete();
		}
		void menuItemSelectAll_Click(object sender, EventArgs e)
		{
			CmdSelectAll();
		}
		void menuItemInsertConstant_Click(object sender, EventArgs e)
		{
			CmdAddConstant();
		}
		void menuItemInsertVariable_Click(object sender, EventArgs e)
		{
			CmdAddVariable();
		}
		void menuItemInsertSeries_Click(object sender, EventArgs e)
		{
			CmdAddSeries();
		}
		void menuItemInsertInfluence_Click(object sender, EventArgs e)
		{
			CmdAddInfluence();
		}
		void menuItemProperties_Click(object sender, EventArgs e)
		{
			CmdProperties();
		}
		void menuItemZoomIn_Click(object sender, EventArgs e)
		{
			CmdZoomIn();
		}
		void menuItemZoomOut_Click(object sender, EventArgs e)
		{
			CmdZoomOut();
		}
		void menuItemRefresh_Click(object sender, EventArgs e)
		{
			CmdRefresh();
		}
		void menuItemAbout_Click(object sender, EventArgs e)
		{
			CmdAbout();
		}
		void menuItemClose_Click(object sender, EventArgs e)
		{
			CmdClose();
		}
		void menuItemShowTree_Click(object sender, EventArgs e)
		{
			CmdShowTree();
		}
		void menuItemDisplayPrintArea_Click(object sender, EventArgs e)
		{
			CmdDisplayPrintArea();
		}
		
		void buttonAddConstant_Click(object sender, EventArgs e)
		{
			CmdAddConstant();
		}
		void menuItemAddSelfReference_Click(object sender, EventArgs e)
		{
			CmdAddSelfReference();
		}
		void buttonAddVariable_Click(object sender, EventArgs e)
		{
			CmdAddVariable();
		}
		void buttonAddSeries_Click(object sender, EventArgs e)
		{
			CmdAddSeries();
		}
		void buttonAddSelfReference_Click(object sender, EventArgs e)
		{
			CmdAddSelfReference();
		}
		void buttonAddInfluence_Click(object sender, EventArgs e)
		{
			CmdAddInfluence();
		}
		void buttonZoomIn_Click(object sender, EventArgs e)
		{
			CmdZoomIn();
		}
		void buttonZoomOut_Click(object sender, EventArgs e)
		{
			CmdZoomOut();
		}
		void buttonProperties_Click(object sender, EventArgs e)
		{
			CmdProperties();
		}
		
		void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			ActionTabChanged();
		}
		
		void treeViewMain_DoubleClick(object sender, EventArgs e)
		{
			ActionTreeViewDoubleClicked();
		}
		
		void printDocumentDiagram_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			PrintDiagram(e);
		}
		void printDocumentSolution_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			PrintSolution(e);
		}
		
		void graphicalPanelMain_Message(object sender, EventArgs e)
		{
			// The cast requires the panel to raise Message with a MessageEvent; any other
			// EventArgs type throws InvalidCastException here.
			MessageEvent messageEvent = (MessageEvent) e;
			messageStatusBar.Message = messageEvent.Message;
		}
		void graphicalPanelMain_ExitInfluenceMode(object sender, EventArgs e)
		{
			ActionExitInfluenceMode();
		}
		
		void buttonGotoFirst_Click(object sender, EventArgs e)
		{
			CmdGotoFirst();
		}
		void buttonGotoPrevious_Click(object sender, EventArgs e)
		{
			CmdGotoPrevious();
		}
		void comboBoxOption_SelectedIndexChanged(object sender, EventArgs e)
		{
			ActionOptionChanged();
		}
		void buttonGotoNext_Click(object sender, EventArgs e)
		{
			CmdGotoNext();
		}
		void buttonGotoLast_Click(object sender, EventArgs e)
		{
			CmdGotoLast();
		}
		
		#endregion
		
		#region Actions
		
		// Action to handle the control -> option operation.
		private void ActionOptionChanged()
		{
			// Runs both when the user picks an option and when code sets
			// comboBoxOption.SelectedIndex, as the Goto commands and ActionTabChanged do. WinForms
			// raises SelectedIndexChanged for programmatic changes too.
			app.Model.CurrentOption = comboBoxOption.SelectedIndex;
			ProcessApplicationState();
			// Repaints so the panel draws with the newly chosen current option.
			graphicalPanelMain.Invalidate();
		}
		
		// Action to handle the form's exiting event.
		private void ActionExiting()
		{
			// Runs on every close of the form, including the one CmdExit starts. CmdExit clears
			// Dirty before calling Close, so the user is not asked twice.
			if (app.Dirty) {
				CheckForSaveOnExit();
			}
			// Settings are written whether or not the model was saved.
			app.SaveXml();
		}
		
		// Action to handle the exit of influence mode.
		private void ActionExitInfluenceMode()
		{
			// The guard makes an ExitInfluenceMode event harmless outside influence mode. The
			// steps inside match the ending branch of CmdAddInfluence.
			if (app.State == ApplicationState.AddingInfluence) {
				app.State = ApplicationState.Editing;
				app.Model.EndInfluenceConnection();
				graphicalPanelMain.SetCursorToDefault();
				ProcessApplicationState();
			}
		}
		
		// Action to handle the form's Load event.
		private void ActionFormLoad()
		{
			// Display the splash screen.
			SplashDialog dialog = new SplashDialog();
			// Load fires before the form is first displayed, and ShowDialog blocks, so the splash
			// must be closed before the main window appears.
			dialog.ShowDialog();
		}
		
		// Action to handle the tab changed action.
		private void ActionTabChanged()
		{
			// Tab index 0 is the Design page and 1 is the Solution page, in the order the designer
			// adds them.
			if (tabControlMain.SelectedIndex == 0) { //edit
				app.State = ApplicationState.Editing;
				if (app.Model.Options.Count > 0) {
					app.Model.CurrentOption = 0;
					// Setting the combo index raises ActionOptionChanged, which writes
					// CurrentOption again and refreshes the controls. With no options, both are
					// left as they were.
					comboBoxOption.SelectedIndex = 0;
				}
				
			} else if (tabControlMain.SelectedIndex == 1) { //results
				app.State = ApplicationState.Solution;
				// The model is solved again and the table rebuilt each time the Solution tab is
				// entered.
				PopulateSolutionTab();
			}
			ProcessApplicationState();
		}
		
		// Action to handle the user double-clicking on the TreeView.
		private void ActionTreeViewDoubleClicked()
		{
			TreeNode objectNode = treeViewMain.SelectedNode;
			
			if (objectNode == null) {
				return;
			}
			
			// The three root folder nodes have no Tag, so double-clicking them opens no dialog.
			if (objectNode.Tag == null) {
				return;
			}
			
			if (objectNode.Tag is Constant) {
				// This Model is built from the current one before the dialog opens, and it goes on
				// the undo stack if the dialog reports a change. The dialog receives the constant
				// itself, which is why the node text is read back from the Tag afterward.
				Model oldModel = new Model(app.Model);
				ConstantDialog dialog = new ConstantDialog((Constant) objectNode.Tag);
				// Cancel leaves the undo stack, Dirty and the node text untouched.
				if (dialog.ShowDialog() == DialogResult.Cancel) {
					return;
				}
				// Accepting the dialog without any change also pushes nothing.
				if (dialog.Changed) {
					app.Dirty = true;
					app.PushUndoStack(oldModel);
					objectNode.Text = ((Constant) objectNode.Tag).Name;
				}
				
			} else if (objectNode.Tag is Series) {
				Model oldModel = new Model(app.Model);
				SeriesDialog dialog = new SeriesDialog((Series) objectNode.Tag);
				if (dialog.ShowDialog() == DialogResult.Cancel) {
					return;
				}
				if (dialog.Changed) {
					app.Dirty = true;
					app.PushUndoStack(oldModel);
					objectNode.Text = ((Series) objectNode.Tag).Name;
				}
				
			} else if (objectNode.Tag is Variable) {
				Model oldModel = new Model(app.Model);
				VariableDialog dialog = new VariableDialog((Variable) objectNode.Tag);
				if (dialog.ShowDialog() == DialogResult.Cancel) {
					return;
				}
				if (dialog.Changed) {
					app.Dirty = true;
					app.PushUndoStack(oldModel);
					objectNode.Text = ((Variable) objectNode.Tag).Name;
				}
			}
		}
		
		#endregion

		#region Commands
		
		// Command to handle the view's display of the about dialog.
		private void CmdAbout()
		{
			AboutDialog dialog = new AboutDialog();
			dialog.ShowDialog();
		}
		
		// Command to handle the addition of a constant through the user interface.
		private void CmdAddConstant()
		{
			// The constant is created and edited before it belongs to the model. It is added only
			// if the dialog is accepted, so cancelling leaves no trace.
			Constant constant = new Constant(app.Model);
			ConstantDialog dialog = new ConstantDialog(constant);
			if (dialog.ShowDialog() == DialogResult.Cancel) {
				return;
			}
       		app.Model.AddObject(constant);
       		app.PushUndoStack(app.Model);
			TreeNode objectNode = new TreeNode(constant.Name, TREE_NODE_CONSTANT, TREE_NODE_CONSTANT);
			objectNode.Tag = constant;
			constantsNode.Nodes.Add(objectNode);
			app.Dirty = true;
			// CmdRefresh clears and rebuilds all three branches from the sorted model lists, so
			// the node added above is replaced by one in sorted position.
			CmdRefresh();
		}
		
		// Command to handle the addition of an influence through the user interface.
		private void CmdAddInfluence()
		{
			// The same command toggles. Invoking it while in influence mode ends the connection
			// and returns to Editing, the same steps as ActionExitInfluenceMode.
			if (app.State==ApplicationState.AddingInfluence) {
				app.State = ApplicationState.Editing;
				app.Model.EndInfluenceConnection();
				graphicalPanelMain.SetCursorToDefault();
				ProcessApplicationState();
			} else {
				// In AddingInfluence state, ProcessApplicationState leaves only Delete, the
				// influence toggle, zoom, tree, print area and refresh enabled. The user therefore
				// cannot open, save or add objects while a connection is under way.
				app.Model.StartInfluenceConnection();
				app.State = ApplicationState.AddingInfluence;
				messageStatusBar.Message = "Starting influence connection.";
				graphicalPanelMain.SetCursorToCross();
				ProcessApplicationState();
			}
		}
		
		// Command to handle the addition of an self-reference variable through the user interface.
		private void CmdAddSelfReference()
		{
			Variable variable = new Variable();
			variable.Model = app.Model;
			// This flag is what makes CmdRefresh give the variable the self-reference icon;
			// otherwise the path matches CmdAddVariable.
			variable.SelfReference = true;
			VariableDialog dialog = new VariableDialog(variable);
			if (dialog.ShowDialog() == DialogResult.Cancel) {
				return;
			}
			app.Model.AddObject(variable);
			app.PushUndoStack(app.Model);
			TreeNode objectNode = new TreeNode(variable.Name, TREE_NODE_SELFREFERENCE, TREE_NODE_SELFREFERENCE);
			objectNode.Tag = variable;
			variablesNode.Nodes.Add(objectNode);
			app.Dirty = true;
			CmdRefresh();
		}
		
		// Command to handle the addition of a series through the user interface.
		private void CmdAddSeries()
		{
			Series series = new Series(app.Model);
			SeriesDialog dialog = new SeriesDialog(series);
			if (dialog.ShowDialog() == DialogResult.Cancel) {
				return;
			}
			app.Model.AddObject(series);
			app.PushUndoStack(app.Model);
			TreeNode objectNode = new TreeNode(series.Name, TREE_NODE_SERIES, TREE_NODE_SERIES);
			objectNode.Tag = series;
			seriesNode.Nodes.Add(objectNode);
			app.Dirty = true;
			CmdRefresh();
		}
		
		// Command to handle the addition of a variable through the user interface.
		private void CmdAddVariable()
		{
			Variable variable = new Variable();
			variable.Model = app.Model;
			VariableDialog dialog = new VariableDialog(variable);
			if (dialog.ShowDialog() == DialogResult.Cancel) {
				return;
			}
			app.Model.AddObject(variable);
			app.PushUndoStack(app.Model);
			TreeNode objectNode = new TreeNode(variable.Name, TREE_NODE_VARIABLE, TREE_NODE_VARIABLE);
			objectNode.Tag = variable;
			variablesNode.Nodes.Add(objectNode);
			app.Dirty = true;
			CmdRefresh();
		}
		
		// Command to handle the view's path of closing the current model file.
		private void CmdClose()
		{
			// CheckForSave returns false for Cancel or an unsaved Yes, which aborts the close. Yes
			// saves first, and No discards the changes.
			if (app.Dirty) {
				if (!CheckForSave()) {
					return;
				}
			}
			// After clearing, State returns to Initial, so ProcessApplicationState, reached
			// through CmdRefresh, disables the editing commands.
			app.Dirty = false;
			app.Model.Clear();
			app.State = ApplicationState.Initial;
			app.ClearRedoStack();
			app.ClearUndoStack();
			comboBoxOption.Items.Clear();
			CmdRefresh();
		}
		
		// Command to handle the edit's path of copying.
		private void CmdCopy()
		{
			// Each copy replaces the whole buffer, so only the latest selection can be pasted.
			pasteBufferInfluences.Clear();
			pasteBufferObjects.Clear();
			Influence influence = null;
			
			foreach (GraphicalObject graphicalObject in app.Model.Objects.Values) {
				if (graphicalObject.Selected) {
					pasteBufferObjects.Add(graphicalObject.Id, graphicalObject.Copy());
				}
			}
			
			// Copy any influences that are selected.  Make sure that both the influences' source and
			// destination both have a copy.  For example, it is possible to have an influence selected,
			// but to not have either of the objects that it is attached to selected.
			foreach (Influence oldInfluence in app.Model.Influences) {
				if (oldInfluence.Selected) {
					// Take A and B selected, and influences A to B and B to C selected. Only A to
					// B enters the buffer, because C has no copy.
					if (pasteBufferObjects.ContainsKey(oldInfluence.Source.Id) && pasteBufferObjects.ContainsKey(oldInfluence.Destination.Id)) {
						influence = new Influence();
						// The new influence points at the buffer copies, found by the original
						// Ids, which at this point are also the buffer keys.
						influence.Source = pasteBufferObjects[oldInfluence.Source.Id];
						influence.Destination = pasteBufferObjects[oldInfluence.Destination.Id];
						pasteBufferInfluences.Add(influence);
					}
				}
			}
			
			// We will re-id the objects in the paste buffer to ensure unique ids.  Otherwise, the comparison
			// used to put the influences to the right objects will not work.
			ReIdPasteBuffer();
		}
		
		// Command to handle the edit's path of cutting.
		private void CmdCut()
		{
			// Copy the objects to be cut.
			CmdCopy();
			
			// Then delete them.
			CmdDelete();
		}
		
		// Command to handle the edit's path of deleting.
		private void CmdDelete()
		{
			// Deletion runs in stages: selected influences first, then selected entries of the
			// Objects dictionary with every influence touching them, then the typed Constants,
			// Series and Variables lists. Each stage deletes the removed id's text from equations
			// that mention it.
			Variable variable = null;
			bool changed = false;
			
			//Delete any influences that are selected.	And then update the equation for the destination objects.
			for (int i=app.Model.Influences.Count-1; i>=0; i--) {
				if (app.Model.Influences[i].Selected) {
					// The cast requires every influence destination to be a Variable; any other
					// type throws InvalidCastException.
					variable = (Variable) app.Model.Influences[i].Destination;
					// String.Replace removes every occurrence of the source id's text from the
					// equation. With source id X, an equation "X+Y" becomes "+Y".
					variable.Equation = variable.Equation.Replace(app.Model.Influences[i].Source.Id, "");
					app.Model.Influences.RemoveAt(i);
					changed = true;
				}
			}
			
			// Delete any objects that are selected.
			List<string> ids = new List<string>();
			foreach (string id in app.Model.Objects.Keys) {
				if (app.Model.Objects[id].Selected) {
					ids.Add(id);

					// We need to remove any influences that the object has.
					for (int i=app.Model.Influences.Count-1; i>=0; i--) {
						// Influences are matched by Id on either end, so deleting an object also
						// removes the arrows into and out of it.
						if ((app.Model.Influences[i].Source.Id == app.Model.Objects[id].Id) || (app.Model.Influences[i].Destination.Id == app.Model.Objects[id].Id)) {
							variable = (Variable) app.Model.Influences[i].Destination;
							variable.Equation = variable.Equation.Replace(app.Model.Influences[i].Source.Id, "");
							app.Model.Influences.RemoveAt(i);
							changed = true;
						}
					}
				}
			}
			// Because you cannot remove items from collection inside a foreach loop
			// of that collection (i.e. app.Model.Objects), we put them in a list and
			// iterate over that similarly-sized list to remove the objects from the
			// collection.
			foreach (string id in ids) {
				app.Model.Objects.Remove(id);
				changed = true;
			}

			// Delete any constants that are selected.  Remove the constant's id from any variable's
			// equation that is using it.
			for (int i=app.Model.Constants.Count-1; i>=0; i--) {
				if (app.Model.Constants[i].Selected) {
					foreach (Variable currentVariable in app.Model.Variables) {
						currentVariable.Equation = currentVariable.Equation.Replace(app.Model.Constants[i].Id, "");
					}
					app.Model.Constants.RemoveAt(i);
					changed = true;
				}
			}

			// Delete any series that are selected.  Remove the series' id from any variable's equation
			// that is using it.
			for (int i=app.Model.Series.Count-1; i>=0; i--) {
				if (app.Model.Series[i].Selected) {
					foreach (Variable currentVariable in app.Model.Variables) {
						currentVariable.Equation = currentVariable.Equation.Replace(app.Model.Series[i].Id, "");
					}
					app.Model.Series.RemoveAt(i);
					changed = true;
				}
			}

			// Delete any variables that are selected.  Remove the variable's id from any variable's equation
			// that is using it.
			for (int i=app.Model.Variables.Count-1; i>=0; i--) {
				if (app.Model.Variables[i].Selected) {
					// Removal happens after this foreach completes, so the Variables list is not
					// changed while it is being enumerated.
					foreach (Variable currentVariable in app.Model.Variables) {
						currentVariable.Equation = currentVariable.Equation.Replace(app.Model.Variables[i].Id, "");
					}
					app.Model.Variables.RemoveAt(i);
					changed = true;
				}
			}
			
			// The undo push and the Dirty flag happen only when something was removed, but the
			// display is refreshed either way.
			if (changed) {
				app.PushUndoStack(app.Model);
				app.Dirty = true;
			}
			
			CmdRefresh();
		}
		
		// Command to toggle the display print area command.
		private void CmdDisplayPrintArea()
		{
			// The menu check mark is the only record of whether the print area is shown.
			menuItemDisplayPrintArea.Checked = !menuItemDisplayPrintArea.Checked;
			graphicalPanelMain.DisplayPrintArea = menuItemDisplayPrintArea.Checked;
			graphicalPanelMain.Invalidate();
		}
		
		// Command to handle the downloading of a file.
		private void CmdDownload()
		{
			// Make sure that the model is saved before we do anything.
			if (app.Dirty) {
				if (!CheckForSave()) {
					return;
				}
			}
			
			// CurrentPath is saved before Open runs and restored afterwards. The blank
			// CurrentFileName set below makes the next CmdSave go through Save As, so the URL is
			// never used as a file name. Open is passed false because unsaved changes were already
			// handled above.
			string oldPath = app.CurrentPath;

			AcquireStringDialog dialog = new AcquireStringDialog("Enter URL:", "Download Model", "http://");
			if (dialog.ShowDialog() == DialogResult.Cancel) {
				return;
			}

			// Open this file; if that fails, the current model keeps its file name.
			if (!Open(dialog.Value, false)) {
				return;
			}
			
			// The current path has to be set so that saving will work correctly.
			app.CurrentFileName = "";
			app.CurrentPath = oldPath;

			CmdRefresh();
		}
		
		// Command to handle the view's path of exiting.
		private void CmdExit()
		{
			if (app.Dirty) {
				if (!CheckForSave()) {
					return;
				}
			}
			// Dirty is cleared before Close, so ActionExiting, which FormClosing triggers, does
			// not ask again.
			app.Dirty = false;
			Close();
			System.Windows.Forms.Application.Exit();
		}
		
		// Command to handle exporting the model to Excel.
		private void CmdExportToExcel()
		{
			// ExportToExcel reports success with an empty string and failure with the error text.
			// CmdSaveDiagram follows the same convention with SaveImage.
			string result = app.ExportToExcel();
			if (result.Length > 0) {
				app.DisplayErrorMessage("Export to Excel", "Error: " + result);
			}
		}
		
		// Command to handle the going to the first option command.
		private void CmdGotoFirst()
		{
			// Setting SelectedIndex raises ActionOptionChanged, which updates the model's current
			// option. The extra ProcessApplicationState call afterwards refreshes the navigation
			// buttons.
			if (comboBoxOption.Items.Count < 1) {
				return;
			}
			comboBoxOption.SelectedIndex = 0;
			ProcessApplicationState();
		}
		
		// Command to handle the going to the last option command.
		private void CmdGotoLast()
		{
			if (comboBoxOption.Items.Count <= 0) {
				return;
			}
			comboBoxOption.SelectedIndex = (comboBoxOption.Items.Count - 1);
			ProcessApplicationState();
		}
		
		// Command to handle the going to the previous option command.
		private void CmdGotoPrevious()
		{
			// Index 0 means the first option is already selected, and -1 means nothing is
			// selected; both return.
			if (comboBoxOption.SelectedIndex <= 0) {
				return;
			}
			if (comboBoxOption.Items.Count <= 0) {
				return;
			}
			comboBoxOption.SelectedIndex--;
			ProcessApplicationState();
		}

		// Command to handle the going to the next option command.
		private void CmdGotoNext()
		{
			// With three options at index 2, 2 >= 2 returns. With an empty combo, -1 >= -1 returns
			// too.
			if (comboBoxOption.SelectedIndex >= (comboBoxOption.Items.Count - 1)) {
				return;
			}
			comboBoxOption.SelectedIndex++;
			ProcessApplicationState();
		}
		
		// Command to handle the view's path of starting a new file.
		private void CmdNew()
		{
			if (app.Dirty) {
				if (!CheckForSave()) {
					return;
				}
			}
			
			// The dialog supplies the model name and the list of option names.
			NewModelDialog dialog = new NewModelDialog();
			if (dialog.ShowDialog() == DialogResult.Cancel) {
				return;
			}
			
			constantsNode.Nodes.Clear();
			seriesNode.Nodes.Clear();
			variablesNode.Nodes.Clear();
			
			// Construct resets the model before the new name and options go in; the tree branches
			// were emptied just above.
			app.Model.Construct();
			
			comboBoxOption.Items.Clear();

			app.Model.Name = dialog.ModelName;
			// Create the specified options on the Model.
			foreach (string option in dialog.Options) {
				app.Model.Options.Add(option);
			}
			PopulateOptionComboBox();
			
			// A new model starts with an empty undo stack and a blank file name, so the first Save
			// goes through Save As.
			app.ClearUndoStack();
			string oldPath = app.CurrentPath;
			app.CurrentFileName = "";
			app.CurrentPath = oldPath;
			app.Dirty = false;
			CmdRefresh();
			// CmdRefresh ran under the old state, so switching to Editing and processing again
			// enables the editing controls. The properties dialog then opens with option editing
			// turned off, since the options were just chosen. The option combo box was filled
			// above, so it lists the options even if that dialog is cancelled.
			app.State = ApplicationState.Editing;
			ProcessApplicationState();
			
			// Let the user modify the model's properties.
			CmdProperties(false);
		}
		
		// Command to handle the view's path of opening a file.
		private void CmdOpen()
		{
			if (app.Dirty) {
				if (!CheckForSave()) {
					return;
				}
			}
			
			// The dialog makes the chosen file the current one, so the old name and folder are
			// kept for a file that fails to open.
			string oldFileName = app.CurrentFileName;
			string oldPath = app.CurrentPath;
			// An empty string means the user cancelled. The filter lists .mod files first.
			string fileName = app.AcquireOpenFileName("Open Decision Model", "", Application.FILE_FILTER);
			if (fileName.Length == 0) {
				return;
			}
			// false is passed because unsaved changes were already handled above. A file that
			// failed to open stays out of the recent files.
			bool opened = Open(fileName, false);
			CmdRefresh();
			if (opened) {
				app.PushRecentFilesStack(fileName);
			} else {
				app.CurrentFileName = oldFileName;
				app.CurrentPath = oldPath;
			}
		}
		
		// Command to handle the edit's path of pasting.
		private void CmdPaste()
		{
			GraphicalObject newGraphicalObject = null;
			Influence newInfluence = null;
			
			// Copy any objects that are in the paste buffer.
			foreach (GraphicalObject oldGraphicalObject in pasteBufferObjects.Values) {
				// Each paste copies the buffer object again, so the buffer stays intact for
				// further pastes.
				newGraphicalObject = oldGraphicalObject.Copy();
				// The new object is keyed by the buffer object's current Id, which is also what
				// the buffered influences' ends report, so the influence lookups below find these
				// new copies. Dictionary.Add throws ArgumentException if the key is already in the
				// model, which is why ReIdPasteBuffer gives the buffer fresh ids after each copy
				// and each paste.
				app.Model.Objects.Add(oldGraphicalObject.Id, newGraphicalObject);
				
				// Add the new object to the corresponding strongly-typed collection.
				if (newGraphicalObject is Constant) {
					app.Model.Constants.Add((Constant) newGraphicalObject);
				} else if (newGraphicalObject is Series) {
					app.Model.Series.Add((Series) newGraphicalObject);
				} else if (newGraphicalObject is Variable) {
					app.Model.Variables.Add((Variable) newGraphicalObject);
				}
			}
			
			// Copy any influences that are in the paste buffer.
			foreach (Influence oldInfluence in pasteBufferInfluences) {
				newInfluence = new Influence();
				newInfluence.Source = app.Model.Objects[oldInfluence.Source.Id];
				newInfluence.Destination = app.Model.Objects[oldInfluence.Destination.Id];
				app.Model.Influences.Add(newInfluence);
			}
			
			// After pasting, the buffer gets new ids and moves another 20 pixels, so pasting again
			// yields distinct objects offset from the last paste.
			ReIdPasteBuffer();
			app.PushUndoStack(app.Model);
			app.Dirty = true;
			CmdRefresh();
		}
		
		// Command to handle printing the current tabbed element.
		private void CmdPrint()
		{
			// One PrintDialog serves both documents; the PrintDocument it receives depends on the
			// current state.
			PrintDialog dialog = new PrintDialog();
			dialog.UseEXDialog = true;
			
			// In Solution state the table is printed; in any other state the diagram is printed.
			if (app.State == ApplicationState.Solution) {
				// Prepare to print the document.
				dialog.Document = printDocumentSolution;
				printDocumentSolution.DocumentName = app.Model.Name + " Solution";
				// OriginAtMargins makes the graphics origin the top-left margin corner, which the
				// negative header offsets rely on.
				printDocumentSolution.OriginAtMargins = true;
				
				// Prepare for the first page of the data.
				printSolutionColumn = 0;
				// Both cursors restart at zero, and PrintHeader bumps the column to 1 on the first
				// page.
				printSolutionRow = 0;
				
				// Prepare the page boundaries.
				printWidth = printDocumentSolution.DefaultPageSettings.Bounds.Width - printDocumentSolution.DefaultPageSettings.Margins.Left - printDocumentSolution.DefaultPageSettings.Margins.Right;
				printHeight = printDocumentSolution.DefaultPageSettings.Bounds.Height - printDocumentSolution.DefaultPageSettings.Margins.Top - printDocumentSolution.DefaultPageSettings.Margins.Bottom;
			} else {
				// Prepare to print the document.
				dialog.Document = printDocumentDiagram;
				printDocumentDiagram.DocumentName = app.Model.Name + " Diagram";
				printDocumentDiagram.OriginAtMargins = true;
				
				// Determine the size of the printing area.
				printSizeX = 0;
				printSizeY = 0;
				foreach (GraphicalObject graphicalObject in app.Model.Objects.Values) {
					// The extent scan starts from zero and keeps the largest Right and Bottom over
					// the objects.
					if (graphicalObject.Bottom > printSizeY) {
						printSizeY = graphicalObject.Bottom;
					}
					if (graphicalObject.Right > printSizeX) {
						printSizeX = graphicalObject.Right;
					}
				}
				printWidth = printDocumentDiagram.DefaultPageSettings.Bounds.Width - printDocumentDiagram.DefaultPageSettings.Margins.Left - printDocumentDiagram.DefaultPageSettings.Margins.Right;
				printHeight = printDocumentDiagram.DefaultPageSettings.Bounds.Height - printDocumentDiagram.DefaultPageSettings.Margins.Top - printDocumentDiagram.DefaultPageSettings.Margins.Bottom;
				printLeft = 0;
				printTop = 0;
			}
			
			// Cancelling returns after the cursor fields are set but before page is reset or
			// anything prints.
			if (dialog.ShowDialog() == DialogResult.Cancel) {
				return;
			}

			// Print raises PrintPage once per page for as long as the handler sets HasMorePages.
			page = 1;
			if (app.State == ApplicationState.Solution) {
				printDocumentSolution.Print();
			} else {
				printDocumentDiagram.Print();
			}
		}
		
		// Command to handle the editing of the model properties.
		private void CmdProperties()
		{
			CmdProperties(true);
		}
		private void CmdProperties(bool enableChangingOptions)
		{
			int oldCount = app.Model.Options.Count;
			
			// Display the model's properties.
			ModelDialog dialog = new ModelDialog(app.Model);
			// CmdNew passes false, so options chosen in NewModelDialog cannot be changed in this
			// first dialog.
			dialog.EnableChangingOptions = enableChangingOptions;
			if (dialog.ShowDialog() == DialogResult.Cancel) {
				return;
			}

			// Populate the option combobox.
			PopulateOptionComboBox();
			
			// If we are adding or removing options, make the model dirty.
			if (dialog.Changed && enableChangingOptions == true) {
				// Dirty is set only when the dialog reports a change and options were editable.
				// With enableChangingOptions false, a change leaves Dirty as it was.
				app.Dirty = true;
			}
			
			// Update the options on the objects in the application.
			app.Model.UpdateOptionsInObjects();
			
			// Push this onto the undo stack.
			app.PushUndoStack(app.Model.Duplicate());

			// Refresh the display.
			ProcessApplicationState();
			// Repaints so the diagram reflects any option changes.
			graphicalPanelMain.Invalidate();
		}
		
		// Command to handle a redo action.
		private void CmdRedo()
		{
			// PopRedoStack returns null when there is nothing to redo. Otherwise the popped model
			// replaces app.Model, and CmdRefresh rebuilds the tree and panel from it.
			Model redoModel = (Model) app.PopRedoStack();
			if (redoModel == null) {
				return;
			}
			app.Model = redoModel;
			CmdRefresh();
		}
		
		// Command to handle the refreshing of the user interface.
		private void CmdRefresh()
		{
			// While the Solution tab is shown this returns at once, so commands that end in
			// CmdRefresh do not rebuild the tree or panel then.
			if (app.State == ApplicationState.Solution) {
				return;
			}
			
			// The tree is rebuilt from scratch on each call, so after it runs the tree mirrors the
			// model's lists in their sorted order.
			constantsNode.Nodes.Clear();
			seriesNode.Nodes.Clear();
			variablesNode.Nodes.Clear();

			// Sort each of the objects on the model.
			app.Model.Constants.Sort();
			// List.Sort uses each type's default comparer, so Constant, Series and Variable must
			// be comparable. The tree and the solution table show objects in that order.
			app.Model.Series.Sort();
			app.Model.Variables.Sort();

			// Repopulate the constants node.
			TreeNode objectNode = null;
			foreach (Constant constant in app.Model.Constants) {
				objectNode = new TreeNode(constant.Name, TREE_NODE_CONSTANT, TREE_NODE_CONSTANT);
				objectNode.Tag = constant;
				constantsNode.Nodes.Add(objectNode);
			}
			
			// Repopulate the series node.
			foreach (Series series in app.Model.Series) {
				objectNode = new TreeNode(series.Name, TREE_NODE_SERIES, TREE_NODE_SERIES);
				objectNode.Tag = series;
				seriesNode.Nodes.Add(objectNode);
			}
			
			// Repopulate the variable node.
			int imageIndex = 0;
			foreach (Variable variable in app.Model.Variables) {
				// Self-reference variables live in the Variables list alongside ordinary ones and
				// differ here only in their icon.
				imageIndex = (variable.SelfReference) ? TREE_NODE_SELFREFERENCE : TREE_NODE_VARIABLE;
				objectNode = new TreeNode(variable.Name, imageIndex, imageIndex);
				objectNode.Tag = variable;
				variablesNode.Nodes.Add(objectNode);
			}
			
			ProcessApplicationState();
			graphicalPanelMain.ActionRecalculateSize();
			graphicalPanelMain.Invalidate();
		}
		
		// Command to handle saving the current model file.
		private void CmdSave()
		{
			// With no file name yet, Save As asks for one. If the user cancels it, the name stays
			// empty and nothing is saved.
			if (app.CurrentFileName.Length == 0) {
				CmdSaveAs();
				if (app.CurrentFileName.Length == 0) {
					return;
				}
			}
			
			// Any exception from SaveXml is shown to the user and leaves Dirty set, so the model
			// still counts as unsaved.
			try {
				app.Model.SaveXml(app.CurrentFileName);
				app.PushRecentFilesStack(app.CurrentFileName);
				app.Dirty = false;
				messageStatusBar.Message = "File saved.";
			}
			catch (Exception ex){
				app.DisplayErrorMessage("Save Error", "Could not save the decision model to " + app.CurrentFileName + ".", ex);
			}
		}
		
		// Command to handle saving the current model file under a new name.
		private void CmdSaveAs()
		{
			// The suggested name is the model name plus .mod.
			string fileName = app.AcquireSaveFileName("Save Decision Model", 
			                                          app.CurrentFileName,
			                                          app.Model.Name + ".mod",
			                                          Application.FILE_FILTER);
			if (fileName.Length > 0) {
				// The model takes its name from the chosen file: "budget.mod" makes the model name
				// "budget".
				app.Model.Name = Application.GetFilenameWithoutExtension(fileName);
				app.CurrentFileName = fileName;
				CmdSave();
			}
		}
		
		// Command to handle saving the diagram to an image.
		private void CmdSaveDiagram()
		{
			// Success is signalled by an empty string.
			string result = app.SaveImage();
			if (result.Length > 0) {
				app.DisplayErrorMessage("Save Diagram as Image", "Error: " + result);
			} else {
				messageStatusBar.Message = "Image saved.";
			}
		}
		
		// Command to handle the Edit: SelectAll command.
		private void CmdSelectAll()
		{
			// Selection is a flag on each object and influence, which CmdCopy and CmdDelete read.
			// No undo entry is pushed.
			foreach (GraphicalObject graphicalObject in app.Model.Objects.Values) {
				graphicalObject.Selected = true;
			}
			
			foreach (Influence influence in app.Model.Influences) {
				influence.Selected = true;
			}
			
			graphicalPanelMain.Invalidate();
		}
		
		// Command to toggle the tree's visiblity.
		private void CmdShowTree()
		{
			// Checked means the tree is currently shown. Hiding it saves the current width before
			// collapsing the splitter to 0.
			if (menuItemShowTree.Checked) {
				treeViewMain.Visible = false;
				splitterDifference = splitContainerMain.SplitterDistance;
				splitContainerMain.SplitterDistance = 0;
			} else {
				treeViewMain.Visible = true;
				splitContainerMain.SplitterDistance = splitterDifference;
			}
			menuItemShowTree.Checked = !menuItemShowTree.Checked;
		}
		
		// Command to handle an undo action.
		private void CmdUndo()
		{
			// Mirrors CmdRedo, but pops from the undo stack.
			Model undoModel = (Model) app.PopUndoStack();
			if (undoModel == null) {
				return;
			}
			app.Model = undoModel;
			CmdRefresh();
		}
		
		// Command to track zooming in.
		private void CmdZoomIn()
		{
			// Zoom moves in steps of 0.10, so 0.5 becomes 0.6. ProcessApplicationState disables
			// the zoom-in controls once ZoomPercent reaches 1.0 and the zoom-out controls at 0.10
			// or below.
			float previousZoomPercent = graphicalPanelMain.ZoomPercent;
			if (previousZoomPercent >= 1.0f) {
				graphicalPanelMain.ZoomPercent = 1.0f;
				graphicalPanelMain.Invalidate();
			}
			
			// Zoom in a bit.
			graphicalPanelMain.ZoomPercent = previousZoomPercent + 0.10f;
			graphicalPanelMain.Invalidate();
			ProcessApplicationState();
		}

		// Command to track zooming out.
		private void CmdZoomOut()
		{
			// Mirrors CmdZoomIn in the other direction: 0.5 becomes 0.4.
			float previousZoomPercent = graphicalPanelMain.ZoomPercent;
			if (previousZoomPercent <= 0.10f) {
				graphicalPanelMain.ZoomPercent = 0.10f;
				graphicalPanelMain.Invalidate();
			}
			
			// Zoom out a bit.
			graphicalPanelMain.ZoomPercent = previousZoomPercent - 0.10f;
			graphicalPanelMain.Invalidate();
			ProcessApplicationState();
		}
		
		#endregion

		#region Print Helpers

		// Prints the diagram.
		private void PrintDiagram(System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Print the header.
			PrintHeader(e.Graphics, printDocumentDiagram);
			
			// Print the data.
			app.Model.Draw(e.Graphics, printLeft, printTop, printWidth, printHeight);
			
			// Print the footer.
			PrintFooter(e.Graphics, printDocumentDiagram);
			
			// Prepare for the next cell or page.
			printLeft += printWidth;
			// Tiles run left to right, then down. With printWidth 650 and printSizeX 1200, tiles
			// start at x = 0 and x = 650. After the second tile printLeft becomes 1300, which is
			// greater than 1200, so it wraps to 0 and printTop grows by printHeight. Another row
			// follows only while printTop is below printSizeY.
			if (printLeft > printSizeX) {
				printLeft = 0;
				printTop += printHeight;
				if (printTop < printSizeY) {
					e.HasMorePages = true;
					page++;
				}
			} else {
				e.HasMorePages = true;
				page++;
			}
		}

		// Prints the solution.
		private void PrintSolution(System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Print the header.
			PrintHeader(e.Graphics, printDocumentSolution);
			
			// Print the data.
			PrintSolution(e.Graphics);
			
			// Print the footer.
			PrintFooter(e.Graphics, printDocumentSolution);
			
			// Prepare for the next cell or page.
			if (printSolutionRow < listViewSolution.Items.Count) {
				// printSolutionRow moves forward only when a page has reached the last column. A
				// wide table therefore prints column slices of the same rows on consecutive pages
				// before moving on to the next rows.
				e.HasMorePages = true;
				page++;
			}
		}

		// Prints out the header for the page.
		private void PrintHeader(System.Drawing.Graphics g, System.Drawing.Printing.PrintDocument doc)
		{
			// The width comes from the document's own page settings, so the header line spans the
			// area inside the margins.
			int left = doc.DefaultPageSettings.Margins.Left;
			int width = doc.DefaultPageSettings.Bounds.Width - left - doc.DefaultPageSettings.Margins.Right;
			System.Drawing.Font font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12);
			
			// Draw the title at the very top of the page.
			g.DrawString(doc.DocumentName, font, System.Drawing.Brushes.Black, 0, PRINT_HEADER_TEXT_TOP);
			
			// Draw a line beneath the header.
			g.DrawLine(System.Drawing.Pens.Black, 0, PRINT_HEADER_LINE_TOP, width, PRINT_HEADER_LINE_TOP);
			font.Dispose();
		}
		
		// Prints out the footer for the page.
		private void PrintFooter(System.Drawing.Graphics g, System.Drawing.Printing.PrintDocument doc)
		{
			// height is the content height inside the margins. Since the origin is at the top
			// margin, height + 5 and height + 10 fall in the bottom margin.
			int left = doc.DefaultPageSettings.Margins.Left;
			int width = doc.DefaultPageSettings.Bounds.Width - left - doc.DefaultPageSettings.Margins.Right;
			int top = doc.DefaultPageSettings.Margins.Top;
			int height = doc.DefaultPageSettings.Bounds.Height - top - doc.DefaultPageSettings.Margins.Bottom;
			System.Drawing.Font font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12);
			
			// Draw a line above the footer.
			g.DrawLine(System.Drawing.Pens.Black, 0, height + PRINT_FOOTER_LINE_TOP, width, height + PRINT_FOOTER_LINE_TOP);
			
			// Print the day and time.
			string s = String.Format("{0:dd-MMM-yyyy hh:mm:ss tt}", DateTime.Now);
			g.DrawString(s, font, System.Drawing.Brushes.Black, 0, height + PRINT_FOOTER_TEXT_TOP);
			
			// Print the page number.
			s = "Page " + page;
			// The page number is right-aligned: it is measured, then drawn that many pixels left
			// of the right edge.
			SizeF size = g.MeasureString(s, font);
			g.DrawString(s, font, System.Drawing.Brushes.Black, (width - (int) size.Width), height + PRINT_FOOTER_TEXT_TOP);
			font.Dispose();
		}
		
		// Prints a page of solution information.  It naively paginates based just on rows.
		private void PrintSolution(System.Drawing.Graphics g)
		{
			// PrintHeader fills widths: widths[0] for the object column, then one entry per option
			// column that fit. PrintCells then draws the same columns.
			System.Drawing.Font font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8);
			List<int> widths = new List<int>();
			
			// Print the headers of the cells.
			PrintHeader(g, font, widths);
			
			// Populate the table.
			int rows = PrintCells(g, font, widths);

			// If the table is as wide as the page, reset the columns and go to the next page.
			if (listViewSolution.Columns.Count <= printSolutionColumn + (widths.Count - 1)) {
				// Take 5 list columns (Object and 4 options) with room for 2 options. Page 1
				// prints columns 1 and 2; 5 <= 1 + 2 is false, so the column moves to 3. Page 2
				// prints columns 3 and 4; 5 <= 3 + 2 is true, so the column resets and the row
				// cursor advances by the rows printed.
				printSolutionColumn = 0;
				printSolutionRow += rows;
			} else {
				printSolutionColumn += (widths.Count - 1);
			}
			font.Dispose();
		}
		
		// Prints out the cells for the solution.
		private int PrintCells(System.Drawing.Graphics g, System.Drawing.Font font, List<int> widths)
		{
			// Rows start one cell height down, below the header row.
			int cellLeft = 0;
			int cellTop = PRINT_CELL_HEIGHT;
			int cellBottom = 0;
			// lastColumn is exclusive. With printSolutionColumn 1 and three widths it is 3, so
			// list columns 1 and 2 are printed.
			int lastColumn = printSolutionColumn + (widths.Count - 1);
			string s = "";
			
			// This while loop will paginate the data to fit within the printing area.
			while (cellTop + PRINT_CELL_HEIGHT < printHeight && (printSolutionRow + cellBottom) < listViewSolution.Items.Count) {
				// Print the row identifier for each row.
				s = listViewSolution.Items[printSolutionRow + cellBottom].SubItems[0].Text;
				// Column 0, the object name, starts every row, so each page slice is labelled.
				cellLeft = 0;
				PrintCell(g, s, font, cellLeft, cellTop, widths[0], PRINT_CELL_HEIGHT);
				cellLeft += widths[0];
				
				// Print the rest of the cells.
				for (int listViewSolutionColumn = printSolutionColumn, widthIndex = 1; listViewSolutionColumn < lastColumn; listViewSolutionColumn++, widthIndex++) {
					s = listViewSolution.Items[printSolutionRow + cellBottom].SubItems[listViewSolutionColumn].Text;
				    PrintCell(g, s, font, cellLeft, cellTop, widths[widthIndex], PRINT_CELL_HEIGHT);
					cellLeft += widths[widthIndex];
				}
				cellTop += PRINT_CELL_HEIGHT;
				cellBottom++;
			}

			// Returns the number of rows printed. With printHeight 900, rows are drawn at y = 20,
			// 40 and so on up to 860, since 880 + 20 is not below 900; that gives 43 rows.
			return cellBottom;
		}
		
		// Prints out the header cells for the solution.
		private void PrintHeader(System.Drawing.Graphics g, System.Drawing.Font font, List<int> widths)
		{
			int cellLeft = 0;
			int cellWidth = 0;
			System.Drawing.SizeF size = new SizeF();
			string s = "";
			
			// Print the header of the first column.  Always print this since it is the object column, which
			// identifies the row.
			s = listViewSolution.Columns[0].Text;
			size = g.MeasureString(s, font);
			// A header cell is its measured text width plus 10 pixels, but no narrower than
			// PRINT_CELL_MIN_WIDTH.
			cellWidth = (int) size.Width + 2 * PRINT_CELL_PADDING;
			if (cellWidth < PRINT_CELL_MIN_WIDTH) {
				cellWidth = PRINT_CELL_MIN_WIDTH;
			}
			PrintHeaderCell(g, s, font, cellLeft, 0, cellWidth, PRINT_CELL_HEIGHT);
			cellLeft += cellWidth;
			widths.Add(cellWidth);

			// Prevent the listViewSolutionColumn from exceeding the headers.
			if (printSolutionColumn == 0) {
				// Column 0 is printed above on every page, so the option columns start at index 1
				// at the earliest.
				printSolutionColumn++;
			}
			
			// Now print the rest of the columns, based on where the printSolutionColumn had last ended.
			for (int columnOffset = 0; listViewSolution.Columns.Count > printSolutionColumn + columnOffset; columnOffset++) {
				// Columns are added until one would reach printWidth. With printWidth 650 and
				// every cell 100 wide, the object column and five option columns fit, because a
				// sixth would end at 700.
				s = listViewSolution.Columns[printSolutionColumn + columnOffset].Text;
				size = g.MeasureString(s, font);
				cellWidth = (int) size.Width + 2 * PRINT_CELL_PADDING;
				if (cellWidth < PRINT_CELL_MIN_WIDTH) {
					cellWidth = PRINT_CELL_MIN_WIDTH;
				}
				// If the cell is overly wide and will not fit on a page, stop printing at this point.
				if (cellLeft + cellWidth < printWidth) {
					// Otherwise, print the cell and move on.
					PrintHeaderCell(g, s, font, cellLeft, 0, cellWidth, PRINT_CELL_HEIGHT);
					cellLeft += cellWidth;
					widths.Add(cellWidth);
				} else {
					break;
				}
			}
		}
		
		// Prints out a header cell.
		private void PrintHeaderCell(System.Drawing.Graphics g, string s, System.Drawing.Font font, int left, int top, int width, int height)
		{
			// Header cells are filled silver before the border is drawn, so the outline stays on
			// top.
			g.FillRectangle(System.Drawing.Brushes.Silver, left, top, width, height);
			g.DrawRectangle(System.Drawing.Pens.Black, left, top, width, height);
			
			// Center the text and print it.
			System.Drawing.SizeF size = g.MeasureString(s, font);
			// For centering, text 40 pixels wide in a 100-pixel cell starts 30 pixels in. Text
			// wider than the cell gets a negative offset and extends past the left edge.
			g.DrawString(s, font, System.Drawing.Brushes.Black, left + (width - size.Width)/2, top + PRINT_CELL_TEXT_Y_OFFSET);
		}

		// Prints out a cell.
		private void PrintCell(System.Drawing.Graphics g, string s, System.Drawing.Font font, int left, int top, int width, int height)
		{
			// Body cells use the same centering as header cells, without the fill.
			g.DrawRectangle(System.Drawing.Pens.Black, left, top, width, height);
			
			// Center the text and print it.
			System.Drawing.SizeF size = g.MeasureString(s, font);
			g.DrawString(s, font, System.Drawing.Brushes.Black, left + (width - size.Width)/2, top + PRINT_CELL_TEXT_Y_OFFSET);
		}
		#endregion
		
		#region Utility Methods
		
		// This method is used to manage the state of the controls used in the form: enabling/
		// disabling and checked state.
		private void ProcessApplicationState()
		{
			// Commands call this after changing app.State, the option selection, the zoom or the
			// undo stacks. It rewrites the enabled state of the menus, buttons and option combo
			// box for the current state.
			switch (app.State) {
				case ApplicationState.Initial:
					// This application state is set when there is no model file open and
					// the application is waiting to create a file or open an existing model.					
					menuItemNew.Enabled = true;
					menuItemOpen.Enabled = true;
					menuItemDownload.Enabled = true;
					menuItemClose.Enabled = false;
					menuItemSave.Enabled = false;
					menuItemSaveAs.Enabled = false;
					menuItemExportToExcel.Enabled = false;
					menuItemSaveDiagram.Enabled = false;
					menuItemPrint.Enabled = false;
					menuItemUndo.Enabled = false;
					menuItemRedo.Enabled = false;
					menuItemCut.Enabled = false;
					menuItemCopy.Enabled = false;
					menuItemPaste.Enabled = false;
					menuItemDelete.Enabled = false;
					menuItemSelectAll.Enabled = false;
					menuItemInsertConstant.Enabled = false;
					menuItemInsertSeries.Enabled = false;
					menuItemAddSelfReference.Enabled = false;
					menuItemInsertVariable.Enabled = false;
					menuItemInsertInfluence.Enabled = false;
					menuItemProperties.Enabled = false;
					menuItemZoomIn.Enabled = false;
					menuItemZoomOut.Enabled = false;
					menuItemShowTree.Enabled = true;
					menuItemDisplayPrintArea.Enabled = true;
					menuItemRefresh.Enabled = false;
					buttonAddConstant.Enabled = false;
					buttonAddSeries.Enabled = false;
					buttonAddSelfReference.Enabled = false;
					buttonAddVariable.Enabled = false;
					buttonAddInfluence.Enabled = false;
					buttonZoomIn.Enabled = false;
					buttonZoomOut.Enabled = false;
					buttonProperties.Enabled = false;
					buttonGotoFirst.Enabled = false;
					buttonGotoLast.Enabled = false;
					buttonGotoNext.Enabled = false;
					buttonGotoPrevious.Enabled = false;
					comboBoxOption.Enabled = false;
					break;
				case ApplicationState.Editing:
					// This application state is set when we are editing the model diagram.
					menuItemNew.Enabled = true;
					menuItemOpen.Enabled = true;
					menuItemDownload.Enabled = true;
					menuItemClose.Enabled = true;
					menuItemSave.Enabled = true;
					menuItemSaveAs.Enabled = true;
					menuItemExportToExcel.Enabled = false;
					menuItemSaveDiagram.Enabled = true;
					menuItemPrint.Enabled = true;
					// Undo and Redo follow the stack counts kept by app.
					menuItemUndo.Enabled = (app.UndoStackCount > 0);
					menuItemRedo.Enabled = (app.RedoStackCount > 0);
					menuItemCut.Enabled = true;
					menuItemCopy.Enabled = true;
					menuItemPaste.Enabled = true;
					menuItemDelete.Enabled = true;
					menuItemSelectAll.Enabled = true;
					menuItemInsertConstant.Enabled = true;
					menuItemInsertSeries.Enabled = true;
					menuItemAddSelfReference.Enabled = true;
					menuItemInsertVariable.Enabled = true;
					menuItemInsertInfluence.Enabled = true;
					menuItemProperties.Enabled = true;
					// The zoom controls are enabled only strictly between 0.10 and 1.0.
					menuItemZoomIn.Enabled = (graphicalPanelMain.ZoomPercent < 1.0f);
					menuItemZoomOut.Enabled = (graphicalPanelMain.ZoomPercent > 0.10f);
					menuItemShowTree.Enabled = true;
					menuItemDisplayPrintArea.Enabled = true;
					menuItemRefresh.Enabled = true;
					buttonAddConstant.Enabled = true;
					buttonAddSeries.Enabled = true;
					buttonAddSelfReference.Enabled = true;
					buttonAddVariable.Enabled = true;
					buttonAddInfluence.Enabled = true;
					buttonZoomIn.Enabled = (graphicalPanelMain.ZoomPercent < 1.0f);
					buttonZoomOut.Enabled = (graphicalPanelMain.ZoomPercent > 0.10f);
					buttonProperties.Enabled = true;
					// With no items, SelectedIndex is -1, which equals Count - 1, so Goto Last is
					// disabled. At index 0, First and Previous are off.
					buttonGotoFirst.Enabled = (comboBoxOption.SelectedIndex > 0);
					buttonGotoLast.Enabled = (comboBoxOption.SelectedIndex != (comboBoxOption.Items.Count - 1));
					buttonGotoNext.Enabled = (comboBoxOption.SelectedIndex < (comboBoxOption.Items.Count - 1));
					buttonGotoPrevious.Enabled = (comboBoxOption.SelectedIndex > 0);
					comboBoxOption.Enabled = (comboBoxOption.Items.Count > 0);
					break;
				case ApplicationState.AddingInfluence:
					// This application state is set when we are adding an influence.  These
					// controls should normally be disabled.
					menuItemNew.Enabled = false;
					menuItemOpen.Enabled = false;
					menuItemDownload.Enabled = false;
					menuItemClose.Enabled = false;
					menuItemSave.Enabled = false;
					menuItemSaveAs.Enabled = false;
					menuItemExportToExcel.Enabled = false;
					menuItemSaveDiagram.Enabled = false;
					menuItemPrint.Enabled = false;
					menuItemUndo.Enabled = false;
					menuItemRedo.Enabled = false;
					menuItemCut.Enabled = false;
					menuItemCopy.Enabled = false;
					menuItemPaste.Enabled = false;
					menuItemDelete.Enabled = true;
					menuItemSelectAll.Enabled = false;
					menuItemInsertConstant.Enabled = false;
					menuItemInsertSeries.Enabled = false;
					menuItemAddSelfReference.Enabled = false;
					menuItemInsertVariable.Enabled = false;
					menuItemInsertInfluence.Enabled = true;
					menuItemProperties.Enabled = false;
					menuItemZoomIn.Enabled = (graphicalPanelMain.ZoomPercent < 1.0f);
					menuItemZoomOut.Enabled = (graphicalPanelMain.ZoomPercent > 0.10f);
					menuItemShowTree.Enabled = true;
					menuItemDisplayPrintArea.Enabled = true;
					menuItemRefresh.Enabled = true;
					buttonAddConstant.Enabled = false;
					buttonAddSeries.Enabled = false;
					buttonAddSelfReference.Enabled = false;
					buttonAddVariable.Enabled = false;
					buttonAddInfluence.Enabled = true;
					buttonZoomIn.Enabled = (graphicalPanelMain.ZoomPercent < 1.0f);
					buttonZoomOut.Enabled = (graphicalPanelMain.ZoomPercent > 0.10f);
					buttonProperties.Enabled = false;
					buttonGotoFirst.Enabled = false;
					buttonGotoLast.Enabled = false;
					buttonGotoNext.Enabled = false;
					buttonGotoPrevious.Enabled = false;
					comboBoxOption.Enabled = false;
					break;
				case ApplicationState.Solution:
					// This application state is set when we are calculating a solution or viewing
					// the solution tab.
					menuItemNew.Enabled = false;
					menuItemOpen.Enabled = false;
					menuItemDownload.Enabled = false;
					menuItemClose.Enabled = false;
					menuItemSave.Enabled = true;
					menuItemSaveAs.Enabled = true;
					// Export to Excel is enabled only in the Solution state, which is entered
					// through the tab change that solves the model.
					menuItemExportToExcel.Enabled = true;
					menuItemSaveDiagram.Enabled = false;
					menuItemPrint.Enabled = true;
					menuItemUndo.Enabled = false;
					menuItemRedo.Enabled = false;
					menuItemCut.Enabled = false;
					menuItemCopy.Enabled = false;
					menuItemPaste.Enabled = false;
					menuItemDelete.Enabled = false;
					menuItemSelectAll.Enabled = false;
					menuItemInsertConstant.Enabled = false;
					menuItemInsertSeries.Enabled = false;
					menuItemAddSelfReference.Enabled = false;
					menuItemInsertVariable.Enabled = false;
					menuItemInsertInfluence.Enabled = false;
					menuItemProperties.Enabled = false;
					menuItemZoomIn.Enabled = false;
					menuItemZoomOut.Enabled = false;
					menuItemShowTree.Enabled = false;
					menuItemDisplayPrintArea.Enabled = false;
					menuItemRefresh.Enabled = false;
					buttonAddConstant.Enabled = false;
					buttonAddSeries.Enabled = false;
					buttonAddSelfReference.Enabled = false;
					buttonAddVariable.Enabled = false;
					buttonAddInfluence.Enabled = false;
					buttonZoomIn.Enabled = false;
					buttonZoomOut.Enabled = false;
					buttonProperties.Enabled = false;
					buttonGotoFirst.Enabled = false;
					buttonGotoLast.Enabled = false;
					buttonGotoNext.Enabled = false;
					buttonGotoPrevious.Enabled = false;
					comboBoxOption.Enabled = false;
					break;
			}
			
			// The recent-file menu and its divider are hidden after each state update, whatever
			// the state.
			menuItemRecentFilesDivider.Visible = false;
			menuItemRecentFiles.Visible = false;
		}
		
		// Determines if we need to save the file because of a change.
		private bool CheckForSave()
		{
			// Returns false for Cancel, and for Yes when the save did not happen, which callers
			// treat as aborting. Yes saves first, and No proceeds without saving.
			DialogResult dr = app.DisplayYesNoCancel(Text, "The model has changed from the last time it was saved.  Do you want to save the model before you perform this action?");
			if (dr == DialogResult.Cancel) {
				return false;
			} else if (dr == DialogResult.Yes) {
				CmdSave();
				return !app.Dirty;
			}
			return true;
		}
		
		// Determines if we need to save the file because of a change.  This is used for exiting.
		private void CheckForSaveOnExit()
		{
			// Exit gets a plain Yes/No question, since the FormClosing handler here never cancels
			// the close.
			bool result = app.DisplayYesNoMessage(Text, "The model has changed from the last time it was saved.  Do you want to save the model before you perform this action?");
			if (result) {
				CmdSave();
			}
		}
		
		// Opens a file.
		private bool Open(string fileName, bool dirtyState)
		{
			// Only the recent-file menu passes the dirty flag here; the other callers have already
			// asked about saving and pass false. Returns true when the file was opened.
			if (dirtyState) {
				if (!CheckForSave()) {
					return false;
				}
			}
			
			// Open the file.
			try {
				// CurrentFileName is set only after LoadXml returns without throwing.
				app.Model.LoadXml(fileName);
				app.CurrentFileName = fileName;
			} catch (Exception e) {
				// A file that fails to load is reported and dropped from the recent-file list. The
				// controls are then refreshed for the unchanged state and the method returns.
				app.DisplayErrorMessage("Error Opening File", "Could not open the file, " + fileName + ".  " + e.Message);
				app.RemoveRecentFile(fileName);
				ProcessApplicationState();
				return false;
			}
			
			// Finish initializing the settings within the application model.
			app.Model.UpdateOptionsInObjects();
			// The undo stack is cleared, and the newly loaded model is pushed as its first entry.
			app.ClearUndoStack();
			app.Dirty = false;
			app.PushUndoStack(app.Model);
			PopulateOptionComboBox();
			CmdRefresh();
			// Editing is set after CmdRefresh, so the controls are processed once more for the
			// editing state.
			app.State = ApplicationState.Editing;
			ProcessApplicationState();
			return true;
		}
		
		// Populates the option combo box.
		private void PopulateOptionComboBox()
		{
			// The items are rebuilt from the model's option list. After Clear, no option is
			// selected until something sets SelectedIndex.
			comboBoxOption.Items.Clear();
			foreach (string s in app.Model.Options) {
				comboBoxOption.Items.Add(s);
			}
		}
		
		// Populates the solution tab.
		private void PopulateSolutionTab()
		{
			// Solve the equations in the diagram.
			string message = "";
			
			// Construct the columns at a glance.  Size them to fill the listview.
			ColumnHeader column = null;			
			// There is one column for object names plus one per option, all equal width: a
			// 990-pixel list with 2 options gives 330 each. With no options the divisor is 1, so
			// there is no division by zero.
			int columnWidth = listViewSolution.Width / (app.Model.Options.Count + 1);
			// The array is reused for every row. Each ListViewItem takes its strings at
			// construction, so later writes do not change rows already added.
			string[] listViewItem_Text = new string[app.Model.Options.Count+1];
			
			listViewSolution.Columns.Clear();
			listViewSolution.Items.Clear();
			textBoxSolutionMessage.Text = "";
			
			column = new ColumnHeader();
			column.Text = "Object";
			column.Width = columnWidth;
			listViewSolution.Columns.Add(column);
			
			foreach (string option in app.Model.Options) {
				column = new ColumnHeader();
				column.Text = option;
				column.Width = columnWidth;
				listViewSolution.Columns.Add(column);
			}
			
			// Add the constants.
			app.Model.Constants.Sort();
			foreach (Constant constant in app.Model.Constants) {
				listViewItem_Text[0] = constant.Name;
				// A constant shows the same value in every option column, whereas series values
				// are looked up per option index i.
				for (int i=0, j=1; i<app.Model.Options.Count; i++, j++) {
					listViewItem_Text[j] = constant.ValueAsString();
				}
				listViewSolution.Items.Add(new ListViewItem(listViewItem_Text));
			}
						
			// Add the series.
			app.Model.Series.Sort();
			foreach (Series series in app.Model.Series) {
				listViewItem_Text[0] = series.Name;
				for (int i=0, j=1; i<app.Model.Options.Count; i++, j++) {
					listViewItem_Text[j] = series.ValueAsString(i);
				}
				listViewSolution.Items.Add(new ListViewItem(listViewItem_Text));
			}
            
			// Solve the equations.
			message = app.Model.Solve();
			// Add the variables.
			app.Model.Variables.Sort();
			// Variables are listed after Solve, so their values come from this solve. An empty
			// message from Solve means success.
			foreach (Variable variable in app.Model.Variables) {
				listViewItem_Text[0] = variable.Name;
				for (int i=0, j=1; i<app.Model.Options.Count; i++, j++) {
					listViewItem_Text[j] = variable.ValueAsString(i);
				}
				listViewSolution.Items.Add(new ListViewItem(listViewItem_Text));
			}

			// Update the solution tab. If the solution was not calculated, set the
			// message with an informative error message. Otherwise, populate the
			// text box with a suitable message that a human would inherently
			// understand means that everything worked.
			if (message.Length == 0) {
				textBoxSolutionMessage.Text = "Model calculated successfully.";
			} else {
				textBoxSolutionMessage.Text = message;
			}
		}
		
		// Reid the objects in the paste buffer.
		private void ReIdPasteBuffer()
		{
			// Each buffer object gets a fresh id and moves 20 pixels right and down. Each buffer
			// variable's equation has the old id text replaced with the new one, which keeps
			// references inside the buffer consistent.
			string oldId = "";
			Variable variable = null;
			foreach (GraphicalObject graphicalObject in pasteBufferObjects.Values) {
				oldId = graphicalObject.Id;
				graphicalObject.Id = GraphicalObject.CreateId();
				
				// Move each of the objects by a factor that represents one cell.
				graphicalObject.Left += PRINT_CELL_HEIGHT;
				graphicalObject.Top += PRINT_CELL_HEIGHT;
				
				// Re-id any of the variables that are using this object in any of the other objects in the paste buffer.
				foreach (GraphicalObject graphicalObject2 in pasteBufferObjects.Values) {
					// Only the objects' properties change during the enumeration, not the
					// dictionary itself, so iterating Values here is permitted.
					if (graphicalObject2 is Variable) {
						variable = (Variable) graphicalObject2;
						variable.Equation = variable.Equation.Replace(oldId, graphicalObject.Id);
					}
				}
			}
		}

		#endregion
	}
}

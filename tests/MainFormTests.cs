/*
 * Tests of the main window, driving MainForm's own commands in Xvfb.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Dcide.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartShowsSplashThenTreeAndTabs()
        {
            MainForm form = new MainForm();
            // Showing the main form produces exactly one entry, the splash. The empty handler
            // leaves the splash alone.
            var seen = Ui.Answer(() => form.Show(), f => { });
            Assert.Single(seen);
            Assert.True(form.Visible);
            Assert.Equal(2, Ui.Get<TabControl>(form, "tabControlMain").TabPages.Count);
            Assert.Equal(new[] { "Constants", "Series", "Variables" },
                Ui.Get<TreeView>(form, "treeViewMain").Nodes.Cast<TreeNode>().Select(n => n.Text));
            form.Dispose();
        }

        [Fact]
        public void NewModelListsItsOptions()
        {
            // The two options given at creation appear in the combo in the order they were typed.
            MainForm form = Ui.NewModel("Plan", "Low", "High");
            Assert.Equal("Plan", Ui.App(form).Model.Name);
            Assert.Equal(new object[] { "Low", "High" }, Ui.Get<ComboBox>(form, "comboBoxOption").Items.Cast<object>());
            // Cancelling the properties dialog that follows keeps the options in the combo.
            MainForm other = new MainForm();
            // The first handler fills the new-model dialog, with both options as two lines of one
            // text, and the second handler cancels the dialog that opens next.
            Ui.Answer(() => Ui.Call(other, "CmdNew"),
                f => { Ui.Type(f, "textBoxName", "Plan"); Ui.Type(f, "textBoxOptions", "Low\r\nHigh"); Ui.Press(f, "OK"); },
                f => Ui.Press(f, "Cancel"));
            Assert.Equal(2, Ui.Get<ComboBox>(other, "comboBoxOption").Items.Count);
        }

        [Fact]
        public void AddedObjectsSolvePerOption()
        {
            // Rate 2 times Units 3 and 5 should give a Cost of 6 for Low and 10 for High.
            MainForm form = Ui.NewModel("Plan", "Low", "High");
            Constant rate = Ui.AddConstant(form, "Rate", "2");
            Series units = Ui.AddSeries(form, "Units", "3", "5");
            Assert.Equal(64, rate.Width);
            // Both inputs are linked before the equation is set, which gives two influences for
            // the equation to name.
            Ui.Connect(form, rate, Ui.AddVariable(form, "CmdAddVariable", "Cost", "0"));
            Variable cost = Ui.App(form).Model.Variables[0];
            Ui.Connect(form, units, cost);
            Assert.Equal(2, Ui.App(form).Model.Influences.Count);
            // The variable is opened from its tree node, as a double click would open it, so that
            // its equation can be entered.
            Ui.Get<TreeView>(form, "treeViewMain").SelectedNode = Ui.Get<TreeNode>(form, "variablesNode").Nodes[0];
            Ui.Answer(() => Ui.Call(form, "ActionTreeViewDoubleClicked"),
                f => { Ui.Type(f, "textBoxEquation", "Rate * Units"); Ui.Press(f, "OK"); });
            // Switching to the second tab is what runs the solve.
            Ui.Get<TabControl>(form, "tabControlMain").SelectedIndex = 1;
            Ui.Call(form, "ActionTabChanged");
            Assert.Equal("Model calculated successfully.", Ui.Get<TextBox>(form, "textBoxSolutionMessage").Text);
            ListViewItem row = Ui.Get<ListView>(form, "listViewSolution").Items.Cast<ListViewItem>().Last();
            // The last row holds Cost: 2×3 and 2×5, shown with two decimals.
            Assert.Equal(new[] { "Cost", "6.00", "10.00" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        }

        [Fact]
        public void SaveOpenAndExportKeepTheModel()
        {
            // A random folder under the temp path keeps the files of separate runs apart.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            MainForm form = Ui.NewModel("Plan", "Low", "High");
            Ui.Connect(form, Ui.AddConstant(form, "Rate", "2.125"), Ui.AddVariable(form, "CmdAddVariable", "Cost", "0"));
            Ui.AddSeries(form, "Units", "1.2345", "3");
            Ui.Answer(() => Ui.Call(form, "CmdSaveAs"), Ui.File(Path.Combine(dir, "Saved.mod")));
            // Saving to a file clears the dirty flag.
            Assert.False(Ui.App(form).Dirty);
            var seen = Ui.Answer(() => Ui.Call(form, "CmdExportToExcel"), Ui.File(Path.Combine(dir, "Saved.csv")));
            Assert.Contains("Excel is not installed", seen.Last());
            // The export still writes a CSV even though the last message reports the spreadsheet
            // program as missing. Its header starts with an empty cell, followed by the quoted
            // option names.
            Assert.StartsWith(",\"Low\",\"High\"", File.ReadAllText(Path.Combine(dir, "Saved.csv")));

            MainForm other = new MainForm();
            // A fresh form opens the saved file so that the round trip of names, values, the link
            // and the options can be checked.
            Ui.Answer(() => Ui.Call(other, "CmdOpen"), Ui.File(Path.Combine(dir, "Saved.mod")));
            Assert.Equal("Rate", Ui.App(other).Model.Constants.Single().Name);
            // Values keep every decimal, not only the displayed ones.
            Assert.Equal(2.125, Ui.App(other).Model.Constants.Single().Value);
            Assert.Equal(new[] { 1.2345, 3 }, Ui.App(other).Model.Series.Single().Values);
            Influence link = Ui.App(other).Model.Influences.Single();
            // The link from Rate to Cost survives the round trip, with Cost as its destination.
            Assert.Equal("Cost", ((Variable) link.Destination).Name);
            Assert.Equal(2, Ui.Get<ComboBox>(other, "comboBoxOption").Items.Count);
        }

        [Fact]
        public void ModelPropertiesAddOptionsToObjects()
        {
            MainForm form = Ui.NewModel("Plan", "Low", "High");
            Series units = Ui.AddSeries(form, "Units", "3", "5");
            // A blank name is refused with a message when OK is pressed, and Cancel then closes
            // the dialog with nothing changed.
            var seen = Ui.Answer(() => Ui.Call(form, "CmdProperties"),
                f => { Ui.Type(f, "textBoxName", ""); Ui.Press(f, "OK"); Ui.Press(f, "Cancel"); });
            Assert.Contains("The model must have a name.", seen.Last());
            // Adding Mid puts it after the existing options.
            Ui.Answer(() => Ui.Call(form, "CmdProperties"),
                f => { Ui.Type(f, "textBoxOption", "Mid"); Ui.Press(f, "Add"); Ui.Press(f, "OK"); });
            Assert.Equal(new[] { "Low", "High", "Mid" }, Ui.App(form).Model.Options);
            // The series gains a third value, 0, for the new option.
            Assert.Equal(new[] { 3d, 5d, 0d }, Ui.App(form).Model.Series[0].Values);
            Assert.Equal(3, Ui.Get<ComboBox>(form, "comboBoxOption").Items.Count);
            // Removing the current last option leaves the series showing 0 for it.
            Ui.Call(form, "CmdGotoLast");
            // Index 2 is Mid, which CmdGotoLast has made the current option.
            Ui.Answer(() => Ui.Call(form, "CmdProperties"),
                f => { Ui.Get<ListBox>(f, "listBoxOptions").SelectedIndex = 2; Ui.Press(f, "Remove"); Ui.Press(f, "OK"); });
            // The expected text goes through the same format, so it follows the current culture's
            // decimal separator.
            Assert.Equal(0d.ToString("0.00"), units.ValueAsString());
        }

        [Fact]
        public void ConstantDialogRefusesBadInput()
        {
            MainForm form = Ui.NewModel("Plan", "Low");
            Ui.AddConstant(form, "Rate", "2");
            // One dialog session tries three bad entries in turn: a value that is not a number, a
            // valid value without a name, and then a name already in use. Each OK is refused until
            // Cancel.
            var seen = Ui.Answer(() => Ui.Call(form, "CmdAddConstant"), f => {
                Ui.Type(f, "textBoxValue", "x"); Ui.Press(f, "OK");
                Ui.Type(f, "textBoxValue", "1"); Ui.Press(f, "OK");
                Ui.Type(f, "textBoxName", "Rate"); Ui.Press(f, "OK");
                Ui.Press(f, "Cancel");
            });
            // Entries 1 to 3 hold the three refusals, in the order they were tried.
            Assert.Contains("x, is not a valid number", seen[1]);
            Assert.Contains("The constant must have a name.", seen[2]);
            Assert.Contains("The name, Rate, is already used", seen[3]);
            // Only the constant added first remains.
            Assert.Single(Ui.App(form).Model.Constants);
        }

        [Fact]
        public void SelfReferenceStartsFromItsInitialValue()
        {
            MainForm form = Ui.NewModel("Plan", "Low", "High");
            // With an initial value of 10 and the equation Stock + 1, Low shows the initial 10.00
            // and High shows Low's value plus 1, 11.00.
            Ui.Answer(() => Ui.Call(form, "CmdAddSelfReference"), f => {
                Ui.Type(f, "textBoxName", "Stock"); Ui.Type(f, "textBoxInitialValue", "10");
                Ui.Type(f, "textBoxEquation", "Stock + 1"); Ui.Press(f, "OK");
            });
            Assert.True(Ui.App(form).Model.Variables.Single().SelfReference);
            Assert.Equal(new[] { "Stock", "10.00", "11.00" }, Solve(form).Last());
        }

        [Fact]
        public void IllegalInfluencesAreRefused()
        {
            MainForm form = Ui.NewModel("Plan", "Low");
            Constant rate = Ui.AddConstant(form, "Rate", "2");
            Variable cost = Ui.AddVariable(form, "CmdAddVariable", "Cost", "0");
            Variable stock = Ui.AddVariable(form, "CmdAddSelfReference", "Stock", "0");
            // A link from a constant to a plain variable is accepted, and the only text is the
            // start message.
            Assert.Equal("", Ui.Connect(form, rate, cost).Replace("Starting influence connection.", ""));
            // The refusals come in this order: a duplicate link, a link from an object to itself,
            // a link into a self-referenced variable, and a variable feeding a constant.
            Assert.Contains("already an influence", Ui.Connect(form, rate, cost));
            Assert.Contains("cannot influence itself", Ui.Connect(form, cost, cost));
            Assert.Contains("self-referenced variable cannot be influenced", Ui.Connect(form, rate, stock));
            Assert.Contains("Invalid object", Ui.Connect(form, cost, rate));
            // None of the refused links was added.
            Assert.Single(Ui.App(form).Model.Influences);
        }

        [Fact]
        public void SelectDragCopyPasteAndDelete()
        {
            MainForm form = Ui.NewModel("Plan", "Low");
            Constant rate = Ui.AddConstant(form, "Rate", "2");
            Series units = Ui.AddSeries(form, "Units", "3");
            Variable cost = Ui.AddVariable(form, "CmdAddVariable", "Cost", "0");
            Ui.Connect(form, rate, cost);
            Ui.Connect(form, units, cost);
            GraphicalPanel panel = Ui.Get<GraphicalPanel>(form, "graphicalPanelMain");
            Ui.Click(form, rate);
            // Ctrl is held down, through key events sent to the panel, while the second object is
            // clicked, so it joins the selection instead of replacing it.
            Ui.Call(panel, "GraphicalPanel_KeyDown", panel, new KeyEventArgs(Keys.Control | Keys.ControlKey));
            Ui.Click(form, units);
            Ui.Call(panel, "GraphicalPanel_KeyUp", panel, new KeyEventArgs(Keys.ControlKey));
            Assert.True(rate.Selected && units.Selected && !cost.Selected);
            int left = rate.Left, unitsLeft = units.Left;
            // Dragging one of the two selected objects moves both of them by the same 40.
            Ui.Drag(form, rate, 40, 40);
            Assert.Equal(left + 40, rate.Left);
            Assert.Equal(unitsLeft + 40, units.Left);
            // Snapped, every selected object moves; zoomed out, an object follows the pointer.
            panel.SnapToGrid = true;
            Ui.Drag(form, rate, 25, 0);
            // The series moves 25 more, to unitsLeft + 65, and snapping rounds down to a multiple
            // of 10 by integer division. For example, from 100 it goes to 165, which becomes 160.
            Assert.Equal((unitsLeft + 65) / 10 * 10, units.Left);
            panel.SnapToGrid = false;
            // After two zoom-outs, a 40-pixel drag moves the object by 49 to 51 units, so pointer
            // motion is scaled up to about 50 in the model.
            Ui.Call(form, "CmdZoomOut");
            Ui.Call(form, "CmdZoomOut");
            left = rate.Left;
            Ui.Drag(form, rate, 40, 0);
            Assert.InRange(rate.Left - left, 49, 51);

            // Copying and pasting all three objects doubles the objects to 6 and the influences to
            // 4.
            Ui.Call(form, "CmdSelectAll");
            Ui.Call(form, "CmdCopy");
            Ui.Call(form, "CmdPaste");
            Model model = Ui.App(form).Model;
            Assert.Equal(6, model.Objects.Count);
            Assert.Equal(4, model.Influences.Count);
            Variable copy = model.Variables.Find(v => v != cost);
            // The pasted copy sits 20 units to the right of its original.
            Assert.Equal(cost.Left + 20, copy.Left);
            // The copied links join copies to each other, not a copy to an original source.
            Assert.DoesNotContain(model.Influences, i => i.Destination == copy && i.Source == rate);

            // Only rate is selected, and no influence is, so the delete removes rate alone.
            foreach (GraphicalObject o in model.Objects.Values)
                o.Selected = o == rate;
            model.Influences.ForEach(i => i.Selected = false);
            // The equation names objects by Id, so deleting rate has to strip its Id from the
            // equation.
            cost.Equation = rate.Id + "*" + units.Id;
            Ui.Call(form, "CmdDelete");
            Assert.False(model.Objects.ContainsKey(rate.Id));
            Assert.DoesNotContain(rate.Id, cost.Equation);
            // Of the 4 links, only the one from rate to cost goes, and the links between the
            // copies stay.
            Assert.Equal(3, model.Influences.Count);
        }

        [Fact]
        public void UndoAndRedoStepThroughTheModel()
        {
            MainForm form = Ui.NewModel("Plan", "Low", "High");
            Ui.AddSeries(form, "Units", "3", "5");
            Ui.AddConstant(form, "Rate", "2");
            // Undo removes the constant, which was added last, and leaves the series.
            Ui.Call(form, "CmdUndo");
            Assert.Empty(Ui.App(form).Model.Constants);
            // Picking option 1 shows the series' second value, 5.
            Ui.Get<ComboBox>(form, "comboBoxOption").SelectedIndex = 1;
            Assert.Equal(5, Ui.App(form).Model.Series.Single().Value);
            // Redo brings back both the constant and its tree node.
            Ui.Call(form, "CmdRedo");
            Assert.Equal("Rate", Ui.App(form).Model.Constants.Single().Name);
            Assert.Single(Ui.Get<TreeNode>(form, "constantsNode").Nodes);
        }

        [Fact]
        public void OptionButtonsChooseTheCurrentOption()
        {
            MainForm form = Ui.NewModel("Plan", "Low", "Mid", "High");
            Series units = Ui.AddSeries(form, "Units", "3", "5", "7");
            // The last of three options shows 7. Stepping back then lands on index 1, so
            // CurrentOption counts from 0.
            Ui.Call(form, "CmdGotoLast");
            Assert.Equal(7, units.Value);
            Ui.Call(form, "CmdGotoPrevious");
            Assert.Equal(1, Ui.App(form).Model.CurrentOption);
            Ui.Call(form, "CmdGotoFirst");
            // First and then next gives index 1 and the value 5; picking index 0 in the combo goes
            // back to 3.
            Ui.Call(form, "CmdGotoNext");
            Assert.Equal(5, units.Value);
            Ui.Get<ComboBox>(form, "comboBoxOption").SelectedIndex = 0;
            Assert.Equal(3, units.Value);
        }

        [Fact]
        public void SolveReportsABadEquation()
        {
            MainForm form = Ui.NewModel("Plan", "Low");
            Ui.AddConstant(form, "Rate", "2");
            Ui.AddVariable(form, "CmdAddVariable", "Cost", "0");
            // The equation "1 +" lacks its right operand, so the solve must report something other
            // than success.
            Ui.App(form).Model.Variables[0].Equation = "1 +";
            Solve(form);
            Assert.NotEqual("Model calculated successfully.", Ui.Get<TextBox>(form, "textBoxSolutionMessage").Text);
        }

        [Fact]
        public void OpenOfABrokenFileShowsAnError()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mod");
            // This is truncated XML whose elements are never closed.
            File.WriteAllText(file, "<Model><Constant>");
            MainForm form = new MainForm();
            var seen = Ui.Answer(() => Ui.Call(form, "CmdOpen"), Ui.File(file));
            Assert.Contains("Error Opening File", seen.Last());
            // A failed open leaves the form in its initial state with no file name, and the same
            // form is reused below.
            Assert.Equal(ApplicationState.Initial, Ui.App(form).State);
            Assert.Equal("", Ui.App(form).CurrentFileName);

            // An influence whose source is missing from the file is dropped, and the rest solves.
            MainForm made = Ui.NewModel("Plan", "Low");
            Ui.Connect(made, Ui.AddConstant(made, "Rate", "2"), Ui.AddVariable(made, "CmdAddVariable", "Cost", "0"));
            // Model.SaveXml names the file after the model.
            file = Path.Combine(Directory.CreateDirectory(file + ".dir").FullName, "Plan.mod");
            // The file is saved and then its Constant element is deleted, which leaves an
            // influence whose source no longer exists.
            Ui.App(made).Model.SaveXml(file);
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(file);
            System.Xml.XmlNode constant = doc.SelectSingleNode("//Constant");
            constant.ParentNode.RemoveChild(constant);
            doc.Save(file);
            Ui.Answer(() => Ui.Call(form, "CmdOpen"), Ui.File(file));
            // The dangling influence is dropped on open, and Cost still solves without it.
            Assert.Empty(Ui.App(form).Model.Influences);
            Solve(form);
            Assert.Equal("Model calculated successfully.", Ui.Get<TextBox>(form, "textBoxSolutionMessage").Text);
        }

        [Fact]
        public void DownloadOpensTheServedModel()
        {
            // Model.SaveXml names the file after the model.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Served.mod");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            MainForm form = Ui.NewModel("Served", "Low");
            Ui.AddConstant(form, "Rate", "2");
            Ui.App(form).Model.SaveXml(file);
            // A server on this machine, in another process, serves the saved file.
            System.Diagnostics.Process server = System.Diagnostics.Process.Start("python3",
                "-m http.server 8765 --bind 127.0.0.1 --directory " + Path.GetDirectoryName(file));
            System.Threading.Thread.Sleep(1500);
            MainForm other = new MainForm();
            Ui.Answer(() => Ui.Call(other, "CmdDownload"),
                f => { Ui.Type(f, "textBoxValue", "http://127.0.0.1:8765/Served.mod"); Ui.Press(f, "OK"); });
            // The server is killed right after the download, before any assert can fail.
            server.Kill();
            Assert.Equal("Rate", Ui.App(other).Model.Constants.Single().Name);
            // A downloaded model has no local file name.
            Assert.Equal("", Ui.App(other).CurrentFileName);
        }

        [Fact]
        public void SaveDiagramWritesABitmap()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".bmp");
            MainForm form = Ui.NewModel("Plan", "Low");
            Ui.AddConstant(form, "Rate", "2");
            Ui.Answer(() => Ui.Call(form, "CmdSaveDiagram"), Ui.File(file));
            // A save on a model that has no file yet is answered with a file name, as Save As
            // would be.
            Ui.Answer(() => Ui.Call(form, "CmdSave"), Ui.File(Path.ChangeExtension(file, ".mod")));
            // A bitmap file begins with the two ASCII characters "BM".
            Assert.Equal("BM", new string(File.ReadAllText(file).Take(2).ToArray()));
            Assert.Contains("Rate", File.ReadAllText(Path.ChangeExtension(file, ".mod")));
        }

        [Fact]
        public void PrintSendsDiagramAndSolutionToThePrinter()
        {
            // The CUPS PDF printer of .ci/run writes each job into $HOME/PDF.
            string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            // The start time is taken one second early so that a job file stamped in the same
            // second as the start still counts as new.
            DateTime start = DateTime.Now.AddSeconds(-1);
            MainForm form = Ui.NewModel("Plan", "Low");
            Ui.AddConstant(form, "Rate", "2");
            // A diagram that reached far right prints more pages than one that no longer does.
            Ui.AddConstant(form, "Far", "1").Left = 2000;
            Ui.Answer(() => Ui.Call(form, "CmdPrint"), f => Ui.Press(f, "OK"));
            Assert.True(Ui.Get<int>(form, "page") > 1);
            foreach (GraphicalObject o in Ui.App(form).Model.Objects.Values)
                o.Selected = o.Name == "Far";
            Ui.Call(form, "CmdDelete");
            Ui.Answer(() => Ui.Call(form, "CmdPrint"), f => Ui.Press(f, "OK"));
            Assert.Equal(1, Ui.Get<int>(form, "page"));
            // The model is solved before the last print so that the solution is printed too.
            Solve(form);
            Ui.Answer(() => Ui.Call(form, "CmdPrint"), f => Ui.Press(f, "OK"));
            // The check polls every 500 ms, up to 60 times, for 30 seconds in all, for a file
            // newer than the start.
            Func<bool> printed = () => Directory.Exists(dir) && Directory.GetFiles(dir).Any(x => File.GetLastWriteTime(x) > start);
            for (int i = 0; i < 60 && !printed(); i++)
                System.Threading.Thread.Sleep(500);
            Assert.True(printed());
        }

        [Fact]
        public void ViewCommandsChangePanelAndTree()
        {
            MainForm form = Ui.NewModel("Plan", "Low");
            GraphicalPanel panel = Ui.Get<GraphicalPanel>(form, "graphicalPanelMain");
            // Each zoom step changes ZoomPercent by 0.1. The values are compared to 3 decimals
            // because float steps do not add up exactly.
            float zoom = panel.ZoomPercent;
            Ui.Call(form, "CmdZoomOut");
            Assert.Equal(zoom - 0.1f, panel.ZoomPercent, 3);
            Ui.Call(form, "CmdZoomIn");
            Assert.Equal(zoom, panel.ZoomPercent, 3);
            Ui.Call(form, "CmdShowTree");
            SplitContainer split = Ui.Get<SplitContainer>(form, "splitContainerMain");
            // After CmdShowTree, the splitter sits at the minimum size of panel 1.
            Assert.Equal(split.Panel1MinSize, split.SplitterDistance);
            Ui.Call(form, "CmdDisplayPrintArea");
            // The print area display starts on, and the command turns it off.
            Assert.False(panel.DisplayPrintArea);
            // The constant is renamed after it is added, and the tree shows the new name only
            // after the refresh.
            Ui.AddConstant(form, "Rate", "2").Name = "Price";
            Ui.Call(form, "CmdRefresh");
            Assert.Equal("Price", Ui.Get<TreeNode>(form, "constantsNode").Nodes[0].Text);
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            string text = "";
            Ui.Answer(() => Ui.Call(new MainForm(), "CmdAbout"),
                f => { text = Ui.All(f).OfType<Label>().First().Text; f.Close(); });
            // The About text is the product name, a space and the assembly version.
            Assert.Equal("Dcide " + typeof(MainForm).Assembly.GetName().Version, text);
        }

        [Fact]
        public void CloseAsksBeforeDroppingChanges()
        {
            MainForm form = Ui.NewModel("Plan", "Low");
            Ui.AddConstant(form, "Rate", "2");
            // Closing with unsaved changes asks once, and Cancel keeps the constant.
            var seen = Ui.Answer(() => Ui.Call(form, "CmdClose"), f => Ui.Press(f, "Cancel"));
            Assert.Contains("Do you want to save", seen.Single());
            Assert.Single(Ui.App(form).Model.Constants);
            // Yes, then a cancelled Save As, keeps the model too.
            Ui.Answer(() => Ui.Call(form, "CmdClose"), f => Ui.Press(f, "Yes"));
            Assert.Single(Ui.App(form).Model.Constants);
            // Answering No drops the changes and returns the form to the initial state.
            Ui.Answer(() => Ui.Call(form, "CmdClose"), f => Ui.Press(f, "No"));
            Assert.Empty(Ui.App(form).Model.Constants);
            Assert.Equal(ApplicationState.Initial, Ui.App(form).State);
        }

        [Fact]
        public void SettingsAreKeptBetweenStarts()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // This is the program's own Application class: the Dcide namespace is searched before
            // the using directives, so it wins over the Windows Forms class.
            Application app = new Application("Dcide", "1", Path.Combine(dir, "Dcide.exe"));
            app.CurrentPath = dir;
            app.PushRecentFilesStack(Path.Combine(dir, "Plan.mod"));
            app.SaveXml();
            // The settings file is named after the exe and sits beside it, so Dcide.exe gives
            // Dcide.xml.
            Assert.True(File.Exists(Path.Combine(dir, "Dcide.xml")));
            // A second instance with the same exe path reads back the saved folder and the recent
            // file.
            Application again = new Application("Dcide", "1", Path.Combine(dir, "Dcide.exe"));
            again.LoadXml();
            Assert.Equal(dir, again.CurrentPath);
            Assert.Contains(Path.Combine(dir, "Plan.mod"), again.RecentFileStack);
        }

        // The rows of the Solution tab, entered as a user does.
        static List<string[]> Solve(MainForm form)
        {
            // ActionTabChanged is called directly so that the solve does not depend on the tab
            // control raising its event.
            Ui.Get<TabControl>(form, "tabControlMain").SelectedIndex = 1;
            Ui.Call(form, "ActionTabChanged");
            // Each row becomes an array of its cell texts, with the name first and then one cell
            // per option.
            return Ui.Get<ListView>(form, "listViewSolution").Items.Cast<ListViewItem>()
                .Select(r => r.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();
        }
    }
}

/*
 * One short test a job of the main window, driving MainForm's own commands in Xvfb.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Dcide.Tests
{
    public class JobTests
    {
        [Fact]
        public void StartShowsSplashThenTreeAndTabs()
        {
            MainForm form = new MainForm();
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
            MainForm form = Ui.NewModel("Plan", "Low", "High");
            Assert.Equal("Plan", Ui.App(form).Model.Name);
            Assert.Equal(new object[] { "Low", "High" }, Ui.Get<ComboBox>(form, "comboBoxOption").Items.Cast<object>());
        }

        [Fact]
        public void AddedObjectsSolvePerOption()
        {
            MainForm form = Ui.NewModel("Plan", "Low", "High");
            Constant rate = Ui.AddConstant(form, "Rate", "2");
            Series units = Ui.AddSeries(form, "Units", "3", "5");
            Assert.Equal(64, rate.Width);
            Ui.Connect(form, rate, Ui.AddVariable(form, "CmdAddVariable", "Cost", "0"));
            Variable cost = Ui.App(form).Model.Variables[0];
            Ui.Connect(form, units, cost);
            Assert.Equal(2, Ui.App(form).Model.Influences.Count);
            Ui.Get<TreeView>(form, "treeViewMain").SelectedNode = Ui.Get<TreeNode>(form, "variablesNode").Nodes[0];
            Ui.Answer(() => Ui.Call(form, "ActionTreeViewDoubleClicked"),
                f => { Ui.Type(f, "textBoxEquation", "Rate * Units"); Ui.Press(f, "OK"); });
            Ui.Get<TabControl>(form, "tabControlMain").SelectedIndex = 1;
            Ui.Call(form, "ActionTabChanged");
            Assert.Equal("Model calculated successfully.", Ui.Get<TextBox>(form, "textBoxSolutionMessage").Text);
            ListViewItem row = Ui.Get<ListView>(form, "listViewSolution").Items.Cast<ListViewItem>().Last();
            Assert.Equal(new[] { "Cost", "6.00", "10.00" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        }

        [Fact]
        public void SaveOpenAndExportKeepTheModel()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            MainForm form = Ui.NewModel("Plan", "Low", "High");
            Ui.AddConstant(form, "Rate", "2");
            Ui.Answer(() => Ui.Call(form, "CmdSaveAs"), Ui.File(Path.Combine(dir, "Saved.mod")));
            Assert.False(Ui.App(form).Dirty);
            var seen = Ui.Answer(() => Ui.Call(form, "CmdExportToExcel"), Ui.File(Path.Combine(dir, "Saved.csv")));
            Assert.Contains("Excel is not installed", seen.Last());
            Assert.StartsWith(",\"Low\",\"High\"", File.ReadAllText(Path.Combine(dir, "Saved.csv")));

            MainForm other = new MainForm();
            Ui.Answer(() => Ui.Call(other, "CmdOpen"), Ui.File(Path.Combine(dir, "Saved.mod")));
            Assert.Equal("Rate", Ui.App(other).Model.Constants.Single().Name);
            Assert.Equal(2, Ui.Get<ComboBox>(other, "comboBoxOption").Items.Count);
        }
    }
}

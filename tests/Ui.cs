/*
 * Test helpers: reach MainForm's private commands and fields, and answer the modal dialogs and
 * message boxes that the commands open, one handler per form in the order the forms appear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Dcide.Tests
{
    static class Ui
    {
        const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string field)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType) {
                FieldInfo f = t.GetField(field, ALL | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T) f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, field);
        }

        public static void Call(object o, string method, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethod(method, ALL, null, args.Select(a => a.GetType()).ToArray(), null);
            try {
                m.Invoke(o, args);
            } catch (TargetInvocationException ex) {
                throw ex.InnerException;
            }
        }

        // Sets the text of a named control on a form.
        public static void Type(Form f, string control, string text)
        {
            Get<Control>(f, control).Text = text;
        }

        // Clicks the button whose text, without its mnemonic, is the one given.
        public static void Press(Form f, string text)
        {
            Button b = All(f).OfType<Button>().First(c => c.Text.Replace("&", "") == text);
            b.PerformClick();
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls) {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        // The caption and every text a form holds in its own fields, as a message box keeps its
        // message.
        public static string Texts(Form f)
        {
            IEnumerable<string> own = f.GetType().GetFields(ALL | BindingFlags.DeclaredOnly)
                .Where(x => x.FieldType == typeof(string)).Select(x => (string) x.GetValue(f));
            return f.Text + "|" + string.Join("|", own);
        }

        // Runs action; each modal form that opens meanwhile goes to the next handler, and one
        // left without a handler is closed. Returns the texts of every form seen.
        public static List<string> Answer(Action action, params Action<Form>[] handlers)
        {
            List<string> seen = new List<string>();
            HashSet<Form> done = new HashSet<Form>();
            Queue<Action<Form>> queue = new Queue<Action<Form>>(handlers);
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate {
                Form f = System.Windows.Forms.Application.OpenForms.Cast<Form>()
                    .LastOrDefault(x => x.Modal && x.Visible && !done.Contains(x));
                if (f == null)
                    return;
                done.Add(f);
                seen.Add(Texts(f));
                // The handler runs after the tick, so forms it opens in turn are answered too.
                if (queue.Count > 0) {
                    Action<Form> handler = queue.Dequeue();
                    f.BeginInvoke((Action) (() => handler(f)));
                } else
                    f.Close();
            };
            timer.Start();
            try {
                action();
            } finally {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }
    
        // A main window holding a new model made through File > New.
        public static MainForm NewModel(string name, params string[] options)
        {
            MainForm form = new MainForm();
            Answer(() => Call(form, "CmdNew"),
                f => { Type(f, "textBoxName", name); Type(f, "textBoxOptions", string.Join("\r\n", options)); Press(f, "OK"); },
                f => Press(f, "OK"));
            return form;
        }

        public static Application App(MainForm form)
        {
            return Get<Application>(form, "app");
        }

        public static Constant AddConstant(MainForm form, string name, string value)
        {
            Answer(() => Call(form, "CmdAddConstant"),
                f => { Type(f, "textBoxName", name); Type(f, "textBoxValue", value); Press(f, "OK"); });
            return App(form).Model.Constants.Find(c => c.Name == name);
        }

        public static Series AddSeries(MainForm form, string name, params string[] values)
        {
            Answer(() => Call(form, "CmdAddSeries"), f => {
                Type(f, "textBoxName", name);
                DataGridView grid = Get<DataGridView>(f, "dataGridViewValues");
                for (int i = 0; i < values.Length; i++)
                    grid.Rows[i].Cells[1].Value = values[i];
                Press(f, "OK");
            });
            return App(form).Model.Series.Find(c => c.Name == name);
        }

        public static Variable AddVariable(MainForm form, string command, string name, string equation)
        {
            Answer(() => Call(form, command),
                f => { Type(f, "textBoxName", name); Type(f, "textBoxEquation", equation); Press(f, "OK"); });
            return App(form).Model.Variables.Find(c => c.Name == name);
        }

        // Clicks the middle of an object on the main window's panel.
        public static void Click(MainForm form, GraphicalObject o)
        {
            GraphicalPanel panel = Get<GraphicalPanel>(form, "graphicalPanelMain");
            Point p = Middle(panel, o);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
            Call(panel, "GraphicalPanel_MouseDown", panel, e);
            Call(panel, "GraphicalPanel_MouseUp", panel, e);
        }

        // Drags an object on the main window's panel by dx, dy pixels.
        public static void Drag(MainForm form, GraphicalObject o, int dx, int dy)
        {
            GraphicalPanel panel = Get<GraphicalPanel>(form, "graphicalPanelMain");
            Point p = Middle(panel, o);
            Call(panel, "GraphicalPanel_MouseDown", panel, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            Call(panel, "GraphicalPanel_MouseMove", panel, new MouseEventArgs(MouseButtons.Left, 0, p.X + dx, p.Y + dy, 0));
            Call(panel, "GraphicalPanel_MouseUp", panel, new MouseEventArgs(MouseButtons.Left, 1, p.X + dx, p.Y + dy, 0));
        }

        // The middle of an object in the panel's pixels.
        static Point Middle(GraphicalPanel panel, GraphicalObject o)
        {
            return new Point((int) ((o.Left + o.Width / 2) * panel.ZoomPercent), (int) ((o.Top + o.Height / 2) * panel.ZoomPercent));
        }

        // Links source to destination with Insert > Influence and two clicks; returns the status
        // bar's message.
        public static string Connect(MainForm form, GraphicalObject source, GraphicalObject destination)
        {
            Call(form, "CmdAddInfluence");
            Click(form, source);
            Click(form, destination);
            string message = Get<Dcide.Windows.MessageStatusBar>(form, "messageStatusBar").Message;
            Call(form, "CmdAddInfluence");
            return message;
        }

        // Answers a save or open file dialog with a file name.
        public static Action<Form> File(string fileName)
        {
            return f => {
                All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                Press(f, f.Text.StartsWith("Open") ? "Open" : "Save");
            };
        }
    }
}

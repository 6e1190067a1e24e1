/*
 * Edits the model's name, its description and its option list. Options can be added, renamed or
 * removed only when EnableChangingOptions is true. Each row of the list remembers the index of the
 * option it came from (-1 for a new one), so on OK every series' values are moved to the new
 * option order; a new option starts at zero. CmdOk checks that the name is nonblank and that at
 * least one option is left. Any close other than OK is turned into Cancel and leaves the model
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dcide.Windows
{
    public class ModelDialog : Form
    {
        /// <summary>
        /// The model being edited in place; its name, description, options and every series' values
        /// are rewritten on an OK close.
        /// </summary>
        private Model o = null;
        private bool changed = false;
        /// <summary>
        /// One entry per list row, kept in step with the list box, holding the index of the option
        /// that row came from or -1 for a row added here; every Add and RemoveAt on the list must
        /// be matched here.
        /// </summary>
        private List<int> origins = new List<int>();

        public ModelDialog()
        {
            this.InitializeComponent();
        }

        public ModelDialog(Model model)
            : this()
        {
            this.o = model;
            this.textBoxName.Text = this.o.Name;
            this.textBoxDescription.Text = this.o.Description;
            for (int i = 0; i < this.o.Options.Count; i++)
            {
                this.listBoxOptions.Items.Add(this.o.Options[i]);
                this.origins.Add(i);
            }
            // Options start editable; a caller can set EnableChangingOptions to false after
            // construction to lock the list.
            this.EnableChangingOptions = true;
        }

        public bool Changed
        {
            get { return this.changed; }
        }

        public bool EnableChangingOptions
        {
            get { return this.buttonAdd.Enabled; }
            set
            {
                this.textBoxOption.Enabled = value;
                this.buttonAdd.Enabled = value;
                this.buttonRename.Enabled = value;
                this.buttonRemove.Enabled = value;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.CmdOk();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // No result is set here; ActionClosing turns any result other than OK into Cancel.
            this.Close();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (this.ReadOption() == null)
                return;
            this.listBoxOptions.Items.Add(this.ReadOption());
            // A new row has no earlier option, so its origin is -1 and each series gives it 0 on
            // OK.
            this.origins.Add(-1);
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            int i = this.listBoxOptions.SelectedIndex;
            // Renaming replaces the text only; the row's origin is kept, so the series values stay
            // with the renamed option.
            if (i >= 0 && this.ReadOption() != null)
                this.listBoxOptions.Items[i] = this.ReadOption();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            int i = this.listBoxOptions.SelectedIndex;
            if (i < 0)
                return;
            this.listBoxOptions.Items.RemoveAt(i);
            // Removing the origin along with the row drops that option's values from each series
            // on OK.
            this.origins.RemoveAt(i);
        }

        private void ModelDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.ActionClosing();
        }

        /// <summary>
        /// The option box text, trimmed; null when it is blank or already in the list.
        /// </summary>
        private string ReadOption()
        {
            string option = this.textBoxOption.Text.Trim();
            // Contains compares the row text exactly, so "Low" and "low" count as different
            // options.
            if (option.Length == 0 || this.listBoxOptions.Items.Contains(option))
                return null;
            return option;
        }

        private void ActionClosing()
        {
            if (this.DialogResult != DialogResult.OK)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            string newName = this.textBoxName.Text.Trim();
            string newDesc = this.textBoxDescription.Text.Trim();
            if (this.o.Name != newName)
            {
                this.changed = true;
                this.o.Name = newName;
            }
            if (this.o.Description != newDesc)
            {
                this.changed = true;
                this.o.Description = newDesc;
            }

            List<string> newOptions = new List<string>();
            foreach (object item in this.listBoxOptions.Items)
                newOptions.Add(item.ToString());
            // Two tests set changed: the joined text catches renames and different contents, and
            // the origins test catches any row whose origin differs from its first position; for
            // example, origins [0, 2] after removing the middle of three options gives IndexOf(2)
            // = 1, and a new row's -1 never equals the index found for it.
            if (String.Join("\n", newOptions) != String.Join("\n", this.o.Options)
                || this.origins.Exists(delegate(int origin) { return origin != this.origins.IndexOf(origin); }))
                this.changed = true;

            foreach (Series s in this.o.Series)
            {
                List<double> values = new List<double>();
                foreach (int origin in this.origins)
                    values.Add(origin < 0 || origin >= s.Values.Count ? 0d : s.Values[origin]);
                s.Values = values;
            }
            // The list is cleared and refilled in place, so the model keeps the same Options list
            // object.
            this.o.Options.Clear();
            this.o.Options.AddRange(newOptions);
        }

        private void CmdOk()
        {
            if (this.textBoxName.Text.Trim().Length == 0)
            {
                MessageBox.Show(
                      "The model must have a name.",
                    "Data Entry Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // At least one option must remain; the name check runs first, so a blank name is the
            // message shown when both fail.
            if (this.listBoxOptions.Items.Count == 0)
            {
                MessageBox.Show(
                      "The model must have at least one option.",
                    "Data Entry Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private Label label1;
        private TextBox textBoxName;
        private Label label2;
        private TextBox textBoxDescription;
        private Label label3;
        private ListBox listBoxOptions;
        private TextBox textBoxOption;
        private Button buttonAdd;
        private Button buttonRename;
        private Button buttonRemove;
        private Button buttonOk;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBoxName = new TextBox();
            this.label2 = new Label();
            this.textBoxDescription = new TextBox();
            this.label3 = new Label();
            this.listBoxOptions = new ListBox();
            this.textBoxOption = new TextBox();
            this.buttonAdd = new Button();
            this.buttonRename = new Button();
            this.buttonRemove = new Button();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Name:";
            //
            // textBoxName
            //
            this.textBoxName.Location = new System.Drawing.Point(73, 6);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(190, 20);
            this.textBoxName.TabIndex = 1;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.Text = "Description:";
            //
            // textBoxDescription
            //
            this.textBoxDescription.Location = new System.Drawing.Point(15, 59);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ScrollBars = ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(384, 95);
            this.textBoxDescription.TabIndex = 2;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 161);
            this.label3.Name = "label3";
            this.label3.Text = "Options:";
            //
            // listBoxOptions
            //
            this.listBoxOptions.Location = new System.Drawing.Point(15, 177);
            this.listBoxOptions.Name = "listBoxOptions";
            this.listBoxOptions.Size = new System.Drawing.Size(248, 160);
            this.listBoxOptions.TabIndex = 3;
            //
            // textBoxOption
            //
            this.textBoxOption.Location = new System.Drawing.Point(15, 345);
            this.textBoxOption.Name = "textBoxOption";
            this.textBoxOption.Size = new System.Drawing.Size(248, 20);
            this.textBoxOption.TabIndex = 4;
            //
            // buttonAdd
            //
            this.buttonAdd.Location = new System.Drawing.Point(324, 177);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 5;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            //
            // buttonRename
            //
            this.buttonRename.Location = new System.Drawing.Point(324, 206);
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.Size = new System.Drawing.Size(75, 23);
            this.buttonRename.TabIndex = 6;
            this.buttonRename.Text = "Rename";
            this.buttonRename.Click += new EventHandler(this.buttonRename_Click);
            //
            // buttonRemove
            //
            this.buttonRemove.Location = new System.Drawing.Point(324, 235);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 7;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
            //
            // buttonOk
            //
            this.buttonOk.Location = new System.Drawing.Point(243, 380);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 8;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(324, 380);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // ModelDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 415);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonRename);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.textBoxOption);
            this.Controls.Add(this.listBoxOptions);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModelDialog";
            this.Text = "Model Properties";
            this.FormClosing += new FormClosingEventHandler(this.ModelDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Edits one Variable of a model in a modal form and writes the edits back only when OK passes its
 * checks. The constructor fills the controls and turns the stored equation, which refers to model
 * objects by Id, into names the user can read; UpdateVariable turns the names back into Ids. CmdOk
 * validates the initial value and the name, applies the edits to a copy and compiles it, and
 * closes with OK only when the compile succeeds. The FormClosing handler then applies the same
 * edits to the real variable, and Changed reports whether that update altered anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dcide.Windows
{
    public class VariableDialog : Form
    {
        /// <summary>
        /// The variable being edited; the form's edits reach it only in ActionClosing after an OK
        /// close.
        /// </summary>
        private Variable o = null;
        /// <summary>
        /// True while the constructor fills the controls, so CmdSelfReference says nothing about a
        /// blank name when setting the checkbox fires it.
        /// </summary>
        private bool initializing = true;
        private bool changed = false;

        public VariableDialog()
        {
            this.InitializeComponent();
        }

        public VariableDialog(Variable variable)
            : this()
        {
            this.initializing = true;
            this.changed = false;
            this.o = variable;

            this.textBoxName.Text = this.o.Name;
            // Setting the name above fired TextChanged, which for a self-reference put the name in
            // the list; clearing it here lets the checkbox change below add the name once, ahead
            // of the sorted influence sources.
            if (this.o.SelfReference)
                this.listBoxInputs.Items.Clear();
            this.textBoxDescription.Text = this.o.Description;
            this.checkBoxSelfReference.Checked = this.o.SelfReference;
            this.textBoxInitialValue.Text = this.o.InitialValueAsString();
            this.numericUpDownNumDecPos.Value = this.o.NumDecimalPos;
            // Inputs are the source names of every influence whose destination is this variable,
            // sorted; a source named twice appears twice.
            List<string> inputNames = new List<string>();
            foreach (Influence inf in variable.Model.Influences)
            {
                if (inf.Destination.Id == this.o.Id)
                {
                    inputNames.Add(inf.Source.Name);
                }
            }
            inputNames.Sort();
            foreach (string value in inputNames)
            {
                this.listBoxInputs.Items.Add(value);
            }

            // The stored equation holds object Ids, and each Id found is replaced by that object's
            // name for display. Example: an object with Id X1 named Price turns "X1 * 2" into
            // "Price * 2".
            string eq = variable.Equation;
            GraphicalObject obj = null;
            foreach (string id in variable.Model.Objects.Keys)
            {
                obj = variable.Model.Objects[id];
                if (eq.IndexOf(id) >= 0)
                {
                    eq = eq.Replace(id, obj.Name);
                }
            }
            // Catches the variable's own Id if the loop left it; when the loop already replaced
            // it, this finds nothing.
            if (eq.IndexOf(variable.Id) >= 0)
            {
                eq = eq.Replace(variable.Id, variable.Name);
            }
            this.textBoxEquation.Text = eq;
            // The checkbox is never shown, so the variable decides self-reference; a
            // self-reference gets its own title, icon and an initial value field, while other
            // variables have that field hidden.
            this.checkBoxSelfReference.Visible = false;
            if (this.o.SelfReference)
            {
                Text = "Self-Reference Variable";
                this.Icon = Properties.Resources.self1;
                this.labelInputs.Text = "Input";
            }
            else
            {
                this.labelInitialValue.Visible = false;
                this.textBoxInitialValue.Visible = false;
            }

            this.initializing = false;
        }

        /// <summary>
        /// True after an OK close that altered at least one field of the variable; false after
        /// Cancel or when nothing differed.
        /// </summary>
        public bool Changed
        {
            get { return this.changed; }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.CmdOk();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.CmdCancel();
        }

        private void checkBoxSelfReference_CheckedChanged(object sender, EventArgs e)
        {
            this.CmdSelfReference();
        }

        private void listBoxInputs_DoubleClick(object sender, EventArgs e)
        {
            this.ActionUseInput();
        }

        private void VariableDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.ActionClosing();
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            this.ActionNameChanged();
        }

        /// <summary>
        /// Runs on every close. Any result other than OK is forced to Cancel; on OK the checked
        /// edits are written to the real variable, which also sets changed.
        /// </summary>
        private void ActionClosing()
        {
            if (this.DialogResult != DialogResult.OK)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
                UpdateVariable(this.o);
        }

        /// <summary>
        /// For a self-reference the whole input list is replaced by the trimmed name as typed, so
        /// double-clicking inserts the current name; other variables keep their list.
        /// </summary>
        private void ActionNameChanged()
        {
            if (!this.o.SelfReference)
                return;
            this.listBoxInputs.Items.Clear();
            this.listBoxInputs.Items.Add(this.textBoxName.Text.Trim());
        }

        /// <summary>
        /// Paste inserts the input's text at the caret, replacing any selected equation text; with
        /// no selection nothing happens.
        /// </summary>
        private void ActionUseInput()
        {
            if (this.listBoxInputs.SelectedItem == null)
                return;

            this.textBoxEquation.Paste(this.listBoxInputs.SelectedItem.ToString());
        }

        private void CmdCancel()
        {
            this.Close();
        }

        /// <summary>
        /// Checks run in order, and the first failure shows a message and keeps the dialog open:
        /// the initial value must parse, the name must be nonblank, and no other model object,
        /// compared by Id, may have that name.
        /// </summary>
        private void CmdOk()
        {
            try
            {
                Double.Parse(this.textBoxInitialValue.Text.Trim());
            }
            catch
            {
                MessageBox.Show(
                      "The initial value entered, "
                    + this.textBoxInitialValue.Text.Trim()
                    + ", is not a valid number.  The initial value must be "
                    + "a valid number.",
                    "Data Entry Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            string newName = this.textBoxName.Text.Trim();
            if (newName.Length == 0)
            {
                MessageBox.Show(
                      "The variable must have a name.",
                    "Data Entry Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            foreach (GraphicalObject gObj in this.o.Model.Objects.Values)
            {
                if (gObj.Name == newName
                    && gObj.Id != this.o.Id)
                {
                    MessageBox.Show(
                        "The name, " + newName + ", is already used in this model.  "
                        + "Please enter a unique name.",
                        "Data Entry Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
            }

            // Edits go to a copy first, so a failed compile leaves the variable untouched.
            // Updating the copy sets changed, and it is reset so only the update made at closing
            // counts.
            Variable copy = new Variable(this.o);
            UpdateVariable(copy);
            this.changed = false;

            // Compile returns true on error, with the message in ErrorMsg; on success the OK
            // result makes ActionClosing apply the edits to the real variable.
            if (copy.Compile())
            {
                MessageBox.Show(
                    copy.ErrorMsg,
                    "Equation Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Checking the box adds the trimmed name to the input list unless it is blank; unchecking
        /// it removes the first item equal to that name.
        /// </summary>
        private void CmdSelfReference()
        {
            string newName = this.textBoxName.Text.Trim();
            if (this.checkBoxSelfReference.Checked)
            {
                if (newName.Length == 0)
                {
                    if (this.initializing)
                    {
                        return;
                    }
                    MessageBox.Show(
                        "You must define a name.",
                        "Self-Reference Error");
                    return;
                }
                this.listBoxInputs.Items.Add(newName);
                return;
            }
            for (int i = 0; i < this.listBoxInputs.Items.Count; i++)
            {
                if (this.listBoxInputs.Items[i].ToString() == newName)
                {
                    this.listBoxInputs.Items.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Copies the form's values into var and sets changed whenever a field differs. The
        /// Double.Parse here relies on CmdOk having already checked the initial value.
        /// </summary>
        private void UpdateVariable(Variable var)
        {
            string newName = this.textBoxName.Text.Trim();
            string newDesc = this.textBoxDescription.Text.Trim();
            double newInitialValue = Double.Parse(this.textBoxInitialValue.Text.Trim());
            int newNumDecPos = (int)this.numericUpDownNumDecPos.Value;
            string newEquation = this.textBoxEquation.Text.Trim();

            if (var.Name != newName)
            {
                this.changed = true;
                var.Name = newName;
            }
            if (var.Description != newDesc)
            {
                this.changed = true;
                var.Description = newDesc;
            }
            if (var.InitialValue != newInitialValue)
            {
                this.changed = true;
                var.InitialValue = newInitialValue;
            }
            if (var.NumDecimalPos != newNumDecPos)
            {
                this.changed = true;
                var.NumDecimalPos = newNumDecPos;
            }

            // sort the model objects by name length so the longest
            //   names (some variables may have parts of other
            //   variables' names) are changed first
            GraphicalObject[] objs = new GraphicalObject[var.Model.Objects.Count];
            int i = 0;
            foreach (GraphicalObject obj in var.Model.Objects.Values)
            {
                objs[i++] = obj;
            }
            // Example: with objects named TotalCost and Cost, TotalCost is replaced first;
            // replacing Cost first would turn TotalCost into Total followed by Cost's Id.
            SortObjects(objs);

            // update the equation with the object's id
            foreach (GraphicalObject obj in objs)
            {
                if (newEquation.IndexOf(obj.Name) >= 0)
                {
                    newEquation = newEquation.Replace(obj.Name, obj.Id);
                }
            }

            // update the equations with this variable's id
            newEquation = newEquation.Replace(var.Name, var.Id);

            // The equation counts as changed only when its Id form differs from the stored one.
            if (var.Equation != newEquation)
            {
                this.changed = true;
                var.Equation = newEquation;
            }
        }

        /// <summary>
        /// Bubble sort, in place, into descending name length. Names of equal length keep their
        /// order, because only a strictly shorter name moves back. Each pass fixes one more of the
        /// shortest names at the end, so the inner range shrinks by one; arrays of zero or one item
        /// are left as they are.
        /// </summary>
        private void SortObjects(GraphicalObject[ ] objs)
        {
            int upper = objs.Length - 1;
            int limit = 0;
            GraphicalObject temp = null;
            for (int i = 0; i < upper; i++)
            {
                limit = upper - i;
                for (int j = 0; j < limit; j++)
                {
                    if (objs[j].Name.Length < objs[j+1].Name.Length)
                    {
                        temp = objs[j];
                        objs[j] = objs[j+1];
                        objs[j+1] = temp;
                    }
                }
            }
        }

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox textBoxName;
        private Label labelInitialValue;
        private TextBox textBoxInitialValue;
        private Label label3;
        private NumericUpDown numericUpDownNumDecPos;
        private Button buttonOk;
        private Button buttonCancel;
        private Label label4;
        private TextBox textBoxDescription;
        private TextBox textBoxEquation;
        private Label label5;
        private Label labelInputs;
        private ListBox listBoxInputs;
        private Label label7;
        private CheckBox checkBoxSelfReference;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Decimal places range from 0 to 10, through the NumericUpDown's default minimum and its
        /// set maximum. OK is the accept button, so pressing Enter runs CmdOk.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariableDialog));
            this.label1 = new Label();
            this.textBoxName = new TextBox();
            this.labelInitialValue = new Label();
            this.textBoxInitialValue = new TextBox();
            this.label3 = new Label();
            this.numericUpDownNumDecPos = new NumericUpDown();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.label4 = new Label();
            this.textBoxDescription = new TextBox();
            this.textBoxEquation = new TextBox();
            this.label5 = new Label();
            this.labelInputs = new Label();
            this.listBoxInputs = new ListBox();
            this.label7 = new Label();
            this.checkBoxSelfReference = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumDecPos)).BeginInit();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            //
            // textBoxName
            //
            this.textBoxName.Location = new System.Drawing.Point(73, 6);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(190, 20);
            this.textBoxName.TabIndex = 0;
            this.textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
            //
            // labelInitialValue
            //
            this.labelInitialValue.AutoSize = true;
            this.labelInitialValue.Location = new System.Drawing.Point(12, 392);
            this.labelInitialValue.Name = "labelInitialValue";
            this.labelInitialValue.Size = new System.Drawing.Size(64, 13);
            this.labelInitialValue.TabIndex = 2;
            this.labelInitialValue.Text = "Initial Value:";
            //
            // textBoxInitialValue
            //
            this.textBoxInitialValue.Location = new System.Drawing.Point(82, 389);
            this.textBoxInitialValue.Name = "textBoxInitialValue";
            this.textBoxInitialValue.Size = new System.Drawing.Size(100, 20);
            this.textBoxInitialValue.TabIndex = 2;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 435);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(145, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Number of Decimal Positions:";
            //
            // numericUpDownNumDecPos
            //
            this.numericUpDownNumDecPos.Location = new System.Drawing.Point(169, 433);
            this.numericUpDownNumDecPos.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownNumDecPos.Name = "numericUpDownNumDecPos";
            this.numericUpDownNumDecPos.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownNumDecPos.TabIndex = 3;
            //
            // buttonOk
            //
            this.buttonOk.Location = new System.Drawing.Point(243, 497);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(324, 497);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Description:";
            //
            // textBoxDescription
            //
            this.textBoxDescription.Location = new System.Drawing.Point(15, 56);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ScrollBars = ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(384, 95);
            this.textBoxDescription.TabIndex = 1;
            //
            // textBoxEquation
            //
            this.textBoxEquation.Location = new System.Drawing.Point(15, 323);
            this.textBoxEquation.Multiline = true;
            this.textBoxEquation.Name = "textBoxEquation";
            this.textBoxEquation.ScrollBars = ScrollBars.Vertical;
            this.textBoxEquation.Size = new System.Drawing.Size(384, 60);
            this.textBoxEquation.TabIndex = 9;
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 307);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Equation:";
            //
            // labelInputs
            //
            this.labelInputs.AutoSize = true;
            this.labelInputs.Location = new System.Drawing.Point(12, 166);
            this.labelInputs.Name = "labelInputs";
            this.labelInputs.Size = new System.Drawing.Size(39, 13);
            this.labelInputs.TabIndex = 11;
            this.labelInputs.Text = "Inputs:";
            //
            // listBoxInputs
            //
            this.listBoxInputs.FormattingEnabled = true;
            this.listBoxInputs.Location = new System.Drawing.Point(15, 182);
            this.listBoxInputs.Name = "listBoxInputs";
            this.listBoxInputs.Size = new System.Drawing.Size(262, 108);
            this.listBoxInputs.TabIndex = 12;
            this.listBoxInputs.DoubleClick += new EventHandler(this.listBoxInputs_DoubleClick);
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(283, 182);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(122, 26);
            this.label7.TabIndex = 14;
            this.label7.Text = "Double-click the input \r\nto add it to the equation.";
            //
            // checkBoxSelfReference
            //
            this.checkBoxSelfReference.AutoSize = true;
            this.checkBoxSelfReference.Location = new System.Drawing.Point(283, 227);
            this.checkBoxSelfReference.Name = "checkBoxSelfReference";
            this.checkBoxSelfReference.Size = new System.Drawing.Size(103, 17);
            this.checkBoxSelfReference.TabIndex = 15;
            this.checkBoxSelfReference.Text = "Self-Referenced";
            this.checkBoxSelfReference.UseVisualStyleBackColor = true;
            this.checkBoxSelfReference.CheckedChanged += new EventHandler(this.checkBoxSelfReference_CheckedChanged);
            //
            // VariableDialog
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 532);
            this.Controls.Add(this.checkBoxSelfReference);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.listBoxInputs);
            this.Controls.Add(this.labelInputs);
            this.Controls.Add(this.textBoxEquation);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.numericUpDownNumDecPos);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxInitialValue);
            this.Controls.Add(this.labelInitialValue);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VariableDialog";
            this.Text = "Variable";
            this.FormClosing += new FormClosingEventHandler(this.VariableDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumDecPos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

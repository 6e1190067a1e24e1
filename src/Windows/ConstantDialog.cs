/*
 * Edits one Constant: its name, its description, its decimal places and its value. CmdOk checks
 * that the value parses and that the name is nonblank and unique, then closes with OK. The
 * FormClosing handler writes the edits into the constant and sets changed, read through Changed,
 * when any field differs. Any other close is turned into Cancel and leaves the constant alone.
 */
using System;
using System.Windows.Forms;

namespace Dcide.Windows
{
    public class ConstantDialog : Form
    {
        /// <summary>
        /// The constant being edited; the dialog writes straight into it on an OK close, so callers
        /// see the edits without copying anything back.
        /// </summary>
        private Constant o = null;
        /// <summary>
        /// Set only when an OK close finds at least one field that differs from the constant; stays
        /// false on Cancel.
        /// </summary>
        private bool changed = false;

        /// <summary>
        /// The parameterless form only builds the controls; the fields and o are filled by the
        /// overload below.
        /// </summary>
        public ConstantDialog()
        {
            this.InitializeComponent();
        }

        public ConstantDialog(Constant constant)
            : this()
        {
            this.changed = false;
            this.o = constant;
            this.textBoxName.Text = this.o.Name;
            this.textBoxDescription.Text = this.o.Description;
            // The spinner runs from 0 to 10, as set in InitializeComponent, and NumericUpDown
            // rejects a value outside that range, so NumDecimalPos must lie within it.
            this.numericUpDownNumDecPos.Value = this.o.NumDecimalPos;
            this.textBoxValue.Text = this.o.ValueAsString();
        }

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

        private void ConstantDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing fires for every close, whether it comes from CmdOk, the Cancel button or
            // the window's close box, so the write-back happens in one place.
            this.ActionClosing();
        }

        /// <summary>
        /// Any result other than OK becomes Cancel and nothing is written; on OK the fields are
        /// copied into the constant.
        /// </summary>
        private void ActionClosing()
        {
            if (this.DialogResult != DialogResult.OK)
            {
                // The close box, the Cancel button and any other close without OK all end here,
                // and no field is copied.
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                string newName = this.textBoxName.Text.Trim();
                string newDesc = this.textBoxDescription.Text.Trim();
                int ndp = (int)this.numericUpDownNumDecPos.Value;
                // Parsing here relies on CmdOk having parsed the value before setting OK.
                double val = Double.Parse(this.textBoxValue.Text.Trim());

                // Each field is compared before it is written, so changed records whether anything
                // really differed; for example, retyping the same name with a trailing space trims
                // back to the old name and leaves changed false.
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
                if (this.o.NumDecimalPos != ndp)
                {
                    this.changed = true;
                    this.o.NumDecimalPos = ndp;
                }
                // The value is compared as a double, so typing 1.50 over a stored 1.5 parses equal
                // and does not count as a change.
                if (this.o.Value != val)
                {
                    this.changed = true;
                    this.o.Value = val;
                }
            }
        }

        private void CmdCancel()
        {
            this.Close();
        }

        /// <summary>
        /// The value must parse, the name must be nonblank, and no other model object, compared
        /// by Id, may have that name; the first failure shows a message and keeps the dialog open.
        /// </summary>
        private void CmdOk()
        {
            // The value is checked first, so a bad number is reported even when the name is also
            // blank.
            string temp = this.textBoxValue.Text.Trim();
            try
            {
                Double.Parse(temp);
            }
            catch
            {
                MessageBox.Show(
                      "The value entered, " + temp
                    + ", is not a valid number.  The value must be "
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
                      "The constant must have a name.",
                    "Data Entry Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // Every object in the model counts, not only constants; the constant's own entry is
            // skipped by its Id, so keeping the current name passes, and names compare exactly, so
            // "Rate" and "rate" are distinct.
            foreach (GraphicalObject gObj in o.Model.Objects.Values)
            {
                if (gObj.Name == newName
                    && gObj.Id != o.Id)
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

            // Only here is OK set; Close then raises FormClosing, whose handler copies the fields
            // in.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox textBoxName;
        private Label label2;
        private TextBox textBoxValue;
        private Label label3;
        private NumericUpDown numericUpDownNumDecPos;
        private Button buttonOk;
        private Button buttonCancel;
        private TextBox textBoxDescription;
        private Label label4;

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
            this.label1 = new Label();
            this.textBoxName = new TextBox();
            this.label2 = new Label();
            this.textBoxValue = new TextBox();
            this.label3 = new Label();
            this.numericUpDownNumDecPos = new NumericUpDown();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.textBoxDescription = new TextBox();
            this.label4 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumDecPos)).BeginInit();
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
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 43);
            this.label4.Name = "label4";
            this.label4.Text = "Description:";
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
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 169);
            this.label2.Name = "label2";
            this.label2.Text = "Value:";
            //
            // textBoxValue
            //
            this.textBoxValue.Location = new System.Drawing.Point(173, 166);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size(120, 20);
            this.textBoxValue.TabIndex = 3;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 199);
            this.label3.Name = "label3";
            this.label3.Text = "Number of Decimal Positions:";
            //
            // numericUpDownNumDecPos
            //
            this.numericUpDownNumDecPos.Location = new System.Drawing.Point(173, 197);
            this.numericUpDownNumDecPos.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownNumDecPos.Name = "numericUpDownNumDecPos";
            this.numericUpDownNumDecPos.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownNumDecPos.TabIndex = 4;
            //
            // buttonOk
            //
            this.buttonOk.Location = new System.Drawing.Point(243, 232);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(324, 232);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // ConstantDialog
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 267);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.numericUpDownNumDecPos);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxValue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConstantDialog";
            this.Text = "Constant";
            this.FormClosing += new FormClosingEventHandler(this.ConstantDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumDecPos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

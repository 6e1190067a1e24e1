/*
 * Edits one Series: its name, its description, its decimal places and one numeric value per model
 * option, shown as grid rows in option order. CmdOk checks that every value parses and that the
 * name is nonblank and unique, then closes with OK. The FormClosing handler writes the edits into
 * the series and sets changed, read through Changed, when any field differs. Any other close is
 * turned into Cancel and leaves the series alone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dcide.Windows
{
    public class SeriesDialog : Form
    {
        private Series o = null;
        private bool changed = false;

        public SeriesDialog()
        {
            this.InitializeComponent();
        }

        public SeriesDialog(Series series)
            : this()
        {
            this.changed = false;
            this.o = series;
            this.textBoxName.Text = this.o.Name;
            this.textBoxDescription.Text = this.o.Description;
            this.numericUpDownNumDecPos.Value = this.o.NumDecimalPos;
            // Row i pairs option i with value i as text; ActionClosing relies on this order to
            // write row i back to Values[i], and users cannot add or delete rows.
            for (int i = 0; i < series.Model.Options.Count; i++)
            {
                this.dataGridViewValues.Rows.Add(
                    series.Model.Options[i],
                                    this.o.ValueAsString(i));
                                    
            }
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

        private void SeriesDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.ActionClosing();
        }

        /// <summary>
        /// Any result other than OK becomes Cancel and nothing is written; on OK the fields and
        /// values are copied into the series.
        /// </summary>
        private void ActionClosing()
        {
            if (this.DialogResult != DialogResult.OK)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                string newName = this.textBoxName.Text.Trim();
                string newDesc = this.textBoxDescription.Text.Trim();
                double val = 0;
                int ndp = (int)this.numericUpDownNumDecPos.Value;
                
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
                
                this.o.Name = this.textBoxName.Text.Trim();
                this.o.Description = this.textBoxDescription.Text.Trim();
                this.o.NumDecimalPos = (int)this.numericUpDownNumDecPos.Value;

                // Each value is compared with the stored one, so changed is set only where the
                // number differs; for example, 2.50 typed over a stored 2.5 counts as unchanged.
                // Parsing here relies on CmdOk having parsed every cell before setting OK.
                for (int i = 0; i < this.dataGridViewValues.Rows.Count; i++)
                {
                    val = Double.Parse(this.dataGridViewValues.Rows[i].Cells[1].Value.ToString());
                    if (o.Values[i] != val)
                    {
                        changed = true;
                        o.Values[i] = val;
                    }
                }
            }
        }

        private void CmdCancel()
        {
            this.Close();
        }

        /// <summary>
        /// Parses every value cell before the other checks. On the first failure, choice and text
        /// still hold that row's option and text, so the message names them.
        /// </summary>
        private void CmdOk()
        {
            string choice = "";
            string text = "";
            int r;
            try
            {
                for (r = 0; r < this.dataGridViewValues.Rows.Count; r++)
                {
                    choice = this.dataGridViewValues.Rows[r].Cells[0].Value.ToString();
                    text = this.dataGridViewValues.Rows[r].Cells[1].Value.ToString();
                    Double.Parse(text);
                }
            }
            catch
            {
                MessageBox.Show(
                      "The value entered for "
                    + choice + ", " + text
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
                      "The series must have a name.",
                    "Data Entry Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // Uniqueness is checked across all model objects, skipping the series itself by Id, so
            // keeping the old name passes.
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

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox textBoxName;
        private Label label3;
        private NumericUpDown numericUpDownNumDecPos;
        private Button buttonOk;
        private Button buttonCancel;
        private DataGridView dataGridViewValues;
        private TextBox textBoxDescription;
        private Label label4;
        private DataGridViewTextBoxColumn ColumnOption;
        private DataGridViewTextBoxColumn ColumnValue;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The option column is read-only, so only the values can be edited.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeriesDialog));
            this.label1 = new Label();
            this.textBoxName = new TextBox();
            this.label3 = new Label();
            this.numericUpDownNumDecPos = new NumericUpDown();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.dataGridViewValues = new DataGridView();
            this.textBoxDescription = new TextBox();
            this.label4 = new Label();
            this.ColumnOption = new DataGridViewTextBoxColumn();
            this.ColumnValue = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumDecPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewValues)).BeginInit();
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
            this.textBoxName.TabIndex = 1;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 455);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(145, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Number of Decimal Positions:";
            //
            // numericUpDownNumDecPos
            //
            this.numericUpDownNumDecPos.Location = new System.Drawing.Point(173, 453);
            this.numericUpDownNumDecPos.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownNumDecPos.Name = "numericUpDownNumDecPos";
            this.numericUpDownNumDecPos.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownNumDecPos.TabIndex = 5;
            //
            // buttonOk
            //
            this.buttonOk.Location = new System.Drawing.Point(243, 488);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(324, 488);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // dataGridViewValues
            //
            this.dataGridViewValues.AllowUserToAddRows = false;
            this.dataGridViewValues.AllowUserToDeleteRows = false;
            this.dataGridViewValues.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewValues.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnOption,
                this.ColumnValue});
            this.dataGridViewValues.Location = new System.Drawing.Point(15, 177);
            this.dataGridViewValues.Name = "dataGridViewValues";
            this.dataGridViewValues.Size = new System.Drawing.Size(384, 265);
            this.dataGridViewValues.TabIndex = 8;
            //
            // textBoxDescription
            //
            this.textBoxDescription.Location = new System.Drawing.Point(15, 59);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ScrollBars = ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(384, 95);
            this.textBoxDescription.TabIndex = 9;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Description:";
            //
            // ColumnOption
            //
            this.ColumnOption.HeaderText = "Column";
            this.ColumnOption.Name = "ColumnOption";
            this.ColumnOption.ReadOnly = true;
            this.ColumnOption.Width = 150;
            //
            // ColumnValue
            //
            this.ColumnValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnValue.HeaderText = "Value";
            this.ColumnValue.Name = "ColumnValue";
            //
            // SeriesDialog
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 523);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dataGridViewValues);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.numericUpDownNumDecPos);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SeriesDialog";
            this.Text = "Series";
            this.FormClosing += new FormClosingEventHandler(this.SeriesDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumDecPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewValues)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Asks for the name of a new model and its option names, one option a line. CmdOk checks that
 * the name is nonblank and that at least one option is given, then closes with OK. The FormClosing
 * handler fills ModelName and Options, in the order typed, only on OK; any other close is turned
 * into Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dcide.Windows
{
    public class NewModelDialog : Form
    {
        /// <summary>
        /// Stays empty until the dialog closes with OK, so a caller that reads ModelName after
        /// Cancel gets an empty string.
        /// </summary>
        private string modelName = "";
        /// <summary>
        /// ActionClosing replaces this list on OK rather than adding to it, so after Cancel it
        /// stays empty.
        /// </summary>
        private List<string> options = new List<string>();

        public NewModelDialog()
        {
            this.InitializeComponent();
        }

        public string ModelName
        {
            get { return this.modelName; }
        }

        public List<string> Options
        {
            get { return this.options; }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.CmdOk();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.CmdCancel();
        }

        private void NewModelDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.ActionClosing();
        }

        /// <summary>
        /// Any close other than OK ends as Cancel, including the plain Close from the Cancel
        /// button, so callers need only test for OK.
        /// </summary>
        private void ActionClosing()
        {
            if (this.DialogResult != DialogResult.OK)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // The values are taken at closing time from the text boxes that CmdOk has just
                // checked; trimming turns " Plan " into "Plan".
                this.modelName = this.textBoxName.Text.Trim();
                this.options = this.ReadOptions();
            }
        }

        private void CmdCancel()
        {
            this.Close();
        }

        private void CmdOk()
        {
            // A name made only of spaces counts as empty. Returning without setting DialogResult
            // leaves the dialog open so the entry can be corrected.
            if (this.textBoxName.Text.Trim().Length == 0)
            {
                MessageBox.Show(
                      "The model must have a name.",
                    "Data Entry Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // The lines are read here only to count them; ActionClosing reads them again when it
            // keeps them.
            if (this.ReadOptions().Count == 0)
            {
                MessageBox.Show(
                      "The model must have at least one option.",
                    "Data Entry Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // DialogResult must be set to OK before Close, because only then does ActionClosing
            // keep the values.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Each nonblank line of the option box is one option, trimmed.
        /// </summary>
        private List<string> ReadOptions()
        {
            List<string> list = new List<string>();
            foreach (string line in this.textBoxOptions.Lines)
            {
                // For example, the lines "Low", "  " and " High " give Low and High. Duplicate
                // lines are kept.
                if (line.Trim().Length > 0)
                    list.Add(line.Trim());
            }
            return list;
        }

        private Label label1;
        private TextBox textBoxName;
        private Label label2;
        private TextBox textBoxOptions;
        private Button buttonOk;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBoxName = new TextBox();
            this.label2 = new Label();
            this.textBoxOptions = new TextBox();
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
            this.label2.Text = "Options, one a line:";
            //
            // textBoxOptions
            //
            this.textBoxOptions.AcceptsReturn = true;
            this.textBoxOptions.Location = new System.Drawing.Point(15, 59);
            this.textBoxOptions.Multiline = true;
            this.textBoxOptions.Name = "textBoxOptions";
            this.textBoxOptions.ScrollBars = ScrollBars.Vertical;
            this.textBoxOptions.Size = new System.Drawing.Size(384, 150);
            this.textBoxOptions.TabIndex = 2;
            //
            // buttonOk
            //
            this.buttonOk.Location = new System.Drawing.Point(243, 222);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(324, 222);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // NewModelDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 257);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxOptions);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewModelDialog";
            this.Text = "New Model";
            this.FormClosing += new FormClosingEventHandler(this.NewModelDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Asks for one line of text under the given prompt and caption, starting from initialValue.
 * Value holds the trimmed text once the dialog closes with OK.
 */
using System;
using System.Windows.Forms;

namespace Dcide.Windows
{
    public class AcquireStringDialog : Form
    {
        /// <summary>
        /// Stays empty unless OK is pressed, so a cancelled dialog yields an empty Value rather
        /// than the initial text.
        /// </summary>
        private string value = "";

        public AcquireStringDialog(string prompt, string caption, string initialValue)
        {
            this.InitializeComponent();
            this.labelPrompt.Text = prompt;
            this.Text = caption;
            this.textBoxValue.Text = initialValue;
        }

        public string Value
        {
            get { return this.value; }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Only the OK path copies the text, trimmed of surrounding whitespace; a blank entry
            // still closes with OK and gives an empty Value.
            this.value = this.textBoxValue.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private Label labelPrompt;
        private TextBox textBoxValue;
        private Button buttonOk;
        private Button buttonCancel;

        /// <summary>
        /// Enter and Escape reach the OK and Cancel handlers through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPrompt = new Label();
            this.textBoxValue = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            //
            // labelPrompt
            //
            this.labelPrompt.AutoSize = true;
            this.labelPrompt.Location = new System.Drawing.Point(12, 9);
            this.labelPrompt.Name = "labelPrompt";
            //
            // textBoxValue
            //
            this.textBoxValue.Location = new System.Drawing.Point(15, 28);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size(384, 20);
            this.textBoxValue.TabIndex = 1;
            //
            // buttonOk
            //
            this.buttonOk.Location = new System.Drawing.Point(243, 60);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(324, 60);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // AcquireStringDialog
            //
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 95);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxValue);
            this.Controls.Add(this.labelPrompt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AcquireStringDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Shows the name and version of the program's assembly.
 */
using System;
using System.Windows.Forms;

namespace Dcide.Windows
{
    public class AboutDialog : Form
    {
        public AboutDialog()
        {
            this.InitializeComponent();
            System.Reflection.AssemblyName name = typeof(AboutDialog).Assembly.GetName();
            // Name and version are read at run time from the assembly that contains this class.
            this.labelProduct.Text = name.Name + " " + name.Version;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Enter also lands here, because the OK button is set as the form's accept button.
            this.Close();
        }

        private Label labelProduct;
        private Button buttonOk;

        private void InitializeComponent()
        {
            this.labelProduct = new Label();
            this.buttonOk = new Button();
            this.SuspendLayout();
            //
            // labelProduct
            //
            this.labelProduct.AutoSize = true;
            this.labelProduct.Location = new System.Drawing.Point(12, 20);
            this.labelProduct.Name = "labelProduct";
            //
            // buttonOk
            //
            this.buttonOk.Location = new System.Drawing.Point(124, 60);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // AboutDialog
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(323, 95);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelProduct);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.Text = "About";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

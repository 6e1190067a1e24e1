/*
 * The start-up splash: shows the product name and closes itself after two seconds, or at once
 * on a click.
 */
using System;
using System.Windows.Forms;

namespace Dcide.Windows
{
    public class SplashDialog : Form
    {
        public SplashDialog()
        {
            this.InitializeComponent();
            // The full name is needed because inside the Dcide namespace a plain Application would
            // name the program's own class.
            this.labelProduct.Text = System.Windows.Forms.Application.ProductName;
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so that it fires only once.
            this.timerClose.Stop();
            this.Close();
        }

        /// <summary>
        /// This handler is also wired to the label. The label fills the whole form, so it receives
        /// most clicks.
        /// </summary>
        private void SplashDialog_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private System.ComponentModel.IContainer components = null;
        private Label labelProduct;
        /// <summary>
        /// The timer is enabled when it is created, with a 2000 ms interval, so the countdown
        /// starts when the form is built.
        /// </summary>
        private Timer timerClose;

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
            this.components = new System.ComponentModel.Container();
            this.labelProduct = new Label();
            this.timerClose = new Timer(this.components);
            this.SuspendLayout();
            //
            // labelProduct
            //
            this.labelProduct.Dock = DockStyle.Fill;
            this.labelProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelProduct.Click += new EventHandler(this.SplashDialog_Click);
            //
            // timerClose
            //
            this.timerClose.Enabled = true;
            this.timerClose.Interval = 2000;
            this.timerClose.Tick += new EventHandler(this.timerClose_Tick);
            //
            // SplashDialog
            //
            this.ClientSize = new System.Drawing.Size(320, 160);
            this.Controls.Add(this.labelProduct);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Click += new EventHandler(this.SplashDialog_Click);
            this.ResumeLayout(false);
        }
    }
}

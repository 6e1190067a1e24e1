/*
 * Status strip with one label that shows a message and clears it after DisplayTime milliseconds.
 * Setting a nonblank Message starts a timer whose first tick stops the timer and empties the
 * label; a blank message only sets the text.
 */
using System;
using System.Windows.Forms;

namespace Dcide.Windows
{
    public class MessageStatusBar : StatusStrip
    {
        private Timer timerMessage;
        private ToolStripStatusLabel labelMessage;
        private System.ComponentModel.IContainer components = null;

        public MessageStatusBar()
        {
            InitializeComponent();

            labelMessage.Text = "";
            // Replaces the 1000 ms interval set in InitializeComponent, so messages last three
            // seconds by default.
            DisplayTime = 3000;
        }

        public string Message
        {
            get { return labelMessage.Text; }
            set
            {
                labelMessage.Text = value;
                if (labelMessage.Text.Trim().Length == 0)
                    return;
                // Restarted, so each new message gets its full display time.
                timerMessage.Stop();
                timerMessage.Start();
            }
        }

        /// <summary>
        /// Milliseconds, passed straight to the timer's Interval.
        /// </summary>
        public int DisplayTime
        {
            get { return timerMessage.Interval; }
            set { timerMessage.Interval = value; }
        }

        private void timerMessage_Tick(object sender, EventArgs e)
        {
            ActionTick();
        }

        private void ActionTick()
        {
            timerMessage.Stop();
            labelMessage.Text = "";
        }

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
            this.timerMessage = new Timer(this.components);
            this.labelMessage = new ToolStripStatusLabel();
            this.SuspendLayout();
            //
            // timerMessage
            //
            this.timerMessage.Interval = 1000;
            this.timerMessage.Tick += new EventHandler(this.timerMessage_Tick);
            //
            // labelMessage
            //
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(23, 23);
            this.labelMessage.Text = "toolStripStatusLabel1";
            //
            // MessageStatusBar
            //
            this.Items.AddRange(new ToolStripItem[] {
                this.labelMessage});
            this.ResumeLayout(false);
        }
    }
}

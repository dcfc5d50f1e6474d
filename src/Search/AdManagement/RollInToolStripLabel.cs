/*
 * A tool strip label that shows its stored text piece by piece on a timer while the mouse hovers
 * over it, and underlines itself. StartRollIn splits the text into a queue. Each tick then appends
 * one piece to Text, and the timer stops once the queue is empty. IgnoreMouseMessage keeps the
 * font change on hover but skips starting, stopping and clearing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    public class RollInToolStripLabel : ToolStripLabel
    {
        private string _rollInLabelText;
        private Queue<string> _rollInTextQueue;

        private System.ComponentModel.IContainer components;
        private Timer timerRollIn;

        public RollInToolStripLabel(string labelText)
        {
            InitializeComponent();
            SetRollInLabelText(labelText);
        }

        public RollInToolStripLabel(IContainer container, string labelText)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            InitializeComponent();
            SetRollInLabelText(labelText);
        }

        public void SetRollInLabelText(string labelText)
        {
            _rollInLabelText = labelText;
        }

        public void StartRollIn()
        {
            // With no text set, nothing changes: the current Text stays and the timer is not
            // restarted.
            if (string.IsNullOrEmpty(_rollInLabelText))
            {
                return;
            }

            Text = string.Empty;
            _rollInTextQueue = RollInTextSpliter.Split(_rollInLabelText);
            // Stopping before starting resets the tick interval if a reveal is already running, so
            // the new reveal starts cleanly from its first piece.
            timerRollIn.Stop();
            timerRollIn.Start();
        }

        public void EndRollIn()
        {
            timerRollIn.Stop();
        }

        public bool IgnoreMouseMessage { get; set; }

        private void RollInToolStripLabel_MouseEnter(object sender, EventArgs e)
        {
            if (!IgnoreMouseMessage)
            {
                StartRollIn();
            }
            // The underline is applied even when mouse messages are ignored, and MouseLeave
            // removes it the same way.
            Font = new Font(Font.FontFamily, Font.Size, FontStyle.Underline);
        }

        private void RollInToolStripLabel_MouseLeave(object sender, EventArgs e)
        {
            if (!IgnoreMouseMessage)
            {
                EndRollIn();
                Text = string.Empty;
            }
            Font = new Font(Font.FontFamily, Font.Size);
        }

        private void timerRollIn_Tick(object sender, EventArgs e)
        {
            // Only StartRollIn starts the timer, and it sets the queue first, so the queue exists
            // here; an empty queue ends the reveal.
            if (_rollInTextQueue.Count == 0)
            {
                EndRollIn();
                return;
            }

            Text += _rollInTextQueue.Dequeue();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the timer that was created into it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            timerRollIn = new Timer(components);
            timerRollIn.Tick += timerRollIn_Tick;
            this.MouseEnter += RollInToolStripLabel_MouseEnter;
            this.MouseLeave += RollInToolStripLabel_MouseLeave;
        }
    }
}

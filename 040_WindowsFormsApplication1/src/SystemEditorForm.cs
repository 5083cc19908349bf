/*
 * Shared shell for the system editors: a subclass calls setup with its system type and step names
 * and supplies runstep, attachedcount and attachedname. setup configures the SystemTemplateControl
 * and fills the step list. The buttons then run one step or all of them, and OK turns the
 * subclass's attached zone names into a fresh connections object that getdata2 returns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Frame of the system editors that the system list opens (Form100 to Form105 and Form129).
    /// The list shows the template's steps: Edit Step opens the chosen step alone, Run All Steps
    /// walks the whole wizard, both through SystemTemplateControl. OK sets OKtoggle and rebuilds
    /// the zone connections from the zones the system ends up attached to; Cancel leaves OKtoggle
    /// false.
    /// </summary>
    public abstract class SystemEditorForm : Form
    {
        protected IContainer components;

        protected ListBox lbSteps;

        protected Button EditButton;

        protected Button AllButton;

        protected Button button10;

        protected Button button11;

        protected Label label1;

        /// <summary>
        /// The control is created with the form, so setup only configures it.
        /// </summary>
        internal SystemTemplateControl stc = new SystemTemplateControl();

        protected SystemtoZoneConnections1 connections;

        protected string[] zonenames;

        protected int nzones;

        protected bool simplemode;

        public bool OKtoggle;

        protected SystemEditorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs one step (full false, item = list index) or the whole wizard (full true) on the
        /// form's system.
        /// </summary>
        protected abstract void runstep(bool full, int item);

        protected abstract int attachedcount();

        protected abstract string attachedname(int i);

        protected void setup(int systemtype, string systemname, SystemtoZoneConnections1 inconn, string[] inzonenames, int innzones, bool si, bool autosize, bool insimplemode, double tempcap, int btype, string[] steps)
        {
            // A null inconn gets an empty connections object, so after setup getdata2 has an
            // object to return even if OK is never pressed.
            connections = inconn != null ? inconn : new SystemtoZoneConnections1();
            zonenames = inzonenames;
            nzones = innzones;
            simplemode = insimplemode;
            // The flag is reset on each setup so that a reused form starts unconfirmed.
            OKtoggle = false;
            label1.Text = systemname;
            stc.setsystemtype(systemtype, si, nzones, zonenames, autosize, tempcap, btype);
            lbSteps.Items.Clear();
            lbSteps.Items.AddRange(steps);
            // Selecting the first step lets Edit Step work without a click in the list.
            if (lbSteps.Items.Count > 0)
            {
                lbSteps.SelectedIndex = 0;
            }
        }

        public SystemtoZoneConnections1 getdata2()
        {
            return connections;
        }

        /// <summary>
        /// Does what OK does without the form being shown.
        /// </summary>
        public void forceclick()
        {
            button10_Click(this, EventArgs.Empty);
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            // With no selection, nothing runs.
            if (lbSteps.SelectedIndex >= 0)
            {
                runstep(false, lbSteps.SelectedIndex);
            }
        }

        private void AllButton_Click(object sender, EventArgs e)
        {
            runstep(true, 0);
        }

        private void button10_Click(object sender, EventArgs e)
        {
            // Building starts from an empty object, so zones connected in the passed-in
            // connections are dropped unless they are still attached. ZoneConnect must hold at
            // least nzones entries.
            connections = new SystemtoZoneConnections1();
            for (int i = 0; i < nzones; i++)
            {
                for (int j = 0; j < attachedcount(); j++)
                {
                    // Names must match exactly, with ordinal and case-sensitive comparison. For
                    // example, zones {"A","B","C"} with attached {"C"} set only ZoneConnect[2].
                    // attachedcount is re-read on each pass.
                    if (zonenames[i] == attachedname(j))
                    {
                        connections.ZoneConnect[i] = true;
                    }
                }
            }
            OKtoggle = true;
            // Close() is called with no DialogResult set, so ShowDialog reports Cancel here too;
            // callers read OKtoggle to tell OK from Cancel.
            Close();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, the button's DialogResult of Cancel closes
            // it; this handler only clears the flag.
            OKtoggle = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls by hand; a double-click in the step list goes to the Edit Step
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            lbSteps = new System.Windows.Forms.ListBox();
            EditButton = new System.Windows.Forms.Button();
            AllButton = new System.Windows.Forms.Button();
            button10 = new System.Windows.Forms.Button();
            button11 = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(80, 13);
            label1.TabIndex = 0;
            lbSteps.FormattingEnabled = true;
            lbSteps.Location = new System.Drawing.Point(12, 30);
            lbSteps.Name = "lbSteps";
            lbSteps.Size = new System.Drawing.Size(240, 238);
            lbSteps.TabIndex = 1;
            lbSteps.DoubleClick += new System.EventHandler(EditButton_Click);
            EditButton.Location = new System.Drawing.Point(266, 30);
            EditButton.Name = "EditButton";
            EditButton.Size = new System.Drawing.Size(110, 32);
            EditButton.TabIndex = 2;
            EditButton.Text = "Edit Step";
            EditButton.UseVisualStyleBackColor = true;
            EditButton.Click += new System.EventHandler(EditButton_Click);
            AllButton.Location = new System.Drawing.Point(266, 72);
            AllButton.Name = "AllButton";
            AllButton.Size = new System.Drawing.Size(110, 32);
            AllButton.TabIndex = 3;
            AllButton.Text = "Run All Steps";
            AllButton.UseVisualStyleBackColor = true;
            AllButton.Click += new System.EventHandler(AllButton_Click);
            button10.Location = new System.Drawing.Point(60, 282);
            button10.Name = "button10";
            button10.Size = new System.Drawing.Size(88, 41);
            button10.TabIndex = 4;
            button10.Text = "OK";
            button10.UseVisualStyleBackColor = true;
            button10.Click += new System.EventHandler(button10_Click);
            button11.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            button11.Location = new System.Drawing.Point(230, 282);
            button11.Name = "button11";
            button11.Size = new System.Drawing.Size(88, 41);
            button11.TabIndex = 5;
            button11.Text = "Cancel";
            button11.UseVisualStyleBackColor = true;
            button11.Click += new System.EventHandler(button11_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(390, 336);
            base.Controls.Add(label1);
            base.Controls.Add(lbSteps);
            base.Controls.Add(EditButton);
            base.Controls.Add(AllButton);
            base.Controls.Add(button10);
            base.Controls.Add(button11);
            base.Name = "SystemEditorForm";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

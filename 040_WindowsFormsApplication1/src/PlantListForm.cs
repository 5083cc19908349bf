/*
 * Modal editor for a building's list of up to 10 plants, working on a private copy of the
 * Allplants passed to SetData. SetData copies the plants, their names, the per-type system counts
 * and system names, and optionally a queue of system names, then fills the list box. The Add,
 * Rename, Duplicate and Delete handlers keep plantnames, nplants and ap (with ap.nplants) in step,
 * then rebuild the list box. Edit passes the current state to a system-assignment dialog, copies
 * the returned connections into each plant, then hands ap to a plant editor and adopts its result.
 * The caller reads OKtoggle and then GetData.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using EnergyPlusLibrary;
using ALVEREX;

namespace WindowsFormsApplication1
{
    public class PlantListForm : Form
    {
        /// <summary>
        /// Ten queued system names, filled only by the seven-argument SetData and passed on to the
        /// assignment dialog in Edit.
        /// </summary>
        private string[] systemnamequeue = new string[10];
        private Allplants ap = new Allplants();
        /// <summary>
        /// One count per system type. There are 7 types, and the count gives how many entries of
        /// that type's row in systemnames are in use.
        /// </summary>
        private int[] nsystems = new int[7];
        /// <summary>
        /// Mirrors ap.plants[i].plantname for i below nplants, so the name dialogs can check
        /// uniqueness without reading ap.
        /// </summary>
        private string[] plantnames = new string[10];
        private string[,] systemnames = new string[7, 10];
        private int nplants;
        /// <summary>
        /// A copy of the first plant taken in SetData, used as the template when Add runs on an
        /// empty list.
        /// </summary>
        private plantclass reserveplant = new plantclass();
        private bool simplemode;
        private bool si;
        private bool autosize;
        public bool OKtoggle;

        private System.ComponentModel.IContainer components;
        private Button button9;
        private Button OKbutton;
        private Label label1;
        private ListBox lbNames;
        private Button AddButton;
        private Button RenameButton;
        private Button DuplicateButton;
        private Button DeleteButton;
        private Button EditButton;

        public PlantListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects innsystems to have 7 entries, insystemnames to be at least 7 by 10, and inAP to
        /// have a plant at index 0. Because ap is built by equatesimpleplants, edits here work on
        /// that result rather than on inAP directly.
        /// </summary>
        public void SetData(int[] innsystems, string[,] insystemnames, bool insi, bool inautosize, bool insimplemode, Allplants inAP)
        {
            // unpack coming data
            simplemode = insimplemode;
            si = insi;
            autosize = inautosize;
            OKtoggle = false;

            // unpack input variables here
            // common
            var eqclass = new Equateclass();

            ap = new Allplants();
            ap = eqclass.equatesimpleplants(inAP);

            nplants = ap.nplants;
            for (var i = 0; i < ap.nplants; i++)
                plantnames[i] = ap.plants[i].plantname;


            for (var i = 0; i < 7; i++)
            {
                nsystems[i] = innsystems[i];
            }
            for (int i = 0; i < 7; i++)
            {
                for (var j = 0; j < 10; j++)
                {
                    systemnames[i, j] = insystemnames[i, j];
                }
            }

            reserveplant.plantname = "";
            // Reads ap.plants[0], so this fails if the incoming set has no first plant.
            reserveplant = eqclass.equate1plant(ap.plants[0]);

            refreshlist();

        }

        /// <summary>
        /// Same as the other overload, but also copies 10 entries of insnamequeue into
        /// systemnamequeue.
        /// </summary>
        public void SetData(int[] innsystems, string[,] insystemnames, bool insi, bool inautosize, bool insimplemode, Allplants inAP, string[] insnamequeue)
        {
            // unpack coming data
            simplemode = insimplemode;
            si = insi;
            autosize = inautosize;
            OKtoggle = false;

            // unpack input variables here
            // common

            var eqclass = new Equateclass();

            ap = new Allplants();
            ap = eqclass.equatesimpleplants(inAP);

            nplants = ap.nplants;
            for (var i = 0; i < ap.nplants; i++)
                plantnames[i] = ap.plants[i].plantname;

            for (var i = 0; i < 7; i++)
            {
                nsystems[i] = innsystems[i];
            }

            for (int i = 0; i < 7; i++)
            {
                for (var j = 0; j < 10; j++)
                {
                    systemnames[i, j] = insystemnames[i, j];
                }
            }

            for (var j = 0; j < 10; j++)
            {
                systemnamequeue[j] = insnamequeue[j];
            }

            reserveplant.plantname = "";
            reserveplant = eqclass.equate1plant(ap.plants[0]);

            refreshlist();

        }
 


        public Allplants GetData()
        {
          
            return ap;

        }

        /// <summary>
        /// Only appends items, which is why every caller clears lbNames first. It selects the first
        /// row so that Rename, Duplicate, Delete and Edit start with a selection.
        /// </summary>
        private void refreshlist()
        {
            for (var i = 0; i < ap.nplants; i++)
            {
                lbNames.Items.Add(ap.plants[i].plantname);
             }

            if (ap.nplants > 0)
                lbNames.SelectedIndex = 0;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            clickadd();
        }

        private void clickadd()
        {
            string mess;
            // Stops at 10 plants because plantnames and the counts are sized for that many.
            if (nplants >= 10)
            {
                mess = "Sorry! You already have the maximum number of plants!";
                var eform = new RenameWarning();
                eform.SetData(mess);
                eform.Activate();
                eform.Focus();
                eform.ShowDialog();
                return;
            }
  
            // With existing plants, the new one is copied from the last plant and then renamed.
            // With none, it is copied from reserveplant. For example, with 3 plants the new plant
            // goes in slot 3 as a copy of slot 2, and nplants becomes 4.
            if (nplants > 0)
            {
                var formlayout = new NewSystemForm();
                // The final argument 1 is passed unchanged to NewSystemForm.
                formlayout.SetData(plantnames, nplants, 1);
                formlayout.ShowDialog();
                if (formlayout.OKtoggle)
                {
                    plantnames[nplants] = formlayout.GetData();
                    ap.plants[nplants] = new plantclass();
                    if (nplants >=1)
                    {
                        var eqclass = new Equateclass();
                        ap.plants[nplants] = eqclass.equate1plant(ap.plants[nplants - 1]);
                        ap.plants[nplants].plantname = plantnames[nplants];
                    }
                    // nplants and ap.nplants are raised together so the local count and the plant
                    // set stay equal.
                    nplants++;
                    ap.nplants++;
                    lbNames.Items.Clear();

                    refreshlist();

                }

            }

            else
            {
                var formlayout = new NewSystemForm();
                formlayout.SetData(plantnames, nplants, 1);
                formlayout.ShowDialog();
                if (formlayout.OKtoggle)
                {
                    plantnames[nplants] = formlayout.GetData();

                    ap.plants[nplants] = new plantclass();
                    var eqclass = new Equateclass();
                    ap.plants[nplants] = eqclass.equate1plant(reserveplant);
                    ap.plants[nplants].plantname = plantnames[nplants];
                    nplants++;
                    ap.nplants++;
                    lbNames.Items.Clear();

                    refreshlist();

                }

     

            }


        }

        private void RenameButton_Click(object sender, EventArgs e)
        {
            string mess;
            var chosenplant = lbNames.SelectedIndex;
            // A SelectedIndex of -1 means no row is chosen, so the handler warns and returns.
            if (chosenplant < 0)
            {
                mess = "You must select a Plant first!";
                var eform = new RenameWarning();
                eform.SetData(mess);
                eform.Activate();
                eform.Focus();
                eform.ShowDialog();
                return;
            }

            var formdialog = new RenameSystemForm();
            formdialog.SetData(plantnames, chosenplant, nplants, 1);
            formdialog.Activate();
            formdialog.Focus();
            formdialog.ShowDialog();
            if (formdialog.OKtoggle)
            {
                plantnames[chosenplant] = formdialog.GetData();
                // Both the mirror array and the plant itself are updated so that later name checks
                // and the list box agree.
                ap.plants[chosenplant].plantname = plantnames[chosenplant];
                lbNames.Items.Clear();
                refreshlist();
            }

        }

         /// <summary>
         /// Checks the limit before the selection, then creates a new plant in slot nplants by
         /// copying the chosen plant and giving it the newly entered name.
         /// </summary>
         private void DuplicateButton_Click(object sender, EventArgs e)
        {
            var chosenplant = lbNames.SelectedIndex;
            string mess;
            if (nplants >= 10)
            {
                mess = "Sorry! You already have the maximum number of plants!";
                var eform = new RenameWarning();
                eform.SetData(mess);
                eform.Activate();
                eform.Focus();
                eform.ShowDialog();
                return;
            }

            if (chosenplant < 0)
            {
                mess = "You must select a Plant first!";
                var eform = new RenameWarning();
                eform.SetData(mess);
                eform.Activate();
                eform.Focus();
                eform.ShowDialog();
                return;
            }
        
            var formlayout = new NewSystemForm();
            formlayout.SetData(plantnames, nplants, 1);
            formlayout.ShowDialog();
            if (formlayout.OKtoggle)
            {
                ap.plants[nplants] = new plantclass();
                ap.plants[nplants].plantname = formlayout.GetData();
                plantnames[nplants] = formlayout.GetData();

                var eqclass = new Equateclass();
                // This copy replaces the object created just above, so the line after it sets the
                // name again.
                ap.plants[nplants] = eqclass.equate1plant(ap.plants[chosenplant]);
                ap.plants[nplants].plantname = plantnames[nplants];
                nplants++;
                ap.nplants++;
                lbNames.Items.Clear();
                refreshlist();
            }
      }

        /// <summary>
        /// Runs in two steps: first system assignment, then the plant editor. Both dialogs run even
        /// if the first is cancelled, and lbNames.SelectedIndex may be -1 when passed on.
        /// </summary>
        private void EditButton_Click(object sender, EventArgs e)
        {
            var plantConnections = new PlanttoSystemConnections[10];

            var formsf = new AssignSystemsForm();
            formsf.SetData(plantnames, systemnames, nsystems, nplants, lbNames.SelectedIndex,ap,systemnamequeue);
            formsf.ShowDialog();

                for (var i = 0; i < nplants; i++)
                {
                    plantConnections[i] = new PlanttoSystemConnections();
                }

                // Replaces the array created above, so GetData2 must return at least nplants
                // entries.
                plantConnections = formsf.GetData2();

                for (var i = 0; i < nplants; i++)
                {

                    // For each of the 7 system types, only the first nsystems[j] connection
                    // entries are copied; later entries in each plant keep their earlier values.
                    for (var j = 0; j < 7; j++)
                        for (var k = 0; k < nsystems[j]; k++)
                            ap.plants[i].ptos.SystemConnect[j, k] = plantConnections[i].SystemConnect[j, k];

                }

            // here launch plant editor form
                var formplant = new Form95();
                formplant.setdata(ap);
                formplant.ShowDialog();

                // ap is replaced by whatever the editor returns. plantnames is not refreshed from
                // it, so a name changed inside the editor does not reach the list or the name
                // checks.
                ap = formplant.getdata();
            // here assign back from Form95

        }
 

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            string mess;
            var chosenplant = lbNames.SelectedIndex;
            if (chosenplant < 0)
            {
                mess = "You must select a Plant first!";
                var eform = new RenameWarning();
                eform.SetData(mess);
                eform.Activate();
                eform.Focus();
                eform.ShowDialog();
                return;
            }
            var eformC = new DeleteConfirm();
            string confirmText;
            var confirmBuilder = new StringBuilder();
            confirmBuilder.Append("Delete Plant '");
            confirmBuilder.Append(plantnames[chosenplant]);
                confirmBuilder.Append("'?");
            confirmText = confirmBuilder.ToString();
            eformC.SetData(confirmText);
            eformC.Activate();
            eformC.Focus();
            eformC.ShowDialog();
            if (eformC.OKtoggle)
            {

                // Refuses to delete the only remaining plant, so nplants never drops below 1 here.
                if ((nplants - 1) == 0)
                {
                    mess = "The building must have at least one Plant!";
                    var eform = new RenameWarning();
                    eform.SetData(mess);
                    eform.Activate();
                    eform.Focus();
                    eform.ShowDialog();
                    return;
                    
                }
                if ((nplants - 1) > 0)
                {
                    nplants--;
                    ap.nplants--;
                    // Deleting the last slot only clears it. Any other position shifts the later
                    // plants down by one. For example, with 3 plants and index 0 chosen, nplants
                    // becomes 2, slots 1 and 2 move to 0 and 1, and slot 2 is set to null.
                    if (chosenplant == nplants)
                    {
                        plantnames[chosenplant] = null;
                        ap.plants[chosenplant] = null;
                    }
                    else
                    {
                        for (var i = chosenplant; i < nplants; i++)
                        {
                            plantnames[i] = plantnames[i + 1];
                            ap.plants[i].plantname = ap.plants[i+1].plantname;
                            var eqclass = new Equateclass();
                            // Each plant is replaced by a copy of the next one, so the name set on
                            // the line above is overwritten by the copy's own name.
                            ap.plants[i] = eqclass.equate1plant(ap.plants[i + 1]);
                        }
                        plantnames[nplants] = null;
                        ap.plants[nplants] = null;

                    }
                    lbNames.Items.Clear();
                    refreshlist();
                }

            }
        }


        /// <summary>
        /// Sets OKtoggle to true before closing, so the caller knows to read GetData.
        /// </summary>
        private void OKbutton_Click(object sender, EventArgs e)
        {
            OKtoggle = true;
            Close();
        }

        private void button9_Click(object sender, EventArgs e)
        {
            OKtoggle = false;
            Close();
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
            button9 = new Button();
            OKbutton = new Button();
            label1 = new Label();
            lbNames = new ListBox();
            AddButton = new Button();
            RenameButton = new Button();
            DuplicateButton = new Button();
            DeleteButton = new Button();
            EditButton = new Button();
            SuspendLayout();
            // 
            // button9
            // 
            button9.DialogResult = DialogResult.Cancel;
            button9.Location = new System.Drawing.Point(166, 423);
            button9.Name = "button9";
            button9.Size = new System.Drawing.Size(88, 42);
            button9.TabIndex = 48;
            button9.Text = "Cancel";
            button9.UseVisualStyleBackColor = true;
            button9.Click += new System.EventHandler(button9_Click);
            // 
            // OKbutton
            // 
            OKbutton.DialogResult = DialogResult.Cancel;
            OKbutton.Location = new System.Drawing.Point(12, 423);
            OKbutton.Name = "OKbutton";
            OKbutton.Size = new System.Drawing.Size(95, 42);
            OKbutton.TabIndex = 47;
            OKbutton.Text = "OK";
            OKbutton.UseVisualStyleBackColor = true;
            OKbutton.Click += new System.EventHandler(OKbutton_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(90, 37);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(67, 13);
            label1.TabIndex = 46;
            label1.Text = "List of Plants";
            // 
            // lbNames
            // 
            lbNames.FormattingEnabled = true;
            lbNames.Location = new System.Drawing.Point(12, 65);
            lbNames.Name = "lbNames";
            lbNames.Size = new System.Drawing.Size(242, 303);
            lbNames.TabIndex = 45;
            // 
            // AddButton
            // 
            AddButton.Location = new System.Drawing.Point(277, 12);
            AddButton.Name = "AddButton";
            AddButton.Size = new System.Drawing.Size(161, 89);
            AddButton.TabIndex = 44;
            AddButton.Text = "Add a Plant";
            AddButton.UseVisualStyleBackColor = true;
            AddButton.Click += new System.EventHandler(AddButton_Click);
            // 
            // RenameButton
            // 
            RenameButton.Location = new System.Drawing.Point(277, 107);
            RenameButton.Name = "RenameButton";
            RenameButton.Size = new System.Drawing.Size(161, 90);
            RenameButton.TabIndex = 43;
            RenameButton.Text = "Rename Plant";
            RenameButton.UseVisualStyleBackColor = true;
            RenameButton.Click += new System.EventHandler(RenameButton_Click);
            // 
            // DuplicateButton
            // 
            DuplicateButton.Location = new System.Drawing.Point(277, 203);
            DuplicateButton.Name = "DuplicateButton";
            DuplicateButton.Size = new System.Drawing.Size(161, 91);
            DuplicateButton.TabIndex = 42;
            DuplicateButton.Text = "Duplicate Plant";
            DuplicateButton.UseVisualStyleBackColor = true;
            DuplicateButton.Click += new System.EventHandler(DuplicateButton_Click);
            // 
            // DeleteButton
            // 
            DeleteButton.Location = new System.Drawing.Point(277, 397);
            DeleteButton.Name = "DeleteButton";
            DeleteButton.Size = new System.Drawing.Size(161, 94);
            DeleteButton.TabIndex = 41;
            DeleteButton.Text = "Delete Plant";
            DeleteButton.UseVisualStyleBackColor = true;
            DeleteButton.Click += new System.EventHandler(DeleteButton_Click);
            // 
            // EditButton
            // 
            EditButton.Location = new System.Drawing.Point(277, 300);
            EditButton.Name = "EditButton";
            EditButton.Size = new System.Drawing.Size(161, 91);
            EditButton.TabIndex = 40;
            EditButton.Text = "Edit/Modify Plant";
            EditButton.UseVisualStyleBackColor = true;
            EditButton.Click += new System.EventHandler(EditButton_Click);
            // 
            // PlantListForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(452, 502);
            Controls.Add(button9);
            Controls.Add(OKbutton);
            Controls.Add(label1);
            Controls.Add(lbNames);
            Controls.Add(AddButton);
            Controls.Add(RenameButton);
            Controls.Add(DuplicateButton);
            Controls.Add(DeleteButton);
            Controls.Add(EditButton);
            Name = "PlantListForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Plant List Form";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

/*
 * Handles the buttons and list of a dialog that keeps tariffs in alltariff, with ntotaltariffs
 * counting the filled slots and lbNames showing their names. Add and Duplicate both ask Form13 for
 * a new name, copy a source tariff into the first free slot, raise the count and refill the list
 * through CopyDatatoList. The list's selection is mirrored into thistotaltariff, which Duplicate
 * does not read directly. OK writes every tariff to two files before closing, while Cancel closes
 * without writing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using EnergyPlusLibrary;
using ALVEREX;

namespace WindowsFormsApplication1
{
	/// <summary>
	/// form to add, delete, modify economic Tariffs
	/// </summary>
    public partial class Form55 : System.Windows.Forms.Form
    {
        private void DuplicateButton_Click(object sender, System.EventArgs e)
        {
            int selected = lbNames.SelectedIndex;
            // The cap is checked before the selection, so at 200 rates the cap message shows even
            // when nothing is selected.
            if (ntotaltariffs >= 200)
            {
                String ss = "Sorry! You already have the maximum number of rates!";
                RenameWarning ff1 = new RenameWarning();
                ff1.SetData(ss);
                ff1.Activate();
                ff1.Focus();
                ff1.ShowDialog();
                return;
            }
            if (selected < 0)
            {
                String ss = "You must select a Rate first!";
                RenameWarning ff1 = new RenameWarning();
                ff1.SetData(ss);
                ff1.Activate();
                ff1.Focus();
                ff1.ShowDialog();
                return;
            }


            Form13 ff = new Form13();
            // Only the first ntotaltariffs slots are filled and the rest stay null; the count
            // passed with the array tells Form13 how many names are real.
            String[] names = new String[200];
            for (int i = 0; i < ntotaltariffs; i++)
            {
                names[i] = alltariff[i].rp.tariffname;
            }
            ff.SetData(names, ntotaltariffs);
            ff.ShowDialog();
            if (ff.OKtoggle == true)
            {
                EnergyPlusLibrary.Equateclass kk = new Equateclass();
                String fname = ff.GetData();
                alltariff[ntotaltariffs] = new EnergyPlusLibrary.EPTotalTariff();
                // The object made on the line above is replaced at once by the copy that
                // equatetotaltariff builds from the selected tariff.
                alltariff[ntotaltariffs] = kk.equatetotaltariff(alltariff[selected]);
                // The name is set before settariffnames runs, so that call sees the new name.
                alltariff[ntotaltariffs].rp.tariffname = fname;
                alltariff[ntotaltariffs].settariffnames();
                // The count rises only after the slot is written; with 3 tariffs the copy goes to
                // index 3 and the count becomes 4.
                ntotaltariffs++;
                // The list is cleared before the refill so that no name appears twice.
                lbNames.Items.Clear();
                CopyDatatoList();
            }

        }
        private void AddButton_Click(object sender, System.EventArgs e)
        {
            clickadd();
        }
        void clickadd()
        {
            if (ntotaltariffs >= 200)
            {
                String ss = "Sorry! You already have the maximum number of rates!";
                RenameWarning ff1 = new RenameWarning();
                ff1.SetData(ss);
                ff1.Activate();
                ff1.Focus();
                ff1.ShowDialog();
                return;
            }
            Form13 ff = new Form13();
            String[] names = new String[200];
            for (int i = 0; i < ntotaltariffs; i++)
            {
                names[i] = alltariff[i].rp.tariffname;
            }
            ff.SetData(names, ntotaltariffs);
            ff.ShowDialog();
            if (ff.OKtoggle == true)
            {

                EnergyPlusLibrary.Equateclass kk = new Equateclass();
                String fname = ff.GetData();

                alltariff[ntotaltariffs] = new EnergyPlusLibrary.EPTotalTariff();
                // A new rate starts as a copy of reservetariff rather than of any listed tariff.
                alltariff[ntotaltariffs] = kk.equatetotaltariff(reservetariff);
                alltariff[ntotaltariffs].rp.tariffname = fname;
                alltariff[ntotaltariffs].settariffnames();
                ntotaltariffs++;
                lbNames.Items.Clear();
                CopyDatatoList();
                thistotaltariff = ntotaltariffs;
                // Selecting the new last item, such as index 4 when the count is 5, raises
                // SelectedIndexChanged when the selection changes, and that handler sets
                // thistotaltariff to the same index.
                lbNames.SelectedIndex = ntotaltariffs - 1;

                // These two calls run only after the new rate is stored and selected.
                setupfirsts();
                stepA();
            }

        }

		/// <summary>
        /// tells if a simple entry array is all empty
		/// </summary>
        bool constantnulltest(EnergyPlusLibrary.SimpleEnergyConsumptionRate scr)
        {
            // The loop has no early exit, and any non-null slot among the 25 makes the result
            // false.
            bool blank = true;
            for (int j = 0; j < 25; j++)
            {
                if (scr.simpleelectric[j] != null)
                {
                    blank = false;
                }
            }
            return blank;
        }
		
		/// <summary>
        /// tells if a variable entry array is all empty
		/// </summary>
        bool variablenulltest(EnergyPlusLibrary.VariableEnergyConsumptionRate vcr)
        {
            bool blank = true;
            // Same test as constantnulltest, over 5 slots.
            for (int j = 0; j < 5; j++)
            {
                if (vcr.variableelectric[j] != null)
                {
                    blank = false;
                }
            }
            return blank;
        }
		/// <summary>
        /// tells if a block entry array is all empty
		/// </summary>
        bool blocknulltest(EnergyPlusLibrary.BlockEnergyConsumptionRate bcr)
        {
            bool blank = true;
            // For each of the 3 indices, five arrays are checked, so one non-null entry in any
            // season makes the result false.
            for (int j = 0; j < 3; j++)
            {
                if (bcr.blockelectric[j] != null)
                {
                    blank = false;
                }
                if (bcr.summerblockelectric[j] != null)
                {
                    blank = false;
                }
                if (bcr.autumnblockelectric[j] != null)
                {
                    blank = false;
                }
                if (bcr.springblockelectric[j] != null)
                {
                    blank = false;
                }
                if (bcr.winterblockelectric[j] != null)
                {
                    blank = false;
                }

            }
            return blank;
        }

		private void lbNames_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The value is -1 when nothing is selected, for example right after the list is
			// cleared.
			thistotaltariff = lbNames.SelectedIndex; //changing the selection changes the thistotaltariff value
		}


		private void button10_Click(object sender, System.EventArgs e)
		{
			// CreateText replaces any existing file, and the relative name resolves against the
			// current working directory.
			using (System.IO.StreamWriter file = System.IO.File.CreateText("UtilityTariffs1.idf"))
			{

				for (int i = 0; i < ntotaltariffs; i++)
				{
					alltariff[i].writealltariff(file);
					// A blank line separates consecutive tariffs.
					file.WriteLine();
				}
			}

			using (System.IO.StreamWriter file = System.IO.File.CreateText("rateparts1.txt"))
			{
				for (int i = 0; i < ntotaltariffs; i++)
				{
					alltariff[i].writeout(file);
					file.WriteLine();
				}
			}

            // Close runs only after both writers are disposed and flushed, and if writing throws,
            // the form stays open.
            Close();
		}

		private void button11_Click(object sender, System.EventArgs e)
		{
			// Nothing is written, so changes held in alltariff reach no file.
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbNames = new System.Windows.Forms.ListBox();
            this.AddButton = new System.Windows.Forms.Button();
            this.RenameButton = new System.Windows.Forms.Button();
            this.DuplicateButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(118, 415);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(88, 41);
            this.button10.TabIndex = 264;
            this.button10.Text = "OK";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button11
            // 
            this.button11.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button11.Location = new System.Drawing.Point(243, 415);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(88, 41);
            this.button11.TabIndex = 263;
            this.button11.Text = "Cancel";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(93, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 262;
            this.label1.Text = "List of Rates";
            // 
            // lbNames
            // 
            this.lbNames.FormattingEnabled = true;
            this.lbNames.Location = new System.Drawing.Point(12, 50);
            this.lbNames.Name = "lbNames";
            this.lbNames.Size = new System.Drawing.Size(242, 342);
            this.lbNames.TabIndex = 261;
            this.lbNames.SelectedIndexChanged += new System.EventHandler(this.lbNames_SelectedIndexChanged);
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(275, 50);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(161, 63);
            this.AddButton.TabIndex = 260;
            this.AddButton.Text = "Add a Rate";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // RenameButton
            // 
            this.RenameButton.Location = new System.Drawing.Point(275, 119);
            this.RenameButton.Name = "RenameButton";
            this.RenameButton.Size = new System.Drawing.Size(161, 63);
            this.RenameButton.TabIndex = 259;
            this.RenameButton.Text = "Rename Rate";
            this.RenameButton.UseVisualStyleBackColor = true;
            this.RenameButton.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // DuplicateButton
            // 
            this.DuplicateButton.Location = new System.Drawing.Point(275, 188);
            this.DuplicateButton.Name = "DuplicateButton";
            this.DuplicateButton.Size = new System.Drawing.Size(161, 63);
            this.DuplicateButton.TabIndex = 258;
            this.DuplicateButton.Text = "Duplicate Rate";
            this.DuplicateButton.UseVisualStyleBackColor = true;
            this.DuplicateButton.Click += new System.EventHandler(this.DuplicateButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(275, 326);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(161, 63);
            this.DeleteButton.TabIndex = 257;
            this.DeleteButton.Text = "Delete Rate";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(275, 257);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(161, 63);
            this.EditButton.TabIndex = 256;
            this.EditButton.Text = "Edit/Modify Rate";
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // Form55
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 476);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbNames);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.RenameButton);
            this.Controls.Add(this.DuplicateButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.EditButton);
            this.Name = "Form55";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Economic Rates";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

/*
 * A dialog that lets the user choose, for each plant, which systems it connects to. SetData copies
 * in the plant names, the system count for each of 7 categories, and each plant's SystemConnect
 * grid (category by slot). The first overload flattens the grid into systemConnected in
 * category-then-slot order. The second overload keeps a per-plant grid copy and a list of names in
 * display order, and matches list rows to grid cells by name. Changing the combo box saves the
 * shown plant's checkboxes and then loads the chosen plant's. Back and Next both save, require
 * every plant to have a connection, set forward and close; the caller then reads GetData or
 * GetData2.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EnergyPlusLibrary;
using ALVEREX;

namespace WindowsFormsApplication1
{
	public class AssignSystemsForm : Form
	{
		/// <summary>
		/// Sum of the per-category system counts passed to SetData. It is added to on each SetData
		/// call and bounds the checkbox loops.
		/// </summary>
		private int totalsystems;

		private IContainer components;

		private Label label2;

		private CheckedListBox checkedListBox1;

		private ComboBox comboBox1;

		private Label label1;

		private Button button3;

		private Button button4;

		private Button button2;

		private Button button1;

		/// <summary>
		/// Per-plant connection grids, for up to 10 plants, filled only by the second SetData
		/// overload. A non-null entry for the current plant makes the combo handler use the
		/// name-matching save and load methods.
		/// </summary>
		private PlanttoSystemConnections[] ptos = new PlanttoSystemConnections[10];

		/// <summary>
		/// Names by [category, slot], filled by the second overload and compared against list rows
		/// by string equality.
		/// </summary>
		private string[,] systemnames = new string[7, 10];

		/// <summary>
		/// Row order for the second overload: setuplistbox2 adds these entries in order and skips
		/// nulls.
		/// </summary>
		private string[] systemnamequeue = new string[70];

		/// <summary>
		/// Non-blank names in category-then-slot order, used as list rows by the first overload.
		/// </summary>
		private string[] Sname = new string[70];

		private string[] Pname = new string[10];

		private int[] nSystems = new int[7];

		/// <summary>
		/// For each plant, the row indices that were checked at the last save, followed by -1
		/// padding.
		/// </summary>
		private int[,] checkedIndices = new int[10, 70];

		/// <summary>
		/// Flat connection table for each plant. The flat index is the position in
		/// category-then-slot order: with counts {2,3,...}, category 1 slot 0 is index 2.
		/// </summary>
		private bool[,] systemConnected = new bool[10, 70];

		public bool OKtoggle;

		private int nPlants;

		private int currentplant;

		/// <summary>
		/// True after Next and false after Back; set only when the connection check passes.
		/// </summary>
		public bool forward;

		public AssignSystemsForm()
		{
			InitializeComponent();
		}

		public void SetData(string[] plantnames, string[,] insystemnames, int[] innsystems, int nplants, int whichPlant, Allplants inap)
		{
			for (int i = 0; i < nplants; i++)
			{
				for (int j = 0; j < 10; j++)
				{
					systemConnected[i, j] = false;
					checkedIndices[i, j] = -1;
				}
			}
			for (int k = 0; k < nplants; k++)
			{
				Pname[k] = plantnames[k];
			}
			// Flattens each plant's grid. With counts {2,3,0,...}, category 0 slots 0–1 map to
			// flat 0–1 and category 1 slots 0–2 map to flat 2–4.
			for (int l = 0; l < nplants; l++)
			{
				int flatIndex = 0;
				for (int m = 0; m < 7; m++)
				{
					for (int n = 0; n < innsystems[m]; n++)
					{
						systemConnected[l, flatIndex] = inap.plants[l].ptos.SystemConnect[m, n];
						flatIndex++;
					}
				}
			}
			for (int category = 0; category < 7; category++)
			{
				nSystems[category] = innsystems[category];
				totalsystems += innsystems[category];
			}
			// Blank or null names are skipped, so Sname holds only the names that will become list
			// rows.
			int nameCount = 0;
			for (int category = 0; category < 7; category++)
			{
				for (int slot = 0; slot < innsystems[category]; slot++)
				{
					if (insystemnames[category, slot] != null && insystemnames[category, slot] != "")
					{
						Sname[nameCount] = insystemnames[category, slot];
						nameCount++;
					}
				}
			}
			// The list must be filled before SystemToInterface sets checks by row index. Plant 0
			// is loaded first because setting SelectedIndex in setupcombobox fires the change
			// handler, which saves plant 0 and then loads whichPlant.
			nPlants = nplants;
			setuplistbox();
			currentplant = 0;
			SystemToInterface();
			setupcombobox(whichPlant);
		}

		public void SetData(string[] plantnames, string[,] insystemnames, int[] innsystems, int nplants, int whichPlant, Allplants inap, string[] insnamequeue)
		{
			for (int i = 0; i < nplants; i++)
			{
				for (int j = 0; j < 10; j++)
				{
					systemConnected[i, j] = false;
					checkedIndices[i, j] = -1;
				}
			}
			for (int k = 0; k < nplants; k++)
			{
				Pname[k] = plantnames[k];
			}
			for (int l = 0; l < nplants; l++)
			{
				// A fresh object per plant, so checkbox edits go into this copy and leave inap's
				// grids unchanged until the caller takes GetData2.
				ptos[l] = new PlanttoSystemConnections();
				int flatIndex = 0;
				for (int m = 0; m < 7; m++)
				{
					for (int n = 0; n < innsystems[m]; n++)
					{
						systemConnected[l, flatIndex] = inap.plants[l].ptos.SystemConnect[m, n];
						ptos[l].SystemConnect[m, n] = inap.plants[l].ptos.SystemConnect[m, n];
						flatIndex++;
					}
				}
			}
			for (int category = 0; category < 7; category++)
			{
				nSystems[category] = innsystems[category];
				totalsystems += innsystems[category];
			}
			int nameCount = 0;
			for (int category = 0; category < 7; category++)
			{
				for (int slot = 0; slot < innsystems[category]; slot++)
				{
					if (insystemnames[category, slot] != null && insystemnames[category, slot] != "")
					{
						Sname[nameCount] = insystemnames[category, slot];
						systemnames[category, slot] = insystemnames[category, slot];
						nameCount++;
					}
				}
			}
			// Copies nameCount entries, so insnamequeue must hold at least as many entries as
			// there are non-blank names.
			for (int queueIndex = 0; queueIndex < nameCount; queueIndex++)
			{
				systemnamequeue[queueIndex] = insnamequeue[queueIndex];
			}
			nPlants = nplants;
			// Same order as in the first overload: rows exist before checks are set, and
			// setupcombobox's SelectedIndex change then saves plant 0 and loads whichPlant.
			setuplistbox2();
			currentplant = 0;
			SystemtoInterface2();
			setupcombobox(whichPlant);
		}

		/// <summary>
		/// Returns the field itself rather than a copy, so the caller sees the array the form
		/// edited.
		/// </summary>
		public bool[,] GetData()
		{
			return systemConnected;
		}

		public PlanttoSystemConnections[] GetData2()
		{
			return ptos;
		}

		private void setuplistbox()
		{
			for (int i = 0; i < Sname.Length; i++)
			{
				if (Sname[i] != null)
				{
					checkedListBox1.Items.Add(Sname[i]);
				}
			}
		}

		private void setuplistbox2()
		{
			for (int i = 0; i < systemnamequeue.Length; i++)
			{
				if (systemnamequeue[i] != null)
				{
					checkedListBox1.Items.Add(systemnamequeue[i]);
				}
			}
		}

		/// <summary>
		/// Adds every non-null plant name. Assigning SelectedIndex raises SelectedIndexChanged,
		/// which switches the shown plant.
		/// </summary>
		private void setupcombobox(int whichPlant)
		{
			for (int i = 0; i < 10; i++)
			{
				if (Pname[i] != null)
				{
					comboBox1.Items.Add(Pname[i]);
				}
			}
			comboBox1.SelectedIndex = whichPlant;
		}

		/// <summary>
		/// Sets row flatIndex from systemConnected, which relies on the list rows being in the same
		/// category-then-slot order.
		/// </summary>
		private void SystemToInterface()
		{
			int flatIndex = 0;
			for (int i = 0; i < 7; i++)
			{
				for (int j = 0; j < nSystems[i]; j++)
				{
					checkedListBox1.SetItemChecked(flatIndex, systemConnected[currentplant, flatIndex]);
					flatIndex++;
				}
			}
		}

		/// <summary>
		/// For each grid cell, every row whose queue name equals the cell's name takes that cell's
		/// value. Rows with no matching name keep their current check state.
		/// </summary>
		private void SystemtoInterface2()
		{
			for (int i = 0; i < 7; i++)
			{
				for (int j = 0; j < nSystems[i]; j++)
				{
					for (int k = 0; k < checkedListBox1.Items.Count; k++)
					{
						if (systemnames[i, j] == systemnamequeue[k])
						{
							checkedListBox1.SetItemChecked(k, ptos[currentplant].SystemConnect[i, j]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the current plant's entries from the checked rows. With rows 0 and 3 checked
		/// and totalsystems 5, checkedIndices becomes {0,3,-1,-1,-1} and systemConnected becomes
		/// {T,F,F,T,F}.
		/// </summary>
		private void InterfaceToSystem()
		{
			int checkedCount = 0;
			bool[] isChecked = new bool[totalsystems];
			for (int i = 0; i < totalsystems; i++)
			{
				isChecked[i] = false;
			}
			IEnumerator enumerator = checkedListBox1.CheckedIndices.GetEnumerator();
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				checkedIndices[currentplant, checkedCount] = Convert.ToInt32(current);
				isChecked[checkedIndices[currentplant, checkedCount]] = true;
				checkedCount++;
			}
			for (int j = checkedCount; j < totalsystems; j++)
			{
				checkedIndices[currentplant, j] = -1;
			}
			for (int k = 0; k < totalsystems; k++)
			{
				systemConnected[currentplant, k] = isChecked[k];
			}
		}

		/// <summary>
		/// Clears the whole 7×10 grid, then for each checked row sets every cell whose name equals
		/// that row's name. For example, if row 2 reads "X" and systemnames[1,0] is "X",
		/// SystemConnect[1,0] becomes true; cells for unchecked rows stay false.
		/// </summary>
		private void InterfaceToSystem2()
		{
			int checkedCount = 0;
			// Marks which list positions are checked.
			bool[] isChecked = new bool[totalsystems];
			for (int i = 0; i < totalsystems; i++)
			{
				isChecked[i] = false;
			}
			IEnumerator enumerator = checkedListBox1.CheckedIndices.GetEnumerator();
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				checkedIndices[currentplant, checkedCount] = Convert.ToInt32(current);
				isChecked[checkedIndices[currentplant, checkedCount]] = true;
				checkedCount++;
			}
			for (int j = 0; j < 7; j++)
			{
				for (int k = 0; k < 10; k++)
				{
					ptos[currentplant].SystemConnect[j, k] = false;
				}
			}
			for (int l = 0; l < totalsystems; l++)
			{
				if (!isChecked[l])
				{
					continue;
				}
				for (int m = 0; m < 7; m++)
				{
					for (int n = 0; n < nSystems[m]; n++)
					{
						if (systemnamequeue[l] == systemnames[m, n])
						{
							ptos[currentplant].SystemConnect[m, n] = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks the first totalsystems rows.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < totalsystems; i++)
			{
				checkedListBox1.SetItemChecked(i, value: true);
			}
		}

		/// <summary>
		/// Unchecks the first totalsystems rows.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < totalsystems; i++)
			{
				checkedListBox1.SetItemChecked(i, value: false);
			}
		}

		/// <summary>
		/// Saves before currentplant changes and loads after. In the other order, the old plant's
		/// checks would be written to the newly chosen plant.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ptos[currentplant] != null)
			{
				InterfaceToSystem2();
			}
			else
			{
				InterfaceToSystem();
			}
			currentplant = comboBox1.SelectedIndex;
			if (ptos[currentplant] != null)
			{
				SystemtoInterface2();
			}
			else
			{
				SystemToInterface();
			}
		}

		/// <summary>
		/// Counts connections per plant over the flat table. If any plant has none, it shows one
		/// modal warning and returns false.
		/// </summary>
		private bool checkattached()
		{
			int connectedCount = 0;
			bool result = true;
			for (int i = 0; i < nPlants; i++)
			{
				for (int j = 0; j < totalsystems; j++)
				{
					if (systemConnected[i, j])
					{
						connectedCount++;
					}
				}
				if (connectedCount == 0)
				{
					result = false;
				}
				connectedCount = 0;
			}
			if (!result)
			{
				string warning = "All Plants must be connected to at least one System!";
				RenameWarning renameWarning = new RenameWarning();
				renameWarning.SetData(warning);
				renameWarning.Activate();
				renameWarning.Focus();
				renameWarning.ShowDialog();
			}
			return result;
		}

		/// <summary>
		/// Performs the same check on the ptos grids, looking only at the first nSystems[j] slots
		/// of each category.
		/// </summary>
		private bool checkattached2()
		{
			int connectedCount = 0;
			bool result = true;
			for (int i = 0; i < nPlants; i++)
			{
				for (int j = 0; j < 7; j++)
				{
					for (int k = 0; k < nSystems[j]; k++)
					{
						if (ptos[i].SystemConnect[j, k])
						{
							connectedCount++;
						}
					}
				}
				if (connectedCount == 0)
				{
					result = false;
				}
				connectedCount = 0;
			}
			if (!result)
			{
				string warning = "All Plants must be connected to at least one System!";
				RenameWarning renameWarning = new RenameWarning();
				renameWarning.SetData(warning);
				renameWarning.Activate();
				renameWarning.Focus();
				renameWarning.ShowDialog();
			}
			return result;
		}

		/// <summary>
		/// Saves the shown plant first so its latest checks are counted. If the check fails, the
		/// form stays open after the warning.
		/// </summary>
		private void button4_Click(object sender, EventArgs e)
		{
			InterfaceToSystem2();
			if (checkattached2())
			{
				forward = true;
				Close();
			}
		}

		/// <summary>
		/// Validated just like Next; only forward differs.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			InterfaceToSystem2();
			if (checkattached2())
			{
				forward = false;
				Close();
			}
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
		/// Creates and places the controls and wires the button, combo and click handlers.
		/// </summary>
		private void InitializeComponent()
		{
			button2 = new System.Windows.Forms.Button();
			button1 = new System.Windows.Forms.Button();
			label2 = new System.Windows.Forms.Label();
			checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			comboBox1 = new System.Windows.Forms.ComboBox();
			label1 = new System.Windows.Forms.Label();
			button3 = new System.Windows.Forms.Button();
			button4 = new System.Windows.Forms.Button();
			SuspendLayout();
			button2.Location = new System.Drawing.Point(12, 194);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(118, 50);
			button2.TabIndex = 96;
			button2.Text = "Remove All Systems";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new System.EventHandler(button2_Click);
			button1.Location = new System.Drawing.Point(12, 106);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(119, 50);
			button1.TabIndex = 95;
			button1.Text = "Attach All Systems";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(button1_Click);
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(186, 49);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(137, 13);
			label2.TabIndex = 94;
			label2.Text = "Selected Systems to Assign";
			checkedListBox1.CheckOnClick = true;
			checkedListBox1.FormattingEnabled = true;
			checkedListBox1.Location = new System.Drawing.Point(154, 79);
			checkedListBox1.Name = "checkedListBox1";
			checkedListBox1.Size = new System.Drawing.Size(209, 214);
			checkedListBox1.TabIndex = 93;
			comboBox1.FormattingEnabled = true;
			comboBox1.Location = new System.Drawing.Point(154, 12);
			comboBox1.Name = "comboBox1";
			comboBox1.Size = new System.Drawing.Size(153, 21);
			comboBox1.TabIndex = 91;
			comboBox1.SelectedIndexChanged += new System.EventHandler(comboBox1_SelectedIndexChanged);
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(73, 15);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(65, 13);
			label1.TabIndex = 90;
			label1.Text = "Plant Name:";
			button3.Location = new System.Drawing.Point(60, 306);
			button3.Name = "button3";
			button3.Size = new System.Drawing.Size(116, 46);
			button3.TabIndex = 338;
			button3.Text = "<- Back";
			button3.UseVisualStyleBackColor = true;
			button3.Click += new System.EventHandler(button3_Click);
			button4.Location = new System.Drawing.Point(195, 306);
			button4.Name = "button4";
			button4.Size = new System.Drawing.Size(116, 46);
			button4.TabIndex = 337;
			button4.Text = "Next ->";
			button4.UseVisualStyleBackColor = true;
			button4.Click += new System.EventHandler(button4_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(373, 364);
			base.Controls.Add(button3);
			base.Controls.Add(button4);
			base.Controls.Add(button2);
			base.Controls.Add(button1);
			base.Controls.Add(label2);
			base.Controls.Add(checkedListBox1);
			base.Controls.Add(comboBox1);
			base.Controls.Add(label1);
			base.Name = "AssignSystemsForm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Assign Systems";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

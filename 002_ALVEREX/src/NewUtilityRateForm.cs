/*
 * Collects a name for a new utility rate in a modal dialog. The text box starts as "new name". OK
 * runs the length check, stores the accepted text, sets OKtoggle and closes the form. Cancel only
 * clears OKtoggle and closes through its Cancel dialog result. Callers should test OKtoggle before
 * calling GetData, which returns null until a name has passed the check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALVEREX
{
	public class NewUtilityRateForm : System.Windows.Forms.Form
	{
		// inputs
		private string thename;
		public bool OKtoggle;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label label1;
		
		public NewUtilityRateForm()
		{
			InitializeComponent();
			OKtoggle = false;
			SetupData();
		}
		
		private void SetupData()
		{
			tbName.Text="new name";
		}
		
		public string GetData()
		{
			return thename;
		}
		
		/// <summary>
		/// Accepts 1 to 40 characters. A 41-character entry or an empty box opens a RenameWarning
		/// and returns false, and the form stays open because button1_Click closes it only on true.
		/// </summary>
		public bool CanChangeTheName()
		{
			string checkthename;
			string theWarning;
		
			checkthename=tbName.Text;
			if (checkthename.Length > 40)
			{
				theWarning="Sorry! Names must have less than 41 letters.";
				RenameWarning rneww=new RenameWarning();
				rneww.SetData(theWarning);
				rneww.Activate();
				rneww.Focus();
				rneww.ShowDialog();
				return false;
			}
			if (checkthename.Length <= 0)
			{
				theWarning="You must enter a name (or choose Cancel).";
				RenameWarning rneww=new RenameWarning();
				rneww.SetData(theWarning);
				rneww.Activate();
				rneww.Focus();
				rneww.ShowDialog();
				return false;
			}
			// thename changes only here, after both checks pass, so a rejected entry never
			// replaces an earlier accepted one.
			thename=checkthename;
			return true;
		}
		
		private void button9_Click(object sender, System.EventArgs e)
		{
			OKtoggle=false;
		}
		
		private void button1_Click(object sender, System.EventArgs e)
		{
			if(CanChangeTheName())
			{
				OKtoggle=true;
				Close();
			}
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.button1 = new System.Windows.Forms.Button();
			this.button9 = new System.Windows.Forms.Button();
			this.tbName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(79, 131);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(88, 41);
			this.button1.TabIndex = 40;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button9
			// 
			this.button9.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button9.Location = new System.Drawing.Point(216, 130);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(88, 42);
			this.button9.TabIndex = 39;
			this.button9.Text = "Cancel";
			this.button9.UseVisualStyleBackColor = true;
			this.button9.Click += new System.EventHandler(this.button9_Click);
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(70, 86);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(245, 20);
			this.tbName.TabIndex = 38;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(92, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(185, 13);
			this.label1.TabIndex = 37;
			this.label1.Text = "Enter the name for the new utility rate:";
			// 
			// NewUtilityRateForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(374, 222);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button9);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.label1);
			this.Name = "NewUtilityRateForm";
			this.ShowInTaskbar = false;
			this.Text = "New Utility Rate";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

/*
 * Dialog for choosing how outside air is controlled for a system, as a code from 0 to 6, each tied
 * to a 2 by 12 schedule. SetData copies the caller's record, builds a default schedule for every
 * code, and records the stored code in whichcontrol. CopyDataIn checks the matching radio button,
 * then puts the stored schedule into that code's slot. On OK, CopyDataBack saves the chosen code
 * and its slot's schedule and clears SatPar unless the code is 5. The caller reads OKtoggle and
 * GetData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZoneLoadsLib;

namespace ALVEREX
{
   public class SimpleOutsdieAirControl : Form
   {
      /// <summary>
      /// True only after OK; both buttons carry DialogResult.Cancel, so the caller must check this
      /// flag.
      /// </summary>
      public bool OKtoggle;
      private int whichcontrol;
      private IContainer components = null;
      /// <summary>
      /// Working copy filled by SetData; GetData returns this same object.
      /// </summary>
      private DataSysOutsideAirs theData = new DataSysOutsideAirs();
      /// <summary>
      /// One schedule per control code 0 to 6, indexed by whichcontrol.
      /// </summary>
      private ZSLDatas[] currentData = new ZSLDatas[7];
      private GroupBox groupBox1;
      private RadioButton rbHydronicEconomizer;
      private RadioButton rbEvaporativeCooling;
      private RadioButton rbEnthalpyEconomizer;
      private RadioButton rbReturnAirEconomizer;
      private RadioButton rbDryBulbEconomizer;
      private RadioButton rbFixedFraction;
      private RadioButton rbFixedVolume;
      private TextBox sname;
      private Label label1;
      private Button button2;
      private Button button1;

      public SimpleOutsdieAirControl()
      {
         InitializeComponent();
      }

      public void SetData( DataSysOutsideAirs inData )
      {
         theData.controlType = inData.controlType;
         theData.SystemName = inData.SystemName;
         theData.SatPar.SystemName = inData.SystemName;
         theData.SatPar.Value[0] = inData.SatPar.Value[0];
         theData.SatPar.Value[1] = inData.SatPar.Value[1];
         theData.SatPar.Value[2] = inData.SatPar.Value[2];
         // The schedule is copied cell by cell over rows 0 to 1 and columns 0 to 11.
         for ( int i = 0; i < 2; i++ )
         {
            for ( int j = 0; j < 12; j++ )
            {
               theData.Sched.data[i, j] = inData.Sched.data[i, j];
            }
         }

         OKtoggle = false;
         // Every slot gets a fresh schedule on each SetData, so nothing edited earlier carries
         // over.
         for ( int i = 0; i < 7; i++ )
         {
            currentData[i] = new ZSLDatas();
         }
         // Code 0 defaults to 1.0 in row 0 for all twelve columns.
         for ( int i = 0; i < 12; i++ )
         {
            currentData[0].data[0, i] = 1.0;
            currentData[0].data[1, i] = 0.0;
         }
         // Codes 1 to 6 default to 0.2 in row 0; row 1 is zero for all codes.
         for ( int i = 1; i < 7; i++ )
         {
            for ( int j = 0; j < 12; j++ )
            {
               currentData[i].data[0, j] = .2;
               currentData[i].data[1, j] = 0.0;
            }
         }
         // Must be set before CopyDataIn, which picks both the radio button and the target slot
         // from it.
         whichcontrol = theData.controlType;
         CopyDataIn();
      }

      public DataSysOutsideAirs GetData()
      {
         return theData;
      }

      /// <summary>
      /// The button is checked before the schedule copy because a code outside 0 to 6 checks the
      /// hydronic button; if that raises its handler, whichcontrol becomes 6 before the slot is
      /// chosen.
      /// </summary>
      private void CopyDataIn()
      {
         sname.Text = theData.SystemName;
         rbselect();
         for ( int i = 0; i < 2; i++ )
         {
            for ( int j = 0; j < 12; j++ )
            {
               currentData[whichcontrol].data[i, j] = theData.Sched.data[i, j];
            }
         }
      }

      /// <summary>
      /// Switching codes in the dialog saves that code's default schedule rather than the stored
      /// one, since only the stored code's slot holds the incoming data.
      /// </summary>
      private void CopyDataBack()
      {
         theData.controlType = whichcontrol;
         // SatPar keeps its values only for code 5; every other code saves all three as 0.0.
         if ( theData.controlType != 5 )
         {
            theData.SatPar.Value[0] = 0.0;
            theData.SatPar.Value[1] = 0.0;
            theData.SatPar.Value[2] = 0.0;
         }
         // Assigns the slot's array itself rather than copying its cells.
         theData.Sched.data = currentData[whichcontrol].data;
      }

      /// <summary>
      /// Any code other than 0 to 5 falls through to the hydronic button.
      /// </summary>
      private void rbselect()
      {
         if ( whichcontrol == 0 )
         {
            rbFixedVolume.Checked = true;
         }
         else if ( whichcontrol == 1 )
         {
            rbFixedFraction.Checked = true;
         }
         else if ( whichcontrol == 2 )
         {
            rbDryBulbEconomizer.Checked = true;
         }
         else if ( whichcontrol == 3 )
         {
            rbReturnAirEconomizer.Checked = true;
         }
         else if ( whichcontrol == 4 )
         {
            rbEnthalpyEconomizer.Checked = true;
         }
         else if ( whichcontrol == 5 )
         {
            rbEvaporativeCooling.Checked = true;
         }
         else
         {
            rbHydronicEconomizer.Checked = true;
         }
      }

      /// <summary>
      /// Handles the Fixed Volume button; as in the handlers below, the recheck through rbselect
      /// only sets an already checked button again.
      /// </summary>
      private void rbcheck_change( object sender, EventArgs e )
      {
         if ( rbFixedVolume.Checked )
         {
            whichcontrol = 0;
            rbselect();
         }
      }

      private void rbFixedFraction_CheckedChanged( object sender, EventArgs e )
      {
         if ( rbFixedFraction.Checked )
         {
            whichcontrol = 1;
            rbselect();
         }
      }

      private void rbDryBulbEconomizer_CheckedChanged( object sender, EventArgs e )
      {
         if ( rbDryBulbEconomizer.Checked )
         {
            whichcontrol = 2;
            rbselect();
         }
      }

      private void rbReturnAirEconomizer_CheckedChanged( object sender, EventArgs e )
      {
         if ( rbReturnAirEconomizer.Checked )
         {
            whichcontrol = 3;
            rbselect();
         }
      }

      private void rbEnthalpyEconomizer_CheckedChanged( object sender, EventArgs e )
      {
         if ( rbEnthalpyEconomizer.Checked )
         {
            whichcontrol = 4;
            rbselect();
         }
      }

      private void rbEvaporativeCooling_CheckedChanged( object sender, EventArgs e )
      {
         if ( rbEvaporativeCooling.Checked )
         {
            whichcontrol = 5;
            rbselect();
         }
      }

      private void rbHydronicEconomizer_CheckedChanged( object sender, EventArgs e )
      {
         if ( rbHydronicEconomizer.Checked )
         {
            whichcontrol = 6;
            rbselect();
         }
      }

      /// <summary>
      /// Writes back only on OK, so Cancel leaves theData as SetData filled it.
      /// </summary>
      private void button1_Click( object sender, EventArgs e )
      {
         OKtoggle = true;
         CopyDataBack();
      }

      private void button2_Click( object sender, EventArgs e )
      {
         OKtoggle = false;
      }

      /// <summary>
      /// Frees the designer component container, if any, before the base form's cleanup.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if ( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      private void InitializeComponent()
      {
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.rbHydronicEconomizer = new System.Windows.Forms.RadioButton();
         this.rbEvaporativeCooling = new System.Windows.Forms.RadioButton();
         this.rbEnthalpyEconomizer = new System.Windows.Forms.RadioButton();
         this.rbReturnAirEconomizer = new System.Windows.Forms.RadioButton();
         this.rbDryBulbEconomizer = new System.Windows.Forms.RadioButton();
         this.rbFixedFraction = new System.Windows.Forms.RadioButton();
         this.rbFixedVolume = new System.Windows.Forms.RadioButton();
         this.sname = new System.Windows.Forms.TextBox();
         this.label1 = new System.Windows.Forms.Label();
         this.button2 = new System.Windows.Forms.Button();
         this.button1 = new System.Windows.Forms.Button();
         this.groupBox1.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add( this.rbHydronicEconomizer );
         this.groupBox1.Controls.Add( this.rbEvaporativeCooling );
         this.groupBox1.Controls.Add( this.rbEnthalpyEconomizer );
         this.groupBox1.Controls.Add( this.rbReturnAirEconomizer );
         this.groupBox1.Controls.Add( this.rbDryBulbEconomizer );
         this.groupBox1.Controls.Add( this.rbFixedFraction );
         this.groupBox1.Controls.Add( this.rbFixedVolume );
         this.groupBox1.Location = new System.Drawing.Point( 74, 50 );
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new System.Drawing.Size( 148, 188 );
         this.groupBox1.TabIndex = 79;
         this.groupBox1.TabStop = false;
         this.groupBox1.Text = "Outside Air Control Method";
         // 
         // rbHydronicEconomizer
         // 
         this.rbHydronicEconomizer.AutoSize = true;
         this.rbHydronicEconomizer.Location = new System.Drawing.Point( 16, 159 );
         this.rbHydronicEconomizer.Name = "rbHydronicEconomizer";
         this.rbHydronicEconomizer.Size = new System.Drawing.Size( 125, 17 );
         this.rbHydronicEconomizer.TabIndex = 6;
         this.rbHydronicEconomizer.TabStop = true;
         this.rbHydronicEconomizer.Text = "Hydronic Economizer";
         this.rbHydronicEconomizer.UseVisualStyleBackColor = true;
         this.rbHydronicEconomizer.CheckedChanged += new System.EventHandler( this.rbHydronicEconomizer_CheckedChanged );
         // 
         // rbEvaporativeCooling
         // 
         this.rbEvaporativeCooling.AutoSize = true;
         this.rbEvaporativeCooling.Location = new System.Drawing.Point( 16, 136 );
         this.rbEvaporativeCooling.Name = "rbEvaporativeCooling";
         this.rbEvaporativeCooling.Size = new System.Drawing.Size( 120, 17 );
         this.rbEvaporativeCooling.TabIndex = 5;
         this.rbEvaporativeCooling.TabStop = true;
         this.rbEvaporativeCooling.Text = "Evaporative Cooling";
         this.rbEvaporativeCooling.UseVisualStyleBackColor = true;
         this.rbEvaporativeCooling.CheckedChanged += new System.EventHandler( this.rbEvaporativeCooling_CheckedChanged );
         // 
         // rbEnthalpyEconomizer
         // 
         this.rbEnthalpyEconomizer.AutoSize = true;
         this.rbEnthalpyEconomizer.Location = new System.Drawing.Point( 16, 113 );
         this.rbEnthalpyEconomizer.Name = "rbEnthalpyEconomizer";
         this.rbEnthalpyEconomizer.Size = new System.Drawing.Size( 124, 17 );
         this.rbEnthalpyEconomizer.TabIndex = 4;
         this.rbEnthalpyEconomizer.TabStop = true;
         this.rbEnthalpyEconomizer.Text = "Enthalpy Economizer";
         this.rbEnthalpyEconomizer.UseVisualStyleBackColor = true;
         this.rbEnthalpyEconomizer.CheckedChanged += new System.EventHandler( this.rbEnthalpyEconomizer_CheckedChanged );
         // 
         // rbReturnAirEconomizer
         // 
         this.rbReturnAirEconomizer.AutoSize = true;
         this.rbReturnAirEconomizer.Location = new System.Drawing.Point( 16, 90 );
         this.rbReturnAirEconomizer.Name = "rbReturnAirEconomizer";
         this.rbReturnAirEconomizer.Size = new System.Drawing.Size( 130, 17 );
         this.rbReturnAirEconomizer.TabIndex = 3;
         this.rbReturnAirEconomizer.TabStop = true;
         this.rbReturnAirEconomizer.Text = "Return Air Economizer";
         this.rbReturnAirEconomizer.UseVisualStyleBackColor = true;
         this.rbReturnAirEconomizer.CheckedChanged += new System.EventHandler( this.rbReturnAirEconomizer_CheckedChanged );
         // 
         // rbDryBulbEconomizer
         // 
         this.rbDryBulbEconomizer.AutoSize = true;
         this.rbDryBulbEconomizer.Location = new System.Drawing.Point( 16, 67 );
         this.rbDryBulbEconomizer.Name = "rbDryBulbEconomizer";
         this.rbDryBulbEconomizer.Size = new System.Drawing.Size( 123, 17 );
         this.rbDryBulbEconomizer.TabIndex = 2;
         this.rbDryBulbEconomizer.TabStop = true;
         this.rbDryBulbEconomizer.Text = "Dry Bulb Economizer";
         this.rbDryBulbEconomizer.UseVisualStyleBackColor = true;
         this.rbDryBulbEconomizer.CheckedChanged += new System.EventHandler( this.rbDryBulbEconomizer_CheckedChanged );
         // 
         // rbFixedFraction
         // 
         this.rbFixedFraction.AutoSize = true;
         this.rbFixedFraction.Location = new System.Drawing.Point( 16, 44 );
         this.rbFixedFraction.Name = "rbFixedFraction";
         this.rbFixedFraction.Size = new System.Drawing.Size( 91, 17 );
         this.rbFixedFraction.TabIndex = 1;
         this.rbFixedFraction.TabStop = true;
         this.rbFixedFraction.Text = "Fixed Fraction";
         this.rbFixedFraction.UseVisualStyleBackColor = true;
         this.rbFixedFraction.CheckedChanged += new System.EventHandler( this.rbFixedFraction_CheckedChanged );
         // 
         // rbFixedVolume
         // 
         this.rbFixedVolume.AutoSize = true;
         this.rbFixedVolume.Location = new System.Drawing.Point( 16, 21 );
         this.rbFixedVolume.Name = "rbFixedVolume";
         this.rbFixedVolume.Size = new System.Drawing.Size( 88, 17 );
         this.rbFixedVolume.TabIndex = 0;
         this.rbFixedVolume.TabStop = true;
         this.rbFixedVolume.Text = "Fixed Volume";
         this.rbFixedVolume.UseVisualStyleBackColor = true;
         this.rbFixedVolume.CheckedChanged += new System.EventHandler( this.rbcheck_change );
         // 
         // sname
         // 
         this.sname.Location = new System.Drawing.Point( 106, 12 );
         this.sname.Name = "sname";
         this.sname.ReadOnly = true;
         this.sname.Size = new System.Drawing.Size( 152, 20 );
         this.sname.TabIndex = 81;
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point( 25, 15 );
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size( 75, 13 );
         this.label1.TabIndex = 80;
         this.label1.Text = "System Name:";
         // 
         // button2
         // 
         this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.button2.Location = new System.Drawing.Point( 177, 261 );
         this.button2.Name = "button2";
         this.button2.Size = new System.Drawing.Size( 88, 42 );
         this.button2.TabIndex = 89;
         this.button2.Text = "Cancel";
         this.button2.UseVisualStyleBackColor = true;
         this.button2.Click += new System.EventHandler( this.button2_Click );
         // 
         // button1
         // 
         this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.button1.Location = new System.Drawing.Point( 28, 261 );
         this.button1.Name = "button1";
         this.button1.Size = new System.Drawing.Size( 95, 42 );
         this.button1.TabIndex = 88;
         this.button1.Text = "OK";
         this.button1.UseVisualStyleBackColor = true;
         this.button1.Click += new System.EventHandler( this.button1_Click );
         // 
         // SimpleOutsdieAirControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.ClientSize = new System.Drawing.Size( 288, 317 );
         this.Controls.Add( this.button2 );
         this.Controls.Add( this.button1 );
         this.Controls.Add( this.sname );
         this.Controls.Add( this.label1 );
         this.Controls.Add( this.groupBox1 );
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "SimpleOutsdieAirControl";
         this.ShowInTaskbar = false;
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Outside Air Control";
         this.groupBox1.ResumeLayout( false );
         this.groupBox1.PerformLayout();
         this.ResumeLayout( false );
         this.PerformLayout();

      }
   }
}

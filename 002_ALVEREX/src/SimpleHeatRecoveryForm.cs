/*
 * Dialog for choosing one of five heat recovery kinds (codes 0 to 4) for a system, each with its
 * own sensible and latent pair. SetData copies the caller's record in, loads default pairs for
 * every kind, puts the stored pair into the slot of the stored kind, and checks the matching radio
 * button. On OK, InterfaceToSystem writes the checked kind's code and that kind's pair back into
 * the form's record. The caller then reads OKtoggle and GetData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZoneLoadsLib;

namespace ALVEREX
{
   public class SimpleHeatRecoveryForm : Form
   {
      /// <summary>
      /// Set true only by the OK handler; both buttons close with DialogResult.Cancel, so this flag
      /// is what tells OK from Cancel.
      /// </summary>
      public bool OKtoggle;
      private int recovtype;
      private IContainer components;
      private GroupBox groupBox1;
      private RadioButton rbPlate;
      private RadioButton rbRunAround;
      private RadioButton rbHeatPipe;
      private RadioButton rbHeatWheel;
      private RadioButton rbNoHR;
      private TextBox sname;
      private Label label1;
      private Button button2;
      private Button button1;
      /// <summary>
      /// The form's own working copy of the record; SetData fills it field by field, and GetData
      /// hands out this same instance.
      /// </summary>
      private DataSysHRecovDatas theData = new DataSysHRecovDatas();
      /// <summary>
      /// One slot per kind code 0 to 4; index 0 goes to Exchanger.Value[0] and the matching latent
      /// slot to Value[1].
      /// </summary>
      private double[] sensible = new double[5];
      private double[] latent = new double[5];

      public SimpleHeatRecoveryForm()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Must be called before the dialog is shown, since the defaults and the radio selection are
      /// set only here.
      /// </summary>
      public void SetData( DataSysHRecovDatas inData )
      {
         theData.recovType = inData.recovType;
         theData.SystemName = inData.SystemName;
         theData.Exchanger.Value[0] = inData.Exchanger.Value[0];
         theData.Exchanger.Value[1] = inData.Exchanger.Value[1];
         // Defaults are written first so that every kind the user may switch to has a pair; only
         // the stored kind's slot is then replaced by the incoming values.
         sensible[0] = 0.0;
         sensible[1] = 0.72;
         sensible[2] = 0.75;
         sensible[3] = 0.35;
         sensible[4] = 0.65;
         latent[1] = 0.72;
         latent[0] = latent[2] = latent[3] = latent[4] = 0.0;
         OKtoggle = false;
         SystemToInterface();
      }

      public DataSysHRecovDatas GetData()
      {
         return theData;
      }

      /// <summary>
      /// A recovType outside 0 to 4 matches no branch, so no button is checked and no slot is
      /// replaced.
      /// </summary>
      private void SystemToInterface()
      {
         sname.Text = theData.SystemName;
         if ( theData.recovType == 0 )
         {
            rbNoHR.Checked = true;
            sensible[0] = theData.Exchanger.Value[0];
            latent[0] = theData.Exchanger.Value[1];
            recovtype = 0;
         }
         if ( theData.recovType == 1 )
         {
            rbHeatWheel.Checked = true;
            sensible[1] = theData.Exchanger.Value[0];
            latent[1] = theData.Exchanger.Value[1];
            recovtype = 1;
         }
         if ( theData.recovType == 2 )
         {
            rbHeatPipe.Checked = true;
            sensible[2] = theData.Exchanger.Value[0];
            latent[2] = theData.Exchanger.Value[1];
            recovtype = 2;
         }
         if ( theData.recovType == 3 )
         {
            rbRunAround.Checked = true;
            sensible[3] = theData.Exchanger.Value[0];
            latent[3] = theData.Exchanger.Value[1];
            recovtype = 3;
         }
         if ( theData.recovType == 4 )
         {
            rbPlate.Checked = true;
            sensible[4] = theData.Exchanger.Value[0];
            latent[4] = theData.Exchanger.Value[1];
            recovtype = 4;
         }
      }

      /// <summary>
      /// Picking a kind other than the stored one writes that kind's default pair. For example, a
      /// stored kind 2 with (0.6, 0.1) changed to Heat Wheel saves (0.72, 0.72). If no button is
      /// checked, theData keeps its incoming values.
      /// </summary>
      private void InterfaceToSystem()
      {
         if ( rbNoHR.Checked )
         {
            theData.recovType = 0;
            theData.Exchanger.Value[0] = sensible[0];
            theData.Exchanger.Value[1] = latent[0];
         }
         if ( rbHeatWheel.Checked )
         {
            theData.recovType = 1;
            theData.Exchanger.Value[0] = sensible[1];
            theData.Exchanger.Value[1] = latent[1];
         }
         if ( rbHeatPipe.Checked )
         {
            theData.recovType = 2;
            theData.Exchanger.Value[0] = sensible[2];
            theData.Exchanger.Value[1] = latent[2];
         }
         if ( rbRunAround.Checked )
         {
            theData.recovType = 3;
            theData.Exchanger.Value[0] = sensible[3];
            theData.Exchanger.Value[1] = latent[3];
         }
         if ( rbPlate.Checked )
         {
            theData.recovType = 4;
            theData.Exchanger.Value[0] = sensible[4];
            theData.Exchanger.Value[1] = latent[4];
         }
      }

      /// <summary>
      /// Each of these handlers acts only on the button that became checked, because the button
      /// being unchecked raises CheckedChanged as well.
      /// </summary>
      private void rbNoHR_CheckedChanged( object sender, EventArgs e )
      {
         if ( rbNoHR.Checked )
         {
            recovtype = 0;
         }
      }

      private void rbHeatWheel_CheckedChanged( object sender, EventArgs e )
      {
         if ( rbHeatWheel.Checked )
         {
            recovtype = 1;
         }
      }

      private void rbHeatPipe_CheckedChanged( object sender, EventArgs e )
      {
         if ( rbHeatPipe.Checked )
         {
            recovtype = 2;
         }
      }

      private void rbRunAround_CheckedChanged( object sender, EventArgs e )
      {
         if ( rbRunAround.Checked )
         {
            recovtype = 3;
         }
      }

      private void rbPlate_CheckedChanged( object sender, EventArgs e )
      {
         if ( rbPlate.Checked )
         {
            recovtype = 4;
         }
      }

      /// <summary>
      /// Writes the selection into theData only on OK, so Cancel leaves the copied-in record as it
      /// was.
      /// </summary>
      private void button1_Click( object sender, EventArgs e )
      {
         OKtoggle = true;
         InterfaceToSystem();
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
         this.rbPlate = new System.Windows.Forms.RadioButton();
         this.rbRunAround = new System.Windows.Forms.RadioButton();
         this.rbHeatPipe = new System.Windows.Forms.RadioButton();
         this.rbHeatWheel = new System.Windows.Forms.RadioButton();
         this.rbNoHR = new System.Windows.Forms.RadioButton();
         this.sname = new System.Windows.Forms.TextBox();
         this.label1 = new System.Windows.Forms.Label();
         this.button2 = new System.Windows.Forms.Button();
         this.button1 = new System.Windows.Forms.Button();
         this.groupBox1.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add( this.rbPlate );
         this.groupBox1.Controls.Add( this.rbRunAround );
         this.groupBox1.Controls.Add( this.rbHeatPipe );
         this.groupBox1.Controls.Add( this.rbHeatWheel );
         this.groupBox1.Controls.Add( this.rbNoHR );
         this.groupBox1.Location = new System.Drawing.Point( 58, 53 );
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new System.Drawing.Size( 178, 147 );
         this.groupBox1.TabIndex = 76;
         this.groupBox1.TabStop = false;
         this.groupBox1.Text = "Available Heat Recovery Options";
         // 
         // rbPlate
         // 
         this.rbPlate.AutoSize = true;
         this.rbPlate.Location = new System.Drawing.Point( 20, 120 );
         this.rbPlate.Name = "rbPlate";
         this.rbPlate.Size = new System.Drawing.Size( 49, 17 );
         this.rbPlate.TabIndex = 4;
         this.rbPlate.TabStop = true;
         this.rbPlate.Text = "Plate";
         this.rbPlate.UseVisualStyleBackColor = true;
         this.rbPlate.CheckedChanged += new System.EventHandler( this.rbPlate_CheckedChanged );
         // 
         // rbRunAround
         // 
         this.rbRunAround.AutoSize = true;
         this.rbRunAround.Location = new System.Drawing.Point( 20, 97 );
         this.rbRunAround.Name = "rbRunAround";
         this.rbRunAround.Size = new System.Drawing.Size( 82, 17 );
         this.rbRunAround.TabIndex = 3;
         this.rbRunAround.TabStop = true;
         this.rbRunAround.Text = "Run Around";
         this.rbRunAround.UseVisualStyleBackColor = true;
         this.rbRunAround.CheckedChanged += new System.EventHandler( this.rbRunAround_CheckedChanged );
         // 
         // rbHeatPipe
         // 
         this.rbHeatPipe.AutoSize = true;
         this.rbHeatPipe.Location = new System.Drawing.Point( 20, 74 );
         this.rbHeatPipe.Name = "rbHeatPipe";
         this.rbHeatPipe.Size = new System.Drawing.Size( 72, 17 );
         this.rbHeatPipe.TabIndex = 2;
         this.rbHeatPipe.TabStop = true;
         this.rbHeatPipe.Text = "Heat Pipe";
         this.rbHeatPipe.UseVisualStyleBackColor = true;
         this.rbHeatPipe.CheckedChanged += new System.EventHandler( this.rbHeatPipe_CheckedChanged );
         // 
         // rbHeatWheel
         // 
         this.rbHeatWheel.AutoSize = true;
         this.rbHeatWheel.Location = new System.Drawing.Point( 20, 51 );
         this.rbHeatWheel.Name = "rbHeatWheel";
         this.rbHeatWheel.Size = new System.Drawing.Size( 82, 17 );
         this.rbHeatWheel.TabIndex = 1;
         this.rbHeatWheel.TabStop = true;
         this.rbHeatWheel.Text = "Heat Wheel";
         this.rbHeatWheel.UseVisualStyleBackColor = true;
         this.rbHeatWheel.CheckedChanged += new System.EventHandler( this.rbHeatWheel_CheckedChanged );
         // 
         // rbNoHR
         // 
         this.rbNoHR.AutoSize = true;
         this.rbNoHR.Location = new System.Drawing.Point( 20, 28 );
         this.rbNoHR.Name = "rbNoHR";
         this.rbNoHR.Size = new System.Drawing.Size( 114, 17 );
         this.rbNoHR.TabIndex = 0;
         this.rbNoHR.TabStop = true;
         this.rbNoHR.Text = "No Heat Recovery";
         this.rbNoHR.UseVisualStyleBackColor = true;
         this.rbNoHR.CheckedChanged += new System.EventHandler( this.rbNoHR_CheckedChanged );
         // 
         // sname
         // 
         this.sname.Location = new System.Drawing.Point( 105, 12 );
         this.sname.Name = "sname";
         this.sname.ReadOnly = true;
         this.sname.Size = new System.Drawing.Size( 152, 20 );
         this.sname.TabIndex = 78;
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point( 24, 15 );
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size( 75, 13 );
         this.label1.TabIndex = 77;
         this.label1.Text = "System Name:";
         // 
         // button2
         // 
         this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.button2.Location = new System.Drawing.Point( 178, 219 );
         this.button2.Name = "button2";
         this.button2.Size = new System.Drawing.Size( 88, 41 );
         this.button2.TabIndex = 84;
         this.button2.Text = "Cancel";
         this.button2.UseVisualStyleBackColor = true;
         this.button2.Click += new System.EventHandler( this.button2_Click );
         // 
         // button1
         // 
         this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.button1.Location = new System.Drawing.Point( 29, 219 );
         this.button1.Name = "button1";
         this.button1.Size = new System.Drawing.Size( 95, 42 );
         this.button1.TabIndex = 83;
         this.button1.Text = "OK";
         this.button1.UseVisualStyleBackColor = true;
         this.button1.Click += new System.EventHandler( this.button1_Click );
         // 
         // SimpleHeatRecoveryForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.ClientSize = new System.Drawing.Size( 286, 273 );
         this.Controls.Add( this.button2 );
         this.Controls.Add( this.button1 );
         this.Controls.Add( this.sname );
         this.Controls.Add( this.label1 );
         this.Controls.Add( this.groupBox1 );
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "SimpleHeatRecoveryForm";
         this.ShowInTaskbar = false;
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Heat Recovery";
         this.groupBox1.ResumeLayout( false );
         this.groupBox1.PerformLayout();
         this.ResumeLayout( false );
         this.PerformLayout();

      }
   }
}

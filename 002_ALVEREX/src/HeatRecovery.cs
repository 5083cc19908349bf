/*
 * Edits the heat-recovery choice and its two exchanger effectiveness values in a dialog. SetData
 * copies the incoming record and per-option starting values, then SystemToInterface shows them
 * through the radio buttons and text boxes. While the dialog is open, the radio handlers swap the
 * text boxes between per-option slots of the sensible and latent arrays, and the Leave handlers
 * write edits back into the slot chosen by recovtype. Clicking OK sets OKtoggle and runs
 * InterfaceToSystem, which writes the option and the parsed text into theData for GetData to
 * return.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using ZoneLoadsLib;
using System.Globalization;

namespace ALVEREX
{
    public partial class HeatRecovery : Form
    {
        /// <summary>
        /// Working copy that SetData fills and InterfaceToSystem updates; GetData hands out this
        /// same instance rather than a new one.
        /// </summary>
        private DataSysHRecovDatas theData = new DataSysHRecovDatas();
        /// <summary>
        /// Both buttons carry DialogResult.Cancel, so this flag, not the dialog result, is what
        /// tells OK apart from Cancel.
        /// </summary>
        public bool OKtoggle;
        /// <summary>
        /// One slot per option, indexed 0 NoHR, 1 HeatWheel, 2 HeatPipe, 3 RunAround, 4 Plate, so
        /// switching options keeps each option's own edits.
        /// </summary>
        private double[] sensible = new double[5];
        private double[] latent = new double[5];
        /// <summary>
        /// Index of the selected option into sensible and latent; the radio handlers set it and the
        /// Leave handlers use it to pick the slot to store into.
        /// </summary>
        private int recovtype;

        public HeatRecovery()
        {
            InitializeComponent();
        }//Constructor

        /// <summary>
        /// Call this before showing the dialog, because the arrays and the controls are filled only
        /// here.
        /// </summary>
        public void SetData(DataSysHRecovDatas inData)
        {
            theData.recovType = inData.recovType;
            theData.SystemName = inData.SystemName;
            theData.Exchanger.Value[0] = inData.Exchanger.Value[0];
            theData.Exchanger.Value[1] = inData.Exchanger.Value[1];
            // Starting values for each option; SystemToInterface then replaces the selected
            // option's slot with the incoming exchanger values.
            sensible[0] = 0.0;
            sensible[1] = 0.72;
            sensible[2] = 0.75;
            sensible[3] = 0.35;
            sensible[4] = 0.65;
            latent[1] = 0.72;
            latent[0] = latent[2] = latent[3] = latent[4] = 0.0;

            // Reset so that closing the dialog without pressing OK reads as a cancel.
            OKtoggle = false;
            SystemToInterface();
        }//SetData

        public DataSysHRecovDatas GetData()
        {
            return theData;
        }//GetData

        /// <summary>
        /// Setting a radio button's Checked to true fires its CheckedChanged handler, which fills
        /// the text boxes from the array before that slot is overwritten here.
        /// </summary>
        private void SystemToInterface()
        {
            sname.Text = theData.SystemName;
            if (theData.recovType == RecovTypes.NoHR)
            {
                rbNoHR.Checked = true;
                sensible[0] = theData.Exchanger.Value[0];
                latent[0] = theData.Exchanger.Value[1];
                recovtype = 0;
            }
            if (theData.recovType == RecovTypes.HeatWheel)
            {
                rbHeatWheel.Checked = true;
                sensible[1] = theData.Exchanger.Value[0];
                latent[1] = theData.Exchanger.Value[1];
                // Set again after the slot update, because the handler above showed the slot's
                // earlier value.
                tbSensible.Text = sensible[1].ToString("f2");
                tbLatent.Text = latent[1].ToString("f2");
                recovtype = 1;
            }
            if (theData.recovType == RecovTypes.HeatPipe)
            {
                rbHeatPipe.Checked = true;
                sensible[2] = theData.Exchanger.Value[0];
                latent[2] = theData.Exchanger.Value[1];
                tbSensible.Text = sensible[2].ToString("f2");
                recovtype = 2;
            }
            if (theData.recovType == RecovTypes.RunAround)
            {
                rbRunAround.Checked = true;
                sensible[3] = theData.Exchanger.Value[0];
                latent[3] = theData.Exchanger.Value[1];
                tbSensible.Text = sensible[3].ToString("f2");
                recovtype = 3;
            }
            if (theData.recovType == RecovTypes.Plate)
            {
                rbPlate.Checked = true;
                sensible[4] = theData.Exchanger.Value[0];
                latent[4] = theData.Exchanger.Value[1];
                tbSensible.Text = sensible[4].ToString("f2");
                recovtype = 4;
            }

        }//SystemToInterface

        /// <summary>
        /// If several radio buttons are checked, the last matching test wins; the group box
        /// normally allows only one.
        /// </summary>
        private void InterfaceToSystem()
        {
            if (rbNoHR.Checked == true)
            {
                theData.recovType = RecovTypes.NoHR;
            }
            if (rbHeatWheel.Checked == true)
            {
                theData.recovType = RecovTypes.HeatWheel;
            }
            if (rbHeatPipe.Checked == true)
            {
                theData.recovType = RecovTypes.HeatPipe;
            }
            if (rbRunAround.Checked == true)
            {
                theData.recovType = RecovTypes.RunAround;
            }
            if (rbPlate.Checked == true)
            {
                theData.recovType = RecovTypes.Plate;
            }
            theData.Exchanger.Value[0] = Convert.ToDouble(tbSensible.Text);
            theData.Exchanger.Value[1] = Convert.ToDouble(tbLatent.Text);
        }//InterfaceToSystem


        /// <summary>
        /// Each radio handler acts only when its button becomes checked, ignoring the matching
        /// uncheck event from the button being left.
        /// </summary>
        private void rbNoHR_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNoHR.Checked == true)
            {
                // No heat recovery has nothing to edit, so both values are shown but locked.
                tbSensible.Enabled = false;
                tbLatent.Enabled = false;
                tbSensible.Text = sensible[0].ToString("f2");
                tbLatent.Text = latent[0].ToString("f2");
                recovtype = 0;
            }
        }//rbNoHR_CheckedChanged

        private void rbHeatWheel_CheckedChanged(object sender, EventArgs e)
        {
            if (rbHeatWheel.Checked == true)
            {
                tbSensible.Enabled = true;
                tbLatent.Enabled = true;
                tbSensible.Text = sensible[1].ToString("f2");
                tbLatent.Text = latent[1].ToString("f2");
                recovtype = 1;
            }
        }//rbHeatWheel_CheckedChanged

        private void rbHeatPipe_CheckedChanged(object sender, EventArgs e)
        {
            if (rbHeatPipe.Checked == true)
            {
                tbSensible.Enabled = true;
                // For the heat pipe, run-around and plate options only the sensible value can be
                // edited; the latent box shows the stored slot value.
                tbLatent.Enabled = false;
                tbSensible.Text = sensible[2].ToString("f2");
                tbLatent.Text = latent[2].ToString("f2");
                recovtype = 2;
            }
        }//rbHeatPipe_CheckedChanged

        private void rbRunAround_CheckedChanged(object sender, EventArgs e)
        {
            if (rbRunAround.Checked == true)
            {
                tbSensible.Enabled = true;
                tbLatent.Enabled = false;
                tbSensible.Text = sensible[3].ToString("f2");
                tbLatent.Text = latent[3].ToString("f2");
                recovtype = 3;
            }
        }//rbRunAround_CheckedChanged

        private void rbPlate_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPlate.Checked == true)
            {
                tbSensible.Enabled = true;
                tbLatent.Enabled = false;
                tbSensible.Text = sensible[4].ToString("f2");
                tbLatent.Text = latent[4].ToString("f2");
                recovtype = 4;
            }
        }//rbPlate_CheckedChanged

        /// <summary>
        /// Wired to Leave, which WinForms raises before Validating, so any parseable number is
        /// stored in the current option's slot, even one that validation then rejects.
        /// </summary>
        private void tbSensible_TextChanged(object sender, EventArgs e)
        {
            double value;
            if (double.TryParse(tbSensible.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                sensible[recovtype] = value;
        }//tbSensible_TextChanged

        private void tbLatent_TextChanged(object sender, EventArgs e)
        {
            double value;
            if (double.TryParse(tbLatent.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                latent[recovtype] = value;
        }//tbLatent_TextChanged

        /// <summary>
        /// Writes the dialog state into theData only on OK; Cancel leaves theData as SetData left
        /// it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            OKtoggle = true;
            InterfaceToSystem();
        }//button1_Click

        private void button2_Click(object sender, EventArgs e)
        {
            OKtoggle = false;
        }//button2_Click


        //Validate tbSensible
        private void FloatValidating1(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // Cancelling the event keeps the focus in the box; selecting all of the text lets the
            // user retype it at once.
            if (!ValidFloatValue(tbSensible.Text, 0.0, 1.0, out errorMsg))
            {
                e.Cancel = true;
                tbSensible.Select(0, tbSensible.Text.Length);
                this.errorProvider1.SetError(tbSensible, errorMsg);
            }
        }

        private void FloatValidated1(object sender, EventArgs e)
        {
            // Clears the error icon once the value has passed validation.
            this.errorProvider1.SetError(tbSensible, "");
        }

        //Validate tbLatent 
        private void FloatValidating2(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tbLatent.Text, 0.0, 1.0, out errorMsg))
            {
                e.Cancel = true;
                tbLatent.Select(0, tbLatent.Text.Length);
                this.errorProvider1.SetError(tbLatent, errorMsg);
            }
        }

        private void FloatValidated2(object sender, EventArgs e)
        {
            this.errorProvider1.SetError(tbLatent, "");
        }

        /// <summary>
        /// Returns false with the same range message for empty text, non-numeric text and
        /// out-of-range numbers; for example, with a range of 0 to 1, "0.75" and "1" pass, while
        /// "1.2" fails.
        /// </summary>
        public bool ValidFloatValue(string val, double min, double max,
          out string errorMessage)
        {
            // The message is built up front so that every failing branch reports the same text.
            StringBuilder err = new StringBuilder();
            err.Append("Value is not in the range ");
            err.Append(min);
            err.Append(" to ");
            err.Append(max);

            if (val.Length == 0)
            {
                errorMessage = err.ToString();
                return false;
            }

            // Parsing uses the current culture, so the decimal separator follows the user's locale
            // settings.
            double d;
            // If the string does not contain a floating-point number.
            if (!double.TryParse(val, NumberStyles.Float,
              CultureInfo.CurrentCulture, out d))
            {
                errorMessage = err.ToString();
                return false;
            }

            // The text is parsed a second time here instead of reusing d; the result is the same
            // because both parses use the current culture.
            double test = Convert.ToDouble(val);

            // The bounds are inclusive, so exactly min or max is accepted.
            if (test < min || test > max)
            {
                errorMessage = err.ToString();
                return false;
            }
            errorMessage = "";
            return true;
        }

    }//partial class
}

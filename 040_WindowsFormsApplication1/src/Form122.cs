using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Rated COP helper of the cooling coil step: takes the coil's rated EER (Btu/h per W) and
    /// gives the COP (W/W) that EnergyPlus needs, EER / 3.412. The fan data and the lowest cooling
    /// setpoint it is handed are shown for reference.
    /// </summary>
    public class Form122 : EditDataForm
    {
        private double eer = 10.0;
        private double cop;

        public Form122()
        {
            Text = "Cooling Coil Rated COP";
            Name = "Form122";
        }

        public void setData(int fanposition, double fanefficiency, double fanpressure, double coolingsetpoint, int kind, bool si)
        {
            cop = eer / 3.412;
            fields.AddHeading("Fan position " + fanposition + ", efficiency " + fanefficiency + ", pressure " + fanpressure);
            fields.AddHeading("Lowest cooling setpoint " + coolingsetpoint + (si ? " C" : " F"));
            fields.AddValue("eer", "Rated EER (Btu/h per W)", typeof(double), () => eer, v => eer = (double)v);
        }

        protected override bool InterfacetoData()
        {
            if (!base.InterfacetoData())
            {
                return false;
            }
            if (eer <= 0.0)
            {
                ALVEREX.RenameWarning rw = new ALVEREX.RenameWarning();
                rw.SetData("The EER must be greater than zero.");
                rw.ShowDialog();
                return false;
            }
            cop = eer / 3.412;
            return true;
        }

        public double getData()
        {
            return cop;
        }
    }
}

using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Edits one performance curve: a biquadratic (GetData) or a cubic (GetData2), with its
    /// coefficients and limits.
    /// </summary>
    public class Form32 : EditDataForm
    {
        private biquadraticcurve biquadratic;
        private cubiccurve cubic;

        public Form32()
        {
            Text = "Performance Curve";
            Name = "Form32";
        }

        public void SetData(biquadraticcurve incurve)
        {
            biquadratic = incurve;
            fields.AddObject(biquadratic, "", "Biquadratic Curve");
        }

        public void SetData(cubiccurve incurve)
        {
            cubic = incurve;
            fields.AddObject(cubic, "", "Cubic Curve");
        }

        public biquadraticcurve GetData()
        {
            return biquadratic;
        }

        public cubiccurve GetData2()
        {
            return cubic;
        }
    }
}

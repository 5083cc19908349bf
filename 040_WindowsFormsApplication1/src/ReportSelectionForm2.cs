using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Chooses the reports of the run: one check box per report switch.
    /// </summary>
    public class ReportSelectionForm2 : EditDataForm
    {
        private bool[] reportswitch;

        public ReportSelectionForm2()
        {
            Text = "Report Selection";
            Name = "ReportSelectionForm2";
        }

        public void SetData(bool[] inswitch)
        {
            reportswitch = (bool[])inswitch.Clone();
            fields.AddArray(reportswitch, "report", "Report");
        }

        public bool[] GetData()
        {
            return reportswitch;
        }
    }
}

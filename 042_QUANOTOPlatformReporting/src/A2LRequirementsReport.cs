/*
 * Renders the A2L requirements report for unit 1 or 2. The constructor binds that unit's
 * requirements from the model to the template's "odsModel" data source, and ToFile renders the PDF
 * under a name that carries the unit number, so the two units' files stay distinct.
 */
using QUANOTO.Ecat.Domain.Enums;
using System;

namespace QUANOTO.Platform.Reporting
{
    internal class A2LRequirementsReport : UnitReport
    {
        #region Constants

        internal const string Template = "A2LRequirements.trdx";
        internal const string BaseName = "A2LRequirements";
        internal const string ReportTitle = "A2L Safety Requirements";

        #endregion // Constants

        #region Properties

        internal readonly int Unit;

        /// <summary>
        /// Appends the unit number to the base name, e.g. unit 2 gives "A2LRequirements-2".
        /// </summary>
        internal override string ReportName => $"{BaseName}-{Unit}";

        #endregion //Properties

        #region Functions
        
        #region Functions : Internal

        internal A2LRequirementsReport(UnitModel model, int unit) : base(Template, model, BaseName, ReportType.A2LRequirements)
        {
            Unit = unit;

            odsModel = DataSources["odsModel"];

            // Only units 1 and 2 are accepted; any other number throws NotImplementedException
            // after the base constructor has already run.
            odsModel.DataSource = unit switch
            {
                1 => Model.A2LRequirements1,
                2 => Model.A2LRequirements2,
                _ => throw new NotImplementedException($"Received unknown/invalid unit # ({unit}).")
            };
        }

        internal override PlatformFile ToFile()
        {
            return new(ReportName + ".pdf", PlatformFileType.Pdf, ToPdf());
        }

        #endregion // Functions : Internal

        #endregion // Functions
    }
}

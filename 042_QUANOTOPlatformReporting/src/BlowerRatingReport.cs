/*
 * Renders one fan's blower rating. The constructor keeps the fan type, picks the supply, return or
 * exhaust blower data from the model and binds it to the template's "odsModel" data source, and
 * ToFile names the PDF after ReportName.
 */
using QUANOTO.Ecat.Domain.Enums;
using System;

namespace QUANOTO.Platform.Reporting
{
    internal class BlowerRatingReport : UnitReport
    {
        #region Constants

        internal const string Template = "BlowerRating.trdx";
        internal const string BaseName = "BlowerRating";
        internal const string ReportTitle = "Blower Rating";

        #endregion // Constants

        #region Functions
        
        #region Functions : Internal

        internal readonly FanType FanType;

        /// <summary>
        /// Uses the enum member's name, e.g. FanType.Return gives "BlowerRating-Return", so each
        /// fan's file name differs.
        /// </summary>
        internal override string ReportName => $"{BaseName}-{FanType}";

        #endregion // Functions : Internal

        #region Functions : Internal

        internal BlowerRatingReport(UnitModel model, FanType type) : base(Template, model, BaseName, ReportType.BlowerRating)
        {
            FanType = type;

            // Configure Report from Model
            odsModel = DataSources["odsModel"];

            // Any other FanType value throws NotImplementedException before anything is rendered.
            odsModel.DataSource = type switch
            {
                FanType.Supply => Model.Blowers.Supply,
                FanType.Return => Model.Blowers.Return,
                FanType.Exhaust => Model.Blowers.Exhaust,
                _ => throw new NotImplementedException($"Received unknown/invalid {nameof(FanType)} ({type}).")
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

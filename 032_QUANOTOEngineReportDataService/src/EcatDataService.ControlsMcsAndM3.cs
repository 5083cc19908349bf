/*
 * Builds the models for the two controls reports and the two M3 module reports from the order row
 * that GetOrderData returns. Each public method creates its model, then fills it in a try block.
 * On any exception it logs and returns the partly filled model, so failures in the order data or
 * the parts never reach the caller, who must accept blank fields. The controls reports share the
 * job rows and the parts list, which the control service yields for the row's ProductDesc feature
 * string.
 */
using System.Data;
using System.Globalization;
using Microsoft.Extensions.Logging;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitControls;

namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        /// <summary>
        /// Job name, number and today's date, in the two rows the control reports show.
        /// </summary>
        private static List<GenericReportingFields> GetControlJobInfo(DataRow row) => new List<GenericReportingFields>(2)
        {
            new GenericReportingFields { Field0 = "Job Name: ", Field1 = row.Field<string>("JobName"), Field2 = "For: ", Field3 = "" },
            new GenericReportingFields
            {
                Field0 = "Job Number: ", Field1 = row.Field<string>("JobNumber"), Field2 = "Date: ",
                Field3 = DateTime.Today.ToString("m", CultureInfo.CreateSpecificCulture("en-us")) + ", " + DateTime.Today.Year.ToString()
            }
        };

        /// <summary>
        /// The controls the unit's feature string selects, from the catalogue.
        /// </summary>
        private List<ControlsPart> GetControlParts(DataRow row)
        {
            var fs = FeatureString.CreateInstance(row.Field<string>("ProductDesc"));
            return ControlServiceFactory.GetInstance().GetControlService(fs, EcatRepo, null).GetControls(null, "").Parts;
        }

        public ControlMCSModel GetControlMSCModel(ReportRequest request)
        {
            // Created before the try so that a failed lookup still returns a model rather than
            // null.
            var model = new ControlMCSModel();
            try
            {
                DataRow row = GetOrderData(request);
                // The second job row's date is today's month name and day in US English, then a
                // comma and the year, whatever the current culture.
                model.JobInfo = GetControlJobInfo(row);
                model.UnitTag = row.Field<string>("Tag");
                // Price uses the current culture's currency format, unlike the fixed US date. For
                // example, 1234.5 shows as $1,234.50 under en-US but with the local symbol and
                // separators elsewhere.
                model.MCSControlHardware = GetControlParts(row).Select(p => new GenericReportingFields
                {
                    Field0 = p.PartNumber, Field1 = p.PartDescription, Field2 = p.Price.ToString("C")
                }).ToList();
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"[{nameof(GetControlMSCModel)}]");
            }
            return model;
        }

        public ThermostatTerminalModel GetThermostatTerminalModel(ReportRequest request)
        {
            // The GUIDs are copied outside the try, so they reach the report even when the order
            // row cannot be read.
            var model = new ThermostatTerminalModel
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid = request.OrderDetailGuid.ToString()
            };
            try
            {
                DataRow row = GetOrderData(request);
                model.JobInformation = GetControlJobInfo(row);
                model.UnitTag = row.Field<string>("Tag");
                // One row a terminal: its part, description, price and the channel it is wired to.
                foreach (var p in GetControlParts(row))
                {
                    model.TerminalInformation.Add(new GenericReportingFields
                    {
                        Field0 = p.PartNumber, Field1 = p.PartDescription, Field2 = p.Price.ToString("C"), Field3 = p.AssignedChannel
                    });
                    // Adds each price as a double onto the model's starting value, so parts of
                    // 100.00 and 25.50 add 125.5. If a later part throws, the total covers only
                    // the parts before it.
                    model.ListPriceWithoutSPA += (double)p.Price;
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"[{nameof(GetThermostatTerminalModel)}]");
            }
            return model;
        }

        /// <summary>
        /// Job information of a module report, from the order row.
        /// </summary>
        private static JobInfo GetModuleJobInfo(DataRow row) => new JobInfo
        {
            JobName = row.Field<string>("JobName"),
            JobNumber = row.Field<string>("JobNumber"),
            ReportFor = "",
            ReportDate = "",
            SiteAltitude = Convert.ToString(row["SiteAltitude"], CultureInfo.InvariantCulture),
            UnitTag = row.Field<string>("Tag")
        };

        public M3_ModuleSubmittalModel GetM3SubmittalModel(ReportRequest request)
        {
            var model = new M3_ModuleSubmittalModel("Module Submittal");
            try
            {
                // GetModuleJobInfo leaves ReportFor and ReportDate empty and writes SiteAltitude
                // as invariant text, so 1500.5 becomes "1500.5" in any culture and a DBNull cell
                // becomes an empty string. Only JobInfo is set; the rest keeps the constructor's
                // values.
                model.JobInfo = GetModuleJobInfo(GetOrderData(request));
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"[{nameof(GetM3SubmittalModel)}]");
            }
            return model;
        }

        public M3_ModuleWorksheetModel GetM3WorksheetModel(ReportRequest request)
        {
            var model = new M3_ModuleWorksheetModel("Module Worksheet");
            try
            {
                // Same job information as the submittal report; the two differ only in model type
                // and the text given to its constructor.
                model.JobInfo = GetModuleJobInfo(GetOrderData(request));
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"[{nameof(GetM3WorksheetModel)}]");
            }
            return model;
        }
    }
}

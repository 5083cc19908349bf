/*
 * Builds the waterside economizer section of a report as nine label/value rows read from
 * performance values. Rows go straight into the list's backing storage, so the row count and the
 * number of writes must stay equal.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using QUANOTO.Ecat.Domain.Objects;
using System.Runtime;
using System.Diagnostics.CodeAnalysis;
using QUANOTO.Engine.Report.DataService.Model;

#nullable disable
namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        /// <summary>
        /// Returns rows in a fixed display order. Single-value rows pass one key to GetValue, and
        /// combined rows pass a format string plus an array of keys.
        /// </summary>
        private List<GenericReportItem> GetWaterSideEconomizer(PerformanceValues values)
        {
            List<GenericReportItem> wsecReportItems = new(9);

            // SetCount sets Count to 9 with null entries so the span below has nine slots; without
            // it AsSpan would be empty and the first write would throw.
            CollectionsMarshal.SetCount(wsecReportItems, 9);
            // The span aliases the list's internal array, so the writes fill the list itself;
            // adding to the list while the span is in use could leave it pointing at a stale
            // array.
            var span = CollectionsMarshal.AsSpan(wsecReportItems);


            // The index goes from 0 to 8; adding a row without raising the count of 9 above would
            // throw IndexOutOfRangeException.
            int index = 0;
            span[index] = new GenericReportItem { Name = "Operation Mode: ", Value = values.GetValue(ReportDictionaryWatersideEconomizer.OP_MODE) };
            index++;
            // The keys in the array follow the order of the placeholders, so {0} takes the total
            // capacity and {1} the sensible capacity.
            span[index] = new GenericReportItem { Name = "Capacity Total / Sensible: ", Value = values.GetValue("{0} / {1}", new object[] { ReportDictionaryWatersideEconomizer.CAPACITY_TOTAL, ReportDictionaryWatersideEconomizer.CAPACITY_SENSIBLE }) };
            index++;
            span[index] = new GenericReportItem { Name = "Entering Air (DB/WB): ", Value = values.GetValue("{0} / {1}", new object[] { ReportDictionaryWatersideEconomizer.ENTERING_AIR_DB, ReportDictionaryWatersideEconomizer.ENTERING_AIR_WB }) };
            index++;
            span[index] = new GenericReportItem { Name = "Leaving Air (DB/WB): ", Value = values.GetValue("{0} / {1}", new object[] { ReportDictionaryWatersideEconomizer.LEAVING_AIR_DB, ReportDictionaryWatersideEconomizer.LEAVING_AIR_WB }) };
            index++;
            span[index] = new GenericReportItem { Name = "Ent / Lvg Fluid Temp: ", Value = values.GetValue("{0} / {1}", new object[] { ReportDictionaryWatersideEconomizer.ENT_FLUID_TEMP, ReportDictionaryWatersideEconomizer.LVG_FLUID_TEMP }) };
            index++;
            span[index] = new GenericReportItem { Name = "GPM / Fluid PD: ", Value = values.GetValue("{0} / {1}", new object[] { ReportDictionaryWatersideEconomizer.GPM, ReportDictionaryWatersideEconomizer.FLUID_PD }) };
            index++;
            span[index] = new GenericReportItem { Name = "Glycol % / Velocity: ", Value = values.GetValue("{0} / {1}", new object[] { ReportDictionaryWatersideEconomizer.GLYCOL, ReportDictionaryWatersideEconomizer.VELOCITY }) };
            index++;
            // Four keys fill four placeholders, in the same order as the abbreviations in the
            // label.
            span[index] = new GenericReportItem { Name = "FA / RD / FPI / FV: ", Value = values.GetValue("{0} / {1} / {2} / {3}", new object[] { ReportDictionaryWatersideEconomizer.FACE_AREA, ReportDictionaryWatersideEconomizer.ROW_DEPTH, ReportDictionaryWatersideEconomizer.FIN_PITCH, ReportDictionaryWatersideEconomizer.FACE_VELOCITY }) };
            index++;
            // Index 8 is the last of the nine slots.
            span[index] = new GenericReportItem { Name = "Max Operating Pressure: ", Value = values.GetValue(ReportDictionaryWatersideEconomizer.MAX_OPERATING_PRESSURE) };

            return wsecReportItems;
        }
    }
}

/*
 * Holds the per-circuit refrigerant and water segment results of a heat exchanger run and dumps
 * them as comma-separated rows to a text file. WriteDebugText opens the file, writes refrigerant
 * circuit 0, then water circuit 0, then refrigerant circuit 1 when more than one refrigerant
 * circuit exists. Each helper builds one string per quantity across all segments and writes them
 * as consecutive rows, so each block reads like a small table with one row per property.
 */
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.EngineeringConstants;
using System.IO;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// This object is the actual object that runs the MicroChannel 
    /// heat exchanger program and holds the results for debugging.
    /// </summary>
    internal class TestHeatExchanger
    {
        /// <summary>
        /// WriteDebugText looks circuits up by CircuitID, not by list position, so the blocks it
        /// writes depend on which IDs are present here and in WaterCircuits.
        /// </summary>
        internal HeatExchangerRefrigerantCircuits RefrigerantCircuits =
            new HeatExchangerRefrigerantCircuits();

        internal HeatExchangerWaterCircuits WaterCircuits =
            new HeatExchangerWaterCircuits();

        internal void WriteDebugText()
        {
            // Replaces any existing C:\debug.txt on each call, since a StreamWriter built from
            // only a path overwrites the file; the using block disposes the writer even if a
            // helper throws.
            using (StreamWriter file = new StreamWriter(@"C:\debug.txt"))
            {
                DebugRefrigerantSegment(file, RefrigerantCircuits.Circuit(0));

                DebugWaterSegment(file, WaterCircuits.Circuit(0));

                // Only the count is tested here, while the second block is still looked up by
                // CircuitID 1.
                if (RefrigerantCircuits.Count > 1)
                {
                    DebugRefrigerantSegment(file, RefrigerantCircuits.Circuit(1));
                }

                file.Close();
            }
        }

        private void DebugWaterSegment(StreamWriter file, HeatExchangerWaterSegments segments)
        {
            // Each segment adds three columns to every row: the inlet value, an empty column, and
            // the outlet value. The header row's leading comma lines up with the label column of
            // the other rows.
            string Inlet = ",";
            string Pressure = "Pressure (Pa),";
            string Temperature_F = "Temperature (°F),";
            string Temperature_C = "Temperature (°C),";
            string Capacity = "Capacity (W),";
            string MassFlow = "Mass Flow (kg/s),";

            int count = -1;

            foreach (HeatExchangerWaterSegment segment in segments)
            {
                count++;

                Inlet += "Inlet" + ", " + count.ToString() + " ,Outlet,";

                // For example, two segments give the header row ",Inlet, 0 ,Outlet,Inlet, 1
                // ,Outlet," with each pressure landing under its Inlet or Outlet heading.
                Pressure += segment.InletPressure_SI.ToString() + ",," + segment.OutletPressure_SI.ToString() + ",";

                // The fluid points hold temperature in °F, as the F-to-C conversion in the next
                // row assumes.
                Temperature_F += ((IFluidProperties)segment.Inlet).Temperature.ToString() + ",," +
                    ((IFluidProperties)segment.Outlet).Temperature.ToString() + ",";

                Temperature_C += UnitConversions.ConvertUnits(((IFluidProperties)segment.Inlet).Temperature,
                    Units.F, Units.C, UnitType.TEMPERATURE).ToString() + ",," +
                    UnitConversions.ConvertUnits(((IFluidProperties)segment.Outlet).Temperature,
                    Units.F, Units.C, UnitType.TEMPERATURE).ToString() + ",";

                // The leading and trailing commas put capacity and mass flow in the middle column
                // of each segment's three, under the segment number.
                Capacity += "," + segment.Q.ToString() + ",,";

                MassFlow += "," + segment.MassFlow_SI.ToString() + ",,";
            }

            Inlet += ",,,";
            Pressure += ",,,";
            Temperature_F += ",,,";
            Temperature_C += ",,,";
            Capacity += ",,,";
            MassFlow += ",,,";

            file.WriteLine(Inlet);
            file.WriteLine(Pressure);
            file.WriteLine(Temperature_F);
            file.WriteLine(Temperature_C);
            file.WriteLine(Capacity);
            file.WriteLine(MassFlow);
        }

        /// <summary>
        /// Builds the same kind of table for a refrigerant circuit, but every insert goes at
        /// position 0, so each new piece lands in front of what is already there. Segments
        /// therefore appear in reverse list order, each with its outlet before its inlet, and each
        /// row is finished by prepending three empty columns and then the label.
        /// </summary>
        private void DebugRefrigerantSegment(StreamWriter file, HeatExchangerRefrigerantCircuit circuit)
        {
            string Inlet = "";
            string Enthalpy = "";
            string Pressure = "";
            string Quality = "";

            string SatTemp_F = "";
            string SatTemp_C = "";
            string Temp_F = "";
            string Temp_C = "";

            string Capacity = "";
            string MassFlow = "";

            int count = -1;

            int start_posn = 0;

            //Loop through with Outlet as first. i.e., 1outlet, 1inlet,2outlet, 2inlet,...
            foreach (HeatExchangerRefrigerantSegment segment in circuit)
            {
                count++;

                // With two segments, the header row ends up as ",,,,Outlet, 1 ,Inlet,Outlet, 0
                // ,Inlet,": an empty label column, three empty columns, then segment 1 before
                // segment 0.
                Inlet = Inlet.Insert(start_posn, "Outlet" + ", " + count.ToString() + " ,Inlet,");

                Enthalpy = Enthalpy.Insert(start_posn, segment.OutletEnthalpy_SI.ToString() + ",," +
                    segment.InletEnthalpy_SI.ToString() + ",");

                Pressure = Pressure.Insert(start_posn, segment.OutletPressure_SI.ToString() + ",," +
                    segment.InletPressure_SI.ToString() + ",");

                // Quality and saturation temperature come from the outlet and inlet fluid points
                // rather than from the SI fields.
                Quality = Quality.Insert(start_posn, ((IFluidProperties)segment.Outlet).Quality.ToString() + ",," +
                    ((IFluidProperties)segment.Inlet).Quality.ToString() + ",");

                SatTemp_F = SatTemp_F.Insert(start_posn, ((IFluidProperties)segment.Outlet).SaturationTemperature.ToString()
                    + ",," + ((IFluidProperties)segment.Inlet).SaturationTemperature.ToString() + ",");

                Temp_F = Temp_F.Insert(start_posn, ((IFluidProperties)segment.Outlet).Temperature.ToString() +
                    ",," + ((IFluidProperties)segment.Inlet).Temperature.ToString() + ",");

                SatTemp_C = SatTemp_C.Insert(start_posn, UnitConversions.ConvertUnits(((IFluidProperties)segment.Outlet).SaturationTemperature,
                    Units.F, Units.C, UnitType.TEMPERATURE).ToString() + ",," +
                    UnitConversions.ConvertUnits(((IFluidProperties)segment.Inlet).SaturationTemperature,
                    Units.F, Units.C, UnitType.TEMPERATURE).ToString() + ",");

                Temp_C = Temp_C.Insert(start_posn, UnitConversions.ConvertUnits(((IFluidProperties)segment.Outlet).Temperature,
                    Units.F, Units.C, UnitType.TEMPERATURE).ToString() +
                    ",," + UnitConversions.ConvertUnits(((IFluidProperties)segment.Inlet).Temperature,
                    Units.F, Units.C, UnitType.TEMPERATURE).ToString() + ",");

                Capacity = Capacity.Insert(start_posn, "," + segment.Q.ToString() + ",,");

                MassFlow = MassFlow.Insert(start_posn, "," + segment.MassFlow_SI.ToString() + ",,");
            }

            Inlet = Inlet.Insert(start_posn, ",,,");
            Enthalpy = Enthalpy.Insert(start_posn, ",,,");
            Pressure = Pressure.Insert(start_posn, ",,,");
            Quality = Quality.Insert(start_posn, ",,,");
            SatTemp_F = SatTemp_F.Insert(start_posn, ",,,");
            Temp_F = Temp_F.Insert(start_posn, ",,,");
            SatTemp_C = SatTemp_C.Insert(start_posn, ",,,");
            Temp_C = Temp_C.Insert(start_posn, ",,,");
            Capacity = Capacity.Insert(start_posn, ",,,");
            MassFlow = MassFlow.Insert(start_posn, ",,,");

            // These labels are inserted last so that they end up first, ahead of the three empty
            // columns added just above.
            Inlet = Inlet.Insert(start_posn, ",");
            Enthalpy = Enthalpy.Insert(start_posn, "Enthalpy (J/kg),");
            Pressure = Pressure.Insert(start_posn, "Pressure (Pa),");
            Quality = Quality.Insert(start_posn, "Quality,");
            SatTemp_F = SatTemp_F.Insert(start_posn, "Sat Temp (°F),");
            Temp_F = Temp_F.Insert(start_posn, "Temperature (°F),");
            SatTemp_C = SatTemp_C.Insert(start_posn, "Sat Temp (°C),");
            Temp_C = Temp_C.Insert(start_posn, "Temperature (°C),");
            Capacity = Capacity.Insert(start_posn, "Capacity (W),");
            MassFlow = MassFlow.Insert(start_posn, "Mass Flow (kg/s),");

            file.WriteLine(Inlet);
            file.WriteLine(Enthalpy);
            file.WriteLine(Pressure);
            file.WriteLine(Quality);
            file.WriteLine(SatTemp_F);
            file.WriteLine(Temp_F);
            file.WriteLine(SatTemp_C);
            file.WriteLine(Temp_C);
            file.WriteLine(Capacity);
            file.WriteLine(MassFlow);
        }

    }//end class TestHeatExchanger

}//end namespace

/*
 * Dumps segment states of a heat exchanger's refrigerant and water circuits to a comma-separated
 * text file. WriteDebugText writes refrigerant circuit 0, then water circuit 0, then refrigerant
 * circuit 1 when the list holds more than one circuit. Each helper emits one row per quantity, a
 * label cell followed by three columns per segment. Water rows run in segment order, inlet then
 * outlet, while refrigerant rows are built by inserting at the front, so the last segment comes
 * first and each segment reads outlet then inlet.
 */
using System.IO;
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance
{
	internal class TestHeatExchanger
	{
		internal HeatExchangerRefrigerantCircuits RefrigerantCircuits = new HeatExchangerRefrigerantCircuits();
		internal HeatExchangerWaterCircuits WaterCircuits = new HeatExchangerWaterCircuits();

		internal void WriteDebugText()
		{
			// Opening the writer overwrites the file on each call, and the using block disposes it
			// even if a helper throws.
			using ( StreamWriter file = new StreamWriter( @"C:\debug.txt" ) )
			{
				// Circuit returns null when no circuit has ID 0, and the helper's foreach then
				// throws a NullReferenceException.
				DebugRefrigerantSegment( file, RefrigerantCircuits.Circuit( 0 ) );
				DebugWaterSegment( file, WaterCircuits.Circuit( 0 ) );
				// This checks the list size, not that a circuit with ID 1 exists.
				if ( RefrigerantCircuits.Count > 1 )
					DebugRefrigerantSegment( file, RefrigerantCircuits.Circuit( 1 ) );

				file.Close();
			}
		}

		private static void DebugWaterSegment( StreamWriter file, HeatExchangerWaterSegments segments )
		{
			// Each string is one CSV row whose first cell is its label; segments append to the
			// right.
			string inletloc = ",", pres = "Pressure (Pa),",
				celsius = "Temperature (°F),", cel = "Temperature (°C),", capacity = "Capacity (W),", enth = "Mass Flow (kg/s),";
			int i = -1;

			foreach ( HeatExchangerWaterSegment segment in segments )
			{
				++i;
				// With two segments the header becomes ",Inlet, 0 ,Outlet,Inlet, 1 ,Outlet,",
				// giving each segment three columns with its index in the middle.
				inletloc = inletloc + "Inlet, " + i.ToString() + " ,Outlet,";
				pres = pres + segment.InletPressure_SI.ToString() + ",," + segment.OutletPressure_SI.ToString() + ",";
				// Temperatures come from the FluidPoints, so they reflect the last UpdateInlet or
				// UpdateOutlet, not the SI fields directly.
				celsius = celsius + segment.Inlet.Temperature.ToString() + ",," + segment.Outlet.Temperature.ToString() + ",";
				cel = cel
                    + UnitConversions.ConvertUnits(segment.Inlet.Temperature,
                    Units.DegF,
                    Units.Kelvin,
                    UnitType.Temperature).ToString() + ",," + UnitConversions.ConvertUnits( segment.Outlet.Temperature,
                    Units.DegF,
                    Units.Kelvin,
                    UnitType.Temperature ).ToString() + ",";
                 
				// The leading comma skips the inlet column, so capacity and mass flow land under
				// the segment index.
				capacity = capacity + "," + segment.Q.ToString() + ",,";
				enth = enth + "," + segment.MassFlow_SI.ToString() + ",,";
			}
			// Each row ends with three padding cells.
			inletloc = inletloc + ",,,";
			pres = pres + ",,,";
			celsius = celsius + ",,,";
			cel = cel + ",,,";
			capacity = capacity + ",,,";
			enth = enth + ",,,";

			file.WriteLine( inletloc );
			file.WriteLine( pres );
			file.WriteLine( celsius );
			file.WriteLine( cel );
			file.WriteLine( capacity );
			file.WriteLine( enth );
		}

		private static void DebugRefrigerantSegment( StreamWriter file, HeatExchangerRefrigerantCircuit circuit )
		{
			string outletloc = "", enth = "", pres = "", qual = "", sattemp = "", temp = "", celsius = "", cel = "", capacity = "", massflow = "";
			int i = -1;
			// n stays 0, so every Insert below puts its text at the very start of the string.
			int n = 0;

			foreach ( HeatExchangerRefrigerantSegment segment in circuit )
			{
				++i;
				// After segments 0 and 1 the header reads "Outlet, 1 ,Inlet,Outlet, 0 ,Inlet,",
				// with the later segment inserted in front of the earlier one.
				outletloc = outletloc.Insert( n, "Outlet, " + i.ToString() + " ,Inlet," );
				enth = enth.Insert( n, segment.OutletEnthalpy_SI.ToString() + ",," + segment.InletEnthalpy_SI.ToString() + "," );
				pres = pres.Insert( n, segment.OutletPressure_SI.ToString() + ",," + segment.InletPressure_SI.ToString() + "," );
				qual = qual.Insert( n, segment.Outlet.Quality.ToString() + ",," + segment.Inlet.Quality.ToString() + "," );
				sattemp = sattemp.Insert( n, segment.Outlet.SaturationTemperature.ToString() + ",," + segment.Inlet.SaturationTemperature.ToString() + "," );
				temp = temp.Insert( n, segment.Outlet.Temperature.ToString() + ",," + segment.Inlet.Temperature.ToString() + "," );
				cel = cel.Insert( n, UnitConversions.ConvertUnits( segment.Outlet.SaturationTemperature,
                    Units.DegF,
                    Units.Kelvin,
                    UnitType.Temperature ).ToString() + ",," + UnitConversions.ConvertUnits( segment.Inlet.SaturationTemperature,
                    Units.DegF,
                    Units.Kelvin,
                    UnitType.Temperature ).ToString() + "," );
				celsius = celsius.Insert( n, UnitConversions.ConvertUnits( segment.Outlet.Temperature,
                    Units.DegF,
                    Units.Kelvin,
                    UnitType.Temperature ).ToString() + ",," + UnitConversions.ConvertUnits( segment.Inlet.Temperature,
                    Units.DegF,
                    Units.Kelvin,
                    UnitType.Temperature ).ToString() + "," );
				// The leading comma skips the outlet column, so capacity and mass flow sit under
				// the segment index.
				capacity = capacity.Insert( n, "," + segment.Q.ToString() + ",," );
				massflow = massflow.Insert( n, "," + segment.MassFlow_SI.ToString() + ",," );

			}
			// The padding is inserted at the front too, so it ends up between the label and the
			// data rather than at the end as in the water rows.
			outletloc = outletloc.Insert( n, ",,," );
			enth = enth.Insert( n, ",,," );
			pres = pres.Insert( n, ",,," );
			qual = qual.Insert( n, ",,," );
			sattemp = sattemp.Insert( n, ",,," );
			temp = temp.Insert( n, ",,," );
			cel = cel.Insert( n, ",,," );
			celsius = celsius.Insert( n, ",,," );
			capacity = capacity.Insert( n, ",,," );
			massflow = massflow.Insert( n, ",,," );

			// Labels are inserted last so they end up as the first cell; the header row gets an
			// empty label cell.
			outletloc = outletloc.Insert( n, "," );
			enth = enth.Insert( n, "Enthalpy (J/kg)," );
			pres = pres.Insert( n, "Pressure (Pa)," );
			qual = qual.Insert( n, "Quality," );
			sattemp = sattemp.Insert( n, "Sat Temp (°F)," );
			temp = temp.Insert( n, "Temperature (°F)," );
			cel = cel.Insert( n, "Sat Temp (°C)," );
			celsius = celsius.Insert( n, "Temperature (°C)," );
			capacity = capacity.Insert( n, "Capacity (W)," );
			massflow = massflow.Insert( n, "Mass Flow (kg/s)," );

			file.WriteLine( outletloc );
			file.WriteLine( enth );
			file.WriteLine( pres );
			file.WriteLine( qual );
			file.WriteLine( sattemp );
			file.WriteLine( temp );
			file.WriteLine( cel );
			file.WriteLine( celsius );
			file.WriteLine( capacity );
			file.WriteLine( massflow );
		}
	}
}

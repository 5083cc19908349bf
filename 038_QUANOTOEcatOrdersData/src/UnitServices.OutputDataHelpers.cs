/*
 * Writes unit multipliers and ship dates back to OrderDetail, and builds output values for units:
 * a KAIC description for WSHP feature strings, AHRI rating DTOs and listing identifiers, and
 * fixed-slot component and pump arrays joined into tilde-delimited strings. GetAhriDTO and
 * GetListingModel both start from the row returned by GetListingData. AddComponent fills slots in
 * a caller-owned array that GetRLOutputDataString can later join. GetPump builds its own array and
 * joins it through GetRLOutputDataString.
 */
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Objects.Maths;
using QUANOTO.FeatureStrings;
using QUANOTO.Utility.Objects;
using QUANOTO.UnitRatings;
using Methods = QUANOTO.Utility.Objects.Methods;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QUANOTO.Domain.Objects;
using QUANOTO.Ecat.SystemPerformance;
using QUANOTO.UnitControls;

namespace QUANOTO.Ecat.Orders.Data
{
    public partial class UnitServices
    {
        /// <summary>
        /// info to update the OrderDetail table. Adjust the Multiplier and Unit_ShipDate for a Unit
        /// </summary>
        /// <param name="items"></param>
        public static void UpdateUnitBy(params MultiplierItem[] items)
        {
            // Each item runs its own UPDATE in sequence, matching rows by ItemNo against the
            // item's UnitId. The scalar result is converted to int but not used. An empty array
            // does nothing, and a null array throws on ToList.
            items.ToList().ForEach(i => {

                // OleDb binds parameters by position, not by name, so the three parameters must be
                // created in the same order as their placeholders appear in the SQL.
                string sql = "Update OrderDetail Set Multiplier=@multiplier, Unit_ShipDate=@shipDate Where ItemNo=@itemNo";
                ((QuanotoDbConnection)OrderConnection).ExecuteScalar(sql,
                     DataServices.CreateOleDbParameter("@multiplier", i.Multiplier),
                     DataServices.CreateOleDbParameter("@shipDate", i.ShipDate),
                     DataServices.CreateOleDbParameter("@itemNo", i.UnitId)).To<int>();
            });

        }

        /// <summary>
        /// The KAICMatrix lookup runs first, using wildcard LIKE patterns on Gen and F5. For
        /// example, an F5 of "X" gives the condition pattern "F5-%X%". If that query throws for any
        /// reason, the FeatureMaster_WSHP lookup runs instead. That fallback sits outside the try,
        /// so its own exceptions reach the caller. Either path returns an empty string unless the
        /// description contains "KAIC".
        /// </summary>
        private static string Get_WSHP_KAIC(WSHPFeatureString fs)
        {
            string sql = string.Empty;
            string kaic = string.Empty;
            try
            {
                sql = "Select Description From KAICMatrix Where [Gen] like @gen and [Condition] like @condition";
                kaic = ConnectionGroup.EcatConnection.ExecuteScalar(sql,
                     DataServices.CreateOleDbParameter("@gen", "%" + fs.Gen + "%"),
                     DataServices.CreateOleDbParameter("@condition", "F5-%" + fs.F5 + "%")).To<string>();
                // A missing row gives null, which becomes an empty string just like a description
                // without "KAIC".
                if (kaic == null || !kaic.Contains("KAIC"))
                    kaic = "";
            }
            catch
            {
                sql = "Select Description From FeatureMaster_WSHP Where [AttribNum] like '817%' and [AttribOption] = @option";
                kaic = ConnectionGroup.EcatConnection.ExecuteScalar(sql,
                     DataServices.CreateOleDbParameter("@option", (object)fs.F5 ?? string.Empty))?.ToString() ?? string.Empty;
                if (!kaic.Contains("KAIC"))
                    kaic = "";
            }
            return kaic;
        }

        public static AhriDTO GetAhriDTO(FeatureString fs, double? lwt = null)
        {
            string message = string.Empty;
            double iplv = 0;
            // Both branches return an empty AhriDTO when no listing row matches. Non-RTU-catalog
            // types get part-load values, and their IPLV stays 0. RTU catalog units get
            // ChillerIPLV and leave the part-load fields at their defaults.
            DataRow resultSubset = GetListingData(fs);
            if (fs.GetFSType != FeatureStringType.RTUCatalog)
            {
                if (resultSubset == null) return new AhriDTO();
                // The message comes from the first non-empty column in this order: Listed,
                // OutsideScope, NotListed, 50Hz. A row with both Listed and OutsideScope text
                // therefore gets the Listed wording.
                if (resultSubset["StandardName_Listed"].ToString() != "")
                {
                    // WSHP units get the certification program wording, and other types get the
                    // shorter "Rated in accordance with" text.
                    if (fs.GetFSType == FeatureStringType.WSHPFeatureString)
                    {
                        message = "Certified in accordance with the AHRI WSHP Certification Program, which is based on AHRI Standard " + resultSubset["StandardName_Listed"].ToString();
                    }
                    else
                    {
                        message = "Rated in accordance with " + resultSubset["StandardName_Listed"].ToString();
                    }
                }
                else if (resultSubset["StandardName_OutsideScope"].ToString() != string.Empty)
                {
                    if (fs.GetFSType == FeatureStringType.WSHPFeatureString)
                    {
                        message = "Application or unit is outside of the scope of AHRI WSHP Certification Program but is rated in accordance with AHRI Standard " + resultSubset["StandardName_OutsideScope"].ToString();
                    }
                    else
                    {
                        message = "Outside the scope of " + resultSubset["StandardName_OutsideScope"].ToString() + ".  Rated using procedure described in " + resultSubset["StandardName_OutsideScope"].ToString();
                    }
                }
                else if (resultSubset["StandardName_NotListed"].ToString() != string.Empty)
                {
                    message = "Rated in accordance with " + resultSubset["StandardName_NotListed"].ToString();
                }
                else if (resultSubset["StandardName_50Hz"].ToString() != string.Empty)
                {
                    // The embedded \r is a carriage return between the two sentences.
                    message = "50 Hz units are intended for markets outside the U.S. and Canada and are not AHRI certified. \r Rated using procedure described in " + resultSubset["StandardName_50Hz"].ToString();
                }
                else
                {
                    message = string.Empty;
                }
                var dto1 = new AhriDTO
                {
                    CoolingCapacity = resultSubset["CoolingCap"].To<double>(),
                    CoolingEER = resultSubset["CoolingEER"].To<double>(),
                    CoolingSEER = resultSubset["CoolingSEER"].To<double>(),
                    CoolingIEER = resultSubset["CoolingIEER"].To<double>(),
                    HeatingHSPF = resultSubset["HeatingHSPF"].To<double>(),
                    HeatingHighTempCapacity = resultSubset["HeatingHighTempCap"].To<double>(),
                    HeatingHighTempCOP = resultSubset["HeatingHighTempCOP"].To<double>(),
                    HeatingLowTempCapacity = resultSubset["HeatingLowTempCap"].To<double>(),
                    HeatingLowTempCOP = resultSubset["HeatingLowTempCOP"].To<double>(),
                    ChillerIPLV = iplv,
                    Message = message,
                    CoolingPartLoadCapacity = resultSubset["CoolingPartLoadCap"].To<double>(),
                    CoolingPartLoadEER = resultSubset["CoolingPartLoadEER"].To<double>(),
                    HeatingPartLoadCapacity = resultSubset["HeatingPartLoadCap"].To<double>(),
                    HeatingPartLoadCOP = resultSubset["HeatingPartLoadCOP"].To<double>(),
                };

                return dto1;
            }


            if (resultSubset == null) return new AhriDTO();
            message = resultSubset["Text1"].ToString();
            

            // The comparison is inclusive, so an lwt of 32 or 30 replaces the Text1 message with
            // ListingText row 5, while 33 or a null lwt keeps Text1.
            if (lwt.HasValue && lwt.Value <= 32)
            {
                message = DataServices.ExecuteScalar($"Select Text1 From ListingText Where ListingTextID = {5}", ConnectionGroup.Ecat5Connection).ToString();
            }

            // IPLV is read from the row only on this RTU catalog path.
            iplv = resultSubset["ChillerIPLV"].To<double>();

            var dto = new AhriDTO
            {
                CoolingCapacity = resultSubset["CoolingCap"].To<double>(),
                CoolingEER = resultSubset["CoolingEER"].To<double>(),
                CoolingSEER = resultSubset["CoolingSEER"].To<double>(),
                CoolingIEER = resultSubset["CoolingIEER"].To<double>(),
                HeatingHSPF = resultSubset["HeatingHSPF"].To<double>(),
                HeatingHighTempCapacity = resultSubset["HeatingHighTempCap"].To<double>(),
                HeatingHighTempCOP = resultSubset["HeatingHighTempCOP"].To<double>(),
                HeatingLowTempCapacity = resultSubset["HeatingLowTempCap"].To<double>(),
                HeatingLowTempCOP = resultSubset["HeatingLowTempCOP"].To<double>(),
                ChillerIPLV = iplv,
                Message = message,
            };

            return dto;
        }

        /// <summary>
        /// used for getting the matching Listing Model Name
        /// </summary>
        /// <param name="fs"></param>
        /// <returns></returns>
        public static string GetListingModel(FeatureString fs)
        {
            // Returns the matching row's ListingDataConditionID as text, or an empty string when
            // no row matches.
            var row = GetListingData(fs);
            if (row == null) return string.Empty;
            return row["ListingDataConditionID"].ToString();
        }

        /// <summary>
        /// Returns the listing model feature string, or the ListingDataConditionID of the matching condition
        /// </summary>
        /// <param name="fs"></param>
        /// <returns></returns>
        public static string GetListingDataContiditionID(FeatureString fs)
        {
            // The type is compared by the GetHashCode of its enum value, which for an int-based
            // enum equals its underlying number.
            var sql = $@"
                SELECT
                    *
                FROM
                    ListingDataCondition
                Where FsTypeID={fs.GetFSType.GetHashCode()}";

            var allListingDataConditionRecordsDataTable = ConnectionGroup.Ecat5Connection.CreateDataTable(sql);
            var allListingDataConditionRecords = Methods.Parsers.FilterOldFeatureConditions(fs, allListingDataConditionRecordsDataTable);

            // Rows that survive filtering are first turned into a listing model feature string.
            // Only if that yields null does the first row's ListingDataConditionID come back. No
            // surviving rows gives an empty string.
            if (allListingDataConditionRecords.Any())
            {
                var listingModelFeatureString = Methods.Parsers.ToListingModelFeatureString(allListingDataConditionRecords);

                if (listingModelFeatureString != null)
                    return listingModelFeatureString.FullFeatureString;

                return allListingDataConditionRecords.First()[aColumnName.ListingDataConditionID.Str()].To<string>(); // Legacy return - previous functionality.
            }

            return string.Empty;
        }

        /// <summary>
        /// This will add the component to the proper slot in the data
        /// </summary>        
        public static string[] AddComponent(string[] outputData, Component component, int position)
        {
            // Each field has its own block of ten slots: quantity at 50, HP at 60, voltage at 70,
            // phase at 80, RPM at 90 and amps at 100, each plus position. Position 3, for example,
            // writes slots 53, 63, 73, 83, 93 and 103. The array must hold at least 101 plus
            // position entries. Positions of 10 or more spill into the next block. The same array
            // is changed in place and returned.
            outputData[50 + position] = component.Quantity.ToString();
            // Zero or negative HP leaves the slot blank, and positive HP gets two decimals, so 7.5
            // becomes "7.50".
            outputData[60 + position] = (component.HP_nominal > 0) ? string.Format("{0:0.00}", component.HP_nominal) : "";
            outputData[70 + position] = component.Voltage.ToString();
            outputData[80 + position] = component.Phase.ToString();

            // Positions 0 to 2 always get a blank RPM and run-load amps. Positions 3 and up get
            // RPM and full-load amps, and either is left blank when it is not positive.
            outputData[90 + position] = (component.RPM_nominal > 0 && position > 2) ? component.RPM_nominal.ToString() : "";
            if (position < 3)
                outputData[100 + position] = (component.Amps_RunLoad > 0) ? component.Amps_RunLoad.ToString() : "";
            else
                outputData[100 + position] = (component.Amps_FullLoad > 0) ? component.Amps_FullLoad.ToString() : "";

            return outputData;
        }

        /// <summary>
        /// Returns the output data using tilde delimiters to separate items in the array.
        /// </summary>
        /// <param name="outputData"></param>
        /// <returns></returns>
        public static string GetRLOutputDataString(string[] outputData)
        {
            StringBuilder myDataString = new StringBuilder();

            // A tilde follows every item, including the last, and null items add nothing. For
            // example, {"a", null, "b"} gives "a~~b~", and an empty array gives "".
            foreach (var item in outputData)
            {
                myDataString.Append(item);
                myDataString.Append("~");
            }
            return myDataString.ToString();
        }

        public static string GetPump(QUANOTO.UnitRatings.Pump pump, double altitude)
        {
            // The motor is dereferenced below, so a missing pump or motor yields an empty string
            // instead of output.
            if (pump == null || pump.Motor == null) return "";

            // Only slots 0 to 22 are filled. The other 41 stay null and add only tildes, so the
            // string always has 64 separators.
            var outputData = new string[64];
            // Flow keeps 4 significant digits, while head and altitude keep 3.
            outputData[0] = MathFunctions.RoundSignificantDigits(pump.FlowRateOperating, 4).ToString();
            outputData[1] = MathFunctions.RoundSignificantDigits(pump.HeadOperating, 3).ToString();
            outputData[2] = MathFunctions.RoundSignificantDigits(altitude, 3).ToString();
            outputData[3] = pump.SystemQuantity.ToString();
            outputData[4] = pump.Model;
            outputData[5] = pump.Quantity.ToString();
            outputData[6] = pump.Config.ToString();
            outputData[7] = pump.PumpType.ToString();
            outputData[8] = Math.Round(pump.Diameter, 2).ToString();
            outputData[9] = Math.Round(pump.DiameterPercentage, 2).ToString();
            outputData[10] = Math.Round(pump.BHP, 2).ToString();
            outputData[11] = Math.Round(pump.EfficiencyPercentage, 2).ToString();
            outputData[12] = pump.RPM.ToString();
            outputData[13] = pump.Motor.RPM.ToString();
            // Voltage, phase and frequency are joined with slashes, for example 460/3/60.
            outputData[14] = pump.Motor.Voltage.ToString() + "/" + pump.Motor.Phase.ToString() + "/" + pump.Motor.Frequency.ToString();
            // This label is a fixed literal and does not come from the motor data.
            outputData[15] = "High Eff";
            outputData[16] = pump.VfdQuantity.ToString();
            outputData[17] = pump.Motor.HP.ToString();
            outputData[18] = pump.Motor.EfficiencyPercentage.ToString();
            outputData[19] = Math.Round(pump.Motor.FLA, 2).ToString();
            outputData[20] = pump.PriceSinglePump.ToString();
            outputData[21] = pump.Motor.Price.ToString();
            outputData[22] = pump.Motor.VfdPrice.ToString();

            return GetRLOutputDataString(outputData);
        }
    }
}

/*
 * Turns a feature string and its computed performance values into the rating and listing sections
 * of a unit report, as members of the partial EcatDataService. Each builder reads keys from the
 * shared ReportDictionaryEnergyEfficiency key set. It emits label and value rows only for keys the
 * PerformanceValues instance holds, or for rows that the unit type and generation code select.
 * GetNewRatingComponent fills cooling, heating and highlight lists in a fixed order.
 * GetListingTable, GetListingInfoNote and GetRatingInfo branch on FsType and Gen to choose preset
 * rows or notes. Some unit types get null rather than an empty list.
 */
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Unit.Services;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using Microsoft.Extensions.Logging;
using System.Data;


namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {
        

        /// <summary>
        /// Builds the rating block from whichever performance keys are present, so a unit missing a
        /// key simply loses that row. Row order in each list is the order of the if-checks below,
        /// and the report shows rows in that order. The feature string is consulted only once, for
        /// the heat pump condensing EER row.
        /// </summary>
        private NewRatingComponent GetNewRatingComponent(FeatureString fs, PerformanceValues values)
        {
            // Each list starts empty and is only appended to, so a values set with none of the
            // keys yields four empty lists plus the note.
            NewRatingComponent newRatingComponent = new NewRatingComponent();
            List<GenericReportItem> arrayPerformanceCooling = new List<GenericReportItem>();
            List<GenericReportItem> arrayPerformanceHeating = new List<GenericReportItem>();
            List<GenericReportItem> arrayHighLeft = new List<GenericReportItem>();
            List<GenericReportItem> arrayHighRight = new List<GenericReportItem>();

            #region arrayPerformanceCooling
            // The Name strings become the visible row labels, and the key lookup supplies the
            // value text unchanged.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputListingModel))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "Listing Model",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputListingModel),
                });
            }

            // The second listing model row is independent of the first, so it can appear even when
            // the first is absent.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputListingModel2))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "Listing Model 2",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputListingModel2),
                });
            }

            // This checks the first listing model key again and adds a row with an empty label and
            // no value. It follows the listing model rows and comes before the capacity figures.
            // Example: with both model keys present, the cooling list starts with Listing Model,
            // Listing Model 2, then this blank row.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputListingModel))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "",
                });
            }


            // Cooling metrics follow in a fixed sequence: capacity, EER, EER2, SEER, SEER2, IEER,
            // part-load values, IPLV, airflow, DOAS COPs and EATR. Each is added only when its own
            // key exists.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputCoolingCapacity))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "Cooling Capacity: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCoolingCapacity),
                });

            }
          
            // EER and EER2 are checked separately, so a unit carrying both shows two rows, one
            // under each label.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputCoolingEER))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "Cooling EER: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCoolingEER),
                });
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputCoolingEER2))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "Cooling EER2: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCoolingEER2),
                });
            }

            // The SEER key is read again later for the left highlight list under a different
            // label, so one value can appear in two places.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputCoolingSEER))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "Cooling SEER: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCoolingSEER),
                });
                
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputCoolingSEER2))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "Cooling SEER2: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCoolingSEER2),
                });
                
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputCoolingIEER))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "Cooling IEER: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCoolingIEER),
                });
            }

            // Part-load capacity and COP are independent checks, so either row can appear without
            // the other.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputPartLoadCoolingCapacity))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "Part Load Cooling Capacity: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputPartLoadCoolingCapacity),
                });
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputPartLoadCoolingCOP))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "Part Load Cooling COP: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputPartLoadCoolingCOP),
                });
            }

            // The label text carries a space before the colon, and it is rendered as written.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputIPLVIP))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "IPLV.IP at AHRI Conditions : ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputIPLVIP),
                });
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputRatedSupplyAirflow))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "Rated Supply Airflow: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputRatedSupplyAirflow),
                });
            }

            // Conditions E and F are separate keys, so each DOAS COP row appears only when its own
            // key is present.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputCOPDOASConditionE))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "COP DOAS Condition E: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCOPDOASConditionE),
                });
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputCOPDOASConditionF))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "COP DOAS Condition F: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCOPDOASConditionF),
                });
            }

            // EATR is the last cooling entry from this region. Later entries from the heating
            // region are also appended to this cooling list.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputEATR))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "EATR: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputEATR),
                });
            }

            #endregion

            #region arrayPerformanceHeating

            // Heating rows follow the same present-key pattern as cooling, starting with
            // high-temperature capacity, then HSPF and HSPF2.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputHeatingHighTempCapacity))
            {
                arrayPerformanceHeating.Add(new GenericReportItem
                {
                    Name = "Heating High Temp Capacity: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputHeatingHighTempCapacity),
                });
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputHeatingHSPF))
            {
                arrayPerformanceHeating.Add(new GenericReportItem
                {
                    Name = "Heating HSPF: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputHeatingHSPF),
                });
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputHeatingHSPF2))
            {
                arrayPerformanceHeating.Add(new GenericReportItem
                {
                    Name = "Heating HSPF2: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputHeatingHSPF2),
                });
            }

            // The high-temperature COP key also feeds the left highlight list as Application COPH,
            // so the same value is shown twice under two labels.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputHeatingHighTempCOP))
            {
                arrayPerformanceHeating.Add(new GenericReportItem
                {
                    Name = "Heating High Temp COP: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputHeatingHighTempCOP),
                });
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputHeatingHighTempCOP2))
            {
                arrayPerformanceHeating.Add(new GenericReportItem
                {
                    Name = "Heating High Temp COP2: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputHeatingHighTempCOP2),
                });
            }

            // Part-load heating capacity and COP are checked independently, just like their
            // cooling counterparts.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputPartLoadHeatingCapacity))
            {
                arrayPerformanceHeating.Add(new GenericReportItem
                {
                    Name = "Part Load Heating Capacity: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputPartLoadHeatingCapacity),
                });
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputPartLoadHeatingCOP))
            {
                arrayPerformanceHeating.Add(new GenericReportItem
                {
                    Name = "Part Load Heating COP: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputPartLoadHeatingCOP),
                });
            }

            // Low-temperature capacity and COP come after the part-load rows, so their place in
            // the heating list depends on which earlier keys were present.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputHeatingLowTempCapacity))
            {
                arrayPerformanceHeating.Add(new GenericReportItem
                {
                    Name = "Heating Low Temp Capacity: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputHeatingLowTempCapacity),
                });
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputHeatingLowTempCOP))
            {
                arrayPerformanceHeating.Add(new GenericReportItem
                {
                    Name = "Heating Low Temp COP: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputHeatingLowTempCOP),
                });
            }
            // ISCOP2 goes into the heating list. The next four checks, ISMRE2, ISMRE2-70, MRC and
            // MRE, add to the cooling list even though they sit in this region.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputHeatISCOP2))
            {
                arrayPerformanceHeating.Add(new GenericReportItem
                {
                    Name = "ISCOP2: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputHeatISCOP2),
                });
            }
            // This row is appended after every cooling-region row already added, so it lands near
            // the end of the cooling list.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputHeatISMRE2))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "ISMRE2: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputHeatISMRE2),
                });
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputHeatISMRE2_70))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "ISMRE2-70: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputHeatISMRE2_70),
                });
            }

            // MRC and MRE are also appended to the cooling list, after the ISMRE2 rows, in this
            // order.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputMRC))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "MRC: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputMRC),
                });
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputMRE))
            {
                arrayPerformanceCooling.Add(new GenericReportItem
                {
                    Name = "MRE: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputMRE),
                });
            }

            // Heating capacity is added last, so it appears at the bottom of the heating list
            // rather than first.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputHeatingCapacity))
            {
                arrayPerformanceHeating.Add(new GenericReportItem
                {
                    Name = "Heating Capacity: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputHeatingCapacity),
                });
            }

            #endregion

            #region arrayHighLeft
            // The left highlight list repeats selected operating-condition and AHRI metrics under
            // report-facing labels, each gated on its own key.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputAppMRCOpp))
            {
                arrayHighLeft.Add(new GenericReportItem
                {
                    Name = "Application MRC @ Op. Conditions:",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppMRCOpp)
                });
            }
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputAppEEROpp))
            {
                arrayHighLeft.Add(new GenericReportItem
                {
                    Name = "Application EER @ Op. Conditions:",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppEEROpp)
                });
            }

            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputAppCOPOpp))
            {
                arrayHighLeft.Add(new GenericReportItem
                {
                    Name = "Application COP @ Op. Conditions: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppCOPOpp)
                });
            }

            // This reads the same SEER key used in the cooling list, labelled here as being at
            // AHRI conditions.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputCoolingSEER))
            {
                arrayHighLeft.Add(new GenericReportItem
                {
                    Name = "SEER @ AHRI Conditions: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCoolingSEER)
                });

            }

            // This is the high-temperature heating COP key, shown under the Application COPH
            // label.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputHeatingHighTempCOP))
            {
                arrayHighLeft.Add(new GenericReportItem
                {
                    Name = "Application COPH @ Op. Conditions: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputHeatingHighTempCOP)
                });
            }

            // This is the only row gated on unit type as well. It appears only for heat pump
            // feature strings that also carry the condensing EER key, so other types never show it
            // even when the key exists.
            if (fs.FsType == FeatureStringType.HP && values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputAppCondensingEEROpp))
            {
                arrayHighLeft.Add(new GenericReportItem
                {
                    Name = "Condensing Unit EER @ Op. Conditions: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppCondensingEEROpp)
                });
            }

            // Compressor-only EER is the last highlight row, so it follows whatever
            // operating-condition rows were added before it.
            if (values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputCompressorOnlyEER))
            {
                arrayHighLeft.Add(new GenericReportItem
                {
                    Name = "EER Compressor Only @ AHRI Conditions: ",
                    Value = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCompressorOnlyEER)

                });
            }
            #endregion
            // The certification note is read without a ContainsKey check, unlike the rows above,
            // so its content depends on how GetValue treats a missing key.
            newRatingComponent.NewRatingNote = values.GetValue(ReportDictionaryEnergyEfficiency.RateCertificationNote);
            // The local lists are assigned directly to the component, so the returned object holds
            // these list instances.
            newRatingComponent.CoolingRating = arrayPerformanceCooling;
            newRatingComponent.HeatingRating = arrayPerformanceHeating;
            newRatingComponent.HighlightLeft = arrayHighLeft;
            newRatingComponent.HighlightRight = arrayHighRight;
            return newRatingComponent;
        }

        /// <summary>
        /// Chooses a preset listing table by unit type and, for AC units, by generation code. Some
        /// combinations return null to mean no table. An AC unit whose Gen matches no case, or an
        /// FsType not listed, returns an empty list instead. Callers therefore need to handle both
        /// null and empty.
        /// </summary>
        private List<ListingInformationTable> GetListingTable(FeatureString fs, PerformanceValues values)
        {
            // The list is created before the switch, so the cases that add rows fill it, and the
            // null cases replace it.
            List<ListingInformationTable> listingInformationTable = new List<ListingInformationTable>();

            // The case labels with when-guards are tried in order. An AC unit goes to the first
            // case whose Gen test matches, and it falls out with nothing added if none does.
            switch (fs.FsType)
            {
                // The left value comes from GetValue given a template string and three keys:
                // cooling EER, cooling IEER and the certification note. How they are combined is
                // up to that overload. The right column shows compressor-only EER.
                case FeatureStringType.AC when fs.Gen == "CL":
                    listingInformationTable.Add(new ListingInformationTable
                    {
                        LeftCategories = "EER @ AHRI Conditions:",
                        LeftValues = values.GetValue("|0|{0}|{1}|0|0|0|0|0|{2}", new object[] { ReportDictionaryEnergyEfficiency.OutputCoolingEER, ReportDictionaryEnergyEfficiency.OutputCoolingIEER, ReportDictionaryEnergyEfficiency.RateCertificationNote }),
                        RightCategories = "EER Compressor Only @ AHRI Conditions:", 
                        RightValues = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCompressorOnlyEER)
                    });

                    // The second row fills only the left pair, so the right category and value are
                    // left unassigned.
                    listingInformationTable.Add(new ListingInformationTable
                    {
                        LeftCategories = "Application EER @ Op. Conditions:", 
                        LeftValues = values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppEEROpp)
                    });
                    break;
                // These stacked labels share one body, so AC generations RN, RQ, RL and V3 all get
                // a null table.
                case FeatureStringType.AC when fs.Gen == "RN":
                case FeatureStringType.AC when fs.Gen == "RQ":
                case FeatureStringType.AC when fs.Gen == "RL":
                case FeatureStringType.AC when fs.Gen == "V3":
                    listingInformationTable = null;
                    break;

                // Condensing units show SEER and compressor-only EER, then application EER on a
                // second row. Both rows read their keys without first checking they are present.
                case FeatureStringType.CondensingUnit:
                    listingInformationTable.Add(new ListingInformationTable
                    {
                        LeftCategories = "SEER @ AHRI Conditions:",
                        LeftValues = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCoolingSEER),
                        RightCategories = "EER Compressor Only @ AHRI Conditions:",
                        RightValues = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCompressorOnlyEER)
                    });

                    // This label begins with a space, unlike the matching label in the other
                    // cases, and is rendered as written.
                    listingInformationTable.Add(new ListingInformationTable
                    {
                        LeftCategories = " Application EER @ Op. Conditions:",
                        LeftValues = values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppEEROpp)
                    });
                    break;

                // Mini-splits get a single row labelled SEER, whose value comes from the same
                // template and EER, IEER and note keys that the AC CL case uses.
                case FeatureStringType.MiniSplit:
                    listingInformationTable.Add(new ListingInformationTable
                    {
                        LeftCategories = "SEER @ AHRI Conditions:", 
                        LeftValues = values.GetValue("|0|{0}|{1}|0|0|0|0|0|{2}", new object[] { ReportDictionaryEnergyEfficiency.OutputCoolingEER, ReportDictionaryEnergyEfficiency.OutputCoolingIEER, ReportDictionaryEnergyEfficiency.RateCertificationNote })
                    });
                    break;
                // Water source heat pumps and geothermal units share the null result, so they get
                // no listing table here. Their rows are built in GetRatingInfo instead.
                case FeatureStringType.WaterSourceHeatPump:
                case FeatureStringType.Geothermal:
                    listingInformationTable = null;
                    break;
                // Heat pumps get the templated EER row, then the application EER row, with no
                // right-hand column on either.
                case FeatureStringType.HP:
                    listingInformationTable.Add(new ListingInformationTable
                    {
                        LeftCategories = "EER @ AHRI Conditions:",
                        LeftValues = values.GetValue("|0|{0}|{1}|0|0|0|0|0|{2}", new object[] { ReportDictionaryEnergyEfficiency.OutputCoolingEER, ReportDictionaryEnergyEfficiency.OutputCoolingIEER, ReportDictionaryEnergyEfficiency.RateCertificationNote })
                    });

                    listingInformationTable.Add(new ListingInformationTable
                    {
                        LeftCategories = "Application EER @ Op. Conditions:", 
                        LeftValues = values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppEEROpp)
                    });
                    break;
            }

            // The result may be null, empty or populated, depending on which branch was taken
            // above.
            return listingInformationTable;


        }

        /// <summary>
        /// Returns a note object for every input. Only AC units with Gen V3 or CL, and every HP
        /// unit, get note text assigned. All other combinations return a note whose text property
        /// is never set here.
        /// </summary>
        private ListingInformationNote GetListingInfoNote(FeatureString fs)
        {
            ListingInformationNote listingInfoNote = new ListingInformationNote();

            switch (fs.FsType)
            {
                // The nested switch on Gen has no default, so an AC generation other than V3 or CL
                // leaves the note unassigned and falls to the outer break.
                case FeatureStringType.AC:
                    switch (fs.Gen)
                    {
                        // The two lines are joined with a newline, so the note renders as two
                        // lines wherever newlines are honoured.
                        case "V3":
                            listingInfoNote.ListingInfoNote = "No ARI Rating Program Exists for Non-Compressorized Units\n" +
                                                    "All QUANOTO Units Are Tested in Accordance With ARI Standards";
                            break;
                        case "CL":
                            listingInfoNote.ListingInfoNote = "No ARI Rating Program Exists for Units Over 250 MBH\n" +
                                                    "All QUANOTO Units Are Tested in Accordance With ARI Standards";
                            break;
                    }
                    break;
                // The HP text carries a space before its newline, so it differs by one character
                // from the matching AC CL text.
                case FeatureStringType.HP:
                    listingInfoNote.ListingInfoNote = "No ARI Rating Program Exists for Units Over 250 MBH \n" +
                                            "All QUANOTO Units Are Tested in Accordance With ARI Standards";
                    break;
            }
            // A new note is created on every call, so a caller gets a fresh object each time.
            return listingInfoNote;
        }

        /// <summary>
        /// Builds the rating information rows for each unit type. It is separate from
        /// GetListingTable and often covers the cases where that method returns null, for example
        /// AC RL and RQ, water source and geothermal. It returns null for the types listed as
        /// having no rows, and an empty list for any type or generation that no case matches.
        /// </summary>
        private List<UnitRatingRatingInformation> GetRatingInfo(FeatureString fs, PerformanceValues values)
        {
            // This starts as an empty list, so unmatched inputs return empty rather than null.
            List<UnitRatingRatingInformation> unitRatingRatingInformation = new List<UnitRatingRatingInformation>();
            switch (fs.FsType)
            {
                // The combined guard sends AC generations CL, RN and V3 to null. AC RL and RQ get
                // rows from the cases that follow.
                case FeatureStringType.AC when fs.Gen == "CL" || fs.Gen == "RN" || fs.Gen == "V3":
                    unitRatingRatingInformation = null;
                    break;
                // For RL, the first row pairs the templated EER value with compressor-only EER.
                // The second row pairs application EER with condensing unit EER, and none of these
                // keys is checked for presence first.
                case FeatureStringType.AC when fs.Gen == "RL":
                    unitRatingRatingInformation.Add(new UnitRatingRatingInformation
                    {
                        LeftCategories = "EER @ AHRI Conditions:",
                        LeftValues = values.GetValue("|0|{0}|{1}|0|0|0|0|0|{2}", new object[] { ReportDictionaryEnergyEfficiency.OutputCoolingEER, ReportDictionaryEnergyEfficiency.OutputCoolingIEER, ReportDictionaryEnergyEfficiency.RateCertificationNote }),
                        RightCategories = "EER Compressor Only @ AHRI Conditions:",
                        RightValues = values.GetValue(ReportDictionaryEnergyEfficiency.OutputCompressorOnlyEER)
                    });
                    unitRatingRatingInformation.Add(new UnitRatingRatingInformation()
                    {
                        LeftCategories = "Application EER @ Op. Conditions:",
                        LeftValues = values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppEEROpp),
                        RightCategories = "Condensing Unit EER @ Op. Conditions:",
                        RightValues = values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppCondensingEEROpp)
                    });
                    break;
                // RQ gets a single left-only row with application EER.
                case FeatureStringType.AC when fs.Gen == "RQ":
                    unitRatingRatingInformation.Add(new UnitRatingRatingInformation()
                    {
                        LeftCategories = "Application EER @ Op. Conditions:",
                        LeftValues = values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppEEROpp)
                    });
                    break;
                // Water source heat pumps and geothermal units share this body. Whether they show
                // a COP column depends on the heat pump option rather than on the unit type.
                case FeatureStringType.WaterSourceHeatPump:
                case FeatureStringType.Geothermal:
                    // Without the heat pump option only the cooling application EER is shown, and
                    // the right column stays unassigned.
                    if (!fs.UnitOptions.Has_HeatPump)
                    {
                        unitRatingRatingInformation.Add(new UnitRatingRatingInformation()
                        {
                            LeftCategories = "Application EER @ Op. Conditions:",
                            LeftValues = values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppEEROpp)
                        });
                    }
                    else
                    {
                        // The COP key is checked once and reused, so the label and value always
                        // agree. Example: when the key is absent, the right category is a single
                        // space and the right value is empty, which keeps the right column present
                        // but blank.
                        bool hasAppCOPOpp = values.ContainsKey(ReportDictionaryEnergyEfficiency.OutputAppCOPOpp);
                        unitRatingRatingInformation.Add(new UnitRatingRatingInformation()
                        {
                            LeftCategories = "Application EER @ Op. Conditions:",
                            LeftValues = values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppEEROpp),
                            RightCategories = hasAppCOPOpp ? "Application COP @ Op. Conditions:" : " ",
                            RightValues = hasAppCOPOpp ? values.GetValue(ReportDictionaryEnergyEfficiency.OutputAppCOPOpp) : ""
                        });
                    }

                    // Both branches end with a row whose left label and value are empty strings.
                    // Example: a unit without the heat pump option returns two rows, the EER row
                    // and then this blank one.
                    unitRatingRatingInformation.Add(new UnitRatingRatingInformation()
                    {
                        LeftCategories = "",
                        LeftValues = ""
                    });
                    break;
                // Heat pumps and mini-splits return null here. Their EER rows come from
                // GetListingTable instead.
                case FeatureStringType.HP:
                case FeatureStringType.MiniSplit:
                    unitRatingRatingInformation = null;
                    break;
            }

            // Callers receive null for the types set to null above, an empty list for unmatched
            // inputs, and otherwise the rows in the order they were added.
            return unitRatingRatingInformation;
        }


    }
}

/*
 * Builds the unit worksheet report model for one order line. It finds the matching non-recycled
 * order detail inside the order header held by the instance, parses its product description as a
 * feature string, and expands that into base and feature option rows plus job header rows and unit
 * totals. The multiplier and markup are first applied to all option prices at once. Then a branch
 * chosen by the first base option's part tag overwrites chosen feature codes with fan, motor,
 * controls and warranty prices from the fan repository and the unit's sub-unit price breakdown.
 * Any exception is logged and the partly filled model is still returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.FeatureStrings;
using ECAT = QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Domain.Extension;
using Newtonsoft.Json.Linq;
using Microsoft.Extensions.Logging;
using File = System.IO.File;
using FileAccess = System.IO.FileAccess;
using QUANOTO.Extensions;

using QUANOTO.Ecat.Domain.Interfaces;
using System.Linq.Expressions;



namespace QUANOTO.Engine.Report.DataService
{
	public partial class EcatDataService : IEcatDataService
	{
        /// <summary>
        /// Only the two GUIDs come from the request; the order header, the last-modified user, the
        /// repository handle and the service provider are read from instance fields. The model is
        /// created before the try block, so the caller always gets a non-null object, even when
        /// building it fails part way.
        /// </summary>
        public UnitWorksheetModel GetUnitWorksheetModel(ReportRequest request)
        {
            // These defaults stay in place if an exception happens before later steps overwrite
            // them; UsingTerminal is only replaced once the feature string has been parsed.
            UnitWorksheetModel model = new UnitWorksheetModel()
            {
                OrderGuid = request.OrderGuid.ToString(),
                OrderDetailGuid = request.OrderDetailGuid.ToString(),
                UsingTerminal = true,
                DisplayException = false,
                ControlError = false
            };

            try
            {

                // The job header rows below read JobName and JobNumber through this reference, so
                // it must be assigned before they are built.
                model.OrderHeaderDomain = _orderHeaderDomain;

                // Two steps: pick the first job scenario that holds any detail with this GUID,
                // recycled or not, then keep only that scenario's non-recycled matches. If no
                // scenario matches, FirstOrDefault yields null and the member access throws into
                // the catch. If the only match is recycled, the list is empty and the next steps
                // throw. GUIDs are compared as strings with ordinal equality, so letter case must
                // match the stored value.
                var od = _orderHeaderDomain.JobScenarios.FirstOrDefault(js => js.OrderDetails.Any(od => od.OrderDetailGUID == request.OrderDetailGuid.ToString())).OrderDetails.Where(od => od.IsRecycled == 0 && od.OrderDetailGUID == request.OrderDetailGuid.ToString()).ToList();

                // When several non-recycled details share the GUID, only the first one is used for
                // all pricing below.
                OrderDetail selectedUnit = od.FirstOrDefault();

                // The raw product description is later stored on the model unchanged and is also
                // parsed into the feature string fs.
                string fString = selectedUnit.ProductDesc;

                
                // These three prices are used only by the positional RZ override further down;
                // other part tags ignore them.
                decimal supplyFanPrice = GetFanPriceFromRawData(selectedUnit.SupplyFanSPData);
                decimal returnFanPrice = GetFanPriceFromRawData(selectedUnit.ReturnFanSPData);
                decimal exhaustFanPrice = GetFanPriceFromRawData(selectedUnit.ExhaustFanSPData);

                // Reads the first performance-value set of the first matching detail, which is
                // selectedUnit. A unit with no performance values gets null from FirstOrDefault,
                // so this line throws and the method ends in the catch.
                var selectedPerformanceValueRaw = PerformanceValues.CreateInstance(od.FirstOrDefault().UnitPerformanceValues.FirstOrDefault().PerformanceValues);

                model.PerformanceVersion = selectedPerformanceValueRaw.GetValue(ECAT.ReportDictionaryGeneralInformation.UnitPerformanceEngineVersion);
                model.LastModifiedBy = _lastModifiedByRest;
                
                // The parsed feature string drives the option lookups, the terminal flag, the fan
                // and motor price query, the warranty price and the FsType checks in the branches
                // below.
                var fs = FeatureString.CreateInstance(selectedUnit.ProductDesc);

               

                // The header's stored value is first converted to a long and then read as a Unix
                // timestamp.
                model.LastModifiedDate = ExObject.To<long>(_orderHeaderDomain.LastModifiedDate).UnixTimeStampToDateTime();

                // The multiplier turns list prices into rep prices (rep = list × multiplier) in
                // every override below. The quantity divides the rep and customer subtotals, so a
                // zero quantity throws DivideByZeroException into the catch.
                var multiplier = od.FirstOrDefault().Multiplier;
                var qty = selectedUnit.OrdQty;
                

                // Two display rows, each holding a label and value in Field0/Field1 and a second
                // pair in Field2/Field3. The worksheet date is today's date in the current
                // culture's short format.
                var jobGeneric = new List<GenericReportingFields>()
                {
                    new GenericReportingFields() { 
                        Field0 = "Job Name: ", 
                        Field1 = model.OrderHeaderDomain.JobName,
                        Field2 = "Unit Worksheet For:",
                        Field3 = ""
                    },
                    new GenericReportingFields() {
                        Field0 = "Job Number: ",
                        Field1 = model.OrderHeaderDomain.JobNumber,
                        Field2 = "Unit Worksheet Date: ",
                        Field3 = DateTime.Today.ToString("d")
                    }
                };

                var fsInfo = GetFSI(fs);

                // The value lookup takes the unit's altitude alongside the parsed info; its FsInfo
                // supplies the category lists used next.
                var fsValues = GetFSV(fs, fsInfo, selectedUnit.Altitude);

                model.Fstring = fString;

                // Base option rows come from the model category codes. Element 0's PartTag picks
                // every pricing branch below, so an empty list throws at the first index.
                model.BaseOption = GetUnitWoksheetDetails(fsValues.FsInfo.ModelCategories.Select(cat => cat.Code).ToList(), fsValues);

                // Feature option rows come from the feature category codes. The overrides below
                // find rows with First on the exact code text, including the trailing ". ", and a
                // missing code throws InvalidOperationException.
                model.FeatureOption = GetUnitWoksheetDetails(fsValues.FsInfo.FeatureCategories.Select(cat => cat.Code).ToList(), fsValues);

                model.JobInfo = jobGeneric;

                model.UnitTag = selectedUnit.Tag;

                // These RZ writes go by position (elements 2, 10 and 15), so they depend on the
                // order of the feature categories and need at least 16 rows. They happen before
                // GetRepListPrice, so the bulk pricing step sees these list prices.
                if (model.BaseOption[0].PartTag == "RZ") {

                    //fan and motor item pricing
                    model.FeatureOption[2].ListPrice = supplyFanPrice;
                    model.FeatureOption[10].ListPrice = returnFanPrice;
                    model.FeatureOption[15].ListPrice = exhaustFanPrice;

                }

                // Markup is a percentage at this point, for example 15, and is passed to
                // GetRepListPrice in that form.
                decimal markup = 0;
                decimal repComm = 0;

                markup = Convert.ToDecimal(model.OrderHeaderDomain.MarkUp);

                repComm = Convert.ToDecimal(model.OrderHeaderDomain.RepCommission);

                //apply markup and dealer discount
                GetRepListPrice(model.FeatureOption, multiplier, markup);
                // The markup becomes a fraction only after both bulk calls, for example 15 becomes
                // 0.15. Moving the conversion above these calls would change what GetRepListPrice
                // receives, while the per-code overrides below expect the fraction.
                GetRepListPrice(model.BaseOption, multiplier, markup);

                //convert the markup to a number able to apply for the total
                if (markup != 0) { markup = markup / 100; };

                //terminals are overlapping with the unit view page
                model.UsingTerminal = fs.UnitOptions.Has_TerminalBlockControls;

                // The result is indexed by airstream ("Supply", "Return", "Exhaust") and then by
                // "Fan" or "Motor". It is fetched for every unit, although CF and untagged units
                // never read it.
                var result = RepositoryFactory.GetInstance().GetFanRepository(EcatRepo, _serviceProvider).GetCurrentFanAndMotorPricesForFS(fs);

                // Each entry is read as Item1 (section or code), Item2 (label) and Item3 (price);
                // the list is replaced by the unit's breakdown further down.
                var subunitPriceList = new List<Tuple<string, string, decimal>>();

                decimal totalListPrice = 0;
                decimal totalCustPrice = 0;

                // Rep commission is added only when the markup is zero. Example: CustPrice 1000,
                // markup 0, repComm 50 gives 1050 for both totals; with markup 0.15 it stays 1000.
                if (markup != 0)
                {
                    totalListPrice = selectedUnit.CustPrice;
                    totalCustPrice = selectedUnit.CustPrice;
                }
                else if (repComm != 0)
                {
                    totalListPrice = selectedUnit.CustPrice + repComm;
                    totalCustPrice = selectedUnit.CustPrice + repComm;
                }
                else
                {
                    totalListPrice = selectedUnit.CustPrice;
                    totalCustPrice = selectedUnit.CustPrice;
                }

                // Example with ListPrice 2000, SurchargePrice 100.456, RepPrice 1200, qty 2 and
                // multiplier 0.5: SubtotalListPrice = 1899.544, SubtotalRepPrice = 600 − 50.228 =
                // 549.772, and RepSurchargePrice = truncate(5022.8)/100 = 50.22. Truncation cuts
                // toward zero rather than rounding, so 12.349 becomes 12.34.
                UnitWorksheetTotal total = new UnitWorksheetTotal()
                {
                    Quantity = qty,
                    TotalListPrice = selectedUnit.ListPrice * qty.ToDecimal(),
                    TotalRepPrice = selectedUnit.RepPrice,
                    TotalCustPrice = totalCustPrice,
                    SubtotalListPrice = selectedUnit.ListPrice - selectedUnit.SurchargePrice,
                    SubtotalRepPrice = (selectedUnit.RepPrice / qty.ToDecimal()) - (selectedUnit.SurchargePrice * multiplier.ToDecimal()),
                    SubtotalCustPrice = (totalListPrice / qty.ToDecimal()) - (selectedUnit.SurchargePrice * multiplier.ToDecimal()),

                    ListSurchargePrice = Math.Truncate(selectedUnit.SurchargePrice * 100) / 100,
                    RepSurchargePrice = Math.Truncate(selectedUnit.SurchargePrice * multiplier.ToDecimal() * 100) / 100,
                    CustSurchargePrice = Math.Truncate(selectedUnit.SurchargePrice * multiplier.ToDecimal() * 100) / 100
                };

                //snapshot
                //get the warranty price
                decimal warrantyPrice = GetWarrantyPrice(fs, total.SubtotalListPrice);
                       // The warranty price above is based on the list subtotal and must be
                       // computed before the branches, which reuse it as-is.
                       subunitPriceList = GetUnitPriceDetails(selectedUnit);


                //RN quotes are the same as RQ quotes
                if (model.BaseOption[0].PartTag == "RN" || model.BaseOption[0].PartTag == "RQ")
				{
					//Check to see if product is manual built
					if (fs.FsType == FeatureStringType.Manual)
						{
						// This RN/RQ block is a separate if and not part of the else-if chain
						// below, and it runs only for manually built feature strings. Exhaust and
						// return are combined on F1C (fans) and F1D (motors), while supply keeps
						// its own codes F5B and F5C.
						var suppFan = result["Supply"]["Fan"];
						var retFan = result["Return"]["Fan"];
						var exhFan = result["Exhaust"]["Fan"];

						var suppMotor = result["Supply"]["Motor"];
						var retMotor = result["Return"]["Motor"];
						var exhMotor = result["Exhaust"]["Motor"];

							//Supply Fan
							model.FeatureOption.First(p => p.Code == "F1C. ").ListPrice = exhFan + retFan;
							model.FeatureOption.First(p => p.Code == "F1D. ").ListPrice = exhMotor + retMotor;
							model.FeatureOption.First(p => p.Code == "F5B. ").ListPrice = suppFan;
							model.FeatureOption.First(p => p.Code == "F5C. ").ListPrice = suppMotor;

							//Supply Fan
							model.FeatureOption.First(p => p.Code == "F1C. ").RepPrice = (exhFan + retFan) * multiplier.ToDecimal();
							// Each rep price is the repository list price times the multiplier,
							// which replaces what the bulk pricing step wrote for these codes.
							model.FeatureOption.First(p => p.Code == "F1D. ").RepPrice = (exhMotor + retMotor) * multiplier.ToDecimal();
							model.FeatureOption.First(p => p.Code == "F5B. ").RepPrice = suppFan * multiplier.ToDecimal();
							model.FeatureOption.First(p => p.Code == "F5C. ").RepPrice = suppMotor * multiplier.ToDecimal();

							//Supply Fan
							model.FeatureOption.First(p => p.Code == "F1C. ").CustPrice = ((exhFan + retFan) * multiplier.ToDecimal()) + ((exhFan + retFan) * multiplier.ToDecimal() * markup);
							// Customer price = rep × (1 + markup fraction). Example: exhaust 400 +
							// return 600 = 1000, multiplier 0.5, markup 0.2 gives rep 500 and
							// customer 600.
							model.FeatureOption.First(p => p.Code == "F1D. ").CustPrice = ((exhMotor + retMotor) * multiplier.ToDecimal()) + ((exhMotor + retMotor) * multiplier.ToDecimal() * markup);
							model.FeatureOption.First(p => p.Code == "F5B. ").CustPrice = (suppFan * multiplier.ToDecimal()) + (suppFan * multiplier.ToDecimal() * markup);
							model.FeatureOption.First(p => p.Code == "F5C. ").CustPrice = (suppMotor * multiplier.ToDecimal()) + (suppMotor * multiplier.ToDecimal() * markup);

							// With an empty breakdown, F22 and F23 keep the prices from the bulk
							// step.
							if (subunitPriceList.Count > 0) 
							{
								// Takes the first row whose Item1 is "Controls" and whose Item2 is
								// "Base"; a non-empty list without such a row makes ToList()[0]
								// throw.
								decimal basicControls = subunitPriceList.Where(p => p.Item1 == "Controls" && p.Item2 == "Base").ToList()[0].Item3;

								model.FeatureOption.First(p => p.Code == "F22. ").ListPrice = basicControls;
								model.FeatureOption.First(p => p.Code == "F22. ").RepPrice = basicControls * multiplier.ToDecimal();
								model.FeatureOption.First(p => p.Code == "F22. ").CustPrice = (basicControls * multiplier.ToDecimal()) + (basicControls * multiplier.ToDecimal() * markup);

								// The SPA block starts after the first row whose section contains
								// "-" and whose label contains "SPA". The summing stops at the
								// next row whose section is exactly "-". Without an SPA row nothing
								// is summed, and without a closing "-" row the summing stops at the
								// end of the list.
								int index = subunitPriceList.FindIndex(a => a.Item1.Contains("-") && a.Item2.Contains("SPA"));
								decimal spaTotal = 0;
								// Example: rows [A, ("-", "SPA…"), X 10, Y 5, ("-", …), Z] give a
								// found index of 1; summing starts at 2, adds 10 and 5, and stops
								// at index 4 with spaTotal 15.
								index++;
								while (index > 0 && index < subunitPriceList.Count && subunitPriceList[index].Item1 != "-")
								{
									spaTotal += subunitPriceList[index].Item3;
									index++;
								}

								// F23 is the SPA block sum plus the warranty price computed
								// earlier from the list subtotal.
								model.FeatureOption.First(p => p.Code == "F23. ").ListPrice = spaTotal + warrantyPrice;
								model.FeatureOption.First(p => p.Code == "F23. ").RepPrice = (spaTotal + warrantyPrice) * multiplier.ToDecimal();
								model.FeatureOption.First(p => p.Code == "F23. ").CustPrice = ((spaTotal + warrantyPrice) * multiplier.ToDecimal()) + ((spaTotal + warrantyPrice) * multiplier.ToDecimal() * markup);

							}

						}
				}



                //SA Manual Bill - L2Ls
                if (model.BaseOption[0].PartTag == "SA")
                {
                    // SA, SB, H3/V3, CF and RZ form one else-if chain, so at most one of them
                    // runs. Only the first match is used, and it runs whatever the FsType, except
                    // that the RZ branch also accepts RZ_12Wide strings.
                    var suppFan = result["Supply"]["Fan"];
                    var exhFan = result["Exhaust"]["Fan"];

                    var suppMotor = result["Supply"]["Motor"];
                    var exhMotor = result["Exhaust"]["Motor"];

                    //Supply Fan
                    model.FeatureOption.First(p => p.Code == "F1D. ").ListPrice = exhMotor;
                    // For SA, only the exhaust motor is written, on F1D, and the supply fan and
                    // supply motor go to F5B and F5C.
                    model.FeatureOption.First(p => p.Code == "F5B. ").ListPrice = suppFan;
                    model.FeatureOption.First(p => p.Code == "F5C. ").ListPrice = suppMotor;

                    model.FeatureOption.First(p => p.Code == "F1D. ").RepPrice = exhMotor * multiplier.ToDecimal();
                    model.FeatureOption.First(p => p.Code == "F5B. ").RepPrice = suppFan * multiplier.ToDecimal();
                    model.FeatureOption.First(p => p.Code == "F5C. ").RepPrice = suppMotor * multiplier.ToDecimal();

                    // Same rule as the other branches: customer = rep + rep × markup fraction.
                    model.FeatureOption.First(p => p.Code == "F1D. ").CustPrice = (exhMotor * multiplier.ToDecimal()) + (exhMotor * multiplier.ToDecimal() * markup);
                    model.FeatureOption.First(p => p.Code == "F5B. ").CustPrice = (suppFan * multiplier.ToDecimal()) + (suppFan * multiplier.ToDecimal() * markup);
                    model.FeatureOption.First(p => p.Code == "F5C. ").CustPrice = (suppMotor * multiplier.ToDecimal()) + (suppMotor * multiplier.ToDecimal() * markup);

                    if (subunitPriceList.Count > 0)
                    {
                        // Throws if the non-empty breakdown has no "Controls"/"Base" row.
                        decimal basicControls = subunitPriceList.Where(p => p.Item1 == "Controls" && p.Item2 == "Base").ToList()[0].Item3;

                        model.FeatureOption.First(p => p.Code == "F22. ").ListPrice = basicControls;
                        model.FeatureOption.First(p => p.Code == "F22. ").RepPrice = basicControls * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F22. ").CustPrice = (basicControls * multiplier.ToDecimal()) + (basicControls * multiplier.ToDecimal() * markup);

                        // FirstOrDefault on decimals gives 0 when no row has Item1 "F23", so F23
                        // then shows zero in all three price columns.
                        decimal warrantyTotal = subunitPriceList.Where(t => t.Item1 == "F23")
                                                                  .Select(t => t.Item3)
                                                                  .FirstOrDefault();

                        model.FeatureOption.First(p => p.Code == "F23. ").ListPrice = warrantyTotal;
                        model.FeatureOption.First(p => p.Code == "F23. ").RepPrice = warrantyTotal * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F23. ").CustPrice = (warrantyTotal * multiplier.ToDecimal()) + (warrantyTotal * multiplier.ToDecimal() * markup);

                    }
                }

                //SB Manual Bill
                else if (model.BaseOption[0].PartTag == "SB")
                {
                    // For SB, the exhaust fan and motor are combined on F1B, and supply uses F5B
                    // and F5C as in SA.
                    var suppFan = result["Supply"]["Fan"];
                    var exhFan = result["Exhaust"]["Fan"];

                    var suppMotor = result["Supply"]["Motor"];
                    var exhMotor = result["Exhaust"]["Motor"];

                    //Supply Fan
                    model.FeatureOption.First(p => p.Code == "F1B. ").ListPrice = exhFan + exhMotor;
                    model.FeatureOption.First(p => p.Code == "F5B. ").ListPrice = suppFan;
                    model.FeatureOption.First(p => p.Code == "F5C. ").ListPrice = suppMotor;

                    model.FeatureOption.First(p => p.Code == "F1B. ").RepPrice = (exhFan + exhMotor) * multiplier.ToDecimal();
                    model.FeatureOption.First(p => p.Code == "F5B. ").RepPrice = suppFan * multiplier.ToDecimal();
                    model.FeatureOption.First(p => p.Code == "F5C. ").RepPrice = suppMotor * multiplier.ToDecimal();

                    model.FeatureOption.First(p => p.Code == "F1B. ").CustPrice = ((exhFan + exhMotor) * multiplier.ToDecimal()) + ((exhFan + exhMotor) * multiplier.ToDecimal() * markup);
                    model.FeatureOption.First(p => p.Code == "F5B. ").CustPrice = (suppFan * multiplier.ToDecimal()) + (suppFan * multiplier.ToDecimal() * markup);
                    model.FeatureOption.First(p => p.Code == "F5C. ").CustPrice = (suppMotor * multiplier.ToDecimal()) + (suppMotor * multiplier.ToDecimal() * markup);

                    if (subunitPriceList.Count > 0)
                    {
                        // Unlike the other branches, the warranty is written before the controls
                        // row is looked up. A missing controls row still throws after F23 has been
                        // updated, and model.Total stays unassigned.
                        decimal warrantyTotal = subunitPriceList.Where(t => t.Item1 == "F23")
                                                                .Select(t => t.Item3)
                                                                .FirstOrDefault();

                        model.FeatureOption.First(p => p.Code == "F23. ").ListPrice = warrantyTotal;
                        model.FeatureOption.First(p => p.Code == "F23. ").RepPrice = warrantyTotal * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F23. ").CustPrice = (warrantyTotal * multiplier.ToDecimal()) + (warrantyTotal * multiplier.ToDecimal() * markup);

                        decimal basicControls = subunitPriceList.Where(p => p.Item1 == "Controls" && p.Item2 == "Base").ToList()[0].Item3;

                        model.FeatureOption.First(p => p.Code == "F22. ").ListPrice = basicControls;
                        model.FeatureOption.First(p => p.Code == "F22. ").RepPrice = basicControls * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F22. ").CustPrice = (basicControls * multiplier.ToDecimal()) + (basicControls * multiplier.ToDecimal() * markup);

                    }
                }

                //H3 and V3 Manual Bill
                else if (model.BaseOption[0].PartTag == "H3" || model.BaseOption[0].PartTag == "V3")
                {
                    // For H3 and V3, the supply fan and motor go to F1B and F1C, and the combined
                    // exhaust fan and motor go to F19.
                    var suppFan = result["Supply"]["Fan"];
                    var exhFan = result["Exhaust"]["Fan"];

                    var suppMotor = result["Supply"]["Motor"];
                    var exhMotor = result["Exhaust"]["Motor"];

                    //Supply Fan
                    model.FeatureOption.First(p => p.Code == "F1B. ").ListPrice = suppFan;
                    model.FeatureOption.First(p => p.Code == "F1C. ").ListPrice = suppMotor;
                    model.FeatureOption.First(p => p.Code == "F19. ").ListPrice = exhFan + exhMotor;

                    model.FeatureOption.First(p => p.Code == "F1B. ").RepPrice = suppFan * multiplier.ToDecimal();
                    model.FeatureOption.First(p => p.Code == "F1C. ").RepPrice = suppMotor * multiplier.ToDecimal();
                    model.FeatureOption.First(p => p.Code == "F19. ").RepPrice = (exhFan + exhMotor) * multiplier.ToDecimal();

                    model.FeatureOption.First(p => p.Code == "F1B. ").CustPrice = (suppFan * multiplier.ToDecimal()) + (suppFan * multiplier.ToDecimal() * markup);
                    model.FeatureOption.First(p => p.Code == "F1C. ").CustPrice = (suppMotor * multiplier.ToDecimal()) + (suppMotor * multiplier.ToDecimal() * markup);
                    model.FeatureOption.First(p => p.Code == "F19. ").CustPrice = ((exhFan + exhMotor) * multiplier.ToDecimal()) + ((exhFan + exhMotor) * multiplier.ToDecimal() * markup);

                    if (subunitPriceList.Count > 0)
                    {

                        decimal warrantyTotal;

                        //terminal controls also adds Basic controls
                        if (subunitPriceList.Count > 0)
                        {

                            decimal controlTotal = subunitPriceList.Where(p => p.Item1 == "Controls" && p.Item2 == "Base").ToList()[0].Item3;

                            // Uses += rather than assignment, so F1D keeps its bulk-priced value
                            // and the controls are added on top. Example: F1D list 300 with
                            // controls 200 gives 500; the rep and customer prices grow by 200 ×
                            // multiplier and by that × (1 + markup).
                            model.FeatureOption.First(p => p.Code == "F1D. ").ListPrice += controlTotal;
                            model.FeatureOption.First(p => p.Code == "F1D. ").RepPrice += controlTotal * multiplier.ToDecimal();
                            model.FeatureOption.First(p => p.Code == "F1D. ").CustPrice += (controlTotal * multiplier.ToDecimal()) + (controlTotal * multiplier.ToDecimal() * markup);

                        }



                        // The F23 row price is 0 when the breakdown has no "F23" entry.
                        warrantyTotal = subunitPriceList.Where(t => t.Item1 == "F23")
                                                                  .Select(t => t.Item3)
                                                                  .FirstOrDefault();

                        model.FeatureOption.First(p => p.Code == "F23. ").ListPrice = warrantyTotal;
                        model.FeatureOption.First(p => p.Code == "F23. ").RepPrice = warrantyTotal * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F23. ").CustPrice = (warrantyTotal * multiplier.ToDecimal()) + (warrantyTotal * multiplier.ToDecimal() * markup);

                        int index = subunitPriceList.FindIndex(a => a.Item1.Contains("-") && a.Item2.Contains("Warranty"));
                        decimal warrantyPriceTotal = 0;

                        while (index >= 0 && index < subunitPriceList.Count && subunitPriceList[index].Item1 != "-")
                        {
                            warrantyPriceTotal += subunitPriceList[index].Item3;
                            index++;
                        }

                        // F22 takes the warranty price from GetWarrantyPrice, not a value from the
                        // sub-unit breakdown.
                        model.FeatureOption.First(p => p.Code == "F22. ").ListPrice = warrantyPrice;
                        model.FeatureOption.First(p => p.Code == "F22. ").RepPrice = warrantyPrice * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F22. ").CustPrice = (warrantyPrice * multiplier.ToDecimal()) + (warrantyPrice * multiplier.ToDecimal() * markup);


                    }
                }

                //CF Manual Bill
                else if (model.BaseOption[0].PartTag == "CF")
                {
                    if (subunitPriceList.Count > 0)
                    {
                        // CF gets no fan or motor overrides. Only the controls (on F8B) and the
                        // F22 row are repriced, and only when the breakdown is non-empty.
                        decimal controlTotal = subunitPriceList.Where(p => p.Item1 == "Controls" && p.Item2 == "Base").ToList()[0].Item3;

                        model.FeatureOption.First(p => p.Code == "F8B. ").ListPrice = controlTotal;
                        model.FeatureOption.First(p => p.Code == "F8B. ").RepPrice = controlTotal * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F8B. ").CustPrice = (controlTotal * multiplier.ToDecimal()) + (controlTotal * multiplier.ToDecimal() * markup);

                       

                        // For CF, the warranty row is keyed "F22" rather than "F23" and is written
                        // to the F22 code; it is 0 when absent.
                        decimal warrantyTotal = subunitPriceList.Where(t => t.Item1 == "F22")
                                                                  .Select(t => t.Item3)
                                                                  .FirstOrDefault();

                        model.FeatureOption.First(p => p.Code == "F22. ").ListPrice = warrantyTotal;
                        model.FeatureOption.First(p => p.Code == "F22. ").RepPrice = warrantyTotal * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F22. ").CustPrice = (warrantyTotal * multiplier.ToDecimal()) + (warrantyTotal * multiplier.ToDecimal() * markup);
                    }

                }

                //RZ is all 3


                else if (model.BaseOption[0].PartTag == "RZ" || fs.FsType == FeatureStringType.RZ_12Wide)
                {
                        // Reached for the RZ part tag, or for an RZ_12Wide feature string whose
                        // tag matched none of the earlier cases. Each airstream's fan and motor
                        // get their own codes: supply F3C/F3E, return F5C/F5E, exhaust F6C/F6E.
                        var suppFan = result["Supply"]["Fan"];
                        var retFan = result["Return"]["Fan"];
                        var exhFan = result["Exhaust"]["Fan"];

                        var suppMotor = result["Supply"]["Motor"];
                        var retMotor = result["Return"]["Motor"];
                        var exhMotor = result["Exhaust"]["Motor"];

                        //pricing wants supply first
                        model.FeatureOption.First(p => p.Code == "F3C. ").ListPrice = suppFan;
                        model.FeatureOption.First(p => p.Code == "F3E. ").ListPrice = suppMotor;
                        model.FeatureOption.First(p => p.Code == "F5C. ").ListPrice = retFan;
                        model.FeatureOption.First(p => p.Code == "F5E. ").ListPrice = retMotor;
                        model.FeatureOption.First(p => p.Code == "F6C. ").ListPrice = exhFan;
                        model.FeatureOption.First(p => p.Code == "F6E. ").ListPrice = exhMotor;

                        model.FeatureOption.First(p => p.Code == "F3C. ").RepPrice = suppFan * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F3E. ").RepPrice = suppMotor * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F5C. ").RepPrice = retFan * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F5E. ").RepPrice = retMotor * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F6C. ").RepPrice = exhFan * multiplier.ToDecimal();
                        model.FeatureOption.First(p => p.Code == "F6E. ").RepPrice = exhMotor * multiplier.ToDecimal();

                        model.FeatureOption.First(p => p.Code == "F3C. ").CustPrice = (suppFan * multiplier.ToDecimal()) + (suppFan * multiplier.ToDecimal() * markup);
                        model.FeatureOption.First(p => p.Code == "F3E. ").CustPrice = (suppMotor * multiplier.ToDecimal()) + (suppMotor * multiplier.ToDecimal() * markup);
                        model.FeatureOption.First(p => p.Code == "F5C. ").CustPrice = (retFan * multiplier.ToDecimal()) + (retFan * multiplier.ToDecimal() * markup);
                        model.FeatureOption.First(p => p.Code == "F5E. ").CustPrice = (retMotor * multiplier.ToDecimal()) + (retMotor * multiplier.ToDecimal() * markup);
                        model.FeatureOption.First(p => p.Code == "F6C. ").CustPrice = (exhFan * multiplier.ToDecimal()) + (exhFan * multiplier.ToDecimal() * markup);
                        model.FeatureOption.First(p => p.Code == "F6E. ").CustPrice = (exhMotor * multiplier.ToDecimal()) + (exhMotor * multiplier.ToDecimal() * markup);

                        // F3A, F5A and F6A are set to zero in all three price columns, overriding
                        // whatever the bulk step gave them.
                        model.FeatureOption.First(p => p.Code == "F3A. ").ListPrice = 0;
                        model.FeatureOption.First(p => p.Code == "F5A. ").ListPrice = 0;
                        model.FeatureOption.First(p => p.Code == "F6A. ").ListPrice = 0;

                        model.FeatureOption.First(p => p.Code == "F3A. ").RepPrice = 0;
                        model.FeatureOption.First(p => p.Code == "F5A. ").RepPrice = 0;
                        model.FeatureOption.First(p => p.Code == "F6A. ").RepPrice = 0;

                        model.FeatureOption.First(p => p.Code == "F3A. ").CustPrice = 0;
                        model.FeatureOption.First(p => p.Code == "F5A. ").CustPrice = 0;
                        model.FeatureOption.First(p => p.Code == "F6A. ").CustPrice = 0;
                        // Without a breakdown, F16B, F37 and F35 keep their bulk-step prices.
                        if (subunitPriceList.Count > 0)
                        {
                            //just controls now
                            decimal controlTotal = subunitPriceList.Where(p => p.Item1 == "Controls" && p.Item2 == "Base").ToList()[0].Item3;

                            // For RZ, the base controls price goes to F16B instead of F22.
                            model.FeatureOption.First(p => p.Code == "F16B. ").ListPrice = controlTotal;
                            model.FeatureOption.First(p => p.Code == "F16B. ").RepPrice = controlTotal * multiplier.ToDecimal();
                            model.FeatureOption.First(p => p.Code == "F16B. ").CustPrice = (controlTotal * multiplier.ToDecimal()) + (controlTotal * multiplier.ToDecimal() * markup);

                            // The F37 price comes from the breakdown row whose Item1 is "F37", or
                            // 0 if there is none.
                            decimal limitedWarranty = subunitPriceList.Where(t => t.Item1 == "F37")
                                                                      .Select(t => t.Item3)
                                                                      .FirstOrDefault();

                            model.FeatureOption.First(p => p.Code == "F37. ").ListPrice = limitedWarranty;
                            model.FeatureOption.First(p => p.Code == "F37. ").RepPrice = limitedWarranty * multiplier.ToDecimal();
                            model.FeatureOption.First(p => p.Code == "F37. ").CustPrice = (limitedWarranty * multiplier.ToDecimal()) + (limitedWarranty * multiplier.ToDecimal() * markup);

                            // F35 carries the warranty price computed earlier from the list
                            // subtotal.
                            model.FeatureOption.First(p => p.Code == "F35. ").ListPrice = warrantyPrice;
                            model.FeatureOption.First(p => p.Code == "F35. ").RepPrice = warrantyPrice * multiplier.ToDecimal();
                            model.FeatureOption.First(p => p.Code == "F35. ").CustPrice = (warrantyPrice * multiplier.ToDecimal()) + (warrantyPrice * multiplier.ToDecimal() * markup);

                        }
                }

                // Assigned last, so an exception anywhere above leaves Total unassigned on the
                // returned model.
                model.Total = total;
            }
            catch (Exception ee)
            {
                // The null-conditional call means that without a logger the exception is dropped
                // silently, and the caller only sees an incomplete model.
                _logger?.LogError(ee, "[GetUnitWorksheetModel]");
            }


            // The same model instance is returned on success and on failure; callers cannot tell
            // the two apart from the return value alone.
            return model;
        }
	}
}

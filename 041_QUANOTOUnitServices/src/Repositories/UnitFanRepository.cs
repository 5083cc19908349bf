/*
 * Prices supply, return and exhaust fans and their motor assemblies for a feature string, and
 * picks the fan and motor to report from engine results. GetCurrentFanAndMotorPricesForFS loops
 * over the three fan types. It takes fan prices from condition-keyed tables and calls
 * GetMotorAssemblyPrice for each motor figure, which combines base and extra motor prices with VFD
 * pricing. The three Set...FanData methods write the chosen fan, motor, drive type and a per-fan
 * candidate list back through ref parameters. All price lookups go through the injected ecat
 * repository, and the optional service provider only supplies a logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain.Enum;
using Microsoft.Extensions.DependencyInjection;
using QUANOTO.Unit.Services.Services;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.FeatureStrings;
using QUANOTO.DataAccess.Repository.Models.IO;
using Microsoft.Extensions.Logging;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Models;

namespace QUANOTO.Unit.Services.Repositories
{
    public class UnitFanRepository : IUnitFanRepository
    {
        private readonly IAAONEcatRepository _repo;
        protected IServiceProvider _serviceProvider;
        protected ILogger _logger;
        /// <summary>
        /// Without a service provider or a registered logger factory, _logger stays null, and
        /// errors caught in GetMotorAssemblyPrice go unlogged; the logger category is
        /// UnitRepository.
        /// </summary>
        public UnitFanRepository(IAAONEcatRepository repo, IServiceProvider? serviceProvider = null)
        {
            _repo = repo;
            _serviceProvider = serviceProvider;
            _logger = _serviceProvider?.GetService<ILoggerFactory>()?.CreateLogger<UnitRepository>();
        }
        #nullable enable
        /// <summary>
        /// Returns a map from fan type to Fan and Motor prices, with every entry starting at zero
        /// so that types the unit lacks still appear. Example: if the supply table lists rows A
        /// then B, and the feature string meets only B's condition at 1200 with SupplyFanQty 2, the
        /// supply Fan price is 2400.
        /// </summary>
        public Dictionary<string, Dictionary<string, decimal>> GetCurrentFanAndMotorPricesForFS(FeatureString fs)
        {
            Dictionary<string, Dictionary<string, decimal>> fanPrices = new Dictionary<string, Dictionary<string, decimal>> {
                { "Supply", new Dictionary<string, decimal> { { "Fan", decimal.Zero }, { "Motor", decimal.Zero } }},
                { "Return", new Dictionary<string, decimal> { { "Fan", decimal.Zero }, { "Motor", decimal.Zero } }},
                { "Exhaust", new Dictionary<string, decimal> { { "Fan", decimal.Zero }, { "Motor", decimal.Zero } }}
            };

            Dictionary<string, int> fanQtys = new Dictionary<string, int> {
                { "Supply", fs.UnitDetails.SupplyFanQty },
                { "Return", fs.UnitDetails.ReturnFanQty },
                { "Exhaust", fs.UnitDetails.ExhaustFanQty }
            };

            foreach (string fantype in fanPrices.Keys.ToList())
            {
                Dictionary<string, decimal> fps = _repo.GetFanPrices(new UnitTypeRec(fs.FsType.ToString(), fs.Gen), fantype);
                // The first key whose condition the feature string meets wins, so the order of the
                // returned table decides between several matches; with no match the fan price
                // stays zero.
                string? higherPricedFan = fps.Keys.FirstOrDefault(k => fs.MeetsCondition(k));
                if (higherPricedFan != null)
                {
                    fanPrices[fantype]["Fan"] = fps[higherPricedFan] * fanQtys[fantype];
                }
                // The motor price is set even when no fan price matched; GetMotorAssemblyPrice
                // returns zero for fan types the unit lacks.
                fanPrices[fantype]["Motor"] = GetMotorAssemblyPrice(fs, fantype);
            }
            return fanPrices;
        }
        /// <summary>
        /// Asks the repository for max VFD horsepower conditions keyed by this feature string's
        /// type name and generation.
        /// </summary>
        public Dictionary<string, decimal> GetMaxVfdHPConditions(FeatureString fs)
        {
            return _repo.GetMaxVfdHpConditions(new UnitTypeRec { FsType = fs.FsType.ToString(), Gen = fs.Gen });
        }
        /// <summary>
        /// Returns 0 when the fan type is not one of the three names, the unit lacks that fan, or
        /// no BASE motor row matches, and returns 777777 when any lookup throws.
        /// </summary>
        public decimal GetMotorAssemblyPrice(FeatureString fs, String fanType)
        {
            decimal motorAssemblyPrice = 0M;
            int fanQty = 0;
            int vfdQty = 0;
            String motorHpCode = "0";
            // Only Supply also requires a non-zero quantity here; for Return and Exhaust a zero
            // quantity reaches the same zero result through the fanQty check below.
            if (fanType == "Supply" && fs.UnitOptions.Has_SAFan && fs.UnitDetails.SupplyFanQty != 0)
            {
                fanQty = fs.UnitDetails.SupplyFanQty;
                vfdQty = fs.UnitDetails.SupplyVfdQuantity;
                // FeatureByName resolves the code name stored in UnitDetails to the feature
                // string's value, which then keys the horsepower and motor pricing lookups.
                motorHpCode = fs.FeatureByName(fs.UnitDetails.SupplyFanMotorSizeCode);
            }
            if (fanType == "Return" && fs.UnitOptions.Has_RAFan)
            {
                fanQty = fs.UnitDetails.ReturnFanQty;
                vfdQty = fs.UnitDetails.ReturnVfdQuantity;
                motorHpCode = fs.FeatureByName(fs.UnitDetails.ReturnFanMotorSizeCode);
            }
            if (fanType == "Exhaust" && fs.UnitOptions.Has_EAFan)
            {
                fanQty = fs.UnitDetails.ExhaustFanQty;
                vfdQty = fs.UnitDetails.ExhaustVfdQuantity;
                motorHpCode = fs.FeatureByName(fs.UnitDetails.ExhaustFanMotorSizeCode);
            }

            if (fanQty != 0)
            {
                try
                {
                    UnitTypeRec utr = new UnitTypeRec(fs.FsType.ToString(), fs.Gen);
                    Decimal vfdPricingConstant = Decimal.Zero;
                    Decimal maxVfdPricing = Decimal.Zero;
                    if (vfdQty > 0)
                    {
                        Decimal givenFanHp = _repo.GetFanHorsepower(utr, fanType, motorHpCode);
                        // Splits the total fan horsepower across the VFDs, so 5 hp fans, 3 fans
                        // and 2 VFDs give 7.5 hp per VFD, which sets the minimum VFD size looked
                        // up next.
                        Decimal partHP = (givenFanHp * fanQty) / vfdQty;
                        Decimal minVfdHP = _repo.GetMinVFDHorsepower(utr, partHP);
                        // Only rows whose condition matches count, and the highest VFD price wins,
                        // with that same row's extra price covering the fans beyond the VFD count.
                        // Example: 2 VFDs, 3 fans and a best row of 1000 with extra 200 give
                        // 2*1000 + 1*200 = 2200.
                        foreach ((var fc, Decimal vfdPricing, Decimal extraVfdPricing) in _repo.GetVFDPricing(utr, minVfdHP))
                        {
                            if (fs.MeetsCondition(fc))
                            {
                                if (vfdPricing > maxVfdPricing)
                                {
                                    maxVfdPricing = vfdPricing;
                                    vfdPricingConstant = (vfdQty * maxVfdPricing) + (fanQty - vfdQty) * extraVfdPricing;
                                }
                            }
                        }
                    }
                    // When no VFD row matched, the zero becomes the 888888 marker, and if vfdQty
                    // is above zero that marker is added into the final price.
                    vfdPricingConstant = vfdPricingConstant == decimal.Zero ? 888888 : vfdPricingConstant;

                    List<(string FeatureCode, string SizeString, decimal PricingValue)> partMotorPricing = _repo.GetFanMotorPricing(utr, motorHpCode, fanType);

                    Decimal bhp = decimal.Zero;
                    Decimal xhp = decimal.Zero;
                    // BASE rows compete and only the highest price is kept, while every other
                    // matching row adds on as an extra.
                    foreach ((string fc, string ss, Decimal pr) in partMotorPricing)
                    {
                        if (fs.MeetsCondition(fc))
                        {
                            if (ss.Equals("BASE", StringComparison.CurrentCultureIgnoreCase))
                            {
                                bhp = pr > bhp ? pr : bhp;
                            }
                            else
                            {
                                xhp += pr;
                            }
                        }
                    }
                    // With no matching BASE row the price stays 0 rather than being built from
                    // extras alone. Example: base 500, extras 150 and 2 fans give (500+150)*2 =
                    // 1300 before VFD pricing.
                    bhp = bhp == decimal.Zero ? 888888 : bhp;
                    if (bhp != 888888)
                    {
                        motorAssemblyPrice = (bhp + xhp) * fanQty;
                        if (vfdQty > 0)
                        {
                            motorAssemblyPrice += vfdPricingConstant;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure in the lookups yields the 777777 marker instead of propagating
                    // the exception.
                    _logger?.LogError(e, "[GetMotorAssemblyPrice]");
                    motorAssemblyPrice = 777777.00M;
                }
            }
            return motorAssemblyPrice;
        }

        /// <summary>
        /// Does nothing when the engine returned no exhaust fans, leaving every ref argument as
        /// passed in. Otherwise it picks the fan matching the unit's fan feature value, full-width
        /// option and quantity, or else the first fan.
        /// </summary>
        public void SetExhaustFanData(EngineResult engineResult, UnitBase unit, ref Fan exhaustFan, ref Motor? exhaustMotor, ref bool isExhaustBeltDriven, ref List<Fan>? exhaustFanList)
        {
            if (engineResult.FansExhaustAir is not null)
            {
                var ef = engineResult.FansExhaustAir.FirstOrDefault(x => unit.FeatureString.FeatureByName(x.Fan.FanFeatureCode1) == x.Fan.FanFeatureValue1 && unit.FeatureString.UnitOptions.Has_FullWidthExhaustFan == x.Fan.IsFullWidthFan && unit.FeatureString.UnitDetails.ExhaustFanQty == x.Fan.Quantity)
            ?? engineResult.FansExhaustAir.FirstOrDefault();  // fallback to first if no exact match

                // If the exhaust list is empty, ef is null and First() throws
                // InvalidOperationException.
                exhaustFan = ef != null ? ef.ToFan() : engineResult.FansExhaustAir!.First().ToFan();
                // SingleOrDefault throws if more than one motor matches both size and type
                // exactly.
                var em = ef?.MotorList.SingleOrDefault(x => unit.FeatureString.FeatureByName(x.MotorSizeFeatureCode) == x.MotorSizeFeatureValue && unit.FeatureString.FeatureByName(x.MotorTypeFeatureCode) == x.MotorTypeFeatureValue);
                // Without a matching motor, the first motor of the first listed fan is reported,
                // and index 0 is used for ef's output.
                exhaustMotor = em == null ? engineResult.FansExhaustAir!.First().MotorList.First().ToMotor() : em.ToMotor();
                int emi = em == null ? 0 : ef!.MotorList.IndexOf(em);
                exhaustFan.UpdateFanOutput(ef, emi);

                isExhaustBeltDriven = ef?.FanDrive == FanDriveType.Belt;
                // The list is rebuilt from every exhaust fan, and here the motor type matches when
                // the listed value contains the unit's value, a looser test than the exact match
                // used for the chosen motor above.
                exhaustFanList = new List<Fan>();
                foreach (var efa in engineResult.FansExhaustAir)
                {
                    Fan ff = efa.ToFan();
                    em = efa?.MotorList.SingleOrDefault(x => unit.FeatureString.FeatureByName(x.MotorSizeFeatureCode) == x.MotorSizeFeatureValue && x.MotorTypeFeatureValue.Contains(unit.FeatureString.FeatureByName(x.MotorTypeFeatureCode)));
                    // Index 0 stands in when no motor matches.
                    emi = em == null ? 0 : efa!.MotorList.IndexOf(em);
                    if (emi >= 0)
                    {
                        ff.UpdateFanOutput(efa, emi);
                        exhaustFanList.Add(ff);
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same selection as the exhaust version, with the return fan list, the full-width
        /// return option and ReturnFanQty; a null FansReturnAir leaves the ref arguments unchanged.
        /// </summary>
        public void SetReturnFanData(EngineResult engineResult, UnitBase unit, ref Fan returnFan, ref Motor? returnMotor, ref bool isReturnBeltDriven, ref List<Fan>? returnFanList)
        {
            if (engineResult.FansReturnAir is not null)
            {
                var rf = engineResult.FansReturnAir.FirstOrDefault(x => unit.FeatureString.FeatureByName(x.Fan.FanFeatureCode1) == x.Fan.FanFeatureValue1 && unit.FeatureString.UnitOptions.Has_FullWidthReturnFan == x.Fan.IsFullWidthFan && unit.FeatureString.UnitDetails.ReturnFanQty == x.Fan.Quantity)
                    ?? engineResult.FansReturnAir.FirstOrDefault();  // fallback to first if no exact match
                returnFan = rf != null ? rf.ToFan() : engineResult.FansReturnAir!.First().ToFan();
                var rm = rf?.MotorList.SingleOrDefault(x => unit.FeatureString.FeatureByName(x.MotorSizeFeatureCode) == x.MotorSizeFeatureValue && unit.FeatureString.FeatureByName(x.MotorTypeFeatureCode) == x.MotorTypeFeatureValue);
                returnMotor = rm == null ? engineResult.FansReturnAir!.First().MotorList.First().ToMotor() : rm.ToMotor();
                int rmi = rm == null ? 0 : rf!.MotorList.IndexOf(rm);
                returnFan.UpdateFanOutput(rf, rmi);
                isReturnBeltDriven = rf?.FanDrive == FanDriveType.Belt;
                returnFanList = new List<Fan>();
                // Each return fan gets its matching motor by the containment test on motor type,
                // or index 0 when none matches.
                foreach (var rfa in engineResult.FansReturnAir)
                {
                    Fan ff = rfa.ToFan();
                    rm = rfa?.MotorList.SingleOrDefault(x => unit.FeatureString.FeatureByName(x.MotorSizeFeatureCode) == x.MotorSizeFeatureValue && x.MotorTypeFeatureValue.Contains(unit.FeatureString.FeatureByName(x.MotorTypeFeatureCode)));
                    rmi = rm == null ? 0 : rfa!.MotorList.IndexOf(rm);
                    if (rmi >= 0)
                    {
                        ff.UpdateFanOutput(rfa, rmi);
                        returnFanList.Add(ff);
                    }
                }
            }
        }
        /// <summary>
        /// Unlike the return and exhaust versions, this does not check FansSupplyAir for null and
        /// does not create supplyFanList. The caller must pass a non-null list, and entries are
        /// appended to whatever it already holds.
        /// </summary>
        public void SetSupplyFanData(EngineResult engineResult, UnitBase unit, ref Fan supplyFan, ref Motor? supplyMotor, ref bool isSupplyBeltDriven, ref List<Fan>? supplyFanList)
        {
            var sf = engineResult.FansSupplyAir.FirstOrDefault(x => unit.FeatureString.FeatureByName(x.Fan.FanFeatureCode1) == x.Fan.FanFeatureValue1 && unit.FeatureString.UnitOptions.Has_FullWidthSupplyFan == x.Fan.IsFullWidthFan && unit.FeatureString.UnitDetails.SupplyFanQty == x.Fan.Quantity)
                ?? engineResult.FansSupplyAir.FirstOrDefault();  // fallback to first if no exact match
            // The chosen supply motor uses the containment test on motor type, not the exact match
            // used for return and exhaust.
            var sm = sf?.MotorList.SingleOrDefault(x => unit.FeatureString.FeatureByName(x.MotorSizeFeatureCode) == x.MotorSizeFeatureValue && x.MotorTypeFeatureValue.Contains(unit.FeatureString.FeatureByName(x.MotorTypeFeatureCode)));
            // An empty supply list makes First() throw.
            supplyFan = sf == null ? engineResult.FansSupplyAir.First().ToFan() : sf.ToFan();
            supplyMotor = sm == null ? engineResult.FansSupplyAir.First().MotorList.First().ToMotor() : sm.ToMotor();
            int smi = sm == null ? 0 : sf!.MotorList.IndexOf(sm);
            supplyFan.UpdateFanOutput(sf, smi);

            isSupplyBeltDriven = sf?.FanDrive == FanDriveType.Belt;
            foreach (var sfa in engineResult.FansSupplyAir)
            {
                Fan ff = sfa.ToFan();
                sm = sfa?.MotorList.SingleOrDefault(x => unit.FeatureString.FeatureByName(x.MotorSizeFeatureCode) == x.MotorSizeFeatureValue && x.MotorTypeFeatureValue.Contains(unit.FeatureString.FeatureByName(x.MotorTypeFeatureCode)));
                smi = sm == null ? 0 : sfa!.MotorList.IndexOf(sm);
                if (smi >= 0)
                {
                    ff.UpdateFanOutput(sfa, smi);
                    supplyFanList.Add(ff);
                }
            }           
        }
    }
}

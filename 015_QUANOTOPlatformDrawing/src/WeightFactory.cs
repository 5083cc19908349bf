/*
 * Computes a unit's shipping weight, operating weight, centre of gravity and the load at each of
 * four corners. Work starts at GetWeightPackage, which builds a factory in one of two modes: one
 * sums weight details directly against database dimensions, the other distributes the details into
 * drawing blocks and combines the block moments. In both modes GetData must run first. It loads
 * the weight definitions, fetches only the compressor, fan and piping data that those definitions
 * ask for, and fills in the looked-up weights. The private fields hold that loaded state for the
 * lookup methods that run afterwards.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using System.Text;

namespace QUANOTO.Platform.Drawing
{
    /// <summary>
    /// Each instance serves a single calculation. The fields are filled by GetData and read by the
    /// weight lookups and package builders, so an instance is built, used once through one of the
    /// two package methods, and then discarded.
    /// </summary>
    internal class WeightFactory
    {
        /// <summary>
        /// The feature string whose options, unit details and full string drive every query and
        /// flag check below.
        /// </summary>
        private readonly FeatureString Fs;
        private readonly PerformanceDAO Dao;
        /// <summary>
        /// When true, dimensions come from the drawing blocks and Dimensions is never loaded, so
        /// only the block-based path may run with this set.
        /// </summary>
        private readonly bool DimensionsFromBlocks;
        /// <summary>
        /// May be null on the weight-detail path. The block-based path enumerates it and indexes
        /// its first block, so that path needs a non-empty collection.
        /// </summary>
        private readonly DrawingBlocks Blocks;

        // General
        private List<ModelDx> Systems;
        /// <summary>
        /// Filled only for condensing-unit-only units, in place of Systems. GetWeightCompressor
        /// walks whichever of the two lists the same option flags selected.
        /// </summary>
        private List<ModelDxCondensingUnit> SystemsCu;
        /// <summary>
        /// Compressor data keyed by compressor model, holding one entry per distinct model even
        /// when several systems share a model.
        /// </summary>
        private Dictionary<string, CompressorData> Compressors;

        // Supply fan (SF)
        private FanAssemblyData SupplyFan;
        /// <summary>
        /// Every VFD whose MaxHorsePower covers the required per-VFD horsepower, ordered smallest
        /// first. The first entry is kept in the next field.
        /// </summary>
        private List<VfdDefinition> SupplyFanMotorVfds;
        private VfdDefinition SupplyFanMotorVfd;
        /// <summary>
        /// Number of supply fans. Both the motor weight and the wheel weight are multiplied by it.
        /// </summary>
        private int SupplyFanQuantity;
        private double SupplyFanMotorHorsePower;
        /// <summary>
        /// Number of supply VFDs. It divides the total motor horsepower when sizing a VFD and
        /// multiplies the VFD weight. Zero skips VFD sizing altogether.
        /// </summary>
        private int SupplyFanMotorVfdQuantity;

        // Return fan (RF)
        private FanAssemblyData ReturnFan;
        private List<VfdDefinition> ReturnFanMotorVfds;
        private VfdDefinition ReturnFanMotorVfd;
        private int ReturnFanQuantity;
        private double ReturnFanMotorHorsePower;
        private int ReturnFanMotorVfdQuantity;

        // Exhaust fan (EF)
        private FanAssemblyData ExhaustFan;
        private List<VfdDefinition> ExhaustFanMotorVfds;
        private VfdDefinition ExhaustFanMotorVfd;
        private int ExhaustFanQuantity;
        private double ExhaustFanMotorHorsePower;
        private int ExhaustFanMotorVfdQuantity;

        /// <summary>
        /// Loaded only when DimensionsFromBlocks is false. GetWeightsFromWeightDetails reads it for
        /// the CG offset and the unit size.
        /// </summary>
        private UnitDimension Dimensions;
        /// <summary>
        /// One entry per weight definition, in database order. Lookup weights are written into
        /// these objects, and the same instances are copied into the package's WeightDetails list.
        /// </summary>
        private List<WeightDetail> Details;
        /// <summary>
        /// Loaded only when some detail asks for a piping or piping-water weight.
        /// </summary>
        private List<PipingPackageDefinition> PipingPackages;

        /// <summary>
        /// Private, so instances come only from the static Create methods, which set the
        /// dimensions-from-blocks flag to match the path they then call.
        /// </summary>
        private WeightFactory(FeatureString fs, PerformanceDAO dao, bool dimensionsFromBlocks, DrawingBlocks blocks = null)
        {
            Fs = fs;
            Dao = dao;
            DimensionsFromBlocks = dimensionsFromBlocks;
            Blocks = blocks;
        }

        #region Get Data
        /// <summary>
        /// Later steps depend on this order: details are created first, then the data each lookup
        /// type needs is fetched, and only then are the lookup weights assigned.
        /// </summary>
        private void GetData()
        {
            if (!DimensionsFromBlocks)
            {
                // Skipped in block mode, because the block path takes its sizes from the drawing
                // blocks.
                Dimensions = Dao.GetUnitDimensions(Fs);
            }

            var weightDefinitionsAll = Dao.GetWeights(Fs);
            var needCompressorData = false;
            var needFanData = false;
            var needPipingData = false;

            // The flags below record in one pass whether any detail needs compressor, fan or
            // piping data, so unrelated queries are never run.
            Details = new List<WeightDetail>(weightDefinitionsAll.Count);
            foreach (var weightDefinition in weightDefinitionsAll)
            {
                var detail = new WeightDetail(weightDefinition);
                Details.Add(detail);

                needCompressorData = needCompressorData || detail.WeightLookup == WeightType.Compressor;
                // All nine fan lookup types share one flag. If any of them appears, the supply,
                // return and exhaust fan data are all fetched, each still gated by its own fan
                // option.
                needFanData = needFanData ||
                    detail.WeightLookup == WeightType.SupplyFanMotor ||
                    detail.WeightLookup == WeightType.SupplyFanMotorVfd ||
                    detail.WeightLookup == WeightType.SupplyFanWheel ||
                    detail.WeightLookup == WeightType.ReturnFanMotor ||
                    detail.WeightLookup == WeightType.ReturnFanMotorVfd ||
                    detail.WeightLookup == WeightType.ReturnFanWheel ||
                    detail.WeightLookup == WeightType.ExhaustFanMotor ||
                    detail.WeightLookup == WeightType.ExhaustFanMotorVfd ||
                    detail.WeightLookup == WeightType.ExhaustFanWheel;
                needPipingData = needPipingData ||
                    detail.WeightLookup == WeightType.Piping ||
                    detail.WeightLookup == WeightType.PipingWater;
            }

            if (needCompressorData)
            {
                GetCompressorData();
            }

            if (needFanData)
            {
                GetSupplyFanData();
                GetReturnFanData();
                GetExhaustFanData();
            }

            if (needPipingData)
            {
                PipingPackages = Dao.GetPipingPackage(Fs);
            }

            // If no lookup data was needed, every detail keeps the weight it was given from its
            // definition. This also avoids the default branch of the lookup switch throwing for
            // unknown types.
            if (needCompressorData || needFanData || needPipingData)
            {
                foreach (var detail in Details)
                {
                    // Details with no lookup type keep their stored weight. Every other type is
                    // resolved from the data fetched above.
                    if (detail.WeightLookup != WeightType.None)
                    {
                        GetWeightDetailLookup(detail);
                    }
                }
            }
        }

        /// <summary>
        /// Condensing-unit-only takes precedence over compressorized cooling. If neither option is
        /// set, Compressors stays null.
        /// </summary>
        private void GetCompressorData()
        {
            if (Fs.UnitOptions.Has_CondensingUnitOnly)
            {
                SystemsCu = Dao.GetModelDxCondensingUnit(Fs);
                Compressors = new Dictionary<string, CompressorData>(SystemsCu.Count);
                foreach (var system in SystemsCu)
                {
                    // Keeps the first CompressorData seen for each model. Later systems with the
                    // same model reuse that entry instead of overwriting it.
                    if (!Compressors.ContainsKey(system.CompressorModel))
                    {
                        Compressors[system.CompressorModel] = system.CompressorData;
                    }
                }
            }
            else if (Fs.UnitOptions.Has_CompressorizedCooling)
            {
                Systems = Dao.GetModelDx(Fs);
                Compressors = new Dictionary<string, CompressorData>(Systems.Count);
                foreach (var system in Systems)
                {
                    if (!Compressors.ContainsKey(system.CompressorModel))
                    {
                        Compressors[system.CompressorModel] = system.CompressorData;
                    }
                }
            }
        }

        /// <summary>
        /// Fetches fan data only when the unit has a supply fan. Otherwise the supply fields keep
        /// their defaults.
        /// </summary>
        private void GetSupplyFanData()
        {
            if (Fs.UnitOptions.Has_SAFan)
            {
                SupplyFan = Dao.GetFanAssemblyData_Single(Fs, FanScopeEnum.SupplyFan);
                SupplyFanQuantity = Fs.UnitDetails.SupplyFanQty;
                SupplyFanMotorHorsePower = Fs.UnitDetails.SupplyMotorHorsepower;
                SupplyFanMotorVfdQuantity = Fs.UnitDetails.SupplyVfdQuantity;
                if (SupplyFanMotorVfdQuantity > 0)
                {
                    var qty = SupplyFanQuantity;
                    // Horsepower each VFD must carry is motor hp × fan count ÷ VFD count. For
                    // example, 10 hp × 2 fans ÷ 1 VFD needs 20 hp, so the smallest VFD rated at 20
                    // hp or more is chosen.
                    var hpVfd = SupplyFanMotorHorsePower * qty / SupplyFanMotorVfdQuantity;
                    SupplyFanMotorVfds = Dao.GetVfds(Fs)
                        .Where(v => v.MaxHorsePower >= hpVfd)
                        .OrderBy(v => v.MaxHorsePower)
                        .ToList();

                    // An empty candidate list means no VFD is large enough. The calculation stops
                    // with a data exception naming the supply fan.
                    if (SupplyFanMotorVfds.Count == 0)
                    {
                        throw new DataNullException(Fs, $"Could not find the correct size of {FanScopeEnum.SupplyFan} fan VFD for the weight calculation.");
                    }

                    // The list is ordered by rating, so the first entry is the smallest VFD that
                    // still covers the load.
                    SupplyFanMotorVfd = SupplyFanMotorVfds.First();
                }
            }
        }

        /// <summary>
        /// Same sizing rule as the supply fan, applied to the return fan quantity, horsepower and
        /// VFD count.
        /// </summary>
        private void GetReturnFanData()
        {
            if (Fs.UnitOptions.Has_RAFan)
            {
                ReturnFan = Dao.GetFanAssemblyData_Single(Fs, FanScopeEnum.ReturnFan);
                ReturnFanQuantity = Fs.UnitDetails.ReturnFanQty;
                ReturnFanMotorHorsePower = Fs.UnitDetails.ReturnMotorHorsepower;
                ReturnFanMotorVfdQuantity = Fs.UnitDetails.ReturnVfdQuantity;
                if (ReturnFanMotorVfdQuantity > 0)
                {
                    var qty = ReturnFanQuantity;
                    var hpVfd = ReturnFanMotorHorsePower * qty / ReturnFanMotorVfdQuantity;
                    ReturnFanMotorVfds = Dao.GetVfds(Fs)
                        .Where(v => v.MaxHorsePower >= hpVfd)
                        .OrderBy(v => v.MaxHorsePower)
                        .ToList();

                    if (ReturnFanMotorVfds.Count == 0)
                    {
                        throw new DataNullException(Fs, $"Could not find the correct size of {FanScopeEnum.ReturnFan} fan VFD for the weight calculation.");
                    }

                    ReturnFanMotorVfd = ReturnFanMotorVfds.First();
                }
            }
        }

        /// <summary>
        /// Same sizing rule as the supply fan, applied to the exhaust fan fields.
        /// </summary>
        private void GetExhaustFanData()
        {
            if (Fs.UnitOptions.Has_EAFan)
            {
                ExhaustFan = Dao.GetFanAssemblyData_Single(Fs, FanScopeEnum.ExhaustFan);
                ExhaustFanQuantity = Fs.UnitDetails.ExhaustFanQty;
                ExhaustFanMotorHorsePower = Fs.UnitDetails.ExhaustMotorHorsepower;
                ExhaustFanMotorVfdQuantity = Fs.UnitDetails.ExhaustVfdQuantity;
                if (ExhaustFanMotorVfdQuantity > 0)
                {
                    var qty = ExhaustFanQuantity;
                    var hpVfd = ExhaustFanMotorHorsePower * qty / ExhaustFanMotorVfdQuantity;
                    ExhaustFanMotorVfds = Dao.GetVfds(Fs)
                        .Where(v => v.MaxHorsePower >= hpVfd)
                        .OrderBy(v => v.MaxHorsePower)
                        .ToList();

                    if (ExhaustFanMotorVfds.Count == 0)
                    {
                        throw new DataNullException(Fs, $"Could not find the correct size of {FanScopeEnum.ExhaustFan} fan VFD for the weight calculation.");
                    }

                    ExhaustFanMotorVfd = ExhaustFanMotorVfds.First();
                }
            }
        }

        /// <summary>
        /// Maps each lookup type to its calculation and overwrites the detail's weight. Any type
        /// not listed here throws, so a new lookup type needs a case added.
        /// </summary>
        private void GetWeightDetailLookup(WeightDetail detail)
        {
            switch (detail.WeightLookup)
            {
                case WeightType.SupplyFanMotor:
                    detail.Weight = GetWeightFanMotor(FanScopeEnum.SupplyFan);
                    break;
                case WeightType.SupplyFanMotorVfd:
                    detail.Weight = GetWeightFanMotorVfd(FanScopeEnum.SupplyFan);
                    break;
                case WeightType.SupplyFanWheel:
                    detail.Weight = GetWeightFanBlower(FanScopeEnum.SupplyFan);
                    break;
                case WeightType.ReturnFanMotor:
                    detail.Weight = GetWeightFanMotor(FanScopeEnum.ReturnFan);
                    break;
                case WeightType.ReturnFanMotorVfd:
                    detail.Weight = GetWeightFanMotorVfd(FanScopeEnum.ReturnFan);
                    break;
                case WeightType.ReturnFanWheel:
                    detail.Weight = GetWeightFanBlower(FanScopeEnum.ReturnFan);
                    break;
                case WeightType.ExhaustFanMotor:
                    detail.Weight = GetWeightFanMotor(FanScopeEnum.ExhaustFan);
                    break;
                case WeightType.ExhaustFanMotorVfd:
                    detail.Weight = GetWeightFanMotorVfd(FanScopeEnum.ExhaustFan);
                    break;
                case WeightType.ExhaustFanWheel:
                    detail.Weight = GetWeightFanBlower(FanScopeEnum.ExhaustFan);
                    break;
                case WeightType.Compressor:
                    detail.Weight = GetWeightCompressor();
                    break;
                case WeightType.Piping:
                    detail.Weight = GetWeightPiping(false);
                    break;
                case WeightType.PipingWater:
                    detail.Weight = GetWeightPiping(true);
                    break;
                default:
                    throw new NotImplementedException($"Lookup case {detail.WeightLookup} has not been defined.");
            }
        }

        /// <summary>
        /// Adds up piping weight across every piping package. With waterOnly true it sums each
        /// component's water weight instead of its own weight.
        /// </summary>
        private double GetWeightPiping(bool waterOnly = false)
        {
            // Scans component slots 1 to 12 for one branch type. A slot counts only when its
            // quantity is found, and its component then adds quantity × weight. The branch total
            // is multiplied by the number of branches.
            double GetBranchWeight(PipingPackageDefinition package, string type, int branches, bool waterOnly)
            {
                var w = 0D;
                for (var i = 1; i <= 12; i++)
                {
                    if (package.GetPipingComponentQuantity($"Item{i}Quantity{type}", out var qty))
                    {
                        package.GetPipingComponent($"Item{i}Component{type}", out var comp);
                        w += qty * (waterOnly ? comp.WeightWater : comp.Weight);
                    }
                }
                // For example, two slots of 3 × 4 and 1 × 10 give 22 per branch. With three
                // parallel branches that becomes 66.
                return w * branches;
            }


            var weight = 0D;
            foreach (var pkg in PipingPackages)
            {
                // Series piping is always counted once per package.
                weight += GetBranchWeight(pkg, "Series", 1, waterOnly);
                // Parallel piping is added only when the package defines a branch quantity. A
                // defined value of zero adds nothing.
                if (pkg.ParallelBranchQuantity.HasValue)
                {
                    var branches = pkg.ParallelBranchQuantity.GetValueOrDefault();
                    weight += GetBranchWeight(pkg, "Parallel", branches, waterOnly);
                }
            }

            return weight;
        }

        /// <summary>
        /// Adds one compressor weight per system. Two systems with the same model therefore count
        /// that model's weight twice, even though the data is held only once in Compressors.
        /// </summary>
        private double GetWeightCompressor()
        {
            // Takes the weight from the first matching arrangement, checked in this order: vapour
            // injection, tandem, staged, single compressor. A tandem adds the first entry of each
            // of its two compressor lists, and missing weights count as zero.
            double GetWeightCompressor(CompressorData data)
            {
                var w = 0D;
                if (data.HasVaporInjection)
                {
                    w += data.VaporInjection.Cooling.FirstOrDefault()?.Weight ?? 0;
                }
                else if (data.HasTandem)
                {
                    w += data.Tandem.Compressor1.FirstOrDefault()?.Weight ?? 0;
                    w += data.Tandem.Compressor2.FirstOrDefault()?.Weight ?? 0;
                }
                else if (data.HasStaged)
                {
                    w += data.Staged.FirstOrDefault()?.Weight ?? 0;
                }
                else if (data.HasCompressor)
                {
                    w += data.Compressor.Weight ?? 0;
                }
                else
                {
                    // Data with none of the four arrangements stops the calculation instead of
                    // returning zero.
                    throw new NotImplementedException($"Could not find compressor definition for {data.Model} to get the weight.");
                }

                return w;
            }

            var weight = 0D;
            // Uses the same option precedence as GetCompressorData, so the list walked here is the
            // one that filled Compressors.
            if (Fs.UnitOptions.Has_CondensingUnitOnly)
            {
                foreach (var system in SystemsCu)
                {
                    weight += GetWeightCompressor(Compressors[system.CompressorModel]);
                }
            }
            else if (Fs.UnitOptions.Has_CompressorizedCooling)
            {
                foreach (var system in Systems)
                {
                    weight += GetWeightCompressor(Compressors[system.CompressorModel]);
                }
            }

            return weight;
        }

        /// <summary>
        /// Weight of the first listed motor times the fan count. With no motor listed the result is
        /// zero, for example 120 × 2 fans gives 240.
        /// </summary>
        private double GetWeightFanMotor(FanScopeEnum application)
        {
            MotorDefinition motor;
            int quantity;
            switch (application)
            {
                case FanScopeEnum.SupplyFan:
                    (motor, quantity) = (SupplyFan.Motors.FirstOrDefault(), SupplyFanQuantity);
                    break;
                case FanScopeEnum.ReturnFan:
                    (motor, quantity) = (ReturnFan.Motors.FirstOrDefault(), ReturnFanQuantity);
                    break;
                case FanScopeEnum.ExhaustFan:
                    (motor, quantity) = (ExhaustFan.Motors.FirstOrDefault(), ExhaustFanQuantity);
                    break;
                default:
                    throw new NotImplementedException("Case not set for fan motor weight.");
            }

            return (motor?.Weight ?? 0) * quantity;
        }

        /// <summary>
        /// Fan wheel weight times the fan count. A null wheel weight counts as zero.
        /// </summary>
        private double GetWeightFanBlower(FanScopeEnum application)
        {
            FanAssemblyData data;
            int quantity;
            switch (application)
            {
                case FanScopeEnum.SupplyFan:
                    (data, quantity) = (SupplyFan, SupplyFanQuantity);
                    break;
                case FanScopeEnum.ReturnFan:
                    (data, quantity) = (ReturnFan, ReturnFanQuantity);
                    break;
                case FanScopeEnum.ExhaustFan:
                    (data, quantity) = (ExhaustFan, ExhaustFanQuantity);
                    break;
                default:
                    throw new NotImplementedException("Case not set for fan wheel weight.");
            }

            return (data.Fan.Weight ?? 0) * quantity;
        }

        /// <summary>
        /// VFD weight times the VFD count. When the VFD count was zero no VFD was chosen, the field
        /// stays null, and the result is zero.
        /// </summary>
        private double GetWeightFanMotorVfd(FanScopeEnum application)
        {
            int quantity;
            VfdDefinition vfd;
            switch (application)
            {
                case FanScopeEnum.SupplyFan:
                    (quantity, vfd) = (SupplyFanMotorVfdQuantity, SupplyFanMotorVfd);
                    break;
                case FanScopeEnum.ReturnFan:
                    (quantity, vfd) = (ReturnFanMotorVfdQuantity, ReturnFanMotorVfd);
                    break;
                case FanScopeEnum.ExhaustFan:
                    (quantity, vfd) = (ExhaustFanMotorVfdQuantity, ExhaustFanMotorVfd);
                    break;
                default:
                    throw new NotImplementedException("Case not set for fan motor VFD weight.");
            }

            return (vfd?.Weight ?? 0) * quantity;
        }
        #endregion

        #region Create weight package objects
        /// <summary>
        /// Block-mode builder. Each weight detail is folded into the drawing block whose type
        /// matches it, and the block moments are then combined into a unit CG and corner loads.
        /// </summary>
        private WeightPackage CreateWeightPackageFromUnitBlocks()
        {
            GetData();

            // The block debug text is built before the details are folded in, so it shows each
            // block's weights and CG as they were loaded.
            var package = new WeightPackage
            {
                DrawingBlocks = Blocks,
                DebugString = BuildDebugStringDrawingBlocks(Blocks),
                ShippingWeight = 0,
                OperatingWeight = 0,
                FeatureString = Fs.FullFeatureString,
                WeightDetails = Details.ToList(),
            };

            // Details whose block type matches no drawing block are gathered here and added to the
            // totals separately.
            var block = new DrawingBlock("MagicCgBlock")
            {
                WeightOperating = 0D,
                WeightShipping = 0D,
            };

            foreach (var weightDetail in Details)
            {
                // Block types are matched without regard to case. A detail with no block type
                // matches no block and falls into the catch-all block.
                var tempBlock = Blocks.FirstOrDefault(b => b.Type.ToUpper() == weightDetail.BlockType?.ToUpper());
                UpdateBlockWeightFromWeightDetail(tempBlock ?? block, weightDetail);
            }

            // Accumulates weight × position for every block, so that dividing by the total
            // operating weight gives the combined CG.
            var momentCg = new Point3D();
            foreach (var pkgBlock in Blocks)
            {
                // Block CGs are local to each block, so plan placement is added to put X and Y in
                // drawing coordinates. Z likewise adds each block's elevation placement.
                momentCg.X += (pkgBlock.CgOperating_in.X + pkgBlock.PlanPlacement.X) * pkgBlock.WeightOperating;
                momentCg.Y += (pkgBlock.CgOperating_in.Y + pkgBlock.PlanPlacement.Y) * pkgBlock.WeightOperating;
                momentCg.Z += (pkgBlock.CgOperating_in.Z + pkgBlock.ElevPlacement.Y) * pkgBlock.WeightOperating;
                package.OperatingWeight += pkgBlock.WeightOperating;
                package.ShippingWeight += pkgBlock.WeightShipping;
            }

            // The catch-all block's CG is still NaN if no detail was ever folded into it. In that
            // case its moment is skipped, while its weights, which are then zero, are still added
            // below.
            if (!double.IsNaN(block.CgOperating_in.X))
            {
                momentCg.X += block.CgOperating_in.X * block.WeightOperating;
                momentCg.Y += block.CgOperating_in.Y * block.WeightOperating;
                momentCg.Z += block.CgOperating_in.Z * block.WeightOperating;
            }
            package.OperatingWeight += block.WeightOperating;
            package.ShippingWeight += block.WeightShipping;

            //Find Cg relative to block 0
            package.Cg.X = momentCg.X / package.OperatingWeight;
            package.Cg.Y = momentCg.Y / package.OperatingWeight;
            package.Cg.Z = momentCg.Z / package.OperatingWeight;
            package.OperatingWeight = Math.Round(package.OperatingWeight);
            package.ShippingWeight = Math.Round(package.ShippingWeight);

            //Set Cg relative to building
            package.Cg.X -= Blocks[0].PlanPlacement.X;
            package.Cg.Y -= Blocks[0].PlanPlacement.Y;
            package.Cg.Z -= Blocks[0].ElevPlacement.Y;

            package.UnitHeight_in = Blocks.UnitHeight_in;
            package.UnitLength_in = Blocks.UnitLength_in;
            package.UnitWidth_in = Blocks.UnitWidth_in;
            package.AirTunnelLength_in = Blocks.AirTunnelLength_in;
            package.Corner1Weight = package.OperatingWeight * (package.UnitLength_in - package.Cg.X) / package.UnitLength_in * (package.UnitWidth_in - package.Cg.Y) / package.UnitWidth_in;
            package.Corner2Weight = package.OperatingWeight * (package.UnitLength_in - package.Cg.X) / package.UnitLength_in * package.Cg.Y / package.UnitWidth_in;
            package.Corner3Weight = package.OperatingWeight * package.Cg.X / package.UnitLength_in * (package.UnitWidth_in - package.Cg.Y) / package.UnitWidth_in;
            package.Corner4Weight = package.OperatingWeight * package.Cg.X / package.UnitLength_in * package.Cg.Y / package.UnitWidth_in;

            // Copies the unrounded values to the Actual fields and rounds the published ones. The
            // debug text and CSV that follow therefore show the rounded values.
            RoundWeightPackageOutputValues(package);
            package.DebugString += BuildDebugString(Details, package);
            package.DebugCsv = BuildDebugStringCsv(Details, package);
            return package;
        }

        /// <summary>
        /// Detail-mode builder. Each detail's moment is taken directly and summed, and sizes come
        /// from the database dimensions instead of blocks.
        /// </summary>
        private WeightPackage GetWeightsFromWeightDetails()
        {
            GetData();

            // When no blocks were passed, a new DrawingBlocks is created so that later code
            // reading the package's blocks has a collection to use.
            var package = new WeightPackage
            {
                ShippingWeight = 0D,
                OperatingWeight = 0D,
                DrawingBlocks = Blocks ?? new DrawingBlocks(1),
                FeatureString = Fs.FullFeatureString,
                WeightDetails = Details.ToList(),
            };

            var sum = new Point3D();
            foreach (var detail in Details)
            {
                // Only X is shifted, by the dimension CG offset. For example, weight 200 at X 30
                // with offset 5 gives a moment of 7000.
                detail.Moment.X = detail.Weight * (detail.Cg.X + Dimensions.CgOffsetLength_in);
                detail.Moment.Y = detail.Weight * detail.Cg.Y;
                detail.Moment.Z = detail.Weight * detail.Cg.Z;
                sum.X += detail.Moment.X;
                sum.Y += detail.Moment.Y;
                sum.Z += detail.Moment.Z;
                // Operating-only details add to the operating weight but not to the shipping
                // weight. Every other detail adds to both.
                if (detail.OperatingOnly)
                {
                    package.OperatingWeight += detail.Weight;
                }
                else
                {
                    package.OperatingWeight += detail.Weight;
                    package.ShippingWeight += detail.Weight;
                }
            }

            package.Cg.X = sum.X / package.OperatingWeight;
            package.Cg.Y = sum.Y / package.OperatingWeight;
            package.Cg.Z = sum.Z / package.OperatingWeight;
            package.UnitLength_in = Dimensions.Length_in;
            package.UnitWidth_in = Dimensions.Width_in;
            package.UnitHeight_in = Dimensions.Height_in;
            package.AirTunnelLength_in = Dimensions.AirTunnelLength_in;
            package.OAElectricPreheatLength_in = Dimensions.OAElectricPreheatLength_in;
            package.OAElectricPreheatWidth_in = Dimensions.OAElectricPreheatWidth_in;
            package.CondenserSectionPosition_in = Dimensions.CondenserSectionPosition_in ?? 0D;
            package.CondenserSectionLength_in = Dimensions.CondenserSectionLength_in ?? 0D;
            package.CondenserSectionWidth_in = Dimensions.CondenserSectionWidth_in ?? 0D;
            package.ExhaustFanSectionLength_in = Dimensions.ExhaustFanSectionLength_in ?? 0D;
            package.Corner1Weight = package.OperatingWeight * (package.UnitLength_in - package.Cg.X) / package.UnitLength_in * (package.UnitWidth_in - package.Cg.Y) / package.UnitWidth_in;
            package.Corner2Weight = package.OperatingWeight * (package.UnitLength_in - package.Cg.X) / package.UnitLength_in * package.Cg.Y / package.UnitWidth_in;
            package.Corner3Weight = package.OperatingWeight * package.Cg.X / package.UnitLength_in * (package.UnitWidth_in - package.Cg.Y) / package.UnitWidth_in;
            package.Corner4Weight = package.OperatingWeight * package.Cg.X / package.UnitLength_in * package.Cg.Y / package.UnitWidth_in;

            // Corner loads share the operating weight bilinearly. With 1000 lb, length 100, width
            // 50 and CG (25, 10), the corners get 600, 150, 200 and 50, which add up to 1000.
            RoundWeightPackageOutputValues(package);
            package.DebugString = BuildDebugString(Details, package);
            package.DebugCsv = BuildDebugStringCsv(Details, package);
            return package;
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Entry point. Units that need no blocks use detail mode with no blocks. Otherwise the
        /// blocks must exist, and the unit's drawing method picks detail mode, still carrying the
        /// blocks, or block mode.
        /// </summary>
        internal static WeightPackage GetWeightPackage(FeatureString fs, PerformanceDAO dao)
        {
            var requiresBlocks = UnitBlocksService.RequiresUnitBlocks(fs);
            if (requiresBlocks)
            {
                var blocks = UnitBlocksService.GetUnitBlocksForDrawings(fs, dao);
                // Throws when no blocks are found, before either builder would enumerate an empty
                // collection.
                ExceptionService.CheckDataIsAny(blocks, "Could not find any unit blocks for the given feature string while calculating the unit weight.", fs, PlatformExceptionCode.DATA);
                var drawingMethod = dao.GetUnitDrawingMethod(fs);
                // Only this one drawing method keeps detail mode for units that have blocks. Every
                // other method goes through block aggregation.
                if (drawingMethod == DrawingMethod.Drawings2021)
                {
                    return CreateWeightPackageFromWeightDetails(fs, dao, blocks);
                }
                else
                {
                    return CreateWeightPackageFromUnitBlocks(fs, dao, blocks);
                }
            }
            else
            {
                return CreateWeightPackageFromWeightDetails(fs, dao);
            }
        }

        private static WeightPackage CreateWeightPackageFromWeightDetails(FeatureString fs, PerformanceDAO dao, DrawingBlocks blocks = null)
        {
            var factory = new WeightFactory(fs, dao, false, blocks);
            return factory.GetWeightsFromWeightDetails();
        }

        private static WeightPackage CreateWeightPackageFromUnitBlocks(FeatureString fs, PerformanceDAO dao, DrawingBlocks blocks)
        {
            var factory = new WeightFactory(fs, dao, true, blocks);
            return factory.CreateWeightPackageFromUnitBlocks();
        }

        /// <summary>
        /// Merges one detail into a block as a weighted average. For example, a block of 100 at X
        /// 10 plus a detail of 50 at X 40 moves X to (2000 + 1000) / 150 = 20.
        /// </summary>
        private static void UpdateBlockWeightFromWeightDetail(DrawingBlock block, WeightDetail detail)
        {
            // A NaN CG marks a block with nothing merged yet. Zeroing it first keeps the weighted
            // average from carrying NaN forward.
            if (double.IsNaN(block.CgOperating_in.X))
            {
                block.CgOperating_in.X = 0D;
                block.CgOperating_in.Y = 0D;
                block.CgOperating_in.Z = 0D;
            }

            // A detail with a NaN weight or any NaN CG coordinate does not move the CG. The weight
            // is still added below when the weight itself is a number.
            if (!double.IsNaN(detail.Weight) &&
                !double.IsNaN(detail.Cg.X) &&
                !double.IsNaN(detail.Cg.Y) &&
                !double.IsNaN(detail.Cg.Z))
            {
                block.CgOperating_in.X = (detail.Cg.X * detail.Weight + block.CgOperating_in.X * block.WeightOperating) / (detail.Weight + block.WeightOperating);
                block.CgOperating_in.Y = (detail.Cg.Y * detail.Weight + block.CgOperating_in.Y * block.WeightOperating) / (detail.Weight + block.WeightOperating);
                block.CgOperating_in.Z = (detail.Cg.Z * detail.Weight + block.CgOperating_in.Z * block.WeightOperating) / (detail.Weight + block.WeightOperating);

                // The shipping CG uses the shipping weight as its running total and skips
                // operating-only details, matching how the shipping weight is summed below.
                if (!detail.OperatingOnly)
                {
                    block.CgShipping_in.X = (detail.Cg.X * detail.Weight + block.CgShipping_in.X * block.WeightShipping) / (detail.Weight + block.WeightShipping);
                    block.CgShipping_in.Y = (detail.Cg.Y * detail.Weight + block.CgShipping_in.Y * block.WeightShipping) / (detail.Weight + block.WeightShipping);
                    block.CgShipping_in.Z = (detail.Cg.Z * detail.Weight + block.CgShipping_in.Z * block.WeightShipping) / (detail.Weight + block.WeightShipping);
                }
            }

            if (!double.IsNaN(detail.Weight))
            {
                block.WeightOperating += detail.Weight;
            }

            // Shipping weight grows only for details that are not operating-only and have a
            // numeric weight.
            if (!detail.OperatingOnly && !double.IsNaN(detail.Weight))
            {
                block.WeightShipping += detail.Weight;
            }
        }

        /// <summary>
        /// The Actual fields keep full precision for further calculation. Dimensions and CG are
        /// rounded to one decimal, and weights and corner loads to whole numbers.
        /// </summary>
        private static void RoundWeightPackageOutputValues(WeightPackage package)
        {
            package.UnitHeightActual_in = package.UnitHeight_in;
            package.UnitLengthActual_in = package.UnitLength_in;
            package.UnitWidthActual_in = package.UnitWidth_in;
            package.AirTunnelLengthActual_in = package.AirTunnelLength_in;
            package.CgActual = new Point3DC(package.Cg);

            package.UnitLength_in = Math.Round(package.UnitLength_in, 1);
            package.UnitWidth_in = Math.Round(package.UnitWidth_in, 1);
            package.UnitHeight_in = Math.Round(package.UnitHeight_in, 1);
            package.AirTunnelLength_in = Math.Round(package.AirTunnelLength_in, 1);
            package.Cg.Round(1);
            package.Corner1Weight = Math.Round(package.Corner1Weight, 0);
            package.Corner2Weight = Math.Round(package.Corner2Weight, 0);
            package.Corner3Weight = Math.Round(package.Corner3Weight, 0);
            package.Corner4Weight = Math.Round(package.Corner4Weight, 0);
            package.ShippingWeight = Math.Round(package.ShippingWeight, 0);
            package.OperatingWeight = Math.Round(package.OperatingWeight, 0);
        }

        /// <summary>
        /// Lists each block's name, type, shipping and operating weight, and shipping CG, one block
        /// after another.
        /// </summary>
        private static string BuildDebugStringDrawingBlocks(DrawingBlocks blocks)
        {
            var sb = new StringBuilder();
            foreach (var block in blocks)
            {
                sb.AppendLine($"Block: {block.Name} - {block.Type}");
                sb.AppendLine($"  Weight (Ship/Op): {block.WeightShipping:f0}/{block.WeightOperating:f0}");
                sb.AppendLine($"  Cg: {block.CgShipping_in.X:f1}, {block.CgShipping_in.Y:f1}, {block.CgShipping_in.Z:f1}");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes one section per detail with its description, block type when present, ID, weight,
        /// lookup type and CG, followed by the package totals and the four corner loads.
        /// </summary>
        private static string BuildDebugString(List<WeightDetail> details, WeightPackage package)
        {
            var sb = new StringBuilder();
            // When the package has any blocks, a blank line separates this text from the block
            // listing it is appended to.
            if (package.DrawingBlocks.Any()) { sb.AppendLine(" "); }

            foreach (var detail in details)
            {
                if (!string.IsNullOrWhiteSpace(detail.BlockType))
                {
                    sb.AppendLine($"WeightDetail: {detail.Description} - {detail.BlockType} (ID# {detail.Id})");
                }
                else
                {
                    sb.AppendLine($"WeightDetail: {detail.Description} (ID# {detail.Id})");
                }

                if (detail.WeightLookup != WeightType.None)
                {
                    sb.AppendLine($"  Weight: {detail.Weight:f0} - {detail.WeightLookup}");
                }
                else
                {
                    sb.AppendLine($"  Weight: {detail.Weight:f0}");
                }
                sb.AppendLine($"  Cg: {detail.Cg.X:f1}, {detail.Cg.Y:f1}, {detail.Cg.Z:f1}");
            }

            sb.AppendLine(" ");
            sb.AppendLine($"Weight (Ship/Op): {package.ShippingWeight:f0}/{package.OperatingWeight:f0}");
            sb.AppendLine($"  Cg: {package.Cg.X:f1}, {package.Cg.Y:f1}, {package.Cg.Z:f1}");
            sb.AppendLine($"  Corner 1 (Front-Right): {package.Corner1Weight:f0}");
            sb.AppendLine($"  Corner 2 (Front-Left): {package.Corner2Weight:f0}");
            sb.AppendLine($"  Corner 3 (Back-Right): {package.Corner3Weight:f0}");
            sb.AppendLine($"  Corner 4 (Back-Left): {package.Corner4Weight:f0}");
            return sb.ToString();
        }

        /// <summary>
        /// The header row is followed by one row per detail and a total row.
        /// </summary>
        private static string BuildDebugStringCsv(List<WeightDetail> details, WeightPackage package)
        {
            var sb = new StringBuilder();
            sb.AppendLine("Block Name,Weight,Cg_x,Cg_y,Cg_z,Record Id");
            foreach (var detail in details)
            {
                // Commas in a description are replaced with semicolons so that the description
                // stays in a single CSV column.
                sb.AppendLine($"{detail.Description.Replace(',', ';')},{detail.Weight},{detail.Cg.X},{detail.Cg.Y},{detail.Cg.Z},{detail.Id}");
            }
            // The total row puts the package shipping weight in the Weight column and leaves
            // Record Id empty.
            sb.AppendLine($"Total,{package.ShippingWeight},{package.Cg.X},{package.Cg.Y},{package.Cg.Z}");
            return sb.ToString();
        }
        #endregion
    }
}

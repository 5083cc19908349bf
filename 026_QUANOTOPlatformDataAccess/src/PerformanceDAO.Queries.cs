#pragma warning disable 612 // Ignore deprecated warnings for performance feature

namespace QUANOTO.Platform.DataAccess
{
    using QUANOTO.FeatureStrings;
    using QUANOTO.Platform.Domain;
    using QUANOTO.Platform.Domain.Exceptions;
    using QUANOTO.Platform.Entity;
    using Microsoft.EntityFrameworkCore;
    using System.Collections.Generic;
    using System.Linq;

    public sealed partial class PerformanceDAO
    {
        #region Model

        /// <summary>
        /// Counts matching DX model rows; a non-null fs2 takes precedence and is matched by voltage
        /// against condensing-unit models, otherwise air-handler units skip voltage matching.
        /// </summary>
        internal int GetModelDxCount(FeatureString fs1, FeatureString? fs2 = null)
        {
            // a `null` FS here indicates something went wrong, or more likely we have a non-null FS for other options
            // (and can therefore only return one result)
            if (fs2 != null)
            {
                return GetResultsVoltage(Ctx.ModelDXCondensingUnit.IgnoreAutoIncludes(), fs2).Count;
            }
            else if (fs1.UnitOptions.Has_DXAirHandler)
            {
                return GetResults(Ctx.ModelDXAirHandler.IgnoreAutoIncludes(), fs1).Count;
            }

            return GetResultsVoltage(Ctx.ModelDX.IgnoreAutoIncludes(), fs1).Count;
        }

        /// <summary>
        /// Exactly one limit row must match; none or several raise a platform exception carrying
        /// the Not4Tons code.
        /// </summary>
        internal ModelInputLimit GetModelInputLimits(FeatureString fs)
        {
            List<ModelInputLimit> results = GetResults(Ctx.ModelInputLimit, fs);
            ExceptionService.CheckDataIsSingle(results, string.Format(Fs_None, nameof(ModelInputLimit), fs.FullFeatureString)
                                                      , string.Format(Fs_TooMany, nameof(ModelInputLimit), fs.FullFeatureString)
                                                      , fs, PlatformExceptionCode.Not4Tons);
            return results.First();
        }

        /// <summary>
        /// Returns null for units without either hot-gas reheat option; SingleOrDefault still
        /// throws if more than one row matches.
        /// </summary>
        internal ModelReheat? GetModelReheat(FeatureString fs)
        {
            // only Gas Reheat has a ModelReheat
            if (!fs.UnitOptions.Has_HGReheat && !fs.UnitOptions.Has_ModulatingHotGasReheat) { return null; }

            return GetResults(Ctx.ModelReheat, fs).SingleOrDefault();
        }

        /// <summary>
        /// Requires exactly one matching economizer row, then attaches heat-exchanger data built
        /// from its Model and a fin-tube coil lookup for the same model.
        /// </summary>
        internal ModelWatersideEconomizer GetModelWatersideEconomizer(FeatureString fs)
        {
            List<ModelWatersideEconomizer> results = GetResults(Ctx.ModelWatersideEconomizer, fs);
            ExceptionService.CheckDataIsSingle(results, string.Format(Fs_None, nameof(ModelWatersideEconomizer), fs.FullFeatureString),
                                                        string.Format(Fs_TooMany, nameof(ModelWatersideEconomizer), fs.FullFeatureString),
                                                        fs, PlatformExceptionCode.AppliedMoreThanOnce);

            ModelWatersideEconomizer economizer = results.First();
            // Data is assigned on the returned entity, so every caller gets the coil data filled
            // in.
            economizer.Data = new HeatExchangerData(economizer.Model) { FinTube = GetHeatExchangerFinTubeCoil(fs, economizer.Model) };
            return economizer;
        }

        #endregion

        #region Motor

        /// <summary>
        /// Filters by motor name before voltage matching, so the single-row check applies per name
        /// and voltage; error messages cite the motor name rather than the feature string.
        /// </summary>
        internal MotorDefinition GetMotorDefinitionByMotorNameAndFs(string model, FeatureString fs)
        {
            List<MotorDefinition> results = GetResultsVoltage(Ctx.Motor.Where(m => m.MotorName == model), fs);
            ExceptionService.CheckDataIsSingle(results, GetErrorMessageModel(Model_None, "Motor", nameof(MotorDefinition.MotorName), model),
                                                        GetErrorMessageModel(Model_TooMany, "Motor", nameof(MotorDefinition.MotorName), model),
                                                        fs, PlatformExceptionCode.FanMotorNameNotFound);
            return results.First();
        }

        #endregion

        #region Nameplate

        internal List<NameplateConstant> GetNameplateConstants(FeatureString fs)
        {
            return GetResults(Ctx.NameplateConstant, fs);
        }

        internal NameplateGasHeat? GetNameplateGasHeat(FeatureString fs)
        {
            // Unlike the other nameplate lookups, this one also applies the
            // required-condition-string filter; several matches yield the first.
            return GetResultsRequiredConditionString(Ctx.NameplateGasHeat, fs).FirstOrDefault();
        }

        internal NameplateHeaterLimit? GetNameplateHeaterLimit(FeatureString fs)
        {
            return GetResults(Ctx.NameplateHeaterLimit, fs).FirstOrDefault();
        }

        internal NameplateSccr? GetNameplateSCCR(FeatureString fs)
        {
            // SingleOrDefault throws when more than one SCCR row matches, whereas the neighbouring
            // lookups take the first.
            return GetResults(Ctx.NameplateSCCR, fs).SingleOrDefault();
        }

        internal NameplateUvLamp? GetNameplateUVLamp(FeatureString fs)
        {
            return GetResults(Ctx.NameplateUVLamp, fs).FirstOrDefault();
        }

        #endregion

        #region Opening

        internal List<OpeningDamperMatrix> GetOpeningDamperMatrices(FeatureString fs)
        {
            // Includes all
            return GetResults(Ctx.OpeningDamperMatrix, fs);
        }

        internal List<OpeningDamperMatrix> GetOpeningDamperMatrices(Domain.OpeningType type, FeatureString fs)
        {
            // Includes all
            return GetResults(Ctx.OpeningDamperMatrix.Where(m => m.OpeningType == type), fs);
        }

        internal List<OpeningDefinition> GetOpenings(Domain.OpeningType type, FeatureString fs)
        {
            // Projects each matching damper matrix to its opening, so an opening appearing in
            // several matrices is returned once per matrix.
            return [.. GetOpeningDamperMatrices(type, fs).Select(m => m.Opening)];
        }

        #endregion

        #region PerformanceFeature

        internal List<PerformanceFeature> GetPerformanceFeatures(FeatureString fs)
        {
#pragma warning disable CS0612 // Type or member is obsolete
            // Includes all
            return GetResults(Ctx.PerformanceFeature, fs);
#pragma warning restore CS0612
        }

        #endregion

        #region Piping

        /// <summary>
        /// Throws when the database holds fewer definitions than requested names; extra rows with a
        /// repeated name are not detected here.
        /// </summary>
        private List<PipingComponentDefinition> GetPipingComponents(HashSet<string> components)
        {
            List<PipingComponentDefinition> defs = [.. Ctx.PipingComponent.Where(c => components.Contains(c.Name))];
            // Example: names {A, B, C} with only A and B stored gives expected 3, received 2, and
            // throws.
            if (components.Count > defs.Count)
            {
                throw new DataNullException($"Received fewer than expected piping components (expected {components.Count}, received {defs.Count})");
            }

            return defs;
        }

        /// <summary>
        /// Every returned package has its Item1..Item12 Series and Parallel component members
        /// populated; an empty match throws instead of returning an empty list.
        /// </summary>
        internal List<PipingPackageDefinition> GetPipingPackage(FeatureString fs)
        {
            List<PipingPackageDefinition> packages = GetResults(Ctx.PipingPackage, fs).ToList();
            if (packages.Count == 0)
            {
                throw new DataNullException(fs, string.Format(Fs_None, "PipingPackage", fs.FullFeatureString));
            }

            // A package can contain multiple components of the same group and name, so:
            // 1. Get *all* of the unique names across all of the fields (12 total series, 12 parallel, times N packages)
            // 2. For each N package, collect all of the components with the same name into a mapping of the form
            //      { Name1 : [Item1ComponentSeries, Item6ComponentParallel, ...], Name2: [...], ... }
            // 3. Query the db for all names relevant to this package
            // 4. Use the mapping in step 2 to set all of the name's respective components
            //
            // IMO this is the least complex way to associate our components
            string[] headers = ["Series", "Parallel"];

            Dictionary<string, List<string>> pipingComponentsPerName;
            HashSet<string> pipingComponentNames;
            
            foreach (PipingPackageDefinition pkg in packages)
            {
                // Rebuilt per package so one package's name-to-member mapping never leaks into the
                // next; the capacity is only a sizing hint.
                pipingComponentsPerName = new(packages.Count * headers.Length * 12);
                foreach (string header in headers)
                {
                    // Covers slots 1 through 12 inclusive for each header, matching the
                    // ItemNName/ItemNComponent member names.
                    for (int i = 1; i < 13; i++)
                    {
                        string? name = null;
                        // Slots where no name is reported are skipped and their component members
                        // stay untouched.
                        if (pkg.GetPipingComponentName($"Item{i}Name{header}", out name))
                        {
                            string sourceMemberName = $"Item{i}Component{header}";
                            // The same name may appear in several slots, so each name collects
                            // every member that must receive its definition; one query row then
                            // fills all of them.
                            if (pipingComponentsPerName.TryGetValue(name!, out List<string>? memberNames))
                            {
                                memberNames.Add(sourceMemberName);
                            }
                            else
                            {
                                pipingComponentsPerName.Add(name!, [sourceMemberName]);
                            }
                        }
                    }
                }

                // First, get names and mapping for all components
                pipingComponentNames = [];
                // Copying into a set gives the distinct names passed to the database query for
                // this package.
                foreach (string name in pipingComponentsPerName.Keys)
                {
                    pipingComponentNames.Add(name);
                }

                // NOTE: `pipingComponentsPerName` is safe from KeyNotFoundException in the for/loop below
                //       because we call `GetPipingComponents(pipingComponentNames)` which uses `pipingComponentNames` to `Ctx.PipingComponent.Where(...)`
                //       Since `pipingComponentsPerName` contains the same names, we can guarantee not to get KeyNotFoundException
                //       That said, if a bug is introduced--c'mon, it'll happen--we will likely throw a DataNullException, which is fine
                foreach (PipingComponentDefinition def in GetPipingComponents(pipingComponentNames))
                {
                    // Indexing is safe because the query filtered on exactly these keys; a row
                    // with a name outside them cannot be returned.
                    foreach (string memberName in pipingComponentsPerName[def.Name])
                    {
                        pkg.SetPipingComponent(memberName, def);
                    }
                }
            }

            return packages;
        }

        #endregion
    }
}

/*
 * Estimates octave-band sound levels at a unit's supply, return and outside air openings from its
 * fans and components. CalculateSound first checks that the drawing blocks carry the required
 * openings. CreateSoundBlocks then walks the air-tunnel drawing blocks in order and cuts them into
 * sound sections, each closed by a fan or component that becomes its right-side attenuation
 * element and possibly a sound source. CalculateSoundForSources carries each source's sound
 * section by section in both directions through CabinetSectionSound, keyed by the index of the
 * source's section, and CalculateSoundForOpenings sums what each opening receives. The steps must
 * run in that order because each one reads the per-section input and output lists that the
 * previous one fills.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Extension;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace QUANOTO.Platform.Performance;

/// <summary>
/// Sound engine variant that works from the unit's drawing blocks. Fs, Mode and Config are used
/// throughout but are not declared in this class, so they come from the SoundEngine base.
/// </summary>
internal class SoundEngine_DARF : SoundEngine
{
    /// <summary>
    /// Drawing blocks loaded once in the constructor. CalculateSound validates them, and
    /// CreateSoundBlocks then edits this same collection: it may append an outside air hood block
    /// and remove the outdoor opening from the last air-tunnel block.
    /// </summary>
    internal readonly DrawingBlocks DrawingBlocks;

    /// <summary>
    /// Passes its arguments to the base and fetches the unit's sound drawing blocks for the feature
    /// string through the data access object, so the blocks are fixed for the life of the engine.
    /// </summary>
    internal SoundEngine_DARF(FeatureString fs, PerformanceDAO dao, List<UnitPerformanceMode> units, PerformanceConfiguration config)
   : base(fs, dao, units, config) { DrawingBlocks = Drawing.UnitBlocksService.GetUnitBlocksForSound(fs, dao); }

    /// <summary>
    /// A block's perforated liner area counts toward a section only in two cases: the unit has the
    /// supply air liner option and the block allows it, or the unit has the return air liner option
    /// and the block allows that. &amp;&amp; binds tighter than ||, so each option is paired with
    /// its own block flag.
    /// </summary>
    bool HasUsablePerfLiner(DrawingBlock block)
    {
        return Fs.UnitOptions.Has_SAPerfLiner && block.CanBeUsedForSaPerfLiner ||
            Fs.UnitOptions.Has_RAPerfLiner && block.CanBeUsedForRaPerfLiner;
    }
    /// <summary>
    /// Appends every entry of giving whose SourceID matches to receiving and returns that same
    /// receiving list, so the assignment at the call sites puts back the list that was changed in
    /// place. Entries from other sources stay behind; if none match, receiving comes back
    /// unchanged.
    /// </summary>
    static List<SoundCalculatedData> PassSoundData(List<SoundCalculatedData> giving,
    List<SoundCalculatedData> receiving,
    int sourceID)
    {
        foreach (SoundCalculatedData s in giving.Where(s => s.SourceID == sourceID))
        {
            receiving.Add(s);
        }
        return receiving;
    }
    /// <summary>
    /// Scans every opening of every drawing block, air tunnel or not, and records which of the
    /// three air types are present. Openings of any other type are ignored.
    /// </summary>
    internal void CheckDrawingBlocksForOpenings(DrawingBlocks blocks)
    {
        bool hasOutsideAir = false;
        bool hasReturnAir = false;
        bool hasSupplyAir = false;

        foreach (DrawingBlock block in blocks)
        {
            foreach (DrawingBlockOpening opening in block.Openings)
            {
                if (opening.Type == OpeningType.SupplyAir)
                {
                    hasSupplyAir = true;
                }
                else if (opening.Type == OpeningType.ReturnAir)
                {
                    hasReturnAir = true;
                }
                else if (opening.Type == OpeningType.Outdoor)
                {
                    hasOutsideAir = true;
                }
            }
        }
        // Outside and return air openings are demanded only when the unit options include them,
        // while a supply air opening is required for every unit. The checks run in this order, so
        // a unit missing several openings reports the outside air one first, all with code PE31.
        if (Fs.UnitOptions.Has_OutsideAir && !hasOutsideAir)
        {
            throw new PlatformException("Missing drawing block with outside air opening for " + Fs.FullFeatureString) { FeatureString = Fs, ErrorCode = PlatformExceptionCode.PE31 };
        }
        if (Fs.UnitOptions.Has_ReturnAir && !hasReturnAir)
        {
            throw new PlatformException("Missing drawing block with return air opening for " + Fs.FullFeatureString) { FeatureString = Fs, ErrorCode = PlatformExceptionCode.PE31 };
        }
        if (!hasSupplyAir)
        {
            throw new PlatformException("Missing drawing block with supply air opening for " + Fs.FullFeatureString) { FeatureString = Fs, ErrorCode = PlatformExceptionCode.PE31 };
        }
    }
    /// <summary>
    /// Runs the whole calculation and copies the summed sound of the first supply, return and
    /// outside openings that got a result into the service result. If no section has cabinet
    /// openings, the result is returned with none of these set and without a debug report.
    /// </summary>
    internal override SoundServiceResult CalculateSound()
    {
        // Validation sees the blocks before CreateSoundBlocks moves any outdoor opening into a
        // hood block.
        CheckDrawingBlocksForOpenings(DrawingBlocks);

        List<SoundBlock> soundBlocks = CreateSoundBlocks(DrawingBlocks);

        // Sources must be propagated before openings are evaluated, since
        // CalculateSoundForOpenings only reads the section inputs filled here.
        CalculateSoundForSources(soundBlocks);

        CalculateSoundForOpenings(soundBlocks);

        SoundServiceResult results = new();

        if (soundBlocks != null)
        {
            if (soundBlocks.Any(b => b.HasCabinetOpenings))
            {
                IEnumerable<SoundCabinetOpening> cabinetOpenings = soundBlocks.SelectMany(b => b.CabinetOpenings);

                // When several openings share a type, only the first in section order with a
                // computed level is reported; openings whose SoundLeaving is still null are passed
                // over.
                SoundCabinetOpening supplyAir = cabinetOpenings.FirstOrDefault(o => o.Type == SoundObjectType.SupplyAirOpening && o.SoundLeaving != null);

                if (supplyAir != null) { results.OpeningSoundDischarge = supplyAir.SoundLeaving; }

                SoundCabinetOpening returnAir = cabinetOpenings.FirstOrDefault(o => o.Type == SoundObjectType.ReturnAirOpening && o.SoundLeaving != null);

                if (returnAir != null) { results.OpeningSoundReturn = returnAir.SoundLeaving; }

                SoundCabinetOpening outsideAir = cabinetOpenings.FirstOrDefault(o => o.Type == SoundObjectType.OutdoorAirOpening && o.SoundLeaving != null);

                if (outsideAir != null) { results.OpeningSoundOutside = outsideAir.SoundLeaving; }

                // The debug report is built only when the configuration asks for it, and only
                // inside this branch, so units without cabinet openings never get one.
                if (Config.PrintSoundDebugReport)
                {
                    results.Report = GetOutputReport(soundBlocks);
                }
            }
        }

        return results;
    }
    /// <summary>
    /// Turns the air-tunnel drawing blocks into an ordered list of sound sections. It walks the
    /// blocks in collection order, carrying the length in inches and the perforated liner area
    /// accumulated since the current section's left seal. Each fan or component entry places its
    /// element in the current section and closes it, and the next section starts with that element
    /// as its left seal. The list index of each section becomes the SourceID for its sound.
    /// </summary>
    List<SoundBlock> CreateSoundBlocks(DrawingBlocks blocks)
    {
        // The last air-tunnel block is taken as the supply air block; Last throws if no block is
        // an air tunnel.
        DrawingBlock supplyAirBlock = blocks.Last(b => b.IsAirTunnel);
        // A value of -1 here means the supply block has no outdoor opening. An empty opening list
        // short-circuits to -1 without searching.
        int soundOpeningIndex = supplyAirBlock.Openings.Count == 0 ? -1 : supplyAirBlock.Openings.IndexOf(o => o.Type == OpeningType.Outdoor);


        if (soundOpeningIndex > -1)
        {
            //Create and add tunnel for OA Hood because one is not automatically added
            Point3DC hoodElevation = new(supplyAirBlock.ElevPlacement);
            Point3DC hoodPlan = new(supplyAirBlock.PlanPlacement);
            // The hood is placed at the far end of the supply block: with an elevation X of 100
            // and a length of 48, its X becomes 148. It has zero length, so it adds nothing to
            // section lengths.
            hoodElevation.X += supplyAirBlock.Length_in;
            hoodPlan.X += supplyAirBlock.Length_in;
            // The hood is an air-tunnel block that holds the supply block's outdoor opening. Its
            // Location depends on whether the feature string's Gen is "RZ".
            blocks.Add(new("OAHood-AddedBySoundEngine")
            {
                Length_in = 0,
                Height_in = supplyAirBlock.Height_in,
                Width_in = supplyAirBlock.Width_in,
                Location = Fs.Gen == "RZ"
                    ? DrawingBlock.UnitBlockLocations.BottomCenter
                    : DrawingBlock.UnitBlockLocations.Lower,
                ElevPlacement = hoodElevation,
                PlanPlacement = hoodPlan,
                Type = "OA-Hood",
                IsAirTunnel = true,
                Openings = [supplyAirBlock.Openings[soundOpeningIndex]]
            });

            // The opening is removed from the supply block only after the hood has taken it, so it
            // is counted once, in the hood.
            supplyAirBlock.Openings.RemoveAt(soundOpeningIndex);
        }

        List<SoundBlock> soundBlocks = [];

        // Section currently being filled. It is created for the first block and again after each
        // section that is not the final one closes.
        SoundBlock soundBlock = null;

        // Length in inches from the current section's left seal to the start of the next element,
        // in the section's local X. Fan and component handlers read it for their centre point and
        // then reset it to the part of their block that lies beyond the element.
        double previousDrawingBlockLengths = 0;
        // Perforated liner area of regular blocks not yet given to a section. A fan, coil, filter
        // or sound attenuator adds it to the section it closes and sets it back to 0.
        double previousDrawingBlockPerfArea = 0;

        bool creatingNewCabinet = false;

        // Set by an economizer to its damper height. Once set, every section created afterwards
        // takes this height instead of its drawing block's height.
        double? newCabinetHeight = null;

        // Recomputed after the possible hood addition, so it can point at the hood rather than at
        // supplyAirBlock. Both this and currentIndex are positions in the full collection,
        // non-tunnel blocks included, so they compare consistently.
        int supplyAirIndex = blocks.IndexOf(blocks.Last(b => b.IsAirTunnel));

        foreach (DrawingBlock drawingBlock in blocks.Where(b => b.IsAirTunnel))
        {
            int currentIndex = blocks.IndexOf(drawingBlock);

            if (soundBlock == null)
            {
                // Only the very first section is created here. With no previous section, it gets
                // no left seal.
                GetNewSoundBlock(out soundBlock, drawingBlock, newCabinetHeight, soundBlocks.LastOrDefault());
            }

            //Get all of the sound block types that should open a new cabinet
            bool hasSoundOpenings = drawingBlock.Openings.Any(o => o.IsSoundOpening);
            // A fan or component name makes the block an element that can close a section; blank
            // names count as none.
            bool hasFan = !string.IsNullOrWhiteSpace(drawingBlock.FanType);
            bool hasComponent = !string.IsNullOrWhiteSpace(drawingBlock.ComponentType);

            List<SoundBlockAirSeal> blockTypes = [];
            if (hasSoundOpenings)
            {
                foreach (DrawingBlockOpening openingDim in drawingBlock.Openings)
                {
                    if (openingDim.IsSoundOpening)
                    {
                        // One entry per sound opening, placed at the opening's centre X within the
                        // block.
                        blockTypes.Add(new SoundBlockAirSeal(SoundBlockAirSealType.Opening, openingDim.CenterLocation.Position_in.X));
                    }
                }
            }
            if (hasFan)
            {
                // The fan's X within the block is found by running GetFanSource on a throwaway
                // section with zero carried length.
                blockTypes.Add(new SoundBlockAirSeal(SoundBlockAirSealType.Fan, GetFanSourceXLocation(drawingBlock)));
            }
            if (hasComponent)
            {
                blockTypes.Add(new SoundBlockAirSeal(SoundBlockAirSealType.Component, GetComponentXLocation(drawingBlock)));
            }
            if (!hasSoundOpenings && !hasFan && !hasComponent)
            {
                // A block with no sound opening, fan or component gets one Regular entry, which
                // only grows the carried length and liner area.
                blockTypes.Add(new SoundBlockAirSeal(SoundBlockAirSealType.Regular, drawingBlock.Length_in));
            }

            //Sorts by block type so the elements aren't calculated out fo order
            blockTypes.Sort();
            // Makes sure the block's openings are copied into the section only once, however many
            // opening entries the block has.
            bool openingsAdded = false;
            // Counts down the entries of this block so the last entry of the final air-tunnel
            // block can be recognised.
            int entriesLeft = blockTypes.Count;

            foreach (SoundBlockAirSeal blockTypeAndLocation in blockTypes)
            {
                switch (blockTypeAndLocation.Type)
                {
                    case SoundBlockAirSealType.Opening:
                        // Example: carried length 20 and a 60 in block with two sound openings and
                        // nothing else. The first entry adds both openings and GetOpenings sets
                        // the length to 60; since more entries follow, it is restored to 20. The
                        // second entry sets 60 and, being last, keeps it.
                        double holder = previousDrawingBlockLengths;
                        // GetOpenings sets the carried length to this block's full length. That is
                        // only correct for the last entry in the list, so it is restored for
                        // earlier ones.
                        // All openings of the block are added by its first opening entry. Later
                        // entries only set the carried length.
                        if (!openingsAdded)
                        {
                            GetOpenings(soundBlock, drawingBlock, ref previousDrawingBlockLengths);
                            openingsAdded = true;
                        }
                        else
                        {
                            previousDrawingBlockLengths = drawingBlock.Length_in;
                        }
                        /*if more than one opening is present on a block, reset
                         * the length so the block does not get too long and push openings off*/
                        if (blockTypes.Count - 1 > blockTypes.IndexOf(blockTypeAndLocation))
                        {
                            previousDrawingBlockLengths = holder;
                        }
                        break;
                    case SoundBlockAirSealType.Fan:
                        // The current count of sections is the index this section will get when it
                        // is added, and it is stored as the SourceID of the fan's sound. An
                        // unknown fan type, or one the mode lacks, returns false and leaves the
                        // section open.
                        creatingNewCabinet = GetFanSource(soundBlock, drawingBlock, ref previousDrawingBlockLengths, ref previousDrawingBlockPerfArea, soundBlocks.Count);
                        break;
                    case SoundBlockAirSealType.Component:
                        // Uses the same index rule as fans. Returns true if any listed component
                        // matched, and may set newCabinetHeight for later sections.
                        creatingNewCabinet = GetComponent(soundBlock, drawingBlock, ref previousDrawingBlockLengths, ref previousDrawingBlockPerfArea, ref newCabinetHeight, soundBlocks.Count);
                        break;
                    case SoundBlockAirSealType.Regular:
                        // Regular blocks lie wholly inside the current section, so their full
                        // length and liner area carry on to the next element.
                        previousDrawingBlockLengths += drawingBlock.Length_in;
                        previousDrawingBlockPerfArea += drawingBlock.PerfLinerArea;
                        break;
                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(SoundBlockAirSealType)} ({blockTypeAndLocation.Type}).");
                }

                // A section is closed either because a fan or component asked for it or because
                // the last entry of the supply block has been reached. The check runs after every entry, so a block
                // with several components can close several sections.
                entriesLeft--;
                // True only for the last entry of the last air-tunnel block. For example, with
                // three entries, entriesLeft goes 2, 1, 0 and only the third entry closes the
                // final section.
                bool closesFinalSection = currentIndex == supplyAirIndex && entriesLeft == 0;
                if (creatingNewCabinet || closesFinalSection)
                {
                    creatingNewCabinet = false;
                    // The closed section is stored before a new one is opened, so LastOrDefault
                    // below returns it and its source or attenuation element becomes the new left
                    // seal.
                    soundBlocks.Add(soundBlock);

                    // No section is opened after the final one, so nothing is left unfinished when
                    // the loop ends.
                    if (!closesFinalSection)
                    {
                        GetNewSoundBlock(out soundBlock, drawingBlock, newCabinetHeight, soundBlocks.LastOrDefault());
                    }
                }
            }
        }

        // First and Last throw if no section was closed. These flags mark where propagation stops
        // in CalculateSoundForSources.
        soundBlocks.First().IsFirstBlock = true;
        soundBlocks.Last().AirTunnelDimensions.Length = previousDrawingBlockLengths;//final model doesn't have the corner bend before the discharge air opening
        soundBlocks.Last().IsLastBlock = true;

        return soundBlocks;
    }

    /// <summary>
    /// Propagates each source section's sound away from it in both directions. Going downstream,
    /// section k takes the source's entry from section k-1's outputs toward higher sections; going
    /// upstream, it takes it from section k+1's outputs toward lower ones. Each section then passes
    /// the sound through CabinetSectionSound and stores the result for its neighbour. Entries are
    /// tagged with the source's list index, so sound from several sources travels side by side
    /// without mixing.
    /// </summary>
    internal static void CalculateSoundForSources(List<SoundBlock> soundBlocks)
    {
        foreach (SoundBlock source in soundBlocks.Where(b => b.HasSoundSource))
        {
            // This index matches the SourceID the fan or component handler wrote, because both are
            // the section's position in the list.
            int sourceIndex = soundBlocks.IndexOf(source);

            for (int currentCabinet = sourceIndex + 1; currentCabinet < soundBlocks.Count; currentCabinet++)
            {

                SoundBlock soundBlock = soundBlocks[currentCabinet];
                SoundBlock previousSoundBlock = soundBlocks[currentCabinet - 1];

                // For the first section after the source, what gets passed on is the source's own
                // downstream entry, added by its handler.
                soundBlock.SoundInputsFromLowerLocation = PassSoundData(previousSoundBlock.SoundOutputsToHigherLocation,
                    soundBlock.SoundInputsFromLowerLocation,
                    sourceIndex);

                // The last section keeps its input for its openings but computes no further
                // output, since nothing lies beyond it.
                if (soundBlock.IsLastBlock == true) { continue; }

                // A section that received nothing for this source is skipped and so passes nothing
                // on, which ends the chain there.
                if (soundBlock.SoundInputsFromLowerLocation.Any(s => s.SourceID == sourceIndex))
                {
                    // Downstream travel: sound enters at the left seal and leaves at the section's
                    // attenuation element, whose insertion loss is subtracted. Single requires
                    // exactly one entry for this source in the inputs.
                    SoundPoint resultSoundData = CabinetSectionSound(soundBlock.AirTunnelDimensions.Width,
                        soundBlock.AirTunnelDimensions.Height,
                        soundBlock.AirTunnelDimensions.Length,
                        soundBlock.OpeningAirSeal.Size.Width,
                        soundBlock.OpeningAirSeal.Size.Height,
                        soundBlock.OpeningAirSeal.CenterPoint.X,
                        soundBlock.OpeningAirSeal.CenterPoint.Y,
                        soundBlock.OpeningAirSeal.CenterPoint.Z,
                        soundBlock.Attenuation.Size.Width,
                        soundBlock.Attenuation.Size.Height,
                        soundBlock.Attenuation.CenterPoint.X,
                        soundBlock.Attenuation.CenterPoint.Y,
                        soundBlock.Attenuation.CenterPoint.Z,
                        soundBlock.PerfLinerArea_ft2,
                        soundBlock.Attenuation.Attenuation,
                        null,
                        soundBlock.SoundInputsFromLowerLocation.Single(s => s.SourceID == sourceIndex).SoundPowerCalculated);

                    soundBlock.SoundOutputsToHigherLocation.Add(new SoundCalculatedData(resultSoundData, sourceIndex));
                }
            }

            // The upstream pass starts at the source section itself, whose upstream entry the
            // handler already put in its inputs from higher sections, and walks down to section 0.
            for (int currentCabinet = sourceIndex; currentCabinet >= 0; currentCabinet--)
            {

                SoundBlock soundBlock = soundBlocks[currentCabinet];
                // A source in the last section has no higher section, so it reads from itself,
                // where nothing for this source is stored yet.
                SoundBlock previousSoundBlock = soundBlocks[Math.Min(currentCabinet + 1, soundBlocks.Count - 1)];

                // When currentCabinet is the source, section sourceIndex+1 holds no lower-bound
                // output for this source yet, so nothing is added and only the handler's entry is
                // present.
                soundBlock.SoundInputsFromHigherLocation = PassSoundData(previousSoundBlock.SoundOutputsToLowerLocation,
                    soundBlock.SoundInputsFromHigherLocation,
                    sourceIndex);

                // Section 0 keeps its input for openings but has no left seal, so no output is
                // computed for it.
                if (soundBlock.IsFirstBlock == true) { continue; }

                if (soundBlock.SoundInputsFromHigherLocation.Any(s => s.SourceID == sourceIndex))
                {
                    // Upstream travel mirrors the downstream call: the inlet is the attenuation
                    // element and the outlet is the left seal. The same element's insertion loss
                    // is subtracted, including the default SoundPoint that a fan or economizer
                    // section carries.
                    SoundPoint resultSoundData = CabinetSectionSound(soundBlock.AirTunnelDimensions.Width,
                        soundBlock.AirTunnelDimensions.Height,
                        soundBlock.AirTunnelDimensions.Length,
                        soundBlock.Attenuation.Size.Width,
                        soundBlock.Attenuation.Size.Height,
                        soundBlock.Attenuation.CenterPoint.X,
                        soundBlock.Attenuation.CenterPoint.Y,
                        soundBlock.Attenuation.CenterPoint.Z,
                        soundBlock.OpeningAirSeal.Size.Width,
                        soundBlock.OpeningAirSeal.Size.Height,
                        soundBlock.OpeningAirSeal.CenterPoint.X,
                        soundBlock.OpeningAirSeal.CenterPoint.Y,
                        soundBlock.OpeningAirSeal.CenterPoint.Z,
                        soundBlock.PerfLinerArea_ft2,
                        soundBlock.Attenuation.Attenuation,
                        null,
                        soundBlock.SoundInputsFromHigherLocation.Single(s => s.SourceID == sourceIndex).SoundPowerCalculated);

                    soundBlock.SoundOutputsToLowerLocation.Add(new SoundCalculatedData(resultSoundData, sourceIndex));
                }
            }
        }
    }
    /// <summary>
    /// For every opening of every section that has openings, carries each source's sound from where
    /// it enters the section to the opening, then adds up the results. Sound from lower sections
    /// starts at the left seal with no insertion loss. Sound from higher sections starts at the
    /// attenuation element and has that element's insertion loss subtracted. Per-source results are
    /// kept in SoundLeavingIndividualSources for the report, and their sum goes into SoundLeaving.
    /// </summary>
    internal static void CalculateSoundForOpenings(List<SoundBlock> soundBlocks)
    {
        foreach (SoundBlock soundBlock in soundBlocks.Where(b => b.HasCabinetOpenings))
        {
            foreach (SoundCabinetOpening cabinetOpening in soundBlock.CabinetOpenings)
            {
                // Section 0 never receives inputs from a lower section, so its missing left seal
                // is not read here.
                foreach (SoundCalculatedData lowerLocationSounds in soundBlock.SoundInputsFromLowerLocation)
                {
                    SoundPoint returnSoundFromLowerLocation = CabinetSectionSound(soundBlock.AirTunnelDimensions.Width,
                        soundBlock.AirTunnelDimensions.Height,
                        soundBlock.AirTunnelDimensions.Length,
                        soundBlock.OpeningAirSeal.Size.Width,
                        soundBlock.OpeningAirSeal.Size.Height,
                        soundBlock.OpeningAirSeal.CenterPoint.X,
                        soundBlock.OpeningAirSeal.CenterPoint.Y,
                        soundBlock.OpeningAirSeal.CenterPoint.Z,
                        cabinetOpening.Size.Width,
                        cabinetOpening.Size.Height,
                        cabinetOpening.CenterPoint.X,
                        cabinetOpening.CenterPoint.Y,
                        cabinetOpening.CenterPoint.Z,
                        soundBlock.PerfLinerArea_ft2,
                        null,
                        null,
                        lowerLocationSounds.SoundPowerCalculated);

                    cabinetOpening.SoundLeavingIndividualSources.Add(new SoundCalculatedData(returnSoundFromLowerLocation, lowerLocationSounds.SourceID));
                }

                // Inputs from higher sections exist only in sections at or below some source,
                // which have an attenuation element from their own or a later component.
                foreach (SoundCalculatedData higherLocationSounds in soundBlock.SoundInputsFromHigherLocation)
                {
                    SoundPoint returnSoundFromHigherLocation = CabinetSectionSound(soundBlock.AirTunnelDimensions.Width,
                        soundBlock.AirTunnelDimensions.Height,
                        soundBlock.AirTunnelDimensions.Length,
                        soundBlock.Attenuation.Size.Width,
                        soundBlock.Attenuation.Size.Height,
                        soundBlock.Attenuation.CenterPoint.X,
                        soundBlock.Attenuation.CenterPoint.Y,
                        soundBlock.Attenuation.CenterPoint.Z,
                        cabinetOpening.Size.Width,
                        cabinetOpening.Size.Height,
                        cabinetOpening.CenterPoint.X,
                        cabinetOpening.CenterPoint.Y,
                        cabinetOpening.CenterPoint.Z,
                        soundBlock.PerfLinerArea_ft2,
                        soundBlock.Attenuation.Attenuation,
                        null,
                        higherLocationSounds.SoundPowerCalculated);

                    cabinetOpening.SoundLeavingIndividualSources.Add(new SoundCalculatedData(returnSoundFromHigherLocation, higherLocationSounds.SourceID));
                }

                // Contributions are combined with the SoundPoint + operator onto whatever
                // SoundLeaving already holds.
                foreach (SoundCalculatedData openingSoundSource in cabinetOpening.SoundLeavingIndividualSources)
                {
                    cabinetOpening.SoundLeaving += openingSoundSource.SoundPowerCalculated;
                }
            }
        }
    }
    /// <summary>
    /// Copies every opening of the block into the section as a cabinet opening with its centre,
    /// width and height, whether or not it is a sound opening. It then adds the block's liner area
    /// if usable and sets the carried length to the block's whole length. The pending liner area of
    /// earlier regular blocks is left in place for the next fan or component.
    /// </summary>
    void GetOpenings(SoundBlock soundBlock, DrawingBlock drawingBlock, ref double previousDrawingBlockLengths)
    {
        // Maps the three drawing opening types to sound object types. Any other type throws, so a
        // block with such an opening fails the calculation.
        SoundObjectType ConvertOpeningType(Domain.OpeningType type)
        {
            return type switch
            {
                Domain.OpeningType.SupplyAir => SoundObjectType.SupplyAirOpening,
                Domain.OpeningType.ReturnAir => SoundObjectType.ReturnAirOpening,
                Domain.OpeningType.Outdoor => SoundObjectType.OutdoorAirOpening,
                _ => throw new NotImplementedException($"Received unknown/invalid {nameof(Domain.OpeningType)} ({type}).")
            };
        }
        foreach (DrawingBlockOpening opening in drawingBlock.Openings)
        {
            // Opening centres are used as the block gives them, while fans and components add the
            // carried length to their X. Size is built with zero length.
            soundBlock.CabinetOpenings.Add(new()
            {
                CenterPoint = opening.CenterLocation.Position_in.ToPoint3D(),
                Size = new(0, opening.Width, opening.Height),
                Type = ConvertOpeningType(opening.Type)
            });
        }

        if (HasUsablePerfLiner(drawingBlock))
        {
            soundBlock.PerfLinerArea_ft2 += drawingBlock.PerfLinerArea;
        }

        previousDrawingBlockLengths = drawingBlock.Length_in;
    }
    /// <summary>
    /// Places the block's fan in the section as both its sound source and its attenuation element,
    /// and sets the section's length to the fan's X. Only safan, rafan and eafan are handled, in
    /// any letter case, and only when the mode holds a ModuleFan for that role; otherwise nothing
    /// is placed and false is returned. Liner area is added to the section in every case.
    /// </summary>
    bool GetFanSource(SoundBlock soundBlock, DrawingBlock drawingBlock, ref double previousDrawingBlockLengths, ref double previousDrawingBlockPerfArea, int sourceBlockIndex)
    {
        bool hasCreatedCabinet = false;
        // A null FanType matches no case because of the ?. call.
        switch (drawingBlock.FanType?.ToLower())
        {
            case "safan":
                if (Mode.SupplyAirFan is ModuleFan supplyAirFan)
                {
                    hasCreatedCabinet = true;
                    // Supply fans sit 5 in before the block's far end. Example: carried length 30
                    // and a 40 in block give X = 65. The section becomes 65 long, and the carried
                    // length becomes 40 - (65 - 30) = 5, the part of the block beyond the fan.
                    soundBlock.SoundSource = new()
                    {
                        DownstreamSource = supplyAirFan.FanAssembly.Fan.SoundOutlet,
                        UpstreamSource = supplyAirFan.FanAssembly.Fan.SoundInlet,
                        Type = SoundObjectType.SupplyAirFan,
                        CenterPoint = new(previousDrawingBlockLengths + drawingBlock.Length_in - 5, drawingBlock.Width_in / 2, drawingBlock.Height_in / 2)
                    };
                    // Side of a square whose area equals the total wheel area of all fans:
                    // diameter 20 in and quantity 2 give sqrt(400 × π/4 × 2) ≈ 25.07 in.
                    double fanDiameter = Math.Sqrt(Math.Pow(supplyAirFan.FanAssembly.Fan.Diameter_in, 2) * Math.PI/4 * supplyAirFan.FanAssembly.Fan.Quantity);
                    soundBlock.SoundSource.Size.Height = fanDiameter;
                    soundBlock.SoundSource.Size.Width = fanDiameter;
                    // The outlet sound goes toward higher sections and the inlet sound toward
                    // lower ones, both tagged with this section's future index.
                    soundBlock.SoundOutputsToHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.DownstreamSource, sourceBlockIndex));
                    soundBlock.SoundInputsFromHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.UpstreamSource, sourceBlockIndex));
                    // The attenuation element takes the fan's centre and size, with a default
                    // SoundPoint as insertion loss. The next section then uses the fan as its left
                    // seal.
                    soundBlock.Attenuation = new()
                    {
                        Attenuation = new SoundPoint(),
                        CenterPoint = soundBlock.SoundSource.CenterPoint,
                        Size = soundBlock.SoundSource.Size,
                        Type = soundBlock.SoundSource.Type
                    };
                    soundBlock.AirTunnelDimensions.Length = soundBlock.SoundSource.CenterPoint.X;

                    previousDrawingBlockLengths = drawingBlock.Length_in - (soundBlock.AirTunnelDimensions.Length - previousDrawingBlockLengths);
                }
                break;
            case "rafan":
                if (Mode.ReturnAirFan is ModuleFan returnAirFan)
                {
                    hasCreatedCabinet = true;
                    // Single throws unless the block has exactly one return air opening.
                    DrawingBlockOpening openingToAttachFan = drawingBlock.Openings.Single(o => o.Type == OpeningType.ReturnAir);

                    // Return fans sit 1 in before the return opening's centre X, offset by the
                    // carried length.
                    soundBlock.SoundSource = new()
                    {
                        DownstreamSource = returnAirFan.FanAssembly.Fan.SoundOutlet,
                        UpstreamSource = returnAirFan.FanAssembly.Fan.SoundInlet,
                        Type = SoundObjectType.ReturnAirFan,
                        CenterPoint = new(previousDrawingBlockLengths + openingToAttachFan.CenterLocation.Position_in.X - 1, drawingBlock.Width_in / 2, drawingBlock.Height_in / 2)
                    };
                    double fanDiameter = Math.Sqrt(Math.Pow(returnAirFan.FanAssembly.Fan.Diameter_in, 2) * Math.PI / 4 * returnAirFan.FanAssembly.Fan.Quantity);
                    soundBlock.SoundSource.Size.Height = fanDiameter;
                    soundBlock.SoundSource.Size.Width = fanDiameter;
                    soundBlock.SoundOutputsToHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.DownstreamSource, sourceBlockIndex));
                    soundBlock.SoundInputsFromHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.UpstreamSource, sourceBlockIndex));
                    soundBlock.Attenuation = new()
                    {
                        Attenuation = new SoundPoint(),
                        CenterPoint = soundBlock.SoundSource.CenterPoint,
                        Size = soundBlock.SoundSource.Size,
                        Type = soundBlock.SoundSource.Type
                    };
                    soundBlock.AirTunnelDimensions.Length = soundBlock.SoundSource.CenterPoint.X;

                    previousDrawingBlockLengths = drawingBlock.Length_in - (soundBlock.AirTunnelDimensions.Length - previousDrawingBlockLengths);
                }
                break;
            case "eafan":
                if (Mode.ExhaustAirFan is ModuleFan exhaustAirFan)
                {
                    hasCreatedCabinet = true;

                    // Exhaust fans sit 5 in after the block's start: carried length 30 and a 40 in
                    // block give X = 35 and leave 40 - 5 = 35 carried.
                    soundBlock.SoundSource = new()
                    {
                        DownstreamSource = exhaustAirFan.FanAssembly.Fan.SoundOutlet,
                        UpstreamSource = exhaustAirFan.FanAssembly.Fan.SoundInlet,
                        Type = SoundObjectType.ExhaustAirFan,
                        CenterPoint = new(previousDrawingBlockLengths + 5, drawingBlock.Width_in / 2, drawingBlock.Height_in / 2)
                    };
                    double fanDiameter = Math.Sqrt(Math.Pow(exhaustAirFan.FanAssembly.Fan.Diameter_in, 2) * Math.PI / 4 * exhaustAirFan.FanAssembly.Fan.Quantity);
                    soundBlock.SoundSource.Size.Height = fanDiameter;
                    soundBlock.SoundSource.Size.Width = fanDiameter;
                    soundBlock.SoundOutputsToHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.DownstreamSource, sourceBlockIndex));
                    soundBlock.SoundInputsFromHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.UpstreamSource, sourceBlockIndex));
                    soundBlock.Attenuation = new()
                    {
                        Attenuation = new SoundPoint(),
                        CenterPoint = soundBlock.SoundSource.CenterPoint,
                        Size = soundBlock.SoundSource.Size,
                        Type = soundBlock.SoundSource.Type
                    };
                    soundBlock.AirTunnelDimensions.Length = soundBlock.SoundSource.CenterPoint.X;

                    previousDrawingBlockLengths = drawingBlock.Length_in - (soundBlock.AirTunnelDimensions.Length - previousDrawingBlockLengths);
                }
                break;
        }

        // Liner area is added even when no fan was placed. The pending area from regular blocks is
        // moved into this section and cleared.
        if (HasUsablePerfLiner(drawingBlock))
        {
            soundBlock.PerfLinerArea_ft2 += drawingBlock.PerfLinerArea;
        }
        soundBlock.PerfLinerArea_ft2 += previousDrawingBlockPerfArea;
        previousDrawingBlockPerfArea = 0;

        return hasCreatedCabinet;
    }
    /// <summary>
    /// Places each component named in the block's semicolon-separated ComponentType into the
    /// section as its attenuation element and sets the section length to its X. Coils, filters and
    /// sound attenuators are sized just inside the tunnel. An economizer also becomes a sound
    /// source and fixes the height of later sections. Unrecognised names are ignored, and the
    /// method returns true if any name matched.
    /// </summary>
    bool GetComponent(SoundBlock soundBlock, DrawingBlock drawingBlock, ref double previousDrawingBlockLengths, ref double previousDrawingBlockPerfArea, ref double? newCabinetHeight, int nextBlockIndex)
    {
        bool hasCreatedCabinet = false;
        // With several names, each one in turn overwrites the section's attenuation element,
        // length and carried length, so the last matched name decides them.
        foreach (string currentComponentType in drawingBlock.ComponentType.ToString().Split(';'))
        {
            switch (currentComponentType?.ToLower())
            {
                case "coolingcoil":
                case "heatingcoil":
                case "coil":
                    IHeatExchangerAir coilHeatingExchanger;

                    List<Module> coilModule;

                    // Heating coils look for a preheat module or a steam coil depending on the
                    // block; cooling coils and plain coils look for a cooling coil or a DX air
                    // handler.
                    if (currentComponentType?.ToLower() == "heatingcoil")
                    {
                        if (drawingBlock.IsPreheat)
                        {
                            coilModule = [.. Mode.Modules.Where(m => m.Type == ModuleTypeEnum.HeatingCoilAnnualService || m.Type == ModuleTypeEnum.Prewarm)];
                        }
                        else
                        {
                            coilModule = [.. Mode.Modules.Where(m => m.Type == ModuleTypeEnum.SteamCoil)];
                        }
                    }
                    else
                    {
                        coilModule =
                        [
                           .. Mode.Modules.Where(m => m.Type == ModuleTypeEnum.CoolingCoil || m.Type == ModuleTypeEnum.DxAirHandler),
                        ];
                    }

                    // The check is given messages for finding no module and finding too many, with
                    // code PE13.
                    ExceptionService.CheckDataIsSingle(coilModule, "Could not find the coil module for the sound calculations.", "Found too many coil modules for the sound calculations.", Fs, PlatformExceptionCode.PE13);

                    // The heat exchanger is taken from whichever module type matched. DX packages
                    // and air handlers use their first indoor coil, and any other module type
                    // throws.
                    switch (coilModule.Single())
                    {
                        case ModuleWaterCoil moduleWaterCoil:
                            coilHeatingExchanger = moduleWaterCoil.Coil;
                            break;
                        case ModuleDxPackageAc moduleDXPackageAC:
                            coilHeatingExchanger = moduleDXPackageAC.Package.IndoorHeatExchangers.First();
                            break;
                        case ModuleDxPackageWc moduleDxPackageWC:
                            coilHeatingExchanger = moduleDxPackageWC.Package.IndoorHeatExchangers.First();
                            break;
                        case ModuleSteamCoil moduleSteamCoil:
                            coilHeatingExchanger = moduleSteamCoil.Coil;
                            break;
                        case ModuleDxAirHandler moduleDXAirHandler:
                            coilHeatingExchanger = moduleDXAirHandler.Package.IndoorCoils.First();
                            break;
                        default:
                            throw new NotImplementedException("Received unknown/invalid coil module (" + coilModule.Single().GetType().FullName + ").)");
                    }

                    // Coils with more than one row get a fixed per-octave insertion loss;
                    // single-row coils get a default SoundPoint.
                    SoundPoint coilAttenuation = coilHeatingExchanger.RowsCoil > 1
                        ? new SoundPoint(4, 5, 5, 4, 5, 6, 6, 5)
                        : new SoundPoint();

                    // The coil sits at the middle of its block: carried length 10 and a 24 in
                    // block give X = 22. The section becomes 22 long, and 12 in, half the block,
                    // is carried into the next section.
                    double centerPointX = drawingBlock.Length_in / 2 + previousDrawingBlockLengths;

                    soundBlock.Attenuation = createAttrenuator(coilAttenuation,
                        SoundObjectType.Coil,
                        centerPointX);

                    soundBlock.AirTunnelDimensions.Length = soundBlock.Attenuation.CenterPoint.X;

                    /*COIL SOUND DOCUMENTATION: the result of this calculation is the same as accessing the LvRad parameter
                     * in Fan.Coil.Ecat.BindingList.PerformanceDataUnitGen1Coil500EcatRow.dataModelDirect
                     * The parameter value is written to the datafile for every row in the CSV and is based on a
                     * rate of air through the coil (Ldot)
                     
                     * the last block cannot use this path even if it has a coil because the health section is now implicitly
                     * handled by the block for the supply air opening
                     
                     * the first block will apply the full result to the defined fan block and should
                     * always be used to calculate individual fan levels
                     
                     * because the previous implementation treated the bank of coils like 1 coil, the result should be identical*/

                    previousDrawingBlockLengths = drawingBlock.Length_in / 2;
                    if (HasUsablePerfLiner(drawingBlock))
                    {
                        soundBlock.PerfLinerArea_ft2 += drawingBlock.PerfLinerArea;
                    }
                    soundBlock.PerfLinerArea_ft2 += previousDrawingBlockPerfArea;
                    previousDrawingBlockPerfArea = 0;

                    hasCreatedCabinet = true;
                    break;
                case "filter":
                    ModuleTypeEnum filterType = drawingBlock.IsFinalFilter
                        ? ModuleTypeEnum.FilterFinal
                        : ModuleTypeEnum.FilterPrefilter;

                    List<ModuleFilter> filterModule = [.. Mode.Modules.Where(m => m.Type == filterType && m is ModuleFilter).Cast<ModuleFilter>()];

                    ExceptionService.CheckDataIsSingle(filterModule, "Could not find the filter module for the sound calculations.",
                        "Found too many filter modules for the sound calculations.", Fs, PlatformExceptionCode.PE14);

                    // Insertion loss comes from the first filter set of the module's main bank.
                    SoundPoint filterAttenuation = filterModule.Single().MainFilterBank.FilterSets.First().AttenuationValues;

                    double filterCenterpointX = drawingBlock.Length_in / 2 + previousDrawingBlockLengths;

                    soundBlock.Attenuation = createAttrenuator(filterAttenuation,
                        SoundObjectType.Filter,
                        filterCenterpointX);

                    soundBlock.AirTunnelDimensions.Length = soundBlock.Attenuation.CenterPoint.X;

                    // As with coils, half the block lies beyond the filter and is carried into the
                    // next section.
                    previousDrawingBlockLengths = drawingBlock.Length_in / 2;
                    if (HasUsablePerfLiner(drawingBlock))
                    {
                        soundBlock.PerfLinerArea_ft2 += drawingBlock.PerfLinerArea;
                    }
                    soundBlock.PerfLinerArea_ft2 += previousDrawingBlockPerfArea;
                    previousDrawingBlockPerfArea = 0;

                    hasCreatedCabinet = true;
                    break;
                case "soundattenuator":
                    // At least one sound attenuator module is required, checked with code PE14.
                    IEnumerable<ModuleSoundAttenuator> soundAttenuatorModules = Mode.Modules.OfType<ModuleSoundAttenuator>();
                    ExceptionService.CheckDataIsAny(soundAttenuatorModules, "Could not find any sound attenuator modules for the sound calculations.", Fs, PlatformExceptionCode.PE14);
                    ModuleSoundAttenuator soundAttenuatorModule = null;
                    // With one module, it is used whatever its depth. With several, the first
                    // whose truncated depth equals the block length minus 12 is chosen; for
                    // example, a 48 in block selects a 36 in deep attenuator.
                    if (soundAttenuatorModules.Count() == 1)
                    {
                        soundAttenuatorModule = soundAttenuatorModules.First();
                    }
                    else
                    {
                        //module and drawing block lengths are integer based but conversions for that data type are inconsistent
                        int blockLength = (int)drawingBlock.Length_in;
                        foreach (ModuleSoundAttenuator attenuatorModule in soundAttenuatorModules)
                        {
                            if ((int)attenuatorModule.SoundAttenuatorBank.SoundAttenuator.Depth_in == blockLength - 12)
                            {
                                soundAttenuatorModule = attenuatorModule;
                                break;
                            }
                        }
                    }
                    // If no module matched the depth, soundAttenuatorModule is still null when
                    // this PE30 check runs. The bank and attenuator are then checked with PE23 and
                    // PE24.
                    ExceptionService.CheckDataIsAny(soundAttenuatorModule, "Could not find the matching sound attenuator module for the sound calculations.", Fs, PlatformExceptionCode.PE30);

                    ExceptionService.CheckDataIsAny(soundAttenuatorModule.SoundAttenuatorBank, "Could not find the sound attenuator bank for the sound calculations.", Fs, PlatformExceptionCode.PE23);

                    ExceptionService.CheckDataIsAny(soundAttenuatorModule.SoundAttenuatorBank.SoundAttenuator, "Could not find the sound attenuator for the sound calculations.", Fs, PlatformExceptionCode.PE24);

                    SoundPoint soundAttenuatorAttenuation = soundAttenuatorModule.SoundAttenuatorBank.SoundAttenuator.AttenuationValues;

                    double soundAttenuatorCenterpointX = drawingBlock.Length_in / 2 + previousDrawingBlockLengths;

                    soundBlock.Attenuation = createAttrenuator(soundAttenuatorAttenuation,
                        SoundObjectType.SoundAttenuator,
                        soundAttenuatorCenterpointX);

                    soundBlock.AirTunnelDimensions.Length = soundBlock.Attenuation.CenterPoint.X;

                    previousDrawingBlockLengths = drawingBlock.Length_in / 2;
                    if (HasUsablePerfLiner(drawingBlock))
                    {
                        soundBlock.PerfLinerArea_ft2 += drawingBlock.PerfLinerArea;
                    }
                    soundBlock.PerfLinerArea_ft2 += previousDrawingBlockPerfArea;
                    previousDrawingBlockPerfArea = 0;

                    hasCreatedCabinet = true;
                    break;
                case "econ":
                    // Exactly one mixing box damper module is expected, checked with code PE14.
                    List<ModuleDamperMixing> economizerModule = [.. Mode.Modules.Where(m => m.Type == ModuleTypeEnum.MixingBox && m is ModuleDamperMixing).Cast<ModuleDamperMixing>()];

                    ExceptionService.CheckDataIsSingle(economizerModule, "Could not find the economizer module for the sound calculations.", "Found too many economizer modules for the sound calculations.", Fs, PlatformExceptionCode.PE14);

                    //this calculation intentionally gives the inlet for orientation 0 as its height is multiplied by the ratio of recirculated air rather than being split into 2 components like orientation 1
                    ModuleDamperMixing economizerData = economizerModule.Single();
                    // Share of the total free damper area that is recirculated: 6 ft² outside and
                    // 4 ft² recirculated give 0.4.
                    double returnAirRatio = economizerData.DamperRecirculatedAir.FreeArea_ft2 / (economizerData.DamperOutsideAir.FreeArea_ft2 + economizerData.DamperRecirculatedAir.FreeArea_ft2);

                    // The damper is placed at the carried length, at mid width, and at ratio ×
                    // section height / 2; a ratio of 0.4 and a 60 in section give 12 in. Its
                    // height is blade count × blade width and its width is blade length. Insertion
                    // loss is a default SoundPoint.
                    soundBlock.Attenuation = createAttrenuator(new SoundPoint(),
                        SoundObjectType.Economizer,
                        previousDrawingBlockLengths,
                        drawingBlock.Width_in / 2,
                        returnAirRatio * soundBlock.AirTunnelDimensions.Height / 2,
                        economizerData.DamperRecirculatedAir.BladeQuantity * economizerData.DamperRecirculatedAir.BladeWidth_in,
                        economizerData.DamperRecirculatedAir.BladeLength_in);

                    double recirculatedAirVelocity = economizerData.DamperRecirculatedAir.AirVelocity_fpm;
                    // The economizer also generates sound, looked up from the recirculated
                    // damper's velocity.
                    soundBlock.SoundSource = new SoundBlockSource()
                    {
                        Type = SoundObjectType.Economizer,
                        Size = soundBlock.Attenuation.Size,
                        CenterPoint = soundBlock.Attenuation.CenterPoint,
                        DownstreamSource = GetSelfGenSoundFromDamper(recirculatedAirVelocity),
                        UpstreamSource = GetSelfGenSoundFromDamper(recirculatedAirVelocity)//jun/25 status quo value
                    };

                    // Outputs and inputs are tagged with the section's future index, as for fans,
                    // so CalculateSoundForSources treats the economizer as a source.
                    soundBlock.SoundOutputsToHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.UpstreamSource, nextBlockIndex));
                    soundBlock.SoundInputsFromHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.DownstreamSource, nextBlockIndex));

                    soundBlock.AirTunnelDimensions.Length = soundBlock.Attenuation.CenterPoint.X;

                    // The whole block length is carried on, and the pending liner area from
                    // regular blocks stays pending instead of being added here.
                    previousDrawingBlockLengths = drawingBlock.Length_in;
                    if (HasUsablePerfLiner(drawingBlock))
                    {
                        soundBlock.PerfLinerArea_ft2 += drawingBlock.PerfLinerArea;
                    }
                    hasCreatedCabinet = true;
                    // From here on, GetNewSoundBlock gives every new section the damper height.
                    newCabinetHeight = soundBlock.Attenuation.Size.Height;
                    break;
            }
        }
        return hasCreatedCabinet;

        // Builds an attenuation element at x. Any of y, z, height and width left as NaN falls back
        // to the block's mid width and mid height, and to the section's height and width less 4
        // in. Example: a section 60 high and 80 wide gives an element 56 high and 76 wide.
        SoundAttenuationComponent createAttrenuator(SoundPoint attenuation,
            SoundObjectType type,
            double x,
            double y = double.NaN,
            double z = double.NaN,
            double height = double.NaN,
            double width = double.NaN)
        {
            y = double.IsNaN(y) ? drawingBlock.Width_in / 2 : y;
            z = double.IsNaN(z) ? drawingBlock.Height_in / 2 : z;
            height = double.IsNaN(height) ? soundBlock.AirTunnelDimensions.Height - 4 : height;
            width = double.IsNaN(width) ? soundBlock.AirTunnelDimensions.Width - 4 : width;

            return new SoundAttenuationComponent()
            {
                Attenuation = attenuation,
                CenterPoint = new(x: x, y: y, z: z),
                Size = new(length: 0, width: width, height: height),
                Type = type
            };
        }
    }

    /// <summary>
    /// Starts a section with the given height, or the drawing block's height when none was set, and
    /// with the block's width. When a previous section exists, its sound source, or failing that
    /// its attenuation element, becomes the new section's left seal. The seal is moved to X = 0
    /// because each section measures X from its own left seal. A previous section with neither
    /// throws.
    /// </summary>
    static void GetNewSoundBlock(out SoundBlock soundBlock, DrawingBlock drawingBlock, double? newCabinetHeight, SoundBlock previousBlock)
    {
        soundBlock = new();
        soundBlock.AirTunnelDimensions.Height = newCabinetHeight ?? drawingBlock.Height_in;
        soundBlock.AirTunnelDimensions.Width = drawingBlock.Width_in;
        if (previousBlock != null)
        {
            if (previousBlock.SoundSource != null)
            {
                SoundBlockSource source = previousBlock.SoundSource;
                soundBlock.OpeningAirSeal = new()
                {
                    CenterPoint = new(x: 0, y: source.CenterPoint.Y, z: source.CenterPoint.Z),
                    Size = source.Size
                };
            }
            else if (previousBlock.Attenuation != null)
            {
                SoundAttenuationComponent source = previousBlock.Attenuation;
                soundBlock.OpeningAirSeal = new()
                {
                    CenterPoint = new(x: 0, y: source.CenterPoint.Y, z: source.CenterPoint.Z),
                    Size = source.Size
                };
            }
            else
            {
                throw new UnexpectedSituation("GetNewSoundBlock: Previous block does not have an air seal.");
            }
        }
    }

    /// <summary>
    /// Calculates the average of Alpha and Alpha perf value.
    /// </summary>
    /// <param name="totalSurfaceArea">Total Surface Area (Panel + perf) ft^2</param>
    /// <param name="panelAlpha">"Alpha for Panel is calculated using the Electrobant Insulation"</param>
    /// <param name="perfSurfaceArea">Only the perforated part of total surface area (its not whole perf. area)</param>
    /// <param name="perfAlpha">Average Alpha for perforations</param>
    internal static SoundPoint AverageAlpha(double totalSurfaceArea,
        SoundPoint panelAlpha,
        double perfSurfaceArea,
        SoundPoint perfAlpha)
    {
        SoundPoint result = new();
        var panelSurface = totalSurfaceArea - perfSurfaceArea;
        if (panelAlpha.OctaveValues.Count != perfAlpha.OctaveValues.Count)
        {
            throw new("Calculation has two different octave sets");
        }

        for (int i = 0; i < 8; i++)
        {
            // Area-weighted mean per octave: 100 ft² total with 20 ft² perforated, panel 0.04 and
            // perforation 0.45 give (0.04 × 80 + 0.45 × 20) / 100 = 0.122. Only eight octaves are
            // computed; the check above only requires both sets to have the same count.
            result[i] = (panelAlpha[i] * panelSurface + perfAlpha[i] * perfSurfaceArea) / totalSurfaceArea;
        }

        return result;
    }

    /// <summary>
    /// Gives the sound level arriving at one section's outlet opening from the sound at its inlet
    /// opening, per octave. Dimensions come in inches and are converted to square feet or feet for
    /// the acoustic terms; positions are in the section's own coordinates. For each octave, the
    /// enclosure term from DoSomethingForCutoff, floored at 0, is subtracted from the inlet level,
    /// then any insertion loss is subtracted, and any self-generated sound is decibel-added. Every
    /// caller in this file passes null for self-generated sound.
    /// </summary>
    internal static SoundPoint CabinetSectionSound(double widthCabinet_in,
        double heightCabinet_in,
        double lengthCabinet_in,
        double widthInletOpening_in,
        double heightInletOpening_in,
        double xPositionCenterInletOpening,
        double yPositionCenterInletOpening,
        double zPositionCenterInletOpening,
        double widthOutletOpening_in,
        double heightOutletOpening_in,
        double xPositionCenterOutletOpening,
        double yPositionCenterOutletOpening,
        double zPositionCenterOutletOpening,
        double surfaceAreaOfPerforatedLiner_ft2,
        SoundPoint insertionLossComponent,
        SoundPoint selfGeneratedSoundComponent,
        SoundPoint inletSoundLevels)
    {
        // The inlet area stays in square inches because it is only subtracted from the box
        // surface; the outlet area is also converted to square feet for the cutoff term.
        double openingAreaDuct = widthInletOpening_in * heightInletOpening_in;
        double outletOpeningAreaCabinet = widthOutletOpening_in * heightOutletOpening_in;
        double outletSoundOpeningArea = outletOpeningAreaCabinet * PerformanceHelper.Ft2_per_In2;//convert to ft^2
        double distBetween = Distance(xPositionCenterInletOpening, yPositionCenterInletOpening, zPositionCenterInletOpening,
                                      xPositionCenterOutletOpening, yPositionCenterOutletOpening, zPositionCenterOutletOpening) * (1d / 12);//convert to ft
        // The angle is measured against the X axis, the direction in which section lengths are
        // laid out.
        double theta = AngleFromNormal(xPositionCenterInletOpening, yPositionCenterInletOpening, zPositionCenterInletOpening,
                                        xPositionCenterOutletOpening, yPositionCenterOutletOpening, zPositionCenterOutletOpening,
                                        Planes3D.X);
        // Panel area is the full inner surface of the section box minus both openings. Example: 60
        // wide, 40 high and 30 long give 2·2400 + 2·1800 + 2·1200 = 10800 in² before the openings
        // are taken off.
        double panelSurfaceArea = (2 * widthCabinet_in * heightCabinet_in + 2 * widthCabinet_in * lengthCabinet_in +
                                   2 * heightCabinet_in * lengthCabinet_in - openingAreaDuct - outletOpeningAreaCabinet) * PerformanceHelper.Ft2_per_In2;//convert to ft^2

        // Fixed per-octave absorption coefficients for plain panel and for perforated liner,
        // blended by AverageAlpha according to how much of the surface is liner.
        SoundPoint panelAlphaEb = new(0.040, 0.040, 0.040, 0.050, 0.050, 0.050, 0.070, 0.070);
        SoundPoint perforationAlphaEb = new(0.45, 0.59, 1.0, 1.0, 0.98, 0.91, 0.89, 0.88);


        SoundPoint averageAlpha = AverageAlpha(panelSurfaceArea,
                                        panelAlphaEb,
                                        surfaceAreaOfPerforatedLiner_ft2,
                                        perforationAlphaEb);

        SoundPoint differenceInOctaveBandFromAlpha = new();
        SoundPoint returnSoundWithoutIL = new();
        SoundPoint returnSoundWithIL = new();
        SoundPoint soundOut = new();

        // Exactly eight octave bands are processed.
        for (int index = 0; index < 8; index++)
        {
            differenceInOctaveBandFromAlpha[index] = DoSomethingForCutoff(outletSoundOpeningArea,
                                                                                theta,
                                                                                distBetween,
                                                                                panelSurfaceArea,
                                                                                averageAlpha.OctaveValues[index]);
            // A negative value from DoSomethingForCutoff is floored at 0, so the enclosure term
            // never raises the level passed on.
            returnSoundWithoutIL[index] = Math.Max(differenceInOctaveBandFromAlpha[index], 0);
            returnSoundWithIL[index] = inletSoundLevels[index];
            if (returnSoundWithoutIL != null)//probably shouldn't check this but this is the format IO has for compiling levels for IL
            { returnSoundWithIL[index] -= returnSoundWithoutIL[index]; }
            // Insertion loss is a straight per-octave subtraction.
            if (insertionLossComponent != null)
            {
                returnSoundWithIL[index] -= insertionLossComponent[index];
            }
            if (selfGeneratedSoundComponent != null)
            {
                soundOut[index] = SoundPoint.AddDecibel(returnSoundWithIL[index], selfGeneratedSoundComponent[index]);
            }
            else
            {
                soundOut[index] = returnSoundWithIL[index];
            }
        }

        return soundOut;
    }

    /// <summary>
    /// Attenuation in dB between two openings in an enclosure: -10 log10 of the outlet area times
    /// the sum of a direct term 2cosθ/(4πr²) and a reverberant term (1 − α)/(Sα). Example: outlet 4
    /// ft², θ = 0, r = 2 ft, S = 75 ft² and α = 0.122 give 0.0398 + 0.0960, a product of 0.543 and
    /// about 2.65 dB. When the openings coincide, the direct term becomes infinite and the result
    /// is negative infinity, which the caller floors at 0.
    /// </summary>
    internal static double DoSomethingForCutoff(double outletSoundOpeningArea_ft2,
        double theta,
        double distanceBetweenOpenings_ft,
        double surfaceAreaOfCabinet_ft2,
        double absorptionCoefficient)
    {
        double sphereArea = 4 * Math.PI * (distanceBetweenOpenings_ft * distanceBetweenOpenings_ft);
        double thetaRadians = theta * Math.PI / 180;
        double reverberantTerm = (1 - absorptionCoefficient) / (surfaceAreaOfCabinet_ft2 * absorptionCoefficient);
        double directTerm = 2 * Math.Cos(thetaRadians) / sphereArea;
        double totalTerm = directTerm + reverberantTerm;
        double product = outletSoundOpeningArea_ft2 * totalTerm;

        return -10 * Math.Log10(product);
    }

    /// <summary>
    /// Straight-line distance between two points, in the same units as the coordinates.
    /// </summary>
    internal static double Distance(double x1, double y1, double z1, double x2, double y2, double z2)
    {
        double t1 = x2 - x1;
        double xSquared = Math.Pow(t1, 2);
        double t2 = y2 - y1;
        double ySquared = Math.Pow(t2, 2);
        double t3 = z2 - z1;
        double zSquared = Math.Pow(t3, 2);
        return Math.Sqrt(xSquared + ySquared + zSquared);
    }

    /// <summary>
    /// Angle in degrees, from 0 to 90, between the line joining the two points and the axis picked
    /// by point1NormalDirection; taking absolute components folds all directions into one quadrant.
    /// The X case reads the x component, Y reads z, and Z reads y. Example: (0,0,0) to (3,4,0) with
    /// X gives acos(3/5) ≈ 53.13°.
    /// </summary>
    internal static double AngleFromNormal(double x1, double y1, double z1, double x2, double y2, double z2, Planes3D point1NormalDirection)
    {
        double d = Distance(x1, y1, z1, x2, y2, z2);
        double xMag = Math.Abs(x2 - x1);
        double yMag = Math.Abs(y2 - y1);
        double zMag = Math.Abs(z2 - z1);
        double result = 0;
        // Coincident points return 0, which also avoids dividing by a zero distance.
        if (xMag != 0 || yMag != 0 || zMag != 0)
        {
            result = point1NormalDirection switch
            {
                Planes3D.Y => Math.Acos(zMag / d) * 180 / Math.PI,
                Planes3D.X => Math.Acos(xMag / d) * 180 / Math.PI,
                Planes3D.Z => Math.Acos(yMag / d) * 180 / Math.PI,
                _ => throw new NotImplementedException("AngleFromNormal"),
            };
        }
        return result;
    }

    /// <summary>
    /// Returns per-octave self-generated damper sound for a velocity, interpolated between the rows
    /// of this velocity table.
    /// </summary>
    static SoundPoint GetSelfGenSoundFromDamper(double velocity)
    {
        List<SoundDataDamperSelfGenerated> table =
       [ //SoundPoint data is generically stored so it is easy to use with interpolation
            new(Velocity: 0,
                Data: new()),
           new(Velocity: 171,
                Data: new(16, 14, 13, 10, 8, 6, 5, 7)),
           new(Velocity: 256,
                Data: new(24, 21, 19, 15, 12, 9, 8, 10)),
           new(Velocity: 342,
                Data: new(32, 28, 25, 21, 16, 13, 11, 14)),
           new(Velocity: 427,
                Data: new(40, 34, 31, 26, 20, 16, 13, 17)),
           new(Velocity: 512,
                Data: new(48, 41, 38, 31, 24, 19, 16, 20)),
           new(Velocity: 683,
                Data: new(64, 55, 50, 41, 32, 25, 21, 27)),
           new(Velocity: 873,
                Data: new(67, 62, 50, 45, 39, 32, 50, 33)),
           new(Velocity: 1044,
                Data: new(74, 66, 58, 50, 45, 44, 40, 53)),
           new(Velocity: 1332,
                Data: new(80, 74, 65, 59, 52, 48, 41, 42)),
           new(Velocity: 1505,
                Data: new(83, 76, 68, 63, 56, 52, 49, 52)),
           new(Velocity: 1742,
                Data: new(86, 81, 73, 67, 61, 57, 53, 54)),
           new(Velocity: 1855,
                Data: new(88, 84, 76, 70, 63, 59, 55, 56)),
           new(Velocity: 1968,
                Data: new(90, 86, 78, 73, 65, 60, 56, 57)),
           new(Velocity: 2017,
                Data: new(90, 86, 79, 74, 66, 61, 57, 57)),
           new(Velocity: 2066,
                Data: new(91, 87, 79, 74, 67, 61, 57, 58)),
           new(Velocity: 2164,
                Data: new(92, 88, 80, 76, 68, 63, 59, 59)),
           new(Velocity: 2360,
                Data: new(93, 89, 82, 78, 71, 65, 61, 60)),
           new(Velocity: 2578,
                Data: new(95, 91, 84, 80, 74, 67, 62, 61)),
           new(Velocity: 2645,
                Data: new(95, 92, 85, 81, 77, 68, 63, 62))
       ];

        SoundPoint level = new();
        // Velocities below the first row take the first row's levels, and velocities above the
        // last row, 2645, take the last row's.
        if (velocity < table.First().Velocity)
        {
            level.OctaveValues = table.First().Data.OctaveValues;
        }
        else if (velocity > table.Last().Velocity)
        {
            level.OctaveValues = table.Last().Data.OctaveValues;
        }
        else
        {
            for (int row = 0; row < table.Count - 1; row++)
            {
                // The first row pair that brackets the velocity is used, so a velocity equal to a
                // row's value lands on that row's levels. Example: 300 lies between 256 and 342,
                // so the first octave is 24 + (300 − 256)/86 × 8 ≈ 28.09.
                if (velocity >= table[row].Velocity && velocity <= table[row + 1].Velocity)
                {
                    for (int octave = 0; octave < 8; octave++)
                    {
                        level[octave] = Solvers.LinearInterpolation(table[row].Velocity, table[row].Data[octave], table[row + 1].Velocity, table[row + 1].Data[octave], velocity);
                    }
                    break;
                }
            }
        }

        return level;
    }

    /// <summary>
    /// Returns the fan's X measured from the block's start, found by running GetFanSource on a
    /// throwaway section with zero carried length and zero pending area; the 999 index only tags
    /// sound in that throwaway section. The block's fan type must match a fan the mode holds,
    /// because X is read from the source that call creates.
    /// </summary>
    double GetFanSourceXLocation(DrawingBlock drawingBlock)
    {
        SoundBlock dummyblock = new();
        double holder = 0;
        double holder2 = 0;
        GetFanSource(dummyblock, drawingBlock, ref holder, ref holder2, 999);

        return dummyblock.SoundSource.CenterPoint.X;
    }

    /// <summary>
    /// Uses the same approach for components. With zero carried length, X is the element's position
    /// within the block: half its length for coils, filters and attenuators, and 0 for an
    /// economizer. With several components, the last matched one decides, and the module lookups
    /// and their checks run here as well as in the real call.
    /// </summary>
    double GetComponentXLocation(DrawingBlock drawingBlock)
    {
        SoundBlock dummyblock = new();
        double holder = 0;
        double holder2 = 0;
        double? holder3 = null;
        GetComponent(dummyblock, drawingBlock, ref holder, ref holder2, ref holder3, 0);

        return dummyblock.Attenuation.CenterPoint.X;
    }

    /// <summary>
    /// Builds a plain-text debug report in three parts. First come each section's dimensions, left
    /// seal, attenuation element and openings. Then, for each source, the levels every section
    /// received and sent for it. Last is a per-opening summary with per-source and combined levels.
    /// </summary>
    internal OutputReport GetOutputReport(List<SoundBlock> soundBlocks)
    {
        StringBuilder reportContent = new();
        reportContent.AppendLine(@" ____       _                   ____                       _    ");
        reportContent.AppendLine(@"|  _ \  ___| |__  _   _  __ _  |  _ \ ___ _ __   ___  _ __| |_  ");
        reportContent.AppendLine(@"| | | |/ _ \ '_ \| | | |/ _` | | |_) / _ \ '_ \ / _ \| '__| __| ");
        reportContent.AppendLine(@"| |_| |  __/ |_) | |_| | (_| | |  _ <  __/ |_) | (_) | |  | |_  ");
        reportContent.AppendLine(@"|____/ \___|_.__/ \__,_|\__, | |_| \_\___| .__/ \___/|_|   \__| ");
        reportContent.AppendLine(@"                        |___/            |_|                    ");
        reportContent.AppendLine();
        reportContent.AppendLine($"Unit FS: {Fs.FullFeatureString}");
        reportContent.AppendLine();

        reportContent.AppendLine("Sound block dimensional information");
        foreach (SoundBlock soundBlock in soundBlocks)
        {
            reportContent.AppendLine("-----------------------------------------------------------------");
            reportContent.AppendLine($"Block #: {soundBlocks.IndexOf(soundBlock)}");

            reportContent.AppendLine("Tunnel dimensions:");
            reportContent.AppendLine($"  Length: {soundBlock.AirTunnelDimensions.Length}");
            reportContent.AppendLine($"  Width: {soundBlock.AirTunnelDimensions.Width}");
            reportContent.AppendLine($"  Height: {soundBlock.AirTunnelDimensions.Height}");
            if (soundBlock.OpeningAirSeal != null)
            {
                reportContent.AppendLine("Left side air seal:");
                reportContent.AppendLine($"  Size (WxH): {soundBlock.OpeningAirSeal.Size.Width:f2} x {soundBlock.OpeningAirSeal.Size.Height:f2}");
                reportContent.AppendLine($"  Center point (X,Y,Z): {soundBlock.OpeningAirSeal.CenterPoint}");
            }

            if (soundBlock.Attenuation != null)
            {
                reportContent.AppendLine($"Right side attenuation object: {soundBlock.Attenuation.Type}");
                reportContent.AppendLine($"  Size (WxH): {soundBlock.Attenuation.Size.Width:f2} x {soundBlock.Attenuation.Size.Height:f2}");
                reportContent.AppendLine($"  Center point (X,Y,Z): {soundBlock.Attenuation.CenterPoint}");
            }

            foreach (SoundCabinetOpening opening in soundBlock.CabinetOpenings)
            {
                reportContent.AppendLine("Opening:");
                reportContent.AppendLine($"  Size (WxH): {opening.Size.Width:f2} x {opening.Size.Height:f2}");
                reportContent.AppendLine($"  Center point (X,Y,Z): {opening.CenterPoint}");
            }
        }

        // Sources are listed from section 0's inputs from higher sections, so a source appears
        // here once its upstream sound has reached section 0.
        foreach (int sourceIndex in soundBlocks.First().SoundInputsFromHigherLocation.Select(x => x.SourceID))
        {
            reportContent.AppendLine("");
            reportContent.AppendLine("");
            reportContent.AppendLine("");

            // The SourceID is the source's index in the list, so it picks the source section
            // directly, and that section's attenuation element names the source type.
            SoundBlock source = soundBlocks[sourceIndex];
            reportContent.AppendLine($"Sound levels from source block #{sourceIndex} - {source.Attenuation.Type}");
            foreach (SoundBlock soundBlock in soundBlocks)
            {
                reportContent.AppendLine("-----------------------------------------------------------------");
                reportContent.AppendLine($"Block #: {soundBlocks.IndexOf(soundBlock)}");

                foreach (SoundCalculatedData sound in soundBlock.SoundInputsFromLowerLocation.Where(s => s.SourceID == sourceIndex))
                {
                    reportContent.AppendLine($"Left side inlet sound from source in block #{sound.SourceID}");
                    reportContent.AppendLine($"  Sound levels: {sound.SoundPowerCalculated.ToString("{0:f2}")}");
                }
                if (soundBlock.Attenuation != null)
                {
                    reportContent.AppendLine($"Right side attenuation object: {soundBlock.Attenuation.Type}");
                    reportContent.AppendLine($"  Attenuation: {soundBlock.Attenuation.Attenuation.ToString("{0:f2}")}");
                }
                foreach (SoundCalculatedData sound in soundBlock.SoundInputsFromHigherLocation.Where(s => s.SourceID == sourceIndex))
                {
                    reportContent.AppendLine($"Right side inlet sound from source in block #{sound.SourceID}");
                    reportContent.AppendLine($"  Sound levels: {sound.SoundPowerCalculated.ToString("{0:f2}")}");
                }
                reportContent.AppendLine("OUTPUTS:");

                foreach (SoundCalculatedData sound in soundBlock.SoundOutputsToLowerLocation.Where(s => s.SourceID == sourceIndex))
                {
                    reportContent.AppendLine($"Left side outlet sound from source in block #{sound.SourceID}");
                    reportContent.AppendLine($"  Sound levels: {sound.SoundPowerCalculated.ToString("{0:f2}")}");
                }
                foreach (SoundCalculatedData sound in soundBlock.SoundOutputsToHigherLocation.Where(s => s.SourceID == sourceIndex))
                {
                    reportContent.AppendLine($"Right side outlet sound from source in block #{sound.SourceID}");
                    reportContent.AppendLine($"  Sound levels: {sound.SoundPowerCalculated.ToString("{0:f2}")}");
                }

                foreach (SoundCabinetOpening opening in soundBlock.CabinetOpenings)
                {
                    foreach (SoundCalculatedData sound in opening.SoundLeavingIndividualSources.Where(s => s.SourceID == sourceIndex))
                    {
                        reportContent.AppendLine($"Opening output from source in block #{sound.SourceID}");
                        reportContent.AppendLine($"  Sound levels: {sound.SoundPowerCalculated.ToString("{0:f2}")}");
                    }
                }
            }
        }

        reportContent.AppendLine("");
        reportContent.AppendLine("");
        reportContent.AppendLine("");
        reportContent.AppendLine("Opening Summary");
        // The summary covers only sections with openings and repeats each per-source contribution
        // before the combined level.
        foreach (SoundBlock soundBlock in soundBlocks.Where(b => b.HasCabinetOpenings))
        {
            reportContent.AppendLine($"Cabinet openings in block #{soundBlocks.IndexOf(soundBlock)}");
            foreach (SoundCabinetOpening opening in soundBlock.CabinetOpenings)
            {
                foreach (SoundCalculatedData openingSoundSource in opening.SoundLeavingIndividualSources)
                {
                    reportContent.AppendLine($"Opening output from source in block #{openingSoundSource.SourceID}");
                    reportContent.AppendLine($"  Sound levels: {openingSoundSource.SoundPowerCalculated}");
                }

                reportContent.AppendLine();
                reportContent.AppendLine($"Opening output from all sources:");
                reportContent.AppendLine($"  Sound levels: {opening.SoundLeaving}");
            }

            reportContent.AppendLine("");
            reportContent.AppendLine("");
        }

        // The text is converted to bytes and returned as a sound report named DebugReport_Sound.
        return new("DebugReport_Sound", reportContent.ToBytes(), OutputReportType.Sound);
    }
}

/*
 * Estimates the sound leaving a unit's supply, return and outside-air openings from fan, damper
 * and component data. CalculateSound first checks that the required openings exist.
 * CreateSoundBlocks then cuts the air-tunnel drawing blocks into an ordered list of sound blocks.
 * Each block is bounded on the left by an air seal copied from the block before it, and on the
 * right by a fan, a component or the tunnel's end. CalculateSoundForSources walks each source's
 * sound up and down that list through CabinetSectionSound, tagging each level with the source
 * block's index, and CalculateSoundForOpenings then sums what reaches each opening.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Performance.Filter;
using QUANOTO.Platform.Performance.Module;

namespace QUANOTO.Platform.Performance.Sound.DARF;

/// <summary>
/// This engine calculates the sound leaving the openings of the unit.
/// </summary>
internal class SoundEngine : Performance.Sound.SoundEngine
{
    /// <summary>
    /// Loaded once by the constructor and then changed by CreateSoundBlocks, which may append an
    /// outside-air hood block and take that opening off the last tunnel block. A second
    /// CalculateSound call on the same engine therefore starts from the changed list.
    /// </summary>
    internal readonly DrawingBlocks DrawingBlocks;

    /// <summary>
    /// All arguments go to the base engine first; the drawing blocks for sound are then fetched
    /// from UnitBlocksService with the same feature string and DAO.
    /// </summary>
    internal SoundEngine(FeatureString fs, PerformanceDAO dao, List<UnitPerformanceMode> units, PerformanceConfiguration config) : base(fs, dao, units, config)
    {
        this.DrawingBlocks = UnitBlocksService.GetUnitBlocksForSound(fs, dao);
    }

    /// <summary>
    /// Checks if the drawing block has a perforated liner that can be used.
    /// </summary>
    /// <param name="block">The DrawingBlock.</param>
    /// <returns>If the drawing block has a usable perforated liner.</returns>
    private bool HasUsablePerfLiner(DrawingBlock block) { return (Fs.UnitOptions.Has_SAPerfLiner && block.CanBeUsedForSaPerfLiner) || (Fs.UnitOptions.Has_RAPerfLiner && block.CanBeUsedForRaPerfLiner); }

    /// <summary>
    /// Passes sound from giving to receiving for the specified sourceID.
    /// </summary>
    /// <param name="giving">The sound source.</param>
    /// <param name="receiving">Where the sound should go.</param>
    /// <param name="sourceID">The source block ID.</param>
    /// <returns>The sound passing through.</returns>
    private static List<SoundCalculatedData> PassSoundData(List<SoundCalculatedData> giving, List<SoundCalculatedData> receiving, int sourceID)
    {
        // Appends each entry of giving whose SourceID matches to receiving and returns receiving
        // itself, so the caller's assignment keeps the same list. Entries for other sources stay
        // behind, and a source with no entries in giving adds nothing.
        foreach (var invalid in
            from s in giving
            where s.SourceID == sourceID
            select s) { receiving.Add(invalid); }

        return receiving;
    }

    /// <summary>
    /// Scans the openings of every drawing block, air tunnel or not, and throws a PlatformException
    /// with UnexpectedSoundInformation when a required kind is absent. Outside air is required only
    /// when the unit has outside air, return only when it has return air, and supply always. The
    /// checks run in that order, so the first missing kind in that order is the one reported.
    /// </summary>
    internal void CheckDrawingBlocksForOpenings(DrawingBlocks drawingBlocks)
    {
        bool foundReturnOpening = false, foundOutsideOpening = false, foundSupplyFromOpening = false;
        foreach (var drawingBlock in drawingBlocks)
        {
            foreach (var opening in drawingBlock.Openings)
            {
                // Opening kinds other than these three are ignored by this check.
                if (opening.Type == OpeningType.Supply) { foundSupplyFromOpening = true; }
                else if (opening.Type == OpeningType.Return) { foundReturnOpening = true; }
                else if (opening.Type == OpeningType.Outside) { foundOutsideOpening = true; }
            }
        }

        if (Fs.UnitOptions.Has_OutsideAir && !foundOutsideOpening) { throw new PlatformException("Missing drawing block with outside air opening for " + Fs.FullFeatureString) { FeatureString = Fs, ErrorCode = PlatformExceptionCode.UnexpectedSoundInformation }; }

        if (Fs.UnitOptions.Has_ReturnAir && !foundReturnOpening) { throw new PlatformException("Missing drawing block with return air opening for " + Fs.FullFeatureString) { FeatureString = Fs, ErrorCode = PlatformExceptionCode.UnexpectedSoundInformation }; }

        if (!foundSupplyFromOpening) { throw new PlatformException("Missing drawing block with supply air opening for " + Fs.FullFeatureString) { FeatureString = Fs, ErrorCode = PlatformExceptionCode.UnexpectedSoundInformation }; }
    }

    internal override SoundServiceResult CalculateSound()
    {
        // Runs before any sound block is built, so a unit lacking a required opening fails here
        // instead of deeper in the calculation.
        CheckDrawingBlocksForOpenings(DrawingBlocks);

        // These three steps must run in this order. The source pass needs the first and last flags
        // and the source entries that CreateSoundBlocks sets, and the opening pass reads the
        // inputs that the source pass fills.
        var soundBlocks = CreateSoundBlocks(DrawingBlocks);
        CalculateSoundForSources(soundBlocks);
        CalculateSoundForOpenings(soundBlocks);

        var result = new SoundServiceResult();
        if (soundBlocks != null)
        {
            // When no sound block holds a cabinet opening, the result comes back without opening
            // levels and without a debug report.
            if (soundBlocks.Any(b => b.HasCabinetOpenings))
            {
                // Openings are gathered in sound-block order, so for each type the opening in the
                // earliest block along the tunnel wins. An opening whose SoundLeaving is still
                // null is passed over in favour of a later one of the same type.
                var openings = soundBlocks.SelectMany(b => b.CabinetOpenings);

                var firstDischarge = openings.FirstOrDefault(o => o.Type == SoundObjectType.UnitDischarge && o.SoundLeaving != null);
                if (firstDischarge != null) { result.OpeningSoundDischarge = firstDischarge.SoundLeaving; }

                var firstReturn = openings.FirstOrDefault(o => o.Type == SoundObjectType.UnitRa && o.SoundLeaving != null);
                if (firstReturn != null) { result.OpeningSoundReturn = firstReturn.SoundLeaving; }

                var firstOutsideAir = openings.FirstOrDefault(o => o.Type == SoundObjectType.UnitOa && o.SoundLeaving != null);
                if (firstOutsideAir != null) { result.OpeningSoundOutside = firstOutsideAir.SoundLeaving; }

                // The debug report is built only when the configuration asks for it, and only
                // inside this branch.
                if (Config.PrintSoundDebugReport) { result.Report = GetOutputReport(soundBlocks); }
            }
        }

        return result;
    }

    /// <summary>
    /// Creates a list of sound blocks based on the unit blocks.
    /// </summary>
    /// <param name="drawingBlocks">The unit block list.</param>
    /// <returns>A list of sound blocks.</returns>
    private List<SoundBlock> CreateSoundBlocks(DrawingBlocks drawingBlocks)
    {
        // add the OA hood block if the unit has one
        var airTunnel = drawingBlocks.Last(b => b.IsAirTunnel);
        // The opening is split off only when the last tunnel block carries the outside opening
        // alongside at least one other opening, which gives the outside opening a sound block of
        // its own. A last tunnel block whose single opening is outside air is left as it is.
        if (airTunnel.Openings.Count > 1 && airTunnel.Openings.Any(o => o.Type == OpeningType.Outside))
        {
            // This IndexOf takes a predicate and finds the first outside opening. The same index
            // is used below both to copy the opening into the hood and to remove it.
            var outsideOpeningIndex = airTunnel.Openings.IndexOf(o => o.Type == OpeningType.Outside);
            // New placement points are built from the tunnel block's points and shifted by its
            // length in X, so the hood sits at the tunnel block's far end.
            var elev = new Point3DC(airTunnel.BlockPlacementElev);
            var plan = new Point3DC(airTunnel.BlockPlacementPlan);
            elev.X += airTunnel.BlockLength;
            plan.X += airTunnel.BlockLength;
            // The hood is appended as a zero-length air-tunnel block. The loop below therefore
            // reaches it last, and its final entry closes the final sound block.
            drawingBlocks.Add(new DrawingBlock
            {
                BlockName = "OAHood-AddedBySoundEngine",
                BlockLength = 0,
                BlockHeight = airTunnel.BlockHeight,
                BlockWidth = airTunnel.BlockWidth,
                BlockLocation = Fs.Gen == "RZ" ? 380 : 70,
                BlockPlacementElev = elev,
                BlockPlacementPlan = plan,
                BlockType = "OA-Hood",
                IsAirTunnel = true,
                Openings = new(1) { airTunnel.Openings[outsideOpeningIndex] }
            });
            // Removing the opening from the original block keeps it from being counted in both
            // blocks.
            airTunnel.Openings.RemoveAt(outsideOpeningIndex);
        }
        var soundBlocks = new List<SoundBlock>();

        // The block being filled. It is created on the first tunnel block and again each time a
        // fan or component closes one.
        SoundBlock soundBlock = null;
        // Carried length: where the current drawing block starts on the current sound block's
        // local X axis. Each sound block measures X from 0, so fans and components reset this to
        // the part of their drawing block that lies after their own position.
        double previousDrawingBlockLengths = 0;
        double previousDrawingBlockPerfArea = 0; // Sometimes a perf liner area is passed to the next block if it was not used in the previous block
        bool completeSoundBlock = false;
        double? newCabinetHeight = null; // accounts for when a component changes the cabinet height
        // Both this and currentDrawingBlockIndex are positions in the full drawing-block list, so
        // the final-tunnel-block test compares like with like.
        var lastAirTunnelBlockIndex = drawingBlocks.IndexOf(drawingBlocks.Where(b => b.IsAirTunnel).Last());
        // Only air-tunnel blocks become sound blocks. Other drawing blocks are skipped but still
        // hold positions in the indexes above.
        foreach (var drawingBlock in drawingBlocks.Where(b => b.IsAirTunnel))
        {
            // IndexOf returns the first equal element, so this relies on each drawing block
            // appearing in the list only once.
            var currentDrawingBlockIndex = drawingBlocks.IndexOf(drawingBlock);

            if (soundBlock == null)
            {
                // The first sound block gets no left air seal because there is no earlier block to
                // copy one from.
                GetNewSoundBlock(out soundBlock, drawingBlock, newCabinetHeight, soundBlocks.LastOrDefault());
            }

            // Only openings marked as sound openings create entries here, although GetOpenings
            // later adds every opening of the block.
            var hasOpenings = drawingBlock.Openings.Any(o => o.IsSoundOpening);
            var hasFan = !string.IsNullOrWhiteSpace(drawingBlock.FanType);
            var hasComponent = !string.IsNullOrWhiteSpace(drawingBlock.ComponentTypes);

            // Each entry marks an object's X position inside the drawing block, and sorting puts
            // the entries in the order the air meets them. Example: an opening at X 10 and a
            // supply fan in a 40-long block, whose source sits at 35, are handled opening first,
            // then fan.
            var airSealDetails = new List<SoundBlockAirSeal>();
            if (hasOpenings)
            {
                foreach (var opening in drawingBlock.Openings)
                {
                    if (!opening.IsSoundOpening) { continue; }

                    airSealDetails.Add(new SoundBlockAirSeal(SoundBlockAirSealType.Opening, opening.CenterLocation.Position_in.X));
                }
            }

            // The fan's X comes from a dry run of GetFanSource with zero carried length, for
            // example the block length minus 5 for a supply fan.
            if (hasFan) { airSealDetails.Add(new SoundBlockAirSeal(SoundBlockAirSealType.Fan, GetFanSourceXLocation(drawingBlock))); }

            // The component's X comes from a dry run of GetComponent with zero carried length.
            // That is half the block length for coils, filters and sound attenuators, and 0 for an
            // economizer.
            if (hasComponent) { airSealDetails.Add(new SoundBlockAirSeal(SoundBlockAirSealType.Component, GetComponentXLocation(drawingBlock))); }

            // A block with nothing on it still gets one entry, so its length and liner area are
            // carried on to the next object.
            if (!hasOpenings && !hasFan && !hasComponent) { airSealDetails.Add(new SoundBlockAirSeal(SoundBlockAirSealType.Empty, drawingBlock.BlockLength)); }

            airSealDetails.Sort(); // sorts low to high
            // openingsAdded limits GetOpenings to one call per drawing block even when the block
            // has several sound openings. entriesLeft counts down to spot the block's last entry.
            bool openingsAdded = false;
            int entriesLeft = airSealDetails.Count;

            foreach (var airSeal in airSealDetails)
            {
                switch (airSeal.Type)
                {
                    case SoundBlockAirSealType.Opening: // left side wall object
                        // GetOpenings sets the carried length to the whole block length. When more
                        // entries from the same block follow, the old value is put back so those
                        // entries measure from where the block starts.
                        // The block's openings and liner area are added on its first opening entry
                        // only.
                        var tempPreviousDrawingBlockLengths = previousDrawingBlockLengths;
                        if (!openingsAdded)
                        {
                            GetOpenings(soundBlock, drawingBlock, ref previousDrawingBlockLengths);
                            openingsAdded = true;
                        }
                        else { previousDrawingBlockLengths = drawingBlock.BlockLength; }
                        // Example: in a 40-long supply-fan block with a carried length of 12, an
                        // opening entry before the fan restores 12. The fan then lands at 12 + 40
                        // - 5 = 47. An opening that is the last entry leaves the carried length at
                        // 40.
                        if (airSealDetails.Count - 1 > airSealDetails.IndexOf(airSeal)) // do not reset length if the last item in the list
                        {
                            previousDrawingBlockLengths = tempPreviousDrawingBlockLengths;
                        }
                        break;
                    case SoundBlockAirSealType.Fan: // sound generator
                        // GetFanSource returns true only when a matching fan module was found. It
                        // also folds the carried liner area into this sound block.
                        completeSoundBlock = GetFanSource(soundBlock, drawingBlock, ref previousDrawingBlockLengths, ref previousDrawingBlockPerfArea, soundBlocks.Count);
                        break;
                    case SoundBlockAirSealType.Component: // right side wall object
                        // GetComponent may also set newCabinetHeight for an economizer, and that
                        // height then sizes every sound block opened afterwards.
                        completeSoundBlock = GetComponent(soundBlock, drawingBlock, ref previousDrawingBlockLengths, ref previousDrawingBlockPerfArea, ref newCabinetHeight, soundBlocks.Count);
                        break;
                    case SoundBlockAirSealType.Empty:
                        // An empty block adds its whole length and its liner area to the carried
                        // totals. The liner area lands in the block closed by the next fan, coil,
                        // filter or sound attenuator.
                        previousDrawingBlockLengths += drawingBlock.BlockLength;
                        previousDrawingBlockPerfArea += drawingBlock.PerfLinerArea;
                        break;
                    default:
                        // Any other entry type stops the run with NotImplementedException.
                        throw new NotImplementedException();
                }
                // A sound block is closed when a fan or component ends it and after the last
                // entry of the last tunnel block.
                entriesLeft--;
                // A closing fan or component can coincide with the final entry. In that case the
                // block is still added once, and no new block is opened after it.
                bool closesFinalBlock = currentDrawingBlockIndex == lastAirTunnelBlockIndex && entriesLeft == 0;
                if (completeSoundBlock || closesFinalBlock)
                {
                    // The flag is cleared right after use, so a later opening or empty entry
                    // cannot close a block a second time.
                    completeSoundBlock = false;
                    soundBlocks.Add(soundBlock);
                    if (!closesFinalBlock)
                    {
                        // The new block takes its left air seal from the block just added, and its
                        // height from newCabinetHeight when an economizer has set one.
                        GetNewSoundBlock(out soundBlock, drawingBlock, newCabinetHeight, soundBlocks.LastOrDefault());
                    }
                }
            }
        }

        // First() throws when no sound block was built. The first and last flags stop the source
        // pass from sending sound out through the two ends.
        soundBlocks.First().IsFirstBlock = true;
        // The last block has no right-side object to set its length, so it takes the carried
        // length. This also replaces a length that a fan or component set in that block.
        soundBlocks.Last().AirTunnelDimensions.Length = previousDrawingBlockLengths;
        soundBlocks.Last().IsLastBlock = true;

        return soundBlocks;
    }

    /// <summary>
    /// Calculates the source sounds for a list of sound blocks.
    /// </summary>
    /// <param name="soundBlocks">The list of sound blocks.</param>
    internal static void CalculateSoundForSources(List<SoundBlock> soundBlocks)
    {
        // Each block with a source is handled on its own. Its list index equals the SourceID on
        // its entries, because GetFanSource and GetComponent received soundBlocks.Count just
        // before the block was added.
        foreach (var block in soundBlocks.Where(b => b.HasSoundSource))
        {
            int sourceIndex = soundBlocks.IndexOf(block);

            // pass sound up the list
            for (int i = sourceIndex + 1; i < soundBlocks.Count; i++)
            {
                // Upward pass: block i copies this source's entries from the right-side outputs of
                // block i-1, starting with the outputs the source block set itself.
                var currentBlock = soundBlocks[i];
                var beforeBlock = soundBlocks[i - 1];
                currentBlock.SoundInputsFromLowerLocation = PassSoundData(beforeBlock.SoundOutputsToHigherLocation, currentBlock.SoundInputsFromLowerLocation, sourceIndex);

                // The last block only receives sound; it has no right-side object to pass sound
                // through.
                if (!currentBlock.IsLastBlock)
                {
                    // Sound runs from the block's left air seal to its right-side object and loses
                    // that object's insertion loss. Single() needs exactly one entry per source,
                    // which holds because each source is passed through each block once.
                    if (currentBlock.SoundInputsFromLowerLocation.Any(s => s.SourceID == sourceIndex))
                    {
                        var received = CabinetSectionSound
                        (
                            currentBlock.AirTunnelDimensions.Width,
                            currentBlock.AirTunnelDimensions.Height,
                            currentBlock.AirTunnelDimensions.Length,
                            currentBlock.OpeningAirSeal.Size.Width,
                            currentBlock.OpeningAirSeal.Size.Height,
                            currentBlock.OpeningAirSeal.CenterPoint.X,
                            currentBlock.OpeningAirSeal.CenterPoint.Y,
                            currentBlock.OpeningAirSeal.CenterPoint.Z,
                            currentBlock.Attenuation.Size.Width,
                            currentBlock.Attenuation.Size.Height,
                            currentBlock.Attenuation.CenterPoint.X,
                            currentBlock.Attenuation.CenterPoint.Y,
                            currentBlock.Attenuation.CenterPoint.Z,
                            currentBlock.PerfLinerArea_ft2,
                            currentBlock.Attenuation.Attenuation,
                            null,
                            currentBlock.SoundInputsFromLowerLocation.Single(s => s.SourceID == sourceIndex).SoundPowerCalculated
                        );
                        // The level is stored under the same SourceID, so PassSoundData picks it
                        // up for the next block.
                        currentBlock.SoundOutputsToHigherLocation.Add(new SoundCalculatedData(received, sourceIndex));
                    }
                }
            }

            // pass sound down the list
            for (int i = sourceIndex; i >= 0; i--)
            {
                // Downward pass: sound enters each block at its right-side object and leaves at
                // its left air seal, again losing the right-side object's insertion loss.
                var currentBlock = soundBlocks[i];
                // The source block already holds its own sound, so only blocks below it read from
                // the block at i + 1.
                if (i < sourceIndex)
                {
                    var previousBlock = soundBlocks[i + 1];
                    currentBlock.SoundInputsFromHigherLocation = PassSoundData(previousBlock.SoundOutputsToLowerLocation, currentBlock.SoundInputsFromHigherLocation, sourceIndex);
                }

                // The first block has no left air seal, so it keeps what it received and passes
                // nothing further.
                if (!currentBlock.IsFirstBlock)
                {
                    if (currentBlock.SoundInputsFromHigherLocation.Any(s => s.SourceID == sourceIndex))
                    {
                        var received = CabinetSectionSound
                        (
                            currentBlock.AirTunnelDimensions.Width,
                            currentBlock.AirTunnelDimensions.Height,
                            currentBlock.AirTunnelDimensions.Length,
                            currentBlock.Attenuation.Size.Width,
                            currentBlock.Attenuation.Size.Height,
                            currentBlock.Attenuation.CenterPoint.X,
                            currentBlock.Attenuation.CenterPoint.Y,
                            currentBlock.Attenuation.CenterPoint.Z,
                            currentBlock.OpeningAirSeal.Size.Width,
                            currentBlock.OpeningAirSeal.Size.Height,
                            currentBlock.OpeningAirSeal.CenterPoint.X,
                            currentBlock.OpeningAirSeal.CenterPoint.Y,
                            currentBlock.OpeningAirSeal.CenterPoint.Z,
                            currentBlock.PerfLinerArea_ft2,
                            currentBlock.Attenuation.Attenuation,
                            null,
                            currentBlock.SoundInputsFromHigherLocation.Single(s => s.SourceID == sourceIndex).SoundPowerCalculated
                        );
                        currentBlock.SoundOutputsToLowerLocation.Add(new SoundCalculatedData(received, sourceIndex));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Calculates the sound leaving the openings for a list of sound blocks.
    /// </summary>
    /// <param name="soundBlocks">The list of sound blocks.</param>
    internal static void CalculateSoundForOpenings(List<SoundBlock> soundBlocks)
    {
        // Each opening gets one entry per source from each side. Sound arriving from the left runs
        // from the air seal to the opening with no insertion loss. Sound from the right runs from
        // the right-side object and loses that object's insertion loss.
        foreach (var block in soundBlocks.Where(b => b.HasCabinetOpenings))
        {
            foreach (var opening in block.CabinetOpenings)
            {
                foreach (var inputsFromLow in block.SoundInputsFromLowerLocation)
                {
                    var received = CabinetSectionSound
                        (
                        block.AirTunnelDimensions.Width,
                        block.AirTunnelDimensions.Height,
                        block.AirTunnelDimensions.Length,
                        block.OpeningAirSeal.Size.Width,
                        block.OpeningAirSeal.Size.Height,
                        block.OpeningAirSeal.CenterPoint.X,
                        block.OpeningAirSeal.CenterPoint.Y,
                        block.OpeningAirSeal.CenterPoint.Z,
                        opening.Size.Width,
                        opening.Size.Height,
                        opening.CenterPoint.X,
                        opening.CenterPoint.Y,
                        opening.CenterPoint.Z,
                        block.PerfLinerArea_ft2,
                        null,
                        null,
                        inputsFromLow.SoundPowerCalculated
                        );
                    // Per-source levels are kept with their SourceID, which the debug report
                    // reads, before they are combined.
                    opening.SoundLeavingIndividualSources.Add(new SoundCalculatedData(received, inputsFromLow.SourceID));
                }

                foreach (var inputsFromHigh in block.SoundInputsFromHigherLocation)
                {
                    var received = CabinetSectionSound
                        (
                        block.AirTunnelDimensions.Width,
                        block.AirTunnelDimensions.Height,
                        block.AirTunnelDimensions.Length,
                        block.Attenuation.Size.Width,
                        block.Attenuation.Size.Height,
                        block.Attenuation.CenterPoint.X,
                        block.Attenuation.CenterPoint.Y,
                        block.Attenuation.CenterPoint.Z,
                        opening.Size.Width,
                        opening.Size.Height,
                        opening.CenterPoint.X,
                        opening.CenterPoint.Y,
                        opening.CenterPoint.Z,
                        block.PerfLinerArea_ft2,
                        block.Attenuation.Attenuation,
                        null,
                        inputsFromHigh.SoundPowerCalculated
                        );
                    opening.SoundLeavingIndividualSources.Add(new SoundCalculatedData(received, inputsFromHigh.SourceID));
                }

                // All per-source levels are added into SoundLeaving with the SoundPoint +
                // operator. An opening that no source reached keeps its starting SoundLeaving.
                foreach (var sourceData in opening.SoundLeavingIndividualSources)
                {
                    opening.SoundLeaving += sourceData.SoundPowerCalculated;
                }
            }
        }
    }

    /// <summary>
    /// Creates an opening sound wall object for a sound block.
    /// </summary>
    /// <param name="soundBlock">The sound block.</param>
    /// <param name="drawingBlock">The unit block.</param>
    private void GetOpenings(SoundBlock soundBlock, DrawingBlock drawingBlock, ref double previousDrawingBlockLengths)
    {
        // Maps drawing opening kinds to the sound object types that CalculateSound searches for.
        // Any other kind throws NotImplementedException.
        SoundObjectType ConvertOpeningType(OpeningType type)
        {
            switch (type)
            {
                case OpeningType.Supply: return SoundObjectType.UnitDischarge;
                case OpeningType.Return: return SoundObjectType.UnitRa;
                case OpeningType.Outside: return SoundObjectType.UnitOa;
                default: throw new NotImplementedException();
            }
        }

        // Every opening in the block is added, including any not marked as a sound opening, each
        // with its own centre position and a zero-depth size.
        foreach (var opening in drawingBlock.Openings)
        {
            soundBlock.CabinetOpenings.Add(new SoundCabinetOpening
            {
                CenterPoint = opening.CenterLocation.Position_in.ToPoint3D(),
                Size = new Size3D(0, opening.Width, opening.Height),
                Type = ConvertOpeningType(opening.Type)
            });
        }

        // Liner area is added only when both the unit options and the block allow a perforated
        // liner. The area carried from empty blocks is not taken here.
        if (HasUsablePerfLiner(drawingBlock)) { soundBlock.PerfLinerArea_ft2 += drawingBlock.PerfLinerArea; }
        // Replaces the carried length with this block's whole length. Lengths carried from earlier
        // empty blocks are dropped at this point.
        previousDrawingBlockLengths = drawingBlock.BlockLength;
    }

    /// <summary>
    /// Creates a sound fan source wall object for a sound block.
    /// </summary>
    /// <param name="soundBlock">The sound block.</param>
    /// <param name="drawingBlock">The unit block.</param>
    /// <param name="previousDrawingBlockLengths">The length of the unit block.</param>
    /// <param name="sourceBlockIndex">The index of the block with the source.</param>
    /// <returns>If the sound block has been completed.</returns>
    private bool GetFanSource(SoundBlock soundBlock, DrawingBlock drawingBlock, ref double previousDrawingBlockLengths, ref double previousDrawingBlockPerfArea, int sourceBlockIndex)
    {
        bool completeSoundBlock = false;
        // Fan type text is compared in lower case. A null or unknown type matches no case, adds no
        // source and leaves the block open, although liner areas are still added below.
        switch (drawingBlock.FanType?.ToLower())
        {
            case "safan":
                // SingleOrDefault throws when more than one module matches, and the cast throws if
                // the match is not a ModuleFan. No match means this drawing block gets no source.
                var saModule = (ModuleFan)Unit.Modules.SingleOrDefault(m => m.ModuleTypeIdentifier == Domain.Enum.ModuleTypeEnum.FanOnlySupply || m.ModuleTypeIdentifier == Domain.Enum.ModuleTypeEnum.PackagedCondSupply);
                if (saModule != null)
                {
                    completeSoundBlock = true;
                    // The supply fan source sits 5 before the drawing block's far end, at
                    // mid-width and mid-height, on the sound block's local X axis.
                    soundBlock.SoundSource = new SoundBlockSource
                    {
                        DownstreamSource = saModule.FanAssembly.Fan.SoundOutlet,
                        UpstreamSource = saModule.FanAssembly.Fan.SoundInlet,
                        Type = SoundObjectType.UnitFanSa,
                        CenterPoint = new Point3D(previousDrawingBlockLengths + drawingBlock.BlockLength - 5, drawingBlock.BlockWidth / 2, drawingBlock.BlockHeight / 2)
                    };
                    // Side of a square whose area equals all the wheels together: sqrt(D² × π/4 ×
                    // quantity). Example: two wheels of 20 give sqrt(400 × 0.785 × 2) ≈ 25.1, used
                    // for both width and height.
                    double saNumber = Math.Sqrt(Math.Pow(saModule.FanAssembly.Fan.WheelDiameter, 2) * Math.PI / 4 * saModule.FanAssembly.Fan.Quantity);
                    soundBlock.SoundSource.Size.Height = saNumber;
                    soundBlock.SoundSource.Size.Width = saNumber;
                    // Outlet sound is queued for the upward pass. Inlet sound becomes this block's
                    // own right-side input, where the downward pass starts. Both carry the index
                    // this block will have once it is added.
                    soundBlock.SoundOutputsToHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.DownstreamSource, sourceBlockIndex));
                    soundBlock.SoundInputsFromHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.UpstreamSource, sourceBlockIndex));
                    // A zero-loss attenuation object with the source's size and position makes the
                    // fan the block's right-side boundary. The next block's air seal is copied
                    // from the source itself.
                    soundBlock.Attenuation = new SoundAttenuationComponent
                    {
                        Attenuation = new SoundPoint(), // zero attenuation
                        CenterPoint = soundBlock.SoundSource.CenterPoint,
                        Size = soundBlock.SoundSource.Size,
                        Type = SoundObjectType.UnitFanSa
                    };
                    // The block ends at the source, and the carried length becomes what is left of
                    // the drawing block. Example: carried 30 and block 40 put the source at 65, so
                    // the length is 65 and 40 - (65 - 30) = 5 is carried on.
                    soundBlock.AirTunnelDimensions.Length = soundBlock.SoundSource.CenterPoint.X;
                    previousDrawingBlockLengths = drawingBlock.BlockLength - (soundBlock.AirTunnelDimensions.Length - previousDrawingBlockLengths);
                }
                break;
            case "rafan":
                var raModule = (ModuleFan)Unit.Modules.SingleOrDefault(m => m.ModuleTypeIdentifier == Domain.Enum.ModuleTypeEnum.FanOnlyReturn);
                if (raModule != null)
                {
                    completeSoundBlock = true;
                    // Single() needs exactly one return opening in a return-fan drawing block. The
                    // source sits 1 before that opening's X.
                    var opening = drawingBlock.Openings.Single(o => o.Type == OpeningType.Return);
                    soundBlock.SoundSource = new SoundBlockSource
                    {
                        DownstreamSource = raModule.FanAssembly.Fan.SoundOutlet,
                        UpstreamSource = raModule.FanAssembly.Fan.SoundInlet,
                        Type = SoundObjectType.UnitFanRa,
                        CenterPoint = new Point3D(previousDrawingBlockLengths + opening.CenterLocation.Position_in.X - 1, drawingBlock.BlockWidth / 2, drawingBlock.BlockHeight / 2)
                    };
                    double raNumber = Math.Sqrt(Math.Pow(raModule.FanAssembly.Fan.WheelDiameter, 2) * Math.PI / 4 * raModule.FanAssembly.Fan.Quantity);
                    soundBlock.SoundSource.Size.Height = raNumber;
                    soundBlock.SoundSource.Size.Width = raNumber;
                    soundBlock.SoundOutputsToHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.DownstreamSource, sourceBlockIndex));
                    soundBlock.SoundInputsFromHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.UpstreamSource, sourceBlockIndex));
                    soundBlock.Attenuation = new SoundAttenuationComponent
                    {
                        Attenuation = new SoundPoint(), // zero attenuation
                        CenterPoint = soundBlock.SoundSource.CenterPoint,
                        Size = soundBlock.SoundSource.Size,
                        Type = SoundObjectType.UnitFanRa
                    };
                    soundBlock.AirTunnelDimensions.Length = soundBlock.SoundSource.CenterPoint.X;
                    // Example: carried 10, block 48 and return opening at X 20 put the source at
                    // 29, and 48 - (29 - 10) = 29 is carried on.
                    previousDrawingBlockLengths = drawingBlock.BlockLength - (soundBlock.AirTunnelDimensions.Length - previousDrawingBlockLengths);
                }
                break;
            case "eafan":
                var eaModule = (ModuleFan)Unit.Modules.SingleOrDefault(m => m.ModuleTypeIdentifier == Domain.Enum.ModuleTypeEnum.FanOnlyExhaust);
                if (eaModule != null)
                {
                    completeSoundBlock = true;
                    // The exhaust fan source sits 5 past the drawing block's start, so the carried
                    // length afterwards is the block length minus 5.
                    soundBlock.SoundSource = new SoundBlockSource
                    {
                        DownstreamSource = eaModule.FanAssembly.Fan.SoundOutlet,
                        UpstreamSource = eaModule.FanAssembly.Fan.SoundInlet,
                        Type = SoundObjectType.UnitFanEa,
                        CenterPoint = new Point3D(previousDrawingBlockLengths + 5, drawingBlock.BlockWidth / 2, drawingBlock.BlockHeight / 2)
                    };
                    double eaNumber = Math.Sqrt(Math.Pow(eaModule.FanAssembly.Fan.WheelDiameter, 2) * Math.PI / 4 * eaModule.FanAssembly.Fan.Quantity);
                    soundBlock.SoundSource.Size.Height = eaNumber;
                    soundBlock.SoundSource.Size.Width = eaNumber;
                    soundBlock.SoundOutputsToHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.DownstreamSource, sourceBlockIndex));
                    soundBlock.SoundInputsFromHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.UpstreamSource, sourceBlockIndex));
                    soundBlock.Attenuation = new SoundAttenuationComponent
                    {
                        Attenuation = new SoundPoint(), // zero attenuation
                        CenterPoint = soundBlock.SoundSource.CenterPoint,
                        Size = soundBlock.SoundSource.Size,
                        Type = SoundObjectType.UnitFanEa
                    };
                    soundBlock.AirTunnelDimensions.Length = soundBlock.SoundSource.CenterPoint.X;
                    previousDrawingBlockLengths = drawingBlock.BlockLength - (soundBlock.AirTunnelDimensions.Length - previousDrawingBlockLengths);
                }
                break;
        }

        // This runs whether or not a fan module matched. The block's usable liner and any area
        // carried from empty blocks go into this sound block, and the carried area is then
        // cleared.
        if (HasUsablePerfLiner(drawingBlock)) { soundBlock.PerfLinerArea_ft2 += drawingBlock.PerfLinerArea; }
        soundBlock.PerfLinerArea_ft2 += previousDrawingBlockPerfArea; // Sometimes a perf liner area is passed to the next block if it was not used in the previous block
        previousDrawingBlockPerfArea = 0;

        return completeSoundBlock;
    }

    /// <summary>
    /// Creates a sound wall object for the module component.
    /// </summary>
    /// <param name="soundBlock">The sound block.</param>
    /// <param name="drawingBlock">The unit block.</param>
    /// <param name="previousDrawingBlockLengths">The length of the unit block.</param>
    /// <param name="newCabinetHeight">The new cabinet height after the component, in inches.</param>
    /// <param name="nextBlockIndex">The next block index.</param>
    /// <returns>If the sound block has been completed.</returns>
    private bool GetComponent(SoundBlock soundBlock, DrawingBlock drawingBlock, ref double previousDrawingBlockLengths, ref double previousDrawingBlockPerfArea, ref double? newCabinetHeight, int nextBlockIndex)
    {
        // Creates a sound attenuation component. Missing values default to the center of the unit block
        // and to the air tunnel size less 4.
        SoundAttenuationComponent CreateSoundAttenuationComponent(SoundPoint attenuation, SoundObjectType type, double x, double y = double.NaN, double z = double.NaN, double height = double.NaN, double width = double.NaN)
        {
            if (double.IsNaN(y)) { y = drawingBlock.BlockWidth / 2; }
            if (double.IsNaN(z)) { z = drawingBlock.BlockHeight / 2; }
            if (double.IsNaN(height)) { height = soundBlock.AirTunnelDimensions.Height - 4; }
            if (double.IsNaN(width)) { width = soundBlock.AirTunnelDimensions.Width - 4; }

            return new SoundAttenuationComponent
            {
                Attenuation = attenuation,
                CenterPoint = new Point3D(x, y, z),
                Size = new Size3D(0, width, height),
                Type = type
            };
        }

        bool completeSoundBlock = false;
        // Each part of the split ComponentTypes text is checked on its own.
        foreach (var type in drawingBlock.ComponentTypes.ToString().Split(';'))
        {
            // Matching ignores case, and unknown parts are ignored. When several parts match, each
            // later one replaces the block's attenuation object and carried length, and completion
            // stays true.
            switch (type.ToLower())
            {
                case "coil":
                case "coolingcoil":
                case "heatingcoil":
                    IEnumerable<ModuleBase> coilModules;
                    // A heating coil picks preheat modules when the drawing block is a preheat
                    // block. The plain and cooling coil names share the water/steam and
                    // refrigeration coil modules.
                    if (type.ToLower() == "heatingcoil")
                    {
                        if (drawingBlock.IsPreheat) { coilModules = Unit.Modules.Where(m => m.ModuleTypeIdentifier == Domain.Enum.ModuleTypeEnum.PreheatWaterCoil || m.ModuleTypeIdentifier == Domain.Enum.ModuleTypeEnum.PreheatSteamCoil); }
                        else { coilModules = Unit.Modules.Where(m => m.ModuleTypeIdentifier == Domain.Enum.ModuleTypeEnum.HeatingCoil); }
                    }
                    else { coilModules = Unit.Modules.Where(m => m.ModuleTypeIdentifier == Domain.Enum.ModuleTypeEnum.WaterCoilSteamCoil || m.ModuleTypeIdentifier == Domain.Enum.ModuleTypeEnum.RefrigerationCoil); }
                    // CheckDataIsSingle gets one message for no module and one for several, with
                    // the SoundCoilModule code. Single() then takes the only match.
                    ExceptionService.CheckDataIsSingle(coilModules, "Could not find the coil module for the sound calculations.", "Found too many coil modules for the sound calculations.", Fs, PlatformExceptionCode.SoundCoilModule);
                    var coilModule = coilModules.Single();
                    IHeatExchangerAir coil;
                    // Only the listed module kinds supply a coil, and any other kind throws
                    // NotImplementedException. For packages and bundles the first indoor coil is
                    // used.
                    switch (coilModule)
                    {
                        case ModuleWaterCoil moduleWaterCoil:
                            coil = moduleWaterCoil.WaterCoil; _ = moduleWaterCoil.QuantityWaterCoil;
                            break;
                        case ModuleRefrigerationPackageAirCooled moduleRefrigerationPackageAirCooled:
                            coil = moduleRefrigerationPackageAirCooled.RefrigerationPackage.IndoorHeatExchangers.First(); _ = moduleRefrigerationPackageAirCooled.RefrigerationPackage.IndoorHeatExchangers.Count();
                            break;
                        case ModuleRefrigerationPackageWaterCooled moduleRefrigerationPackageWaterCooled:
                            coil = moduleRefrigerationPackageWaterCooled.RefrigerationPackage.IndoorHeatExchangers.First(); _ = moduleRefrigerationPackageWaterCooled.RefrigerationPackage.IndoorHeatExchangers.Count();
                            break;
                        case ModuleSteamCoil moduleSteamCoil:
                            coil = moduleSteamCoil.SteamCoil; _ = moduleSteamCoil.QuantityWaterCoil;
                            break;
                        case ModuleRefrigerantAirHandler moduleRefrigerantAirHandler:
                            coil = moduleRefrigerantAirHandler.HeatExchangerBundle.IndoorCoils.First(); _ = moduleRefrigerantAirHandler.HeatExchangerBundle.IndoorCoils.Count();
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                    // Coils with more than one row get a fixed per-octave insertion loss; a
                    // one-row coil gets none.
                    var coilTypeSound = coil.RowsCoil > 1 ? new SoundPoint(4, 5, 5, 4, 5, 6, 6, 5) : new SoundPoint(); // 2 rows or more vs. 1 row
                    // The coil sits at the middle of its drawing block, offset by the carried
                    // length. Example: carried 12 and block 48 give X 36, so the sound block
                    // length becomes 36 and 24 is carried into the next block.
                    var coilLocation = drawingBlock.BlockLength / 2 + previousDrawingBlockLengths;
                    soundBlock.Attenuation = CreateSoundAttenuationComponent(coilTypeSound, SoundObjectType.UnitHeatingCoolingCoil, coilLocation);
                    soundBlock.AirTunnelDimensions.Length = soundBlock.Attenuation.CenterPoint.X;
                    previousDrawingBlockLengths = drawingBlock.BlockLength / 2;
                    if (HasUsablePerfLiner(drawingBlock)) { soundBlock.PerfLinerArea_ft2 += drawingBlock.PerfLinerArea; }
                    soundBlock.PerfLinerArea_ft2 += previousDrawingBlockPerfArea; // Sometimes a perf liner area is passed to the next block if it was not used in the previous block
                    previousDrawingBlockPerfArea = 0;
                    completeSoundBlock = true;
                    break;
                case "filter":
                    // Final-filter blocks look up the advanced filter module and others the basic
                    // one. Cast throws if a matched module is not a ModuleFilter.
                    var filterType = drawingBlock.IsFinalFilter ? Domain.Enum.ModuleTypeEnum.AdvancedFilter : Domain.Enum.ModuleTypeEnum.BasicFilter;
                    var modules = Unit.Modules.Where(m => m.ModuleTypeIdentifier == filterType).Cast<ModuleFilter>();
                    ExceptionService.CheckDataIsSingle(modules, "Could not find the filter module for the sound calculations.", "Found too many filter modules for the sound calculations.", Fs, PlatformExceptionCode.SoundFilterModule);
                    // Insertion loss comes from the first filter of the main bank.
                    var filterTypeSound = modules.Single().MainFilterBank.Filters.First().AttenuationValues;
                    var filterLocation = drawingBlock.BlockLength / 2 + previousDrawingBlockLengths;
                    soundBlock.Attenuation = CreateSoundAttenuationComponent(filterTypeSound, SoundObjectType.UnitFilter, filterLocation);
                    soundBlock.AirTunnelDimensions.Length = soundBlock.Attenuation.CenterPoint.X;
                    previousDrawingBlockLengths = drawingBlock.BlockLength / 2;
                    if (HasUsablePerfLiner(drawingBlock)) { soundBlock.PerfLinerArea_ft2 += drawingBlock.PerfLinerArea; }
                    soundBlock.PerfLinerArea_ft2 += previousDrawingBlockPerfArea; // Sometimes a perf liner area is passed to the next block if it was not used in the previous block
                    previousDrawingBlockPerfArea = 0;
                    completeSoundBlock = true;
                    break;
                case "soundattenuator":
                    // Unlike the other components, several sound attenuator modules are allowed
                    // here, and one is chosen below.
                    var encapsulationModules = Unit.Modules.OfType<ModuleSoundAttenuator>();
                    ExceptionService.CheckDataIsAny(encapsulationModules, "Could not find any sound attenuator modules for the sound calculations.", Fs, PlatformExceptionCode.SoundFilterModule);
                    ModuleSoundAttenuator module = null;
                    if (encapsulationModules.Count() == 1) { module = encapsulationModules.First(); } // Do not depend on a length match for just one module
                    else
                    {
                        // With several modules, the first one whose first attenuator depth,
                        // truncated to a whole number, equals the block length less 12 is taken.
                        // Example: a 60-long block matches a depth of 48, and a depth of 48.9 also
                        // counts as 48.
                        int unitLength = (int)drawingBlock.BlockLength;
                        foreach (var m in encapsulationModules) // Assume the engineer is consistent with their fan encapsulation specifications (boltons)
                        {
                            if ((int)m.SoundAttenuatorBank.SoundAttenuators.First().Depth_in == unitLength - 12) // Length of boltons
                            {
                                module = m;
                                break;
                            }
                        }
                    }
                    // module is still null when no depth matched, so this check covers both a
                    // failed match and the reads below.
                    ExceptionService.CheckDataIsAny(module, "Could not find the matching sound attenuator module for the sound calculations.", Fs, PlatformExceptionCode.SoundAttenuatorModuleForSound);
                    ExceptionService.CheckDataIsAny(module.SoundAttenuatorBank, "Could not find the sound attenuator bank for the sound calculations.", Fs, PlatformExceptionCode.NullSoundAttenuatorBank);
                    ExceptionService.CheckDataIsAny(module.SoundAttenuatorBank.SoundAttenuators, "Could not find the sound attenuators for the sound calculations.", Fs, PlatformExceptionCode.NullSoundAttenuator);
                    var attenuationType = module.SoundAttenuatorBank.SoundAttenuators.First().AttenuationValues;
                    var beforeAttenuatorsLocation = drawingBlock.BlockLength / 2 + previousDrawingBlockLengths;
                    soundBlock.Attenuation = CreateSoundAttenuationComponent(attenuationType, SoundObjectType.UnitFanEncapsulator, beforeAttenuatorsLocation);
                    soundBlock.AirTunnelDimensions.Length = soundBlock.Attenuation.CenterPoint.X;
                    previousDrawingBlockLengths = drawingBlock.BlockLength / 2;
                    if (HasUsablePerfLiner(drawingBlock)) { soundBlock.PerfLinerArea_ft2 += drawingBlock.PerfLinerArea; }
                    soundBlock.PerfLinerArea_ft2 += previousDrawingBlockPerfArea; // Sometimes a perf liner area is passed to the next block if it was not used in the previous block
                    previousDrawingBlockPerfArea = 0;
                    completeSoundBlock = true;
                    break;
                case "econ":
                    var economizerModules = Unit.Modules.Where(m => m.ModuleTypeIdentifier == Domain.Enum.ModuleTypeEnum.Economizer).Cast<ModuleDamperMixing>();
                    ExceptionService.CheckDataIsSingle(economizerModules, "Could not find the economizer module for the sound calculations.", "Found too many economizer modules for the sound calculations.", Fs, PlatformExceptionCode.SoundFilterModule);
                    var economizerModule = economizerModules.Single();
                    // Share of the total damper free area that belongs to the recirculated-air
                    // damper. Example: free areas of 6 outside and 4 recirculated give 0.4.
                    var economizerRaRatio = economizerModule.DamperRecirculatedAir.FreeArea / (economizerModule.DamperOutsideAir.FreeArea + economizerModule.DamperRecirculatedAir.FreeArea);
                    var economizerVelocity = economizerModule.DamperRecirculatedAir.AirVelocity;
                    var economizerTypeSound = new SoundPoint(); // Ignoring this component
                    var economizerLocation = previousDrawingBlockLengths;
                    var economizerPositionY = drawingBlock.BlockWidth / 2;
                    // The economizer's centre height is that share times half the tunnel height,
                    // for example 0.4 × 80 / 2 = 16. Its size is the recirculated damper's blade
                    // area, and its X is the carried length at the drawing block's start.
                    var economizerPositionZ = economizerRaRatio * soundBlock.AirTunnelDimensions.Height / 2;
                    var economizerHeight = economizerModule.DamperRecirculatedAir.BladeQuantity * economizerModule.DamperRecirculatedAir.BladeWidth;
                    var economizerWidth = economizerModule.DamperRecirculatedAir.BladeLength;
                    soundBlock.Attenuation = CreateSoundAttenuationComponent(economizerTypeSound, SoundObjectType.UnitEconomizer, economizerLocation, economizerPositionY, economizerPositionZ, economizerHeight, economizerWidth);
                    // The economizer is both the block's zero-loss right-side object and a sound
                    // source. Its level is read from the damper table at the recirculated damper's
                    // velocity, and the same level goes in both directions.
                    soundBlock.SoundSource = new SoundBlockSource
                    {
                        Type = SoundObjectType.UnitEconomizer,
                        Size = soundBlock.Attenuation.Size,
                        CenterPoint = soundBlock.Attenuation.CenterPoint,
                        DownstreamSource = GetSelfGenSoundFromDamper(economizerVelocity),
                        UpstreamSource = GetSelfGenSoundFromDamper(economizerVelocity)
                    };
                    // These entries are tagged with nextBlockIndex, which is the index this block
                    // gets when CreateSoundBlocks adds it.
                    soundBlock.SoundOutputsToHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.UpstreamSource, nextBlockIndex));
                    soundBlock.SoundInputsFromHigherLocation.Add(new SoundCalculatedData(soundBlock.SoundSource.DownstreamSource, nextBlockIndex));
                    soundBlock.AirTunnelDimensions.Length = soundBlock.Attenuation.CenterPoint.X;
                    // The whole drawing block is carried on, and the carried liner area is left
                    // for the next block.
                    previousDrawingBlockLengths = drawingBlock.BlockLength;
                    if (HasUsablePerfLiner(drawingBlock)) { soundBlock.PerfLinerArea_ft2 += drawingBlock.PerfLinerArea; }
                    completeSoundBlock = true;
                    // From here on every new sound block uses the damper height as its cabinet
                    // height.
                    newCabinetHeight = soundBlock.Attenuation.Size.Height;
                    break;
            }
        }

        return completeSoundBlock;
    }

    /// <summary>
    /// Opens a sound block sized from the drawing block, or from newCabinetHeight when set. Its
    /// left air seal copies the previous block's source, or failing that its attenuation object,
    /// moved to X 0 because each sound block measures X from its own start. A previous block with
    /// neither throws UnexpectedSituation, and without a previous block no seal is set.
    /// </summary>
    private static void GetNewSoundBlock(out SoundBlock soundBlock, DrawingBlock drawingBlock, double? newCabinetHeight, SoundBlock previousBlock)
    {
        soundBlock = new SoundBlock();
        soundBlock.AirTunnelDimensions.Height = newCabinetHeight ?? drawingBlock.BlockHeight;
        soundBlock.AirTunnelDimensions.Width = drawingBlock.BlockWidth;

        if (previousBlock != null)
        {
            if (previousBlock.SoundSource != null)
            {
                soundBlock.OpeningAirSeal = new SoundFakeOpening
                {
                    CenterPoint = new Point3D(0, previousBlock.SoundSource.CenterPoint.Y, previousBlock.SoundSource.CenterPoint.Z),
                    Size = previousBlock.SoundSource.Size
                };
            }
            else if (previousBlock.Attenuation != null)
            {
                soundBlock.OpeningAirSeal = new SoundFakeOpening
                {
                    CenterPoint = new Point3D(0, previousBlock.Attenuation.CenterPoint.Y, previousBlock.Attenuation.CenterPoint.Z),
                    Size = previousBlock.Attenuation.Size
                };
            }
            else { throw new UnexpectedSituation("GetNewSoundBlock: Previous block does not have an air seal."); }
        }
    }

    /// <summary>
    /// Area-weighted absorption per octave: panel absorption over the unlined area and liner
    /// absorption over the lined area. Example: total 100 ft², liner 20, panel 0.04 and liner 0.45
    /// give (0.04 × 80 + 0.45 × 20) / 100 = 0.122.
    /// </summary>
    internal static SoundPoint AverageAlpha(double totalSurfaceArea, SoundPoint panelAlpha, double perfSurfaceArea, SoundPoint perfAlpha)
    {
        var result = new SoundPoint();
        double surfaceAreaMinusPerf = totalSurfaceArea - perfSurfaceArea;

        // Differing octave counts throw ArgumentOutOfRangeException. The loop then handles eight
        // octaves, and a zero total area yields NaN or infinity rather than an exception.
        if (panelAlpha.OctaveValues.Count != perfAlpha.OctaveValues.Count) { throw new ArgumentOutOfRangeException("Calculation has two different octave sets"); }

        for (int i = 0; i < 8; i++)
        {
            result[i] = ((panelAlpha[i] * surfaceAreaMinusPerf) + (perfAlpha[i] * perfSurfaceArea)) / totalSurfaceArea;
        }

        return result;
    }

    /// <summary>
    /// Method to calculate the sound on the received side of a cabinet section
    /// </summary>
    internal static SoundPoint CabinetSectionSound(
        double widthCabinet_in,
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
        SoundPoint inletSoundLevels
    )
    {
        // Getting the area of openings, and the distance between them.
        double inletOpeningArea_in2 = widthInletOpening_in * heightInletOpening_in;
        // Lengths are taken as inches: areas are divided by 144 and the distance by 12 to get
        // feet.
        double outletOpeningArea_in2 = widthOutletOpening_in * heightOutletOpening_in;
        double outletSoundOpeningArea_ft2 = outletOpeningArea_in2 * (1 / 144d);
        double distanceBetweenOpenings_ft = Distance(xPositionCenterInletOpening, yPositionCenterInletOpening, zPositionCenterInletOpening, xPositionCenterOutletOpening, yPositionCenterOutletOpening, zPositionCenterOutletOpening) * (1 / 12d);

        // Finding the angle from normal.
        double alignmentAngle = AngleFromNormal(xPositionCenterInletOpening, yPositionCenterInletOpening, zPositionCenterInletOpening, xPositionCenterOutletOpening, yPositionCenterOutletOpening, zPositionCenterOutletOpening, Planes3D.XY);

        // Subtracting the squares of the openings from the total surface area and turns to ft2.
        double surfaceAreaOfCabinet_ft2 =
                (((2 * widthCabinet_in * heightCabinet_in)
                + (2 * widthCabinet_in * lengthCabinet_in)
                + (2 * heightCabinet_in * lengthCabinet_in))
                - inletOpeningArea_in2 - outletOpeningArea_in2)
                * (1 / 144d);

        // The absorption coefficient of the cabinet walls.
        var cabinetAbsorption = new SoundPoint(.04, .04, .04, .05, .05, .05, .07, .07);

        // The absorption coefficient of the perforated liners.
        var perfLinerAbsorption = new SoundPoint(.45, .59, 1.0, 1.0, .98, .91, .89, .88);

        // Get Alpha.
        var absorptionCoefficient = AverageAlpha(surfaceAreaOfCabinet_ft2, cabinetAbsorption, surfaceAreaOfPerforatedLiner_ft2, perfLinerAbsorption);

        // Calculating the reverberation for each center frequency, but enforcing that it can't be below 0.
        var cutoffArray = new SoundPoint();
        // Cabinet area example: a 40 × 50 × 60 box has 14800 in² of walls. Less a 400 in² and a
        // 900 in² opening that leaves 13500 in², or 93.75 ft².
        var reverberationArray = new SoundPoint();
        var receivedSound = new SoundPoint();
        var finalArray = new SoundPoint();
        // Per octave, the reduction from DoSomethingForCutoff, floored at zero, is taken off the
        // inlet level, and then any insertion loss. A self-generated level would be combined with
        // SoundHelper.AddDecibel, but every caller in this class passes null.
        for (int i = 0; i < 8; i++)
        {
            cutoffArray[i] = DoSomethingForCutoff(outletSoundOpeningArea_ft2, alignmentAngle, distanceBetweenOpenings_ft, surfaceAreaOfCabinet_ft2, absorptionCoefficient.OctaveValues[i]);
            // The floor at zero stops a reduction term below zero from raising the level.
            reverberationArray[i] = Math.Max(cutoffArray[i], 0);
            receivedSound[i] = inletSoundLevels[i];
            if (reverberationArray != null) { receivedSound[i] -= reverberationArray[i]; }
            if (insertionLossComponent != null) { receivedSound[i] -= insertionLossComponent[i]; }
            if (selfGeneratedSoundComponent != null) { finalArray[i] = SoundHelper.AddDecibel(receivedSound[i], selfGeneratedSoundComponent[i]); }
            else { finalArray[i] = receivedSound[i]; }
        }

        return finalArray;
    }


    /// <summary>
    /// Calculates the sound reduction between the inlet and the outlet opening for one octave band.
    /// </summary>
    /// <param name="outletSoundOpeningArea_ft2">The outlet sound opening area, converted to ft2.</param>
    /// <param name="theta">The angle from normal.</param>
    /// <param name="distanceBetweenOpenings_ft">The distance between the inlet and outlet, converted to ft.</param>
    /// <param name="surfaceAreaOfCabinet_ft2">The surface area of the cabinet in ft2.</param>
    /// <param name="absorptionCoefficient">The alpha constant array that needs to be solved against.</param>
    internal static double DoSomethingForCutoff(double outletSoundOpeningArea_ft2, double theta, double distanceBetweenOpenings_ft, double surfaceAreaOfCabinet_ft2, double absorptionCoefficient)
    {
        // 4 * pi * r squared
        double fourPiRSquared = 4 * Math.PI * Math.Pow(distanceBetweenOpenings_ft, 2);

        // theta radians
        double thetaRad = theta * (Math.PI / 180);

        // ((2 * cos(theta)) / 4 * pi * r squared)
        double firstTermEquation = (2 * Math.Cos(thetaRad)) / fourPiRSquared;

        // ((1 - absorption coefficient) / (area of cabinet * absorption coefficient))
        double secondTermEquation = (1 - absorptionCoefficient) / (surfaceAreaOfCabinet_ft2 * absorptionCoefficient);

        // Example: outlet 6.25 ft², openings 4 ft apart in line (theta 0), alpha 0.122 and cabinet
        // 93.75 ft². The first term is 2 / 201.06 = 0.00995 and the second is 0.878 / 11.44 =
        // 0.0768, summing to 0.0867.
        double denominator = firstTermEquation + secondTermEquation;

        double finalOutlet = outletSoundOpeningArea_ft2 * denominator;

        // Times the outlet area that is 0.542, and -10 × log10(0.542) ≈ 2.66 dB of reduction. A
        // product above 1 gives a negative value. Coincident openings make the first term infinite
        // and the result negative infinity. The caller floors both cases at zero.
        return -10 * Math.Log10(finalOutlet);
    }

    /// <summary>
    /// Straight-line distance, in whatever units the coordinates use.
    /// </summary>
    internal static double Distance(double x1, double y1, double z1, double x2, double y2, double z2)
    {
        double x = Math.Pow(x2 - x1, 2);
        double y = Math.Pow(y2 - y1, 2);
        double z = Math.Pow(z2 - z1, 2);

        return Math.Sqrt(x + y + z);
    }

    /// <summary>
    /// Returns degrees: the arccosine of one axis offset over the distance, where XY uses the X
    /// offset, XZ the Z offset and YZ the Y offset. Any other plane throws, and coincident points
    /// give 0. Example with XY: (0, 20, 30) to (40, 20, 60) are 50 apart with an X offset of 40, so
    /// acos(0.8) ≈ 36.87°.
    /// </summary>
    internal static double AngleFromNormal(double x1, double y1, double z1, double x2, double y2, double z2, Planes3D point1NormalDirection)
    {
        double hypotenuse = Distance(x1, y1, z1, x2, y2, z2);
        double xDistance = Math.Abs(x2 - x1);
        double yDistance = Math.Abs(y2 - y1);
        double zDistance = Math.Abs(z2 - z1);

        double angle = 0;
        // avoid issues using the cosign of zero
        if (xDistance != 0 || yDistance != 0 || zDistance != 0)
        {
            angle = point1NormalDirection switch
            {
                Planes3D.XZ => Math.Acos(zDistance / hypotenuse) * 180.0 / Math.PI,
                Planes3D.XY => Math.Acos(xDistance / hypotenuse) * 180.0 / Math.PI,
                Planes3D.YZ => Math.Acos(yDistance / hypotenuse) * 180.0 / Math.PI,
                _ => throw new NotImplementedException(nameof(AngleFromNormal)),
            };
        }

        return angle;
    }

    /// <summary>
    /// Looks up per-octave levels for a damper velocity in a table sorted by rising velocity. Below
    /// the first row gives the first row's values and above the last gives the last row's. Anything
    /// in between is interpolated per octave between the two bracketing rows. Example: 300 lies
    /// between 256 and 342, so the first octave is 24 + (44 / 86) × 8 ≈ 28.1.
    /// </summary>
    private static SoundPoint GetSelfGenSoundFromDamper(double velocity)
    {
        var data = new List<SoundDataDamperSelfGenerated>(20)
        {
            new SoundDataDamperSelfGenerated(0, new()),
            new SoundDataDamperSelfGenerated(171, new(16, 14, 13, 10, 8, 6, 5, 7)),
            new SoundDataDamperSelfGenerated(256, new(24, 21, 19, 15, 12, 9, 8, 10)),
            new SoundDataDamperSelfGenerated(342, new(32, 28, 25, 21, 16, 13, 11, 14)),
            new SoundDataDamperSelfGenerated(427, new(40, 34, 31, 26, 20, 16, 13, 17)),
            new SoundDataDamperSelfGenerated(512, new(48, 41, 38, 31, 24, 19, 16, 20)),
            new SoundDataDamperSelfGenerated(683, new(64, 55, 50, 41, 32, 25, 21, 27)),
            new SoundDataDamperSelfGenerated(873, new(67, 62, 50, 45, 39, 32, 50, 33)),
            new SoundDataDamperSelfGenerated(1044, new(74, 66, 58, 50, 45, 44, 40, 53)),
            new SoundDataDamperSelfGenerated(1332, new(80, 74, 65, 59, 52, 48, 41, 42)),
            new SoundDataDamperSelfGenerated(1505, new(83, 76, 68, 63, 56, 52, 49, 52)),
            new SoundDataDamperSelfGenerated(1742, new(86, 81, 73, 67, 61, 57, 53, 54)),
            new SoundDataDamperSelfGenerated(1855, new(88, 84, 76, 70, 63, 59, 55, 56)),
            new SoundDataDamperSelfGenerated(1968, new(90, 86, 78, 73, 65, 60, 56, 57)),
            new SoundDataDamperSelfGenerated(2017, new(90, 86, 79, 74, 66, 61, 57, 57)),
            new SoundDataDamperSelfGenerated(2066, new(91, 87, 79, 74, 67, 61, 57, 58)),
            new SoundDataDamperSelfGenerated(2164, new(92, 88, 80, 76, 68, 63, 59, 59)),
            new SoundDataDamperSelfGenerated(2360, new(93, 89, 82, 78, 71, 65, 61, 60)),
            new SoundDataDamperSelfGenerated(2578, new(95, 91, 84, 80, 74, 67, 62, 61)),
            new SoundDataDamperSelfGenerated(2645, new(95, 92, 85, 81, 77, 68, 63, 62)),
        };

        var result = new SoundPoint();

        if (velocity < data.First().Velocity)
        {
            result.OctaveValues = data.First().Data.OctaveValues;
        }
        else if (velocity > data.Last().Velocity)
        {
            result.OctaveValues = data.Last().Data.OctaveValues;
        }
        else
        {
            // Rows are scanned in order, so a velocity equal to a row boundary uses the first pair
            // that contains it.
            for (int i = 0; i < data.Count - 1; i++)
            {
                if (velocity >= data[i].Velocity && velocity <= data[i + 1].Velocity)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        result[j] = Calculation.Math.Solvers.LinearInterpolation(data[i].Velocity, data[i].Data[j], data[i + 1].Velocity, data[i + 1].Data[j], velocity);
                    }

                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// The fan module is located after the fan, but the location in front of the fan is needed
    /// to pass the sound down the line. This gets that location.
    /// </summary>
    /// <param name="drawingBlock">The Fan type drawing block.</param>
    /// <returns>The location in front of the fan.</returns>
    private double GetFanSourceXLocation(DrawingBlock drawingBlock)
    {
        // Dry run on a throwaway sound block with zero carried length, so X is measured from this
        // drawing block's start. The index 999 only tags entries in the discarded block. A missing
        // fan module leaves SoundSource null, so the module must exist for this to return.
        var soundBlock = new SoundBlock();
        double previousDrawingBlockLengths = 0;
        double previousDrawingBlockPerfArea = 0;
        bool _ = GetFanSource(soundBlock, drawingBlock, ref previousDrawingBlockLengths, ref previousDrawingBlockPerfArea, 999);

        return soundBlock.SoundSource.CenterPoint.X;
    }

    /// <summary>
    /// Same dry run for components. It returns the last matched part's attenuation X: half the
    /// block length for coils, filters and sound attenuators, and 0 for an economizer. The module
    /// checks run here too, so they can throw before the real call, and text matching no part
    /// leaves Attenuation null.
    /// </summary>
    private double GetComponentXLocation(DrawingBlock drawingBlock)
    {
        var soundBlock = new SoundBlock();
        double previousDrawingBlockLengths = 0;
        double previousDrawingBlockPerfArea = 0;
        double? newCabinetHeight = null;
        bool _ = GetComponent(soundBlock, drawingBlock, ref previousDrawingBlockLengths, ref previousDrawingBlockPerfArea, ref newCabinetHeight, 0);

        return soundBlock.Attenuation.CenterPoint.X;
    }

    /// <summary>
    /// Creates an output report useful debugging
    /// </summary>
    /// <param name="soundBlocks">The sound blocks to report on.</param>
    /// <returns>An Output Report</returns>
    internal OutputReport GetOutputReport(List<SoundBlock> soundBlocks)
    {
        // The report has three parts: geometry per block, then per-block levels for each source,
        // then an opening summary.
        var sb = new StringBuilder();
        sb.AppendLine(@" ____       _                   ____                       _    ");
        sb.AppendLine(@"|  _ \  ___| |__  _   _  __ _  |  _ \ ___ _ __   ___  _ __| |_  ");
        sb.AppendLine(@"| | | |/ _ \ '_ \| | | |/ _` | | |_) / _ \ '_ \ / _ \| '__| __| ");
        sb.AppendLine(@"| |_| |  __/ |_) | |_| | (_| | |  _ <  __/ |_) | (_) | |  | |_  ");
        sb.AppendLine(@"|____/ \___|_.__/ \__,_|\__, | |_| \_\___| .__/ \___/|_|   \__| ");
        sb.AppendLine(@"                        |___/            |_|                    ");
        sb.AppendLine(@"");
        sb.AppendLine("Unit FS: " + Fs.FullFeatureString);
        sb.AppendLine("");

        sb.AppendLine("Sound block dimensional information");
        foreach (var soundBlock in soundBlocks)
        {
            sb.AppendLine("-----------------------------------------------------------------");
            sb.AppendLine(string.Format("Block #: {0}", soundBlocks.IndexOf(soundBlock)));
            sb.AppendLine("Tunnel dimensions:");
            sb.AppendLine(string.Format("  Length: {0}", soundBlock.AirTunnelDimensions.Length));
            sb.AppendLine(string.Format("  Width: {0}", soundBlock.AirTunnelDimensions.Width));
            sb.AppendLine(string.Format("  Height: {0}", soundBlock.AirTunnelDimensions.Height));

            if (soundBlock.OpeningAirSeal != null)
            {
                sb.AppendLine("Left side air seal:");
                sb.AppendLine(string.Format("  Size (WxH): {0:f2} x {1:f2}", soundBlock.OpeningAirSeal.Size.Width, soundBlock.OpeningAirSeal.Size.Height));
                sb.AppendLine(string.Format("  Center point (X,Y,Z): {0}", soundBlock.OpeningAirSeal.CenterPoint));
            }

            if (soundBlock.Attenuation != null)
            {
                sb.AppendLine(string.Format("Right side attenuation object: {0}", soundBlock.Attenuation.Type));
                sb.AppendLine(string.Format("  Size (WxH): {0:f2} x {1:f2}", soundBlock.Attenuation.Size.Width, soundBlock.Attenuation.Size.Height));
                sb.AppendLine(string.Format("  Center point (X,Y,Z): {0}", soundBlock.Attenuation.CenterPoint));
            }

            foreach (var opening in soundBlock.CabinetOpenings)
            {
                sb.AppendLine("Opening:");
                sb.AppendLine(string.Format("  Size (WxH): {0:f2} x {1:f2}", opening.Size.Width, opening.Size.Height));
                sb.AppendLine(string.Format("  Center point (X,Y,Z): {0}", opening.CenterPoint));
            }
        }

        // Source IDs come from the first block's right-side inputs, which the downward pass fills
        // for each source all the way to block 0. The type shown is read from the source block's
        // Attenuation, which is set alongside each fan or economizer source.
        foreach (var sourceIndex in soundBlocks.First().SoundInputsFromHigherLocation.Select(x => x.SourceID))
        {
            sb.AppendLine("");
            sb.AppendLine("");
            sb.AppendLine("");
            var source = soundBlocks[sourceIndex];
            sb.AppendLine(string.Format("Sound levels from source block #{0} - {1}", sourceIndex, source.Attenuation.Type));
            foreach (var soundBlock in soundBlocks)
            {
                sb.AppendLine("-----------------------------------------------------------------");
                sb.AppendLine(string.Format("Block #: {0}", soundBlocks.IndexOf(soundBlock)));
                foreach (var inputsFromLow in soundBlock.SoundInputsFromLowerLocation.Where(s => s.SourceID == sourceIndex))
                {
                    sb.AppendLine(string.Format("Left side inlet sound from source in block #{0}", inputsFromLow.SourceID));
                    sb.AppendLine("  Sound levels: " + inputsFromLow.SoundPowerCalculated.ToString("{0:f2}"));
                }

                if (soundBlock.Attenuation != null)
                {
                    sb.AppendLine(string.Format("Right side attenuation object: {0}", soundBlock.Attenuation.Type));
                    sb.AppendLine("  Attenuation: " + soundBlock.Attenuation.Attenuation.ToString("{0:f2}"));
                }

                foreach (var inputsFromHigh in soundBlock.SoundInputsFromHigherLocation.Where(s => s.SourceID == sourceIndex))
                {
                    sb.AppendLine(string.Format("Right side inlet sound from source in block #{0}", inputsFromHigh.SourceID));
                    sb.AppendLine("  Sound levels: " + inputsFromHigh.SoundPowerCalculated.ToString("{0:f2}"));
                }

                sb.AppendLine("OUTPUTS:");
                foreach (var outputsFromLow in soundBlock.SoundOutputsToLowerLocation.Where(s => s.SourceID == sourceIndex))
                {
                    sb.AppendLine(string.Format("Left side outlet sound from source in block #{0}", outputsFromLow.SourceID));
                    sb.AppendLine("  Sound levels: " + outputsFromLow.SoundPowerCalculated.ToString("{0:f2}"));
                }

                foreach (var outputsFromHigh in soundBlock.SoundOutputsToHigherLocation.Where(s => s.SourceID == sourceIndex))
                {
                    sb.AppendLine(string.Format("Right side outlet sound from source in block #{0}", outputsFromHigh.SourceID));
                    sb.AppendLine("  Sound levels: " + outputsFromHigh.SoundPowerCalculated.ToString("{0:f2}"));
                }

                foreach (var opening in soundBlock.CabinetOpenings)
                {
                    foreach (var indSource in opening.SoundLeavingIndividualSources.Where(s => s.SourceID == sourceIndex))
                    {
                        sb.AppendLine(string.Format("Opening output from source in block #{0}", indSource.SourceID));
                        sb.AppendLine("  Sound levels: " + indSource.SoundPowerCalculated.ToString("{0:f2}"));
                    }
                }
            }
        }

        sb.AppendLine("");
        sb.AppendLine("");
        sb.AppendLine("");
        sb.AppendLine("Opening Summary");
        // Only blocks with cabinet openings appear here, each opening listing its per-source
        // levels and then the combined SoundLeaving.
        foreach (var soundBlock in soundBlocks.Where(b => b.HasCabinetOpenings))
        {
            sb.AppendLine(string.Format("Cabinet openings in block #{0}", soundBlocks.IndexOf(soundBlock)));
            foreach (var opening in soundBlock.CabinetOpenings)
            {
                foreach (var indSource in opening.SoundLeavingIndividualSources)
                {
                    sb.AppendLine(string.Format("Opening output from source in block #{0}", indSource.SourceID));
                    sb.AppendLine(string.Format("  Sound levels: {0}", indSource.SoundPowerCalculated));
                }
                sb.AppendLine("");
                sb.AppendLine("Opening output from all sources:");
                sb.AppendLine(string.Format("  Sound levels: {0}", opening.SoundLeaving));
            }
            sb.AppendLine("");
            sb.AppendLine("");
        }

        // The text goes through the ToByteArray extension and is returned as a text report named
        // DebugReport_Sound.
        return new OutputReport("DebugReport_Sound", sb.ToByteArray(), OutputReportType.Txt);
    }
}

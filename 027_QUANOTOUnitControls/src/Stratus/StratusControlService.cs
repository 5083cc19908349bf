/*
 * Builds a Stratus controls package from repository data filtered by the feature string.
 * GetControlsForType loads series-5 boards, channel configurations and parts. It places the parts
 * on board channels through AddPartsToBoards, drops boards with no I/O, and prices the result.
 * When spa numbers are given, it then attaches spa parts and prices each spa by rebuilding the
 * same board objects with that spa's channels. Boards, parts and controls.Parts share object
 * instances throughout, so later steps such as relay renumbering and spa pricing change what the
 * returned controls already hold.
 */
#region Imports

using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitControls.Stratus.Board;
using QUANOTO.UnitControls.Stratus.Configuration;
using QUANOTO.UnitControls.Stratus.Part;
using QUANOTO.UnitControls.Stratus.Spa;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static System.Int32;

#endregion

namespace QUANOTO.UnitControls.Stratus;

/// <summary>
///     Service class for retrieving and assigning parts to the appropriate data structures.
/// </summary>
class StratusControlService : ControlsServiceBase
{
    public StratusControlService(FeatureString fs, IAAONEcatRepository repo, IServiceProvider serviceProvider)
        : base(fs, repo, serviceProvider)
    {
        // The logger stays null when there is no service provider or no logger factory; every log
        // call uses ?. so logging is then skipped.
        _logger = _serviceProvider?.GetService<ILoggerFactory>()?.CreateLogger<StratusControlService>();
    }

    #region Methods protected

    protected override Controls GetControlsForType(List<string> spas = null, string powerReturnFeature = "")
    {
        var controls = new StratusControls();

        var boards = GetBoards();
        var configurations = GetConfigurations();
        var parts = GetParts();

        // Channel strings must be on the boards before part matching, because AddPartsToBoards
        // looks parts up by board code plus each channel listed on the board.
        AddChannelsToBoards(configurations, boards);
        RemoveNegativeChannels(boards);
        AddPartsToBoards(parts, boards);

        // Boards left with no assigned I/O are dropped before reaching controls, so spa pricing
        // later can only rework boards already in the base package.
        RemoveEmptyBoards(boards);
        AddBoardsToControls(controls, boards);
        // Renumbering after the boards are added still affects controls, because controls holds
        // the same board objects; it follows the relay-priority order AddPartsToBoards left in
        // boards.
        RenumberConfiguredRelays(boards);

        // The base price is fixed here, and CalculateSpaPricing measures each spa's extra board
        // cost against it.
        controls.BasePackagePrice = SumBoardsPrice(boards);
        controls.TotalPrice = controls.BasePackagePrice;

        if (spas == null || spas.Count == 0)
        {
            return controls;
        }

        // Add space (spa) parts to list
        var spaList = GetSpas(spas);
        // Spa parts go in first because CalculateSpaPricing sums the parts in controls that are
        // tagged with each spa's number.
        AddSpaParts(controls, parts, spaList);
        CalculateSpaPricing(controls, parts, spaList);
        AddSpasToControls(controls, spaList);

        return controls;
    }

    protected static StratusBoard FillBoard(DataRow dr)
    {
        var board = new StratusBoard
        {
            Index = dr["Id"].ToInt32(),
            BoardName = dr["Name"].ToString()!,
            BoardCode = dr["Code"].ToString()!,
            ConditionString = dr["ConditionString"].ToString()!,
            SeriesId = dr["QUANOTOControlsSeriesID"].ToInt32(),
            PartNumber = dr["Number"].ToString()!,
            PartDescription = dr["Description"].ToString()!,
            AnalogInputCount = dr["AnalogInputCount"].ToInt32(),
            AnalogOutputCount = dr["AnalogOutputCount"].ToInt32(),
            BinaryInputCount = dr["BinaryInputCount"].ToInt32(),
            BinaryOutputCount = dr["BinaryOutputCount"].ToInt32(),
            DigitalInputCount = dr["DigitalInputCOunt"].ToInt32(),
            RelayPriority = dr["RelayPriority"].ToInt32(),
            BacnetPoint = dr["BacnetRelayStartingPoint"].ToString()!,
            Price = dr["Price"].ToDecimal()
        };
        // Packs the five capacity counts in the fixed order AI;AO;BI;BO;DI; e.g. 4 AI, 2 AO, 6 BI,
        // 8 BO and 0 DI give "4;2;6;8;0".
        board.MaxChannels =
            $"{board.AnalogInputCount};{board.AnalogOutputCount};{board.BinaryInputCount};{board.BinaryOutputCount};{board.DigitalInputCount}";

        return board;
    }

    protected static StratusConfiguration FillConfiguration(DataRow dr)
    {
        return new StratusConfiguration
        {
            Channels = dr["Channels"].ToString()!,
            ConfigByte = dr["Byte"].ToString()!,
            Parts = dr["Parts"].ToString()!
        };
    }

    /// <summary>
    /// Price goes through decimal.Parse on the column's text, so an empty or non-numeric price
    /// throws FormatException, and the decimal separator follows the current culture.
    /// </summary>
    private static StratusPart FillPart(DataRow dr)
    {
        return new StratusPart
        {
            Index = dr["Id"].ToInt32(),
            SeriesId = dr["QUANOTOControlsSeriesID"].ToInt32(),
            Channels = dr["Channel"].ToString()!,
            PartNumber = dr["Number"].ToString()!,
            PartDescription = dr["Description"].ToString()!,
            ChannelDescription = dr["DetailedDescription"].ToString()!,
            AssignedChannel = dr["Location"].ToString()!,
            HarnessWireColor = dr["HarnessWireColor"].ToString()!,
            BacnetPoint = dr["BacnetPoint"].ToString()!,
            Price = decimal.Parse(dr["Price"].ToString()!)
        };
    }
    #endregion

    #region Methods public

    /// <summary>
    ///     Gets boards from database and populates data class
    /// </summary>
    /// <returns></returns>
    public StratusBoards GetBoards()
    {
        var boards = new StratusBoards();

        var controlsBoards = CtrlsRepo.GetQUANOTOControlsBoards(_fs.FsType.ToString(), _fs.Gen);
        foreach (DataRow dr in controlsBoards.Rows)
        {
            // The repository call sits outside this try, so only failures while reading a row are
            // logged here, as warnings; they are rethrown and end the whole load.
            try
            {
                var seriesId = dr["QUANOTOControlsSeriesID"].ToString()!;
                var conditionString = dr["ConditionString"].ToString();

                // Only rows for series 5 whose condition the feature string meets become boards;
                // the series id is compared as text.
                if (seriesId == "5" && _fs.MeetsCondition(conditionString))
                {
                    boards.Add(FillBoard(dr));
                }
            }
            catch (Exception ex)
            {
                _logger?.LogWarning(ex, "[StratusControlsService.GetBoards()]");
                throw;
            }
        }

        return boards;
    }

    /// <summary>
    ///     Gets parts configurations from database and populates data class.
    /// </summary>
    /// <returns></returns>
    public StratusConfigurations GetConfigurations()
    {
        var configurations = new StratusConfigurations();

        try
        {
            // Unlike GetBoards, the repository call is inside the try, so its failures are also
            // logged, as errors, before being rethrown.
            var quanoToControlsConfigurations = CtrlsRepo.GetQUANOTOControlsConfigurations(_fs.FsType.ToString(), _fs.Gen);

            foreach (DataRow dr in quanoToControlsConfigurations.Rows)
            {
                var conditionString = dr.ConditionString();
                if (_fs.MeetsCondition(conditionString))
                {
                    configurations.Add(FillConfiguration(dr));
                }
            }
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, $"[{nameof(StratusControlService)}.{nameof(GetConfigurations)}()]");
            throw;
        }

        return configurations;
    }

    /// <summary>
    ///     Gets parts of appropriate to configuration type.
    /// </summary>
    /// <returns></returns>
    protected ControlsParts GetParts()
    {
        var parts = new ControlsParts();

        // Parts are fetched without type or generation arguments and kept only by each row's
        // condition; no series filter applies here.
        var quanotoControlsParts = CtrlsRepo.GetQUANOTOControlsParts();

        foreach (DataRow dr in quanotoControlsParts.Rows)
        {
            if (_fs.MeetsCondition(dr.ConditionString()))
            {
                parts.Add(FillPart(dr));
            }
        }

        return parts;
    }

    /// <summary>
    /// Gives each configured relay on a board a sequential BI: point, starting from a base chosen
    /// by board code. Boards with any other code do not reset the counter, so they continue from
    /// the previous board's next number, or from 0 if they come first. Example: a C board with
    /// three configured relays gets BI:47, BI:48 and BI:49.
    /// </summary>
    private static void RenumberConfiguredRelays(StratusBoards boards)
    {
        var prefix = "BI:";
        const int startRelay1 = 47;     // 750C relay starts at 47
        const int startRelay2 = 55;     // 2400C relay starts at 55
        const int startRelay3 = 60;     // 3600C relay starts at 60
        var nextRelayNumber = 0;

        foreach (var board in boards)
        {
            // For board type C we start at relay 47
            if (board.BoardCode == "C")
            {
                nextRelayNumber = startRelay1;
            }
            // For board type E we start at relay 55
            else if (board.BoardCode == "E")
            {
                nextRelayNumber = startRelay2;
            }
            // For board type R we start at relay 60
            else if (board.BoardCode == "R")
            {
                nextRelayNumber = startRelay3;
            }

            // Renumber all configured relays from starting value until complete.
            foreach (var relay in board.BinaryOutputs.Cast<StratusPart>())
            {
                // Only binary outputs whose assigned channel text contains "Configured Relay" are
                // renumbered; other outputs keep their BacnetPoint and use up no number.
                if (relay.AssignedChannel.Contains("Configured Relay"))
                {
                    relay.BacnetPoint = prefix + nextRelayNumber;
                    nextRelayNumber++;
                }
            }
        }
    }

    /// <summary>
    /// Matches each channel listed on a board to the part whose Channels equals
    /// "BoardCode\channel", then places it by channel kind. Relays on R boards are collected in
    /// allRelays and passed to AddRelays only after all lists are sorted. The caller's board list
    /// ends up reordered by relay priority.
    /// </summary>
    private static void AddPartsToBoards(ControlsParts parts, StratusBoards boards)
    {
        // Linear scan that returns the first match or null, so if codes repeat in parts, the part
        // loaded first wins.
        StratusPart FindPartWithMatchingCode(string code)
        {
            foreach (StratusPart part in parts)
            {
                if (part.Channels.Equals(code))
                {
                    return part;
                }
            }
            return null!;
        }

        var allRelays = new ControlsParts();

        // Relay capacity across all boards; the open spots passed below are this total minus the
        // binary outputs placed so far, e.g. 16 - 10 = 6.
        var totalRelaySpots = boards.Sum(board => board.BinaryOutputCount);

        var usedRelaySpots = boards.Sum(board => board.BinaryOutputs.Count);

        foreach (var board in boards)
        {
            if (board.Channels == null || board.Channels.Length == 0)
            {
                continue;
            }

            // Leading and trailing separators are trimmed before splitting, so ";AI1;BO2;" yields
            // AI1 and BO2.
            var channels = board.Channels.Trim(';').Split(';');

            foreach (var channel in channels)
            {
                var part = FindPartWithMatchingCode($"{board.BoardCode}\\{channel}");

                if (part != null)
                {
                    //Calculate open relay spots at this point, need to update every channel added in case 
                    //relays moved to ConfiguredRelaysList on another board.
                    usedRelaySpots = boards.Sum(board => board.BinaryOutputs.Count);

                    AddPartFromBoardChannels(board, channel, part, allRelays,
                        totalRelaySpots - usedRelaySpots);
                }
            }
        }

        // Sort all channels in order.
        allRelays.Sort(CompareParts);
        // Sorting reorders the caller's list in place, and RenumberConfiguredRelays and the
        // controls built from it follow that order.
        boards.Sort(CompareBoardsByRelayPriority);

        foreach (var board in boards)
        {
            board.AnalogInputs.Sort(CompareParts);
            board.AnalogOutputs.Sort(CompareParts);
            board.BinaryInputs.Sort(CompareParts);
            board.BinaryOutputs.Sort(CompareParts);
            board.DigitalInputs.Sort(CompareParts);
        }

        AddRelays(allRelays, boards);
    }

    /// <summary>
    /// Adds the board objects themselves, so later changes to boards also show in controls.
    /// </summary>
    protected static void AddBoardsToControls(StratusControls controls, StratusBoards boards)
    {
        foreach (var board in boards)
        {
            controls.Parts.Add(board);
        }
    }

    /// <summary>
    /// Splits "C\BO3" into ("C", "BO3"); input without a backslash would throw, which is why
    /// callers first keep only channels with exactly one.
    /// </summary>
    private static (string BoardCode, string Safe_Channel) SplitChannel(string channel)
    {
        var safeChannel = channel.Split('\\');
        return (safeChannel[0], safeChannel[1]);
    }

    /// <summary>
    /// Restores a board to the given channel string with empty I/O lists, so part assignment can
    /// run again from scratch; a null string becomes empty.
    /// </summary>
    private static void ResetBoardIO(StratusBoard board, string channels)
    {
        board.Channels = channels ?? "";
        board.AnalogInputs.Clear();
        board.AnalogOutputs.Clear();
        board.BinaryInputs.Clear();
        board.BinaryOutputs.Clear();
        board.DigitalInputs.Clear();
    }

    /// <summary>
    /// Tries the channel against each I/O kind in a fixed order and adds the part to the list that
    /// CheckBoardForPartAdd accepts, using the board's count for that kind as the capacity. An "R"
    /// channel goes into BinaryOutputs on non-R boards, but into the shared relays list on R
    /// boards, where the capacity is the open relay spots across all boards.
    /// </summary>
    private static void AddPartFromBoardChannels(StratusBoard board, string channel, StratusPart part,
        ControlsParts relays, int openRelaySpots)
    {
        // Check for AI channel
        if (CheckBoardForPartAdd(channel, "AI", board.AnalogInputs, board.AnalogInputCount, part))
        {
            board.AnalogInputs.Add(part);
        }

        // Check for EBUS channel
        if (CheckBoardForPartAdd(channel, "EBUS", board.AnalogInputs, board.AnalogInputCount, part))
        {
            board.AnalogInputs.Add(part);
            return;
        }

        // Check for AO channel
        if (CheckBoardForPartAdd(channel, "AO", board.AnalogOutputs, board.AnalogOutputCount, part))
        {
            board.AnalogOutputs.Add(part);
            return;
        }

        // Check for BI channel
        if (CheckBoardForPartAdd(channel, "BI", board.BinaryInputs, board.BinaryInputCount, part))
        {
            board.BinaryInputs.Add(part);
            return;
        }

        // Check for BO channel
        if (CheckBoardForPartAdd(channel, "BO", board.BinaryOutputs, board.BinaryOutputCount, part))
        {
            board.BinaryOutputs.Add(part);
            return;
        }


        if (!board.BoardCode.Equals("R"))
        {
            if (CheckBoardForPartAdd(channel, "R", board.BinaryOutputs, board.BinaryOutputCount, part))
            {
                board.BinaryOutputs.Add(part);
                return;
            }
        }

        // Check for DI channel
        if (CheckBoardForPartAdd(channel, "DI", board.DigitalInputs, board.DigitalInputCount, part))
        {
            board.DigitalInputs.Add(part);
            return;
        }

        // Check for R channel
        if (board.BoardCode.Equals("R") &&
            CheckBoardForPartAdd(channel, "R", relays, openRelaySpots, part))
        {
            relays.Add(part);
        }
    }

    private static void RemoveEmptyBoards(StratusBoards boards)
    {
        bool HasInputsOrOutputs(StratusBoard board)
        {
            return board.AnalogInputs.Count +
                   board.AnalogOutputs.Count +
                   board.BinaryInputs.Count +
                   board.BinaryOutputs.Count +
                   board.DigitalInputs.Count > 0;
        }

        List<int> FindBoardsWithoutIO()
        {
            var indicesToRemove = new List<int>(boards.Count);
            for (var i = 0; i < boards.Count; i++)
            {
                if (!HasInputsOrOutputs(boards[i]))
                {
                    indicesToRemove.Add(i);
                }
            }
            return indicesToRemove;
        }

        var removalIndices = FindBoardsWithoutIO();
        // Indices are removed from the highest down so each removal leaves the pending lower
        // indices valid; e.g. indices 1 and 3 are removed as 3, then 1.
        for (var i = removalIndices.Count - 1; i >= 0; i--)
        {
            boards.RemoveAt(removalIndices[i]);
        }
    }

    /// <summary>
    /// Copies each part named in a spa's Parts string into controls as a new quantity-one line,
    /// tagged with the spa number in Description so CalculateSpaPricing can sum it. Only the first
    /// part with a given number is copied; unknown numbers add nothing, and a number listed twice
    /// is added twice.
    /// </summary>
    protected static void AddSpaParts(StratusControls controls, ControlsParts parts, StratusSpas spas)
    {
        // Returns early when every spa has an empty Parts string.
        if (spas.Sum(spa => spa.Parts.Length) == 0)
        {
            return;
        }

        foreach (var spa in spas.Where(spa => spa.Parts.Length > 0))
        {
            var partNumbers = spa.Parts.Trim(';').Split(';');

            for (var i = 0; i < partNumbers.Length; i++)
            {
                var partNumber = partNumbers[i];

                foreach (var part in parts.Where(part => part.PartNumber == partNumber))
                {
                    controls.Parts.Add(new ControlsPart
                    {
                        Qty = 1,
                        PartNumber = part.PartNumber,
                        PartDescription = part.PartDescription,
                        ChannelDescription = part.ChannelDescription,
                        Price = part.Price,
                        AssignedChannel = part.AssignedChannel,
                        HarnessWireColor = part.HarnessWireColor,
                        Description = spa.Number
                    });
                    break;
                }
            }
        }
    }

    /// <summary>
    /// A spa is kept only if the feature string meets all six of its configuration conditions.
    /// </summary>
    protected static bool CheckSpaConfiguration(StratusSpa spa, FeatureString _fs)
    {
        return _fs.MeetsCondition(spa.Configuration.Condition0)
               && _fs.MeetsCondition(spa.Configuration.Condition1)
               && _fs.MeetsCondition(spa.Configuration.Condition2)
               && _fs.MeetsCondition(spa.Configuration.Condition3)
               && _fs.MeetsCondition(spa.Configuration.Condition4)
               && _fs.MeetsCondition(spa.Configuration.Condition5);
    }
    private static void AddSpasToControls(StratusControls controls, StratusSpas spas)
    {
        foreach (var spa in spas)
        {
            controls.Spas.Add(spa);
        }
    }

    protected StratusSpa GetSPA(string spaNumber)
    {
        //reads only the SPAs from db corresponding to the previously filtered and colllected 'SpaList'
        var dr = CtrlsRepo.GetVccxSpa(_fs.Gen, _fs.FsType.ToString(), spaNumber);

        // The nested Configuration initializer sets properties on the instance created by the
        // property's default value instead of replacing it.
        return new StratusSpa
        {
            Number            = dr.SPA,
            Title             = dr.Title,
            Parts = dr.Parts == null ? string.Empty : dr.Parts,
            Channels = dr.Channels == null ? string.Empty : dr.Channels,
            ExcludedSpas = dr.ExcludedSPAs,
            BriefDescription     = dr.Desc_Brief,
            DetailedDescription  = dr.Desc_Detailed,
            FeatureDescription = dr.Desc_Features,
            PartDescription    = dr.Desc_Parts,
            Price              = dr.SPAListPrice,
            Configuration =
            {
                Condition1 = dr.Condition1,
                Condition2 = dr.Condition2,
                Condition3 = dr.Condition3,
                Condition4 = dr.Condition4,
                Condition5 = dr.Condition5,
                Channels = dr.Channels
            },
        };
    }

    /// <summary>
    /// Looks up each non-empty spa number with its own repository call and keeps those that pass
    /// CheckSpaConfiguration; null input gives an empty list, and repeated numbers give repeated
    /// spas.
    /// </summary>
    protected StratusSpas GetSpas(List<string> spaNumbers)
    {
        var spas = new StratusSpas();

        if (spaNumbers == null)
        {
            return spas;
        }

        foreach (var spaNumber in spaNumbers.Where(spa => spa is not null && spa.Length != 0))
        {
            var fillSPA = GetSPA(spaNumber);

            if (CheckSpaConfiguration(fillSPA, _fs))
            {
                spas.Add(fillSPA);
            }
        }
        return spas;
    }

    /// <summary>
    /// Appends each of the spa's "Board\Channel" entries to the first board with that code that
    /// does not already list the channel. Entries shorter than three characters or without exactly
    /// one backslash are ignored, as are entries whose code matches no board. The check is a
    /// substring test on the whole Channels string, so BO1 counts as present when BO12 is listed.
    /// </summary>
    protected static void AddSpaChannelsToBoards(StratusSpa spa, StratusBoards boards)
    {
        var channels = spa.Channels.Trim(';').Split(';')
            .Where(channel => channel.Length > 2 && channel.Count(c => c == '\\') == 1).ToList();

        foreach (var channel in channels)
        {
            var (BoardCode, Safe_Channel) = SplitChannel(channel);

            foreach (var board in boards)
            {
                if (BoardCode == board.BoardCode)
                {
                    if (!board.Channels.Contains(Safe_Channel))
                    {
                        board.Channels += $";{Safe_Channel}";
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies spas in list order and skips those with no channels.
    /// </summary>
    protected static void AddSpaChannelsToBoards(StratusSpas spas, StratusBoards boards)
    {
        foreach (var spa in spas.Where(spa => spa.Channels.Length != 0))
        {
            AddSpaChannelsToBoards(spa, boards);
        }
    }

    /// <summary>
    /// Prices each spa as its list price plus its tagged parts. When the spa adds channels, it also
    /// gets the extra board cost of rebuilding the base boards with only that spa's channels.
    /// Afterwards the boards are rebuilt once with every spa's channels, so the boards returned in
    /// controls show the combined selection, while each spa was priced on its own.
    /// </summary>
    private static void CalculateSpaPricing(StratusControls controls, ControlsParts parts, StratusSpas spas)
    {
        decimal GetSpaTotalPartsPrice(StratusSpa spa)
        {
            return controls.Parts
                .Where(part => part.Description == spa.Number)
                .Sum(part => part.Price);
        }

        // Keeps each board's base channel string by Index, so every rebuild starts from the base
        // package rather than from the previous spa's changes.
        var channelCache = new Dictionary<int, string>();

        var basePackageBoards = new StratusBoards();
        // Only entries whose exact type is StratusBoard are taken; they are the same objects held
        // in controls, so the rebuilds below change the returned boards.
        foreach (var part in controls.Parts.Where(part => part.GetType() == typeof(StratusBoard)))
        {
            basePackageBoards.Add((StratusBoard)part);
            channelCache[part.Index] = part.Channels ?? "";
        }

        foreach (var spa in spas)
        {
            spa.TotalPrice = spa.Price + GetSpaTotalPartsPrice(spa);

            if (spa.Channels.Length != 0)
            {
                foreach (var board in basePackageBoards)
                {
                    ResetBoardIO(board, channelCache[board.Index]);
                }

                AddSpaChannelsToBoards(spa, basePackageBoards);
                RemoveNegativeChannels(basePackageBoards);
                AddPartsToBoards(parts, basePackageBoards);

                // Example: the base boards cost 1000 and cost 1150 when rebuilt with this spa, so
                // 150 is added to the spa's total.
                spa.TotalPrice += SumBoardsPrice(basePackageBoards) - controls.BasePackagePrice; // Remove base cost
                controls.TotalPrice += spa.TotalPrice;
            }
        }

        foreach (var part in controls.Parts.Where(part => part.GetType() == typeof(StratusBoard)).Cast<StratusBoard>())
        {
            ResetBoardIO(part, channelCache[part.Index]);
        }

        // Final rebuild with all spas' channels together; basePackageBoards holds the same objects
        // that were just reset.
        AddSpaChannelsToBoards(spas, basePackageBoards);
        RemoveNegativeChannels(basePackageBoards);
        AddPartsToBoards(parts, basePackageBoards);

        // SpaPrice covers every spa, including those without channels, and TotalPrice is
        // recomputed from the base price and SpaPrice.
        controls.SpaPrice = spas.Sum(spa => spa.TotalPrice);
        controls.TotalPrice = controls.BasePackagePrice + controls.SpaPrice;
    }
    #endregion
}

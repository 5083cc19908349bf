/*
 * Builds a VCCX controls package for the current feature string. Boards, channel configurations
 * and parts are loaded from the repository, and each is filtered by the feature string's
 * conditions. Parts are placed into board input and output lists by channel code, boards left with
 * no I/O are dropped, and configured relays get BACnet points. The base price comes from the
 * boards. When SPA numbers are given, the matching SPAs add their own parts, and board pricing is
 * rerun per SPA and then for all SPAs together. The board objects in the working lists are the
 * same objects held in controls.Parts, so every later refill changes the returned controls, and
 * AddPartsToBoards only appends, so board I/O must be reset before each refill.
 */
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitControls.Vccx.Board;
using QUANOTO.UnitControls.Vccx.Configuration;
using QUANOTO.UnitControls.Vccx.Part;
using QUANOTO.UnitControls.Vccx.Spa;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Data;

namespace QUANOTO.UnitControls.Vccx {
    /// <summary>
    /// Main controller class for vccx
    /// </summary>
    internal class VccxControlService : ControlsServiceBase {
        #region Constructors
        /// <summary>
        /// Constructor for hitting Logic Controller by user Authkey
        /// </summary>
        public VccxControlService(FeatureString fs, IAAONEcatRepository repo, IServiceProvider serviceProvider) : base(fs, repo, serviceProvider) {
            // The logger may be null when no ILoggerFactory is registered; every log call uses ?.
            // so logging stays optional.
            this._logger = this._serviceProvider?.GetService<ILoggerFactory>()?.CreateLogger<VccxControlService>();
        }
        #endregion

        #region Methods
        #region Protected Static Methods
        /// <summary>
        /// Adds one line per listed SPA part number to controls.Parts, tagged with the SPA number
        /// in Description so CalculateSpaPricing can later sum each SPA's part prices.
        /// </summary>
        protected static void AddSpaParts(VccxControls controls, ControlsParts parts, VccxSpas spas) {
            if (spas.Sum(spa => spa.Parts.Length) == 0) {
                return;
            }

            foreach (var spa in spas.Where((spa) => spa.Parts.Length > 0)) {
                // Trimming outer semicolons avoids empty first or last entries, e.g. ";P1;P2;"
                // gives ["P1", "P2"]; a part number listed twice adds two lines.
                string[] partNumbers = spa.Parts.Trim(';').Split(';');

                for (int i = 0; i < partNumbers.Length; i++) {
                    var partNumber = partNumbers[i];

                    // Only the first catalog part with a matching number is copied (see the
                    // break), each with Qty 1; numbers with no match add nothing.
                    foreach (var part in parts.Where(part => part.PartNumber == partNumber)) {
                        controls.Parts.Add(new ControlsPart {
                            Qty = 1,
                            PartNumber = part.PartNumber,
                            PartDescription = part.PartDescription,
                            ChannelDescription = part.ChannelDescription,
                            Price = part.Price,
                            AssignedChannel = part.AssignedChannel,
                            HarnessWireColor = part.HarnessWireColor,
                            Description = spa.Number,
                        });

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// An SPA is kept only if all six configuration conditions are met; one failed condition
        /// rejects it.
        /// </summary>
        protected static bool CheckSpaConfiguration(VccxSpa spa, FeatureString _fs) {
            return _fs.MeetsCondition(spa.Configuration.Condition0) &&
                   _fs.MeetsCondition(spa.Configuration.Condition1) &&
                   _fs.MeetsCondition(spa.Configuration.Condition2) &&
                   _fs.MeetsCondition(spa.Configuration.Condition3) &&
                   _fs.MeetsCondition(spa.Configuration.Condition4) &&
                   _fs.MeetsCondition(spa.Configuration.Condition5);
        }

        /// <summary>
        /// Maps one board row to a VccxBoard; the five I/O counts set here are the capacity limits
        /// AddPartFromBoardChannels checks against.
        /// </summary>
        protected static VccxBoard FillBoard(DataRow dr) {
            var board = new VccxBoard {
                Index = dr["Id"].ToInt32(),
                BoardName = dr["Name"].ToString(),
                BoardCode = dr["Code"].ToString(),
                ConditionString = dr["ConditionString"].ToString(),
                SeriesId = dr["QUANOTOControlsSeriesID"].ToInt32(),
                PartNumber = dr["Number"].ToString(),
                PartDescription = dr["Description"].ToString(),
                AnalogInputCount = dr["AnalogInputCount"].ToInt32(),
                AnalogOutputCount = dr["AnalogOutputCount"].ToInt32(),
                BinaryInputCount = dr["BinaryInputCount"].ToInt32(),
                BinaryOutputCount = dr["BinaryOutputCount"].ToInt32(),
                DigitalInputCount = dr["DigitalInputCOunt"].ToInt32(),
                RelayPriority = dr["RelayPriority"].ToInt32(),
                BacnetPoint = dr["BacnetRelayStartingPoint"].ToString(),
                Price = dr["Price"].ToDecimal()
            };

            // MaxChannels joins the counts in AI;AO;BI;BO;DI order, e.g. counts 4, 2, 3, 5, 1 give
            // "4;2;3;5;1".
            board.MaxChannels = $"{board.AnalogInputCount};{board.AnalogOutputCount};{board.BinaryInputCount};{board.BinaryOutputCount};{board.DigitalInputCount}";

            return board;
        }

        /// <summary>
        /// Only Channels, ConfigByte and Parts are filled; the row's condition is checked by
        /// GetConfigurations before this is called.
        /// </summary>
        protected static VccxConfiguration FillConfiguration(DataRow dr) {
            return new VccxConfiguration {
                Channels = dr["Channels"].ToString(),
                ConfigByte = dr["Byte"].ToString(),
                Parts = dr["Parts"].ToString()
            };
        }

        /// <summary>
        /// Price goes through decimal.Parse on the column's text, so an empty or non-numeric price
        /// throws FormatException out of GetParts, which does not catch it.
        /// </summary>
        private static VccxPart FillPart(DataRow dr) {
            return new VccxPart {
                Index = dr["Id"].ToInt32(),
                SeriesId = dr["QUANOTOControlsSeriesID"].ToInt32(),
                Channels = dr["Channel"].ToString(),
                PartNumber = dr["Number"].ToString(),
                PartDescription = dr["Description"].ToString(),
                ChannelDescription = dr["DetailedDescription"].ToString(),
                AssignedChannel = dr["Location"].ToString(),
                HarnessWireColor = dr["HarnessWireColor"].ToString(),
                BacnetPoint = dr["BacnetPoint"].ToString(),
                Price = decimal.Parse(dr["Price"].ToString())
            };
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Does all the work to get boards, configurations, and parts for different protocols
        /// </summary>
        /// <returns></returns>
        public VccxBoards GetBoards() {
            VccxBoards boards = new VccxBoards();
            // Rows are requested for the feature string's type and generation; each row still has
            // to pass its own condition below.
            var rows = CtrlsRepo.GetQUANOTOControlsBoards(_fs.FsType.ToString(), _fs.Gen);

            foreach (DataRow dr in rows.Rows) {
                try {
                    int seriesId = dr["QUANOTOControlsSeriesID"].ToInt32();
                    string conditionString = dr["ConditionString"].ToString();

                    // Only series 1 boards whose condition string the feature string meets are
                    // kept.
                    if (seriesId == 1 && _fs.MeetsCondition(conditionString)) {
                        boards.Add(FillBoard(dr));
                    }
                } catch (Exception ex) {
                    // The row error is logged and rethrown, so one bad row ends the whole call
                    // instead of being skipped.
                    this._logger?.LogWarning(ex, "[VccxControlsService.GetBoards()]");
                    throw;
                }
            }

            return boards;
        }

        /// <summary>
        /// Iterates over a config byte with the SGFS. The SGFS retrieves the configByte representing channel and part associations.
        /// The configByte then gets converted into configurations.
        /// </summary>
        /// <returns></returns>
        public VccxConfigurations GetConfigurations() {
            VccxConfigurations configurations = new VccxConfigurations();

            try {
                var rows = CtrlsRepo.GetQUANOTOControlsConfigurations(_fs.FsType.ToString(), _fs.Gen);

                foreach (DataRow dr in rows.Rows) {
                    // Configurations whose condition the feature string doesn't meet are left out.
                    if (_fs.MeetsCondition(dr.ConditionString())) {
                        configurations.Add(FillConfiguration(dr));
                    }
                }
            } catch (Exception ex) {
                this._logger?.LogError(ex, "[VccxControlService.GetConfigurations()]");
                throw;
            }

            return configurations;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The steps run in a fixed order: channels go onto boards before parts are placed by
        /// channel, empty boards are removed only after parts are placed, and relays are renumbered
        /// after boards are sorted by relay priority inside AddPartsToBoards.
        /// </summary>
        protected override Controls GetControlsForType(List<string>? spas = null, string powerReturnFeature = "") {
            VccxControls controls = new VccxControls();
            VccxBoards boards = GetBoards();
            VccxConfigurations configurations = GetConfigurations();
            ControlsParts parts = GetParts();

            AddChannelsToBoards(configurations, boards);
            ControlsServiceBase.RemoveNegativeChannels(boards);
            AddPartsToBoards(parts, boards);
            RemoveEmptyBoards(boards);
            AddBoardsToControls(controls, boards);
            // The boards were already added to controls, but they are the same objects, so the
            // BACnet points set here still show up in controls.Parts.
            RenumberConfiguredRelays(boards);

            // The total starts equal to the base price; CalculateSpaPricing later sets it to base
            // plus SPA price.
            controls.BasePackagePrice = SumBoardsPrice(boards);
            controls.TotalPrice = controls.BasePackagePrice;

            // Without SPA numbers the package is just the boards, and Spas and SpaPrice stay as
            // VccxControls sets them.
            if (spas == null || spas.Count == 0) {
                return controls;
            }

            VccxSpas vccxSpas = GetSpas(spas);

            // SPA parts must be added before pricing, because CalculateSpaPricing finds them in
            // controls.Parts by the SPA number in Description.
            AddSpaParts(controls, parts, vccxSpas);
            CalculateSpaPricing(controls, parts, vccxSpas);
            AddSpasToControls(controls, vccxSpas);

            return controls;
        }

        private static void AddSpasToControls(VccxControls controls, VccxSpas spas) {
            foreach (var spa in spas) {
                controls.Spas.Add(spa);
            }
        }

        /// <summary>
        /// Loads the whole part catalog, with no type or generation filter, and keeps only parts
        /// whose condition the feature string meets.
        /// </summary>
        protected ControlsParts GetParts() {
            ControlsParts parts = new ControlsParts();
            var rows = CtrlsRepo.GetQUANOTOControlsParts();

            foreach (DataRow dr in rows.Rows) {
                if (_fs.MeetsCondition(dr.ConditionString())) {
                    parts.Add(FillPart(dr));
                }
            }

            return parts;
        }

        /// <summary>
        /// Builds a VccxSpa from the repository record for this number, feature string type and
        /// generation.
        /// </summary>
        protected VccxSpa GetSPA(string spaNumber) {
            var spas = CtrlsRepo.GetVccxSpa(_fs.Gen, _fs.FsType.ToString(), spaNumber);

            // Null Parts and Channels become empty strings so later Length checks and splits work;
            // Configuration = { ... } sets values on the VccxConfiguration the property already
            // creates, and Condition0 is not set here.
            return new VccxSpa {
                Number = spas.SPA,
                Title = spas.Title,
                ExcludedSpas = spas.ExcludedSPAs,
                BriefDescription = spas.Desc_Brief,
                DetailedDescription = spas.Desc_Detailed,
                FeatureDescription = spas.Desc_Features,
                PartDescription = spas.Desc_Parts,
                Price = spas.SPAListPrice,
                Parts = spas.Parts == null ? string.Empty : spas.Parts,
                Channels = spas.Channels == null ? string.Empty : spas.Channels,
                Configuration =
                {
                    Condition1 = spas.Condition1,
                    Condition2 = spas.Condition2,
                    Condition3 = spas.Condition3,
                    Condition4 = spas.Condition4,
                    Condition5 = spas.Condition5,
                    Channels = spas.Channels
                }
            };
        }

        /// <summary>
        /// SPAs come back in the order asked for; duplicate numbers are fetched and kept again.
        /// </summary>
        protected VccxSpas GetSpas(List<string> spaNumbers) {
            VccxSpas spas = new VccxSpas();

            if (spaNumbers == null) {
                return spas;
            }

            // Null and empty numbers are skipped before any repository call.
            foreach (var spaNumber in spaNumbers.Where(spa => spa != null && spa.Length > 0)) {
                var vccxSpa = this.GetSPA(spaNumber);

                if (CheckSpaConfiguration(vccxSpa, _fs)) {
                    spas.Add(vccxSpa);
                }
            }

            return spas;
        }

        /// <summary>
        /// Gets bacnet channels for relays not assigned before
        /// </summary>
        /// <param name="boards"></param>
        private static void RenumberConfiguredRelays(VccxBoards boards) {
            // Each relay board code starts its own BACnet numbering: C and CA at 47, E at 55, R at
            // 60. Any other code keeps counting from the previous board, or from 0 if it comes
            // first.
            string bacnetPrefix = "BI:";
            int cRelayBacnetStart = 47;
            int eRelayBacnetStart = 55;
            int rRelayBacnetStart = 60;
            int nextBacnetNumber = 0;

            foreach (VccxBoard board in boards) {
                if (board.BoardCode == "C" || board.BoardCode == "CA")
                    nextBacnetNumber = cRelayBacnetStart;
                else if (board.BoardCode == "E")
                    nextBacnetNumber = eRelayBacnetStart;
                else if (board.BoardCode == "R")
                    nextBacnetNumber = rRelayBacnetStart;

                // Boards are in relay-priority order here, so numbering follows that order; e.g. a
                // C board with three configured relays gets BI:47, BI:48 and BI:49.
                foreach (VccxPart part in board.BinaryOutputs.Cast<VccxPart>()) {
                    // This is a substring test on the part's location text, so any location
                    // containing "Configured Relay" is numbered.
                    if (part.AssignedChannel.Contains("Configured Relay")) {
                        part.BacnetPoint = bacnetPrefix + nextBacnetNumber;
                        nextBacnetNumber++;
                    }
                }
            }
        }

        /// <summary>
        /// Where the magic happens
        /// Adds all necessary parts a board can have, checking open inventory
        /// </summary>
        /// <param name="parts"></param>
        /// <param name="boards"></param>
        private static void AddPartsToBoards(ControlsParts parts, VccxBoards boards) {
            // Finds the first part whose Channels code equals "BoardCode\\channel", e.g. "C\\BO1";
            // null means the channel has no catalog part.
            VccxPart FindPartWithMatchingCode(string code) {
                foreach (var part in parts.Cast<VccxPart>()) {
                    if (part.Channels.Equals(code))
                        return part;
                }

                return null;
            }

            ControlsParts relays = new ControlsParts();
            // The open relay capacity is pooled across all boards: the sum of every board's binary
            // output count.
            int totalOpenRelaySpots = boards.Sum(board => board.BinaryOutputCount);
            int conditionedRelays = boards.Sum(board => board.BinaryOutputs.Count);

            foreach (var board in boards) {
                // Boards with no channels get no parts here.
                if (board.Channels == null || board.Channels.Length == 0) {
                    continue;
                }

                string[] channels = board.Channels.Trim(';').Split(';');

                foreach (var channel in channels) {
                    // Channels with no matching part are skipped.
                    var part = FindPartWithMatchingCode($"{board.BoardCode}\\{channel}");
                    if (part == null) {
                        continue;
                    }
                    // Recounted before each add so the spots passed on are what is left across all
                    // boards, e.g. BO counts 8 and 4 with 5 outputs used leave 12 - 5 = 7.
                    conditionedRelays = boards.Sum(board => board.BinaryOutputs.Count);
                    AddPartFromBoardChannels(board, channel, part, relays, totalOpenRelaySpots - conditionedRelays);
                }
            }

            //sort
            relays.Sort(ControlsServiceBase.CompareParts);
            // Boards are sorted by relay priority, and each I/O list is sorted, before relays are
            // handed to AddRelays; the caller sees this board order afterwards.
            boards.Sort(ControlsServiceBase.CompareBoardsByRelayPriority);

            foreach (var board in boards) {
                board.AnalogInputs.Sort(ControlsServiceBase.CompareParts);
                board.AnalogOutputs.Sort(ControlsServiceBase.CompareParts);
                board.BinaryInputs.Sort(ControlsServiceBase.CompareParts);
                board.BinaryOutputs.Sort(ControlsServiceBase.CompareParts);
                board.DigitalInputs.Sort(ControlsServiceBase.CompareParts);
            }

            // The relays pooled from the R board are passed to the shared base logic together with
            // the sorted boards.
            ControlsServiceBase.AddRelays(relays, boards);
        }

        /// <summary>
        /// Boards go into controls.Parts as the same objects, in their current order.
        /// </summary>
        protected static void AddBoardsToControls(VccxControls controls, VccxBoards boards) {
            foreach (var board in boards) {
                controls.Parts.Add(board);
            }
        }

        /// <summary>
        /// Splits "C\\BO3" into ("C", "BO3"); callers pass only strings with exactly one backslash,
        /// so both parts exist.
        /// </summary>
        private static (string BoardName, string Channel) SplitChannel(string channel) {
            var parts = channel.Split('\\');
            return (parts[0], parts[1]);
        }

        protected static void AddSpaChannelsToBoards(VccxSpa spa, VccxBoards boards) {
            // Only entries longer than two characters with exactly one backslash are used; other
            // entries are dropped without notice.
            var validChannels = spa.Channels.Trim(';').Split(';')
                .Where(channel => channel.Length > 2 && channel.Count(c => c == '\\') == 1);

            foreach (var channel in validChannels) {
                var (boardName, spaChannel) = SplitChannel(channel);

                foreach (var board in boards) {
                    // The channel goes to the first board with that code, and only if the text is
                    // not already found anywhere in its Channels string. Codes with no board on
                    // the list, including removed empty boards, add nothing.
                    if (boardName == board.BoardCode && !board.Channels.Contains(spaChannel)) {
                        // On an empty string this gives ";BO3"; the leading semicolon is trimmed
                        // when AddPartsToBoards splits the string.
                        board.Channels += ";" + spaChannel;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Spa.Channels is never null here because GetSPA maps null to an empty string.
        /// </summary>
        protected static void AddSpaChannelsToBoards(VccxSpas spas, VccxBoards boards) {
            foreach (var spa in spas.Where(spa => spa.Channels.Length > 0)) {
                AddSpaChannelsToBoards(spa, boards);
            }
        }

        /// <summary>
        /// Restores a board to a saved channel string with empty I/O lists, since AddPartsToBoards
        /// only appends and would otherwise add parts twice; null channels become "" so later
        /// Contains calls work.
        /// </summary>
        private static void ResetBoardIO(VccxBoard board, string channels) {
            board.Channels = channels ?? "";
            board.AnalogInputs.Clear();
            board.AnalogOutputs.Clear();
            board.BinaryInputs.Clear();
            board.BinaryOutputs.Clear();
            board.DigitalInputs.Clear();
        }

        /// <summary>
        /// Prices each SPA as its list price, plus its own parts, plus the extra board cost its
        /// channels cause when added alone to the base boards. The boards are then refilled with
        /// every SPA's channels at once for the final state.
        /// </summary>
        private static void CalculateSpaPricing(VccxControls controls, ControlsParts parts, VccxSpas spas) {
            // Sums the prices of the lines AddSpaParts tagged with this SPA's number.
            decimal GetSpaTotalPartsPrice(VccxSpa spa) {
                return controls.Parts.Where(part => part.Description == spa.Number).Sum(part => part.Price);
            }

            // Saves each board's base channel string by Index so every pass can start again from
            // the base layout.
            Dictionary<int, string> boardChannels = [];
            VccxBoards boards = new VccxBoards();

            // Exact type matching picks only the board entries out of controls.Parts, skipping SPA
            // part lines; these are the same objects, so refills change controls.
            foreach (ControlsPart part in controls.Parts.Where(part => part.GetType() == typeof(VccxBoard))) {
                boards.Add((VccxBoard)part);
                boardChannels[part.Index] = part.Channels ?? "";
            }

            foreach (VccxSpa spa in spas) {
                // E.g. list price 50 plus tagged parts 20 makes 70 before any board cost.
                spa.TotalPrice = spa.Price + GetSpaTotalPartsPrice(spa);

                // SPAs without channels add no board cost, so their total is list price plus
                // parts.
                if (spa.Channels.Length > 0) {
                    foreach (VccxBoard board in boards) {
                        ResetBoardIO(board, boardChannels[board.Index]);
                    }

                    AddSpaChannelsToBoards(spa, boards);
                    ControlsServiceBase.RemoveNegativeChannels(boards);
                    AddPartsToBoards(parts, boards);
                    // The board increment is measured for this SPA alone: e.g. base 1000 and
                    // boards at 1150 after its channels add 150, making 70 + 150 = 220.
                    spa.TotalPrice += SumBoardsPrice(boards) - controls.BasePackagePrice;
                    controls.TotalPrice += spa.TotalPrice;
                }
            }

            // Resets the boards to base channels before the combined pass, undoing the last
            // single-SPA fill.
            foreach (VccxBoard board in controls.Parts.Where(part => part.GetType() == typeof(VccxBoard))) {
                ResetBoardIO(board, boardChannels[board.Index]);
            }

            // The final fill uses all SPAs' channels together, so the returned boards reflect
            // every selected SPA.
            AddSpaChannelsToBoards(spas, boards);
            ControlsServiceBase.RemoveNegativeChannels(boards);
            AddPartsToBoards(parts, boards);
            // SpaPrice is the sum of the separate per-SPA totals, each measured against the base
            // alone, not the cost of the combined fill; TotalPrice is set fresh here.
            controls.SpaPrice = spas.Sum(spa => spa.TotalPrice);
            controls.TotalPrice = controls.BasePackagePrice + controls.SpaPrice;
        }

        /// <summary>
        /// Uses channels to figure out if the part belongs to its board
        /// </summary>
        /// <param name="board"></param>
        /// <param name="channel"></param>
        /// <param name="part"></param>
        /// <param name="relays"></param>
        /// <param name="openRelaySpots"></param>
        private static void AddPartFromBoardChannels(VccxBoard board, string channel, VccxPart part, ControlsParts relays, int openRelaySpots) {
            // CheckBoardForPartAdd decides by channel prefix and list capacity, and the checks run
            // in this order; each check after this first one returns once it adds, and a part that
            // passes no check goes on no list.
            if (ControlsServiceBase.CheckBoardForPartAdd(channel, "AI", board.AnalogInputs, board.AnalogInputCount, part)) {
                board.AnalogInputs.Add(part);
            }

            if (ControlsServiceBase.CheckBoardForPartAdd(channel, "EBUS", board.AnalogInputs, board.AnalogInputCount, part)) {
                board.AnalogInputs.Add(part);
                return;
            }

            if (ControlsServiceBase.CheckBoardForPartAdd(channel, "AO", board.AnalogOutputs, board.AnalogOutputCount, part)) {
                board.AnalogOutputs.Add(part);
                return;
            }

            if (ControlsServiceBase.CheckBoardForPartAdd(channel, "BI", board.BinaryInputs, board.BinaryInputCount, part)) {
                board.BinaryInputs.Add(part);
                return;
            }

            if (ControlsServiceBase.CheckBoardForPartAdd(channel, "BO", board.BinaryOutputs, board.BinaryOutputCount, part)) {
                board.BinaryOutputs.Add(part);
                return;
            }

            // On boards other than R, an "R" channel fills a binary output slot within that
            // board's own count.
            if (!board.BoardCode.Equals("R") && ControlsServiceBase.CheckBoardForPartAdd(channel, "R", board.BinaryOutputs, board.BinaryOutputCount, part)) {
                board.BinaryOutputs.Add(part);
                return;
            }

            if (ControlsServiceBase.CheckBoardForPartAdd(channel, "DI", board.DigitalInputs, board.DigitalInputCount, part)) {
                board.DigitalInputs.Add(part);
                return;
            }

            // On the R board, an "R" channel joins the shared relay pool, limited by the open
            // spots left across all boards, for AddRelays to place later.
            if (board.BoardCode.Equals("R") && ControlsServiceBase.CheckBoardForPartAdd(channel, "R", relays, openRelaySpots, part)) {
                relays.Add(part);
                return;
            }
        }

        /// <summary>
        /// Drops boards that got no parts on any of their five I/O lists.
        /// </summary>
        private static void RemoveEmptyBoards(VccxBoards boards) {
            bool HasInputsOrOutputs(VccxBoard board) {
                return (board.AnalogInputs.Count + board.AnalogOutputs.Count + board.BinaryInputs.Count + board.BinaryOutputs.Count + board.DigitalInputs.Count) > 0;
            }

            List<int> FindBoardsWithoutIO() {
                var boardsWithoutIO = new List<int>(boards.Count);

                for (int i = 0; i < boards.Count; i++) {
                    if (!HasInputsOrOutputs(boards[i])) {
                        boardsWithoutIO.Add(i);
                    }
                }
                return boardsWithoutIO;
            }

            var indicesToRemove = FindBoardsWithoutIO();

            // Indices are removed from last to first so earlier removals don't shift the ones
            // still pending; e.g. for [0, 2], removing 0 first would move the old index 2 to 1.
            for (int i = indicesToRemove.Count - 1; i >= 0; i--) {
                boards.RemoveAt(indicesToRemove[i]);
            }
        }
        #endregion
        #endregion
    }
}

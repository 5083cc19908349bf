/*
 * Base for the control services. It holds the feature string, repository and provider, and
 * supplies static helpers for ';'-separated channel strings, where entries may be prefixed
 * "BOARD\" and a leading '-' marks a negation. It also provides helpers for filling boards,
 * summing prices and building the fixed-width report. GetControls calls the subclass's
 * GetControlsForType, then builds ReportString and then XMLString, in that order.
 */
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.UnitControls.Interfaces;
using Microsoft.Extensions.Logging;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls {
    public abstract class ControlsServiceBase : IControlService {
        private readonly IAAONEcatRepository _ecatRepo;
        protected IAAONEcatRepository CtrlsRepo { get { return _ecatRepo; } }

        protected IDataContext _dataContext;
        /// <summary>
        /// Left unset here; subclasses assign it, as WSHPControlsService does from the provider.
        /// </summary>
        protected ILogger _logger;
        protected IServiceProvider _serviceProvider;
        protected FeatureStrings.FeatureString _fs;
        /// <summary>
        /// A one-character string; the helpers use Seperator[0] wherever a char is needed.
        /// </summary>
        protected const string Seperator = ";";

        public ControlsServiceBase(FeatureStrings.FeatureString fs, IAAONEcatRepository repo, IServiceProvider serviceProvider) {
            _fs = fs;
            _ecatRepo = repo;
            _serviceProvider = serviceProvider;
        }

        protected static int CompareBoardsByRelayPriority(ControlsBoard b1, ControlsBoard b2) {
            return b1.RelayPriority.CompareTo(b2.RelayPriority);
        }

        /// <summary>
        /// Replaces the text from the first leftStr through the first character of the last
        /// rightStr. With "a[bc]d", "[", "]": leftIndex 1, rightIndex 4, 4 characters removed,
        /// giving "a" + newText + "d". The text comes back unchanged if leftStr is absent or
        /// rightStr doesn't occur after it, and a null newText is treated as empty.
        /// </summary>
        protected static string ReplaceText(string oldText, string leftStr, string rightStr, string newText) {

            int removeStart;
            int removeCount;

            int leftIndex = oldText.IndexOf(leftStr);
            int rightIndex = oldText.LastIndexOf(rightStr);

            if (newText == null) newText = string.Empty;

            if ((leftIndex < 0) || (rightIndex <= leftIndex)) {
                return oldText;
            }
            else {
                removeStart = leftIndex;
                removeCount = rightIndex - removeStart + 1;
                return oldText.Remove(removeStart, removeCount).Insert(removeStart, newText);
            }
        }

        /// <summary>
        /// Compares the numeric tails of the two Channels strings. Each loop widens a substring
        /// from the end until it no longer parses: for "AI12", "2" gives 2, "12" gives 12, and
        /// "I12" fails, so the tail is 12. A string with no trailing digits counts as 0.
        /// </summary>
        protected static int CompareParts(ControlsPart r1, ControlsPart r2) {
            int suffix1 = 0;
            int suffix2 = 0;

            for (int i = 0; i < r1.Channels.Length; i++) {
                if (!int.TryParse(r1.Channels.Substring(r1.Channels.Length - i - 1, i + 1), out int result)) {
                    break;
                }
                else {
                    suffix1 = result;
                }
            }

            for (int i = 0; i < r2.Channels.Length; i++) {
                if (!int.TryParse(r2.Channels.Substring(r2.Channels.Length - i - 1, i + 1), out int result)) {
                    break;
                }
                else {
                    suffix2 = result;
                }
            }

            return suffix1.CompareTo(suffix2);
        }

        /// <summary>
        /// A part is dropped only when it has an AssignedChannel and a later part has the same
        /// Channels. For [A(Channels "X", assigned), B(Channels "X")], A is dropped and B is kept.
        /// Parts with an empty AssignedChannel are always kept.
        /// </summary>
        protected static ControlsParts FilterParts(ControlsParts parts) {
            ControlsParts filtered = new ControlsParts();

            for (int i = 0; i <= parts.Count - 1; i++) {
                bool isAdd = true;
                if (!string.IsNullOrEmpty(parts[i].AssignedChannel)) {
                    for (int j = i + 1; j <= parts.Count - 1; j++) {
                        if (i != j && parts[i].Channels == parts[j].Channels) {
                            isAdd = false;
                        }
                    }
                }
                if (isAdd) {
                    filtered.Add(parts[i]);
                }
            }

            return filtered;
        }

        /// <summary>
        /// Appends each ';' entry of channelsToAdd, keeping only the text after a backslash. An
        /// entry is added only if "entry;" is not already in the list, unless keepDuplicates is
        /// true. Afterwards the list is trimmed of separators and given one trailing ';'. Example:
        /// an empty list plus "B1\AI1;AI2" becomes "AI1;AI2;". An empty channelsToAdd leaves the
        /// list unchanged.
        /// </summary>
        protected static void AddChannel(string channelsToAdd, ref string combinedChannelStringList, bool keepDuplicates = false) {
            if (!(channelsToAdd == string.Empty)) {
                foreach (var chan in Regex.Split(channelsToAdd, Seperator)) {
                    var cleanChan = chan;
                    if (cleanChan.Split('\\').Length > 1) { cleanChan = cleanChan.Split('\\')[1]; }
                    if (!combinedChannelStringList.Contains(cleanChan + Seperator) || keepDuplicates) {
                        combinedChannelStringList += cleanChan + Seperator;
                    }
                }
                combinedChannelStringList = combinedChannelStringList.Trim(Seperator[0]);
                combinedChannelStringList += Seperator;
            }
        }


        /// <summary>
        /// Strips any characters found in delimiter from both ends.
        /// </summary>
        protected static string TrimEnds(string channel, string delimiter) {
            channel = channel.TrimEnd(delimiter.ToCharArray());
            channel = channel.TrimStart(delimiter.ToCharArray());
            return channel;
        }

        /// <summary>
        /// For each "CODE\channel" entry, appends the channel to the first board with that
        /// BoardCode that does not already list it. The break then stops the search, so the channel
        /// lands on one board only. Entries without exactly one backslash are skipped. Example:
        /// "B1\AI3" turns board B1's "AI1;" into "AI1;AI3;".
        /// </summary>
        protected static void AddChannelsToBoards(IEnumerable<ControlsConditions> configurations, IEnumerable<ControlsBoard> boards) {
            foreach (var configuration in configurations) {
                foreach (var channel in configuration.Channels.Trim(Seperator[0]).Split(Seperator[0])) {
                    var channelParts = channel.Split('\\');
                    if (channelParts.Length == 2) {
                        foreach (var board in boards) {
                            if (channelParts[0].Equals(board.BoardCode)) {
                                // Board.Channels must be non-null: a null value makes the nullable
                                // result null, and .Value then throws.
                                if (!(board.Channels?.Split(Seperator[0]).Contains(channelParts[1])).Value) {
                                    board.Channels += channelParts[1] + Seperator;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hands relays to the boards in order, each board taking from the front of the list until
        /// its BinaryOutputs reach BinaryOutputCount. The taken relays are then removed from the
        /// caller's list. With R1..R5, an empty board of capacity 3 gets R1–R3, and the next board,
        /// of capacity 4, gets R4 and R5. Relays that no board can take stay in the list, and every
        /// item must be a ControlsBoard or Cast throws.
        /// </summary>
        protected static void AddRelays(ControlsParts relays, IEnumerable<object> boards) {
            int relaysAdded = 0;
            foreach (ControlsBoard board in boards.Cast<ControlsBoard>()) {
                foreach (ControlsPart relay in relays) {
                    if (board.BinaryOutputs.Count < board.BinaryOutputCount) {
                        board.BinaryOutputs.Add(relay);
                        relaysAdded++;
                    }
                }
                if (relays.Count >= relaysAdded) {
                    relays.RemoveRange(0, relaysAdded);
                    relaysAdded = 0;
                }
            }
        }

        /// <summary>
        /// Keeps each entry only up to its first '-' and drops empty entries, so "AI1-2;BO3;"
        /// becomes "AI1;BO3".
        /// </summary>
        protected static string RemoveChannels(string channels) {
            string kept = string.Empty;
            foreach (string s in channels.Split(Seperator[0])) {
                if (s != string.Empty) {
                    if (s.Contains('-')) { kept += s.Substring(0, s.IndexOf('-')) + Seperator; }
                    else { kept += s + Seperator; }
                }
            }
            return TrimEnds(kept, Seperator);
        }

        /// <summary>
        /// For each entry starting with '-', removes the first occurrence of that entry, then the
        /// first occurrence of its positive form along with the following character. Traced with
        /// "AI1;BO2;-AI1": removing "-AI1" gives "AI1;BO2;", removing "AI1;" gives "BO2;", and
        /// trimming and rejoining gives "BO2". The result has no trailing separator.
        /// </summary>
        protected static string RemoveNegativeChannels(string channels, char Delimiter) {
            var remaining = channels;
            foreach (var entry in channels.Split(Delimiter)) {
                if (entry.StartsWith('-')) {
                    var posEntry = entry.TrimStart('-').TrimEnd(';');
                    if (remaining.Contains(entry)) {
                        remaining = remaining.Remove(remaining.IndexOf(entry), entry.Length);
                    }

                    if (remaining.Contains(posEntry)) {
                        remaining = remaining.Remove(remaining.IndexOf(posEntry), posEntry.Length + 1);
                    }
                }
            }
            remaining = TrimEnds(remaining, Seperator);
            var entries = remaining.Split(Delimiter);
            string joined = string.Empty;
            foreach (var part in entries) {
                joined += part + Seperator;
            }
            return joined.Trim(Seperator[0]);
        }

        /// <summary>
        /// Boards whose Channels has one character or fewer are left as they are.
        /// </summary>
        protected static void RemoveNegativeChannels(IEnumerable<ControlsBoard> boards) {
            foreach (var board in boards) {
                if (board.Channels.Length > 1) {
                    board.Channels = RemoveNegativeChannels(board.Channels, Seperator[0]);
                }
            }
        }

        /// <summary>
        /// True when channel starts with channelCode, the list has no part with equal Channels (see
        /// ControlsPart.Equals), and the list holds fewer than maxParts parts.
        /// </summary>
        protected static bool CheckBoardForPartAdd(string channel, string channelCode, ControlsParts parts, int maxParts, ControlsPart part) {
            return channel.StartsWith(channelCode) && !parts.Contains(part) && parts.Count < maxParts;
        }

        /// <summary>
        /// Longer entries are cut to their first length characters; shorter ones get trailing
        /// spaces from the loop, which advances both i and entry on each pass.
        /// </summary>
        protected static string FormatEntry(string entry, int length) {
            if (entry.Length < length) {
                for (int i = 0; i <= length - entry.Length - 1; entry += " ", i++) ;
            }
            else if (entry.Length > length) {
                entry = entry.Substring(0, length);
            }

            return entry;
        }

        /// <summary>
        /// The returned line ends in a newline, and SetReportString passes it to AppendLine, so
        /// each part row is followed by a blank line.
        /// </summary>
        protected static string FormatReportLine(ControlsPart part) {
            return FormatEntry(part.PartNumber, 13)
                + FormatEntry(part.PartDescription, 30)
                + FormatEntry(part.AssignedChannel + part.Channels, 60)
                + Environment.NewLine;
        }

        /// <summary>
        /// The report is set before serialization, so XMLString is still null when the object is
        /// written.
        /// </summary>
        public Controls GetControls(List<string>? spaNumbers = null, string powerReturnFeature = "") {
            Controls controls = GetControlsForType(spaNumbers, powerReturnFeature);
            controls.ReportString = SetReportString(_fs, controls);
            controls.XMLString = SetXMLString(controls);
            return controls;

        }

        /// <summary>
        /// GetControls needs an override that returns a Controls; the null returned here makes it
        /// fail at the ReportString assignment.
        /// </summary>
        protected virtual Controls GetControlsForType(List<string>? spaNumbers = null, string powerReturnFeature = "") { return null; }

        /// <summary>
        /// Adds each board's price to the Price of every part in its five input and output lists,
        /// each part counted once regardless of Qty. A board at 100 with two binary outputs at 5
        /// sums to 110.
        /// </summary>
        protected static decimal SumBoardsPrice(IEnumerable<ControlsBoard> boards) {
            decimal boardCost = 0.00m;

            foreach (ControlsBoard board in boards) {
                boardCost += board.Price;
                boardCost += board.AnalogInputs.Sum(analogInput => analogInput.Price);
                boardCost += board.AnalogOutputs.Sum(analogOutput => analogOutput.Price);
                boardCost += board.BinaryInputs.Sum(binaryInput => binaryInput.Price);
                boardCost += board.BinaryOutputs.Sum(binaryOutput => binaryOutput.Price);
                boardCost += board.DigitalInputs.Sum(digitalInput => digitalInput.Price);
            }

            return boardCost;
        }

        public string SetReportString(FeatureStrings.FeatureString fs, Controls controls) {
            StringBuilder report = new StringBuilder();

            report.AppendLine("Controls Report");
            report.AppendLine(" ");
            report.AppendLine("Feature String: ");
            // Length/2 is integer division done before Math.Round, so a 7-character string splits
            // 3 and 4, with the odd character going to the second line.
            report.AppendLine(fs.FullFeatureString.Substring(0, (int)Math.Round((decimal)(fs.FullFeatureString.Length / 2))));
            report.AppendLine(fs.FullFeatureString.Substring((int)Math.Round((decimal)(fs.FullFeatureString.Length / 2)), fs.FullFeatureString.Length - (int)Math.Round((decimal)(fs.FullFeatureString.Length / 2))));
            report.AppendLine(" ");
            report.AppendLine("Total Controls Price: " + controls.TotalPrice.ToString());
            report.AppendLine(" ");
            report.AppendLine("Parts List");
            report.AppendLine(FormatEntry("Part Number", 13) + "   " + FormatEntry("Part Description", 30) + "   " + FormatEntry("Assigned Channel", 60));
            report.AppendLine(" ");
            for (int i = 0; i <= controls.Parts.Count - 1; i++) {
                report.AppendLine(FormatReportLine(controls.Parts[i]));
            }

            report.AppendLine(" ");
            foreach (var spa in controls.Spas) {
                report.AppendLine(spa.Number + " " + spa.Title + " " + spa.Channels);
                report.AppendLine(spa.BriefDescription);
                report.AppendLine(spa.TotalPrice.ToString());
            }

            report.AppendLine(" ");
            report.AppendLine("Configuration Information");
            report.AppendLine(" ");

            return report.ToString();
        }

        /// <summary>
        /// The serializer is built for the runtime type, so subclass fields such as
        /// WSHPControls.Boards are written.
        /// </summary>
        protected static string SetXMLString(Controls Controls) {
            StringWriter writer = new StringWriter();
            XmlSerializer ser = new XmlSerializer(Controls.GetType());
            ser.Serialize(writer, Controls);
            return writer.ToString();
        }
    }
}

/*
 * Independent, stateless helpers for text formatting, Unix-timestamp date handling, string and
 * path checks and opening files through the shell, plus WPF color parsing in ColorConversion.
 * HasCharacters is also what the customer equality comparers use to normalize their fields.
 */
using System.IO;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Entra.ExternalID.Lib;
using QUANOTO.Extensions;
using static System.Net.Mime.MediaTypeNames;

namespace QUANOTO.Ecat.CoreLib.Helpers {
    public static class Auxiliary {
        public static string AddLineBreaks(string longText, int lineBreakCount = 1) {
            string returnString = string.Empty;
            string breaks = "";
            // Zero or negative counts are raised to one, so every non-blank piece is followed by
            // at least one newline.
            if (lineBreakCount <= 0) { lineBreakCount = 1; }
            for (int i = 0; i < lineBreakCount; i++) {
                breaks = breaks + Environment.NewLine;
            }

            if (!string.IsNullOrEmpty(longText)) {
                // This splits at each newline form and at period-space. For example, "Fan ok.
                // Motor hot" with one break becomes "Fan ok." plus a newline, then "Motor hot."
                // plus a newline.
                string[] words = longText.Split(new string[] { "\r\n", "\r", "\n", ". ", ".  " }, StringSplitOptions.None);
                for (int i = 0; i < words.Length; i++) {
                    returnString = returnString + words[i];
                    // Blank pieces, such as the empty piece between two consecutive newlines, are
                    // appended with no period or break, so runs of newlines collapse.
                    if (!string.IsNullOrWhiteSpace(words[i])) {
                        if (!words[i].EndsWith(".")) {
                            returnString = returnString + "." + breaks;
                        }
                        else {
                            returnString = returnString + breaks;
                        }
                    }
                }
            }
            return returnString;
        }

        /// <summary>
        /// Start is midnight six months before today and end is midnight tomorrow, both as Unix
        /// timestamps, so the window covers all of today.
        /// </summary>
        public static Tuple<long, long> ReturnStartEndDates() {
            var monthsToAdjust = -6;
            var itemStart = (DateTime.Today).AddMonths(monthsToAdjust).DateTimeToUnixTimeStamp();
            var itemEnd = (DateTime.Today).AddDays(1).DateTimeToUnixTimeStamp();
            return new Tuple<long, long>(itemStart, itemEnd);
        }

        public static DateTime ConvertLongToDateTime(long? unixEpochDate) {
            // A null timestamp maps to the current local time, not to the epoch.
            if (unixEpochDate == null) { return DateTime.Now; }
            return ((long)unixEpochDate).UnixTimeStampToDateTime();
        }

        /// <summary>
        /// True only when the string holds at least one non-whitespace character.
        /// </summary>
        public static bool HasCharacters(string checkedString) {
            return !string.IsNullOrEmpty(checkedString) && !string.IsNullOrWhiteSpace(checkedString);
        }

        public static void OpenDocumentType(string filePath, string name, string ext = "") {
            try {
                // With a dotted name and no extension, the name is used as the full file name.
                // Otherwise the name's last extension is removed and the given one is used, so
                // ("spec.old", ".pdf") opens spec.pdf.
                if (name.Contains('.') && ext == "") {
                    filePath = Path.Combine(filePath, name);
                }
                else {
                    if (name.Contains('.')) {
                        var nameSplit = name;
                        name = nameSplit[..nameSplit.LastIndexOf('.')];
                    }
                    if (ext.Contains('.')) {
                        // Drops the leading character, turning ".pdf" into "pdf" before a single
                        // dot is re-added.
                        ext = ext[1..];
                    }
                    filePath = Path.Combine(filePath, name + "." + ext);
                }
                if (File.Exists(filePath)) {
                    var processStartInfo = new System.Diagnostics.ProcessStartInfo {
                        FileName = filePath,
                        UseShellExecute = true,
                        Verb = "open"
                    };
                    // UseShellExecute lets the operating system start whichever application is
                    // associated with the file.
                    System.Diagnostics.Process.Start(processStartInfo);
                }
                else {
                    Serilog.Log.Logger.Error($"Unable to open file: {filePath}" + "\n\nFile does not exist.");
                }
            }
            catch (Exception ex) {
                // Errors from building the path or starting the process are logged, not rethrown,
                // so callers get no failure signal.
                Serilog.Log.Logger.Error(ex, $"Unable to open file: {filePath}");
            }
        }

        /// <summary>
        /// A method for saving on using a separate extension method for determining set membership
        /// 
        /// This extension method checks to see whether source collection, in this case instances of a class that implements IEquatable, are members of an element
        /// 
        /// Usage:
        ///
        ///int var2 = 45;
        ///
        ///if(var2.In(1, 2, 3, 4, 5, 45))
        ///{
        ///    var2++;
        ///}
        ///
        /////Same declared variable to retain the variable type
        ///var2 = 50;
        ///if(var2.In(1, 2, 3, 4, 5, 45) == false)
        ///{
        ///    var2 += 34;
        ///}
        ///
        ///or 
        ///
        ///var2.In(1, 2, 3, 4, 5, 45) ? var2++ : var2 += 34;
        ///
        /// </summary>
        public static bool In<T>(this T x, params T[] set) {
            // Uses the default equality comparer for T; an empty argument list always gives false.
            return set.Contains(x);
        }

        public static bool IsFullPath(string path) {
            if (string.IsNullOrWhiteSpace(path) || path.IndexOfAny(Path.GetInvalidPathChars()) != -1 || !Path.IsPathRooted(path)) {
                return false;
            }

            string pathRoot = Path.GetPathRoot(path) ?? string.Empty;

            // Rejects drive-relative roots like "C:" and a lone backslash, while a root of "/"
            // passes.
            if (pathRoot.Length <= 2 && pathRoot != "/") {
                return false;
            }

            // A drive root like "C:\" or "/" is enough here; only roots that begin with two
            // backslashes go on to the UNC check.
            if (pathRoot[0] != '\\' || pathRoot[1] != '\\') {
                return true;
            }

            // A UNC root must name both server and share: "\\server\share" trims to
            // "server\share", which still contains a backslash.
            return pathRoot.Trim('\\').IndexOf('\\') != -1;
        }
    }

    /// <summary>
    /// Parses strings such as "#FF0000" or "Red" through WPF's ColorConverter; a string it cannot
    /// recognize throws instead of returning a default.
    /// </summary>
    public class ColorConversion {
        public static System.Windows.Media.Color ConvertHexToColor(string hexString) {
            return (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(hexString);
        }

        public static System.Windows.Media.SolidColorBrush ConvertHexToBrush(string hexString) {
            return new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(hexString));
        }
    }
}

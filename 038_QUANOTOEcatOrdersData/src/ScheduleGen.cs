/*
 * Builds a schedule spreadsheet for one job from the ScheduleGEN field table and the job's
 * OrderDetail rows. The selected field ids are kept as one ';'-separated setting, written by
 * CrudScheduleGenerator and read back by GetSavedItems. ExportToExcel first rewrites unitId '0' to
 * '100' for the job, then builds one column per selected field name, with one entry per active
 * unit taken by GetScheduleValue from that unit's '~'-separated output text. Only when every
 * column is built are they passed to CreateCsvScheduleGen, which joins them into a CSV file in the
 * temp folder and opens it through StartProcess. StartProcess keeps the started process id in
 * _processId, so a later write that finds the file in use can kill that process and write again
 * once it exits.
 */
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Interfaces;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Setting;
using QUANOTO.Utility.Data.Objects;
using QUANOTO.Utility.Objects.Enums;
using QUANOTO.Utility.Objects.Methods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace QUANOTO.Ecat.Orders.Data
{
    /// <summary>
    /// Its only state is the id of the last started viewer process, which links StartProcess to the
    /// in-use retry in CreateCsvScheduleGen.
    /// </summary>
    public class ScheduleGen:IScheduleGen
    {
        /// <summary>
        /// Set by StartProcess after a successful start and read only by the in-use retry in
        /// CreateCsvScheduleGen; it is 0 until a file has been opened.
        /// </summary>
        private int _processId;

        public ScheduleGen()
        {
        }
        /// <summary>
        /// Returns every ScheduleGEN row in Index order, or an empty table with no columns when the
        /// Ecat connection is null, so the caller always gets a table.
        /// </summary>
        public DataTable GetScheduleGenerator()
        {
            if (ConnectionGroup.EcatConnection ==null)
            {
                return new DataTable();
            }

            return DataServices.CreateDataTable("Select * From ScheduleGEN order by Index;",ConnectionGroup.EcatConnection);
        }

        /// <summary>
        /// Splits the ';'-separated text stored by CrudScheduleGenerator and passes each piece to
        /// Parsers.Parser with -1 as its second argument, so "3;7" gives 3 and 7. The setting is
        /// read at the call, but each piece is parsed only as the sequence is enumerated.
        /// </summary>
        public IEnumerable<int> GetSavedItems(string key)
        {
            return SettingHelper.ScheduleGen.Split(';').Select(i => Parsers.Parser(i, -1));
        }

        /// <summary>
        /// Replaces the stored setting with selectedIds as given, in the form GetSavedItems splits
        /// on ';'; false is returned only when the assignment throws.
        /// </summary>
        public bool CrudScheduleGenerator(string selectedIds, string key)
        {
            try
            {
                 SettingHelper.ScheduleGen = selectedIds;   
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one CSV column per selected field and one row per active unit of the job, then
        /// opens the file. Returns false, without writing the file, when building the columns fails.
        /// </summary>
        public bool ExportToExcel(int jobId, IEnumerable<string> selectedItems)
        {
            // One entity per selected field; each is a CSV column whose Values hold one entry per
            // active unit, in the order of jobList's rows.
            var scheduleGenList = new List<ScheduleGenExcelEntity>();     
            // Runs before jobList is read so that the rows loaded below already carry the
            // rewritten unitId. The update stays in place even when the export later fails.
            CorrectRnaUnitId(jobId);
            // Holds every OrderDetail row with this JobID, deleted and recycled ones included; the
            // loop below leaves those out.
            var jobList = DbOperator.GetDataAtPropertyMatch("OrderDetail", DbProperty.Create("JobID", jobId), ConnectionGroup.OrderConnection);                  
            
            try
            {
                // Each selected name becomes its own ScheduleGEN query, with single quotes doubled
                // so a name containing one stays a single SQL string literal; a null name formats
                // as empty text, giving [FieldFullName] = ''. The Select chain is lazy, so each
                // query runs only when the loop reaches its name, and column order follows
                // selectedItems.
                foreach (
                    var dtbScheduleGen in
                        selectedItems.Select(
                            selectedItem =>
                                string.Format("Select * From ScheduleGEN Where [FieldFullName] = '{0}' order by Index;",
                                    selectedItem?.Replace("'", "''")))
                            .Select(sql => DataServices.CreateDataTable(sql, ConnectionGroup.EcatConnection)))
                {
                    // Only the first matching row is used. A name with no ScheduleGEN row throws
                    // here, and the shared catch below then ends the export.
                    var scheduleGenEntity = new ScheduleGenExcelEntity {Name = dtbScheduleGen.Rows[0]["FieldShortName"].ToString(), Values = new List<string>()};
                    // Every column walks the same rows in the same order, so entry n of each
                    // column belongs to the same unit; CreateCsvScheduleGen joins the columns by
                    // that position.
                    foreach (DataRow jobRow in jobList.Rows)
                    {
                        // Both flags are read through Parsers.Parser with true as the second
                        // argument; a unit with either flag set is left out of every column.
                        bool isDeleted = Parsers.Parser(jobRow["IsDeleted"], true);
                        bool isRecycled = Parsers.Parser(jobRow["IsRecycled"], true);
                        if (isDeleted || isRecycled)
                        {
                            continue;
                        }

                        // The first two characters of the first '~' field pick the unit family. An
                        // empty field gives an empty prefix, which matches no listed case, so that
                        // unit adds an empty value to this column.
                        string subTypeCode = jobRow["RLOutputData"].ToString().Split('~')[0];
                        string subTypeCodePre = string.Empty;
                        if (subTypeCode.Length > 0)
                        {
                            // A first field of a single character makes Substring(0, 2) throw, and
                            // the export then ends through the catch below.
                            subTypeCodePre = subTypeCode.Substring(0, 2);
                        }

                        // Only the listed prefixes read a value. A unit with any other prefix adds
                        // an empty value, so every column keeps one entry per unit.
                        switch (subTypeCodePre)
                        {
                            // Units in this group are read through the ScheduleGEN row's RL
                            // column, which supplies the code GetScheduleValue acts on.
                            case "RL":
                            case "H3":
                            case "V3":
                            case "SA":
                            case "SB":
                                scheduleGenEntity.Values.Add(GetScheduleValue("RL", jobRow["RLOutputData"].ToString(), dtbScheduleGen));
                                break;
                            // Units in this group use the RN column, and only they reach the RN
                            // handling of codes such as 47.1 or 172.2 in GetScheduleValue.
                            case "RN":
                            case "RQ":
                            case "RZ":
                            case "CF":
                            case "CN":
                            case "CZ":
                            case "LF":
                            case "LN":
                            case "LZ":
                            case "WH":
                            case "WV":
                                scheduleGenEntity.Values.Add(GetScheduleValue("RN", jobRow["RLOutputData"].ToString(), dtbScheduleGen));
                                break;
                            // Units in this group use the HB column; for them code 165 yields
                            // fixed text instead of a field.
                            case "HB":
                            case "CB":
                            case "CC":
                            case "F1":
                                scheduleGenEntity.Values.Add(GetScheduleValue("HB", jobRow["RLOutputData"].ToString(), dtbScheduleGen));
                                break;
                            default:
                                scheduleGenEntity.Values.Add(string.Empty);
                                break;
                        }

                    }
                    // Only columns that were built completely are added. An exception ends the
                    // export before any file is written.
                    scheduleGenList.Add(scheduleGenEntity);
                }
            }
            catch (Exception)
            {
                return false;
            }
            // Reached only when every column was built. CreateCsvScheduleGen handles its own
            // exceptions, so true is returned even if writing or opening the file fails.
            CreateCsvScheduleGen(scheduleGenList);
            return true;
        }

        /// <summary>
        /// Rewrites each unitId of '0' to '100' for the job and returns what
        /// DataServices.ExecuteNonQuery returns; jobId is an int, so the formatted SQL holds only a
        /// number there.
        /// </summary>
        private int CorrectRnaUnitId(int jobId)
        {
            return DataServices.ExecuteNonQuery(string.Format("Update OrderDetail Set unitId = '100' Where UnitId = '0' And JobId = {0}", jobId), ConnectionGroup.OrderConnection);
        }

        /// <summary>
        /// Writes the columns to eSchedule.csv in the temp folder, overwriting any earlier export,
        /// then opens it. The first line joins the column names with commas; each further line is
        /// one unit, built by appending every later column's entry to the first column's entry.
        /// </summary>
        private void CreateCsvScheduleGen(IEnumerable<ScheduleGenExcelEntity> myList)
        {

            // Path.GetTempPath ends with a directory separator, so plain concatenation gives the
            // full path; every export reuses this one file name.
            var filePath = string.Format("{0}{1}", Path.GetTempPath(), "eSchedule.csv");
            try
            {
                using (var file = new StreamWriter(filePath))
                {
                    // Header order is the order of the columns, which follows the selected names.
                    string headers = string.Join(",", myList.Select(l => l.Name).ToArray());
                    file.WriteLine(headers);
                    // records.Values is the first column's own list, not a copy, so the loop below
                    // writes the joined rows into that entity. With no columns FirstOrDefault
                    // returns null, reading Values throws, and the general catch takes it after
                    // the header line has been written.
                    var records = new ScheduleGenExcelEntity { Name = "MergedList", Values = myList.FirstOrDefault().Values };
                    // Every column after the first is appended entry by entry: columns A = [1, 2]
                    // and B = [x, y] become the rows "1,x" and "2,y". Each column runs to its own
                    // Count, which equals the first column's because all columns hold one entry
                    // per active unit.
                    foreach (var value in myList.Where(l => l != myList.FirstOrDefault()).Select(l => l.Values))
                    {
                        for (int siteIndex = 0; siteIndex < value.Count; siteIndex++)
                        {
                            records.Values[siteIndex] = string.Format("{0},{1}", records.Values[siteIndex], value[siteIndex]);
                        }
                    }

                    // One line per unit; with no active units only the header line is written.
                    foreach (string record in records.Values)
                    {
                        file.WriteLine(record);
                    }

                    // Closing before StartProcess flushes and releases the file so the program
                    // that opens it reads the full content.
                    file.Close();
                    StartProcess(filePath);
                }
            }
            catch (IOException ex)
            {
                // An IOException from creating or writing the file is shown to the user through
                // the shared error handler, and the file is not opened.
                QUANOTO.Utility.Objects.Objects.EcatWindowsBinder.ErrorHandler.PresentMessage("Error opening schedule spreadsheet\r\n\n" + ex.Message);
            }
            catch (System.Exception ex)
            {
                // Any other exception is dropped unless its message reports the file in use. Then
                // the process last started by StartProcess is looked up by _processId, and its
                // Exited handler calls this method again with the same columns, so the file is
                // rewritten and reopened after the old viewer has closed.
                if (ex.Message.Contains("because it is being used by another process"))
                {
                    var p = Process.GetProcessById(_processId);
                    // Exited is raised only when EnableRaisingEvents is true, so it has to be set
                    // before Kill or the rewrite would never run.
                    p.EnableRaisingEvents = true;
                    p.Exited += new EventHandler((s, e) =>
                    {
                        CreateCsvScheduleGen(myList);
                    });
                    // The handler runs when the killed process ends, on a thread-pool thread
                    // unless a SynchronizingObject is set, not on the thread that called this
                    // method.
                    p.Kill();

                }
            }
        }

        /// <summary>
        /// Opens the CSV by starting the file path itself, leaving the choice of program to the
        /// operating system's file association, and keeps the new process id for the in-use retry.
        /// </summary>
        private void StartProcess(string csvPath)
        {
            using (Process myProcess = new Process())
            {
                try
                {
                    myProcess.StartInfo.FileName = csvPath;
                    myProcess.Start();
                    // The Id is read while the Process object is alive; disposing it at the end of
                    // the using block releases the handle but leaves the started program running.
                    _processId = myProcess.Id;
                }
                catch
                {
                    // On failure the process object is killed and the start is tried again by
                    // calling this method with the same path.
                    myProcess.Kill();
                    StartProcess(csvPath);
                }
            }
        }

        /// <summary>
        /// Picks one value from a unit's '~'-separated output text. The number in the field's
        /// ScheduleGEN row under unitCode (RL, RN or HB) selects a case: whole numbers name a field
        /// position, fractional ones a part of a field, and many cases answer differently for the
        /// LF/LN/LZ, WH/WV or CF/CN/CZ families, judged by the first two characters of the first
        /// type code. A position past the end of the output, or non-numeric text given to
        /// decimal.Parse, throws and ends the whole export in ExportToExcel's catch.
        /// </summary>
        private string GetScheduleValue (string unitCode,string rlOutput, DataTable dtbScheduleGen)
        {
             // A blank output becomes an empty array, on which output[0] below would throw;
             // ExportToExcel only calls here after finding a non-empty first field, so it does not
             // pass blank text.
             string[] output = String.IsNullOrWhiteSpace(rlOutput) ? new string[0] : rlOutput.Split('~');

            string value = string.Empty;
            decimal index;
            string oData=string.Empty;
            // The first field splits into a base part and the part after ':', and the base splits
            // on '-' into type codes: for "RL-12:D", baseAndDefault is [RL-12, D] and typeCodes is
            // [RL, 12].
            string[] baseAndDefault = output[0].Split(':');
            string[] typeCodes = baseAndDefault[0].Split('-');

            // Only Rows[0] is read. decimal.ToString keeps the parsed scale, so a stored "8.0"
            // becomes "8.0", matches no case below and falls to the default branch, where
            // (int)index still reads output[8].
            if (decimal.TryParse(dtbScheduleGen.Rows[0][unitCode].ToString(), out index))
            {
                value = index.ToString();
                switch (value)
                {
                    // Base
                    case "0.1":
                        // Gives the first type code, "RL" for "RL-12:D".
                        oData = typeCodes[0];
                        break;

                    case "0.2":
                        oData = typeCodes[1];
                        // For CB and F1 units the code after the first hyphen is passed over, so
                        // "CB-X-7" gives "7".
                        if (typeCodes[0] == "CB" || typeCodes[0] == "F1")
                        {
                            oData = typeCodes[2];
                        }

                        break;

                    // Defaults
                    case "0.25":
                        // The whole base part before ':', "RL-12" in the example above.
                        oData = baseAndDefault[0];
                        break;

                    case "0.75":
                        // The text after the first ':'; a first field with no ':' makes this index
                        // throw.
                        oData = baseAndDefault[1];
                        break;

                    case "8":
                        // LF, LN and LZ units keep this value as the first space-separated word of
                        // field 7 instead of field 8.
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = output[7].Split(' ')[0];
                        }
                        else
                        {
                            oData = output[8];
                        }
                        break;

                    case "9":
                        // For LF, LN and LZ units this and many later cases return a single space
                        // rather than reading a field, so the cell holds a space, not empty text.
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            oData = output[9];
                        }
                        break;

                    case "10":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            oData = output[10];
                        }
                        break;

                    case "11":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            oData = output[11];
                        }
                        break;

                    case "13":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            oData = output[13];
                        }
                        break;

                    case "14":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            oData = output[14];
                        }
                        break;

                    case "21":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else if (typeCodes[0].Substring(0, 2) == "WH"|| typeCodes[0].Substring(0, 2) == "WV")
                        {
                            // WH and WV units take field 21 whole; others take its first
                            // space-separated word, and a field with no space leaves the empty
                            // string.
                            oData = output[21];
                        }
                        else
                        {
                            oData = output[21].Contains(" ") ? output[21].Split(' ')[0]: oData;
                        }
                        break;

                    case "22":
                        // The family test is a substring search in the literal list; CF, CN and CZ
                        // take the part of the field before the first '|'.
                        if ("CF;CN;CZ".Contains(typeCodes[0].Substring(0, 2)))
                        {
                            oData = output[22].Split('|')[0];
                        }
                        else if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            if (output[22].Length > 0)
                            {
                                // Other units divide the number by 1000 and keep two decimals, so
                                // "12500" gives "12.50". An empty field stays empty, while other
                                // non-numeric text makes decimal.Parse throw.
                                oData = (decimal.Parse(output[22])/1000).ToString("F2");
                            }
                            else
                            {
                                oData = output[22];
                            }
                        }
                        break;

                    case "24":
                        if ("CF;CN;CZ".Contains(typeCodes[0].Substring(0, 2)))
                        {
                            oData = output[24].Split('|')[0];
                        }
                        else if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            if (output[24].Length > 0)
                            {
                                oData = (decimal.Parse(output[24])/1000).ToString("F2");
                            }
                            else
                            {
                                oData = output[24];
                            }
                        }
                        break;

                    case "28":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            if (output[28].Length > 0)
                            {
                                // Formatted to exactly two decimals, rounding or padding: "3.456"
                                // gives "3.46" and "7" gives "7.00"; codes 29 to 31 follow the
                                // same rule.
                                oData = decimal.Parse(output[28]).ToString("F2");
                            }
                            else
                            {
                                oData = output[28];
                            }
                        }
                        break;

                    case "29":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            if (output[29].Length > 0)
                            {
                                oData = decimal.Parse(output[29]).ToString("F2");
                            }
                            else
                            {
                                oData = output[29];
                            }
                        }
                        break;

                    case "30":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            if (output[30].Length > 0)
                            {
                                oData = decimal.Parse(output[30]).ToString("F2");
                            }
                            else
                            {
                                oData = output[30];
                            }
                        }
                        break;

                    case "31":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            if (output[31].Length > 0)
                            {
                                oData = decimal.Parse(output[31]).ToString("F2");
                            }
                            else
                            {
                                oData = output[31];
                            }
                        }
                        break;

                    case "34":
                        // The part before the first '@', or the whole field when it has none.
                        oData = output[34].Split('@')[0];
                        break;

                    case "34.5":
                        if (typeCodes[0].Substring(0, 2) == "RL")
                        {
                            // For RL units the text after the first '@' is split on spaces and
                            // element 1 taken: "5@ 20 A" gives " 20 A", then [, 20, A], then "20".
                            // A field with no '@' leaves the empty string.
                            oData = output[34].Contains("@") ? output[34].Split('@')[1].Split(' ')[1] : oData;
                        }
                        else
                        {
                            // Other units take element 4 of the space split, so the field needs at
                            // least four spaces or the index throws.
                            oData = output[34].Contains(" ") ? output[34].Split(' ')[4] : oData;
                        }

                        break;

                    case "35":
                        if (typeCodes[0].Substring(0, 2) == "WH" || typeCodes[0].Substring(0, 2) == "WV")
                        {
                            // WH and WV units take field 35 whole; others take its first
                            // space-separated word when it has one.
                            oData = output[35];
                        }
                        else
                        {
                            oData = output[35].Contains(" ") ? output[35].Split(' ')[0] : oData;
                        }
                        break;

                    case "36":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            // The part of field 36 before the first '@'; code 36.5 below reads
                            // element 4 of its space split.
                            oData = output[36].Split('@')[0];
                        }
                        break;

                    case "36.5":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            oData = output[36].Contains(" ") ? output[36].Split(' ')[4] : oData;
                        }
                        break;

                    case "37":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            oData = output[37].Contains(" ") ? output[37].Split(' ')[0] : oData;
                        }
                        break;

                    case "40":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            oData = output[40];
                        }
                        break;

                    case "41":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            // LF, LN and LZ units answer code 41 from field 14, rounded with
                            // Math.Round's default to-even rule, so "2.345" gives "2.34".
                            oData = Math.Round(decimal.Parse(output[14]), 2).ToString();
                        }
                        else
                        {
                            oData = output[41];
                        }
                        break;

                    case "44":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            // Codes 44, 45 and 46 are likewise redirected for LF, LN and LZ units,
                            // to fields 29, 30 and 28; code 45 is rounded to a whole number, so
                            // "12.5" gives "12".
                            oData = output[29];
                        }
                        else
                        {
                            oData = output[44];
                        }
                        break;

                    case "45":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = Math.Round(decimal.Parse(output[30]), 0).ToString();
                        }
                        else
                        {
                            oData = output[45];
                        }
                        break;

                    case "46":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = output[28];
                        }
                        else
                        {
                            oData = output[46];
                        }
                        break;

                    case "119":
                        // A '|' anywhere but at the first character splits the field and joins
                        // parts 2 and 9 with " - ", so the field then needs at least ten parts;
                        // otherwise it is returned whole. This case applies to every unit family.
                        if (output[119].IndexOf("|", StringComparison.Ordinal) > 0)
                        {
                            var outAir = output[119].Split('|');
                            oData = outAir[2] + " - " + outAir[9];
                        }
                        else
                        {
                            oData = output[119];
                        }

                        break;

                    case "140":
                        if (typeCodes[0].Substring(0, 2) == "WH" || typeCodes[0].Substring(0, 2) == "WV")
                        {
                            // WH and WV units read code 140 from field 150 instead.
                            oData = output[150];
                        }
                        else
                        {
                            oData = output[140];
                        }
                        break;

                    case "141":
                        if (typeCodes[0].Substring(0, 2) == "WH" || typeCodes[0].Substring(0, 2) == "WV")
                        {
                            // WH and WV units split field 172 after its first '/' on spaces and
                            // take element 1, so "A/ 9 B" gives "9"; with no '/' the result stays
                            // empty.
                            oData = output[172].Contains("/") ? output[172].Split('/')[1].Split(' ')[1] : oData;
                        }
                        else
                        {
                            oData = output[141];
                        }

                        break;

                    case "142":
                        if (typeCodes[0].Substring(0, 2) == "WH" || typeCodes[0].Substring(0, 2) == "WV")
                        {
                            // WH and WV units take the first run of digits in the first
                            // space-separated word of field 153, so "12kW 3" gives "12"; a word
                            // with no digit gives an empty string.
                            oData = output[153].Contains(" ") ? Regex.Match(output[153].Split(' ')[0], @"\d+").Value : oData;
                        }
                        else
                        {
                            oData = output[142].Contains(" ") ? output[142].Split(' ')[0] : oData;
                        }

                        break;

                    case "142.5":
                        if (typeCodes[0].Substring(0, 2) == "WH" || typeCodes[0].Substring(0, 2) == "WV")
                        {
                            // Same rule on element 3 of the space split of field 153; other units
                            // take element 4 of field 142.
                            oData = output[153].Contains(" ") ? Regex.Match(output[153].Split(' ')[3], @"\d+").Value : oData;
                        }
                        else
                        {
                            oData = output[142].Contains(" ") ? output[142].Split(' ')[4] : oData;
                        }

                        break;

                    case "143":
                        if (typeCodes[0].Substring(0, 2) == "WH" || typeCodes[0].Substring(0, 2) == "WV")
                        {
                            // Code 143 and 143.5 repeat the 142 rules, on field 154 for WH and WV
                            // and on field 143 for other units.
                            oData = output[154].Contains(" ") ? Regex.Match(output[154].Split(' ')[0], @"\d+").Value : oData;
                        }
                        else
                        {
                            oData = output[143].Contains(" ") ? output[143].Split(' ')[0] : oData;
                        }

                        break;

                    case "143.5":
                        if (typeCodes[0].Substring(0, 2) == "WH" || typeCodes[0].Substring(0, 2) == "WV")
                        {
                            oData = output[154].Contains(" ") ? Regex.Match(output[154].Split(' ')[3], @"\d+").Value : oData;
                        }
                        else
                        {
                            oData = output[143].Contains(" ") ? output[143].Split(' ')[4] : oData;
                        }

                        break;

                    case "144":
                        if (typeCodes[0].Substring(0, 2) == "WH" || typeCodes[0].Substring(0, 2) == "WV")
                        {
                            // The part of field 172 before the first '/'; code 141 reads from the
                            // part after it.
                            oData = output[172].Contains("/") ? output[172].Split('/')[0] : oData;
                        }
                        else
                        {
                            oData = output[144];
                        }

                        break;

                    case "160":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            oData = output[160];
                        }

                        break;

                    case "161":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            oData = " ";
                        }
                        else
                        {
                            if (output[161].Length > 0)
                            {
                                // Field 161 divided by 1000 and rounded to two places without
                                // padding, so "12500" gives "12.5" where codes 22 and 24 give
                                // "12.50"; an empty field gives a single space.
                                oData = Math.Round((decimal.Parse(output[161])/1000), 2).ToString();
                            }
                            else
                            {
                                oData = " ";
                            }
                        }

                        break;

                    case "162":
                        if (typeCodes[0].Substring(0, 2) == "LF" || typeCodes[0].Substring(0, 2) == "LN" || typeCodes[0].Substring(0, 2) == "LZ")
                        {
                            // LF, LN and LZ units answer code 162 with the first space-separated
                            // word of field 6.
                            oData = output[6].Split(' ')[0];
                        }
                        else
                        {
                            oData = output[162];
                        }

                        break;

                    default:
                        // Codes without a case above are handled by unit family. RN units read the
                        // codes 47, 48, 171 and 172 in two parts: .1 passes the whole field
                        // through Val and .2 the text after the first '/'; a blank field is
                        // returned as it is.
                        if (unitCode == "RN")
                        {
                            switch (value)
                            {
                                case "47.1":
                                    oData = string.IsNullOrWhiteSpace(output[47]) ? output[47] : output[47].Val().ToString();
                                    break;

                                case "47.2":
                                    oData = string.IsNullOrWhiteSpace(output[47]) ? output[47] : output[47].Mid(output[47].IndexOf("/", StringComparison.Ordinal) + 1).Val().ToString();
                                    break;

                                case "48.1":
                                    oData = string.IsNullOrWhiteSpace(output[48]) ? output[48] : output[48].Val().ToString();
                                    break;

                                case "48.2":
                                    oData = string.IsNullOrWhiteSpace(output[48]) ? output[48] : output[48].Mid(output[48].IndexOf("/", StringComparison.Ordinal) + 1).Val().ToString();
                                    break;

                                case "171.1":
                                    oData = string.IsNullOrWhiteSpace(output[171]) ? output[171] : output[171].Val().ToString();
                                    break;

                                case "171.2":
                                    oData = string.IsNullOrWhiteSpace(output[171]) ? output[171] : output[171].Mid(output[171].IndexOf("/", StringComparison.Ordinal) + 1).Val().ToString();
                                    break;

                                case "172.1":
                                    oData = string.IsNullOrWhiteSpace(output[172]) ? output[172] : output[172].Val().ToString();
                                    break;

                                case "172.2":
                                    oData = string.IsNullOrWhiteSpace(output[172]) ? output[172] : output[172].Mid(output[172].IndexOf("/", StringComparison.Ordinal) + 1).Val().ToString();
                                    break;

                                case "119":
                                    if (output[119].IndexOf("|", StringComparison.Ordinal) > 0)
                                    {
                                        var outAir = output[119].Split('|');
                                        oData = outAir[2] + " - " + outAir[9];
                                    }
                                    else
                                    {
                                        oData = output[172];
                                        oData += output[172].Mid(output[172].IndexOf("/", StringComparison.Ordinal) + 1).Val().ToString();
                                    }
                                    break;

                                default:
                                    // Any other code names a field directly, and (int) drops the
                                    // fraction, so 47.3 reads field 47. A numeric field is rounded
                                    // to two places, other text is returned unchanged.
                                    var strValue = output[(int)index];
                                    oData = (strValue != null) && decimal.TryParse(strValue, out index) ? Math.Round(index, 2).ToString() : strValue;

                                    // After that read, CF, CN and CZ units answer 165 from field
                                    // 5, and LF, LN and LZ units answer 43 from field 27 and 165
                                    // from field 8.
                                    if ("CF;CN;CZ".Contains(typeCodes[0].Substring(0, 2)) && value == "165")
                                    {
                                        oData = output[5];
                                    }
                                    if ("LF;LN;LZ".Contains(typeCodes[0].Substring(0, 2)))
                                    {
                                        switch (value)
                                        {
                                            case "43":
                                                oData = output[27];
                                                break;
                                            case "165":
                                                oData = output[8];
                                                break;
                                        }
                                    }
                                    break;
                            }
                        }
                        else if (unitCode == "HB")
                        {
                            // HB units answer code 165 with fixed text instead of a field; every
                            // other code is read directly and rounded as in the RN default.
                            if (index.ToString() == "165")
                            {
                                oData = "R410A";
                            }
                            else
                            {
                                var strValue = output[(int)index];
                                oData = (strValue != null) && decimal.TryParse(strValue, out index) ? Math.Round(index, 2).ToString() : strValue;
                            }

                        }
                        else
                        {
                            // RL units read every remaining code directly, rounding numeric fields
                            // to two places.
                            var strValue = output[(int)index];
                            oData = (strValue != null) && decimal.TryParse(strValue, out index) ? Math.Round(index, 2).ToString() : strValue;
                        }

                        break;
                }
            }

            // Stays empty when the ScheduleGEN cell is not a number.
            return oData;
        }
    }
}

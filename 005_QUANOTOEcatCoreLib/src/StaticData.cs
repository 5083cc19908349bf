/*
 * Holds shared static values and helpers for the rest of the library: version numbers, fixed role,
 * item-type and status strings, user-facing notice text, and lookup lists that other code fills
 * and reads at run time. Most collections have public setters, so the code that loads Countries,
 * States, LeadTimes and the like must run before any reader, and several of them start null rather
 * than empty. CalculateUnitLeadTime reads LeadTimes, so until that list is filled it returns an
 * unset LeadTimeResult. The path properties build on each other, with LocalDataPath as the base
 * for the backup and report folders.
 */
using static QUANOTO.Ecat.Types.ErrorTrackingTypes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.Models.Ecat32Db;
using QUANOTO.Models.UnitData;
using QUANOTO.FeatureStrings;
using QUANOTO.Ecat.Types;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using Environment = System.Environment;

namespace QUANOTO.Ecat.CoreLib
{
    public static class StaticData
    {
        /// <summary>
        /// A const is copied into every assembly that reads it at compile time, so changing it
        /// needs those assemblies rebuilt; the static readonly database version below is read at
        /// run time instead.
        /// </summary>
        public const string ECAT_RELEASE_NUMBER = "372.1";
        public static readonly decimal ECAT_RELEASE_DB_VERSION = 6.651M;
        public static readonly TimeSpan OfflineAccessWindow = TimeSpan.FromHours(6);

        #region Modules

        /// <summary>
        /// Values are compared as exact strings by the helpers below (ordinal, case-sensitive), so
        /// editing one changes which type strings are classed as units; Accessory, Adder, Curb,
        /// Custom Line Item and RALRITO are the item types those helpers check.
        /// </summary>
        public const string ACCESSORY = "Accessory";
        public const string CURB = "Curb";
        public const string CUSTOM_LINE_ITEM = "Custom Line Item";
        public const string ADDER = "Adder";
        /// <summary>
        /// This value also names the per-user data folder through LocalDataPath, so changing it
        /// moves where backups and reports are looked for.
        /// </summary>
        public const string QUANOTO = "QUANOTO";
        public const string ECAT = "Ecat";
        public const string RALRITO = "RALRITO";
        public const string BASXTESTER = "RALRITOTester";
        public const string PRICING = "Pricing";
        public const string ENGINEER = "Engineering";
        public const string REGIONAL_MANAGER = "Regional Manager";
        public const string SALES_DIRECTOR = "Sales Director";
        public const string SALESREP = "SalesRep";
        public const string GODMODE = "God Mode";
        public const string DEVELOPERMODE = "Developer Mode";
        public const string INTERNAL = "Power User";

        #endregion

        #region Modules

        /// <summary>
        /// This second region reuses the name Modules but holds status words and section names
        /// rather than module or role names.
        /// </summary>
        public const string INITIALIZING = "Initializing";
        public const string SUPPLY = "supply";
        public const string RETURN = "return";
        public const string EXHAUST = "exhaust";
        public const string RATING = "rating";
        public const string UNIT = "Unit";
        public const string PDF = "PDF";
        public const string ERROR = "Error";
        public const string SUCCESS = "Success";

        #endregion

        #region disclaimer Text

        public const string DisclaimerStartMarker = "[DisclaimerStart]";
        public const string DisclaimerEndMarker = "[DisclaimerEnd]";

        public static string CreditInfoMsg1
        {
            get
            {
                return ("Orders will not go to production until the following information has been provided to the QUANOTO credit Department");
            }
        }

        public static string CreditInfoMsg2
        {
            get
            {
                // Unlike the other texts, this one breaks lines with a bare "\n" instead of
                // Environment.NewLine, so on Windows the break is not "\r\n".
                return ("This should be the information for the installing subcontractor's surety Company." + "\n" + "If they are not bonded, the general contractor's surety company will be accepted.");
            }
        }

        public static string CopyRightWarning
        {
            get
            {
                return "Warning: This computer program is protected by copyright law and international treaties." + Environment.NewLine + "Unauthorized reproduction or distribution of this program, or any portion of it may result in severe" + Environment.NewLine + "civil and criminal penalties and will be prosecuted to the maximum extent possible under law.";
            }
        }

        public static string NameAddress
        {
            get
            {
                return "QUANOTO Inc." + Environment.NewLine + "100 Example Ave" + Environment.NewLine + "Springfield, ST, 00000-0000";
            }
        }

        public static string CopyRightInfo
        {
            get
            {
                // The end year comes from the local clock on every read, so the text changes when
                // the year rolls over without a restart.
                return "Rating Program" + Environment.NewLine + "Copyright © 2001-" + DateTime.Now.Year + " QUANOTO Inc." + Environment.NewLine + "All Rights Reserved";
            }
        }

        public static string WebSiteLink
        {
            get
            {
                return "https://www.vendor.example/";
            }
        }

        public static string MyQUANOTOTicketsLink
        {
            get
            {
                return "https://reps.vendor.example/tickets/";
            }
        }

        public static string RepCentralLink
        {
            get
            {
                return "https://repcentral.vendor.example/";
            }
        }

        public static string EcatLicenseTermsLink
        {
            get
            {
                return "https://www.vendor.example/app-download";
            }
        }
        /// <summary>
        /// Returns a caption line only; the address itself comes from SupportEmailAddress.
        /// </summary>
        public static string SupportEmail
        {
            get
            {
                return "For Questions, Comments, bug reports, etc.";
            }
        }
        public static string SupportEmailAddress
        {
            get
            {
                return "support@vendor.example";
            }
        }
        public static string ThirdPartyLicense
        {
            get
            {
                // Passes through text kept in ThirdPartyLicenseData, so the license wording is
                // edited there, not here.
                return ThirdPartyLicenseData.BestFitViewerLicense;
            }
        }
        public static string OutsideNetItemsDisclaimer
        {
            get
            {
                // The run of underscores is a blank for the user's name, which the prompt in
                // OutsideNetItemsDisclaimer2 asks them to enter.
                return "I, _________, agree to provide a complete defense for QUANOTO Inc. and be responsible for all attorney fees, costs, and other expenses associated with the defense of any claim brought against QUANOTO Inc. on any theory of liability, including implied warranties and negligence relating to the sale of Outside Net Items. I further agree to indemnify and hold QUANOTO Inc. harmless from any and all judgments, settlements, or liability of any kind associated with any such claims that are made or could be made.";
            }
        }
        public static string OutsideNetItemsDisclaimer2
        {
            get
            {
                // Ends with a trailing newline, so text appended after it starts on a new line.
                return "Enter your name to agree to the terms." + Environment.NewLine + "Selecting 'Cancel' will remove all net outside items from this order." + Environment.NewLine;
            }
        }

        public static string ConversionInfo
        {
            get
            {
                return "This process will convert the old E5 order data to the new E6 format." + Environment.NewLine + "This process may take a significant amount of time to complete.  Use the options below to pre-filter the data." + Environment.NewLine + "Some unit types will not be converted.";
            }
        }

        #endregion

        /// <summary>
        /// These option lists are filled by initializers, but the public setters let callers
        /// replace a whole list, not just its items.
        /// </summary>
        public static List<int> NotifyHours { get; set; } = new List<int>{ 24, 48, 72};
        public static List<string> BackupFreqType { get; set; } = new List<string>{ "Sessions", "Days"};
        public static List<string> DefAefName { get; set; } = new List<string>{ "Job Number", "Job Name"};
        public static List<string> ReportNames { get; set; } = new List<string>{ "Job Number", "Job Name"};
        /// <summary>
        /// Countries, CustJobRel, States, RegionalSalesManagers, SplitCatCodeMap, JobType,
        /// MarketingCodes and NationalAccounts have no initializer and stay null until loaded, so
        /// readers must allow for null.
        /// </summary>
        public static List<QUANOTO.Models.Ecat32Db.Country> Countries { get; set; }
        public static List<CustomerJobRelation> CustJobRel { get; set; }
        /// <summary>
        /// Pairs each of ten CFG error codes with a short display message; a code with no entry
        /// here has no text in this list.
        /// </summary>
        public static List<ErrorCodeMsg> ErrorCodeMsgs { get; set; } = new List<ErrorCodeMsg>() {
        new ErrorCodeMsg(CFG.PricingOutOfDate, "Pricing out of date"),
        new ErrorCodeMsg(CFG.FeatureOptionInvalid, "Feature option invalid"),
        new ErrorCodeMsg(CFG.ProductDescriptionMissing, "Product description missing"),
        new ErrorCodeMsg(CFG.AltitudeMismatch, "Altitude mismatch"),
        new ErrorCodeMsg(CFG.PerformanceDataMissing, "Performance data missing"),
        new ErrorCodeMsg(CFG.PerformanceDataOutOfDate, "Performance data out of date"),
        new ErrorCodeMsg(CFG.UnitDimensionsMissing, "Unit dimensions missing"),
        new ErrorCodeMsg(CFG.UnitNameplateDataMissing, "Unit nameplate data missing"),
        new ErrorCodeMsg(CFG.UnitOptionDataMissing, "Unit option data missing"),
        new ErrorCodeMsg(CFG.UnitMissingAkaCodeAndIsSelectedUnit, "Unit selection is incomplete")
    };
        public static List<OrderHeader> OrderInfoHeaders { get; set; } = new List<OrderHeader>();
        public static Tuple<Int64, Int64> OrderInfoDates { get; set; }
        public static List<Status> Status { get; set; } = new List<Status>();
        public static List<Status> ValidForcastStatuses { get; set; } = new List<Status>();
        public static List<State> States { get; set; }
        public static List<string> BuildSalesManagerList { get; set; } = new List<string>();
        public static List<string> RegionalSalesManagers { get; set; }
        public static List<SplitCatCodeMap> SplitCatCodeMap { get; set; }
        public static List<RepFirmRecord> RepNumberRecords { get; set; } = new List<RepFirmRecord>();
        public static ContactRecord UserContactRecord { get; set; } 
        public static RegionalManagerAccountIdV2 RegionalSalesManager { get; set; } 
        public static ContactRecord DirectorOfSales { get; set; } 
        public static List<ContactRecord> RepContactRecords { get; set; } = new List<ContactRecord>();
        public static List<RegionalManagerAccountIdV2> RSMContactRecords { get; set; } = new List<RegionalManagerAccountIdV2>();
        public static List<ContactRecord> UsersCompanyUserRecords { get; set; } = new List<ContactRecord>();

        public static List<LeadTimeDefinition> LeadTimes { get; set; } = new List<LeadTimeDefinition>();

        public static List<JobType> JobType { get; set; }
        public static List<MarketingCode> MarketingCodes { get; set; }
        public static List<NationalAccount> NationalAccounts { get; set; }

        /// <summary>
        /// The internal setter means only this assembly can switch the environment; it starts as
        /// Production.
        /// </summary>
        public static ApiEnvironmentEnum ApiEnvironmentEnum { get; internal set; } = ApiEnvironmentEnum.Production;
        /// <summary>
        /// Null until code in this assembly sets it.
        /// </summary>
        public static string TelemetryUserId { get; internal set; }
        /// <summary>
        /// Starts with the directory separator, so it is appended straight to a folder path.
        /// </summary>
        public static string RootDirectory { get; internal set; } = Path.DirectorySeparatorChar + "QUANOTO";

        //Unit Input Source
        public static List<long> UserUnitInputSources { get; set; } = new  List<long>();

        /// <summary>
        /// Everything except RALRITO counts as a QUANOTO unit, and a null or empty type counts too.
        /// This is not the inverse of IsRalritoUnit for empty input.
        /// </summary>
        public static bool IsQUANOTOUnit(string unitType)
        {
            // Example: "Curb" returns true here but false from IsUnit, because only the RALRITO
            // value is excluded in this check.
            string[] typesToCheck = { RALRITO };
            // Contains is an ordinal, case-sensitive match, so "ralrito" is treated as a QUANOTO
            // unit.
            return string.IsNullOrEmpty(unitType) || (!string.IsNullOrEmpty(unitType) && !typesToCheck.Contains(unitType));
        }
        public static bool IsRalritoUnit(string unitType)
        {
            // Equals is ordinal and case-sensitive, so null, empty and any casing other than the
            // exact constant return false.
            return (!string.IsNullOrEmpty(unitType) && unitType.Equals(RALRITO));
        }
        /// <summary>
        /// A null or empty type counts as a unit. Accessories, adders, curbs, custom line items and
        /// RALRITO do not.
        /// </summary>
        public static bool IsUnit(string unitType)
        {
            string[] typesToCheck = { ACCESSORY, ADDER, CURB, CUSTOM_LINE_ITEM, RALRITO };
            // Example: "Adder" returns false, "Unit" returns true, and "adder" returns true
            // because Contains matches case exactly.
            return string.IsNullOrEmpty(unitType) || (!string.IsNullOrEmpty(unitType) && !typesToCheck.Contains(unitType));
        }

        /// <summary>
        /// Combines matching lead-time definitions into one total. Entries with BaseLeadTime &gt; 0
        /// are base times; entries with BaseLeadTime == 0 contribute only their AdditionalLeadTime.
        /// The result is the largest base plus the larger of the biggest add-on and spaLeadTime.
        /// Example: bases 10 and 14, add-ons 3 and 5, spaLeadTime 4 gives add-on max(5, 4) = 5 and
        /// totals 15 and 19, so 19 is returned. With no base entries, only the add-on value (here
        /// 5) is returned.
        /// </summary>
        public static LeadTimeResult CalculateUnitLeadTime(string prodDesc, int spaLeadTime)
        {
            // A null parse result skips all matching and leaves the result unset.
            var fs = FeatureString.CreateInstance(prodDesc);

            var leadTime = new LeadTimeResult();

            if (fs != null)
            {
                // With LeadTimes null, the null-conditional makes the comparison false, so a null
                // list and an empty list both return the unset result.
                if (LeadTimes?.Count > 0)
                {
                    // Keeps only definitions for this product line whose Gen list includes the
                    // code's generation and whose condition the parsed code meets.
                    var leadTimeAll = LeadTimes
                        .Where(f => f.FsType == fs.FsType.ToString() && f.Gen.Contains(fs.Gen))
                        .Where(f => fs.MeetsCondition(f.Condition))
                        .ToList();

                    // An entry with a negative BaseLeadTime falls into neither list and is
                    // ignored. The AdditionalLeadTime of an entry with a nonzero base is never
                    // read.
                    var leadTimeNonZero = leadTimeAll.Where(d => d.BaseLeadTime > 0).ToList();
                    var leadTimeZero = leadTimeAll.Where(d => d.BaseLeadTime == 0).ToList();

                    var additionalTotal = 0;

                    if (leadTimeZero.Count > 0)
                    {
                        // The Count guard is needed because Max over an empty sequence of ints
                        // throws InvalidOperationException.
                        additionalTotal = leadTimeZero.Max(f => f.AdditionalLeadTime);
                    }

                    // spaLeadTime acts as a floor on the add-on, not an extra amount. Example:
                    // add-on 3 with spaLeadTime 6 gives 6, not 9.
                    additionalTotal = Math.Max(additionalTotal, spaLeadTime);

                    // Every base gets the same add-on, so this picks the largest base;
                    // OrderByDescending is stable, so on a tie the entry that comes first in
                    // LeadTimes wins.
                    var itemWithTotal = leadTimeNonZero
                        .Select(f => new { Item = f, TotalLeadTime = f.BaseLeadTime + additionalTotal })
                        .OrderByDescending(x => x.TotalLeadTime)
                        .FirstOrDefault();

                    // When no base entry matches, the total falls back to the add-on value alone,
                    // which can be 0.
                    leadTime = itemWithTotal != null
                        ? new LeadTimeResult { TotalLeadTime = itemWithTotal.TotalLeadTime }
                        : new LeadTimeResult { TotalLeadTime = additionalTotal };
                }
            }

            return leadTime;
        }



        /// <summary>
        /// Per-user local application data folder, with a subfolder named after the QUANOTO
        /// constant. The path is rebuilt on every read, and the folder is not created here.
        /// </summary>
        public static string LocalDataPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), QUANOTO);
        /// <summary>
        /// Both folders are derived from LocalDataPath on every read and sit directly under it;
        /// neither is created here.
        /// </summary>
        public static string DefaultJobDatabaseBackupFileLocation => Path.Combine(LocalDataPath, "BackUpDatabase");
        public static string DefaultAEFLocation => Path.Combine(LocalDataPath, "Reports");
    }

}

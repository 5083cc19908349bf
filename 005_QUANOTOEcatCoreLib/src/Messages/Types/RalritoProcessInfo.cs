/*
 * Message payloads describing work for a Ralrito process. The base type carries job, scenario and
 * unit ids, altitude, an optional data object and the Process handle. Each subclass sets
 * ProcessType to UnitAdd, UnitEdit or UnitPrint and adds the create item, the edit item or a list
 * of RalritoPrintItem records. Those records extend PrintItem with a document name, unit tag and
 * description.
 */
using QUANOTO.Ecat.CoreLib.Helpers;
using ValbeTra.Interface;
using ValbeTra.JobManagerClientWrapper;
using System.Diagnostics;
using System.Collections.Generic;

namespace QUANOTO.Ecat.CoreLib.Messages.Types {
    public class RalritoProcessInfo {
        /// <summary>
        /// Leaves ProcessType at the enum's default value and Data null; callers set the properties
        /// afterwards.
        /// </summary>
        public RalritoProcessInfo() { }

        public RalritoProcessInfo(RalritoProcessType processType, object? data = null) {
            ProcessType = processType;
            Data = data;
        }

        public object? Data { get; set; }
        public long JobId { get; set; }
        public long ScenarioId { get; set; }
        public long UnitId { get; set; }
        public int Altitude { get; set; }
        public RalritoProcessType ProcessType { get; set; }
        public Process? RalritoProcess { get; set; }
    }

    public class RalritoUnitAddInfo : RalritoProcessInfo {
        public RalritoUnitAddInfo() { }

        public RalritoUnitAddInfo(ICreateItem createItem, object? data = null) : base(RalritoProcessType.UnitAdd, data) {
            CreateItem = createItem;
            Data = data;
        }

        public ICreateItem? CreateItem { get; set; }
    }

    public class RalritoUnitEditInfo : RalritoProcessInfo {
        public RalritoUnitEditInfo() { }

        public RalritoUnitEditInfo(IEditItem editItem, object? data = null) : base(RalritoProcessType.UnitEdit, data) {
            EditItem = editItem;
            Data = data;
        }

        public IEditItem? EditItem { get; set; }
    }

    public class RalritoUnitPrintInfo : RalritoProcessInfo {
        public RalritoUnitPrintInfo() { }

        public RalritoUnitPrintInfo(List<RalritoPrintItem> printItems, object? data = null) : base(RalritoProcessType.UnitPrint, data) {
            PrintItems = printItems;
            Data = data;
        }

        /// <summary>
        /// Defaults to an empty list so a parameterless construction never leaves it null; the
        /// constructor stores the caller's list itself, not a copy.
        /// </summary>
        public List<RalritoPrintItem> PrintItems { get; set; } = [];
    }

    public record RalritoPrintItem : PrintItem {
        /// <summary>
        /// All nine arguments are forwarded to PrintItem unchanged and in the same order.
        /// </summary>
        public RalritoPrintItem(
            byte[] wintadsData,
            string folderPath,
            string jobName,
            string jobNumber,
            string salesContact,
            string repContact,
            string repOrganisation,
            string submittalStatus,
            string id
            ) : base(wintadsData,
            folderPath,
            jobName,
            jobNumber,
            salesContact,
            repContact,
            repOrganisation,
            submittalStatus,
            id
        ) {
        }

        /// <summary>
        /// Declared non-nullable but initialized with null!, so these read as null until a caller
        /// assigns them.
        /// </summary>
        public string DocumentName { get; set; } = null!;
        public string UnitTag { get; set; } = null!;
        public string UnitDescription { get; set; } = null!;
    }
}

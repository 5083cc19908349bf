/*
 * Collects every candidate refrigerant line size for a split system, one list per line type, and
 * records which candidate is chosen for each type. A caller fills the lists, then passes chosen
 * lines to SaveLine. SaveLine looks each one up again by Guid in the matching list and stores that
 * list entry, plus its linked heating counterpart for suction and liquid lines. HasLinesToSelect
 * reports whether a required selection is still empty, using the reheat and hot gas bypass flags
 * to decide which types count. Installation inputs such as length, elbows, vertical rise and
 * suction flow direction are kept alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;

namespace QUANOTO.Platform.Performance
{
    internal sealed class SplitSystemRefrigerantLines
    {
        private const string MissingLineGuidMessage = "Unable to find {0} line '{1}'";
        private const string MissingLineSizeMessage = "Unable to find {0}\" {1}";

        /// <summary>
        /// Discharge and heating liquid selections are never looked up directly; SaveLine sets them
        /// from the Heating link of the chosen suction and cooling liquid lines.
        /// </summary>
        internal SplitSystemRefrigerantLine SelectedSuction, SelectedDischarge, SelectedLiquidCooling, SelectedLiquidHeating, SelectedReheat, SelectedHotGasBypass;
        internal List<SplitSystemRefrigerantLine> SuctionLines, DischargeLines, LiquidCoolingLines, LiquidHeatingLines, ReheatLines, HotGasBypassLines;
        internal readonly bool SuctionLineRequired = true;
        internal readonly bool LiquidLineRequired = true;
        internal required bool ReheatLineRequired;
        internal required bool HotGasBypassLineRequired;
        internal required double LineLength_ft;
        internal required int LineElbowQuantity;
        internal required double VerticalRise_ft;
        internal required SplitSystemSuctionLineFlow SuctionFlowDirection;
        internal required bool IsHeatPump;

        internal bool IsSuctionFlowUp => SuctionFlowDirection == SplitSystemSuctionLineFlow.Up;
        internal bool IsSuctionLineSelected => SelectedSuction is not null;
        internal bool IsLiquidLineSelected => SelectedLiquidCooling is not null;
        internal bool IsReheatLineSelected => SelectedReheat is not null;
        internal bool IsHotGasBypassLineSelected => SelectedHotGasBypass is not null;

        /// <summary>
        /// Preallocates all six candidate lists with the same capacity so that filling them up to
        /// that count avoids regrowth.
        /// </summary>
        internal SplitSystemRefrigerantLines(int capacity)
        {
            SuctionLines = new(capacity);
            DischargeLines = new(capacity);
            LiquidCoolingLines = new(capacity);
            LiquidHeatingLines = new(capacity);
            ReheatLines = new(capacity);
            HotGasBypassLines = new(capacity);
        }

        /// <summary>
        /// Suction and cooling liquid selections always count here; reheat and hot gas bypass count
        /// only when their flags are set. For example, with suction and liquid chosen, reheat not
        /// required, and hot gas bypass required but unset, this returns true.
        /// </summary>
        internal bool HasLinesToSelect()
        {
            var allSelected = IsSuctionLineSelected;
            if (!IsLiquidLineSelected)
                allSelected = false;
            if (!IsReheatLineSelected && ReheatLineRequired)
                allSelected = false;
            if (!IsHotGasBypassLineSelected && HotGasBypassLineRequired)
                allSelected = false;

            return !allSelected;
        }

        internal void SaveLine(SplitSystemRefrigerantLine line)
        {
            // A heating-mode line is resolved through its Heating link, so that link must
            // reference the candidate held in the lists; a cooling-mode line is matched by its own
            // Guid.
            var key = line.OperatingMode == UnitOperationMode.Heating ? line.Heating.Guid : line.Guid;
            if (line.Type == SplitSystemRefrigerantLineType.Suction)
            {
                // The stored list entry, not the passed line, becomes the selection; an unknown
                // key leaves SelectedSuction null and then throws PlatformException.
                SelectedSuction = SuctionLines.FirstOrDefault(l => l.Guid == key);
                if (SelectedSuction is null)
                    throw new PlatformException(string.Format(MissingLineGuidMessage, "suction", key));
                SelectedDischarge = SelectedSuction.Heating;
            }
            else if (line.Type == SplitSystemRefrigerantLineType.Liquid)
            {
                SelectedLiquidCooling = LiquidCoolingLines.FirstOrDefault(l => l.Guid == key);
                if (SelectedLiquidCooling is null)
                    throw new PlatformException(string.Format(MissingLineGuidMessage, "liquid", key));
                SelectedLiquidHeating = SelectedLiquidCooling.Heating;
            }
            else if (line.Type == SplitSystemRefrigerantLineType.Reheat && ReheatLineRequired)
            {
                SelectedReheat = ReheatLines.FirstOrDefault(l => l.Guid == key);
                if (SelectedReheat is null)
                    throw new PlatformException(string.Format(MissingLineGuidMessage, "reheat", key));
            }
            else if (line.Type == SplitSystemRefrigerantLineType.HotGasBypass && HotGasBypassLineRequired)
            {
                SelectedHotGasBypass = HotGasBypassLines.FirstOrDefault(l => l.Guid == key);
                if (SelectedHotGasBypass is null)
                    throw new PlatformException(string.Format(MissingLineGuidMessage, "hot gas bypass", key));
            }
            else throw new NotImplementedException($"Unhandled split system refrigerant line type '{line.Type}'");
        }
    }
}

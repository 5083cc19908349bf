/*
 * Extends Result with a disposition and an untyped assembly object for each of the supply, exhaust
 * and return fans.
 */
using QUANOTO.Domain.Types;

namespace QUANOTO.Ecat.Types
{
    public class FanValidationResult : Result
    {
        public FanDisposition SupplyFanDisposition { get; set; }

        public FanDisposition ExhaustFanDisposition { get; set; }

        public FanDisposition ReturnFanDisposition { get; set; }

        public object? SupplyFanAssembly { get; set; }

        public object? ExhaustFanAssembly { get; set; }

        public object? ReturnFanAssembly { get; set; }

        public FanValidationResult() { }

        /// <summary>
        /// Only Missing and Invalid count as errors, so Unavailable, Error, NoChoices, Disabled and
        /// NotSelected return false here and in the two checks below.
        /// </summary>
        public bool HasSupplyFanError() => SupplyFanDisposition == FanDisposition.Missing || SupplyFanDisposition == FanDisposition.Invalid;

        public bool HasExhaustFanError() => ExhaustFanDisposition == FanDisposition.Missing || ExhaustFanDisposition == FanDisposition.Invalid;

        public bool HasReturnFanError() => ReturnFanDisposition == FanDisposition.Missing || ReturnFanDisposition == FanDisposition.Invalid;
    }
}

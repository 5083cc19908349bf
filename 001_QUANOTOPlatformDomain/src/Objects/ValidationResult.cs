/*
 * Describes one validation check: its status, message, title, operating mode, type, operating
 * condition and a debug dictionary. Internal static factories build results through one private
 * constructor. The plain factories set status, message and title, and the OperatingCondition ones
 * also tag a condition name. Minimum, MinimumOrEqual, Maximum and Equal compare numbers to pick
 * Pass or Fail, and their overloads taking nullable limits return Skipped when the limit is null.
 * A new result defaults to Pass with an empty message and title.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Validation result
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// Every '-' written to Message is swapped for this character.
        /// </summary>
        private const char NonBreakingHyphen = '‑';

        /// <summary>
        /// Starts empty, so a result built with the public constructor reads an empty message;
        /// assigning null to Message stores null.
        /// </summary>
        private string _message = string.Empty;

        #region Properties

        public UnitOperationMode OperatingMode { get; set; }

        /// <summary>
        /// Validation type
        /// </summary>
        public ValidationType ValidationType { get; set; }

        /// <summary>
        /// Validation status
        /// </summary>
        public ValidationEnum Status { get; set; } = ValidationEnum.Pass;

        /// <summary>
        /// Details about this validation (e.g. reason for failure)
        /// </summary>
        public string Message
        {
            get => _message;
            // Replaces each '-' on every set, so "R-410A" is stored with the non-breaking
            // character and no longer equals the text that was assigned.
            set => _message = value?.Replace('-', NonBreakingHyphen);
        }

        /// <summary>
        /// Title for this validation (e.g. model number)
        /// </summary>
        public string Title { get; set; } = string.Empty;

        /// <summary>
        /// Validation status
        /// </summary>
        public Dictionary<string, object> DebugInfo { get; set; } = new Dictionary<string, object>();

        /// <summary>
        /// Operating condition
        /// </summary>
        public OperatingConditionName OperatingConditionName { get; set; } = OperatingConditionName.NotSet;

        #endregion

        #region Constructors

        public ValidationResult()
        {
        }

        /// <summary>
        /// Every factory goes through here, so their messages get the hyphen swap and a null title
        /// becomes empty. OperatingMode, ValidationType and the condition name are left to the
        /// caller or to the factory's initializer.
        /// </summary>
        private ValidationResult(ValidationEnum status, string message, string? title = null)
        {
            Status = status;
            Message = message;
            Title = title ?? string.Empty;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Pass, OptionalPass, Fail, Warning and Skipped differ only in the status they give.
        /// </summary>
        internal static ValidationResult Pass(string message, string? title = null)
        {
            return new ValidationResult(ValidationEnum.Pass, message, title);
        }

        internal static ValidationResult OptionalPass(string message, string? title = null)
        {
            return new ValidationResult(ValidationEnum.OptionalPass, message, title);
        }

        internal static ValidationResult Fail(string message, string? title = null)
        {
            return new ValidationResult(ValidationEnum.Fail, message, title);
        }

        internal static ValidationResult Warning(string message, string? title = null)
        {
            return new ValidationResult(ValidationEnum.Warning, message, title);
        }

        internal static ValidationResult Skipped(string message, string? title = null)
        {
            return new ValidationResult(ValidationEnum.Skipped, message, title);
        }

        /// <summary>
        /// Unlike the failing factories, this one takes a method name and builds its own message,
        /// so method "Airflow" gives "Airflow has passed."
        /// </summary>
        internal static ValidationResult OperatingConditionPass(string method, OperatingConditionName name = OperatingConditionName.NotSet)
        {
            return new ValidationResult(ValidationEnum.Pass, $"{method} has passed.")
            {
                OperatingConditionName = name
            };
        }
        internal static ValidationResult OperatingConditionFail(string message, OperatingConditionName name = OperatingConditionName.NotSet)
        {
            return new ValidationResult(ValidationEnum.Fail, message)
            {
                OperatingConditionName = name
            };
        }

        internal static ValidationResult OperatingConditionOptionalPass(string message, OperatingConditionName name = OperatingConditionName.NotSet)
        {
            return new ValidationResult(ValidationEnum.OptionalPass, message)
            {
                OperatingConditionName = name
            };
        }

        /// <summary>
        /// Skip gives Skipped; any other verdict, including the default, gives Fail.
        /// </summary>
        internal static ValidationResult OperatingConditionFailOrSkip(
            string message,
            OperatingConditionName name = OperatingConditionName.NotSet,
            ValidationFailOrSkip verdict = ValidationFailOrSkip.Fail)
        {
            return new ValidationResult(verdict == ValidationFailOrSkip.Skip
                ? ValidationEnum.Skipped
                : ValidationEnum.Fail, message)
            {
                OperatingConditionName = name
            };
        }

        /// <summary>
        /// A null limit skips the check and keeps the failure text as the message. With a limit
        /// set, a null value makes the lifted comparison false, so the check passes; min 300 fails
        /// value 250 and passes value 300.
        /// </summary>
        internal static ValidationResult Minimum(string method, double? min, double? value, string message, OperatingConditionName name = OperatingConditionName.NotSet)
        {
            if (min == null)
            {
                return OperatingConditionFailOrSkip(message, name, ValidationFailOrSkip.Skip);
            }

            return value < min ? OperatingConditionFail(message, name) : OperatingConditionPass(method, name);
        }

        /// <summary>
        /// This non-nullable form has no skip path, and equality passes, so min 0 with value 0
        /// passes.
        /// </summary>
        internal static ValidationResult Minimum(string method, double min, double value, string message, OperatingConditionName name = OperatingConditionName.NotSet)
        {
            return value < min ? OperatingConditionFail(message, name) : OperatingConditionPass(method, name);
        }

        /// <summary>
        /// Same as Minimum except that equality fails, so min 300 with value 300 gives Fail. A null
        /// limit skips, and a null value passes.
        /// </summary>
        internal static ValidationResult MinimumOrEqual(string method, double? min, double? value, string message, OperatingConditionName name = OperatingConditionName.NotSet)
        {
            if (min == null)
            {
                return OperatingConditionFailOrSkip(message, name, ValidationFailOrSkip.Skip);
            }

            return value <= min ? OperatingConditionFail(message, name) : OperatingConditionPass(method, name);
        }

        internal static ValidationResult MinimumOrEqual(string method, double min, double value, string message, OperatingConditionName name = OperatingConditionName.NotSet)
        {
            return value <= min ? OperatingConditionFail(message, name) : OperatingConditionPass(method, name);
        }

        /// <summary>
        /// Mirrors Minimum: a null limit skips, a null value passes, and only a value strictly
        /// above the limit fails, so max 50 passes 50 and fails 50.1.
        /// </summary>
        internal static ValidationResult Maximum(string method, double? max, double? value, string message, OperatingConditionName name = OperatingConditionName.NotSet)
        {
            if (max == null)
            {
                return OperatingConditionFailOrSkip(message, name, ValidationFailOrSkip.Skip);
            }

            return value > max ? OperatingConditionFail(message, name) : OperatingConditionPass(method, name);
        }

        internal static ValidationResult Maximum(string method, double max, double value, string message, OperatingConditionName name = OperatingConditionName.NotSet)
        {
            return value > max ? OperatingConditionFail(message, name) : OperatingConditionPass(method, name);
        }
        /// <summary>
        /// Fails when Mathematics.Difference of the two values is above 0.1 and passes otherwise,
        /// including exactly 0.1.
        /// </summary>
        internal static ValidationResult Equal(string method, double valueA, double valueB, string message, OperatingConditionName name = OperatingConditionName.NotSet)
        {
            if (Mathematics.Difference(valueA,valueB) > 0.1)
            {
                return OperatingConditionFail(message, name);
            }
            return OperatingConditionPass(method, name);
        }

        #region IsPass, IsFail,IsOptionalPass, IsWarning

        /// <summary>
        /// Skipped matches none of IsFail, IsOptionalPass or IsWarning, so ValidationGroup leaves
        /// skipped results out of its status and messages; IsPass and IsSkip are separate checks.
        /// </summary>
        internal bool IsFail => Status == ValidationEnum.Fail;

        internal bool IsPass => Status == ValidationEnum.Pass;

        internal bool IsSkip => Status == ValidationEnum.Skipped;

        internal bool IsOptionalPass => Status == ValidationEnum.OptionalPass;

        internal bool IsWarning => Status == ValidationEnum.Warning;

        #endregion

        /// <summary>
        /// Shows only status and message; title, type and condition are left out.
        /// </summary>
        public override string ToString()
        {
            return $"Status: {Status}, Message: {Message}";
        }

        #endregion
    }
}

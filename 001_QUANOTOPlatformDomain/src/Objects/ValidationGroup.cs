/*
 * Collects ValidationResult items and keeps two summaries in step with them: the most severe
 * status and the combined message text. Each constructor and add method ends with a state matching
 * its list, because the list constructor and both add methods call ProcessValidationMessages,
 * which rescans the whole list. Items changed or added through the exposed list directly are not
 * counted until the next add.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Group for <see cref="ValidationEnum"/> results
    /// </summary>
    public class ValidationGroup
    {
        #region Properties

        public List<ValidationResult> ValidationResults { get; private set; }

        public ValidationEnum HighestValidationResult { get; private set; }

        public string ValidationMessages { get; private set; }

        #endregion

        /// <summary>
        /// Starts empty, with status Pass and no messages, the same state ProcessValidationMessages
        /// gives for an empty list.
        /// </summary>
        public ValidationGroup()
        {
            Reset();
        }

        /// <summary>
        /// Keeps the given list itself rather than a copy, so later adds also grow the caller's
        /// list; a null list throws in ProcessValidationMessages.
        /// </summary>
        public ValidationGroup(List<ValidationResult> validationResults)
        {
            ValidationResults = validationResults;

            ProcessValidationMessages();
        }

        #region Methods

        /// <summary>
        /// Replaces the list with a new one, so a list handed in earlier is left untouched.
        /// </summary>
        internal void Reset()
        {
            ValidationResults = new List<ValidationResult>();
            ValidationMessages = string.Empty;
            HighestValidationResult = ValidationEnum.Pass;
        }

        /// <summary>
        /// Add <see cref="ValidationEnum">validations</see> to this group
        /// </summary>
        public void AddValidationResults(List<ValidationResult> validations)
        {
            ValidationResults.AddRange(validations);
            ProcessValidationMessages();
        }

        /// <summary>
        /// Add a <see cref="ValidationEnum"/> to this group
        /// </summary>
        public void AddValidationResults(ValidationResult validation)
        {
            ValidationResults.Add(validation);
            ProcessValidationMessages();
        }

        /// <summary>
        /// Ranks Fail above OptionalPass above Warning; Pass and Skipped results change neither the
        /// status nor the messages. For example, one Warning plus one OptionalPass gives
        /// OptionalPass.
        /// </summary>
        internal void ProcessValidationMessages()
        {
            bool hasFail = false, hasOptional = false, hasWarning = false;
            List<ValidationResult> trueResults = new List<ValidationResult>();

            foreach (ValidationResult result in ValidationResults)
            {
                if (result.IsFail)
                {
                    hasFail = true;
                    trueResults.Add(result);
                }
                else if (result.IsOptionalPass)
                {
                    hasOptional = true;
                    trueResults.Add(result);
                }
                else if (result.IsWarning)
                {
                    hasWarning = true;
                    trueResults.Add(result);
                }
            }

            HighestValidationResult = ValidationEnum.Pass;

            if (hasFail)
            {
                HighestValidationResult = ValidationEnum.Fail;
            }
            else if (hasOptional)
            {
                HighestValidationResult = ValidationEnum.OptionalPass;
            }
            else if (hasWarning)
            {
                HighestValidationResult = ValidationEnum.Warning;
            }

            string messages;

            if (HighestValidationResult == ValidationEnum.OptionalPass)
            {
                // With OptionalPass on top, only the first OptionalPass message is shown; Warning
                // messages in the same group are dropped.
                messages = trueResults.First(r => r.IsOptionalPass).Message;
            }
            else
            {
                // Otherwise repeated texts are removed and the rest are joined with newlines, so
                // Fail "A", Warning "B" and Fail "A" give two lines. With no Fail, OptionalPass or
                // Warning, the result is an empty string.
                List<string> receivedMessages = trueResults.Select(r => r.Message).Distinct().ToList();
                messages = string.Join(Environment.NewLine, receivedMessages);
            }

            ValidationMessages = messages;
        }

        /// <summary>
        /// Does this group's validations include the specified <see cref="ValidationEnum"/>?
        /// </summary>
        /// <param name="validationType"><see cref="ValidationType"/> to search for</param>
        /// <param name="result"><see cref="ValidationEnum"/> result to search for</param>
        internal bool Contains(ValidationType validationType, ValidationEnum result)
        {
            // True only when one result matches both type and status; an empty group gives false.
            return ValidationResults.Any(v => v.ValidationType == validationType &&
                                              v.Status == result);
        }

        public override string ToString()
        {
            return $"Count = {ValidationResults.Count}, HighestValidationResult = {HighestValidationResult}";
        }
        #endregion
    }
}

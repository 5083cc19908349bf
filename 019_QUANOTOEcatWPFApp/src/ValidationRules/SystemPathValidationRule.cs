/*
 * Validates that a path names an existing directory. A rooted path is checked as it stands, and a
 * relative path is resolved under StaticData.LocalDataPath. Both Validate overloads funnel into
 * ValidatePath. The owner-aware overload first swaps a BindingExpression for the target control's
 * current value.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using QUANOTO.Ecat.CoreLib;

namespace QUANOTO.Ecat.WPFApp.ValidationRules
{
    public class SystemPathValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return ValidatePath(value);
        }

        /// <summary>
        /// At the UpdatedValue or CommittedValue step WPF passes the binding expression instead of
        /// the text, so the value is read back from the target property before checking.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo, BindingExpressionBase owner)
        {
            if (value is BindingExpressionBase)
            {
                DependencyObject target = owner?.Target;
                if (target != null)
                {
                    value = target.GetValue(owner.TargetProperty);
                }
            }
            return ValidatePath(value);
        }

        /// <summary>
        /// A value that is not a string, or is null, empty or only whitespace, fails with "Path can
        /// not be empty."
        /// </summary>
        private static ValidationResult ValidatePath(object value)
        {
            // Null check
            string path = value as string;
            if (path == null || string.IsNullOrWhiteSpace(path))
            {
                return new ValidationResult(false, "Path can not be empty.");
            }

            // Exists?
            try
            {
                // A rooted path must already exist as a directory; a file at that path does not
                // count.
                if (Path.IsPathRooted(path) && !Directory.Exists(path))
                {
                    return new ValidationResult(false, "Directory does not exist.");
                }

                // A relative path such as "exports" is checked as StaticData.LocalDataPath
                // combined with "exports".
                if (!Path.IsPathRooted(path) && !Directory.Exists(Path.Combine(StaticData.LocalDataPath, path)))
                {
                    return new ValidationResult(false, "Directory does not exist in local application data.");
                }
            }
            catch (Exception e)
            {
                // Exceptions from the path APIs, for example Path.Combine when LocalDataPath is
                // null, become a validation error here.
                return new ValidationResult(false, "Illegal characters or " + e.Message);
            }

            return ValidationResult.ValidResult;
        }
    }
}

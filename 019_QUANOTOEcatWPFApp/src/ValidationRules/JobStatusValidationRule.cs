/*
 * Checks a JobModel's Status against the status names in StaticData.Status. It reaches the model
 * through the binding expression's DataItem, not through the edited value. On a mismatch it also
 * clears job.Status to an empty string, so validation changes the source object.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace QUANOTO.Ecat.WPFApp.ValidationRules
{
    public class JobStatusValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool isStatusValid = false;
            // WPF passes the BindingExpression itself as value when the rule runs at the
            // UpdatedValue or CommittedValue step, and that is the shape this method reads.
            var bindingExpression = value as BindingExpression;
            var data = bindingExpression.DataItem;
            JobModel job = data as JobModel;
            // Get the possible status values from the StaticData
            if (job != null && StaticData.Status != null)
            {
                // The comparison is exact and case-sensitive, and the loop keeps going after a
                // match; one matching name is enough.
                StaticData.Status.ForEach(status =>
                {
                    if (job.Status == status.StatusName)
                    {
                        isStatusValid = true;
                    }
                });
                // Clearing Status writes back to the source model, so the rejected text is gone
                // from the model even though an error is reported.
                if (!isStatusValid)
                {
                    job.Status = "";
                }
                if (isStatusValid)
                {
                    // Validation succeeded
                    return ValidationResult.ValidResult;
                }
                else
                {
                    // Validation failed
                    return new ValidationResult(false, "Job status is not valid");
                }
            }
            // Handle null case or unexpected data type
            return new ValidationResult(false, "Validation Failed");
        }
    }
}

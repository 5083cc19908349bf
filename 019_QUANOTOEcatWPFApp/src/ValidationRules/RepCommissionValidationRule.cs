/*
 * Checks at the binding-group level that the rep commission percentages across the group's
 * OrderInfoViewModel items add up to 100. Blank or non-numeric shares count as zero.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using QUANOTO.Ecat.CoreLib.ViewModels.Orders;

namespace QUANOTO.Ecat.WPFApp.ValidationRules
{
    public class RepCommissionValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // When the rule is attached to a BindingGroup, WPF hands it the group as value; a null
            // group skips the check and passes.
            BindingGroup bindingGroup = (BindingGroup)value;
            if (bindingGroup != null)
            {
                int total = 0;
                // All three shares of every item go into one total: shares 50, 30 and blank give
                // 80 and fail, while 50, 30 and 20 give 100 and pass.
                foreach (OrderInfoViewModel item in bindingGroup.Items)
                {
                    if (int.TryParse(item.SelectedRepComPer1, out var share1))
                    {
                        total += share1;
                    }
                    if (int.TryParse(item.SelectedRepComPer2, out var share2))
                    {
                        total += share2;
                    }
                    if (int.TryParse(item.SelectedRepComPer3, out var share3))
                    {
                        total += share3;
                    }
                }
                // The total must equal 100 exactly; 99 and 101 both fail.
                if (total != 100)
                {
                    return new ValidationResult(false, "Total Commission must add up to 100.");
                }
            }
            return new ValidationResult(true, null);
        }
    }
}

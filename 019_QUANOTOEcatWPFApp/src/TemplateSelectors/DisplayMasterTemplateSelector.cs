/*
 * Picks a DataTemplate for display-master items from their runtime type and, for option groups and
 * options, from their settings. It then looks the template up by key in the resources visible from
 * the ContentPresenter.
 */
using QUANOTO.Ecat.CoreLib.Models.DisplayMaster;
using QUANOTO.FeatureStrings;
using System.Windows;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.TemplateSelectors
{
    public class DisplayMasterTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate? SelectTemplate(object obj, DependencyObject container)
        {
            if(obj == null)
            {
                return null;
            }

            // For a container that is not a ContentPresenter, presenter is null and the lookup at
            // the end would throw.
            ContentPresenter presenter = container as ContentPresenter ?? null!;
            string templateName = string.Empty;

            if (obj is DisplayMasterViewColumn)
            {
                templateName = "ColumnTemplate";
            }

            if (obj is DisplayMasterCategory)
            {
                templateName = "CategoryTemplate";
            }

            // An option group gets the drop-down template when IsDropDownList is true and the
            // plain group template otherwise.
            if (obj is DisplayMasterOptionGroup group)
            {
                if (group.IsDropDownList)
                {
                    templateName = "DropDownListTemplate";
                }
                else
                {
                    templateName = "OptionGroupTemplate";
                }   
            }


            if(obj is DisplayMasterOption option)
            {
                // Any option type other than CheckBox gets the radio-button template.
                if(option.OptionType == ControlType.CheckBox)
                {
                    templateName = "OptionCheckBoxTemplate";
                }
                else
                {
                    templateName = "OptionRadioButtonTemplate";
                }
            }

            // Item types not matched above get no template.
            if (templateName == "")
            {
                return null;
            }

            // FindResource throws if no resource with that key can be found.
            return presenter.FindResource(templateName) as DataTemplate;
        }
    }
}

/*
 * Chooses the lead-time cell template for grid rows. Jobs and units each have their own template,
 * but a LeadTime containing "?" switches either one to the offline template.
 */
using System.Windows;
using System.Windows.Controls;
using QUANOTO.Ecat.CoreLib.Models.Presentation;

namespace QUANOTO.Ecat.WPFApp.TemplateSelectors
{
    public class LeadTimeGridCellTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate? SelectTemplate(object obj, DependencyObject container)
        {
            if (obj == null)
            {
                return null;
            }

            ContentPresenter presenter = container as ContentPresenter ?? null!;
            string templateName = string.Empty;

            if(obj is JobModel job)
            {
                // LeadTime must not be null here; for example, "?" selects OfflineCellTemplate,
                // while "12" selects JobLeadTimeCellTemplate.
                templateName = job.LeadTime.Contains("?") ? "OfflineCellTemplate" : "JobLeadTimeCellTemplate";       
            }

            if (obj is UnitModel unit)
            {
                templateName =  unit.LeadTime.Contains("?") ? "OfflineCellTemplate" : "UnitLeadTimeCellTemplate";
            }

            // Items other than jobs and units get no template.
            if (templateName == "")
            {
                return null;
            }

            return presenter.FindResource(templateName) as DataTemplate;
        }
    }
}

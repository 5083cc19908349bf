using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.CoreLib.Models.DisplayMaster;

/// <summary>
/// Builds the display options and per-group lists for one feature string category.
/// </summary>
public class DisplayMasterCategory : DisplayMasterObject
{
    public FeatureStringCategory FeatureStringCategory { get; }         // Reference back to the parent
    public List<DisplayMasterOption> DisplayOptions { get; } = []; // options in the group
    public List<DisplayMasterOptionGroup> DisplayGroups { get; } = []; // groups needed
    
    public DisplayMasterCategory(FeatureStringCategory sourceCategory) : base()
    {
        FeatureStringCategory = sourceCategory;
        _description = FeatureStringCategory.Description;

        // Show display options if defined
        List<FeatureOption> optionsSource = sourceCategory.DisplayOptions ?? sourceCategory.Options;

        // Groups are visited in ascending id order, so DisplayOptions ends up ordered by group,
        // with source order kept within each group.
        foreach (var gID in optionsSource.Select(opt => opt.FsOptionGroup.Id).OrderBy(id => id).Distinct().ToList())
        {
            var groupOptions = optionsSource.Where(opt => opt.FsOptionGroup.Id == gID)
                .Select(opt => new DisplayMasterOption(opt)).ToList();
            DisplayOptions.AddRange(groupOptions);
            // The same option instances go to both DisplayOptions and the group, so selection
            // state set through a group shows in the category list.
            DisplayGroups.Add(new DisplayMasterOptionGroup(FeatureStringCategory, groupOptions)); // Add to the current category since we're at the right level
        }
    }
}

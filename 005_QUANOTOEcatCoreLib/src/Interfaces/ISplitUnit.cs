/*
 * Properties a unit view model exposes for split-unit use: the owning SplitUnitViewModel, a
 * category filter flag, and cancel and save icons, labels and tooltips.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Units;

namespace QUANOTO.Ecat.CoreLib.Interfaces;

public interface ISplitUnit
{
    string CancelIcon { get; set; }
    string CancelToolTip { get; set; }
    bool IsSplitUnit { get; set; }
    SplitUnitViewModel? SplitOwner { get; set; }
    bool CanFilterCategories { get; set; }
    string SaveIcon { get; set; }
    string SaveLabel { get; set; }
    string SaveToolTip { get; set; }
    bool ShowCancel { get; set; }
}

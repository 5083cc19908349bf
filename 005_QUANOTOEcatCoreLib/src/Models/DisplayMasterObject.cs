using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Models;

/// <summary>
/// Base data object for all items that can be displayed on menus
/// </summary>
public class DisplayMasterObject : ObservableObject
{
	#region Public Properties

	protected string _description;

	public string Description
	{
		get => _description;
		set => SetProperty(ref _description, value);
	}
	#endregion

	#region Public Methods
	/// <summary>
	/// Method overrides ToString and returns Description
	/// </summary>
	/// <returns></returns>
	public override string ToString()
	{
		return Description;
	}
	#endregion

	public DisplayMasterObject() { }
}

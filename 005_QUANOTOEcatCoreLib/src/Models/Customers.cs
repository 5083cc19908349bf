/*
 * Defines two bindable customer records: a short name-and-location form for pick lists, and a full
 * name, address and contact form with a numeric Id. Both derive from ObservableObject, but only
 * CustomerNameInformation routes its setters through SetProperty, so only it raises
 * PropertyChanged when a value changes. The selection form stores its values in plain
 * auto-properties. Constructors only copy arguments into the properties, without checks, so null
 * or empty strings pass straight through.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Models;

/// <summary>
/// Represents lightweight customer identity data for selection purposes.
/// This class is intentionally minimal, containing only the core fields
/// necessary for customer selection, comparison, or inventory.
/// </summary>
/// <remarks>
/// This class inherits from <see cref="ObservableObject"/> to support data binding
/// and potential future property change notifications. While not strictly required
/// for immutable use cases, this allows for flexible usage in UI scenarios such as 
/// selection lists or dropdowns.
/// </remarks>
public class CustomerNameSelection : ObservableObject
{
	/// <summary>
	/// Leaves all five strings null, for filling through object initializers or binding.
	/// </summary>
	public CustomerNameSelection() { }

	/// <summary>
	/// Arguments are copied by position and all are strings, so passing city and state in swapped
	/// order compiles and stores them swapped.
	/// </summary>
	public CustomerNameSelection(string custName, string custCity, string custState, string custCountry, string custZip)
	{
		CustomerName = custName;
		CustomerCity = custCity;
		CustomerState = custState;
		CustomerCountry = custCountry;
		CustomerZip = custZip;
	}

	/// <summary>
	/// Auto-properties hold the values directly, so assigning them after construction raises no
	/// PropertyChanged for bound views.
	/// </summary>
	public string CustomerName { get; set; }

	public string CustomerCity { get; set; }

	public string CustomerState { get; set; }

	public string CustomerCountry { get; set; }

	public string CustomerZip { get; set; }


}


/// <summary>
///  Customer name and address information
/// </summary>
public class CustomerNameInformation : ObservableObject
{
	#region Constructors
	/// <summary>
	/// Leaves Id at 0 and every string null.
	/// </summary>
	public CustomerNameInformation() { }

	/// <summary>
	/// Leaves Id at its default of 0, for records that have no key yet; the overload below takes
	/// the key as well.
	/// </summary>
	public CustomerNameInformation(string custName, string custAddr1, string custAddr2, string custCity, string custState, string custCountry, string custZip, string custContactName, string custPhoneNum, string custFax, string custEmail)
	{
		CustomerName = custName;
		CustomerAddress1 = custAddr1;
		CustomerAddress2 = custAddr2;
		CustomerCity = custCity;
		CustomerState = custState;
		CustomerCountry = custCountry;
		CustomerZip = custZip;
		CustomerContactName = custContactName;
		CustomerPhoneNumber = custPhoneNum;
		CustomerFax = custFax;
		CustomerEmail = custEmail;
	}

	/// <summary>
	/// Each assignment goes through a SetProperty setter, so every argument that differs from the
	/// field default raises PropertyChanged during construction.
	/// </summary>
	public CustomerNameInformation(long id, string custName, string custAddr1, string custAddr2, string custCity, string custState, string custCountry, string custZip, string custContactName, string custPhoneNum, string custFax, string custEmail)
	{
		Id = id;
		CustomerName = custName;
		CustomerAddress1 = custAddr1;
		CustomerAddress2 = custAddr2;
		CustomerCity = custCity;
		CustomerState = custState;
		CustomerCountry = custCountry;
		CustomerZip = custZip;
		CustomerContactName = custContactName;
		CustomerPhoneNumber = custPhoneNum;
		CustomerFax = custFax;
		CustomerEmail = custEmail;
	}

	#endregion

	#region Public Properties
	long _id;
	public long Id
	{
		get => _id;
		// SetProperty compares the old and new values with the default equality comparer, and only
		// on a difference assigns and raises PropertyChanged; setting Id to 5 twice notifies once.
		set => SetProperty(ref _id, value);
	}


	string _customerName;
	public string CustomerName
	{
		get => _customerName;
		// Strings compare by ordinal equality, so changing "north" to "North" counts as a change
		// and notifies, while reassigning an equal string does not.
		set => SetProperty(ref _customerName, value);
	}
	string _customerAddress1;
	public string CustomerAddress1
	{
		get => _customerAddress1;
		set => SetProperty(ref _customerAddress1, value);
	}
	string _customerAddress2;
	public string CustomerAddress2
	{
		get => _customerAddress2;
		set => SetProperty(ref _customerAddress2, value);
	}
	string _customerCity;
	public string CustomerCity
	{
		get => _customerCity;
		set => SetProperty(ref _customerCity, value);
	}
	string _customerState;
	public string CustomerState
	{
		get => _customerState;
		set => SetProperty(ref _customerState, value);
	}
	string _customerCountry;
	public string CustomerCountry
	{
		get => _customerCountry;
		set => SetProperty(ref _customerCountry, value);
	}
	string _customerZip;
	public string CustomerZip
	{
		get => _customerZip;
		set => SetProperty(ref _customerZip, value);
	}
	string _customerContactName;
	public string CustomerContactName
	{
		get => _customerContactName;
		set => SetProperty(ref _customerContactName, value);
	}
	string _customerPhoneNumber;
	public string CustomerPhoneNumber
	{
		get => _customerPhoneNumber;
		set => SetProperty(ref _customerPhoneNumber, value);
	}
	string _customerFax;
	public string CustomerFax
	{
		get => _customerFax;
		set => SetProperty(ref _customerFax, value);
	}
	string _customerEmail;
	public string CustomerEmail
	{
		get => _customerEmail;
		set => SetProperty(ref _customerEmail, value);
	}
	#endregion
}

/*
 * Holds the inputs for building a specification document: an order, a string, a tag flag and three
 * empty collections.
 */
using QUANOTO.DataAccess.Models.Domain;

namespace QUANOTO.Ecat.CoreLib;

public class SpecDocumentCreator
{
	private readonly Dictionary<string, string> _featureStringList;
	private readonly Dictionary<string, string> _actualList;
	private readonly OrderHeader _selectedOrder;
	private readonly string _gen;
	private readonly bool _showTags;

    private readonly List<string> _selectedTags;

	// needed for mocking
	public SpecDocumentCreator()
	{
		_featureStringList = [];
		_actualList = [];
        _selectedTags = [];
	}

	/// <summary>
	/// Chains to the parameterless constructor first, so the collections exist before the order
	/// fields are set.
	/// </summary>
	public SpecDocumentCreator(OrderHeader selectedOrder, string gen, bool showTags = false) : this()
	{
		_selectedOrder = selectedOrder;
		_gen = gen;
		_showTags = showTags;
	}
}

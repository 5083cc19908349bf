/*
 * Stores a currency's monetary unit and country, and setoutput copies the unit into a single
 * value/label pair.
 */
namespace EnergyPlusLibrary
{
	public class EPcurrencytype
	{

		string objecttype = "CurrencyType";
		public string monetaryunit;
		public string country;
		string outputdata;
		string outputdescription;

		void setoutput()
		{
			outputdata = monetaryunit;
			outputdescription = "Monetary Unit";
		}
	}
}

namespace ZoneLoadsLib
{
public class AllAllRateDatas 
{
	public int nRates;
	public AllRateDatas[] Urate = new AllRateDatas[3];

	public AllAllRateDatas()
	{
		this.nRates = 0;
		for (int i=0; i<3; i++)
		{		
			Urate[i] = new AllRateDatas( i );
			// All fifty slots get objects, but Urate[i].nRates stays 0, so none count as attached
			// rates.
			for (int j=0; j<50; j++)
			{
				Urate[i].Rate[j] = new UtilityRates();
			}
		} // end of i
	}
}

//Class to contain all the rates for a utility: it works as a template
//to hold all the data for the program rates and services

public class AllRateDatas
{
	//These values are the canonical values.
	public int nRates;//How many rates do we have?
	public int UtilityType;
	public UtilityRates[] Rate = new UtilityRates[50];//UtilityRates structure
	public string[] RName = new string[50];//Holds the names of the rates

	public AllRateDatas(int newUtilityType)
	{
		this.UtilityType = newUtilityType;
		this.nRates = 0;
		for (int i=0; i< 50; i++)
		{
			Rate[i] = null;
			RName[i] = null;
		} // end of i
	} // end of constructor


	private string RateName(int whichRate, int whichType)
	{
		string sname;
		
		sname = RName[this.GetRateIndex(whichRate,whichType)];
		return(sname);

	} // end of function

	/// <summary>
	/// The name is stored at the same slot as its rate, keeping Rate and RName aligned by index.
	/// </summary>
	public void AttachRate(ref UtilityRates newRate)
	{
		Rate[nRates] = newRate;
		RName[nRates] = newRate.RateDescription;
		nRates++;
	}

	/// <summary>
	/// whichRate is a 0-based position among rates of whichType only, giving -1 if absent. With
	/// types 1,0,1 at slots 0..2, position 1 of type 1 returns slot 2.
	/// </summary>
	public int GetRateIndex(int whichRate, int whichType)
	{
		int index;
		int foundIt = -1;

		for (index=0;index<this.nRates;index++)
		{
			if (Rate[index].RateType == whichType)
			{
				if ((++foundIt) == whichRate)
				{
					return(index);
				}
			}
		}
		
		return(-1);

	}

	//Deletes a single rate in the structure.
	public bool DeleteARate(int whichrate, int whichType)
	{
		if (nRates > 0)
		{

			int index;
			
			index = GetRateIndex(whichrate,whichType);
			if (index < 0)
			{
				return false;
			}
			
			Rate[index] = null;
			RName[index] = null;
			nRates--;
			
			// Later rates move up one slot so the first nRates slots stay contiguous, which
			// GetRateIndex relies on since it scans only those.
			if (index < nRates)
			{
				//Instead of using a bit of algebra and then placing the rate to Nth, then
				//shifting it back I'll just try iterating to the end through the 0-based 
				//array.
				for (int i = index; i < nRates; i++)
				{
					RName[i] = RName[i+1];
					Rate[i] = Rate[i+1];
				}
			}
			return true;
		}


		//No rates to delete
		return false;
	}
	


}

} // end of namespace

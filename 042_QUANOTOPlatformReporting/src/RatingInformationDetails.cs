/*
 * Holds cooling and heating listing rows, rating rows and two note texts, and exposes flags that
 * tell which lists have rows to show.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Reporting
{
	public class RatingInformationDetails()
	{
		public List<ReportGenericDetail1> ListingInformation_Cooling { get; set; }
		public List<ReportGenericDetail1> ListingInformation_Heating { get; set; }
		public List<ReportGenericDetail1> RatingInformation { get; set; }
		public string ListingInformationNote { get; set; }
		public string RatingInformationNote { get; set; }
		/// <summary>
		/// True when either the cooling or the heating listing has rows.
		/// </summary>
		public bool HasListingInformation => HasCoolingListingInformation || HasHeatingListingInformation;
		/// <summary>
		/// A null list gives false as well as an empty one, since comparing a null count with 0 is
		/// false.
		/// </summary>
		public bool HasCoolingListingInformation => ListingInformation_Cooling?.Count > 0;
		public bool HasHeatingListingInformation => ListingInformation_Heating?.Count > 0;
		public bool HasRatingInformation => RatingInformation?.Count > 0;
	}
}

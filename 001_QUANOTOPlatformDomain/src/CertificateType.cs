/*
 * Two certificate kinds, wind and live load, each with a shorter alias.
 */
namespace QUANOTO.Platform.Domain
{
	public enum CertificateType
	{
		WindRating,
		LiveLoadRating,
		Wind = WindRating,
		LiveLoad = LiveLoadRating
	}
}

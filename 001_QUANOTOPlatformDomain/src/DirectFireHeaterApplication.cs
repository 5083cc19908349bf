/*
 * Internal enum of preheat options for a direct-fired heater, with one alias.
 */
namespace QUANOTO.Platform.Domain
{
	enum DirectFireHeaterApplication
	{
		Preheat100PercentOutsideAir,
		PreheatRecirculating,
		NoPreheat,
		RecirculatingPreheat = PreheatRecirculating,
	}
}

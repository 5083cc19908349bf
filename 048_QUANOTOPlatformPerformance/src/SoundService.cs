/*
 * Chooses the sound engine for a unit's cabinet sound and returns that engine's result.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
	internal class SoundService
	{
		internal static SoundServiceResult GetCabinetSound(FeatureString fs, List<UnitPerformanceMode> modes, PerformanceDAO dao, PerformanceConfiguration config)
		{
			SoundEngine se;
			var rooftop2UnitFS = fs as Rooftop2UnitFeatureString;
			// SoundEngine_DARF is used only for a Rooftop2UnitFeatureString with Gen "RZ", or with
			// Gen "RN" and Series "E". Every other feature string, including other types, goes to
			// SoundEngine_E4.
			if (rooftop2UnitFS != null && (fs.Gen == "RZ" || (fs.Gen == "RN" && rooftop2UnitFS.Series == "E")))
			{
				se = new SoundEngine_DARF(fs, dao, modes, config);
			}
			else
			{
				se = new SoundEngine_E4(fs, dao, modes, config);
			}
			return se.CalculateSound();
		}
	}
}

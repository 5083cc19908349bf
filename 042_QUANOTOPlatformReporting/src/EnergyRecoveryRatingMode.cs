/*
 * Declares an internal enum with two modes, Summer and Winter.
 */
namespace QUANOTO.Platform.Reporting
{
    enum EnergyRecoveryRatingMode
    {
        Summer,
        Winter
    }
}

/*
 * Internal enum of heat pump table failure reasons; NoFailure is 0 while None is a separate value,
 * 4.
 */
namespace QUANOTO.Platform.Domain
{
	enum HeatPumpTableFailureReason
	{
		NoFailure,
		Other,
		CompressorEnvelopeValidation,
		DidNotBalance,
		None,
		FailsValidations,
		MinimumStaticPressureRiseNotMet,
		Unknown = Other,
		GeneralError = Other,
		IterationLimitsExceeded = DidNotBalance,
		IterationNotConverged = DidNotBalance,
	}
}

namespace QUANOTO.Ecat.Domain.Enums;
/// <summary>
/// Picks which airflow sizes the exhaust fan.
/// </summary>
public enum ExhaustFanSizingType
{
	/// <summary>
	/// Return Air CFM
	/// </summary>
	RACFM,
	/// <summary>
	/// Exhaust CFM
	/// </summary>
	EXCFM,
	None,
	CFM = EXCFM,
	Percent = RACFM,
	Standard = 3
}

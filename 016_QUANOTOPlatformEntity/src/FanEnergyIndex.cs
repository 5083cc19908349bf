/*
 * Maps a fan energy index row whose two required text columns are also turned into internal enum
 * values each time they are assigned, so the enums follow whatever string was last loaded or set.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Extension;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public class FanEnergyIndex : BaseEntity
{
    #region Properties
    
    [Required]
    [Column("CalculationStandard")]
    public string CalculationStandardString
    {
        get => mCalculationStandard;
        set
        {
            mCalculationStandard = value;

            // Null or blank text is stored, but the enum keeps its previous value.
            if (!string.IsNullOrWhiteSpace(value))
            {
                // Keeps the text before the first hyphen and strips its spaces, so "Ab Cd - note"
                // becomes "AbCd"; text with no hyphen makes Substring throw.
                string toEnum = value.Substring(0, value.IndexOf('-')).Replace(" ", string.Empty);
                CalculationStandard = toEnum.ToEnum<FanEnergyIndexCalculationStandard>();
            }
        }
    }

    [Required]
    [Column("MotorEfficiency")]
    public string MotorEfficiencyString
    {
        get => mMotorEfficiency;
        set
        {
            mMotorEfficiency = value;

            if (!string.IsNullOrWhiteSpace(value))
            {
                // Unlike the standard, the whole string is converted, with nothing cut off.
                MotorEfficiencyCalculation = value.ToEnum<FanEnergyIndexMotorEfficiencyCalculation>();
            }
        }
    }

    /// <summary>
    /// Private setters mean these enums change only through the two string properties above.
    /// </summary>
    internal FanEnergyIndexCalculationStandard CalculationStandard { get; private set; }
    internal FanEnergyIndexMotorEfficiencyCalculation MotorEfficiencyCalculation { get; private set; }
    #endregion
    
    #region Fields

    public const string TableName = "FanEnergyIndex";

    private string mCalculationStandard;
    private string mMotorEfficiency;
    #endregion
}

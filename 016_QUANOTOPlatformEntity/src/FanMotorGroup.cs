/*
 * Maps a table of named fan motor groups that stores the motor list as one semicolon-separated
 * string. Setting MotorNameList also splits that string into MotorNames, and Count reports how
 * many names the split produced.
 */
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[DebuggerDisplay("Id: {Id}, Description: {Description}, Count = {Count}")]
[Table(TableName)]
public sealed class FanMotorGroup
{
    internal const string TableName = "FanMotorGroup";

    private string motorNameList;

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    [Required]
    [StringLength(250)]
    public string Description { get; set; }
    [Required]
    [StringLength(500)]
    public string MotorNameList
    {
        get { return motorNameList; }
        set
        {
            // Throws if value is null, because Trim is called on it.
            motorNameList = value.Trim();

            // Example: " A; B;;C " trims to "A; B;;C" and splits to [A, B, C]. A string with no
            // semicolon, such as "A", becomes [A], and an empty string becomes a one-item list
            // holding an empty string.
            MotorNames = motorNameList.Contains(';') switch
            {
                true => [.. motorNameList.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)],
                false => [motorNameList]
            };
        }
    }

    [NotMapped]
    internal List<string> MotorNames { get; private set; }

    /// <summary>
    /// Zero while MotorNameList has never been set, because MotorNames is still null then.
    /// </summary>
    internal int Count => MotorNames?.Count ?? 0;
}
#endregion

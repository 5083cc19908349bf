/*
 * Holds one row of string values in a list that starts empty.
 */
using System.Collections.Generic;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
public class ScheduleGenExcelEntity
{
    public List<string> Values { get; set; } = [];
}

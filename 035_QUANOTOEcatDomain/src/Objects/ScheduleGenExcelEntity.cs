/*
 * Named list of string values; Values stays null until assigned.
 */
using System.Collections.Generic;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class ScheduleGenExcelEntity
    {
        public string Name { get; set; }
        public List<string> Values { get; set; }
    }
}

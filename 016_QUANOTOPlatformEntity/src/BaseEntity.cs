/*
 * Shared base for database entities, with common key and classification columns, a copy
 * constructor and two kinds of helper. One maps property names to column names by reflection. The
 * other parses point lists stored as text, taking the Y range either from explicit bounds or from
 * the heating or cooling mode limits.
 */
using QUANOTO.Platform.Domain.Enum;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;

namespace QUANOTO.Platform.Entity
{
    public class BaseEntity
    {
        /// <summary>
        /// Y bounds used when a single X value is expanded into a vertical line: cooling spans 40
        /// to 150 and heating spans -25 to 80.
        /// </summary>
        internal const double MinCoolingTemperature = 40;
        internal const double MaxCoolingTemperature = 150;
        internal const double MinHeatingTemperature = -25;
        internal const double MaxHeatingTemperature = 80;

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [StringLength(20)]
        public string Gen { get; set; }

        [StringLength(20)]
        public string BoxSize { get; set; }

        [StringLength(100)]
        public string Size { get; set; }

        [StringLength(500)]
        public string ConditionString { get; set; }

        [StringLength(50)]
        public string FsType { get; set; }

        public BaseEntity() { }

        /// <summary>
        /// Copies every base column, Id included; a null other throws.
        /// </summary>
        public BaseEntity(BaseEntity other)
        {
            Id = other.Id;
            Gen = other.Gen;
            BoxSize = other.BoxSize;
            Size = other.Size;
            ConditionString = other.ConditionString;
            FsType = other.FsType;
        }

        /// <summary>
        /// Walks the public properties of type and skips those marked NotMapped. For each remaining
        /// property it records the Column attribute name if there is one, otherwise the property
        /// name, e.g. CeilingHeightsString_ft maps to CeilingHeights_ft on A2LSafetyRequirements.
        /// </summary>
        internal static OrderedDictionary<string, string> GetColumnNames(Type type)
        {
            PropertyInfo[] properties = type.GetProperties();
            OrderedDictionary<string, string> columnNames = new(properties.Length);
            foreach (PropertyInfo property in properties)
            {
                List<object> attributes = property.GetCustomAttributes().ToList<object>();
                if (attributes.Any(a => a is NotMappedAttribute))
                    continue;
                ColumnAttribute column = attributes.FirstOrDefault(a => a is ColumnAttribute) as ColumnAttribute;
                columnNames[property.Name] = column?.Name ?? property.Name;
            }
            return columnNames;
        }

        /// <summary>
        /// Accepts either a bare number or a JSON list of points, and returns null for empty or
        /// whitespace text.
        /// </summary>
        internal static List<Point2D> DeserializePoints(string pointsJson, double minY, double maxY)
        {
            if (string.IsNullOrWhiteSpace(pointsJson))
                return null;

            List<Point2D> points;
            // A bare number becomes a two-point vertical line at that X, top point first: "55"
            // with bounds 40 and 150 gives (55,150),(55,40). Any text that contains '[' goes to
            // the JSON path instead.
            if (!pointsJson.Contains('[') && double.TryParse(pointsJson, out double singlePoint))
                points = [new Point2D(singlePoint, maxY), new Point2D(singlePoint, minY)];
            else
            {
                points = Domain.Static.Deserialize<List<Point2D>>(pointsJson);
                if (points != null)
                {
                    // Edge case: Sometimes someone will put a single point in brackets thinking they need to use the multi-point format (which has two points)
                    if (points.Count == 1)
                        return DeserializePoints($"{points[0].X}", minY, maxY);

                    // Puts the highest Y first, matching the order of the bare-number case.
                    points = points.OrderByDescending(p => p.Y).ToList();
                }
            }
            return points;
        }

        /// <summary>
        /// Picks the Y bounds from the mode and delegates; any mode other than heating or cooling
        /// throws NotImplementedException.
        /// </summary>
        internal static List<Point2D> DeserializePoints(string pointsJson, UnitOperationMode mode)
        {
            double minY, maxY;
            switch(mode)
            {
                case UnitOperationMode.BH_Blower_Heating_Mode:
                    minY = MinHeatingTemperature;
                    maxY = MaxHeatingTemperature;
                    break;
                case UnitOperationMode.AC_Cooling_Mode:
                    minY = MinCoolingTemperature;
                    maxY = MaxCoolingTemperature;
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(UnitOperationMode)} ({mode}).");
            }
            return DeserializePoints(pointsJson, minY, maxY);
        }
    }
}

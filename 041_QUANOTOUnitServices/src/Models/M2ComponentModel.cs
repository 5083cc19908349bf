/*
 * Holds one module of an M2 unit: order links, layout and description fields, a feature-string
 * object and its own conditions. Each new instance gets its own UnitModuleDetailGuid, and
 * ImagePath returns only the text before the first dot.
 */
using QUANOTO.FeatureStrings;
using System;

namespace QUANOTO.Unit.Services.Models
{
    public class M2ComponentModel
    {
        public Guid? OrderDetailGuid { get; set; }
        public Guid? OrderGuid { get; set; }
        public int TemplateId { get; set; }
        public string ModuleId { get; set; }
        public int ModuleTierP { get; set; }
        public string ModuleName { get; set; }
        public string ModuleDetail { get; set; }
        public string ModuleSection { get; set; }
        public string ModuleDescription { get; set; }
        public string UnitType { get; set; }
        public string UnitSize { get; set; }
        public int DisplayOrder { get; set; }
        public FeatureStringM2Module FsObject { get; set; }
        private string _imagePath;
        public string ImagePath 
        { 
            // Returns the text before the first dot, or an empty result when unset: "front.png"
            // gives "front", and "a.b.png" gives "a".
            get { return _imagePath?.Split(new string[] {"."}, StringSplitOptions.None)[0] ?? ""; } 
            set { _imagePath = value; }
        }
        public double Width { get; set; }
        public string ProductDesc { get; set; }
        public M2UnitConditionsModel ModuleConditions { get; set; }
        public M2ComponentModel()
        {
            // Every new instance starts with a fresh Guid, which the public setter can still
            // overwrite.
            UnitModuleDetailGuid = Guid.NewGuid();
        }
        public Guid UnitModuleDetailGuid { get; set; }
    }
}

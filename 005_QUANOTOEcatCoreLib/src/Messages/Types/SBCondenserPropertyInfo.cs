/*
 * Property payload named UnitHasFan whose IsCondensingUnitOnly is always the inverse of hasFan.
 */
namespace QUANOTO.Ecat.CoreLib.Messages.Types {
    public class SBCondenserPropertyInfo : ViewModelPropertyInfoBase {

        public SBCondenserPropertyInfo() { }

        public SBCondenserPropertyInfo(bool hasFan) : base("UnitHasFan", hasFan) {
            IsCondensingUnitOnly = !hasFan;
        }

        public bool IsCondensingUnitOnly { get; set; }
    }
}

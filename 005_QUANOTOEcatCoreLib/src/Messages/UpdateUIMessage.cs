/*
 * Message wrapping a ViewModelPropertyInfoBase, such as SBCondenserPropertyInfo, so receivers
 * learn which property changed and its new value.
 */
using QUANOTO.Ecat.CoreLib.Messages.Types;

namespace QUANOTO.Ecat.CoreLib.Messages {
    public class UpdateUIMessage {

        public UpdateUIMessage() { }

        public UpdateUIMessage(ViewModelPropertyInfoBase propertyInfo) {
            PropertyInfo = propertyInfo;
        }

        public ViewModelPropertyInfoBase PropertyInfo { get; set; } = null!;
    }
}

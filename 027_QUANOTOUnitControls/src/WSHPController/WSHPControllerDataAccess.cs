/*
 * Class with an empty public constructor and no other members.
 */
namespace QUANOTO.UnitControls.WSHPController {
    public class WSHPControllerDataAccess {
        public WSHPControllerDataAccess() {
        }
    }
}

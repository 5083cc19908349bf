/*
 * Declares an empty result type; its instances carry no data or behavior.
 */
namespace QUANOTO.Platform.Domain.Objects {
    public class PumpAssemblyOutput {
    }
}

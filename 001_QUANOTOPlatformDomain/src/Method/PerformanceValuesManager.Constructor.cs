/*
 * Adds an empty parameterless constructor to the partial class.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        public PerformanceValuesManager()
        {

        }

    }

}

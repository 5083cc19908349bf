/*
 * A named List<FanDataPoint> that adds no members beyond the list itself.
 */
using System.Collections.Generic;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class FanDataPointList : List<FanDataPoint>
    {
        public FanDataPointList()
        {
            
        }
    }
}

using System.Collections.Generic;
using QUANOTO.Models.Ecat32Db;

namespace QUANOTO.DataAccess.Repository.Comparers
{
    /// <summary>
    /// Two unit line item adders are the same adder when they are the same catalogue row (Id).
    /// </summary>
    public class UnitLineItemAdderComparer : IEqualityComparer<UnitLineItemAdder>
    {
        public bool Equals(UnitLineItemAdder x, UnitLineItemAdder y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x is null || y is null) return false;
            return x.Id == y.Id;
        }

        public int GetHashCode(UnitLineItemAdder obj) => obj.Id.GetHashCode();
    }
}

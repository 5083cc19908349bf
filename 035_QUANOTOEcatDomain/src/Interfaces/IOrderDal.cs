using System.Collections.Generic;
using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Ecat.Domain.Interfaces;

/// <summary>
/// Reads the orders of an orders database, keyed by job id.
/// </summary>
public interface IOrderDal
{
    Dictionary<int, Order> GetAllOrders();
}

using System.Collections.Generic;
using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Ecat.Domain.Interfaces;

/// <summary>
/// The orders read through an order DAL.
/// </summary>
public interface IOrderRepository
{
    List<Order> Orders { get; }
}

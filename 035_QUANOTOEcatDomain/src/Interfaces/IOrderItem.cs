namespace QUANOTO.Ecat.Domain.Interfaces;

/// <summary>
/// A line of an order (Order.OrderItems); the order layer's units are its items.
/// </summary>
public interface IOrderItem
{
}

/*
 * Treats two order details as equal when they share an Id, for use in hash sets, dictionaries or
 * LINQ operations such as Distinct.
 */
using QUANOTO.DataAccess.Models.Domain;
using System.Collections.Generic;

namespace QUANOTO.Ecat.CoreLib.Helpers;

public class OrderDetailComparer : IEqualityComparer<OrderDetail>
{
	#region IEqualityComparer Implementation

	public bool Equals(OrderDetail x, OrderDetail y)
	{        
		if (ReferenceEquals(x, y)) return true;
		if (x is null || y is null) return false;
		return x.Id == y.Id;
	}

	public int GetHashCode(OrderDetail dtl)
	{
		// A null detail hashes to 0, consistent with Equals treating two nulls as equal.
		if (dtl == null) return 0;
		return dtl.Id.GetHashCode();
	}

	#endregion
}

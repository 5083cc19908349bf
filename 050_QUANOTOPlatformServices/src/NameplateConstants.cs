/*
 * Stores values of any type under string keys; the optional capacity only presizes the dictionary,
 * which still grows past it.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Services
{
	internal class NameplateConstants : Dictionary<string, object>
	{

		internal NameplateConstants(int capacity = 16) : base(capacity)
		{
		}

	}
}

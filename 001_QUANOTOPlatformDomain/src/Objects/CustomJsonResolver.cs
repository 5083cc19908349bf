/*
 * A Json.NET contract resolver that stops virtual, non-final properties from being serialized
 * unless their names are in the constructor's list; a null list allows none.
 */
using System;
using QUANOTO.Platform.Extension;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Reflection;
using ExArray = QUANOTO.Platform.Extension.ExArray;

namespace QUANOTO.Platform.Domain.Objects
{
	public class CustomJsonResolver : DefaultContractResolver
	{
		string[] AllowedVirtuals { get; set; }
		public CustomJsonResolver(string[] allowedVirtuals = null)
		{
			AllowedVirtuals = allowedVirtuals ?? new string[0];
		}
		protected override JsonProperty CreateProperty(MemberInfo member,
		MemberSerialization memberSerialization)
		{
			JsonProperty property = base.CreateProperty(member, memberSerialization);
			if (member is PropertyInfo asProperty)
			{
				// Interface implementations not declared virtual compile as virtual and final, so
				// IsFinal keeps them serialized.
				if (asProperty.GetGetMethod()?.IsVirtual == true && !asProperty.GetGetMethod().IsFinal)
				{
					if (!ExArray.Contains(AllowedVirtuals, asProperty.Name))
					{
						property.ShouldSerialize = obj => false;
					}
				}
			}
			return property;
		}
	}
}

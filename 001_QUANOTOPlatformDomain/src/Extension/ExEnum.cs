/*
 * Reads metadata attached to enum members through reflection, and exposes the generic list of enum
 * values.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace QUANOTO.Platform.Domain.Extension;

using Enum = System.Enum;

public static class ExEnum
{
    /// <summary>
    /// Falls back to the member name when the member has no DescriptionAttribute.
    /// </summary>
    public static string Description(this Enum value)
    {
        var attributes = (DescriptionAttribute[])
        value.GetType().GetField(value.ToString())
        .GetCustomAttributes(typeof(DescriptionAttribute), false);
        return attributes.Length > 0 ? attributes[0].Description : value.ToString();
    }

    public static TAttribute? GetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
    {
        var type = value.GetType();
        var name = Enum.GetName(type, value);

        // SingleOrDefault returns null when the attribute is absent and throws if the member
        // carries it more than once.
        return type.GetField(name)
            .GetCustomAttributes(false)
            .OfType<TAttribute>()
            .SingleOrDefault();
    }

    public static Array GetValues<EnumT>() where EnumT : struct, Enum
    {
        return Enum.GetValues<EnumT>();
    }
}

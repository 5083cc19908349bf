/*
 * Reads an enum member's Description text or DefaultValue through reflection, falling back to the
 * value itself when the member lacks that attribute.
 */
using System;
using System.ComponentModel;

namespace QUANOTO.Domain.Extension;

public static class ExEnum
{
    public static string Description( this Enum value )
    {
        // A combined flags value or an undefined number has no matching field name, so fieldInfo
        // is null and the ToString fallback is returned.
        System.Reflection.FieldInfo? fieldInfo = value.GetType().GetField( value.ToString() );
        DescriptionAttribute[]? attributes = (DescriptionAttribute[]?)fieldInfo?.GetCustomAttributes( typeof( DescriptionAttribute ), false );

        if( attributes != null && 0 < attributes.Length )
        {
            return attributes[0].Description;
        };
        return value.ToString();
    }

    public static object DefaultValue( this Enum value )
    {
        System.Reflection.FieldInfo? fieldInfo = value.GetType().GetField( value.ToString() );
        DefaultValueAttribute[]? attributes = (DefaultValueAttribute[]?)fieldInfo?.GetCustomAttributes( typeof( DefaultValueAttribute ), false );

        if( attributes != null && 0 < attributes.Length )
        {
            return attributes[0].Value!;
        }
        return value;
    }
}

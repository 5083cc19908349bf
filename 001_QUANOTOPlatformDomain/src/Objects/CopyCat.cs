/*
 * Copies objects and compares them member by member, using reflection and Json.NET. The
 * one-argument Copy deep-copies a whole object through JSON. The other Copy methods pair each
 * public field and property of the target with a source member of the same name, kind and exact
 * type. Value types and strings are assigned directly, and anything else is JSON round-tripped.
 * GetDifferencesInValues pairs members the same way and reports the names whose JSON texts differ.
 * All serialization uses a CustomJsonResolver, which leaves out virtual non-final properties
 * unless their names are allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QUANOTO.Platform.Extension;
using Newtonsoft.Json;
using ExArray = QUANOTO.Platform.Extension.ExArray;

namespace QUANOTO.Platform.Domain.Objects
{
    public static class CopyCat
    {
        /// <summary>
        /// The text is written with the hiding resolver but read back with default settings, so a
        /// hidden virtual property is not set from the JSON. A reference that loops back is dropped
        /// rather than copied.
        /// </summary>
        public static SourceType Copy<SourceType>(SourceType source, string[] allowedVirtuals = null)
        {
            var json = JsonConvert.SerializeObject(source, SerializerSettings(allowedVirtuals));
            return JsonConvert.DeserializeObject<SourceType>(json);
        }

        /// <summary>
        /// TargetType needs a public parameterless constructor for Activator.CreateInstance.
        /// Members with no matching source member keep what that constructor gave them.
        /// </summary>
        public static TargetType Copy<SourceType, TargetType>(SourceType source, string[] allowedVirtuals = null)
        {
            var destination = Activator.CreateInstance<TargetType>();
            Copy(source, destination, null, allowedVirtuals);
            return destination;
        }

        public static void Copy<SourceType, TargetType>(SourceType source, TargetType target, string[] exceptions = null, string[] allowedVirtuals = null)
        {
            // GetType() gives runtime types, so members declared only on derived classes match
            // too. A null source or target throws here.
            var SourceMembers = source.GetType().GetMembers().Where(m => m.MemberType == MemberTypes.Field || m.MemberType == MemberTypes.Property).ToList();
            var TargetMembers = target.GetType().GetMembers().Where(m => m.MemberType == MemberTypes.Field || m.MemberType == MemberTypes.Property).ToList();
            if (exceptions != null)
            {
                // Names in exceptions are removed from the target side only, so those target
                // members keep their current values.
                TargetMembers = TargetMembers.Where(m => !ExArray.Contains(exceptions, m.Name)).ToList();
            }
            foreach (var targetMember in TargetMembers)
            {
                var sourceMember = SourceMembers.FirstOrDefault(m => m.Name == targetMember.Name && m.MemberType == targetMember.MemberType);
                if (sourceMember == null)
                {
                    continue;
                }
                // Types must be identical: an int field is not copied into a long or int? field,
                // and no conversion is tried.
                if (targetMember.MemberType == MemberTypes.Field && ((FieldInfo)targetMember).FieldType != ((FieldInfo)sourceMember).FieldType)
                {
                    continue;
                }
                else if (targetMember.MemberType == MemberTypes.Property && ((PropertyInfo)targetMember).PropertyType != ((PropertyInfo)sourceMember).PropertyType)
                {
                    continue;
                }
                // Read-only properties on the target are skipped, since SetValue would throw on
                // them.
                if (targetMember.MemberType == MemberTypes.Property && !((PropertyInfo)targetMember).CanWrite)
                {
                    continue;
                }
                var value = sourceMember.MemberType == MemberTypes.Field ? ((FieldInfo)sourceMember).GetValue(source) : ((PropertyInfo)sourceMember).GetValue(source);
                // A null source value is written as null, clearing the target member instead of
                // being skipped.
                if (value == null)
                {
                    if (targetMember.MemberType == MemberTypes.Field)
                    {
                        ((FieldInfo)targetMember).SetValue(target, null);
                    }
                    else
                    {
                        ((PropertyInfo)targetMember).SetValue(target, null);
                    }
                }
                else
                {
                    var valueType = targetMember.MemberType == MemberTypes.Field ? ((FieldInfo)targetMember).FieldType : ((PropertyInfo)targetMember).PropertyType;
                    // Boxed value types are copied on assignment and strings are immutable, so
                    // these need no further cloning.
                    if (valueType.IsValueType || valueType.IsEnum || valueType.Equals(typeof(string)))
                    {
                        if (targetMember.MemberType == MemberTypes.Field)
                        {
                            ((FieldInfo)targetMember).SetValue(target, value);
                        }
                        else
                        {
                            ((PropertyInfo)targetMember).SetValue(target, value);
                        }
                        continue;
                    }
                    // Other reference values are cloned by serializing with SerializerSettings()
                    // and deserializing as the target member's type. For example, a List<int>
                    // holding 1 and 2 becomes a JSON array and then a new list. Because no allowed
                    // names are passed, virtual non-final properties inside the value are left
                    // out.
                    if (targetMember.MemberType == MemberTypes.Field)
                    {
                        ((FieldInfo)targetMember).SetValue(target, JsonConvert.DeserializeObject(JsonConvert.SerializeObject(value, SerializerSettings()), valueType));
                    }
                    else
                    {
                        ((PropertyInfo)targetMember).SetValue(target, JsonConvert.DeserializeObject(JsonConvert.SerializeObject(value, SerializerSettings()), valueType));
                    }
                }
            }
        }
        /// <summary>
        /// Builds new settings on each call. References are written inline rather than as $id/$ref,
        /// and a property looping back to an object already being written is skipped.
        /// </summary>
        internal static JsonSerializerSettings SerializerSettings(string[] allowedVirtuals = null)
        {
            return new JsonSerializerSettings()
            {
                ContractResolver = new CustomJsonResolver(allowedVirtuals),
                PreserveReferencesHandling = PreserveReferencesHandling.None,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                Formatting = Formatting.Indented
            };
        }

        /// <summary>
        /// Unlike Copy, read-only properties are compared too. The names come out in b's member
        /// order.
        /// </summary>
        public static List<string> GetDifferencesInValues<SourceType, TargetType>(SourceType a, TargetType b, string[] allowedVirtuals = null)
        {
            var settings = new JsonSerializerSettings()
            {
                ContractResolver = new CustomJsonResolver(allowedVirtuals),
                PreserveReferencesHandling = PreserveReferencesHandling.None,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                Formatting = Formatting.Indented
            };
            var differences = new List<string>();
            var AMembers = a.GetType().GetMembers().Where(m => m.MemberType == MemberTypes.Field || m.MemberType == MemberTypes.Property).ToList();
            foreach (var bMember in b.GetType().GetMembers().Where(m => m.MemberType == MemberTypes.Field || m.MemberType == MemberTypes.Property).ToList())
            {
                var aMember = AMembers.FirstOrDefault(m => m.Name == bMember.Name && m.MemberType == bMember.MemberType);
                if (aMember == null)
                {
                    continue;
                }
                if (bMember.MemberType == MemberTypes.Field && ((FieldInfo)bMember).FieldType != ((FieldInfo)aMember).FieldType)
                {
                    continue;
                }
                else if (bMember.MemberType == MemberTypes.Property && ((PropertyInfo)bMember).PropertyType != ((PropertyInfo)aMember).PropertyType)
                {
                    continue;
                }
                var aValue = aMember.MemberType == MemberTypes.Field ? ((FieldInfo)aMember).GetValue(a) : ((PropertyInfo)aMember).GetValue(a);
                var bValue = bMember.MemberType == MemberTypes.Field ? ((FieldInfo)bMember).GetValue(b) : ((PropertyInfo)bMember).GetValue(b);
                // Null on both sides counts as equal; null on only one side counts as a
                // difference.
                if (bValue == null || aValue == null)
                {
                    if (bValue != null || aValue != null)
                    {
                        differences.Add(aMember.Name);
                    }
                    continue;
                }
                // Both sides are serialized with the same allowedVirtuals, so listed virtual
                // properties appear in both JSON texts.
                var serialized_a = JsonConvert.SerializeObject(aValue, settings);
                var serialized_b = JsonConvert.SerializeObject(bValue, SerializerSettings(allowedVirtuals));
                // Value types are compared as JSON text as well. For example, "x" in a and "y" in
                // b give different texts, so the member's name is added.
                if (serialized_a != serialized_b)
                {
                    differences.Add(aMember.Name);
                }
            }
            return differences;
        }
    }
}

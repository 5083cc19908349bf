/*
 * Copies and compares objects with reflection and Json.NET. The one-type Copy round-trips a value
 * through JSON. The two-type Copy creates a target and fills it member by member, matching public
 * fields and properties by name, member kind and exact type; it assigns value types, enums and
 * strings directly and deep-copies anything else through JSON. GetDifferencesInValues matches
 * members the same way and compares them by null state and JSON text. Every JSON step uses the
 * same settings, whose CustomJsonResolver drops virtual properties not named in allowedVirtuals.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QUANOTO.Domain.Objects
{
    public static class CopyCat
    {
        public static object Copy<SourceType>(SourceType source, string[] allowedVirtuals = null)
        {
            // Deserializes as the static SourceType, so a derived runtime object comes back as its
            // SourceType base, and any property the resolver drops is missing from the copy.
            return JsonConvert.DeserializeObject<SourceType>(JsonConvert.SerializeObject(source, SerializerSettings(allowedVirtuals)));
        }
        public static object Copy<SourceType, TargetType>(SourceType source, string[] allowedVirtuals = null)
        {
            // Activator.CreateInstance throws MissingMethodException unless TargetType has a
            // public parameterless constructor.
            TargetType target = (TargetType)Activator.CreateInstance(typeof(TargetType));

            Copy<SourceType, TargetType>(source, target, null, allowedVirtuals);

            return target;
        }

        public static void Copy<SourceType, TargetType>(SourceType source, TargetType target, string[] exceptions = null, string[] allowedVirtuals = null)
        {
            // GetMembers() returns only public members, including static ones; the filter keeps
            // just fields and properties.
            List<MemberInfo> sourceMembers = source.GetType().GetMembers().Where(m => m.MemberType == MemberTypes.Field || m.MemberType == MemberTypes.Property).ToList();
            List<MemberInfo> targetMembers = target.GetType().GetMembers().Where(m => m.MemberType == MemberTypes.Field || m.MemberType == MemberTypes.Property).ToList();
            // Names in exceptions are removed from the target side, so those members keep their
            // current target values.
            if (exceptions != null)
                targetMembers = targetMembers.Where(m => !exceptions.Contains(m.Name)).ToList();

            foreach (MemberInfo targetMember in targetMembers)
            {
                // Each member has its own try, so a failing getter, setter or conversion goes to
                // debug output and the remaining members still copy.
                try
                {
                    MemberInfo sourceMember = sourceMembers.FirstOrDefault(m => m.Name == targetMember.Name && m.MemberType == targetMember.MemberType);
                    if (sourceMember != null)
                    {
                        // Types must be identical, so int against long, or int against int?, is
                        // skipped.
                        if (targetMember.MemberType == MemberTypes.Field && ((FieldInfo)targetMember).FieldType != ((FieldInfo)sourceMember).FieldType)
                        { continue; }
                        else if (targetMember.MemberType == MemberTypes.Property && ((PropertyInfo)targetMember).PropertyType != ((PropertyInfo)sourceMember).PropertyType)
                        { continue; }

                        object valueToSet = sourceMember.MemberType == MemberTypes.Field ? ((FieldInfo)sourceMember).GetValue(source) : ((PropertyInfo)sourceMember).GetValue(source, null);

                        // GetSetMethod(true) also returns non-public setters, so properties with a
                        // private set are written and only get-only properties are skipped.
                        if (targetMember.MemberType != MemberTypes.Field && ((PropertyInfo)targetMember).GetSetMethod(true) == null)
                        { continue; }

                        if (valueToSet == null)
                        {
                            if (targetMember.MemberType == MemberTypes.Field)
                                ((FieldInfo)targetMember).SetValue(target, null);
                            else
                                ((PropertyInfo)targetMember).SetValue(target, null, null);
                        }
                        else
                        {
                            Type valueToSetType = targetMember.MemberType == MemberTypes.Field ? ((FieldInfo)targetMember).FieldType : ((PropertyInfo)targetMember).PropertyType;
                            if (!(!valueToSetType.IsValueType && !valueToSetType.IsEnum) || valueToSetType.Equals(typeof(string))) //Value type or string
                            {
                                if (targetMember.MemberType == MemberTypes.Field)
                                    ((FieldInfo)targetMember).SetValue(target, valueToSet);
                                else
                                    ((PropertyInfo)targetMember).SetValue(target, valueToSet, null);
                            }
                            else
                            {
                                // Any other type, such as a list or nested object, is serialized
                                // and deserialized into the target member's type, so the target
                                // gets its own instance rather than the source's; virtual
                                // properties inside it are dropped unless allowed.
                                if (targetMember.MemberType == MemberTypes.Field)
                                    ((FieldInfo)targetMember).SetValue(target, JsonConvert.DeserializeObject(JsonConvert.SerializeObject(valueToSet, SerializerSettings(allowedVirtuals)), valueToSetType));
                                else
                                    ((PropertyInfo)targetMember).SetValue(target, JsonConvert.DeserializeObject(JsonConvert.SerializeObject(valueToSet, SerializerSettings(allowedVirtuals)), valueToSetType), null);
                            }
                        }
                    }
                }
                catch (Exception fx)
                { System.Diagnostics.Debug.WriteLine(fx); }
            }
        }

        /// <summary>
        /// No $id/$ref metadata is written, and a reference back to an object already being
        /// serialized is skipped instead of throwing, so cyclic graphs lose their back links.
        /// </summary>
        static JsonSerializerSettings SerializerSettings(string[] allowedVirtuals = null)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.ContractResolver = new CustomJsonResolver(allowedVirtuals);
            settings.PreserveReferencesHandling = PreserveReferencesHandling.None;
            settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            settings.Formatting = Formatting.Indented;

            return settings;
        }

        /// <summary>
        /// Returns the names of members that share name, kind and type on both objects and whose
        /// values differ; members on only one side, or with mismatched types, are never reported.
        /// </summary>
        public static List<string> GetDifferencesInValues<SourceType, TargetType>(SourceType a, TargetType b, string[] allowedVirtuals = null)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.ContractResolver = new CustomJsonResolver(allowedVirtuals);
            settings.PreserveReferencesHandling = PreserveReferencesHandling.None;
            settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            settings.Formatting = Formatting.Indented;


            List<string> diffProps = new List<string>();
            List<MemberInfo> sourceMembers = a.GetType().GetMembers().Where(m => m.MemberType == MemberTypes.Field || m.MemberType == MemberTypes.Property).ToList();
            List<MemberInfo> targetMembers = b.GetType().GetMembers().Where(m => m.MemberType == MemberTypes.Field || m.MemberType == MemberTypes.Property).ToList();

            foreach (MemberInfo targetMember in targetMembers)
            {
                MemberInfo sourceMember = sourceMembers.FirstOrDefault(m => m.Name == targetMember.Name && m.MemberType == targetMember.MemberType);
                if (sourceMember != null)
                {
                    //Skip if types mismatch
                    if (targetMember.MemberType == MemberTypes.Field && ((FieldInfo)targetMember).FieldType != ((FieldInfo)sourceMember).FieldType)
                    { continue; }
                    else if (targetMember.MemberType == MemberTypes.Property && ((PropertyInfo)targetMember).PropertyType != ((PropertyInfo)sourceMember).PropertyType)
                    { continue; }

                    object aValue = sourceMember.MemberType == MemberTypes.Field ? ((FieldInfo)sourceMember).GetValue(a) : ((PropertyInfo)sourceMember).GetValue(a, null);
                    object bValue = targetMember.MemberType == MemberTypes.Field ? ((FieldInfo)targetMember).GetValue(b) : ((PropertyInfo)targetMember).GetValue(b, null);

                    // Exactly one null side counts as a difference. When both are null, the JSON
                    // comparison sees "null" on each side and finds them equal.
                    if ((bValue == null && aValue != null) || (bValue != null && aValue == null))
                        diffProps.Add(sourceMember.Name);
                    else if (JsonConvert.SerializeObject(aValue, settings) != JsonConvert.SerializeObject(bValue, SerializerSettings(allowedVirtuals)))
                        diffProps.Add(sourceMember.Name);
                }
            }

            return diffProps;
        }
    }

    /// <summary>
    /// Contract resolver that hides properties whose getter is virtual and not final unless their
    /// name is in the allowed list; fields and other properties serialize as usual.
    /// </summary>
    public class CustomJsonResolver : DefaultContractResolver
    {
        string[] _allowedVirtuals { get; set; }

        public CustomJsonResolver(string[] allowedVirtuals = null)
        {
            // Null becomes an empty array so Contains never receives null.
            _allowedVirtuals = allowedVirtuals ?? new string[] { };
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty prop = base.CreateProperty(member, memberSerialization);
            if (member is PropertyInfo)
            {
                PropertyInfo p = ((PropertyInfo)member);
                // Interface implementations not declared virtual compile to virtual final methods,
                // so IsFinal keeps them serialized. Matching is by property name alone, on any
                // declaring type.
                if (p.GetGetMethod()?.IsVirtual == true && !p.GetGetMethod().IsFinal && !_allowedVirtuals.Contains(p.Name))
                {
                    // An omitted property is absent from the JSON, so after deserialization it
                    // keeps whatever the new instance's constructor gave it.
                    prop.ShouldSerialize = obj => false;
                }
            }
            return prop;
        }
    }
}

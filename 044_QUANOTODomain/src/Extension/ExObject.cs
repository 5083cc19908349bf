/*
 * Provides general-purpose extension methods: a reflection-based deep clone, lenient value
 * conversion, JSON round-trip mapping onto DTOs, DataTable and CSV builders, dotted-path property
 * assignment and small collection helpers. Clone<T> enters InternalCopy, which takes a
 * MemberwiseClone shallow copy and then walks fields through CopyFields and
 * RecursiveCopyBaseTypePrivateFields. All of these share one visited map, so shared and cyclic
 * references resolve to a single clone. ToWith picks a target shape and calls ToDTO, which
 * serializes the source with Newtonsoft.Json and deserializes it as T, optionally renaming members
 * through DynamicMappingResolver. ToString, ToCSV and ToExcel share GetSelectedProperties to
 * choose which public properties appear.
 */
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Objects;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ErrorEventArgs = Newtonsoft.Json.Serialization.ErrorEventArgs;
using Path = System.IO.Path;

namespace QUANOTO.Domain.Extension;

// Deep cloning variable values.
public static class ExObject
{
    /// <summary>
    /// MemberwiseClone is protected on object, so it is fetched once through reflection with
    /// NonPublic | Instance. InternalCopy invokes it to get a shallow copy of any object, arrays
    /// included, without needing a constructor.
    /// </summary>
    private static readonly MethodInfo CloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);

    /// <summary>
    /// A null input comes back unchanged. Anything else is boxed and passed to the private
    /// Clone(object), which starts a fresh visited map for this one copy, and the result is cast
    /// back to T.
    /// </summary>
    public static T Clone<T>(this T original) => 
        original == null ? original : (T)Clone((object)original);

    /// <summary>
    /// Runs the action on every item eagerly and then returns the same sequence object. If the
    /// input is a deferred LINQ query, the caller's later enumeration runs that query again.
    /// </summary>
    public static IEnumerable<T> Update<T>(this IEnumerable<T> thss, Action<T> updator)
    {
        foreach (var ths in thss)
        {
            updator(ths);
        }

        return thss;
    }

    /// <summary>
    /// Drops every element that equals (by Equals) some element matching the predicate, appends
    /// newItems at the end and materializes the result. Example: [1,2,3] with x =&gt; x == 2 and
    /// newItems 9 gives [1,3,9]. The matching subset is re-evaluated for each element.
    /// </summary>
    public static IEnumerable<T> Update<T>(this IEnumerable<T> self, Func<T, bool> predicate, params T[] newItems)
    {
        return self.Where(s => !self.Where(predicate).Contains(s)).Add(newItems).ToList();
    }

    /// <summary>
    /// Lazy concatenation: newItem follows self, and neither sequence is read until the result is
    /// enumerated.
    /// </summary>
    public static IEnumerable<T> Add<T>(this IEnumerable<T> self, params T[] newItem)
    {
        return self.Concat(newItem);
    }

    /// <summary>
    /// Both arguments are checked before anything is added, so a null argument leaves the
    /// collection untouched. A List&lt;T&gt; receives the whole batch through AddRange. Any other
    /// ICollection&lt;T&gt; gets one Add call per item.
    /// </summary>
    public static void Add<T>(this ICollection<T> collection, IEnumerable<T> newItems)
    {
        if (newItems == null)
            throw new ArgumentNullException("newItems", "onAdded could not be null.");
        if (collection == null)
            throw new ArgumentNullException("collection", "onAdded could not be null.");

        if (collection is not List<T> list)
            foreach (var item in newItems) collection.Add(item);
        else
            list.AddRange(newItems);
    }

    /// <summary>
    /// A sequence that is not an IList&lt;T&gt; is first copied into a List&lt;T&gt;.
    /// SingleOrDefault throws InvalidOperationException when more than one item matches. A match
    /// equal to default(T) is reported as -1, so for [5,0,7] with x =&gt; x == 0 the result is -1.
    /// Otherwise the result is the first index whose element Equals the match.
    /// </summary>
    public static int IndexOf<T>(this IEnumerable<T> thss, Func<T, bool> predicate)
    {
        if (thss is not IList<T>)
        {
            var temporary = new List<T>();
            temporary.AddRange(thss);
            thss = temporary;
        }

        var list_item = thss.SingleOrDefault(predicate);

        if (!EqualityComparer<T>.Default.Equals(list_item, default(T))) 
            return thss.ToList().IndexOf(list_item);

        return -1;
    }

    /// <summary>
    /// Set union under the comparer: items of thss come first, then items of thtt not already seen.
    /// Duplicates inside thss are removed too.
    /// </summary>
    public static IEnumerable<T> Update<T>(this IEnumerable<T> thss, IEnumerable<T> thtt, IEqualityComparer<T> comparer)
    {
        return thss.Union(thtt, comparer);
    }

    /// <summary>
    /// The count is captured first because it shrinks with each removal. Removing index 0 that many
    /// times raises one ItemDeleted notification per item, where BindingList.Clear would raise a
    /// single Reset.
    /// </summary>
    public static void ClearSafely<T>(this BindingList<T> thss)
    {
        var size = thss.Count;

        for (var i = 0; i < size; i++)
            thss.RemoveAt(0);
    }

    #region Convert Type
    /// <summary>
    /// Lenient conversion that falls back to defaultValue, or to
    /// Activator.CreateInstance&lt;T&gt;(), whenever parsing or conversion throws. Examples for
    /// int: "42" gives 42, "abc" gives 0, and "2147483647" gives 0 because the extreme values are
    /// mapped to zero. A null value fails at value.ToString() and also lands in the fallback.
    /// </summary>
    public static T To<T>(this object value, object defaultValue = null)
    {
        var type = typeof(T);
        // Non-null only when T is Nullable<>. Convert.ChangeType cannot target Nullable<> itself,
        // so the underlying type is used, e.g. int for int?. For int?, the int branch below is
        // skipped, because type is then not typeof(int).
        var primaryType = Nullable.GetUnderlyingType(type);

        try
        {
            // ToEnum parses ignoring case, and accepts both names and numeric strings. An unknown
            // name throws ArgumentException, which the general catch turns into the default.
            if (type.IsEnum) return value.ToString().ToEnum<T>();
            if (type == typeof(int))
            {
                // The text is parsed here so that unparsable input becomes 0 rather than an
                // exception, and so that int.MaxValue and int.MinValue are treated as 0.
                if (int.TryParse(value.ToString(), out var outValue) || int.TryParse(value.ToString(), out outValue))
                {
                    if (outValue == int.MaxValue || outValue == int.MinValue)
                        value = 0;
                    else
                        value = outValue;
                }
                else
                    value = 0;
            }
            else if (type == typeof(float))
            {
                // Non-numeric text makes float.Parse throw FormatException, which takes the
                // fallback path. Infinity or NaN is replaced by 0D, which the final ChangeType
                // turns into 0f. Any other value is left as the original object for ChangeType to
                // convert.
                if (float.IsInfinity(float.Parse(value.ToString())) || float.IsNaN(float.Parse(value.ToString())))
                    value = 0D;
            }
            else if (type == typeof(double))
            {
                // Same handling as float: infinity and NaN become 0, and unparsable text takes the
                // fallback path.
                if (double.IsInfinity(double.Parse(value.ToString())) || double.IsNaN(double.Parse(value.ToString())))
                    value = 0D;
            }
            else if (type == typeof(decimal))
            {
                // Text that parses to decimal.MinValue or decimal.MaxValue is treated as zero.
                // Other values are left for ChangeType.
                if (decimal.Parse(value.ToString()) == decimal.MinValue || decimal.Parse(value.ToString()) == decimal.MaxValue)
                    value = decimal.Zero;
            }
            else if (type == typeof(Guid))
                value = Guid.Parse(value.ToString());
            else if (type == typeof(Stream))
            {
                // Convert.ChangeType cannot produce a Stream, so the text is wrapped in a
                // MemoryStream and returned early. ASCII encoding turns non-ASCII characters into
                // '?'. The caller owns and must dispose the stream.
                var stringBytes = System.Text.Encoding.ASCII.GetBytes(value.ToString());
                value = new MemoryStream(stringBytes);
                return (T)value;
            }

            // Uses the current culture for string-to-number conversion, so "1.5" may fail or
            // differ where the decimal separator is a comma.
            return (T)Convert.ChangeType(value, primaryType ?? type);
        }
        catch (FormatException)
        {
            // If defaultValue itself cannot be converted to T, that exception escapes from this
            // catch block.
            if (defaultValue != null)
                return (T)Convert.ChangeType(defaultValue, primaryType ?? type);
            else
                return Activator.CreateInstance<T>();
        }
        catch (Exception)
        {
            // Covers failures other than format errors, such as a null value,
            // InvalidCastException, OverflowException or a bad enum name. It behaves exactly like
            // the FormatException branch.
            if (defaultValue != null)
                return (T)Convert.ChangeType(defaultValue, primaryType ?? type);
            else
                return Activator.CreateInstance<T>();
        }
    }

    /// <summary>
    /// A JSON element (a hub message's argument) read as a T, its member names matched ignoring case.
    /// </summary>
    public static T To<T>(this System.Text.Json.JsonElement value) => System.Text.Json.JsonSerializer.Deserialize<T>(value, CaseInsensitiveJson);

    /// <summary>
    /// A single options instance is reused for every JsonElement conversion. System.Text.Json
    /// caches type metadata per options instance.
    /// </summary>
    private static readonly System.Text.Json.JsonSerializerOptions CaseInsensitiveJson = new() { PropertyNameCaseInsensitive = true };

    /// <summary>
    /// The same conversion with a default of the target type, so T comes from the default:
    /// row["Id"].To("0") gives a string.
    /// </summary>
    public static T To<T>(this object value, T defaultValue) => value.To<T>((object)defaultValue);

    /// <summary>
    /// If T is itself a generic collection, the source is mapped onto it directly. A DataTable
    /// source is serialized as an array of row objects, mapped to List&lt;T&gt;, and the first row
    /// is returned, or default for an empty table. Any other source maps straight onto T.
    /// </summary>
    public static T ToWith<T>(
        this object dataSource,
        Dictionary<Type, Dictionary<string, string>> mapping = null,
        Action<ErrorEventArgs> callbackException = null) where T : new() =>
            IsGenericList(typeof(T)) ? 
            ToDTO<T>(dataSource, mapping, callbackException) : 
            dataSource is DataTable ? 
                ToDTO<List<T>>(dataSource, mapping, callbackException).FirstOrDefault() : 
                ToDTO<T>(dataSource, mapping, callbackException);

    /// <summary>
    /// Same shape selection as the other ToWith, but the caller's settings are used, and they are
    /// changed in place when a mapping is supplied.
    /// </summary>
    public static T ToWith<T>(this object dataSource, JsonSerializerSettings settings, Dictionary<Type, Dictionary<string, string>> mapping = null) where T : new() =>
            IsGenericList(typeof(T)) ? 
                ToDTO<T>(dataSource, settings, mapping) : 
                dataSource is DataTable ? 
                    ToDTO<List<T>>(dataSource, settings, mapping).FirstOrDefault() : 
                    ToDTO<T>(dataSource, settings, mapping);

    /// <summary>
    /// When settings is null, an Error handler is installed that logs and marks each error handled,
    /// so a bad member is skipped instead of aborting the conversion. A string source is treated as
    /// JSON text and deserialized directly. Other sources are serialized with the same settings
    /// first, so the mapping resolver renames members on both the write side and the read side. A
    /// new resolver is built per call, so its contract cache lasts only for that call.
    /// </summary>
    private static T ToDTO<T>(this object dataSource, JsonSerializerSettings settings, Dictionary<Type, Dictionary<string, string>> mapping = null) where T : new()
    {
        try
        {
            settings ??= new JsonSerializerSettings { Error = (s, e) =>
            {
                Debug.WriteLine("ToDTO error: " + e.ErrorContext.Error.Message);
                e.ErrorContext.Handled = true;
            } };

            // Check if we have a custom mapping
            if (mapping != null)
            {
                // Use the dynamic mapping resolver
                settings.ContractResolver = new DynamicMappingResolver(mapping);
            }

            // Just serialization data if end with string return.
            return JsonConvert.DeserializeObject<T>(
                dataSource is string value ? value : JsonConvert.SerializeObject(dataSource, settings),
                settings);
        }
        catch (Exception)
        {
            // If everything fails and we want to convert
            // and a simple type to T, this is what will happen
            // e.g. var result = jsonString.To<string>();
            var type = typeof(T);
            // Only succeeds when dataSource is IConvertible and convertible to T. Otherwise
            // Convert.ChangeType throws out of this method.
            return (T)Convert.ChangeType(dataSource, type);
        }
    }

    /// <summary>
    /// A supplied callbackException replaces the logging handler, and the callback decides whether
    /// to set Handled. An unhandled error makes the deserialization throw, which leads to the
    /// ChangeType fallback. Here the source is serialized with separate settings that ignore
    /// reference loops, so cycles are dropped instead of throwing, and the mapping applies only to
    /// deserialization.
    /// </summary>
    private static T ToDTO<T>(
        this object dataSource,
        Dictionary<Type, Dictionary<string, string>> mapping = null,
        Action<ErrorEventArgs> callbackException = null) where T : new()
    {
        try
        {
            var settings = new JsonSerializerSettings();
            settings = callbackException != null ?
                new JsonSerializerSettings
                {
                    Error = (s, e) => callbackException(e)
                } :
                new JsonSerializerSettings
                {
                    Error = (s, e) =>
                    {
                        Debug.WriteLine("ToDTO error: " + e.ErrorContext.Error.Message);
                        e.ErrorContext.Handled = true;
                    }
                };

            // Check if we have a custom mapping
            if (mapping != null)
            {
                // Use the dynamic mapping resolver
                settings.ContractResolver = new DynamicMappingResolver(mapping);
            }

            // Just serialization data if end with string return.
            return JsonConvert.DeserializeObject<T>(
                dataSource is string value ? value : JsonConvert.SerializeObject(dataSource, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }),
                settings);
        }
        catch (Exception)
        {
            // If everything fails and we want to convert
            // and a simple type to T, this is what will happen
            // e.g. var result = jsonString.To<string>();
            var type = typeof(T);
            // Same last resort as the settings overload: this works only for IConvertible sources,
            // and otherwise the conversion exception propagates.
            return (T)Convert.ChangeType(dataSource, type);
        }
    }

    /// <summary>
    /// Passing null mappings means each property reads the column that has its own name.
    /// </summary>
    public static T To<T>(this DataRow row) where T : new() => row.To<T>(null);

    public static T To<T>(this DataRow row, Dictionary<string, string> mappings) where T : new()
    {
        // Requires a parameterless constructor, which the new() constraint guarantees.
        var instance = Activator.CreateInstance<T>();
        var properties = typeof(T).GetProperties().ToList();

        // Each property is set independently, and any exception is swallowed, so a missing column,
        // a DBNull, a type that doesn't fit or a property without a setter leaves that property at
        // its initial value. With mappings, only properties named as keys are filled, from the
        // column given as the value; the map goes from property name to column name.
        properties.ForEach(x =>
        {
            try
            {
                if (mappings != null)
                {
                    if (mappings.TryGetValue(x.Name, out string columnName))
                        x.SetValue(instance, row[columnName]);
                }
                else
                    x.SetValue(instance, row[x.Name]);
            }
            catch
            {
            }
        });

        return instance;
    }

    /// <summary>
    /// Case-insensitive parse. A numeric string is accepted even if it matches no defined member.
    /// </summary>
    private static T ToEnum<T>(this string value) =>
        (T)Enum.Parse(typeof(T), value, true);

    /// <summary>
    /// Compares one named DateTime property on two objects, looked up through TypeDescriptor. It
    /// returns false when either object or either value is null. A property name that does not
    /// exist makes the indexer return null, which then throws. A value that isn't a DateTime throws
    /// InvalidCastException.
    /// </summary>
    private static bool DateTimePropertyComparer(object obj1, object obj2, string propertyName)
    {
        if (obj1 == null || obj2 == null)
            return false;

        var value1 = TypeDescriptor.GetProperties(obj1)[propertyName].GetValue(obj1);
        var value2 = TypeDescriptor.GetProperties(obj2)[propertyName].GetValue(obj2);

        if (value1 == null || value2 == null)
            return false;

        return DateTime.Compare((DateTime)value1, (DateTime)value2) == 0;
    }

    /// <summary>
    /// Covers string, int, bool, float, double, decimal and any enum. Other value types such as
    /// long or DateTime are not included.
    /// </summary>
    private static bool FoundPrimitive(Type type) =>
        type == typeof(string) || type == typeof(int) || type == typeof(bool) ||
        type == typeof(float) || type == typeof(double) || type == typeof(decimal) ||
        type.IsEnum;

    #region Deep clone
    /// <summary>
    /// The visited map is keyed by the original objects under the ReferenceEqualityComparer given
    /// here. It is shared through the whole recursion, so an object reached twice, or through a
    /// cycle, returns the clone already made.
    /// </summary>
    private static object Clone(this object originalObject) =>
        InternalCopy(originalObject, new Dictionary<object, object>(new ReferenceEqualityComparer()));

    /// <summary>
    /// True for string and for CLR primitive types such as int, bool, char and double. Both are
    /// immutable, so they can be shared between original and clone. Decimal, DateTime, enums and
    /// other structs return false and are copied field by field.
    /// </summary>
    private static bool IsPrimitive(this Type type)
    {
        if (type == typeof(string))
            return true;

        return type.IsValueType & type.IsPrimitive;
    }

    /// <summary>
    /// Order matters here: immutable values return immediately, already-copied objects return their
    /// clone, and delegates become null. Everything else is shallow-copied, then any array elements
    /// are deep-copied, then the original is registered, and only then are its fields copied.
    /// </summary>
    private static object InternalCopy(object originalObject, IDictionary<object, object> visited)
    {
        if (originalObject == null)
            return null;

        var typeToReflect = originalObject.GetType();
        if (IsPrimitive(typeToReflect))
            return originalObject;

        if (visited.TryGetValue(originalObject, out var copied))
            return copied;

        // Delegate-typed values, such as event subscriptions and callbacks, come out as null, so
        // the copy carries no subscribers.
        if (typeof(Delegate).IsAssignableFrom(typeToReflect))
            return null;

        // The shallow copy already holds every primitive and string field. The following steps
        // only replace reference-typed and struct fields with deep copies.
        var cloneObject = CloneMethod.Invoke(originalObject, null);
        if (typeToReflect.IsArray)
        {
            var arrayType = typeToReflect.GetElementType();
            if (!IsPrimitive(arrayType))
            {
                var clonedArray = (Array)cloneObject;
                // Visits every index tuple, including those of multi-dimensional arrays. Each slot
                // still holds the original element reference, which is replaced by its deep copy.
                ForEach(clonedArray, (array, indices) => array.SetValue(InternalCopy(clonedArray.GetValue(indices), visited), indices));
            }
        }

        // Registering before the fields are copied is what ends cycles. If parent.Child.Parent ==
        // parent, copying the child finds the parent in visited, and the child's clone points back
        // to the parent's clone instead of recursing forever.
        visited.Add(originalObject, cloneObject);
        // The default flags return public and non-public instance fields of the runtime type,
        // including inherited non-private ones. Private fields declared on base classes are not
        // returned by this call.
        CopyFields(originalObject, visited, cloneObject, typeToReflect);
        // Picks up the base classes' private fields that the previous call cannot see.
        RecursiveCopyBaseTypePrivateFields(originalObject, visited, cloneObject, typeToReflect);

        return cloneObject;
    }

    /// <summary>
    /// Recurses up to the root type first, then copies each base type's private fields on the way
    /// back down, from the root-most type first.
    /// </summary>
    private static void RecursiveCopyBaseTypePrivateFields(object originalObject, IDictionary<object, object> visited, object cloneObject, Type typeToReflect)
    {
        if (typeToReflect.BaseType != null)
        {
            RecursiveCopyBaseTypePrivateFields(originalObject, visited, cloneObject, typeToReflect.BaseType);
            CopyFields(originalObject, visited, cloneObject, typeToReflect.BaseType, BindingFlags.Instance | BindingFlags.NonPublic, info => info.IsPrivate);
        }
    }

    /// <summary>
    /// Fields of a primitive or string type are skipped because MemberwiseClone already copied
    /// them. A struct field comes back boxed, is deep-copied like any object, and is written back
    /// through SetValue. The filter restricts the base-type pass to private fields.
    /// </summary>
    private static void CopyFields(
        object originalObject,
        IDictionary<object, object> visited,
        object cloneObject,
        Type typeToReflect,
        BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.FlattenHierarchy,
        Func<FieldInfo, bool> filter = null)
    {
        foreach (var fieldInfo in typeToReflect.GetFields(bindingFlags))
        {
            if (filter != null && !filter(fieldInfo))
                continue;

            if (IsPrimitive(fieldInfo.FieldType))
                continue;

            var originalFieldValue = fieldInfo.GetValue(originalObject);
            var clonedFieldValue = InternalCopy(originalFieldValue, visited);
            fieldInfo.SetValue(cloneObject, clonedFieldValue);
        }
    }

    /// <summary>
    /// The do/while performs the action before the first Step, so an empty array has to return
    /// early or the action would run at a position that doesn't exist.
    /// </summary>
    private static void ForEach(this Array array, Action<Array, int[]> action)
    {
        if (array.LongLength == 0)
            return;

        var walker = new ArrayTraverse(array);
        do action(array, walker.Position);
        while (walker.Step());
    }
    #endregion

    /// <summary>
    /// CopyToDataTable takes its schema from the first row's table. It throws
    /// InvalidOperationException for an empty sequence.
    /// </summary>
    public static DataTable ToDataTable(this IEnumerable<DataRow> rows)
    {
        return rows.CopyToDataTable();
    }

    /// <summary>
    /// Works from the static type T, not the runtime type. A collection typed as T gets one column
    /// per property of its element type and one row per element, and must be castable to IList. Any
    /// other T becomes a one-row table. Nullable&lt;&gt; properties get their underlying type as
    /// the column type, and null values become DBNull. Example: two items with Name and an int? Age
    /// give columns Name (string) and Age (int), with two rows.
    /// </summary>
    public static DataTable ToDataTable<T>(this T data, string tableName = "")
    {
        if (data == null)
            return null;

        var type = typeof(T);
        var dataTable = new DataTable(tableName);

        if (IsGenericList(type))
        {
            // The element type comes from the first generic collection interface that GetItemType
            // finds.
            var definition = GetItemType(type);
            var descriptors = TypeDescriptor.GetProperties(definition);

            foreach (PropertyDescriptor propertyDescriptor in descriptors)
                dataTable.Columns.Add(propertyDescriptor.Name, Nullable.GetUnderlyingType(propertyDescriptor.PropertyType) ?? propertyDescriptor.PropertyType);

            foreach (var item in (IList) data)
            {
                var dataRow = dataTable.NewRow();
                foreach (PropertyDescriptor propertyDescriptor in descriptors)
                    dataRow[propertyDescriptor.Name] = propertyDescriptor.GetValue(item) ?? DBNull.Value;
                dataTable.Rows.Add(dataRow);
            }
        }
        else
        {
            var descriptors = TypeDescriptor.GetProperties(type);

            foreach (PropertyDescriptor propertyDescriptor in descriptors)
                dataTable.Columns.Add(propertyDescriptor.Name, Nullable.GetUnderlyingType(propertyDescriptor.PropertyType) ?? propertyDescriptor.PropertyType);

            var dataRow = dataTable.NewRow();
            foreach (PropertyDescriptor propertyDescriptor in descriptors)
                dataRow[propertyDescriptor.Name] = propertyDescriptor.GetValue(data) ?? DBNull.Value;
            dataTable.Rows.Add(dataRow);
        }

        return dataTable;
    }

    // Support for homogeneous XElement
    public static DataTable ToDataTable(this IEnumerable<System.Xml.Linq.XElement> raw)
    {
        // Columns come from all descendants of the first element, at any depth, and every column
        // is typed as string. An empty sequence makes First throw. A descendant name that repeats
        // within the first element, or a name in a later element that is missing from the first,
        // makes the DataTable throw.
        var tblRaw = new DataTable();
        raw.First().Descendants().ToList().ForEach(ser => tblRaw.Columns.Add(ser.Name.LocalName, typeof(string)));
        raw.ForEach(x =>
        {
            var row = tblRaw.NewRow();
            x.Descendants().ForEach(elm => { row[elm.Name.LocalName] = elm.Value; });
            tblRaw.Rows.Add(row);
        });

        return tblRaw;
    }

    /// <summary>
    /// Compares the runtime type by exact equality against the listed types, so a subclass of
    /// List&lt;T&gt; or Collection&lt;T&gt; does not match. A null value throws.
    /// </summary>
    public static bool IsGenericList<T>(this object value) => 
        value.GetType() == typeof(T[]) || value.GetType() == typeof(List<T>) || 
        value.GetType() == typeof(IEnumerable<T>) || value.GetType() == typeof(Collection<T>);

    /// <summary>
    /// Returns the generic argument of the first ICollection&lt;&gt;, IList&lt;&gt; or
    /// IEnumerable&lt;&gt; interface that GetInterfaces reports, or null if there is none.
    /// Dictionary&lt;K,V&gt; yields KeyValuePair&lt;K,V&gt;, and string yields char. An interface
    /// type such as IEnumerable&lt;X&gt; does not list itself in GetInterfaces, so it yields null.
    /// </summary>
    public static Type GetItemType(Type type)
    {
        var enumerableType = type.GetInterfaces()
            .Where(face =>
                face.IsGenericType &&
                (face.GetGenericTypeDefinition() == typeof(ICollection<>) ||
                 face.GetGenericTypeDefinition() == typeof(IList<>) ||
                 face.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            )
            .Select(face => face.GetGenericArguments()[0])
            .FirstOrDefault();

        return enumerableType;
    }

    /// <summary>
    /// True for any type that implements one of these generic interfaces, so string and
    /// dictionaries also count. An interface type is judged only by the interfaces it inherits, not
    /// by itself.
    /// </summary>
    public static bool IsGenericList(this Type value) =>
        value.GetInterfaces().Any(face =>
                face.IsGenericType &&
                (face.GetGenericTypeDefinition() == typeof(ICollection<>) ||
                 face.GetGenericTypeDefinition() == typeof(IList<>) ||
                 face.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            );

    /// <summary>
    /// Deferred iterator: nothing is read until enumeration starts. Each yielded item is the same
    /// reader advanced to its next row, so values must be read before moving on. The reader is
    /// disposed when enumeration ends or the enumerator is disposed.
    /// </summary>
    public static IEnumerable<T> ToEnumerable<T>(this T value) where T : IDataReader
    {
        using (value)
            while (value.Read())
                yield return value;
    }

    /// <summary>
    /// Linear scan in dictionary enumeration order that returns the first key whose value Equals
    /// byValue, or default(TKey) when none matches. A null value stored in the dictionary makes the
    /// Equals call throw.
    /// </summary>
    public static TKey GetKey<TKey, TValue>(this Dictionary<TKey, TValue> dic, TValue byValue) =>
        dic.Where(kv => kv.Value.Equals(byValue)).Select(kv => kv.Key).FirstOrDefault();

    /// <summary>
    /// A null dictionary and a missing key both give default(TValue). TryGetValue leaves outValue
    /// at default on a miss, so both branches return the same variable.
    /// </summary>
    public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dic, TKey byKey)
    {
        var outValue = default(TValue);
        if (dic == null) return outValue;
        return dic.TryGetValue(byKey, out outValue) ? outValue : outValue;
    }

    /// <summary>
    /// Round-trips through JSON, so the keys are the object's top-level JSON member names, and
    /// members with null values are dropped. With TValue as object, nested objects arrive as
    /// Newtonsoft JSON tokens. A source that does not serialize to a JSON object fails to
    /// deserialize into the dictionary.
    /// </summary>
    public static Dictionary<string, TValue> ToDictionary<TValue>(this object obj)
    {
        var data = JsonConvert.SerializeObject(obj);
        var returnedObject = JsonConvert.DeserializeObject<Dictionary<string, TValue>>(data, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

        return returnedObject;
    }

    public static Dictionary<string, object> ToDictionary(this object obj) => obj.ToDictionary<object>();

    public static CachingObject ToCachingSearch(this object obj) =>
        new(obj);

    // Convert to human-readable
    public static string ToString<T>(this IEnumerable<T> thss, string with = "", string without = "")
    {
        // Writes an empty line before each item, then one "Name: value" line per selected property
        // of the static type T. Called with no arguments, the instance object.ToString() binds
        // instead of this method, so with or without must be passed to reach it.
        var sb = new StringBuilder();
        PropertyInfo[] props = typeof(T).GetProperties();
        var propList = GetSelectedProperties(props, with, without);

        thss.ToList().ForEach(obj =>
        {
            sb.AppendLine("");
            propList.ForEach(prop =>
            {
                var line = string.Format("{0}: {1}", prop.Name, prop.GetValue(obj, null));

                sb.AppendLine(line);
            });
        });

        return sb.ToString();
    }
    #endregion

    #region Export from IEnumerable to CSV
    /// <summary>
    /// With the default empty path, CreateCsvFile builds the text but writes no file.
    /// </summary>
    public static void ToCSV<T>(this IEnumerable<T> thss, string path = "", string with = "", string without = "") =>
        CreateCsvFile(thss, path, with, without);

    /// <summary>
    /// The default path is Exported.csv in the temp folder, which is overwritten on each call. The
    /// path returned by CreateCsvFile is handed to StartProcess.
    /// </summary>
    public static void ToExcel<T>(this IEnumerable<T> thss, string path = "", string with = "", string without = "")
    {
        if (path == "")
            path = Path.GetTempPath() + "Exported.csv";

        CreateCsvFile(thss, path, with, without).StartProcess();
    }

    /// <summary>
    /// For each item, a line break is appended, then the header on the first item only, then the
    /// values with no trailing line break. For two items with properties A and B the text is
    /// "\nA,B\n1,\"x\"\n2,\"y\"". Values are formatted with the current culture, and string values
    /// are wrapped in quotes without escaping. An empty sequence writes nothing, but the path is
    /// still returned.
    /// </summary>
    private static string CreateCsvFile<T>(IEnumerable<T> thss, string path, string with, string without)
    {
        var sb = new StringBuilder();
        var isNameDone = false;

        PropertyInfo[] props = typeof(T).GetProperties();
        var propList = GetSelectedProperties(props, with, without);

        thss.ToList().ForEach(obj =>
        {
            sb.AppendLine("");
            var propNames = new List<string>();
            var propValues = new List<string>();
            propList.ForEach(prop =>
            {
                if (!isNameDone)
                    propNames.Add(prop.Name);

                var pattern = prop.PropertyType == typeof(string) ? "\"{0}\"" : "{0}";

                propValues.Add(string.Format(pattern, prop.GetValue(obj, null)));
            });

            var line = string.Empty;
            if (!isNameDone)
            {
                line = string.Join(",", propNames);
                sb.AppendLine(line);
                isNameDone = true;
            }

            line = string.Join(",", propValues);
            sb.Append(line);
        });

        if (!string.IsNullOrEmpty(sb.ToString()) && !string.IsNullOrWhiteSpace(path))
            File.WriteAllText(path, sb.ToString());

        return path;
    }

    /// <summary>
    /// A non-blank with takes precedence over without. With keeps the order of the listed names,
    /// ignores unknown names and adds a property twice if it is listed twice. Without keeps
    /// declaration order and drops any property that is named. Names are compared ignoring case but
    /// are not trimmed, so "Name, Age" does not match Age.
    /// </summary>
    private static List<PropertyInfo> GetSelectedProperties(
        PropertyInfo[] props, string with, string without)
    {
        var propList = new List<PropertyInfo>();

        if (!string.IsNullOrWhiteSpace(with))
        {
            var arrWith = with.ToLower().Split(',');

            arrWith.ToList().ForEach(i =>
            {
                var prop = props.Where(prop => prop.Name.Equals(i, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (prop != null)
                    propList.Add(prop);
            });
        }
        else if (!string.IsNullOrWhiteSpace(without))
        {
            var withoutProps = without.ToLower().Split(',');

            props.ToList().ForEach(prop =>
            {
                var withoutProp = withoutProps.Where(x => x.Equals(prop.Name, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                if (string.IsNullOrEmpty(withoutProp))
                    propList.Add(prop);
            });
        }
        else
        {
            propList.AddRange(props);
        }

        return propList;
    }
    #endregion

    #region File Extension
    public static void SaveAs(this Stream value, string fullFilePath)
    {
        // FileMode.Create overwrites any existing file. Copying starts at the stream's current
        // position, and the source stream is neither rewound nor disposed here.
        using var fs = new FileStream(fullFilePath, FileMode.Create);
        value.CopyTo(fs);
    }

    public static void SaveAs(this byte[] value, string fullFilePath)
    {
        // The MemoryStream starts at position 0, so the whole array is written.
        using var ms = new MemoryStream(value);
        ms.SaveAs(fullFilePath);
    }
    #endregion

    #region Exception track tool
    // Exception's innermost exception
    public static Exception ToInnerException(this Exception ex) => 
        ex?.InnerException != null ? ex.InnerException.ToInnerException() : ex;
    #endregion

    // Binding shouldn't have deserialize function.
    // Easier than asking controller to deserialize and inserted result to view's model.
    public static string Serialize(this object serializingObject) => 
        JsonConvert.SerializeObject(serializingObject);

    /// <summary>
    /// Supporting nested simple loop access with .(dot) calling.
    /// </summary>
    public static bool SetPropertyByName<T>(
        this T exObject,
        string name,
        object objValue)
    {
        // Sets a member by a path such as "Orders[1].Total". Only the first dot is split off, so
        // "Orders[1]" yields index 1 and member Orders. The rest, "Total", is then set recursively
        // on Orders[1]. Any failure, including a missing member, a null intermediate value or a
        // bad index, is caught, and the method returns false.
        var ret = true;
        try
        {
            var nextName = "";
            var hasIndex = false;
            var index = 0;
            if (name.Contains('.'))
            {
                var dotIndex = name.IndexOf('.');

                nextName = name.Substring(dotIndex + 1);
                name = name.Substring(0, dotIndex);
            }

            // Only the first bracketed index is read, so "a[1][2]" uses 1. Non-numeric text fails
            // int.Parse and produces false.
            if (name.Contains('['))
            {
                var charSplit = name.Split('[');
                index = int.Parse(charSplit[1].Split(']')[0]);
                hasIndex = true;
                name = charSplit[0];
            }

            // Only public members are searched, and the name must match exactly, including case.
            // The first field or property with that name is used.
            var fieldOrPropertyInfo = exObject.GetType().GetMembers().FirstOrDefault(m => m.Name == name &&
            (m.MemberType == MemberTypes.Field || m.MemberType == MemberTypes.Property)) ?? throw new Exception("Property named '" + name + "' not found.");
            var isField = fieldOrPropertyInfo.MemberType == MemberTypes.Field;
            var fi = isField ? (FieldInfo)fieldOrPropertyInfo : null;
            var pi = !isField ? (PropertyInfo)fieldOrPropertyInfo : null;

            // Non-public setters are accepted. The check also runs for intermediate path segments,
            // so a path cannot pass through a get-only property.
            if (!isField && pi.GetSetMethod(true) == null)
            {
                throw new Exception("Property " + name + " has no Set method.");
            }

            var value = isField ? fi.GetValue(exObject) : pi.GetValue(exObject, null);
            if (nextName == "")
            {
                if (hasIndex)
                {
                    // Indexed assignment goes through a property named Item, as on List<T>. A
                    // value without such a property fails, and the method returns false.
                    value.GetType().GetProperty("Item").SetValue(value, objValue, new object[] { index });
                }
                else
                {
                    if (isField)
                    {
                        fi.SetValue(exObject, objValue);
                    }
                    else
                    {
                        pi.SetValue(exObject, objValue);
                    }
                }
            }
            else
            {
                // With an index, recursion continues on the element. Without one, it continues on
                // the member's value.
                var newValue = hasIndex ? value.GetType().GetProperty("Item").GetValue(value, new object[] { index }) : value;
                ret = newValue.SetPropertyByName(nextName, objValue);
            }
        }
        catch (Exception)
        {
            ret = false;
        }

        return ret;
    }

    public static ObservableCollection<T> Refresh<T>(this ObservableCollection<T> collections, Func<T, bool> matchedCondition, params T[] items)
    {
        // For every item, the first element matching the condition is replaced through the
        // indexer, which raises a Replace change notification. The same condition is used for all
        // items, so with x => x.Id == 5 and items a and b, a replaces the match and then b
        // replaces a whenever a still matches. Items with no match are not added.
        items.ToList().ForEach((item) =>
        {
            var foundItem = collections.Where(matchedCondition).FirstOrDefault();

            if (foundItem != null)
            {
                var index = collections.IndexOf(foundItem);
                if (index > -1)
                    collections[index] = item;
            }
        });

        return collections;
    }

    public static ObservableCollection<T> Refresh<T>(this ObservableCollection<T> collections, params T[] items)
    {
        items.ToList().ForEach((item) =>
        {
            // IndexOf uses Equals, so an element counts as found when it equals the new item. When
            // Equals is overridden, for example to compare by key, a fresh instance replaces the
            // old one. Under reference equality the same object is reassigned, which still raises
            // a Replace notification.
            var index = collections.IndexOf(item);
            if (index > -1)
                collections[index] = item;
        });

        return collections;
    }

    /// <summary>
    /// Renames JSON properties per declaring type: map[type][memberName] = jsonName. Example:
    /// {Customer: {Name: "customer_name"}} makes the JSON member customer_name fill Customer.Name.
    /// The lookup uses member.DeclaringType, so an inherited member must be mapped under the type
    /// that declares it.
    /// </summary>
    private class DynamicMappingResolver : DefaultContractResolver
    {
        private readonly Dictionary<Type, Dictionary<string, string>> _memberNameToJsonNameMap;

        public DynamicMappingResolver(Dictionary<Type, Dictionary<string, string>> memberNameToJsonNameMap)
        {
            _memberNameToJsonNameMap = memberNameToJsonNameMap;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            // The base contract keeps its other settings. Only PropertyName is replaced when a
            // mapping exists, and the map takes precedence over any name set by a JSON attribute.
            var property = base.CreateProperty(member, memberSerialization);

            if (_memberNameToJsonNameMap.TryGetValue(member.DeclaringType, out var memberMap) &&
                memberMap.TryGetValue(member.Name, out var jsonName))
            {
                property.PropertyName = jsonName;
            }

            return property;
        }
    }
}

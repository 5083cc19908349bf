/*
 * Extension helpers for arbitrary objects: a deep copy made by a JSON round trip, an index search
 * by predicate, unwrapping of nested inner exceptions, and shortcuts for Newtonsoft
 * deserialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain;
using Newtonsoft.Json;

namespace QUANOTO.Platform.Domain.Extension
{
    public static class ExObject
    {
        /// <summary>
        /// This method allows an object to be deep cloned
        /// </summary>
        public static T Clone<T>(this T source)

        {
            if (source == null)
            {
                return default(T);
            }

            // Replace makes the deserializer overwrite collections that a constructor already
            // filled instead of appending to them; only what Json.NET serializes survives the
            // copy.
            var settings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };

            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source), settings);
        }

        public static int IndexOf<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate)
        {
            IList<T> list = enumerable as IList<T>;
            if (!(enumerable is IList<T>))
            {
                list = new List<T>();
                ((List<T>)list).AddRange(enumerable);
            }

            enumerable = list;


            // SingleOrDefault throws when more than one item matches; no match gives default(T),
            // which returns -1.
            var item = enumerable.SingleOrDefault(predicate);
            if (EqualityComparer<T>.Default.Equals(item, default(T))) return -1;

            // IndexOf on the materialized list uses default equality, so it returns the position
            // of the first item equal to the match.
            return enumerable.ToList().IndexOf(item);
        }

        public static System.Exception ToInnerException(this System.Exception ex)
        {
            // Recurses down to the innermost exception; a null argument comes back as null.
            if (ex?.InnerException == null) return ex;
            return ToInnerException(ex.InnerException);
        }

        public static T Deserialize<T>(this string json)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }

        public static T Deserialize<T>(this string json, Newtonsoft.Json.JsonSerializerSettings settings)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json, settings);
        }

        public static T Deserialize<T>(this string json, params  Newtonsoft.Json.JsonConverter[] converters)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json, converters);
        }
    }
}

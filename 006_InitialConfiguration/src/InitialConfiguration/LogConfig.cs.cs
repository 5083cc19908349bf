using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace InitialConfiguration
{
    /// <summary>
    /// Custom array converter for Newtonsoft Json deserealization
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class CustomArrayConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(List<T>);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The token is loaded in full so its shape can be checked before it is converted.
            Newtonsoft.Json.Linq.JToken token = Newtonsoft.Json.Linq.JToken.Load(reader);

            // This accepts either an array or a single object, and a single object becomes a
            // one-element list. For example, {"Name":"File"} is read as a list holding one entry.
            if (token.Type == Newtonsoft.Json.Linq.JTokenType.Array)
            {
                return token.ToObject<List<T>>();
            }
            else
            {
                return new List<T>() { token.ToObject<T>() };
            }
        }

        /// <summary>
        /// Writing is left to the default serializer, so WriteJson is never called.
        /// </summary>
        public override bool CanWrite
        {
            get { return false; }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Log configuration object for App Settings
    /// </summary>
    [Serializable()]
    public class LogConfig
    {
        /// <summary>
        /// Log configuration object for App Settings
        /// </summary>
        [JsonProperty("Serilog")]
        public SerilogObject Serilog { get; set; }

        /// <summary>
        /// Initialize object
        /// </summary>
        public LogConfig()
        {
            // The default instance always holds exactly one WriteTo entry with empty strings, so
            // SaveLogConfig can index element 0.
            Serilog = new SerilogObject();
            Serilog.WriteTo = new List<WriteToObject>();
            (Serilog.WriteTo as List<WriteToObject>).Add(new WriteToObject());

            (Serilog.WriteTo as List<WriteToObject>)[0].Name = string.Empty;

            (Serilog.WriteTo as List<WriteToObject>)[0].Args = new WriteToArgs { path = string.Empty, fileSizeLimitBytes = string.Empty, rollOnFileSizeLimit = string.Empty };
        }

        /// <summary>
        /// Create object instance and set data
        /// </summary>
        public LogConfig(LogConfig logConfig)
        {
            // This copies references only, so changes made through either LogConfig are seen by
            // both.
            Serilog = logConfig.Serilog;
            Serilog.WriteTo = logConfig.Serilog.WriteTo;
        }

        /// <summary>
        /// Sets the log file path in the object data
        /// </summary>
        public void SaveLogConfig()
        {
            (Serilog.WriteTo as List<WriteToObject>)[0].Args.path = StaticConfigData.RootDirectory + "\\ecat60.log";
        }
    }


    /// <summary>
    /// File Serilog object data
    /// </summary>
    [Serializable()]
    public class SerilogObject
    {
        /// <summary>
        /// File write to object data
        /// </summary>
        [JsonProperty("WriteTo")]
        [JsonConverter(typeof(CustomArrayConverter<WriteToObject>))]
        public IEnumerable<WriteToObject> WriteTo { get; set; }
    }

    /// <summary>
    /// Object for write serilog settings object
    /// </summary>
    [Serializable()]
    public class WriteToObject
    {
        /// <summary>
        /// Serilog write to name
        /// </summary>
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Serilog write to arguments
        /// </summary>
        [JsonProperty("Args")]
        public WriteToArgs Args { get; set; }
    }

    /// <summary>
    /// Object for write to arguments of serilog settings object
    /// </summary>
    [Serializable()]
    public class WriteToArgs
    {
        /// <summary>
        /// Serilog arguments path
        /// </summary>
        [JsonProperty("path")]
        public string path { get; set; }
        /// <summary>
        /// These two are stored as strings, so numeric or boolean JSON values are read as their
        /// text.
        /// </summary>
        public string fileSizeLimitBytes { get; set; }
        public string rollOnFileSizeLimit { get; set; }
    }
}

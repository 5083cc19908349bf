/*
 * Base exception for the platform. It carries a type tag, an error code, an operating mode, up to
 * two feature strings, free text and a list of operating conditions, and all of them can be set
 * after construction. Subclasses set ExceptionType in their constructors, and LoggerMessage turns
 * whichever fields are filled into multi-line log text.
 */
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.FeatureStrings;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;

namespace QUANOTO.Platform.Domain.Exceptions
{
    public class PlatformException : Exception
    {
        public PlatformExceptionType ExceptionType { get; set; }
        public QUANOTO.Platform.Domain.Enum.UnitOperationMode OperatingMode { get; set; } = Enum.UnitOperationMode.NotSet;
        public FeatureString FeatureString { get; set; }
        public FeatureString FeatureStringCondensingUnit { get; set; }
        public PlatformExceptionCode ErrorCode { get; set; }
        public List<OperatingCondition> OperatingConditions { get; set; }

        public string Information { get; set; }
        public PlatformException() : base() { }
        public PlatformException(string message) : base(message) { }
        /// <summary>
        /// Uses the parameterless base constructor, so Message is the runtime's default text rather
        /// than empty.
        /// </summary>
        public PlatformException(FeatureString fs) : base() { FeatureString = fs; }
        public PlatformException(FeatureString fs, string message) : base(message) { FeatureString = fs; }

        /// <summary>
        /// Chains through the message-only constructor, then stores the AH string as FeatureString
        /// and the CU string as FeatureStringCondensingUnit.
        /// </summary>
        public PlatformException(FeatureString fsAH, FeatureString fsCU, string message) : this(message)
        {
            FeatureString = fsAH;
            FeatureStringCondensingUnit = fsCU;
        }
        public PlatformException(FeatureString fs, string message, Exception innerException) : base(message, innerException) { FeatureString = fs; }
        internal PlatformException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Builds the log text one line per filled field, in a fixed order. Unset or blank fields
        /// are skipped, except Message, which always appears.
        /// </summary>
        public string LoggerMessage()
        {
            StringBuilder sb = new StringBuilder();

            // Only the immediate inner exception is reported, not the exceptions nested inside it.
            if (InnerException != null)
            {
                sb.AppendLine($"InnerException: {InnerException.GetType().Name}");
                sb.AppendLine($"InnerException Message: {InnerException.Message}");
            }

            if (ExceptionType != PlatformExceptionType.None)
            {
                sb.AppendLine($"{ExceptionType}");
            }

            if (ErrorCode != PlatformExceptionCode.None)
            {
                sb.AppendLine($"Error Code: {ErrorCode}");
            }
        
            sb.AppendLine($"Message: {Message}");

            if (OperatingMode != Enum.UnitOperationMode.NotSet)
            {
                sb.AppendLine($"Operating Mode: {OperatingMode}");
            }
            if (!string.IsNullOrWhiteSpace(Information))
            {
                sb.AppendLine($"Information: {Information}");
            }
            if (FeatureString != null)
                sb.AppendLine($"FS: {FeatureString.FullFeatureString}");

            if (FeatureStringCondensingUnit != null)
                sb.AppendLine($"FS CU: {FeatureStringCondensingUnit.FullFeatureString}");

            if (OperatingConditions != null && OperatingConditions.Count > 0)
            {
                sb.AppendLine($"Operating Conditions:");
                // The conditions are written as JSON using the settings from
                // CopyCat.SerializerSettings.
                sb.AppendLine($"{JsonConvert.SerializeObject(OperatingConditions, CopyCat.SerializerSettings())}");
            }
            return sb.ToString();
        }
    }
}

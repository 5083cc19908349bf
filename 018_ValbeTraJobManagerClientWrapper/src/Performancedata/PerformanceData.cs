/*
 * Defines two protobuf message classes, DXInfo with eight double fields and CondensingInfo with
 * six, and converts each to and from the protobuf binary wire format. Each class finds its
 * descriptor in PerformanceDataReflection, copies itself field by field, and compares and hashes
 * its doubles bitwise. Writing goes from WriteTo into InternalWriteTo, which emits only non-zero
 * fields, each with a one-byte tag and eight data bytes, and then any retained unknown fields;
 * CalculateSize has to predict exactly those bytes. Reading goes from MergeFrom into
 * InternalMergeFrom, which dispatches on each tag and keeps tags it does not recognise in
 * _unknownFields, so they are written out again later.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

#region Designer generated code
namespace Performancedata
{

    #region Messages
    /// <summary>
    /// Message with eight double fields numbered 1 to 8. The debugger shows it through ToString, so
    /// the debugger displays its JSON diagnostic text rather than the type name.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class DXInfo : pb::IMessage<DXInfo>
        , pb::IBufferMessage
    {
        /// <summary>
        /// One parser shared by all callers. Its factory builds a fresh empty DXInfo for each
        /// parse, and the input bytes are then merged into that new instance through
        /// InternalMergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<DXInfo> _parser = new pb::MessageParser<DXInfo>(() => new DXInfo());
        /// <summary>
        /// Holds fields read from input whose tags this class does not recognise, so that writing
        /// the message emits them again. It stays null until such a field is seen, and every use
        /// either checks for null or hands the null value to an UnknownFieldSet helper.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<DXInfo> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Index 11 is this message's position in the file descriptor's list of message types.
            // If messages are reordered in the schema, this index has to move with them, or
            // reflection and JSON formatting would use another message's field list.
            get { return global::Performancedata.PerformanceDataReflection.Descriptor.MessageTypes[11]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            // The explicit IMessage member forwards to the static descriptor, so code that holds
            // only the interface reaches the same metadata.
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public DXInfo() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public DXInfo(DXInfo other) : this() {
            // Doubles are value types, so plain assignment gives the copy its own values. The only
            // reference member is the unknown-field set, which is cloned at the end rather than
            // shared.
            condensingTemperature_ = other.condensingTemperature_;
            evaporatingTemperature_ = other.evaporatingTemperature_;
            liquidTemperature_ = other.liquidTemperature_;
            maximumRefrigerantPressureDrop_ = other.maximumRefrigerantPressureDrop_;
            refrigerantPressureDrop_ = other.refrigerantPressureDrop_;
            refrigerantTemperatureDrop_ = other.refrigerantTemperatureDrop_;
            subcoolingTemperature_ = other.subcoolingTemperature_;
            superheatTemperature_ = other.superheatTemperature_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public DXInfo Clone() {
            // Returns a separate instance built by the copy constructor. Setting a property on the
            // clone leaves this message unchanged.
            return new DXInfo(this);
        }

        /// <summary>Field number for the "condensing_temperature" field.</summary>
        public const int CondensingTemperatureFieldNumber = 1;
        /// <summary>
        /// Proto3 scalar, where 0 serves as the unset value. While it holds 0 it takes no bytes on
        /// the wire, and after a round trip it cannot be told apart from a field that was never
        /// set.
        /// </summary>
        private double condensingTemperature_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double CondensingTemperature {
            get { return condensingTemperature_; }
            set {
                condensingTemperature_ = value;
            }
        }

        /// <summary>Field number for the "evaporating_temperature" field.</summary>
        public const int EvaporatingTemperatureFieldNumber = 2;
        private double evaporatingTemperature_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double EvaporatingTemperature {
            get { return evaporatingTemperature_; }
            set {
                evaporatingTemperature_ = value;
            }
        }

        /// <summary>Field number for the "liquid_temperature" field.</summary>
        public const int LiquidTemperatureFieldNumber = 3;
        private double liquidTemperature_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double LiquidTemperature {
            get { return liquidTemperature_; }
            set {
                liquidTemperature_ = value;
            }
        }

        /// <summary>Field number for the "maximum_refrigerant_pressure_drop" field.</summary>
        public const int MaximumRefrigerantPressureDropFieldNumber = 4;
        private double maximumRefrigerantPressureDrop_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double MaximumRefrigerantPressureDrop {
            get { return maximumRefrigerantPressureDrop_; }
            set {
                maximumRefrigerantPressureDrop_ = value;
            }
        }

        /// <summary>Field number for the "refrigerant_pressure_drop" field.</summary>
        public const int RefrigerantPressureDropFieldNumber = 5;
        private double refrigerantPressureDrop_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double RefrigerantPressureDrop {
            get { return refrigerantPressureDrop_; }
            set {
                refrigerantPressureDrop_ = value;
            }
        }

        /// <summary>Field number for the "refrigerant_temperature_drop" field.</summary>
        public const int RefrigerantTemperatureDropFieldNumber = 6;
        private double refrigerantTemperatureDrop_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double RefrigerantTemperatureDrop {
            get { return refrigerantTemperatureDrop_; }
            set {
                refrigerantTemperatureDrop_ = value;
            }
        }

        /// <summary>Field number for the "subcooling_temperature" field.</summary>
        public const int SubcoolingTemperatureFieldNumber = 7;
        private double subcoolingTemperature_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double SubcoolingTemperature {
            get { return subcoolingTemperature_; }
            set {
                subcoolingTemperature_ = value;
            }
        }

        /// <summary>Field number for the "superheat_temperature" field.</summary>
        public const int SuperheatTemperatureFieldNumber = 8;
        private double superheatTemperature_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double SuperheatTemperature {
            get { return superheatTemperature_; }
            set {
                superheatTemperature_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            // The as-cast turns null or an object of another type into null, and the typed
            // overload below answers null with false.
            return Equals(other as DXInfo);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(DXInfo other) {
            // Null is never equal to this message. The same reference is equal without any fields
            // being compared.
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // BitwiseDoubleEqualityComparer compares the raw bits. A NaN therefore equals a NaN
            // with identical bits, while 0.0 and -0.0 are unequal, unlike with the == operator.
            // Fields are checked in number order, and the first difference returns false.
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CondensingTemperature, other.CondensingTemperature)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(EvaporatingTemperature, other.EvaporatingTemperature)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LiquidTemperature, other.LiquidTemperature)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MaximumRefrigerantPressureDrop, other.MaximumRefrigerantPressureDrop)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(RefrigerantPressureDrop, other.RefrigerantPressureDrop)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(RefrigerantTemperatureDrop, other.RefrigerantTemperatureDrop)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SubcoolingTemperature, other.SubcoolingTemperature)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SuperheatTemperature, other.SuperheatTemperature)) return false;
            // Unknown fields take part in equality. Two messages with the same known values but
            // different retained unknown data are unequal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            // Starts at 1 and XORs in the bitwise hash of each non-zero field, so a message with
            // all zeros and no unknown fields hashes to 1. Equal messages have bit-identical
            // fields, so they skip and include the same fields and get the same hash.
            int hash = 1;
            if (CondensingTemperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CondensingTemperature);
            if (EvaporatingTemperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(EvaporatingTemperature);
            if (LiquidTemperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LiquidTemperature);
            if (MaximumRefrigerantPressureDrop != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MaximumRefrigerantPressureDrop);
            if (RefrigerantPressureDrop != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(RefrigerantPressureDrop);
            if (RefrigerantTemperatureDrop != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(RefrigerantTemperatureDrop);
            if (SubcoolingTemperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SubcoolingTemperature);
            if (SuperheatTemperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SuperheatTemperature);
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            // Returns JSON text meant for debugging and logs. It is not the binary form that
            // WriteTo produces.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // WriteRawMessage passes this message to InternalWriteTo through the IBufferMessage
            // interface, so the actual encoding happens in that method.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Each field is written only when != 0D holds. Both 0 and -0.0 (which compares equal
            // to 0D) produce no bytes and read back as 0, while NaN is written. The tag is the
            // field number times 8 plus wire type 1 (64-bit): field 1 gives 1*8+1 = 9, and field 8
            // gives 8*8+1 = 65.
            if (CondensingTemperature != 0D) {
                output.WriteRawTag(9);
                // WriteDouble emits the eight bytes of the IEEE 754 value in little-endian order,
                // which is the fixed 64-bit layout that wire type 1 requires.
                output.WriteDouble(CondensingTemperature);
            }
            if (EvaporatingTemperature != 0D) {
                output.WriteRawTag(17);
                output.WriteDouble(EvaporatingTemperature);
            }
            if (LiquidTemperature != 0D) {
                output.WriteRawTag(25);
                output.WriteDouble(LiquidTemperature);
            }
            if (MaximumRefrigerantPressureDrop != 0D) {
                output.WriteRawTag(33);
                output.WriteDouble(MaximumRefrigerantPressureDrop);
            }
            if (RefrigerantPressureDrop != 0D) {
                output.WriteRawTag(41);
                output.WriteDouble(RefrigerantPressureDrop);
            }
            if (RefrigerantTemperatureDrop != 0D) {
                output.WriteRawTag(49);
                output.WriteDouble(RefrigerantTemperatureDrop);
            }
            if (SubcoolingTemperature != 0D) {
                output.WriteRawTag(57);
                output.WriteDouble(SubcoolingTemperature);
            }
            if (SuperheatTemperature != 0D) {
                output.WriteRawTag(65);
                output.WriteDouble(SuperheatTemperature);
            }
            // Unknown fields come after all known fields, so data this class cannot interpret is
            // passed on rather than lost.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            // Must agree byte for byte with InternalWriteTo. Each non-zero field costs one tag
            // byte (any tag up to 127 fits in one varint byte) plus eight data bytes. For example,
            // with CondensingTemperature = 45.0, SuperheatTemperature = 5.0, all other fields 0
            // and no unknown fields, the size is 2 × 9 = 18.
            int size = 0;
            if (CondensingTemperature != 0D) {
                size += 1 + 8;
            }
            if (EvaporatingTemperature != 0D) {
                size += 1 + 8;
            }
            if (LiquidTemperature != 0D) {
                size += 1 + 8;
            }
            if (MaximumRefrigerantPressureDrop != 0D) {
                size += 1 + 8;
            }
            if (RefrigerantPressureDrop != 0D) {
                size += 1 + 8;
            }
            if (RefrigerantTemperatureDrop != 0D) {
                size += 1 + 8;
            }
            if (SubcoolingTemperature != 0D) {
                size += 1 + 8;
            }
            if (SuperheatTemperature != 0D) {
                size += 1 + 8;
            }
            if (_unknownFields != null) {
                // Adds the encoded length of the retained unknown fields, tags included, matching
                // what InternalWriteTo appends.
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(DXInfo other) {
            // A null source leaves this message unchanged rather than throwing.
            if (other == null) {
                return;
            }
            // Only non-zero values overwrite, so a 0 in other never clears a value here. Merging
            // other.CondensingTemperature = 0 into a message holding 40 keeps 40, while other = 35
            // replaces it. This gives the same result as parsing other's bytes on top of this
            // message, since zero fields are never written.
            if (other.CondensingTemperature != 0D) {
                CondensingTemperature = other.CondensingTemperature;
            }
            if (other.EvaporatingTemperature != 0D) {
                EvaporatingTemperature = other.EvaporatingTemperature;
            }
            if (other.LiquidTemperature != 0D) {
                LiquidTemperature = other.LiquidTemperature;
            }
            if (other.MaximumRefrigerantPressureDrop != 0D) {
                MaximumRefrigerantPressureDrop = other.MaximumRefrigerantPressureDrop;
            }
            if (other.RefrigerantPressureDrop != 0D) {
                RefrigerantPressureDrop = other.RefrigerantPressureDrop;
            }
            if (other.RefrigerantTemperatureDrop != 0D) {
                RefrigerantTemperatureDrop = other.RefrigerantTemperatureDrop;
            }
            if (other.SubcoolingTemperature != 0D) {
                SubcoolingTemperature = other.SubcoolingTemperature;
            }
            if (other.SuperheatTemperature != 0D) {
                SuperheatTemperature = other.SuperheatTemperature;
            }
            // Unknown fields from other are added to this message's set. The result is assigned
            // back because the helper returns the set to use, which matters when this message had
            // none yet.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // ReadRawMessage routes the stream to InternalMergeFrom. Existing values are kept
            // unless the input carries a replacement for them.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            // Reads tags until ReadTag returns 0, which marks the end of this message's input. If
            // a field appears more than once, the last value read wins.
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            // The low three bits of a tag are the wire type. Type 4 ends a group and cannot start
            // any field of this message, so reading stops there.
            if ((tag & 7) == 4) {
              // Abort on any end group tag.
              return;
            }
            switch(tag) {
                    // Any tag not matched below is stored in _unknownFields instead of being
                    // dropped or raising an error. This includes a known field number sent with
                    // another wire type: field 1 as a varint arrives as tag 8, not 9.
                    default:
                      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                      break;
                    // The case values are full tags, not field numbers. Tag 9 is field 1 with wire
                    // type 1, and each later case adds 8 for the next field number, up to 65 for
                    // field 8.
                    case 9: {
                      CondensingTemperature = input.ReadDouble();
                      break;
                    }
                    case 17: {
                      EvaporatingTemperature = input.ReadDouble();
                      break;
                    }
                    case 25: {
                      LiquidTemperature = input.ReadDouble();
                      break;
                    }
                    case 33: {
                      MaximumRefrigerantPressureDrop = input.ReadDouble();
                      break;
                    }
                    case 41: {
                      RefrigerantPressureDrop = input.ReadDouble();
                      break;
                    }
                    case 49: {
                      RefrigerantTemperatureDrop = input.ReadDouble();
                      break;
                    }
                    case 57: {
                      SubcoolingTemperature = input.ReadDouble();
                      break;
                    }
                    case 65: {
                      SuperheatTemperature = input.ReadDouble();
                      break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Message with six double fields numbered 1 to 6. Several fields share names with DXInfo
    /// fields but not numbers (MaximumRefrigerantPressureDrop is field 4 in DXInfo and field 2
    /// here), so parsing one type's bytes as the other would put values in the wrong fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class CondensingInfo : pb::IMessage<CondensingInfo>
        , pb::IBufferMessage
    {
        /// <summary>
        /// Shared parser whose factory gives each parse a new empty CondensingInfo to merge into.
        /// </summary>
        private static readonly pb::MessageParser<CondensingInfo> _parser = new pb::MessageParser<CondensingInfo>(() => new CondensingInfo());
        /// <summary>
        /// Stays null until a tag outside fields 1 to 6 is read, and then keeps that field so it is
        /// written out again.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<CondensingInfo> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Index 12 in the file descriptor's message list, one after DXInfo's 11. Like that
            // index, it has to follow the order of messages in the schema.
            get { return global::Performancedata.PerformanceDataReflection.Descriptor.MessageTypes[12]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public CondensingInfo() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public CondensingInfo(CondensingInfo other) : this() {
            // Copies the six doubles by value and clones the unknown-field set, so later changes
            // to the copy and to the original do not reach each other.
            condensingTemperature_ = other.condensingTemperature_;
            maximumRefrigerantPressureDrop_ = other.maximumRefrigerantPressureDrop_;
            refrigerantPressureDrop_ = other.refrigerantPressureDrop_;
            refrigerantTemperatureDrop_ = other.refrigerantTemperatureDrop_;
            subcoolingTemperature_ = other.subcoolingTemperature_;
            superheatTemperature_ = other.superheatTemperature_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public CondensingInfo Clone() {
            return new CondensingInfo(this);
        }

        /// <summary>Field number for the "condensing_temperature" field.</summary>
        public const int CondensingTemperatureFieldNumber = 1;
        /// <summary>
        /// As in DXInfo, 0 is the unset value and is never written to the wire.
        /// </summary>
        private double condensingTemperature_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double CondensingTemperature {
            get { return condensingTemperature_; }
            set {
                condensingTemperature_ = value;
            }
        }

        /// <summary>Field number for the "maximum_refrigerant_pressure_drop" field.</summary>
        public const int MaximumRefrigerantPressureDropFieldNumber = 2;
        private double maximumRefrigerantPressureDrop_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double MaximumRefrigerantPressureDrop {
            get { return maximumRefrigerantPressureDrop_; }
            set {
                maximumRefrigerantPressureDrop_ = value;
            }
        }

        /// <summary>Field number for the "refrigerant_pressure_drop" field.</summary>
        public const int RefrigerantPressureDropFieldNumber = 3;
        private double refrigerantPressureDrop_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double RefrigerantPressureDrop {
            get { return refrigerantPressureDrop_; }
            set {
                refrigerantPressureDrop_ = value;
            }
        }

        /// <summary>Field number for the "refrigerant_temperature_drop" field.</summary>
        public const int RefrigerantTemperatureDropFieldNumber = 4;
        private double refrigerantTemperatureDrop_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double RefrigerantTemperatureDrop {
            get { return refrigerantTemperatureDrop_; }
            set {
                refrigerantTemperatureDrop_ = value;
            }
        }

        /// <summary>Field number for the "subcooling_temperature" field.</summary>
        public const int SubcoolingTemperatureFieldNumber = 5;
        private double subcoolingTemperature_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double SubcoolingTemperature {
            get { return subcoolingTemperature_; }
            set {
                subcoolingTemperature_ = value;
            }
        }

        /// <summary>Field number for the "superheat_temperature" field.</summary>
        public const int SuperheatTemperatureFieldNumber = 6;
        private double superheatTemperature_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double SuperheatTemperature {
            get { return superheatTemperature_; }
            set {
                superheatTemperature_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            // Null or an object of another type, DXInfo included, comes out of the as-cast as null
            // and is therefore unequal.
            return Equals(other as CondensingInfo);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(CondensingInfo other) {
            // Null is unequal to this message, and the same reference is equal without any fields
            // being compared.
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Same bitwise comparison as in DXInfo, applied to the six fields in number order. NaN
            // matches an identical NaN, and 0.0 differs from -0.0.
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CondensingTemperature, other.CondensingTemperature)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MaximumRefrigerantPressureDrop, other.MaximumRefrigerantPressureDrop)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(RefrigerantPressureDrop, other.RefrigerantPressureDrop)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(RefrigerantTemperatureDrop, other.RefrigerantTemperatureDrop)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SubcoolingTemperature, other.SubcoolingTemperature)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SuperheatTemperature, other.SuperheatTemperature)) return false;
            // Retained unknown fields must also match for the messages to be equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            // Six non-zero fields are XORed into a seed of 1. An empty CondensingInfo hashes to 1,
            // the same as an empty DXInfo, which is allowed because the two types never compare
            // equal.
            int hash = 1;
            if (CondensingTemperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CondensingTemperature);
            if (MaximumRefrigerantPressureDrop != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MaximumRefrigerantPressureDrop);
            if (RefrigerantPressureDrop != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(RefrigerantPressureDrop);
            if (RefrigerantTemperatureDrop != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(RefrigerantTemperatureDrop);
            if (SubcoolingTemperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SubcoolingTemperature);
            if (SuperheatTemperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SuperheatTemperature);
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            // JSON text for diagnostics, which uses the descriptor at index 12 for field names.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // Encoding is done by InternalWriteTo, reached through WriteRawMessage.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Tags run from 9 to 49 in steps of 8 for fields 1 to 6.
            // MaximumRefrigerantPressureDrop is written under tag 17, which DXInfo uses for
            // EvaporatingTemperature. A zero or -0.0 value is skipped here as well.
            if (CondensingTemperature != 0D) {
                output.WriteRawTag(9);
                output.WriteDouble(CondensingTemperature);
            }
            if (MaximumRefrigerantPressureDrop != 0D) {
                output.WriteRawTag(17);
                output.WriteDouble(MaximumRefrigerantPressureDrop);
            }
            if (RefrigerantPressureDrop != 0D) {
                output.WriteRawTag(25);
                output.WriteDouble(RefrigerantPressureDrop);
            }
            if (RefrigerantTemperatureDrop != 0D) {
                output.WriteRawTag(33);
                output.WriteDouble(RefrigerantTemperatureDrop);
            }
            if (SubcoolingTemperature != 0D) {
                output.WriteRawTag(41);
                output.WriteDouble(SubcoolingTemperature);
            }
            if (SuperheatTemperature != 0D) {
                output.WriteRawTag(49);
                output.WriteDouble(SuperheatTemperature);
            }
            // Unknown fields are written last, after the six known fields.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            // Six fields at nine bytes each put the known-field size at no more than 54. For
            // example, a message holding only RefrigerantPressureDrop = 0.3 is 9 bytes.
            int size = 0;
            if (CondensingTemperature != 0D) {
                size += 1 + 8;
            }
            if (MaximumRefrigerantPressureDrop != 0D) {
                size += 1 + 8;
            }
            if (RefrigerantPressureDrop != 0D) {
                size += 1 + 8;
            }
            if (RefrigerantTemperatureDrop != 0D) {
                size += 1 + 8;
            }
            if (SubcoolingTemperature != 0D) {
                size += 1 + 8;
            }
            if (SuperheatTemperature != 0D) {
                size += 1 + 8;
            }
            // Adds the encoded length of the retained unknown fields so the total matches the
            // bytes InternalWriteTo produces.
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(CondensingInfo other) {
            // A null source is ignored and nothing changes.
            if (other == null) {
                return;
            }
            // Zero values in other leave this message's values in place. Merging a message with
            // only SuperheatTemperature = 6 changes that one field and keeps the other five.
            if (other.CondensingTemperature != 0D) {
                CondensingTemperature = other.CondensingTemperature;
            }
            if (other.MaximumRefrigerantPressureDrop != 0D) {
                MaximumRefrigerantPressureDrop = other.MaximumRefrigerantPressureDrop;
            }
            if (other.RefrigerantPressureDrop != 0D) {
                RefrigerantPressureDrop = other.RefrigerantPressureDrop;
            }
            if (other.RefrigerantTemperatureDrop != 0D) {
                RefrigerantTemperatureDrop = other.RefrigerantTemperatureDrop;
            }
            if (other.SubcoolingTemperature != 0D) {
                SubcoolingTemperature = other.SubcoolingTemperature;
            }
            if (other.SuperheatTemperature != 0D) {
                SuperheatTemperature = other.SuperheatTemperature;
            }
            // Unknown fields from both messages are combined, and the returned set is stored
            // because this message's own set may still be null.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // Hands the stream to InternalMergeFrom, which updates this instance in place.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            // Loops until ReadTag returns 0 at the end of input. A repeated tag overwrites the
            // earlier value.
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            if ((tag & 7) == 4) {
              // Abort on any end group tag.
              return;
            }
            switch(tag) {
                    // Any unmatched tag is stored as an unknown field. This includes field 2 sent
                    // as a varint (tag 16 instead of 17).
                    default:
                      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                      break;
                    // Tags 9 to 49 map to fields 1 to 6. Tags 57 and 65, which DXInfo reads as
                    // fields 7 and 8, fall to the default branch here and are kept as unknown
                    // fields.
                    case 9: {
                      CondensingTemperature = input.ReadDouble();
                      break;
                    }
                    case 17: {
                      MaximumRefrigerantPressureDrop = input.ReadDouble();
                      break;
                    }
                    case 25: {
                      RefrigerantPressureDrop = input.ReadDouble();
                      break;
                    }
                    case 33: {
                      RefrigerantTemperatureDrop = input.ReadDouble();
                      break;
                    }
                    case 41: {
                      SubcoolingTemperature = input.ReadDouble();
                      break;
                    }
                    case 49: {
                      SuperheatTemperature = input.ReadDouble();
                      break;
                    }
                }
            }
        }

    }

    #endregion

}

#endregion Designer generated code

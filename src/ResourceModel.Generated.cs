/*
 * Holds one resource as an immutable record: three required strings, an int-encoded Type, optional
 * state and timestamps, and seven arrays of child records. The class adds value equality, pretty
 * printing, and binary read/write delegates for the Rd protocol library. The constructor checks
 * each string and array argument for null, and the Read delegate also builds instances through
 * that constructor. Equals, GetHashCode and Print walk the same sixteen fields in the same order,
 * and Write emits them in the order Read consumes them, so adding or removing a field means
 * changing every one of these members together. For the array fields, serialization is handed off
 * to each element type's own Read and Write delegates.
 */
using System.Linq;

namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
    /// <summary>
    /// Because the class is sealed, the exact-type check in Equals(object) and the cast after it
    /// cannot be bypassed by a subclass.
    /// </summary>
    public sealed class ResourceModel : JetBrains.Rd.Base.IPrintable, System.IEquatable<ResourceModel>
    {
        public string Name {get; private set;}
        public ResourceType Type {get; private set;}
        public string DisplayName {get; private set;}
        public string Uid {get; private set;}
        /// <summary>
        /// State, StateStyle and the three timestamps are the only fields allowed to be empty. They
        /// are never null-checked, and an empty one adds 0 to the hash.
        /// </summary>
        public ResourceState? State {get; private set;}
        public ResourceStateStyle? StateStyle {get; private set;}
        public System.DateTime? CreatedAt {get; private set;}
        public System.DateTime? StartedAt {get; private set;}
        public System.DateTime? StoppedAt {get; private set;}
        /// <summary>
        /// The array properties expose the stored arrays themselves. The private setter blocks
        /// reassignment but not writes to elements, and such writes change what Equals, GetHashCode
        /// and Write see on an existing instance.
        /// </summary>
        public ResourceProperty[] Properties {get; private set;}
        public ResourceEnvironmentVariable[] Environment {get; private set;}
        public ResourceUrl[] Urls {get; private set;}
        public ResourceVolume[] Volumes {get; private set;}
        public ResourceHealthReport[] HealthReports {get; private set;}
        public ResourceCommand[] Commands {get; private set;}
        public ResourceRelationship[] Relationships {get; private set;}
        
        public ResourceModel(string name, ResourceType type, string displayName, string uid, ResourceState? state, ResourceStateStyle? stateStyle, System.DateTime? createdAt, System.DateTime? startedAt, System.DateTime? stoppedAt, ResourceProperty[] properties, ResourceEnvironmentVariable[] environment, ResourceUrl[] urls, ResourceVolume[] volumes, ResourceHealthReport[] healthReports, ResourceCommand[] commands, ResourceRelationship[] relationships)
        {
            // Each string and array parameter is checked before any property is set, so a null
            // throws ArgumentNullException naming the parameter and no half-filled instance
            // escapes. The type parameter and the nullable parameters are value types and need no
            // check.
            if (name == null) throw new System.ArgumentNullException("name");
            if (displayName == null) throw new System.ArgumentNullException("displayName");
            if (uid == null) throw new System.ArgumentNullException("uid");
            if (properties == null) throw new System.ArgumentNullException("properties");
            if (environment == null) throw new System.ArgumentNullException("environment");
            if (urls == null) throw new System.ArgumentNullException("urls");
            if (volumes == null) throw new System.ArgumentNullException("volumes");
            if (healthReports == null) throw new System.ArgumentNullException("healthReports");
            if (commands == null) throw new System.ArgumentNullException("commands");
            if (relationships == null) throw new System.ArgumentNullException("relationships");
            Name = name;
            Type = type;
            DisplayName = displayName;
            Uid = uid;
            State = state;
            StateStyle = stateStyle;
            CreatedAt = createdAt;
            StartedAt = startedAt;
            StoppedAt = stoppedAt;
            // Arrays are stored as passed, not copied, so the caller and the model share them from
            // here on.
            Properties = properties;
            Environment = environment;
            Urls = urls;
            Volumes = volumes;
            HealthReports = healthReports;
            Commands = commands;
            Relationships = relationships;
        }
        
        /// <summary>
        /// Supports positional deconstruction such as var (name, type, _, uid, ...) = model. The
        /// out values are the stored references, so the arrays handed back are the model's own.
        /// </summary>
        public void  Deconstruct(out string name, out ResourceType type, out string displayName, out string uid, out ResourceState? state, out ResourceStateStyle? stateStyle, out System.DateTime? createdAt, out System.DateTime? startedAt, out System.DateTime? stoppedAt, out ResourceProperty[] properties, out ResourceEnvironmentVariable[] environment, out ResourceUrl[] urls, out ResourceVolume[] volumes, out ResourceHealthReport[] healthReports, out ResourceCommand[] commands, out ResourceRelationship[] relationships)
        {
            name = this.Name;
            type = this.Type;
            displayName = this.DisplayName;
            uid = this.Uid;
            state = this.State;
            stateStyle = this.StateStyle;
            createdAt = this.CreatedAt;
            startedAt = this.StartedAt;
            stoppedAt = this.StoppedAt;
            properties = this.Properties;
            environment = this.Environment;
            urls = this.Urls;
            volumes = this.Volumes;
            healthReports = this.HealthReports;
            commands = this.Commands;
            relationships = this.Relationships;
        }
        
        /// <summary>
        /// Returns false for null or for any object not of exactly this runtime type, so no cast
        /// exception can occur. Otherwise it defers to the typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (object.ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((ResourceModel) obj);
        }
        
        public bool Equals(ResourceModel other)
        {
            if (other == null) return false;
            if (object.ReferenceEquals(this, other)) return true;
            // Strings and Type are compared with ==, which compares string contents. The nullable
            // fields go through object.Equals, where two empty values are equal and an empty value
            // never equals a present one. SequenceEqual requires the arrays to match element by
            // element in the same order, so the same URLs listed in another order make two models
            // unequal.
            return Name == other.Name && Type == other.Type && DisplayName == other.DisplayName && Uid == other.Uid && object.Equals(State, other.State) && object.Equals(StateStyle, other.StateStyle) && object.Equals(CreatedAt, other.CreatedAt) && object.Equals(StartedAt, other.StartedAt) && object.Equals(StoppedAt, other.StoppedAt) && Properties.SequenceEqual(other.Properties) && Environment.SequenceEqual(other.Environment) && Urls.SequenceEqual(other.Urls) && Volumes.SequenceEqual(other.Volumes) && HealthReports.SequenceEqual(other.HealthReports) && Commands.SequenceEqual(other.Commands) && Relationships.SequenceEqual(other.Relationships);
        }
        
        public override int GetHashCode()
        {
            // Folds each field into a running value as hash * 31 + fieldHash, starting from 0 and
            // following the field order of Equals. For example, two fields hashing to 3 and 4 give
            // (0*31+3)*31+4 = 97. The unchecked block lets the multiply wrap on overflow instead
            // of throwing in a checked build.
            int hash = 0;
            unchecked
            {
                // On runtimes that randomize string hashing this value can differ between
                // processes, so it only suits in-memory lookups.
                hash = hash * 31 + Name.GetHashCode();
                hash = hash * 31 + (int) Type;
                hash = hash * 31 + DisplayName.GetHashCode();
                hash = hash * 31 + Uid.GetHashCode();
                // An empty State and a State whose underlying value is 0 both add 0. This only
                // costs a collision, because Equals still tells them apart.
                hash = hash * 31 + (State.HasValue ? (int) State.Value : 0);
                hash = hash * 31 + (StateStyle.HasValue ? (int) StateStyle.Value : 0);
                // When a DateTime? has a value, its GetHashCode returns the hash of the wrapped
                // DateTime.
                hash = hash * 31 + (CreatedAt.HasValue ? CreatedAt.GetHashCode() : 0);
                hash = hash * 31 + (StartedAt.HasValue ? StartedAt.GetHashCode() : 0);
                hash = hash * 31 + (StoppedAt.HasValue ? StoppedAt.GetHashCode() : 0);
                // ContentHashCode is paired with the SequenceEqual checks in Equals. A change to
                // how either side treats the arrays must be mirrored on the other so that equal
                // models keep equal hashes.
                hash = hash * 31 + JetBrains.Collections.CollectionEx.ContentHashCode(Properties);
                hash = hash * 31 + JetBrains.Collections.CollectionEx.ContentHashCode(Environment);
                hash = hash * 31 + JetBrains.Collections.CollectionEx.ContentHashCode(Urls);
                hash = hash * 31 + JetBrains.Collections.CollectionEx.ContentHashCode(Volumes);
                hash = hash * 31 + JetBrains.Collections.CollectionEx.ContentHashCode(HealthReports);
                hash = hash * 31 + JetBrains.Collections.CollectionEx.ContentHashCode(Commands);
                hash = hash * 31 + JetBrains.Collections.CollectionEx.ContentHashCode(Relationships);
            }
            return hash;
        }
        
        /// <summary>
        /// Writes a header line, then one "fieldName = value" line per field in an indented
        /// section, then a closing parenthesis. There is no trailing newline, so an enclosing
        /// printer can continue on the same line.
        /// </summary>
        public void Print(JetBrains.Rd.Util.PrettyPrinter printer)
        {
            printer.Println("ResourceModel (");
            // Disposing the indent cookie at the end of the using block ends the extra indentation
            // before the closing parenthesis is printed.
            using (printer.IndentCookie())
            {
                // Labels use the camel-case constructor parameter names, not the property names.
                printer.Print("name = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Name, printer);
                printer.Println();
                printer.Print("type = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Type, printer);
                printer.Println();
                printer.Print("displayName = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(DisplayName, printer);
                printer.Println();
                printer.Print("uid = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Uid, printer);
                printer.Println();
                printer.Print("state = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(State, printer);
                printer.Println();
                printer.Print("stateStyle = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(StateStyle, printer);
                printer.Println();
                printer.Print("createdAt = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(CreatedAt, printer);
                printer.Println();
                printer.Print("startedAt = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(StartedAt, printer);
                printer.Println();
                printer.Print("stoppedAt = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(StoppedAt, printer);
                printer.Println();
                printer.Print("properties = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Properties, printer);
                printer.Println();
                printer.Print("environment = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Environment, printer);
                printer.Println();
                printer.Print("urls = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Urls, printer);
                printer.Println();
                printer.Print("volumes = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Volumes, printer);
                printer.Println();
                printer.Print("healthReports = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(HealthReports, printer);
                printer.Println();
                printer.Print("commands = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Commands, printer);
                printer.Println();
                printer.Print("relationships = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Relationships, printer);
                printer.Println();
            }
            printer.Print(")");
        }
        
        public override string ToString()
        {
            // Reuses Print through a SingleLinePrettyPrinter, so the text lists the same fields in
            // the same order as the multi-line form.
            JetBrains.Rd.Util.SingleLinePrettyPrinter printer = new JetBrains.Rd.Util.SingleLinePrettyPrinter();
            Print(printer);
            return printer.ToString();
        }
        
        #region Serializer
        /// <summary>
        /// Reads fields in exactly the order Write emits them: name, the int for type, displayName
        /// and uid, then the nullable enums and timestamps, then the seven arrays. Reordering only
        /// one side shifts every later field and misreads the stream. The helper readers declared
        /// below are looked up by name when the lambda runs, so declaring them after Read works.
        /// </summary>
        public static JetBrains.Rd.CtxReadDelegate<ResourceModel> Read = (JetBrains.Rd.SerializationCtx ctx, JetBrains.Serialization.UnsafeReader reader) =>
        {
            string name = reader.ReadString();
            // The int is cast with no range check, so a value matching no named ResourceType
            // member still yields a model.
            var type = (ResourceType) reader.ReadInt();
            string displayName = reader.ReadString();
            string uid = reader.ReadString();
            ResourceState? state = ReadResourceStateNullable(ctx, reader);
            ResourceStateStyle? stateStyle = ReadResourceStateStyleNullable(ctx, reader);
            System.DateTime? createdAt = ReadDateTimeNullable(ctx, reader);
            System.DateTime? startedAt = ReadDateTimeNullable(ctx, reader);
            System.DateTime? stoppedAt = ReadDateTimeNullable(ctx, reader);
            ResourceProperty[] properties = ReadResourcePropertyArray(ctx, reader);
            ResourceEnvironmentVariable[] environment = ReadResourceEnvironmentVariableArray(ctx, reader);
            ResourceUrl[] urls = ReadResourceUrlArray(ctx, reader);
            ResourceVolume[] volumes = ReadResourceVolumeArray(ctx, reader);
            ResourceHealthReport[] healthReports = ReadResourceHealthReportArray(ctx, reader);
            ResourceCommand[] commands = ReadResourceCommandArray(ctx, reader);
            ResourceRelationship[] relationships = ReadResourceRelationshipArray(ctx, reader);
            // If any string or array read back is null, the constructor throws
            // ArgumentNullException here instead of returning a partial model.
            ResourceModel _result = new ResourceModel(name, type, displayName, uid, state, stateStyle, createdAt, startedAt, stoppedAt, properties, environment, urls, volumes, healthReports, commands, relationships);
            return _result;
        };
        
        /// <summary>
        /// Each helper is built once during static initialization. NullableStruct wraps a plain
        /// enum or DateTime reader so an absent value reads back as null.
        /// </summary>
        public static JetBrains.Rd.CtxReadDelegate<ResourceState?> ReadResourceStateNullable = JetBrains.Rd.Impl.SerializersEx.NullableStruct(JetBrains.Rd.Impl.Serializers.ReadEnum<ResourceState>);
        
        public static JetBrains.Rd.CtxReadDelegate<ResourceStateStyle?> ReadResourceStateStyleNullable = JetBrains.Rd.Impl.SerializersEx.NullableStruct(JetBrains.Rd.Impl.Serializers.ReadEnum<ResourceStateStyle>);
        
        public static JetBrains.Rd.CtxReadDelegate<System.DateTime?> ReadDateTimeNullable = JetBrains.Rd.Impl.SerializersEx.NullableStruct<System.DateTime>(JetBrains.Rd.Impl.Serializers.ReadDateTime);
        
        /// <summary>
        /// Static initializers run in textual order, and Array receives the value
        /// ResourceProperty.Read holds at that moment, after ResourceProperty's own static fields
        /// have been initialized. Reassigning ResourceProperty.Read later does not change this
        /// reader.
        /// </summary>
        public static JetBrains.Rd.CtxReadDelegate<ResourceProperty[]> ReadResourcePropertyArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceProperty.Read);
        
        public static JetBrains.Rd.CtxReadDelegate<ResourceEnvironmentVariable[]> ReadResourceEnvironmentVariableArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceEnvironmentVariable.Read);
        
        public static JetBrains.Rd.CtxReadDelegate<ResourceUrl[]> ReadResourceUrlArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceUrl.Read);
        
        public static JetBrains.Rd.CtxReadDelegate<ResourceVolume[]> ReadResourceVolumeArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceVolume.Read);
        
        public static JetBrains.Rd.CtxReadDelegate<ResourceHealthReport[]> ReadResourceHealthReportArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceHealthReport.Read);
        
        public static JetBrains.Rd.CtxReadDelegate<ResourceCommand[]> ReadResourceCommandArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceCommand.Read);
        
        public static JetBrains.Rd.CtxReadDelegate<ResourceRelationship[]> ReadResourceRelationshipArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceRelationship.Read);
        
        
        /// <summary>
        /// Mirrors Read field for field. The value is dereferenced directly, so a null model throws
        /// NullReferenceException. Each array is written through a helper built from the element
        /// type's Write delegate.
        /// </summary>
        public static JetBrains.Rd.CtxWriteDelegate<ResourceModel> Write = (JetBrains.Rd.SerializationCtx ctx, JetBrains.Serialization.UnsafeWriter writer, ResourceModel value) =>
        {
            writer.Write(value.Name);
            // Type goes out as its int value, the form Read casts back.
            writer.Write((int) value.Type);
            writer.Write(value.DisplayName);
            writer.Write(value.Uid);
            WriteResourceStateNullable(ctx, writer, value.State);
            WriteResourceStateStyleNullable(ctx, writer, value.StateStyle);
            WriteDateTimeNullable(ctx, writer, value.CreatedAt);
            WriteDateTimeNullable(ctx, writer, value.StartedAt);
            WriteDateTimeNullable(ctx, writer, value.StoppedAt);
            WriteResourcePropertyArray(ctx, writer, value.Properties);
            WriteResourceEnvironmentVariableArray(ctx, writer, value.Environment);
            WriteResourceUrlArray(ctx, writer, value.Urls);
            WriteResourceVolumeArray(ctx, writer, value.Volumes);
            WriteResourceHealthReportArray(ctx, writer, value.HealthReports);
            WriteResourceCommandArray(ctx, writer, value.Commands);
            WriteResourceRelationshipArray(ctx, writer, value.Relationships);
        };
        
        /// <summary>
        /// Built from WriteEnum wrapped by NullableStruct, matching the ReadEnum-based readers
        /// above so each nullable enum round-trips.
        /// </summary>
        public static JetBrains.Rd.CtxWriteDelegate<ResourceState?> WriteResourceStateNullable = JetBrains.Rd.Impl.SerializersEx.NullableStruct<ResourceState>(JetBrains.Rd.Impl.Serializers.WriteEnum<ResourceState>);
        
        public static JetBrains.Rd.CtxWriteDelegate<ResourceStateStyle?> WriteResourceStateStyleNullable = JetBrains.Rd.Impl.SerializersEx.NullableStruct<ResourceStateStyle>(JetBrains.Rd.Impl.Serializers.WriteEnum<ResourceStateStyle>);
        
        public static JetBrains.Rd.CtxWriteDelegate<System.DateTime?> WriteDateTimeNullable = JetBrains.Rd.Impl.SerializersEx.NullableStruct<System.DateTime>(JetBrains.Rd.Impl.Serializers.WriteDateTime);
        
        /// <summary>
        /// Like the array readers, these capture the element Write delegates' values during static
        /// initialization, so the element types' Write fields must already be set by then.
        /// </summary>
        public static JetBrains.Rd.CtxWriteDelegate<ResourceProperty[]> WriteResourcePropertyArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceProperty.Write);
        
        public static JetBrains.Rd.CtxWriteDelegate<ResourceEnvironmentVariable[]> WriteResourceEnvironmentVariableArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceEnvironmentVariable.Write);
        
        public static JetBrains.Rd.CtxWriteDelegate<ResourceUrl[]> WriteResourceUrlArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceUrl.Write);
        
        public static JetBrains.Rd.CtxWriteDelegate<ResourceVolume[]> WriteResourceVolumeArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceVolume.Write);
        
        public static JetBrains.Rd.CtxWriteDelegate<ResourceHealthReport[]> WriteResourceHealthReportArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceHealthReport.Write);
        
        public static JetBrains.Rd.CtxWriteDelegate<ResourceCommand[]> WriteResourceCommandArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceCommand.Write);
        
        public static JetBrains.Rd.CtxWriteDelegate<ResourceRelationship[]> WriteResourceRelationshipArray = JetBrains.Rd.Impl.SerializersEx.Array(ResourceRelationship.Write);
        #endregion
    }
}

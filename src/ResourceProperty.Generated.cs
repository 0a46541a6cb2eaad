/*
 * Holds one named property of a resource, where only Name is required and DisplayName, Value and
 * IsSensitive may be absent. It provides value equality, pretty printing and Rd read/write
 * delegates. Read and Write send the optional fields through null-aware string and bool
 * serializers. Read rebuilds instances through the constructor, so the Name check also applies to
 * deserialized data.
 */
namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
    public sealed class ResourceProperty : JetBrains.Rd.Base.IPrintable, System.IEquatable<ResourceProperty>
    {
        public string Name {get; private set;}
        public string DisplayName {get; private set;}
        public string Value {get; private set;}
        public bool? IsSensitive {get; private set;}
        
        public ResourceProperty(string name, string displayName, string value, bool? isSensitive)
        {
            // Only name is checked. A null displayName or value is stored as null, and isSensitive
            // may be empty.
            if (name == null) throw new System.ArgumentNullException("name");
            Name = name;
            DisplayName = displayName;
            Value = value;
            IsSensitive = isSensitive;
        }
        
        public void  Deconstruct(out string name, out string displayName, out string value, out bool? isSensitive)
        {
            name = this.Name;
            displayName = this.DisplayName;
            value = this.Value;
            isSensitive = this.IsSensitive;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (object.ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((ResourceProperty) obj);
        }
        
        public bool Equals(ResourceProperty other)
        {
            if (other == null) return false;
            if (object.ReferenceEquals(this, other)) return true;
            // With object.Equals, two null strings count as equal and a null never equals a
            // present string. An empty IsSensitive differs from both true and false.
            return Name == other.Name && object.Equals(DisplayName, other.DisplayName) && object.Equals(Value, other.Value) && object.Equals(IsSensitive, other.IsSensitive);
        }
        
        public override int GetHashCode()
        {
            // A null string or empty IsSensitive adds 0, matching the null-tolerant Equals. For
            // example, Name hashing to 5, a null DisplayName, Value hashing to 2 and IsSensitive
            // true gives ((5*31+0)*31+2)*31+1 = 149018.
            int hash = 0;
            unchecked
            {
                hash = hash * 31 + Name.GetHashCode();
                hash = hash * 31 + (DisplayName != null ? DisplayName.GetHashCode() : 0);
                hash = hash * 31 + (Value != null ? Value.GetHashCode() : 0);
                hash = hash * 31 + (IsSensitive.HasValue ? IsSensitive.GetHashCode() : 0);
            }
            return hash;
        }
        
        public void Print(JetBrains.Rd.Util.PrettyPrinter printer)
        {
            printer.Println("ResourceProperty (");
            using (printer.IndentCookie())
            {
                printer.Print("name = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Name, printer);
                printer.Println();
                printer.Print("displayName = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(DisplayName, printer);
                printer.Println();
                printer.Print("value = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Value, printer);
                printer.Println();
                printer.Print("isSensitive = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(IsSensitive, printer);
                printer.Println();
            }
            printer.Print(")");
        }
        
        public override string ToString()
        {
            JetBrains.Rd.Util.SingleLinePrettyPrinter printer = new JetBrains.Rd.Util.SingleLinePrettyPrinter();
            Print(printer);
            return printer.ToString();
        }
        
        #region Serializer
        /// <summary>
        /// Name is read as a plain string and the three optional fields use the nullable readers,
        /// in the order Write uses. The two sides must change together.
        /// </summary>
        public static JetBrains.Rd.CtxReadDelegate<ResourceProperty> Read = (JetBrains.Rd.SerializationCtx ctx, JetBrains.Serialization.UnsafeReader reader) =>
        {
            string name = reader.ReadString();
            string displayName = ReadStringNullable(ctx, reader);
            string value = ReadStringNullable(ctx, reader);
            bool? isSensitive = ReadBoolNullable(ctx, reader);
            ResourceProperty _result = new ResourceProperty(name, displayName, value, isSensitive);
            return _result;
        };
        
        /// <summary>
        /// NullableClass wraps ReadString so an absent string comes back as null. NullableStruct
        /// does the same for bool?.
        /// </summary>
        public static JetBrains.Rd.CtxReadDelegate<string> ReadStringNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass(JetBrains.Rd.Impl.Serializers.ReadString);
        
        public static JetBrains.Rd.CtxReadDelegate<bool?> ReadBoolNullable = JetBrains.Rd.Impl.SerializersEx.NullableStruct(JetBrains.Rd.Impl.Serializers.ReadBool);
        
        
        public static JetBrains.Rd.CtxWriteDelegate<ResourceProperty> Write = (JetBrains.Rd.SerializationCtx ctx, JetBrains.Serialization.UnsafeWriter writer, ResourceProperty value) =>
        {
            // Name is written without a null marker, which relies on the constructor having
            // forbidden null for it.
            writer.Write(value.Name);
            WriteStringNullable(ctx, writer, value.DisplayName);
            WriteStringNullable(ctx, writer, value.Value);
            WriteBoolNullable(ctx, writer, value.IsSensitive);
        };
        
        public static JetBrains.Rd.CtxWriteDelegate<string> WriteStringNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass(JetBrains.Rd.Impl.Serializers.WriteString);
        
        public static JetBrains.Rd.CtxWriteDelegate<bool?> WriteBoolNullable = JetBrains.Rd.Impl.SerializersEx.NullableStruct(JetBrains.Rd.Impl.Serializers.WriteBool);
        #endregion
    }
}

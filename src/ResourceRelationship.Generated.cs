/*
 * Pairs two required strings, ResourceName and Type, as one relationship entry of a resource. It
 * provides value equality, pretty printing and Rd read/write delegates. The delegates send the two
 * strings in the same order, and Read rebuilds through the null-checking constructor.
 */
namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
    public sealed class ResourceRelationship : JetBrains.Rd.Base.IPrintable, System.IEquatable<ResourceRelationship>
    {
        public string ResourceName {get; private set;}
        public string Type {get; private set;}
        
        public ResourceRelationship(string resourceName, string type)
        {
            // A null in either argument throws ArgumentNullException before anything is assigned.
            if (resourceName == null) throw new System.ArgumentNullException("resourceName");
            if (type == null) throw new System.ArgumentNullException("type");
            ResourceName = resourceName;
            Type = type;
        }
        
        public void  Deconstruct(out string resourceName, out string type)
        {
            resourceName = this.ResourceName;
            type = this.Type;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (object.ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((ResourceRelationship) obj);
        }
        
        public bool Equals(ResourceRelationship other)
        {
            if (other == null) return false;
            if (object.ReferenceEquals(this, other)) return true;
            // String == compares by content and is case-sensitive, so entries that differ only in
            // letter case are unequal.
            return ResourceName == other.ResourceName && Type == other.Type;
        }
        
        public override int GetHashCode()
        {
            // With ResourceName hashing to 2 and Type to 5, the result is (0*31+2)*31+5 = 67.
            // Order matters, since swapping the two lines gives 5*31+2 = 157.
            int hash = 0;
            unchecked
            {
                hash = hash * 31 + ResourceName.GetHashCode();
                hash = hash * 31 + Type.GetHashCode();
            }
            return hash;
        }
        
        public void Print(JetBrains.Rd.Util.PrettyPrinter printer)
        {
            printer.Println("ResourceRelationship (");
            using (printer.IndentCookie())
            {
                printer.Print("resourceName = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(ResourceName, printer);
                printer.Println();
                printer.Print("type = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Type, printer);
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
        /// Both strings are read with plain ReadString, with no null marker, matching Write. A null
        /// read back would be rejected by the constructor.
        /// </summary>
        public static JetBrains.Rd.CtxReadDelegate<ResourceRelationship> Read = (JetBrains.Rd.SerializationCtx ctx, JetBrains.Serialization.UnsafeReader reader) =>
        {
            string resourceName = reader.ReadString();
            string type = reader.ReadString();
            ResourceRelationship _result = new ResourceRelationship(resourceName, type);
            return _result;
        };
        
        /// <summary>
        /// The value is dereferenced without a check, so a null entry throws
        /// NullReferenceException. ResourceName goes first, as Read expects.
        /// </summary>
        public static JetBrains.Rd.CtxWriteDelegate<ResourceRelationship> Write = (JetBrains.Rd.SerializationCtx ctx, JetBrains.Serialization.UnsafeWriter writer, ResourceRelationship value) =>
        {
            writer.Write(value.ResourceName);
            writer.Write(value.Type);
        };
        #endregion
    }
}

/*
 * Holds one URL entry of a resource: a required name, a required full URL string and an IsInternal
 * flag. It provides value equality, pretty printing and Rd read/write delegates. Read and Write
 * move the three fields in the same order, and Read goes through the constructor, so null strings
 * are rejected there too.
 */
namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
    public sealed class ResourceUrl : JetBrains.Rd.Base.IPrintable, System.IEquatable<ResourceUrl>
    {
        public string Name {get; private set;}
        public string FullUrl {get; private set;}
        public bool IsInternal {get; private set;}
        
        public ResourceUrl(string name, string fullUrl, bool isInternal)
        {
            if (name == null) throw new System.ArgumentNullException("name");
            if (fullUrl == null) throw new System.ArgumentNullException("fullUrl");
            Name = name;
            // The URL string is stored as given, and nothing here parses or validates its format.
            FullUrl = fullUrl;
            IsInternal = isInternal;
        }
        
        public void  Deconstruct(out string name, out string fullUrl, out bool isInternal)
        {
            name = this.Name;
            fullUrl = this.FullUrl;
            isInternal = this.IsInternal;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (object.ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((ResourceUrl) obj);
        }
        
        public bool Equals(ResourceUrl other)
        {
            if (other == null) return false;
            if (object.ReferenceEquals(this, other)) return true;
            // All three fields take part, so the same URL with a different IsInternal flag counts
            // as a different entry.
            return Name == other.Name && FullUrl == other.FullUrl && IsInternal == other.IsInternal;
        }
        
        public override int GetHashCode()
        {
            // bool.GetHashCode gives 1 for true and 0 for false. With Name hashing to 1 and
            // FullUrl to 2, an internal URL hashes to ((0*31+1)*31+2)*31+1 = 1024, and the same
            // URL not marked internal hashes to 1023.
            int hash = 0;
            unchecked
            {
                hash = hash * 31 + Name.GetHashCode();
                hash = hash * 31 + FullUrl.GetHashCode();
                hash = hash * 31 + IsInternal.GetHashCode();
            }
            return hash;
        }
        
        public void Print(JetBrains.Rd.Util.PrettyPrinter printer)
        {
            printer.Println("ResourceUrl (");
            using (printer.IndentCookie())
            {
                printer.Print("name = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(Name, printer);
                printer.Println();
                printer.Print("fullUrl = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(FullUrl, printer);
                printer.Println();
                printer.Print("isInternal = ");
                JetBrains.Rd.Base.PrintableEx.PrintEx(IsInternal, printer);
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
        public static JetBrains.Rd.CtxReadDelegate<ResourceUrl> Read = (JetBrains.Rd.SerializationCtx ctx, JetBrains.Serialization.UnsafeReader reader) =>
        {
            // Reads name, fullUrl and then isInternal as a plain bool. This order must match
            // Write, or the flag byte would be read as part of a string.
            string name = reader.ReadString();
            string fullUrl = reader.ReadString();
            bool isInternal = reader.ReadBool();
            ResourceUrl _result = new ResourceUrl(name, fullUrl, isInternal);
            return _result;
        };
        
        /// <summary>
        /// The value is dereferenced without a check, so a null entry throws
        /// NullReferenceException. The flag uses the bool overload that Read's ReadBool reads back.
        /// </summary>
        public static JetBrains.Rd.CtxWriteDelegate<ResourceUrl> Write = (JetBrains.Rd.SerializationCtx ctx, JetBrains.Serialization.UnsafeWriter writer, ResourceUrl value) =>
        {
            writer.Write(value.Name);
            writer.Write(value.FullUrl);
            writer.Write(value.IsInternal);
        };
        #endregion
    }
}

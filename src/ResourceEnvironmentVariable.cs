/*
 * Holds one environment variable as a required key and a possibly null value, for transfer over an
 * Rd protocol connection. The constructor rejects only a null key. A null value is kept as it is,
 * and equality treats it as different from an empty string. Write sends the key as a plain string
 * and the value through a null-aware serializer, and Read decodes them in the same order before
 * calling the constructor.
 */
using JetBrains.Collections.Viewable;
using JetBrains.Lifetimes;
using JetBrains.Rd;
using JetBrains.Rd.Base;
using JetBrains.Rd.Impl;
using JetBrains.Rd.Tasks;
using JetBrains.Rd.Util;
using JetBrains.Serialization;
using System;

namespace JetBrains.Rider.Aspire.SessionHost.Generated {
  public sealed class ResourceEnvironmentVariable : IPrintable, IEquatable<ResourceEnvironmentVariable> {
    public string Key { get; private set; }
    public string Value { get; private set; } // Nullable
    
    public ResourceEnvironmentVariable(string key, string value) {
      if (key == null) throw new System.ArgumentNullException("key");
      
      Key = key;
      Value = value;
    }
    
    public void Deconstruct(out string key, out string value) {
      key = Key;
      value = Value;
    }
    
    
    public override bool Equals(object obj) {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false;
      return Equals((ResourceEnvironmentVariable) obj);
    }

    public bool Equals(ResourceEnvironmentVariable other) {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      
      // Key uses the ordinal string ==, while Value uses static Equals, so two null values match
      // and a null never matches an empty string.
      return Key == other.Key && Equals(Value, other.Value);
    }
    
    public override int GetHashCode() {
      unchecked {
        var hash = 0;
        hash = hash * 31 + Key.GetHashCode();
        // A null value contributes 0 here; the key term needs no check because the constructor
        // guarantees the key is set.
        hash = hash * 31 + (Value != null ? Value.GetHashCode() : 0);
        return hash;
      }
    }
    public void Print(PrettyPrinter printer) {
      printer.Println("ResourceEnvironmentVariable (");
      using (printer.IndentCookie()) {
        printer.Print("key = ");
        Key.PrintEx(printer);
        printer.Println();
        printer.Print("value = ");
        Value.PrintEx(printer);
        printer.Println();
      }
      printer.Print(")");
    }
    
    public override string ToString() {
      var printer = new SingleLinePrettyPrinter();
      Print(printer);
      return printer.ToString();
    }
    
    public static CtxReadDelegate<ResourceEnvironmentVariable> Read = (ctx, reader) => {
      var key = reader.ReadString();
      var value = ReadStringNullable(ctx, reader);
      var result = new ResourceEnvironmentVariable(key, value);
      return result;
    };
    /// <summary>
    /// Assigned after Read in textual order, which is fine because Read looks this delegate up only
    /// when it is invoked.
    /// </summary>
    public static CtxReadDelegate<string> ReadStringNullable = SerializersEx.NullableClass(Serializers.ReadString);
    
    public static CtxWriteDelegate<ResourceEnvironmentVariable> Write = (ctx, writer, value) => {
      writer.Write(value.Key);
      WriteStringNullable(ctx, writer, value.Value);
    }
    ;
    public static CtxWriteDelegate<string> WriteStringNullable = SerializersEx.NullableClass(Serializers.WriteString);
  }
}

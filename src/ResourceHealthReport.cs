/*
 * Carries one health check result for a resource: an optional status plus a key, a description and
 * exception text. The status is a nullable enum and is the only field allowed to be missing. The
 * constructor throws if any of the three strings is null, so exception text must be supplied even
 * when there is nothing to report. Status is serialized first through a nullable enum serializer
 * and then the three strings in order, and Read passes them back through the constructor.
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
  public sealed class ResourceHealthReport : IPrintable, IEquatable<ResourceHealthReport> {
    public ResourceHealthStatus? Status { get; private set; }
    public string Key { get; private set; }
    public string Description { get; private set; }
    public string Exception { get; private set; }
    
    public ResourceHealthReport(ResourceHealthStatus? status, string key, string description, string exception) {
      if (key == null) throw new System.ArgumentNullException("key");
      if (description == null) throw new System.ArgumentNullException("description");
      if (exception == null) throw new System.ArgumentNullException("exception");
      
      Status = status;
      Key = key;
      Description = description;
      Exception = exception;
    }
    
    public void Deconstruct(out ResourceHealthStatus? status, out string key, out string description, out string exception) {
      status = Status;
      key = Key;
      description = Description;
      exception = Exception;
    }
    
    
    public override bool Equals(object obj) {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false;
      return Equals((ResourceHealthReport) obj);
    }

    public bool Equals(ResourceHealthReport other) {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      
      // The static Equals boxes both nullable statuses, so two missing statuses are equal and a
      // missing status never equals a set one.
      return Equals(Status, other.Status) && Key == other.Key && Description == other.Description && Exception == other.Exception;
    }
    
    public override int GetHashCode() {
      unchecked {
        var hash = 0;
        // A missing status adds 0, the same as a status whose underlying value is 0. Equals still
        // tells the two apart, so only their hashes coincide.
        hash = hash * 31 + (Status.HasValue ? (int) Status.Value : 0);
        hash = hash * 31 + Key.GetHashCode();
        hash = hash * 31 + Description.GetHashCode();
        hash = hash * 31 + Exception.GetHashCode();
        return hash;
      }
    }
    public void Print(PrettyPrinter printer) {
      printer.Println("ResourceHealthReport (");
      using (printer.IndentCookie()) {
        printer.Print("status = ");
        Status.PrintEx(printer);
        printer.Println();
        printer.Print("key = ");
        Key.PrintEx(printer);
        printer.Println();
        printer.Print("description = ");
        Description.PrintEx(printer);
        printer.Println();
        printer.Print("exception = ");
        Exception.PrintEx(printer);
        printer.Println();
      }
      printer.Print(")");
    }
    
    public override string ToString() {
      var printer = new SingleLinePrettyPrinter();
      Print(printer);
      return printer.ToString();
    }
    
    public static CtxReadDelegate<ResourceHealthReport> Read = (ctx, reader) => {
      var status = ReadResourceHealthStatusNullable(ctx, reader);
      var key = reader.ReadString();
      var description = reader.ReadString();
      var exception = reader.ReadString();
      var result = new ResourceHealthReport(status, key, description, exception);
      return result;
    };
    /// <summary>
    /// Wraps the enum reader so the status can arrive as absent; this field uses ReadEnum rather
    /// than an int cast.
    /// </summary>
    public static CtxReadDelegate<ResourceHealthStatus?> ReadResourceHealthStatusNullable = SerializersEx.NullableStruct<ResourceHealthStatus>(Serializers.ReadEnum<ResourceHealthStatus>);
    
    public static CtxWriteDelegate<ResourceHealthReport> Write = (ctx, writer, value) => {
      // Status comes first on the wire, matching the first read in Read; moving it would break
      // decoding of the three strings that follow.
      WriteResourceHealthStatusNullable(ctx, writer, value.Status);
      writer.Write(value.Key);
      writer.Write(value.Description);
      writer.Write(value.Exception);
    }
    ;
    public static CtxWriteDelegate<ResourceHealthStatus?> WriteResourceHealthStatusNullable = SerializersEx.NullableStruct<ResourceHealthStatus>(Serializers.WriteEnum<ResourceHealthStatus>);
  }
}

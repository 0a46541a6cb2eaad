/*
 * Reports the outcome of a session-deletion request as an optional session id and an optional
 * error text. Neither value is checked in the constructor. Equals and GetHashCode treat null as
 * its own value for each field, and Read and Write pass both through a null-aware string
 * serializer in a fixed order.
 */
using JetBrains.Rd.Base;

namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  public sealed class DeleteSessionResponse : JetBrains.Rd.Base.IPrintable, System.IEquatable<DeleteSessionResponse>
  {
    /// <summary>
    /// May be null. No code here links it to Error, so a caller must inspect both values.
    /// </summary>
    [JetBrains.Annotations.CanBeNull] public string SessionId {get; private set;}

    [JetBrains.Annotations.CanBeNull] public string Error {get; private set;}

    
    /// <summary>
    /// No null checks, so any mix of null and non-null values is accepted and survives a Read/Write
    /// round trip.
    /// </summary>
    public DeleteSessionResponse (string sessionId, string error)
    {
      SessionId = sessionId;
      Error = error;
    }
    public void Deconstruct(out string sessionId, out string error)
    {
      sessionId = SessionId;
      error = Error;
    }
    
    
    
    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false; // NOTE: inherited types aren't supposed to be equatable
      return Equals((DeleteSessionResponse) obj);
    }

    public bool Equals(DeleteSessionResponse other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // For each value, null matches only null, and non-null strings must be equal. "x" with a
      // null error differs from "x" with error "e".
      return 
        (SessionId != null ? SessionId.Equals(other.SessionId) : ReferenceEquals(other.SessionId, null)) && 
        (Error != null ? Error.Equals(other.Error) : ReferenceEquals(other.Error, null));
    }

    public override int GetHashCode()
    {
      unchecked
      {
        var hash = 0;
        // Two null values hash to 0. A session id with string hash h and a null error hash to h *
        // 31.
        hash = hash * 31 + ((SessionId != null ? SessionId.GetHashCode() : 0));
        hash = hash * 31 + ((Error != null ? Error.GetHashCode() : 0));
        return hash;
      }
    }
    
    public void Print(JetBrains.Rd.Util.PrettyPrinter printer)
    {
      printer.Println("DeleteSessionResponse (");
      using (printer.IndentCookie())
      {
        printer.Print("sessionId = "); SessionId.PrintEx(printer); printer.Println();
        printer.Print("error = "); Error.PrintEx(printer); printer.Println();
      }
      printer.Print(")");
    }
    public override string ToString()
    {
      var printer = new JetBrains.Rd.Util.SingleLinePrettyPrinter();
      Print(printer);
      return printer.ToString();
    }
    
    /// <summary>
    /// The order is session id, then error. It must match Write, because the two strings are
    /// otherwise indistinguishable on the wire.
    /// </summary>
    public static JetBrains.Rd.CtxReadDelegate<DeleteSessionResponse> Read = (ctx, reader) =>
    {
      var sessionId = ReadStringNullable.Invoke(ctx, reader);
      string error = ReadStringNullable.Invoke(ctx, reader);
      DeleteSessionResponse _result = new DeleteSessionResponse(sessionId, error);
      return _result;
    };
    
    /// <summary>
    /// Wraps the plain string reader so that null values can be decoded. It pairs with
    /// WriteStringNullable.
    /// </summary>
    public static JetBrains.Rd.CtxReadDelegate<System.String> ReadStringNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass<System.String>(JetBrains.Rd.Impl.Serializers.ReadString);
    
    public static JetBrains.Rd.CtxWriteDelegate<DeleteSessionResponse> Write = (ctx, writer, value) =>
    {
      WriteStringNullable.Invoke(ctx, writer, value.SessionId);
      WriteStringNullable.Invoke(ctx, writer, value.Error);
    };
    
    public static JetBrains.Rd.CtxWriteDelegate<System.String> WriteStringNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass<System.String>(JetBrains.Rd.Impl.Serializers.WriteString);
  }
}

/*
 * Reports the outcome of a session-creation request as an optional session id and an optional
 * error text. Both values may be null and the constructor checks neither. Equals and GetHashCode
 * handle null for each value, and Read and Write send both through the same nullable string
 * serializer in a fixed order.
 */
using JetBrains.Annotations;
using JetBrains.Collections;
using JetBrains.Lifetimes;
using JetBrains.Rd;
using JetBrains.Rd.Base;
using JetBrains.Rd.Impl;
using JetBrains.Rd.Tasks;
using JetBrains.Rd.Util;
using JetBrains.Serialization;
using System;

namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  [PublicAPI] public sealed class CreateSessionResponse : JetBrains.Rd.Base.IPrintable, System.IEquatable<CreateSessionResponse>
  {
    /// <summary>
    /// Null is allowed here. No rule in this type ties its presence to Error, so a caller must
    /// check both.
    /// </summary>
    [JetBrains.Annotations.CanBeNull] public string SessionId {get; private set;}

    [JetBrains.Annotations.CanBeNull] public string Error {get; private set;}

    
    /// <summary>
    /// No null checks, so every combination of null and non-null values can be built and
    /// round-tripped.
    /// </summary>
    public CreateSessionResponse (string sessionId, string error)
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
      return Equals((CreateSessionResponse) obj);
    }

    public bool Equals(CreateSessionResponse other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each value matches only if both sides are null or both hold equal strings. A response with
      // both values null equals any other such response.
      return 
        (SessionId != null ? SessionId.Equals(other.SessionId) : ReferenceEquals(other.SessionId, null)) && 
        (Error != null ? Error.Equals(other.Error) : ReferenceEquals(other.Error, null));
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // With both values null the hash is 0. With only SessionId set to a string whose hash is
        // h, the result is h * 31.
        var hash = 0;
        hash = hash * 31 + ((SessionId != null ? SessionId.GetHashCode() : 0));
        hash = hash * 31 + ((Error != null ? Error.GetHashCode() : 0));
        return hash;
      }
    }
    
    public void Print(PrettyPrinter printer)
    {
      printer.Println("CreateSessionResponse (");
      using (printer.IndentCookie())
      {
        printer.Print("sessionId = "); SessionId.PrintEx(printer); printer.Println();
        printer.Print("error = "); Error.PrintEx(printer); printer.Println();
      }
      printer.Print(")");
    }
    public override string ToString()
    {
      var printer = new SingleLinePrettyPrinter();
      Print(printer);
      return printer.ToString();
    }
    
    /// <summary>
    /// Reads session id first, then error, the same order Write uses.
    /// </summary>
    public static CtxReadDelegate<CreateSessionResponse> Read = (ctx, reader) =>
    {
      var sessionId = ReadStringNullable.Invoke(ctx, reader);
      string error = ReadStringNullable.Invoke(ctx, reader);
      CreateSessionResponse _result = new CreateSessionResponse(sessionId, error);
      return _result;
    };
    
    /// <summary>
    /// Wraps the plain string reader so that either value can be null. Write's counterpart must
    /// match it.
    /// </summary>
    public static CtxReadDelegate<System.String> ReadStringNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass<System.String>(JetBrains.Rd.Impl.Serializers.ReadString);
    
    public static CtxWriteDelegate<CreateSessionResponse> Write = (ctx, writer, value) =>
    {
      WriteStringNullable.Invoke(ctx, writer, value.SessionId);
      WriteStringNullable.Invoke(ctx, writer, value.Error);
    };
    
    public static CtxWriteDelegate<System.String> WriteStringNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass<System.String>(JetBrains.Rd.Impl.Serializers.WriteString);
  }
}

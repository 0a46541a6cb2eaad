/*
 * Requests deletion of one session by its id, which must be non-null. The type offers value
 * equality, a printable form, and Read and Write delegates that carry the id as a single plain
 * string.
 */
using JetBrains.Rd.Base;

namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  public sealed class DeleteSessionRequest : JetBrains.Rd.Base.IPrintable, System.IEquatable<DeleteSessionRequest>
  {
    public string SessionId {get; private set;}

    
    /// <summary>
    /// A null id throws ArgumentNullException. Read goes through here, so a decoded request holds a
    /// non-null id.
    /// </summary>
    public DeleteSessionRequest (string sessionId)
    {
      if (sessionId == null) throw new System.ArgumentNullException("sessionId");
      SessionId = sessionId;
    }
    public void Deconstruct(out string sessionId)
    {
      sessionId = SessionId;
    }
    
    
    
    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false; // NOTE: inherited types aren't supposed to be equatable
      return Equals((DeleteSessionRequest) obj);
    }

    public bool Equals(DeleteSessionRequest other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Uses == on strings, an ordinal value comparison, so ids that differ only in case are
      // different requests.
      return 
        SessionId == other.SessionId;
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // With one field the result is 0 * 31 + the id's hash, which is just the id's string hash.
        var hash = 0;
        hash = hash * 31 + (SessionId.GetHashCode());
        return hash;
      }
    }
    
    public void Print(JetBrains.Rd.Util.PrettyPrinter printer)
    {
      printer.Println("DeleteSessionRequest (");
      using (printer.IndentCookie())
      {
        printer.Print("sessionId = "); SessionId.PrintEx(printer); printer.Println();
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
    /// Uses the plain reader and writer, without a null wrapper, because the id is required.
    /// </summary>
    public static JetBrains.Rd.CtxReadDelegate<DeleteSessionRequest> Read = (ctx, reader) =>
    {
      var sessionId = reader.ReadString();
      DeleteSessionRequest _result = new DeleteSessionRequest(sessionId);
      return _result;
    };
    
    public static JetBrains.Rd.CtxWriteDelegate<DeleteSessionRequest> Write = (ctx, writer, value) =>
    {
      writer.Write(value.SessionId);
    };
  }
}

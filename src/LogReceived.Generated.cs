/*
 * Carries one line of process output for a session-level id, flagged as coming from standard error
 * or from standard output. Both strings are required, and the constructor rejects null for either.
 * Equality, hashing and the printable form cover all three fields, and Read and Write carry them
 * in a fixed order.
 */
using JetBrains.Rd.Base;

namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  public sealed class LogReceived : JetBrains.Rd.Base.IPrintable, System.IEquatable<LogReceived>
  {
    public string Id {get; private set;}

    /// <summary>
    /// True marks text from standard error. It is part of equality, so the same message on the two
    /// streams gives two unequal values.
    /// </summary>
    public bool IsStdErr {get; private set;}

    public string Message {get; private set;}

    
    /// <summary>
    /// Rejects a null id or message. An empty message passes the checks.
    /// </summary>
    public LogReceived (string id, bool isStdErr, string message)
    {
      if (id == null) throw new System.ArgumentNullException("id");
      if (message == null) throw new System.ArgumentNullException("message");
      Id = id;
      IsStdErr = isStdErr;
      Message = message;
    }
    public void Deconstruct(out string id, out bool isStdErr, out string message)
    {
      id = Id;
      isStdErr = IsStdErr;
      message = Message;
    }
    
    
    
    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false; // NOTE: inherited types aren't supposed to be equatable
      return Equals((LogReceived) obj);
    }

    public bool Equals(LogReceived other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // All three fields must match. The strings use ==, so the comparison is ordinal and
      // case-sensitive.
      return 
        Id == other.Id && 
        IsStdErr == other.IsStdErr && 
        Message == other.Message;
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // Fold order is id, flag, message. The flag adds 1 for standard error and 0 otherwise.
        var hash = 0;
        hash = hash * 31 + (Id.GetHashCode());
        hash = hash * 31 + (IsStdErr.GetHashCode());
        hash = hash * 31 + (Message.GetHashCode());
        return hash;
      }
    }
    
    public void Print(JetBrains.Rd.Util.PrettyPrinter printer)
    {
      printer.Println("LogReceived (");
      using (printer.IndentCookie())
      {
        printer.Print("id = "); Id.PrintEx(printer); printer.Println();
        printer.Print("isStdErr = "); IsStdErr.PrintEx(printer); printer.Println();
        printer.Print("message = "); Message.PrintEx(printer); printer.Println();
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
    /// Order is id, flag, message, the same as Write. The plain reader is used because neither
    /// string may be null.
    /// </summary>
    public static JetBrains.Rd.CtxReadDelegate<LogReceived> Read = (ctx, reader) =>
    {
      var id = reader.ReadString();
      var isStdErr = reader.ReadBool();
      var message = reader.ReadString();
      LogReceived _result = new LogReceived(id, isStdErr, message);
      return _result;
    };
    
    public static JetBrains.Rd.CtxWriteDelegate<LogReceived> Write = (ctx, writer, value) =>
    {
      writer.Write(value.Id);
      writer.Write(value.IsStdErr);
      writer.Write(value.Message);
    };
  }
}

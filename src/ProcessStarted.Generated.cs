/*
 * Reports that a process has started, pairing a required id with a process id held as a 64-bit
 * integer. Equality, hashing, printing and the Read and Write delegates all cover exactly these
 * two fields in that order.
 */
using JetBrains.Rd.Base;

namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  public sealed class ProcessStarted : JetBrains.Rd.Base.IPrintable, System.IEquatable<ProcessStarted>
  {
    public string Id {get; private set;}

    /// <summary>
    /// Stored as long and sent with ReadLong and Write(long), so widening or narrowing it means
    /// changing both delegates.
    /// </summary>
    public long Pid {get; private set;}

    
    /// <summary>
    /// Only the id is checked, and the process id can take any long value, including zero or a
    /// negative number.
    /// </summary>
    public ProcessStarted (string id, long pid)
    {
      if (id == null) throw new System.ArgumentNullException("id");
      Id = id;
      Pid = pid;
    }
    public void Deconstruct(out string id, out long pid)
    {
      id = Id;
      pid = Pid;
    }
    
    
    
    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false; // NOTE: inherited types aren't supposed to be equatable
      return Equals((ProcessStarted) obj);
    }

    public bool Equals(ProcessStarted other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return 
        Id == other.Id && 
        Pid == other.Pid;
    }

    public override int GetHashCode()
    {
      unchecked
      {
        var hash = 0;
        hash = hash * 31 + (Id.GetHashCode());
        // A long hashes as its low 32 bits XOR its high 32 bits. So Pid 5 contributes 5, and the
        // result is idHash * 31 + 5, wrapping on overflow.
        hash = hash * 31 + (Pid.GetHashCode());
        return hash;
      }
    }
    
    public void Print(JetBrains.Rd.Util.PrettyPrinter printer)
    {
      printer.Println("ProcessStarted (");
      using (printer.IndentCookie())
      {
        printer.Print("id = "); Id.PrintEx(printer); printer.Println();
        printer.Print("pid = "); Pid.PrintEx(printer); printer.Println();
      }
      printer.Print(")");
    }
    public override string ToString()
    {
      var printer = new JetBrains.Rd.Util.SingleLinePrettyPrinter();
      Print(printer);
      return printer.ToString();
    }
    
    public static JetBrains.Rd.CtxReadDelegate<ProcessStarted> Read = (ctx, reader) =>
    {
      var id = reader.ReadString();
      // Read after the id, as Write sends it. Swapping the two lines on one side would misread
      // both fields.
      var pid = reader.ReadLong();
      ProcessStarted _result = new ProcessStarted(id, pid);
      return _result;
    };
    
    public static JetBrains.Rd.CtxWriteDelegate<ProcessStarted> Write = (ctx, writer, value) =>
    {
      writer.Write(value.Id);
      writer.Write(value.Pid);
    };
  }
}

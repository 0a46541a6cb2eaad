/*
 * Holds a process id and its exit code as an immutable value sent over an Rd protocol connection.
 * The constructor rejects a null id. The static Read and Write delegates move the two fields to
 * and from the wire in a fixed order, and Read also builds the object through the constructor.
 * Equality, hashing and printing all use the same two fields, so two instances with the same id
 * and exit code can stand in for each other.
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
  public sealed class ProcessTerminated : IPrintable, IEquatable<ProcessTerminated> {
    public string Id { get; private set; }
    public int ExitCode { get; private set; }
    
    public ProcessTerminated(string id, int exitCode) {
      if (id == null) throw new System.ArgumentNullException("id");
      
      Id = id;
      ExitCode = exitCode;
    }
    
    public void Deconstruct(out string id, out int exitCode) {
      id = Id;
      exitCode = ExitCode;
    }
    
    
    public override bool Equals(object obj) {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false;
      return Equals((ProcessTerminated) obj);
    }

    public bool Equals(ProcessTerminated other) {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      
      return Id == other.Id && ExitCode == other.ExitCode;
    }
    
    /// <summary>
    /// Each field is folded in with a multiplier of 31, and overflow wraps. An int hashes to
    /// itself, so for ExitCode 3 the result is 31 times the id's hash, plus 3.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        var hash = 0;
        hash = hash * 31 + Id.GetHashCode();
        hash = hash * 31 + ExitCode.GetHashCode();
        return hash;
      }
    }
    public void Print(PrettyPrinter printer) {
      printer.Println("ProcessTerminated (");
      using (printer.IndentCookie()) {
        printer.Print("id = ");
        Id.PrintEx(printer);
        printer.Println();
        printer.Print("exitCode = ");
        ExitCode.PrintEx(printer);
        printer.Println();
      }
      printer.Print(")");
    }
    
    public override string ToString() {
      var printer = new SingleLinePrettyPrinter();
      Print(printer);
      return printer.ToString();
    }
    
    /// <summary>
    /// Reads the fields in exactly the order Write emits them, id first and then exit code;
    /// changing one side without the other misreads the stream.
    /// </summary>
    public static CtxReadDelegate<ProcessTerminated> Read = (ctx, reader) => {
      var id = reader.ReadString();
      var exitCode = reader.ReadInt();
      var result = new ProcessTerminated(id, exitCode);
      return result;
    };
    
    public static CtxWriteDelegate<ProcessTerminated> Write = (ctx, writer, value) => {
      writer.Write(value.Id);
      writer.Write(value.ExitCode);
    }
    ;
  }
}

/*
 * Represents one line of resource output: the text, a flag marking it as an error, and its line
 * number. Text is required and checked in the constructor. The flag and the number are plain
 * values with no range check, so zero or negative line numbers pass through. Read and Write carry
 * the three fields in a fixed order of string, bool and int, and equality, hashing and printing
 * use the same three fields.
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
  public sealed class ResourceLog : IPrintable, IEquatable<ResourceLog> {
    public string Text { get; private set; }
    public bool IsError { get; private set; }
    public int LineNumber { get; private set; }
    
    public ResourceLog(string text, bool isError, int lineNumber) {
      if (text == null) throw new System.ArgumentNullException("text");
      
      Text = text;
      IsError = isError;
      LineNumber = lineNumber;
    }
    
    public void Deconstruct(out string text, out bool isError, out int lineNumber) {
      text = Text;
      isError = IsError;
      lineNumber = LineNumber;
    }
    
    
    public override bool Equals(object obj) {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false;
      return Equals((ResourceLog) obj);
    }

    public bool Equals(ResourceLog other) {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      
      return Text == other.Text && IsError == other.IsError && LineNumber == other.LineNumber;
    }
    
    public override int GetHashCode() {
      unchecked {
        var hash = 0;
        hash = hash * 31 + Text.GetHashCode();
        hash = hash * 31 + IsError.GetHashCode();
        hash = hash * 31 + LineNumber.GetHashCode();
        return hash;
      }
    }
    public void Print(PrettyPrinter printer) {
      printer.Println("ResourceLog (");
      using (printer.IndentCookie()) {
        printer.Print("text = ");
        Text.PrintEx(printer);
        printer.Println();
        printer.Print("isError = ");
        IsError.PrintEx(printer);
        printer.Println();
        printer.Print("lineNumber = ");
        LineNumber.PrintEx(printer);
        printer.Println();
      }
      printer.Print(")");
    }
    
    public override string ToString() {
      // Reuses Print with a single-line printer, so ToString and the multi-line form always list
      // the same fields.
      var printer = new SingleLinePrettyPrinter();
      Print(printer);
      return printer.ToString();
    }
    
    /// <summary>
    /// The order here must match Write exactly; reading the int before the bool would misalign the
    /// fields.
    /// </summary>
    public static CtxReadDelegate<ResourceLog> Read = (ctx, reader) => {
      var text = reader.ReadString();
      var isError = reader.ReadBool();
      var lineNumber = reader.ReadInt();
      var result = new ResourceLog(text, isError, lineNumber);
      return result;
    };
    
    public static CtxWriteDelegate<ResourceLog> Write = (ctx, writer, value) => {
      writer.Write(value.Text);
      writer.Write(value.IsError);
      writer.Write(value.LineNumber);
    }
    ;
  }
}

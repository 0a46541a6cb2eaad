/*
 * Reports the outcome of a resource command as a kind plus an optional error message. The
 * constructor checks nothing, so a null message is allowed, and equality, hashing and
 * serialization all allow for it. The kind is sent as its int value and then the message through a
 * null-aware string serializer, and Read and Write must keep that order in step.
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
  public sealed class ResourceCommandResponse : IPrintable, IEquatable<ResourceCommandResponse> {
    public ResourceCommandResponseKind Kind { get; private set; }
    public string ErrorMessage { get; private set; } // Nullable

    public ResourceCommandResponse(ResourceCommandResponseKind kind, string errorMessage) {
      Kind = kind;
      ErrorMessage = errorMessage;
    }

    public void Deconstruct(out ResourceCommandResponseKind kind, out string errorMessage) {
      kind = Kind;
      errorMessage = ErrorMessage;
    }


    public override bool Equals(object obj) {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false;
      return Equals((ResourceCommandResponse) obj);
    }

    public bool Equals(ResourceCommandResponse other) {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;

      return Kind == other.Kind && Equals(ErrorMessage, other.ErrorMessage);
    }

    public override int GetHashCode() {
      unchecked {
        var hash = 0;
        // The kind adds its underlying int and a null message adds 0, so a response with kind
        // value 1 and no message hashes to 1*31 + 0 = 31.
        hash = hash * 31 + (int) Kind;
        hash = hash * 31 + (ErrorMessage != null ? ErrorMessage.GetHashCode() : 0);
        return hash;
      }
    }
    public void Print(PrettyPrinter printer) {
      printer.Println("ResourceCommandResponse (");
      using (printer.IndentCookie()) {
        printer.Print("kind = ");
        Kind.PrintEx(printer);
        printer.Println();
        printer.Print("errorMessage = ");
        ErrorMessage.PrintEx(printer);
        printer.Println();
      }
      printer.Print(")");
    }

    public override string ToString() {
      var printer = new SingleLinePrettyPrinter();
      Print(printer);
      return printer.ToString();
    }

    public static CtxReadDelegate<ResourceCommandResponse> Read = (ctx, reader) => {
      // The int is cast without a range check, so a number outside the defined kinds still
      // produces a ResourceCommandResponseKind value.
      var kind = (ResourceCommandResponseKind) reader.ReadInt();
      var errorMessage = ReadStringNullable(ctx, reader);
      var result = new ResourceCommandResponse(kind, errorMessage);
      return result;
    };
    public static CtxReadDelegate<string> ReadStringNullable = SerializersEx.NullableClass(Serializers.ReadString);

    public static CtxWriteDelegate<ResourceCommandResponse> Write = (ctx, writer, value) => {
      writer.Write((int) value.Kind);
      WriteStringNullable(ctx, writer, value.ErrorMessage);
    }
    ;
    /// <summary>
    /// Must mirror ReadStringNullable so that a null message written here reads back as null.
    /// </summary>
    public static CtxWriteDelegate<string> WriteStringNullable = SerializersEx.NullableClass(Serializers.WriteString);
  }
}

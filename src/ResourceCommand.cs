/*
 * Describes one command that can be run on a resource: its name, display text, optional
 * confirmation message, icon and description, a highlight flag and a state. Name and display name
 * are required and checked in the constructor. The three optional strings may be null, and
 * equality, hashing and serialization all allow for that. Read and Write share a positional
 * layout, with each optional string going through a null-aware string serializer and the state
 * sent as its int value, so both delegates and the field list have to change together.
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
  public sealed class ResourceCommand : IPrintable, IEquatable<ResourceCommand> {
    public string Name { get; private set; }
    public string DisplayName { get; private set; }
    public string ConfirmationMessage { get; private set; }
    public bool IsHighlighted { get; private set; }
    public string IconName { get; private set; }
    public string DisplayDescription { get; private set; }
    public ResourceCommandState State { get; private set; }
    
    /// <summary>
    /// Only name and displayName are checked here; confirmationMessage, iconName and
    /// displayDescription may be null, and state is not checked against the enum's defined values.
    /// </summary>
    public ResourceCommand(string name, string displayName, string confirmationMessage, bool isHighlighted, string iconName, string displayDescription, ResourceCommandState state) {
      if (name == null) throw new System.ArgumentNullException("name");
      if (displayName == null) throw new System.ArgumentNullException("displayName");
      
      Name = name;
      DisplayName = displayName;
      ConfirmationMessage = confirmationMessage;
      IsHighlighted = isHighlighted;
      IconName = iconName;
      DisplayDescription = displayDescription;
      State = state;
    }
    
    public void Deconstruct(out string name, out string displayName, out string confirmationMessage, out bool isHighlighted, out string iconName, out string displayDescription, out ResourceCommandState state) {
      name = Name;
      displayName = DisplayName;
      confirmationMessage = ConfirmationMessage;
      isHighlighted = IsHighlighted;
      iconName = IconName;
      displayDescription = DisplayDescription;
      state = State;
    }
    
    
    public override bool Equals(object obj) {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false;
      return Equals((ResourceCommand) obj);
    }

    public bool Equals(ResourceCommand other) {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      
      // Required strings compare with the ordinal string ==, while the optional ones go through
      // static object.Equals, so two nulls match and a null never matches a set value.
      return Name == other.Name && DisplayName == other.DisplayName && Equals(ConfirmationMessage, other.ConfirmationMessage) && IsHighlighted == other.IsHighlighted && Equals(IconName, other.IconName) && Equals(DisplayDescription, other.DisplayDescription) && State == other.State;
    }
    
    public override int GetHashCode() {
      unchecked {
        var hash = 0;
        hash = hash * 31 + Name.GetHashCode();
        hash = hash * 31 + DisplayName.GetHashCode();
        // A null optional string adds 0, so every instance the constructor accepts has a defined
        // hash; the state adds its underlying int, so a state with value 2 adds 2 after the
        // multiply.
        hash = hash * 31 + (ConfirmationMessage != null ? ConfirmationMessage.GetHashCode() : 0);
        hash = hash * 31 + IsHighlighted.GetHashCode();
        hash = hash * 31 + (IconName != null ? IconName.GetHashCode() : 0);
        hash = hash * 31 + (DisplayDescription != null ? DisplayDescription.GetHashCode() : 0);
        hash = hash * 31 + (int) State;
        return hash;
      }
    }
    public void Print(PrettyPrinter printer) {
      printer.Println("ResourceCommand (");
      using (printer.IndentCookie()) {
        printer.Print("name = ");
        Name.PrintEx(printer);
        printer.Println();
        printer.Print("displayName = ");
        DisplayName.PrintEx(printer);
        printer.Println();
        printer.Print("confirmationMessage = ");
        ConfirmationMessage.PrintEx(printer);
        printer.Println();
        printer.Print("isHighlighted = ");
        IsHighlighted.PrintEx(printer);
        printer.Println();
        printer.Print("iconName = ");
        IconName.PrintEx(printer);
        printer.Println();
        printer.Print("displayDescription = ");
        DisplayDescription.PrintEx(printer);
        printer.Println();
        printer.Print("state = ");
        State.PrintEx(printer);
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
    /// Reads the seven fields in the same order Write emits them. The state is cast from a raw int
    /// with no range check, so an unknown number still yields a ResourceCommandState without error.
    /// </summary>
    public static CtxReadDelegate<ResourceCommand> Read = (ctx, reader) => {
      var name = reader.ReadString();
      var displayName = reader.ReadString();
      var confirmationMessage = ReadStringNullable(ctx, reader);
      var isHighlighted = reader.ReadBool();
      var iconName = ReadStringNullable(ctx, reader);
      var displayDescription = ReadStringNullable(ctx, reader);
      var state = (ResourceCommandState) reader.ReadInt();
      var result = new ResourceCommand(name, displayName, confirmationMessage, isHighlighted, iconName, displayDescription, state);
      return result;
    };
    /// <summary>
    /// Wraps the plain string reader so the optional fields can arrive as null. Read looks this
    /// field up only when it runs, so declaring it after Read is fine during type setup.
    /// </summary>
    public static CtxReadDelegate<string> ReadStringNullable = SerializersEx.NullableClass(Serializers.ReadString);
    
    public static CtxWriteDelegate<ResourceCommand> Write = (ctx, writer, value) => {
      writer.Write(value.Name);
      writer.Write(value.DisplayName);
      WriteStringNullable(ctx, writer, value.ConfirmationMessage);
      writer.Write(value.IsHighlighted);
      WriteStringNullable(ctx, writer, value.IconName);
      WriteStringNullable(ctx, writer, value.DisplayDescription);
      writer.Write((int) value.State);
    }
    ;
    /// <summary>
    /// Writer counterpart of ReadStringNullable; the two must agree on how a null is marked, or
    /// every field after the first optional string is read from the wrong position.
    /// </summary>
    public static CtxWriteDelegate<string> WriteStringNullable = SerializersEx.NullableClass(Serializers.WriteString);
  }
}

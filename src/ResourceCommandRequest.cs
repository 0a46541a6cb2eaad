/*
 * Names a command to run and the resource it targets, given by resource name and type, as an
 * immutable value for an Rd protocol connection. All three strings are required: the constructor
 * throws on any null, which lets equality and hashing call members on them without null checks.
 * Read rebuilds an instance through that constructor from three strings, in the same order Write
 * sends them. Print gives the multi-line text, and ToString gives a single-line form through the
 * same method.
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
  public sealed class ResourceCommandRequest : IPrintable, IEquatable<ResourceCommandRequest> {
    public string CommandName { get; private set; }
    public string ResourceName { get; private set; }
    public string ResourceType { get; private set; }
    
    public ResourceCommandRequest(string commandName, string resourceName, string resourceType) {
      if (commandName == null) throw new System.ArgumentNullException("commandName");
      if (resourceName == null) throw new System.ArgumentNullException("resourceName");
      if (resourceType == null) throw new System.ArgumentNullException("resourceType");
      
      CommandName = commandName;
      ResourceName = resourceName;
      ResourceType = resourceType;
    }
    
    public void Deconstruct(out string commandName, out string resourceName, out string resourceType) {
      commandName = CommandName;
      resourceName = ResourceName;
      resourceType = ResourceType;
    }
    
    
    /// <summary>
    /// Requires the exact runtime type, not just a compatible one, before passing on to the typed
    /// Equals.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false;
      return Equals((ResourceCommandRequest) obj);
    }

    public bool Equals(ResourceCommandRequest other) {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      
      return CommandName == other.CommandName && ResourceName == other.ResourceName && ResourceType == other.ResourceType;
    }
    
    /// <summary>
    /// With hashes a, b and c for the command, resource name and resource type, the result is (a*31
    /// + b)*31 + c, which wraps silently on overflow because of unchecked.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        var hash = 0;
        hash = hash * 31 + CommandName.GetHashCode();
        hash = hash * 31 + ResourceName.GetHashCode();
        hash = hash * 31 + ResourceType.GetHashCode();
        return hash;
      }
    }
    public void Print(PrettyPrinter printer) {
      printer.Println("ResourceCommandRequest (");
      using (printer.IndentCookie()) {
        printer.Print("commandName = ");
        CommandName.PrintEx(printer);
        printer.Println();
        printer.Print("resourceName = ");
        ResourceName.PrintEx(printer);
        printer.Println();
        printer.Print("resourceType = ");
        ResourceType.PrintEx(printer);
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
    /// Swapping any two reads here would still compile and run, since all three fields are strings,
    /// but the values would land in the wrong properties.
    /// </summary>
    public static CtxReadDelegate<ResourceCommandRequest> Read = (ctx, reader) => {
      var commandName = reader.ReadString();
      var resourceName = reader.ReadString();
      var resourceType = reader.ReadString();
      var result = new ResourceCommandRequest(commandName, resourceName, resourceType);
      return result;
    };
    
    public static CtxWriteDelegate<ResourceCommandRequest> Write = (ctx, writer, value) => {
      writer.Write(value.CommandName);
      writer.Write(value.ResourceName);
      writer.Write(value.ResourceType);
    }
    ;
  }
}

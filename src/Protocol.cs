/*
 * Declares the protocol types used by the Aspire session host. ResourceVolume and
 * SessionEnvironmentVariable are immutable values with field-by-field equality, pretty printing
 * and paired Read/Write delegates that move their fields in a fixed order. ResourceWrapper groups
 * a model property, an initialization flag, a log signal and a command call, and registers them as
 * named bindable children so they travel with the wrapper. AspireSessionHostRoot identifies itself
 * from the protocol's root id, binds as a top-level entity, and registers serializers for itself
 * and for AspireSessionHostModel. Each Read must consume fields in exactly the order the matching
 * Write emits them.
 */
#pragma warning disable 219, 414
// ReSharper disable All

using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Diagnostics;
using JetBrains.Collections.Viewable;
using JetBrains.Lifetimes;
using JetBrains.Rd;
using JetBrains.Rd.Base;
using JetBrains.Rd.Impl;
using JetBrains.Rd.Tasks;
using JetBrains.Rd.Util;
using JetBrains.Serialization;
using JetBrains.Threading;

namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  /// <summary>
  /// <p>Part of the <code>ResourceModel</code>. Describes a volume to be mounted inside a container.</p>
  /// </summary>
  public sealed class ResourceVolume : IPrintable, IEquatable<ResourceVolume>
  {
    /// <summary>
    /// Source, Target and MountType are never null once constructed, and the private setters mean
    /// no outside code can change a volume afterwards.
    /// </summary>
    public string Source {get; private set;}
    public string Target {get; private set;}
    public string MountType {get; private set;}
    public bool IsReadOnly {get; private set;}
    
    public ResourceVolume(string source, string target, string mountType, bool isReadOnly)
    {
      // Rejecting null here lets Equals, GetHashCode, Print and Write use the string fields
      // without null checks; GetHashCode would otherwise throw.
      if (source == null) throw new ArgumentNullException("source");
      if (target == null) throw new ArgumentNullException("target");
      if (mountType == null) throw new ArgumentNullException("mountType");
      
      Source = source;
      Target = target;
      MountType = mountType;
      IsReadOnly = isReadOnly;
    }
    
    public void Deconstruct(out string source, out string target, out string mountType, out bool isReadOnly)
    {
      source = Source;
      target = Target;
      mountType = MountType;
      isReadOnly = IsReadOnly;
    }
    
    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      // The exact-type test makes an object of any other type unequal even when it is not null.
      if (obj.GetType() != GetType()) return false;
      return Equals((ResourceVolume) obj);
    }
    
    public bool Equals(ResourceVolume other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      
      // Strings are compared with ==, which is an ordinal, case-sensitive comparison.
      return 
        Source == other.Source &&
        Target == other.Target &&
        MountType == other.MountType &&
        IsReadOnly == other.IsReadOnly;
    }
    
    public override int GetHashCode()
    {
      unchecked
      {
        int hash = 0;
        // The hash folds each field in with multiplier 31 and wraps on overflow. If the string
        // hashes were 1, 2 and 3 and IsReadOnly were true (hash 1), the steps give 1, 33, 1026 and
        // then 31807. String hashes can vary between .NET processes, so this value is not a stable
        // key across runs.
        hash = hash * 31 + (Source.GetHashCode());
        hash = hash * 31 + (Target.GetHashCode());
        hash = hash * 31 + (MountType.GetHashCode());
        hash = hash * 31 + (IsReadOnly.GetHashCode());
        return hash;
      }
    }
    
    /// <summary>
    /// Prints one field per indented line, while ToString sends the same output through
    /// SingleLinePrettyPrinter to get a one-line form.
    /// </summary>
    public void Print(PrettyPrinter printer)
    {
      printer.Println("ResourceVolume (");
      using (printer.IndentCookie())
      {
        printer.Print("source = "); Source.PrintEx(printer); printer.Println();
        printer.Print("target = "); Target.PrintEx(printer); printer.Println();
        printer.Print("mountType = "); MountType.PrintEx(printer); printer.Println();
        printer.Print("isReadOnly = "); IsReadOnly.PrintEx(printer); printer.Println();
      }
      printer.Print(")");
    }
    
    public override string ToString()
    {
      SingleLinePrettyPrinter printer = new SingleLinePrettyPrinter(); 
      Print(printer);
      return printer.ToString();
    }
    
    
    /// <summary>
    /// Reads three strings and then a bool, in the same order Write emits them; reordering either
    /// delegate alone would misread every later field. The context argument is unused.
    /// </summary>
    public static CtxReadDelegate<ResourceVolume> Read = (ctx, reader) =>
    {
      var source = reader.ReadString();
      var target = reader.ReadString();
      var mountType = reader.ReadString();
      var isReadOnly = reader.ReadBool();
      var result = new ResourceVolume(source, target, mountType, isReadOnly);
      return result;
    };
    
    /// <summary>
    /// Writes Source, Target, MountType and then IsReadOnly; this must stay in step with Read.
    /// </summary>
    public static CtxWriteDelegate<ResourceVolume> Write = (ctx, writer, value) =>
    {
      writer.Write(value.Source);
      writer.Write(value.Target);
      writer.Write(value.MountType);
      writer.Write(value.IsReadOnly);
    };
  }
}
namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  /// <summary>
  /// <p>Represents a single resource and its bindings.</p>
  /// </summary>
  public sealed class ResourceWrapper : RdBindableBase
  {
    /// <summary>
    /// Holds the resource's current ResourceModel; callers reach it only through the read-only
    /// Model view.
    /// </summary>
    private readonly RdProperty<ResourceModel> _Model;
    
    /// <summary>
    /// <p>The information about this resource.</p>
    /// </summary>
    public IViewableProperty<ResourceModel> Model {get {return _Model;}}
    
    private readonly RdProperty<bool> _IsInitialized;
    
    /// <summary>
    /// <p>Value is <code>true</code> if the resource was send to the backend.</p>
    /// </summary>
    public IViewableProperty<bool> IsInitialized {get {return _IsInitialized;}}
    
    /// <summary>
    /// The signal is kept private, and LogReceived is the only shown way to fire it.
    /// </summary>
    private readonly RdSignal<ResourceLog> _LogReceived;
    
    /// <summary>
    /// <p>Fires a log message of the resource.</p>
    /// </summary>
    public void LogReceived(ResourceLog value)
    {
      // Fires the given log entry on the signal.
      _LogReceived.Fire(value);
    }
    
    
    
    /// <summary>
    /// Exposed as IRdEndpoint, so holders of this wrapper see the call as an endpoint that serves
    /// command requests.
    /// </summary>
    private readonly RdCall<ResourceCommandRequest, ResourceCommandResponse> _ExecuteCommand;
    
    /// <summary>
    /// <p>Execute a command on the resource.</p>
    /// </summary>
    public IRdEndpoint<ResourceCommandRequest, ResourceCommandResponse> ExecuteCommand {get {return _ExecuteCommand;}}
    
    /// <summary>
    /// Both the public constructor and Read go through this constructor, so the flags and child
    /// registrations below apply to fresh and deserialized wrappers alike.
    /// </summary>
    private ResourceWrapper(
      RdProperty<ResourceModel> model,
      RdProperty<bool> isInitialized,
      RdSignal<ResourceLog> logReceived,
      RdCall<ResourceCommandRequest, ResourceCommandResponse> executeCommand
    )
    {
      if (model == null) throw new ArgumentNullException("model");
      if (isInitialized == null) throw new ArgumentNullException("isInitialized");
      if (logReceived == null) throw new ArgumentNullException("logReceived");
      if (executeCommand == null) throw new ArgumentNullException("executeCommand");
      
      
      _Model = model;
      _IsInitialized = isInitialized;
      _LogReceived = logReceived;
      _ExecuteCommand = executeCommand;
      
      // These options are set on the member objects before they are registered as children.
      _Model.OptimizeNested = true;
      _IsInitialized.OptimizeNested = true;
      _IsInitialized.Async = true;
      
      // The string keys name each child within this wrapper. Renaming a key on only one side would
      // stop the two sides' children from matching.
      BindableChildren.Add(new KeyValuePair<string,object>("model", _Model));
      BindableChildren.Add(new KeyValuePair<string,object>("isInitialized", _IsInitialized));
      BindableChildren.Add(new KeyValuePair<string,object>("logReceived", _LogReceived));
      BindableChildren.Add(new KeyValuePair<string,object>("executeCommand", _ExecuteCommand));
    }
    
    /// <summary>
    /// Builds fresh members, each given the read and write delegates for its own value types.
    /// </summary>
    public ResourceWrapper() : this(
      new RdProperty<ResourceModel>(ResourceModel.Read, ResourceModel.Write),
      new RdProperty<bool>(Serializers.ReadBool, Serializers.WriteBool),
      new RdSignal<ResourceLog>(ResourceLog.Read, ResourceLog.Write),
      new RdCall<ResourceCommandRequest, ResourceCommandResponse>(ResourceCommandRequest.Read, ResourceCommandRequest.Write, ResourceCommandResponse.Read, ResourceCommandResponse.Write)
    )
    {}
    
    public override void Print(PrettyPrinter printer)
    {
      printer.Println("ResourceWrapper (");
      using (printer.IndentCookie())
      {
        printer.Print("model = "); _Model.PrintEx(printer); printer.Println();
        printer.Print("isInitialized = "); _IsInitialized.PrintEx(printer); printer.Println();
        printer.Print("logReceived = "); _LogReceived.PrintEx(printer); printer.Println();
        printer.Print("executeCommand = "); _ExecuteCommand.PrintEx(printer); printer.Println();
      }
      printer.Print(")");
    }
    
    public override string ToString()
    {
      SingleLinePrettyPrinter printer = new SingleLinePrettyPrinter(); 
      Print(printer);
      return printer.ToString();
    }
    
    
    public static CtxReadDelegate<ResourceWrapper> Read = (ctx, reader) =>
    {
      // The wrapper's RdId comes first on the wire. WithId gives the rebuilt wrapper the sender's
      // id instead of a new one.
      var rdid = RdId.Read(reader);
      // Members are read in the same order Write emits them: model, isInitialized, logReceived,
      // executeCommand.
      var model = RdProperty<ResourceModel>.Read(ctx, reader, ResourceModel.Read, ResourceModel.Write);
      var isInitialized = RdProperty<bool>.Read(ctx, reader, Serializers.ReadBool, Serializers.WriteBool);
      var logReceived = RdSignal<ResourceLog>.Read(ctx, reader, ResourceLog.Read, ResourceLog.Write);
      var executeCommand = RdCall<ResourceCommandRequest, ResourceCommandResponse>.Read(ctx, reader, ResourceCommandRequest.Read, ResourceCommandRequest.Write, ResourceCommandResponse.Read, ResourceCommandResponse.Write);
      var result = new ResourceWrapper(model, isInitialized, logReceived, executeCommand).WithId(rdid);
      return result;
    };
    
    public static CtxWriteDelegate<ResourceWrapper> Write = (ctx, writer, value) =>
    {
      // Writes the id first and then each member, matching the order Read expects.
      value.RdId.Write(writer);
      RdProperty<ResourceModel>.Write(ctx, writer, value._Model);
      RdProperty<bool>.Write(ctx, writer, value._IsInitialized);
      RdSignal<ResourceLog>.Write(ctx, writer, value._LogReceived);
      RdCall<ResourceCommandRequest, ResourceCommandResponse>.Write(ctx, writer, value._ExecuteCommand);
    };
  }
}
namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  /// <summary>
  /// <p>Key value pair.</p>
  /// </summary>
  public sealed class SessionEnvironmentVariable : IPrintable, IEquatable<SessionEnvironmentVariable>
  {
    /// <summary>
    /// Key and Value are never null after construction, which Equals, GetHashCode and Write depend
    /// on.
    /// </summary>
    public string Key {get; private set;}
    public string Value {get; private set;}
    
    public SessionEnvironmentVariable(string key, string value)
    {
      if (key == null) throw new ArgumentNullException("key");
      if (value == null) throw new ArgumentNullException("value");
      
      Key = key;
      Value = value;
    }
    
    public void Deconstruct(out string key, out string value)
    {
      key = Key;
      value = Value;
    }
    
    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false;
      return Equals((SessionEnvironmentVariable) obj);
    }
    
    public bool Equals(SessionEnvironmentVariable other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      
      return 
        Key == other.Key &&
        Value == other.Value;
    }
    
    public override int GetHashCode()
    {
      unchecked
      {
        int hash = 0;
        // Uses the same 31-multiplier scheme as ResourceVolume: hash is Key's hash times 31 plus
        // Value's hash, wrapping on overflow.
        hash = hash * 31 + (Key.GetHashCode());
        hash = hash * 31 + (Value.GetHashCode());
        return hash;
      }
    }
    
    public void Print(PrettyPrinter printer)
    {
      printer.Println("SessionEnvironmentVariable (");
      using (printer.IndentCookie())
      {
        printer.Print("key = "); Key.PrintEx(printer); printer.Println();
        printer.Print("value = "); Value.PrintEx(printer); printer.Println();
      }
      printer.Print(")");
    }
    
    public override string ToString()
    {
      SingleLinePrettyPrinter printer = new SingleLinePrettyPrinter(); 
      Print(printer);
      return printer.ToString();
    }
    
    
    /// <summary>
    /// Reads the key string and then the value string; the order must match Write.
    /// </summary>
    public static CtxReadDelegate<SessionEnvironmentVariable> Read = (ctx, reader) =>
    {
      var key = reader.ReadString();
      var value = reader.ReadString();
      var result = new SessionEnvironmentVariable(key, value);
      return result;
    };
    
    /// <summary>
    /// Writes Key and then Value; the context argument is unused.
    /// </summary>
    public static CtxWriteDelegate<SessionEnvironmentVariable> Write = (ctx, writer, value) =>
    {
      writer.Write(value.Key);
      writer.Write(value.Value);
      
    };
  }
}
namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  public class AspireSessionHostRoot : RdExtBase
  {
    /// <summary>
    /// The private parameterless constructor creates an instance without identifying or binding it;
    /// the public constructor chains to it.
    /// </summary>
    private AspireSessionHostRoot() {}
    
    
    /// <summary>
    /// Returns a fixed constant, so every instance reports the same serialization hash to
    /// RdExtBase.
    /// </summary>
    protected override long SerializationHash {get {return -8489210090490017120L;} }
    
    /// <summary>
    /// Hands RdExtBase the static registration method, so the serializers are registered through
    /// the same path whether called directly or by the base class.
    /// </summary>
    protected override Action<ISerializers> Register {get { return RegisterDeclaredTypesSerializers; }}
    
    [PublicAPI]
    public static void RegisterDeclaredTypesSerializers(ISerializers serializers)
    {
      // Registers this root type and AspireSessionHostModel through RegisterToplevelOnce, passing
      // the model's own registration method for its types.
      serializers.RegisterToplevelOnce(typeof(AspireSessionHostRoot), RegisterDeclaredTypesSerializers);
      serializers.RegisterToplevelOnce(typeof(AspireSessionHostModel), AspireSessionHostModel.RegisterDeclaredTypesSerializers);
    }
    
    //constructor
    public AspireSessionHostRoot(Lifetime lifetime, IProtocol protocol) : this()
    {
      // The root's id is formed by mixing its name into RdId.Root. Identify runs before
      // BindTopLevel, so the id is assigned before binding under the same name.
      Identify(protocol.Identities, RdId.Root.Mix("AspireSessionHostRoot"));
      this.BindTopLevel(lifetime, protocol, "AspireSessionHostRoot");
    }
    
    
    public override void Print(PrettyPrinter printer)
    {
      printer.Println("AspireSessionHostRoot (");
      // Prints only empty parentheses, because this root declares no members of its own to show.
      printer.Print(")");
    }
    
    public override string ToString()
    {
      SingleLinePrettyPrinter printer = new SingleLinePrettyPrinter(); 
      Print(printer);
      return printer.ToString();
    }
  }
}
#pragma warning restore 219, 414

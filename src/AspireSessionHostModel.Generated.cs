/*
 * Describes the session host protocol as two bindable models. AspireSessionHostModel is the
 * top-level ext that both ends create with their own lifetime and protocol, and it holds a map of
 * AspireHostModel entries keyed by host id. Each AspireHostModel carries an immutable config, two
 * calls, three signals and a map of resources, and it registers all but the config as bindable
 * children under fixed keys. The top-level model must be identified before it is bound, and
 * binding reaches every child through BindableChildren. A host added to the map on one end is
 * written with Write and rebuilt with Read on the other, so the two delegates must keep the same
 * field order.
 */
#pragma warning disable 219, 414
// ReSharper disable All

using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Collections.Viewable;
using JetBrains.Lifetimes;
using JetBrains.Rd;
using JetBrains.Rd.Base;
using JetBrains.Rd.Impl;
using JetBrains.Rd.Tasks;
using JetBrains.Rd.Util;
using JetBrains.Serialization;

namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  /// <summary>
  /// <p>The root's nested model. Holds the hosts of this session host.</p>
  /// </summary>
  public class AspireSessionHostModel : RdExtBase
  {
    /// <summary>
    /// Held as the concrete RdMap so the constructor can register it as a child, while callers see
    /// it only through the IViewableMap property.
    /// </summary>
    private readonly RdMap<string, AspireHostModel> _Hosts;
    
    /// <summary>
    /// <p>The hosts, each keyed by its config's Id.</p>
    /// </summary>
    public IViewableMap<string, AspireHostModel> Hosts {get {return _Hosts;}}
    
    /// <summary>
    /// Takes the map ready-made, which leaves the choice of its serializers to the parameterless
    /// constructor; a null map throws ArgumentNullException before anything is stored.
    /// </summary>
    private AspireSessionHostModel(
      RdMap<string, AspireHostModel> hosts
    )
    {
      if (hosts == null) throw new ArgumentNullException("hosts");
      
      _Hosts = hosts;
      
      // Registering the map as a child under the key "hosts" is what lets Identify and binding
      // reach it; without this line the map would stay unbound, and hosts added to it would not
      // travel.
      BindableChildren.Add(new KeyValuePair<string,object>("hosts", _Hosts));
    }
    
    /// <summary>
    /// Builds the map with string keys and with AspireHostModel.Read and Write for values, so a
    /// host added on one end is written by Write and rebuilt by Read on the other.
    /// </summary>
    private AspireSessionHostModel() : this(
      new RdMap<string, AspireHostModel>(Serializers.ReadString, Serializers.WriteString, AspireHostModel.Read, AspireHostModel.Write)
    )
    {}
    
    
    /// <summary>
    /// Returns a fixed constant that the base class requires; nothing in this file computes or
    /// checks it.
    /// </summary>
    protected override long SerializationHash {get {return 4815032467190722713L;} }
    
    /// <summary>
    /// Hands the base class the static registration method below, so serializers are registered
    /// when the model is bound, not when it is constructed.
    /// </summary>
    protected override Action<ISerializers> Register {get { return RegisterDeclaredTypesSerializers; }}
    
    [PublicAPI]
    public static void RegisterDeclaredTypesSerializers(ISerializers serializers)
    {
      // Registers the root back. The root registers this model in turn, and the Once guard stops
      // the recursion.
      serializers.RegisterToplevelOnce(typeof(AspireSessionHostRoot), AspireSessionHostRoot.RegisterDeclaredTypesSerializers);
    }
    
    //constructor
    public AspireSessionHostModel(Lifetime lifetime, IProtocol protocol) : this()
    {
      // Both sides derive the same id from the same fixed name, before binding under that name.
      Identify(protocol.Identities, RdId.Root.Mix("AspireSessionHostModel"));
      // Binding comes after Identify because each entity and child subscribes to the wire under
      // the id it already holds; binding first would subscribe under ids not yet given.
      this.BindTopLevel(lifetime, protocol, "AspireSessionHostModel");
    }
    
    
    /// <summary>
    /// Prints a multi-line form with the hosts map one indent level deeper and the closing
    /// parenthesis back at the outer level.
    /// </summary>
    public override void Print(PrettyPrinter printer)
    {
      printer.Println("AspireSessionHostModel (");
      // The cookie raises the indent for the lines inside the block and lowers it again when
      // disposed, so the using block must enclose exactly the nested lines.
      using (printer.IndentCookie())
      {
        printer.Print("hosts = "); _Hosts.PrintEx(printer); printer.Println();
      }
      printer.Print(")");
    }
    
    public override string ToString()
    {
      // Routes through Print, so the one-line text always lists the same parts as the multi-line
      // form.
      SingleLinePrettyPrinter printer = new SingleLinePrettyPrinter(); 
      Print(printer);
      return printer.ToString();
    }
  }
}
namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  /// <summary>
  /// <p>One Aspire host: its config, its sessions' calls and process events, and its resources.</p>
  /// </summary>
  public sealed class AspireHostModel : RdBindableBase
  {
    /// <summary>
    /// <p>The configuration of this host. Immutable, so it travels as a plain field.</p>
    /// </summary>
    public AspireHostModelConfig Config {get; private set;}
    
    /// <summary>
    /// The property exposes only IRdCall, the starting side; the answering end sets its handler
    /// through the concrete RdCall, as Program does with a cast.
    /// </summary>
    private readonly RdCall<CreateSessionRequest, CreateSessionResponse> _CreateSession;
    
    /// <summary>
    /// <p>Asks the backend to start a session.</p>
    /// </summary>
    public IRdCall<CreateSessionRequest, CreateSessionResponse> CreateSession {get {return _CreateSession;}}
    
    private readonly RdCall<DeleteSessionRequest, DeleteSessionResponse> _DeleteSession;
    
    /// <summary>
    /// <p>Asks the backend to end a session.</p>
    /// </summary>
    public IRdCall<DeleteSessionRequest, DeleteSessionResponse> DeleteSession {get {return _DeleteSession;}}
    
    /// <summary>
    /// Signals are exposed as ISource, so callers can only subscribe; firing needs the concrete
    /// RdSignal, which is why Program casts before calling Fire.
    /// </summary>
    private readonly RdSignal<ProcessStarted> _ProcessStarted;
    
    /// <summary>
    /// <p>Fires when the backend has started a session's process.</p>
    /// </summary>
    public ISource<ProcessStarted> ProcessStarted {get {return _ProcessStarted;}}
    
    private readonly RdSignal<ProcessTerminated> _ProcessTerminated;
    
    /// <summary>
    /// <p>Fires when a session's process has ended.</p>
    /// </summary>
    public ISource<ProcessTerminated> ProcessTerminated {get {return _ProcessTerminated;}}
    
    private readonly RdSignal<LogReceived> _LogReceived;
    
    /// <summary>
    /// <p>Fires for each chunk of a session's console output.</p>
    /// </summary>
    public ISource<LogReceived> LogReceived {get {return _LogReceived;}}
    
    /// <summary>
    /// Keyed by resource name; Program puts one resource under "api" on the session host end and
    /// reads it back under the same key on the IDE end.
    /// </summary>
    private readonly RdMap<string, ResourceWrapper> _Resources;
    
    /// <summary>
    /// <p>The resources of this host, keyed by resource name.</p>
    /// </summary>
    public IViewableMap<string, ResourceWrapper> Resources {get {return _Resources;}}
    
    /// <summary>
    /// Shared by the public constructor, which makes fresh children, and by Read, which passes
    /// children that already carry the ids read from the stream.
    /// </summary>
    private AspireHostModel(
      AspireHostModelConfig config,
      RdCall<CreateSessionRequest, CreateSessionResponse> createSession,
      RdCall<DeleteSessionRequest, DeleteSessionResponse> deleteSession,
      RdSignal<ProcessStarted> processStarted,
      RdSignal<ProcessTerminated> processTerminated,
      RdSignal<LogReceived> logReceived,
      RdMap<string, ResourceWrapper> resources
    )
    {
      // Every part is required; a null argument throws ArgumentNullException naming it, before any
      // field is set.
      if (config == null) throw new ArgumentNullException("config");
      if (createSession == null) throw new ArgumentNullException("createSession");
      if (deleteSession == null) throw new ArgumentNullException("deleteSession");
      if (processStarted == null) throw new ArgumentNullException("processStarted");
      if (processTerminated == null) throw new ArgumentNullException("processTerminated");
      if (logReceived == null) throw new ArgumentNullException("logReceived");
      if (resources == null) throw new ArgumentNullException("resources");
      
      // Config is stored as a plain value and not added to BindableChildren, so it gets no id of
      // its own and is sent only as part of Write.
      Config = config;
      _CreateSession = createSession;
      _DeleteSession = deleteSession;
      _ProcessStarted = processStarted;
      _ProcessTerminated = processTerminated;
      _LogReceived = logReceived;
      _Resources = resources;
      
      // The keys name the children for identifying and binding; Read builds a host through this
      // same constructor, so both ends register identical keys in the same order.
      BindableChildren.Add(new KeyValuePair<string,object>("createSession", _CreateSession));
      BindableChildren.Add(new KeyValuePair<string,object>("deleteSession", _DeleteSession));
      BindableChildren.Add(new KeyValuePair<string,object>("processStarted", _ProcessStarted));
      BindableChildren.Add(new KeyValuePair<string,object>("processTerminated", _ProcessTerminated));
      BindableChildren.Add(new KeyValuePair<string,object>("logReceived", _LogReceived));
      BindableChildren.Add(new KeyValuePair<string,object>("resources", _Resources));
    }
    
    /// <summary>
    /// Each child gets the same serializers that Read passes, so a locally created host and a
    /// received one behave alike.
    /// </summary>
    public AspireHostModel(AspireHostModelConfig config) : this(
      config,
      new RdCall<CreateSessionRequest, CreateSessionResponse>(CreateSessionRequest.Read, CreateSessionRequest.Write, CreateSessionResponse.Read, CreateSessionResponse.Write),
      new RdCall<DeleteSessionRequest, DeleteSessionResponse>(DeleteSessionRequest.Read, DeleteSessionRequest.Write, DeleteSessionResponse.Read, DeleteSessionResponse.Write),
      new RdSignal<ProcessStarted>(Generated.ProcessStarted.Read, Generated.ProcessStarted.Write),
      new RdSignal<ProcessTerminated>(Generated.ProcessTerminated.Read, Generated.ProcessTerminated.Write),
      new RdSignal<LogReceived>(Generated.LogReceived.Read, Generated.LogReceived.Write),
      new RdMap<string, ResourceWrapper>(Serializers.ReadString, Serializers.WriteString, ResourceWrapper.Read, ResourceWrapper.Write)
    )
    {}
    
    /// <summary>
    /// Prints each part on its own indented line, in the order the fields are declared.
    /// </summary>
    public override void Print(PrettyPrinter printer)
    {
      printer.Println("AspireHostModel (");
      using (printer.IndentCookie())
      {
        printer.Print("config = "); Config.PrintEx(printer); printer.Println();
        printer.Print("createSession = "); _CreateSession.PrintEx(printer); printer.Println();
        printer.Print("deleteSession = "); _DeleteSession.PrintEx(printer); printer.Println();
        printer.Print("processStarted = "); _ProcessStarted.PrintEx(printer); printer.Println();
        printer.Print("processTerminated = "); _ProcessTerminated.PrintEx(printer); printer.Println();
        printer.Print("logReceived = "); _LogReceived.PrintEx(printer); printer.Println();
        printer.Print("resources = "); _Resources.PrintEx(printer); printer.Println();
      }
      printer.Print(")");
    }
    
    public override string ToString()
    {
      // Goes through Print, so the single-line text and the multi-line form always show the same
      // parts.
      SingleLinePrettyPrinter printer = new SingleLinePrettyPrinter(); 
      Print(printer);
      return printer.ToString();
    }
    
    
    /// <summary>
    /// Rebuilds a host sent by Write: each child is read with its own id and with the same
    /// serializers the public constructor uses, so the received host answers and fires under the
    /// sender's ids.
    /// </summary>
    public static CtxReadDelegate<AspireHostModel> Read = (ctx, reader) =>
    {
      // The id comes first, then the config, then the children in the order Write sends them.
      var rdid = RdId.Read(reader);
      var config = AspireHostModelConfig.Read(ctx, reader);
      var createSession = RdCall<CreateSessionRequest, CreateSessionResponse>.Read(ctx, reader, CreateSessionRequest.Read, CreateSessionRequest.Write, CreateSessionResponse.Read, CreateSessionResponse.Write);
      var deleteSession = RdCall<DeleteSessionRequest, DeleteSessionResponse>.Read(ctx, reader, DeleteSessionRequest.Read, DeleteSessionRequest.Write, DeleteSessionResponse.Read, DeleteSessionResponse.Write);
      var processStarted = RdSignal<ProcessStarted>.Read(ctx, reader, Generated.ProcessStarted.Read, Generated.ProcessStarted.Write);
      var processTerminated = RdSignal<ProcessTerminated>.Read(ctx, reader, Generated.ProcessTerminated.Read, Generated.ProcessTerminated.Write);
      var logReceived = RdSignal<LogReceived>.Read(ctx, reader, Generated.LogReceived.Read, Generated.LogReceived.Write);
      var resources = RdMap<string, ResourceWrapper>.Read(ctx, reader, Serializers.ReadString, Serializers.WriteString, ResourceWrapper.Read, ResourceWrapper.Write);
      // WithId gives the host the id that was read first; the children keep the ids they were read
      // with, so nothing is identified again on this end.
      var result = new AspireHostModel(config, createSession, deleteSession, processStarted, processTerminated, logReceived, resources).WithId(rdid);
      return result;
    };
    
    /// <summary>
    /// Writes the host's id, its config and then each child in declaration order; any change here
    /// needs the same change in Read, which reads the fields back purely by position.
    /// </summary>
    public static CtxWriteDelegate<AspireHostModel> Write = (ctx, writer, value) =>
    {
      // The host must be identified before it is written, since the id sent here is the one the
      // receiving end adopts through WithId.
      value.RdId.Write(writer);
      AspireHostModelConfig.Write(ctx, writer, value.Config);
      RdCall<CreateSessionRequest, CreateSessionResponse>.Write(ctx, writer, value._CreateSession);
      RdCall<DeleteSessionRequest, DeleteSessionResponse>.Write(ctx, writer, value._DeleteSession);
      RdSignal<ProcessStarted>.Write(ctx, writer, value._ProcessStarted);
      RdSignal<ProcessTerminated>.Write(ctx, writer, value._ProcessTerminated);
      RdSignal<LogReceived>.Write(ctx, writer, value._LogReceived);
      RdMap<string, ResourceWrapper>.Write(ctx, writer, value._Resources);
    };
  }
}
#pragma warning restore 219, 414

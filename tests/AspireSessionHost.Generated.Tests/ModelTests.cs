/*
 * Binds the generated root and model on both ends of an in-process wire pair and checks that
 * changes made on one side reach the other: hosts the peer adds or removes, session calls this
 * side starts and the peer answers, process signals fired by the peer, and resources this side
 * publishes with their snapshots, logs and commands. Every test gets its host through AddHost, so
 * all hosts share the id from Config. Every binding and subscription hangs off the one lifetime
 * that Dispose terminates. Each test reads the far side right after writing, so the tests expect a
 * change to arrive within the call that made it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Lifetimes;
using JetBrains.Rd;
using JetBrains.Rd.Base;
using JetBrains.Rd.Impl;
using JetBrains.Rd.Tasks;
using JetBrains.Rider.Aspire.SessionHost.Generated;
using Xunit;

namespace AspireSessionHost.Generated.Tests
{
  /// <summary>
  /// The session host ("this side") and the peer, each with the root and the model bound on its own
  /// end of an in-process wire pair.
  /// </summary>
  public class ModelTests : IDisposable
  {
    /// <summary>
    /// Owns the single lifetime under which both protocols' roots, models and every Advise in the
    /// tests are bound.
    /// </summary>
    private readonly LifetimeDefinition myDefinition = new LifetimeDefinition();
    private readonly AspireSessionHostModel myThisSide;
    private readonly AspireSessionHostModel myPeer;

    public ModelTests()
    {
      // The two ends take different IdKind values, Client for this side and Server for the peer.
      var (thisWire, peerWire) = InProcessWire.CreatePair();
      myThisSide = Bind(new Protocol(new Serializers(), new Identities(IdKind.Client), thisWire));
      myPeer = Bind(new Protocol(new Serializers(), new Identities(IdKind.Server), peerWire));
    }

    public void Dispose()
    {
      // Terminating here ends every binding and subscription that a test made under Lifetime.
      myDefinition.Terminate();
    }

    private Lifetime Lifetime { get { return myDefinition.Lifetime; } }

    private AspireSessionHostModel Bind(IProtocol protocol)
    {
      // The root is built on the protocol before the model and is not kept.
      // RootAndModelRegisterTheirSerializersOnceEach expects the root's registration to run first.
      new AspireSessionHostRoot(Lifetime, protocol);
      return new AspireSessionHostModel(Lifetime, protocol);
    }

    private static AspireHostModelConfig Config()
    {
      // Each call builds a fresh config, so tests can compare against Config() and rely on value
      // equality rather than identity.
      return new AspireHostModelConfig("host-1", "AppHost", "/src/AppHost/AppHost.csproj", null, null, false, null);
    }

    /// <summary>
    /// The peer adds a host; returns this side's view of it and the peer's.
    /// </summary>
    private (AspireHostModel, AspireHostModel) AddHost()
    {
      var config = Config();
      // This side's entry is read straight after the peer writes it, so a host that arrived late
      // would make the lookup throw.
      myPeer.Hosts[config.Id] = new AspireHostModel(config);
      return (myThisSide.Hosts[config.Id], myPeer.Hosts[config.Id]);
    }

    private static T Child<T>(RdBindableBase owner, string key)
    {
      // Single throws unless exactly one bindable child has the key.
      return (T) owner.BindableChildren.Single(child => child.Key == key).Value;
    }

    private ResourceWrapper Publish(AspireHostModel host, ResourceModel model)
    {
      var wrapper = new ResourceWrapper();
      // Model and IsInitialized are set before the wrapper goes into the map.
      // PublishedResourcesTheirSnapshotsAndRemovalReachThePeer expects the peer's copy to hold
      // both as soon as it appears.
      wrapper.Model.Value = model;
      wrapper.IsInitialized.Value = true;
      host.Resources[model.Name] = wrapper;
      return wrapper;
    }

    /// <summary>
    /// Records each type whose registration actually runs, in order.
    /// </summary>
    private sealed class CountingSerializers : ISerializers
    {
      private readonly Serializers myInner = new Serializers();
      public readonly List<Type> Runs = new List<Type>();

      public void RegisterToplevelOnce(Type type, Action<ISerializers> register)
      {
        // The wrapper only runs when the inner set accepts the type for the first time, so a
        // repeated request adds nothing to Runs.
        myInner.RegisterToplevelOnce(type, serializers =>
        {
          Runs.Add(type);
          // Passing this instead of the inner serializers sends nested registrations back through
          // the counter, so they are recorded too.
          register(this);
        });
      }
    }

    [Fact]
    public void RootAndModelRegisterTheirSerializersOnceEach()
    {
      var serializers = new CountingSerializers();
      // Only one end of a new pair is used. Nothing is bound on the other end, because the test
      // only counts registrations.
      var protocol = new Protocol(serializers, new Identities(IdKind.Client), InProcessWire.CreatePair().Item1);
      var root = new AspireSessionHostRoot(Lifetime, protocol);
      new AspireSessionHostModel(Lifetime, protocol);
      // A second explicit request for the root's types must not run either registration again, so
      // Runs stays at two entries.
      AspireSessionHostRoot.RegisterDeclaredTypesSerializers(serializers);
      Assert.Equal(new[] { typeof(AspireSessionHostRoot), typeof(AspireSessionHostModel) }, serializers.Runs);
      Assert.Equal("AspireSessionHostRoot ( )", root.ToString());
    }

    [Fact]
    public void AHostThePeerAddsAndRemovesReachesThisSide()
    {
      var seen = new List<string>();
      // Remove events still carry the host, so the removal is recorded with its run config name
      // too.
      myThisSide.Hosts.AdviseAddRemove(Lifetime, (kind, id, host) => seen.Add(kind + " " + id + " " + host.Config.RunConfigName));
      var (thisHost, peerHost) = AddHost();
      Assert.Equal(Config(), thisHost.Config);
      // Each side holds its own instance of the host, equal by value but not the same object.
      Assert.NotSame(peerHost, thisHost);

      var started = new List<ProcessStarted>();
      thisHost.ProcessStarted.Advise(Lifetime, started.Add);
      // The host is removed before the peer fires on it, and the test expects that signal not to
      // reach this side's subscription.
      myPeer.Hosts.Remove("host-1");
      ((RdSignal<ProcessStarted>) peerHost.ProcessStarted).Fire(new ProcessStarted("session-1", 1));
      Assert.Empty(myThisSide.Hosts);
      Assert.Empty(started);
      Assert.Equal(new[] { "Add host-1 AppHost", "Remove host-1 AppHost" }, seen);
    }

    [Fact]
    public async Task CreateSessionCarriesTheRequestAndThePeersAnswer()
    {
      var (thisHost, peerHost) = AddHost();
      var received = new List<CreateSessionRequest>();
      ((RdCall<CreateSessionRequest, CreateSessionResponse>) peerHost.CreateSession).Set(request =>
      {
        received.Add(request);
        // The session number counts the requests received so far, so the first valid request gets
        // session-1.
        return request.ProjectPath.EndsWith(".csproj")
          ? new CreateSessionResponse("session-" + received.Count, null)
          : new CreateSessionResponse(null, "Not a project: " + request.ProjectPath);
      });

      var request = new CreateSessionRequest("/src/Api/Api.csproj", true, "https", false, new[] { "--port", "80" }, new[] { new SessionEnvironmentVariable("A", "1") });
      Assert.Equal(new CreateSessionResponse("session-1", null), await thisHost.CreateSession.Start(request));
      // The received request is the peer's copy, so this checks value equality after the trip.
      Assert.Equal(request, received.Single());

      // Null scheme and null arrays must also travel, and the non-project path selects the error
      // answer.
      var wrong = new CreateSessionRequest("/src/readme.md", false, null, true, null, null);
      Assert.Equal(new CreateSessionResponse(null, "Not a project: /src/readme.md"), await thisHost.CreateSession.Start(wrong));
    }

    [Fact]
    public async Task DeleteSessionAnswersForKnownAndUnknownSessions()
    {
      var (thisHost, peerHost) = AddHost();
      var sessions = new HashSet<string> { "session-1" };
      ((RdCall<DeleteSessionRequest, DeleteSessionResponse>) peerHost.DeleteSession).Set(request =>
        sessions.Remove(request.SessionId)
          ? new DeleteSessionResponse(request.SessionId, null)
          : new DeleteSessionResponse(null, "Unknown session " + request.SessionId));

      Assert.Equal(new DeleteSessionResponse("session-1", null), await thisHost.DeleteSession.Start(new DeleteSessionRequest("session-1")));
      // The first delete took the id out of the set, so Remove returns false and the same request
      // now gets the error.
      Assert.Equal(new DeleteSessionResponse(null, "Unknown session session-1"), await thisHost.DeleteSession.Start(new DeleteSessionRequest("session-1")));
    }

    [Fact]
    public void ProcessEventsFiredByThePeerReachThisSide()
    {
      var (thisHost, peerHost) = AddHost();
      var events = new List<object>();
      thisHost.ProcessStarted.Advise(Lifetime, events.Add);
      thisHost.LogReceived.Advise(Lifetime, events.Add);
      thisHost.ProcessTerminated.Advise(Lifetime, events.Add);

      var fired = new object[]
      {
        new ProcessStarted("session-1", 4242),
        new LogReceived("session-1", false, "Now listening"),
        new LogReceived("session-1", true, "warning"),
        new ProcessTerminated("session-1", 3),
      };
      ((RdSignal<ProcessStarted>) peerHost.ProcessStarted).Fire((ProcessStarted) fired[0]);
      ((RdSignal<LogReceived>) peerHost.LogReceived).Fire((LogReceived) fired[1]);
      ((RdSignal<LogReceived>) peerHost.LogReceived).Fire((LogReceived) fired[2]);
      ((RdSignal<ProcessTerminated>) peerHost.ProcessTerminated).Fire((ProcessTerminated) fired[3]);
      // The events come from three different signals, yet they must arrive in the order fired.
      Assert.Equal(fired, events);
    }

    [Fact]
    public void PublishedResourcesTheirSnapshotsAndRemovalReachThePeer()
    {
      var (thisHost, peerHost) = AddHost();
      var wrapper = Publish(thisHost, RecordTests.Model());
      var onPeer = peerHost.Resources["api"];
      Assert.Equal(RecordTests.Model(), onPeer.Model.Value);
      Assert.True(onPeer.IsInitialized.Value);

      var snapshots = new List<ResourceState?>();
      // The snapshots list shows that Advise first reports the current Running value, then each
      // new value.
      onPeer.Model.Advise(Lifetime, model => snapshots.Add(model.State));
      wrapper.Model.Value = RecordTests.Model(state: ResourceState.Exited);
      Assert.Equal(RecordTests.Model(state: ResourceState.Exited), onPeer.Model.Value);
      Assert.Equal(new ResourceState?[] { ResourceState.Running, ResourceState.Exited }, snapshots);

      // Removing on this side must empty the peer's map as well.
      thisHost.Resources.Remove("api");
      Assert.Empty(peerHost.Resources);
    }

    [Fact]
    public void ResourceLogsReachThePeer()
    {
      var (thisHost, peerHost) = AddHost();
      var wrapper = Publish(thisHost, RecordTests.Model());
      var logs = new List<ResourceLog>();
      // The log signal is reached through its child key "logReceived" on the peer's copy of the
      // resource.
      Child<RdSignal<ResourceLog>>(peerHost.Resources["api"], "logReceived").Advise(Lifetime, logs.Add);
      wrapper.LogReceived(new ResourceLog("started", false, 1));
      wrapper.LogReceived(new ResourceLog("failed", true, 2));
      Assert.Equal(new[] { new ResourceLog("started", false, 1), new ResourceLog("failed", true, 2) }, logs);
    }

    [Fact]
    public async Task ResourceCommandsFromThePeerAreAnsweredHere()
    {
      var (thisHost, peerHost) = AddHost();
      var wrapper = Publish(thisHost, RecordTests.Model());
      // The handler sits on this side's wrapper, so the peer's calls are answered here.
      wrapper.ExecuteCommand.Set(request => request.CommandName == "restart"
        ? new ResourceCommandResponse(ResourceCommandResponseKind.Succeeded, null)
        : new ResourceCommandResponse(ResourceCommandResponseKind.Failed, "Unknown command " + request.CommandName));

      var execute = (RdCall<ResourceCommandRequest, ResourceCommandResponse>) peerHost.Resources["api"].ExecuteCommand;
      Assert.Equal(new ResourceCommandResponse(ResourceCommandResponseKind.Succeeded, null), await execute.Start(new ResourceCommandRequest("restart", "api", "Project")));
      Assert.Equal(new ResourceCommandResponse(ResourceCommandResponseKind.Failed, "Unknown command stop"), await execute.Start(new ResourceCommandRequest("stop", "api", "Project")));
    }
  }
}

// Two ends of the session host protocol on the stand-in's in-process wire. The peer plays the IDE:
// it adds a host, runs sessions (in name only: it starts no process) and executes a command. The
// session host end does the host's part. Each end prints what it receives.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Lifetimes;
using JetBrains.Rd;
using JetBrains.Rd.Impl;
using JetBrains.Rd.Tasks;
using JetBrains.Rider.Aspire.SessionHost.Generated;

var definition = new LifetimeDefinition();
var lifetime = definition.Lifetime;
var (hostWire, ideWire) = InProcessWire.CreatePair();
var hostProtocol = new Protocol(new Serializers(), new Identities(IdKind.Client), hostWire);
var ideProtocol = new Protocol(new Serializers(), new Identities(IdKind.Server), ideWire);
new AspireSessionHostRoot(lifetime, hostProtocol);
new AspireSessionHostRoot(lifetime, ideProtocol);
var sessionHost = new AspireSessionHostModel(lifetime, hostProtocol);
var ide = new AspireSessionHostModel(lifetime, ideProtocol);

// The session host end: it watches hosts and, on each, listens to the process events.
sessionHost.Hosts.AdviseAddRemove(lifetime, (kind, id, host) =>
{
  Console.WriteLine($"[session host] host {kind}: {host.Config}");
  if (kind == JetBrains.Collections.Viewable.AddRemove.Remove) return;
  host.ProcessStarted.Advise(lifetime, started => Console.WriteLine($"[session host] process started: {started}"));
  host.LogReceived.Advise(lifetime, log => Console.WriteLine($"[session host] {(log.IsStdErr ? "stderr" : "stdout")}: {log.Message}"));
  host.ProcessTerminated.Advise(lifetime, terminated => Console.WriteLine($"[session host] process terminated: {terminated}"));
});

// The IDE end: it adds a host and answers the session calls from what it knows of its sessions.
var config = new AspireHostModelConfig("host-1", "AppHost", "/src/AppHost/AppHost.csproj", "https://localhost:17100", null, false, null);
var ideHost = new AspireHostModel(config);
var sessions = new Dictionary<string, CreateSessionRequest>();
((RdCall<CreateSessionRequest, CreateSessionResponse>) ideHost.CreateSession).Set(request =>
{
  Console.WriteLine($"[ide] create session: {request}");
  if (!request.ProjectPath.EndsWith(".csproj")) return new CreateSessionResponse(null, $"{request.ProjectPath} is not a project");
  var sessionId = $"session-{sessions.Count + 1}";
  sessions[sessionId] = request;
  return new CreateSessionResponse(sessionId, null);
});
((RdCall<DeleteSessionRequest, DeleteSessionResponse>) ideHost.DeleteSession).Set(request =>
{
  Console.WriteLine($"[ide] delete session: {request}");
  return sessions.Remove(request.SessionId)
    ? new DeleteSessionResponse(request.SessionId, null)
    : new DeleteSessionResponse(null, $"no session {request.SessionId}");
});
ideHost.Resources.AdviseAddRemove(lifetime, (kind, name, resource) =>
{
  Console.WriteLine($"[ide] resource {kind}: {name}");
  if (kind == JetBrains.Collections.Viewable.AddRemove.Remove) return;
  resource.Model.Advise(lifetime, model => Console.WriteLine($"[ide] resource {name}: state {model.State}, initialized {resource.IsInitialized.Value}, urls {string.Join(" ", model.Urls.Select(url => url.FullUrl))}"));
  var logs = (RdSignal<ResourceLog>) resource.BindableChildren.Single(child => child.Key == "logReceived").Value;
  logs.Advise(lifetime, log => Console.WriteLine($"[ide] resource {name} log {log.LineNumber}: {log.Text}"));
});
ide.Hosts[config.Id] = ideHost;

// The session host creates a session; the IDE runs it and reports its process.
var host = sessionHost.Hosts[config.Id];
var request = new CreateSessionRequest("/src/Api/Api.csproj", false, "http", false, new[] { "--urls", "http://localhost:5080" }, new[] { new SessionEnvironmentVariable("ASPNETCORE_ENVIRONMENT", "Development") });
var created = host.CreateSession.Start(request).Result;
Console.WriteLine($"[session host] created: {created}");
var run = sessions[created.SessionId];
var pid = 1000L + sessions.Count;
((RdSignal<ProcessStarted>) ideHost.ProcessStarted).Fire(new ProcessStarted(created.SessionId, pid));
((RdSignal<LogReceived>) ideHost.LogReceived).Fire(new LogReceived(created.SessionId, false, $"{run.ProjectPath} {string.Join(" ", run.Args)}"));
((RdSignal<ProcessTerminated>) ideHost.ProcessTerminated).Fire(new ProcessTerminated(created.SessionId, 0));
Console.WriteLine($"[session host] created: {host.CreateSession.Start(new CreateSessionRequest("/src/notes.txt", false, null, true, null, null)).Result}");

// The session host publishes a resource for the session, logs a line and answers a command.
var url = run.Args[Array.IndexOf(run.Args, "--urls") + 1];
var resource = new ResourceWrapper();
resource.Model.Value = new ResourceModel("api", ResourceType.Project, "Api", created.SessionId, ResourceState.Running, ResourceStateStyle.Success, null, null, null,
  new[] { new ResourceProperty("project.path", "Project path", run.ProjectPath, false), new ResourceProperty("pid", "Process id", pid.ToString(), false) },
  run.Envs.Select(env => new ResourceEnvironmentVariable(env.Key, env.Value)).ToArray(),
  new[] { new ResourceUrl("http", url, false) },
  new ResourceVolume[0], new ResourceHealthReport[0],
  new[] { new ResourceCommand("restart", "Restart", null, true, null, null, ResourceCommandState.Enabled) },
  new ResourceRelationship[0]);
resource.IsInitialized.Value = true;
resource.ExecuteCommand.Set(command =>
{
  Console.WriteLine($"[session host] execute: {command}");
  return resource.Model.Value.Commands.Any(known => known.Name == command.CommandName)
    ? new ResourceCommandResponse(ResourceCommandResponseKind.Succeeded, null)
    : new ResourceCommandResponse(ResourceCommandResponseKind.Failed, $"{command.ResourceName} has no command {command.CommandName}");
});
host.Resources["api"] = resource;
resource.LogReceived(new ResourceLog($"listening on {url}", false, 1));

var execute = (RdCall<ResourceCommandRequest, ResourceCommandResponse>) ide.Hosts[config.Id].Resources["api"].ExecuteCommand;
Console.WriteLine($"[ide] command answered: {execute.Start(new ResourceCommandRequest("restart", "api", "Project")).Result}");
Console.WriteLine($"[ide] command answered: {execute.Start(new ResourceCommandRequest("stop", "api", "Project")).Result}");

// The session ends: a last snapshot, the resource goes, the session is deleted, and so is the host.
var running = resource.Model.Value;
resource.Model.Value = new ResourceModel(running.Name, running.Type, running.DisplayName, running.Uid, ResourceState.Exited, ResourceStateStyle.Info, running.CreatedAt, running.StartedAt, running.StoppedAt,
  running.Properties, running.Environment, new ResourceUrl[0], running.Volumes, running.HealthReports, running.Commands, running.Relationships);
host.Resources.Remove("api");
Console.WriteLine($"[session host] deleted: {host.DeleteSession.Start(new DeleteSessionRequest(created.SessionId)).Result}");
Console.WriteLine($"[session host] deleted: {host.DeleteSession.Start(new DeleteSessionRequest(created.SessionId)).Result}");
ide.Hosts.Remove(config.Id);
definition.Terminate();

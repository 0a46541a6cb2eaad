/*
 * Checks the generated records on their own, without a wire. Each record is written with its Write
 * delegate and read back with Read through a fresh writer and reader, and the copy must be a new
 * instance equal to the first. Model supplies a ResourceModel with every array filled, and most
 * tests vary it through its optional arguments. Further tests pin down value equality and hashing,
 * printed form, the gap between null, empty and set arrays or nullable fields, the int encoding of
 * enums, the rejection of a null required field, and that array order counts in equality.
 */
using System;
using JetBrains.Rd;
using JetBrains.Rd.Util;
using JetBrains.Rider.Aspire.SessionHost.Generated;
using JetBrains.Serialization;
using Xunit;

namespace AspireSessionHost.Generated.Tests
{
  public class RecordTests
  {
    /// <summary>
    /// Each call builds new arrays. Equality between two calls therefore has to compare contents,
    /// not references. The defaults cover null optional fields, a null and a non-null env value,
    /// and a health report with no status.
    /// </summary>
    internal static ResourceModel Model(string name = "api", ResourceState? state = ResourceState.Running, DateTime? createdAt = null, ResourceProperty[] properties = null)
    {
      return new ResourceModel(name, ResourceType.Project, "API", "uid-1", state, ResourceStateStyle.Success, createdAt, null, null,
        properties ?? new[] { new ResourceProperty("path", "Path", "/src/Api/Api.csproj", false), new ResourceProperty("pid", null, null, null) },
        new[] { new ResourceEnvironmentVariable("PORT", "8080"), new ResourceEnvironmentVariable("EMPTY", null) },
        new[] { new ResourceUrl("http", "http://localhost:8080", false) },
        new[] { new ResourceVolume("/data", "/var/data", "bind", true) },
        new[] { new ResourceHealthReport(ResourceHealthStatus.Degraded, "db", "slow", ""), new ResourceHealthReport(null, "disk", "ok", "") },
        new[] { new ResourceCommand("restart", "Restart", null, true, "ArrowCounterclockwise", null, ResourceCommandState.Enabled) },
        new[] { new ResourceRelationship("db", "Reference") });
    }

    /// <summary>
    /// The context is a default value; the shown delegates never look at it.
    /// </summary>
    private static T RoundTrip<T>(T value, CtxWriteDelegate<T> write, CtxReadDelegate<T> read)
    {
      var writer = new UnsafeWriter();
      write(default(SerializationCtx), writer, value);
      return read(default(SerializationCtx), new UnsafeReader(writer.ToArray()));
    }

    private static void AssertRoundTrip<T>(T value, CtxWriteDelegate<T> write, CtxReadDelegate<T> read) where T : class
    {
      var back = RoundTrip(value, write, read);
      // A Read that returned the very object written would pass Equal, so identity is ruled out
      // first.
      Assert.NotSame(value, back);
      Assert.Equal(value, back);
    }

    /// <summary>
    /// Only the args and envs arrays vary between the requests built here.
    /// </summary>
    private static CreateSessionRequest Request(string[] args, SessionEnvironmentVariable[] envs)
    {
      return new CreateSessionRequest("/src/Api/Api.csproj", true, null, false, args, envs);
    }

    [Fact]
    public void EveryRecordReadsBackEqualToWhatWasWritten()
    {
      AssertRoundTrip(new AspireHostModelConfig("host-1", null, "/src/AppHost/AppHost.csproj", "https://localhost:5001", "key", true, null), AspireHostModelConfig.Write, AspireHostModelConfig.Read);
      AssertRoundTrip(new CreateSessionRequest("/src/Api/Api.csproj", true, "https", false, new[] { "--port", "80" }, new[] { new SessionEnvironmentVariable("A", "") }), CreateSessionRequest.Write, CreateSessionRequest.Read);
      AssertRoundTrip(new CreateSessionResponse("session-1", null), CreateSessionResponse.Write, CreateSessionResponse.Read);
      AssertRoundTrip(new DeleteSessionRequest("session-1"), DeleteSessionRequest.Write, DeleteSessionRequest.Read);
      AssertRoundTrip(new DeleteSessionResponse(null, "unknown"), DeleteSessionResponse.Write, DeleteSessionResponse.Read);
      // The text holds a character outside ASCII and a surrogate pair, which the writer sends as
      // two separate UTF-16 units.
      AssertRoundTrip(new LogReceived("session-1", true, "line \u00e9\ud83d\ude00"), LogReceived.Write, LogReceived.Read);
      // 1L << 40 is 1099511627776, beyond int range, so the value survives only if all 64 bits are
      // kept.
      AssertRoundTrip(new ProcessStarted("session-1", 1L << 40), ProcessStarted.Write, ProcessStarted.Read);
      AssertRoundTrip(new ProcessTerminated("session-1", -1), ProcessTerminated.Write, ProcessTerminated.Read);
      AssertRoundTrip(new ResourceCommandRequest("restart", "api", "Project"), ResourceCommandRequest.Write, ResourceCommandRequest.Read);
      AssertRoundTrip(new ResourceCommandResponse(ResourceCommandResponseKind.Failed, "busy"), ResourceCommandResponse.Write, ResourceCommandResponse.Read);
      AssertRoundTrip(new ResourceLog("ready", false, 7), ResourceLog.Write, ResourceLog.Read);
      // A UTC timestamp exercises the DateTime field, which travels as ticks and kind.
      AssertRoundTrip(Model(createdAt: new DateTime(2026, 12, 14, 8, 30, 0, DateTimeKind.Utc)), ResourceModel.Write, ResourceModel.Read);
    }

    [Fact]
    public void RecordsCompareHashAndPrintAsValues()
    {
      var model = Model();
      var same = Model();
      Assert.Equal(model, same);
      Assert.Equal(model.GetHashCode(), same.GetHashCode());
      Assert.NotEqual(model, Model(name: "web"));

      var printer = new PrettyPrinter();
      new ResourceLog("ready", false, 7).Print(printer);
      // PrettyPrinter puts each field on its own line, indented two spaces, while ToString keeps
      // everything on one line.
      Assert.Equal("ResourceLog (\n  text = \"ready\"\n  isError = False\n  lineNumber = 7\n)", printer.ToString());
      Assert.Equal("ResourceRelationship ( resourceName = \"db\" type = \"Reference\" )", new ResourceRelationship("db", "Reference").ToString());

      printer = new PrettyPrinter();
      model.Print(printer);
      // Nested records indent by a further two spaces per level.
      Assert.Contains("\n  relationships = [\n    ResourceRelationship (\n      resourceName = \"db\"\n", printer.ToString());
      Assert.Contains("state = Running", model.ToString());
      Assert.DoesNotContain("\n", model.ToString());
    }

    [Fact]
    public void NullEmptyAndSetArraysStayApart()
    {
      var requests = new[]
      {
        Request(null, null),
        Request(new string[0], new SessionEnvironmentVariable[0]),
        Request(new[] { "--port" }, new[] { new SessionEnvironmentVariable("PORT", "80") }),
      };
      for (var i = 0; i < requests.Length; i++)
      {
        var back = RoundTrip(requests[i], CreateSessionRequest.Write, CreateSessionRequest.Read);
        Assert.Equal(requests[i], back);
        Assert.Equal(requests[i].GetHashCode(), back.GetHashCode());
        // Assert.Equal on arrays compares elements and treats two nulls as equal, so a null that
        // came back as empty fails here.
        Assert.Equal(requests[i].Args, back.Args);
        Assert.Equal(requests[i].Envs, back.Envs);
        for (var j = 0; j < requests.Length; j++)
          if (i != j) Assert.NotEqual(requests[i], requests[j]);
      }
    }

    [Fact]
    public void NullableStateAndTimestampsStayApartFromSetValues()
    {
      var unset = RoundTrip(Model(state: null, createdAt: null), ResourceModel.Write, ResourceModel.Read);
      Assert.Null(unset.State);
      Assert.Null(unset.CreatedAt);

      // Kind is Local, and there are milliseconds, so both the full tick count and the kind must
      // survive the trip.
      var createdAt = new DateTime(2026, 12, 14, 8, 30, 0, 123, DateTimeKind.Local);
      var set = RoundTrip(Model(state: ResourceState.Unknown, createdAt: createdAt), ResourceModel.Write, ResourceModel.Read);
      Assert.Equal(ResourceState.Unknown, set.State);
      Assert.Equal(createdAt, set.CreatedAt);
      // DateTime equality compares ticks only and ignores Kind, so the kind needs its own check.
      Assert.Equal(DateTimeKind.Local, set.CreatedAt.Value.Kind);
      // Both sides have a null timestamp, so only the state differs: null against Unknown.
      Assert.NotEqual(unset, Model(state: ResourceState.Unknown));
    }

    [Fact]
    public void EnumsTravelAsTheirInt()
    {
      var writer = new UnsafeWriter();
      ResourceCommandResponse.Write(default(SerializationCtx), writer, new ResourceCommandResponse(ResourceCommandResponseKind.Canceled, null));
      ResourceModel.WriteResourceStateNullable(default(SerializationCtx), writer, ResourceState.FailedToStart);
      // Expected layout is four bytes of Canceled, one false byte for the absent message, then a
      // true presence byte and four bytes of FailedToStart.
      var reader = new UnsafeReader(writer.ToArray());
      Assert.Equal((int) ResourceCommandResponseKind.Canceled, reader.ReadInt());
      Assert.False(reader.ReadBool());
      Assert.True(reader.ReadBool());
      Assert.Equal((int) ResourceState.FailedToStart, reader.ReadInt());
    }

    [Fact]
    public void ReadRejectsARequiredFieldThatArrivesAsNull()
    {
      var writer = new UnsafeWriter();
      // A bare null string is written as length -1, and reading it as a required session id must
      // throw.
      writer.Write((string) null);
      Assert.Throws<ArgumentNullException>(() => DeleteSessionRequest.Read(default(SerializationCtx), new UnsafeReader(writer.ToArray())));
    }

    [Fact]
    public void ResourceModelEqualityDependsOnArrayOrder()
    {
      var path = new ResourceProperty("path", null, "/src", null);
      var port = new ResourceProperty("port", null, "80", true);
      var inOrder = Model(properties: new[] { path, port });
      Assert.Equal(inOrder, Model(properties: new[] { path, port }));
      // The same two properties in swapped order must make the models unequal.
      Assert.NotEqual(inOrder, Model(properties: new[] { port, path }));
    }
  }
}

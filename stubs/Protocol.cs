// Stand-in for the protocol framework's protocol and wire (JetBrains.Rd, JetBrains.Rd.Impl), not the
// real library: only the members that this project calls, and an in-process wire pair in place of a
// socket. No threads: a message sent on one wire is read and handled on the other before Send
// returns. A message for an id that nothing is bound to there yet is held until something is.
using System;
using System.Collections.Generic;
using JetBrains.Lifetimes;
using JetBrains.Serialization;

namespace JetBrains.Rd
{
  /// <summary>
  /// The id of a bound entity. Mixing is an FNV-1a style fold over the value, the same on both ends
  /// and in every process.
  /// </summary>
  public struct RdId
  {
    private const long Prime = 1099511628211L;

    public static readonly RdId Root = new RdId(0);

    public readonly long Value;

    public RdId(long value)
    {
      Value = value;
    }

    public RdId Mix(string tail)
    {
      unchecked
      {
        var hash = Value;
        foreach (var unit in tail) hash = (hash ^ unit) * Prime;
        return new RdId(hash);
      }
    }

    public RdId Mix(long tail)
    {
      unchecked
      {
        return new RdId((Value ^ tail) * Prime);
      }
    }

    public static RdId Read(UnsafeReader reader)
    {
      return new RdId(reader.ReadLong());
    }

    public void Write(UnsafeWriter writer)
    {
      writer.Write(Value);
    }
  }

  public enum IdKind { Client, Server }

  public interface IIdentities
  {
    RdId Next(RdId parent);
  }

  public interface IWire
  {
    void Send(RdId id, Action<UnsafeWriter> writePayload);
    void Advise(Lifetime lifetime, RdId id, Action<UnsafeReader> handler);
  }

  public interface IProtocol
  {
    IIdentities Identities { get; }
    ISerializers Serializers { get; }
    IWire Wire { get; }
  }
}

namespace JetBrains.Rd.Impl
{
  /// <summary>
  /// The client takes odd numbers and the server even ones, so ids made on the two ends never meet.
  /// </summary>
  public sealed class Identities : IIdentities
  {
    private long myNext;

    public Identities(IdKind kind)
    {
      myNext = kind == IdKind.Client ? 1 : 2;
    }

    public RdId Next(RdId parent)
    {
      var id = parent.Mix(myNext);
      myNext += 2;
      return id;
    }
  }

  public sealed class Protocol : IProtocol
  {
    public Protocol(ISerializers serializers, IIdentities identities, IWire wire)
    {
      Serializers = serializers;
      Identities = identities;
      Wire = wire;
    }

    public IIdentities Identities { get; private set; }
    public ISerializers Serializers { get; private set; }
    public IWire Wire { get; private set; }
  }

  public sealed class InProcessWire : IWire
  {
    private readonly Dictionary<long, Action<UnsafeReader>> myHandlers = new Dictionary<long, Action<UnsafeReader>>();
    private readonly Dictionary<long, List<byte[]>> myHeld = new Dictionary<long, List<byte[]>>();
    private InProcessWire myOther;

    private InProcessWire() {}

    public static (InProcessWire, InProcessWire) CreatePair()
    {
      var first = new InProcessWire();
      var second = new InProcessWire();
      first.myOther = second;
      second.myOther = first;
      return (first, second);
    }

    public void Send(RdId id, Action<UnsafeWriter> writePayload)
    {
      var writer = new UnsafeWriter();
      id.Write(writer);
      writePayload(writer);
      myOther.Receive(writer.ToArray());
    }

    private void Receive(byte[] message)
    {
      var reader = new UnsafeReader(message);
      var id = RdId.Read(reader).Value;
      Action<UnsafeReader> handler;
      if (myHandlers.TryGetValue(id, out handler))
      {
        handler(reader);
        return;
      }
      List<byte[]> held;
      if (!myHeld.TryGetValue(id, out held)) myHeld[id] = held = new List<byte[]>();
      held.Add(message);
    }

    public void Advise(Lifetime lifetime, RdId id, Action<UnsafeReader> handler)
    {
      myHandlers[id.Value] = handler;
      lifetime.OnTermination(() => myHandlers.Remove(id.Value));
      List<byte[]> held;
      if (myHeld.Remove(id.Value, out held)) foreach (var message in held) Receive(message);
    }
  }
}

// Stand-in for the protocol framework's reactive entities (JetBrains.Collections.Viewable,
// JetBrains.Rd.Impl, JetBrains.Rd.Tasks), not the real library: only the members that this project
// calls. A property, signal, map or call sends what changes on one end over the wire, written with
// its Write delegates, and the other end reads it with its Read delegates. A property's Async and
// OptimizeNested flags are held without effect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Collections.Viewable;
using JetBrains.Lifetimes;
using JetBrains.Rd.Base;
using JetBrains.Rd.Util;
using JetBrains.Serialization;

namespace JetBrains.Collections.Viewable
{
  public interface ISource<T>
  {
    void Advise(Lifetime lifetime, Action<T> handler);
  }

  /// <summary>
  /// A value, and notice of each change. Advising hears the current value first, if there is one.
  /// </summary>
  public interface IViewableProperty<T> : ISource<T>
  {
    T Value { get; set; }
  }

  public enum AddRemove { Add, Remove }

  /// <summary>
  /// Entries by key, and notice of each added and removed entry. Advising hears the present entries
  /// first, as added. Setting a key that is there replaces its entry.
  /// </summary>
  public interface IViewableMap<K, V> : IEnumerable<KeyValuePair<K, V>>
  {
    V this[K key] { get; set; }
    bool Remove(K key);
    void AdviseAddRemove(Lifetime lifetime, Action<AddRemove, K, V> handler);
  }

  internal sealed class Listeners<T>
  {
    private readonly List<Action<T>> myHandlers = new List<Action<T>>();

    public void Advise(Lifetime lifetime, Action<T> handler)
    {
      myHandlers.Add(handler);
      lifetime.OnTermination(() => myHandlers.Remove(handler));
    }

    public void Fire(T value)
    {
      foreach (var handler in myHandlers.ToArray()) handler(value);
    }
  }
}

namespace JetBrains.Rd.Impl
{
  public sealed class RdProperty<T> : RdBindableBase, IViewableProperty<T>
  {
    private readonly CtxReadDelegate<T> myReadValue;
    private readonly CtxWriteDelegate<T> myWriteValue;
    private readonly Listeners<T> myChanges = new Listeners<T>();
    private bool myHasValue;
    private T myValue;

    public RdProperty(CtxReadDelegate<T> readValue, CtxWriteDelegate<T> writeValue)
    {
      myReadValue = readValue;
      myWriteValue = writeValue;
    }

    public bool OptimizeNested { get; set; }
    public bool Async { get; set; }

    public T Value
    {
      get { return myValue; }
      set
      {
        SetLocal(value);
        if (Proto != null) Proto.Wire.Send(RdId, writer => myWriteValue(default(SerializationCtx), writer, value));
      }
    }

    private void SetLocal(T value)
    {
      myValue = value;
      myHasValue = true;
      myChanges.Fire(value);
    }

    public void Advise(Lifetime lifetime, Action<T> handler)
    {
      myChanges.Advise(lifetime, handler);
      if (myHasValue) handler(myValue);
    }

    protected override void Init(Lifetime lifetime)
    {
      Proto.Wire.Advise(lifetime, RdId, reader => SetLocal(myReadValue(default(SerializationCtx), reader)));
    }

    public override void Print(PrettyPrinter printer)
    {
      if (myHasValue) myValue.PrintEx(printer);
      else printer.Print("<not set>");
    }

    /// <summary>
    /// The id, then whether a value is set, then the value.
    /// </summary>
    public static RdProperty<T> Read(SerializationCtx ctx, UnsafeReader reader, CtxReadDelegate<T> readValue, CtxWriteDelegate<T> writeValue)
    {
      var property = new RdProperty<T>(readValue, writeValue).WithId(RdId.Read(reader));
      property.myHasValue = reader.ReadBool();
      if (property.myHasValue) property.myValue = readValue(ctx, reader);
      return property;
    }

    public static void Write(SerializationCtx ctx, UnsafeWriter writer, RdProperty<T> value)
    {
      value.RdId.Write(writer);
      writer.Write(value.myHasValue);
      if (value.myHasValue) value.myWriteValue(ctx, writer, value.myValue);
    }
  }

  /// <summary>
  /// Fire notifies this end's listeners and, while bound, the other end's.
  /// </summary>
  public sealed class RdSignal<T> : RdBindableBase, ISource<T>
  {
    private readonly CtxReadDelegate<T> myReadValue;
    private readonly CtxWriteDelegate<T> myWriteValue;
    private readonly Listeners<T> myFired = new Listeners<T>();

    public RdSignal(CtxReadDelegate<T> readValue, CtxWriteDelegate<T> writeValue)
    {
      myReadValue = readValue;
      myWriteValue = writeValue;
    }

    public void Fire(T value)
    {
      if (Proto != null) Proto.Wire.Send(RdId, writer => myWriteValue(default(SerializationCtx), writer, value));
      myFired.Fire(value);
    }

    public void Advise(Lifetime lifetime, Action<T> handler)
    {
      myFired.Advise(lifetime, handler);
    }

    protected override void Init(Lifetime lifetime)
    {
      Proto.Wire.Advise(lifetime, RdId, reader => myFired.Fire(myReadValue(default(SerializationCtx), reader)));
    }

    public override void Print(PrettyPrinter printer)
    {
      printer.Print("RdSignal");
    }

    public static RdSignal<T> Read(SerializationCtx ctx, UnsafeReader reader, CtxReadDelegate<T> readValue, CtxWriteDelegate<T> writeValue)
    {
      return new RdSignal<T>(readValue, writeValue).WithId(RdId.Read(reader));
    }

    public static void Write(SerializationCtx ctx, UnsafeWriter writer, RdSignal<T> value)
    {
      value.RdId.Write(writer);
    }
  }

  /// <summary>
  /// A value added on this end is identified under a new id from this end's identities, bound, and
  /// sent; the other end reads it and binds it under the same ids. Entries present when the map
  /// binds are sent then. Removing an entry unbinds it on both ends.
  /// </summary>
  public sealed class RdMap<K, V> : RdBindableBase, IViewableMap<K, V>
  {
    private readonly CtxReadDelegate<K> myReadKey;
    private readonly CtxWriteDelegate<K> myWriteKey;
    private readonly CtxReadDelegate<V> myReadValue;
    private readonly CtxWriteDelegate<V> myWriteValue;
    private readonly Dictionary<K, V> myEntries = new Dictionary<K, V>();
    private readonly Dictionary<K, LifetimeDefinition> myEntryLifetimes = new Dictionary<K, LifetimeDefinition>();
    private readonly Listeners<(AddRemove, K, V)> myChanges = new Listeners<(AddRemove, K, V)>();
    private Lifetime myLifetime;

    public RdMap(CtxReadDelegate<K> readKey, CtxWriteDelegate<K> writeKey, CtxReadDelegate<V> readValue, CtxWriteDelegate<V> writeValue)
    {
      myReadKey = readKey;
      myWriteKey = writeKey;
      myReadValue = readValue;
      myWriteValue = writeValue;
    }

    /// <summary>
    /// This stub sends each map change as it is, with no versions or acknowledgements, unlike the
    /// library's RdMap, which versions changes made on its master end.
    /// </summary>
    public V this[K key]
    {
      get { return myEntries[key]; }
      set
      {
        RemoveLocal(key);
        myEntries[key] = value;
        if (Proto != null) SendAdd(key, value);
        myChanges.Fire((AddRemove.Add, key, value));
      }
    }

    public bool Remove(K key)
    {
      if (!myEntries.ContainsKey(key)) return false;
      if (Proto != null) Proto.Wire.Send(RdId, writer => WriteHead(writer, AddRemove.Remove, key));
      RemoveLocal(key);
      return true;
    }

    public void AdviseAddRemove(Lifetime lifetime, Action<AddRemove, K, V> handler)
    {
      myChanges.Advise(lifetime, change => handler(change.Item1, change.Item2, change.Item3));
      foreach (var entry in myEntries.ToArray()) handler(AddRemove.Add, entry.Key, entry.Value);
    }

    public IEnumerator<KeyValuePair<K, V>> GetEnumerator() { return myEntries.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

    protected override void Init(Lifetime lifetime)
    {
      myLifetime = lifetime;
      Proto.Wire.Advise(lifetime, RdId, Receive);
      foreach (var entry in myEntries.ToArray()) SendAdd(entry.Key, entry.Value);
    }

    private void SendAdd(K key, V value)
    {
      var bindable = value as RdBindableBase;
      if (bindable != null)
      {
        bindable.Identify(Proto.Identities, Proto.Identities.Next(RdId));
        BindEntry(key, bindable);
      }
      Proto.Wire.Send(RdId, writer =>
      {
        WriteHead(writer, AddRemove.Add, key);
        myWriteValue(default(SerializationCtx), writer, value);
      });
    }

    private void WriteHead(UnsafeWriter writer, AddRemove kind, K key)
    {
      writer.Write((int) kind);
      myWriteKey(default(SerializationCtx), writer, key);
    }

    private void BindEntry(K key, RdBindableBase bindable)
    {
      var definition = new LifetimeDefinition(myLifetime);
      myEntryLifetimes[key] = definition;
      bindable.Bind(definition.Lifetime, Proto);
    }

    private void Receive(UnsafeReader reader)
    {
      var kind = (AddRemove) reader.ReadInt();
      var key = myReadKey(default(SerializationCtx), reader);
      RemoveLocal(key);
      if (kind == AddRemove.Remove) return;
      var value = myReadValue(default(SerializationCtx), reader);
      myEntries[key] = value;
      var bindable = value as RdBindableBase;
      if (bindable != null) BindEntry(key, bindable);
      myChanges.Fire((AddRemove.Add, key, value));
    }

    private void RemoveLocal(K key)
    {
      V value;
      if (!myEntries.Remove(key, out value)) return;
      LifetimeDefinition definition;
      if (myEntryLifetimes.Remove(key, out definition)) definition.Terminate();
      myChanges.Fire((AddRemove.Remove, key, value));
    }

    public override void Print(PrettyPrinter printer)
    {
      printer.Println("[");
      using (printer.IndentCookie())
      {
        foreach (var entry in myEntries)
        {
          entry.Key.PrintEx(printer);
          printer.Print(" => ");
          entry.Value.PrintEx(printer);
          printer.Println();
        }
      }
      printer.Print("]");
    }

    public static RdMap<K, V> Read(SerializationCtx ctx, UnsafeReader reader, CtxReadDelegate<K> readKey, CtxWriteDelegate<K> writeKey, CtxReadDelegate<V> readValue, CtxWriteDelegate<V> writeValue)
    {
      return new RdMap<K, V>(readKey, writeKey, readValue, writeValue).WithId(RdId.Read(reader));
    }

    public static void Write(SerializationCtx ctx, UnsafeWriter writer, RdMap<K, V> value)
    {
      value.RdId.Write(writer);
    }
  }
}

namespace JetBrains.Rd.Tasks
{
  /// <summary>
  /// The end that answers a call.
  /// </summary>
  public interface IRdEndpoint<TReq, TRes>
  {
    void Set(Func<TReq, TRes> handler);
  }

  /// <summary>
  /// The end that starts a call. The task ends with the other end's response, or with an error when
  /// nothing there answers.
  /// </summary>
  public interface IRdCall<TReq, TRes>
  {
    Task<TRes> Start(TReq request);
  }

  public sealed class RdCall<TReq, TRes> : RdBindableBase, IRdEndpoint<TReq, TRes>, IRdCall<TReq, TRes>
  {
    private const int RequestKind = 0;
    private const int ResponseKind = 1;
    private const int ErrorKind = 2;

    private readonly CtxReadDelegate<TReq> myReadRequest;
    private readonly CtxWriteDelegate<TReq> myWriteRequest;
    private readonly CtxReadDelegate<TRes> myReadResponse;
    private readonly CtxWriteDelegate<TRes> myWriteResponse;
    private readonly Dictionary<long, TaskCompletionSource<TRes>> myPending = new Dictionary<long, TaskCompletionSource<TRes>>();
    private long myLastCallId;
    private Func<TReq, TRes> myHandler;

    public RdCall(CtxReadDelegate<TReq> readRequest, CtxWriteDelegate<TReq> writeRequest, CtxReadDelegate<TRes> readResponse, CtxWriteDelegate<TRes> writeResponse)
    {
      myReadRequest = readRequest;
      myWriteRequest = writeRequest;
      myReadResponse = readResponse;
      myWriteResponse = writeResponse;
    }

    public void Set(Func<TReq, TRes> handler)
    {
      myHandler = handler;
    }

    public Task<TRes> Start(TReq request)
    {
      if (Proto == null) throw new InvalidOperationException("The call is not bound");
      var callId = ++myLastCallId;
      var result = new TaskCompletionSource<TRes>();
      myPending[callId] = result;
      Proto.Wire.Send(RdId, writer =>
      {
        writer.Write(RequestKind);
        writer.Write(callId);
        myWriteRequest(default(SerializationCtx), writer, request);
      });
      // The wire delivers before Send returns, so a request still pending here has nothing bound to
      // answer it on the other end.
      if (myPending.Remove(callId)) result.SetException(new InvalidOperationException("Nothing answered the call"));
      return result.Task;
    }

    protected override void Init(Lifetime lifetime)
    {
      Proto.Wire.Advise(lifetime, RdId, Receive);
    }

    private void Receive(UnsafeReader reader)
    {
      var kind = reader.ReadInt();
      var callId = reader.ReadLong();
      if (kind == RequestKind)
      {
        Answer(callId, myReadRequest(default(SerializationCtx), reader));
        return;
      }
      TaskCompletionSource<TRes> result;
      if (!myPending.Remove(callId, out result)) return;
      if (kind == ResponseKind) result.SetResult(myReadResponse(default(SerializationCtx), reader));
      else result.SetException(new InvalidOperationException(reader.ReadString()));
    }

    /// <summary>
    /// A missing handler, or one that throws, answers with an error.
    /// </summary>
    private void Answer(long callId, TReq request)
    {
      TRes response;
      try
      {
        if (myHandler == null) throw new InvalidOperationException("No handler is set for the call");
        response = myHandler(request);
      }
      catch (Exception e)
      {
        Proto.Wire.Send(RdId, writer =>
        {
          writer.Write(ErrorKind);
          writer.Write(callId);
          writer.Write(e.Message);
        });
        return;
      }
      Proto.Wire.Send(RdId, writer =>
      {
        writer.Write(ResponseKind);
        writer.Write(callId);
        myWriteResponse(default(SerializationCtx), writer, response);
      });
    }

    public override void Print(PrettyPrinter printer)
    {
      printer.Print("RdCall");
    }

    public static RdCall<TReq, TRes> Read(SerializationCtx ctx, UnsafeReader reader, CtxReadDelegate<TReq> readRequest, CtxWriteDelegate<TReq> writeRequest, CtxReadDelegate<TRes> readResponse, CtxWriteDelegate<TRes> writeResponse)
    {
      return new RdCall<TReq, TRes>(readRequest, writeRequest, readResponse, writeResponse).WithId(RdId.Read(reader));
    }

    public static void Write(SerializationCtx ctx, UnsafeWriter writer, RdCall<TReq, TRes> value)
    {
      value.RdId.Write(writer);
    }
  }
}

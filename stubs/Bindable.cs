// Stand-in for the protocol framework's bindable base classes (JetBrains.Rd.Base, JetBrains.Rd), not
// the real library: only the members that this project calls. An ext's SerializationHash is held
// without effect, and so is the name it is bound under.
using System;
using System.Collections.Generic;
using JetBrains.Lifetimes;
using JetBrains.Rd.Base;
using JetBrains.Rd.Util;

namespace JetBrains.Rd.Base
{
  public abstract class RdBindableBase : IPrintable
  {
    /// <summary>
    /// The children by binding key. Public here, so that a peer can find a child that a model does
    /// not expose for its side.
    /// </summary>
    public readonly List<KeyValuePair<string, object>> BindableChildren = new List<KeyValuePair<string, object>>();

    public RdId RdId { get; internal set; }

    /// <summary>
    /// The protocol while bound, otherwise null.
    /// </summary>
    protected IProtocol Proto { get; private set; }

    /// <summary>
    /// Gives this entity the id and each child the id mixed with its key, the same on both ends.
    /// </summary>
    public void Identify(IIdentities identities, RdId id)
    {
      RdId = id;
      foreach (var child in BindableChildren)
        (child.Value as RdBindableBase)?.Identify(identities, id.Mix("." + child.Key));
    }

    internal void Bind(Lifetime lifetime, IProtocol protocol)
    {
      Proto = protocol;
      lifetime.OnTermination(() => Proto = null);
      Init(lifetime);
      foreach (var child in BindableChildren) (child.Value as RdBindableBase)?.Bind(lifetime, protocol);
    }

    protected virtual void Init(Lifetime lifetime) {}

    public abstract void Print(PrettyPrinter printer);
  }

  public abstract class RdExtBase : RdBindableBase
  {
    protected abstract long SerializationHash { get; }

    protected abstract Action<ISerializers> Register { get; }

    protected override void Init(Lifetime lifetime)
    {
      Proto.Serializers.RegisterToplevelOnce(GetType(), Register);
    }
  }
}

namespace JetBrains.Rd
{
  public static class RdBindableEx
  {
    public static T WithId<T>(this T me, RdId id) where T : RdBindableBase
    {
      me.RdId = id;
      return me;
    }

    public static void BindTopLevel(this RdBindableBase me, Lifetime lifetime, IProtocol protocol, string name)
    {
      me.Bind(lifetime, protocol);
    }
  }
}

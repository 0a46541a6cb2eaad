// Stand-in for the protocol framework's lifetimes (JetBrains.Lifetimes), not the real library: only
// the members that this project calls. Terminating a definition runs what was put on its lifetime,
// last first; that is how what was bound under it is unbound.
using System;
using System.Collections.Generic;

namespace JetBrains.Lifetimes
{
  public sealed class LifetimeDefinition
  {
    private List<Action> myActions = new List<Action>();

    public LifetimeDefinition() {}

    /// <summary>
    /// A nested definition: it ends when the parent ends, or earlier.
    /// </summary>
    public LifetimeDefinition(Lifetime parent)
    {
      parent.OnTermination(Terminate);
    }

    public Lifetime Lifetime { get { return new Lifetime(this); } }

    internal void Add(Action action)
    {
      if (myActions == null) action();
      else myActions.Add(action);
    }

    public void Terminate()
    {
      var actions = myActions;
      if (actions == null) return;
      myActions = null;
      for (var i = actions.Count - 1; i >= 0; i--) actions[i]();
    }
  }

  public struct Lifetime
  {
    private readonly LifetimeDefinition myDefinition;

    internal Lifetime(LifetimeDefinition definition)
    {
      myDefinition = definition;
    }

    /// <summary>
    /// Runs the action when the lifetime ends, or at once if it has ended. The default lifetime
    /// never ends.
    /// </summary>
    public void OnTermination(Action action)
    {
      if (myDefinition != null) myDefinition.Add(action);
    }
  }
}

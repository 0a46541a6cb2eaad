namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  /// <summary>
  /// <p>The kind of a resource. Travels as its int value, so members keep their order.</p>
  /// </summary>
  public enum ResourceType
  {
    Unknown,
    Project,
    Container,
    Executable
  }
  
  /// <summary>
  /// <p>The lifecycle state of a resource.</p>
  /// </summary>
  public enum ResourceState
  {
    Unknown,
    Starting,
    Running,
    Stopping,
    Exited,
    FailedToStart
  }
  
  /// <summary>
  /// <p>The style a resource's state is shown in.</p>
  /// </summary>
  public enum ResourceStateStyle
  {
    Unknown,
    Success,
    Info,
    Warning,
    Error
  }
  
  /// <summary>
  /// <p>The health of a resource, as one health report gives it.</p>
  /// </summary>
  public enum ResourceHealthStatus
  {
    Healthy,
    Degraded,
    Unhealthy
  }
  
  /// <summary>
  /// <p>Whether a resource command can be used.</p>
  /// </summary>
  public enum ResourceCommandState
  {
    Enabled,
    Disabled,
    Hidden
  }
  
  /// <summary>
  /// <p>How a resource command ended.</p>
  /// </summary>
  public enum ResourceCommandResponseKind
  {
    Succeeded,
    Failed,
    Canceled
  }
}

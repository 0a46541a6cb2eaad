/*
 * Describes a request to start a session for one project. It carries the project path, a debug
 * flag, an optional launch profile name, a flag to disable the launch profile, and optional
 * argument and environment-variable arrays. Only the project path is required. Equality and
 * hashing compare the arrays by content, not by reference. Read and Write carry the six fields in
 * a fixed order, stacking nullable, array and element serializers. The environment-variable
 * elements use SessionEnvironmentVariable's own Read and Write.
 */
using JetBrains.Rd.Base;

namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  public sealed class CreateSessionRequest : JetBrains.Rd.Base.IPrintable, System.IEquatable<CreateSessionRequest>
  {
    public string ProjectPath {get; private set;}

    public bool Debug {get; private set;}

    /// <summary>
    /// May be null. The nullable string serializers carry null across the wire as null.
    /// </summary>
    [JetBrains.Annotations.CanBeNull] public string LaunchProfile {get; private set;}

    public bool DisableLaunchProfile {get; private set;}

    /// <summary>
    /// May be null. Equals distinguishes null from an empty array, because the structural comparer
    /// matches two nulls but not null against empty.
    /// </summary>
    [JetBrains.Annotations.CanBeNull] public string[] Args {get; private set;}

    [JetBrains.Annotations.CanBeNull] public SessionEnvironmentVariable[] Envs {get; private set;}

    
    /// <summary>
    /// Only projectPath is checked. The arrays are stored as passed in, so a caller who later
    /// changes an element also changes this request's Equals and GetHashCode results.
    /// </summary>
    public CreateSessionRequest (string projectPath, bool debug, string launchProfile, bool disableLaunchProfile, string[] args, SessionEnvironmentVariable[] envs)
    {
      if (projectPath == null) throw new System.ArgumentNullException("projectPath");
      ProjectPath = projectPath;
      Debug = debug;
      LaunchProfile = launchProfile;
      DisableLaunchProfile = disableLaunchProfile;
      Args = args;
      Envs = envs;
    }
    public void Deconstruct(out string projectPath, out bool debug, out string launchProfile, out bool disableLaunchProfile, out string[] args, out SessionEnvironmentVariable[] envs)
    {
      projectPath = ProjectPath;
      debug = Debug;
      launchProfile = LaunchProfile;
      disableLaunchProfile = DisableLaunchProfile;
      args = Args;
      envs = Envs;
    }
    
    
    
    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false; // NOTE: inherited types aren't supposed to be equatable
      return Equals((CreateSessionRequest) obj);
    }

    public bool Equals(CreateSessionRequest other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The structural comparer walks the arrays element by element with each element's Equals. So
      // ["a","b"] equals a separate ["a","b"] array but not ["b","a"] or ["a"].
      return 
        ProjectPath == other.ProjectPath && 
        Debug == other.Debug && 
        (LaunchProfile != null ? LaunchProfile.Equals(other.LaunchProfile) : ReferenceEquals(other.LaunchProfile, null)) && 
        DisableLaunchProfile == other.DisableLaunchProfile && 
        System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(Args, other.Args) && 
        System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(Envs, other.Envs);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        var hash = 0;
        // Same hash * 31 folding in field order. The bools add 1 or 0, a null array or profile
        // adds 0, and non-null arrays add their content hash.
        hash = hash * 31 + (ProjectPath.GetHashCode());
        hash = hash * 31 + (Debug.GetHashCode());
        hash = hash * 31 + ((LaunchProfile != null ? LaunchProfile.GetHashCode() : 0));
        hash = hash * 31 + (DisableLaunchProfile.GetHashCode());
        hash = hash * 31 + ((Args != null ? JetBrains.Collections.CollectionEx.ContentHashCode(Args) : 0));
        hash = hash * 31 + ((Envs != null ? JetBrains.Collections.CollectionEx.ContentHashCode(Envs) : 0));
        return hash;
      }
    }
    
    public void Print(JetBrains.Rd.Util.PrettyPrinter printer)
    {
      printer.Println("CreateSessionRequest (");
      using (printer.IndentCookie())
      {
        printer.Print("projectPath = "); ProjectPath.PrintEx(printer); printer.Println();
        printer.Print("debug = "); Debug.PrintEx(printer); printer.Println();
        printer.Print("launchProfile = "); LaunchProfile.PrintEx(printer); printer.Println();
        printer.Print("disableLaunchProfile = "); DisableLaunchProfile.PrintEx(printer); printer.Println();
        printer.Print("args = "); Args.PrintEx(printer); printer.Println();
        printer.Print("envs = "); Envs.PrintEx(printer); printer.Println();
      }
      printer.Print(")");
    }
    public override string ToString()
    {
      var printer = new JetBrains.Rd.Util.SingleLinePrettyPrinter();
      Print(printer);
      return printer.ToString();
    }
    
    /// <summary>
    /// Field order must mirror Write: path, debug, profile, disable flag, args, envs.
    /// </summary>
    public static JetBrains.Rd.CtxReadDelegate<CreateSessionRequest> Read = (ctx, reader) =>
    {
      var projectPath = reader.ReadString();
      var debug = reader.ReadBool();
      var launchProfile = ReadStringNullable.Invoke(ctx, reader);
      var disableLaunchProfile = reader.ReadBool();
      // The outer wrapper decodes whether the array is null, and the inner one reads its strings
      // element by element.
      var args = ReadStringArrayNullable.Invoke(ctx, reader);
      var envs = ReadSessionEnvironmentVariableArrayNullable.Invoke(ctx, reader);
      CreateSessionRequest _result = new CreateSessionRequest(projectPath, debug, launchProfile, disableLaunchProfile, args, envs);
      return _result;
    };
    
    public static JetBrains.Rd.CtxReadDelegate<System.String> ReadStringNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass<System.String>(JetBrains.Rd.Impl.Serializers.ReadString);
    
    /// <summary>
    /// Composed outside in: nullable handling around array handling around the per-string reader.
    /// </summary>
    public static JetBrains.Rd.CtxReadDelegate<System.String[]> ReadStringArrayNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass<System.String[]>(JetBrains.Rd.Impl.SerializersEx.Array<System.String>(JetBrains.Rd.Impl.Serializers.ReadString));
    
    /// <summary>
    /// Uses SessionEnvironmentVariable.Read for each element, so this must stay paired with
    /// WriteSessionEnvironmentVariableArrayNullable, which uses that type's Write.
    /// </summary>
    public static JetBrains.Rd.CtxReadDelegate<SessionEnvironmentVariable[]> ReadSessionEnvironmentVariableArrayNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass<SessionEnvironmentVariable[]>(JetBrains.Rd.Impl.SerializersEx.Array<SessionEnvironmentVariable>(SessionEnvironmentVariable.Read));
    
    /// <summary>
    /// The non-null path and bools use the plain writer, and the optional members go through the
    /// composed nullable writers in the same order Read expects.
    /// </summary>
    public static JetBrains.Rd.CtxWriteDelegate<CreateSessionRequest> Write = (ctx, writer, value) =>
    {
      writer.Write(value.ProjectPath);
      writer.Write(value.Debug);
      WriteStringNullable.Invoke(ctx, writer, value.LaunchProfile);
      writer.Write(value.DisableLaunchProfile);
      WriteStringArrayNullable.Invoke(ctx, writer, value.Args);
      WriteSessionEnvironmentVariableArrayNullable.Invoke(ctx, writer, value.Envs);
    };
    
    public static JetBrains.Rd.CtxWriteDelegate<System.String> WriteStringNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass<System.String>(JetBrains.Rd.Impl.Serializers.WriteString);
    
    /// <summary>
    /// Mirror of ReadStringArrayNullable. Changing one composition without the other breaks
    /// decoding of args and of everything after it.
    /// </summary>
    public static JetBrains.Rd.CtxWriteDelegate<System.String[]> WriteStringArrayNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass<System.String[]>(JetBrains.Rd.Impl.SerializersEx.Array<System.String>(JetBrains.Rd.Impl.Serializers.WriteString));
    
    public static JetBrains.Rd.CtxWriteDelegate<SessionEnvironmentVariable[]> WriteSessionEnvironmentVariableArrayNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass<SessionEnvironmentVariable[]>(JetBrains.Rd.Impl.SerializersEx.Array<SessionEnvironmentVariable>(SessionEnvironmentVariable.Write));
  }
}

/*
 * Holds one run configuration's settings as an immutable value that can cross the Rd protocol.
 * Those settings are an id, a name, a host project path, a resource-service endpoint and key, a
 * debugging flag and a project URL. The constructor rejects a null id or project path, and every
 * other string may be null. Equals and GetHashCode both cover all seven fields, and Print and
 * ToString render them for logs. The static Read and Write delegates move the fields in one fixed
 * order, sending the four optional strings through null-aware wrappers.
 */
using JetBrains.Rd.Base;

namespace JetBrains.Rider.Aspire.SessionHost.Generated
{
  public sealed class AspireHostModelConfig : JetBrains.Rd.Base.IPrintable, System.IEquatable<AspireHostModelConfig>
  {
    /// <summary>
    /// Required: the constructor rejects null, so GetHashCode, Print and Write use it without a
    /// null check.
    /// </summary>
    public string Id {get; private set;}

    /// <summary>
    /// Optional. Equals, GetHashCode and the serializers each handle null for this value
    /// separately.
    /// </summary>
    public string RunConfigName {get; private set;}

    /// <summary>
    /// Required, like Id. The constructor guarantees it is non-null, so Equals compares it with a
    /// plain == and GetHashCode calls it directly.
    /// </summary>
    public string AspireHostProjectPath {get; private set;}

    public string ResourceServiceEndpointUrl {get; private set;}

    /// <summary>
    /// Optional string. It is compared, hashed and printed like the other fields, so it appears in
    /// full in ToString output.
    /// </summary>
    public string ResourceServiceApiKey {get; private set;}

    public bool IsDebuggingMode {get; private set;}

    public string AspireHostProjectUrl {get; private set;}

    
    /// <summary>
    /// Only id and aspireHostProjectPath are checked, each throwing ArgumentNullException with the
    /// parameter's name. Read builds instances through this constructor, so decoded values pass the
    /// same checks.
    /// </summary>
    public AspireHostModelConfig (string id, string runConfigName, string aspireHostProjectPath, string resourceServiceEndpointUrl, string resourceServiceApiKey, bool isDebuggingMode, string aspireHostProjectUrl)
    {
      if (id == null) throw new System.ArgumentNullException("id");
      if (aspireHostProjectPath == null) throw new System.ArgumentNullException("aspireHostProjectPath");
      Id = id;
      RunConfigName = runConfigName;
      AspireHostProjectPath = aspireHostProjectPath;
      ResourceServiceEndpointUrl = resourceServiceEndpointUrl;
      ResourceServiceApiKey = resourceServiceApiKey;
      IsDebuggingMode = isDebuggingMode;
      AspireHostProjectUrl = aspireHostProjectUrl;
    }
    /// <summary>
    /// Lets callers unpack all seven values in declaration order, as in var (id, name, path, url,
    /// key, debug, projectUrl) = config.
    /// </summary>
    public void Deconstruct(out string id, out string runConfigName, out string aspireHostProjectPath, out string resourceServiceEndpointUrl, out string resourceServiceApiKey, out bool isDebuggingMode, out string aspireHostProjectUrl)
    {
      id = Id;
      runConfigName = RunConfigName;
      aspireHostProjectPath = AspireHostProjectPath;
      resourceServiceEndpointUrl = ResourceServiceEndpointUrl;
      resourceServiceApiKey = ResourceServiceApiKey;
      isDebuggingMode = IsDebuggingMode;
      aspireHostProjectUrl = AspireHostProjectUrl;
    }
    
    
    
    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false; // NOTE: inherited types aren't supposed to be equatable
      return Equals((AspireHostModelConfig) obj);
    }

    public bool Equals(AspireHostModelConfig other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Required strings use ==, which compares string values ordinally. Optional strings go
      // through a conditional so that null matches only null and Equals is never called on null:
      // two null RunConfigName values match, while null against "x" does not.
      return 
        Id == other.Id && 
        (RunConfigName != null ? RunConfigName.Equals(other.RunConfigName) : ReferenceEquals(other.RunConfigName, null)) && 
        AspireHostProjectPath == other.AspireHostProjectPath && 
        (ResourceServiceEndpointUrl != null ? ResourceServiceEndpointUrl.Equals(other.ResourceServiceEndpointUrl) : ReferenceEquals(other.ResourceServiceEndpointUrl, null)) && 
        (ResourceServiceApiKey != null ? ResourceServiceApiKey.Equals(other.ResourceServiceApiKey) : ReferenceEquals(other.ResourceServiceApiKey, null)) && 
        IsDebuggingMode == other.IsDebuggingMode && 
        (AspireHostProjectUrl != null ? AspireHostProjectUrl.Equals(other.AspireHostProjectUrl) : ReferenceEquals(other.AspireHostProjectUrl, null));
    }

    public override int GetHashCode()
    {
      // unchecked lets hash * 31 wrap around on overflow instead of throwing, even when the
      // project builds with overflow checking on.
      unchecked
      {
        // Fields are folded in declaration order as hash * 31 + fieldHash. A null optional string
        // adds 0, and IsDebuggingMode adds 1 for true and 0 for false. Because of the running
        // multiply, reordering these lines changes every hash value.
        var hash = 0;
        hash = hash * 31 + (Id.GetHashCode());
        hash = hash * 31 + ((RunConfigName != null ? RunConfigName.GetHashCode() : 0));
        hash = hash * 31 + (AspireHostProjectPath.GetHashCode());
        hash = hash * 31 + ((ResourceServiceEndpointUrl != null ? ResourceServiceEndpointUrl.GetHashCode() : 0));
        hash = hash * 31 + ((ResourceServiceApiKey != null ? ResourceServiceApiKey.GetHashCode() : 0));
        hash = hash * 31 + (IsDebuggingMode.GetHashCode());
        hash = hash * 31 + ((AspireHostProjectUrl != null ? AspireHostProjectUrl.GetHashCode() : 0));
        return hash;
      }
    }
    
    public void Print(JetBrains.Rd.Util.PrettyPrinter printer)
    {
      printer.Println("AspireHostModelConfig (");
      // Disposing the cookie at the end of the using block restores the indentation before the
      // closing parenthesis is printed.
      using (printer.IndentCookie())
      {
        printer.Print("id = "); Id.PrintEx(printer); printer.Println();
        printer.Print("runConfigName = "); RunConfigName.PrintEx(printer); printer.Println();
        printer.Print("aspireHostProjectPath = "); AspireHostProjectPath.PrintEx(printer); printer.Println();
        printer.Print("resourceServiceEndpointUrl = "); ResourceServiceEndpointUrl.PrintEx(printer); printer.Println();
        printer.Print("resourceServiceApiKey = "); ResourceServiceApiKey.PrintEx(printer); printer.Println();
        printer.Print("isDebuggingMode = "); IsDebuggingMode.PrintEx(printer); printer.Println();
        printer.Print("aspireHostProjectUrl = "); AspireHostProjectUrl.PrintEx(printer); printer.Println();
      }
      printer.Print(")");
    }
    public override string ToString()
    {
      // The single-line printer flattens Print's line breaks, so ToString yields the whole object
      // on one line.
      var printer = new JetBrains.Rd.Util.SingleLinePrettyPrinter();
      Print(printer);
      return printer.ToString();
    }
    
    /// <summary>
    /// Reads must follow Write's order exactly: id, runConfigName, path, endpoint, key, flag,
    /// project URL. A change on one side alone misaligns every later field.
    /// </summary>
    public static JetBrains.Rd.CtxReadDelegate<AspireHostModelConfig> Read = (ctx, reader) =>
    {
      var id = reader.ReadString();
      // The lambda looks up ReadStringNullable when it runs, not when it is created, so that field
      // being declared below Read does no harm despite top-to-bottom static initialization.
      var runConfigName = ReadStringNullable.Invoke(ctx, reader);
      var aspireHostProjectPath = reader.ReadString();
      var resourceServiceEndpointUrl = ReadStringNullable.Invoke(ctx, reader);
      var resourceServiceApiKey = ReadStringNullable.Invoke(ctx, reader);
      var isDebuggingMode = reader.ReadBool();
      var aspireHostProjectUrl = ReadStringNullable.Invoke(ctx, reader);
      AspireHostModelConfig _result = new AspireHostModelConfig(id, runConfigName, aspireHostProjectPath, resourceServiceEndpointUrl, resourceServiceApiKey, isDebuggingMode, aspireHostProjectUrl);
      return _result;
    };
    
    /// <summary>
    /// Wraps the plain string reader so that a null optional field can be decoded. It must pair
    /// with WriteStringNullable for the same fields.
    /// </summary>
    public static JetBrains.Rd.CtxReadDelegate<System.String> ReadStringNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass<System.String>(JetBrains.Rd.Impl.Serializers.ReadString);
    
    /// <summary>
    /// Required strings use the plain writer and optional ones use WriteStringNullable, matching
    /// the reader's choice field by field.
    /// </summary>
    public static JetBrains.Rd.CtxWriteDelegate<AspireHostModelConfig> Write = (ctx, writer, value) =>
    {
      writer.Write(value.Id);
      WriteStringNullable.Invoke(ctx, writer, value.RunConfigName);
      writer.Write(value.AspireHostProjectPath);
      WriteStringNullable.Invoke(ctx, writer, value.ResourceServiceEndpointUrl);
      WriteStringNullable.Invoke(ctx, writer, value.ResourceServiceApiKey);
      writer.Write(value.IsDebuggingMode);
      WriteStringNullable.Invoke(ctx, writer, value.AspireHostProjectUrl);
    };
    
    public static JetBrains.Rd.CtxWriteDelegate<System.String> WriteStringNullable = JetBrains.Rd.Impl.SerializersEx.NullableClass<System.String>(JetBrains.Rd.Impl.Serializers.WriteString);
  }
}

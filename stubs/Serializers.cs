// Stand-in for the protocol framework's serializers (JetBrains.Rd, JetBrains.Rd.Impl), not the real
// library: only the members that this project calls. Enums travel as their int value; a nullable
// value is a presence bool and then the value; an array is its length and then its elements.
using System;
using System.Collections.Generic;
using JetBrains.Serialization;

namespace JetBrains.Rd
{
  public struct SerializationCtx {}

  public delegate T CtxReadDelegate<T>(SerializationCtx ctx, UnsafeReader reader);

  public delegate void CtxWriteDelegate<T>(SerializationCtx ctx, UnsafeWriter writer, T value);

  public interface ISerializers
  {
    void RegisterToplevelOnce(Type type, Action<ISerializers> register);
  }
}

namespace JetBrains.Rd.Impl
{
  public class Serializers : ISerializers
  {
    public static readonly CtxReadDelegate<string> ReadString = (ctx, reader) => reader.ReadString();
    public static readonly CtxWriteDelegate<string> WriteString = (ctx, writer, value) => writer.Write(value);
    public static readonly CtxReadDelegate<bool> ReadBool = (ctx, reader) => reader.ReadBool();
    public static readonly CtxWriteDelegate<bool> WriteBool = (ctx, writer, value) => writer.Write(value);

    public static readonly CtxReadDelegate<DateTime> ReadDateTime =
      (ctx, reader) => new DateTime(reader.ReadLong(), (DateTimeKind) reader.ReadInt());

    public static readonly CtxWriteDelegate<DateTime> WriteDateTime = (ctx, writer, value) =>
    {
      writer.Write(value.Ticks);
      writer.Write((int) value.Kind);
    };

    public static T ReadEnum<T>(SerializationCtx ctx, UnsafeReader reader) where T : struct, Enum
    {
      return (T) Enum.ToObject(typeof(T), reader.ReadInt());
    }

    public static void WriteEnum<T>(SerializationCtx ctx, UnsafeWriter writer, T value) where T : struct, Enum
    {
      writer.Write(Convert.ToInt32(value));
    }

    private readonly HashSet<Type> myRegistered = new HashSet<Type>();

    /// <summary>
    /// The type is marked before its registration runs, so a registration that reaches its own
    /// type again, directly or through another, stops there.
    /// </summary>
    public void RegisterToplevelOnce(Type type, Action<ISerializers> register)
    {
      if (myRegistered.Add(type)) register(this);
    }
  }

  public static class SerializersEx
  {
    public static CtxReadDelegate<T> NullableClass<T>(CtxReadDelegate<T> read) where T : class
    {
      return (ctx, reader) => reader.ReadBool() ? read(ctx, reader) : null;
    }

    public static CtxWriteDelegate<T> NullableClass<T>(CtxWriteDelegate<T> write) where T : class
    {
      return (ctx, writer, value) =>
      {
        writer.Write(value != null);
        if (value != null) write(ctx, writer, value);
      };
    }

    public static CtxReadDelegate<T?> NullableStruct<T>(CtxReadDelegate<T> read) where T : struct
    {
      return (ctx, reader) => reader.ReadBool() ? read(ctx, reader) : (T?) null;
    }

    public static CtxWriteDelegate<T?> NullableStruct<T>(CtxWriteDelegate<T> write) where T : struct
    {
      return (ctx, writer, value) =>
      {
        writer.Write(value.HasValue);
        if (value.HasValue) write(ctx, writer, value.Value);
      };
    }

    public static CtxReadDelegate<T[]> Array<T>(CtxReadDelegate<T> read)
    {
      return (ctx, reader) =>
      {
        var result = new T[reader.ReadInt()];
        for (var i = 0; i < result.Length; i++) result[i] = read(ctx, reader);
        return result;
      };
    }

    public static CtxWriteDelegate<T[]> Array<T>(CtxWriteDelegate<T> write)
    {
      return (ctx, writer, value) =>
      {
        writer.Write(value.Length);
        foreach (var item in value) write(ctx, writer, item);
      };
    }
  }
}
